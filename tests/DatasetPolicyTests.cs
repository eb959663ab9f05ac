using System;
using System.IO;
using System.Diagnostics;
using GaldaLor.SnapManager;
using SnapMgrCoreResource;
using TaskScheduler;
using Xunit;

namespace SnapManager.Tests
{
    /// <summary>
    /// Cmdlet lines run by the PowerShell stand-in's shell in a process of its own, as HostTests
    /// runs them; the task scheduler's files are read back through its stand-in.
    /// </summary>
    [Collection("service")]
    public class DatasetPolicyTests : IDisposable
    {
        internal static readonly string Out = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "out"));
        private static readonly string HostName = Environment.MachineName;
        private const string Password = "p\n";
        private readonly ServiceFixture service;

        public DatasetPolicyTests(ServiceFixture service)
        {
            this.service = service;
            if (!Run("Get-SMHVHost").Contains(HostName))
            {
                Run("Add-SMHVHost -HostName " + HostName);
            }
        }

        public void Dispose()
        {
            Run("Remove-SMHVHost -HostName " + HostName + " -Confirm:$false");
        }

        /// <summary>Runs one line (a credential's password read from the input); returns what it wrote, errors last.</summary>
        internal static string Run(string line, string input = "")
        {
            bool ok;
            return Run(line, out ok, input);
        }

        /// <summary>Runs one line as above; ok tells whether the shell ended with exit code 0.</summary>
        internal static string Run(string line, out bool ok, string input = "")
        {
            return Run("PsHost.exe", "\"" + line + "\"", out ok, input);
        }

        /// <summary>Runs a program of out/ (PsHost, or MmcHost with its options) as above; returns what it wrote, errors last.</summary>
        internal static string Run(string program, string arguments, out bool ok, string input = "")
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(Out, program) + "\" " + arguments);
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (Process shell = Process.Start(start))
            {
                shell.StandardInput.Write(input);
                shell.StandardInput.Close();
                System.Threading.Tasks.Task<string> output = shell.StandardOutput.ReadToEndAsync();
                System.Threading.Tasks.Task<string> error = shell.StandardError.ReadToEndAsync();
                bool ended = shell.WaitForExit(300000);
                if (!ended)
                {
                    shell.Kill();
                }
                Assert.True(ended, arguments + "\n" + output.Result + error.Result);
                ok = shell.ExitCode == 0;
                return output.Result + error.Result;
            }
        }

        private string AddDataSet(string name, string vms)
        {
            return "Add-SMHVDataSet -DataSetName " + name + " -Description d -VMs @{Host='" + HostName + "'; Names='" + vms + "'}";
        }

        /// <summary>
        /// Add-SMHVDataSet creates a dataset of the host's VMs it names, Get-SMHVDataSet lists it,
        /// Set-SMHVDataSet changes its description and VMs, Remove-SMHVDataSet deletes it; a
        /// name that is not alphanumeric is refused with the code's message.
        /// </summary>
        [Fact]
        public void DataSetIsAddedListedModifiedAndRemoved()
        {
            Assert.Contains(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDDATASET), Run(AddDataSet("'ds 2'", "vm1")));

            Run(AddDataSet("ds1", "vm1,vm2"));
            Assert.Matches(@"VMs +: \{(vm1, vm2|vm2, vm1)\}", Run("Get-SMHVDataSet -DataSetName ds1"));

            Run("Set-SMHVDataSet -DataSetName ds1 -Description d2 -VMs @{Host='" + HostName + "'; Names='vm3'}");
            string listed = Run("Get-SMHVDataSet -DataSetName ds1");
            Assert.Matches(@"Description +: d2", listed);
            Assert.Matches(@"VMs +: \{vm3\}", listed);

            Run("Remove-SMHVDataSet -DataSetName ds1");
            Assert.DoesNotContain("ds1", Run("Get-SMHVDataSet"));
        }

        /// <summary>
        /// Set-SMHVDataSet given VMs on two registered hosts puts each host's VMs in the dataset.
        /// </summary>
        [Fact]
        public void DataSetIsModifiedWithVMsOfTwoHosts()
        {
            Run("Add-SMHVHost -HostName localhost");
            Run(AddDataSet("ds2", "vm1"));
            try
            {
                Run("Set-SMHVDataSet -DataSetName ds2 -VMs @{Host='" + HostName + "'; Names='vm1'},@{Host='localhost'; Names='vm2'}");
                Assert.Matches(@"Hosts +: \{(" + HostName + ", localhost|localhost, " + HostName + @")\}", Run("Get-SMHVDataSet -DataSetName ds2"));
            }
            finally
            {
                Run("Remove-SMHVDataSet -DataSetName ds2");
                Run("Remove-SMHVHost -HostName localhost -Confirm:$false");
            }
        }

        /// <summary>
        /// Add-SMHVPolicy with a schedule saves a task that runs SmJobLauncher's new-backup for
        /// the dataset and policy; Set-SMHVPolicy replaces it with the new schedule and
        /// Remove-SMHVPolicy deletes it with the policy.
        /// </summary>
        [Fact]
        public void ScheduledPolicyIsAddedModifiedAndRemovedWithItsTask()
        {
            Run(AddDataSet("dsp", "vm1"));
            try
            {
                Assert.Matches("SchedulerJobName +: jp", Run("Add-SMHVPolicy -PolicyName p1 -DatasetName dsp -RetentionType Daily -EnableScheduler true -SchedulerJobName jp -Hour 10 -Minute 30 -DaysInterval 1 -Credentials admin", Password));
                Task task = new ScheduledTasks(HostName).OpenTask("jp");
                Assert.StartsWith(" new-backup -ds 'dsp' -pid 'p1' -h '" + HostName + "' -scid ", task.Parameters);
                Assert.IsType<DailyTrigger>(task.Triggers[0]);

                Run("Set-SMHVPolicy -PolicyName p1 -DatasetName dsp -RetentionType Weekly -EnableScheduler true -SchedulerJobName jp -Hour 11 -Minute 15 -DaysOfTheWeek 'Monday,Friday' -Credentials admin", Password);
                Assert.Matches("RetentionType +: Weekly", Run("Get-SMHVPolicy -DatasetName dsp"));
                Assert.IsType<WeeklyTrigger>(Assert.Single(new ScheduledTasks(HostName).OpenTask("jp").Triggers));

                Run("Remove-SMHVPolicy -DatasetName dsp -PolicyName p1");
                Assert.DoesNotContain("p1", Run("Get-SMHVPolicy -DatasetName dsp"));
                Assert.Null(new ScheduledTasks(HostName).OpenTask("jp"));
            }
            finally
            {
                Run("Remove-SMHVDataSet -DataSetName dsp");
            }
        }

        /// <summary>
        /// Set-SMHVPolicy -EnableScheduler false turns a scheduled policy's schedule off: its task
        /// is deleted and the policy names no job any more.
        /// </summary>
        [Fact]
        public void ScheduledPolicyIsUnscheduled()
        {
            Run(AddDataSet("dsu", "vm1"));
            try
            {
                Run("Add-SMHVPolicy -PolicyName pu -DatasetName dsu -RetentionType Daily -EnableScheduler true -SchedulerJobName ju -Hour 10 -Minute 30 -DaysInterval 1 -Credentials admin", Password);
                Assert.NotNull(new ScheduledTasks(HostName).OpenTask("ju"));

                Run("Set-SMHVPolicy -PolicyName pu -DatasetName dsu -EnableScheduler false");
                Assert.Null(new ScheduledTasks(HostName).OpenTask("ju"));
                Assert.DoesNotMatch("SchedulerJobName +: ju", Run("Get-SMHVPolicy -DatasetName dsu"));
                Run("Remove-SMHVPolicy -DatasetName dsu -PolicyName pu");
            }
            finally
            {
                Run("Remove-SMHVDataSet -DataSetName dsu");
            }
        }

        /// <summary>
        /// A monthly policy scheduled without a trigger of its own (as the console's wizard, which
        /// names only the job, schedules it) gets the default monthly trigger: due within the
        /// coming week, every month, not in one month of the year only.
        /// </summary>
        [Fact]
        public void MonthlyPolicyWithTheDefaultScheduleIsDueEveryMonth()
        {
            Run(AddDataSet("dsm", "vm1"));
            try
            {
                Run("Add-SMHVPolicy -PolicyName pm -DatasetName dsm -RetentionType Monthly -EnableScheduler true -SchedulerJobName jm -AllowDefaults -Credentials admin", Password);
                Task task = new ScheduledTasks(HostName).OpenTask("jm");
                Assert.IsType<MonthlyTrigger>(Assert.Single(task.Triggers));
                Assert.InRange(task.NextRunTime, DateTime.Now, DateTime.Now.AddDays(8));
            }
            finally
            {
                Run("Remove-SMHVPolicy -DatasetName dsm -PolicyName pm");
                Run("Remove-SMHVDataSet -DataSetName dsm");
            }
        }

        /// <summary>
        /// A policy or dataset operation that fails (the task or the dataset file cannot be
        /// saved) ends the cmdlet that waits for it, changes nothing and leaves the code's
        /// message in the cmdlets' log; a dataset cmdlet whose save failed ends with an error.
        /// </summary>
        [Fact]
        public void FailedOperationsEndTheirCmdlets()
        {
            Run(AddDataSet("dsf", "vm1"));
            string taskFile = Path.Combine(Environment.GetEnvironmentVariable("SNAPMANAGER_STUB_DATA"), "tasks", HostName.ToLowerInvariant(), "jf.job");
            string dataSetFile = Path.Combine(Path.GetDirectoryName(RegistryManager.SMHVInstalledPath), "protection_groups", "dsx.pg");
            string log = Path.Combine(Out, "SMHVPSSnapIn.log");
            try
            {
                Run("Add-SMHVPolicy -PolicyName pf -DatasetName dsf -RetentionType Daily -EnableScheduler true -SchedulerJobName jf -Hour 10 -Minute 30 -DaysInterval 1 -Credentials admin", Password);
                File.Delete(taskFile);
                Directory.CreateDirectory(taskFile);
                Directory.CreateDirectory(dataSetFile);
                Run("Set-SMHVPolicy -PolicyName pf -DatasetName dsf -RetentionType Weekly -EnableScheduler true -SchedulerJobName jf -Hour 11 -Minute 15 -DaysOfTheWeek Monday -Credentials admin", Password);
                Assert.Matches("RetentionType +: Daily", Run("Get-SMHVPolicy -DatasetName dsf"));
                Assert.Contains("An error occurred while executing the Modify schedule jobs operation, reason : CreateJob thrown an exception. Reason = An error occurred while executing the CreateJob operation on host : ", File.ReadAllText(log));
                bool ok;
                Run(AddDataSet("dsx", "vm1"), out ok);
                Assert.False(ok);
                Assert.DoesNotContain("dsx", Run("Get-SMHVDataSet"));
                Assert.Matches("An error occured while serializing object of type: .*SmMgmtGroup\r?\n.*" + System.Text.RegularExpressions.Regex.Escape(dataSetFile), File.ReadAllText(log));
                using (new FileStream(Path.Combine(Path.GetDirectoryName(dataSetFile), "dsf.pg"), FileMode.Open, FileAccess.Read))
                {
                    Run("Set-SMHVDataSet -DataSetName dsf -Description d2", out ok);
                }
                Assert.False(ok);
                Assert.DoesNotMatch("Description +: d2", Run("Get-SMHVDataSet -DataSetName dsf"));
            }
            finally
            {
                Directory.Delete(taskFile);
                Directory.Delete(dataSetFile);
                Run("Remove-SMHVPolicy -DatasetName dsf -PolicyName pf");
                Run("Remove-SMHVDataSet -DataSetName dsf");
            }
        }
    }
}
