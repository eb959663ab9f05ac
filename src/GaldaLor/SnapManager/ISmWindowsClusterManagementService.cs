/*
 * WCF contract for Windows cluster queries: general cluster info, node states, the owner of the
 * cluster name and the owner of a physical disk. Each call takes its own request type, returns its
 * own response type and declares SmFault for typed failures.
 */
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    [ServiceContract(CallbackContract = typeof(IGenericEvent))]
    public interface ISmWindowsClusterManagementService : ISmServiceProvider
    {
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmGetWindowsClusterInfoResponse GetWindowsClusterInfo(SmGetWindowsClusterInfoRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetClusterNodesStateResponse GetClusterNodesState(SmGetClusterNodesStateRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetClusterNameOwnerResponse GetClusterNameOwner(SmGetClusterNameOwnerRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetPhysicalDiskOwnerResponse GetPhysicalDiskOwner(SmGetPhysicalDiskOwnerRequest request);
    }
}
