using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Negative int forms of HRESULT-style codes, made with unchecked casts so they can be compared
    /// with signed error values.
    /// </summary>
    public class VssReqErrorCodes
    {
        public static int RETRYABLE_ERROR = unchecked((int)(0xC101011D));
        public static int PARTIAL_ERROR = unchecked((int)(0xC1010124));
    }


    /// <summary>
    /// Backup Operations
    /// </summary>
    public class VSSOptions
    {
        /// <summary>
        /// None
        /// </summary>
        public static uint VSS_BKUP_NONE = 0;
        /// <summary>
        /// Persistent
        /// </summary>
        public static uint VSS_BKUP_PERSISTENT = 0x00000001;
        /// <summary>
        /// Volatile
        /// </summary>
        public static uint VSS_BKUP_VOLATILE = 0x00000002;

        /// <summary>
        /// No Writers
        /// </summary>
        public static uint VSS_BKUP_NOWRITERS = 0x00000004;

        /// <summary>
        /// Client Accessible
        /// </summary>
        public static uint VSS_BKUP_CLIENTACCESSIBLE = 0x00000008;

        /// <summary>
        /// Transportable
        /// </summary>
        public static uint VSS_BKUP_TRANSPORTABLE = 0x00000010;

        /// <summary>
        /// Rollback Recover
        /// </summary>
        public static uint VSS_BKUP_ROLLBACKRECOVER = 0x00000020;

        /// <summary>
        /// TXF Recover
        /// </summary>
        public static uint VSS_BKUP_TXFRECOVER = 0x00000040;

        /// <summary>
        /// No Auto Recover
        /// </summary>
        public static uint VSS_BKUP_NOAUTORECOVER = 0x00000080;

        /// <summary>
        /// System State
        /// </summary>
        public static uint VSS_BKUP_SYSTEM_STATE = 0x00000100;
    }

   

    /// <summary>
    /// This Class represents the Writer/Component Information
    /// </summary>
    [DataContract]
    public class VssWriterComponentInfo
    {
        /// <summary>
        /// Writer Id
        /// </summary>
        [DataMember]
        public string sWriterId;
        /// <summary>
        /// Component Path name
        /// </summary>
        [DataMember]
        public string sComponentPathName;
    }

    /// <summary>
    /// This Class represents Snapshot Information per Volume included in the 
    /// SnapshotSet.
    /// </summary>
    [DataContract]
    public class VssSnapshotInfo
    {
        /// <summary>
        /// Original Volume Name Path
        /// </summary>
        [DataMember]
        public string sVolumePath;

        /// <summary>
        /// SnapshotId for this Volume
        /// </summary>
        [DataMember]
        public string sSnapshotId;

        /// <summary>
        /// Device object used to export the Snapshot
        /// </summary>
        [DataMember]
        public string sSnapshotDeviceObj;

        /// <summary>
        /// Remote VSS server if this is a proxy operation
        /// </summary>
        [DataMember]
        public string sRemote_snapshot_id;

        /// <summary>
        /// The guid for the SnapshotSet That this Snapshot belongs to on the host. 
        /// </summary>
        [DataMember]
        public string sHost_snapshot_set_id;

        /// <summary>
        /// The guid for the SnapshotSet That this Snapshot belongs to on the Remote VSS node. 
        /// for proxy backup / restore operations
        /// </summary>
        [DataMember]
        public string sRemote_snapshot_set_id;

    }

    /// <summary>
    /// This Class represents the BackedUp Component Information
    /// </summary>
    [DataContract]
    public class VssComponentInfo
    {
        /// <summary>
        /// Name of the Component
        /// 
        /// ex - SQL Server 2008:MSSQLSERVER
        /// </summary>
        [DataMember]
        public string sName;

        /// <summary>
        /// LogicalPath 
        /// 
        /// ex - SQL Server 2008:
        /// </summary>
        [DataMember]
        public string sLogicalPath;

        /// <summary>
        /// Caption
        /// 
        /// ex - SQL Server 2008
        /// </summary>
        [DataMember]
        public string sCaption;

        /// <summary>
        /// Full Path
        /// 
        /// Ex - SQL Server 2008:MSSQLSERVER
        /// </summary>
        [DataMember]
        public string sFullPath;

        /// <summary>
        /// Writer Class Id
        /// </summary>
        [DataMember]
        public string sWriterClassId;

        /// <summary>
        /// Was the BackupFailed for this Component
        /// </summary>
        [DataMember]
        public bool bBackupFailed;

        /// <summary>
        /// List of Files
        /// </summary>
        [DataMember]
        public List<string> FilesList;

        /// <summary>
        /// List of Database files
        /// </summary>
        [DataMember]
        public List<string> DatabaseFilesList;

        /// <summary>
        /// List of the Log Files
        /// </summary>
        [DataMember]
        public List<string> LogFilesList;

        /// <summary>
        /// List of Affected Volumes
        /// </summary>
        [DataMember]
        public List<string> AffectedVolumesList;
    }

    /// <summary>
    /// One file entry of a component, with whether the path is taken recursively.
    /// </summary>
    [DataContract]
    public class VssFileInfoEx
    {
        /// <summary>
        /// Path of the file
        /// </summary>
        [DataMember]
        public string filePath;

        /// <summary>
        /// Is File Recursive
        /// </summary>
        [DataMember]
        public bool isRecursive;
    }

    /// <summary>
    /// This Class represents the BackedUp Component Information
    /// </summary>
    [DataContract]
    public class VssComponentInfoEx
    {
        /// <summary>
        /// Name of the Component
        /// 
        /// ex - SQL Server 2008:MSSQLSERVER
        /// </summary>
        [DataMember]
        public string sName;

        /// <summary>
        /// LogicalPath 
        /// 
        /// ex - SQL Server 2008:
        /// </summary>
        [DataMember]
        public string sLogicalPath;

        /// <summary>
        /// Caption
        /// 
        /// ex - SQL Server 2008
        /// </summary>
        [DataMember]
        public string sCaption;

        /// <summary>
        /// Full Path
        /// 
        /// Ex - SQL Server 2008:MSSQLSERVER
        /// </summary>
        [DataMember]
        public string sFullPath;

        /// <summary>
        /// Writer Class Id
        /// </summary>
        [DataMember]
        public string sWriterClassId;

        /// <summary>
        /// Was the BackupFailed for this Component
        /// </summary>
        [DataMember]
        public bool bBackupFailed;

        /// <summary>
        /// List of Files
        /// </summary>
        [DataMember]
        public List<VssFileInfoEx> FilesList;

        /// <summary>
        /// List of Database files
        /// </summary>
        [DataMember]
        public List<VssFileInfoEx> DatabaseFilesList;

        /// <summary>
        /// List of the Log Files
        /// </summary>
        [DataMember]
        public List<VssFileInfoEx> LogFilesList;

        /// <summary>
        /// List of Affected Volumes
        /// </summary>
        [DataMember]
        public List<string> AffectedVolumesList;
    }

    /// <summary>
    /// This Class represents the results of a Query, QueryVssBackups
    /// </summary>
    [DataContract]
    public class VssBackupInfo
    {
        /// <summary>
        /// The SnapshotSetId for this SnapshotSet
        /// </summary>
        [DataMember]
        public string sSnapshotSetId;

        /// <summary>
        /// List of Snapshots that make this SnapshotSet
        /// </summary>
        [DataMember]
        public List<VssSnapshotInfo> VolumeSnapshotsList;

        /// <summary>
        /// List of Components that are in this SnapshotSet
        /// </summary>
        [DataMember]
        public List<VssComponentInfo> BackedUpComponentsList;
    }

    /// <summary>
    /// This Class represents a mapping between a user given share root and its resolved share root
    /// </summary>
    [DataContract]
    public class ShareInfo
    {
        /// <summary>
        /// resolved share name 
        /// </summary>
        [DataMember]
        public string ResolvedShareRoot;
        /// <summary>
        /// original user given 
        /// </summary>
        [DataMember]
        public string UserShareRoot;
    }

    /// <summary>
    /// List of share root mappings, each pairing what the user gave with what it resolved to.
    /// </summary>
    [DataContract]
    public class VssBackupShareMap
    {
        [DataMember]
        public List<ShareInfo> ShareInfoList;
    }

    /// <summary>
    /// This Class represents the VSS Writer Specific Metadata for a VSS Writer
    /// 
    /// sWriterId - is a guid with surrounding '{' '}
    /// </summary>
    [DataContract]
    public class VssWriterMetadata
    {
        /// <summary>
        /// The Writer Id for the Writer
        /// </summary>
        [DataMember]
        public string sWriterId;

        /// <summary>
        /// Opaque Metadata for the Writer
        /// </summary>
        [DataMember]
        public string sWriterMetadata;
    }

    /// <summary>
    /// This Class represents the VSS Metadata for a SnapshotSet
    /// </summary>
    [DataContract]
    public class VssMetadata
    {
        /// <summary>
        ///  Metadata for the SnapshotSet
        /// </summary>
        [DataMember]
        public string sReqMetadata;

        /// <summary>
        ///  List of Interested Writer Metadata
        /// </summary>
        [DataMember]
        public List<VssWriterMetadata> writerMetadataList;
    }
}
