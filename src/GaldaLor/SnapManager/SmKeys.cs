using System.Linq;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// SmKeys for Snap Manager request or Response
    /// </summary>
    public static class SmKeys
    {
        // Information for SM Reports
        public static string _report = "report";

        // SM Operation sepcific Keys
        // hyper-v
        public static string _vm_id = "vm_id";

        // Operation type
        // backup/restore
        public static string _op_type = "op_type";

        // Host name where the operation is performed
        public static string _host_name = "host_name";
        /// <summary>
        /// Key names in SmContext are matched case-insensitively, so keys differing only in case
        /// would clash.
        /// </summary>
        public static string _restore_host = "restore_host";
        public static string _restore_to_alternate_host = "restore_to_alternate_host";

        // Request came from internal request from other SM framework API
        public static string _internal_req = "internal_request";
        public static string _redirected_to_owner = "redirected_to_owner";
        public static string _redirected_to_snapinfo_owner = "redirected_to_snapinfo_owner";

        // Verify snapshots during restore operation.
        public static string _verify_snapshots = "verify_snapshots";

        /// <summary>
        /// The key value keeps its leading underscore and capitals; lookups ignore case, but the
        /// stored key keeps this spelling.
        /// </summary>
        public static string _restore_7Mode_Transitioned_Backup = "_restore_7Mode_Transitioned_Backup";

        // Backup information for SM Response
        // All backups in PM metadata
        public static string backup_request = "backup_request";

        // Policy information for SM Response
        public static string policy_data = "policy_data";

        // VM information for SM Response
        public static string vm_data = "vm_data";

        // Cluster
        public static string cluster = "cluster";

        // Repository information for SM Response
        public static string repository = "repository";

        // SM Context
        public static string context = "context";

        // Is Crash Consistent Backup
        public static string crash_consistent_backup = "crash_consistent_backup";

        // Is Repository Owner backup or snapraid restore
        public static string repository_owner = "repository_owner";

        // Request to backup VM snapshots?
        public static string backup_snapshots = "backup_snapshots";

        // Request to delete metadata only!
        public static string delete_metadata_only = "delete_metadata_only";

        // Deletion request
        public static string delete_request = "delete_request";

        // Id of the backup to be processed
        public static string backup_id = "backup_id";

        // Name of the backup to be processed
        public static string backup_name = "backup_name";

        // Id specific to request type
        public static string id = "id";

        // Pre script
        public static string process_pre_script = "process_pre_script";

        // Post script
        public static string process_post_script = "process_post_script";

        // Host
        public static string host = "host";

        // Protection group Id in SnapInfo
        public static string pgidfilter = "pgidfilter";

        // Request - sent by Scheduler (everything else is on demand)
        public static string _scheduled_req = "scheduled_request";

        //SnapInfoName_var
        public static string _SnapInfoName_var_value = "SnapInfoName_var_value";

        //VMSnapshot_var
        public static string _VMSnapshot_var_value = "VMSnapshot_var_value";

        //SnapInfoSnapshot_var
        public static string _SnapInfoSnapshot_var_value = "SnapInfoSnapshot_var_value";

        // If snapmirror update is to be performed, the context variable
        // name will be updatesnapmirror, and string true/false will be passed as value
        public static string _SnapInfo_update_for_snapmirror = "_SnapInfo_update_for_snapmirror";
        /// <summary>
        /// The value is a string true/false, like the snapmirror key above.
        /// </summary>
        public static string _SnapInfo_update_for_snapvault = "_SnapInfo_update_for_snapvault";
        public static string _SnapInfo_label_for_snapvault = "_SnapInfo_label_for_snapvault";
       
        // Context key name for VersionUUID
        public static string _SnapInfo_VersionUUID = "_SnapInfo_VersionUUID";

        // The Key that denotes the SnapInfo Snapshot has SnapVault-enabled attribute set
        public static string _Snapinfo_SnapVaultEnabled= "_Snapinfo_SnapVaultEnabled";

        // Request - sent by FlexClone for SnapInfo Backup
        public static string sibackup_request = "sibackup_request";
    }
}
