/*
 * Request contract naming a host for a status query. The name starts empty and is serialized
 * through the protected field.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmGetHostStatusRequest : SmRequest
    {
        [DataMember]
        protected string m_strHost = string.Empty;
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
    }
}
