using System.Linq;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// this class is for generic event log msgs
    /// </summary>
    public static class SMEventName
    {
        #region Global Event Log Sources
        /// <summary>
        /// Both values are the same name, so the service writes to a log whose source name matches
        /// the log name.
        /// </summary>
        public static string EventSource = "SnapMgrServiceHost";
        public static string EventLogName = "SnapMgrServiceHost";
        
        #endregion

    }

    /// <summary>
    /// Category ids, message ids and VSS error codes for the service's event log entries. Ids must
    /// match the message resource registered for the event source.
    /// </summary>
    public class EventLogMsgConstants
    {

        #region CategoryID
        /// <summary>
        /// Category ids run 1 to 6 and are independent of the message id range that starts at 100.
        /// </summary>
        public const uint CAT_SMHV_SVCEXECSTATUS = 1;
        public const uint CAT_SMHV_SVCEVENT_GENERIC = 2;
        public const uint CAT_SMHV_SVCEVENT_BACKUP = 3;
        public const uint CAT_SMHV_SVCEVENT_RESTORE = 4;
        public const uint CAT_SMHV_SVCEVENT_CONFIG = 5;
        public const uint CAT_SMHV_SVCEVENT_REPORTS = 6;

        #region MsgID
        /// <summary>
        /// Message ids are numbered one after another from 100 to 122, so a new message takes the
        /// next free number.
        /// </summary>
        public const uint MSG_SNAPMANAGER_SVCSTART = 100;
        public const uint MSG_SNAPMANAGER_SVCSTART_FAIL = 101;
        public const uint MSG_SNAPMANAGER_SVCSTOP = 102;
        public const uint MSG_SNAPMANAGER_SVCSTOPPING = 103;
        public const uint MSG_SNAPMANAGER_BACKUP_STARTED = 104;
        public const uint MSG_SNAPMANAGER_BACKUP_COMPLETED = 105;
        public const uint MSG_SNAPMANAGER_BACKUP_FAILED = 106;
        public const uint MSG_SNAPMANAGER_RESTORE_STARTED = 107;
        public const uint MSG_SNAPMANAGER_RESTORE_COMPLETED = 108;
        public const uint MSG_SNAPMANAGER_RESTORE_FAILED = 109;
        public const uint MSG_SNAPMANAGER_CONFIGURATION_STARTED = 110;
        public const uint MSG_SNAPMANAGER_CONFIGURATION_COMPLETED = 111;
        public const uint MSG_SNAPMANAGER_CONFIGURATION_FAILED = 112;
        public const uint MSG_SNAPMANAGER_DATA_SET_CREATED = 113;
        public const uint MSG_SNAPMANAGER_DATA_SET_MODIFIED = 114;
        public const uint MSG_SNAPMANAGER_DATA_SET_DELETED = 115;
        public const uint MSG_SNAPMANAGER_HOST_ADDED = 116;
        public const uint MSG_SNAPMANAGER_HOST_REMOVED = 117;
        public const uint MSG_SNAPMANAGER_SNAP_DELETE_FAILED = 118;
        public const uint MSG_SNAPMANAGER_SNAP_DELETE_COMPLETED = 119;
        public const uint MSG_SNAPMANAGER_SNAPDELETEP_STARTED = 120;
        public const uint MSG_SNAPMANAGER_REPORTDELETE_FAILED = 121;
        public const uint MSG_SNAPMANAGER_SDENUM_FAILED = 122;
        #endregion
        #endregion

        /// <summary>
        /// Defines the various VSS error codes
        /// </summary>
        public const uint ELSATRA_VSS_REQ_NO_WRITERS = 0xc1010101; // No VSS writers found on the system!
        /// <summary>
        /// The VSS requester codes all share the 0xc101 high word and count up in the low bits,
        /// from 0xc1010101 to 0xc1010124.
        /// </summary>
        public const uint ELSATRA_VSS_REQ_COMPONENT_NOT_FOUND = 0xc1010102; // No VSS component directly underneath this logical volume is found or it is not writable
        public const uint ELSATRA_VSS_REQ_INAVLID_COMPONENT_SELECTION = 0xc1010103; //Component tree is invalid. the only supported logical volume would be 'OS' logical volume.
        public const uint ELSATRA_VSS_REQ_INVALID_VOLUME_NAME = 0xc1010104; // Invalid logical volume name
        public const uint ELSATRA_VSS_REQ_WRITER_EXCLUDED = 0xc1010105; // No VSS components in the specified writer are found (writer is excluded from the snapshot operation)
        public const uint ELSATRA_VSS_REQ_COMPONENT_EXCLUDED = 0xc1010106; // The specified component is hidden or not writable (component is excluded from the snapshot operation)
        public const uint ELSATRA_VSS_REQ_WRITER_NOT_FOUND = 0xc1010107; // The writer exposing this component is not found
        public const uint ELSATRA_VSS_REQ_INVALID_METADATA = 0xc1010108; // Some of the writer metadata files are not valid. CleanupBackup may be required
        public const uint ELSATRA_VSS_REQ_READ_FILE_FAILED = 0xc1010109; // Read of a VSS metadata file has failed for some reason.
        public const uint ELSATRA_VSS_REQ_WRITER_FAILED = 0xc101010a; // Some VSS writer failed during backup
        public const uint ELSATRA_VSS_REQ_WRITER_NOT_IN_METADATA = 0xc101010b; // Could not find writer information in the metadata file
        public const uint ELSATRA_VSS_REQ_COMPONENT_NOT_IN_METADATA = 0xc101010c; // Could not find component information in the metadata file
        public const uint ELSATRA_VSS_REQ_COMP_NOT_BACKED_UP = 0xc101010d; // This component was not backed up during the specified snapshot
        public const uint ELSATRA_VSS_REQ_COMP_NOT_SELECTABLE_FOR_RESTORE = 0xc101010e; // The specified component cannot be selected explicitly for restore
        public const uint ELSATRA_VSS_REQ_INVALID_WRITER_METADATA = 0xc101010f; // Corrupt writer metadata
        public const uint ELSATRA_VSS_REQ_FAILED_TO_GET_UNIQUE_VOL_NAME = 0xc1010110; // Can't find VSS metadata volume from galdalor metadata.
        public const uint ELSATRA_VSS_REQ_EMPTY_BACKUP_VOL_LIST = 0xc1010111; // Empty list of volumes in selected galdalor backup metadata.
        public const uint ELSATRA_VSS_REQ_VOLUME_NOT_BACKED_UP = 0xc1010112; // Specified volume not backed up as per galdalor metadata.
        public const uint ELSATRA_VSS_REQ_ERR_OUT_OF_MEMORY = 0xc1010113;  // An out of memory condition was encountered.
        public const uint ELSATRA_VSS_REQ_READ_METADATA_FAILED = 0xc1010114;  // Failed to read VSS metadata.
        public const uint ELSATRA_VSS_REQ_SAVE_METADATA_FAILED = 0xc1010115;  // Failed to save VSS metadata.
        public const uint ELSATRA_VSS_REQ_ERR_UNEXPECTED = 0xc1010116;  // An unexpected error code was encountered.
        public const uint ELSATRA_VSS_REQ_FAILED_TO_GET_MNTPT = 0xc1010117;  // Failed to get NTFS mount point from VSS metadata.
        public const uint ELSATRA_VSS_REQ_RESTORE_FAILED = 0xc1010118;  // Restorecomponents failed.
        public const uint ELSATRA_VSS_REQ_VSS_ERROR = 0xc1010119;  // VSSAPI return error description. 
        public const uint ELSATRA_VSS_REQ_NO_ERROR_DESC = 0xc101011a;  // No VSS error string available.
        public const uint ELSATRA_VSS_REQ_MSG_DLL_LOAD_FAILED = 0xc101011b;  // Unable to read error message file.
        public const uint ELSATRA_VSS_REQ_VSS_MSG_DLL_LOAD_FAILED = 0xc101011c;  // Unable to load message dll for VSS error codes!
        public const uint ELSATRA_VSS_REQ_RETRYABLE_WRITER_ERROR = 0xc101011d;  // A VSS writer has failed with a retryable error.
        public const uint ELSATRA_VSS_REQ_FAILED_TO_OFFLINE_COMPONENT = 0xc101011e;  // Unable to offline a component
        public const uint ELSATRA_VSS_REQ_WRITER_METADATA_NOT_FOUND = 0xc101011f;  // No VSS writer information found in the selected backup metadata file.
        public const uint ELSATRA_VSS_REQ_WRITER_FAILED_DETAIL = 0xc1010120; // Some VSS writer failed during backup
        /// <summary>
        /// No description is given for this code, so its meaning rests on the code that raises it.
        /// </summary>
        public const uint ELSATRA_VSS_REQ_WRITER_COMP_FAILURE_INFO = 0xc1010121;
        public const uint ELSATRA_VSS_REQ_SYSTEM_INIT_FAILED = 0xc1010122; //VSS system initialization failed. VSS not started!
        public const uint ELSATRA_VSS_REQ_RESTORE_COMP_FAILURE_INFO = 0xc1010123;
        public const uint ELSATRA_VSS_REQ_WRITER_PARTIAL_FAILURE = 0xc1010124; // Some VSS writer failed during backup

        #region Some more Event Constants for SCOM Integration

        /// <summary>
        /// Data Mining event with 100 as the id
        /// </summary>
        public const uint MSG_SNAPMANAGER_DATA_MINING_EMS = 100;

        #endregion Some more Event Constants for SCOM Integration

    }
}
