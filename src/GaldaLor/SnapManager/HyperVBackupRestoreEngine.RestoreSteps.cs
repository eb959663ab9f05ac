/*
 * Restores a Hyper-V VM from backup: it re-registers the VM on the host, rewrites the VM's storage
 * metadata to point at SnapMirror destination volumes, and runs either a VSS restore or a
 * file-level restore. UpdateSnapMirrorDestination is the entry point for the metadata rewrite. It
 * calls GetDestinationStorageVolumes, which turns local mount points into storage system and
 * volume pairs through SnapDrive discovery, then asks ReplicationMgmtService for SnapMirror
 * status, then calls ApplySnapMirrorDestination, which matches each source volume through
 * GetDestinationStorageVolume. DoVSSRestore reads requestor and writer metadata from the SnapInfo
 * directory, going through the SnapInfo disk owner's service when the instance flag bCluster is
 * set. The lookup helpers log and swallow their errors, while UpdateSnapMirrorDestination wraps
 * and rethrows them.
 */
using System;
using System.Collections.Generic;
using SnapDrive.Nsf.Interfaces;
using GaldaLor.SnapManager;
using SnapMgrHelper;
using System.IO;
using System.Linq;
using SDServiceProxy;
using SnapDrive.Proxy;
using System.Management;
using SnapMgrAdaptor;
using StorageVolume = SnapDrive.Nsf.Interfaces.StorageVolume;
using StorageSystemVolumeSnapMirrorStatus = SnapDrive.Nsf.Interfaces.StorageSystemVolumeSnapMirrorStatus;
using SnapMirrorRelationshipStatus = SnapDrive.Nsf.Interfaces.SnapMirrorRelationshipStatus;
using SDDiscoveryFileSystemListInfoRequest = SnapDrive.Nsf.Interfaces.SDDiscoveryFileSystemListInfoRequest;
using SDDiscoveryFileSystemListInfoResponse = SnapDrive.Nsf.Interfaces.SDDiscoveryFileSystemListInfoResponse;

namespace GaldaLor.SnapManager
{
    public partial class HyperVBackupRestoreEngine
    {
        /// <summary>
        /// Value of 'backedUpVMInfo' comes from the restored backup metadata
        /// </summary>
        /// <param name="backedUpVMInfo"></param>
        private void RegisterVM(HyperVVMInfoDetail backedUpVMInfo)
        {
            // A null detail returns at once with nothing logged, so the caller gets no sign that
            // no VM was registered.
            if (backedUpVMInfo == null)
                return;

            ManagementObject vm = null;
            try
            {
                LogUtility.WriteLog("RegisterVM called");
                var xmlFile = "";
                // The config XML path is <config location>\Virtual Machines\<GUID>.xml. TrimEnd
                // drops one trailing backslash so the separator is not doubled: "C:\VMs\" becomes
                // "C:\VMs\Virtual Machines\{guid}.xml". Path.Combine with a single element returns
                // that element unchanged.
                xmlFile = Path.Combine(new string[] { backedUpVMInfo.szVMConfigFileLocation.TrimEnd('\\') + "\\Virtual Machines\\" + backedUpVMInfo.szGUID + ".xml" });
                // This is logged every time, whether or not the location actually ended with a
                // backslash.
                LogUtility.WriteLog("Found backedUpVMInfo.szVMConfigFileLocation path ending with \\ - " + backedUpVMInfo.szVMConfigFileLocation);
                string saveTo = backedUpVMInfo.szVMSnapshotFileLocation + "\\Snapshots";
                // The order matters: ImportVm returns the WMI object that ModifyVM edits, and
                // RealizePvm then works on the VM by name once its paths and host have been
                // changed.
                vm = ImportUtilities.ImportVm(xmlFile, saveTo, false);

                //Modify imported VM with all new values
                ImportUtilities.ModifyVM(vm, backedUpVMInfo.szVMConfigFileLocation, backedUpVMInfo.szVMSnapshotFileLocation, Environment.MachineName);

                //Realize VM so it gets registered with VMMS
                ImportUtilities.RealizePvm(backedUpVMInfo.szName);
            }
            catch (Exception ex)
            {
                //Removes virtual machine registration
                if (!String.IsNullOrEmpty(backedUpVMInfo.szName))
                {
                    //Graceful exception handling
                    ImportUtilities.RemovePvm(backedUpVMInfo.szName);
                }
                // Before this runs, the registration is removed by name if szName is set, so a
                // failed import, modify or realize leaves no partly registered VM. The log line
                // after this call runs only if ProcessSmError returns.
                SmExceptionHandler.ProcessSmError(String.Format("Registering VM {0} on host {1} failed, Reason = {2}", backedUpVMInfo.szName, Environment.MachineName, ex.Message));
                LogUtility.WriteLog("RegisterVM thrown an exception " + ex.Message);
            }
            finally
            {
                // Runs on success and on failure, so every call logs a matching "returned".
                LogUtility.WriteLog("RegisterVM returned");
            }
        }


        /// <summary>
        /// Gets the storage system volumes that host the VM's files, as reported by SnapDrive discovery.
        /// </summary>
        /// <param name="vmdetail"></param>
        /// <returns></returns>
        private List<StorageVolume> GetDestinationStorageVolumes(HyperVVMInfoDetail vmdetail)
        {
            // The result is filled only from storageVolumeDict at the end. Any exception thrown
            // earlier therefore yields an empty list, not a partial one.
            List<StorageVolume> storageVolumes = new List<StorageVolume>();
            // Keyed by "system:volume", so several mount points on the same storage volume produce
            // a single entry.
            Dictionary<string, StorageVolume> storageVolumeDict = new Dictionary<string, StorageVolume>();
            LogUtility.WriteLog("GetDestinationStorageVolumes called");
            try
            {
                //Get mount points of all corresponding volumes.
                SmVolumes volumes = HvHelper.GetVolumeInfo(vmdetail);
                // Maps each VM mount point to the file system name that SnapDrive discovery
                // expects. The first mapping for a given mount point wins.
                Dictionary<string, string> mountpointToSDMountPointDictionary = new Dictionary<string, string>();
                foreach (SmVolume volume in volumes.volumes)
                {
                    LogManager.Log("Processing volume " + volume.Volume + ", mountpoint " + volume.MountPoint);
                    string mountpath = "";
                    // There are three kinds of mount point: UNC paths are passed through
                    // unchanged, CSV paths are converted to the cluster volume path, and all other
                    // paths are resolved to a local volume name.
                    if (UNCHelper.PathIsUNC(volume.MountPoint))
                    {
                        LogManager.Log("Volume is UNC Path " + volume.MountPoint);
                        mountpath = volume.MountPoint;//as of 03/18/13, we do not support modification of UNC volumes. SnapDrive does not report the volume hosting UNC path.
                    }
                    else if (SnapMgrAdaptor.ClusterAdaptor.ClusterPathOnSharedVolume(volume.MountPoint))
                    {
                        LogManager.Log("Volume is CSV");
                        mountpath = SnapMgrAdaptor.ClusterAdaptor.ClusterVolumePathName(volume.MountPoint);
                        if (string.IsNullOrEmpty(mountpath))
                            LogManager.Log("Invalid root for CSV mountpoint " + volume.MountPoint);
                    }
                    else
                    {
                        LogManager.Log("Volume is NOT CSV : " + volume.MountPoint);
                        mountpath = FileSystemHelper.GetVolumeName(volume.MountPoint);
                        if (string.IsNullOrEmpty(mountpath))
                            LogManager.Log("Invalid  root for mountpoint " + volume.MountPoint);
                    }

                    // Any mount point that cannot be resolved to a name throws. The catch below
                    // swallows it, so the whole method returns an empty list.
                    if (!string.IsNullOrEmpty(mountpath))
                    {
                        LogManager.Log("Mount point for  " + volume.MountPoint + " is " + mountpath);
                        if (!mountpointToSDMountPointDictionary.ContainsKey(volume.MountPoint))
                            mountpointToSDMountPointDictionary[volume.MountPoint] = mountpath;
                    }
                    else
                    {
                        LogManager.Log("Mount point for  " + volume.MountPoint + " is NULL");
                        throw new Exception("Failed to get the VM details. Mountpoint is mull for " + volume.MountPoint);
                    }
                }

                // Opens the SnapDrive discovery proxy on the local host at the configured port.
                // The using block disposes it once all file systems have been read.
                using (SnapDrive.Proxy.SDDiscovery_v10Proxy sdDiscoveryProxy = SnapDrive.Proxy.SdProxyFactory.GetSdDiscoveryProxy("localhost",
                    SDServiceProxy.URIConstant.portno()))
                {
                    // If there are no mount points, no discovery request is sent and the result
                    // stays empty.
                    if (mountpointToSDMountPointDictionary.Count > 0)
                    {
                        SDDiscoveryFileSystemListInfoRequest request = new SDDiscoveryFileSystemListInfoRequest();

                        // The values are sent as they are. Two mount points that resolve to the
                        // same name both appear in the request.
                        request.FileSystemNames = mountpointToSDMountPointDictionary.Values.ToArray();


                        // get Backup storage system and volume information using SnapDrive
                        SDDiscoveryFileSystemListInfoResponse sdDiscoveryResponse = sdDiscoveryProxy.SDDiscoveryFileSystemListInfo(request);

                        foreach (SDFileSystem sdFileSystem in sdDiscoveryResponse.FileSystems)
                        {
                            // The identifier has colon-separated fields; entries with no
                            // identifier are skipped rather than failing the whole lookup.
                            string resourceName = sdFileSystem.FileSystemIdentifier;

                            if (String.IsNullOrEmpty(resourceName))
                            {
                                LogUtility.WriteLog("Resource path is null or empty returned from Discovery, cannot continue to find the Destination Storage Volumes");
                                continue;
                            }

                            LogUtility.WriteLog("resourceName " + resourceName);
                            string[] pathOnDevice = resourceName.Split(':');

                            if (pathOnDevice == null || pathOnDevice[0] == null)
                            {
                                LogUtility.WriteLog("Incomplete Resource path returned from Discovery, cannot continue to find the Destination Storage Volumes");
                                continue;
                            }


                            // The first field selects the format. The comparison below lowercases
                            // it, so "NTFS" and "ntfs" are treated alike.
                            var sanType = pathOnDevice[0];
                            var storageName = string.Empty;
                            var volumeName = string.Empty;
                            if (sanType.ToLower() == "ntfs")
                            {
                                //LUN: resourceName format: NTFS:\\\\xx-xx-xx-xx.eng.xx.com\\c$\\Mount_Points_for_Host_List_1
                                if (pathOnDevice.Length < 3)
                                {
                                    LogUtility.WriteLog("Resource path is not in correct format returned from Discovery, cannot continue to find the Destination Storage Volumes");
                                    continue;
                                }
                                // For NTFS entries the second and third fields are the system and
                                // volume: an identifier such as "NTFS:sys1:vol1" gives system
                                // "sys1" and volume "vol1". Fewer than three fields means the
                                // entry is skipped.
                                storageName = pathOnDevice[1];
                                volumeName = pathOnDevice[2];
                            }
                            else
                            {
                                //CIFS: resourceName format: N:|\\\\xx-xx-xx-xx.eng.xx.com\\HyperV_CIFS_Share
                                if (pathOnDevice.Length < 2)
                                {
                                    LogUtility.WriteLog("Resource path is not in correct format returned from Discovery, cannot continue to find the Destination Storage Volumes");
                                    continue;
                                }

                                // For other entries the first field is the system and the second
                                // is split on '/', with the third piece as the volume.
                                // "sys1:/vol/vol2/dir" splits into "", "vol", "vol2", "dir", which
                                // gives volume "vol2".
                                storageName = pathOnDevice[0];
                                string[] temp = pathOnDevice[1].Split('/');
                                if (temp == null || temp.Length < 3)
                                {
                                    LogUtility.WriteLog(string.Format("Resource path volume {0} is not in correct format returned from Discovery, cannot continue to find the Destination Storage Volumes", pathOnDevice[1]));
                                    continue;
                                }

                                volumeName = temp[2];

                            }

                            if (!String.IsNullOrEmpty(storageName) && !String.IsNullOrEmpty(volumeName))
                            {
                                StorageVolume storageVolume = new StorageVolume()
                                {
                                    StorageSystemName = storageName,
                                    StorageVolumeName = volumeName
                                };

                                // A repeated system and volume pair overwrites the earlier entry,
                                // so each pair is returned once. The key is case-sensitive.
                                storageVolumeDict[string.Format("{0}:{1}", storageVolume.StorageSystemName, storageVolume.StorageVolumeName)] = storageVolume;
                            }
                        }

                    }
                }

                foreach (KeyValuePair<string, StorageVolume> item in storageVolumeDict)
                {
                    storageVolumes.Add(item.Value);
                }


            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so callers see an empty list.
                // UpdateSnapMirrorDestination treats an empty list as a failure.
                LogUtility.WriteLog(String.Format("GetDestinationStorageVolumes thrown an exception reason = {0}", ex.Message));
                //Do not throw
            }
            finally
            {

                LogUtility.WriteLog("GetDestinationStorageVolumes finished");
            }





            return storageVolumes;




        }
        /// <summary>
        /// Find source relationship stored in VM metadata file then get corresponding destination information.
        /// </summary>
        /// <param name="storageVolume"></param>
        /// <param name="snapmirrorStatus"></param>
        /// <returns></returns>
        private StorageVolume GetDestinationStorageVolume(StorageVolume storageVolume, List<StorageSystemVolumeSnapMirrorStatus> snapmirrorStatus)
        {
            // Null is returned when the input is invalid, when no relationship matches, or when an
            // exception is swallowed before a match is found.
            StorageVolume destinationStorageVolume = null;
            LogUtility.WriteLog("GetDestinationRelationShip called");
            try
            {
                // A missing system or volume name, or an empty status list, makes the method
                // return null without searching.
                if (storageVolume == null || String.IsNullOrEmpty(storageVolume.StorageSystemName) || String.IsNullOrEmpty(storageVolume.StorageVolumeName) || snapmirrorStatus == null || snapmirrorStatus.Count == 0)
                {
                    LogUtility.WriteLog("Input parameters to find the DestinationRelationship is invalid returning");
                    return destinationStorageVolume;
                }

                LogUtility.WriteLog(String.Format("Looking for the source filer name{0} and source volume name{1} in the snapmirror relationstatus", storageVolume.StorageSystemName, storageVolume.StorageVolumeName));

                // Skips entries whose mirroring is off and entries carrying a nonzero SDError.
                // Only healthy, active entries are searched.
                foreach (StorageSystemVolumeSnapMirrorStatus item in snapmirrorStatus)
                {

                    // Skip if snapmirror is off
                    if (!item.bSnapMirrorOn) continue;


                    if (item.Message != null && item.Message.SDError != 0)
                    {
                       LogUtility.WriteLog("Continuing because SDError returned an internal error");
                       continue;
                    }

                    // The entry's own StorageVolume must be present, but the match below is made
                    // against each relationship's source location, not against that volume.
                    if (item.SnapMirrorRelationshipStatus != null && item.StorageVolume != null && !String.IsNullOrEmpty(item.StorageVolume.StorageSystemName) && !String.IsNullOrEmpty(item.StorageVolume.StorageVolumeName))
                    {

                        foreach (SnapMirrorRelationshipStatus status in item.SnapMirrorRelationshipStatus)
                        {

                            if (status.SnapMirrorRelationship != null)
                            {
                                if (status.SnapMirrorRelationship.SourceStorageLocation != null && status.SnapMirrorRelationship.DestinationStorageLocation != null &&
                                    !String.IsNullOrEmpty(status.SnapMirrorRelationship.SourceStorageLocation.StorageSystemName) && !String.IsNullOrEmpty(status.SnapMirrorRelationship.SourceStorageLocation.StorageVolumeName)
                                     && !String.IsNullOrEmpty(status.SnapMirrorRelationship.DestinationStorageLocation.StorageSystemName) && !String.IsNullOrEmpty(status.SnapMirrorRelationship.DestinationStorageLocation.StorageVolumeName))
                                {


                                    // Both the system name and the volume name are compared
                                    // case-insensitively through ToLower.
                                    if (storageVolume.StorageSystemName.ToLower() == status.SnapMirrorRelationship.SourceStorageLocation.StorageSystemName.ToLower() &&
                                         storageVolume.StorageVolumeName.ToLower() == status.SnapMirrorRelationship.SourceStorageLocation.StorageVolumeName.ToLower())
                                    {
                                        LogUtility.WriteLog(String.Format("Found the source filer name{0} and source volume name{1}", storageVolume.StorageSystemName, storageVolume.StorageVolumeName));
                                        destinationStorageVolume = status.SnapMirrorRelationship.DestinationStorageLocation;
                                        // This break leaves only the inner loop; the outer loop
                                        // keeps scanning. A match in a later status entry
                                        // therefore replaces this one, and the last match wins.
                                        break;


                                    }

                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. The method returns whatever destination was
                // found before the exception, or null.
                LogUtility.WriteLog(String.Format("GetDestinationRelationShip thrown an exception reason = {0}", ex.Message));
                //Do not throw
            }
            finally
            {
                LogUtility.WriteLog("GetDestinationRelationShip returned");
            }

            return destinationStorageVolume;
        }



        /// <summary>
        /// Finds the destination volumes related to the VM's source volumes and updates the VM metadata in place.
        /// Throws when the VM details needed for this are missing.
        /// </summary>
        /// <param name="vminfoDetail"></param>
        /// <param name="snapmirrorStatus"></param>
        private void ApplySnapMirrorDestination(HyperVVMInfoDetail vminfoDetail, List<StorageSystemVolumeSnapMirrorStatus> snapmirrorStatus)
        {

            // Unlike the lookup helpers, this method throws on missing input. The exception
            // message carries no detail about which input was missing.
            if (vminfoDetail == null || snapmirrorStatus == null || snapmirrorStatus.Count == 0)
            {
                throw new Exception("Failed to get the VM details");
            }


            StorageVolume destStorageVolume;

            // A null or empty disk list is only logged. The config resource below is still
            // processed and is still required.
            if (vminfoDetail.vmDiskArray != null && vminfoDetail.vmDiskArray.Count > 0)
            {

                foreach (HyperVVMDisk item in vminfoDetail.vmDiskArray)
                {
                    // A disk with no VHD_VD_INFO is skipped and the remaining disks are still
                    // processed.
                    if (item.VHD_VD_INFO == null)
                    {
                        LogManager.Log(eLogLevel.Error, "VD_INFO is NULL for VM {0}!", vminfoDetail.szGUID);
                        continue;
                    }

                    // The check requires a non-empty szVolumeName, but the source volume used for
                    // the lookup is taken from szFilerDiskPath through SmVolume.GetVol.
                    if (!String.IsNullOrEmpty(item.VHD_VD_INFO.szFilerName) && !String.IsNullOrEmpty(item.VHD_VD_INFO.szVolumeName))
                    {
                        StorageVolume origSrc = new StorageVolume()
                        {
                            StorageSystemName = item.VHD_VD_INFO.szFilerName,
                            StorageVolumeName = SmVolume.GetVol(item.VHD_VD_INFO.szFilerDiskPath)
                        };

                        LogManager.Log(String.Format("Finding source storage system name {0} and volume {1} ", origSrc.StorageSystemName, origSrc.StorageVolumeName));
                        // Each disk is looked up on its own, so disks on different source volumes
                        // can map to different destinations.
                        destStorageVolume = GetDestinationStorageVolume(origSrc, snapmirrorStatus);                        


                        // If no destination is found, the disk keeps its source names. Only a
                        // complete destination with both a system and a volume name is applied.
                        if (destStorageVolume != null && !String.IsNullOrEmpty(destStorageVolume.StorageSystemName) && !String.IsNullOrEmpty(destStorageVolume.StorageVolumeName))
                        {
                            LogManager.Log(String.Format("Applying destination storage system name {0} and volume {1} ", destStorageVolume.StorageSystemName, destStorageVolume.StorageVolumeName));
                            item.VHD_VD_INFO.szFilerName = destStorageVolume.StorageSystemName;
                            // The new volume name is produced by SmVolume.SetVol from the disk
                            // path and the destination volume name, not copied straight from the
                            // destination.
                            item.VHD_VD_INFO.szVolumeName = SmVolume.SetVol(item.VHD_VD_INFO.szFilerDiskPath, destStorageVolume.StorageVolumeName);
                        }
                    }
                    else
                    {
                        LogManager.Log(eLogLevel.Error, "Filer name is NULL for VM {0}!", vminfoDetail.szGUID);
                        // Throwing here aborts the loop, but disks earlier in the array have
                        // already been rewritten in place.
                        throw new Exception("Failed to get the VM details. Storage System name is NULL for VM " + vminfoDetail.szGUID);

                    }
                }
            }
            else
            {
                LogManager.Log(eLogLevel.Error, "VM disk array is null or empty.");
            }

            //handle vmconfig too

            if (vminfoDetail.VDInfoOfVMConfigurationResource != null && !String.IsNullOrEmpty(vminfoDetail.VDInfoOfVMConfigurationResource.szFilerName) && !String.IsNullOrEmpty(vminfoDetail.VDInfoOfVMConfigurationResource.szVolumeName))
            {
               // The configuration resource is mandatory: if it is missing, the method throws
               // after the disks have already been updated.
               StorageVolume origSrc = new StorageVolume()
                {
                    StorageSystemName = vminfoDetail.VDInfoOfVMConfigurationResource.szFilerName,
                    StorageVolumeName = SmVolume.GetVol(vminfoDetail.VDInfoOfVMConfigurationResource.szFilerDiskPath)
               };


                LogManager.Log(String.Format("Finding source storage system name {0} and volume {1} ", origSrc.StorageSystemName, origSrc.StorageVolumeName));
                destStorageVolume = GetDestinationStorageVolume(origSrc, snapmirrorStatus);
                

                // As with the disks, the config resource is rewritten only when a complete
                // destination is found.
                if (destStorageVolume != null && !String.IsNullOrEmpty(destStorageVolume.StorageSystemName) && !String.IsNullOrEmpty(destStorageVolume.StorageVolumeName))
                {
                    LogManager.Log(String.Format("Applying destination storage system name {0} and volume {1} ", destStorageVolume.StorageSystemName, destStorageVolume.StorageVolumeName));
                    vminfoDetail.VDInfoOfVMConfigurationResource.szFilerName = destStorageVolume.StorageSystemName;
                    vminfoDetail.VDInfoOfVMConfigurationResource.szVolumeName = SmVolume.SetVol(vminfoDetail.VDInfoOfVMConfigurationResource.szFilerDiskPath, destStorageVolume.StorageVolumeName);
                }

            }
            else
            {
                LogManager.Log(eLogLevel.Error, "VM config is NULL for VM {0}!", vminfoDetail.szGUID);
                throw new Exception("Failed to get the VM details. VM config is NULL for VM  " + vminfoDetail.szGUID);
            }

            // Get the VM snapshot destination and set destination SIS VM attributes accordingly...
            if (vminfoDetail.VDInfoOfVMSnapshotFile != null && !String.IsNullOrEmpty(vminfoDetail.VDInfoOfVMSnapshotFile.szFilerName) && !String.IsNullOrEmpty(vminfoDetail.VDInfoOfVMSnapshotFile.szVolumeName))
            {

                // The snapshot file resource is optional: if it is missing, the error is only
                // logged at the else branch.
                StorageVolume origSrc = new StorageVolume()
                {
                    StorageSystemName = vminfoDetail.VDInfoOfVMSnapshotFile.szFilerName,
                    StorageVolumeName = SmVolume.GetVol(vminfoDetail.VDInfoOfVMSnapshotFile.szFilerDiskPath)
                };

                
               
                LogManager.Log(String.Format("Finding source storage system name {0} and volume {1} ", origSrc.StorageSystemName, origSrc.StorageVolumeName));
                destStorageVolume = GetDestinationStorageVolume(origSrc, snapmirrorStatus);
                

                if (destStorageVolume != null && !String.IsNullOrEmpty(destStorageVolume.StorageSystemName) && !String.IsNullOrEmpty(destStorageVolume.StorageVolumeName))
                {
                    LogManager.Log(String.Format("Applying destination storage system name {0} and volume {1} ", destStorageVolume.StorageSystemName, destStorageVolume.StorageVolumeName));
                    vminfoDetail.VDInfoOfVMSnapshotFile.szFilerName = destStorageVolume.StorageSystemName;
                    vminfoDetail.VDInfoOfVMSnapshotFile.szVolumeName = SmVolume.SetVol(vminfoDetail.VDInfoOfVMSnapshotFile.szFilerDiskPath, destStorageVolume.StorageVolumeName);
                }
            }
            else
            {
                LogManager.Log(eLogLevel.Error, "VM snapshot is NULL for VM {0}!", vminfoDetail.szGUID);
            }
        }
        /// <summary>
        /// Finds the destination volumes related to the VM's source volumes and updates the VM metadata in place.
        /// Any failure in finding the storage volumes causes this method to throw and fail the restore.
        /// </summary>
        /// <param name="detail"></param>
        public void UpdateSnapMirrorDestination(HyperVVMInfoDetail detail)
        {
            LogUtility.WriteLog("UpdateSnapMirrorDestination called");
            try
            {
                // This exception and every later one are caught below and rethrown as a new
                // exception.
                if (detail == null)
                {
                    LogUtility.WriteLog("UpdateSnapMirrorDestination returned because HyperVVMInfoDetail passed from backup metadata is null");
                    throw new Exception("Failed to find the VM details");
                }

                //Get storage volumes
                List<StorageVolume> storageVolumes = GetDestinationStorageVolumes(detail);
                if (storageVolumes == null || storageVolumes.Count == 0)
                {
                    LogUtility.WriteLog("Could not retrieve the StorageSystem Volume information from the VM metadata, returning");
                    throw new Exception("Failed to retrieve the StorageSystem Volume information from the VM metadata");
                }

                //Get destination details for source volumes
                SmGetSnapMirrorStatusRequest request = new SmGetSnapMirrorStatusRequest() { StorageVolumes = storageVolumes };
                request.Host = "localhost";
                ReplicationMgmtService dfmApis = new ReplicationMgmtService("localhost");
                SmGetSnapMirrorStatusResponse response = dfmApis.GetSnapMirrorStatus(request);

                // A null response, a missing status list or an empty status list all count as
                // failure, because the apply step would throw on an empty list anyway.
                if (response == null || response.Status == null || response.Status.Count == 0)
                {
                    // Nothing returned by SnapDrive
                    LogUtility.WriteLog("GetSnapMirrorStatus did not return any response, returning");
                    throw new Exception("Failed to get SnapMirrorStatus status");
                }


                // Apply mirrors
                ApplySnapMirrorDestination(detail, response.Status);

            }
            catch (Exception ex)
            {
                // The rethrown exception keeps only the original message text, prefixed. The
                // original exception is not attached as an inner exception.
                LogUtility.WriteLog(String.Format("UpdateSnapMirrorDestination thrown an exception reason = {0}", ex.Message));
                //Catch the exception to compensate the lost context
                throw new Exception("Destination storage system footprint could not be updated bacause of error :" + ex.Message);
            }
            finally
            {
                LogUtility.WriteLog("UpdateSnapMirrorDestination returned");
            }
        }
        /// <summary>
        /// Performs the VSS restore process.
        /// </summary>
        private void DoVSSRestore(SmRecoveryRequest request, VssBackupInfo backupInfo,
            string snapshotName, bool bAlternateHostRestore)
        {

            LogManager.Log(eLogLevel.Verbose, "Enter HyperVRestoreEngine::DoVSSRestore");


            // define writer properties
            SmBackup backup = request.Backup;
            SmObject component = request.AppObject;
           
            // The requestor runs on the local machine even when the restore targets another host;
            // the alternate-host flag is passed to RestoreComponents instead.
            CElsatraVSSRequestorAdaptor vssReqAdaptor = new CElsatraVSSRequestorAdaptor(Environment.MachineName);
            List<VssWriterComponentInfo> selectedComponents = new List<VssWriterComponentInfo>();
            // The restore selects exactly one component: the Hyper-V writer's component for this
            // VM, named from the VM object's id.
            VssWriterComponentInfo componentInfo = new VssWriterComponentInfo();
            componentInfo.sWriterId = HyperVVssHelper.strHyperVWriterId;
            componentInfo.sComponentPathName = HyperVVssHelper.GetVSSComponentName(component.Id);
            selectedComponents.Add(componentInfo);

            // create volume list
            List<string> volumes = new List<string>();
            // Every volume recorded in the backup's snapshot list is handed to the requestor.
            foreach (VssSnapshotInfo snapInfo in backupInfo.VolumeSnapshotsList)
            {
                volumes.Add(snapInfo.sVolumePath);
            }



            SmSnapInfoManager smSnapinfoManager = new SmSnapInfoManager();
            SmAppInstance smAppInstance = null;
            // For an alternate-host restore, the app instance used to find SnapInfo is built for
            // the destination host named in the request data. Otherwise the request's own instance
            // is used.
            if (bAlternateHostRestore)
            {
                string destinationHostName = String.Empty;
                if (request.Data != null && request.Data[SmKeys._restore_host] != null)
                {
                    destinationHostName = request.Data[SmKeys._restore_host].Value;
                }

                // A missing restore host is reported through ProcessSmError together with the
                // request context.
                if (String.IsNullOrEmpty(destinationHostName))
                {
                    SmExceptionHandler.ProcessSmError(
                       "Request for restoring to alternate host is missing restore host parameter.",
                       request.Context);
                }
                // create smAppInstance object on the destination host 
                smAppInstance = new SmAppInstance(destinationHostName, GaldaLor.SnapManager.ApplicationTypeConstants.APPLICATION_SMHV);
            }
            else
            {
                smAppInstance = request.AppInstance;
            }
            // get snapinfo directory
            string snapInfoPath = smSnapinfoManager.GetSnapInfoforBackup(smAppInstance,
                                            component, backup).SnapInfo;


            // get snapinfo file name and retrieve vss metadata and writer metadata.
            string strTime = backup.BackupTime.ToString("MM-dd-yyyy_HH.mm.ss");
            string vssMetaDataFileName = HyperVVssHelper.GetVssMetadataFile(strTime);
            string strWriterMetaDataFile = HyperVVssHelper.GetVssWriterMetadataFile(strTime, HyperVVssHelper.strHyperVWriterId);
            

            // This stays null unless bCluster is set. Both reads below use it only under that same
            // flag.
            ConfigMgmtServiceClient configmgmtServiceClient = null;

            if (bCluster)
            {
                // if the SnapDrive server was failed over to other node when backup was taken then
                // to get the snapinfo for restore we need to fetch the owner node of
                // SnapInfo disk
                LogManager.LogReport("Determining Snapinfo disk owner..", request.Context);

                // In a cluster the SnapInfo disk owner may differ from the local node. The owner
                // is stored in strSnapInfoOwner and used to reach that node's configuration
                // service.
                smSnapinfoManager.GetSnapInfoDiskOwner(smAppInstance, out strSnapInfoOwner);

                LogManager.LogReport("Determining Snapinfo disk owner completed successfully.", request.Context);

                //display snapinfo owner
                LogManager.LogReport(String.Format("SnapInfo Disk owner: {0}", strSnapInfoOwner), request.Context);

                SnapManagerServer smServer = new SnapManagerServer(
                            strSnapInfoOwner, PortHelper.GetPortHelper().GetPort(strSnapInfoOwner));

                configmgmtServiceClient = ConfigMgmtServiceClientFactory.CreateInstance(smServer);

            }



            // get the snap info configuration resource
            SmGetFileTextRequest reqMetaData = new SmGetFileTextRequest();
            // The requestor metadata file path is built by joining the SnapInfo directory with the
            // derived file name.
            reqMetaData.File = Path.Combine(snapInfoPath, vssMetaDataFileName);

            // The backup's compressed-data flag is copied onto the request when present, so the
            // file reader knows how to treat the stored text.
            if (backup.Metadata[SmBackupMetadata.has_compressed_data, Types._bool]!=null) reqMetaData.Data[SmBackupMetadata.has_compressed_data, Types._bool] = backup.Metadata[SmBackupMetadata.has_compressed_data, Types._bool];

            SmGetFileTextRequest reqWriterMetaData = new SmGetFileTextRequest();
            reqWriterMetaData.File = Path.Combine(snapInfoPath, strWriterMetaDataFile);

            if (backup.Metadata[SmBackupMetadata.has_compressed_data, Types._bool] != null) reqWriterMetaData.Data[SmBackupMetadata.has_compressed_data, Types._bool] = backup.Metadata[SmBackupMetadata.has_compressed_data, Types._bool];

            VssMetadata vssMetaData = new VssMetadata();

            // Get the vss requestor metadata contents
            try
            {
                SmGetFileTextResponse getFileTextResp = null;

                if (bCluster)
                {
                    getFileTextResp = configmgmtServiceClient.channel.GetFileText(reqMetaData);
                }
                else
                {
                    getFileTextResp = SmConfigurationManager.GetConfigurationManager().GetFileText(reqMetaData);
                }


                // Get the vss requestor metadata
                vssMetaData.sReqMetadata = getFileTextResp.Text;

            }
            catch (Exception ex)
            {
                string msg = string.Format("An error occured while retrieving VSS Requester metadata from SnapInfo file {0}.", reqMetaData.File);
                // A failed read is reported with the file path and the original exception.
                // Execution continues only if ProcessSmError returns.
                SmExceptionHandler.ProcessSmError(msg, ex, request.Context);
            }
            finally
            {

            }



            // The writer metadata list ends up with at most one entry: the Hyper-V writer's.
            vssMetaData.writerMetadataList = new List<VssWriterMetadata>();

            try
            {
                SmGetFileTextResponse getFileTextResp = null;

                if (bCluster )
                {
                    getFileTextResp = configmgmtServiceClient.channel.GetFileText(reqWriterMetaData);
                }
                else 
                {
                    getFileTextResp = SmConfigurationManager.GetConfigurationManager().GetFileText(reqWriterMetaData);
                }


                VssWriterMetadata writerMetadata = new VssWriterMetadata();

                // Get the Hyper-V writer id
                writerMetadata.sWriterId = HyperVVssHelper.strHyperVWriterId;

                // Get the Hyper-V writer metadata
                writerMetadata.sWriterMetadata = getFileTextResp.Text;

                vssMetaData.writerMetadataList.Add(writerMetadata);

            }
            catch (Exception ex)
            {
                string msg = string.Format("An error occured while retrieving VSS writer metadata from SnapInfo path [{0}].", reqWriterMetaData.File);
                SmExceptionHandler.ProcessSmError(msg, ex, request.Context);
            }
            finally
            {

            }

            // A backup without the snapname entry is only logged. The restore goes ahead using the
            // snapshotName argument.
            if (backup.Metadata[SmBackupMetadata.snapname] == null)
            {
                // Release Note has been added for this Backup was taken with prior version of the product and hence it does not have the new metadata data member.
                LogManager.Log(String.Format("The backup metadata schema is not valid."));
            }


            // New disk signatures are generated by default. They are skipped only when restoring
            // from data already on the volume is enabled.
            bool generateNewSignature = true;
            // Check if existing VM files on volume needs to be restored.
            if (this.IsVMRestoreFromExistingDataEnabled())
            {
                generateNewSignature = false;
                LogManager.Log(eLogLevel.Error, "Restore operation will restore VM from existing volume data.");
            }

            LogManager.Log(eLogLevel.Verbose, String.Format("Restoring {0} [{1}] from backup {2}...",
                component.Name, component.Id, backup.BackupName));
            LogManager.NotifyEvent(request.Id.Id, "Executing VSS restore...", request.Context);


            // Progress events from the requestor are forwarded while RestoreComponents runs.
            // Unsubscribing happens after the call returns.
            SubscribeToVSSReqProgressEvent(vssReqAdaptor);

            // The call passes the selected component, the backup volumes, the snapshot name, the
            // signature choice, both kinds of metadata, the backup info, the alternate-host flag
            // and the request's alternate paths.
            SMResult smResult = vssReqAdaptor.RestoreComponents(selectedComponents, volumes, null,
                      snapshotName, true, generateNewSignature, vssMetaData, backupInfo, bAlternateHostRestore, request.AlternatePaths);

            UnsubscribeFromVSSReqProgressEvent(vssReqAdaptor);


            // A failed result is reported with the result and the context. The success report
            // below follows it.
            if (smResult.Failed())
            {
                SmExceptionHandler.ProcessSmError(
                        "Error: Vss Requestor - Restore Components failed.",
                        smResult, request.Context);
            }

            LogManager.LogReport("VSS restore completed successfully.", request.Context);

            LogManager.Log(eLogLevel.Verbose, "Exit HyperVRestoreEngine::DoVSSRestore");


        }
        /// <summary>
        /// Add or modify an existing Smpath with the specified source and destination restore path.
        /// </summary>
        /// <param name="SourcePath">Source path.</param>
        /// <param name="SourceType">Source path type.</param>
        /// <param name="DestinationPath">Destination path.</param>
        /// <param name="DestinationType">Destination path type.</param>
        private AlternatePath AddRestorePaths(string SourcePath, string SourceType, string DestinationPath, string DestinationType)
        {
            AlternatePath alternatePath = new AlternatePath();
            Smpath sourcePath = new Smpath();
            // Type is set to VMConfigPath and then overwritten by the caller's type, so the final
            // Type is always SourceType. The destination path works the same way with
            // DestinationType.
            sourcePath.Type = ApplicationTypeConstants.VMConfigPath;
            sourcePath.Path = SourcePath;
            sourcePath.Type = SourceType;
            Smpath destinationPath = new Smpath();
            destinationPath.Type = ApplicationTypeConstants.VMConfigPath;
            destinationPath.Path = DestinationPath;
            destinationPath.Type = DestinationType;
            alternatePath.DestinationPath = destinationPath;
            alternatePath.SourcePath = sourcePath;
            return alternatePath;
        }

        private void DoSDWRestore(SmRecoveryRequest request,
            KeyValuePair<string, HyperVVMFileData> vmFileDataMap, string snapshotName)
        {
            LogManager.Log(eLogLevel.Verbose, "Enter HyperVRestoreEngine::DoSDWRestore");


            SmObject component = request.AppObject;


            LogManager.NotifyEvent(request.Id.Id,
               "Restoring VM files...",
                request.Context);


            // The file list is deduplicated first. Then every doubled backslash before "Snapshots"
            // is collapsed, so "D:\VM\\Snapshots\a.avhd" becomes "D:\VM\Snapshots\a.avhd".
            IEnumerable<string> distinct = vmFileDataMap.Value.Files.Distinct();
            List<string> uniquelist = distinct.ToList();
            // Because deduplication runs before this normalization, two entries that differ only
            // by the doubled backslash both stay in the list.
            uniquelist = uniquelist.Select(x => x.Replace("\\\\Snapshots", "\\Snapshots")).ToList();

            // The recursive path list gets the same deduplication and the same Snapshots path
            // normalization.
            IEnumerable<string> tDistinct = vmFileDataMap.Value.RecursiveFilePaths.Distinct();
            List<string> tUniquelist = tDistinct.ToList();
            tUniquelist =  tUniquelist.Select(x => x.Replace("\\\\Snapshots", "\\Snapshots")).ToList();

            // Both lists are restored at file level from the named snapshot through the SnapDrive
            // API helper.
            SMResult smResult = VSSRequestorSDAPIHelper.SDAPIHelper.DoFileLevelRestore(uniquelist, tUniquelist, snapshotName);                            

            if (smResult.Failed())
            {

                // The error code and message are logged before the failure is reported, so they
                // show up in the log even if ProcessSmError throws.
                LogManager.Log(eLogLevel.Error, "SDW file level restore returned error {0}. Message: {1}",
                         smResult._errorCode, smResult._message);


                SmExceptionHandler.ProcessSmError("Failed to restore VM files.", smResult, request.Context);

            }
            else
            {

                LogManager.LogReport("Successfully completed restoring VM files.", request.Context);

            }


            LogManager.Log(eLogLevel.Verbose, "Exit HyperVRestoreEngine::DoSDWRestore");


        }
    }
}
