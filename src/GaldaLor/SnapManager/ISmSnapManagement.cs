/*
 * Snapshot operations on top of storage management. Create and discover each take one request,
 * while rename and delete take a list of requests and return a list of responses. None of them
 * declares SmFault.
 */
using System.ServiceModel;
using System.Collections.Generic;

namespace GaldaLor.SnapManager
{
    [ServiceContract(CallbackContract = typeof(IGenericEvent))]
    public interface ISmSnapManagement : ISmStorageManagement, ISmServiceProvider
    {
        // Create a snap
        [OperationContract]
        SmCreateSnapResponse CreateSnapshot(SmCreateSnapRequest request);

        [OperationContract]
        List<SmRenameSnapResponse> RenameSnapshot(List<SmRenameSnapRequest> request);

        [OperationContract]
        List<SmDeleteSnapResponse> DeleteSnapshot(List<SmDeleteSnapRequest> request);

        [OperationContract]
        SmDiscoverSnapsResponse DiscoverSnapshots(SmDiscoverSnapsRequest request);
    }
}
