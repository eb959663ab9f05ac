/*
 * Turns a VM's disk list into distinct lists of mount points or volume names, and removes repeats
 * from any string list. Each method fills a Dictionary keyed by the value, so a repeated key just
 * overwrites itself, then copies the keys out into a new list. The first two methods lowercase
 * each value first, so their deduplication ignores case. EliminateDuplicates compares the strings
 * exactly as given.
 */
using System;
using System.Collections.Generic;

namespace GaldaLor.SnapManager
{
    public class HyperVHelper
    {
        /// <summary>
        /// Returns an empty list when vmInfo is null or has no disks. Each non-null disk must carry
        /// a non-null szMountPoint, since it is lowercased before use.
        /// </summary>
        public static List<string> GetMountPoints(HyperVVMInfoDetail vmInfo)
        {
            try
            {
                LogManager.Log("HyperVHelper::GetMountPoints-Enter");
                List<string> mountPoints = new List<string>();
                // We need to eliminate the duplicates
                Dictionary<string, string> dicTempMounts = new Dictionary<string, string>();
                if ((null != vmInfo) && (null != vmInfo.vmDiskArray && vmInfo.vmDiskArray.Count > 0))
                {
                    // Process the VHD info
                    foreach (HyperVVMDisk disk in vmInfo.vmDiskArray)
                    {
                        if (null == disk)
                        {
                            return mountPoints;
                        }

                        // Lowercasing makes the key ignore case, so "C:\ClusterStorage\Volume1"
                        // and "c:\clusterstorage\volume1" collapse to the single entry
                        // "c:\clusterstorage\volume1".
                        dicTempMounts[disk.szMountPoint.ToLower()] = disk.szMountPoint.ToLower();
                    }
                    foreach (KeyValuePair<string, string> entry in dicTempMounts)
                    {
                        mountPoints.Add(entry.Key);
                    }
                }
                return mountPoints;
            }
            finally
            {
                LogManager.Log("HyperVHelper::GetMountPoints-Exit");
            }
        }

        /// <summary>
        /// Same shape as GetMountPoints, but keyed on the volume name in each disk's VHD_VD_INFO,
        /// which must be non-null for every non-null disk.
        /// </summary>
        public static List<string> GetVolumeGuids(HyperVVMInfoDetail vmInfo)
        {
            try
            {
                LogManager.Log("HyperVHelper::GetVolumeGuids-Enter");
                List<string> volumeGuids = new List<string>();
                if ((null != vmInfo) && (null != vmInfo.vmDiskArray && vmInfo.vmDiskArray.Count > 0))
                {
                    // We need to eliminate the duplicates
                    Dictionary<string, string> dicTempVolumes = new Dictionary<string, string>();

                    // Process the VHD info
                    foreach (HyperVVMDisk disk in vmInfo.vmDiskArray)
                    {
                        if (null == disk)
                        {
                            return volumeGuids;
                        }

                        dicTempVolumes[disk.VHD_VD_INFO.szVolumeName.ToLower()] = disk.VHD_VD_INFO.szVolumeName.ToLower();
                    }
                    foreach (KeyValuePair<string, string> entry in dicTempVolumes)
                    {
                        volumeGuids.Add(entry.Key);
                    }
                }
                return volumeGuids;
            }
            finally
            {
                LogManager.Log("HyperVHelper::GetVolumeGuids-Exit");
            }
        }

        /// <summary>
        /// Unlike the two methods above, keys are not lowercased, so "VolA" and "vola" both
        /// survive. A null list makes the foreach throw, and the Exit log still runs through
        /// finally.
        /// </summary>
        public static List<string> EliminateDuplicates(List<string> volumeGuids)
        {
            try
            {
                LogManager.Log("HyperVHelper::EliminateDuplicates-Enter");
                List<string> removedDuplicates = new List<string>();

                // We need to eliminate the duplicates
                Dictionary<string, string> dicTempVolumes = new Dictionary<string, string>();

                foreach (string volumeGuid in volumeGuids)
                {
                    dicTempVolumes[volumeGuid] = volumeGuid;
                }
                foreach (KeyValuePair<string, string> entry in dicTempVolumes)
                {
                    removedDuplicates.Add(entry.Key);
                }
                return removedDuplicates;
            }
            finally
            {
                LogManager.Log("HyperVHelper::EliminateDuplicates-Exit");
            }
        }
    }
}
