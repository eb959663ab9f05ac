using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using GaldaLor.SnapManager;
using Microsoft.Win32;
using Xunit;

namespace SnapManager.Tests
{
    /// <summary>
    /// Backup (on demand and scheduled), the backup list and restore, from the cmdlet lines and the
    /// job launcher, against the service hosted in-process. No licence is stored: a backup ends at
    /// the product's licence check.
    /// </summary>
    [Collection("service")]
    public class BackupRestoreTests
    {
        private const string NotLicensed = "SnapManager for Hyper-V is not licensed on the host or in the Storage System, backup is aborted";
        // Run in-process, Add-SMHVHost (the first setup line) does not return; the same
        // cmdlet lines against SmService through PsHost reach the licence check. Unskip once mended.
        private const string Hangs = "in-process setup does not end";
        private static readonly string Machine = Environment.MachineName;
        private static string policyId;
        private readonly Runspace runspace;

        public BackupRestoreTests(ServiceFixture service)
        {
            RunspaceConfiguration configuration = RunspaceConfiguration.Create();
            PSSnapInException warning;
            configuration.AddPSSnapIn("SM for Hyper-V Production Service", out warning);
            runspace = RunspaceFactory.CreateRunspace(configuration);
            runspace.Open();
            lock (typeof(BackupRestoreTests))
            {
                if (policyId == null)
                {
                    policyId = Prepare(service);
                }
            }
        }

        /// <summary>
        /// This host registered and configured (SnapInfo on the stand-in's LUN E:), dataset bkds with
        /// vm1 and a policy p1 with a daily schedule.
        /// </summary>
        private string Prepare(ServiceFixture service)
        {
            // What the installer writes: the server key that the configuration lives under.
            Registry.LocalMachine.CreateSubKey(string.Format(RegistryConstants.REG_KEY_SNAPMANAGER_HYPER_V, SnapManagerServer.GALDALOR_STR)).Close();
            RegistryManager.SMRegistryPath = RegistryManager.GetSMServerRegistryPath(RegistryConstants.REG_KEY_SNAPMANAGER_HYPER_V);
            try { Run("Add-SMHVHost -HostName " + Machine); } catch (RuntimeException) { }
            Run("Add-SMHVDataSet -DataSetName bkds -VMs @{Host='" + Machine + "'; Names='vm1'}");
            pipeline = runspace.CreatePipeline("Add-SMHVPolicy -PolicyName bkp1 -DatasetName bkds -RetentionType Daily -EnableScheduler true -SchedulerJobName bkjob -Hour 3 -Minute 0 -DaysInterval 1");
            SecureString password = new SecureString();
            password.AppendChar('p');
            pipeline.Commands[0].Parameters.Add("Credentials", new PSCredential("user1", password));
            pipeline.Invoke();
            SmSetSnapInfoSettingsRequest snapInfo = new SmSetSnapInfoSettingsRequest();
            snapInfo.Host = Machine;
            snapInfo.SnapInfoDirectory = @"E:\SnapInfo";
            ConfigMgmtServiceClientFactory.CreateInstance(service.Server).channel.SetSnapInfoSettings(snapInfo);
            return ((SmhvPSSnapin.PolicyInfo)Run("Get-SMHVPolicy -DatasetName bkds").Single().BaseObject).PolicyId;
        }

        private Pipeline pipeline;

        private PSObject[] Run(string line)
        {
            pipeline = runspace.CreatePipeline(line);
            return pipeline.Invoke().ToArray();
        }

        private string Refusal(string line)
        {
            RuntimeException refused = Assert.ThrowsAny<RuntimeException>(() => Run(line));
            return refused.ErrorRecord.Exception.Message;
        }

        private string Progress()
        {
            return string.Join("\n", pipeline.Records.Where(r => r.Key == "VERBOSE").Select(r => r.Value.ToString()).ToArray());
        }

        /// <summary>
        /// New-Backup reaches the engine's licence check and is refused with its message; the
        /// cmdlet writes the progress it received and ends with an error. A dataset that does not
        /// exist is refused by the cmdlet.
        /// </summary>
        [Fact(Skip = Hangs)]
        public void OnDemandBackupIsRefusedByTheLicenceCheck()
        {
            Assert.Contains("create backup  operation failed", Refusal("New-Backup -Server " + Machine + " -Dataset bkds -PolicyId " + policyId + " -BackupName b -Verbose"));
            Assert.Contains("Preparing for backup", Progress());
            Assert.Contains(NotLicensed, Progress());

            Assert.Contains("'nods' is not found in the Dataset list", Refusal("New-Backup -Server " + Machine + " -Dataset nods -PolicyId " + policyId));
        }

        /// <summary>
        /// The task Add-SMHVPolicy saved runs as the scheduler runs it and ends at the licence check:
        /// SmJobLauncher exits -1 and writes the failed job to the event log.
        /// </summary>
        [Fact(Skip = Hangs)]
        public void ScheduledBackupRunsTheSavedTask()
        {
            string task = File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("SNAPMANAGER_STUB_DATA"), "tasks", Environment.MachineName.ToLowerInvariant(), "bkjob.job"));
            string arguments = task.Substring(task.IndexOf("<Parameters>") + 12, task.IndexOf("</Parameters>") - task.IndexOf("<Parameters>") - 12);
            Assert.StartsWith(" new-backup -ds 'bkds' -pid", arguments);
            string launcher = Path.Combine(Path.GetDirectoryName(typeof(SnapMgrServiceHost).Assembly.Location), "SmJobLauncher.exe");
            string eventLog = Path.Combine(ServiceFixture.DataDirectory, "eventlog");
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + launcher + "\"" + arguments);
            start.UseShellExecute = false;
            start.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + eventLog;
            bool exited;
            using (Process process = Process.Start(start))
            {
                exited = process.WaitForExit(300000);
                if (!exited)
                {
                    process.Kill();
                }
                else
                {
                    Assert.Equal(255, process.ExitCode);
                }
            }
            string entries = string.Concat(Directory.GetFiles(eventLog, "*.log", SearchOption.AllDirectories).Select(File.ReadAllText).ToArray());
            Assert.Contains("An error occured while executing SnapManager backup job.", entries);
            Assert.Contains("create backup  operation failed", entries);
            Assert.True(exited, "SmJobLauncher wrote its result but did not end");
        }

        /// <summary>
        /// With no backup made: Get-Backup of the dataset writes nothing, Restore-Backup and
        /// Delete-Backup refuse with their messages.
        /// </summary>
        [Fact(Skip = Hangs)]
        public void BackupListAndRestoreWithNoBackups()
        {
            Assert.Empty(Run("Get-Backup -Server " + Machine + " -Dataset bkds"));
            Assert.Contains("Could not find the specified backup", Refusal("Restore-Backup -Server " + Machine + " -ResourceName vm1 -BackupName nob"));
            Assert.Contains("Invalid Input for Dataset or VM name or ID", Refusal("Delete-Backup -Server " + Machine + " -Backup nob"));
        }
    }
}
