/*
 * Converts dates to the text pattern MM-dd-yyyy_HH.mm.ss (month, day, four-digit year, then
 * 24-hour time with dots) and reads an operation's time stamp from its "time_stamp" entry.
 * Incoming date text is parsed with the en-US culture, so month comes before day whatever the
 * machine's culture. Every method falls back to the current local time instead of throwing, so a
 * missing or unreadable value silently yields "now". GetTimeStampString is GetTimeStamp followed
 * by this formatting.
 */
using System;
using System.Xml.Serialization;
using System.Management;


namespace GaldaLor.SnapManager
{
    public static class SmHelper
    {
        /// <summary>
        /// Formats the string and returns a datetime formatted string
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string Format(string val)
        {
            try
            {
                // Fixed en-US parsing keeps month-first date text read the same way on every
                // machine.
                System.Globalization.CultureInfo newCulture = new System.Globalization.CultureInfo("en-US");
                // A null string converts to DateTime.MinValue rather than failing, giving
                // "01-01-0001_00.00.00"; an empty or unparsable string throws and falls to the
                // current time below.
                DateTime dt = Convert.ToDateTime(val, newCulture);
                return dt.ToString("MM-dd-yyyy_HH.mm.ss");

            }
            catch (System.Exception)
            {
                // Falling back to the current time means a bad input still produces a usable,
                // well-formed string.
                DateTime dt = DateTime.Now;
                return dt.ToString("MM-dd-yyyy_HH.mm.ss");
            }
            catch  //exception
            {
                return DateTime.Now.ToString("MM-dd-yyyy_HH.mm.ss");
            }
        }


        public static string Format(DateTime time)
        {
            try
            {
                return time.ToString("MM-dd-yyyy_HH.mm.ss");
            }
            catch (System.Exception)
            {
                DateTime dt = DateTime.Now;
                return dt.ToString("MM-dd-yyyy_HH.mm.ss");
            }
            catch  //exception
            {
                return DateTime.Now.ToString("MM-dd-yyyy_HH.mm.ss");
            }
        }


        /// <summary>
        /// Gets the time stamp from the operation data passed in
        /// </summary>
        /// <param name="data">Operation data</param>
        /// <returns>Time stamp</returns>
        public static DateTime GetTimeStamp(SmOperationData data)
        {
            // Captured once so every fallback path returns the same moment.
            DateTime dt = DateTime.Now;

            try
            {
                if (null == data)
                {
                    return dt;
                }
                // The indexer matches the key ignoring case.
                SmKeyValue timeStamp = data[SmBackupMetadata.time_stamp];
                if ((null == timeStamp) || (string.IsNullOrEmpty(timeStamp.Value)))
                {
                    return dt;
                }

                System.Globalization.CultureInfo newCulture = new System.Globalization.CultureInfo("en-US");
                // Parses with en-US, matching the en-US text that SmRecoveryRequest.Initialize
                // writes when it fills in a missing time stamp.
                return Convert.ToDateTime(timeStamp.Value, newCulture);
            }
            catch (System.Exception)
            {
                return dt;
            }
            catch //exception
            {
                return dt;
            }
        }


        /// <summary>
        /// Gets the time stamp from the operation data passed in
        /// </summary>
        /// <param name="data">Operation data</param>
        /// <returns>Time stamp</returns>
        public static string GetTimeStampString(SmOperationData data)
        {
            try
            {

                DateTime dtNew = GetTimeStamp(data);
                return dtNew.ToString("MM-dd-yyyy_HH.mm.ss");
            }
            catch (System.Exception)
            {
                DateTime dt = DateTime.Now;
                return dt.ToString("MM-dd-yyyy_HH.mm.ss");
            }
            catch  //exception
            {
                return DateTime.Now.ToString("MM-dd-yyyy_HH.mm.ss");
            }
        }
    }
}
