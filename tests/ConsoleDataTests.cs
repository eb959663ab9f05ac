using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraWizard;
using GaldaLor.SnapManager;
using SnapMgrCoreClient;
using TaskScheduler;
using Xunit;

namespace SnapManager.Tests
{
    /// <summary>
    /// The console's dataset, policy and backup wizards, created as the Protection view creates
    /// them and paged through with their own Next buttons, against the service hosted in-process.
    /// The console runs in an application domain of its own, as it runs in a process of its own:
    /// sharing the service's cached localhost clients, a call the service nests would never return.
    /// </summary>
    [Collection("service")]
    public class ConsoleDataTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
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

        private static void InConsole(CrossAppDomainDelegate body)
        {
            AppDomain console = AppDomain.CreateDomain("console", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                console.DoCallBack(body);
            }
            finally
            {
                AppDomain.Unload(console);
            }
        }

        private static object Field(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Private | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return field.GetValue(owner);
                }
            }
            throw new MissingFieldException(name);
        }

        private static void Pump(int milliseconds)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(milliseconds); DateTime.Now < end; System.Threading.Thread.Sleep(20))
            {
                Application.DoEvents();
            }
        }

        /// <summary>Presses Next until the status page, then waits for the status line wanted and the operation's end.</summary>
        private static string RunToStatus(Form wizard, string expected, int seconds)
        {
            WizardControl control = (WizardControl)Field(wizard, "SMWizardControl1");
            for (int i = 0; i < 8 && control.SelectedPage != Field(wizard, "StatusWizardPage"); i++)
            {
                ((Button)Field(control, "btnNext")).PerformClick();
                Pump(500);
            }
            TreeList status = (TreeList)Field(Field(wizard, "operationStatusControl1"), "statusTree");
            string lines = "";
            Control running = (Control)Field(Field(wizard, "operationStatusControl1"), "progressBar");
            for (int i = 0; i < seconds * 5 && (!lines.Contains(expected) || running.Visible); i++)
            {
                Pump(200);
                lines = string.Join("\n", status.Nodes.Cast<TreeListNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeListNode>())).Select(n => n.GetDisplayText(0)).ToArray());
            }
            wizard.Close();
            return lines;
        }

        private static SmMgmtGroup DataSet()
        {
            return SmhvUISnapin.HostManagementNode.GetProtectionGroups().Single(g => g.Name == "cds");
        }

        /// <summary>
        /// The dataset wizard creates dataset cds of the VM ticked in its host tree; the policy
        /// wizard adds policy cp to it with a scheduled job whose task runs SmJobLauncher's new-backup.
        /// </summary>
        [Fact]
        public void WizardsCreateDataSetAndScheduledPolicy()
        {
            InConsole(CreateDataSetAndPolicy);
            DatasetPolicyTests.Run("Remove-SMHVPolicy -DatasetName cds -PolicyName cp");
        }

        private static void CreateDataSetAndPolicy()
        {
            ProtectionGroupMgmtWizard dataSetWizard = new ProtectionGroupMgmtWizard(null);
            dataSetWizard.Show();
            ((Button)Field(Field(dataSetWizard, "SMWizardControl1"), "btnNext")).PerformClick();
            ((Control)Field(dataSetWizard, "GroupNameTextEditBox")).Text = "cds";
            ((Button)Field(Field(dataSetWizard, "SMWizardControl1"), "btnNext")).PerformClick();
            TreeList hosts = (TreeList)Field(Field(Field(dataSetWizard, "pgSelectMembersCtrl1"), "hostResourceSelectionCtrl1"), "HostTreeList");
            TreeListNode host = hosts.Nodes[0].Nodes.Cast<TreeListNode>().Single(n => n.GetDisplayText(0) == Machine);
            host.Expanded = true;
            Pump(5000);
            // A user's tick: the check box of the tree's own node.
            ((TreeNode)Field(host.Nodes.Cast<TreeListNode>().Single(n => n.GetDisplayText(0) == "vm1"), "View")).Checked = true;
            Assert.Contains("Operation Successful", RunToStatus(dataSetWizard, "Operation Successful", 60));
            Assert.Equal("vm1", DataSet().Children.Single().Children.Single().Name);

            PolicyMgmtWizard policyWizard = new PolicyMgmtWizard(DataSet(), null);
            policyWizard.Show();
            WizardControl control = (WizardControl)Field(policyWizard, "SMWizardControl1");
            ((Button)Field(control, "btnNext")).PerformClick();
            ((Control)Field(policyWizard, "PolicyNameTextEditBox")).Text = "cp";
            ((Button)Field(control, "btnNext")).PerformClick();
            ((Button)Field(control, "btnNext")).PerformClick();
            Timer credentials = new Timer { Interval = 300 };
            credentials.Tick += delegate
            {
                SMSchedulerForm form = Application.OpenForms.OfType<SMSchedulerForm>().FirstOrDefault();
                if (form != null)
                {
                    credentials.Stop();
                    ((Control)Field(form, "TaskNameTextEdit")).Text = "cj";
                    ((Control)Field(form, "UserNameTextEdit")).Text = "admin";
                    ((Button)Field(form, "OKButton")).PerformClick();
                }
            };
            credentials.Start();
            ((Button)Field(Field(policyWizard, "protectionSchedulerCtrl1"), "SchedulerCredentialsBtn")).PerformClick();
            Assert.Contains("Operation Successful", RunToStatus(policyWizard, "Operation Successful", 60));
            Assert.Equal("cj", DataSet().Policies.Single(p => p.Name == "cp").Schedule.TaskName);
            Assert.StartsWith(" new-backup -ds 'cds' -pid 'cp' -h '" + Machine + "'", new ScheduledTasks(Machine).OpenTask("cj").Parameters);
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

                Assert.Contains("Backup deletion completed.", Recovery("Delete Recovery", "Confirm Delete", "Close"));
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
