using System;
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// CreateBackup blocks until the service returns its response.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IGenericEvent))]
    public interface ISmProtectionService : ISmServiceProvider
    {
        // To start a backup for an object - Synchronous
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmBackupResponse CreateBackup(SmBackupRequest request);

        // To stop a running backup for an object - Synchronous
        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmCancelBackupResponse CancelBackup(SmCancelBackupRequest id);

        // Get Progress
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmGetStatusResponse GetStatus(SmGetStatusRequest id);
    }
}
