using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// This Class defines Request Input packet That is sent to SMCORE
    /// To Retreive All Registered Host On SMCORE
    /// </summary>
    [DataContract]
    public class SmGetRegisteredHostsRequest:SmRequest
    {
        /// <summary>
        /// By setting m_bCheckSMCoreConfigured = true, return registered host list
        /// which configured on SM-CORE
        /// </summary>
        [DataMember]
        protected bool m_bCheckSMCoreConfigured = false;
        /// <summary>
        /// Wraps m_bCheckSMCoreConfigured, which defaults to false, so the filter is off unless a
        /// caller sets it.
        /// </summary>
        public bool CheckSMCoreConfigured
        {
            get
            {
                return m_bCheckSMCoreConfigured;
            }
            set
            {
                m_bCheckSMCoreConfigured = value;
            }
        }

    }

    /// <summary>
    /// This class has no DataContract attribute, so the DataMember marks here are inert and the
    /// serializer falls back to public members: IP, UserName, Password, Domain, Host and Port go
    /// out, and the protected fields do not.
    /// </summary>
    public class SmGetHostInfoRequest : SmRequest
    {        
        [DataMember]
        public string IP { get; set; }
        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public string Password { get; set; }
        [DataMember]
        public string Domain { get; set; }
        /// <summary>
        /// Host and port are kept as strings, both empty by default.
        /// </summary>
        [DataMember]
        protected string m_strHost = string.Empty;
        [DataMember]
        protected string m_strPort = string.Empty;

        public string Host
        {
            get
            {
                return m_strHost;
            }
            set
            {
                m_strHost = value;
            }
        }
        public string Port
        {
            get
            {
                return m_strPort;
            }
            set
            {
                m_strPort = value;
            }
        }
    }

    /// <summary>
    /// This Class Defines Result Packet That SMCORE Will Respond With	
    /// </summary>
    [DataContract]
    public class SmGetRegisteredHostsResponse:SmResponse
    {
        /// <summary>
        /// Starts as an empty host info, so a response with no hosts still has a non-null object to
        /// read.
        /// </summary>
        [DataMember]
        protected SmHostInfo m_HostInfo = new SmHostInfo();
        public SmHostInfo HostInfo
        {
            get
            {
                return m_HostInfo;
            }
            set
            {
                m_HostInfo = value;
            }
        }
        
    }
}
