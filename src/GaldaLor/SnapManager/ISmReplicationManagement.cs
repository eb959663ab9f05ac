/*
 * Adds a SnapMirror update call on top of storage management and the service lifecycle; it
 * declares no SmFault.
 */
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    [ServiceContract(CallbackContract = typeof(IGenericEvent))]
    public interface ISmReplicationManagement : ISmStorageManagement, ISmServiceProvider
    {
        // update snap mirror storage systems
        [OperationContract]
        SmUpdateMirrorResponse UpdateMirrors(SmUpdateMirrorRequest request);
    }
}
