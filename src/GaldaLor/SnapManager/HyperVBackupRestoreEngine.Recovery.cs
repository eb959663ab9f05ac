/*
 * Restores a Hyper-V virtual machine from a stored backup. The VM is restored either through a
 * VSS-driven restore or by restoring its files from a crash-consistent snapshot, and is then
 * registered again, reconfigured and optionally started. RecoverAppObject drives the sequence: it
 * reads the backup metadata, checks alternate-host paths and licensing, may forward the request to
 * another cluster node, verifies snapshots, takes cluster resources offline or turns the VM off,
 * and then picks the restore path. For alternate-host crash-consistent restores it uses
 * GetAlternateRestorePaths to build the destination file lists and RegisterVM to import the VM
 * from the new locations. State is shared with the rest of the partial class through the context,
 * bCluster and vmInfo fields, and vmInfo is filled by enumeration before GetVMIndex reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using SnapMgrHelper;
using System.IO;
using System.ServiceModel;
using SnapMgrAdaptor;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Linq;
using SDServiceProxy;
using System.Threading;
using System.Xml.XPath;
using SnapDrive.Nsf.Interfaces;

namespace GaldaLor.SnapManager
{
    #region HyperVRestoreEngine Implementation

    public partial class HyperVBackupRestoreEngine
    {
        #region Internal Algorithm and APIs

        /// <summary>
        /// Runs the restore stages in the numbered order, because later stages read values set by
        /// earlier ones: the backup kind, storage type, restore host and VM index. When the request
        /// is forwarded to another node, the method returns that node's response. Otherwise it
        /// returns an empty SmRecoveryResponse after the local steps. Exceptions from the stages
        /// are caught below and reported through SmExceptionHandler, and the same response object
        /// is still returned.
        /// </summary>
        public SmRecoveryResponse RecoverAppObject(SmRecoveryRequest request)
        {           
            LogManager.Log(eLogLevel.Verbose, "Enter HyperVRestoreEngine::RecoverAppObject");
            LogManager.LogReport(string.Format("Processing restore of hyper-V VM on host {0}...", Environment.MachineName), request.Context);
            // Stores the request context in the shared field that other members of the partial
            // class log against.
            context = request.Context;
            SmRecoveryResponse response = new SmRecoveryResponse();
            try
            {
                // Backup metadata is required because every later step reads entries from
                // backup.Metadata by key.
                if (request == null || request.AppObject == null || request.Backup == null
                    || request.Backup.Metadata == null)
                {
                    SmExceptionHandler.ProcessSmError("Invalid Input: The restore request is not valid.",request.Context);
                }
                // The object id is the VM identifier matched against the backup metadata, the
                // cluster resources and the VMs enumerated on this host.
                SmObject obj = request.AppObject;

                LogManager.NotifyEvent(request.Id.Id, "Retrieving backup metadata...", request.Context);

                SmBackup backup = request.Backup;
                //1. Get the VSS information form the metadata
                bool isAutoRecRestore = HvBackupHelper.IsBackupCrashConsistent(backup);
                LogManager.LogReport("Restoring from crash consistent backup? : " + isAutoRecRestore.ToString(), request.Context);

                //get the pair of key-value for crash consitent and vss backup
                VssBackupInfo vssInfo = null;
                 // Starts as an empty key with a null value. Only the crash-consistent branch
                 // fills it, and only the crash-consistent path later passes it to DoSDWRestore.
                 KeyValuePair<string, HyperVVMFileData> hvVMFilesData = new KeyValuePair<string, HyperVVMFileData>(string.Empty,null);

                bool bVmFound = false;
                // Root paths or volumes that held the VM at backup time. They are later used to
                // pick the restore host and to check that the backup snapshot exists.
                List<string> backedUpPathOrVol = null;
                // The two backup kinds store VM data differently. A crash-consistent backup keeps
                // one serialized pair of VM id and file data, while a VSS backup keeps the full
                // VSS component set, which is searched by VM id.
                if (isAutoRecRestore)
                {
                    hvVMFilesData = SnapMgrHelper.SmSerializer.ReadObject<KeyValuePair<string, HyperVVMFileData>>(backup.Metadata[SmBackupMetadata.VM_File_Data].Value);
                    // Both sides are lowered, so the match ignores case. The crash-consistent
                    // metadata holds a single pair, so a different key means this VM is not in the
                    // backup.
                    if (hvVMFilesData.Key.ToLower().Equals(obj.Id.ToLower()))
                    {
                        bVmFound = true;
                        backedUpPathOrVol = hvVMFilesData.Value.RootPathsOrVolumes;
                    }
                }
                else
                {
                    // The VSS metadata is deserialized here and kept in vssInfo, because
                    // DoVSSRestore needs it later on the VSS path.
                    String vssMeta = backup.Metadata[SmBackupMetadata.Vss_Metadata].Value;
                    vssInfo = SnapMgrHelper.SmSerializer.DeSerializeStr<VssBackupInfo>(vssMeta);
                    VssComponentInfo vmComponentOfInterest = HyperVVssHelper.GetBackedUpVM(vssInfo, obj.Id);
                    if (vmComponentOfInterest != null)
                    {
                        bVmFound = true;
                        backedUpPathOrVol = vmComponentOfInterest.AffectedVolumesList;
                    }
                }
                // bVmFound stays false when the id is absent from whichever form of metadata this
                // backup uses.
                if (!bVmFound)
                {
                    LogManager.Log(eLogLevel.Error, string.Format("VM {0} is not present in backup {1}.", obj.Id, backup.BackupName));
                    SmExceptionHandler.ProcessSmError("Fatal Error: The virtual machine specified for restore is not present in the backup.",request.Context);
                }

                //2. Get the VM info form saved metadata
                ResourceStorageType storageType = default(ResourceStorageType);

                HyperVVMInfoDetail storedMetadata = null;
                // The stored VM details supply the storage type, cluster flag, GUID and name used
                // by licensing, host selection, VM deletion and registration below.
                storedMetadata = SnapMgrHelper.SmSerializer.DeSerializeStr<HyperVVMInfoDetail>(backup.Metadata[SmhvBackupMetadata.HyperVVMInfo].Value);
                
                if (storedMetadata == null)
                {
                    // Without the stored VM details, the storage type, cluster flag and names that
                    // the rest of the method reads are unavailable.
                    SmExceptionHandler.ProcessSmError("Failed to get virtual machine information form the saved metadata");
                }
                storageType = storedMetadata.StorageType;
                // Read once. It relaxes two checks below that otherwise reject a crash-consistent
                // restore to an alternate host or of a VM missing from this host.
                bool isWin2012 = OSInfo.IsWindows2012();

                //3. Check if the restore needs to be redirected to alternate host specified in input
                bool bAlternateHostRestore = false;
                // Alternate-host restore is enabled only when the request data carries a non-empty
                // value for this key. bool.Parse accepts true or false in any case and throws
                // FormatException for other text, and the outer catch reports that exception.
                if ((null != request.Data) &&
                    (null != request.Data[SmKeys._restore_to_alternate_host]) &&
                     !string.IsNullOrEmpty(request.Data[SmKeys._restore_to_alternate_host].Value))
                {
                    bAlternateHostRestore = bool.Parse(request.Data[SmKeys._restore_to_alternate_host].Value);
                    // Example: restoring a crash-consistent backup (isAutoRecRestore true) to an
                    // alternate host while IsWindows2012 returns false is rejected. With
                    // IsWindows2012 true, the restore continues.
                    if ((bAlternateHostRestore && (isAutoRecRestore != false)) && (!isWin2012))
						{
							SmExceptionHandler.ProcessSmError("Restoring from crash consistent backup on alternate host is not supported.", request.Context);
                        }
                    
                    LogManager.LogReport(string.Format("Restoring VM on alternate host{0}",""), request.Context);
                }
                

                //3. If user has provided any alternate paths, check if they are correct
                if (bAlternateHostRestore)
                {
                    // A SAN-backed VM needs explicit destination paths for an alternate host.
                    // Other storage types may continue with no alternate paths.
                    if ((storageType == ResourceStorageType.SAN)
                        &&
                        ((request.AlternatePaths == null) ||
                        (request.AlternatePaths.Count == 0)))
                    {
                        SmExceptionHandler.ProcessSmError("Fatal Error: Alternate path specified for the restore is not valid, cannot continue " +
                                "the restore operation.", request.Context);
                    }
                    //set the alternate destination backup path
                    if (request.AlternatePaths != null && System.Linq.Enumerable.Count(request.AlternatePaths) > 0)
                    {
                        List<string> backedupPathOrVolumeNames = new List<string>();
                        if (storageType == ResourceStorageType.CSV)
                        {
                            //4. Get the volume names for new destinations in clustered environment
                            foreach (AlternatePath path in request.AlternatePaths)
                            {
                                string csvRootpath;
                                // Each destination is reduced to the root of its volume. Cluster
                                // shared volume paths use the cluster API and other paths use the
                                // file-system volume lookup, and an empty root is reported as an
                                // error. One root is added per alternate path, so the list keeps
                                // the order of request.AlternatePaths.
                                if (ClusterAdaptor.ClusterPathOnSharedVolume(path.DestinationPath.Path))
                                {
                                    LogManager.Log("Volume is CSV");
                                    csvRootpath = ClusterAdaptor.ClusterVolumePathName(path.DestinationPath.Path);

                                    if (string.IsNullOrEmpty(csvRootpath))
                                    {
                                        SmExceptionHandler.ProcessSmError("Invalid root for CSV alternate path: " + path.DestinationPath.Path, request.Context);
                                    }
                                }
                                else
                                {
                                    LogManager.Log("Volume is NOT CSV : " + path.DestinationPath.Path);
                                    csvRootpath = FileSystemHelper.GetVolumeName(path.DestinationPath.Path);

                                    if (string.IsNullOrEmpty(csvRootpath))
                                    {
                                        SmExceptionHandler.ProcessSmError("Invalid root for alternate path: " + path.DestinationPath.Path, request.Context);
                                    }
                                }
                                backedupPathOrVolumeNames.Add(csvRootpath);
                            }
                        }

                        //modify the VM file paths with new paths
                        AlternatePathHelper.ModifySecondaryVMPaths(request.AlternatePaths,
                            backedupPathOrVolumeNames, storedMetadata);
                    }

                    // Runs for every alternate-host restore, after storedMetadata has had its VM
                    // file paths rewritten, so it works with the new locations.
                    UpdateSnapMirrorDestination(storedMetadata);

                }

                LogManager.LogReport("Checking whether SnapManager for Hyper-V is licensed and storage system is licensed with snaprestore license.", request.Context);
                // The license manager is built from the stored metadata, which already carries any
                // alternate-path changes made above.
                SmLicenseManager licenseManager = new SmLicenseManager(storedMetadata);
                bool bIs7mtt = false;
                // The flag is set only when the typed value equals exactly "true". A value such as
                // "True" leaves it off.
                if((request.Data != null) && request.Data[SmKeys._restore_7Mode_Transitioned_Backup, Types._bool] == "true") 
                {
                    bIs7mtt = true;
                    LogManager.Log(" Restoring from 7mtt transitioned backup enabled.");
                }
                else
                {
                    LogManager.Log(" Restoring from 7mtt transitioned backup not enabled");
                }
                // Example: if the license check fails and bIs7mtt is false, the restore is
                // reported as aborted. If bIs7mtt is true, the same failure is passed over and the
                // restore continues.
                if (!licenseManager.IsProductLicensed(true) && (bIs7mtt == false))
                {
                    string msgLicenseCheckFailed = string.Format("License check failed. SnapManager for Hyper-V should be licensed on the Host or in the Storage System, additionaly storage system should have a valid snaprestore license. Restore operation is aborted");
                    LogManager.Log(msgLicenseCheckFailed);
                    LogManager.LogReport(msgLicenseCheckFailed, request.Context);
                    SmExceptionHandler.ProcessSmError(msgLicenseCheckFailed, request.Context);
                }
                //6. Get the appropriate cluster resource information
                if (storedMetadata.bClustered)
                {
                    // Sets the shared bCluster field when the VM was clustered at backup time. It
                    // is also set below when the restore host was already given in the context.
                    bCluster = true;
                }

                // Host selection applies only to in-place restores. An alternate-host restore runs
                // on this machine with the rewritten paths.
                if (!bAlternateHostRestore)
                {
                    if (!storedMetadata.bClustered)
                    {
                        LogManager.LogReport(string.Format(
                            "The backup metadata indicates that the VM was not clustered at the time of backup." +
                                " Will restore the VM on local host {0}.", Environment.MachineName), request.Context);
                        // Records this machine as the restore host in the request context, so the
                        // rest of the request sees where the restore ran.
                        request.Context[SmKeys._restore_host, Types._str] = Environment.MachineName;
                    }
                    else //backedup VM is clustered, along Hyper-v host 
                    {
                        string recoveryHost;
                        //check if restore hosts context data is provided in input request 
                        if (String.IsNullOrEmpty(request.Context[SmKeys._restore_host, Types._str]))
                        {
                            LogManager.LogReport("Finding the host for restore operation", request.Context);
                            // GetRestoreHost chooses the node from the backed-up paths or volumes,
                            // the backup kind and the storage type.
                            recoveryHost = GetRestoreHost(obj, request, backedUpPathOrVol, isAutoRecRestore, storageType);
                            LogManager.LogReport(string.Format("Restore host is {0}", recoveryHost), request.Context);

                            // updated restore host on context
                            request.Context[SmKeys._restore_host, Types._str] = recoveryHost;

                            // Example: if GetRestoreHost returns "NodeB" while this machine is
                            // "nodea", the request is forwarded. A result equal to this machine's
                            // name in any case, or an empty string, keeps the restore local.
                            if (!recoveryHost.Equals(string.Empty) && !recoveryHost.ToLower().Equals(Environment.MachineName.ToLower()))
                            {
                                // The internal flag travels with the forwarded request. Because
                                // the restore host was written into the context above, the
                                // receiving node finds it set and takes the local branch instead
                                // of choosing a host again.
                                request.Data[SmKeys._internal_req, Types._bool] = "True"; 
                                LogManager.LogReport(string.Format("Routing restore request to host {0}", recoveryHost), request.Context);
                                try
                                {
                                    // The remote endpoint uses the port that PortHelper reports
                                    // for that host.
                                    SnapManagerServer server = new SnapManagerServer(recoveryHost, PortHelper.GetPortHelper().GetPort(recoveryHost));
                                    RecoveryServiceClient client = RecoveryServiceClientFactory.CreateInstance(server);

                                    // Returns the remote node's response directly, so every later
                                    // local step is skipped. The finally block resets the internal
                                    // flag on this request object whether or not the call
                                    // succeeds.
                                    return client.channel.RecoverAppObject(request);
                                }
                                catch (Exception e)
                                {
                                    // A forwarding failure is reported with the original exception
                                    // so that its details are kept.
                                    SmExceptionHandler.ProcessSmError(e);
                                }
                                finally
                                {
                                    request.Data[SmKeys._internal_req, Types._bool] = "False";
                                }
                            }
                            else
                            {
                                LogManager.LogReport(string.Format("Continuing restore operation on host {0}", recoveryHost), request.Context);
                            }
                        }
                        else
                        {
                            // A restore host already present in the context means the request was
                            // routed to this node, which therefore acts as the clustered restore
                            // host.
                            LogManager.LogReport("The recovery request has been directed to local host.", request.Context);
                            bCluster = true;
                        }
                    }
                }

                //7. Get the name of the snapshot for restore operation
                string vmBackupSnap = isAutoRecRestore ? BackupHelper.GetBackupSnap(backup) : BackupHelper.GetBackupAutoRecSnap(backup);
                // The snapshot name comes from GetBackupSnap when isAutoRecRestore is true and
                // from GetBackupAutoRecSnap otherwise. This one name is used by the snapshot check
                // and passed to whichever restore routine runs.
                LogManager.Log(string.Format("Snapshot for restore: {0}", vmBackupSnap));

                //8. Verify if the snapshots needed exist on the storage system.
                bool checkSnapshots = true;

                // Snapshot verification defaults to on and is turned off only by an explicit false
                // in the request data. A non-boolean value makes bool.Parse throw.
                if ((request.Data != null) && (request.Data[SmKeys._verify_snapshots] != null) && (!String.IsNullOrEmpty(request.Data[SmKeys._verify_snapshots].Value)))
                {
                    checkSnapshots = bool.Parse(request.Data[SmKeys._verify_snapshots].Value);
                }
                // Only in-place restores are verified. Alternate-host restores skip this check
                // entirely.
                if (checkSnapshots && !bAlternateHostRestore)
                {
                    LogManager.NotifyEvent(request.Id.Id, "Verifying whether the backup snapshots exist on storage system...", request.Context);
                    List<string> snapsNamesToCheck = new List<string>();
                    snapsNamesToCheck.Add(vmBackupSnap);
                  
                    // The check covers the paths or volumes found for this VM in the backup
                    // metadata, using the single snapshot name chosen above.
                    if(!HvBackupHelper.VerifySnapshotsExist(backedUpPathOrVol, snapsNamesToCheck, request.Context))
                    {
                        SmExceptionHandler.ProcessSmError("Some of the storage system snapshots required to restore the VM are missing or inconsistent.",request.Context);
                    }
                }

                //9. Enumerate the virtual machines
                try
                {
                    // Enumerates the local host's VMs with their storage footprint into the shared
                    // vmInfo field. A null result and an exception are both treated as fatal,
                    // because the index, cluster and turn-off decisions below read vmInfo.
                    NextGenVMEnumerator enumerator = new NextGenVMEnumerator("localhost");
                    vmInfo = enumerator.EnumerateVirtualMachinesWithStorageFootprint(true);
                    if (vmInfo == null)
                    {
                        SmExceptionHandler.ProcessSmError("Fatal Error: The hyper virtual machine enumeration failed.", request.Context);
                    }
                }
                catch (Exception e)
                {
                    SmExceptionHandler.ProcessSmError("Fatal Error: The hyper virtual machine enumeration failed.", e, request.Context);
                }
                
                // A negative index means the VM is not registered on this host now. Later steps
                // use the index to decide whether to take the VM offline, turn it off, delete it
                // or register it again.
                int iVMIndex = GetVMIndex(vmInfo, obj.Id);

                // Example: a crash-consistent restore of a VM that no longer exists here (index
                // -1) is rejected unless IsWindows2012 is true. An application-consistent restore
                // continues, because it can recreate the VM.
                if ((iVMIndex<0) && isAutoRecRestore && !isWin2012)
                
                {
                     SmExceptionHandler.ProcessSmError("The specified VM does not exist on host " + obj.Host + " and so it cannot be restored " +
                            "from a crash consistent backup. Use an application consistent backup to restore deleted VM.");
                }
                

                // To improve the check for VM running state, Check the Cluster state.
                SMClusterResource smVMClusterResource = null;
                SMClusterResource smVMConfigClusterResource = null;
                ClusterResourceWrapper clResourceWrapper = null;
                // Only an existing, clustered VM has its cluster resources taken offline.
                // Resources already offline or failed are left as they are and only logged.
                if(iVMIndex >= 0 && vmInfo[iVMIndex].bClustered)
                {
                   LogManager.NotifyEvent(request.Id.Id, "Taking VM offline...", request.Context);
                   clResourceWrapper = new ClusterResourceWrapper();
                   // The VM resource is looked up first because its resource group narrows the
                   // lookup of the configuration resource below.
                   HyperVClusterHelper.GetHyperVVMResourceInfo( string.Empty, obj.Id, out smVMClusterResource);
                   if (null != smVMClusterResource)
                    {
                        if (smVMClusterResource.state == SMClusterResourceState.ClusterResourceFailed ||
                            smVMClusterResource.state == SMClusterResourceState.ClusterResourceOffline)
                        {
                            LogManager.Log(eLogLevel.Warning, "Cluster resource {0} for VM {1} is already in offline / failed state {2}.",
                                smVMClusterResource.strName, obj.Id, smVMClusterResource.state);
                        }
                        else
                        {
                            LogManager.LogReport(string.Format("Taking VM cluster resource {0} offline...", smVMClusterResource.strName), request.Context);
                            clResourceWrapper.OfflineResource(smVMClusterResource.strName, smVMClusterResource.strType);
                            LogManager.Log(eLogLevel.Info, "Cluster resource {0} for VM {1} was taken offline successfully.",
                                smVMClusterResource.strName, obj.Id);
                        }
                    }
                    else
                   {
                        LogManager.Log(eLogLevel.Info, "No cluster resource found for VM {0}", obj.Id);
                   }

                    // The group stays empty when no VM resource was found, and the configuration
                    // lookup then runs without a group.
                    string clusterResGroup = string.Empty;
                    if(null != smVMClusterResource)
                        clusterResGroup = smVMClusterResource.strResGroup;
                    HyperVClusterHelper.GetHyperVVMConfigResourceInfo(string.Empty, obj.Id, clusterResGroup, out smVMConfigClusterResource);
                   if (null != smVMConfigClusterResource)
                    {
                        if (smVMConfigClusterResource.state == SMClusterResourceState.ClusterResourceFailed ||
                            smVMConfigClusterResource.state == SMClusterResourceState.ClusterResourceOffline)
                        {
                            LogManager.Log(eLogLevel.Warning, "Cluster resource {0} for VM configuration {1} is already in offline / failed state {2}.",
                                smVMConfigClusterResource.strName, obj.Id, smVMConfigClusterResource.state);
                        }
                        else
                        {
                            LogManager.LogReport(string.Format("Taking VM Configuration cluster resource {0} offline...", smVMConfigClusterResource.strName), request.Context);
                            clResourceWrapper.OfflineResource(smVMConfigClusterResource.strName, smVMConfigClusterResource.strType);
                            LogManager.Log(eLogLevel.Info, "Cluster resource {0} for VM configuration {1} was taken offline successfully.",
                                smVMConfigClusterResource.strName, obj.Id);
                        }
                    }
                    else
                   {
                        LogManager.Log(eLogLevel.Info, "No cluster resource found for configuration of VM {0}", obj.Id);
                   }
                }

                    //10. Turn off the VM
                if (iVMIndex >= 0 &&  !vmInfo[iVMIndex].bClustered && isAutoRecRestore)
                    {
                        // Only an existing, non-clustered VM is turned off, and only for a
                        // crash-consistent restore. Clustered VMs were handled by taking their
                        // resources offline above.
                        LogManager.NotifyEvent(request.Id.Id, "Turning off VM prior to restore...", request.Context);
                        HyperVWMIHelper.TurnOffVM(Environment.MachineName, obj.Id);
                    }

                //11. Choose the kind of restore to be performed (VSS driven or CSV Mount driven)
                if (!isAutoRecRestore)
                {
                    // An application-consistent backup restores through DoVSSRestore with the
                    // parsed VSS info. The crash-consistent branch below restores files directly
                    // and registers the VM again when needed.
                    DoVSSRestore(request, vssInfo, vmBackupSnap, bAlternateHostRestore);
                }
                else
                {
                    // Updating the VM file data with Alternate restore path.
                    if(bAlternateHostRestore)
                    {
                        HyperVVMFileData vmFileData = null;
                        if (request.AlternatePaths != null && request.AlternatePaths.Count != 0)
                        {
                            // Builds new file and recursive-directory lists from the destination
                            // paths. A missing or empty list is an error, because the file restore
                            // would then have no targets.
                            GetAlternateRestorePaths(request.AlternatePaths, request.Context, out vmFileData);
                             
                            if ((vmFileData == null) || (vmFileData.Files == null) || (vmFileData.RecursiveFilePaths == null) ||
                                        (vmFileData.Files.Count == 0) || (vmFileData.RecursiveFilePaths.Count == 0) )
                            {
                                string message = "AlternateRestorePath returned is null or empty, cannot continue the restore operation";
                                LogManager.Log(message);
                                SmExceptionHandler.ProcessSmError(message, request.Context);
                            }

                            // The lists read from the backup metadata are cleared and replaced, so
                            // DoSDWRestore receives only the alternate destination paths.
                            hvVMFilesData.Value.Files.Clear();
                            hvVMFilesData.Value.RecursiveFilePaths.Clear();
                            hvVMFilesData.Value.Files = vmFileData.Files;
                            hvVMFilesData.Value.RecursiveFilePaths = vmFileData.RecursiveFilePaths;
                        }

                        if (iVMIndex >= 0)
                        {
                            // An existing VM on this host is deleted by its stored GUID before an
                            // alternate-host restore. Its index is set to -1 so the VM is
                            // registered again from the new paths after the files are restored.
                            HyperVWMIHelper.DestroyVirtualSystemEx(storedMetadata.szGUID, Environment.MachineName);
                            iVMIndex = -1;
                        }
                    }
                    else if (iVMIndex >= 0 &&  !vmInfo[iVMIndex].bClustered && SnapMgrHelper.OSInfo.IsWindows2012R2OrLater())
                    {
                        LogManager.Log(eLogLevel.Info, "VM is being restored form crash consistent NAS backup in WS 2012 R2 and beyond. Deleting the VM first, since shared write access is not allowed. ");
                        HyperVWMIHelper.DestroyVirtualSystemEx(storedMetadata.szGUID, Environment.MachineName);
                        // Setting the index to -1 makes the code below register the VM again from
                        // storedMetadata once its files have been restored.
                        iVMIndex = -1;
                    }

                    
                    
                    // Restores the VM's files from the chosen snapshot. The file data holds either
                    // the backed-up paths or the alternate destinations set above.
                    DoSDWRestore(request, hvVMFilesData, vmBackupSnap);
                    

                    // Registration happens only when the VM was absent or was deleted above.
                    // Alternate paths select the import-based overload; otherwise the VM is
                    // registered from the stored metadata.
                    if (iVMIndex < 0)
                    {
                        if(bAlternateHostRestore && request.AlternatePaths != null  && request.AlternatePaths.Count != 0)
                        {
                             RegisterVM(request.AlternatePaths, storedMetadata);
                        }
                        else
                        {
                            RegisterVM(storedMetadata);
                        }
                    }
                    
                    // Only the configuration resource is brought online here, and only on the
                    // crash-consistent path. The lookup above left it null for non-clustered VMs.
                    if (null != smVMConfigClusterResource)
                    {
                        LogManager.LogReport(string.Format("Bringing VM Configuration cluster resource {0} online...", smVMConfigClusterResource.strName), request.Context);
                        clResourceWrapper.OnlineResource(smVMConfigClusterResource.strName, smVMConfigClusterResource.strType);
                        LogManager.Log(eLogLevel.Info, "Cluster resource {0} for VM configuration {1} was brought online successfully.",
                            smVMConfigClusterResource.strName, obj.Id);
                    }


                }

                //12. In non-clustered setup, if the VM was backed up in saved state, and there were some pass-through disks 
                // attached to the VM at the time of the backup, VM cannot be restarted. Pass-through disk needs to be reattached to 
                // handle the new ACL policy in WS 2012 or later.
                if(!storedMetadata.bClustered && IsPassThroughDiskAttached(obj.Id))
                {
                    M_EHyperV_VM_State vmState = WMIHelper.GetVMState(Environment.MachineName, obj.Id);
                    // A VM that is neither disabled nor suspended has its pass-through disks
                    // reattached so the access rules are applied again. A disabled or suspended VM
                    // is reported as an error that asks the user to delete the saved state and
                    // reattach the disks first.
                    if ((vmState != M_EHyperV_VM_State.eHyperV_VM_state_Disabled) && (vmState != M_EHyperV_VM_State.eHyperV_VM_state_Suspended))
                    {
                        LogManager.Log("Pass through disk was attached during the backup in the non clustered setup. Pass through disk will be detached and attached to apply correct ACL. ");
                        HyperVWMIHelper.ReattachAllPassThroughDisks(obj.Id);
                    }
                    else
                    {
                        string message =  "VSS restore of the VM completed successfully, Since the VM backup happened in saved state and there were some " +
                                         "Pass-through disks attached to the VM at the time of the backup,VM cannot be restarted. Pass-through disk needs to be reattached to " +
                                         "handle the new ACL policy in WS 2012 or later. User need to manually delete the saved state of the VM, and then " +
                                         "reattach the Pass-through disk to the VM before attempting to restart the VM";
                        LogManager.Log(message);
                        LogManager.LogReport(message, request.Context);
                        SmExceptionHandler.ProcessSmError(message, request.Context);
                    }
                }


                //13. In non-clustered setup, if the VM was backed up in saved state, and there were some shared vhdx
                // attached to the VM at the time of the backup, VM cannot be restarted. shared vhdx needs to be reattached to 
                // handle the new ACL policy in WS 2012 R2 or later.
                if ((iVMIndex < 0) && SnapMgrHelper.OSInfo.IsWindows2012R2OrLater() && IsSharedDiskAttached(storedMetadata))
                {
                    // Runs only when the VM was registered again during this restore (index below
                    // zero), on Windows Server 2012 R2 or later, and when the stored metadata
                    // shows a shared disk. The same state test as above decides between
                    // reattaching and reporting an error.
                    M_EHyperV_VM_State vmState = WMIHelper.GetVMState(Environment.MachineName, obj.Id);
                    if ((vmState != M_EHyperV_VM_State.eHyperV_VM_state_Disabled) && (vmState != M_EHyperV_VM_State.eHyperV_VM_state_Suspended))
                    {
                        LogManager.Log("Shared VHD was attached during the backup in the non clustered setup. Shared VHD will be detached and attached to apply correct ACL. ");
                        HyperVWMIHelper.ReattachAllSharedVHDs(obj.Id);
                    }
                    else
                    {
                        string message = "VSS restore of the VM completed successfully, Since the VM backup happened in saved state and there were some " +
                                         "Shared VHD attached to the VM at the time of the backup,VM cannot be restarted. Shared VHD needs to be reattached to " +
                                         "handle the new ACL policy in WS 2012 or later. User need to manually delete the saved state of the VM, and then " +
                                         "reattach the Pass-through disk to the VM before attempting to restart the VM";
                        LogManager.Log(message);
                        LogManager.LogReport(message, request.Context);
                        SmExceptionHandler.ProcessSmError(message, request.Context);
                    }
                }

                // Run the script on restore
                if ((request.Data != null) && request.Data[OperationDataConstants.CMD_TO_RUN] != null)
                {
                    // Script failures are caught here and written to the report, so they do not
                    // fail a restore that has already completed.
                    try
                    {
                        // The handler reads the command from the request data. It runs after the
                        // restore and disk reattachment but before any VM start.
                        LogManager.LogReport("Running command to be executed after restore...", request.Context);
                        ScriptExecutionHandler scriptExecutionHandler = new ScriptExecutionHandler();
                        scriptExecutionHandler.Initialize(request.Data);
                        scriptExecutionHandler.Execute();
                    }
                    catch (Exception e)
                    {
                        LogManager.LogReport(string.Format("An error occurred while executing the script. {0}", e.Message), request.Context);
                    }
                }

                // Start the VM post restore
                if ((request.Data != null) && request.Data[OperationDataConstants.START_VM] != null)
                {
                    // Convert.ToBoolean accepts true or false in any case, and a null value gives
                    // false. Other text throws FormatException, which the outer catch reports.
                    bool isStartVM = Convert.ToBoolean(request.Data[OperationDataConstants.START_VM].Value);
                     
                    // Delay the starting of the restored VM.
                    if(isStartVM)
                    {
                        LogManager.Log("VM restart delay is " + SnapMgrHelper.SMConfigData.VMRestartDelay);
                        // VMRestartDelay is in seconds and is multiplied by 1000 for Thread.Sleep.
                        // For example, a delay of 30 blocks this thread for 30000 ms before the VM
                        // is started.
                        System.Threading.Thread.Sleep(SnapMgrHelper.SMConfigData.VMRestartDelay * 1000);

                        LogManager.NotifyEvent(request.Id.Id, "Starting VM after restore...", request.Context);
                        
                        //13. Start the VM
                        HyperVWMIHelper.StartVM(Environment.MachineName, obj.Id);
                    }
                }
                // Reached after every local step has finished. The response carries nothing set by
                // this method.
                return response;
            }
            catch (Exception e)
            {
                // Exceptions from any step above end here and are reported under the general
                // restore error. The response object is still returned.
                SmExceptionHandler.ProcessSmError(
                    "An error occured while recovering from the backup.", e, request.Context);
                return response;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError(
                    "An Unknown error occured while recovering from the backup.", request.Context);
                return response;
            }
            finally
            {
                // Logged on every exit path, including the early return of a forwarded request.
                LogManager.Log(eLogLevel.Verbose, "Exit HyperVRestoreEngine::RecoverAppObject");
            }
        }


        
        
        /// <summary>
        /// Get the alternate paths for files and directory 
        /// </summary>
        private void GetAlternateRestorePaths(List<AlternatePath> AlternatePaths, SmContext context, out HyperVVMFileData vmFileData)
        {
            LogManager.Log("Enter GetAlternateRestorePaths");
            // The out parameter is assigned an object with two empty lists before any validation,
            // so callers receive a non-null object even when an error is reported.
            vmFileData = new HyperVVMFileData();
            vmFileData.Files = new List<string>();
            vmFileData.RecursiveFilePaths = new List<string>();
            try
            {             
                if( (AlternatePaths == null) || (AlternatePaths.Count == 0) )
                {
                    string message = "GetAlternateRestorePaths cannot continue since the input parameters is null or empty";
                    LogManager.Log(message);
                    throw new Exception(message);
                }

               // Each entry is sorted by its source type. Config, disk and snapshot-config files
               // go to Files, config and snapshot-config directories go to RecursiveFilePaths, and
               // any other type is left out. Example: a VMDiskPath entry adds its destination to
               // Files, while a VMConfigDirectoryPath entry adds it to RecursiveFilePaths.
               for(int index = 0; index < AlternatePaths.Count; index ++)
               {
                   string sourcePath = AlternatePaths[index].SourcePath.Path;
                   string sourceType = AlternatePaths[index].SourcePath.Type;
                   string destinationPath = AlternatePaths[index].DestinationPath.Path;
                   string destinationType = AlternatePaths[index].DestinationPath.Type;
                   
                   LogUtility.WriteLog(string.Format("AlternatePath Data structure is as follows SourcePath = {0}" +
                                                        " SourceType = {1}" +
                                                        " DestinationPath = {2}" +
                                                        " DestinationType = {3} \n", 
                                                        sourcePath,
                                                        sourceType,
                                                        destinationPath,
                                                        destinationType
                                                    )
                                      );
                     
                   if((sourceType == ApplicationTypeConstants.VMConfigPath) || (sourceType == ApplicationTypeConstants.VMDiskPath)
                       || (sourceType == ApplicationTypeConstants.VMSnapshotConfigPath))
                   {
                      vmFileData.Files.Add(destinationPath);
                   }
                   else if((sourceType == ApplicationTypeConstants.VMConfigDirectoryPath) || (sourceType == ApplicationTypeConstants.VMSnapshotConfigDirectoryPath))
                   {
                      vmFileData.RecursiveFilePaths.Add(destinationPath); 
                   }
                }
             }
             catch (Exception e)
             {
                LogManager.Log("GetAlternateRestorePaths thrown an exception reason = " +  e.Message);
                // Errors, including the empty-input exception thrown above, are reported with only
                // their message.
                SmExceptionHandler.ProcessSmError(e.Message, context);
             }
             finally
             {
                LogManager.Log("GetAlternateRestorePaths returned");
             }
        }

              
        /// <summary>
        /// Fix the VM paths with alternate paths and register VM
        /// </summary>
        private void RegisterVM(List<AlternatePath> AlternatePaths, HyperVVMInfoDetail backedUpVMInfo)
        {
            // Imports the VM from the alternate configuration location, points it at the new
            // locations, fixes its disk paths and then realizes it. Missing input only logs and
            // returns without registering anything.
            LogManager.Log(eLogLevel.Verbose, "Enter RegisterVM with AlternatePaths");
            if ((AlternatePaths == null) || (AlternatePaths.Count == 0) || (backedUpVMInfo == null))
            {
                LogManager.Log(eLogLevel.Verbose, "Input parameters is null or empty, cannot continue the VM Path fixing");
                return;
            }

            // newVM stays null until the import, and ModifyVM receives whatever the import
            // returned.
            ManagementObject newVM = null;
            // The alternate paths are split by type. Only the first configuration and the first
            // snapshot-configuration entries are used, while every disk entry is validated and
            // fixed up.
            List<AlternatePath> vmConfigPaths = AlternatePathHelper.GetAlternatePath(AlternatePaths, ApplicationTypeConstants.VMConfigPath);
            List<AlternatePath> vmSnapshotConfigPaths = AlternatePathHelper.GetAlternatePath(AlternatePaths, ApplicationTypeConstants.VMSnapshotConfigPath);
            List<AlternatePath> alternatePathsAppType = AlternatePathHelper.GetAlternatePath(AlternatePaths, ApplicationTypeConstants.VMDiskPath);
            AlternatePath alternatePath;

            //validating vm configuration path.
            if ((vmConfigPaths == null) ||
                (System.Linq.Enumerable.Count(vmConfigPaths) == 0) ||
                (vmConfigPaths[0].DestinationPath == null) ||
                (vmConfigPaths[0].SourcePath == null))
            {
                string message = "VM Configuration path is null or empty, cannot continue";
                LogManager.Log(eLogLevel.Verbose, message);
                SmExceptionHandler.ProcessSmError(string.Format("Registering VM {0} on host {1} failed, Reason = {2}",
                                                backedUpVMInfo.szName,
                                                Environment.MachineName,
                                                message)
                                                );
            }

            // bValidate records whether a usable snapshot-configuration path was supplied. When it
            // is false, snapshot definitions are not imported and the snapshot location falls back
            // to the configuration root.
            bool bValidate = true;
            //validating vm snapshot configuration path.
            if ((vmSnapshotConfigPaths == null) ||
                (System.Linq.Enumerable.Count(vmSnapshotConfigPaths) == 0) ||
                (vmSnapshotConfigPaths[0].DestinationPath == null) ||
                (vmSnapshotConfigPaths[0].SourcePath == null))
            {
                string message = "VM Snapshot path is null or empty, cannot continue, Assigning it to the VM config path since it's empty";
                LogManager.Log(eLogLevel.Verbose, message);

                // VM snaphot is not available so we will assign the VM config location
                bValidate = false;
            }

            // At least one disk path is required, because a VM without its disks cannot be fixed
            // up after import.
            if (alternatePathsAppType == null ||
                System.Linq.Enumerable.Count(alternatePathsAppType) == 0)
            {
                string message = "VM Disk path is null or empty, cannot continue";
                LogManager.Log(eLogLevel.Verbose, message);
                SmExceptionHandler.ProcessSmError(string.Format("Registering VM {0} on host {1} failed, Reason = {2}",
                                                backedUpVMInfo.szName,
                                                Environment.MachineName,
                                                message)
                                                );
            }

            //validating vm virtual hard disk path.
            foreach (AlternatePath item in alternatePathsAppType)
            {
                // Each disk entry needs both a source and a destination path. The source is
                // matched against the VM's disks, and the destination replaces it.
                alternatePath = item;
                if ((alternatePath.DestinationPath == null) ||
                    (alternatePath.SourcePath == null) ||
                    (String.IsNullOrEmpty(alternatePath.DestinationPath.Path)) ||
                    (String.IsNullOrEmpty(alternatePath.SourcePath.Path)))
                {
                    string message = "VM virtual hard disk path is null or empty, cannot continue";
                    LogManager.Log(eLogLevel.Verbose, message);
                    SmExceptionHandler.ProcessSmError(string.Format("Registering VM {0} on host {1} failed, Reason = {2}",
                                                    backedUpVMInfo.szName,
                                                    Environment.MachineName,
                                                    message)
                                                    );
                }
            }

            //validate vm configuration path.
            if (string.IsNullOrEmpty((vmConfigPaths[0]).DestinationPath.Path))
            {
                string message = "VM Configuration path is null or empty, cannot continue";
                LogManager.Log(eLogLevel.Verbose, message);
                SmExceptionHandler.ProcessSmError(string.Format("Registering VM {0} on host {1} failed, Reason = {2}",
                                                backedUpVMInfo.szName,
                                                Environment.MachineName,
                                                message)
                                                );
            }

            //validate vm snapshot configuration path.
            if (bValidate && string.IsNullOrEmpty((vmSnapshotConfigPaths[0]).DestinationPath.Path))
            {
                string message = "VM Snapshot configuration path is null or empty, cannot continue";
                LogManager.Log(eLogLevel.Verbose, message);
                SmExceptionHandler.ProcessSmError(string.Format("Registering VM {0} on host {1} failed, Reason = {2}",
                                                backedUpVMInfo.szName,
                                                Environment.MachineName,
                                                message)
                                                );
            }


            // The full destination path goes to the import. The root derived from it is used by
            // ModifyVM and as the snapshot fallback.
            string restoreHostVMConfigPath = vmConfigPaths[0].DestinationPath.Path;
            string vmConfigRootPath;
            AlternatePathHelper.FormatVMConfigurationPath((vmConfigPaths[0]).DestinationPath.Path, out vmConfigRootPath);

            if (string.IsNullOrEmpty(vmConfigRootPath))
            {
                string message = "VM Configuration root path is null or empty, cannot continue";
                LogManager.Log(eLogLevel.Verbose, message);
                SmExceptionHandler.ProcessSmError(string.Format("Registering VM {0} on host {1} failed, Reason = {2}",
                                                backedUpVMInfo.szName,
                                                Environment.MachineName,
                                                message)
                                                );
            }

            string restoreHostVMSnapshotPath = string.Empty;
            string vmSnapshotConfigRootPath = string.Empty;


            if (bValidate)
            {
                // Produces both the snapshot path used for the import and the root used to import
                // snapshot definitions, and both must be non-empty.
                AlternatePathHelper.FormatVMSnapshotPath((vmSnapshotConfigPaths[0]).DestinationPath.Path, out restoreHostVMSnapshotPath, out vmSnapshotConfigRootPath);

                if (string.IsNullOrEmpty(restoreHostVMSnapshotPath) || string.IsNullOrEmpty(vmSnapshotConfigRootPath))
                {
                    string message = "VM Snapshot configuration root path is null or empty, cannot continue";
                    LogManager.Log(eLogLevel.Verbose, message);
                    SmExceptionHandler.ProcessSmError(string.Format("Registering VM {0} on host {1} failed, Reason = {2}",
                                                    backedUpVMInfo.szName,
                                                    Environment.MachineName,
                                                    message)
                                                    );
                }
            }
            else
            {
                LogUtility.WriteLog("Since Snapshot path is not specified, assigning the snapshot path as VM configuration path which is = " + vmConfigRootPath);
                // Since Snapshot path is not specified, assigning the snapshot path as VM configuration path.
                restoreHostVMSnapshotPath = vmConfigRootPath;
            }

            try
            {
                //Import
                newVM = ImportUtilities.ImportVm(restoreHostVMConfigPath, restoreHostVMSnapshotPath, false);

                // The import steps run in a fixed order: import, snapshot definitions, ModifyVM,
                // disk path fix-ups, then RealizePvm. The fix-ups need the snapshot objects
                // returned by the second step.
                if (newVM == null)
                {
                    string message = string.Format("Import VM {0} on host {1} failed to complete, Please check the Hyper-V VMMS for any errors during the Import",
                                                    backedUpVMInfo.szName,
                                                    Environment.MachineName
                                                    );
                    SmExceptionHandler.ProcessSmError(message);

                }

                //ImportSnapshotDefinition  and parse the snapshot file after rapplying the paths.
                IList<ManagementObject> vmSnapshots = null;
                if (bValidate)
                {
                    // Snapshot definitions are imported by the VM name from the backup. A null
                    // result is reported as an import failure.
                    vmSnapshots = ImportUtilities.ImportSnaphotDefinitions(backedUpVMInfo.szName, vmSnapshotConfigRootPath);

                    if (vmSnapshots == null)
                    {
                        string message = string.Format("Import VM {0} on host {1} failed to complete, Could not import the VM Snapshot definitions, Please check the Hyper-V VMMS for any errors during the Import",
                                                        backedUpVMInfo.szName,
                                                        Environment.MachineName
                                                        );
                        SmExceptionHandler.ProcessSmError(message);
                    }
                }

                // modify VM path to alternate path.
                ImportUtilities.ModifyVM(newVM, vmConfigRootPath, restoreHostVMSnapshotPath, Environment.MachineName);


                //Fixup path
                foreach (AlternatePath item in alternatePathsAppType)
                {
                    alternatePath = item;
                    // Differencing disks (.avhdx or .avhd, in any case) are fixed directly in the
                    // VM. Base disks (.vhdx or .vhd) are fixed inside the imported snapshots when
                    // snapshot definitions exist, and otherwise in the VM. Entries with other
                    // extensions are skipped. Example: "disk.AVHDX" matches the first test, while
                    // "disk.vhdx" falls to the second.
                    if (((alternatePath.SourcePath.Path).ToLower().EndsWith(".avhdx")) ||
                         (((alternatePath.SourcePath.Path).ToLower().EndsWith(".avhd"))))
                    {
                        FixUpUtilities.FixVMVhdPaths(backedUpVMInfo.szName, alternatePath.SourcePath.Path, alternatePath.DestinationPath.Path);
                    }

                    //if its a simple VHD/VHDx file, Check if the VM's have any snapshot, backup up VHDXes become snapshots too.
                    else if ((alternatePath.SourcePath.Path).ToLower().EndsWith(".vhdx") || ((alternatePath.SourcePath.Path).ToLower().EndsWith(".vhd")))
                    {
                        if (vmSnapshots != null)
                        {
                            FixUpUtilities.FixVhdPathsInSnapshots(backedUpVMInfo.szName,
                                                                  alternatePath.SourcePath.Path,
                                                                  alternatePath.DestinationPath.Path,
                                                                  vmSnapshots
                                                                 );
                        }
                        else
                        {
                            FixUpUtilities.FixVMVhdPaths(backedUpVMInfo.szName, alternatePath.SourcePath.Path, alternatePath.DestinationPath.Path);
                        }
                    }
                }
                //Realize
                ImportUtilities.RealizePvm(backedUpVMInfo.szName);

            }
            catch (Exception e)
            {
                if (!string.IsNullOrEmpty(backedUpVMInfo.szName))
                {
                    // On any failure, the partially imported VM is removed by its backed-up name
                    // before the error is reported. This is skipped when that name is empty.
                    ImportUtilities.RemovePvm(backedUpVMInfo.szName);
                }
                SmExceptionHandler.ProcessSmError(string.Format("Registering VM {0} on host {1} failed, Reason = {2}",
                                                backedUpVMInfo.szName,
                                                Environment.MachineName,
                                                e.Message)
                                                );
                LogUtility.WriteLog("RegisterVM thrown an exception " + e.Message);
            }
            finally
            {
                LogUtility.WriteLog("RegisterVM returned with AlternatePaths");
            }
        }
        
 #endregion 
    }

 #endregion
}
