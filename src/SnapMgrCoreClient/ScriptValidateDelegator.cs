/*
 * Checks, on a background worker, that backup or restore scripts validate on the hosts they are
 * meant to run on. Start marks the operation started and queues Run. Run either checks the
 * pre-backup script and then the post-backup script, or, for a restore, only the restore post
 * script. Each check reads its script, and for backups its host, from smMetadata and calls
 * ValidateScriptOnHost, which sends a ValidateScript request to one host and reports progress as
 * callback messages. The first failing check sets its script status to eError and marks the
 * operation failed; only when all checks pass is the operation marked done.
 */
using System;
using GaldaLor.SnapManager;
using System.ComponentModel;
namespace SnapMgrCoreClient
{
    /// <summary>
    /// ScriptValidateDelegator class
    /// </summary>
    public class ScriptValidateDelegator : ThreadDelegator
    {
        /// <summary>
        /// Initializes a new instance of ScriptValidateDelegator class.
        /// </summary>
        /// <param name="op">Non queue operation instance</param>
        /// <param name="operation">ScriptValidateOperation instance</param>
        public ScriptValidateDelegator(INonQueueOperation op, ScriptValidateOperation operation)
            : base(op, operation)
        {
        }
        /// <summary>
        /// This overload accepts any SMOperation. Run casts it directly to ScriptValidateOperation,
        /// so any other type throws InvalidCastException there and the operation is reported
        /// failed.
        /// </summary>
        public ScriptValidateDelegator(INonQueueOperation op, SMOperation smoperation) : base (op, smoperation) { }
        /// <summary>
        /// Triggers delegator execution
        /// </summary>
        /// <returns></returns>
        public override bool Start()
        {
            base.Start();
            // ret is never set false, so a setup failure is only logged and the caller still gets
            // true.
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
                LogUtility.WriteLog("ScriptValidateDelegator::Start failed to execute reason = " + e.Message);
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
        /// Returns true when there is nothing to check: if either the pre-script host or the script
        /// is empty, no host is contacted. After each host is checked, OperationResult is replaced
        /// by an SmFault whose message is empty unless that host's call threw.
        /// </summary>
        private Boolean ValidatePreScripts()
        {
            Boolean status = true;
            String message = "";
            ScriptValidateOperation smProtectionOperation = smoperation as ScriptValidateOperation;
            // The pre-script host entry is read with a null check, like the script entry
            // below.
            String hostname = string.Empty;
            // A missing metadata entry reads as null, which leaves hostname empty and skips
            // validation.
            if (smProtectionOperation.smMetadata[SmBackupOptionsTags._preScriptHost] != null)
            { hostname = smProtectionOperation.smMetadata[SmBackupOptionsTags._preScriptHost].Value; }
            string szPrescript = string.Empty;
            if (smProtectionOperation.smMetadata[SmBackupOptionsTags._runPreCmd] != null)
            { szPrescript = smProtectionOperation.smMetadata[SmBackupOptionsTags._runPreCmd].Value; }
            // A host value equal to the all-hosts tag, ignoring case, checks the script on every
            // child of MgmtGroup in order and stops at the first failure. Example: with children
            // A, B and C where B fails, the script is validated on A, fails on B, C is never
            // contacted, and the method returns false.
            if (hostname.ToLower() == SmBackupOptionsTags._allHost.ToLower() && (smProtectionOperation.smMetadata[SmBackupOptionsTags._runPreCmd] != null && !string.IsNullOrEmpty(szPrescript)))
            {
                foreach (SmObject objHost in smProtectionOperation.MgmtGroup.Children)
                {
                    status = ValidateScriptOnHost(objHost.Name, smProtectionOperation.smMetadata[SmBackupOptionsTags._runPreCmd].Value, out message);
                    smProtectionOperation.OperationResult = new SmFault(new Exception(message));
                    if (status == false)
                        return status;
                }
            
            }
            else if (!string.IsNullOrEmpty(hostname) && !string.IsNullOrEmpty(szPrescript))
            {
                // Otherwise only the single named host is checked.
                status = ValidateScriptOnHost(hostname, smProtectionOperation.smMetadata[SmBackupOptionsTags._runPreCmd].Value, out message);
                smProtectionOperation.OperationResult = new SmFault(new Exception(message));
                if (status == false)
                    return status;
            }
            return status;
        }
        /// <summary>
        /// For a restore, the script comes from the CMD_TO_RUN entry and is always checked against
        /// the operation's MachineName; there is no all-hosts case. With no script, the method
        /// returns true without contacting a host.
        /// </summary>
        private Boolean ValidateRestorePostScripts()
        {
            String message = "";
            Boolean status = true;
            ScriptValidateOperation smProtectionOperation = smoperation as ScriptValidateOperation;
            String hostname = smProtectionOperation.MachineName;

            string szPostScript = string.Empty;
            if (smProtectionOperation.smMetadata[OperationDataConstants.CMD_TO_RUN] != null)
            {
                szPostScript = smProtectionOperation.smMetadata[OperationDataConstants.CMD_TO_RUN].Value;
            }
                      
            if (!string.IsNullOrEmpty(szPostScript))
            {
                status = ValidateScriptOnHost(hostname, szPostScript, out message);
                smProtectionOperation.OperationResult = new SmFault(new Exception(message));
                if (status == false)
                    return status;
            }
            return status;
        }
        /// <summary>
        /// Works like ValidatePreScripts, but reads the post-script host and command entries.
        /// </summary>
        private Boolean ValidatePostScripts()
        {
            String message = "";
            Boolean status = true;
            ScriptValidateOperation smProtectionOperation = smoperation as ScriptValidateOperation;
            String hostname = string.Empty;
            if (smProtectionOperation.smMetadata[SmBackupOptionsTags._postScriptHost] != null)
            { hostname = smProtectionOperation.smMetadata[SmBackupOptionsTags._postScriptHost].Value; }
            string szPostScript = string.Empty;
            if (smProtectionOperation.smMetadata[SmBackupOptionsTags._runPostCmd] != null)
            {
                szPostScript = smProtectionOperation.smMetadata[SmBackupOptionsTags._runPostCmd].Value;
            }
            // As for pre-scripts, the all-hosts tag fans out to every MgmtGroup child, and the
            // first failure ends the loop.
            if (hostname.ToLower() == SmBackupOptionsTags._allHost.ToLower() && (smProtectionOperation.smMetadata[SmBackupOptionsTags._runPostCmd]!=null && !string.IsNullOrEmpty(szPostScript)))
            {
                foreach (SmObject objHost in smProtectionOperation.MgmtGroup.Children)
                {
                    status = ValidateScriptOnHost(objHost.Name, smProtectionOperation.smMetadata[SmBackupOptionsTags._runPostCmd].Value, out message);
                    smProtectionOperation.OperationResult = new SmFault(new Exception(message));
                    if (status == false)
                        return status;
                }
            }
            else if (!string.IsNullOrEmpty(hostname) && !string.IsNullOrEmpty(szPostScript))
            {
                status = ValidateScriptOnHost(hostname, smProtectionOperation.smMetadata[SmBackupOptionsTags._runPostCmd].Value, out message);
                smProtectionOperation.OperationResult = new SmFault(new Exception(message));
                if (status == false)
                    return status;
            }
            return status;
        }
        /// <summary>
        /// Returns true only when a client and channel were obtained and ValidateScript returned
        /// without throwing. An empty host name, or a host that fails CheckSMHVAvailable, returns
        /// false with an empty smessage, so the caller's fault carries no text. A null client or
        /// channel also returns false with no message.
        /// </summary>
        private Boolean ValidateScriptOnHost(String szHostName, String scriptName, out string smessage)
        {
            Boolean bRetVal = false;
            SmValidateScriptsRequest valReq = null;
            smessage = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(szHostName))
                {
                    string szMsg = string.Format("Hostname supplied is null or empty, returning");
                    LogUtility.WriteLog(szMsg);
                    return bRetVal;
                }
                else if (!SmHostRegistrationManager.CheckSMHVAvailable(szHostName))
                {
                    string szMsg = string.Format("Could not establish the connection to the host {0} ValidateScriptOnHost returning", szHostName);
                    LogUtility.WriteLog(szMsg);
                    return bRetVal;
                }
                valReq = new SmValidateScriptsRequest();
                valReq.Script = scriptName;
                // The start message goes out before the connection is made, so the user sees which
                // host is being checked even if the call then fails.
                operation.CallbackMessage(smoperation, szHostName, string.Format("Validating the script on host {0}", szHostName));
                SnapManagerServer snapMgrServer = new SnapManagerServer(szHostName, PortHelper.GetPortHelper().GetPort(szHostName));
                ConfigMgmtServiceClient cfgClient = ConfigMgmtServiceClientFactory.CreateInstance(snapMgrServer);
                if (cfgClient != null  && cfgClient.channel != null)
                {
                    cfgClient.channel.ValidateScript(valReq);
                    operation.CallbackMessage(smoperation, szHostName, string.Format("Script validation succeeded for host = {0}", szHostName));
                    bRetVal = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the call are converted by ProcessError. Its message goes into
                // smessage for the caller's fault, while the progress message names only the host.
                SmFault error = SnapMgrHelper.SmExceptionHandler.ProcessError(ex);
                LogUtility.WriteLog(string.Format("Exception caught in ScriptValidateDelegator.ValidateScriptOnHost {0}", error.Message));
                smessage = string.Format("Script validation failed on host: {0}, reason : {1} ",szHostName,error.Message);
                operation.CallbackMessage(smoperation, szHostName, string.Format("Script validation failed for host: {0}",szHostName));
               
            }
            return bRetVal;
        }
        /// <summary>
        /// Calls appropriate smapi function
        /// </summary>
        public override void Run()
        {
            try
            {
                ScriptValidateOperation smr = (ScriptValidateOperation)smoperation;

                // RestoreScript false means a backup. Pre-scripts are checked first, and a
                // pre-script failure returns before post-scripts are checked, leaving
                // PostScriptStatus unchanged.
                if (smr.RestoreScript == false)
                {
                    if (ValidatePreScripts() == true)
                    { smr.PreScriptStatus = SmStatus.eSuccess; }
                    else
                    {
                        smr.PreScriptStatus = SmStatus.eError; smoperation.OperationStatus = SMOperationStatus.OperationFailed;
                        operation.SetOperationStatus(smoperation);
                        return;
                    }
                    //validate postscripts
                    if (ValidatePostScripts() == true)
                    { smr.PostScriptStatus = SmStatus.eSuccess; }
                    else
                    {
                        smr.PostScriptStatus = SmStatus.eError; smoperation.OperationStatus = SMOperationStatus.OperationFailed;
                        operation.SetOperationStatus(smoperation);
                        return;
                    }
                }
                else
                {
                    // For a restore, only the post script is checked, and PreScriptStatus is not
                    // touched.
                    if (ValidateRestorePostScripts() == true)
                    { smr.PostScriptStatus = SmStatus.eSuccess; }
                    else
                    {
                        smr.PostScriptStatus = SmStatus.eError; smoperation.OperationStatus = SMOperationStatus.OperationFailed;
                        operation.SetOperationStatus(smoperation);
                        return;
                    }
                }
                
                // Done is set only after every check on the chosen path has passed; each failure
                // branch has already published Failed and returned.
                smoperation.OperationStatus = SMOperationStatus.OperationDone;
                operation.SetOperationStatus(smoperation);
            }
            catch (System.Threading.ThreadAbortException e)
            {
                // An abort is marked failed without a fault. Any other exception is converted to
                // an SmFault, stored as OperationResult, and followed by a failure message.
                LogUtility.WriteLog(string.Format("ThreadAbortException caught in ThreadDelegator {0}", e.Message));
                smoperation.OperationStatus = SMOperationStatus.OperationFailed;
                operation.SetOperationStatus(smoperation);
            }
            catch (Exception e)
            {
                SmFault error = null;
                error = SnapMgrHelper.SmExceptionHandler.ProcessError(e);
                smoperation.OperationResult = error;
                smoperation.OperationStatus = SMOperationStatus.OperationFailed;
                operation.SetOperationStatus(smoperation);
                operation.CallbackMessage(smoperation, smoperation.MachineName, "Operation Failed reason = " + e.Message);
            }
        }
    }
}
