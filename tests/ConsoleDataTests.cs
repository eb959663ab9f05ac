using System;
using System.IO;
using System.Linq;
using GaldaLor.SnapManager;
using SnapMgrCoreResource;
using TaskScheduler;
using Xunit;

namespace SnapManager.Tests
{
    /// <summary>
    /// The console's wizards and dialogs, opened by the views' actions in MmcHost and answered
    /// there, against the service hosted in-process.
    /// </summary>
    [Collection("service")]
    public class ConsoleDataTests : IDisposable
    {
        private static readonly string Machine = Environment.MachineName;
        private readonly ServiceFixture service;

        public ConsoleDataTests(ServiceFixture service)
        {
            this.service = service;
            // The dataset wizard lists the configured hosts only.
            DatasetPolicyTests.Run("Add-SMHVHost -HostName " + Machine);
            DatasetPolicyTests.Run("Invoke-SMHVConfigureHost -HostName " + Machine + @" -SnapInfoDirectoryPath E:\SnapInfo -ReportDirectoryPath C:\SMReports");
        }

        public void Dispose()
        {
            DatasetPolicyTests.Run("Remove-SMHVDataSet -DataSetName cds");
            DatasetPolicyTests.Run("Remove-SMHVHost -HostName " + Machine + " -Confirm:$false");
        }

        /// <summary>
        /// The Protection view's "Create Protection group" opens the dataset wizard, which creates
        /// dataset cds of the VM ticked under this host in its host tree; with cds selected, its
        /// "Adding protection group policy" opens the policy wizard, which adds policy cp to it
        /// with the scheduled job its credentials button names, whose task runs SmJobLauncher's new-backup.
        /// </summary>
        [Fact]
        public void WizardsCreateDataSetAndScheduledPolicy()
        {
            string protection = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_NODE_NAME);
            ViewsAndEventsTests.Console(protection, null, SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CREATE_PROTECTION_GROUP), "Operation Successful",
                "Next >", "GroupNameTextEditBox=cds", "Next >", Machine + "/vm1=true", "Next >", "Next >", "Finish");
            Assert.Matches(@"VMs +: \{vm1\}", DatasetPolicyTests.Run("Get-SMHVDataSet -DataSetName cds"));

            ViewsAndEventsTests.Console(protection, "Datasets/cds", SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ADD_PROTECTION_GROUP_POLICY), "Operation Successful",
                "Next >", "PolicyNameTextEditBox=cp", "Next >", "Next >", "Add Credentials", "TaskNameTextEdit=cj", "UserNameTextEdit=admin", "OK", "Next >", "Next >", "Finish");
            Assert.Matches(@"SchedulerJobName +: cj\s", DatasetPolicyTests.Run("Get-SMHVPolicy -DatasetName cds"));
            Assert.StartsWith(" new-backup -ds 'cds' -pid 'cp' -h '" + Machine + "'", new ScheduledTasks(Machine).OpenTask("cj")?.Parameters);
            DatasetPolicyTests.Run("Remove-SMHVPolicy -DatasetName cds -PolicyName cp");
        }

        /// <summary>
        /// The dataset wizard refuses LUN-backed vm1 ticked under this host with share-backed vm3
        /// ticked under a second host (localhost, the same service), as it does under one host.
        /// </summary>
        [Fact]
        public void DataSetWizardRefusesLunAndShareVMsOfTwoHosts()
        {
            DatasetPolicyTests.Run("Add-SMHVHost -HostName localhost");
            DatasetPolicyTests.Run(@"Invoke-SMHVConfigureHost -HostName localhost -SnapInfoDirectoryPath E:\SnapInfo -ReportDirectoryPath C:\SMReports");
            try
            {
                ViewsAndEventsTests.Console(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_NODE_NAME), null, SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CREATE_PROTECTION_GROUP),
                    "Mixing SAN and NAS virtual machines", "Next >", "GroupNameTextEditBox=mds", "Next >", Machine + "/vm1=true", "localhost/vm3=true", "Next >");
            }
            finally
            {
                DatasetPolicyTests.Run("Remove-SMHVHost -HostName localhost -Confirm:$false");
            }
        }

        /// <summary>
        /// In the dataset wizard's host tree, the progress entry shown under this host while its
        /// VMs are enumerated can be ticked without an exception, and the VMs are listed after it.
        /// </summary>
        [Fact]
        public void DataSetWizardTicksTheProgressEntryOfAHost()
        {
            string shown = ViewsAndEventsTests.Console(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_NODE_NAME), null, SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CREATE_PROTECTION_GROUP),
                "vm1", "Next >", "GroupNameTextEditBox=pds", "Next >", Machine + "/=true");
            Assert.DoesNotContain("Exception", shown);
        }

        /// <summary>
        /// The Protection view's "Delete Protection group" on dataset cds, confirmed with OK in its
        /// OK/Cancel dialog, removes the dataset from the service and from the view's tree.
        /// </summary>
        [Fact]
        public void ProtectionViewDeletesDataSet()
        {
            DatasetPolicyTests.Run("Add-SMHVDataSet -DataSetName cds -Description d -VMs @{Host='" + Machine + "'; Names='vm1'}");
            ViewsAndEventsTests.Console(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_NODE_NAME), "Datasets/cds", SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DELETE_PROTECTION_GROUP),
                @"^(?![\s\S]*cds)[\s\S]*" + MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP, "OK");
            Assert.DoesNotContain("cds", DatasetPolicyTests.Run("Get-SMHVDataSet"));
        }

        /// <summary>
        /// The Protection view's "Backup Dataset" opens the backup wizard on its dataset page; a
        /// name typed there that no dataset has is refused, also after another dataset was chosen
        /// and the page left, so no backup is started against the dataset chosen before.
        /// </summary>
        [Fact]
        public void BackupWizardRefusesADatasetNameThatIsNotListed()
        {
            DatasetPolicyTests.Run("Add-SMHVDataSet -DataSetName bwds -Description d -VMs @{Host='" + Machine + "'; Names='vm1'}");
            try
            {
                ViewsAndEventsTests.Console(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_NODE_NAME), null, "Backup Dataset",
                    SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ENTER_VALID_GROUP_NAME),
                    "Next >", "DatasetName=bwds", "Next >", "< Back", "DatasetName=nods", "Next >");
            }
            finally
            {
                DatasetPolicyTests.Run("Remove-SMHVDataSet -DataSetName bwds");
            }
        }

        /// <summary>
        /// The snap-in's Recovery view in MmcHost lists a registered backup of vm1 under Protected
        /// resources; its own actions change the backup's retention type, run the restore check
        /// and the restore, which the licence check refuses with the product's message, and
        /// delete the backup with its snapshot.
        /// </summary>
        [Fact]
        public void RecoveryViewChangesRetentionRestoresAndDeletesBackup()
        {
            DatasetPolicyTests.Run("Add-SMHVDataSet -DataSetName bkds -Description d -VMs @{Host='" + Machine + "'; Names='vm1'}");
            try
            {
                string snapshot = BackupRestoreTests.Register(service.Server, "cb", new DateTime(2026, 12, 5, 2, 0, 0)).Metadata[SmBackupMetadata.snapname, Types._str];
                Assert.Contains("> OK", Recovery("Modify retention type", "RetentionComboBoxEdit=weekly", "OK"));
                Assert.Matches("RetentionType +: weekly", DatasetPolicyTests.Run("Get-Backup -Server " + Machine + " -ResourceName vm1"));

                Assert.Contains("License check failed. SnapManager for Hyper-V should be licensed on the Host or in the Storage System", Recovery("Restore recovery", "Next >", "Finish", "License check failed", "Close Wizard"));

                // The operation's end, not its last progress line, which can come after it.
                Assert.Matches(@"\n  Completed\r?\n", Recovery("Delete Recovery", "Confirm Delete", "Close"));
                Assert.DoesNotContain(snapshot, BackupRestoreTests.Snapshots());
                Assert.DoesNotMatch("BackupName +: cb", DatasetPolicyTests.Run("Get-Backup -Server " + Machine + " -ResourceName vm1"));
            }
            finally
            {
                DatasetPolicyTests.Run("Remove-SMHVDataSet -DataSetName bkds");
                Directory.Delete("E:/SnapInfo", true);
            }
        }

        /// <summary>Selects backup cb of vm1 in the Recovery view, triggers the action and answers the dialogs it opens.</summary>
        private static string Recovery(string action, params string[] answers)
        {
            bool ok;
            string written = DatasetPolicyTests.Run("MmcHost.exe", "--select \"SnapManager for Hyper-V/Recovery node\" --item \"Protected resources/vm1/cb\" --action \"" + action + "\"" + string.Concat(answers.Select(a => " --answer \"" + a + "\"")), out ok);
            Assert.True(ok, written);
            return written;
        }
    }
}
