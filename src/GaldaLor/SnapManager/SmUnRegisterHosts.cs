/*
 * Contracts for unregistering hosts. The request carries an SmHostInfo, and its KnownType
 * attributes let SmHost and SmCluster objects in that graph deserialize as their own types; the
 * response adds nothing.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    [KnownType(typeof(SmHost))]
    [KnownType(typeof(SmCluster))]
    public class SmUnRegisterHostsRequest : SmRequest
    {
        [DataMember]
        protected SmHostInfo m_hosts = new SmHostInfo();
        public SmHostInfo HostInfo
        {
            get
            {
                return m_hosts;
            }
            set
            {
                m_hosts = value;
            }
        }

    }

    [DataContract]
    public class SmUnRegisterHostsResponse : SmResponse
    {

    }
}
