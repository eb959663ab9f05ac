/*
 * Contracts for a host resource query. The request carries an SmHost, and the response returns the
 * resources as a list of SmObject.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmGetHostResourceRequest : SmRequest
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

    [DataContract]
    public class SmGetHostResourceResponse : SmResponse
    {
        [DataMember]
        protected List<SmObject> resourceInfo;
        /// <summary>
        /// Gets or sets the set of storage system object containing the host resource.
        /// </summary>
        public List<SmObject> ResourceInfo
        {
            get
            {
                return resourceInfo;
            }
            set
            {
                resourceInfo = value;
            }
        }
       
    }
}
