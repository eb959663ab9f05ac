using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using GaldaLor.SnapManager;
using SmhvPSSnapin;
using SnapMgrCoreResource;
using TaskScheduler;
using Xunit;

namespace SnapManager.Tests
{
    [Collection("service")]
    public class DatasetPolicyTests
    {
        private static readonly string HostName = Environment.MachineName;
        private readonly ServiceFixture service;
        private readonly Runspace runspace;

        public DatasetPolicyTests(ServiceFixture service)
        {
            this.service = service;
            RunspaceConfiguration configuration = RunspaceConfiguration.Create();
            PSSnapInException warning;
            configuration.AddPSSnapIn(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SMHVPS_NAME), out warning);
            runspace = RunspaceFactory.CreateRunspace(configuration);
            runspace.Open();
            if (Run("Get-SMHVHost").Count == 0)
            {
                Run("Add-SMHVHost -HostName " + HostName);
            }
        }

        /// <summary>A cmdlet line; the credential, when given, is bound as the -Credentials object.</summary>
        private Collection<PSObject> Run(string line, PSCredential credential = null)
        {
            Pipeline pipeline = runspace.CreatePipeline(line);
            if (credential != null)
            {
                pipeline.Commands[0].Parameters.Add("Credentials", credential);
            }
            return pipeline.Invoke();
        }

        private static T Written<T>(Collection<PSObject> output)
        {
            return (T)output[0].ImmediateBaseObject;
        }

        private static PSCredential Admin()
        {
            SecureString password = new SecureString();
            password.AppendChar('p');
            return new PSCredential("admin", password);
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
            RuntimeException refused = Assert.Throws<RuntimeException>(() => Run(AddDataSet("'ds 2'", "vm1")));
            Assert.Equal(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDDATASET), refused.Message);

            Run(AddDataSet("ds1", "vm1,vm2"));
            DataSet listed = Written<System.Collections.Generic.List<DataSet>>(Run("Get-SMHVDataSet -DataSetName ds1"))[0];
            Assert.Equal(new[] { HostName }, listed.Hosts);
            Assert.Equal(new[] { "vm1", "vm2" }, listed.VMs.OrderBy(v => v));

            Run("Set-SMHVDataSet -DataSetName ds1 -Description d2 -VMs @{Host='" + HostName + "'; Names='vm3'}");
            listed = Written<System.Collections.Generic.List<DataSet>>(Run("Get-SMHVDataSet -DataSetName ds1"))[0];
            Assert.Equal("d2", listed.Description);
            Assert.Equal(new[] { "vm3" }, listed.VMs);

            Run("Remove-SMHVDataSet -DataSetName ds1");
            Assert.Empty(Written<System.Collections.Generic.List<DataSet>>(Run("Get-SMHVDataSet -DataSetName ds1")));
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
                PolicyInfo added = Written<PolicyInfo>(Run("Add-SMHVPolicy -PolicyName p1 -DatasetName dsp -RetentionType Daily -EnableScheduler true -SchedulerJobName jp -Hour 10 -Minute 30 -DaysInterval 1", Admin()));
                Assert.Equal("jp", added.SchedulerJobName);
                Task task = new ScheduledTasks(HostName).OpenTask("jp");
                Assert.StartsWith(" new-backup -ds 'dsp' -pid 'p1' -h '" + HostName + "' -scid ", task.Parameters);
                Assert.IsType<DailyTrigger>(task.Triggers[0]);

                Run("Set-SMHVPolicy -PolicyName p1 -DatasetName dsp -RetentionType Weekly -EnableScheduler true -SchedulerJobName jp -Hour 11 -Minute 15 -DaysOfTheWeek 'Monday,Friday'", Admin());
                Assert.Equal("Weekly", Written<System.Collections.Generic.List<PolicyInfo>>(Run("Get-SMHVPolicy -DatasetName dsp"))[0].RetentionType);
                task = new ScheduledTasks(HostName).OpenTask("jp");
                Assert.IsType<WeeklyTrigger>(Assert.Single(task.Triggers));

                Run("Remove-SMHVPolicy -DatasetName dsp -PolicyName p1");
                Assert.Empty(Written<System.Collections.Generic.List<PolicyInfo>>(Run("Get-SMHVPolicy -DatasetName dsp")));
                Assert.Null(new ScheduledTasks(HostName).OpenTask("jp"));
            }
            finally
            {
                Run("Remove-SMHVDataSet -DataSetName dsp");
            }
        }

        /// <summary>
        /// A policy or dataset operation that fails (the task or the dataset file cannot be
        /// saved) ends the cmdlet that waits for it.
        /// </summary>
        [Fact]
        public void FailedOperationsEndTheirCmdlets()
        {
            Run(AddDataSet("dsf", "vm1"));
            string taskFile = Path.Combine(Environment.GetEnvironmentVariable("SNAPMANAGER_STUB_DATA"), "tasks", HostName.ToLowerInvariant(), "jf.job");
            string dataSetFile = Path.Combine(Path.GetDirectoryName(RegistryManager.SMHVInstalledPath), "protection_groups", "dsx.pg");
            try
            {
                Run("Add-SMHVPolicy -PolicyName pf -DatasetName dsf -RetentionType Daily -EnableScheduler true -SchedulerJobName jf -Hour 10 -Minute 30 -DaysInterval 1", Admin());
                File.Delete(taskFile);
                Directory.CreateDirectory(taskFile);
                Directory.CreateDirectory(dataSetFile);
                Assert.True(System.Threading.Tasks.Task.Run(() => Run("Set-SMHVPolicy -PolicyName pf -DatasetName dsf -RetentionType Weekly -EnableScheduler true -SchedulerJobName jf -Hour 11 -Minute 15 -DaysOfTheWeek Monday", Admin())).Wait(TimeSpan.FromMinutes(3)));
                Assert.True(System.Threading.Tasks.Task.Run(() => Run(AddDataSet("dsx", "vm1"))).Wait(TimeSpan.FromMinutes(3)));
            }
            finally
            {
                Directory.Delete(taskFile);
                Directory.Delete(dataSetFile);
                Run("Remove-SMHVDataSet -DataSetName dsf");
            }
        }
    }
}
