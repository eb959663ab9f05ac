/*
 * Extends SmResponse with per-VM report statuses and a snapshot-info result. SmVMReportStatusList
 * wraps the status list so that XmlSerializer writes it as a VMStatusResult root with one VM
 * element per entry, while DataContract attributes serve contract serialization. Both classes
 * start with non-null, empty members.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmBackupResponse : SmResponse
    {
        public SmBackupResponse()
        {
        }
          [DataMember]
        public SmVMReportStatusList VMReportStatus
        {
            get { return m_lVMReportStatus ; }
            set { m_lVMReportStatus  = value; }
        }

        [DataMember]
        public SMResult SnapInfoResult
        {
            get { return m_SnapInfoResult; }
            set { m_SnapInfoResult = value; }
        }

        protected SmVMReportStatusList m_lVMReportStatus = new SmVMReportStatusList();
        protected SMResult m_SnapInfoResult = new SMResult();
        
    }

    [DataContract]
    [XmlRoot("VMStatusResult")]
    public class SmVMReportStatusList
    {
        public SmVMReportStatusList()
        {
            m_lVMReportStatus = new List<SmVMReportStatus>();
        }
        [XmlElement("VM")]
        [DataMember]
        public List<SmVMReportStatus> VMReportStatus 
        {
            get { return m_lVMReportStatus; }
            set { m_lVMReportStatus = value; }
        }
        protected List<SmVMReportStatus> m_lVMReportStatus = new List<SmVMReportStatus>();
    }
}
