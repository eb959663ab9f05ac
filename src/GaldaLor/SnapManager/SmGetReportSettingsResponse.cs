/*
 * Response carrying a report directory, empty by default on new instances, and whether a report
 * share is configured.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmGetReportSettingsResponse : SmResponse
    {
        [DataMember] protected string m_strReportDir = string.Empty;
        /// <summary>
        /// Starts false, which is also the CLR default, so new and deserialized instances agree
        /// when the member is absent.
        /// </summary>
        [DataMember] protected bool m_bReportShareConfigured = false;



        public string ReportDirectory
        {
            get
            {
                return m_strReportDir;
            }

            set
            {
                this.m_strReportDir = value;
            }
        }

        public bool ReportShareConfigured
        {
            get
            {
                return m_bReportShareConfigured;
            }

            set
            {
                this.m_bReportShareConfigured = value;
            }
        }
    }
}
