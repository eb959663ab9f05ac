/*
 * Implements a PowerShell cmdlet that deletes one backup from a SnapManager server, selected by
 * backup name or ID within either a dataset (protection group) or a single VM. BeginProcessing
 * sets up verbose file logging. ProcessRecord then runs three steps in order: ValidateInput, a
 * ShouldProcess confirmation, and InvokeDeleteBackup. ValidateInput stores the resolved group, VM
 * and backup in fields, and InvokeDeleteBackup builds the delete command from them, so validation
 * must run first. The interface callbacks record progress messages and the final status in pData,
 * and each one signals processdata, which GetVMDetails creates while it enumerates unprotected
 * resources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Management.Automation;
using System.Net;

namespace SmhvPSSnapin
{
    /// <summary>
    /// Deletes a Hyper-V backup containing protected VMs
    /// </summary>
    [Cmdlet("Delete", "Backup", SupportsShouldProcess = true)]
    public class SMHVDeleteBackup : Cmdlet, IDisposable, GaldaLor.SnapManager.INonQueueOperation
    {
        #region Private Fields
        /// <summary>
        /// Progress tracker created in GetVMDetails around the unprotected-resource enumeration;
        /// every callback calls SetEvent on it.
        /// </summary>
        private ProcessProgressData processdata = null;
        /// <summary>
        /// Protection group whose name matched the dataset parameter in ValidateInput; when set,
        /// InvokeDeleteBackup deletes from the group instead of a single VM.
        /// </summary>
        private GaldaLor.SnapManager.SmMgmtGroup currentGroup = null;
        /// <summary>
        /// Backup found by ValidateInput; InvokeDeleteBackup takes its BackupId and AppObject.
        /// </summary>
        private GaldaLor.SnapManager.SmBackup smb = null;
        /// <summary>
        /// VM resolved by GetVMDetails; it is set only when no dataset group was resolved, so at
        /// most one of vmo and currentGroup is non-null.
        /// </summary>
        private GaldaLor.SnapManager.SmObject vmo = null;

        /// <summary>
        /// Set by Dispose; nothing in this class reads it.
        /// </summary>
        protected bool bDisposed;

        // Hyper-V server
        private string server = string.Empty;
        /// <summary>
        /// Collects messages from callbacks that belong to this delete operation, plus the
        /// Completed and StatusOK flags set in SetOperationStatus.
        /// </summary>
        private ProgressData pData = new ProgressData();
        /// <summary>
        /// Made unique per cmdlet instance with a new GUID; the callbacks compare an operation's
        /// name to it to decide whether a message belongs to this delete.
        /// </summary>
        private string deleteoperationname = "deleteoperation " + Guid.NewGuid().ToString();
        
        #endregion

        #region Public Fields

        /// <summary>
        /// Server name or IP
        /// </summary>
        [Alias("svr")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        public string Server
        {
            get { return server; }
            set
            {
                // Stored as given; an empty value is replaced by the local host name in
                // ValidateInput.
                server = value;
            }
        }
       
        #endregion
     

   

        /// <summary>
        /// Destructor
        /// </summary>
        ~SMHVDeleteBackup()
        {
            //Dispose of unmanaged resources
            Dispose();
        }

        #region Protected and Private Methods

        /// <summary>
        /// Preliminary code (e.g. argument checking, opening resources, etc.)
        /// Called once for each pipeline, before records are processed.
        /// </summary>
        protected override void BeginProcessing()
        {
            // Fixed log file name; string.Format with no arguments returns the same text.
            string fileName = string.Format("SMHVPSSnapIn.log");
            GaldaLor.SnapManager.LogUtility logUtil = GaldaLor.SnapManager.LogUtility.GetUniqueInstance(fileName);
            // Verbose level so every later WriteLog call in this cmdlet is recorded.
            logUtil.ApplogLevel = System.Diagnostics.TraceLevel.Verbose;
            this.WriteVerbose("Starting get-backup");
            GaldaLor.SnapManager.LogUtility.WriteLog("Starting delete-backup");
        }

        /// <summary>
        /// Each of the three steps (validation, confirmation, deletion) ends in a terminating error
        /// if it fails, so the steps after it do not run for that record.
        /// </summary>
        protected override void ProcessRecord()
        {
            try
            {
                WriteVerbose("Processing delete-backup..");
                GaldaLor.SnapManager.LogUtility.WriteLog
                            ("Processing delete-backup..");
                List<string> strLog;
                // Besides checking the input, this call fills smb, currentGroup and vmo, which
                // InvokeDeleteBackup depends on.
                bool retValidate = ValidateInput(out strLog);
                if (!retValidate)
                {
                    string msg = string.Empty;
                    // Joins the validation messages one per line, e.g. ["a", "b"] becomes
                    // "a\nb\n", and appends the result to the exception text.
                    foreach (string log in strLog)
                    {
                        msg += log;
                        msg += "\n";
                    }

                    GaldaLor.SnapManager.LogUtility.WriteLog
                            ("Failed validation in SMHVDeleteBackup .." + msg);
                    string errstr =
                        SnapMgrCoreResource.SnapMgrResourceAccessor.
                        GetString(SnapMgrCoreResource.MessageConstants.INPUT_INVALID);
                    ErrorRecord errorRecord = new ErrorRecord(new Exception("Input Not Valid, " + msg),
                        SnapMgrCoreResource.SnapMgrResourceAccessor.
                        GetString(SnapMgrCoreResource.MessageConstants.INPUT_INVALID),
                        ErrorCategory.InvalidArgument, this);
                    ThrowTerminatingError(errorRecord);
                    return;
                }
                WriteVerbose("The input parameters validation successful.");
                GaldaLor.SnapManager.LogUtility.WriteLog
                            ("The input parameters validation successful.");

                // ShouldProcess returns false under -WhatIf or when the user declines a -Confirm
                // prompt; the target shown to the user is the server name.
                if (!ShouldProcess(server, "delete-backup"))
                {
                    GaldaLor.SnapManager.LogUtility.WriteLog
                             ("The cmdlet was cancelled by the user.");
                    ErrorRecord cnlerrorRecord = new ErrorRecord(new Exception("The cmdlet was cancelled by the user."),
                        SnapMgrCoreResource.SnapMgrResourceAccessor.
                        GetString(SnapMgrCoreResource.MessageConstants.USER_CANCELLED),
                        ErrorCategory.OperationStopped, this);
                    ThrowTerminatingError(cnlerrorRecord);
                    return;
                }

                WriteDebug("Proceeding with delete-backup. ");
                WriteVerbose("Proceeding with delete-backup .The user confirmed the Input parameters. ");
                GaldaLor.SnapManager.LogUtility.WriteLog
                            ("Proceeding with delete-backup .The user confirmed the Input parameters. ");

                // InvokeDeleteBackup reports any failure, including exceptions, as false, so both
                // cases lead to the same OperationFailed error.
                if (!InvokeDeleteBackup())
                {
                    GaldaLor.SnapManager.LogUtility.WriteLog
                            ("Failed to delete the backup.");
                    ErrorRecord failerrorRecord = new ErrorRecord(new Exception("Failed to delete the backup."),
                        SnapMgrCoreResource.SnapMgrResourceAccessor.
                        GetString(SnapMgrCoreResource.MessageConstants.OPERATION_FAILED),
                        ErrorCategory.OpenError, this);
                    ThrowTerminatingError(failerrorRecord);
                    return;
                }
            }
            catch (Exception ex)
            {
                GaldaLor.SnapManager.LogUtility.WriteLog
                        ("An unexpected Error occurred while executing delete-backup.\n Details: " + ex.Message + " \n Stack Trace : " + ex.StackTrace);
                ErrorRecord failerrorRecord = new ErrorRecord(new Exception("An unexpected Error occurred while executing delete-backup.\n Details: " + ex.Message + " \n Stack Trace : " + ex.StackTrace),
                        SnapMgrCoreResource.SnapMgrResourceAccessor.
                        GetString(SnapMgrCoreResource.MessageConstants.OPERATION_FAILED),
                        ErrorCategory.OpenError, this);
                ThrowTerminatingError(failerrorRecord);
            }
        }

        /// <summary>
        /// Connects to the server on the port that PortHelper gives for it and runs a delete
        /// command for the validated backup. It returns true only when Execute succeeds. A false
        /// Execute result or any exception is logged and returns false.
        /// </summary>
        public bool InvokeDeleteBackup()
        {
            GaldaLor.SnapManager.LogUtility.WriteLog("InvokeDeleteBackup - Enter ");
            try
            {
                GaldaLor.SnapManager.SnapManagerServer srv = new GaldaLor.SnapManager.SnapManagerServer(server, GaldaLor.SnapManager.PortHelper.GetPortHelper().GetPort(server));
                SnapMgrCoreClient.SMDeleteBackupCommand smcb = new SnapMgrCoreClient.SMDeleteBackupCommand(srv);

                // Requires smb from a successful ValidateInput; if it is null the resulting
                // exception is caught below and the method returns false.
                smcb.BackupID = smb.BackupId;

                // The group takes precedence. ValidateInput resolves a VM only when no group was
                // found, so exactly one branch has data.
                if (currentGroup != null)
                {
                    smcb.AppObjects.Add(currentGroup);
                }
                else
                {
                    // Wraps the VM as a HYPERV_VM object with the backup's own AppObject as its
                    // child, so the delete is scoped to that VM.
                    GaldaLor.SnapManager.SmObject appobj = new GaldaLor.SnapManager.SmObject();
                    appobj.Type = GaldaLor.SnapManager.ApplicationTypeConstants.HYPERV_VM;
                    appobj.Name = vmo.Name;
                    appobj.Id = vmo.Id;
                    appobj.ChildObjects.Add(smb.AppObject);
                    smcb.AppObjects.Add(appobj);
                }
                smcb.Host = server;
               
                // Schedule the operation
                if (smcb.Execute())
                {
                    this.WriteVerbose("Delete operation successfully completed.");
                    WriteDebug("Delete operation successfully completed.");
                    GaldaLor.SnapManager.LogUtility.WriteLog("Delete operation successfully completed.");
                    return (true);
                }
                else
                {
                    this.WriteVerbose("Delete operation failed. Error: " + smcb.Errormsg);
                    WriteDebug("Delete operation failed.Error: " + smcb.Errormsg);
                    GaldaLor.SnapManager.LogUtility.WriteLog("Delete operation failed.Error: " + smcb.Errormsg);
                }
            }
            catch (Exception ex)
            {
                this.WriteVerbose("Delete operation failed. Error " + ex.ToString());
                WriteDebug("Delete operation failed. Error " + ex.ToString());
                GaldaLor.SnapManager.LogUtility.WriteLog("Delete operation failed. Error " + ex.ToString());
                return (false);
            }
            finally
            {
                GaldaLor.SnapManager.LogUtility.WriteLog("InvokeDeleteBackup - Exit ");
            }

            // Reached only when Execute returned false; the failure branch above logs and then
            // falls through to here.
            return (false);
        }

        /// <summary>
        /// Dispose of unmanaged resources
        /// </summary>
        public void Dispose()
        {
            try
            {
               
            }
            finally
            {
                bDisposed = true;
            }
        }

        /// <summary>
        /// Called by PowerShell when the pipeline is stopped, for example by Ctrl+C.
        /// </summary>
        protected override void StopProcessing()
        {
            Dispose();
            this.WriteVerbose("Completed delete-backup");
            WriteDebug("Completed delete-backup");
            GaldaLor.SnapManager.LogUtility.WriteLog("Completed delete-backup");
        }
        #endregion

        #region Support Methods

        /// <summary>
        /// Validates the inputs
        /// </summary>
        /// <returns></returns>
        public bool ValidateInput(out List<string> strLog)
        {
            // Clears results from any earlier record so that a failed lookup cannot reuse stale
            // objects.
            strLog = new List<string>();
            smb = null;
            currentGroup = null;
            vmo = null;
            try
            {
                this.WriteVerbose("The input parameters are being validated.");
                GaldaLor.SnapManager.LogUtility.WriteLog
                                ("The input parameters are being validated.");
                // An empty Server means the local machine, resolved through Dns.GetHostName.
                if (this.server == "")
                {
                    server = Dns.GetHostName();
                    this.WriteVerbose("Defaulting to Local server : " + string.Format("{0}", server) + " as no Server is specified.");
                    GaldaLor.SnapManager.LogUtility.WriteLog("Defaulting to Local server : " + string.Format("{0}", server) + " as no Server is specified.");
                }

                //----Verify Backup
                if (string.IsNullOrEmpty(strBackup))
                {
                    strLog.Add("Error: Invalid Input for Backup name. ");
                    return false;
                }

                //---- Verify the Dataset
                GaldaLor.SnapManager.SnapManagerServer srv = new GaldaLor.SnapManager.SnapManagerServer(this.server, GaldaLor.SnapManager.PortHelper.GetPortHelper().GetPort(server));
                SnapMgrCoreClient.SMProtectionGroupEnumCommand smrpg;
                // Dataset names are compared case-insensitively, and the first matching group
                // wins. If the enumeration's Execute returns false, currentGroup stays null and
                // the VM path below is tried.
                if (!string.IsNullOrEmpty(strDataset))
                {
                    smrpg = new SnapMgrCoreClient.SMProtectionGroupEnumCommand(srv);
                    if (smrpg.Execute())
                    {
                        foreach (GaldaLor.SnapManager.SmMgmtGroup pg in smrpg.ProtectionGroups)
                        {

                            if (strDataset.ToLower() == pg.Name.ToLower())
                            {
                                currentGroup = pg;
                                break;
                            }
                        }

                        // A dataset name was given and groups were listed, but none matched, so
                        // validation fails.
                        if (currentGroup == null)
                        {
                            strLog.Add("Error: Invalid Input for dataset name. ");
                            return false;
                        }
                    }
                }
                
                //verify vm details
                if (currentGroup == null)
                {
                    // The VM lookup runs only when there is no group and a resource name or ID was
                    // supplied; otherwise both stay null and the check below fails.
                    if (!string.IsNullOrEmpty(strResourceName) || !string.IsNullOrEmpty(strResourceId))
                    {
                        if (!GetVMDetails(strLog))
                        {
                            return false;
                        }
                    }
                }

                // Describes the object whose backups are listed: the VM when one was resolved,
                // otherwise the protection group.
                GaldaLor.SnapManager.SmObject appobj = new GaldaLor.SnapManager.SmObject();

                if (vmo != null)
                {
                    appobj.Type = GaldaLor.SnapManager.ApplicationTypeConstants.HYPERV_VM;
                    appobj.Id = vmo.Id;
                    appobj.Name = vmo.Name;
                }
                else if (currentGroup != null)
                {
                    appobj.Type = GaldaLor.SnapManager.ApplicationTypeConstants.PROTECTION_GROUP;
                    appobj.Id = currentGroup.Id;
                    appobj.Name = currentGroup.Name;
                }
                else
                {
                    // Neither a dataset nor a VM could be resolved, so there is nothing to list
                    // backups for.
                    strLog.Add("Error: Invalid Input for Dataset or VM name or ID. ");
                    return false;
                }

                //------verify backup
                SnapMgrCoreClient.SMBackupEnumCommand smbEnum = new SnapMgrCoreClient.SMBackupEnumCommand(srv);
                smbEnum.SmObj = appobj;
                smbEnum.Host = this.server;
                List<GaldaLor.SnapManager.SmObject> objToVerify = new List<GaldaLor.SnapManager.SmObject>();
                WriteDebug("verifying backup");
                GaldaLor.SnapManager.LogUtility.WriteLog
                                ("verifying backup");


                if (smbEnum.Execute())
                {
                    // Backups match by name or ID, ignoring case; the first match wins. Because of
                    // the outer break, only the first backup list returned is searched.
                    foreach (GaldaLor.SnapManager.SmBackupList brefc in smbEnum.Backup)
                    {
                        List<GaldaLor.SnapManager.SmBackup> bfs = brefc.Backups;
                        for (int i = 0; i < bfs.Count; i++)
                        {
                            if (bfs[i].BackupName.ToLower() == backup.ToLower()
                                || bfs[i].BackupId.ToLower() == backup.ToLower())
                            {
                                smb = bfs[i];
                                break;
                            }
                        }
                        break;
                    }
                }

                // Also reached when smbEnum.Execute returns false, since smb was reset to null
                // above.
                if (smb == null)
                {
                    strLog.Add("Error: Could not find the specified backup.");
                    return false;
                }

                this.WriteVerbose("All the Input Parameters are valid.");
                GaldaLor.SnapManager.LogUtility.WriteLog
                                ("All the Input Parameters are valid.");
                return true;



            }

            catch (Exception ex)
            {
                // Any exception becomes a validation message and a false result, so ProcessRecord
                // reports it as invalid input.
                strLog.Add(String.Format("An Exception occurred while validating Input. \n Details : {0} .", ex.Message));
                WriteDebug("An Exception occurred while validating Input. \n Details : " + ex.Message + " .");
                return false;
            }
        }
        
       #endregion SupportMethods

        /// <summary>
        /// Gets the VM details based on the given vm name and ID.
        /// </summary>
        /// <param name="strLog"></param>
        /// <returns></returns>
        private bool GetVMDetails(List<string> strLog)
        {
            // Searches the VMs under each server child of every protection group, and searches
            // unprotected resources only if none matched. It succeeds only when exactly one
            // distinct VM ID matches, and it leaves vmo set to the last VM matched.
            WriteVerbose("Validating the Input VM ");
            GaldaLor.SnapManager.LogUtility.WriteLog
                                ("Validating the Input VM ");
            bool vmDetailsretval = false;
            GaldaLor.SnapManager.SnapManagerServer srv = new GaldaLor.SnapManager.SnapManagerServer(this.server, GaldaLor.SnapManager.PortHelper.GetPortHelper().GetPort(server));
            SnapMgrCoreClient.SMProtectionGroupEnumCommand smrpg = new SnapMgrCoreClient.SMProtectionGroupEnumCommand(srv);

            // Deduplicates by ID, compared case-sensitively. For example, one VM listed in two
            // groups counts once and passes, but two different VMs sharing a name count as 2 and
            // fail.
            List<string> vmIdList = new List<string>();
            bool retval = false;

            if (smrpg.Execute())
            {
                foreach (GaldaLor.SnapManager.SmMgmtGroup pg in smrpg.ProtectionGroups)
                {
                    foreach (GaldaLor.SnapManager.SmObject serverobj in pg.Children)
                    {
                        foreach (GaldaLor.SnapManager.SmObject vm in serverobj.Children)
                        {
                            // A VM matches on name or on ID, ignoring case. Each test is skipped
                            // when its parameter is empty.
                            if ((!string.IsNullOrEmpty(strResourceName) && vm.Name.ToLower() == strResourceName.ToLower())
                                || (!string.IsNullOrEmpty(strResourceId) && vm.Id.ToLower() == strResourceId.ToLower()))
                            {
                                if (!vmIdList.Contains(vm.Id))
                                {
                                    vmIdList.Add(vm.Id);
                                    vmo = vm;
                                }
                            }
                        }
                        if (retval)
                        {
                            break;
                        }
                    }
                    if (retval)
                    {
                        break;
                    }
                }
            }

            // The unprotected fallback runs only when no protected VM matched.
            if (vmIdList.Count == 0)
            {
                WriteVerbose("Looking the unprotected resources");
                GaldaLor.SnapManager.LogUtility.WriteLog
                            ("Looking the unprotected resources");
                // A pseudo-group that stands for the set of unprotected resources being
                // enumerated.
                GaldaLor.SnapManager.SmMgmtGroup smMgtGroup = new GaldaLor.SnapManager.SmMgmtGroup()
                {
                    Name = SnapMgrCoreResource.MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP,
                    Type = GaldaLor.SnapManager.ApplicationTypeConstants.PROTECTION_GROUP
                };

                SnapMgrCoreClient.ResourceEnumOperation resEnumOperation = new SnapMgrCoreClient.ResourceEnumOperation(smMgtGroup);
                processdata = new ProcessProgressData(this, pData, resEnumOperation);
                resEnumOperation.GetUnProtectedFromBackup = true;

                SnapMgrCoreClient.ResourceEnumDelegator resourceEnum =
                        new SnapMgrCoreClient.ResourceEnumDelegator(this, resEnumOperation);
                // The enumeration is started before progress tracking. SMchildobjects is read only
                // after both Start calls return.
                resourceEnum.Start();
                processdata.Start();

                List<GaldaLor.SnapManager.SmObject> unprotectedResources = resEnumOperation.SMchildobjects;
                // A null list is treated as having no unprotected candidates, which leaves the
                // count at 0.
                if (unprotectedResources != null)
                {
                    foreach (GaldaLor.SnapManager.SmObject vm in unprotectedResources)
                    {
                        if ((!string.IsNullOrEmpty(strResourceName) && vm.Name.ToLower() == strResourceName.ToLower())
                            || (!string.IsNullOrEmpty(strResourceId) && vm.Id.ToLower() == strResourceId.ToLower()))
                        {
                            if (!vmIdList.Contains(vm.Id))
                            {
                                vmIdList.Add(vm.Id);
                                vmo = vm;
                            }
                        }
                    }
                }

            }

            // Both zero matches and multiple matches are rejected. The message below reports the
            // count, e.g. "is 0" or "is 2".
            if (vmIdList.Count == 1)
            {
                vmDetailsretval = true;
            }
            else
            {
                strLog.Add(String.Format("Invalid resource name or resourceId."
                        + " Number of VMs found with the specified name or ID is " + vmIdList.Count, ""));
                vmDetailsretval = false;
            }

            return vmDetailsretval;
        }

        /// <summary>
        /// Messages tied to this delete operation are added to pData as ":message" with an empty
        /// machine prefix; all others go only to debug output and the log. processdata is signalled
        /// in both cases.
        /// </summary>
        public void CallbackMessage(GaldaLor.SnapManager.SMOperation operation,
    GaldaLor.SnapManager.SmEventMessage eventMessage)
        {

            string sMessage = eventMessage.Message;
            if (operation.operationName == deleteoperationname)
            {
                pData.AddAnEntry(string.Format("{0}:{1}", "", sMessage));
                GaldaLor.SnapManager.LogUtility.WriteLog
                                (string.Format("Add to pData {0}:{1}", "", sMessage));
            }
            else
            {
                WriteDebug(string.Format("Unknown Message:sMachineName =  {0} Message: {1}", "", sMessage));
                GaldaLor.SnapManager.LogUtility.WriteLog
                                (string.Format("Unknown Message:sMachineName =  {0} Message: {1}", "", sMessage));
            }
            processdata.SetEvent();
        }

        /// <summary>
        /// Same routing as the overload above, but each entry is prefixed with the machine name,
        /// e.g. "host:message".
        /// </summary>
        public void CallbackMessage(GaldaLor.SnapManager.SMOperation operation,
            string sMachineName, string sMessage)
        {
            if (operation.operationName == deleteoperationname)
            {
                pData.AddAnEntry(string.Format("{0}:{1}", sMachineName, sMessage));
                GaldaLor.SnapManager.LogUtility.WriteLog
                                (string.Format("Add to pData {0}:{1}", sMachineName, sMessage));
            }
            else
            {
                WriteDebug(string.Format("Unknown Message:sMachineName =  {0} Message: {1}", sMachineName, sMessage));
                GaldaLor.SnapManager.LogUtility.WriteLog
                                (string.Format("Unknown Message:sMachineName =  {0} Message: {1}", sMachineName, sMessage));
            }
            processdata.SetEvent();
        }

        /// <summary>
        /// Required by INonQueueOperation; no progress nodes are kept here.
        /// </summary>
        public void AddProgressNode(GaldaLor.SnapManager.SMOperation op)
        {
        }

        /// <summary>
        /// Required by INonQueueOperation; intentionally empty, like AddProgressNode.
        /// </summary>
        public void RemoveProgressNode(GaldaLor.SnapManager.SMOperation op)
        {
        }

        /// <summary>
        /// Maps the operation's final status onto pData: Done marks it completed and OK, while
        /// Failed or Aborted marks it completed and not OK. Any other status leaves pData
        /// unchanged, and processdata is signalled in every case.
        /// </summary>
        public void SetOperationStatus(GaldaLor.SnapManager.SMOperation op)
        {
            GaldaLor.SnapManager.LogManager.Log("SetOperationStatus  in Deletebackup " + op.OperationStatus);
            GaldaLor.SnapManager.LogUtility.WriteLog("SetOperationStatus  in Deletebackup " + op.OperationStatus);
            if (op.OperationStatus == GaldaLor.SnapManager.SMOperationStatus.OperationDone)
            {
                pData.Completed = true;
                pData.StatusOK = true;
            }
            else if (op.OperationStatus == GaldaLor.SnapManager.SMOperationStatus.OperationFailed
                || op.OperationStatus == GaldaLor.SnapManager.SMOperationStatus.OperationAborted)
            {
                pData.Completed = true;
                pData.StatusOK = false;
            }
            processdata.SetEvent();
            
        }

        #region Private obejcts
        /// <summary>
        /// Backing fields default to empty strings so that the IsNullOrEmpty checks treat an
        /// omitted parameter as absent.
        /// </summary>
        private string strBackup = string.Empty;
        private string strDataset = string.Empty;
        private string strResourceId = string.Empty;
        private string strResourceName = string.Empty;
        #endregion

        #region Public properties
        /// <summary>
        /// Backup name or ID.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [Alias("bk")]
        public string backup
        {
            // Matched against both BackupName and BackupId, ignoring case, in ValidateInput.
            get { return strBackup; }
            set { strBackup = value; }
        }

        /// <summary>
        /// Dataset unique Name.
        /// </summary>
        [Alias("ds")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        public string dataset
        {
            // Matched case-insensitively against protection group names in ValidateInput.
            get { return strDataset; }
            set { strDataset = value; }
        }

        /// <summary>
        /// Resource Unique Id
        /// </summary>
        [Alias("resid")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        public string ResourceId
        {
            // Matched case-insensitively against VM IDs in GetVMDetails; used only when no dataset
            // is resolved.
            get { return strResourceId; }
            set { strResourceId = value; }
        }

        /// <summary>
        /// Unique name for resource
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [Alias("resname")]
        public string ResourceName
        {
            // Matched case-insensitively against VM names in GetVMDetails; either this or
            // ResourceId is enough.
            get { return strResourceName; }
            set { strResourceName = value; }
        }

        #endregion

    }
}
