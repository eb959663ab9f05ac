/*
 * Contracts for deleting a protection group: the request carries the SmMgmtGroup, and the response
 * adds nothing to SmResponse.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmDeleteProtectionGroupRequest : SmRequest
    {
        [DataMember]
        protected SmMgmtGroup m_Group;

        public SmMgmtGroup ProtectionGroup
        {
            get
            {
                return m_Group;
            }
            set
            {
                m_Group = value;
            }
        }
    }

    [DataContract]
    public class SmDeleteProtectionGroupResponse : SmResponse
    {
    }
}
