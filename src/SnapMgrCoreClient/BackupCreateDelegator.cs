using System;
using System.Collections.Generic;
using GaldaLor.SnapManager;
using System.ComponentModel;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// BackupCreateDelegator class
    /// </summary>
    public class BackupCreateDelegator : ThreadDelegator
    {
        /// <summary>
        /// When the last progress event of this operation came.
        /// </summary>
        private DateTime lastProgress;

        /// <summary>
        /// Initializes a new instance of BackupCreateDelegator class.
        /// </summary>
        /// <param name="op">Non queue operation instance</param>
        /// <param name="operation">BackupCreateOperation instance</param>
        public BackupCreateDelegator(INonQueueOperation op, BackupCreateOperation operation):base(op ,operation)
        {

        }
        /// <summary>
        /// Triggers delegator execution
        /// </summary>
        /// <returns></returns>
        public override bool Start()
        {
            // The return value is always true, even when starting the worker throws.
            base.Start();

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
            catch (Exception e)
            {
                LogUtility.WriteLog("ProtectionGroupCreateDelegator::Start failed to execute reason = " + e.Message);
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
        /// Function returns the first available host from the given list of hosts
        /// </summary>
        /// <returns>SmObject - FIrst available host which we can use to hit backup </returns>
        private SmObject GetBackupHost(List<SmObject> smobjectList)
        {
            SmObject smobjRetHost = null;
            try
            {
                LogUtility.WriteLog("GetBackupHost called");
                if (null == smobjectList)
                {
                    return smobjRetHost;
                }
                foreach (SmObject smObj in smobjectList)
                {
                    if (string.IsNullOrEmpty(smObj.Name))
                        continue;
                    if (!SmHostRegistrationManager.CheckSMHVAvailable(smObj.Name))
                    {
                        string szMsg = string.Format("Could not establish the connection to the host {0}", smObj.Name);
                        LogUtility.WriteLog(szMsg);
                        continue;
                    }
                    smobjRetHost = smObj;
                    string szLogMsg = string.Format("Found the backup host {0}", smobjRetHost.Name);
                    LogUtility.WriteLog(szLogMsg);
                    break;
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("GetBackupHost thrown an exception reason = " + e.Message);
            }
            finally
            {
                LogUtility.WriteLog("GetBackupHost returned");
            }

            return smobjRetHost;
        }
        /// <summary>
        /// Calls appropriate smapi function
        /// </summary>
        public override void Run()
        {
            try{
                    // The skin is set on the worker thread and applies to the shared default look
                    // and feel.
                    DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "iMaginary";
                    BackupCreateOperation smr = (BackupCreateOperation)smoperation;
                    SmObject smobjRequestHost = null;
                    //This below line checks if the specified backup is host only or not
                    string bHostOnly = BackupHelper.IsHostOnlyBackup(smr.Data);
                    bool bHostFlag = false;
                    if (!string.IsNullOrEmpty(bHostOnly))
                    {
                        bHostFlag = true;
                        LogManager.Log("IsHostOnlyBackup returned bHostOnly is true.");
                    }
                    else
                    {
                        LogManager.Log("IsHostOnlyBackup returned bHostOnly is false");
                    }

                    // Only a PowerShell host-only backup is sent to the local machine; all others
                    // go to a reachable child of the first protection group.
                    if (smr.PowerShell == true && bHostFlag!=false)
                    {
                        smobjRequestHost = new SmObject();
                        smobjRequestHost.Type = ApplicationTypeConstants.HOST;
                        smobjRequestHost.Name = Environment.MachineName;
                    }
                    else
                    {
                        // Only the first protection group is used to pick the host; a missing or
                        // empty list or empty children leave the host null.
                        if (smr.ProtectionGroupList != null && smr.ProtectionGroupList.Count > 0)
                        {
                            SmObject smObj = smr.ProtectionGroupList[0];
                            if (smObj != null)
                            {
                                if (smObj.Children != null && smObj.Children.Count > 0)
                                {
                                    smobjRequestHost = GetBackupHost(smObj.Children);
                                }
                            }
                        }
                    }
                    // With no host found the job fails here with a user-facing reason, through the
                    // general catch below.
                    if (null == smobjRequestHost)
                    {
                        Exception esmobjRequestHost = new Exception("Dataset passed to the backup request is invalid, Please make sure that Hyper-V servers present in the Dataset are running and Dataset should contain atleast one Virtual Machine as a member");
                        throw esmobjRequestHost;
                    }
                    SmBackupRequest br = new SmBackupRequest();
                    br.Id = new SmOperationId();
                    br.Id.Id = smr.OperationId;
                    br.AppObjects = smr.ProtectionGroupList;
                    br.Data = smr.Data;
                    SnapManagerServer snapMgrServer = new SnapManagerServer(smobjRequestHost.Name, PortHelper.GetPortHelper().GetPort(smobjRequestHost.Name));
                    // Subscribed before the call so progress events from CreateBackup reach
                    // ProgressEvent; the finally block always unsubscribes, once they have come.
                    SubscribeCallbacks();
                    ProtectionServiceClient pClient = ProtectionServiceClientFactory.CreateInstance(snapMgrServer);
                    // If no client or channel is created, no exception is raised and the status
                    // stays RUNNING.
                    if (pClient != null && pClient.channel != null)
                    {
                        pClient.channel.CreateBackup(br);
                        smoperation.OperationStatus = SMOperationStatus.OperationDone;
                        operation.SetOperationStatus(smoperation);
                    }
            }
            catch (System.Threading.ThreadAbortException e)
            {
                LogUtility.WriteLog("ThreadAbortException caught in BackupCreateDelegator.Run " + e.Message);
                smoperation.OperationStatus = SMOperationStatus.OperationFailed;
                operation.SetOperationStatus(smoperation);
            }
            catch (Exception e)
            {
                SmFault error = SnapMgrHelper.SmExceptionHandler.ProcessError(e);
                smoperation.OperationResult = error;
                LogUtility.WriteLog("Exception caught in BackupCreateDelegator.Run " + e.Message);
                smoperation.OperationStatus = SMOperationStatus.OperationFailed;
                operation.SetOperationStatus(smoperation);
            }
            finally
            {
                // The events are one-way, so the last ones can come after CreateBackup has returned
                // (Mono's net.tcp channel pauses 50 ms before it reads each message): the handler
                // stays until none of this operation has come for two seconds.
                for (lastProgress = DateTime.Now; DateTime.Now - lastProgress < TimeSpan.FromSeconds(2); )
                {
                    System.Threading.Thread.Sleep(100);
                }
                UnSubscribeCallbacks();
            }
           
        }

        /// <summary>
        /// Function handles the progress events
        /// </summary>
        /// <param name="evt"></param>
        public override void ProgressEvent(SmEventMessage evt)
        {
            if (evt.Id.Id == smoperation.OperationId)
            {
                lastProgress = DateTime.Now;
            }
            // A failure event sets an SmFault as the operation result; any other event resets it
            // to null, so a later non-failure event clears an earlier failure.
            if (evt.Status == SmStatus.eError)
            {
                smoperation.OperationResult = new SmFault(new Exception(evt.Message));
                smoperation.OperationResult.Message = evt.Message;
            }
            else
            {
                smoperation.OperationResult = null;
            }
            operation.CallbackMessage(this.smoperation, evt);
        }

    }
}
