/*
 * Fetches the list of backups held for one selected object on a chosen machine, on a
 * BackgroundWorker so the caller is not blocked. Start marks the shared operation as started and
 * launches the worker, whose DoWork calls Run. Run shows a progress form, asks the backup
 * repository on ctx.MachineName for the backups of ctx.SMObj, and stores them on the operation
 * context. The outcome reaches the caller only through SetOperationStatus: done on success, or
 * failed, with an SmFault for ordinary exceptions. The progress form is closed on the success path
 * and in both catch blocks.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.ComponentModel;
using System.Management.Automation.Runspaces;
using System.Management.Automation;
using System.DirectoryServices;
using System.ServiceModel;
using System.Threading;
using System.ServiceModel.Channels;
using System.Drawing;

using GaldaLor.SnapManager;
using SnapMgrHelper;
using SnapMgrCoreClient;

namespace SnapMgrCoreClient
{
    public class BackupEnumDelegator : ThreadDelegator
    {
        public BackupEnumDelegator(INonQueueOperation op, BackupEnumOperation operation)
            : base(op, operation)
        {
        }

        public override bool Start()
        {
            base.Start();

            // ret is never set to false, so Start returns true even when creating or launching the
            // worker throws; that failure is only logged.
            bool ret = true;

            try
            {
                // Started is published before the worker is launched, so listeners see it before
                // any done or failed status from Run.
                smoperation.OperationStatus = SMOperationStatus.OperationStarted;
                operation.SetOperationStatus(smoperation);

                worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

                // RunWorkerAsync returns at once and Run executes on a thread-pool thread, so the
                // caller learns the result only through the operation status.
                worker.RunWorkerAsync();
            }
            catch (Exception exc)
            {
                LogUtility.WriteLog("BackupEnum::Start failed to execute reason = " + exc.Message);
            }

            return ret;
        }


        /// <summary>
        /// Left empty because Run publishes the final status itself.
        /// </summary>
        public override void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }


        public override void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            Run();
        }


        //
        //Enumerates Backups
        //
        public override void Run()
        {
            try
            {
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "iMaginary";

                // The as cast gives null for a context of another type; the first use of ctx then
                // throws, and the general catch reports failure.
                BackupEnumOperation ctx = smoperation as BackupEnumOperation;

                SmGetBackupRequest req = new SmGetBackupRequest();

                //adding wait dialog while Backups appear in smhv.
                LogUtility.WriteLog("Getting backups list for " + ctx.SMObj.Name + "  Please Wait...");
                ScopeNodeAccessor.RootNode.ShowProgressForm("Getting backups list for " + ctx.SMObj.Name + "...", "Please Wait...", new Size(350, 50));
                // Pauses one second after the progress form is shown, before the request is built.
                System.Threading.Thread.Sleep(1000);

                // The request names the target machine and the APPLICATION_SMHV type, and
                // AppObjects holds the single object ctx.SMObj.
                req.AppInstance = new SmAppInstance(ctx.MachineName, ApplicationTypeConstants.APPLICATION_SMHV);
                req.AppObjects = new List<SmObject>();

                req.AppObjects.Add(ctx.SMObj);
                SnapManagerServer svr = new SnapManagerServer(ctx.MachineName, PortHelper.GetPortHelper().GetPort(ctx.MachineName));
                BackupRepositoryClient client = BackupRepositoryClientFactory.CreateInstance(svr);
                // If no client or channel can be made, no request is sent and neither done nor
                // failed is published.
                if (client != null && client.channel != null)
                {
                    SmGetBackupResponse response = client.channel.GetBackups(req);

                    ctx.Backup = response.BackupList;

                    ScopeNodeAccessor.RootNode.CloseProgressForm();
                    LogUtility.WriteLog("Getting backups list for " + ctx.SMObj.Name + "  Completed");

                    smoperation.OperationStatus = SMOperationStatus.OperationDone;
                    operation.SetOperationStatus(smoperation);
                }
            }
            catch (ThreadAbortException e)
            {
                // An aborted worker thread closes the progress form and marks the operation
                // failed, but it records no fault in OperationResult.
                ScopeNodeAccessor.RootNode.CloseProgressForm();
                LogUtility.WriteLog("ThreadAbortException caught in BackupEnumDelegator.Run " + e.Message);
                smoperation.OperationStatus = SMOperationStatus.OperationFailed;
                operation.SetOperationStatus(smoperation);
            }
            catch (Exception e)
            {
                //error occured
                SmFault fault = SmExceptionHandler.ProcessError(e);

                // The fault built from the exception is stored before the failed status is
                // published, so listeners reacting to that status can read it.
                smoperation.OperationResult = fault;
                ScopeNodeAccessor.RootNode.CloseProgressForm();
                LogUtility.WriteLog("Exception caught in BackupEnumDelegator.Run " + e.Message);
                smoperation.OperationStatus = SMOperationStatus.OperationFailed;
                operation.SetOperationStatus(smoperation);
            }
        }

        /// <summary>
        /// Forwards a server progress event's host and message to the operation as a callback
        /// message.
        /// </summary>
        private void BackupEnumDelegator_ProgressEvent(SmEventMessage evt)
        {
            operation.CallbackMessage(smoperation, evt.Id.Host, evt.Message);
        }
    }
}
