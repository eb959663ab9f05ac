/*
 * Forwards the create, cancel and status calls for backups to the ProtectionServiceManager
 * instance and returns its responses unchanged; WCF makes one instance per client session and lets
 * calls re-enter while one of its outbound calls is pending.
 */
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// WCF service class that hands each backup call to the protection service manager.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class ProtectionService : SmServiceProvider, ISmProtectionService
    {
        public SmBackupResponse CreateBackup(SmBackupRequest request)
        {
            return ProtectionServiceManager.GetProtectionServiceManager().CreateBackup(request);
        }

        public SmCancelBackupResponse CancelBackup(SmCancelBackupRequest id)
        {
            return ProtectionServiceManager.GetProtectionServiceManager().CancelBackup(id);
        }

        public SmGetStatusResponse GetStatus(SmGetStatusRequest id)
        {
            return ProtectionServiceManager.GetProtectionServiceManager().GetStatus(id);
        }
    }
}
