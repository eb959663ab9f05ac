namespace SnapMgrHelper
{
    /// <summary>Defaults SMConfigData returns when a setting is not in the registry.</summary>
    public static class SmConfigValues
    {
        /// <summary>SnapInfo snapshots kept per host.</summary>
        public static int snapinfo_snapshot_count = 8;

        /// <summary>Retries of a VSS backup that failed with a retryable error.</summary>
        public static int vss_retry = 3;

        /// <summary>Seconds between VSS retries.</summary>
        public static int vss_retry_sleep = 60;

        /// <summary>Attempts to read a new VM's information.</summary>
        public static int vm_enum_retry = 5;

        /// <summary>Seconds to wait before restarting a VM.</summary>
        public static int vm_restart_sleep = 30;

        /// <summary>Attempts of a VM state change.</summary>
        public static int vm_statechange_retry_count = 3;

        /// <summary>Check the snapshots before a restore.</summary>
        public static bool check_snaps_for_restore = true;

        /// <summary>Milliseconds between polls of a running SnapMirror transfer.</summary>
        public static int sm_update_retry = 10000;
    }
}
