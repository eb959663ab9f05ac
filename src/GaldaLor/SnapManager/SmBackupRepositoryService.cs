/*
 * Forwards every backup repository call to the repository that SmRepositoryFactory returns for the
 * SnapInfo repository name, and passes requests and responses through untouched. The Repository
 * property builds a new context and asks the factory on every access, so each call does its own
 * lookup. Whether those lookups return the same object is up to the factory. WCF makes one
 * instance of this class per client session, and the class holds no state between calls.
 */
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// WCF service class that hands each backup repository call to the SnapInfo repository the
    /// repository factory returns.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class SmBackupRepositoryService : SmServiceProvider, ISmBackupRepository
    {
        /// <summary>
        /// Each get builds a fresh SmRepositoryContext that names only the SnapInfo repository, so
        /// no two calls share a context object and a change to the name here affects every
        /// operation.
        /// </summary>
        private static ISmBackupRepository Repository
        {
            get
            {
                SmRepositoryContext context = new SmRepositoryContext();
                context.RepositoryName = SmRepositoryTypes._snapinfo_repository;
                return SmRepositoryFactory.GetBackupRepository(context);
            }
        }

        public SmRegisterBackupResponse RegisterBackup(SmRegisterBackupRequest request)
        {
            return Repository.RegisterBackup(request);
        }

        public SmGetBackupResponse GetBackups(SmGetBackupRequest request)
        {
            return Repository.GetBackups(request);
        }

        /// <summary>
        /// Differs from GetBackups only in the repository method it calls; the request is the same
        /// type.
        /// </summary>
        public SmGetBackupResponse GetBackupsWithCacheEnabled(SmGetBackupRequest request)
        {
            return Repository.GetBackupsWithCacheEnabled(request);
        }

        public SmGetBackupInfoResponse GetBackupInfo(SmGetBackupInfoRequest request)
        {
            return Repository.GetBackupInfo(request);
        }

        public SmModifyBackupsResponse ModifyBackups(SmModifyBackupsRequest request)
        {
            return Repository.ModifyBackups(request);
        }

        public SmDeleteBackupsResponse DeleteBackups(SmDeleteBackupsRequest request)
        {
            return Repository.DeleteBackups(request);
        }

        public SmBackupRepositoryResponse BackupRepositoryInstance(SmBackupRepositoryRequest request)
        {
            return Repository.BackupRepositoryInstance(request);
        }

        public SmGetVMResourcesBackupsResponse GetVMResourcesFromBackup(SmGetVMResourcesBackupsRequest request)
        {
            return Repository.GetVMResourcesFromBackup(request);
        }

        public SmDeleteHostBackupRespone DeleteHostBackups(SmDeleteHostBackupRequest request)
        {
            return Repository.DeleteHostBackups(request);
        }

        public SmCreateSnapInfoBackupResponse CreateSnapInfoBackup(SmCreateSnapInfoBackupRequest request)
        {
            return Repository.CreateSnapInfoBackup(request);
        }

        public SmRegisterBackupsResponse RegisterBackups(SmRegisterBackupsRequest request)
        {
            return Repository.RegisterBackups(request);
        }

        /// <summary>
        /// Returns nothing, so the caller learns of a failure only through the call itself failing.
        /// </summary>
        public void ClearMetadataCache()
        {
            Repository.ClearMetadataCache();
        }
    }
}
