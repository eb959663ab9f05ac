/*
 * Request contract for unprotected resources that carries the SmHost to query, serialized through
 * the protected field.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmGetUnProtectedResourceRequest : SmRequest
    {
        [DataMember]
        protected SmHost m_hostInfo = new SmHost();
        public SmHost SmHostInfo
        {
            get
            {
                return m_hostInfo;
            }
            set
            {
                m_hostInfo = value;
            }
        }

    }
}
