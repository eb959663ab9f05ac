// Stand-in for the storage service SDK's data types (SnapDrive.Nsf.Interfaces): the members the callers read and set.
using System;
using System.Collections.Generic;

namespace SnapDrive.Nsf.Interfaces
{
    public enum SDAPIErrors
    {
        SDError_ERR_NONE = 0,
        SDError_FAILURE = -1,
        SDError_FAILURE_BACKUP_NOT_PRESENT = -3,
        SDError_WARN_PARTIAL_SUCCESS = 1
    }

    public enum ResourceType
    {
        SDSMBShare,
        SDLun,
        SDStorageLunPath,
        SDStorageVolume,
        FileSpec,
        SAN,
        CIFS,
        CSV,
        FlexVolume
    }

    public enum SnapMirrorStatus
    {
        Idle,
        Transferring
    }

    public enum ConnectProtocol
    {
        Http,
        Https
    }

    public class SDMessage
    {
        public int SDError { get; set; }
        public string Message { get; set; }
        public int ID { get; set; }

        public override string ToString()
        {
            return String.Format("{0}: {1}", SDError, Message);
        }
    }

    public class SDStorageResource
    {
        public ResourceType ResourceType { get; set; }
        public string ResourceName { get; set; }
    }

    public class SnapshotLocator
    {
        public string SnapshotName { get; set; }
        public string StorageSystemName { get; set; }
        public string StorageVolumeName { get; set; }
        public SDStorageResource AccessPoint { get; set; }
        public string VersionUuid { get; set; }
    }

    public class SDStorageSnapshot
    {
        public SDStorageSnapshot()
        {
            Message = new SDMessage();
        }

        public SnapshotLocator Snapshot { get; set; }
        public ulong CreationTime { get; set; }
        public string SnapshotUniqueId { get; set; }
        public SDMessage Message { get; set; }
    }

    public class StorageVolume
    {
        public string StorageSystemName { get; set; }
        public string StorageVolumeName { get; set; }
    }

    public class StorageSystemIdentity
    {
        public string StorageSystemName { get; set; }
    }

    // Discovery: one file system named in the request.
    public class SDFileSystem
    {
        public string FileSystemIdentifier { get; set; }
        public string[] MountPaths { get; set; }
        public bool Clustered { get; set; }
        public SDClusterAttributes ClusterAttributes { get; set; }
        public bool bIsPathOnCSV { get; set; }
        public bool bIsPathOnCSVSpecified { get; set; }
        public string CSVReparsePointPath { get; set; }
        public SDStorageResource[] parents { get; set; }
    }

    public class SDClusterAttributes
    {
        public SDClusterGroup ClusterGroup { get; set; }
    }

    public class SDClusterGroup
    {
        public string CurrentOwnerNode { get; set; }
    }

    public class SDStorageObjectGraph
    {
        public SDStorageResource HostResource { get; set; }
    }

    public class SnapMirrorRelationship
    {
        public StorageVolume SourceStorageLocation { get; set; }
        public StorageVolume DestinationStorageLocation { get; set; }
    }

    public class SnapMirrorRelationshipStatus
    {
        public SnapMirrorRelationship SnapMirrorRelationship { get; set; }
        public SnapMirrorStatus SnapMirrorStatus { get; set; }
        public string SnapMirrorRelationshipType { get; set; }
    }

    public class StorageSystemVolumeSnapMirrorStatus
    {
        public StorageVolume StorageVolume { get; set; }
        public bool bSnapMirrorOn { get; set; }
        public SDMessage Message { get; set; }
        public SnapMirrorRelationshipStatus[] SnapMirrorRelationshipStatus { get; set; }
    }

    public class AutosupportMessage
    {
        public string AppVersion { get; set; }
        public string EventSource { get; set; }
        public int EventID { get; set; }
        public string EventDesc { get; set; }
        public string Category { get; set; }
        public bool MessageGenerated { get; set; }
        public uint LogLevel { get; set; }
    }

    public class ShadowCopyEmsInfo
    {
        public DateTime Time { get; set; }
        public string Text { get; set; }

        public override string ToString()
        {
            return String.Format("{0:u} {1}", Time, Text);
        }
    }

    public class SDStorageConnectionSettingBase
    {
        public ConnectProtocol Protocol { get; set; }
        public ushort Port { get; set; }
    }

    public class SDStorageConnectionSetting : SDStorageConnectionSettingBase
    {
        public string Name { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool DefaultSetting { get; set; }
        public int EncryptionType { get; set; }
    }

    public class SDConfigurationStorageConnectionSetting : SDStorageConnectionSetting
    {
    }

    public class SDConfigurationSettingResult
    {
        public SDMessage Result { get; set; }
        public SDStorageConnectionSetting StorageConnectionSetting { get; set; }
    }

    // Where a virtual disk lies: the host side and the storage system side.
    public class SDStorageFootprint
    {
        public SDStorageResource HostResource { get; set; }
        public SDStorageResource StorageSystemResource { get; set; }
    }

    public class SDFilesystem : SDStorageResource
    {
        public string DiskSerialNumber { get; set; }
        public bool? DiskIsShared { get; set; }
        public int? PortNumber { get; set; }
        public int? BusNumber { get; set; }
        public int? TargetID { get; set; }
        public int? Lun { get; set; }
        public bool? CSVDisk { get; set; }
        public bool? HyperVPassthrough { get; set; }
        public string CSVReparsePoint { get; set; }
        public List<string> Mount { get; set; }
    }

    public class SDCIFSShare : SDStorageResource
    {
        public string VServer { get; set; }
    }

    public class SDStorageSystemVolume
    {
        public string FullPath { get; set; }
        public int? VolumeSecurityStyle { get; set; }
        public bool? SnapMirrorSource { get; set; }
        public bool? SnapVaultPrimary { get; set; }
    }

    public class SDStorageSystemDirectory : SDStorageResource
    {
        public SDStorageSystemVolume Volume { get; set; }
    }

    public class SDStorageSystemLUN : SDStorageResource
    {
        public SDStorageSystemVolume Volume { get; set; }
        public SDNetworkResourceId StorageSystemId { get; set; }
        public string LunPath { get; set; }
    }

    public class SDNetworkResourceId
    {
        public string Name { get; set; }

        public static bool operator ==(SDNetworkResourceId a, SDNetworkResourceId b)
        {
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return ReferenceEquals(a, b);
            }
            return String.Equals(a.Name, b.Name, StringComparison.OrdinalIgnoreCase);
        }

        public static bool operator !=(SDNetworkResourceId a, SDNetworkResourceId b)
        {
            return !(a == b);
        }
    }
}

namespace SnapDrive.Nsf.Interfaces.Clusters
{
    public class SDVirtualMachineHAAttributes
    {
        public string ResourceName { get; set; }
        public string ConfigResourceName { get; set; }
        public int ResourceState { get; set; }
        public int ShutdownActionState { get; set; }
    }
}

namespace SnapDrive.Nsf.Interfaces.Virtualization
{
    using SnapDrive.Nsf.Interfaces.Clusters;

    public class SDVirtualResource
    {
        public string Name { get; set; }
    }

    public class SDVirtualResourceLocation
    {
        public string Location { get; set; }
        public SDStorageFootprint StorageFootPrint { get; set; }
    }

    public class VirtualMachine : SDVirtualResource
    {
        public string Guid { get; set; }
        public int State { get; set; }
        public string Owner { get; set; }
        public bool HighlyAvailable { get; set; }
        public int? StorageType { get; set; }
        public SDVirtualMachineHAAttributes HAAttributes { get; set; }
        public SDVirtualResourceLocation SnapShotAttributes { get; set; }
        public SDVirtualResourceLocation ConfigurationAttributes { get; set; }
        public List<VirtualDisk> VirtualDisks { get; set; }
    }

    public class VirtualDiskAttributes
    {
        public SDStorageResource FullPath { get; set; }
        public string Location { get; set; }
        public string SnapShotGuid { get; set; }
        public bool? Shared { get; set; }
    }

    public class VirtualDiskCSVAttributes
    {
        public string CoordinatingNode { get; set; }
        public string ReparsePoint { get; set; }
        public string VolumeName { get; set; }
    }

    public class VirtualDisk
    {
        public VirtualDiskAttributes VirtualDiskAttributes { get; set; }
        public VirtualDiskCSVAttributes CSVAttributes { get; set; }
        public SDStorageFootprint StorageFootPrint { get; set; }
        public bool BootDisk { get; set; }
    }
}
