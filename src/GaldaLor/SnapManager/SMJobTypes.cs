namespace GaldaLor.SnapManager
{
    using System;
    using System.Security.Cryptography;

    /// <summary>
    /// Types of jobs snap manager supports
    /// </summary>
    public static class SMJobTypes
    {
        /// <summary>
        /// Restore Job type
        /// </summary>
        public static string RestoreJob = "Restore Job";
        /// <summary>
        /// Backup Job type
        /// </summary>
        public static string BackupJob = "Backup Job";
        /// <summary>
        /// Config Job Type
        /// </summary>
        public static string ConfigJob = "Config Job";
    }
}
