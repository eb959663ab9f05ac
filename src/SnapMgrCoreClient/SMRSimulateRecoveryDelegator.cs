/*
 * Runs a restore simulation in the background and reports its status through the shared operation
 * object. Start marks the operation as started, then launches a BackgroundWorker whose DoWork
 * calls Run. Run shows a progress form and builds a request from the context's object and backup.
 * It sends the request to the recovery service on the object's host and copies the restore host
 * and verification message back into the context. The status then becomes done after a response,
 * or failed when an exception is caught.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Management;
using System.Drawing;

using GaldaLor.SnapManager;
using SnapMgrHelper;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// Checks a planned restore on the object's host without performing it, returning the restore
    /// host and a config message.
    /// </summary>
    public class SMRSimulateRecoveryDelegator : ThreadDelegator
    {
        public SMRSimulateRecoveryDelegator(INonQueueOperation op, SMRSimulateRecoveryOperation operation)
            : base(op, operation)
        {
        }

        public override bool Start()
        {
            base.Start();

            // Start returns true even when setup throws, because the catch only logs.
            bool ret = true;

            try
            {
                // The started status is reported before the worker launches, so listeners see it
                // before any done or failed status from Run.
                smoperation.OperationStatus = SMOperationStatus.OperationStarted;
                operation.SetOperationStatus(smoperation);

                worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

                // RunWorkerAsync returns at once and Run executes on a pool thread, so Start
                // returns before the simulation finishes.
                worker.RunWorkerAsync();
            }
            catch (Exception exc)
            {
                LogUtility.WriteLog("SMRSimulateRecovery::Start failed to execute reason = " + exc.Message);
            }

            return ret;
        }


        /// <summary>
        /// Left empty, because Run itself reports every outcome.
        /// </summary>
        public override void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }


        public override void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            Run();
        }


        //
        //Validates a restore operation
        //
        public override void Run()
        {
            try
            {
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "iMaginary";

                // If smoperation is not this type, ctx is null, and the later ctx.smo access
                // throws into the general catch, which marks the operation failed.
                SMRSimulateRecoveryOperation ctx = smoperation as SMRSimulateRecoveryOperation;

                SmSimulateRecoveryRequest req = new SmSimulateRecoveryRequest();

                // The form is shown before any network work, and it is closed after a response or
                // in either catch.
                ScopeNodeAccessor.RootNode.ShowProgressForm("Validating restore operation", "Please Wait...", new Size(350, 50));

                req.AppInstance = new SmAppInstance(ctx.smo.Host, ApplicationTypeConstants.APPLICATION_SMHV);
                req.Backup = ctx.smb;
                // The object is cloned so that changes made while building or sending the request
                // do not touch the context's object.
                req.AppObject = ctx.smo.Clone() as SmObject;

                // Start-VM and config verification are always requested, so the check covers both.
                req.Data = new SmOperationData();
                req.Data[OperationDataConstants.START_VM] = new SmKeyValue(OperationDataConstants.START_VM, "true", Types._bool);
                req.Data[OperationDataConstants.VERIFY_VM_CONFIG] = new SmKeyValue(OperationDataConstants.VERIFY_VM_CONFIG, "true", Types._bool);

                // The port is looked up for the object's host, so each host can be reached on its
                // own port.
                SnapManagerServer svr = new SnapManagerServer(ctx.smo.Host, PortHelper.GetPortHelper().GetPort(ctx.smo.Host));

                RecoveryServiceClient client = RecoveryServiceClientFactory.CreateInstance(svr);
                if (client != null && client.channel != null)
                {
                    // This call blocks the worker thread until the service answers or throws.
                    SmSimulateRecoveryResponse response = client.channel.SimulateRecovery(req);

                    ScopeNodeAccessor.RootNode.CloseProgressForm();

                    // Results are copied to the context before completed is set, so the caller
                    // sees them when the status changes.
                    ctx.RestoreHost = response.RestoreHost;
                    ctx.VerificationMessage = response.ConfigVerificationMsg;

                    smoperation.OperationStatus = SMOperationStatus.OperationDone;
                    operation.SetOperationStatus(smoperation);
                }
            }
            catch (ThreadAbortException e)
            {
                ScopeNodeAccessor.RootNode.CloseProgressForm();
                LogUtility.WriteLog("ThreadAbortException caught in SMRSimulateRecoveryDelegator.Run " + e.Message);
                smoperation.OperationStatus = SMOperationStatus.OperationFailed;
                operation.SetOperationStatus(smoperation);
            }
            catch (Exception e)
            {
                ScopeNodeAccessor.RootNode.CloseProgressForm();

                //error occured
                SmFault fault = SmExceptionHandler.ProcessError(e);

                // The fault is stored before the failed status is reported, so whoever reacts to
                // the status can read it.
                smoperation.OperationResult = fault;
                LogUtility.WriteLog("Exception caught in SMRSimulateRecoveryDelegator.Run " + e.Message);
                smoperation.OperationStatus = SMOperationStatus.OperationFailed;
                operation.SetOperationStatus(smoperation);
            }
        }

        /// <summary>
        /// Forwards a service event's host and message to the operation's callback.
        /// </summary>
        private void ReportsEnumDelegator_ProgressEvent(SmEventMessage evt)
        {
            operation.CallbackMessage(smoperation, evt.Id.Host, evt.Message);
        }
    }
}
