using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// RecoverAppObject blocks until the service returns its response.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IGenericEvent))]
    public interface ISmRecoveryService : ISmServiceProvider
    {
        // To start a recover on the given object - Synchronous
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmRecoveryResponse RecoverAppObject(SmRecoveryRequest request);

        // To stop a running recover on the given object - Synchronous
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmCancelRecoveryResponse CancelRecovery(SmCancelRecoveryRequest id);

        // Get Progress
        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetRecoverySatusResponse GetRecoveryStatus(SmGetRecoverySatusRequest id);

        // To simulate a recovery
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmSimulateRecoveryResponse SimulateRecovery(SmSimulateRecoveryRequest request);
    }
}
