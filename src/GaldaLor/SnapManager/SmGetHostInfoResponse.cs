/*
 * Response contract that carries one SmHost, serialized through the protected field and exposed as
 * HostInfo.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    
    public class SmGetHostInfoResponse : SmResponse
    {
        
        public SmHost HostInfo
        {
            get
            {
                return this.m_host;
            }
            set
            {
                this.m_host = value;
            }
        }
        [DataMember]
        protected SmHost m_host = new SmHost();
    }
}
