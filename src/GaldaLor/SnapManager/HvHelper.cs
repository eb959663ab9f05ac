/*
 * Turns Hyper-V VM details into the set of storage volumes their files live on, and groups VMs
 * that share volumes. The GetVolumeInfo overloads build one SmVolume per location and store it in
 * a dictionary keyed by SmVolume.Volume, so repeated volumes collapse and the last one written
 * wins. GetVolumeGroups calls the per-VM overload for each VM and maps every volume to the VMs on
 * it. It merges groups whenever a volume links VMs already in different groups, then has
 * UpdateVolumeGroupInfo record, for each VM, which other VMs share which of its volumes.
 * GetResolvedRootShare separately maps a UNC path's \\host\share root through a share map. Errors
 * go to ProcessSmError, and whatever was built so far is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapMgrCore;
using SnapMgrHelper;

namespace GaldaLor.SnapManager
{
    public class HvHelper
    {
        /// <summary>
        /// Unions the volumes of all VMs, skipping null VMs and VMs without detail. When two VMs
        /// report the same volume key, the later VM's SmVolume replaces the earlier one, so its
        /// mount point and shared flag are the ones kept. The per-VM overload returns a non-null
        /// SmVolumes on every path, so its list can be enumerated without a check.
        /// </summary>
        public static SmVolumes GetVolumeInfo(List<SmHyperVVM> lstVmInfo)
        {
            SmVolumes volumes = new SmVolumes();
            try
            {
                LogManager.Log("HvReplicationHandler::GetVolumeInfo(List<SmHyperVVM > lstVmInfo)-Enter");
                if (lstVmInfo == null || lstVmInfo.Count <= 0)
                {
                    return volumes;
                }
                Dictionary<string, SmVolume> hshVolumes = new Dictionary<string, SmVolume>();

                foreach (SmHyperVVM vminfo in lstVmInfo)
                {
                    if (vminfo == null)
                        continue;
                    if (vminfo.vminfoDetail == null)
                        continue;
                    SmVolumes vols = HvHelper.GetVolumeInfo(vminfo.vminfoDetail);
                    foreach (SmVolume vol in vols.volumes)
                    {
                        hshVolumes[vol.Volume] = vol;
                    }
                }
                foreach (KeyValuePair<string, SmVolume> kvp in hshVolumes)
                {
                    volumes.volumes.Add(kvp.Value);
                }
                return volumes;
            }
            catch (System.Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving storage system volume information for the Virtual machine.", ex);
                return volumes;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving storage system volume information for the Virtual machine.");
                return volumes;
            }
            finally
            {
                LogManager.Log("HvReplicationHandler::GetVolumeInfo(List<SmHyperVVM > lstVmInfo)-Exit");
            }
        }

        /// <summary>
        /// Collects the volumes holding one VM's snapshot file, configuration file and virtual
        /// disks. Each is built the same way: the filer name and disk path go into SmVolume,
        /// VolumeGuid comes from the volume name, and the mount point is set as described below.
        /// Example: a snapshot file and a configuration on one volume give a single entry, taken
        /// from the configuration because it is written second.
        /// </summary>
        public static SmVolumes GetVolumeInfo(HyperVVMInfoDetail vmInfo)
        {
            SmVolumes volumes = new SmVolumes();
            try
            {
                LogManager.Log("HvReplicationHandler::GetVolumeInfo(HyperVVMInfoDetail vmInfo)-Enter");
                if (vmInfo == null)
                {
                    LogManager.Log("Error: VM information is null.");
                    return volumes;
                }
				LogManager.Log(eLogLevel.Verbose, "Getting volumes for VM {0} [{1}]", vmInfo.szName, vmInfo.szGUID);
                Dictionary<string, SmVolume> hshVolumes = new Dictionary<string, SmVolume>();
                SmVolume vol;
				if (vmInfo.VDInfoOfVMSnapshotFile != null)
				{
					vol = new SmVolume(vmInfo.VDInfoOfVMSnapshotFile.szFilerName, vmInfo.VDInfoOfVMSnapshotFile.szFilerDiskPath, true);
					vol.VolumeGuid = vmInfo.VDInfoOfVMSnapshotFile.szVolumeName;
					// A CSV disk takes its mount point from the reparse point; a non-CSV disk with
					// no mount info keeps whatever mount point SmVolume starts with.
					if (vmInfo.VDInfoOfVMSnapshotFile.bCSVDisk)
					{
						vol.MountPoint = vmInfo.VDInfoOfVMSnapshotFile.szCSVReparsePoint;
					}
					else
					{
						if (vmInfo.VDInfoOfVMSnapshotFile.MountInfoBuffer != null && vmInfo.VDInfoOfVMSnapshotFile.MountInfoBuffer.Count > 0)
						{
							vol.MountPoint = vmInfo.VDInfoOfVMSnapshotFile.MountInfoBuffer[0].szMountPoint;
						}
					}
					// A UNC VolumeGuid overrides either mount point chosen above with the UNC path
					// itself.
					if (UNCHelper.PathIsUNC(vol.VolumeGuid))
					{
						vol.MountPoint = vol.VolumeGuid;
					}
					// For the snapshot and configuration locations the shared flag is only copied,
					// never used to skip; only virtual disks are skipped when shared.
					vol.bShared = vmInfo.VDInfoOfVMSnapshotFile.bShared;
					hshVolumes[vol.Volume] = vol;
					LogUtility.WriteLog(eLogLevel.Verbose, "Snapshot file LUN = {0}, snapshot file volume guid = {1}, mount point = {2}", vmInfo.VDInfoOfVMSnapshotFile.szFilerDiskPath, vmInfo.VDInfoOfVMSnapshotFile.szVolumeName, vol.MountPoint);
				}
				else
				{
					LogManager.Log(eLogLevel.Warning, "VD Info is null for VM snapshot file location.");
				}
				if (vmInfo.VDInfoOfVMConfigurationResource != null)
				{
					vol = new SmVolume(vmInfo.VDInfoOfVMConfigurationResource.szFilerName, vmInfo.VDInfoOfVMConfigurationResource.szFilerDiskPath, true);
					vol.VolumeGuid = vmInfo.VDInfoOfVMConfigurationResource.szVolumeName;
					if (vmInfo.VDInfoOfVMConfigurationResource.bCSVDisk)
					{
						vol.MountPoint = vmInfo.VDInfoOfVMConfigurationResource.szCSVReparsePoint;
					}
					else
					{
						if (vmInfo.VDInfoOfVMConfigurationResource.MountInfoBuffer != null && vmInfo.VDInfoOfVMConfigurationResource.MountInfoBuffer.Count > 0)
						{
							vol.MountPoint = vmInfo.VDInfoOfVMConfigurationResource.MountInfoBuffer[0].szMountPoint;
						}
					}
					if (UNCHelper.PathIsUNC(vol.VolumeGuid))
					{
						vol.MountPoint = vol.VolumeGuid;
					}
					vol.bShared = vmInfo.VDInfoOfVMConfigurationResource.bShared;
					hshVolumes[vol.Volume] = vol;
					LogUtility.WriteLog(eLogLevel.Verbose, "Config file LUN = {0}, config file volume guid = {1}, mount point = {2}", vmInfo.VDInfoOfVMConfigurationResource.szFilerDiskPath, vmInfo.VDInfoOfVMConfigurationResource.szVolumeName, vol.MountPoint);
				}
				else
				{
					LogManager.Log(eLogLevel.Warning, "VD Info is null for VM configuration file.");
				}
				// Virtual disks are skipped, with a log line, when they lack VD info, are
				// pass-through, or are marked shared on the disk itself. The rest are built like
				// the two file locations above.
				if (vmInfo.vmDiskArray != null && vmInfo.vmDiskArray.Count > 0)
				{
					foreach (HyperVVMDisk vmDisk in vmInfo.vmDiskArray)
					{
						if (vmDisk.VHD_VD_INFO == null)
						{
							LogManager.Log(eLogLevel.Warning, "Skipping VHD {0}, disk ID {1} as VDInfo is NULL.", vmDisk.szVHDFullPath, vmDisk.diskID);
							continue;
						}
						if (vmDisk.VHD_VD_INFO.bHyperVPassthrough)
						{
							LogManager.Log(eLogLevel.Info, "Skipping VHD {0}, disk ID {1} as it is pass through.", vmDisk.szVHDFullPath, vmDisk.diskID);
							continue;
						}
						// This tests the disk's own bShared, whereas the flag copied into the
						// volume below comes from VHD_VD_INFO.
						if (vmDisk.bShared)
						{
							LogManager.Log(eLogLevel.Info, "Skipping VHD {0}, disk ID {1} as it is shared", vmDisk.szVHDFullPath, vmDisk.diskID);
							continue;
						}

						vol = new SmVolume(vmDisk.VHD_VD_INFO.szFilerName, vmDisk.VHD_VD_INFO.szFilerDiskPath, true);
						vol.VolumeGuid = vmDisk.VHD_VD_INFO.szVolumeName;
						if (vmDisk.VHD_VD_INFO.bCSVDisk)
						{
							vol.MountPoint = vmDisk.VHD_VD_INFO.szCSVReparsePoint;
						}
						else
						{
							if (vmDisk.VHD_VD_INFO.MountInfoBuffer != null && vmDisk.VHD_VD_INFO.MountInfoBuffer.Count > 0)
							{
								vol.MountPoint = vmDisk.VHD_VD_INFO.MountInfoBuffer[0].szMountPoint;
							}
						}
						if (UNCHelper.PathIsUNC(vol.VolumeGuid))
						{
							vol.MountPoint = vol.VolumeGuid;
						}
						vol.bShared = vmDisk.VHD_VD_INFO.bShared;
						hshVolumes[vol.Volume] = vol;
						LogUtility.WriteLog(eLogLevel.Verbose, "Adding volume for VHD {0}, LUN = {1}, VHD volume guid = {2}, storage system = {3}, mount point = {4}", vmDisk.szVHDFullPath, vmDisk.VHD_VD_INFO.szFilerDiskPath, vmDisk.VHD_VD_INFO.szVolumeName, vmDisk.VHD_VD_INFO.szFilerName, vol.MountPoint);
					}
				}
				else
				{
					LogManager.Log(eLogLevel.Warning, "VM disk array is null or empty.");
				}


                // Flattens the dictionary, giving one entry per distinct volume key.
                foreach (KeyValuePair<string, SmVolume> kvp in hshVolumes)
                {
                    volumes.volumes.Add(kvp.Value);
                }
                return volumes;
            }
            catch (System.Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving storage system volume information for the Virtual machine.", ex);
                return volumes;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving storage system volume information for the Virtual machine.");
                return volumes;
            }
            finally
            {
                LogManager.Log("HvReplicationHandler::GetVolumeInfo(HyperVVMInfoDetail vmInfo)-Exit");
            }
        }
        /// <summary>
        /// Lighter variant for a bare disk list: it sets no mount point and applies no skip rules.
        /// Each disk must carry VHD_VD_INFO, because it is read without a null check. Duplicate
        /// volume keys collapse as in the other overloads, and null or empty input gives empty
        /// volumes.
        /// </summary>
        public static SmVolumes GetVolumeInfo(List<HyperVVMDisk> lstVmDisk)
        {
            SmVolumes volumes = new SmVolumes();
            try
            {
                LogManager.Log("HvReplicationHandler::GetVolumeInfo(List<HyperVVMDisk> lstVmDisk)-Enter");
                if (lstVmDisk == null || lstVmDisk.Count <= 0)
                {
                    return volumes;
                }
                Dictionary<string, SmVolume> hshVolumes = new Dictionary<string, SmVolume>();
                SmVolume vol;
                foreach (HyperVVMDisk vmDisk in lstVmDisk)
                {
                    vol = new SmVolume(vmDisk.VHD_VD_INFO.szFilerName, vmDisk.VHD_VD_INFO.szFilerDiskPath, true);
                    vol.VolumeGuid = vmDisk.VHD_VD_INFO.szVolumeName;
                    vol.bShared = vmDisk.VHD_VD_INFO.bShared;
                    hshVolumes[vol.Volume] = vol;
                }
                foreach (KeyValuePair<string, SmVolume> kvp in hshVolumes)
                {
                    volumes.volumes.Add(kvp.Value);
                }
                return volumes;
            }
            catch (System.Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving storage system volume information for the Virtual machine.", ex);
                return volumes;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving storage system volume information for the Virtual machine.");
                return volumes;
            }
            finally
            {
                LogManager.Log("HvReplicationHandler::GetVolumeInfo(List<HyperVVMDisk> lstVmDisk)-Exit");
            }
        }
        /// <summary>
        /// Partitions VMs so that any two VMs sharing a volume, directly or through a chain of
        /// other VMs, end up in the same SmVolumeGroupInfo. Example, with volumes visited in order:
        /// A alone on V1 gives group G1, B alone on V2 gives G2, and V3 holding both A and B merges
        /// G2 into G1. VMs with no volumes are never placed in any group. lstVMs must be non-null;
        /// a null list ends in the catch.
        /// </summary>
        public static List<SmVolumeGroupInfo> GetVolumeGroups(List<SmHyperVVM> lstVMs)
        {
            List<SmVolumeGroupInfo> lstVgInfo = new List<SmVolumeGroupInfo>();
            Dictionary<string, List<SmHyperVVM>> hshVolVms = new Dictionary<string, List<SmHyperVVM>>();
            Dictionary<SmHyperVVM, SmVolumes> hshVmVols = new Dictionary<SmHyperVVM, SmVolumes>();
            Dictionary<string, SmObjVolumeInfo> hshObjVolInfo = new Dictionary<string, SmObjVolumeInfo>();
            Dictionary<string, SmVolumeGroupInfo> hshObjVgInfo = new Dictionary<string, SmVolumeGroupInfo>();
            try
            {
                LogManager.Log("HvReplicationHandler::GetVolumeGroups(List<SmHyperVVM> lstVMs)-Enter");
                LogManager.Log("Constructing dictionary of volumes to VMS..");
                foreach (SmHyperVVM vm in lstVMs)
                {
                    LogManager.Log("Retrieving volume info..");
                    // An empty volume result is only logged, and the VM still takes part with no
                    // volumes.
                    SmVolumes volInfo = GetVolumeInfo(vm.vminfoDetail);
                    if (volInfo == null || volInfo.volumes == null || volInfo.volumes.Count <= 0)
                    {
                        LogManager.Log("Error: volume information retrieved is null.");
                    }
                    LogManager.Log("Retrieval of volume info-Done");
                    hshVmVols[vm] = volInfo;
                    foreach (SmVolume vol in volInfo.volumes)
                    {
                        List<SmHyperVVM> lstVolVms = null;
                        // Builds a map from volume key to the VMs on it. Each VM's volume list is
                        // already deduplicated, so a VM appears at most once per volume.
                        if (hshVolVms.TryGetValue(vol.Volume, out lstVolVms) && lstVolVms != null)
                        {
                            LogManager.Log("The volume already exists in the hash.");
                            lstVolVms.Add(vm);
                        }
                        else
                        {
                            LogManager.Log("The volume does not exist in the hash..Adding it to the hash..");
                            lstVolVms = new List<SmHyperVVM>();
                            lstVolVms.Add(vm);
                            hshVolVms[vol.Volume] = lstVolVms;
                        }
                    }
                    SmObjVolumeInfo objVolInfo = new SmObjVolumeInfo();
                    objVolInfo.obj = vm;
                    objVolInfo.vols = volInfo;
                    objVolInfo.lstCoObjects = new List<SmObjVolumeInfo>();
                    hshObjVolInfo[vm.Id] = objVolInfo;
                }
                LogManager.Log("Construction of dictionary of volumes to VMS-Done");
                LogManager.Log("Constructing volume group information..");
                // Second pass: for each volume, find the group its VMs already belong to, or
                // create one.
                foreach (KeyValuePair<string, List<SmHyperVVM>> kvp in hshVolVms)
                {
                    List<SmHyperVVM> lstVms = kvp.Value;
                    if (lstVms == null || lstVms.Count <= 0)
                        continue;
                    SmVolumeGroupInfo vgInfo = null;
                    SmVolumeGroupInfo vgInfoTemp = null;
                    bool bCreateNew = false;
                    // Collects this volume's VMs that have no group yet; they join the target
                    // group if one exists.
                    List<SmHyperVVM> lstSharedVms = new List<SmHyperVVM>();
                    foreach (SmHyperVVM vm in lstVms)
                    {
                        // If the VMs on this volume already belong to different groups, those
                        // groups are merged into the first one found.
                        if (hshObjVgInfo.TryGetValue(vm.Id, out vgInfo) && vgInfo != null)
                        {
                            // vgInfoTemp is the target group. ReferenceEquals keeps a group seen
                            // for two VMs from being merged into itself. After a merge the target
                            // stays the same, and the merged group's VMs now point to it.
                            if (vgInfoTemp != null && !object.ReferenceEquals(vgInfoTemp, vgInfo))
                                MergeVolumeGroups(vgInfo, vgInfoTemp, lstVgInfo, hshObjVgInfo);
                            else
                                vgInfoTemp = vgInfo;
                        }
                        else
                        {
                            lstSharedVms.Add(vm);
                        }
                    }
                    // None of this volume's VMs had a group, so one is made for all of them.
                    if (vgInfoTemp == null)
                    {
                        vgInfo = new SmVolumeGroupInfo();
                        lstVgInfo.Add(vgInfo);
                        foreach (SmHyperVVM vm in lstVms)
                        {
                            hshObjVgInfo[vm.Id] = vgInfo;
                        }
                    }
                    else
                    {
                        if (lstSharedVms.Count > 0)
                        {
                            foreach (SmHyperVVM vm in lstSharedVms)
                            {
                                hshObjVgInfo[vm.Id] = vgInfoTemp;
                            }
                        }
                    }
                    // Every VM on this volume now has a group, so the indexer below cannot miss;
                    // each VM's entry gains this volume's other occupants.
                    foreach (SmHyperVVM vm in lstVms)
                    {
                        SmVolumeGroupInfo vgInfoVm = hshObjVgInfo[vm.Id];
                        UpdateVolumeGroupInfo(kvp.Key, vm, lstVms, ref vgInfoVm);

                    }
                }
                LogManager.Log("Construction of volume group information-Done");
                return lstVgInfo;
                
            }
            catch (System.Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving storage system volume group information.", ex);
                return lstVgInfo;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving storage system volume group information.");
                return lstVgInfo;
            }
            finally
            {
                LogManager.Log("HvReplicationHandler::GetVolumeGroups(List<SmHyperVVM> lstVMs)-Exit");
            }

        }
        /// <summary>
        /// Moves every object entry of vgFrom into vgTo, repoints all VM ids that mapped to vgFrom,
        /// and drops vgFrom from the result list, so no VM is left pointing at a removed group.
        /// </summary>
        private static void MergeVolumeGroups(SmVolumeGroupInfo vgFrom, SmVolumeGroupInfo vgTo, List<SmVolumeGroupInfo> lstVgInfo, Dictionary<string, SmVolumeGroupInfo> hshObjVgInfo)
        {
            foreach (SmObjVolumeInfo objInfo in vgFrom.objInfo)
                vgTo.objInfo.Add(objInfo);
            // The ids are copied with ToList before the dictionary is written, so the loop never
            // changes the dictionary it is enumerating.
            foreach (string id in hshObjVgInfo.Where(p => object.ReferenceEquals(p.Value, vgFrom)).Select(p => p.Key).ToList())
                hshObjVgInfo[id] = vgTo;
            lstVgInfo.Remove(vgFrom);
        }
        /// <summary>
        /// Records, for one VM in its group, which other VMs share the given volume. The first time
        /// a VM is seen in the group, it gets an entry with its full volume info and one co-object
        /// per other VM on this volume, each holding only this volume. Later calls add the volume
        /// to existing co-objects or add new ones. Example: if A and B share V1 and V2, A's
        /// co-object for B holds V1 after V1 and both volumes after V2.
        /// </summary>
        public static void UpdateVolumeGroupInfo(string strVolume, SmHyperVVM vm, List<SmHyperVVM> lstVms, ref SmVolumeGroupInfo vgInfo)
        {
            try
            {
                LogManager.Log("HvReplicationHandler::UpdateVolumeGroupInfo-Enter");
                if (vgInfo == null)
                    vgInfo = new SmVolumeGroupInfo();
                SmObjVolumeInfo objVolInfo = null;
                foreach (SmObjVolumeInfo objInfo in vgInfo.objInfo)
                {
                    // Ids are compared exactly here, while the co-object matching below ignores
                    // case.
                    if (objInfo.obj.Id == vm.Id)
                    {
                        objVolInfo = objInfo;
                        break;
                    }
                }
                if (objVolInfo == null)
                {
                    objVolInfo = new SmObjVolumeInfo();
                    objVolInfo.obj = vm;
                    objVolInfo.vols = HvHelper.GetVolumeInfo(vm.vminfoDetail);
                    objVolInfo.lstCoObjects = new List<SmObjVolumeInfo>();
                    foreach (SmHyperVVM vmTemp in lstVms)
                    {
                        if (vmTemp.Id.ToLower() == vm.Id.ToLower())
                            continue;
                        SmObjVolumeInfo objVolInfoTemp = new SmObjVolumeInfo();
                        objVolInfoTemp.obj = vmTemp;
                        // Relies on a new SmObjVolumeInfo already having a vols collection to add
                        // to.
                        objVolInfoTemp.vols.volumes.Add(new SmVolume(strVolume));
                        objVolInfoTemp.lstCoObjects = null;
                        objVolInfo.lstCoObjects.Add(objVolInfoTemp);
                    }
                    vgInfo.objInfo.Add(objVolInfo);
                    return;
                }
                foreach (SmHyperVVM vmTemp in lstVms)
                {
                    if (vmTemp.Id.ToLower() == vm.Id.ToLower())
                        continue;
                    bool bNotFound = true;
                    SmObjVolumeInfo objVolInfoFound = null;
                    foreach (SmObjVolumeInfo objVolInfoTemp in objVolInfo.lstCoObjects)
                    {
                        if (objVolInfoTemp.obj.Id.ToLower() == vmTemp.Id.ToLower())
                        {
                            bNotFound = false;
                            // VolumeExists keeps a volume from being listed twice for the same
                            // co-object.
                            if (objVolInfoTemp.VolumeExists(strVolume) == false)
                                objVolInfoTemp.vols.volumes.Add(new SmVolume(strVolume));
                            break;
                        }
                    }
                    if (bNotFound)
                    {
                        SmObjVolumeInfo objVolInfoTemp = new SmObjVolumeInfo();
                        objVolInfoTemp.obj = vmTemp;
                        objVolInfoTemp.vols.volumes.Add(new SmVolume(strVolume));
                        objVolInfoTemp.lstCoObjects = null;
                        objVolInfo.lstCoObjects.Add(objVolInfoTemp);
                    }
                }
            }
            catch (System.Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while updating the volume group information.", ex);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while updating the volume group information.");
            }
            finally
            {
                LogManager.Log("HvReplicationHandler::UpdateVolumeGroupInfo-Exit");
            }
        }
        /// <summary>
        /// Maps a UNC path to the resolved root of its share. Example: \\srv\data\vm\cfg splits
        /// into "", "", "srv", "data", "vm", "cfg", giving \\srv\data. That root is compared,
        /// ignoring case, against each UserShareRoot, and the first match's ResolvedShareRoot is
        /// returned. A path with fewer than four parts, a null map or no match gives an empty
        /// string, and path must be non-null.
        /// </summary>
        public static string GetResolvedRootShare(string path, VssBackupShareMap vssBackupShareMap)
        {
            LogUtility.WriteLog("GetResolvedRootShare called");

            string strRootResolvedShare = string.Empty;
            string unresolvedShareName = string.Empty;

            // Parse out the share name.  For a path like \\<IP>\<share>\vm\vm-1\config\config-1, we want to get \\<IP>\<share>
            string[] splitNames = path.Split(new char[1] { '\\' });

            // Paths are of the format: "" \\ <IP Address> \<share name> \vm
            // The split will return empty strings for the first two entries, and so there should be at least 4 entries for the path
            if (splitNames.Count() < 4)
            {
                LogUtility.WriteLog("GetResolvedRootShare called path is not in correct format, continuing");
                return strRootResolvedShare;
            }

            unresolvedShareName = @"\\" + splitNames[2] + @"\" + splitNames[3];

            LogUtility.WriteLog("unresolvedShareName = " + unresolvedShareName);

            if (string.IsNullOrEmpty(unresolvedShareName))
                return string.Empty;

            if (vssBackupShareMap == null)
                return strRootResolvedShare;
            foreach (ShareInfo share in vssBackupShareMap.ShareInfoList)
            {
                LogUtility.WriteLog("share.UserShareRoot = " + share.UserShareRoot);
                if (share.UserShareRoot.ToLower() == unresolvedShareName.ToLower())
                {
                    LogUtility.WriteLog("GetResolvedRootShare found the match");
                    strRootResolvedShare = share.ResolvedShareRoot;
                    break;
                }
            }

            LogUtility.WriteLog("GetResolvedRootShare returned value = " + strRootResolvedShare);

            return strRootResolvedShare;
        }
    }
}
