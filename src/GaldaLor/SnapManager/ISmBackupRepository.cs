/*
 * WCF contract for the backup catalog: register, list, inspect, modify and delete backups, plus
 * host-wide deletion, snap-info backups and VM resource lookups. Each method declares SmFault, so
 * failures reach the client as typed faults.
 */
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    [ServiceContract(CallbackContract = typeof(IGenericEvent))]
    public interface ISmBackupRepository : ISmServiceProvider
    {
        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmRegisterBackupResponse RegisterBackup(SmRegisterBackupRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetBackupResponse GetBackups(SmGetBackupRequest request);
        
        /// <summary>
        /// Uses the same request and response types as GetBackups, so callers choose between the
        /// two only by which method they call.
        /// </summary>
        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetBackupResponse GetBackupsWithCacheEnabled(SmGetBackupRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetBackupInfoResponse GetBackupInfo(SmGetBackupInfoRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmModifyBackupsResponse ModifyBackups(SmModifyBackupsRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmDeleteBackupsResponse DeleteBackups(SmDeleteBackupsRequest request);

        /// <summary>
        /// Has no OperationContract, so WCF does not expose it to remote clients; only code holding
        /// the implementing object can call it.
        /// </summary>
        [FaultContract(typeof(SmFault))]
        SmBackupRepositoryResponse BackupRepositoryInstance(SmBackupRepositoryRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetVMResourcesBackupsResponse GetVMResourcesFromBackup(SmGetVMResourcesBackupsRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmDeleteHostBackupRespone DeleteHostBackups(SmDeleteHostBackupRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmCreateSnapInfoBackupResponse CreateSnapInfoBackup(SmCreateSnapInfoBackupRequest request);

        /// <summary>
        /// Batch form of RegisterBackup, with its own request and response types.
        /// </summary>
        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmRegisterBackupsResponse RegisterBackups(SmRegisterBackupsRequest request);

        /// <summary>
        /// Takes no arguments and returns nothing, yet it is not one-way, so the client still
        /// blocks until the service replies or faults.
        /// </summary>
        [FaultContract(typeof(SmFault))]
        [OperationContract]
        void ClearMetadataCache();
    }
}
