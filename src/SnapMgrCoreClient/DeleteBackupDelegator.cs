/*
 * Deletes backups through the backup repository service on ctx.Host, either all backups of that
 * host or one named backup, on a background worker. Start publishes started, posts a starting
 * message and launches the worker. Run subscribes to progress callbacks, sends one request tagged
 * with ctx.OperationId, and unsubscribes in finally whatever the outcome. ProgressEvent turns each
 * server event into the operation's current result, so an error event leaves an SmFault in
 * OperationResult. A missing client or channel is raised as an exception, so that case ends as
 * failed, like any other error.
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
using System.Windows.Forms;

using GaldaLor.SnapManager;
using SnapMgrHelper;
using SnapMgrCoreClient;

namespace SnapMgrCoreClient
{
    public class DeleteBackupDelegator : ThreadDelegator
    {
        public DeleteBackupDelegator(INonQueueOperation op, DeleteBackupOperation operation)
            : base(op, operation)
        {
        }

        public override bool Start()
        {
            base.Start();

            // ret is never changed, so Start returns true even when setup throws; that failure is
            // only logged.
            bool ret = true;

            try
            {
                smoperation.OperationStatus = SMOperationStatus.OperationStarted;
                operation.SetOperationStatus(smoperation);

                worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

                // The starting message is sent before RunWorkerAsync, so it comes before any
                // message from Run.
                operation.CallbackMessage(smoperation, smoperation.MachineName, "Starting delete operation");

                worker.RunWorkerAsync();
            }
            catch (Exception exc)
            {
                LogUtility.WriteLog("DeleteBackupDelegator::Start failed to execute reason = " + exc.Message);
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
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "iMaginary";

            SmDeleteBackupsResponse responce = new SmDeleteBackupsResponse();
            Cursor cur = Cursor.Current;
            try
            {
                // Callbacks are subscribed before any request is sent, so progress events from the
                // delete reach ProgressEvent; the finally block removes them.
                SubscribeCallbacks();

                DeleteBackupOperation ctx = smoperation as DeleteBackupOperation;

                SmOperationId operationId = new SmOperationId();
                // The caller's OperationId becomes the request id in both branches.
                operationId.Id = ctx.OperationId;

                // HostBackupDelete chooses between deleting every backup of the host, identified
                // only by its name, and deleting one backup identified by BackupName, BackupID and
                // its AppObjects.
                if (ctx.HostBackupDelete) //delete host backups
                {
                    operation.CallbackMessage(smoperation, ctx.Host, string.Format("Preparing to delete backups on host:{0}...", ctx.Host));

                    SnapManagerServer svr = new SnapManagerServer(ctx.Host, PortHelper.GetPortHelper().GetPort(ctx.Host));
                    SmDeleteHostBackupRequest req = new SmDeleteHostBackupRequest();
                    req.HostObject = new SmObject(); 
                    req.HostObject.Name = ctx.Host;
                    req.Id = operationId;

                    BackupRepositoryClient client = BackupRepositoryClientFactory.CreateInstance(svr);
                    // If no client or channel can be made, nothing is sent and the operation is
                    // reported as failed.
                    if (client != null && client.channel != null)
                    {
                        // If DeleteHostBackups throws, the completed message is skipped and the
                        // general catch reports the fault.
                        client.channel.DeleteHostBackups(req);
                        operation.CallbackMessage(smoperation, ctx.Host, "Operation completed");
                    }
                    else
                        throw new Exception(string.Format("Unable to connect to the backup repository on host:{0}", ctx.Host));
                }
                else
                {
                    operation.CallbackMessage(smoperation, ctx.Host, string.Format("Preparing to delete :{0}...", ctx.BackupName));

                    SmDeleteBackupsRequest req = new SmDeleteBackupsRequest();
                    SmBackup backup = new SmBackup(); 
                    backup.BackupName = ctx.BackupName;
                    backup.BackupId = ctx.BackupID;
                    backup.AppObjectList = ctx.AppObjects;
                    // The request carries exactly one backup.
                    req.BackupList.Add(backup);
                    // The target application instance is the same host with the APPLICATION_SMHV
                    // type.
                    req.AppInstance = new SmAppInstance(ctx.Host, ApplicationTypeConstants.APPLICATION_SMHV);
                    req.Id = operationId;

                    SnapManagerServer svr = new SnapManagerServer(ctx.Host, PortHelper.GetPortHelper().GetPort(ctx.Host));
                    BackupRepositoryClient client = BackupRepositoryClientFactory.CreateInstance(svr);
                    if (client != null && client.channel != null)
                    {
                        client.channel.DeleteBackups(req);
                        operation.CallbackMessage(smoperation, ctx.Host, "Operation completed");
                    }
                    else
                        throw new Exception(string.Format("Unable to connect to the backup repository on host:{0}", ctx.Host));
                }

                // Done is published only after the chosen request returns without throwing.
                smoperation.OperationStatus = SMOperationStatus.OperationDone;
                operation.SetOperationStatus(smoperation);
            }
            catch (ThreadAbortException e)
            {
                // An abort marks the operation failed without storing a fault or sending an error
                // message.
                LogUtility.WriteLog(string.Format("ThreadAbortException caught in DeleteBackupDelegator.Run {0}", e.Message));
                smoperation.OperationStatus = SMOperationStatus.OperationFailed;
                operation.SetOperationStatus(smoperation);
            }
            catch (Exception e)
            {
                //error occured
                SmFault fault = SmExceptionHandler.ProcessError(e);

                smoperation.OperationResult = fault;
                LogUtility.WriteLog(string.Format("Exception caught in DeleteBackupDelegator.Run {0}", e.Message));
                // The error message is sent with an empty host, and its text comes from the
                // processed fault rather than the raw exception.
                operation.CallbackMessage(smoperation, "", string.Format("Deleting backup returned an error = {0}", fault.Message));
                smoperation.OperationStatus = SMOperationStatus.OperationFailed;
                operation.SetOperationStatus(smoperation);
            }
            finally
            {
                // Runs on success, failure and abort alike, so the subscription ends with this
                // operation.
                UnSubscribeCallbacks();
            }
        } //Run

        public override void ProgressEvent(SmEventMessage evt)
        {
            // An eError event stores a fault built from its message, and any other status resets
            // OperationResult to null, so the last event received decides what the result holds.
            if (evt.Status == SmStatus.eError)
            {
                smoperation.OperationResult = new SmFault(new Exception(evt.Message));
                smoperation.OperationResult.Message = evt.Message;
            }
            else
                smoperation.OperationResult = null;
            // Every event is forwarded whole after the result is updated, so a listener reading
            // OperationResult sees the state that matches this event.
            operation.CallbackMessage(smoperation, evt);
        }
    } //class
}
