/*
 * Containers for report listings and the messages that fetch or delete them. SmReportInfo groups
 * per-protection-group entries and per-host config entries, each carrying an SmReport list. A
 * get-reports request sends an SmOperationData filter, and its response returns an SmReportInfo. A
 * delete request sends an SmReportInfo, and its response returns a list of strings. Every field
 * starts non-null, but the setters replace the reference and accept null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    // Report info for a PG
    public class SmPgReportInfo
    {
       #region Data members
       protected string m_strPg = string.Empty;
       protected string m_strPgId = string.Empty;
       /// <summary>
       /// Status stays eUnknown until a caller assigns it.
       /// </summary>
       protected SmStatus m_smStatus = SmStatus.eUnknown;
       protected string m_strJobId = string.Empty;
       protected string m_strReport = string.Empty;
       /// <summary>
       /// The setter swaps in the caller's list instance rather than copying it.
       /// </summary>
       protected List<SmReport> m_lstHostReports = new List<SmReport>();
       #endregion

       #region Properties
       public string ProtectionGroup { get { return m_strPg; } set { m_strPg = value; } }
       public string ProtectionGroupId { get { return m_strPgId; } set { m_strPgId = value; } }
       public SmStatus Status { get { return m_smStatus; } set { m_smStatus = value; } }
       public string JobId { get { return m_strJobId; } set { m_strJobId = value; } }
       public string Report { get { return m_strReport; } set { m_strReport = value; } }
       public List<SmReport> HostReports { get { return m_lstHostReports; } set { m_lstHostReports = value; } }
       #endregion
    }

    // Report info for a host/config
    public class SmConfigReportInfo
    {
        #region Data members
        protected string m_strHost = string.Empty;
        /// <summary>
        /// Starts empty, so callers can add host reports without a null check.
        /// </summary>
        protected List<SmReport> m_lstHostReports = new List<SmReport>();
        #endregion

        #region Properties
        public string Host { get { return m_strHost; } set { m_strHost = value; } }
        public List<SmReport> HostReports { get { return m_lstHostReports; } set { m_lstHostReports = value; } }
        #endregion
    }

    // Report info for various PGs and hosts
    public class SmReportInfo
    {
        #region Data members
        protected List<SmPgReportInfo> m_lstReports = new List<SmPgReportInfo>(); // PG reports
        protected List<SmConfigReportInfo> m_lstConfigReports = new List<SmConfigReportInfo>(); // Config reports
        #endregion
        #region Properties
        public List<SmPgReportInfo> Reports { get { return m_lstReports; } set { m_lstReports = value; } }
        public List<SmConfigReportInfo> ConfigReports { get { return m_lstConfigReports; } set { m_lstConfigReports = value; } }
        #endregion
    }

    // Request to service to get reports
    [DataContract]
    public class SmGetReportsRequest : SmRequest
    {
        /// <summary>
        /// The protected field is what the data-contract serializer writes; the Filter property has
        /// no DataMember and is not serialized separately.
        /// </summary>
        [DataMember]
       protected SmOperationData m_filter = new SmOperationData();

        // Filter
        public SmOperationData Filter { get { return m_filter; } set { m_filter = value; } }
    }

    // Response from the services - contains report information
    [DataContract]
    public class SmGetReportsResponse : SmResponse
    {
        // Reports
        [DataMember]
        protected SmReportInfo m_ReportInfo = new SmReportInfo();

        #region Properties
        /// <summary>
        /// Wraps the serialized field; assigning replaces the whole SmReportInfo sent in the
        /// response.
        /// </summary>
        public SmReportInfo ReportInfo { get { return m_ReportInfo; } set { m_ReportInfo = value; } }
        #endregion
    }

    // Request to delete reports
    [DataContract]
    public class SmDeleteReportsRequest : SmRequest
    {
        // Reports to delete
        [DataMember]
        protected SmReportInfo m_ReportInfo = new SmReportInfo();
        #region Properties
        /// <summary>
        /// The reports to delete travel in the same SmReportInfo shape that the get response
        /// returns.
        /// </summary>
        public SmReportInfo ReportInfo { get { return m_ReportInfo; } set { m_ReportInfo = value; } }
        #endregion
    }

    // Response for delete request
    [DataContract]
    public class SmDeleteReportsResponse : SmResponse
    {
        /// <summary>
        /// Serialized list, empty by default; the property exposes this same instance.
        /// </summary>
        [DataMember]
        protected List<string> m_DeleteFailedFiles = new List<string>();
        #region Properties
        public List<string> DeleteFailedFiles { get { return m_DeleteFailedFiles; } set { m_DeleteFailedFiles = value; } }
        #endregion
    }
}
