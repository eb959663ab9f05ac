namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Report types.
    /// </summary>
    public enum ReportEnum
    {
        /// <summary>
        /// Zero is the default, so an unset report type is a backup report.
        /// </summary>
        BackupReport = 0,

        RestoreReport = 1,

        ConfigurationReport = 2
    }
}
