/*
 * Contracts for resource queries. One response lists unprotected resources; a request and response
 * pair asks for the resources of a named protection group on a named host. Every resource list
 * holds SmObject items.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmGetUnProtectedResourceResponse : SmResponse
    {
        [DataMember]
        protected List<SmObject> resourceInfo;
        /// <summary>
        /// Gets or sets the set of storage system object containing the unprotected resource.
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
        [DataContract]
    public class SmGetProtectionGroupResourceInfoRequest : SmRequest
    {
        /// <summary>
        /// Both strings start empty, but a deserialized message that lacks a member leaves that
        /// field null.
        /// </summary>
        [DataMember]
        protected string m_strGroup = string.Empty;
        [DataMember]
        protected string m_strHostName = string.Empty;

        public string HostName
        {
            get
            {
                return m_strHostName;
            }
            set
            {
                m_strHostName = value;
            }
        }

        public string ProtectionGroupName
        {
            get
            {
                return m_strGroup;
            }
            set
            {
                m_strGroup = value;
            }
        }
    }

    [DataContract]
    public class SmGetProtectionGroupResourceInfoResponse : SmResponse
    {
        [DataMember]
        protected List<SmObject> resourceInfo;
        /// <summary>
        /// Gets or sets the set of storage system object containing the resource.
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
