using System;
using GaldaLor.SnapManager;
using SnapMgrHelper;

///<summary>
/// Manager class that handles different protection services (HyperV, SMSQL, SMORA etc.). 
/// The class validates the request and calls appropriate Protection Services.
///</summary>
namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Validates backup, cancel and status requests and hands each to the protection service that
    /// the factory returns for the request's object type.
    /// </summary>
    public class ProtectionServiceManager
    {
		protected static ProtectionServiceManager protectionSvcMgr;
        ///<summary>
        ///Initialize instance of protection service manager class
        ///</summary>
        public ProtectionServiceManager()
        {
        }

        /// <summary>
        /// This method creates a backup for the datasets or vms specified in the request object
        /// </summary>
        /// <param name="request">SmBackupRequest object</param>
        /// <returns>SmBackupResponse</returns>
        public SmBackupResponse CreateBackup(SmBackupRequest request)
        {
            string strType = string.Empty;
            LogManager.NotifyEvent(request.Id.Id, "Validating backup request", request.Context);

            // Validation must run first because it is the only step that sets strType, and the
            // factory picks the service from that value.
            this.ValidateCreateBackupRequest(request, out strType);

            LogManager.NotifyEvent(request.Id.Id, "Validation of backup request completed", request.Context);
            ProtectionServiceFactory psf = ProtectionServiceFactory.GetProtectionServiceFactory();
            ISmProtectionService protectionService = psf.GetProtectionService(strType);
            return protectionService.CreateBackup(request);
        }

        /// <summary>
        /// This method cancels a backup request.
        /// </summary>
        /// <param name="request">SmCancelBackupRequest object</param>
        /// <returns>SmCancelBackupResponse object</returns>
        public SmCancelBackupResponse CancelBackup(SmCancelBackupRequest request)
        {
            string strType = string.Empty;

            // Cancel validation always leaves strType empty, so the factory is always asked for
            // the service of an empty type here.
            this.ValidateCancelBackupRequest(request, out strType);
            ProtectionServiceFactory protectionServiceFactory = ProtectionServiceFactory.GetProtectionServiceFactory();
            ISmProtectionService protectionService = protectionServiceFactory.GetProtectionService(strType);
            return protectionService.CancelBackup(request);
        }

        /// <summary>
        /// This method gets the status of any operation that is in progress.
        /// </summary>
        /// <param name="request">SmGetStatusRequest object</param>
        /// <returns>SmGetStatusResponse object</returns>
        public SmGetStatusResponse GetStatus(SmGetStatusRequest request)
        {
            string strType = string.Empty;
            // Like cancel, status validation never sets a type, so the service lookup below always
            // receives an empty string.
            ValidateGetStatusRequest(request, out strType);
            ProtectionServiceFactory protectionServiceFactory = ProtectionServiceFactory.GetProtectionServiceFactory();
            ISmProtectionService protectionService = protectionServiceFactory.GetProtectionService(strType);
            return protectionService.GetStatus(request);
        }

        /// <summary>
        /// This method validates the backup request and returns the type of the objects to back up.
        /// </summary>
        /// <param name="request">SmBackupRequest object</param>
        /// <param name="strType">type of object (sqlserver/hyper-v etc.)</param>
        public void ValidateCreateBackupRequest(SmBackupRequest request, out string strType)
        {
            strType = string.Empty;
            // A null request, a missing instance, or a null or empty object list is rejected
            // before element 0 is read. Returning right after the error report keeps strType
            // empty.
            if (request == null || request.AppInstance == null || request.AppObjects == null || request.AppObjects.Count == 0)
            {
                SmExceptionHandler.ProcessSmError("Invalid Input: The backup creation request is invalid.");
                return;
            }
            else
            {
                // Get first object type.
                strType = request.AppObjects[0].Type;

                foreach (SmObject appObject in request.AppObjects)
                {
                    // Comparing with ToLower on both sides treats "Hyper-V" and "hyper-v" as the
                    // same type. A null Type on any object throws here.
                    if (appObject.Type.ToLower() != strType.ToLower())
                    {
                        SmExceptionHandler.ProcessSmError("Error: Invalid Input - The backup creation request has objects of different types.");
                        return;
                    }
                }

                // Only the app-consistent and crash-consistent backup types pass, compared without
                // regard to case. Any other value is reported as an error, but strType stays set.
                string strBackupType = request.GetBackupType();
                if (strBackupType.Equals(BackupTypes._appconsistent,StringComparison.InvariantCultureIgnoreCase))
                {
                    LogManager.Log("Application consistent backup request.");
                }
                else if (strBackupType.Equals(BackupTypes._crashconsistent,StringComparison.InvariantCultureIgnoreCase))
                {
                    LogManager.Log("Crash consistent backup request.");
                }
                else
                {
                    SmExceptionHandler.ProcessSmError(String.Format("Backup type [{0}] specified in backup request is invalid.", strBackupType));
                }
            }
        }

        /// <summary>
        /// This method validates the cancel backup request and returns back the object type 
        /// that needs to be processed.
        /// </summary>
        /// <param name="request">SmCancelBackupRequest request</param>
        public void ValidateCancelBackupRequest (SmCancelBackupRequest request, out string strType)
        {
            strType = string.Empty;
            // Only the request and its Id are checked, and no type is derived from them.
            if (request == null || request.Id == null) 
            {
                SmExceptionHandler.ProcessSmError("Invalid Input: The cancel backup request is invalid.");
            }

        }

        /// <summary>
        /// This method validates the request got status request and returns back the object type 
        /// that needs to be processed.
        /// </summary>
        /// <param name="request">SmGetStatusRequest request</param>
        public void ValidateGetStatusRequest(SmGetStatusRequest request, out string strType)
        {
            strType = string.Empty;
            if (request == null || request.Id == null)
            {
                SmExceptionHandler.ProcessSmError("Invalid Input: The get status request is invalid.");
            }
        }

        /// <summary>
        /// Factory for getting protection service manager object
        /// </summary>
        /// <returns>ProtectionServiceManager instance</returns>
        public static ProtectionServiceManager GetProtectionServiceManager()
        {
            // Lazy creation with no lock, so two threads calling this at the same moment can each
            // build their own instance.
            if (protectionSvcMgr == null)
                protectionSvcMgr = new ProtectionServiceManager();
            return protectionSvcMgr;
        }
    }
}
