/*
 * Runs one application-consistent backup of the Hyper-V virtual machines named in a request and
 * returns a response carrying a status entry for each VM. It validates the request, the host
 * prerequisites and the storage type, then checks each VM separately and builds one backup entry
 * for each VM that passes. It issues a single VSS BackupComponents call for all of them, retrying
 * on a retryable error. Per-VM outcomes are kept in the shared vmBackupStatus field, and the
 * bNonVssErrors flag records failures that come from outside VSS. After the call it renames and
 * discovers snapshots, writes VSS metadata and registers backups in each VM's SnapInfo directory,
 * either locally or through the SnapInfo disk owner on a cluster, and runs policies on the VMs
 * that succeeded. GetVMEnumerationData must fill vmInfo before any per-VM lookup, and the finally
 * block undoes state that was changed for the run.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.ServiceModel;
using System.IO;

using SDServiceProxy;

using SnapMgrAdaptor;
using SnapMgrHelper;
using System.Text;

namespace GaldaLor.SnapManager
{
    public partial class HyperVBackupRestoreEngine
    {
        #region Backup

        public SmBackupResponse CreateBackup(SmBackupRequest request)
        {
            LogUtility.WriteLog("Enter HyperVBackupRestoreEngine::CreateBackup");
            LogManager.LogReport("Processing backup of hyper-V VMs...", request.Context);
            // The crash-consistent flag is an instance field, so it is reset here; otherwise a
            // value left by an earlier call on the same engine would carry into this backup.
            bCrashConsistentBackup = false;
            SmBackupResponse response = new SmBackupResponse();
            // Empty this before starting backup
            lstVMResourcesTakenOfflineForBackup.Clear();
            // Declared outside the try so that the catch blocks can pass it to
            // NotifyOperationStatus. It is still null if the failure happens before it is
            // constructed.
            BackupNotificationHandler backupOperationsPreProcessor = null;
            // Evaluates to the lowercase string "true". It is written as a text value under the
            // boolean has_compressed_data key of every metadata file and backup record produced
            // below.
            string VssMetadataCompressed = bool.TrueString.ToLower();
            // Filled by ValidateBackupStorageFootPrint. It later chooses the VSS backup options:
            // NAS storage gets persistent only, and every other type gets persistent plus
            // transportable.
            ResourceStorageType storageType = ResourceStorageType.Unknown;
            try
            {
                #region Request validations..
                // A null request, a missing application instance, or a null or empty object list
                // is handed to the error handler before any VM work starts.
                if (request == null || request.AppInstance == null
                    || request.AppObjects == null || request.AppObjects.Count <= 0)
                {
                    SmExceptionHandler.ProcessSmError(
                        "Invalid Input: The backup request is not valid.",
                        request.Context);
                }
                #endregion

                bool blBackupStarted = false;
                // Kept in the instance field so that later steps, such as the retry notifications,
                // can log against the same context without being passed the request.
                context = request.Context;
                // The handler collects VMs that fail for reasons other than VSS, through
                // AddToNonVSSBackupErrorList, and is handed to NotifyOperationStatus on both the
                // success path and the failure paths.
                backupOperationsPreProcessor = new BackupNotificationHandler(request, response, true);

                //Validate whether SDW is installed or not
                //Backup will not be processed if SDW and appropriate version not installed.
                if (!SmConfigurationManager.ISSDWConfigured(Environment.MachineName))
                {
                    // The host's SDW configuration is checked first, because nothing after this
                    // point can snapshot storage without it.
                    string sErrMsg = string.Format("SnapManger for Hyper-V on host {0}, requires 'SnapDrive for Windows' version {1} or above, backup is aborted",
                        Environment.MachineName, SupportedSnapDriveVersion.SupportedSnapDriveVersionStr);
                    LogManager.Log(sErrMsg);
                    LogManager.LogReport(sErrMsg, request.Context);
                    SmExceptionHandler.ProcessSmError(sErrMsg, request.Context);
                }

                #region Validation on the VM Storage footprint

                // Enumeration and storage-type validation are wrapped together so that any
                // exception from them reaches the error handler under one message, with the
                // original exception attached.
                try
                {
                    // Fills the vmInfo field. GetVMIndex, GetVMName and the metadata serialization
                    // below all index into that array, so this call must come first.
                    GetVMEnumerationData(request); // This will get basic VM information needed to validate storage footprint
                    if (vmInfo == null)
                    {
                        SmExceptionHandler.ProcessSmError("Fatal Error: The Hyper-V virtual machine enumeration failed.", request.Context);
                    }

                    // lstVms is built from the enumeration plus the requested instance and
                    // objects. Later it may be narrowed to the VMs that succeeded, and that
                    // narrowed list feeds snapshot renaming and the VM info saved in metadata.
                    lstVms = HvBackupHelper.GetVmData(vmInfo, request.AppInstance, request.AppObjects);

                    // Ensure that vms have same storage footprint.
                    if (!ValidateBackupStorageFootPrint(lstVms, out storageType))
                    {
                        string msg = "All the virtual machines selected for backup does not have same storage type. Please split the dataset based on the VM stoarge type and try again.";
                        LogManager.LogReport(msg, request.Context);
                        SmExceptionHandler.ProcessSmError(msg, request.Context);
                    }
                    // Only reached when the storage check passes; storageType then holds the one
                    // type shared by all the VMs.
                    LogManager.LogReport(string.Format("All the VMs in the backup has storage type: {0}", storageType), request.Context);
                }
                catch (Exception ex)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while determining the virtual machines to be backed up.", ex, request.Context);
                }

                #endregion
                // Sets blBackupStarted. When it comes back false the method returns the
                // still-empty response early, although the finally block below still runs.
                ProcessSharedVirtualMachines(request, out blBackupStarted);

                // Check if all VMs in the request has failed during the backup.
                if (!blBackupStarted)
                {
                    LogManager.LogReport("Backup job has finished. Please see the above report entries for more details about the backup operation.", request.Context);
                    return response;
                }

                // This field accumulates failures across the whole run. It is reset only after the
                // early-return check, so it starts clean for the work that follows.
                bNonVssErrors = false; 
                // Registration as a running job happens only after the early return, so a run that
                // never started is never registered.
                AddBackupToRunningJobs(request);

                #region Backup Execution

                //Execute pre backup policies
                SmPolicyExecutionStatus status = ProcessPrePolicies(request);

                #region Validate VM Names

                // Each object's name is replaced by the name found in the host enumeration when
                // there is one. These names later label the per-VM report entries.
                foreach (SmObject obj in request.AppObjects)
                {
                    LogManager.Log("Getting VM name for " + obj.Id);
                    string sVMName = GetVMName(vmInfo, obj.Id);
                    if (!string.IsNullOrEmpty(sVMName))
                        obj.Name = sVMName;
                }

                #endregion

                List<SmBackupInfo> backupInfoList = new List<SmBackupInfo>();
                // The timestamp, backup ID and backup name are computed once from request.Data and
                // copied into every VM's SmBackup, so all VMs in this run share one identity and
                // time. The timestamp string also names the metadata files and the $SnapInfoName
                // variable.
                DateTime ts = BackupHelper.GetTimeStamp(request.Data);
                string sTimeStamp = BackupHelper.GetTimeStampString(ts);
                string sBackupID = BackupHelper.GetBackupId(request.Data);
                string sBackupName = BackupHelper.GetBackupName(request.Data, sBackupID);

                // A single requestor bound to the local machine is used both for the
                // offline-component query and for the backup call itself.
                SnapMgrAdaptor.CElsatraVSSRequestorAdaptor vssRequestor =
                    new SnapMgrAdaptor.CElsatraVSSRequestorAdaptor(Environment.MachineName);
                List<VssWriterComponentInfo> listVmOffline = null;
                // The offline query runs only when bFailOnOfflineBackup is set. Otherwise
                // listVmOffline stays null, and no VM is rejected for needing a saved-state
                // backup.
                if (bFailOnOfflineBackup)
                {
                    //Before proceeding, determine whether any of the component specified is marked for
                    //offline backup 

                    LogManager.LogReport("Checking whether any of the VMs will be backed up using saved state...",
                         request.Context);

                    SMResult resultlistVmOffline = vssRequestor.GetOfflineBackupComponents(out listVmOffline);

                    // A failed query is only logged. The backup continues without offline
                    // screening, and listVmOffline may be empty or null, which the per-VM check
                    // below tolerates.
                    if (resultlistVmOffline.Failed())
                    {
                        LogManager.Log(eLogLevel.Info,
                            "Vss Requestor - GetOfflineBackupComponents failed with error {0}",
                            resultlistVmOffline._errorCode);
                        LogManager.LogReport(
                            string.Format("An error occurred while retriving verifying VM backup type. {0}",
                            resultlistVmOffline._message), request.Context);
                        LogManager.LogReport("Saved state or offline backup cannot be prevented.",
                          request.Context);
                    }
                    else
                    {
                        if (listVmOffline != null && listVmOffline.Count > 0)
                        {
                            LogManager.Log(eLogLevel.Info, "Number of VMs with offline backup: {0}",
                                                                  listVmOffline.Count);
                        }
                        else
                        {
                            LogManager.LogReport("None of the VMs are marked for offline or saved state backup.",
                               request.Context);
                        }
                    }
                }                

                SmSnapInfoManager snapinfoManager = new SmSnapInfoManager();
                LogManager.NotifyEvent(request.Id.Id, "Preparing for backup");
                bool blVolumeValidationFailed = false;
                StringBuilder strBackupErrMsg = new StringBuilder();
                List<SmObject> currentProcessingVMs = new List<SmObject>();
                // Each VM passes through four checks in order: it exists on the host, its volumes
                // use NTFS security style, all its components are enumerated, and it is not marked
                // offline. The first failure records the VM as failed in vmBackupStatus and moves
                // on to the next VM.
                foreach (SmObject obj in request.AppObjects)
                {
                    LogManager.LogReport(string.Format("Preparing for backup of {0}", obj.GetDescription()), request.Context);
                    // A negative index means the object ID has no match in vmInfo.
                    int index = GetVMIndex(vmInfo, obj.Id);
                    if (index < 0)
                    {
                        string strErrMsg = string.Format("Failed to take backup of VM {0} as it does not exist on host {1}.", 
                            obj.GetDescription(), Environment.MachineName);
                        LogManager.LogReport(strErrMsg, request.Context);
                        bNonVssErrors = true;

                        // Only this path and the offline path also add the VM to the handler's
                        // non-VSS error list; the two validation failures below set only the
                        // status and the flag.
                        vmBackupStatus.Add(obj.Id, VMResults._failed);
                        backupOperationsPreProcessor.AddToNonVSSBackupErrorList(obj);
                        continue;
                    }
                    #region Volume Security style and VM Config validation
                    List<string> vhdProblematicVolumes = new List<string>();
                    StringBuilder strVMFailureMsg = new StringBuilder();
                    // The message header is prepared before validation and used only if the check
                    // fails and also names problem volumes.
                    strVMFailureMsg.Append(string.Format("Failed to take backup of VM {0} on Hyper-V host {1}, Volume Security Style of all VHDs must be NTFS. {2}",
                            obj.GetDescription(), Environment.MachineName, Environment.NewLine));
                    // The validator fills vhdProblematicVolumes as a side effect. An empty list on
                    // failure means no volume could be named, and a generic message is logged
                    // instead.
                    if (!ValidateVMsVolumeSecurityStyle(vmInfo[index], vhdProblematicVolumes))
                    {
                        if (vhdProblematicVolumes.Count > 0)
                        {
                            StringBuilder strVolumes = new StringBuilder();
                            strVolumes.Append(String.Join("; ", vhdProblematicVolumes.ToArray()));
                            strVMFailureMsg.Append(strVolumes);
                            // strBackupErrMsg accumulates the text for every VM that fails on
                            // security style. After the loop it is logged again, and the whole
                            // backup is abandoned.
                            strBackupErrMsg.Append(strVMFailureMsg);
                            LogManager.LogReport(strBackupErrMsg.ToString(), request.Context);
                            blVolumeValidationFailed = true;
                        }
                        else
                        {
                            LogManager.LogReport(string.Format("Failed to take backup of VM {0} on Hyper-V host {1}.", 
                                obj.GetDescription(), Environment.MachineName), request.Context);
                        }
                        bNonVssErrors = true;
                        vmBackupStatus.Add(obj.Id, VMResults._failed);
                        continue;
                    }
                    // Validation passed, but some volumes were still reported. They are logged for
                    // information, and the VM stays in the backup.
                    if (vhdProblematicVolumes.Count > 0)
                    {
                        StringBuilder strVolumes = new StringBuilder();
                        strVolumes.Append(String.Join("; ", vhdProblematicVolumes.ToArray()));
                        LogManager.LogReport(strVolumes.ToString(), request.Context);
                    }

                    #endregion

                    #region Validate whether all virtual hard disks belonging to VMs are enumerated by HyperVToolKit

                    List<string> lstNotEnumeratedComponents = new List<string>();
                    // Fails a VM when some of its components were not enumerated. The names of
                    // those components, when available, are joined with "; " into the report line.
                    if (!ValidateVMsStorageFootPrint(vmInfo[index], lstNotEnumeratedComponents))
                    {
                        if (lstNotEnumeratedComponents.Count > 0)
                        {
                            StringBuilder strComponents = new StringBuilder();
                            strComponents.Append(String.Join("; ", lstNotEnumeratedComponents.ToArray()));

                            LogManager.LogReport(String.Format("Failed to take backup of VM {0} as SnapDrive for Windows is unable to enumerate the following components(s) : ({1}) for the VM on Hyper-V host {2} ",
                            obj.GetDescription(), strComponents.ToString(), Environment.MachineName),
                            request.Context);
                        }
                        else
                        {
                            LogManager.LogReport(
                                    string.Format("Failed to take backup of VM {0} as SnapDrive for Windows is unable to enumerate components for the VM on Hyper-V host {1} ",
                                                   obj.GetDescription(), Environment.MachineName), request.Context);
                        }
                        bNonVssErrors = true;
                        vmBackupStatus.Add(obj.Id, VMResults._failed);
                        continue;
                    }

                    #endregion

                    #region Determine whether this VM can be backed up online

                    bool bSkipOnlineBackupForThisVM = false;

                    // A VM is rejected when its full VSS component path equals, ignoring case, the
                    // path of any component the requestor marked for offline backup. The inner
                    // loop stops at the first match.
                    if (listVmOffline != null && listVmOffline.Count > 0)
                    {
                        foreach (VssWriterComponentInfo vmOffline in listVmOffline)
                        {
                            //If the *full path* of the VMs component matches with the any of the *full path* of the components offline for 
                            //backup, the specified VM (obj) must be marked as failed and added to the failed list 
                            if (vmOffline.sComponentPathName.ToLower().Equals(
                                HyperVVssHelper.GetVSSComponentName(obj.Id).ToLower()))
                            {
                                LogManager.LogReport(
                                    string.Format("Failed to take backup of VM {0} as it cannot be backed up online.",
                                    obj.GetDescription()),
                                    request.Context);
                                bSkipOnlineBackupForThisVM = true;
                                bNonVssErrors = true;
                                vmBackupStatus.Add(obj.Id, VMResults._failed);
                                backupOperationsPreProcessor.AddToNonVSSBackupErrorList(obj);
                                break;
                            }
                        }
                    }
                    if (bSkipOnlineBackupForThisVM)
                    {
                       continue;
                    }

                    #endregion

                    LogManager.Log(eLogLevel.Info, "Adding VM {0} for license check...", obj.Id);
                    // Only VMs that passed every check are collected here, and this list alone is
                    // what the license check looks at.
                    currentProcessingVMs.Add(obj);

                    // Each VM gets its own application instance, keyed on the VM's host with the
                    // "smhv" name, and its own backup record carrying the shared ID, name and
                    // time.
                    SmAppInstance backupAppInstance = new SmAppInstance(obj.Host, "smhv");
                    SmBackup backup = new SmBackup();
                    backup.AppInstance = backupAppInstance;
                    backup.AppObject = obj;
                    backup.BackupId = sBackupID;
                    backup.BackupName = sBackupName;
                    backup.BackupTime = ts;
                    backup.BackupType = BackupTypes._appconsistent;

                    #region Get VSS Metatdata...

                    LogManager.LogReport("Retrieving VSS Component information...", request.Context);

                    string hostName = string.Empty;
                    // The VSS writer is queried on the cluster owner when the VM reports one. A VM
                    // with no owner falls back to the local machine.
                    SmHyperVVM vmData = GetVMData(lstVms, obj.Id);
                    if (vmData != null && vmData.vminfoDetail != null
                        && !string.IsNullOrEmpty(vmData.vminfoDetail.szClusterOwner))
                    {
                        //We need to pass the Cluster owner if its populated
                        //so that VSS writer will be querired on cluster owner not on standalone VM host
                        hostName = vmData.vminfoDetail.szClusterOwner;
                    }

                    if (string.IsNullOrEmpty(hostName))
                    {
                        hostName = Environment.MachineName;
                    }

                    VssWriterComponentInfo vssComponent = new VssWriterComponentInfo();

                    // The writer is chosen by comparing host names case-insensitively. For
                    // example, a VM owned by node B while this code runs on node A gets the CSV
                    // writer and a component name qualified by B; a VM owned locally gets the
                    // Hyper-V writer and the plain component name.
                    if ((hostName.ToLower() == Environment.MachineName.ToLower()))
                    // Standalone VM - use HyperV writer
                    {
                        vssComponent.sWriterId = HyperVVssHelper.strHyperVWriterId;
                        vssComponent.sComponentPathName = HyperVVssHelper.GetVSSComponentName(obj.Id);
                    }
                    else
                    {
                        vssComponent.sWriterId = HyperVVssHelper.strCSVWriterId;
                        vssComponent.sComponentPathName = HyperVVssHelper.GetCSVVSSComponentName(obj.Id, hostName);
                    }
                    LogManager.LogReport(string.Format("VSS Component Path : {0}", vssComponent.sComponentPathName), request.Context);
                    LogManager.LogReport("Retrieval of VSS Component information completed successfully.", request.Context);

                    #endregion

                    #region Get Snap info path..

                    LogManager.LogReport("Retrieving snapinfo information ...", request.Context);

                    // Each VM resolves its own SnapInfo path. The metadata files and the
                    // registration below are written under that path.
                    SmSnapInfoPath snapInfo = snapinfoManager.GetSnapInfoforBackup(backupAppInstance, obj, backup);

                    LogManager.LogReport("Retrieval of snapinfo information completed successfully.", request.Context);

                    #endregion

                    // One entry ties together the VSS component, the SnapInfo path, the backup
                    // record and the requested object. This list drives the VSS call and all the
                    // metadata steps that follow.
                    SmBackupInfo backupInfo = new SmBackupInfo(vssComponent, snapInfo, backup, obj);
                    backupInfoList.Add(backupInfo);
                }//End of for loop foreach (SmObject obj in request.AppObjects)

                // A security-style failure on any VM abandons the whole backup, including VMs that
                // passed every check, after the accumulated text has been reported.
                if (blVolumeValidationFailed)
                {
                    bNonVssErrors = true;
                    LogManager.LogReport(strBackupErrMsg.ToString(), request.Context);
                    SmExceptionHandler.ProcessSmError("NTFS Volume security validation error occured, please check the report for more details.",
                       request.Context);
                    return response;
                }

                // When every VM was rejected there is nothing to hand to VSS, so the run ends
                // here.
                if (backupInfoList.Count == 0)
                {
                    bNonVssErrors = true;
                    SmExceptionHandler.ProcessSmError(
                      "Either the specified VM(s) are not present or they cannot be backed up online",
                      request.Context);
                    return response;
                }

                #region Check for License..

                // Licensing is checked only for the VMs that are about to be backed up, and only
                // after the per-VM checks have narrowed that set.
                SmLicenseManager licenseManager = new SmLicenseManager(currentProcessingVMs);
                if (!licenseManager.IsProductLicensed(false))
                {
                    
                    String sErrMsg = string.Format("SnapManager for Hyper-V is not licensed on the host or in the Storage System, backup is aborted");
                    LogManager.Log(sErrMsg);
                    LogManager.LogReport(sErrMsg, request.Context);
                    SmExceptionHandler.ProcessSmError(sErrMsg, request.Context);
                }

                #endregion

                #region Execute the SnapInfo VSS Backup..

                LogManager.LogReport("Retrieving VSS backup component information ...", request.Context);

                // The VSS component list is derived from the per-VM entries, so its order and
                // content follow backupInfoList.
                List<VssWriterComponentInfo> vssBackupComponents = SmBackupInfo.GetVssBackupComponentInfo(backupInfoList);

                LogManager.LogReport("Retrieval of VSS backup component information completed successfully.", request.Context);

                // The first VM's SnapInfo path is used only for this report line.
                string snapInfoOnHostPath = backupInfoList[0].snapInfoPath.SnapInfo;
                LogManager.LogReport(string.Format("SnapInfo Path: {0}", snapInfoOnHostPath), request.Context);

                LogManager.LogReport("Executing VSS backup for all VMs in the dataset belonging to this host...", request.Context);

                VssBackupInfo vssbkupinfo = null;
                VssMetadata vssMetadata = null;
                VssBackupShareMap vssBackupShareMap = null;
                string strOfflineBackupFailedResources;

                // Offline-backup and progress events are subscribed just for the VSS call and its
                // retries, and unsubscribed right after them.
                SubscribeToVSSReqOfflineBackupEvent(vssRequestor);
                SubscribeToVSSReqProgressEvent(vssRequestor);

                LogManager.NotifyEvent(request.Id.Id, "Executing backup");
                //Pass the  VSS option  as  VSS_BKUP_PERSISTENT for standalone CSV disk and VSS_BKUP_PERSISTENT| VSS_BKUP_TRANSPORTABLE for cluster CSV disks.
                //VSS_BKUP_PERSISTENT - When this value is used, information is stored in the header of the shadow copy volume that makes the shadow copy persist after a restart of the Storage service.
                // VSS_BKUP_TRANSPORTABLE - When this value is specified, the shadow copy is configured so that it is not detected by the operating system when its disks are imported on the same server or virtual machine.
                ResourceStorageType vmStorageType = vmInfo[0].StorageType;
                // For example, storageType NAS passes VSS_BKUP_PERSISTENT alone, while any other
                // storage type passes VSS_BKUP_PERSISTENT OR-ed with VSS_BKUP_TRANSPORTABLE.
                uint backupOptions = (storageType == ResourceStorageType.NAS ? VSSOptions.VSS_BKUP_PERSISTENT : (VSSOptions.VSS_BKUP_PERSISTENT | VSSOptions.VSS_BKUP_TRANSPORTABLE));
                // A single call backs up every component, and it returns the backup info, the
                // requester and writer metadata, the share map and the text of resources whose
                // offline backup failed.
                SMResult result = vssRequestor.BackupComponents(vssBackupComponents, null, backupOptions,
                    out vssbkupinfo, out vssMetadata, out vssBackupShareMap, out strOfflineBackupFailedResources);
                if ((result._errorCode == VssReqErrorCodes.RETRYABLE_ERROR))
                {
                    LogManager.NotifyEvent(request.Id.Id, "Backup failed with VSS Retryable error. Retrying the backup...", context, SmStatus.eWarning);
                    // The sleep is configured in seconds and converted to milliseconds. For
                    // example, VssRetrySleep 10 and VssRetryCount 3 wait 10000 ms before each
                    // retry, so at most four calls are made in total.
                    int retryCount = SnapMgrHelper.SMConfigData.VssRetryCount;
                    int sleepInMilliSeconds = SnapMgrHelper.SMConfigData.VssRetrySleep;
                    sleepInMilliSeconds = sleepInMilliSeconds* 1000;
                    LogManager.LogReport(string.Format("Retry count: {0}",retryCount),context);
                    LogManager.LogReport(string.Format("Retry interval: {0} milliseconds", sleepInMilliSeconds),context);


                    // The loop stops at the first result that is not retryable. If every retry is
                    // still retryable, the last result is the one the following code examines.
                    for (int i = 0; i < retryCount; i++)
                    {
                        LogManager.LogReport(string.Format("Backup will be retried in {0} milliseconds.Please wait..", sleepInMilliSeconds),
                        request.Context);
                        System.Threading.Thread.Sleep(sleepInMilliSeconds);
                        LogManager.LogReport("Retrying execution of VSS backup...", request.Context);
                        result = vssRequestor.BackupComponents(vssBackupComponents, null, backupOptions,
                                 out vssbkupinfo, out vssMetadata, out vssBackupShareMap, out strOfflineBackupFailedResources);
                        if (!(result._errorCode == VssReqErrorCodes.RETRYABLE_ERROR))
                        {
                            LogManager.Log("Backup completed with out retryable error");
                            break;
                        }
                        LogManager.LogReport("Backup failed with VSS Retryable error.", context);
                    }
                }

                UnsubscribeFromVSSReqOfflineBackupEvent(vssRequestor);
                UnsubscribeFromVSSReqProgressEvent(vssRequestor);

                #region Update the VM backup status based on the status received from VSS Requestor

                /* VSS might report  CSV Writer because VSS backup component files which tell VSS about the VMs to backup from this host.
                *  this should be replaced by Hyper-V writer as  vmInfo exposes only writerid, component name and VM Name which matches the Hyper-V Writer instance id.
                *  VSS backup component file uses from VIRTUAL_MACHINE.SNAPSHOT_FILE_LIST to populate the component table of VSS metadata
                * Section HRESULTS:
                * The following table lists the possible values of a BackupCompleteComponent that are returned by ExposeSnapshot.
                *	 FAILED. The backup for this component of the virtual machine failed.
                *	 ACCEPTED. The backup request for this component of the virtual machine was accepted.
                *	 SUCCEEDED. The backup for this component of the virtual machine succeeded. This indicates that the volume is online and the backup snapshot was created.
                *   http://msdn.microsoft.com/en-in/library/dd490796(v=vs.85).aspx .
                *
                */
                if (vssbkupinfo != null && vssbkupinfo.BackedUpComponentsList != null)
                {
                    // Each reported component is normalized before its status is recorded.
                    // Components whose name the helper cannot map, which yield an empty string,
                    // are skipped.
                    foreach (VssComponentInfo component in vssbkupinfo.BackedUpComponentsList)
                    {
                        string sComponentName = HyperVVssHelper.GetVSSComponentName2(component.sName);
                        if (string.IsNullOrEmpty(sComponentName))
                        {
                            /* It should be the DM_*.STRUCTURE VSS component which is not needed for backup */
                            continue;
                        }

                        /* It is Hyper-V 2012 VSS component which needs to be updated without srouce (CSV) component GUID.*/
                        component.sName = sComponentName;

                        // Results reported by the CSV writer are relabelled with the Hyper-V
                        // writer ID and a Hyper-V component path, so that they match the IDs in
                        // vmInfo and in the request.
                        if (string.Compare(component.sWriterClassId, HyperVVssHelper.strCSVWriterId, true) == 0)
                        {
                            component.sWriterClassId = HyperVVssHelper.strHyperVWriterId;                           
                             // Update the full path too.
                            // Source full path is:               /CSV/DR_1110fb6c-b4fc-47f5-aece-6e01df9e67db_{64ec5160-1399-4292-a63d-01fab7414b0e}_CSVSHARE$/
                            // expected full path is:            /Hyper-V/RESOURCE_1110fb6c-b4fc-47f5-aece-6e01df9e67db_{64ec5160-1399-4292-a63d-01fab7414b0e}_CSVSHARE$/
                            component.sFullPath = HyperVVssHelper.GetVSSComponentName(sComponentName);
                        }
                        // A component's outcome is stored under its normalized name, as failed or
                        // ok according to its bBackupFailed flag.
                        vmBackupStatus.Add(sComponentName, component.bBackupFailed ? VMResults._failed : VMResults._ok);

                        // The helper returns an empty string when there is nothing to add;
                        // otherwise the VM configuration directory it returns is appended to the
                        // component's file list.
                        string sConfigDir = CheckFilesListForVMConfigDirectory(component.FilesList, component.sName);

                        if (!sConfigDir.Equals(""))
                        {
                            component.FilesList.Add(sConfigDir);
                        }
                    }
                }

                #endregion

                // On failure the offline-failed resources are appended to the message. A partial
                // error is only logged here and is reported after policies run, while every other
                // failure code goes straight to the error handler.
                if (result.Failed())
                {
                    result._message += "\n";
                    result._message += strOfflineBackupFailedResources;
                    LogManager.Log(eLogLevel.Info, "Vss Requestor - Backup Components failed with error {0}", result._errorCode);
                    LogManager.LogReport(result._message, request.Context);

                    if (result._errorCode != VssReqErrorCodes.PARTIAL_ERROR)
                    {
                        SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                            "Error: Vss Requestor - Backup Components failed.", result, request.Context);
                    }
                }
                else
                {
                    LogManager.LogReport("Execution of VSS backup completed successfully.", request.Context);
                }

                #endregion

                #region Segregate successful VMs and failed VMs for atomic policy execution

                // The segregation condition groups as (failed and partial) or bNonVssErrors. For
                // example, a fully successful VSS call with one VM rejected earlier still filters
                // that VM out. When the condition is false, this list stays empty.
                List<SmObject> successfulVMs = new List<SmObject>();
                //For non-vss failed VMs, we want to accumulate them to send notification alone
                if ((result.Failed())
                     && (result._errorCode == VssReqErrorCodes.PARTIAL_ERROR)
                     || bNonVssErrors)
                {
                    List<SmHyperVVM> lstSuccessfulsmVM = new List<SmHyperVVM>();
                    // lstVms is narrowed to the VMs not marked failed, so snapshot renaming and
                    // the VM info saved in metadata cover only those VMs.
                    for (int i = 0; i < lstVms.Count; i++)
                    {
                        if (vmBackupStatus[((SmObject)lstVms[i]).Id].Equals(VMResults._failed))
                        {
                            LogManager.Log(eLogLevel.Info, "Removing VM {0} from the list as backup has failed for this VM.",
                                ((SmObject)lstVms[i]).Id.ToString());
                        }
                        else
                        {
                            lstSuccessfulsmVM.Add(lstVms[i]);
                        }
                    }
                    //Update lstVMs with successful VMs only..
                    lstVms = lstSuccessfulsmVM;

                    // Only objects whose status is exactly ok are passed on to policy processing.
                    for (int i = 0; i < request.AppObjects.Count; i++)
                    {
                        if (vmBackupStatus[request.AppObjects[i].Id].Equals(VMResults._ok))
                        {
                            LogManager.Log(eLogLevel.Info, "Adding VM {0} to the list of VMs for policy processing.",
                                 request.AppObjects[i].Id);
                            successfulVMs.Add(request.AppObjects[i]);
                        }
                    }
                }

                #endregion

                #region Rename backup snapshot after backup..

                LogManager.LogReport("Renaming snapshots after backup operation", request.Context);

                List<SnapshotLocator> vssFailedLocObj = new List<SnapshotLocator>();
                // The returned locators are used twice: for snapshot discovery just below, and as
                // the request's snapshot locators during policy processing.
                vssFailedLocObj = HvBackupHelper.RenameSnaps(lstVms, vssbkupinfo, request, vssBackupShareMap);

                LogManager.LogReport("Renaming snapshots after backup operation completed ", request.Context);

                #endregion

                #region Discover snapshots after renaming snapshot..

                LogManager.LogReport("Start - Discovering snapshots after renaming snapshot operation", request.Context);

                List<SDStorageSnapshot> lstSnaps = new List<SDStorageSnapshot>();
                // The discovered snapshots later feed the SnapVault snapshot data that is saved
                // into every registered backup.
                lstSnaps = HvBackupHelper.DiscoverSnapshots(vssFailedLocObj);

                LogManager.LogReport("Completed - Discovering snapshots after renaming snapshot", request.Context);

                #endregion

                LogManager.LogReport("Initializing snapinfo metadata for the backup..", request.Context);

                //This file contains the metadata that VSS wrote with full details about backups like
                //LUN names and snapshot names.
                string metadataFile = HyperVVssHelper.GetVssMetadataFile(sTimeStamp);
                // Both file names derive from the run timestamp, and the writer file also carries
                // the Hyper-V writer ID. Every VM's SnapInfo directory therefore receives files
                // with the same names.
                string writerMetadataFile = HyperVVssHelper.GetVssWriterMetadataFile(sTimeStamp, HyperVVssHelper.strHyperVWriterId);

                ConfigMgmtServiceClient client = null;
                // On a cluster the SnapInfo disk owner is resolved into the strSnapInfoOwner
                // field, and file writes go through a configuration-service client on that node.
                // Standalone hosts write through the local configuration manager.
                if (bCluster)
                {
                    LogManager.LogReport("Determining Snapinfo disk owner..", request.Context);
                    snapinfoManager.GetSnapInfoDiskOwner(request.AppInstance, out strSnapInfoOwner);
                    LogManager.LogReport("Determining Snapinfo disk owner completed successfully.", request.Context);
                    LogManager.LogReport(string.Format("SnapInfo Disk owner: {0}", strSnapInfoOwner), request.Context);
                    SnapManagerServer server = new SnapManagerServer(strSnapInfoOwner, PortHelper.GetPortHelper().GetPort(strSnapInfoOwner));
                    client = ConfigMgmtServiceClientFactory.CreateInstance(server);                    
                }
                else
                {
                    string sSnapInfoCrossVolumeMountPoint = "";
                    snapinfoManager.GetSnapInfoDiskOwner(request.AppInstance, out sSnapInfoCrossVolumeMountPoint);
                }
                // Each VM that has not failed gets two independent writes: the requester metadata
                // and the writer metadata. A failure in either marks the VM failed, but the second
                // write is still attempted.
                for (int i = 0; i < backupInfoList.Count; i++)
                {
                    // If Backup has failed for this VM, then we should not save backup info in snapinfo directory
                    // the backup on the disk might not be successful.
                    if (vmBackupStatus[backupInfoList[i].smObject.Id].Equals(VMResults._failed))
                    {
                        LogManager.LogReport(string.Format("Backup failed for VM {0}.", backupInfoList[i].smObject.Id), request.Context);
                        LogManager.Log(eLogLevel.Info, "Skipping saving VSS metadata for VM {0} as backup failed for this VM.",
                            backupInfoList[i].smObject.Id);
                        continue;
                    }

                    try
                    {
                        LogManager.LogReport(string.Format("Saving VSS metadata for VM {0}.", backupInfoList[i].smObject.Id), request.Context);
                        SmSetFileTextRequest setfileRequest = setfileRequest = new SmSetFileTextRequest();
                        setfileRequest.Data[SmBackupMetadata.has_compressed_data, Types._bool] = VssMetadataCompressed;
                        // The file is placed in this VM's own SnapInfo directory, under the shared
                        // timestamp-based name.
                        setfileRequest.File = Path.Combine(backupInfoList[i].snapInfoPath.SnapInfo, metadataFile);
                        if (bCluster)
                        {
                            //Log the VSSRequester metadata before update for Hyper-V VMs
                            LogManager.Log(eLogLevel.Warning, "Original VSSRequesterMatadata Start");
                            LogManager.Log(vssMetadata.sReqMetadata);
                            LogManager.Log(eLogLevel.Warning, "Original VSSRequesterMatadata End");
                            // On a cluster the requester metadata is passed through
                            // UpdateCSVComponentName before it is written. The text before and
                            // after that update is logged for comparison.
                            setfileRequest.Text = HyperVVssHelper.UpdateCSVComponentName(vssMetadata.sReqMetadata);
                            //Log the VSSRequester metadata after update for Hyper-V VMs
                            LogManager.Log(eLogLevel.Warning, "Updated VSSRequesterMatadata Start");
                            LogManager.Log(setfileRequest.Text);
                            LogManager.Log(eLogLevel.Warning, "Updated VSSRequesterMatadata End");
                            client.channel.SetFileText(setfileRequest);
                        }
                        else
                        {
                            // Standalone hosts store the requester metadata exactly as VSS
                            // returned it.
                            setfileRequest.Text = vssMetadata.sReqMetadata;
                            SmConfigurationManager.GetConfigurationManager().SetFileText(setfileRequest);
                        }
                    }
                    catch (Exception ex)
                    {
                        string sErrorMsg = string.Format(
                            "An error occured while serializing VSS metadata to SnapInfo directory [{0}].\n Continuing with rest of the backups..",
                            backupInfoList[i].snapInfoPath.SnapInfo);
                        // A failure for one VM is reported and that VM marked failed, and then the
                        // loop continues with the next VM.
                        LogManager.LogReport(sErrorMsg, ex, request.Context);
                        bNonVssErrors = true;
                        vmBackupStatus[backupInfoList[i].smObject.Id] = VMResults._failed;
                    }
                    catch
                    {
                        string sErrorMsg = string.Format(
                            "An unknown error occured while serializing VSS metadata to SnapInfo directory.\n Continuing with rest of the backups..",
                            backupInfoList[i].snapInfoPath.SnapInfo);
                        LogManager.LogReport(sErrorMsg, request.Context);
                        bNonVssErrors = true;
                        vmBackupStatus[backupInfoList[i].smObject.Id] = VMResults._failed;
                    }
                    finally
                    {
                    }

                    try
                    {
                        string sLunMetaFormat = string.Empty;

                        // The VSS writer metadata will contain the information about all components , 
                        // we need to update this information with the metadata related to VM and save
                        // in a format that can be used by DR
                        // This information will be used by DR to create WriterOptions.xml which in turn 
                        // will be used by VSSRequestor for restore.

                        SmSetFileTextRequest setWritermetafileRequest = new SmSetFileTextRequest();
                        setWritermetafileRequest.Data[SmBackupMetadata.has_compressed_data, Types._bool] = VssMetadataCompressed;
                        setWritermetafileRequest.File = Path.Combine(backupInfoList[i].snapInfoPath.SnapInfo, writerMetadataFile);
                        if (bCluster)
                        {
                           String sArchiveWriterMetaString = string.Empty;
                           string sWiterMetaString = string.Empty;
                           // The Hyper-V and CSV writer entries are picked by case-insensitive ID
                           // match. A writer absent from the list leaves its string empty, and a
                           // repeated ID keeps the last match.
                           foreach (VssWriterMetadata writerMeta in vssMetadata.writerMetadataList)
                           {
                                if(string.Compare(writerMeta.sWriterId, HyperVVssHelper.strHyperVWriterId, true) == 0)
                                {
                                    sArchiveWriterMetaString = writerMeta.sWriterMetadata;
                                }
                                else if (string.Compare(writerMeta.sWriterId, HyperVVssHelper.strCSVWriterId, true) == 0)
                                {
                                    sWiterMetaString = writerMeta.sWriterMetadata;
                                }
                           }

                            //Log the original HyperVWriter metadata for Hyper-V VMs
                           LogManager.Log(eLogLevel.Warning, "HyperVWriterMatadata Start");
                           LogManager.Log(sArchiveWriterMetaString);
                           LogManager.Log(eLogLevel.Warning, "HyperVWriterMatadata End");
                           //Log the original CSV metadata for Hyper-V VMs
                           LogManager.Log(eLogLevel.Warning, "CSVWriterMatadata Start");
                           LogManager.Log(sWiterMetaString);
                           LogManager.Log(eLogLevel.Warning, "CSVVWriterMatadata End");
 
                            // On a cluster the two writer documents are merged by
                            // MergeCSVHyperVMetadata into the single text that is stored; the
                            // originals and the merged result are logged.
                            setWritermetafileRequest.Text = HyperVVssHelper.MergeCSVHyperVMetadata(sWiterMetaString, sArchiveWriterMetaString);
                            //Log the Modified HyperVWriter metadata for Hyper-V VMs
                            LogManager.Log(eLogLevel.Warning, "Merged HyperVWriterMatadata Start");
                            LogManager.Log(setWritermetafileRequest.Text);
                            LogManager.Log(eLogLevel.Warning, "Merged HyperVWriterMatadata End");
                            client.channel.SetFileText(setWritermetafileRequest);
                        }
                        else
                        {
                            // Standalone hosts store the first writer metadata entry in the list
                            // unchanged.
                            setWritermetafileRequest.Text = vssMetadata.writerMetadataList[0].sWriterMetadata;
                            SmConfigurationManager.GetConfigurationManager().SetFileText(setWritermetafileRequest);
                        }

                    }
                    catch (Exception ex)
                    {
                        string sErrorMsg = string.Format(
                            "An error occured while serializing VSS writer metadata to SnapInfo directory [{0}].\n Continuing with rest of the backups..",
                            backupInfoList[i].snapInfoPath.SnapInfo);
                        LogManager.LogReport(sErrorMsg, ex, request.Context);
                        bNonVssErrors = true;
                        vmBackupStatus[backupInfoList[i].smObject.Id] = VMResults._failed;
                    }
                    catch
                    {
                        string sErrorMsg = string.Format(
                            "An unknown error occured while serializing VSS writer metadata to SnapInfo directory.\n Continuing with rest of the backups..",
                            backupInfoList[i].snapInfoPath.SnapInfo);
                        LogManager.LogReport(sErrorMsg, request.Context);
                        bNonVssErrors = true;
                        vmBackupStatus[backupInfoList[i].smObject.Id] = VMResults._failed;
                    }
                    finally
                    {
                    }
                }


                LogManager.LogReport("Initialization of snapinfo metadata for the backup completed successfully.", request.Context);



                #region Update metadata..

                LogManager.LogReport("Retrieving VSS backup metadata...", request.Context);

                // The VSS backup info is serialized once and reused for every VM's metadata.
                string vssBackupInfoString = SmSerializer.Serialize<VssBackupInfo>(vssbkupinfo);

                LogManager.LogReport("Retrieval of VSS backup metadata completed successfully.", request.Context);

                BackupRepositoryClient client1 = null;
                // The repository field points either at a remote repository channel on the
                // SnapInfo owner or at a local SnapInfo repository. On a cluster, client1 is also
                // used below for registration.
                if (bCluster)
                {
                    LogManager.LogReport("Determining Snapinfo disk owner..", request.Context);
                    snapinfoManager.GetSnapInfoDiskOwner(request.AppInstance, out strSnapInfoOwner);
                    LogManager.LogReport("Determining Snapinfo disk owner completed successfully.", request.Context);
                    LogManager.LogReport(string.Format("SnapInfo Disk owner: {0}", strSnapInfoOwner), request.Context);
                    SnapManagerServer server = new SnapManagerServer(strSnapInfoOwner, PortHelper.GetPortHelper().GetPort(strSnapInfoOwner));
                    client1 = BackupRepositoryClientFactory.CreateInstance(server);
                    repository = client1.channel;
                }
                else
                {
                    repository = new SmSnapInfoBackupRepository();
                }

                //strVssSnapName
                string strVssSnapName = BackupHelper.GetSnapshot(vssbkupinfo);
                //strAutoSnapName
                string strAutoSnapName = BackupHelper.GetAutoSnap(BackupHelper.GetPgSnapName(request));


                string strVssLunComponentGroupName = BackupHelper.GetBackupComponentGroup(request.AppObjects);

                // The VM info string is built from the possibly narrowed lstVms and stored,
                // unchanged, in every registered backup.
                hvVMInfo = new HvVMInfo(lstVms);
                string strVMInfo = HvBackupHelper.GetVMInfo(hvVMInfo);

                SmRetentionType retentionType = BackupHelper.GetRetentionType(request);
                // The retention type's name is stored under the backup identification tag of each
                // backup's metadata.
                string tagetmodeIntentString = retentionType.ToString();
                LogManager.Log("In Snapinfo, VSS snapname " + strVssSnapName + " Snapshot " + strAutoSnapName);

                LogManager.LogReport("Instantiating snapinfo metadata for the backup..", request.Context);

                List<SmBackupRegistrationInfo> bkInfo = new List<SmBackupRegistrationInfo>();
                // A registration entry is built only for VMs that are still not failed, so
                // failures from the metadata-file loop above also exclude a VM here.
                foreach (SmBackupInfo backupInfo in backupInfoList)
                {
                    // If Backup has failed for this VM, then we should not save backup info in snapinfo directory
                    // the backup on the disk might not be successful.
                    if (vmBackupStatus[backupInfo.smObject.Id].Equals(VMResults._failed))
                    {
                        LogManager.Log(eLogLevel.Info, "Skipping saving SnapInfo metadata and backup regsitration for VM {0} as backup failed for this VM.",
                            backupInfo.smObject.Id);
                        continue;
                    }

                    try
                    {
                        LogManager.LogReport(string.Format("Saving SnapInfo metadata and registering backup for VM {0}...",
                            backupInfo.smObject.Id),
                            request.Context);

                        /* Update the metadata after successful backup */
                        SmMetadata metadata = new SmMetadata();
                        backupInfo.backup.Metadata = metadata;

                        // A fresh metadata object is attached before the basic fields are
                        // initialized, and SetVssMetadata then adds the VSS details to it.
                        backupInfo.backup.InitializeBasicMetadata();

                        SetVssMetadata(backupInfo.backup, vssBackupInfoString, vssbkupinfo, request.Data);
                        // The VM's enumeration detail is looked up again by ID in vmInfo and
                        // serialized into this backup's metadata.
                        string hyperVVmInfoString = SmSerializer.Serialize<HyperVVMInfoDetail>(vmInfo[GetVMIndex(vmInfo, backupInfo.smObject.Id)]);
                        backupInfo.backup.Metadata[SmhvBackupMetadata.HyperVVMInfo, Types._str] = hyperVVmInfoString;
                        backupInfo.backup.Metadata[SmBackupMetadata.has_compressed_data, Types._bool] = VssMetadataCompressed;

                        backupInfo.backup.Metadata[SmhvBackupMetadata.HyperVVMListInfo, Types._str] = strVMInfo;
                        backupInfo.backup.Metadata[SmBackupMetadata.snapname, Types._str] = strAutoSnapName;
                        backupInfo.backup.Metadata[SmBackupMetadata.vss_snapname, Types._str] = strVssSnapName;
                        backupInfo.backup.Metadata[SmBackupOptionsTags._backupIdentificationTag, Types._str] = tagetmodeIntentString;


                        List<string> lstSnapVault = new List<string>();

                        // Each discovered snapshot becomes one metadata string carrying the
                        // request's SnapVault setting and label. The strings are joined with
                        // commas, and the same value is saved for every VM.
                        if (lstSnaps != null)
                        {
                            foreach (SDStorageSnapshot sdsnap in lstSnaps)
                            {
                                string strSnapshotMetaData = GetSnapshotMetaData(
                                                                                 sdsnap,
                                                                                 IsSnapVaultEnabled(request),
                                                                                 GetSnapVaultLabel(request));
                                lstSnapVault.Add(strSnapshotMetaData);
                            }
                            backupInfo.backup.Metadata[SmBackupMetadata.snapvault_snapshot_data, Types._str] = String.Join(",", lstSnapVault.ToArray());
                        }

                        SmBackupRegistrationInfo regInfo = new SmBackupRegistrationInfo();
                        regInfo.Backup = backupInfo.backup;
                        regInfo.SnapInfoForBackup = backupInfo.snapInfoPath.SnapInfo;
                        bkInfo.Add(regInfo);
                    }
                    catch (Exception ex)
                    {
                        // ignore this exception
                        // this particular backup will not appear in the backup list
                        string sErrorMsg = string.Format(
                        "An error occured while serializing backup metadata to SnapInfo directory[{0}].\n Continuing with rest of the backups..",
                        backupInfo.snapInfoPath.SnapInfo);
                        // If one VM's metadata build fails, that VM is left out of registration
                        // and marked failed.
                        LogManager.LogReport(sErrorMsg, ex, request.Context);
                        bNonVssErrors = true;
                        vmBackupStatus[backupInfo.smObject.Id] = VMResults._failed;

                    }
                    finally
                    {
                    }
                }
                // Registration runs only when at least one VM produced an entry. On a cluster it
                // goes through the remote repository, otherwise through the SnapInfo manager, and
                // each VM either returns as failed is marked failed.
                if (bkInfo.Count > 0)
                {
                    try
                    {
                        List<SmObject> failedVMs = new List<SmObject>();
                        LogManager.LogReport("Registering backups...", request.Context);
                        if (bCluster)
                        {
                            SmRegisterBackupsRequest registerRequest = new SmRegisterBackupsRequest();
                            registerRequest.BackupInfos = bkInfo;
                            SmRegisterBackupsResponse registerResponse = client1.channel.RegisterBackups(registerRequest);                          
                            if (registerResponse != null)
                            {
                                failedVMs = registerResponse.FailedVMs;
                            }
                        }
                        else
                        {
                            failedVMs = snapinfoManager.RegisterBackups(bkInfo);
                        }
                       
                    
                        // A null failed list counts as zero, so no VM is marked failed from it.
                        int totalFailedVMs = failedVMs == null ? 0 : failedVMs.Count();

                        if (totalFailedVMs > 0)
                        {
                            failedVMs.ForEach(delegate(SmObject x)
                            {
                                bNonVssErrors = true;
                                //If some error occured while saving snapinfo,
                                //we need to disable backup for this VM in report
                                vmBackupStatus[x.Id] = VMResults._failed;
                            });
                        }

                    }
                    catch (Exception ex)
                    {
                        // these backups will not appear in the backup list, so every VM that was
                        // to be registered is marked failed
                        string sErrorMsg = string.Format("An error occured during backup registration.");
                        LogManager.LogReport(sErrorMsg, ex, request.Context);
                        bNonVssErrors = true;
                        // Registration failed as a whole, so every VM that was submitted is marked
                        // failed, not just some of them.
                        bkInfo.ForEach(x => vmBackupStatus[x.Backup.AppObject.Id] = VMResults._failed);
                    }
                    finally
                    {
                    }
                }

                LogManager.LogReport("Instantiation of snapinfo metadata for the backup completed.", request.Context);

                #endregion

                #region SnapInfo backup

                // The SnapInfo snapshot is taken only on standalone hosts. Its failure is kept in
                // response.SnapInfoResult and reported only after policies and the backup summary.
                bool blSnapinfoFailed = false;
                String sSnapInfoSnapName = string.Empty;

                /*Create a new request for SI metadata lun backup*/
                if (!bCluster)
                {
                    try
                    {
                        //create snapinfo backup request from the original request if non cluster otherwise skip as cluster doesn't back-up snapinfo.
                        SmCreateSnapInfoBackupRequest createSnapInfoBackupRequest = new SmCreateSnapInfoBackupRequest();
                        createSnapInfoBackupRequest.Context = request.Context;
                        createSnapInfoBackupRequest.AppInstance = request.AppInstance;
                        createSnapInfoBackupRequest.Data = request.Data;

                        SmCreateSnapInfoBackupRequest siRequest = createSnapInfoBackupRequest;

                        /* After having discovered SI path and snapinfo connectivity, 
                       * start an SnapInfo backup now. */
                        SmCreateSnapInfoBackupResponse response1 = snapinfoManager.CreateSnapInfoBackup(siRequest);

                        // A missing response or an empty snapshot name is treated as a failed
                        // SnapInfo backup.
                        if (response1 == null || string.IsNullOrEmpty(response1.SnapInfoSnapshotName))
                        {
                            // It means theres some error occured while backing up 
                            // the snapinfo directory.. The following logs will display the error
                            // information..
                            SmExceptionHandler.ProcessSmError(
                                "Failed to create SnapInfo backup.",
                                request.Context);
                        }

                        sSnapInfoSnapName = response1.SnapInfoSnapshotName;
                        /*Save snapinfo snapshot locator objects in the siRequest*/
                        if (response1.SnapshotLocatorObjects.Count > 0)
                        {
                            // The locators of the SnapInfo snapshot are kept on the request, which
                            // is stored in the sibackuprequest field.
                            siRequest.SnapshotLocatorObjects.AddRange(response1.SnapshotLocatorObjects);
                        }
                        sibackuprequest = siRequest;
                    }
                    catch (Exception ex)
                    {
                        // Assign the snapinfo error status to response.SnapInfoResult
                        blSnapinfoFailed = true;
                        response.SnapInfoResult = new SMResult(ex);
                    }
                }
                #endregion

                #region Processing of policies ..

                // The flag stays "true" while policies run, and the finally block resets it to
                // "false" on every exit.
                request.Context[SmKeys._redirected_to_snapinfo_owner, Types._str] = "true";

                // Move to policies operations
                // Take all the successful VM objects in the request to policy operations only
                // this will ensure that policies will not effect VMs that hass failed because of non vss errors..
                List<SmObject> Temp_AppObjects = request.AppObjects;
                if (successfulVMs.Count > 0)
                {
                    request.AppObjects = successfulVMs;
                }
                LogManager.NotifyEvent(request.Id.Id, "Processing dataset policy...");
                // These three context values expose the SnapInfo name, the SnapInfo snapshot and
                // the VM snapshot to policy processing as the $SnapInfoName, $SnapInfoSnapshot and
                // $VMSnapshot variables.
                request.Context[SmKeys._SnapInfoName_var_value, Types._str] = sTimeStamp;
                request.Context[SmKeys._SnapInfoSnapshot_var_value, Types._str] = sSnapInfoSnapName;
                request.Context[SmKeys._VMSnapshot_var_value, Types._str] = strAutoSnapName;
                LogManager.LogReport("SnapManager for Hyper-V environment variables: ", request.Context);
                LogManager.LogReport(string.Format("$VMSnapshot = {0}", request.Context[SmKeys._VMSnapshot_var_value, Types._str]), request.Context);
                LogManager.LogReport(string.Format("$SnapInfoName = {0}", request.Context[SmKeys._SnapInfoName_var_value, Types._str]), request.Context);
                LogManager.LogReport(string.Format("$SnapInfoSnapshot = {0}", request.Context[SmKeys._SnapInfoSnapshot_var_value, Types._str]), request.Context);
                // Policies receive the locators returned by snapshot renaming.
                request.SnapshotLocatorObjects = vssFailedLocObj;

                status = ProcessPolicies(request);

                request.AppObjects = Temp_AppObjects;

                // For all VMs in a request, we need to add the status so that backup report will be generated..
                foreach (DictionaryEntry vmStatus in vmBackupStatus)
                {
                    SmVMReportStatus reportStatus = new SmVMReportStatus();
                    reportStatus.VMId = (string)vmStatus.Key;

                    foreach (SmObject currentObj in request.AppObjects)
                    {
                        if (currentObj.Id.ToLower().Equals(reportStatus.VMId.ToLower()))
                        {
                            reportStatus.VMName = currentObj.Name;
                            break;
                        }
                    }
                    reportStatus.ReportStatus = (string)vmStatus.Value;
                    response.VMReportStatus.VMReportStatus.Add(reportStatus);
                }

                LogManager.Log("reporting backup summary..");
                ReportBackupSummary(response.VMReportStatus);
                LogManager.Log("reporting backup summary completed successfully.");

                // After the summary is reported, remaining problems go to the error handler in
                // this order: a partial VSS error, then failures from outside VSS, then the
                // SnapInfo backup failure.
                if (result._errorCode == VssReqErrorCodes.PARTIAL_ERROR)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                     "Error: Vss Requestor - Backup Components failed with partial writer error.", result, request.Context);
                }

                if (bNonVssErrors == true)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                        "Error: Failed to backup one or more VMs.", request.Context);
                }

                if (blSnapinfoFailed == true)
                {
                    SmExceptionHandler.ProcessSmError("Failed to create SnapInfo backup.",
                                request.Context);
                }
                #endregion

                #region Notify BackupResult

                // The notification runs last, so it sees the fully populated response.
                NotifyOperationStatus(backupOperationsPreProcessor, request, response);

                #endregion

                return response;

                #endregion

            }
            catch (Exception ex)
            {
                // When the failure came before any report entry existed, every requested object is
                // reported as failed, so the response still lists each VM.
                if (response.VMReportStatus.VMReportStatus.Count == 0)
                {
                    // In case of fatal errors in request validations.

                    foreach (SmObject vm in request.AppObjects)
                    {
                        SmVMReportStatus reportStatus = new SmVMReportStatus();
                        reportStatus.VMId = vm.Id;
                        reportStatus.VMName = vm.Name;
                        reportStatus.ReportStatus = VMResults._failed;
                        response.VMReportStatus.VMReportStatus.Add(reportStatus);
                    }
                }

                NotifyOperationStatus(ex, backupOperationsPreProcessor, request, response);
                // In case of fatal errors, we need to add an error entry.
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    "An error occured while creating the hyper-V backup.", ex, request.Context, response);

                return response;
            }
            catch
            {
                if (response.VMReportStatus.VMReportStatus.Count == 0)
                {
                    // In case of fatal errors in request validations.

                    foreach (SmObject vm in request.AppObjects)
                    {
                        SmVMReportStatus reportStatus = new SmVMReportStatus();
                        reportStatus.VMId = vm.Id;
                        reportStatus.VMName = vm.Name;
                        reportStatus.ReportStatus = VMResults._failed;
                        response.VMReportStatus.VMReportStatus.Add(reportStatus);
                    }
                }


                // A non-CLS exception carries no Exception object, so a generic one is created for
                // the notification.
                Exception ex = new System.Exception("An Unknown error has occured during the backup operation");
                NotifyOperationStatus(ex, backupOperationsPreProcessor, request, response);
                // In case of fatal errors, we need to add an error entry.
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    "An Unknown error occured while creating the hyper-V backup.", request.Context, response);

                return response;
            }
            finally
            {
                // Runs on every exit, including the early returns and both catch blocks: resources
                // taken offline for this backup are brought back online and the redirection flag
                // is cleared.
                OnlineOfflinedResources(lstVMResourcesTakenOfflineForBackup);
                request.Context[SmKeys._redirected_to_snapinfo_owner, Types._str] = "false";
                LogUtility.WriteLog("Exit HyperVBackupRestoreEngine::CreateBackup");
            }
        }                       

        #endregion
    }
}
