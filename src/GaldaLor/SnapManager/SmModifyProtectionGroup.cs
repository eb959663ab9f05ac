using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Carries the whole group to modify; null by default.
    /// </summary>
    [DataContract]
    public class SmModifyProtectionGroupRequest : SmRequest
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
    public class SmModifyProtectionGroupResponse : SmResponse
    {
    }
}
