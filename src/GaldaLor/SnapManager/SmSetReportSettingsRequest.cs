/*
 * Request carrying a report directory, empty on new instances, and an SmHost owner node that stays
 * null until set.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// KnownType names SmHost and SmCluster so DataContractSerializer can read back instances of
    /// either type within this request.
    /// </summary>
    [DataContract]
    [KnownType(typeof(SmHost))]
    [KnownType(typeof(SmCluster))]
    public class SmSetReportSettingsRequest : SmRequest
    {
        [DataMember] protected string m_strReportDir = string.Empty;
        
        [DataMember] protected SmHost m_ReportOwnerNode;

        public SmHost SmReportOwnerNode
        {
            get
            {
                return m_ReportOwnerNode;
            }

            set
            {
                this.m_ReportOwnerNode = value;
            }
        }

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
    }
}
