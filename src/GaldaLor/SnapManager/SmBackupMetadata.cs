/*
 * Lists the key names for backup metadata entries as public static string fields. They are neither
 * const nor readonly, so reassigning one at runtime changes it for every reader. TimeStamp and
 * time_stamp are distinct keys with different values.
 */
using System;

namespace GaldaLor.SnapManager 
{
    // SM Backup Metadata supported by Platform libraries
    public static class SmBackupMetadata
    {
        public static string Name = "name";
        public static string Id = "id";
        public static string TimeStamp = "timestamp";
        public static string App = "app";
        public static string AppType = "apptype";
        public static string BackupType = "backuptype";
        public static string Distributed_Backup = "distributed_backup";
        public static string Object = "obj";
        public static string ObjectType = "objtype";
        public static string ObjectId = "objid";
        public static string VssSnapshotSetId = "vss_ss_set_id";
        public static string VssSnapshotIds = "vss_ss_id";
        public static string NoCoBackups = "no_co_backups";
        public static string CoBackupSifPaths = "cobackup_sifpaths";
        public static string CoBackupComponents = "cobackup_objects";
        public static string Vss_Metadata = "vss_metadata";
        public static string VM_File_Data = "vm_file_data";
        /// <summary>
        /// The pg_, job_, time_ and policy_ members use lower-case names that match their key
        /// values, unlike the Pascal-case members above.
        /// </summary>
        public static string pg_name = "pg_name";
        public static string pg_id = "pg_id";
        public static string job_id = "job_id";
        public static string time_stamp = "time_stamp";
        public static string policy_name = "policy_name";
        public static string policy_id = "policy_id";
        public static string objects = "sm_objects";
        public static string snapname = "snap";
        public static string vss_snapname = "vss_snap";
        public static string partial_pg_backup = "partial_pg_backup";
        public static string has_compressed_data = "has_compressed_data";
        /// <summary>
        /// The value keeps a capital L, so a lookup that does not ignore case must use it exactly.
        /// </summary>
        public static string snapvault_Label = "sv_Label";
        public static string snapvault_snapshot_data = "snapvault_snapshot_data";
    }
}
