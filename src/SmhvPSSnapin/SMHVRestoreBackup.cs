/*
 * Implements the Restore-Backup PowerShell cmdlet, which restores a virtual machine from a
 * SnapManager backup. ProcessRecord runs ValidateInput, then asks for confirmation, then runs
 * InvokeRestore. ValidateInput finds exactly one VM (smo) and one backup (smb), and checks the
 * alternate-host options; InvokeRestore relies on both fields, so the order matters. InvokeRestore
 * packs the switches into operation data and starts a RestoreVMOperation along with a progress
 * processor. CallbackMessage and SetOperationStatus feed events into the shared pData and signal
 * processdata, and the final result is pData.StatusOK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Management.Automation;
using System.Net;
using GaldaLor.SnapManager;
using SnapMgrCoreResource;
using SnapMgrHelper;
using SnapMgrCoreClient;
using SnapMgrAdaptor;

namespace SmhvPSSnapin
{
    public enum StorageType
    {
        SAN,
        NAS,
        NONE
    }
    /// <summary>
    /// SupportsShouldProcess lets -WhatIf and -Confirm reach the ShouldProcess check in
    /// ProcessRecord.
    /// </summary>
    [Cmdlet(VerbsData.Restore, "Backup", SupportsShouldProcess = true)]
    public class SMHVRestoreBackup : Cmdlet, IDisposable, INonQueueOperation
    {
        #region Declarations
        /// <summary>
        /// Shared between InvokeRestore and the callbacks. It is replaced at the start of each
        /// restore, and its StatusOK flag becomes the restore result.
        /// </summary>
        private ProgressData pData = new ProgressData();
        /// <summary>
        /// Assigned in InvokeRestore before the operation starts. CallbackMessage and
        /// SetOperationStatus call SetEvent on it to wake the progress processor.
        /// </summary>
        ProcessProgressData processdata;
        /// <summary>
        /// Set to a new GUID for each restore. CallbackMessage ignores any event whose id differs,
        /// so only this operation's messages are recorded.
        /// </summary>
        private string m_OperationId = "";
        #endregion
        #region Member Variables

        private string server = String.Empty;
        private string strResourceId = String.Empty;
        private string strResourceName = String.Empty;
        private string strBackupName = String.Empty;
        /// <summary>
        /// Any value of 0 or below means the backup is chosen by BackupName. A value of n above 0
        /// chooses the n-th newest backup, so 1 means the latest.
        /// </summary>
        private int iRestoreLastBackup = -1;
        private string strPostCmd = "";
        private string strPostCmdArguments = "";
        private bool bOnlineAfterRestore;
        private bool bRestore7ModeTransitionedBackup;
        private bool bDisableVerifySnapshot;
        private bool bRestoreToAlternateHost;
        private string vmPath = "";
        private string ssPath = "";
        /// <summary>
        /// Each entry is read through its "DestinationFilePath" key. The entry count is also passed
        /// to the alternate-path existence check.
        /// </summary>
        private List<Hashtable> vhd = new List<Hashtable>();

        /// <summary>
        /// The single VM matched by ValidateInput. InvokeRestore uses it as the restore's
        /// application object.
        /// </summary>
        private SmObject smo;
        /// <summary>
        /// The backup chosen by ValidateInput. It is reset to null before each search, and null
        /// means no backup matched.
        /// </summary>
        private SmBackup smb;

        protected bool bDisposed = false;
        #endregion

        #region Cmdlets Parameters
        /// <summary>
        /// Server to Connect. Optional parameter,
        /// Default is Connection to the Same Local Server.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [Alias("svr")]
        public String Server
        {
            get { return server; }
            set { server = value; }
        }

        /// <summary>
        /// ResourceId, Optional Parameter, 
        /// It is a unique identifier 
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [Alias("resid")]
        public String ResourceId
        {
            get { return strResourceId; }
            set { strResourceId = value; }
        }

        /// <summary>
        /// ResourceName Optional Parameter
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [Alias("resname")]
        public String ResourceName
        {
            get { return strResourceName; }
            set { strResourceName = value; }
        }
        /// <summary>
        /// BackupName
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true)]
        [Alias("bk")]
        public String BackupName
        {
            get { return strBackupName; }
            set { strBackupName = value; }
        }
        /// <summary>
        /// RestoreLastBackup : Restore the last n'th backup
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("rstlast")]
        public Int32 RestoreLastBackup
        {
            get { return iRestoreLastBackup; }
            set { iRestoreLastBackup = value; }
        }
        /// <summary>
        /// Start the VM after restore
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("online")]
        public SwitchParameter OnlineAfterRestore
        {
            get { return bOnlineAfterRestore; }
            set { bOnlineAfterRestore = value; }
        }
        /// <summary>
        /// Restore a non transitioned backup after a 7mode transition
        /// </summary>
        [Alias("rstfrom7mode")]
        [Parameter(Mandatory = false)]
        public SwitchParameter Restore7ModeTransitionedBackup
        {
            get { return bRestore7ModeTransitionedBackup; }
            set { bRestore7ModeTransitionedBackup = value; }
        }
        /// <summary>
        /// Disable snapshot verification
        /// </summary>
        [Alias("disableverifysnap")]
        [Parameter(Mandatory = false)]
        public SwitchParameter DisableVerifySnapshot
        {
            get { return bDisableVerifySnapshot; }
            set { bDisableVerifySnapshot = value; }
        }
        /// <summary>
        /// Post Script Command
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("poscmd")]
        public string PostScriptCommand
        {
            get { return strPostCmd; }
            set { strPostCmd = value; }
        }
        /// <summary>
        /// Post Script Command Arguments
        /// </summary>
        [Alias("posargs")]
        [Parameter(Mandatory = false)]
        public string PostScriptArguments
        {
            get { return strPostCmdArguments; }
            set { strPostCmdArguments = value; }
        }
        /// <summary>
        /// Restore Backup to alternate host
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("rsttoalthost")]
        public SwitchParameter RestoreToAlternateHost
        {
            get { return bRestoreToAlternateHost; }
            set { bRestoreToAlternateHost = value; }
        }
        /// <summary>
        /// Virtual machine path, used for restore to alternate host
        /// </summary>
        [Alias("vmpath")]
        [Parameter(Mandatory = false)]
        public string VirtualMachinePath
        {
            get { return vmPath; }
            set { vmPath = value; }
        }
        /// <summary>
        /// Snapshot file path, used for restore to alternate host
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("sspath")]
        public string SnapshotFilePath
        {
            get { return ssPath; }
            set { ssPath = value; }
        }
        /// <summary>
        /// Virtual hard disk, used for restore to alternate host
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("vhd")]
        public List<Hashtable> VHDs
        {
            get { return vhd; }
            set { vhd = value; }
        }
        #endregion
        #region Cmdlet Overridden methods

        /// <summary>
        /// The finalizer only calls Dispose, which sets bDisposed and releases nothing else.
        /// </summary>
        ~SMHVRestoreBackup()
        {
            Dispose();
        }
        /// <summary>
        /// Implementation of Begin Processing of Cmdlets
        /// </summary>
        protected override void BeginProcessing()
        {
            // String.Format with no arguments returns the file name unchanged. GetUniqueInstance
            // is called before any WriteLog call and before the trace level is set.
            string logfile = String.Format("SMHVPSSnapIn.log");
            LogUtility.GetUniqueInstance(logfile);
            LogUtility.GetUniqueInstance(logfile).ApplogLevel = System.Diagnostics.TraceLevel.Verbose;

            try
            {
                WriteVerbose("Starting restore-backup");
                LogUtility.WriteLog("Starting restore-backup");
                // If the host subscription tracker fails to initialize, the error goes only to the
                // debug stream and the cmdlet keeps processing.
                HostSubscribeTracker.GetHostSubscribeTracker().Initialize();
            }
            catch (Exception ex)
            {
                WriteDebug(" Create restore-backup: callback event setting error : " + ex.Message);
            }
        }
        protected override void ProcessRecord()
        {
            try
            {
                WriteVerbose("Processing restore-backup..");
                List<string> strLog = null;
                // ValidateInput collects every validation message in strLog. The loop below joins
                // them one per line into the error detail.
                bool bValidInput = ValidateInput(out strLog);
                if (!bValidInput)
                {
                    string strDetail = string.Empty;
                    foreach (var str in strLog)
                    {
                        strDetail += str;
                        strDetail += "\n";
                    }
                    LogUtility.WriteLog("Input Not Valid " + strDetail);
                    string arg = SnapMgrResourceAccessor.GetString(MessageConstants.INPUT_INVALID);
                    // ThrowTerminatingError throws, so the return after it is never reached.
                    ThrowTerminatingError(new ErrorRecord(new Exception("Input Not Valid, " + strDetail), SnapMgrResourceAccessor.GetString(MessageConstants.INPUT_INVALID), ErrorCategory.InvalidArgument, this));
                    return;
                }
                WriteVerbose("The input parameters validation successful.");
                LogUtility.WriteLog("The input parameters validation successful.");

                // ShouldProcess returns false under -WhatIf or when the user declines
                // confirmation. That case is reported as a terminating OperationStopped error.
                if (!ShouldProcess(server, "restore-backup"))
                {
                    ThrowTerminatingError(new ErrorRecord(new Exception("The cmdlet was cancelled by the Administrator."), "Operation Cancelled.", ErrorCategory.OperationStopped, this));
                    return;
                }
                WriteDebug("Proceeding with restore-backup. ");
                WriteVerbose("Proceeding with restore-backup .The Administrator confirmed the Input parameters. ");
                LogUtility.WriteLog("Proceeding with restore-backup .The Administrator confirmed the Input parameters. ");

                // InvokeRestore returns false when the alternate paths cannot be built, when an
                // exception occurs, or when the operation does not end with StatusOK set.
                if (!InvokeRestore())
                {
                    ThrowTerminatingError(new ErrorRecord(new Exception("Failed to invoke the restore operation."), SnapMgrResourceAccessor.GetString(MessageConstants.OPERATION_FAILED), ErrorCategory.OpenError, this));
                    return;
                }
            }
            catch (Exception ex)
            {
                ThrowTerminatingError(new ErrorRecord(new Exception("An Unexpected Error occured while executing restore-backup.\n Details: " + ex.Message + " \n Stack Trace : " + ex.StackTrace), SnapMgrResourceAccessor.GetString(MessageConstants.OPERATION_FAILED), ErrorCategory.OpenError, this));
            }
        }
        /// <summary>
        /// The only effect is to set bDisposed. A second call returns early, and the finally block
        /// sets the flag again either way.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (bDisposed)
                {
                    return;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                bDisposed = true;
            }
        }
        /// <summary>
        /// Stop Processing.
        /// </summary>
        protected override void StopProcessing()
        {
            try
            {
            }
            finally
            {
                // Stopping the pipeline marks the cmdlet disposed. Nothing here signals or cancels
                // the restore operation that is already running.
                Dispose();
            }
        }
        #endregion
        #region Validate Input
        public bool ValidateInput(out List<string> strLog)
        {
            bool bResult = true;
            strLog = new List<string>();
            string sErrorMessage = "";
            try
            {
                WriteVerbose("The input parameters are being validated.");
                WriteVerbose("Validating the Input Parameters ....");
                LogUtility.WriteLog("Validating the Input Parameters");
                // Only an empty string triggers the default; the local host name is then found
                // through DNS. The resolved name is also used later as the restore and recovery
                // host.
                if (server == "")
                {
                    server = Dns.GetHostName();
                    WriteVerbose(string.Format("Defaulting to Local server : {0} as no Server is specified.", server));
                    LogUtility.WriteLog(string.Format("Defaulting to Local server : {0} as no Server is specified.", server));
                }
                WriteVerbose("Validating the Input VM ");
                // The port is looked up per server name, and the same connection is used for every
                // enumeration command below.
                SnapManagerServer sms = new SnapManagerServer(server, PortHelper.GetPortHelper().GetPort(server));
                SMProtectionGroupEnumCommand pgec = new SMProtectionGroupEnumCommand(sms);
                List<string> resIdList = new List<string>();
                // Walks management groups, then tenants, then VMs, comparing name or id without
                // regard to case. An empty parameter never matches. Ids are deduplicated and smo
                // keeps the last match. For example, two VMs with different ids both named "VM1"
                // for ResourceName "vm1" give a count of 2, which fails the check below.
                if (pgec.Execute())
                {
                    foreach (var mgmtGroup in pgec.ProtectionGroups)
                    {
                        foreach (var tenant in mgmtGroup.Children)
                        {
                            foreach (var vm in tenant.Children)
                            {
                                if ((!String.IsNullOrEmpty(strResourceName) && vm.Name.ToLower() == strResourceName.ToLower()) ||
                                    (!String.IsNullOrEmpty(strResourceId) && vm.Id.ToLower() == strResourceId.ToLower()))
                                {
                                    if (!resIdList.Contains(vm.Id))
                                    {
                                        resIdList.Add(vm.Id);
                                        smo = vm;
                                    }
                                }
                            }
                        }
                    }
                }
                // VMs that are known only from backups are searched only when no protected VM
                // matched.
                if (resIdList.Count == 0)
                {
                    WriteVerbose("Looking the unprotected resources");
                    SMGetVMsFromBackupCommand smcmd = new SMGetVMsFromBackupCommand(sms);
                    smcmd.Host = server;
                    WriteDebug("Invoking the command to get VMs from backup...");
                    LogUtility.WriteLog("Invoking the command to get VMs from backup...");
                    if (smcmd.Execute())
                    {
                        WriteDebug("Number of VMs:  " + smcmd.VMs.Count);
                        LogUtility.WriteLog("Number of VMs:  " + smcmd.VMs.Count);
                        foreach (var vm in smcmd.VMs)
                        {
                            if ((!String.IsNullOrEmpty(strResourceName) && vm.Name.ToLower() == strResourceName.ToLower()) ||
                                (!String.IsNullOrEmpty(strResourceId) && vm.Id.ToLower() == strResourceId.ToLower()))
                            {
                                // Unless the restore targets an alternate host, the VM's recorded
                                // host must be empty or equal to the server, ignoring case.
                                if (bRestoreToAlternateHost || String.IsNullOrEmpty(vm.Host) || vm.Host.ToLower() == server.ToLower())
                                {
                                    if (!resIdList.Contains(vm.Id))
                                    {
                                        resIdList.Add(vm.Id);
                                        smo = vm;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        WriteDebug("Command Failed, Result " + smcmd.ErrStr);
                        LogUtility.WriteLog("Command Failed, Result " + smcmd.ErrStr);
                    }
                }
                // Exactly one distinct VM id is required. Both zero and several matches fail, and
                // the remaining checks are skipped.
                if (resIdList.Count != 1)
                {
                    strLog.Add(string.Format("Invalid resource name or resourceId. Number of VMs found with the specified name or ID is " + resIdList.Count));
                    bResult = false;
                    return bResult;
                }
                WriteVerbose("Validating the Input backup  ");
                LogUtility.WriteLog("Validating the Input backup  ");
                // Reset here so that a backup found on an earlier run cannot be reused when
                // nothing matches now.
                smb = null;
                SMBackupEnumCommand backupEnum = new SMBackupEnumCommand(sms);
                backupEnum.SmObj = smo;
                backupEnum.Host = server;

                if (backupEnum.Execute())
                {
                    // Sorts each list newest first, so index 0 is the latest backup and
                    // position-based selection counts from the newest.
                    SortBackupList(backupEnum.Backup);
                    // Only the first backup list is examined, because the break at the end of the
                    // outer loop stops after one pass.
                    foreach (SmBackupList backupList in backupEnum.Backup)
                    {
                        int i = 0;
                        foreach (SmBackup backup in backupList.Backups)
                        {
                            // With RestoreLastBackup = 3, backups at indexes 0 and 1 are skipped
                            // and index 2, the third newest, is taken. BackupName is then ignored.
                            // If the list has fewer than 3 backups, smb stays null.
                            if (RestoreLastBackup > 0)
                            {
                                if (i++ != (RestoreLastBackup - 1))
                                {
                                    continue;
                                }
                                smb = backup;
                                break;
                            }
                            // Name matching ignores case and does not stop the loop. In
                            // newest-first order this means the oldest backup with a matching name
                            // is the one kept.
                            if ((backup.BackupName.ToLower() == strBackupName.ToLower()))
                            {
                                smb = backup;
                            }
                        }
                        break;
                    }
                }
                // A missing backup returns at once. The checks after this one add their messages
                // but let the other checks run too.
                if (smb == null)
                {
                    strLog.Add(String.Format("Could not find the specified backup"));
                    bResult = false;
                    return bResult;
                }
                // Post-script arguments without a post-script command are rejected.
                if (!string.IsNullOrEmpty(strPostCmdArguments) && string.IsNullOrEmpty(strPostCmd))
                {
                    strLog.Add(String.Format("Invalid post command.  "));
                    bResult = false;
                }
                // Restoring to an alternate host requires DisableVerifySnapshot to be set.
                if (bRestoreToAlternateHost && !bDisableVerifySnapshot)
                {
                    strLog.Add("Snapshot verification cannot be done while restoring to alternate host");
                    bResult = false;
                }
                if (bRestoreToAlternateHost)
                {
                    HyperVVMInfoDetail backedUpVMInfo = null;
                    // Reads the VM details that were serialized into the backup's HyperVVMInfo
                    // metadata. Its storage type decides whether path validation is needed.
                    backedUpVMInfo = SmSerializer.DeSerializeStr<HyperVVMInfoDetail>(smb.Metadata[SmhvBackupMetadata.HyperVVMInfo].Value);
                    // A SAN backup with no VirtualMachinePath skips path validation. InvokeRestore
                    // then builds no alternate paths either, because vmPath is empty.
                    if (backedUpVMInfo.StorageType == ResourceStorageType.SAN && vmPath == "")
                    {
                        WriteDebug("DR - The specified VM backup is of Type SAN and alternate path is not provided. Skipping the alternate path validation.");
                        LogUtility.WriteLog("DR - The specified VM backup is of Type SAN and alternate path is not provided. Skipping the alternate path validation.");
                    }
                    else if (!ValidateAlternatePathParameters(backedUpVMInfo, backedUpVMInfo.StorageType, out sErrorMessage))
                    {
                        strLog.Add(sErrorMessage);
                        bResult = false;
                    }
                    if (bResult)
                    {
                        LogUtility.WriteLog("DR - All the Input Parameters are valid.");
                    }
                    else
                    {
                        LogUtility.WriteLog("DR - Some DR input Parameters are invalid.");
                    }
                }
                return bResult;
            }
            catch (Exception ex)
            {
                strLog.Add(String.Format("An Exception occurred while validating Input. \n Details : {0} .", ex.Message));
                LogUtility.WriteLog(String.Format("An Exception occurred while validating Input. \n Details : {0} .", ex.Message));
                bResult = false;
                return bResult;
            }
        }
        /// <summary>
        /// The do/while body runs once. Each failing step breaks out early, and the final breakflag
        /// assignment ends the loop after a full pass. The order of checks is: entries exist, VM
        /// path, snapshot path, VHD paths. root is reused as both input and output of the helpers,
        /// and its last value is appended to the error message.
        /// </summary>
        private bool ValidateAlternatePathParameters(HyperVVMInfoDetail backedUpVMInfo, ResourceStorageType vmStorageType, out string sErrorMessage)
        {
            bool bRes = true;
            bool breakflag = false;
            string root = "";
            sErrorMessage = "";
            do
            {
                // Takes the VHD count, so the number of supplied VHD entries takes part in the
                // existence check.
                if (!AlternatePathHelper.AllDRPathEntriesExist(vmPath, ssPath, vhd.Count, out root, smb))
                {
                    bRes = false;
                    breakflag = true;
                    break;
                }
                WriteVerbose("DR - Found All parameters for DR");
                // Validation works on the volume root of the path, not on the full path. FindRoot
                // handles cluster shared volumes and local volumes differently.
                root = FindRoot(vmPath);
                LogUtility.WriteLog(String.Format("Root of VM path {0} is {1}", vmPath, root));
                if (!AlternatePathHelper.ValidateVirtualMachinePath(backedUpVMInfo, root, vmPath, smb.AppObject.Name, out root, smb))
                {
                    bRes = false;
                    breakflag = true;
                    break;
                }
                WriteVerbose("DR - Virtual Machine Path validated");

                root = FindRoot(ssPath);
                LogUtility.WriteLog(String.Format("Root of SnapShot path {0} is {1}", ssPath, root));

                if (!AlternatePathHelper.ValidateSnapshotFilePath(backedUpVMInfo, root, ssPath, smb.AppObject.Name, out root, smb))
                {
                    bRes = false;
                    breakflag = true;
                    break;
                }
                WriteVerbose("DR - Snapshot Paths validated");
                List<string> srcPath = new List<string>();
                // Builds the source list from the backed-up disks' volume names, leaving out disks
                // that have no VHD info or no volume name.
                foreach (HyperVVMDisk vmDisk in backedUpVMInfo.vmDiskArray)
                {
                    if (vmDisk.VHD_VD_INFO != null && vmDisk.VHD_VD_INFO.szVolumeName != null)
                    {
                        srcPath.Add(vmDisk.VHD_VD_INFO.szVolumeName);
                    }
                }
                List<string> destPath = new List<string>();
                foreach (Hashtable disk in vhd)
                {
                    // An entry without a "DestinationFilePath" key throws here. ValidateInput's
                    // catch then turns that into a validation message.
                    destPath.Add(FindRoot(disk["DestinationFilePath"].ToString()));
                }
                if (!AlternatePathHelper.ValidateVHDPaths(srcPath, vmStorageType, destPath, vhd, out root))
                {
                    bRes = false;
                    breakflag = true;
                    break;
                }
                WriteVerbose("DR - VHD Paths validated");
                // Setting the flag ends the loop after a single successful pass.
                breakflag = true;

            } while (!breakflag);
            if (bRes)
            {
                WriteVerbose("DR - Validated all alternate path restore parameters");
                WriteDebug("DR - Validated all alternate path restore parameters");
            }
            else
            {
                // root holds whatever the last helper call left in it, which gives the message its
                // detail.
                sErrorMessage = "DR - Error validating alternate path restore parameters - " + root;
            }
            return bRes;
        }
        #endregion
        #region Restore VM Backup
        /// <summary>
        /// Executes the SMCmdlet Restore command.
        /// </summary>
        private bool InvokeRestore()
        {
            WriteDebug("Invoking Restore");
            LogUtility.WriteLog("Invoking Restore");
            try
            {
                List<SmObject> selectedObjects = new List<SmObject>();
                SmObject reqVM = new SmObject();
                SmOperationData miscData = new SmOperationData();

                // The post-script command and its arguments are added only when non-empty.
                // START_VM is added only when OnlineAfterRestore is set.
                if (!String.IsNullOrEmpty(PostScriptCommand))
                {
                    miscData[OperationDataConstants.CMD_TO_RUN, Types._str] = PostScriptCommand;
                }
                if (!String.IsNullOrEmpty(PostScriptArguments))
                {
                    miscData[OperationDataConstants.CMD_ARGS, Types._str] = PostScriptArguments;
                }
                if (bOnlineAfterRestore)
                {
                    miscData[OperationDataConstants.START_VM] = new SmKeyValue(OperationDataConstants.START_VM, "true", Types._bool);
                }
                // Unlike the keys above, this key and the snapshot-verify key are always written,
                // with either "true" or "false".
                if (bRestore7ModeTransitionedBackup)
                {
                    miscData[SmKeys._restore_7Mode_Transitioned_Backup] = new SmKeyValue(SmKeys._restore_7Mode_Transitioned_Backup, "true", Types._bool);
                    LogManager.Log(" 7 mode license issued");
                }
                else
                {
                    miscData[SmKeys._restore_7Mode_Transitioned_Backup] = new SmKeyValue(SmKeys._restore_7Mode_Transitioned_Backup, "false", Types._bool);
                    LogManager.Log(" 7 mode license not issued");
                }
                if (bDisableVerifySnapshot)
                {
                    miscData[SmKeys._verify_snapshots] = new SmKeyValue(SmKeys._verify_snapshots, "false", Types._bool);
                }
                else
                {
                    miscData[SmKeys._verify_snapshots] = new SmKeyValue(SmKeys._verify_snapshots, "true", Types._bool);
                }

                // For an alternate host, the validated server is passed as the host to restore to.
                if (bRestoreToAlternateHost)
                {
                    miscData[SmKeys._restore_to_alternate_host] = new SmKeyValue(SmKeys._restore_to_alternate_host, "true", Types._bool);
                    miscData[SmKeys._restore_host] = new SmKeyValue(SmKeys._restore_host, server, Types._str);
                }

                WriteDebug("Invoking  Restore Backup");
                WriteVerbose("Invoking  Restore Backup");
                LogUtility.WriteLog("Invoking  Restore Backup");

                //DR
                List<AlternatePath> altPathList = new List<AlternatePath>();
                // Alternate paths are built only when a VM path was given. Otherwise the empty
                // list is passed on, which covers the SAN case that skipped validation.
                if (bRestoreToAlternateHost == true && vmPath != "")
                {
                    string sErrorMessage = "";
                    altPathList = AlternatePathHelper.ConstructAlternateDRPaths(vmPath, ssPath, vhd, smb, out sErrorMessage);
                    // An empty result means the paths could not be built. The helper's message is
                    // logged and the restore is not started.
                    if (altPathList.Count <= 0)
                    {
                        WriteDebug("DR Restore Backup Error " + sErrorMessage);
                        LogUtility.WriteLog("DR Restore Backup Error " + sErrorMessage);
                        return false;
                    }
                    else
                    {
                        string szMsg = "";
                        // szMsg is rebuilt for each pair, so each source and destination pair is
                        // written as its own block.
                        foreach (var Path in altPathList)
                        {
                            szMsg = "Source Type : " + Path.SourcePath.Type + " ; Dest Type : " + Path.DestinationPath.Type + "\r\n";
                            szMsg += "Source : " + Path.SourcePath.Path + " ;\r\n";
                            szMsg += "Dest   : " + Path.DestinationPath.Path + "\r\n";
                            szMsg += "----------------------------------------------------------------------------------------------";
                            WriteVerbose(szMsg);
                            LogUtility.WriteLog(szMsg);
                        }
                    }
                }

                SnapMgrCoreClient.RestoreVMOperation rvm = new SnapMgrCoreClient.RestoreVMOperation(server);
                // The id is assigned before anything starts, so that CallbackMessage can match
                // events from the very first message.
                m_OperationId = Guid.NewGuid().ToString();
                rvm.OperationId = m_OperationId;
                rvm.Data = miscData;
                rvm.AppObject = smo;
                rvm.BackupObject = smb;
                rvm.RecoveryHost = server;
                rvm.AlternatePathList = altPathList;

                // The delegator receives this cmdlet along with the operation, and the callback
                // methods below are defined on this cmdlet.
                SnapMgrCoreClient.RestoreVMDelegator command = new SnapMgrCoreClient.RestoreVMDelegator(this, rvm);

                // A fresh ProgressData keeps the status of an earlier run from carrying over. The
                // returned StatusOK is set true only when SetOperationStatus sees OperationDone.
                pData = new ProgressData();
                processdata = new ProcessProgressData(this, pData, rvm);

                command.Start();
                processdata.Start();

                return pData.StatusOK;
            }
            catch (Exception ex)
            {
                WriteVerbose(String.Format("Error: An Exception occurred in 'New-Backup' - InvokeNewBackup routine failed. Details: {0}", ex.Message));
                return false;
            }
        }
        #endregion
        #region generated functions

        /// <summary>
        /// Events from other operations are dropped. A matching event is stored as "host:message",
        /// for example host HV1 and message Restoring give "HV1:Restoring", and the progress
        /// processor is woken.
        /// </summary>
        public void CallbackMessage(SMOperation operation, SmEventMessage eventMessage)
        {
            if (m_OperationId == eventMessage.Id.Id)
            {
                pData.AddAnEntry(String.Format("{0}:{1}", eventMessage.Id.Host, eventMessage.Message));
                processdata.SetEvent();
            }
        }

        /// <summary>
        /// Takes no action; messages addressed by machine name are not recorded.
        /// </summary>
        public void CallbackMessage(SMOperation operation, string sMachineName, string sMessage)
        {

        }

        public void AddProgressNode(SMOperation op)
        {
        }

        public void RemoveProgressNode(SMOperation op)
        {
        }
        /// <summary>
        /// OperationDone marks completion with success. OperationAborted and OperationFailed mark
        /// completion with failure. Any other status leaves pData unchanged, but the processor is
        /// still signaled.
        /// </summary>
        public void SetOperationStatus(SMOperation op)
        {
            if (op.OperationStatus == SMOperationStatus.OperationDone)
            {
                pData.Completed = true;
                pData.StatusOK = true;
            }
            else if (op.OperationStatus == SMOperationStatus.OperationAborted || op.OperationStatus == SMOperationStatus.OperationFailed)
            {
                pData.Completed = true;
                pData.StatusOK = false;
            }
            processdata.SetEvent();

        }
        #endregion
        #region Helpers
        /// <summary>
        /// The arguments are compared in reverse, so a later BackupTime sorts first, giving
        /// newest-first order.
        /// </summary>
        static int CompareBackupByTime(SmBackup x1, SmBackup x2)
        {
            return x2.BackupTime.CompareTo(x1.BackupTime);
        }
        /// <summary>
        /// Each list is sorted in place, so backupEnum.Backup itself is reordered.
        /// </summary>
        void SortBackupList(List<SmBackupList> smBackupList_List)
        {
            foreach (var smBackupList in smBackupList_List)
            {
                List<SmBackup> backupVec = smBackupList.Backups;
                backupVec.Sort(CompareBackupByTime);
            }
        }
        /// <summary>
        /// A path on a cluster shared volume resolves to its cluster volume path name; any other
        /// path resolves to its file-system volume name. An empty result is logged and returned
        /// as-is for the caller's validation to handle.
        /// </summary>
        private string FindRoot(string path)
        {
            string root = "";
            if (ClusterAdaptor.ClusterPathOnSharedVolume(path))
            {
                LogManager.Log("Volume is CSV");
                root = ClusterAdaptor.ClusterVolumePathName(path);
                if (string.IsNullOrEmpty(root))
                {
                    LogManager.Log("Invalid root for CSV mountpoint " + path);
                }
            }
            else
            {
                LogManager.Log("Volume is NOT CSV : " + path);
                root = FileSystemHelper.GetVolumeName(path);
                if (string.IsNullOrEmpty(root))
                {
                    LogManager.Log("Invalid  root for mountpoint " + path);
                }
            }
            return root;
        }
        #endregion
    }
}
