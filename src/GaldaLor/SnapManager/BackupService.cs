/*
 * Serves backup requests: the request gets its report settings, is reported and validated, and is
 * then handed to a new Hyper-V backup engine. The engine runs a crash-consistent backup or an
 * ordinary one, depending on what the request asks for. Any exception along the way is turned into
 * a fault, logged against the request's context and passed to the shared error handler, after
 * which the response is returned. Validation has no return value; it reports each problem it finds
 * through that same handler and then stops.
 */
using System;
using System.ServiceModel;

using SnapMgrCore;
using SnapMgrHelper;
using System.Management;
using System.Xml.Serialization;

using System.Security.Cryptography;
using Microsoft.Practices.EnterpriseLibrary.Caching;


namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Service Provider that performs protection of the data
    /// </summary>
    [System.ServiceModel.ServiceBehaviorAttribute(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Reentrant)]
    [Serializable()]
    public class BackupService : SmServiceProvider, ISmProtectionService, ISmServiceProvider
    {

        #region ISmProtectionService Members

        public SmBackupResponse CreateBackup(SmBackupRequest request)
        {
            SmBackupResponse response = null;
            try
            {
                // The report settings are set from the host chosen for the report before
                // ReportHelper.Report runs, so that call sees them.
                request.InitializeReportSettings(ReportHelper.GetHostForReport(request));
                ReportHelper.Report(request);
                // Validation runs before the engine so a bad request never reaches it.
                ValidateRequest(request);

                HyperVBackupRestoreEngine hvBackupEngine = new HyperVBackupRestoreEngine();

                // Only the request's own flag chooses the engine path, and either path's response
                // is returned unchanged.
                if (request.IsCrashConsistentBackupRequest())
                {
                    response = hvBackupEngine.CreateCrashConsistentBackup(request);
                }
                else
                {
                    response = hvBackupEngine.CreateBackup(request);
                }
                return response;
            }

            catch (Exception ex)
            {
                // The fault built from the exception supplies the message for the context log,
                // while the original exception still goes to the error handler.
                SmFault smFault = SnapMgrHelper.SmExceptionHandler.ProcessError(ex);
                LogManager.LogReport(string.Format("Backup task failed to succeed. {0}", smFault.Message), request.Context);
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while processing the backup.", ex, request.Context);
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An Unknown error occured while processing the backup.", request.Context);
            }
            // Reached only when a handler returns instead of throwing; response is still null
            // here, because each assignment above is followed at once by a return.
            return response;
        }

        public SmCancelBackupResponse CancelBackup(SmCancelBackupRequest id)
        {
            throw new NotImplementedException();
        }

        public SmGetStatusResponse GetStatus(SmGetStatusRequest id)
        {
            throw new NotImplementedException();
        }

        #endregion

        /// <summary>
        /// Validates the SmRequest object
        /// </summary>
        /// <param name="request">Request to be validated</param>
        protected void ValidateRequest(SmRequest request)
        {
            try
            {
                LogManager.LogReport("Validating SnapManager for Hyper-V backup request...", request.Context);

                if (request == null)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Invalid Input: The input request in null/empty", request.Context);
                    return;
                }

                // Only backup requests get the field checks below; other request kinds go straight
                // to the success log.
                if (request is SmBackupRequest)
                {
                    SmBackupRequest BackupRequest = request as SmBackupRequest;

                    if (BackupRequest == null)
                    {
                        SnapMgrHelper.SmExceptionHandler.ProcessSmError("Invalid Input: The input request in null/empty", request.Context);
                        return;
                    }

                    // A backup request needs both an application instance and its objects; if
                    // either one is missing, validation stops here.
                    if (BackupRequest.AppInstance == null || BackupRequest.AppObjects == null)
                    {
                        SnapMgrHelper.SmExceptionHandler.ProcessSmError("Invalid Input: The create backup request in null/empty", request.Context);
                        return;
                    }
                }
                LogManager.LogReport("Validation SnapManager for Hyper-V backup request completed successfully", request.Context);
            }
            catch (Exception ex)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while validating the hyper-V backup request", ex, request.Context);
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occured while validating the hyper-V backup request", request.Context);
            }

        }

    }
}
