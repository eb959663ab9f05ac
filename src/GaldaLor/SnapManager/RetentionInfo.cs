/*
 * Turns the retention options in an SmOperationData into a RetentionInfo. GetRetentionInfo decides
 * whether old backups are deleted and by which criterion, then maps the backup identification tag
 * to an SmRetentionType through GetRetentionType. The public fields carry the result: at most one
 * of bDInExcessOfDays and bDInExcessOfSnaps is set, and nDays and nSnap stay at -1 unless their
 * criterion was chosen. Description renders these fields as a short text summary.
 */
using System;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// This class represents the retention options from command line.
    /// </summary>
    public class RetentionInfo
    {
        #region member variables
        /// <summary>
        /// Type of backup
        /// </summary>
        public SmRetentionType retentionType;
        /// <summary>
        /// Indicates whether to delete or not
        /// </summary>
        public bool bDelete=false;
        /// <summary>
        /// Indicates whether to delete in excess of snaps
        /// </summary>
        public bool bDInExcessOfSnaps = false;
        /// <summary>
        /// Indicates whether to delete in excess of days
        /// </summary>
        public bool bDInExcessOfDays = false;
        /// <summary>
        /// Indicates delete in excess of days
        /// </summary>
        public double nDays = -1.0;
        /// <summary>
        /// Indicates the delete in excesss of number of snapshots
        /// </summary>
        public int nSnap = -1;

        #endregion

        #region utility methods
        /// <summary>
        /// Builds the retention settings from the operation options. A null data yields null rather
        /// than an empty RetentionInfo, so callers must check the result.
        /// </summary>
        public static RetentionInfo GetRetentionInfo(SmOperationData data)
        {
            if (null == data)
            {
                return null;
            }
            RetentionInfo retentionInfo = new RetentionInfo();
            //Check if retention option is enabled.
            bool bRetentionEnabled = SmRetentionHelper.IsRetentionEnabled(data);
            // Both criteria are read up front, but the branches below give the older-than option
            // precedence. If both are present, only the age in days is used and the count is
            // ignored.
            SmKeyValue olderThan = data[SmRetentionConstants._olderthan];
            SmKeyValue inexcess = data[SmRetentionConstants._inexcess];
            retentionInfo.bDelete = false;
            // When retention is disabled, bDelete stays false even if older-than or in-excess
            // values are present, and nDays and nSnap keep -1.
            if (false == bRetentionEnabled)
            {
                retentionInfo.bDelete = false;
            }
            else if (olderThan != null)
            {
                retentionInfo.bDelete = true;
                retentionInfo.bDInExcessOfDays = true;
                retentionInfo.nDays = Convert.ToDouble(olderThan.Value);
            }
            else if (inexcess != null)
            {
                retentionInfo.bDelete = true;
                retentionInfo.bDInExcessOfSnaps = true;
                // Convert.ToInt32 is likewise unguarded here. A non-integer value such as "3.5" or
                // "abc" throws out of this method.
                retentionInfo.nSnap = Convert.ToInt32(inexcess.Value);
            }
            // The retention type is resolved whether or not retention is enabled. It defaults to
            // unlimited when no identification tag is supplied.
            retentionInfo.retentionType = SmRetentionType.unlimited;
            SmKeyValue retentionTag = data[SmBackupOptionsTags._backupIdentificationTag];
            if (retentionTag != null)
            {
                retentionInfo.retentionType = RetentionInfo.GetRetentionType(retentionTag.Value.ToLower());
            }


            return retentionInfo;
        }

        /// <summary>
        /// Matches the text case-insensitively against the names of the SmRetentionType members.
        /// For example, "Weekly" gives weekly. Null, empty or unrecognised text such as "yearly"
        /// all fall back to unlimited. Any exception also yields unlimited.
        /// </summary>
        public static SmRetentionType GetRetentionType(string retention)
        {
            SmRetentionType retval = SmRetentionType.unlimited;
            try
            {
                if (String.IsNullOrEmpty(retention))
                {
                    return retval;
                }
                else if (retention.ToLower() == (SmRetentionType.daily).ToString().ToLower())
                {
                    retval = SmRetentionType.daily;
                }
                else if (((retention.ToLower() == (SmRetentionType.hourly).ToString().ToLower())))
                {
                    retval = SmRetentionType.hourly;
                }
                else if (retention.ToLower() == (SmRetentionType.monthly).ToString().ToLower())
                {
                    retval = SmRetentionType.monthly;
                }
                else if (retention.ToLower() == (SmRetentionType.unlimited).ToString().ToLower())
                {
                    retval = SmRetentionType.unlimited;
                }
                else if (retention.ToLower() == (SmRetentionType.weekly).ToString().ToLower())
                {
                    retval = SmRetentionType.weekly;
                }
                return retval;
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                return retval;

            }
        }
        #endregion

        #region properties
        /// <summary>
        /// Summarises the settings as text. For example, with bDelete true, bDInExcessOfDays true,
        /// nDays 7 and retentionType daily, it returns "Backup Retention settings:", a newline,
        /// "Backups older than 7 days will be deleted.", a newline, "Retention Tag: daily" and a
        /// final newline.
        /// </summary>
        public string Description
        {
            get
            {
                try
                {
                    string strDescription=String.Empty;
                    // bDelete alone decides the short message. The criterion flags are only
                    // consulted when it is true.
                    if (false == bDelete)
                    {
                        strDescription = "No backups need to be deleted as retention policy is not enabled.";
                        return strDescription;
                    }
                    else
                    {
                        strDescription = "Backup Retention settings: " + Environment.NewLine;
                        if (bDInExcessOfDays)
                        {
                            strDescription += string.Format("Backups older than {0} days will be deleted.", nDays);

                        }
                        else if (bDInExcessOfSnaps)
                        {
                            // nSnap is a count of backups, not days. A value of 5 reads "Older
                            // backups in excess of 5 will be deleted."
                            strDescription += string.Format("Older backups in excess of {0} will be deleted.", nSnap);
                        }
                        strDescription += Environment.NewLine;
                        strDescription += String.Format("Retention Tag: {0}", retentionType);
                        strDescription += Environment.NewLine;
                    }
                    return strDescription;
                }
                catch (System.Exception ex)
                {
                    ex.ToString();
                    return String.Empty;
                }
            }
        }
        #endregion
    }
}
