/*
 * Groups fixed string values into static classes: application kind identifiers, backup consistency
 * labels, report file names, per-VM result words and job-name separators. All are public static
 * fields, not consts.
 */
namespace GaldaLor.SnapManager
{
    // Application Types
    public static class ApplicationTypes
    {
        public static string _hv = "hyperv";
        public static string _exch = "exchange";
        public static string _sql = "sql";
    }

    // Backup Types
    public static class BackupTypes
    {
        public static string _appconsistent = "Application consistent";
        public static string _crashconsistent = "Crash consistent";
    }

    public static class ReportFileTypes
    {
        public static string _running = "Running.txt";
        public static string _failed = "Failed.txt";
        public static string _ok = "OK.txt";
    }

    public static class VMResults
    {
        public static string _failed = "Failed";
        public static string _ok= "OK";

    }

    public static class CommonDef
    {
        public static string _seperator = "_[job]";
        public static string _OnDemand = "[ondemand]";
        /// <summary>
        /// Both consistency-specific separators begin with _seperator, so any name containing
        /// either also contains _seperator.
        /// </summary>
        public static string _app_consistent_backup_seperator = "_[job]-ac";
        public static string _crash_consistent_backup_seperator = "_[job]-cc";
    }
}
