/*
 * Prepares and runs the snapshot stage of a Hyper-V VM backup: it turns requested VMs into per-VM
 * backup records, groups VMs and volumes by the host that owns them, fetches VM file data per
 * owner, snapshots volumes through SnapManagementService, and sorts the snapshots into those kept
 * per owning host and those deleted. The methods share instance state: context for reporting,
 * vmBackupStatus (VM id to result), vmInfo and lstVms for VM details, and strClusterName, bCluster
 * and lstNodes, which InitClusterInfo sets. InitClusterInfo has to run before the owner grouping
 * that relies on bCluster. FindVolumeOwners has to fill VolumeOwnerMap with every snapped volume
 * before ProcessSnapCreateResults indexes it. Errors are mostly logged or handed to
 * SmExceptionHandler.ProcessSmError instead of being thrown from here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.IO;
using System.Text;
using GaldaLor.SnapManager;
using SnapMgrHelper;
using SnapMgrAdaptor;
using SnapDrive.Nsf.Interfaces;

namespace GaldaLor.SnapManager
{
    public partial class HyperVBackupRestoreEngine
    {
        /// <summary>
        /// Returns a wildcard pattern for a VM's configuration directory, or an empty string when
        /// nothing is to be excluded. Any exception is logged, and the empty or partly built result
        /// is returned.
        /// </summary>
        private string CheckFilesListForVMConfigDirectory(List<string> BakUpFilesList, string vmGUID)
        {
            // Stays empty when the list already holds a wildcard entry, holds no matching .xml
            // entry, or the scan throws.
            string dirToExclude = "";

            try
            {
                bool foundStar = false;
                string xmlDirPath = "";

                //check whether * is in the files to backup list before doing any directory check.
                foreach (string fileName in BakUpFilesList)
                {
                    // Both tests lowercase the entry, so "Virtual Machines" matches in any case. A
                    // wildcard entry under that folder means the whole folder is already covered,
                    // so no exclusion is worked out.
                    if (fileName.ToLower().Contains("virtual machines")
                        && fileName.ToLower().EndsWith("*")   )
                    {
                        foundStar = true;
                        break;
                    }
                }

                //if no * in the list of files to perform backup.. then go get exclude directory
                if (!foundStar)
                {

                    //check if the Virtual Machines Folder exists.
                    foreach (string fileName in BakUpFilesList)
                    {
                        // Only the first .xml entry under a "virtual machines" path is used, even
                        // if several exist.
                        if (fileName.ToLower().Contains("virtual machines")
                            && fileName.ToLower().EndsWith(".xml") )
                        {
                            LogUtility.WriteLog("CheckFilesListForVMConfigDirectory The Virtual Machines Configuration directory was not present for vm - " + vmGUID);
                            xmlDirPath = fileName;
                            break;
                        }
                    }

                    if (!xmlDirPath.Equals(""))
                    {
                        dirToExclude = xmlDirPath.Substring(0, xmlDirPath.ToLower().IndexOf(".xml"));
                        dirToExclude += "\\*";
                    }

                }
            }//try
            catch (Exception e)
            {
                LogUtility.WriteLog("Exception CheckFilesListForVMConfigDirectory  - " + e.ToString());
            }
            finally
            {
            }
            return dirToExclude;
        }//checkDir

        /// <summary>
        /// Makes one snapshot request, named snap, that covers every entry in volsToSnap. It
        /// returns the snapshots the service reports as created, and that list can be shorter than
        /// the input when some volumes fail.
        /// </summary>
        private List<SmSnap> CreateSnapshots(List<string> volsToSnap, string snap)
        {
            LogManager.Log("Enter HyperVBackupRestoreEngine::CreateSnapshots");
            List<SmSnap> snapsCreated = new List<SmSnap>();
            SmCreateSnapResponse response = null;

            try
            {
                LogManager.LogReport(String.Format("Creating snapshot for volumes: {0}", volsToSnap.AsDelimitedString(", ")), context);

                SmCreateSnapRequest createSnapshotRequest = new SmCreateSnapRequest();

                List<SMStorageResource> resources = new List<SMStorageResource>();
                SMStorageResource tempResource;
                foreach (string vol in volsToSnap)
                {
                    tempResource = new SMStorageResource();
                    tempResource.resourceName = vol;

                    // UNC paths are sent as cluster shared volume resources and all other names as
                    // FlexVolume resources, so the service can handle each kind its own way.
                    if(UNCHelper.PathIsUNC(vol))
                    {
                        tempResource.resourceType = ResourceType.CSV;
                    }
                    else
                    {
                        tempResource.resourceType = ResourceType.FlexVolume;
                    }
                    resources.Add(tempResource);
                }

                createSnapshotRequest.SnapName = snap;
                createSnapshotRequest.Resources = resources;

                LogManager.LogReport("Invoking SnapManagementService::CreateSnapshot.. ", context);

                SnapManagementService smService = new SnapManagementService();
                response = smService.CreateSnapshot(createSnapshotRequest);

                LogManager.LogReport("Invocation of SnapManagementService::CreateSnapshot completed.", context);

                // A failed or missing result only gets logged and is not thrown. The caller finds
                // out about partial failure by comparing how many snapshots came back with how
                // many volumes were requested.
                if(response == null || response.Result == null || response.Result.Failed())
                {
                    string message;
                    if(response == null || response.Result == null)
                    {
                        message = "Create snapshot web service API returned invalid response.";
                    }
                    else
                    {
                        message = response.Result._message;
                    }
                    LogManager.LogReport("Snapshot creation failed for one or more volumes. " + message, context);
                }
                else
                {
                    LogManager.LogReport("Snapshot creation completed successfully.", context);
                }
            
                // Snapshots are gathered even when the result reports failure, because some
                // volumes may have been snapped before the failure and their snapshots have to
                // reach the caller for use or cleanup.
                if (response != null && response.SnapsCreated != null && response.SnapsCreated.Count > 0)
                {
                    snapsCreated.AddRange(response.SnapsCreated);
                }
                else
                {
                    LogManager.LogReport("No snapshots were created.", context);
                }
            }
            catch (Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occurred while creating snapshots.", e);
            }
            finally
            {
                LogManager.Log("Exit HyperVBackupRestoreEngine::CreateSnapshots");
            }

            return snapsCreated;
        }        

        /// <summary>
        /// Gets file data for all requested VMs, with one metadata task per owning host from
        /// VMsOwnedByHost. The results are merged into a single dictionary keyed by VM.
        /// </summary>
        private Dictionary<string, HyperVVMFileData> GetVMFiles(Dictionary<string, List<SmObject>> VMsOwnedByHost)
        {
            LogManager.Log("Enter HyperVBackupRestoreEngine::GetVMFiles");
            Dictionary<string, HyperVVMFileData> vmDataDict = new Dictionary<string, HyperVVMFileData>(StringComparer.InvariantCultureIgnoreCase);
            List<HyperVVMGetMetadataTask> tasks = null;
            SmGetHyperVVMFilesRequest vmFileReq = null;

            try
            {
                tasks = new List<HyperVVMGetMetadataTask>();

                foreach (var item in VMsOwnedByHost)
                {
                    vmFileReq = new SmGetHyperVVMFilesRequest();
                    vmFileReq.Context = this.context;
                    vmFileReq.VMs = new List<string>();
                    vmFileReq.VMs.AddRange(item.Value.Select((SmObject obj) => obj.Id));
                    // Each task is tied to the owner host key, so the VMs owned by one host are
                    // all asked about in one request.
                    tasks.Add(new HyperVVMGetMetadataTask(item.Key, vmFileReq, context));
                }

                // Execute is called on every task before Wait is called on any of them, so no
                // task's start waits on another task's completion.
                foreach (HyperVVMGetMetadataTask task in tasks)
                {
                    LogManager.LogReport(task.GetDescription(), context);
                    LogManager.LogReport("Starting execution ...", context);
                    task.Execute();
                }

                // Now wait for tasks to complete
                foreach (HyperVVMGetMetadataTask task in tasks)
                {
                    string errMsg = string.Empty;
                    LogManager.LogReport(string.Format("Waiting for task: {0} to complete", task.GetDescription()), context);
                    task.Wait();                    
                    // Aggregate the results
                    if (task.status == SmStatus.eSuccess)
                    {
                        LogManager.Log("Task completed successfully.");
                    }
                    else
                    {
                        if (task.smException != null)
                        {
                            errMsg = string.Format("{0}", SnapMgrHelper.SmExceptionHandler.Format(task.smException));
                            LogManager.LogReport(errMsg, context);
                        }
                    }

                    if (task.response != null && task.response.VMFileData != null && task.response.VMFileData.Count > 0)
                    {
                        vmDataDict = vmDataDict.Concat(task.response.VMFileData).ToDictionary(pair => pair.Key, pair => pair.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occurred while getting VM files.", ex);
                //unsuccessful
            }
            finally
            {
                LogManager.Log("Exit HyperVBackupRestoreEngine::GetVMFiles");
            }

            return vmDataDict;           
        }

        /// <summary>
        /// Fills VolumeOwnerMap with each volume, lowercased, mapped to the host that owns it.
        /// Volumes with no owner found are left out, and callers that index the map by volume need
        /// every snapped volume to be present.
        /// </summary>
        private void FindVolumeOwners(List<string> lstVolumesToSnap, bool bCluster, string appInstanceName, out Dictionary<string, string> VolumeOwnerMap)
        {
            LogManager.Log("Enter HyperVBackupRestoreEngine::FindVolumeOwners");
            // The out parameter is assigned before anything can throw. After an exception it holds
            // the entries added up to that point.
            VolumeOwnerMap = null;

            try
            {
                VolumeOwnerMap = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

                if (!bCluster)
                {
                    // The server is not part of a failover cluster. So all volumes NOT part of the SnapInfo directory must be locally owned.
                    foreach (string volume in lstVolumesToSnap)
                    {                        
                        // Add throws on a duplicate volume, and the comparer ignores case, so two
                        // entries that differ only in case count as duplicates and send control to
                        // the catch.
                        VolumeOwnerMap.Add(volume.ToLower(), appInstanceName);
                    }
                    LogManager.Log("Dedicated host: All volumes are locally owned.");
                }
                else
                {
                    string owner = string.Empty;
                    // The server is part of a failover cluster. Get cluster volume owner
                    foreach (string volume in lstVolumesToSnap)
                    {
                        if(UNCHelper.PathIsUNC(volume))
                        {
                            // UNC paths (CSV) are given to the requested instance itself and not
                            // looked up as cluster physical disk resources.
                            VolumeOwnerMap.Add(volume.ToLower(), appInstanceName);
                        }
                        else
                        {
                            // The owner is the cluster node that owns the physical disk resource,
                            // found from the GUID part of the unique volume name.
                            owner = SMWMIClusterWrapper.GetPhysicalDiskResourceOwner(appInstanceName, SMConfigData.GetVolumeGuidFromUniqueVolumeName(volume));
                            if (String.IsNullOrEmpty(owner))
                            {
                                LogManager.LogReport(String.Format("Failed to find owner for volume {0}. Snapshot will not be created for this volume.", volume), context);
                            }
                            else
                            {
                                VolumeOwnerMap.Add(volume.ToLower(), owner);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occurred in finding volume owner.", e);
            }
            finally
            {
                LogManager.Log("Exit HyperVBackupRestoreEngine::FindVolumeOwners");
            }
        }        

        /// <summary>
        /// Sets the shared cluster fields. bCluster ends up true only when the instance reports
        /// being a cluster and the request names the cluster itself, not one of its nodes.
        /// </summary>
        private void InitClusterInfo(string appInstance)
        {
            strClusterName = string.Empty;
            bCluster = false;
            lstNodes = new List<string>();

            LogManager.LogReport(string.Format("Checking if [{0}] is a clustered system..", appInstance), context);
            SMWMIClusterWrapper cluster = new SMWMIClusterWrapper(appInstance);
            // Also fills strClusterName and lstNodes through the out parameters.
            bCluster = cluster.IsClusterSystem(out strClusterName, out lstNodes);
            if (!bCluster)
            {
                LogManager.LogReport(string.Format("[{0}] is not a clustered system..", appInstance), context);
            }
            else
            {
                // Example: the request names node "HV1" in cluster "CLUS1". The names differ, so
                // the request is treated as dedicated VMs on that node, bCluster goes back to
                // false and the node list is cleared.
                if (strClusterName.ToLower() != appInstance.ToLower())
                {
                    LogManager.LogReport(string.Format("[{0}] is a clustered system. However the request is in the context of dedicated VMs in node: {1}", appInstance, appInstance), context);
                    bCluster = false;
                    lstNodes.Clear();
                }
            }
        }


        /// <summary>
        /// Groups VMs by owning host and returns the VMs whose owner could not be found. Those VMs
        /// do not appear in VMsOwnedByHost.
        /// </summary>
        private List<SmObject> GroupVMsByOwner(List<SmObject> vms, string appInstance, bool bCluster, out Dictionary<string, List<SmObject>> VMsOwnedByHost)
        {
            LogManager.Log("Enter HyperVBackupRestoreEngine::GroupVMsByOwner");
            VMsOwnedByHost = new Dictionary<string, List<SmObject>>(StringComparer.InvariantCultureIgnoreCase);
            List<SmObject> missingObjs = new List<SmObject>();

            if (!bCluster)
            {
                // Without a cluster, every VM goes under the requested instance and no VM counts
                // as missing. The list is copied, so later changes to vms do not reach the
                // grouping. The early return also skips the exit log line.
                VMsOwnedByHost.Add(appInstance, new List<SmObject>(vms)); // All VMs are owned by the host / cluster node
                return missingObjs;
            }
            else
            {
                string host = string.Empty;
                foreach (SmObject smObject in vms)
                {
                    host = string.Empty;
                    // The match is on VM id, ignoring case. Only exactly one match gives an owner;
                    // zero or several matches leave host empty and put the VM on the missing list.
                    var wmiObjs = lstVms.Where((SmHyperVVM vm) => string.Compare(vm.Id, smObject.Id, true) == 0);
                    if (wmiObjs != null && wmiObjs.Count() == 1)
                    {
                        SmHyperVVM wmiObj = wmiObjs.ElementAt(0);
                        if (wmiObj != null && wmiObj.vminfoDetail != null)
                            host = wmiObj.vminfoDetail.szClusterOwner;
                    }

                    if (String.IsNullOrEmpty(host))
                    {
                        // error => no owner for this vm
                        LogManager.LogReport(string.Format("Could not find owner of VM {0}.", smObject.GetDescription()), context);
                        missingObjs.Add(smObject); // These VMs on the host's cluster and do not have an owner
                    }
                    else
                    {
                        LogManager.LogReport(string.Format("Owner of VM [{0}] ", host), context);
                        // Host keys are lowercased, and the dictionary ignores case anyway, so VMs
                        // on the same node share one list.
                        VMsOwnedByHost.AddToDictionaryValueList(host.ToLower(), smObject);
                    }

                }
            }
            LogManager.Log("Exit HyperVBackupRestoreEngine::GroupVMsByOwner");
            return missingObjs;
        }

        /// <summary>
        /// Deletes snapshots grouped by the host that owns them, with one batched delete call per
        /// host. Failures are logged and not thrown.
        /// </summary>
        private void CleanupSnapshots(Dictionary<string, List<SmSnap>> SnapsToBeCleaned)
        {
            LogManager.Log("Enter HyperVBackupRestoreEngine::CleanupSnapshots");
            SnapManagementService smService;
            List<SmDeleteSnapRequest> nestedReq;
            SmDeleteSnapRequest deleteSnapReq;
            List<SmDeleteSnapResponse> smDeleteSnapResponse;

            foreach (var item in SnapsToBeCleaned)
            {
                // The service is created for the host key, so each host's snapshots are deleted
                // through that host.
                smService = new SnapManagementService(item.Key);                        
                nestedReq = new List<SmDeleteSnapRequest>();

                foreach (SmSnap snap in item.Value)
                {                        
                    deleteSnapReq = new SmDeleteSnapRequest(snap);                    
                    // Each request is adjusted by the helper, using the request's own description,
                    // before it is batched.
                    SmSnapDriveHelper.ModifySmSnapDeleteSnapRequest(ref deleteSnapReq, deleteSnapReq.Description);
                    nestedReq.Add(deleteSnapReq);


                    LogManager.LogReport(String.Format("Deleting snapshot: [{0}] on host {1}", deleteSnapReq.Description, item.Key), context);
                }

                smDeleteSnapResponse = null;
                try
                {
                    smDeleteSnapResponse = smService.DeleteSnapshot(nestedReq);
                }
                catch (Exception e2)
                {
                    LogManager.LogReport(String.Format("Snapshot deletion failed on host {0}.", item.Key), e2, context);
                }
                

                if (smDeleteSnapResponse == null) // No snapshots deleted. Some thing went wrong
                {
                    LogManager.LogReport("NULL response from SnapManagementService in delete snapshots.", context);
                    // A null response ends the whole method. Hosts later in the dictionary get no
                    // delete call, and the exit log line is not written.
                    return;
                }

                // Process the results..
                foreach (SmDeleteSnapResponse snapResult in smDeleteSnapResponse)
                {
                    if (snapResult == null)
                    {
                        LogManager.LogReport("Error: Delete snapshot returned null response ", context);
                    }
                    else if (snapResult.Result.Failed())
                    {
                        LogManager.LogReport("An error occurred while deleting snapshots  " + snapResult.SnapName, context);
                        LogManager.Log("Error:  deleting snapshots  failed , Snapshot name :  " + snapResult.SnapName +
                            "  Storage System " + snapResult.StorageSystemName + "  Volume  " + snapResult.StorageVolumeName +
                            "  Error code : " + snapResult.Result._errorCode + " Error Message  " + snapResult.Result._message);
                    }
                    else
                        LogManager.LogReport(string.Format("Deletion of snapshot: [{0}] completed successfully. ", snapResult.SnapName), context);
                }
            }
            LogManager.Log("Exit HyperVBackupRestoreEngine::CleanupSnapshots");
        }

        

        /// <summary>
        /// Returns true if any listed VM has no status entry or has the ok status, so a VM with no
        /// recorded result counts as successful. A null or empty list gives false. Status keys are
        /// looked up lowercased.
        /// </summary>
        private bool IsThereAVMWithSuccessfulBackup(List<string> vms)
        {
            if (vms == null)
                return false;
            foreach (string vm in vms)
            {
                if (!vmBackupStatus.ContainsKey(vm.ToLower()) || vmBackupStatus[vm.ToLower()].Equals(VMResults._ok))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Splits the created snapshots into those kept for backup and those deleted. The kept ones
        /// are returned, grouped by the lowercased owner host from VolumeOwnerMap. VMs on volumes
        /// with no snapshot are marked failed in vmBackupStatus.
        /// </summary>
        private Dictionary<string, List<SmSnap>> ProcessSnapCreateResults(string operationId,
                                                                                List<string> lstPathsOrVolumesToSnap,
                                                                                List<SmSnap> lstSnapsCreated,
                                                                                Dictionary<string, List<string>> VMsResidingOnVolume,
                                                                                Dictionary<string, string> VolumeOwnerMap)
        {
            LogManager.Log("Enter HyperVBackupRestoreEngine::ProcessSnapCreateResults");
            List<string> missingSnaps = new List<string>();
            Dictionary<string, List<SmSnap>> BackupSnaps = new Dictionary<string, List<SmSnap>>(StringComparer.InvariantCultureIgnoreCase);

            // If not all volumes were snapped, mark all VHDs residing on the missing volumes as BackupFailed.
            if (lstSnapsCreated.Count != lstPathsOrVolumesToSnap.Count)
            {
                LogManager.NotifyEvent(operationId, "Some snapshots were not created successfully. Determining the failed VMs...", context);
                                
                // Created snapshots are matched to requested entries by VolumeGuid, ignoring case,
                // so the entries in lstPathsOrVolumesToSnap have to be in the same form as
                // VolumeGuid.
                missingSnaps.AddRange(lstPathsOrVolumesToSnap.Except(lstSnapsCreated.Select((snap) => snap.VolumeGuid),StringComparer.InvariantCultureIgnoreCase));

                foreach (string volume in missingSnaps)
                {
                    // Every missing volume has to be a key, in lowercase, in VMsResidingOnVolume,
                    // or the lookup throws.
                    List<string> vms = VMsResidingOnVolume[volume.ToLower()];
                    vms.ForEach((vm) =>
                        {
                            vmBackupStatus[vm.ToLower()] = VMResults._failed;
                            LogManager.LogReport("Backup failed for VM: " + vm, context);
                        });
                }

                // If at least one VM has a successful backup, then snapshot deletion is not required.
                Dictionary<string, List<SmSnap>> SnapsToBeCleaned = new Dictionary<string, List<SmSnap>>(StringComparer.InvariantCultureIgnoreCase);

                /* In the scenario where, 
                 * Volume A ({VM1, VM2})
                 * Volume B ({VM2, VM3})
                 * Volume C ({VM2, VM4})             
             
                 * VM1 backup fails and VM1 appears in the vmBackupStatus dictionary. Snapshots of Volume A, B, C exists.
                 * However, only VM2, VM3, and VM4 needs to backed up, since no VM points to Volume A..
            
                 * VM3 backup fails. 

                 * What snapshots should we delete? At this point Volume B should *not* be deleted because VM2 points to it.
                 * The snap delete code needs to check whether VM2 had a successful backup before marking Volume B for deletion.
                 */
                Dictionary<SmSnap, List<string>> SnapsAndTheVMsResidingOnThem = new Dictionary<SmSnap, List<string>>();
                foreach (SmSnap backupSnap in lstSnapsCreated)
                {
                    SnapsAndTheVMsResidingOnThem.AddToDictionaryValueList(backupSnap, backupSnap.VolumeGuid);
                }

                foreach (SmSnap vmSnap in lstSnapsCreated)
                {
                    bool successFulBackup = false;
                    // The VMs on the snapshotted volume decide its fate. One VM still counting as
                    // successful is enough to keep the snapshot.
                    List<string> vms = VMsResidingOnVolume[vmSnap.VolumeGuid.ToLower()];

                    successFulBackup = IsThereAVMWithSuccessfulBackup(vms);

                    if (!successFulBackup)  // Only if there is no VM on the volume whose backup was successful, then mark the snapshot for deletion..
                    {
                        // Place all involved volumes in a list. If any volume without a succesful VM exists (due to hardlink or clustered shared binaries), we will need to delete it..
                        List<string> otherVMsSharingSnap = new List<string>();
                        SnapsAndTheVMsResidingOnThem[vmSnap].ForEach((string residentVM) =>
                            {
                                otherVMsSharingSnap.AddRange(VMsResidingOnVolume[residentVM.ToLower()]);
                            });

                        if (!IsThereAVMWithSuccessfulBackup(otherVMsSharingSnap))
                        {
                            LogManager.Log(eLogLevel.Verbose, "Marking snapshot [{0}] for deletion", vmSnap.GetDescription());
                            // Deletions are grouped by owner host, so CleanupSnapshots can make
                            // one batched call per host. VolumeOwnerMap must hold the snapshot's
                            // volume.
                            SnapsToBeCleaned.AddToDictionaryValueList(VolumeOwnerMap[vmSnap.VolumeGuid.ToLower()].ToLower(), vmSnap);
                        }
                    }
                    else
                    {
                        // This volume will end up being backed up
                        BackupSnaps.AddToDictionaryValueList(VolumeOwnerMap[vmSnap.VolumeGuid.ToLower()].ToLower(), vmSnap);
                    }
                }

                if (SnapsToBeCleaned.Count > 0)
                {
                    LogManager.NotifyEvent(operationId, "Cleaning up snapshots...", context);
                    // Deletion runs before the method returns. Snapshots marked here never appear
                    // in the returned dictionary.
                    CleanupSnapshots(SnapsToBeCleaned);
                }
            }
            else
            {
                // When the counts match, every created snapshot is kept without any per-VM check.
                lstSnapsCreated.ForEach((snap) =>
                {
                    BackupSnaps.AddToDictionaryValueList(VolumeOwnerMap[snap.VolumeGuid.ToLower()].ToLower(), snap);
                });
                LogManager.NotifyEvent(operationId, "Snapshot creation completed.", context);
            }
            LogManager.Log("Exit HyperVBackupRestoreEngine::ProcessSnapCreateResults");

            return BackupSnaps;
        }


        /// <summary>
        /// Builds one backup record per VM that passes validation, and records a failed status for
        /// each VM that does not. A license check runs at the end when any record was built.
        /// </summary>
        protected void PrepareForBackup( SmBackupRequest request, out List<SmBackupInfo> lstBackupInfo)
        {
            lstBackupInfo = new List<SmBackupInfo>();

            string errorMessage = null;
            int index;

            // Generate backup timestamp
            DateTime backupStartTime = BackupHelper.GetTimeStamp(request.Data);
            // Generate backupid
            string backupId = BackupHelper.GetBackupId(request.Data);
            // Generate backup name
            string backupName = BackupHelper.GetBackupName(request.Data, backupId);
            SmSnapInfoManager snapInfoMgr = new SmSnapInfoManager();
            string snapInfoDir = snapInfoMgr.GetSnapInfoforApp(request.AppInstance).SnapInfo;
            
            bool licenseCheckFailed = false;
            StringBuilder loggedString = new StringBuilder();
            List<SmObject> licenseCheckObjs = new List<SmObject>(); // list of VMS to be sent for backup
            foreach (SmObject vmObject in request.AppObjects)
            {
                LogManager.LogReport(String.Format("Preparing for backup of {0}", vmObject.GetDescription()), request.Context);
                // A negative index means the VM is not in vmInfo. It is marked failed with its
                // lowercased id, and no further checks run for it.
                index = GetVMIndex(vmInfo, vmObject.Id);
                if (index < 0)
                {
                    errorMessage = string.Format("Failed to take backup of VM {0} as it does not exist on host {1}.", vmObject.GetDescription(), System.Environment.MachineName);
                    LogManager.LogReport(errorMessage, request.Context);
                    vmBackupStatus[vmObject.Id.ToLower()] = VMResults._failed;
                    continue;
                }

                // Check if all the volume security styles are supported
                    List<string> lstIncompVolumesSecurityStyles = new List<string>();

                    StringBuilder strBldr = new StringBuilder();
                    // The header is built for every VM but is only used if the security style
                    // check fails with incompatible volumes listed.
                    strBldr.Append(string.Format("Failed to take backup of VM {0} on Hyper-V host {1}, Volume Security Style of all VHDs must be NTFS. {2}", vmObject.GetDescription(), System.Environment.MachineName, Environment.NewLine));

                // A failed check with volumes listed sets licenseCheckFailed, and that leads to
                // the error raised after the loop. A failed check with no volumes listed only
                // fails this VM.
                if (!ValidateVMsVolumeSecurityStyle(vmInfo[index], lstIncompVolumesSecurityStyles))
                {
                    if (lstIncompVolumesSecurityStyles.Count > 0)
                    {
                        StringBuilder errMsg = new StringBuilder();
                        errMsg.Append (string.Join("; ", lstIncompVolumesSecurityStyles.ToArray()));
                        strBldr.Append(errMsg);               
                        loggedString.Append(strBldr);
                        LogManager.LogReport(loggedString.ToString(), request.Context);
                        licenseCheckFailed = true;
                    }
                    else
                    {
                        LogManager.LogReport(string.Format("Failed to take backup of VM {0} on Hyper-V host {1}.", vmObject.GetDescription(), System.Environment.MachineName), request.Context);
                    }
                    vmBackupStatus.Add(vmObject.Id, VMResults._failed);
                    continue;
                }
                else 
                {
                    // The check passed, but some volumes were still listed. They are reported, and
                    // the VM stays a candidate.
                    if (lstIncompVolumesSecurityStyles.Count > 0)
                    {
                        StringBuilder errMsg = new StringBuilder();
                        errMsg.Append(string.Join("; ", lstIncompVolumesSecurityStyles.ToArray()));                        
                        LogManager.LogReport(errMsg.ToString(), request.Context);
                    }
                }

                // Check the storage footprint of the VM
                List<string> lstProblematicComps = new List<string>();
                // Any component the storage check cannot list fails this VM. The listed components
                // are named in the report when there are any.
                if (!ValidateVMsStorageFootPrint(vmInfo[index], lstProblematicComps))
                {   
                    if (lstProblematicComps.Count > 0)
                    {
                        string lstProblematicComp = string.Join("; ", lstProblematicComps.ToArray());
                        LogManager.LogReport(string.Format("Failed to take backup of VM {0} as SnapDrive for Windows is unable to enumerate the following components(s) : ({1}) for the VM on Hyper-V host {2} ", vmObject.GetDescription(), lstProblematicComp, System.Environment.MachineName), request.Context);
                    }
                    else
                    {
                        LogManager.LogReport(string.Format("Failed to take backup of VM {0} as SnapDrive for Windows is unable to enumerate components for the VM on Hyper-V host {1} ", vmObject.GetDescription(), System.Environment.MachineName), request.Context);
                    }
                    vmBackupStatus.Add(vmObject.Id.ToLower(), VMResults._failed);
                    continue;
                }

                LogManager.Log(eLogLevel.Info, "Adding VM {0} for license check...", vmObject.Id);

                // VM is a valid backup candidate
                licenseCheckObjs.Add(vmObject);

                // Create a SmAppInstance to describe the target of the backup
                SmAppInstance appInstance = new SmAppInstance(vmObject.Host, "smhv");
                
                // Create a backup object                
                SmBackup backup = new SmBackup();
                backup.AppInstance = appInstance;
                backup.AppObject = vmObject;
                backup.BackupId = backupId;
                backup.BackupName = backupName;
                backup.BackupTime = backupStartTime;
                // Records built here are marked crash consistent.
                backup.BackupType = BackupTypes._crashconsistent;

                LogManager.LogReport("Retrieving VSS Component information...", request.Context);
                VssWriterComponentInfo VSSComponent = new VssWriterComponentInfo();
                // The VSS component pairs the Hyper-V writer id with a component path taken from
                // the VM id, so the backup can be matched to that VM's writer component.
                VSSComponent.sWriterId = HyperVVssHelper.strHyperVWriterId;
                VSSComponent.sComponentPathName = HyperVVssHelper.GetVSSComponentName(vmObject.Id);
                LogManager.LogReport(string.Format("VSS Component Path : {0}", VSSComponent.sComponentPathName), request.Context);
                LogManager.LogReport("Retrieval of VSS Component information completed successfully.", request.Context);

                LogManager.LogReport("Retrieving snapinfo information ...", request.Context);
                // Each VM gets its own SnapInfo path under the application's SnapInfo directory,
                // worked out from the VM and its backup record.
                SmSnapInfoPath SnapInfoPath = snapInfoMgr.GetSnapInfoforBackup(snapInfoDir, vmObject, backup);
                LogManager.LogReport(string.Format("SnapInfo path is: {0}", SnapInfoPath.SnapInfo), request.Context);

                SmBackupInfo backupInfo = new SmBackupInfo(VSSComponent, SnapInfoPath, backup, vmObject);
                lstBackupInfo.Add(backupInfo);
            }

            // Checked only after the loop, so all VMs are examined and reported before the
            // security style error is raised.
            if (licenseCheckFailed == true)
            {
                LogManager.LogReport(loggedString.ToString(), request.Context);
                SmExceptionHandler.ProcessSmError("NTFS Volume security validation error occured, please check the report for more details.", request.Context);
            }

           
            // License check
            if (lstBackupInfo.Count > 0)
            {
                SmLicenseManager licenseManager = new SmLicenseManager(licenseCheckObjs);
                if (!licenseManager.IsProductLicensed(false))
                {
                    string message = string.Format("SnapManager for Hyper-V is not licensed on the host or in the Storage System, backup is aborted");
                    LogManager.Log(message);
                    LogManager.LogReport(message,request.Context);
                    SmExceptionHandler.ProcessSmError(message, request.Context);
                }

            }
        }
    }
}
