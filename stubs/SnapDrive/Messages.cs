// Stand-in for the storage service SDK's requests and responses (SnapDrive.Nsf.Interfaces) that the callers send and read.
using System.Collections.Generic;

namespace SnapDrive.Nsf.Interfaces
{
    public class SnapshotCreateParams
    {
        public string SnapshotName { get; set; }
        public SDStorageResource[] StorageResources { get; set; }
    }

    public class SDSnapshotCreateRequest
    {
        public SnapshotCreateParams SnapshotCreateParams { get; set; }
    }

    public class SDSnapshotCreateResponse
    {
        public SDMessage Message { get; set; }
        public List<SnapshotLocator> SnapshotsCreated { get; set; }
    }

    public class SnapshotDeleteParam
    {
        public SnapshotLocator SnapshotLocator { get; set; }
        public bool DeleteAssociatedSnapshots { get; set; }
        public bool DeleteAssociatedSnapshotsSpecified { get; set; }
    }

    public class SDSnapshotsDeleteRequest
    {
        public SnapshotDeleteParam[] inParams { get; set; }
    }

    public class SnapshotDeleteResult
    {
        public SDMessage Message { get; set; }
        public SnapshotLocator Snapshot { get; set; }
    }

    public class SDSnapshotsDeleteResponse
    {
        public SnapshotDeleteResult[] deleteResults { get; set; }
    }

    public class SnapshotRenameParams
    {
        public SnapshotLocator OldSnapshot { get; set; }
        public string NewSnapshotName { get; set; }
    }

    public class SDSnapshotsRenameRequest
    {
        public SnapshotRenameParams[] inParams { get; set; }
        public bool bAbortOnError { get; set; }
        public int iConcurrencyLevel { get; set; }
    }

    public class SnapshotRenameResult
    {
        public SDMessage Message { get; set; }
        public SnapshotLocator Snapshot { get; set; }
    }

    public class SDSnapshotsRenameResponse
    {
        public SnapshotRenameResult[] renameResults { get; set; }
    }

    public class SDSnapshotSetAttributesRequest
    {
        public string Label { get; set; }
        public SnapshotLocator[] Snapshots { get; set; }
    }

    public class SDSnapshotSetAttributesResult
    {
        public SDMessage Message { get; set; }
        public SnapshotLocator Snapshot { get; set; }
    }

    public class SDSnapshotSetAttributesResponse
    {
        public SDMessage Message { get; set; }
        public SDSnapshotSetAttributesResult[] setSnapshotAttributesResults { get; set; }
    }

    public class SDDiscoveryFileSystemListInfoRequest
    {
        public string[] FileSystemNames { get; set; }
    }

    public class SDDiscoveryFileSystemListInfoResponse
    {
        public SDMessage Message { get; set; }
        public SDFileSystem[] FileSystems { get; set; }
    }

    public class SDDiscoverySnapshotListInfoRequest
    {
        public SDStorageResource StorageResource { get; set; }
    }

    public class SDDiscoverySnapshotListInfoResponse
    {
        public SDMessage Message { get; set; }
        public SDStorageSnapshot[] Snapshots { get; set; }
    }

    public class SDDiscoverSnapshotsRequest
    {
        public bool IsGetAllSnapshots { get; set; }
        public SnapshotLocator[] Snapshots { get; set; }
    }

    public class SDDiscoverSnapshotsResponse
    {
        public SDMessage Message { get; set; }
        public SDStorageSnapshot[] Snapshots { get; set; }
    }

    public class SDSnapmirrorUpdateRequest
    {
        public SDStorageResource SDStorageResource { get; set; }
        public string SourceSnapshotName { get; set; }
        public string DestinationSnapshotName { get; set; }
        public SnapMirrorRelationship[] SnapMirrorRelationships { get; set; }
    }

    public class SDSnapmirrorUpdateResponse
    {
        public SDMessage Message { get; set; }
    }

    public class SDSnapmirrorGetStatusRequest
    {
        public StorageVolume[] StorageVolumes { get; set; }
    }

    public class SDSnapmirrorGetStatusResponse
    {
        public SDMessage Message { get; set; }
        public StorageSystemVolumeSnapMirrorStatus[] StorageVolumeSnapMirrorStatus { get; set; }
    }

    public class SDIsServiceLicensedOnStorageSystemRequest
    {
        public StorageSystemIdentity StorageSystemIdentity { get; set; }
        public string ServiceName { get; set; }
    }

    public class SDIsServiceLicensedOnStorageSystemResponse
    {
        public SDMessage Message { get; set; }
        public bool IsServiceLicensed { get; set; }
    }

    public class SDAdminSendAutosupportRequest
    {
        public AutosupportMessage AutosupportMessage { get; set; }
        public string StorageSystemName { get; set; }
    }

    public class SDAdminSendAutosupportResponse
    {
        public SDMessage Message { get; set; }
    }

    public class GetCifsShadowCopyEmsMessageRequest
    {
        public string CifsSharePath { get; set; }
        public string SearchPattern { get; set; }
    }

    public class GetCifsShadowCopyEmsMessageResponse
    {
        public SDMessage Result { get; set; }
        public ShadowCopyEmsInfo[] ShadowCopyEmsInfoList { get; set; }
    }

    public class SDGetActiveStoragesRequest
    {
        public string HostName { get; set; }
        public bool ExcludeStorageFootprint { get; set; }
        public List<string> StorageSystems { get; set; }
        public bool ExcludeSAN { get; set; }
    }

    public class SDGetActiveStoragesResponse
    {
        public SDMessage Result { get; set; }
        public SDStorageObjectGraph[] StorageObjectGraphs { get; set; }
    }

    public class SDGetStorageConnectionRequest
    {
        public bool GetAllSettings { get; set; }
    }

    public class SDGetStorageConnectionResponse
    {
        public SDMessage Result { get; set; }
        public SDConfigurationSettingResult[] SettingsRetrieved { get; set; }
    }

    public class SDSetStorageConnectionRequest
    {
        public SDConfigurationStorageConnectionSetting[] SettingsToSave { get; set; }
    }

    public class SDSetStorageConnectionResponse
    {
        public SDMessage Result { get; set; }
        public SDConfigurationSettingResult[] SettingsSaved { get; set; }
    }

    public class SDRemoveStorageConnectionRequest
    {
        public SDConfigurationStorageConnectionSetting[] settingsToRemove { get; set; }
        public bool removeAllSettings { get; set; }
    }

    public class SDRemoveStorageConnectionResponse
    {
        public SDMessage Result { get; set; }
        public SDConfigurationSettingResult[] SettingsRemoved { get; set; }
    }
}
