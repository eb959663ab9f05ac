/*
 * Sends one modify-backups request to the local backup repository on a background worker, using
 * the backup object held by the wizard that owns this operation. Start publishes started and
 * launches the worker. Run attaches a progress handler on the local subscription client, issues
 * ModifyBackups, and publishes done, or failed with an SmFault on an ordinary error. The handler
 * is detached in finally through a subscription client obtained again from the factory.
 */
using System;
using System.Management;
using System.ComponentModel;
using System.Management.Automation.Runspaces;
using System.Management.Automation;
using System.DirectoryServices;
using System.ServiceModel;
using System.Threading;
using System.ServiceModel.Channels;

using GaldaLor.SnapManager;
using SnapMgrHelper;
using SnapMgrCoreClient;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// Sends the selected backup, with its changed retention type, to the backup repository on a
    /// background worker, reporting progress and final status.
    /// </summary>
    public class ModifyRetentionTypeDelegator : ThreadDelegator
    {
        public ModifyRetentionTypeDelegator(INonQueueOperation op, ModifyRetentionOperation operation)
            : base(op, operation)
        {
        }

        public override bool Start()
        {
            base.Start();

            // ret is never changed, so Start returns true even when launching the worker throws;
            // that failure is only logged.
            bool ret = true;

            try
            {
                smoperation.OperationStatus = SMOperationStatus.OperationStarted;
                operation.SetOperationStatus(smoperation);

                worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

                worker.RunWorkerAsync();
            }
            catch (Exception exc)
            {
                LogUtility.WriteLog("ModifyRetentionTypeDelegator::Start failed to execute reason = " + exc.Message);
            }

            return ret;
        }


        public override void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }


        public override void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            Run();
        }


        public override void Run()
        {
            try
            {
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "iMaginary";

                // The owning operation, not smoperation, is cast to RecoveryMgmtWizard; any other
                // type throws InvalidCastException, which the general catch reports as failed.
                RecoveryMgmtWizard ctx = (RecoveryMgmtWizard)operation;

                //update the retention type
                SmModifyBackupsRequest req = new SmModifyBackupsRequest();
                // The backup is sent as it stands, so its new retention type must already be set
                // on ctx.smbk before Start is called.
                req.Backup = ctx.smbk;


                // Both the subscription and the repository request go to the local server, on the
                // port PortHelper returns for it.
                SnapManagerServer svr = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));

                // Progress is subscribed on the local subscription client before the request is
                // issued, so events raised during the change are forwarded.
                SnapMgrSubscriptionServiceClientFactory.CreateInstance(svr).ProgressEvent += new OperationProgress(ModifyRetentionTypeDelegator_ProgressEvent);

                operation.CallbackMessage(smoperation, smoperation.MachineName, "Starting modify retention type operation");

                BackupRepositoryClient client = BackupRepositoryClientFactory.CreateInstance(svr);
                // Without a client or channel no request is sent and no final status is published.
                if (client != null && client.channel != null)
                {
                    client.channel.ModifyBackups(req);
                    operation.CallbackMessage(smoperation, smoperation.MachineName, "modify retention type done");

                    smoperation.OperationStatus = SMOperationStatus.OperationDone;
                    // Done is published only after ModifyBackups returns without throwing.
                    operation.SetOperationStatus(smoperation);
                }              
            }
            catch (ThreadAbortException e)
            {
                LogUtility.WriteLog("ThreadAbortException caught in ModifyRetentionTypeDelegator.Run " + e.Message);
                smoperation.OperationStatus = SMOperationStatus.OperationFailed;
                operation.SetOperationStatus(smoperation);
            }
            catch (Exception e)
            {
                //error occured
                SmFault fault = SmExceptionHandler.ProcessError(e);

                // The fault is stored before the failed status is published, so listeners can read
                // it when notified.
                smoperation.OperationResult = fault;
                LogUtility.WriteLog("Exception caught in ModifyRetentionTypeDelegator.Run " + e.Message);
                smoperation.OperationStatus = SMOperationStatus.OperationFailed;
                operation.SetOperationStatus(smoperation);
            }
            finally
            {
                // A new server descriptor and subscription client are taken from the factory here
                // because the locals of the try block are out of scope.
                SnapManagerServer svr = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                SnapMgrSubscriptionServiceClientFactory.CreateInstance(svr).ProgressEvent -= new OperationProgress(ModifyRetentionTypeDelegator_ProgressEvent);
            }
        } //run

        /// <summary>
        /// Relays each progress event's host and message to the operation as a callback message.
        /// </summary>
        private void ModifyRetentionTypeDelegator_ProgressEvent(SmEventMessage evt)
        {
            operation.CallbackMessage(smoperation, evt.Id.Host, evt.Message);
        }

    } //class
}
