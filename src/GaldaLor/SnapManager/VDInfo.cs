/*
 * Turns an SDStorageFootprint into a flat, serializable VDInfo record. The host resource is read
 * first: an SDSMBShare makes the record NAS. Anything else makes it SAN and fills the disk serial
 * number, SCSI address, CSV and passthrough fields and mount points from an SDFilesystem. The
 * storage system resource is read second, and StorageType from the first step picks the branch:
 * NAS reads a directory, every other type reads a LUN. Missing optional values are logged and
 * leave fields at their defaults. SnapListPerLUN and BlockInfo are separate records.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SnapDrive.Nsf.Interfaces;

namespace GaldaLor.SnapManager
{
    [Serializable]
    [DataContract]
    public class VDInfo
    {
        public VDInfo()
        {
        }

        public VDInfo(SDStorageFootprint storageFootprint)
        {
            // StorageType starts as Unknown and stays so when the host resource is null. A null
            // footprint returns here with every other field at its default.
            StorageType = ResourceStorageType.Unknown;
            LogUtility.WriteLog(eLogLevel.Info, "Converting SDStorageFootprint to VDInfo");
            if (storageFootprint == null)
            {
                LogUtility.WriteLog(eLogLevel.Error, "Cannot init VDInfo. NULL storage footprint.");
                return;
            }

            //Host resource
            if (null != storageFootprint.HostResource)
            {
                // Only SDSMBShare counts as NAS. Every other type is treated as SAN and cast with
                // as to SDFilesystem.
                if (storageFootprint.HostResource.ResourceType.Equals(ResourceType.SDSMBShare))
                {
                    LogUtility.WriteLog(eLogLevel.Info, "HostResource resource type is SDSMBShare");
                    StorageType = ResourceStorageType.NAS;
                }
                else
                {
                    LogUtility.WriteLog(eLogLevel.Info, "HostResource resource type is not SDSMBShare");

                    StorageType = ResourceStorageType.SAN;
                    SDFilesystem fileSystem = storageFootprint.HostResource as SDFilesystem;

                    LogUtility.WriteLog(eLogLevel.Info, String.Format(@"DiskSerialNum: {0}, IsShared: {1}, SCSIPortNumber: {2}, BusNumber: {3}, 
                    TargetId: {4}, Lun: {5}, IsCSVDisk: {6}, CSVReparsePoint: {7}, IsVPassthroughvm: {8} ",
                    szDiskSerialNum, bShared, SCSIPortNumber, BusNumber, TargetId, Lun, bCSVDisk, szCSVReparsePoint, bHyperVPassthrough));

                    szDiskSerialNum = fileSystem.DiskSerialNumber;

                    // Each nullable value below is copied only when present. Otherwise an error is
                    // logged and the field keeps its default of false or 0.
                    if (fileSystem.DiskIsShared != null)
                    {
                        bShared = fileSystem.DiskIsShared.Value;
                    }
                    else
                    {
                        LogUtility.WriteLog(eLogLevel.Error, " VM enumration data fileSystem.DiskIsShared is null");
                    }
                    if (fileSystem.PortNumber != null)
                    {
                        // The narrowing cast keeps the number unchanged only when it lies between
                        // 0 and 65535. The same holds for the bus, target and LUN values below.
                        SCSIPortNumber = (UInt16)fileSystem.PortNumber.Value;
                    }
                    else
                    {
                        LogUtility.WriteLog(eLogLevel.Error, " VM enumration data fileSystem.PortNumber is null");
                    }
                    if (fileSystem.BusNumber != null)
                    {
                        BusNumber = (UInt16)fileSystem.BusNumber.Value;
                    }
                    else
                    {
                        LogUtility.WriteLog(eLogLevel.Error, " VM enumration data fileSystem.BusNumber is null");
                    }
                    if (fileSystem.TargetID != null)
                    {
                        TargetId = (UInt16)fileSystem.TargetID.Value;
                    }
                    else
                    {
                        LogUtility.WriteLog(eLogLevel.Error, " VM enumration data fileSystem.TargetID is null");
                    }
                    if (fileSystem.Lun != null)
                    {
                        Lun = (UInt16)fileSystem.Lun.Value;
                    }
                    else
                    {
                        LogUtility.WriteLog(eLogLevel.Error, " VM enumration data fileSystem.Lun is null");
                    }
                    if (fileSystem.CSVDisk != null)
                    {
                        bCSVDisk = fileSystem.CSVDisk.Value;
                    }
                    else
                    {
                        LogUtility.WriteLog(eLogLevel.Error, " VM enumration data fileSystem.CSVDisk is null");
                    }
                    if (fileSystem.HyperVPassthrough != null)
                    {
                        bHyperVPassthrough = fileSystem.HyperVPassthrough.Value;
                    }
                    else
                    {
                        LogUtility.WriteLog(eLogLevel.Error, " VM enumration data fileSystem.HyperVPassthrough is null");
                    }
                    szCSVReparsePoint = fileSystem.CSVReparsePoint;

                    // The buffer is created only on this SAN path, so NAS records and records
                    // without a host resource keep it null. Each mount string becomes a MountInfo
                    // with only szMountPoint set.
                    MountInfoBuffer = new List<MountInfo>();
                    if (fileSystem.Mount != null)
                    {
                        fileSystem.Mount.ForEach((mountPoint) =>
                        {
                            MountInfo mountInfo = new MountInfo();
                            mountInfo.szMountPoint = mountPoint;

                            LogUtility.WriteLog(eLogLevel.Info, String.Format("MountPoint: {0}", mountPoint));

                            MountInfoBuffer.Add(mountInfo);
                        });
                    }
                }

                // Both the NAS and SAN paths take the volume name from the host resource's
                // ResourceName.
                szVolumeName = storageFootprint.HostResource.ResourceName;
            }
            else
            {
                LogUtility.WriteLog(eLogLevel.Error, "Host resource is NULL in storage footprint.");
            }

            //Storage system resource
            if (null != storageFootprint.StorageSystemResource)
            {
                // Depends on the type set from the host resource. With a null host resource
                // StorageType is still Unknown, so the LUN branch runs.
                if (StorageType == ResourceStorageType.NAS)
                {
                    SDStorageSystemDirectory sdDirectory = storageFootprint.StorageSystemResource as SDStorageSystemDirectory;

                    if (sdDirectory.Volume != null)
                    {
                        if (sdDirectory.Volume.VolumeSecurityStyle != null)
                        {
                            // The raw value is cast to DAPISecurityStyle by number, so the numeric
                            // values of the two types must line up.
                            VolumeSecurityStyle = (DAPISecurityStyle)sdDirectory.Volume.VolumeSecurityStyle.Value;
                        }
                    }
                    // On NAS the filer name comes from the host resource's VServer when it is an
                    // SDCIFSShare, not from the storage system resource. If it is not an
                    // SDCIFSShare, szFilerName stays null.
                    SDCIFSShare share = storageFootprint.HostResource as SDCIFSShare;

                    if (null != share)
                    {
                        szFilerName = share.VServer;
                        LogUtility.WriteLog(eLogLevel.Info, "Storage name: " + szFilerName);
                    }
                    else
                    {
                        LogUtility.WriteLog(eLogLevel.Error, "Storage system name is NULL in storage system resource.");
                    }

                    if (null != sdDirectory.Volume)
                    {
                        // The NAS disk path is the volume's full path.
                        szFilerDiskPath = sdDirectory.Volume.FullPath;
                    }
                    else
                    {
                        LogUtility.WriteLog(eLogLevel.Error, "Volume is NULL in storage system resource.");
                    }
                }
                else
                {
                    SDStorageSystemLUN sdLun = storageFootprint.StorageSystemResource as SDStorageSystemLUN;

                    if (sdLun.Volume != null)
                    {
                        if (sdLun.Volume.VolumeSecurityStyle != null)
                        {
                            VolumeSecurityStyle = (DAPISecurityStyle)sdLun.Volume.VolumeSecurityStyle.Value;
                        }
                    }

                    // On SAN the filer name is the Name of the storage system id, read after
                    // casting it to SDNetworkResourceId.
                    if ((SDNetworkResourceId)sdLun.StorageSystemId != (SDNetworkResourceId)null)
                    {
                        szFilerName = ((SDNetworkResourceId)sdLun.StorageSystemId).Name;
                    }
                    else
                    {
                        LogUtility.WriteLog(eLogLevel.Error, "Storage system Id is NULL in storage system resource.");
                    }

                    if (sdLun.LunPath != null)
                    {
                        szFilerDiskPath = sdLun.LunPath;
                    }
                    else
                    {
                        LogUtility.WriteLog(eLogLevel.Error, "LunPath is NULL in storage system resource.");
                    }
                    // These two flags are read only on the SAN path, so NAS records leave
                    // bSnapMirSrc and bSnapVaultPrimary false.
                    if (sdLun.Volume != null && sdLun.Volume.SnapMirrorSource != null)
                    {
                        bSnapMirSrc = sdLun.Volume.SnapMirrorSource.Value;
                    }

                    else
                    {
                        LogUtility.WriteLog(eLogLevel.Error, "sdLun.SnapMirrorSource is NULL in storage system resource.");
                    }
                    if (sdLun.Volume != null && sdLun.Volume.SnapVaultPrimary != null)
                    {
                        bSnapVaultPrimary = sdLun.Volume.SnapVaultPrimary.Value;
                    }

                    else
                    {
                        LogUtility.WriteLog(eLogLevel.Error, "sdLun.SnapVaultPrimary is NULL in storage system resource.");
                    }
                }
            }
            else
            {
                LogUtility.WriteLog(eLogLevel.Error, "Storage system resource is NULL in storage footprint.");
            }
        }

        /// <summary>
        /// The footprint constructor is the only code that fills these fields. The parameterless
        /// constructor leaves every field null, false or zero, including StorageType.
        /// </summary>
        [DataMember]
        public string szFilerName;
        [DataMember]
        public string szFilerDiskPath;
        [DataMember]
        public string szVolumeName;
        [DataMember]
        public string szDiskSerialNum;
        [DataMember]
        public bool bShared;
        [DataMember]
        public bool bSnapMirSrc;
        [DataMember]
        public UInt16 SCSIPortNumber;
        [DataMember]
        public UInt16 BusNumber;
        [DataMember]
        public UInt16 TargetId;
        [DataMember]
        public UInt16 Lun;
        [DataMember]
        public List<MountInfo> MountInfoBuffer;
        [DataMember]
        public bool bSnapVaultPrimary;
        [DataMember]
        public bool bCSVDisk;
        [DataMember]
        public string szCSVReparsePoint;
        [DataMember]
        public bool bHyperVPassthrough;
        [DataMember]
        public ResourceStorageType StorageType;
        [DataMember]
        public DAPISecurityStyle VolumeSecurityStyle;
    }

    /// <summary>
    /// Groups a drive string, the hr value, an error description, block counts and a list of
    /// SnapSVCStat3 entries.
    /// </summary>
    [DataContract]
    public class SnapListPerLUN
    {
        [DataMember]
        public string szDrive;
        [DataMember]
        public uint hr;
        [DataMember]
        public string szErrorDesc;
        [DataMember]
        public BlockInfo blockinfo;
        [DataMember]
        public List<SnapSVCStat3> buffer;
    }
    /// <summary>
    /// Holds three unsigned 64-bit counts: used, total and reserved blocks.
    /// </summary>
    public class BlockInfo
    {
        [DataMember]
        public ulong pBlocksUsed;
        [DataMember]
        public ulong pBlocksTotal;
        [DataMember]
        public ulong pBlocksReserved;
    }
}
