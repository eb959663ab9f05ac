/*
 * Builds, for each Hyper-V VM, the list of files a backup must copy and the distinct roots (share
 * roots or volume names) those files live on. RetreiveVMMetadataPaths loops over the VMs and calls
 * GetVMMetadata. GetVMMetadata lists the VM's configuration file and folder, adds the VHD and
 * snapshot entries from GetVHDAndSnapshotList, and hands the combined list to
 * GetRootPathsOrVolumes. That last step classifies each path as a UNC share, a Cluster Shared
 * Volume or a local volume and resolves its root. Every method logs and rethrows exceptions, so an
 * exception for one VM aborts the whole call rather than skipping that VM.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using SnapMgrHelper;
using System.Xml.Serialization;
using SnapManagerAdaptor = SnapMgrAdaptor.ClusterAdaptor;

namespace GaldaLor.SnapManager
{
    class HyperVMetadata
    {
        /// <summary>
        /// The result is keyed by VM GUID with a case-insensitive comparer, so GUIDs that differ
        /// only in case share one entry and the later VM wins. A VM is left out unless it yields at
        /// least one file, at least one root and a non-empty GUID. In particular, an empty root
        /// list from GetRootPathsOrVolumes drops the VM here without this method raising anything.
        /// </summary>
        public static Dictionary<string, HyperVVMFileData> RetreiveVMMetadataPaths(List<SmHyperVVM> vmInfo, SmContext context)
        {
            LogUtility.WriteLog("RetreiveVMMetadataPaths called");
            Dictionary<string, HyperVVMFileData> vmInfoCompleteList = new Dictionary<string, HyperVVMFileData>(StringComparer.InvariantCultureIgnoreCase);
            try
            {
                foreach (SmHyperVVM hypervVM in vmInfo)
                {
                    List<VssFileInfoEx> vmMetadataFiles = null;
                    List<string> rootPathsOrVolumes = null;
                    GetVMMetadata(hypervVM.vminfoDetail, context, out vmMetadataFiles, out rootPathsOrVolumes);
                    if ((vmMetadataFiles != null) && (vmMetadataFiles.Count > 0) &&
                        (rootPathsOrVolumes != null) && (rootPathsOrVolumes.Count > 0) &&
                        !String.IsNullOrEmpty(hypervVM.vminfoDetail.szGUID))
                    {
                        HyperVVMFileData vmFileData = new HyperVVMFileData(vmMetadataFiles, rootPathsOrVolumes);
                        vmInfoCompleteList[hypervVM.vminfoDetail.szGUID] = vmFileData;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("RetreiveVMMetadataPaths thrown an exception reason = " + ex.Message);
                throw ex;
            }

            return vmInfoCompleteList;
        }

        /// <summary>
        /// Both out lists start empty, so callers get non-null lists even when the config location
        /// or GUID is missing. In that case only the VHD and snapshot entries are collected.
        /// </summary>
        private static void GetVMMetadata(HyperVVMInfoDetail detail, SmContext context, out List<VssFileInfoEx> VMMetadataInfo, out List<string> lstRootPathsOrVolumes)
        {
            VMMetadataInfo = new List<VssFileInfoEx>();
            lstRootPathsOrVolumes = new List<string>();
            try
            {
                if (!String.IsNullOrEmpty(detail.szVMConfigFileLocation) && !String.IsNullOrEmpty(detail.szGUID))
                {
                    LogUtility.WriteLog("GetVMMetadata called for VM GUID = " + detail.szGUID);

                    // There are two entries per VM: the configuration XML and a recursive wildcard
                    // over the folder of the same name. With location "D:\VMs" and GUID "G" they
                    // are "D:\VMs\Virtual Machines\G.xml" and "D:\VMs\Virtual Machines\G\*".
                    VssFileInfoEx filePath1 = new VssFileInfoEx();
                    filePath1.filePath = System.IO.Path.Combine(detail.szVMConfigFileLocation,
                        string.Format("Virtual Machines\\{0}.xml", detail.szGUID));

                    VMMetadataInfo.Add(filePath1);

                    VssFileInfoEx filePath = new VssFileInfoEx();
                    filePath.filePath = System.IO.Path.Combine(detail.szVMConfigFileLocation,
                        string.Format("Virtual Machines\\{0}\\*", detail.szGUID));
                    filePath.isRecursive = true;
                    VMMetadataInfo.Add(filePath);
                }
                else
                {
                    LogManager.LogReport("Virtual machine configuration is empty or null, skipping this VM", context);
                }

                List<VssFileInfoEx> VMVHDFileInfo = GetVHDAndSnapshotList(detail, context);
                if ((VMVHDFileInfo != null) && (VMVHDFileInfo.Count > 0))
                {
                    VMMetadataInfo.AddRange(VMVHDFileInfo);
                }

                // Roots are computed over the combined list, so configuration, VHD and snapshot
                // files on the same volume or share collapse to one root.
                lstRootPathsOrVolumes = GetRootPathsOrVolumes(VMMetadataInfo, context);
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("GetVMMetadata thrown an exception reason = " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Returns each distinct root once, taken from the dictionary keys. Share paths give
        /// "\\server\share" and CSV paths give the unique volume name found for the CSV root. Other
        /// paths give the value from GetVolumeMountPoint, or the disk service's VolumeGuid if
        /// GetVolumeName throws. csvMpMap lives only for this call; it maps lowercased CSV roots to
        /// their resolved names, so several files on one CSV query HyperVWMIHelper once.
        /// </summary>
        private static List<string> GetRootPathsOrVolumes(List<VssFileInfoEx> VssFileInfoExlist, SmContext context)
        {
            LogUtility.WriteLog("GetRootPathsOrVolumes called");
            Dictionary<string, string> RootPathsOrVolumes = new Dictionary<string, string>();
            List<string> lstRootPathsOrVolumes = new List<string>();
            Dictionary<string, string> csvMpMap = new Dictionary<string, string>();

            // A null or empty input returns the empty list without reporting anything.
            if ((VssFileInfoExlist == null) || (VssFileInfoExlist.Count() == 0))
                return lstRootPathsOrVolumes;
            try
            {
                foreach (VssFileInfoEx fr in VssFileInfoExlist)
                {
                    string RootPathOrVolume = string.Empty;
                    string fpPath = string.Empty;
                    if (UNCHelper.PathIsUNC(fr.filePath))
                    {
                        LogManager.Log("Volume is File share path : " + fr.filePath);
                        // SMB/Fractional case
                        string shareName = fr.filePath;
                        // The share root is \\server\share, taken from the first components of the path
                        string[] splitstr = shareName.Split('\\');
                        // Splitting "\\server\share\dir\a.vhdx" on '\' yields "", "", "server",
                        // "share", "dir", "a.vhdx". Fewer than four parts means the path has no
                        // share component.
                        if ((splitstr == null) || (splitstr.Count() < 4))
                        {
                            RootPathOrVolume = string.Format("Could not retrieve the Share root for Share path specified" + fr.filePath);
                            LogManager.Log(RootPathOrVolume);
                            LogManager.LogReport(RootPathOrVolume, context);
                            SmExceptionHandler.ProcessSmError(RootPathOrVolume, context);
                        }
                        else
                        {
                            // Parts 2 and 3 are the server and share, so the example gives the
                            // root "\\server\share".
                            fpPath = String.Format("\\\\{0}\\{1}", splitstr[2], splitstr[3]);
                        }

                        // Get the root for share
                        if (String.IsNullOrEmpty(fpPath))
                        {
                            RootPathOrVolume = string.Format("Could not retrieve the Share root for Share path specified" + fr.filePath);
                            LogManager.Log(RootPathOrVolume);
                            LogManager.LogReport(RootPathOrVolume, context);
                            SmExceptionHandler.ProcessSmError(RootPathOrVolume, context);
                        }
                        else
                        {
                            // Keys here compare case-sensitively, so the same share spelled in two
                            // cases gives two roots.
                            RootPathsOrVolumes[fpPath] = fpPath;
                        }
                    }

                    else
                    {
                        // The file is either on CSV or normal volume, the proper call is to check if it is CSV volume or not
                        string PathName = fr.filePath;
                        // Wildcard entries such as "...\Virtual Machines\G\*" lose the trailing
                        // "*", which leaves the folder path "...\Virtual Machines\G\" for the
                        // cluster checks.
                        if (PathName.EndsWith("*"))
                        {
                            LogManager.Log("FileorDir.filePath PathName is : " + PathName);
                            PathName = PathName.Remove(PathName.Length - 1);
                            LogManager.Log("After FileorDir.filePath PathName is : " + PathName);
                        }
                        // Only the trimmed PathName is used for the CSV test and the CSV root
                        // lookup. The non-CSV branch below goes back to the untrimmed fr.filePath.
                        if (SnapManagerAdaptor.ClusterPathOnSharedVolume(PathName) == true)
                        {
                            LogManager.Log("Volume is ON CSV : " + PathName);
                            // Handle CSV. We need root of the CSV and root volume GUID for this CSV.
                            fpPath = SnapManagerAdaptor.ClusterVolumePathName(PathName);
                            if (string.IsNullOrEmpty(fpPath))
                            {
                                RootPathOrVolume = string.Format("Could not retrieve the CSV root for CSV path specified " + PathName);
                                LogManager.Log(RootPathOrVolume);
                                LogManager.LogReport(RootPathOrVolume, context);
                                SmExceptionHandler.ProcessSmError(RootPathOrVolume, context);
                            }
                            else
                            {
                                RootPathOrVolume = string.Format("CSV Root path = {0} for the FilePath = {1}", fpPath, PathName);
                                LogUtility.WriteLog(RootPathOrVolume);
                                // The CSV root is lowercased for the cache key, so differently
                                // cased paths to the same CSV share one lookup.
                                string lowercasePath = fpPath.ToLower();
                                // See if it is listed for the earlier Virtual Machine.
                                if (csvMpMap.ContainsKey(lowercasePath))
                                {
                                    // On a cache hit, fpPath becomes the volume name resolved
                                    // earlier in this call and is added again; the dictionary
                                    // absorbs the repeat.
                                    fpPath = csvMpMap[lowercasePath];
                                    RootPathOrVolume = string.Format("CSV Root Volume Guid = {0} for the FilePath = {1}", fpPath, fr.filePath);
                                    RootPathsOrVolumes[fpPath] = fpPath;
                                    LogUtility.WriteLog(RootPathOrVolume);
                                }
                                else
                                {
                                    // On a cache miss, the CSV mount point is resolved to its
                                    // unique volume name through HyperVWMIHelper.
                                    fpPath = HyperVWMIHelper.GetCSVUniqueVolumeName(fpPath);
                                    if (String.IsNullOrEmpty(fpPath))
                                    {
                                        RootPathOrVolume = string.Format("Could not retrieve Volume GUID root for CSV mount point specified " + lowercasePath);
                                        LogManager.Log(RootPathOrVolume);
                                        LogManager.LogReport(RootPathOrVolume, context);
                                        SmExceptionHandler.ProcessSmError(RootPathOrVolume, context);
                                    }
                                    else
                                    {
                                        RootPathOrVolume = string.Format("CSV Root Volume Guid = {0} for the FilePath = {1}", fpPath, fr.filePath);
                                        RootPathsOrVolumes[fpPath] = fpPath;
                                    }
                                    // The lookup result is stored under the lowercased root, so
                                    // later files on the same CSV take the cache-hit path.
                                    csvMpMap[lowercasePath] = fpPath;
                                }
                            }
                        }

                        else
                        {
                            LogManager.Log("Volume is NOT CSV : " + fr.filePath);
                            // Normal case
                            // Extract volume path first
                            bool getVolumeSuccess = true;
                            try
                            {
                                // GetVolumeName receives the full file path, with the wildcard
                                // still present for folder entries. A throw here is not fatal; it
                                // switches to the disk-service lookup below.
                                fpPath = FileSystemHelper.GetVolumeName(fr.filePath);
                            }
                            catch (Exception e1)
                            {
                                getVolumeSuccess = false;
                                LogManager.Log(String.Format("Could not retrieve VM metadata,GetVolumeName failed for path {0} with error: {1}", fr.filePath, e1.Message));
                            }

                            if (getVolumeSuccess)
                            {
                                // Extract volume root path
                                if (String.IsNullOrEmpty(fpPath))
                                {
                                    RootPathOrVolume = string.Format("Could not retrieve the 'volume path root' for the 'volume path' specified" + fr.filePath);
                                    LogManager.Log(RootPathOrVolume);
                                    LogManager.LogReport(RootPathOrVolume, context);
                                    SmExceptionHandler.ProcessSmError(RootPathOrVolume, context);
                                }
                                else
                                {
                                    // Extract root volume guid path
                                    fpPath = FileSystemHelper.GetVolumeMountPoint(fpPath);
                                    if (String.IsNullOrEmpty(fpPath))
                                    {
                                        RootPathOrVolume = string.Format("Could not retrieve the 'volume GUID root' for the 'volume path root' specified" + fr.filePath);
                                        LogManager.Log(RootPathOrVolume);
                                        LogManager.LogReport(RootPathOrVolume, context);
                                        SmExceptionHandler.ProcessSmError(RootPathOrVolume, context);
                                    }
                                }
                            }
                            else
                            {
                                // This fallback runs only when GetVolumeName threw: the local
                                // machine's disk service looks up the file path, and its
                                // VolumeGuid becomes the root.
                                DiskManagementService diskService = new DiskManagementService(System.Environment.MachineName);
                                DiskInfo pDiskInfo = null;
                                diskService.GetDiskInfo(System.Environment.MachineName, fr.filePath, out pDiskInfo);
                                fpPath = pDiskInfo.VolumeGuid;
                            }
                            // An empty result from the disk service leaves the VM without
                            // roots, so the caller marks it failed instead of backing it up
                            // without this volume.
                            if (String.IsNullOrEmpty(fpPath))
                                return new List<string>();
                            // An empty fpPath from either the mount-point or the disk-service
                            // route has already returned above. That return discards the roots
                            // gathered so far for this list, so RetreiveVMMetadataPaths leaves the
                            // VM out.
                            RootPathsOrVolumes[fpPath] = fpPath;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("GetRootPathsOrVolumes thrown an exception reason = " + ex.Message);
                throw ex;
            }
            //Copy the values to the output in a list format
            foreach (KeyValuePair<string, string> entry in RootPathsOrVolumes)
            {
                // Keys are copied in the dictionary's enumeration order, which Dictionary does not
                // guarantee to match the input order.
                lstRootPathsOrVolumes.Add(entry.Key);
            }
            return lstRootPathsOrVolumes;
        }
 
       // Retrieve the VHD and snapshot files for the input VM
        private static List<VssFileInfoEx> GetVHDAndSnapshotList(HyperVVMInfoDetail detail, SmContext context)
        {
            // Shared disks and pass-through disks contribute no entries. Every other disk adds its
            // VHD path as a single file. When the disk has a snapshot GUID and the VM has a
            // snapshot location, it also adds the snapshot XML and a recursive wildcard over the
            // snapshot folder, for example "E:\Snap\Snapshots\S.xml" and "E:\Snap\Snapshots\S\*".
            List<VssFileInfoEx> VMVHDFileList = new List<VssFileInfoEx>();
            try
            {
                // Determine the path to VHD files.
                if (detail.vmDiskArray == null)
                {
                    LogManager.LogReport("Virtual machine disk array is returned as null or empty, skipping the VHDs for this VM", context);
                    return VMVHDFileList;
                }
                foreach (HyperVVMDisk disk in detail.vmDiskArray)
                {
                    // VHD_VD_INFO may be null; in that case only bShared decides whether the disk
                    // is skipped.
                    if (disk.bShared || ((null != disk.VHD_VD_INFO) && disk.VHD_VD_INFO.bHyperVPassthrough))
                        continue;
                    if (!String.IsNullOrEmpty(disk.szVHDFullPath))
                    {
                        VssFileInfoEx filePath3 = new VssFileInfoEx();
                        filePath3.filePath = String.Format("{0}", disk.szVHDFullPath);
                        VMVHDFileList.Add(filePath3);
                    }
                    // Disks that share one snapshot GUID add the same two entries again.
                    // GetRootPathsOrVolumes collapses their roots, but the returned file list
                    // keeps the repeats.
                    if (!String.IsNullOrEmpty(disk.SnapShotGuid) && !String.IsNullOrEmpty(detail.szVMSnapshotFileLocation))
                    {
                        VssFileInfoEx filePath1 = new VssFileInfoEx();
                        filePath1.filePath = System.IO.Path.Combine(detail.szVMSnapshotFileLocation,
                            string.Format("Snapshots\\{0}.xml", disk.SnapShotGuid));
                        VMVHDFileList.Add(filePath1);

                        VssFileInfoEx filePath = new VssFileInfoEx();
                        filePath.filePath = System.IO.Path.Combine(detail.szVMSnapshotFileLocation,
                            string.Format("Snapshots\\{0}\\*", disk.SnapShotGuid));
                        filePath.isRecursive = true;
                        VMVHDFileList.Add(filePath);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("GetVHDAndSnapshotList thrown an exception reason = " + ex.Message);
                throw ex;
            }
            return VMVHDFileList;
        }
    }
}
