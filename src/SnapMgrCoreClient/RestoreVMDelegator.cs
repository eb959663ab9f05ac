/*
 * Runs a VM recovery as a background job. Start marks the operation started, announces it and
 * queues Run on a BackgroundWorker. Run builds one SmRecoveryRequest from the RestoreVMOperation
 * and sends it to the recovery service on the recovery host. While Run is in progress, callbacks
 * are subscribed, and ProgressEvent passes each event it receives on to the operation, recording a
 * fault for error events. The outcome is reported through operation.SetOperationStatus: Done after
 * RecoverAppObject returns, Failed when anything throws.
 */
using System;
using GaldaLor.SnapManager;
using System.ComponentModel;
namespace SnapMgrCoreClient
{
    /// <summary>
    /// RestoreVMDelegator class.
    /// </summary>
    public class RestoreVMDelegator : ThreadDelegator
    {
        /// <summary>
        /// Initializes a new instance of RestoreVMDelegator class.
        /// </summary>
        /// <param name="op">Reference of non queue operation instance.</param>
        /// <param name="operation">Reference of RestoreVMOperation instance.</param>
        public RestoreVMDelegator(INonQueueOperation op, RestoreVMOperation operation)
            : base(op, operation)
        {
        
        }
        /// <summary>
        /// Triggers delegator execution
        /// </summary>
        /// <returns></returns>
        public override bool Start()
        {

            base.Start();

            // ret is never set false, so a failure while setting up the worker is only logged and
            // the caller still gets true.
            bool ret = true;
            try
            {
                smoperation.OperationStatus = SMOperationStatus.OperationStarted;
                operation.SetOperationStatus(smoperation);
                worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                // This message is sent before RunWorkerAsync, so the operation receives it ahead
                // of anything Run reports.
                SmEventMessage smEvent = new SmEventMessage(smoperation.MachineName, smoperation.OperationId, "Starting recovery operation");
                operation.CallbackMessage(smoperation, smEvent);
                worker.RunWorkerAsync();
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("RestoreVMDelegator::Start failed to execute reason = " + e.Message);
            }
            return ret;
            
        }

        /// <summary>
        /// WorkerEventHandler. This method is handler for RunworkerCompleted event.
        /// This signals that thread has exited and its okay to cleanup and close the dialog box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
           
        }
        /// <summary>
        /// Workerhandler starts execution of Run() in seperate thread
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            Run();
        }
        /// <summary>
        /// This method handles recover graph object.
        /// </summary>
        public override void Run()
        {

            try
            {
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "iMaginary";
                // Callbacks are subscribed before the request is built, and the finally block
                // unsubscribes them on every exit path.
                SubscribeCallbacks();

                RestoreVMOperation smr = (RestoreVMOperation)smoperation;
                SmRecoveryRequest rr = new SmRecoveryRequest();
                rr.Id = new SmOperationId();
                rr.Id.Id = smr.OperationId;

                rr.AppInstance = new SmAppInstance(smr.AppObject.Host, ApplicationTypeConstants.APPLICATION_SMHV);
                rr.Backup = smr.BackupObject;
                // The request gets the result of Clone, not the operation's AppObject itself; if
                // Clone returns something other than an SmObject, the as cast leaves AppObject
                // null.
                rr.AppObject = smr.AppObject.Clone() as SmObject;
                rr.AlternatePaths = smr.AlternatePathList;
                if (smr.Data != null)
                {
                    rr.Data = smr.Data;
                }
                // The recovery host is compared to this machine's name case-insensitively through
                // ToLower, and a match connects to "localhost" instead. Example: RecoveryHost
                // "HV01" on machine "hv01" gives "localhost", while "HV02" is used as given. The
                // port is looked up for the chosen name.
                string szServerName = ((RestoreVMOperation)smoperation).RecoveryHost.ToLower().CompareTo(Environment.MachineName.ToLower()) == 0 ? "localhost" : ((RestoreVMOperation)smoperation).RecoveryHost;
                SnapManagerServer snapMgrServer = new SnapManagerServer(szServerName,PortHelper.GetPortHelper().GetPort(szServerName));
                RecoveryServiceClient rClient = RecoveryServiceClientFactory.CreateInstance(snapMgrServer);
                // If the factory gives no client or no channel, nothing is sent and no status is
                // set here, so the operation stays at the Started status set in Start.
                if (rClient != null && rClient.channel != null)
                {
                    LogUtility.WriteLog("RecoverAppObject called");
                    rClient.channel.RecoverAppObject(rr);
                    LogUtility.WriteLog("RecoverAppObject returned");
                    smoperation.OperationStatus = SMOperationStatus.OperationDone;
                    operation.SetOperationStatus(smoperation);
                }
           }
           catch (System.Threading.ThreadAbortException e)
           {
               // An aborted thread is marked failed without an OperationResult. The runtime
               // rethrows the abort after this block, but the finally block still unsubscribes.
               LogUtility.WriteLog("ThreadAbortException caught in RestoreVMDelegator.Run " + e.Message);
               smoperation.OperationStatus = SMOperationStatus.OperationFailed;
               operation.SetOperationStatus(smoperation);
           }
            catch (Exception e)
            {
                // The fault is stored before the Failed status is published, so it is already in
                // place when listeners see the status.
                SmFault error = SnapMgrHelper.SmExceptionHandler.ProcessError(e);
                smoperation.OperationResult = error;
                LogUtility.WriteLog("Exception caught in RestoreVMDelegator.Run " + e.Message);
                smoperation.OperationStatus = SMOperationStatus.OperationFailed;
                operation.SetOperationStatus(smoperation);
            }
            finally
            {
                UnSubscribeCallbacks();
            }
        }
        /// <summary>
        /// This method handles progress event.
        /// </summary>
        /// <param name="evt">Reference of event.</param>
        public override void ProgressEvent(SmEventMessage evt)
        {
            LogManager.Log(string.Format("RestoreVMDelegator_ProgressEvent called with message = {0}", evt.Message));
            // Only error events change OperationResult, so an earlier error fault stays set
            // through later events. Every event is then passed on to the operation.
            if (evt.Status == SmStatus.eError)
            {
                smoperation.OperationResult = new SmFault(new Exception(evt.Message));
                smoperation.OperationResult.Message = evt.Message;
            }
            operation.CallbackMessage(smoperation, evt);
            LogManager.Log("RestoreVMDelegator_ProgressEvent finished execution");
        }
    }
}
