/*
 * Simulates a Hyper-V VM restore without restoring anything, handles VSS requester events during
 * backup, and runs post-backup policy handlers. SimulateRecovery reads the VM's backup metadata
 * and confirms the VM is in the backup. It then picks a restore host: the local machine for a
 * non-clustered VM, or a cluster node chosen by GetRestoreHost, forwarding the request when that
 * node is another host. It may then check the current VM configuration against the backup and
 * return a warning message. The partial class shares fields across methods: GetRestoreHost sets
 * bCluster, strClusterName and lstNodes, which ProcessPolicies reads.
 * VerifyVMConfigurationForRestore replaces vmInfo, which ProcessOfflineBackup uses to look up
 * clustered VMs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ServiceModel;
using System.Management;
using System.Linq;

using SnapMgrAdaptor;

using SnapMgrHelper;
using System.IO;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Security.Permissions;
using System.Security;
using SnapDrive.Proxy;
using System.Linq.Expressions;
using System.Runtime.Serialization.Json;

namespace GaldaLor.SnapManager
{
    #region HyperVBackupRestoreEngine
    public partial class HyperVBackupRestoreEngine
    {
        #region Simulate Recovery
        /// <summary>
        /// Returns a response whose ConfigVerificationMsg holds the first warning found, or nothing
        /// when no check ran. Its RestoreHost names the host chosen for the restore. Errors go to
        /// SmExceptionHandler in the catch blocks, and every local path still returns the same
        /// response object.
        /// </summary>
        public SmSimulateRecoveryResponse SimulateRecovery(SmSimulateRecoveryRequest request)
        {
            LogManager.Log(eLogLevel.Verbose, "Enter HyperVRestoreEngine::SimulateRecovery");
            SmSimulateRecoveryResponse response = new SmSimulateRecoveryResponse();
            // SAN is only a starting value. It is overwritten from the backed-up VM details as
            // soon as the metadata is deserialized.
            ResourceStorageType resourceStorageType = ResourceStorageType.SAN;
            try
            {
                SmObject vm = request.AppObject;

                HyperVVMInfoDetail vmConfigInfo = null;
                // The serialized HyperVVMInfo entry gives the VM's storage type and whether it was
                // clustered at backup time. Both of these decide how the restore host is picked
                // later on.
                vmConfigInfo = SmSerializer.DeSerializeStr<HyperVVMInfoDetail>(request.Backup.Metadata[SmhvBackupMetadata.HyperVVMInfo].Value);
                resourceStorageType = vmConfigInfo.StorageType;

                // A crash-consistent backup records the VM's files under VM_File_Data. An
                // application-consistent one keeps VSS metadata instead, so this flag decides
                // which entry is searched for the VM and its volumes.
                bool bRestoreFromCrashConsistentBackup = HvBackupHelper.IsBackupCrashConsistent(request.Backup);
                LogManager.Log("Restoring from crash consistent backup? : " + bRestoreFromCrashConsistentBackup.ToString());

                VssBackupInfo backupInfo = null;
                bool bVMIdFound = false;
                List<string> affectedVolumesList = null;

                if (bRestoreFromCrashConsistentBackup)
                {
                    // The entry is a single key/value pair: the backed-up VM's id and its file
                    // data. Only one VM can match here.
                    KeyValuePair<string, HyperVVMFileData> backedupVMFileData =
                        SmSerializer.ReadObject<KeyValuePair<string, HyperVVMFileData>>
                        (request.Backup.Metadata[SmBackupMetadata.VM_File_Data].Value);

                    // The ids are compared case-insensitively. For example, a stored key "ABC-1"
                    // matches a requested id "abc-1".
                    if (backedupVMFileData.Key.ToLower().Equals(vm.Id.ToLower()))
                    {
                        bVMIdFound = true;
                        // RootPathsOrVolumes becomes the volume list that GetRestoreHost checks on
                        // each node when the VM is not found anywhere.
                        affectedVolumesList = backedupVMFileData.Value.RootPathsOrVolumes;
                    }
                }
                else
                {
                    string strVssMetadataStr = request.Backup.Metadata[(SmBackupMetadata.Vss_Metadata)].Value;
                    backupInfo = SmSerializer.DeSerializeStr<VssBackupInfo>(strVssMetadataStr);

                    // A null result is treated as the VM being absent from the VSS components of
                    // the backup.
                    VssComponentInfo affectedVMCompInfo = HyperVVssHelper.GetBackedUpVM(backupInfo, vm.Id);
                    if (affectedVMCompInfo != null)
                    {
                        bVMIdFound = true;
                        affectedVolumesList = affectedVMCompInfo.AffectedVolumesList;
                    }
                }

                // Both metadata paths must set this flag. Otherwise the VM is reported as missing
                // before any host selection or verification starts.
                if (!bVMIdFound)
                {
                    SmExceptionHandler.ProcessSmError("Fatal Error: The virtual machine specified for restore is not present in the backup.");
                }

                if (!vmConfigInfo.bClustered)
                {
                    LogManager.LogReport(string.Format("The backup metadata indicates that the VM was not clustered at the time of backup. Will restore the VM on local host {0}.", Environment.MachineName), request.Context);
                    // Writing the host into the request context lets the finally block copy it
                    // into response.RestoreHost.
                    request.Context[SmKeys._restore_host, Types._str] = Environment.MachineName;
                }
                else
                {
                    // A restore host already set in the context skips host selection. Before
                    // forwarding, the code below writes the chosen host into this same request, so
                    // a forwarded request arrives with the key filled. It then takes the local
                    // branch instead of being forwarded again.
                    if (string.IsNullOrEmpty(request.Context[SmKeys._restore_host, Types._str]))
                    {
                        LogManager.Log(eLogLevel.Info, "Finding the host for simulate recovery operation...");
                        //The VM is clustered. It may or may not exist on the host on which the
                        //task has been scheduled. Select host accordingly.
                        string strSelectedRestoreHost
                            = GetRestoreHost(vm, request, affectedVolumesList, bRestoreFromCrashConsistentBackup, resourceStorageType);
                        LogManager.Log(eLogLevel.Info, "Restore host is {0}", strSelectedRestoreHost);

                        // The host is recorded before forwarding so the receiving server sees it
                        // in the context.
                        request.Context[SmKeys._restore_host, Types._str] = strSelectedRestoreHost;

                        // An empty host name, or one that matches this machine ignoring case,
                        // keeps the work local. Any other name sends the whole request to that
                        // host.
                        if (!strSelectedRestoreHost.Equals(string.Empty)
                            && !strSelectedRestoreHost.ToLower().Equals(System.Environment.MachineName.ToLower()))
                        {
                            //Need to reroute the request to another host for graceful completion of the operation.
                            LogManager.Log(eLogLevel.Info, "Routing simulate recovery request to host {0}", strSelectedRestoreHost);
                            SnapManagerServer server = new SnapManagerServer(strSelectedRestoreHost, PortHelper.GetPortHelper().GetPort(strSelectedRestoreHost));
                            RecoveryServiceClient cli = RecoveryServiceClientFactory.CreateInstance(server);
                            // The remote host's response is returned as is. None of the checks
                            // below run on this machine.
                            return ((ISmRecoveryService)cli.channel).SimulateRecovery(request);
                        }
                        {
                            // This block has no condition. It is reached whenever the request was
                            // not forwarded above.
                            LogManager.Log(eLogLevel.Info, "Will continue simulate recovery operation on local host {0}", strSelectedRestoreHost);
                        }
                    }
                    else
                    {
                        LogManager.Log(eLogLevel.Info, "The simulate recovery request has been directed to local host");
                    }
                }

                // With the existing-data setting on, an application-consistent backup returns at
                // once with the notice and skips VM configuration checks. A crash-consistent
                // backup only records the notice and goes on. The notice can still be replaced by
                // the verification result below.
                if (IsVMRestoreFromExistingDataEnabled())
                {
                    if (bRestoreFromCrashConsistentBackup)
                    {
                        response.ConfigVerificationMsg = "The setting to restore virtual machine from existing data on the volume has been enabled. This setting will be ignored as the backup being restored is a crash consistent backup.";
                    }
                    else
                    {
                        response.ConfigVerificationMsg = "The setting to restore virtual machine from existing data on the volume has been enabled. With this setting, the restore operation will not restore the VM data. The VM data must be restored manually on the LUNs prior to starting restore.";
                        return response;
                    }
                }

                //Verify VM configuration only if the user has checked verify vm configuration option in GUI.
                if (request.Data != null && request.Data[OperationDataConstants.VERIFY_VM_CONFIG] != null)
                {
                    // The flag value goes through Convert.ToBoolean. A value that cannot be
                    // converted raises an exception, which the general catch below handles.
                    bool verifyVMConfig = Convert.ToBoolean(request.Data[OperationDataConstants.VERIFY_VM_CONFIG].Value);
                    if (verifyVMConfig)
                    {
                        LogManager.Log(eLogLevel.Info, "Verifying VM configuration...");
                        // The returned text is the first mismatch found. An empty string means the
                        // current configuration matched the backup.
                        response.ConfigVerificationMsg = VerifyVMConfigurationForRestore(vm, vmConfigInfo, bRestoreFromCrashConsistentBackup);
                        return response;
                    }
                }

                return response;
            }
            catch (FaultException<SmFault> e)
            {
                SmExceptionHandler.ProcessSmError(e, request.Context);
                return response;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured during simulate recovery.", ex, request.Context);
                return response;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An Unknown error occured during simulate recovery.", request.Context);
                return response;
            }
            finally
            {
                // This runs on every exit, including errors, so the local response reports
                // whatever host was stored in the context. A host set earlier in the response is
                // left unchanged.
                if (string.IsNullOrEmpty(response.RestoreHost))
                {
                    response.RestoreHost = request.Context[SmKeys._restore_host, Types._str];
                }
                LogManager.Log(eLogLevel.Verbose, "Exit HyperVRestoreEngine::SimulateRecovery");
            }
        }

        /// <summary>
        /// Reads a numeric flag from the service's Parameters registry key, and any value above
        /// zero turns the setting on. A missing value comes back as the null default, and
        /// Convert.ToInt32(null) yields 0, giving false. A value that cannot be converted is logged
        /// and also gives false.
        /// </summary>
        protected bool IsVMRestoreFromExistingDataEnabled()
        {
            try
            {
                string strRegPath = RegistryConstants.REG_KEY_PARAMETERS;
                object objTurnOnReg = RegistryManager.ReadParametersValue(strRegPath,
                                RegistryConstants.REG_VALUE_RESTORE_FROM_EXISTING_DATA, null);

                int iTurnOnReg = Convert.ToInt32(objTurnOnReg);
                if (iTurnOnReg > 0) return true;
            }
            catch (Exception ex)
            {
                LogManager.Log(eLogLevel.Error, "Failed to read the registry key to restore VM from existing data. Error {0}.", ex.Message);
            }
            return false;
        }

        #region Subscribe/Unsubscribe to VSS requester offline backup and progress events
        /// <summary>
        /// Attaches ProcessOfflineBackup to the adaptor's offline-backup event, so the adaptor
        /// calls it with a VSS component path. A null adaptor is ignored.
        /// </summary>
        protected void SubscribeToVSSReqOfflineBackupEvent(CElsatraVSSRequestorAdaptor vssAdaptor)
        {
            try
            {
                if (vssAdaptor != null)
                {
                    vssAdaptor.OnVssRequesterOfflineBackupEvent += new OnVssRequesterOfflineBackup(ProcessOfflineBackup);
                }
            }
            catch (Exception ex)
            {
                LogManager.Log(eLogLevel.Error, "Error occurred while subscribing to the VSS requster offline backup event.");
                SmExceptionHandler.ProcessSmError("Failed to subscribe to requester offline backup event.", ex);
            }
        }

        /// <summary>
        /// Attaches ProcessVSSRequesterProgress so requester progress text reaches the operation
        /// report. A null adaptor is ignored.
        /// </summary>
        protected void SubscribeToVSSReqProgressEvent(CElsatraVSSRequestorAdaptor vssAdaptor)
        {
            try
            {
                if (vssAdaptor != null)
                {
                    vssAdaptor.OnVssRequesterOpProgressEvent += new OnVssRequesterOpProgress(ProcessVSSRequesterProgress);
                }
            }
            catch (Exception ex)
            {
                LogManager.Log(eLogLevel.Error, "Error occurred while subscribing to the VSS requster progress event.");
                SmExceptionHandler.ProcessSmError("Failed to subscribe to requester progress event.", ex);
            }
        }

        /// <summary>
        /// Writes each progress message to the report of the operation held in this.context, so
        /// that field must be set before events arrive.
        /// </summary>
        public void ProcessVSSRequesterProgress(string msg)
        {
            LogManager.LogReport(msg, this.context);
        }

        /// <summary>
        /// For a clustered VM named by a VSS component path, takes its cluster resource offline and
        /// records the VM id in lstVMResourcesTakenOfflineForBackup. Lookups use vmInfo and lstVms,
        /// so both must be filled before the event fires. A VM that is unknown, not clustered, set
        /// to the offline shutdown action, or already offline or failed is logged and left alone.
        /// </summary>
        public void ProcessOfflineBackup(string componentPath)
        {
            int iCompIndex;

            LogManager.Log(eLogLevel.Info, "Got the event to process offline backup for component {0}...", componentPath);

            String strVmGuid = HyperVVssHelper.GetVMGuidFromVSSComponentName(componentPath);

            // GetVMIndex returns -1 for a null or empty vmInfo as well, so an unpopulated list
            // also ends here.
            iCompIndex = GetVMIndex(vmInfo, strVmGuid);
            if (iCompIndex < 0 || vmInfo[iCompIndex].bClustered == false)
            {
                LogManager.Log(eLogLevel.Warning, "VM {0} does not exist or is not clustered.", strVmGuid);
                return;
            }

            // lstVms is searched separately from vmInfo because the cluster state and shutdown
            // action are read from its vminfoDetail entries.
            SmHyperVVM foundVM = lstVms.Find(vm => vm.Id.ToLower() == strVmGuid.ToLower());

            if (foundVM != null && foundVM.vminfoDetail != null)
            {

                // When the shutdown action already equals the cluster helper's offline value, the
                // resource is not taken offline here.
                if (foundVM.vminfoDetail.dwShutDownActionState == HyperVClusterHelper._vm_shutdown_action_offline)
                {
                    LogManager.Log(eLogLevel.Warning, "Skipping offline of VM resource {0} as the VM ShutdownAction is set to 0.", foundVM.Id);
                    return;
                }

                if (foundVM.vminfoDetail.eCluster_Resource_state == SMClusterResourceState.ClusterResourceOffline
                    || foundVM.vminfoDetail.eCluster_Resource_state == SMClusterResourceState.ClusterResourceFailed)
                {
                    LogManager.Log(eLogLevel.Warning, "Cluster resource {0} for VM {1} is already in offline / failed state {2}.",
                        foundVM.Id, strVmGuid, foundVM.vminfoDetail.eCluster_Resource_state);
                    return;
                }

                ClusterResourceWrapper clusterResourceOfflinePlugin = new ClusterResourceWrapper();
                // The resource name is the VM resource type, a space, then the VM name. For a type
                // T and a VM named "Web01", the name is "T Web01".
                string strClusterResourceName = HyperVClusterHelper._vm_resource_type + " " + foundVM.Name;

                LogManager.Log("ResName: " + strClusterResourceName);
                clusterResourceOfflinePlugin.OfflineResource(strClusterResourceName, HyperVClusterHelper._vm_resource_type);
                // Only VMs that actually went through OfflineResource are added, so the list shows
                // which resources this backup took offline.
                lstVMResourcesTakenOfflineForBackup.Add(foundVM.Id);
            }
        }

        /// <summary>
        /// Removing a new delegate instance works because C# delegate removal matches on target
        /// object and method. It detaches the handler added by SubscribeToVSSReqOfflineBackupEvent.
        /// </summary>
        protected void UnsubscribeFromVSSReqOfflineBackupEvent(CElsatraVSSRequestorAdaptor vssAdaptor)
        {
            try
            {
                if (vssAdaptor != null)
                {
                    vssAdaptor.OnVssRequesterOfflineBackupEvent -= new OnVssRequesterOfflineBackup(ProcessOfflineBackup);
                }
            }
            catch (Exception ex)
            {
                LogManager.Log(eLogLevel.Error, "Error occurred while unsubscribing from the VSS requster offline backup event.");
                SmExceptionHandler.ProcessSmError("Failed to unsubscribe from requester offline backup event.", ex);
            }
        }

        /// <summary>
        /// Detaches the progress handler in the same way as the offline-backup unsubscribe. A null
        /// adaptor is ignored.
        /// </summary>
        protected void UnsubscribeFromVSSReqProgressEvent(CElsatraVSSRequestorAdaptor vssAdaptor)
        {
            try
            {
                if (vssAdaptor != null)
                {
                    vssAdaptor.OnVssRequesterOpProgressEvent -= new OnVssRequesterOpProgress(ProcessVSSRequesterProgress);
                }
            }
            catch (Exception ex)
            {
                LogManager.Log(eLogLevel.Error, "Error occurred while unsubscribing from the VSS requster progress event.");
                SmExceptionHandler.ProcessSmError("Failed to unsubscribe from requester progress event.", ex);
            }
        }
        #endregion
        /// <summary>
        /// Picks the node for restoring a VM that was clustered at backup time. It tries, in order,
        /// the current owner of the VM's cluster resource, then any node where the VM still exists.
        /// After that it uses the local machine for NAS VMs, and finally the first node where every
        /// backed-up volume is visible. It also stores bCluster, strClusterName and lstNodes on the
        /// instance for later use.
        /// </summary>
        protected string GetRestoreHost(SmObject vm, SmRequest request, List<string> vmVolumes,
            bool bRestoreFromCrashConsistentBackup, ResourceStorageType backedupVMType)
        {
            LogManager.LogReport(string.Format("Checking if [{0}] is a clustered system..", vm.Host), request.Context);
            SMWMIClusterWrapper clusterWrapper = new SMWMIClusterWrapper(vm.Host);
            // The cluster check fills the shared cluster name and node list. The node loops below
            // depend on them.
            bCluster = clusterWrapper.IsClusterSystem(out strClusterName, out lstNodes);
            if (!bCluster)
            {
                LogManager.LogReport(string.Format("[{0}] is not a clustered system.", vm.Host), request.Context);
                SmExceptionHandler.ProcessSmError(string.Format("VM was clustered at the time of backup but its host [{1}] is not a clustered system.", vm.Id, vm.Host), request.Context);
            }

            // The VM must be registered against the cluster name itself. For example, a host
            // "HVCLUS" matches cluster "hvclus", but a single node name does not.
            if (strClusterName.ToLower() != vm.Host.ToLower())
            {
                SmExceptionHandler.ProcessSmError(string.Format("[{0}] is a clustered system. The VM was clustered at the time of backup, but now it has been added as a dedicated VM.", vm.Host), request.Context);
            }

            LogManager.LogReport(string.Format("Retrieving resource information for VM [{0}] ", vm.Id), request.Context);
            //Retrieve the resource information of vm
            SMClusterResource HyperVVMResource = null;

            //Get the information of cluster resource template of HyperVVMResource
            HyperVClusterHelper.GetHyperVVMResourceInfo(vm.Host, vm.Id, out HyperVVMResource);


            LogManager.LogReport(string.Format("Retrieval of resource information for VM [{0}] completed successfully.", vm.Id), request.Context);
            // When a cluster resource exists, its owner node is returned directly, and the volume
            // checks below are not made.
            if (HyperVVMResource != null)
            {
                string owner = HyperVVMResource.strOwner;
                LogManager.LogReport(string.Format("Owner of VM [{0}] ", owner), request.Context);
                return owner;
            }
            else
            {
                LogManager.LogReport(string.Format("Cluster resource does not exist for VM [{0}] ", vm.Id), request.Context);
                // Nodes are tried in lstNodes order, and the first node whose enumerated VMs
                // include the id wins. GetVMIndex returns -1 for a null list, so a failed
                // enumeration does not select the node.
                foreach (string node in lstNodes)
                {
                    string strNode = node;
                    List<HyperVVMInfoDetail> vms = null;
                    try
                    {
                        NextGenVMEnumerator enumerator = new NextGenVMEnumerator(strNode);
                        vms = enumerator.EnumerateVirtualMachinesWithoutStorageFootprint(false);
                        if (vms == null)
                        {
                            SmExceptionHandler.ProcessSmError("Fatal Error: The hyper virtual machine enumeration failed.");
                        }
                    }
                    catch (Exception ex)
                    {
                        SmExceptionHandler.ProcessSmError("Fatal Error: The hyper virtual machine enumeration failed.", ex);
                    }

                    int iWhich = GetVMIndex(vms, vm.Id);
                    if (iWhich >= 0)
                    {
                        // VM exists on this node.
                        return strNode;
                    }
                }

                // A NAS VM whose VM was found on no node gets the local machine as the restore
                // host, with no volume check.
                if (backedupVMType == ResourceStorageType.NAS)
                {
                    LogManager.Log(string.Format("GetRestoreHost: Found a NAS VM , Sending node to Restore on , as local host {0}.", Environment.MachineName));
                    return Environment.MachineName;
                }
                    
                //VM does not exist on any of the nodes and the backup is not a crash consistent one.
                // Or the simulate recovery/restore operation is not performed on a Windows 2012 or later host.
                if (bRestoreFromCrashConsistentBackup)
                {
                    // Only when OSInfo.IsWindows2012 returns true can a crash-consistent backup of
                    // a VM that no longer exists move on to the volume search.
                    bool bIsWin2012 = OSInfo.IsWindows2012();
                    if (!bIsWin2012)
                    {
                        SmExceptionHandler.ProcessSmError(string.Format("The specified VM does not exist on host {0} and so it cannot be restored from a crash consistent backup. Use an application consistent backup to restore deleted VM.",
                            vm.Host));
                        return null;
                    }
                }

                // A node qualifies only when every path in vmVolumes can be queried through WMI
                // root\cimv2 on that node. An empty volume list makes the first node qualify.
                foreach (string node in lstNodes)
                {
                    string strNode = node;
                    bool bFound = true;

                    ManagementScope msForVolumes = WMIHelper.ConnectToNamespace(strNode, "\\root\\cimv2");
                    foreach (string vol in vmVolumes)
                    {
                        LogManager.Log(eLogLevel.Info, "Looking for volume {0} on host {1}.", vol, strNode);
                        // Backslashes are doubled because the path goes into a WQL string literal.
                        // For example, C:\ becomes C:\\ in the query.
                        string strVol = vol.Replace("\\", "\\\\");
                        string strQuery = string.Format(WmiQueries._wql_win32_volume_device_id, strVol);

                        ManagementObject volume;

                        try
                        {
                            LogManager.Log(eLogLevel.Verbose, "Executing query: {0}", strQuery);
                            // Only an exception from the lookup marks the volume as missing on
                            // this node. The inner loop then stops and the next node is tried.
                            volume = WMIHelper.GetObject(msForVolumes, strQuery);
                        }
                        catch (Exception e2)
                        {
                            LogManager.LogEx(e2);
                            LogManager.Log(eLogLevel.Error, "Volume {0} NOT found on host {1}.", vol, strNode);
                            bFound = false;
                            break;
                        }
                    }
                    if (bFound == true)
                        return strNode;
                }

                // Reached only when no node passed the volume check, or when lstNodes is empty.
                SmExceptionHandler.ProcessSmError("Fatal Error: Could not find appropriate host with all volumes available for restoring the VM.");
                return null;
            }
        }

        /// <summary>
        /// Compares the VM as it exists on the local host with the backed-up details and returns
        /// the first difference as a message. An empty string means no difference was found. As a
        /// side effect, the shared vmInfo list is replaced with a fresh local enumeration.
        /// </summary>
        protected string VerifyVMConfigurationForRestore(SmObject vm, HyperVVMInfoDetail backedUpVMInfo,
            bool bRestoreFromCrashConsistentBackup)
        {
            NextGenVMEnumerator enumerator;
            try
            {
                enumerator = new NextGenVMEnumerator("localhost");
                // This assignment updates the instance field, not a local variable, so later
                // readers of vmInfo see this local list.
                vmInfo = enumerator.EnumerateVirtualMachinesWithStorageFootprint(true);

                if (vmInfo == null)
                {
                    SmExceptionHandler.ProcessSmError("Fatal Error: The hyper virtual machine enumeration failed.");
                }
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("Fatal Error: The hyper virtual machine enumeration failed.", ex);
            }

            int iWhich = GetVMIndex(vmInfo, vm.Id);
            if (iWhich >= 0)
            {
                string strMessage;
                // Snapshot locations are compared, ignoring case, only when both sides have one. A
                // location missing on either side is not reported.
                if (!string.IsNullOrEmpty(vmInfo[iWhich].szVMSnapshotFileLocation) && !string.IsNullOrEmpty(backedUpVMInfo.szVMSnapshotFileLocation)) {
                    if (!vmInfo[iWhich].szVMSnapshotFileLocation.ToLower().Equals(backedUpVMInfo.szVMSnapshotFileLocation.ToLower()))
                    {
                        strMessage = string.Format("The current virtual machine snapshot file location of the VM [{0}] does not match with that at the time of backup [{1}].",
                            vmInfo[iWhich].szVMSnapshotFileLocation, backedUpVMInfo.szVMSnapshotFileLocation);
                        return strMessage;
                    }
                }

                //Verify that the VHDs configured at the time of backup still exist and have not been removed and that 
                //all VHDs present in the backup are still associated with the VM.
                if (vmInfo[iWhich].vmDiskArray.Count != backedUpVMInfo.vmDiskArray.Count)
                {
                    LogManager.Log(eLogLevel.Error, string.Format("Number of disks currently associated to the VM ({0}) does not match the number " +
                        "of disks at the time of backup ({1}).", vmInfo[iWhich].vmDiskArray.Count, backedUpVMInfo.vmDiskArray.Count));

                    StringBuilder builder = new StringBuilder();
                    builder.Append("Number of VHDs currently associated to the VM does not match the number of VHDs associated to the VM at the time of backup.");
                    builder.Append(" Either the backup does not contain all VHDs currently associated to the VM, or it has some additional VHDs that are no longer associated to the VM.");
                    builder.Append(" If the VM has additional VHDs, they will be no longer associated to the VM after restore.");
                    return builder.ToString(); ;
                }

                // Each Except keeps the disks found on one side only, using the element type's
                // equality, with duplicates removed.
                var differenceInVMs1 = vmInfo[iWhich].vmDiskArray.Except(backedUpVMInfo.vmDiskArray);
                var differenceInVMs2 = backedUpVMInfo.vmDiskArray.Except(vmInfo[iWhich].vmDiskArray);


                if (OSInfo.IsWindows2012R2OrLater())
                {
                    // On Windows 2012 R2 or later, the two one-sided difference sequences are
                    // compared in order. For example, current disks {A,B} against backed-up {A,C}
                    // gives {B} and {C}, which are not equal, so the message is returned.
                    bool bAreVMsTheSame = differenceInVMs1.SequenceEqual(differenceInVMs2);
                    if (!bAreVMsTheSame)
                    {
                        StringBuilder builder = new StringBuilder();
                        builder.Append("Current VHD configuration of the VM is different from that at the time of backup.");
                        builder.Append(Environment.NewLine);
                        builder.Append("Restoring the VM may result in addition of VHDs to the VM or may result in making some existing VHDs orphan.");
                        return builder.ToString();
                    }
                }
                else
                {
                    // On earlier systems, any disk present on only one side is reported.
                    if (differenceInVMs2.Count() > 0 || differenceInVMs1.Count() > 0)
                    {
                        StringBuilder builder = new StringBuilder();
                        builder.Append("Current VHD configuration of the VM is different from that at the time of backup.");
                        builder.Append(Environment.NewLine);
                        builder.Append("Restoring the VM may result in addition of VHDs to the VM or may result in making some existing VHDs orphan.");
                        return builder.ToString();
                    }
                }
            }
            else
            {
                // A VM missing on this host is an error only for a crash-consistent backup when
                // the IsWindows2012 check is false. In every other case the method returns a plain
                // message saying the VM does not exist.
                bool bIsWin2012 = OSInfo.IsWindows2012();
                if (bRestoreFromCrashConsistentBackup && !bIsWin2012)
                {
                    SmExceptionHandler.ProcessSmError(string.Format("The specified VM does not exist on host {0} and so it cannot be restored from a crash consistent backup. Use an application consistent backup to restore deleted VM.",
                    vm.Host));
                }
                else
                {
                    return "The virtual machine specified for restore does not exist.";
                }
            }
            // Verification completed without any errors.
            return string.Empty;
        }

        /// <summary>
        /// Returns the GUID of the first VM whose name matches ignoring case. It returns an empty
        /// string for a null or empty list or when no name matches.
        /// </summary>
        protected string GetComponentGuid(List<HyperVVMInfoDetail> vmInfo, string strComponent)
        {
            if (vmInfo == null || vmInfo.Count <= 0)
                return string.Empty;

            foreach (HyperVVMInfoDetail currVm in vmInfo)
            {
                if (currVm.szName.ToLower() == strComponent.ToLower())
                {
                    return currVm.szGUID;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Maps each requested object, in order, to the GUID of the first VM with the same name
        /// ignoring case. Objects without a match are skipped, so the result can be shorter than
        /// lstSmObjects. Two objects with the same name add the same GUID twice.
        /// </summary>
        protected List<string> GetComponentGuid(List<HyperVVMInfoDetail> vmInfo, List<SmObject> lstSmObjects)
        {
            List<string> lstComponentGuids = new List<string>();

            if (vmInfo == null || vmInfo.Count <= 0 || lstSmObjects == null || lstSmObjects.Count <= 0)
            {
                return lstComponentGuids;
            }
            foreach (SmObject vm in lstSmObjects)
            {
                foreach (HyperVVMInfoDetail host in vmInfo)
                {
                    if (host.szName.ToLower() == vm.Name.ToLower())
                    {
                        lstComponentGuids.Add(host.szGUID);
                        break;
                    }
                }
            }
            return lstComponentGuids;
        }

        /// <summary>
        /// Returns the first subdirectory of the given folder, in whatever order
        /// Directory.GetDirectories lists them. The caller gets one folder even when several exist.
        /// </summary>
        protected string GetBackupFolder(string strBackupSif)
        {
            string[] dirs = System.IO.Directory.GetDirectories(strBackupSif);
            if (dirs == null || dirs.Length <= 0)
            {
                SmExceptionHandler.ProcessSmError("Error: Unable to find VSS metadata files.");
            }
            return dirs[0];
        }

        /// <summary>
        /// Copies the job id, protection group name and protection group id into the backup
        /// metadata, for whichever of these keys the operation data contains. Null data leaves the
        /// metadata unchanged.
        /// </summary>
        protected void SetOperationData(SmBackup backup, SmOperationData data)
        {
            try
            {
                if (data != null)
                {
                    if (data.ContainsKey(SmBackupMetadata.job_id)) backup.Metadata[SmBackupMetadata.job_id, Types._str] = data[SmBackupMetadata.job_id].Value;
                    if (data.ContainsKey(SmBackupMetadata.pg_name)) backup.Metadata[SmBackupMetadata.pg_name, Types._str] = data[SmBackupMetadata.pg_name].Value;
                    if (data.ContainsKey(SmBackupMetadata.pg_id)) backup.Metadata[SmBackupMetadata.pg_id, Types._str] = data[SmBackupMetadata.pg_id].Value;
                }
            }
            catch (Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while setting the operation data in the backup metadata.",e);
            }
            finally
            { }
        }

        /// <summary>
        /// Stores the VSS metadata XML, then the snapshot set id when it is present and not empty,
        /// then the operation data fields. A failure anywhere is reported with a VSS metadata
        /// message.
        /// </summary>
        protected void SetVssMetadata(SmBackup backup, string strVssMetadataXml, VssBackupInfo backupInfo, SmOperationData data)
        {
            try
            {
                backup.Metadata[SmBackupMetadata.Vss_Metadata, Types._str] = strVssMetadataXml;
                if (backupInfo != null && !string.IsNullOrEmpty(backupInfo.sSnapshotSetId))
                {
                    backup.Metadata[SmBackupMetadata.VssSnapshotSetId, Types._str] = backupInfo.sSnapshotSetId;
                }
                SetOperationData(backup, data);
            }
            catch (Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while setting the vss metadata in the backup metadata.", e);
            }
            finally
            { }
        }

        /// <summary>
        /// Reverse of GetComponentGuid: returns the name of the first VM whose GUID matches
        /// ignoring case. Entries with a null GUID are skipped, and the result is empty for null or
        /// empty input or no match.
        /// </summary>
        protected string GetVMName(List<HyperVVMInfoDetail> vmInfo, string strVMGuid)
        {
            string strVmName = string.Empty;

            if (vmInfo == null || vmInfo.Count <= 0 || string.IsNullOrEmpty(strVMGuid))
                return strVmName;

            foreach (HyperVVMInfoDetail currVm in vmInfo)
            {
                if (currVm.szGUID == null)
                {
                    continue;
                }

                if (currVm.szGUID.ToLower() == strVMGuid.ToLower())
                {
                    return currVm.szName;
                }
            }
            return strVmName;
        }

        /// <summary>
        /// Returns the zero-based position of the first VM whose GUID matches ignoring case, or -1.
        /// For example, with GUIDs ["X","Y"] and input "y", the result is 1.
        /// </summary>
        protected int GetVMIndex(List<HyperVVMInfoDetail> vmInfo, string strVMGuid)
        {
            if (vmInfo == null || vmInfo.Count <= 0)
                return -1;

            int iResult = 0;
            foreach (HyperVVMInfoDetail currVm in vmInfo)
            {
                if (currVm.szGUID.ToLower() == strVMGuid.ToLower())
                {
                    return iResult;
                }
                iResult++;
            }
            return -1;
        }
        #endregion
        #region Util
        /// <summary>
        /// Runs the post-backup policies in one PolicyEngine pass. The engine gets four handlers
        /// and policy data built from state left on the instance by the backup: VM list, cluster
        /// flag, repository and its owner, and crash-consistency. Errors are not thrown. They come
        /// back as a status with eError and the wrapped exception.
        /// </summary>
        public SmPolicyExecutionStatus ProcessPolicies (SmBackupRequest request)
        {
            SmPolicyExecutionStatus status = new SmPolicyExecutionStatus();

            try
            {
                LogManager.Log("HyperVBackupRestoreEngine::ProcessPolicies-Enter");
                PolicyEngine engine = new PolicyEngine(request.Context);

                // Handlers are added in this order: script, retention, SnapVault, replication.
                engine.PolicyHandlers.Add(new ScriptExecutionHandler());
                engine.PolicyHandlers.Add(new HvRetentionPolicyHandler());
                engine.PolicyHandlers.Add(new HvSnapVaultHandler());
                engine.PolicyHandlers.Add(new HvReplicationHandler());  //the primary and mirror part of the policy will be called from this

                //Mirror and relationhip update settings
                SmPolicyInfo policyData = PolicyHelper.GetPolicyData(request);

                policyData[SmKeys.vm_data] = lstVms;
                
                policyData[SmKeys.cluster] = bCluster;
                policyData[SmKeys.repository] = repository;
                policyData[SmKeys.repository_owner] = strSnapInfoOwner;
                policyData[SmKeys.crash_consistent_backup] = bCrashConsistentBackup;

                // For an application-consistent backup on a cluster, both SnapInfo update flags
                // are "false" here. ProcessSnapInfoMirrorAndVaulUpdateForCluster is the method
                // that sets the mirror flag to "true". Crash-consistent backups always get both
                // flags "true" plus the backup snapshot list.
                if (bCrashConsistentBackup == false)
                {
                    policyData[SmKeys._SnapInfo_update_for_snapmirror] = bCluster ? "false" : "true";
                    policyData[SmKeys._SnapInfo_update_for_snapvault] = bCluster ? "false" : "true";
                }
                else
                {
                    policyData[SmKeys._SnapInfo_update_for_snapmirror] = "true";
                    policyData[SmKeys._SnapInfo_update_for_snapvault] = "true";
                    policyData[SmKeys.backup_snapshots] = BackupSnaps;
                }

                policyData[SmKeys.sibackup_request] = sibackuprequest;

                SmOperationData operationData = policyData[SmKeys.policy_data] as SmOperationData;
                operationData[SmKeys.process_pre_script, Types._str] = "false";  // signifies that only on-post script section should be processed
                
                engine.Initialize(policyData);
                engine.Execute();

                status = engine.GetStatus();

                return status;
            }
            catch (Exception ex)
            {
                LogManager.LogReport("An error occured while processing policy settings.", ex, request.Context);
                status.ex = new SmException(ex);
                status.status = SmStatus.eError;
                return status;
            }
            catch
            {
                LogManager.LogReport("An unknown error occured while processing policy settings.", request.Context);
                status.ex = new SmException("An unknown error occured while processing policy settings.");
                status.status = SmStatus.eError;
                return status;
            }
            finally
            {
                LogManager.Log("HyperVBackupRestoreEngine::ProcessPolicies-Exit");
            }
        }

        /// <summary>
        /// Runs only the SnapInfo mirror update, and the vault update when enabled, for clustered
        /// backups. It always sets the mirror flag to "true" and uses the same instance state as
        /// ProcessPolicies.
        /// </summary>
        public SmPolicyExecutionStatus ProcessSnapInfoMirrorAndVaulUpdateForCluster(SmBackupRequest request)
        {
            SmPolicyExecutionStatus status = new SmPolicyExecutionStatus();

            try
            {
                LogManager.Log("HyperVBackupRestoreEngine::ProcessSnapInfoMirrorAndVaulUpdateForCluster-Enter");
                PolicyEngine engine = new PolicyEngine(request.Context);
                engine.PolicyHandlers.Add(new HvReplicationHandler());

                //Mirror and relationhip update settings
                SmPolicyInfo policyData = PolicyHelper.GetPolicyData(request);

                // bool.Parse accepts only "true" or "false", ignoring case and surrounding spaces.
                // Any other string throws, and the request ends in the error status below.
                if (bool.Parse(IsSnapVaultEnabled(request)))
                {
                    engine.PolicyHandlers.Add(new HvSnapVaultHandler());
                    policyData[SmKeys._SnapInfo_update_for_snapvault] = "true";
                }

                policyData[SmKeys.vm_data] = lstVms;
                policyData[SmKeys.cluster] = bCluster;
                policyData[SmKeys.repository] = repository;
                policyData[SmKeys._SnapInfo_update_for_snapmirror] = "true";
                policyData[SmKeys.repository_owner] = strSnapInfoOwner;
                policyData[SmKeys.crash_consistent_backup] = bCrashConsistentBackup;
                policyData[SmKeys.sibackup_request] = sibackuprequest;

                SmOperationData operationData = policyData[SmKeys.policy_data] as SmOperationData;
                // As in ProcessPolicies, pre-scripts are turned off for this run through the
                // operation data.
                operationData[SmKeys.process_pre_script, Types._str] = "false";  // signifies that only on-post script section should be processed
                
                engine.Initialize(policyData);
                engine.Execute();
                status = engine.GetStatus();

                return status;
            }
            catch (Exception ex)
            {
                LogManager.LogReport("An error occured while processing ProcessSnapInfoMirrorAndVaulUpdateForCluster settings.", ex, request.Context);
                status.ex = new SmException(ex);
                status.status = SmStatus.eError;
                return status;
            }
            catch
            {
                LogManager.LogReport("An unknown error occured while processing ProcessSnapInfoMirrorAndVaulUpdateForCluster settings.", request.Context);
                status.ex = new SmException("An unknown error occured while processing SnapInfo Mirror update for cluster settings.");
                status.status = SmStatus.eError;
                return status;
            }
            finally
            {
                LogManager.Log("HyperVBackupRestoreEngine::ProcessSnapInfoMirrorAndVaulUpdateForCluster-Exit");
            }
        }

        #endregion  end Util
    }
    #endregion
}
