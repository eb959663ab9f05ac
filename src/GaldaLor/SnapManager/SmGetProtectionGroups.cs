/*
 * Contracts for listing protection groups. The request carries optional SmOperationData, and the
 * response returns a list of SmMgmtGroup.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmGetProtectionGroupsRequest : SmRequest
    {
        protected SmOperationData m_OperationData;
        /// <summary>
        /// Here DataMember sits on the property rather than the field, so serialization goes
        /// through the getter and setter.
        /// </summary>
        [DataMember]
        public SmOperationData Data
        {
            get { return m_OperationData; }
            set { m_OperationData = value; }
        }
    }
    [DataContract]
    public class SmGetProtectionGroupsResponse : SmResponse
    {
        [DataMember]
        protected List<SmMgmtGroup> m_lstGroups;

        /// <summary>
        /// DataContractSerializer does not call this constructor, so a message that lacks the
        /// member leaves the list null.
        /// </summary>
        public SmGetProtectionGroupsResponse()
        {
            m_lstGroups = new List<SmMgmtGroup>();
        }
        public List<SmMgmtGroup> ProtectionGroups
        {
            get
            {
                return m_lstGroups;
            }
            set
            {
                m_lstGroups = value;
            }
        }
    }
}
