using System;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Discovery terms used to laod applications in UI Tree-view
    /// </summary>
    public static class ApplicationTypeConstants
    {
        /// <summary>
        /// These values are public static fields, not const, so any assembly can reassign them at
        /// run time and every later comparison against them changes with it.
        /// </summary>
        public static string HYPERV_ROOT = "Hyper-V Virtual Machines";
        public static string HYPERV_VM = "Hyper-V";
        public static string EXCHANGE_ROOT = "Exchange Instances";
        public static string EXCHANGE_STORAGE_GROUP = "Storage Group";
        public static string CLUSTER = "Cluster";
        public static string HOST = "Host";
        public static string HOST_ROOT = "All Hosts";
        public static string PROTECTION_GROUP = "Group";
        public static string BACKUP = "Backup";
        /// <summary>
        /// Lower case, unlike the display terms above, so callers comparing against it must match
        /// case or lower both sides.
        /// </summary>
        public static string APPLICATION_SMHV = "smhv";
        public static string VHD = "VHD";
        public static string JOB = "job";
        public static string REPORT = "report";

        /// <summary>
        /// Display string for the hyper-v VM delete error. The UI will display
        /// the message to the user
        /// </summary>
        public static string HYPERV_VM_DELETED = "Hyper-V VM Deleted";
        /// <summary>
        /// VM Configuration display String for the UI
        /// </summary>
        public static string VMConfigPath = "Virtual Machine Configuration Path";
        /// <summary>
        /// String representing the VM configuration directory. The UI will display
        /// the string
        /// </summary>
        public static string VMConfigDirectoryPath = "Virtual Machine Configuration Directory Path";
        /// <summary>
        /// String representing the VMSnapshot configuration
        /// Directory. The UI will display the string
        /// </summary>
        public static string VMSnapshotConfigDirectoryPath = "Virtual Machine Snapshot Configuration Directory Path";
        /// <summary>
        /// String representing the VMSnapshot configuration directory
        /// for a VM. The UI will display this string.
        /// </summary>
        public static string VMSnapshotConfigPath = "Virtual Machine Snapshot Configuration Path";
        /// <summary>
        /// String representing the Disk Path. The UI will use this string
        /// to display the status of the restore operation.
        /// </summary>
        public static string VMDiskPath = "Virtual Machine Hard Disks";
    }
}
