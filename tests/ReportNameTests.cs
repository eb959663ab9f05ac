/*
 * Checks how SplitReportPathObject reads report file names, which are underscore-separated parts,
 * into typed fields, and how the parts chosen decide the report kind.
 */
using System;
using GaldaLor.SnapManager;
using Xunit;

namespace SnapManager.Tests
{
    public class ReportNameTests
    {
        [Fact]
        public void BackupReportNameSplitsIntoDatasetPolicyTimeAndStatus()
        {
            // Parts here: dataset, job tag with "-cc", policy, month-day-year date, dotted time,
            // status.
            var report = new SplitReportPathObject("ds1_[job]-cc_pol1_12-31-2015_23.59.58_OK.txt");

            Assert.Equal("ds1", report.strDataset);
            Assert.Equal("pol1", report.strPolicy);
            Assert.Equal(new DateTime(2015, 12, 31, 23, 59, 58), report.dtTime);
            // The status keeps the file extension.
            Assert.Equal("OK.txt", report.strStatus);
            Assert.True(report.bCrashConsistentBackup);
            Assert.Equal("Scheduled Crash Consistent Backup", report.strType);
            Assert.Equal(ReportEnum.BackupReport, report.eType);
        }

        [Fact]
        public void OnDemandAndRestoreReportsAreTold()
        {
            // "-ac" with "[ondemand]" in the policy slot is expected to yield an on-demand
            // application-consistent type.
            var onDemand = new SplitReportPathObject("ds1_[job]-ac_[ondemand]_01-02-2016_03.04.05_Failed.txt");
            Assert.True(onDemand.bOndemand);
            Assert.Equal("On Demand Application Consistent Backup", onDemand.strType);

            // With no policy part, the name is expected to read as a restore, its first part as
            // the VM.
            var restore = new SplitReportPathObject("vm1_[job]_01-02-2016_03.04.05_OK.txt");
            Assert.True(restore.bRestore);
            Assert.Equal("vm1", restore.strVM);
            Assert.Equal(ReportEnum.RestoreReport, restore.eType);
        }
    }
}
