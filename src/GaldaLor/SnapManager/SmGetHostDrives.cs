using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    //This Class defines Request Input packet That is sent to SMCORE
    //To Retreive all drives from given host
    [DataContract]
    public class SmGetHostDrivesRequest : SmResponse
    {
        /// <summary>
        /// Like the folders request, this derives from SmResponse rather than SmRequest.
        /// </summary>
        [DataMember]
        protected string m_Host = string.Empty;
        /// <summary>
        /// Host name to get all available Drives.
        /// </summary>
        /// 
        public string Host
        {
            get
            {
                return m_Host;
            }
            set
            {
                // Null is stored as the empty string.
                if (value != null)
                    m_Host = value;
                else
                    m_Host = string.Empty;
            }
        }

    }
    /// <summary>
    /// This Class Defines Result Packet That SMCORE Will Respond With	
    /// </summary>
    [DataContract]
    public class SmGetHostDrivesResponse : SmResponse
    {
        /// <summary>
        /// Drive names as strings; starts empty and is never null unless a caller sets it so.
        /// </summary>
        [DataMember]
        protected List<string> m_Drives = new List<string>();
        public List<string> Drives
        {
            get
            {
                return m_Drives;
            }
            set
            {
                m_Drives = value;
            }
        }
    }
}
