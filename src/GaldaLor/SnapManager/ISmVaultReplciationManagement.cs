/*
 * Sets a snapshot label for vault replication, extending storage management and the service
 * lifecycle; it declares no SmFault.
 */
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    [ServiceContract(CallbackContract = typeof(IGenericEvent))]
    public interface ISmVaultReplciationManagement : ISmStorageManagement, ISmServiceProvider
    {
        [OperationContract]
        SmSnapshotSetAttributesResponse SetSnapshotLabelForVault(SmSnapshotSetAttributesRequest request);
    }
}
