/*
 * Exposes recovery operations as a per-session, reentrant WCF service that delegates the actual
 * work to HyperVBackupRestoreEngine. Before the engine runs, a recovery is registered with
 * RunningJobManager under the request's job id. One of two NotifyOperationStatus overloads then
 * records success or error, finalizes the report, closes the RestoreNotificationHandler and raises
 * an event. Simulation calls the engine directly without job tracking, and cancel and status
 * queries throw NotSupportedException.
 */
using System;
using System.ServiceModel;
using SnapMgrHelper;
using GaldaLor.SnapManager;

namespace GaldaLor.SnapManager
{
    [Serializable]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession,
        ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class RecoveryService : SmServiceProvider, ISmRecoveryService
    {
        public SmRecoveryResponse RecoverAppObject(SmRecoveryRequest request)
        {
            // Created before the try so that both the success and the failure notifications can
            // close it.
            RestoreNotificationHandler handler = new RestoreNotificationHandler(request);
            SmRecoveryResponse response = null;

            RunningJobManager rManager;
            RestoreJobInfo job;

            try
            {
                rManager = RunningJobManager.GetRunningJobManager();

                // Create a Job for this running restore
                job = new RestoreJobInfo();
                job.request = request;

                // The job is registered as executing before the engine is called.
                // NotifyOperationStatus later moves it to eSuccess or eError under the same job
                // id.
                job.Status = SmStatus.eExecutionOn;

                job.Id = request.Data[SmBackupMetadata.job_id].Value;

                rManager.AddRunningJob(request.Data[SmBackupMetadata.job_id].Value, job);

                // create an instance of the engine
                HyperVBackupRestoreEngine restorehv = new HyperVBackupRestoreEngine();

                // call the recovery operation on the engine
                response = (SmRecoveryResponse)restorehv.RecoverAppObject(request);

                //After successful completion notify the completion progress

                NotifyOperationStatus(handler, request);
                return response;
            }
            catch (Exception ex)
            {
                // The success notification sits inside the try. An exception raised while
                // notifying success therefore also reaches this catch, and the job is then marked
                // eError.
                NotifyOperationStatus(ex, handler, request);
                SmExceptionHandler.ProcessSmError(ex);
                return null;
            }
            catch
            {
                // Handles thrown objects not derived from Exception by wrapping them, so the error
                // notification still has an exception to pass on.
                Exception ex = new Exception("An Unknown error has occured during the recovery operation");
                NotifyOperationStatus(ex, handler, request);
                SmExceptionHandler.ProcessSmError("An Unknown error occured while processing the recovery.");
                return null;
            }
        }
    
        /// <summary>
        /// Success order: set the job to eSuccess, log the report line and finalize with "OK", call
        /// the handler's EndExecute, then raise the completion event.
        /// </summary>
        private static void NotifyOperationStatus(RestoreNotificationHandler handler, SmRecoveryRequest request)
        {
            RunningJobManager rManager = RunningJobManager.GetRunningJobManager();

            //Update the running Jobs with the status information in the cache

            rManager.UpdateJobStatus(request.Data[SmBackupMetadata.job_id].Value, SmStatus.eSuccess);

            LogManager.LogReport("The operation completed successfully.", request.Context);

            LogManager.FinalizeReport("OK", request.Context);

            //Notify the completing of the transaction
            handler.EndExecute();

            LogManager.NotifyEvent(request.Id.Id, "Restore task: completed successfully", request.Context, SmStatus.eSuccess);
        }

        /// <summary>
        /// Failure counterpart: the same steps with eError and "Failed", and the exception is
        /// passed to EndExecute.
        /// </summary>
        private static void NotifyOperationStatus(Exception e, RestoreNotificationHandler handler, SmRecoveryRequest request)
        {
            RunningJobManager rManager = RunningJobManager.GetRunningJobManager();

            //Update the running Jobs with the status information in the cache
            rManager.UpdateJobStatus(request.Data[SmBackupMetadata.job_id].Value, SmStatus.eError);

            LogManager.LogReport("Restore task: failed to complete", request.Context);

            LogManager.FinalizeReport("Failed", request.Context);

            //Notify the completing of the transaction
            handler.EndExecute(e);
            LogManager.NotifyEvent(request.Id.Id, "An error occured while performing the VM restore.", request.Context,
               SmStatus.eError);
        }

        public SmCancelRecoveryResponse CancelRecovery(SmCancelRecoveryRequest request)
        {
            // Cancellation and status queries throw NotSupportedException.
            throw new NotSupportedException();
        }

        public SmGetRecoverySatusResponse GetRecoveryStatus(SmGetRecoverySatusRequest request)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Runs the engine's simulation without registering a job or sending completion
        /// notifications. Errors go to ProcessSmError, and null is returned if that call returns.
        /// </summary>
        public SmSimulateRecoveryResponse SimulateRecovery(SmSimulateRecoveryRequest request)
        {
            try
            {
                HyperVBackupRestoreEngine engine = new HyperVBackupRestoreEngine();
                return engine.SimulateRecovery(request);
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError(ex);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An Unknown error occured during simulate recovery.");
                return null;
            }
        }
    }
}
