/*
 * Coordinates Hyper-V VM backups on clustered hosts and checks VMs before a backup.
 * ProcessSharedVirtualMachines detects the cluster through WMI and decides whether the caller
 * should back up locally. If not, it splits the request into per-node tasks, runs them, and then
 * creates a SnapInfo backup on the node that owns the SnapInfo disk. The Validate* methods check
 * each VM's filer footprint, the NTFS security style of SAN VMs, and that every VM in a set has
 * the same storage type. GetVMEnumerationData fills the shared vmInfo field from the request
 * context, or from a local enumeration that it then pushes to the VM cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using SnapMgrHelper;

namespace GaldaLor.SnapManager
{
    public partial class HyperVBackupRestoreEngine
    {
        /// <summary>
        /// Only reports the static isDistBackupPossible field; nothing in this method computes it.
        /// </summary>
        public static bool isDistributedBackupPossible()
        {
            return (isDistBackupPossible);
        }

        /// <summary>
        /// bProcess tells the caller whether to back up the request itself. It stays true for
        /// non-clustered hosts, node-scoped requests and redirected requests. It is false only when
        /// this call has split the request into per-node tasks and run them.
        /// </summary>
        protected void ProcessSharedVirtualMachines(SmBackupRequest request, out bool bProcess)
        {
            // Set before any work, so an exception thrown before the cluster decision still leaves
            // the caller processing locally. After bProcess becomes false below, a later exception
            // leaves it false.
            bProcess = true;
            try
            {
                LogManager.Log("HyperVBackupRestoreEngine::ProcessSharedVirtualMachines-Enter");
                // Check to see if the clustered VMs need to be backed up
                strClusterName = string.Empty;
                // The shared cluster fields are reset on every call, so values from an earlier
                // request cannot leak into this one.
                bCluster = false;
                lstNodes = new List<string>();

                LogManager.LogReport(string.Format("Checking if [{0}] is a clustered system..", request.AppInstance.Name), request.Context);
                // Check to see if the VM set is not clustered
                SMWMIClusterWrapper cluster = new SMWMIClusterWrapper(request.AppInstance.Name);
                // IsClusterSystem returns the cluster flag and fills the cluster name and node
                // list through its out parameters.
                bCluster = cluster.IsClusterSystem(out strClusterName, out lstNodes);

                if (!bCluster)
                {
                    // This is not a clustered system. Continue with backup of local VMs
                    LogManager.LogReport(string.Format("[{0}] is not a clustered system..", request.AppInstance.Name), request.Context);
                    bProcess = true;
                    return;
                }

                //If this is a shared VM backup, then coordinate a distributed HyperVBackup
                if (strClusterName.ToLower() != request.AppInstance.Name.ToLower())
                {
                    // This is a clustered system. Check if we are backing up VMs that are owned by non-clustered resource
                    // In this case, this means that VMs that are backed in this backup
                    // are non-clustered. These VMs are owned by node name that is part of the cluster
                    LogManager.LogReport(string.Format("[{0}] is a clustered system. However the backup request is in the context of dedicated VMs in node: {1}",
                        request.AppInstance.Name, request.AppInstance.Name), request.Context);
                    // The request names a cluster node rather than the cluster itself. For
                    // example, cluster "CLUS1" with request "node1" compares "clus1" with "node1"
                    // in lower case and lands here. It is then handled as a plain local backup,
                    // with the cluster flag cleared and the node list emptied.
                    bCluster = false;
                    lstNodes.Clear();
                    bProcess = true;
                    return;
                }

                LogManager.LogReport(string.Format("[{0}] is a clustered system..", request.AppInstance.Name), request.Context);

                // Check if the cluster request is being re-directed.
                LogManager.LogReport(string.Format("Checking if the request is re-directed from owner node of the cluster.."), request.Context);
                // Any non-empty value under the redirect key counts as redirected; its content is
                // not examined. Such a request is processed locally and not split again.
                string strRedirect = request.Context[SmKeys._redirected_to_owner, Types._str];
                if (!String.IsNullOrEmpty(strRedirect))
                {
                    LogManager.LogReport(string.Format("The request is re-directed from owner node of the cluster.."), request.Context);
                    // The request is re-directed from owner node of the cluster. Continue with backup
                    bProcess = true;
                    return;
                }
                LogManager.LogReport(string.Format("The request is not re-directed from owner node of the cluster.."), request.Context);

                // Don't process the request by caller as we will re-direct the request to node(s) 
                // with dedicated VM(s)
                bProcess = false;

                // The request entails backup of clustered VMs
                Dictionary<string, SmBackupRequest> mapBackupRequests = new Dictionary<string, SmBackupRequest>();

                // This function processes the clustered VM backup request.
                // All the requests for clustered VMs is replaced with non-clustered VM
                // requests that use semantics of SMHV cluster
                mapBackupRequests = CreateClusterBackupRequests(request);

                // Construct jobs
                LogManager.LogReport(string.Format("Constructing backup tasks"), request.Context);
                // One task is built per map entry: the key is passed as the task's first argument
                // and the value is the sub-request it runs.
                List<HyperVBackupTask> tasks = new List<HyperVBackupTask>();
                foreach (KeyValuePair<string, SmBackupRequest> kv in mapBackupRequests)
                {
                    HyperVBackupTask task = new HyperVBackupTask(kv.Key, kv.Value);
                    tasks.Add(task);
                }
                LogManager.LogReport(string.Format("Construction of backup tasks completed successfully."), request.Context);

                // We have a list of backup requests to process
                LogManager.LogReport(string.Format("Executing backup tasks.."), request.Context);
                bool bError = false;
                // Each task is started and then waited on before the next one starts. A failed
                // task sets bError but does not stop the remaining tasks.
                foreach (HyperVBackupTask task in tasks)
                {
                    LogManager.LogReport(string.Format("Starting execution of backup task {0}", task.GetDescription()), request.Context);
                    task.Execute();
                    LogManager.LogReport(string.Format("Waiting for execution of backup task {0} to complete", task.GetDescription()), request.Context);
                    task.Wait();

                    // Only eSuccess counts as success; any other status marks the whole run as
                    // failed.
                    if (task.status != SmStatus.eSuccess)
                        // At least one task failed, continue with other task execution
                        bError = true;
                }

                // The internal-request flag in the shared Data is set to "False" after all tasks
                // finish. The SnapInfo request below reuses this same Data object.
                request.Data[SmKeys._internal_req] = new SmKeyValue(SmKeys._internal_req, "False", Types._bool);


                // If any per-node task failed, the report is finalized as failed and the SnapInfo
                // backup is skipped.
                if (bError)
                {
                    // Failed
                    LogManager.FinalizeReport("Failed", request.Context);
                }
                else
                {
                    try
                    {
                        BackupRepositoryClient channel = null;
                        // Parallel backup request completed. Create SnapInfo on the SnapInfo disk owner node
                        SmSnapInfoManager snapInfomgr = new SmSnapInfoManager();
                        LogManager.LogReport("Determining Snapinfo disk owner..", request.Context);
                        // The owner node is kept in strSnapInfoOwner. It names the server the
                        // SnapInfo backup is sent to, with the port looked up for that node.
                        snapInfomgr.GetSnapInfoDiskOwner(request.AppInstance, out this.strSnapInfoOwner);
                        LogManager.LogReport("Determining Snapinfo disk owner completed successfully.", request.Context);
                        LogManager.LogReport(string.Format("SnapInfo Disk owner: {0}", this.strSnapInfoOwner), request.Context);
                        SnapManagerServer snapMgrServer = new SnapManagerServer(this.strSnapInfoOwner, PortHelper.GetPortHelper().GetPort(this.strSnapInfoOwner));
                        channel = BackupRepositoryClientFactory.CreateInstance(snapMgrServer);
                        // The SnapInfo request shares the original request's Context, AppInstance
                        // and Data objects rather than building new ones.
                        SmCreateSnapInfoBackupRequest sibackuprequest = new SmCreateSnapInfoBackupRequest() { Context = request.Context, AppInstance = request.AppInstance, Data = request.Data };
                        SmCreateSnapInfoBackupResponse sibackupresponse = channel.channel.CreateSnapInfoBackup(sibackuprequest);
                        //Add the loctaor objects(if any) of snapinfo backup to the request structure
                        if (sibackupresponse.SnapshotLocatorObjects.Count > 0)
                        {
                            // Locators returned by the SnapInfo backup are appended to the
                            // request, which is stored in the sibackuprequest field before the
                            // mirror and vault update runs.
                            sibackuprequest.SnapshotLocatorObjects.AddRange(sibackupresponse.SnapshotLocatorObjects);
                        }
                        // Now take a mirror update on the snapinfo disk owner node
                        this.sibackuprequest = sibackuprequest;
                        ProcessSnapInfoMirrorAndVaulUpdateForCluster(request);
                    }
                    catch (Exception ex)
                    {
                        // A SnapInfo failure finalizes the report as failed before the error is
                        // passed to the exception handler.
                        LogManager.Log("SnapInfo backup failed. Marking the report as failed.");
                        LogManager.FinalizeReport("Failed", request.Context);
                        SmExceptionHandler.ProcessSmError("Failed to create SnapInfo backup.", ex);
                    }
                    // The backup was a success. Save the report
                    LogManager.FinalizeReport("OK", request.Context);
                }
            }
            catch (Exception ex)
            {
                // Errors from the cluster check, the task runs or the report handling reach this
                // handler together with the request context.
                SmExceptionHandler.ProcessSmError("An error occured while processing backup request for clustered VMs", ex, request.Context);
            }
            catch
            {
                // Catches thrown objects that do not derive from Exception.
                SmExceptionHandler.ProcessSmError("An error occured while processing backup request for clustered VMs", request.Context);
            }
            finally
            {
                // Runs on every exit path, including the early returns above.
                LogManager.Log("HyperVBackupRestoreEngine::ProcessSharedVirtualMachines-Exit");
            }            
        }

        /// <summary>
        /// Checks, in order, the snapshot-file location, the configuration location and then each
        /// disk. It returns false at the first failure, leaving exactly one message in the cleared
        /// sErrorList. A missing or empty disk array adds a message but leaves the result true.
        /// </summary>
        private bool ValidateVMsStorageFootPrint(HyperVVMInfoDetail vm, List<string> sErrorList)
        {
            bool bSuccess = true;
            sErrorList.Clear();
            string strError = "";

            //Checking footprint of VM config and snapshot
            if (!ValidateAHVVMDiskInfoSSFootPrint(vm.VDInfoOfVMSnapshotFile, out strError))
            {
                // A null VDInfo gets a guidance message. Otherwise the cause text from the helper
                // is used.
                LogManager.Log("Storage system footprint for Snapshot location for the VM is not valid. VM ID: " + vm.szGUID);
                if (null == vm.VDInfoOfVMSnapshotFile)
                {                    
                    sErrorList.Add("Snapshot location is not valid. This could mean the VM may have an unsupported storage configuration. Please confirm that VM's snapshot file location reside on GaldaLor storage.");
                }
                else
                {
                    // The helper's causes start with ", ", so a missing filer name produces
                    // "Snapshot File-, Filer Name is null or Empty".
                    sErrorList.Add("Snapshot File" + $"-{strError}");
                }
                return false;
            }
            if (!ValidateAHVVMDiskInfoSSFootPrint(vm.VDInfoOfVMConfigurationResource, out strError))
            {
                LogManager.Log("Storage system footprint for configuration for the VM is not valid. VM ID: " + vm.szGUID);
                if (null == vm.VDInfoOfVMConfigurationResource)
                {
                    sErrorList.Add("VM configuration is not valid. This could mean the VM may have an unsupported storage configuration. Please confirm that configuration location reside on GaldaLor storage.");
                }
                else
                {
                    sErrorList.Add("VM Configuration File" + $"-{strError}");
                }
                return false;
            }

            //Checking footprint of VM disk(s)
            if (null == vm.vmDiskArray || vm.vmDiskArray.Count == 0)
            {
                LogManager.Log("Storage system footprint for disk array for the VM is incorrect. VM ID: " + vm.szGUID);                    
                sErrorList.Add("Disk Array Incorrect" + $"-{strError}");               
            }
            else
            {
                string message;
                foreach (HyperVVMDisk vmdisk in vm.vmDiskArray)
                {
                    // A null disk entry and a disk with no VDInfo get different messages, and both
                    // end the check with false.
                    if (vmdisk == null || vmdisk.VHD_VD_INFO == null)
                    {
                        LogManager.Log("Storage system footprint for disk array item for the VM is not valid. VM ID: " + vm.szGUID);
                        message = vmdisk == null ? "Disk Array Incorrect." : "Disk Array Incorrect. This could mean the VM may have an unsupported VHD storage. Please confirm that all the VHDs of VM reside on GaldaLor storage.";
                        sErrorList.Add(message);
                        return false;
                    }
                    // Pass-through LUNs are tested first, then shared disks. Either one skips the
                    // footprint check, so a disk that is both is logged as pass-through.
                    if (true == vmdisk.VHD_VD_INFO.bHyperVPassthrough)
                    {
                        LogManager.Log("Pass through lun, ignoring the verification. VM ID: " + vm.szGUID);
                    }
                    else if (vmdisk.bShared == true)
                    {
                        LogManager.Log("Shared disk, ignoring the verification. VM ID: " + vm.szGUID);
                    }
                    else if (!ValidateAHVVMDiskInfoSSFootPrint(vmdisk.VHD_VD_INFO, out strError))
                    {
                        LogManager.Log("Storage system footprint for disk array item for the VM is not correct. VM ID: " + vm.szGUID);
                        sErrorList.Add("Disk Error -" + $"{strError}");
                        return false;
                    }
                }
            }

            return bSuccess;
        }

        /// <summary>
        /// Unlike the footprint check, this collects every non-NTFS disk of a SAN VM and does not
        /// stop at the first. When the disk array is non-empty, one combined entry is added to
        /// sErrorList whether or not the check passes, so callers should go by the return value.
        /// </summary>
        private bool ValidateVMsVolumeSecurityStyle(HyperVVMInfoDetail vm, List<string> sErrorList)
        {
            bool bSuccess = true;
            sErrorList.Clear();
            StringBuilder sbErrCause = new StringBuilder(string.Empty);
            StringBuilder sbErrMessage = new StringBuilder(string.Empty);

            //Checking formatting style of VM disk(s)
            if (null == vm.vmDiskArray || vm.vmDiskArray.Count == 0)
            {
                string error = string.Format("Disk Array Error: Storage system VHD(s) for the VM Name <{0}>, VM ID <{1}> is either missing or not attached.{2}", vm.szName, vm.szGUID, Environment.NewLine);
                sErrorList.Add(error);
            }
            else
            {
                foreach (HyperVVMDisk vmdisk in vm.vmDiskArray)
                {                    
                    // Only SAN VMs are checked. For other storage types the loop adds
                    // nothing, and the result stays true.
                    if (vm.StorageType == ResourceStorageType.SAN)
                    {
                        if (vmdisk.VHD_VD_INFO != null)
                        {
                            // The boxed enum is compared with Equals, which matches only the same
                            // enum type and the value NTFS.
                            if (!((object)vmdisk.VHD_VD_INFO.VolumeSecurityStyle).Equals(DAPISecurityStyle.NTFS))
                            {
                                string strVHDPath = String.Empty;
                                if (vmdisk.szVHDFullPath != null)
                                    strVHDPath = vmdisk.szVHDFullPath;

                                string strDiskPath = String.Empty;
                                if (vmdisk.VHD_VD_INFO != null)
                                {
                                    if (vmdisk.VHD_VD_INFO.szFilerDiskPath != null)
                                        strDiskPath = vmdisk.VHD_VD_INFO.szFilerDiskPath;
                                }

                                // The cause sentence is appended once per failing disk, so two
                                // non-NTFS disks repeat it twice before the per-disk detail lines.
                                sbErrCause.Append(string.Format("The Volume security style of VM Name <{0}>, VM ID <{1}> must be NTFS. ", vm.szName, vm.szGUID));
                                string error = $"{Environment.NewLine}VHD Path: <{strVHDPath}>, Disk Path: <{strDiskPath}>, Security Style: <{vmdisk.VHD_VD_INFO.VolumeSecurityStyle.ToString()}>";
                                sbErrMessage.Append(error);
                                sbErrMessage.Append(Environment.NewLine);
                                bSuccess = false;
                            }   
                        }
                    }
                }
                
               // The final entry is all cause sentences, then all "VHD Path / Disk Path / Security
               // Style" lines, then a trailing newline.
               sbErrCause.Append(sbErrMessage);
               sbErrCause.Append(Environment.NewLine);
               sErrorList.Add(sbErrCause.ToString());
            }
            return bSuccess;
        }

        /// <summary>
        /// verification based on the multiple values
        /// were assigned to a filer disk structure
        /// </summary>
        /// <returns>true if disk structure is valid</returns>
        /// 
        private bool ValidateAHVVMDiskInfoSSFootPrint(VDInfo vdinfo, out string sErrCause)
        {
            // Fields are checked in order: null object, filer name, volume name, filer disk path.
            // Only the first missing one is reported.
            bool bSuccess = true;
            sErrCause = "";
            if (vdinfo == null)
            {
                sErrCause = "is null";
                return false;
            }

            if (String.IsNullOrEmpty(vdinfo.szFilerName))
            {
                // sErrCause is still empty here, so the result is just ", Filer Name is null or
                // Empty". Callers rely on the leading ", " when prefixing a label.
                sErrCause = sErrCause + ", Filer Name is null or Empty";
                return false;
            }

            if (String.IsNullOrEmpty(vdinfo.szVolumeName))
            {
                sErrCause = sErrCause + ", volume Name is null or Empty";
                return false;
            }

            if (String.IsNullOrEmpty(vdinfo.szFilerDiskPath))
            {
                sErrCause = sErrCause + ", filer path is null or Empty";
                return false;
            }
            return bSuccess;
        }


        /// <summary>
        /// All VMs must share the storage type of the first VM, and Unknown or Mixed is rejected.
        /// For example, SAN plus SAN passes, but SAN plus Mixed fails. An
        /// empty or null list, or a null first entry, returns true with storageType left as
        /// Unknown.
        /// </summary>
        private bool ValidateBackupStorageFootPrint(List<SmHyperVVM> lstVm, out ResourceStorageType storageType)
        {
            storageType = ResourceStorageType.Unknown;
            if (lstVm != null && lstVm.Count > 0 && lstVm[0] != null)
            {
                // The first VM sets the expected type. The loop re-checks that VM too, so a first
                // VM of Unknown or Mixed also fails.
                storageType = lstVm[0].vminfoDetail.StorageType;
                LogUtility.WriteLog(string.Format("VM:{0} has storage type:{1}", lstVm[0].vminfoDetail.szName, storageType));
                foreach (SmHyperVVM vm in lstVm)
                {
                    HyperVVMInfoDetail info = vm.vminfoDetail;
                    // Example: types SAN, SAN, CSV fail at the third VM on the mismatch. A single
                    // Mixed VM fails on the Mixed test even though it matches itself.
                    if (info.StorageType != storageType || info.StorageType == ResourceStorageType.Unknown || info.StorageType == ResourceStorageType.Mixed)
                    {
                        LogUtility.WriteLog(eLogLevel.Warning, string.Format("Invalid storage type: {0} for VM: {1}", info.StorageType, info.szName));
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Context data takes priority. Local enumeration runs only if the vmInfo field is still
        /// null afterwards, so a value left from an earlier call is kept when the context has none.
        /// </summary>
        protected void GetVMEnumerationData(SmBackupRequest request)
        {
            // The context entry is checked for presence before it is read as a string. A missing
            // or empty string leaves vmInfo untouched.
            if (request.Context != null && request.Context[SmhvBackupMetadata.HyperVVMListInfo] != null)
            {
                string strvminfo = request.Context[SmhvBackupMetadata.HyperVVMListInfo, Types._str];
                if (!(String.IsNullOrEmpty(strvminfo)))
                {
                    // If the parsed result is null, the data falls through to the local
                    // enumeration below.
                    HvVMInfo vmInfo = HvBackupHelper.GetVMInfo(strvminfo);
                    if (vmInfo != null)
                    {
                        LogManager.Log("Retrieving VM enumeration data from request context...");
                        this.vmInfo = vmInfo.vmInfo;
                    }
                }
            }
            if (this.vmInfo == null)
            {
                LogManager.Log("Did not receive any VM enumeration from request context. Will call SDW VM enumeration...");
                NextGenVMEnumerator vmenum = new NextGenVMEnumerator("localhost");
                // The bCrashConsistentBackup field is passed to the enumeration of local VMs with
                // their storage footprint.
                this.vmInfo = vmenum.EnumerateVirtualMachinesWithStorageFootprint(bCrashConsistentBackup);

                //Update the HyperVVMCache with the enumerated VMs
                try
                {
                    // The cache update goes to this machine's own server at the port PortHelper
                    // reports for it. A failure is only logged, and the enumerated vmInfo is still
                    // used.
                    var smServer = new SnapManagerServer(Environment.MachineName, PortHelper.GetPortHelper().GetPort(Environment.MachineName));
                    var smHypervMgmtClient = HyperVManagementClientFactory.CreateInstance(smServer);
                    SmhvUpdateHyperVVMCacheRequest updatereq = new SmhvUpdateHyperVVMCacheRequest();
                    updatereq.CacheUpdateOperation = SmCacheUpdateOperation.Add;
                    updatereq.VMDetails = this.vmInfo;                    
                    var updateresponse = smHypervMgmtClient.channel.UpdateHyperVVMCache(updatereq);
                }
                catch(Exception ex)
                {
                    LogManager.LogEx("GetVMEnumerationData - Failed to update the HyperVVMCache", ex);
                }
            }
        }
    }
}
