/*
 * Holds report data: fixed names for the report share and its subfolders, and SmReport, a plain
 * record of one report's host, file path, overall status and per-VM statuses. SmReport does no
 * file or network work of its own.
 */
namespace GaldaLor.SnapManager
{
    #region using...
    using System.Collections.Generic;
    #endregion

    class Reporting
    {
    }

    //Common class to hold constant data used all over the snap manager
    public static class ReportConstants
    {        
        //hardcoded share name only for server object
        static public string _reportShare = "SMReports";        
        static public string reportRemark = "Share for the SnapManager Report";        

        static public string _backup_report_directory = "Backup";                
        static public string _restore_report_directory = "Restore";
        static public string _config_report_directory = "Config";
    }

    public class SmReport
    {
        protected List<SmVMReportStatus> m_VMReportStatus;
        protected string m_strHost = string.Empty;
        protected string m_strPath = string.Empty;
        protected SmStatus m_smStatus = SmStatus.eUnknown;

        public SmReport()
        {
        }

        public SmReport(string strHost, string strPath, SmStatus status)
        {
            m_strHost = strHost;
            m_strPath = strPath;
            m_smStatus = status;
        }

        public string Host
        {
            get { return m_strHost; }
            set { m_strHost = value; }
        }

        public string Path
        {
            get { return m_strPath; }
            set { m_strPath = value; }
        }

        /// <summary>
        /// Written as System.IO.Path because the Path property of this class hides the class name.
        /// Example: a Path ending in Backup\r1.xml gives r1.xml.
        /// </summary>
        public string ReportName
        {
            get { return System.IO.Path.GetFileName(Path); }
        }

        public SmStatus Status
        {
            get { return m_smStatus; }
            set { m_smStatus = value; }
        }


        /// <summary>
        /// Null unless set, since neither constructor creates the list.
        /// </summary>
        public List<SmVMReportStatus> VMReportStatus
        {
            get { return m_VMReportStatus; }
            set { m_VMReportStatus = value; }
        }

    }
}
