// Stands in for the native structs of the adaptor's lost C++ half, laid out as its marshalers read them.
namespace SnapMgrAdaptor
{
    // Strings are UTF-16 in COM task memory; every block below is freed with CoTaskMemFree.
    public unsafe struct _VSS_VOLUME_LIST
    {
        public uint cVolumes;
        public char** ppwszVolumes;
    }

    public unsafe struct _VSS_WRITER_COMPONENT
    {
        public char* pwszWriterId;
        public char* pwszComponentPathName;
    }

    public unsafe struct _VSS_WRITER_COMPONENTS
    {
        public uint cComponents;
        public _VSS_WRITER_COMPONENT* pComponents;
    }

    public unsafe struct _VSS_COMPONENT
    {
        public char* pwszName;
        public char* pwszLogicalPath;
        public char* pwszCaption;
        public char* pwszFullPath;
        public char* pwszWriterClassId;
        public int bBackupFailed;
        public _VSS_VOLUME_LIST* pFiles;
        public _VSS_VOLUME_LIST* pDatabaseFiles;
        public _VSS_VOLUME_LIST* pLogFiles;
        public _VSS_VOLUME_LIST* pAffectedVolumes;
    }

    public unsafe struct _VSS_COMPONENT_LIST
    {
        public uint cComponents;
        public _VSS_COMPONENT* pComponents;
    }

    public unsafe struct _VSS_FILE_INFO_EX
    {
        public uint cFiles;
        public char** ppwszFilePaths;
        public int* pbRecursive;
    }

    public unsafe struct _VSS_COMPONENT_EX
    {
        public char* pwszName;
        public char* pwszLogicalPath;
        public char* pwszCaption;
        public char* pwszFullPath;
        public char* pwszWriterClassId;
        public int bBackupFailed;
        public _VSS_FILE_INFO_EX* pFiles;
        public _VSS_FILE_INFO_EX* pDatabaseFiles;
        public _VSS_FILE_INFO_EX* pLogFiles;
        public _VSS_VOLUME_LIST* pAffectedVolumes;
    }

    public unsafe struct _VSS_COMPONENT_LIST_EX
    {
        public uint cComponents;
        public _VSS_COMPONENT_EX* pComponents;
    }

    public unsafe struct _VSS_SNAPSHOT
    {
        public char* pwszVolumePath;
        public char* pwszSnapshotId;
        public char* pwszSnapshotDeviceObject;
        public char* pwszRemoteSnapshotId;
        public char* pwszHostSnapshotSetId;
        public char* pwszRemoteSnapshotSetId;
    }

    public unsafe struct _VSS_BACKUP_INFO
    {
        public char* pwszSnapshotSetId;
        public uint cSnapshots;
        public _VSS_SNAPSHOT* pSnapshots;
        public _VSS_COMPONENT_LIST* pComponents;
    }

    public unsafe struct _VSS_WRITER_METADATA
    {
        public char* pwszWriterId;
        public char* pwszWriterMetadata;
    }

    public unsafe struct _VSS_METADATA
    {
        public char* pwszReqMetadata;
        public uint cWriters;
        public _VSS_WRITER_METADATA* pWriters;
    }

    public unsafe struct _VSS_SHARE_INFO
    {
        public char* pwszResolvedShareRoot;
        public char* pwszUserShareRoot;
    }

    public unsafe struct _VSS_SMB_SHARE_MAP
    {
        public uint cShares;
        public _VSS_SHARE_INFO* pShares;
    }

    public unsafe struct _ALTERNATEPATH
    {
        public char* pwszSourcePath;
        public char* pwszSourceType;
        public char* pwszDestinationPath;
        public char* pwszDestinationType;
    }

    public unsafe struct _ALTERNATEPATH_LIST
    {
        public uint cPaths;
        public _ALTERNATEPATH* pPaths;
    }

    public unsafe struct _SNAPLIST3
    {
        public uint cSnaps;
        public char** ppwszSnapNames;
    }

    public unsafe struct _SNAPSHOT_DRIVE_INPUT
    {
        public char* pwszSnapshotName;
        public _VSS_VOLUME_LIST* pDrives;
    }

    public struct _Snapsvc_stats3
    {
        public ulong pStats;
    }

    public unsafe struct _VD_INFO
    {
        public char* pwszPath;
        public char* pwszParentPath;
    }

    public unsafe struct _VD_INFO_2
    {
        public char* pwszPath;
        public char* pwszParentPath;
        public int iType;
    }

    public unsafe struct _HYPERV_VM_INFO_DETAIL_2
    {
        public char* pwszGuid;
        public char* pwszName;
    }

    public unsafe struct _HYPERV_VM_INFO_DETAIL_ARRAY_2
    {
        public uint cVMs;
        public _HYPERV_VM_INFO_DETAIL_2* pVMs;
    }

    public unsafe struct _HYPERV_VM_DISK_ARRAY_2
    {
        public uint cDisks;
        public _VD_INFO_2* pDisks;
    }
}
