using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GaldaLor.SnapManager;
using SnapDrive.Nsf.Interfaces;
using Xunit;

namespace SnapManager.Tests
{
    /// <summary>
    /// Backup, the backup list and restore from their cmdlet lines (PsHost processes, as
    /// DatasetPolicyTests runs them). No licence is stored: a backup or restore ends at the
    /// product's licence check. Backups to list are registered as another node's engine would.
    /// </summary>
    [Collection("service")]
    public class BackupRestoreTests : IDisposable
    {
        private const string NotLicensed = "SnapManager for Hyper-V is not licensed on the host or in the Storage System";
        private static readonly string Host = Environment.MachineName;
        private readonly ServiceFixture service;
        private readonly string policyId;

        /// <summary>This host with SnapInfo on the stand-in's LUN E:, dataset bkds of vm1 and its policy.</summary>
        public BackupRestoreTests(ServiceFixture service)
        {
            this.service = service;
            Run("Add-SMHVHost -HostName " + Host);
            Run("Invoke-SMHVConfigureHost -HostName " + Host + @" -SnapInfoDirectoryPath E:\SnapInfo -ReportDirectoryPath C:\SMReports");
            Run("Add-SMHVDataSet -DataSetName bkds -Description d -VMs @{Host='" + Host + "'; Names='vm1'}");
            policyId = Regex.Match(Run("Add-SMHVPolicy -PolicyName bkp -DatasetName bkds -RetentionType Daily"), @"PolicyId +: (\S+)").Groups[1].Value;
        }

        public void Dispose()
        {
            Run("Remove-SMHVDataSet -DataSetName bkds");
            Run("Remove-SMHVHost -HostName " + Host + " -Confirm:$false");
        }

        private static string Run(string line)
        {
            return DatasetPolicyTests.Run(line);
        }

        /// <summary>
        /// New-Backup reaches the engine's licence check and is refused with its message; the
        /// cmdlet writes the progress it received, the report is finalised as failed and the
        /// job no longer runs. A dataset that does not exist is refused by the cmdlet.
        /// </summary>
        [Fact]
        public void OnDemandBackupIsRefusedByTheLicenceCheckAndReported()
        {
            string written = Run("New-Backup -Server " + Host + " -Dataset bkds -PolicyId " + policyId + " -BackupName b -Verbose");
            Assert.Contains("VERBOSE: " + Host + ":Preparing for backup", written);
            Assert.Contains(NotLicensed, written);
            Assert.Contains("create backup  operation failed", written);

            SmGetReportsRequest reports = new SmGetReportsRequest();
            reports.Filter[SmBackupMetadata.pg_name, Types._str] = "bkds";
            reports.Filter[SmKeys._op_type, Types._str] = SmOpTypes._backup;
            SmPgReportInfo report = ReportManagementServiceClientFactory.CreateInstance(service.Server).channel.GetReports(reports).ReportInfo.Reports.Single();
            Assert.EndsWith("_Failed.txt", report.Report);
            Assert.Empty(RunningJobManager.GetRunningJobManager().GetRunningJobsList());

            Assert.Contains("'nods' is not found in the Dataset list", Run("New-Backup -Server " + Host + " -Dataset nods -PolicyId " + policyId));
        }
    }
}
