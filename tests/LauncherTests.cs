using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using TaskScheduler;
using Xunit;

namespace SnapManager.Tests
{
    /// <summary>
    /// The task a scheduled policy saved, run as the scheduler runs it: SmJobLauncher with the task's
    /// arguments, in a process of its own, against the service hosted in-process.
    /// </summary>
    [Collection("service")]
    public class LauncherTests
    {
        private static readonly string Launcher = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "out", "SmJobLauncher.exe"));
        private static readonly string HostName = Environment.MachineName;

        public LauncherTests(ServiceFixture service)
        {
        }

        /// <summary>
        /// The launcher runs the task's new-backup line through the snap-in; the backup ends at the
        /// licence check, and the launcher ends with exit code -1 and event 106 naming the job.
        /// </summary>
        [Fact]
        public void ScheduledBackupEndsWithTheLaunchersExitCodeAndEvent()
        {
            DatasetPolicyTests.Run("Add-SMHVHost -HostName " + HostName);
            DatasetPolicyTests.Run("Invoke-SMHVConfigureHost -HostName " + HostName + @" -SnapInfoDirectoryPath E:\SnapInfo -ReportDirectoryPath C:\SMReports");
            DatasetPolicyTests.Run("Add-SMHVDataSet -DataSetName dsl -VMs @{Host='" + HostName + "'; Names='vm1'}");
            string eventLog = Path.Combine(ServiceFixture.DataDirectory, "launcherlog");
            try
            {
                DatasetPolicyTests.Run("Add-SMHVPolicy -PolicyName pl -DatasetName dsl -RetentionType Daily -EnableScheduler true -SchedulerJobName jl -Hour 3 -Minute 0 -DaysInterval 1 -Credentials admin", "p\n");
                ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Launcher + "\"" + new ScheduledTasks(HostName).OpenTask("jl").Parameters);
                start.UseShellExecute = false;
                start.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + eventLog;
                using (Process job = Process.Start(start))
                {
                    bool ended = job.WaitForExit(300000);
                    if (!ended)
                    {
                        job.Kill();
                    }
                    Assert.True(ended, "SmJobLauncher did not end");
                    Assert.Equal(255, job.ExitCode);
                }
                string entry = Directory.GetFiles(eventLog, "*.log", SearchOption.AllDirectories).Select(File.ReadAllText).Single();
                Assert.Contains("InstanceID: 106", entry);
                Assert.Contains("An error occured while executing SnapManager backup job.\nJob: new-backup -ds dsl -pid pl", entry);
                Assert.Contains("create backup  operation failed", entry);
            }
            finally
            {
                DatasetPolicyTests.Run("Remove-SMHVPolicy -DatasetName dsl -PolicyName pl");
                DatasetPolicyTests.Run("Remove-SMHVDataSet -DataSetName dsl");
                DatasetPolicyTests.Run("Remove-SMHVHost -HostName " + HostName + " -Confirm:$false");
            }
        }
    }
}
