namespace GaldaLor.SnapManager
{
    /// <summary>
    /// SnapManager operation (request) types
    /// </summary>
    public static class SmOpTypes
    {
        // Backup and Restore operation types
        /// <summary>
        /// Backup operation type
        /// </summary>
        public static string _backup = "backup";

        /// <summary>
        /// Restore operation type
        /// </summary>
        public static string _restore = "restore";

        /// <summary>
        /// Configuration operation type
        /// </summary>
        public static string _config = "config";

        /// <summary>
        /// Delete operation type
        /// </summary>
        public static string _delete = "delete";

        /// <summary>
        /// DEBUG operation type
        /// </summary>
        public static string _debug = "debug";

        /// <summary>
        /// All Reports operation type
        /// </summary>
        public static string _allreports = "allreports";
    }
}
