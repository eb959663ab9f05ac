/*
 * Contracts for reading one protection group. The request gives both a name and an id and can
 * carry SmOperationData; the response returns the group as an SmMgmtGroup.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmGetProtectionGroupInfoRequest : SmRequest
    {
        /// <summary>
        /// The name and the id are sent together, and either may stay empty.
        /// </summary>
        [DataMember]
        protected string m_strGroup = string.Empty;
        [DataMember]
        protected string m_strId = string.Empty;

        [DataMember]
        protected SmOperationData m_data;

        public SmOperationData Data
        {
            get
            {
                return m_data;
            }
            set
            {
                m_data = value;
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
        public string ProtectionGroupId
        {
            get
            {
                return m_strId;
            }
            set
            {
                m_strId = value;
            }
        }
    }
    [DataContract]
    public class SmGetProtectionGroupInfoResponse:SmResponse
    {
        [DataMember]
        protected SmMgmtGroup m_Group;
        public SmMgmtGroup ProtectionGroupInfo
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
}
