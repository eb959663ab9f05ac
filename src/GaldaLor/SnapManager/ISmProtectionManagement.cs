/*
 * WCF contract for protection groups: create, delete and modify a group, list the active groups
 * and read one group's details. Each call takes its own request type, returns its own response
 * type and declares SmFault, so failures reach the client as typed faults. IGenericEvent is the
 * callback contract.
 */
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    [ServiceContract(CallbackContract = typeof(IGenericEvent))]
    public interface ISmProtectionManagement : ISmServiceProvider
    {
        // Creates a group
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmCreateProtectionGroupResponse CreateProtectionGroup(SmCreateProtectionGroupRequest request);

        // Deletes a group
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmDeleteProtectionGroupResponse DeleteProtectionGroup(SmDeleteProtectionGroupRequest request);

        // Modify a group
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmModifyProtectionGroupResponse ModifyProtectionGroup(SmModifyProtectionGroupRequest request);

        // Gets the active protection groups
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmGetProtectionGroupsResponse GetProtectionGroups(SmGetProtectionGroupsRequest request);

        // Gets the information about the protection group
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmGetProtectionGroupInfoResponse GetProtectionGroupInfo(SmGetProtectionGroupInfoRequest request);
    }
}
