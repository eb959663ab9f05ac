/*
 * Converts Hyper-V VM detail lists to and from the serialized strings kept in backup metadata,
 * matches requested objects to VM details, and passes VM storage volumes on to the shared backup
 * code for snapshot renaming and discovery. Volume gathering goes through HvHelper.GetVolumeInfo,
 * which collapses volumes shared by several VMs, before BackupHelper sees them. Two serialized
 * forms exist: plain text from Serialize and binary from SerializeBinary. A reader must use the
 * one that matches how the string was written, and GetVmListInfo(SmBackup) chooses it from the
 * has_compressed_data metadata flag. The class keeps no state of its own, and most methods log
 * entry and exit in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using GaldaLor.SnapManager;
using SnapMgrHelper;
using SnapMgrCore;
using SDServiceProxy;

namespace GaldaLor.SnapManager
{
    public class HvBackupHelper
    {
        /// <summary>
        /// Wraps the list in an HvVMInfo and returns the plain, non-binary serialized form. There
        /// is no empty check and no catch here, unlike GetVMInfo(List), so a failure from the
        /// constructor or the serializer reaches the caller.
        /// </summary>
        public string GetVmListInfo(List<HyperVVMInfoDetail> lstVmInfo)
        {
            try
            {
                LogManager.Log("HvBackupHelper::GetVmListInfo-Enter");
                HvVMInfo vMInfo = new HvVMInfo(lstVmInfo);
                return SnapMgrHelper.SmSerializer.Serialize<HvVMInfo>(vMInfo);
            }
            finally
            {
                LogManager.Log("HvBackupHelper::GetVmListInfo-Exit");
            }
        }

        /// <summary>
        /// Gathers the distinct storage volumes of all given VMs and renames their snapshots. Invalid
        /// input, a null request included, and any error on the way end in the SM fault that
        /// ProcessSmError raises.
        /// </summary>
        public static List<SDServiceProxy.SnapshotLocator> RenameSnaps(List<SmHyperVVM> lstVmInfo, VssBackupInfo vssBackupInfo, SmBackupRequest backupRequest, VssBackupShareMap vssBackupShareMap)
        {
            // Stays empty unless BackupHelper.RenameSnaps returns; the invalid-input path returns
            // it as it is.
            List<SDServiceProxy.SnapshotLocator> lstLocators = new List<SDServiceProxy.SnapshotLocator>();
            try
            {
                LogManager.Log("HvBackupHelper::RenameSnaps-Enter");
                // vssBackupShareMap is not checked and may pass through as null to
                // BackupHelper.RenameSnaps.
                if (lstVmInfo == null || lstVmInfo.Count <= 0 || vssBackupInfo == null || backupRequest == null)
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input specified for snap rename operation", backupRequest == null ? null : backupRequest.Context);
                    return lstLocators;
                }
                // Collapsing by volume first means a storage volume used by several of the VMs
                // appears only once in the rename request.
                SmVolumes volInfo = HvHelper.GetVolumeInfo(lstVmInfo);
                lstLocators = BackupHelper.RenameSnaps(volInfo, vssBackupInfo, backupRequest, vssBackupShareMap);
                return lstLocators;
            }
            catch (System.Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while renaming snapshots.", ex, backupRequest == null ? null : backupRequest.Context);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while renaming snapshots.", backupRequest.Context);
                return null;
            }
            finally
            {
                LogManager.Log("HvBackupHelper::RenameSnaps-Exit");
            }
        }

        /// <summary>
        /// Reads the VM list back from a stored backup; a null backup or null metadata gives null.
        /// </summary>
        public static HvVMInfo GetVmListInfo(SmBackup backup)
        {
            try
            {
                LogManager.Log("HvBackupHelper::GetVmListInfo-Enter");
                if (backup == null || backup.Metadata == null)
                    return null;
                HvVMInfo vmInfo = null;

				// Equals is case-sensitive, so only the exact text "true" selects the binary
				// reader; "True" or a missing flag falls to the plain-text reader. Both branches
				// read the same HyperVVMListInfo entry as a string.
				if (backup.Metadata[SmBackupMetadata.has_compressed_data] != null && backup.Metadata[SmBackupMetadata.has_compressed_data].Value.Equals("true"))
				{
					vmInfo = SnapMgrHelper.SmSerializer.DeSerializeBinary<HvVMInfo>(backup.Metadata[SmhvBackupMetadata.HyperVVMListInfo, Types._str]);
				}
				else
				{
					vmInfo = SnapMgrHelper.SmSerializer.DeSerializeStr<HvVMInfo>(backup.Metadata[SmhvBackupMetadata.HyperVVMListInfo, Types._str]);
				}
                return vmInfo;
            }
            finally
            {
                LogManager.Log("HvBackupHelper::GetVmListInfo-Exit");
            }
        }

        /// <summary>
        /// For example "vmsnap" becomes "vmsnap_backup"; null or empty input gives an empty string
        /// rather than "_backup".
        /// </summary>
        public static string GetHvAutoSnap(string strSnap)
        {
            try
            {
                LogManager.Log("HvBackupHelper::GetHvAutoSnap-Enter");
                if (string.IsNullOrEmpty(strSnap))
                    return string.Empty;
                return strSnap + "_backup";
            }
            finally
            {
                LogManager.Log("HvBackupHelper::GetHvAutoSnap-Exit");
            }
        }
        /// <summary>
        /// Builds one SmHyperVVM, tagged with the application instance name, for each object in
        /// lstObjs whose Id matches a VM GUID. Output order follows lstObjs, unmatched objects are
        /// dropped silently, and an object listed twice yields two entries. Any null argument gives
        /// an empty list.
        /// </summary>
        public static List<SmHyperVVM> GetVmData(List<HyperVVMInfoDetail> lstVmInfo, SmAppInstance appInst, List<SmObject> lstObjs)
        {
            List<SmHyperVVM> lstHv = new List<SmHyperVVM>();
            try
            {
                LogManager.Log("HvBackupHelper::GetVmData-Enter");
                if (lstVmInfo == null || lstObjs == null || appInst==null)
                    return lstHv;
                foreach (SmObject obj in lstObjs)
                {
                    HyperVVMInfoDetail vmInfo = GetVmDetail(lstVmInfo, obj);
                    if (vmInfo == null)
                        continue;
                    SmHyperVVM vm = new SmHyperVVM(appInst.Name,vmInfo);
                    lstHv.Add(vm);
                }
                return lstHv;
            }
            finally
            {
                LogManager.Log("HvBackupHelper::GetVmData-Exit");
            }
        }
        /// <summary>
        /// Linear search that ignores case on both sides and returns the first match, or null.
        /// lstVmInfo and obj must be non-null; GetVmData checks the list before calling.
        /// </summary>
        public static HyperVVMInfoDetail GetVmDetail(List<HyperVVMInfoDetail> lstVmInfo, SmObject obj)
        {
            try
            {
                LogManager.Log("HvBackupHelper::GetVmDetail-Enter");
                foreach (HyperVVMInfoDetail info in lstVmInfo)
                {
                    if (info.szGUID.ToLower() == obj.Id.ToLower())
                    return info;
                }
                return null;
            }
            finally
            {
                LogManager.Log("HvBackupHelper::GetVmDetail-Exit");
            }
        }
        /// <summary>
        /// Produces the binary form that GetVMInfo(string) reads, and that GetVmListInfo(SmBackup)
        /// reads when has_compressed_data is "true". Null input gives an empty string. On error the
        /// fault goes to ProcessSmError and, if that returns, an empty string comes back.
        /// </summary>
        public static string GetVMInfo(HvVMInfo vmInfo)
        {
            try
            {
                LogManager.Log("HvBackupHelper::GetVmInfo(HvVMInfo vmInfo)-Enter");
                if (vmInfo == null)
                    return string.Empty;
                return SnapMgrHelper.SmSerializer.SerializeBinary<HvVMInfo>(vmInfo);
            }
            catch (System.Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving the virtual machine information.", ex);
                return string.Empty;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving the virtual machine information.");
                return string.Empty;
            }
            finally
            {
                LogManager.Log("HvBackupHelper::GetVmInfo(HvVMInfo vmInfo)-Exit");
            }
        }

        /// <summary>
        /// Inverse of GetVMInfo(HvVMInfo): it expects the binary form written there. Null or empty
        /// input gives null, as does a failure once ProcessSmError returns.
        /// </summary>
        public static HvVMInfo GetVMInfo(string strVmInfo)
        {
            try
            {
                LogManager.Log("HvBackupHelper::GetVmInfo(string strVmInfo)-Enter");
                if (string.IsNullOrEmpty(strVmInfo))
                    return null;
                return SnapMgrHelper.SmSerializer.DeSerializeBinary<HvVMInfo>(strVmInfo);
            }
            catch (System.Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving the virtual machine information.", ex);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving the virtual machine information.");
                return null;
            }
            finally
            {
                LogManager.Log("HvBackupHelper::GetVmInfo(string strVmInfo)-Exit");
            }
        }

        /// <summary>
        /// Plain-text counterpart of GetVMInfo(HvVMInfo). A null or empty list and a failed
        /// serialization both give an empty string, so callers cannot tell them apart by the
        /// result.
        /// </summary>
        public static string GetVMInfo(List<HyperVVMInfoDetail> lstVmInfo)
        {
            try
            {
                LogManager.Log("HvBackupHelper::GetVmInfo(List<HyperVVMInfoDetail> lstVmInfo)-Enter");
                string strVmInfo = string.Empty;
                if (lstVmInfo == null || lstVmInfo.Count <= 0)
                    return strVmInfo;
                HvVMInfo vmInfo = new HvVMInfo(lstVmInfo);
                strVmInfo = SnapMgrHelper.SmSerializer.Serialize<HvVMInfo>(vmInfo);
                return strVmInfo;
            }
            catch (System.Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving the virtual machine information.", ex);
                return string.Empty;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving the virtual machine information.");
                return string.Empty;
            }
            finally
            {
                LogManager.Log("HvBackupHelper::GetVmInfo(List<HyperVVMInfoDetail> lstVmInfo)-Exit");
            }
        }
        /// <summary>
        /// Asks the repository whether the listed snapshots exist for these volumes on the local
        /// machine, named by Environment.MachineName. Errors are logged with LogReport and reported
        /// as false, so false means either missing snapshots or a failed check.
        /// </summary>
        public static bool VerifySnapshotsExist(List<string> lstHostVolumes, List<string> lstSnaps, SmContext context)
        {
            try
            {
                LogManager.Log("HvBackupHelper::VerifySnapshotsExist-Enter");
                bool bSnapAvail = RepositoryHelper.IsSnapAvailable(System.Environment.MachineName , lstHostVolumes , lstSnaps , context);
                if (bSnapAvail == false)
                    return false;
                return true;
            }
            catch (System.Exception ex)
            {
                LogManager.LogReport("An unknown error occured while verifying that snapshots exist.", ex, context);
                return false;
            }
            catch
            {
                LogManager.LogReport("An unknown error occured while verifying that snapshots exist.", context);
                return false;
            }
            finally
            {
                LogManager.Log("HvBackupHelper::VerifySnapshotsExist-Exit");
            }
        }
        /// <summary>
        /// Compares the backup type with the crash-consistent type, ignoring case; a null
        /// BackupType gives false. backup itself must be non-null.
        /// </summary>
        public static bool IsBackupCrashConsistent(SmBackup backup)
        {
            if (backup.BackupType != null && backup.BackupType.ToLower().Equals(BackupTypes._crashconsistent.ToLower()))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Finds the VSS snapshot entry whose volume path equals the volume's GUID path, ignoring
        /// case, and returns its remote snapshot set id. The first match wins; no match or missing
        /// VSS info gives an empty string.
        /// </summary>
        public static string GetSnapshotName(VssBackupInfo vssBackupInfo, SmVolume volume)
        {
            string strVolSnap = string.Empty;
            // Check the pre-condition
            if (vssBackupInfo == null || vssBackupInfo.VolumeSnapshotsList == null)
            {
                return strVolSnap;
            }
            // Retrieve the workload volume snapshot based on the volume
            foreach (VssSnapshotInfo volSnap in vssBackupInfo.VolumeSnapshotsList)
            {
                if (volSnap.sVolumePath.ToLower() == volume.strVolumeGuid.ToLower())
                {
                    strVolSnap = volSnap.sRemote_snapshot_set_id;
                    if (UNCHelper.PathIsUNC(volume.strVolumeGuid) == true)
                    {
                        // remote_snapshot_set_guid of USC that need to be passed to the EDV is not properly formatted.  
                        // Need to remove {} in the beginning and end, as well as all turning them to lower case.
                        strVolSnap = strVolSnap.Remove(0, 1);
                        // The first and last characters are dropped whatever they are. Example:
                        // "{AB-12}" becomes "AB-12" after the two Remove calls and "ab-12" after
                        // ToLower. The value must be at least two characters long, or Remove
                        // throws.
                        strVolSnap = strVolSnap.Remove(strVolSnap.Length - 1, 1);
                        strVolSnap = strVolSnap.ToLower();
                    }
                    break;
                }
            }

            LogUtility.WriteLog("GetSnapshotName returned with value = " + strVolSnap);

            return strVolSnap;
        }
        /// <summary>
        /// Returns null for a null or empty locator list, after ProcessSmError. It returns an empty
        /// list when discovery itself fails, since listSDSnap is only replaced on success and such
        /// errors are only logged here.
        /// </summary>
        public static List<SDServiceProxy.SDStorageSnapshot> DiscoverSnapshots(List<SDServiceProxy.SnapshotLocator> listSnapshotLocator)
        {
            List<SDServiceProxy.SDStorageSnapshot> listSDSnap = new List<SDServiceProxy.SDStorageSnapshot>();
            try
            {
                LogUtility.WriteLog("HvBackupHelper::DiscoverSnapshots-Enter");
                if (listSnapshotLocator == null || listSnapshotLocator.Count <= 0 )
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input specified Snapshots to discover in the Discovery operation");
                    return null;
                }
                listSDSnap = BackupHelper.DiscoverSnapshots(listSnapshotLocator);
                return listSDSnap;
            }
            catch (System.Exception ex)
            {
                LogUtility.WriteLog("An error occured while discovering snapshots." + ex.ToString());
                return listSDSnap;
            }
            catch
            {
                LogUtility.WriteLog("An unknown error occured while discovering snapshots.");
                return listSDSnap;
            }
            finally
            {
                LogUtility.WriteLog("HvBackupHelper::DiscoverSnapshots-Exit");
            }
        }
    }
}
