/*
 * Takes a crash-consistent backup of Hyper-V virtual machines. It validates the request, registers
 * it as a running job, enumerates the VMs, and groups them by owner. It then maps each VM's files
 * to volumes, snapshots those volumes once each, and writes per-VM metadata. Backups are
 * registered either locally or, on a cluster, through a repository channel on the SnapInfo disk
 * owner. It then snapshots the SnapInfo, runs dataset policies with only the successful VMs, and
 * reports a status per VM. Failures are tracked across all steps in the vmBackupStatus map, keyed
 * by lower-cased VM id, and any exception ends in the outer catch, which marks the job failed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management;

using SDServiceProxy;
using SnapMgrHelper;

namespace GaldaLor.SnapManager
{
    public partial class HyperVBackupRestoreEngine
    {      
        #region Environment specific methods

        /// <summary>
        /// Runs the backup as a fixed sequence in which each stage feeds the next: enumeration
        /// gives lstVms and vmInfo, PrepareForBackup gives backupInfo, metadata gives the volume
        /// list, snapshots give BackupSnaps and storage snapshot data, and the per-VM metadata
        /// gives the registration batch. A VM marked _failed at any stage is skipped by the later
        /// stages but still appears in the report.
        /// </summary>
        public SmBackupResponse CreateCrashConsistentBackup(SmBackupRequest request)
        {
            LogUtility.WriteLog("Enter HyperVBackupRestoreEngine::CreateCrashConsistentBackup");

            LogManager.LogReport("Processing crash consistent backup of Hyper-V VMs...", request.Context);

            // This must be set before AddBackupToRunningJobs, whose conflict check is skipped when
            // this flag is true, so a crash-consistent backup can start while an
            // application-consistent one is running.
            bCrashConsistentBackup = true;

            // Create a response object
            SmBackupResponse response = new SmBackupResponse();

            BackupNotificationHandler handler = null;
            bool bBackupResult = false;

            // Gives the lower-case string "true" ("True" lower-cased), which is stored as the
            // has_compressed_data metadata value for every VM registered below.
            string bCompressedData = true.ToString().ToLower();

            try
            {
                if ((request == null) || (request.AppInstance == null) ||
                    (request.AppObjects == null) || (request.AppObjects.Count <= 0))
                {
                    SmExceptionHandler.ProcessSmError("Invalid Input: The backup request is not valid.", request.Context);
                }

                // The context field is what ReportBackupSummary and OnlineOfflinedResources log
                // against, so it must be set before either runs.
                context = request.Context;         //expose any error start-up to the outside world

                // Both NotifyOperationStatus overloads take this handler and call EndExecute on
                // it, so it has to exist before anything below can fail.
                handler = new BackupNotificationHandler(request, response, true);

                // Adds the job under the request's job_id, and both NotifyOperationStatus
                // overloads later update the status under that same id.
                AddBackupToRunningJobs(request);

                //If SnapDrive for Windows is Configured properly 
                if (!SmConfigurationManager.ISSDWConfigured(Environment.MachineName))
                {
                    // The message reports the host name and the minimum supported version from
                    // SupportedSnapDriveVersion, and it goes to both the log and the report before
                    // the error is raised.
                    string errorMessage = string.Format("SnapManger for Hyper-V on host {0}, requires 'SnapDrive for Windows' version {1} or above, backup is aborted", 
                                        Environment.MachineName, SupportedSnapDriveVersion.SupportedSnapDriveVersionStr);

                    LogManager.Log(errorMessage);
                    LogManager.LogReport(errorMessage, request.Context);

                    SmExceptionHandler.ProcessSmError(errorMessage, request.Context);
                }

                // Initialize current step as Preparing for Backup
                LogManager.NotifyEvent(request.Id.Id, "Preparing for backup...");

                // This inner try turns any exception from enumeration or VM lookup into an error
                // with a specific message that still carries the original exception.
                try
                {
                    // Refresh the Virtual Machine enumeration
                    GetVMEnumerationData(request);

                    // The enumeration result is read from the vmInfo field, and a null there is
                    // treated as fatal because every later name and metadata lookup indexes into
                    // it.
                    if (null == vmInfo)
                    {
                        SmExceptionHandler.ProcessSmError("Fatal Error: The Hyper-V virtual machine enumeration failed.", request.Context);
                    }

                    // Get information about all VMs resources for the object passed...
                    lstVms = HvBackupHelper.GetVmData(vmInfo, request.AppInstance, request.AppObjects);
                }
                catch (System.Exception backupException)
                {
                    SmExceptionHandler.ProcessSmError("An error occured while determining the virtual machines to be backed up.",
                        backupException, request.Context);
                }

                //To process the prespolicies
                SmPolicyExecutionStatus prePolicyResult = ProcessPrePolicies(request);

                //To set appObject name for backup only, do not change appObject for other operations incl. dataset policy
                foreach (SmObject appOb in request.AppObjects)
                {
                    LogManager.Log("Getting VM name for " + appOb.Id);
                    // A VM's name replaces the object's name only when the lookup returns a
                    // non-empty value; otherwise the object keeps its existing name.
                    string hypervVMName = GetVMName(vmInfo, appOb.Id);
                    if (!(string.IsNullOrEmpty(hypervVMName)))
                        appOb.Name = hypervVMName;
                }

                // PrepareForBackup fills this list with one entry per VM that can be backed up,
                // and an empty result ends the backup at the next check.
                List<SmBackupInfo> backupInfo = null;

                // Let us get the snapshot registration metadata loaded, but we will not 
                // register them with the SnapInfo yet
                PrepareForBackup(request, out backupInfo);

                if (backupInfo.Count == 0)
                {
                    SmExceptionHandler.ProcessSmError("Cannot create backup of VMs. Check the backup report for more information.", request.Context);

                    return response;
                }

                // Flattens the prepared entries back to their SmObjects, so the grouping and
                // metadata steps below only see VMs that passed preparation.
                List<SmObject> appObjectinfo = SmBackupInfo.GetAppObjectInfo(backupInfo);

                // Cluster information for the instance is initialised here, before the grouping
                // call below, which takes bCluster as an input.
                InitClusterInfo(request.AppInstance.Name);

                Dictionary<string, List<SmObject>> vmGroupByOwner = null;
                // Group SM objects for the request by owner. App objects
                List<SmObject> vmsWithInvalidOwners = GroupVMsByOwner(appObjectinfo, request.AppInstance.Name,
                    bCluster, out vmGroupByOwner);

                if ((null == vmGroupByOwner) || (vmGroupByOwner.Count <= 0))
                {
                    SmExceptionHandler.ProcessSmError("Failed to group VMs per owner", request.Context);
                }

                if (null != vmsWithInvalidOwners && vmsWithInvalidOwners.Count > 0)
                {
                    // Keys are lower-cased here and everywhere else, so the ToLower lookups later
                    // in the method find these entries.
                    vmsWithInvalidOwners.ForEach(vm => vmBackupStatus[vm.Id.ToLower()] = VMResults._failed);
                    LogManager.LogReport(
                        string.Format("Due to error in finding the VM owner, backup will be marked as failed for VMs: {0}", vmsWithInvalidOwners.Select(vm => vm.Id).AsDelimitedString(", ")),
                        context);
                }

                // Initialize current step as Retrieving VM metadata
                LogManager.NotifyEvent(request.Id.Id, "Retrieving VM metadata...", context);

                // Get the path of the vm metadata..
                Dictionary<string, HyperVVMFileData> vmMd = HyperVMetadata.RetreiveVMMetadataPaths(lstVms, context);
                if ((null == vmMd) || (vmMd.Count <= 0))
                {
                    SmExceptionHandler.ProcessSmError("Failed to create backup due to failure in retrieving VM files.", context);
                } else if (vmMd.Count != appObjectinfo.Count)
                {
                    // This branch runs only when the counts differ; the case-insensitive Except
                    // lists the ids that have no metadata entry, e.g. prepared VMs A, B and C with
                    // vmMd keys "a" and "c" give B, which is then marked _failed.
                    var vmsWithoutMetadata = appObjectinfo.Select(obj => obj.Id)
                        .Except(vmMd.Keys, StringComparer.InvariantCultureIgnoreCase);
                    vmsWithoutMetadata.ForEach(vm => vmBackupStatus[vm.ToLower()] = VMResults._failed);
                    LogManager.NotifyEvent(request.Id.Id,
                        string.Format("Failed to get metadata for VMs {0}. Backup will be marked as failed for these VMs.", vmsWithoutMetadata.AsDelimitedString(", ")),
                        context);
                }

                LogManager.NotifyEvent(request.Id.Id, "Retrieval of VM metadata completed.", context);

                // Since the enumeration has completed, let us start creating the snapshot.
                // Start creating the snapshot. Get the list of volumes to be snapped.
                // While there must be few VMs that map to a volume, there can be a mapping from one
                // volume to many VMs. Create a dictionary with the volume keys.
                List<string> lstVolumes = new List<string>();
                // The map is both case-insensitive and fed lower-cased keys, so the same volume
                // written in different case collapses into one entry.
                Dictionary<string, List<string>> volToVMMap = new Dictionary<string, List<string>>(StringComparer.InvariantCultureIgnoreCase);

                foreach (KeyValuePair<string, HyperVVMFileData> keyValuePair in vmMd)
                {
                    foreach (string rootPath in keyValuePair.Value.RootPathsOrVolumes)
                    {
                        // Inverts VM to volumes into volume to VMs: VM1 on D:\ and E:\ plus VM2 on
                        // D:\ gives d:\ → [VM1, VM2] and e:\ → [VM1], so the two volumes are each
                        // snapped once.
                        volToVMMap.AddToDictionaryValueList(rootPath.ToLower(), keyValuePair.Key);
                    }
                }

                lstVolumes.AddRange(volToVMMap.Keys);

                // Obtain the information about the volume owners
                Dictionary<string, string> volumeToOwnerMap;
                // The owner of each volume is resolved, taking the cluster flag into account, and
                // an empty result is treated as an error.
                FindVolumeOwners(lstVolumes, bCluster, request.AppInstance.Name, out volumeToOwnerMap);

                if ((null == volumeToOwnerMap) || (volumeToOwnerMap.Count <= 0))
                {
                    SmExceptionHandler.ProcessSmError("Failed to get volume owners.");
                }

                // Initialize current step as Creating snapshots
                LogManager.NotifyEvent(request.Id.Id, "Creating snapshots...", request.Context);

                // One call snapshots every volume under a single name built from the request; the
                // same name is stored later as the snapname metadata.
                List<SmSnap> snapCreateResult = CreateSnapshots(lstVolumes, BackupHelper.GetPgSnapName(request));

                List<SnapshotLocator> snapLocators = new List<SnapshotLocator>();
                // Builds one locator per created snapshot; these locators drive the storage
                // snapshot discovery below.
                foreach (var snap in snapCreateResult)
                {
                    snapLocators.Add(BackupHelper.GetSnapshotLocator(snap));
                }

                if ((null == snapCreateResult) || (snapCreateResult.Count <= 0))
                {
                    SmExceptionHandler.ProcessSmError("Failed to create snapshots.");
                }

                // Process the results of the create snapshot.
                BackupSnaps = ProcessSnapCreateResults(request.Id.Id, lstVolumes, snapCreateResult, volToVMMap, volumeToOwnerMap);

                List<SDStorageSnapshot> sDStorageSnapshots = new List<SDStorageSnapshot>();

                #region SnapVault

                // The discovered storage snapshots are written into every VM's metadata in the
                // registration loop below, not split per VM.
                sDStorageSnapshots = HvBackupHelper.DiscoverSnapshots(snapLocators);

                #endregion
                
                if ((null == BackupSnaps) || (BackupSnaps.Count <= 0))
                {
                    SmExceptionHandler.ProcessSmError("Failed to snapshot all the volumes of each VM in the backup request.");
                }

                //reset flag if there are no failed VMs
                if (vmBackupStatus.Count <= 0)
                {
                    // At this point vmBackupStatus holds only failures, so an empty map means no
                    // VM has failed yet; later failures clear this flag again.
                    bBackupResult = true;
                }

                foreach (SmObject ob in request.AppObjects)
                {
                    SmObject appOb = ob;
                    // Every request object that has not already failed gets _ok, and existing
                    // _failed entries are never overwritten, so each request VM ends with exactly
                    // one status.
                    if (!vmBackupStatus.ContainsKey(appOb.Id.ToLower()))
                    {
                        vmBackupStatus[appOb.Id.ToLower()] = VMResults._ok;
                    }
                }

                List<SmHyperVVM> lstVmsTemp = new List<SmHyperVVM>();
                // The indexer lookup relies on every VM in lstVms having an entry, which the loop
                // above provides for the request's objects.
                for (int countVm = 0; countVm < lstVms.Count; countVm++)
                {
                    // Check if backup has failed for the VM
                    if (vmBackupStatus[lstVms[countVm].Id.ToLower()].Equals(VMResults._failed))
                    {
                        LogManager.Log(eLogLevel.Verbose, "Removing VM {0} from the list as backup has failed for this VM.", lstVms[countVm].Id.ToString());
                    }
                    else
                    {
                        lstVmsTemp.Add(lstVms[countVm]);
                    }
                }
                // From here on lstVms holds only VMs that have not failed, so the HvVMInfo built
                // below lists only those VMs.
                lstVms = lstVmsTemp;

                // Initialize current step as Initializing snapinfo metadata
                LogManager.LogReport("Initializing snapinfo metadata for the backup..",
                                request.Context);

                BackupRepositoryClient client = null;
                SmSnapInfoManager helperManager = new SmSnapInfoManager();
                // On a cluster, the SnapInfo disk owner is found and a repository client is opened
                // to the SnapManager server on that node at its port. That client's channel is
                // also used later to register backups and create the SnapInfo backup.
                if (bCluster)
                {
                    LogManager.LogReport("Determining Snapinfo disk owner..",
                                    request.Context);

                    helperManager.GetSnapInfoDiskOwner(request.AppInstance, out strSnapInfoOwner);

                    LogManager.LogReport("Determining Snapinfo disk owner completed successfully.",
                                    request.Context);

                    LogManager.LogReport(string.Format("SnapInfo Disk owner: {0}", strSnapInfoOwner),
                                    request.Context);

                    SnapManagerServer server = new SnapManagerServer(strSnapInfoOwner, PortHelper.GetPortHelper().GetPort(strSnapInfoOwner));

                    client = BackupRepositoryClientFactory.CreateInstance(server);

                    repository = client.channel;
                }
                else
                {
                    // On a single host, the repository is local, and registration and the SnapInfo
                    // backup both go through helperManager.
                    repository = new SmSnapInfoBackupRepository();
                    string owner = "";
                    helperManager.GetSnapInfoDiskOwner(request.AppInstance, out owner);
                }

                // This stays empty and is written as the vss_snapname metadata of each VM.
                string vssSnapName = string.Empty;
                // Produces the same snapshot name that was passed to CreateSnapshots above.
                string smSnapName = BackupHelper.GetPgSnapName(request);
                string componentGroup = BackupHelper.GetBackupComponentGroup(request.AppObjects);
                hvVMInfo = new HvVMInfo(lstVms);
                string vmListInfo = HvBackupHelper.GetVMInfo(hvVMInfo);

                #region SnapVault
                SmRetentionType retentionType = BackupHelper.GetRetentionType(request);
                // The retention type's enum name is stored as the backup identification tag in
                // each VM's metadata.
                string backupIdentificationTag = retentionType.ToString();
                #endregion

                LogManager.LogReport("Initialization of snapinfo metadata for the backup completed successfully.",
                                request.Context);

                LogManager.LogReport("Instantiating snapinfo metadata for the backup..",
                                request.Context);

                string vmName = string.Empty;

                // Starts as true and is cleared only when registration succeeds for at least one
                // VM; if nothing reaches registration it stays true and the whole backup is
                // reported as failed.
                bool errorInbackupSpawn = true;

                // Package info...
                List<SmBackupRegistrationInfo> backupRegistrationInfos = new List<SmBackupRegistrationInfo>();

                // Create a new backup
                foreach (SmBackupInfo backupInfo1 in backupInfo)
                {
                    KeyValuePair<string, HyperVVMFileData> backupMeta;

                    //Do not serialize metadata and create SnapInfo for failed VM
                    if (vmBackupStatus[backupInfo1.smObject.Id.ToLower()].Equals(VMResults._failed))
                    {
                        LogManager.Log(eLogLevel.Verbose, "Skipping saving SnapInfo metadata and backup regsitration for VM {0} as backup failed for this VM.",
                            backupInfo1.smObject.Id);
                        // Failed VMs get no metadata and no registration entry, which is why the
                        // number of registrations can be smaller than the number in backupInfo.
                        continue;
                    }
                    try
                    {
                        try
                        {
                            LogManager.LogReport(string.Format("Saving SnapInfo metadata and registering backup for VM {0} at {1}...",
                                backupInfo1.smObject.Id, backupInfo1.snapInfoPath.SnapInfo), request.Context);

                            // Each backup gets a fresh metadata object, its basic fields are
                            // initialised, and then VSS metadata is applied with an empty VM name
                            // before the Hyper-V specific keys are added.
                            SmMetadata metadata = new SmMetadata();
                            backupInfo1.backup.Metadata = metadata;
                            backupInfo1.backup.InitializeBasicMetadata();
                            SetVssMetadata(backupInfo1.backup, vmName, null, request.Data);

                            backupInfo1.backup.Metadata[SmBackupMetadata.has_compressed_data, Types._bool] = bCompressedData;

                            // Serialize and save Metadata to DB
                            backupMeta = vmMd.First(kp => string.Compare(kp.Key, backupInfo1.smObject.Id, true) == 0);
                            // backupMeta comes from a case-insensitive First over vmMd; if no key
                            // matches, First throws and the catch below marks only this VM failed.
                            string metadataString = SmSerializer.WriteObject(backupMeta);

                            #region SnapVault
                            List<string> sDSnapMetaDataCollection = new List<string>();
                            if (sDStorageSnapshots != null)
                            {
                                foreach (SDStorageSnapshot sds in sDStorageSnapshots)
                                {
                                    // Serialises each discovered storage snapshot together with
                                    // the request's SnapVault settings and label.
                                    string sDSnapMetaData = GetSnapshotMetaData(sds, IsSnapVaultEnabled(request), GetSnapVaultLabel(request));
                                    sDSnapMetaDataCollection.Add(sDSnapMetaData);
                                }
                            }

                            // The entries are joined with commas, so with no discovered snapshots
                            // the value is an empty string.
                            backupInfo1.backup.Metadata[SmBackupMetadata.snapvault_snapshot_data, Types._str] = string.Join(",", sDSnapMetaDataCollection.ToArray());
                            #endregion

                            backupInfo1.backup.Metadata[SmBackupMetadata.VM_File_Data, Types._str] = metadataString;

                            // Stores the serialised enumeration entry for this VM, found by its
                            // index in vmInfo, next to the shared list of successful VMs.
                            string hypervVmInfo = SmSerializer.Serialize(vmInfo[GetVMIndex(vmInfo, backupInfo1.smObject.Id)]);
                            backupInfo1.backup.Metadata[SmhvBackupMetadata.HyperVVMInfo, Types._str] = hypervVmInfo;
                            backupInfo1.backup.Metadata[SmhvBackupMetadata.HyperVVMListInfo, Types._str] = vmListInfo;
                            backupInfo1.backup.Metadata[SmBackupMetadata.snapname, Types._str] = smSnapName;
                            backupInfo1.backup.Metadata[SmBackupMetadata.vss_snapname, Types._str] = vssSnapName;
                            backupInfo1.backup.Metadata[SmBackupOptionsTags._backupIdentificationTag, Types._str] = backupIdentificationTag;

                            // Registration entries are only collected here; all of them are
                            // registered together in one batch after the loop.
                            SmBackupRegistrationInfo brInfo = new SmBackupRegistrationInfo();
                            brInfo.Backup = backupInfo1.backup;
                            brInfo.SnapInfoForBackup = backupInfo1.snapInfoPath.SnapInfo;

                            backupRegistrationInfos.Add(brInfo);
                        }
                        catch (Exception snapInfoCreateException)
                        {
                            // A failure here affects only this VM: it is marked failed, the
                            // overall result is cleared, and the loop moves on to the next VM.
                            vmBackupStatus[backupInfo1.smObject.Id.ToLower()] = VMResults._failed;

                            string strError = string.Format(
                                "An error occured while serializing backup metadata to SnapInfo directory[{0}].\n Continuing with rest of the backups..",
                                backupInfo1.snapInfoPath.SnapInfo);

                            LogManager.LogReport(strError, snapInfoCreateException, request.Context);
                            LogManager.LogReport(string.Format("Backup will be marked as failed for VM {0}.", backupInfo1.smObject.GetDescription()), request.Context);

                            bBackupResult = false;
                        }
                    }
                    finally
                    {

                    }
                }

                if (backupRegistrationInfos.Count > 0)
                {
                    try
                    {
                        List<SmObject> vmList = new List<SmObject>();

                        LogManager.LogReport("Registering backups...",
                             request.Context);

                        // On a cluster the batch goes to the SnapInfo owner through the client
                        // opened earlier, and a null response is treated as an error.
                        if (bCluster)
                        {
                            SmRegisterBackupsRequest reqBackupRegistration = new SmRegisterBackupsRequest();
                            reqBackupRegistration.BackupInfos = backupRegistrationInfos;

                            SmRegisterBackupsResponse resRegistration
                                = client.channel.RegisterBackups(reqBackupRegistration);

                            if (null != resRegistration)
                            {
                                // FailedVMs lists the VMs whose registration did not succeed; the
                                // local path below returns the same kind of list.
                                vmList = resRegistration.FailedVMs;
                            }
                            else
                            {
                                SmExceptionHandler.ProcessSmError("Failed to register backups.", request.Context);
                            }
                        }
                        else
                        {
                            vmList = helperManager.RegisterBackups(backupRegistrationInfos);
                        }

                        // Example: with 3 registrations and 1 failure, count is 1, which is less
                        // than 3, so errorInbackupSpawn is cleared and only that VM is marked
                        // failed; with 3 of 3 failed, it stays true.
                        int count = vmList == null ? 0 : vmList.Count();
                        if (count < backupRegistrationInfos.Count())
                        {
                            errorInbackupSpawn = false;
                        }

                        if (count > 0)
                        {
                            vmList.ForEach(vm => vmBackupStatus[vm.Id.ToLower()] = VMResults._failed);
                            bBackupResult = false;
                        }
                    }
                    catch (Exception snapInfoCreateException)
                    {
                        // An exception here leaves errorInbackupSpawn true, so the check below
                        // reports all VMs as failed.
                        string strError = string.Format("An error occured during backup registration.");

                        LogManager.LogReport(strError, snapInfoCreateException, request.Context);

                        bBackupResult = false;
                    }
                }

                LogManager.LogReport("Instantiation of snapinfo metadata for the backup completed.",
                                request.Context);

                if (errorInbackupSpawn == true)
                {
                    SmExceptionHandler.ProcessSmError("Backup failed for all VMs. Check the backup report for more information.");
                }

                #region Process SnapInfo

                // A SnapInfo failure is recorded here instead of being raised at once, so the
                // dataset policies and the backup report still run before the error is raised
                // further down.
                bool errorOccuredInSnapInfoBackup = false;

                string snapInfoName = string.Empty;

                LogManager.NotifyEvent(request.Id.Id,
                    "Creating SnapInfo snapshot...", context);

                try
                {
                    // now spawn off the backup of the snapinfo

                    SmCreateSnapInfoBackupRequest reqCreateSnapInfoBackup = new SmCreateSnapInfoBackupRequest();

                    reqCreateSnapInfoBackup.Context = request.Context;
                    reqCreateSnapInfoBackup.AppInstance = request.AppInstance;
                    reqCreateSnapInfoBackup.Data = request.Data;

                    // Both names refer to the same request object, so locators added through
                    // reqCreateSnapInfoBackup are also seen through reqCreateSIBackup.
                    SmCreateSnapInfoBackupRequest reqCreateSIBackup = reqCreateSnapInfoBackup;

                    SmCreateSnapInfoBackupResponse resCreateSnapInfoBackup = null;
                    if (bCluster)
                    {
                        resCreateSnapInfoBackup = client.channel.CreateSnapInfoBackup(reqCreateSIBackup);  
                    }
                    else
                    {
                        resCreateSnapInfoBackup = helperManager.CreateSnapInfoBackup(reqCreateSIBackup);
                    }

                    if ((null == resCreateSnapInfoBackup) ||
                        (string.IsNullOrEmpty(resCreateSnapInfoBackup.SnapInfoSnapshotName)))
                    {

                        SmExceptionHandler.ProcessSmError("Failed to create SnapInfo backup.", request.Context);
                    }
                    else
                    {
                        snapInfoName = resCreateSnapInfoBackup.SnapInfoSnapshotName;
                        // Locators returned with the SnapInfo snapshot are copied onto the request
                        // before it is saved in the sibackuprequest field.
                        if (resCreateSnapInfoBackup.SnapshotLocatorObjects.Count > 0)
                        {
                            reqCreateSnapInfoBackup.SnapshotLocatorObjects.AddRange(resCreateSnapInfoBackup.SnapshotLocatorObjects);
                        }

                        sibackuprequest = reqCreateSIBackup;
                    }
                }
                catch (Exception snapInfoCreateException)
                {
                    errorOccuredInSnapInfoBackup = true;
                    // The exception is kept in the response's SnapInfoResult for the caller.
                    response.SnapInfoResult = new SMResult(snapInfoCreateException);
                }

                #endregion

                // Mark the redirected flag as true
                request.Context[SmKeys._redirected_to_snapinfo_owner, Types._str] = "true";
                #region Process Dataset policy
                // Holds the full object list so it can be restored after the policies run; the
                // report below needs the failed VMs' names.
                var appobjects = request.AppObjects;
                // Exclude failed VMs from the request
                request.AppObjects = request.AppObjects.Where(obj => vmBackupStatus[obj.Id.ToLower()].Equals(VMResults._ok)).ToList();

                LogManager.NotifyEvent(request.Id.Id, "Processing dataset policy...");

                // backupInfo is known to be non-empty from the earlier check; the SnapInfo name
                // variable is the timestamp of the first backup's time.
                request.Context[SmKeys._SnapInfoName_var_value, Types._str] = BackupHelper.GetTimeStampString(backupInfo[0].backup.BackupTime);
                request.Context[SmKeys._SnapInfoSnapshot_var_value, Types._str] = snapInfoName;
                request.Context[SmKeys._VMSnapshot_var_value, Types._str] = smSnapName;

                LogManager.LogReport("SnapManager for Hyper-V environment variables: ", request.Context);

                LogManager.LogReport(string.Format("$VMSnapshot = {0}", request.Context[SmKeys._VMSnapshot_var_value, Types._str]), request.Context);
                LogManager.LogReport(string.Format("$SnapInfoName = {0}", request.Context[SmKeys._SnapInfoName_var_value, Types._str]), request.Context);
                LogManager.LogReport(string.Format("$SnapInfoSnapshot = {0}", request.Context[SmKeys._SnapInfoSnapshot_var_value, Types._str]), request.Context);

                // Policies see only the VMs whose status is _ok, and the original list is restored
                // immediately afterwards.
                SmPolicyExecutionStatus policeResult = ProcessPolicies(request);
                request.AppObjects = appobjects;
                #endregion

                // Populate the backup report
                foreach (DictionaryEntry de in vmBackupStatus)
                {
                    SmVMReportStatus reportStatus = new SmVMReportStatus();
                    // VMId is the lower-cased status key, and the name is taken from the request
                    // object whose id matches it ignoring case; if none matches, the name is left
                    // unset.
                    reportStatus.VMId = de.Key as string;

                    foreach (SmObject ob in request.AppObjects)
                    {
                        SmObject appOb = ob;
                        if (appOb.Id.ToLower().Equals(reportStatus.VMId.ToLower()))
                        {
                            reportStatus.VMName = appOb.Name;
                            break;
                        }
                    }

                    reportStatus.ReportStatus = de.Value as string;
                    response.VMReportStatus.VMReportStatus.Add(reportStatus);
                }

                LogManager.Log("Reporting backup summary..");
                // Only the report list is passed in, so the summary lists every VM that has a
                // status, failed ones included.
                ReportBackupSummary(response.VMReportStatus);
                LogManager.Log("Reporting backup summary completed successfully.");

                if (bBackupResult == false)
                {
                    // Partial failure is raised only after the report and summary are written, so
                    // the caller still gets per-VM results.
                    SmExceptionHandler.ProcessSmError("Error: Failed to backup one or more VMs.", request.Context);
                }

                if (errorOccuredInSnapInfoBackup == true)
                {
                    SmExceptionHandler.ProcessSmError("Failed to create SnapInfo backup.", request.Context);
                }

                // Mark the operation as completed.
                NotifyOperationStatus(handler, request, response);
            }
            catch (Exception opFailedException)
            {
                // If the failure happened before the report was built, every object currently in
                // request.AppObjects is reported as _failed; a report that already exists is kept
                // as it is.
                if (response.VMReportStatus.VMReportStatus.Count == 0)
                {
                    foreach (SmObject ob in request.AppObjects)
                    {
                        SmObject appOb = ob;
                        SmVMReportStatus reportStatus = new SmVMReportStatus();
                        reportStatus.VMId = appOb.Id;
                        reportStatus.VMName = appOb.Name;
                        reportStatus.ReportStatus = VMResults._failed;

                        response.VMReportStatus.VMReportStatus.Add(reportStatus);
                    }
                }
                // Mark the operation as failed.
                NotifyOperationStatus(opFailedException, handler, request, response);

                // Passes the response along with the error, so the partially filled report travels
                // with the exception.
                SmExceptionHandler.ProcessSmError("An error occured while creating Hyper-V backup.", opFailedException,
                    request.Context, response);
            }
            finally
            {
                // Mark the flag as false
                request.Context[SmKeys._redirected_to_snapinfo_owner, Types._str] = "false";
                // The finally above resets the SnapInfo-owner redirect flag to "false" whether the
                // backup succeeded or not.
                LogUtility.WriteLog("Exit HyperVBackupRestoreEngine::CreateCrashConsistentBackup");
            }

            return response;
        }

        #endregion

        /// <summary>
        /// Returns true at the first running backup job whose request is not crash consistent. It
        /// is called from AddBackupToRunningJobs under objMutex, before that method adds the
        /// current request.
        /// </summary>
        protected bool IsAnotherAppConsistentBackupRunning()
        {
            try
            {
                RunningJobManager rjm = RunningJobManager.GetRunningJobManager();

                // We have got the lock..
                List<SmJobInfo> jobList = rjm.GetRunningJobsList();

                foreach (SmJobInfo jobInfo in jobList)
                {
                    if (jobInfo is BackupJobInfo)
                    {
                        BackupJobInfo bInfo = jobInfo as BackupJobInfo;
                        if (!bInfo.request.IsCrashConsistentBackupRequest())
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
            catch (Exception e)
            {
                // If the job list cannot be read, the error is passed to ProcessSmError and the
                // method returns false.
                SmExceptionHandler.ProcessSmError("Failed to get a list of running jobs.", e);

                return false;
            }
        }

        /// <summary>
        /// The conflict check and the job insertion run under the same lock, so two callers that
        /// use objMutex cannot both pass the check before either has added its job.
        /// </summary>
        protected void AddBackupToRunningJobs(SmBackupRequest request)
        {
            // Let us lock the job list file
            lock (HyperVBackupRestoreEngine.objMutex)
            {
                try
                {
                    if (!bCrashConsistentBackup && IsAnotherAppConsistentBackupRunning())
                    {
                        SmExceptionHandler.ProcessSmError(
                            string.Format("Cannot start backup on host {0}. Another application consistent backup is already in progress on this host.",
                            Environment.MachineName), request.Context);
                    }

                    RunningJobManager rjm = RunningJobManager.GetRunningJobManager();

                    BackupJobInfo jobInfo = new BackupJobInfo();

                    jobInfo.request = request;
                    jobInfo.Status = SmStatus.eExecutionOn;
                    // The request's job_id is used both as the job's Id and as its key in the
                    // running job list.
                    jobInfo.Id = request.Data[SmBackupMetadata.job_id].Value;

                    rjm.AddRunningJob(request.Data[SmBackupMetadata.job_id].Value, jobInfo);
                }
                catch (Exception ex)
                {
                    throw (ex);
                }
            }
        }

        /// <summary>
        /// The parameter shadows the vmBackupStatus field, so this method reads only the report
        /// list it is given; a null or empty list logs nothing to the report.
        /// </summary>
        protected void ReportBackupSummary(SmVMReportStatusList vmBackupStatus)
        {
            try
            {
                LogManager.Log("HyperVRestoreEngine::ReportBackupSummary-Enter");

                if ((null == vmBackupStatus) || (vmBackupStatus.VMReportStatus == null) ||
                    (vmBackupStatus.VMReportStatus.Count <= 0))
                {
                    return;
                }

                LogManager.LogReport("Backup summary: " + Environment.NewLine, context);

                foreach (SmVMReportStatus temp in vmBackupStatus.VMReportStatus)
                {
                    string name = temp.VMName;
                    string id = temp.VMId;
                    string backupStatus = temp.ReportStatus;
                    // Writes one line per VM, such as "Web01 [web01]:       [status]", followed by
                    // a separate newline entry.
                    LogManager.LogReport(string.Format("{0} [{1}]:       [{2}]", name, id, backupStatus), context);
                    LogManager.LogReport(Environment.NewLine, context);
                }
            }
            catch (Exception e)
            {
                LogManager.LogReport("An error occured while generating backup summary report.", e, context);
            }
            catch
            {
                LogManager.LogReport("An unknown error occured while generating backup summary report.", context);
            }
            finally
            {
                LogManager.Log("HyperVRestoreEngine::ReportBackupSummary-Exit");
            }
        }

        /// <summary>
        /// Marks the job_id as eSuccess, writes the final "OK" report only when
        /// _redirected_to_owner is empty, ends the handler, and raises a success event.
        /// </summary>
        private static void NotifyOperationStatus(BackupNotificationHandler handler, SmBackupRequest request,
            SmBackupResponse response)
        {
            LogManager.LogReport("The operation completed successfully.", request.Context);

            // Complete the operation by marking it done
            RunningJobManager rjm = RunningJobManager.GetRunningJobManager();
            rjm.UpdateJobStatus(request.Data[SmBackupMetadata.job_id].Value, SmStatus.eSuccess);

            string redirectedToOwner = request.Context[SmKeys._redirected_to_owner, Types._str];

            if (string.IsNullOrEmpty(redirectedToOwner))
            {
                LogManager.FinalizeReport("OK", request.Context);
            }

            if (null != handler)
            {
                handler.EndExecute();
            }

            LogManager.NotifyEvent(request.Id.Id, "Backup task: completed successfully",
                request.Context, SmStatus.eSuccess);
        }

        /// <summary>
        /// Failure counterpart of the overload above: it sets eError, writes "Failed" under the
        /// same redirect condition, and passes the exception to the handler's EndExecute.
        /// </summary>
        private static void NotifyOperationStatus(System.Exception e, BackupNotificationHandler handler,
            SmBackupRequest request, SmBackupResponse response)
        {
            LogManager.LogReport("Backup task: failed to complete", request.Context);

            // Complete the operation by marking it done
            RunningJobManager rjm = RunningJobManager.GetRunningJobManager();
            rjm.UpdateJobStatus(request.Data[SmBackupMetadata.job_id].Value, SmStatus.eError);

            string redirectedToOwner = request.Context[SmKeys._redirected_to_owner, Types._str];

            if (string.IsNullOrEmpty(redirectedToOwner))
            {
                LogManager.FinalizeReport("Failed", request.Context);
            }

            if (request.IsInternalBackupRequest())
            {                
            }

            if (null != handler)
            {
                handler.EndExecute(e);
            }

            LogManager.NotifyEvent(request.Id.Id, "An error occured while creating the hyper-V backup.",
                request.Context, SmStatus.eError);
        }

        /// <summary>
        /// Tries to bring each listed resource online as a VM cluster resource; a failure on one
        /// resource is logged and the loop continues.
        /// </summary>
        protected void OnlineOfflinedResources(List<string> lstResourcesTakenOfflineForBackup)
        {
            try
            {
                LogManager.Log("HyperVBackupRestoreEngine::OnlineOfflinedResources-Enter");

                if (lstResourcesTakenOfflineForBackup.Count > 0)
                {
                    LogManager.LogReport("Onlining Virtual Machine resources taken offline for backup", context);
                    ClusterResourceWrapper clusterResourceWrapper = new ClusterResourceWrapper();

                    foreach (string vmRes in lstResourcesTakenOfflineForBackup)
                    {
                        try
                        {
                            LogManager.LogReport(string.Format("Onlining Virtual Machine: {0}", vmRes), context);
                            clusterResourceWrapper.OnlineResource(vmRes, HyperVClusterHelper._vm_resource_type);
                        }
                        catch (Exception e)
                        {
                            LogManager.LogReport(string.Format("Failed to online VM resource {0}. Error: {1}.", vmRes, e.Message), context);
                            LogManager.LogEx(e);
                        }
                        catch
                        {
                            LogManager.LogReport(string.Format("Failed to online VM resource {0} (Unknown Error).", vmRes), context);
                        }
                    }

                    // The list is cleared after the attempts, including failed ones, so a second
                    // call does not retry the same resources.
                    lstResourcesTakenOfflineForBackup.Clear();
                }
            }
            catch (Exception e)
            {
                // An error outside the per-resource loop is logged and not rethrown, so callers
                // are never stopped by this method.
                LogManager.LogReport("An error occured while onlining resources taken offline for backup.", e, context);
            }
            catch
            {
                LogManager.LogReport("An unknown error occured while onlining resources taken offline for backup.", context);
            }
            finally
            {
                LogManager.Log("HyperVBackupRestoreEngine::OnlineOfflinedResources-Exit");
            }
        }
    }
}
