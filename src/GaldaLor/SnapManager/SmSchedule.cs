/*
 * Serializable schedule holding a task name and a list of host names, which XmlSerializer writes
 * as the name and Hosts elements.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmSchedule
    {
        /// <summary>
        /// Starts empty, but DataContractSerializer leaves it null when the incoming message lacks
        /// the member.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        protected List<string> lstHosts = new List<string>();
        [DataMember]
        [XmlIgnore]
        protected string m_strTask = string.Empty;

        [XmlElement("name")]
        public string TaskName
        {
            get
            {
                return m_strTask;
            }
            set
            {
                m_strTask = value;
            }
        }


        [XmlElement("Hosts")]
        public List<string> Hosts
        {
            get
            {
                return lstHosts;
            }
            set
            {
                lstHosts = value;
            }
        }


    }
}
