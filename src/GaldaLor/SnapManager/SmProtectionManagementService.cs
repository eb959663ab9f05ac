/*
 * Forwards create, delete, modify, list and info calls for protection groups to the
 * SmProtectionGroupManager instance and returns its responses as they are. The manager is fetched
 * anew on every call, and this class holds no state between calls. WCF makes one instance of the
 * class per client session and allows reentrant calls.
 */
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// WCF service class that hands each dataset call to the protection group manager.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class SmProtectionManagementService : SmServiceProvider, ISmProtectionManagement
    {
        public SmCreateProtectionGroupResponse CreateProtectionGroup(SmCreateProtectionGroupRequest request)
        {
            return SmProtectionGroupManager.GetProtectionGroupMgr().CreateProtectionGroup(request);
        }

        public SmDeleteProtectionGroupResponse DeleteProtectionGroup(SmDeleteProtectionGroupRequest request)
        {
            return SmProtectionGroupManager.GetProtectionGroupMgr().DeleteProtectionGroup(request);
        }

        public SmModifyProtectionGroupResponse ModifyProtectionGroup(SmModifyProtectionGroupRequest request)
        {
            return SmProtectionGroupManager.GetProtectionGroupMgr().ModifyProtectionGroup(request);
        }

        public SmGetProtectionGroupsResponse GetProtectionGroups(SmGetProtectionGroupsRequest request)
        {
            return SmProtectionGroupManager.GetProtectionGroupMgr().GetProtectionGroups(request);
        }

        public SmGetProtectionGroupInfoResponse GetProtectionGroupInfo(SmGetProtectionGroupInfoRequest request)
        {
            return SmProtectionGroupManager.GetProtectionGroupMgr().GetProtectionGroupInfo(request);
        }
    }
}
