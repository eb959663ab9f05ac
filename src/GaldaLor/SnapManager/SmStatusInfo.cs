/*
 * Holds an operation's status and exception, and maps a status to the word shown for it.
 */
namespace GaldaLor.SnapManager
{
    using System;
    using System.Runtime.Serialization.Formatters;    

    public class SmStatusInfo
    {
        /// <summary>
        /// Null means no exception was recorded; the status starts at eIdle.
        /// </summary>
        protected SmException m_Exception = null;
        protected SmStatus m_Status = SmStatus.eIdle;

        public SmException Exception
        {
            get { return m_Exception; }
            set { m_Exception = value; }
        }
        public SmStatus Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }

        /// <summary>
        /// Maps eSuccess to Success, the four error statuses to Failed and eExecutionOn to Running.
        /// Any other status, such as the starting eIdle, gives an empty string.
        /// </summary>
        public static String GetStatusStr(SmStatus status)
        {
            String statusStr = String.Empty;
            if (status == SmStatus.eSuccess)
            {
                statusStr = "Success";
            }
            else if (status == SmStatus.eError ||
                status == SmStatus.eExecutionOnWithErr ||
                status == SmStatus.eExecutionDoneWithErr ||
                status == SmStatus.eExecutionError)
            {
                statusStr = "Failed";
            }
            else if (status == SmStatus.eExecutionOn)
            {
                statusStr = "Running";
            }
            return statusStr;
        }
    }
}
