using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Reflection;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using GaldaLor.SnapManager;
using SmhvUISnapin;
using SnapMgrCoreClient;
using SnapMgrHelper;
using SnapMgrCoreResource;
using Xunit;

namespace SnapManager.Tests
{
    [Collection("service")]
    public class ConfigurationTests
    {
        private readonly ServiceFixture service;

        public ConfigurationTests(ServiceFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// The host's licence form (the Protection view's "License Settings"): no key stored reads
        /// as null status; a typed key is stored and reads back as not licensed.
        /// </summary>
        [Fact]
        public void LicenceFormStoresATypedKeyThatReadsNotLicensed()
        {
            ISmConfigManagement config = ConfigMgmtServiceClientFactory.CreateInstance(service.Server).channel;
            Assert.Null(config.GetLicenseStatus(new SmGetLicenseStatusRequest()).Status);
            DatasetPolicyTests.Run("Add-SMHVHost -HostName " + Environment.MachineName);
            try
            {
                ViewsAndEventsTests.Console(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_NODE_NAME), "Hosts/" + Environment.MachineName, "License Settings", null, "LicenseKeyTextEdit=TYPED-KEY", "OK");

                LicenseStatus status = config.GetLicenseStatus(new SmGetLicenseStatusRequest()).Status.Single();
                Assert.Equal("TYPED-KEY", status.LicenseKey);
                Assert.Equal(ModuleLicenseStatus.eModuleNotLicensed, status.Status);
            }
            finally
            {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryConstants.REG_KEY_LICENSES, true))
                {
                    key?.DeleteValue(RegistryConstants.REG_VALUE_SMHV_LICENSE, false);
                }
                DatasetPolicyTests.Run("Remove-SMHVHost -HostName " + Environment.MachineName + " -Confirm:$false");
            }
        }

        /// <summary>
        /// The console's import/export wizard, driven through its pages, exports the datasets to a
        /// file; importing it brings back a dataset whose file is missing. A file that is no
        /// export is refused with the code's message.
        /// </summary>
        [Fact]
        public void ExportedDatasetIsImportedBack()
        {
            string bad = Path.Combine(ServiceFixture.DataDirectory, "not-an-export.xml");
            File.WriteAllText(bad, "<other/>");
            RunImportExportWizard("radioButtonImport", bad, "An error occured while de-serializing object of type: GaldaLor.SnapManager.SmHostDataset");

            SmCreateProtectionGroupRequest create = new SmCreateProtectionGroupRequest();
            create.ProtectionGroup = new SmMgmtGroup();
            create.ProtectionGroup.Name = "exported-" + Guid.NewGuid().ToString("N");
            ProtectionGroupManagementClientFactory.CreateInstance(service.Server).channel.CreateProtectionGroup(create);
            string file = Path.Combine(ServiceFixture.DataDirectory, SmImportExportManager.SMHVConfig);
            RunImportExportWizard("radioButtonExport", file, "Export completed.");

            string dataset = Path.Combine(Path.GetDirectoryName(typeof(SmImportExportManager).Assembly.Location), SmProtectionGroupManager._protection_group_dir, create.ProtectionGroup.Name + ".pg");
            File.Delete(dataset);
            RunImportExportWizard("radioButtonImport", file, "Import completed.");
            Assert.Equal(create.ProtectionGroup.Name, SmSerializer.DeSerialize<SmMgmtGroup>(dataset).Name);
            SmDeleteProtectionGroupRequest delete = new SmDeleteProtectionGroupRequest();
            delete.ProtectionGroup = create.ProtectionGroup;
            ProtectionGroupManagementClientFactory.CreateInstance(service.Server).channel.DeleteProtectionGroup(delete);
        }

        /// <summary>
        /// Remote install refuses licence keys that do not decode as licensed and a host name
        /// that does not resolve, each with the code's message; per storage system it goes on
        /// without keys: the cluster check finds no cluster and the installer's steps come back
        /// as progress.
        /// </summary>
        [Fact]
        public void RemoteInstallPerStorageReportsEachStep()
        {
            Assert.Equal(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_SDWLICENSE), Assert.Throws<RuntimeException>(() => RemoteInstall(true).Invoke()).Message);
            Pipeline unresolved = RemoteInstall(false);
            unresolved.Commands[0].Parameters[0] = new CommandParameter("Host", "nosuchhost.invalid");
            RuntimeException refused = Assert.Throws<RuntimeException>(() => unresolved.Invoke());
            Assert.Equal(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_HOSTNAME), refused.ErrorRecord.FullyQualifiedErrorId);
            Assert.Equal(RemoteHostMgmtHelper.GetHostName("nosuchhost.invalid").ErrorMessage, refused.Message);

            Pipeline pipeline = RemoteInstall(false);
            pipeline.Invoke();

            List<string> progress = pipeline.Records.Select(r => ((ProgressRecord)r.Value).StatusDescription).ToList();
            Assert.Contains(progress, p => p.Contains("SDW.msi were checked"));
            Assert.Contains(progress, p => p.Contains("SMHV.msi were checked"));
        }

        /// <summary>
        /// The console's Remote Install wizard refuses typed licence keys on its host page; per
        /// storage system it goes on and shows each installer step for the host.
        /// </summary>
        [Fact]
        public void RemoteInstallWizardRefusesKeysAndInstallsPerStorage()
        {
            RemoteHostMgmtWizard wizard = new RemoteHostMgmtWizard();
            wizard.Show();
            Next(wizard);
            Field<TextEdit>(wizard, "textHostName").Text = PortConstants.LOCALHOST;
            Field<TextEdit>(wizard, "txtUserName").Text = @"dom\admin";
            Field<TextEdit>(wizard, "txtPassword").Text = "pw";
            Field<TextEdit>(wizard, "txtConfirmPassword").Text = "pw";
            Field<RadioGroup>(wizard, "radioGroupStorgeLicense").SelectedIndex = 0;
            Field<TextEdit>(wizard, "txtSMHVLicense").Text = "SMHV-KEY";
            Field<TextEdit>(wizard, "txtSDWLicense").Text = "SDW-KEY";
            Next(wizard);
            Assert.Equal(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_SMHVLICENSE),
                Field<ErrorProvider>(wizard, "ErrorProvider").GetError(Field<Control>(wizard, "txtSMHVLicense")));

            Field<RadioGroup>(wizard, "radioGroupStorgeLicense").SelectedIndex = 1;
            Next(wizard);
            Next(wizard);
            Until(() => StatusTexts(wizard).Count(t => t.Contains(".msi were checked")) == 2);
            wizard.Close();
        }

        /// <summary>
        /// This host is no cluster: the cluster service, through the client the wrapper uses,
        /// answers so without failing.
        /// </summary>
        [Fact]
        public void ClusterQueriesAnswerNotACluster()
        {
            ISmWindowsClusterManagementService cluster = WindowsClusterMgmtServiceClientFactory.CreateInstance(service.Server).channel;
            SmGetWindowsClusterInfoResponse info = cluster.GetWindowsClusterInfo(new SmGetWindowsClusterInfoRequest());
            Assert.False(info.Result.Failed());
            Assert.False(info.IsCluster);
            Assert.Empty(info.Nodes);
        }

        /// <summary>
        /// The console's storage connection form (a host's "Manage-connection-setting" in the
        /// Protection view): a row typed into its grid is saved on OK, the password encrypted before
        /// the storage service gets it; the form opened again lists the row and removes it.
        /// </summary>
        [Fact]
        public void StorageConnectionIsAddedListedAndRemoved()
        {
            string node = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_NODE_NAME);
            string action = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_MANAGE_CONNECTION_SETTINGS);
            string state = Path.Combine(Environment.GetEnvironmentVariable("SNAPMANAGER_STUB_DATA"), "StorageState.xml");
            DatasetPolicyTests.Run("Add-SMHVHost -HostName " + Environment.MachineName);
            try
            {
                ViewsAndEventsTests.Console(node, "Hosts/" + Environment.MachineName, action, null, "+", "gridControl1=filer1\tadmin\tSecret1\tHttps\t443", "OK");
                Assert.DoesNotContain("Secret1", File.ReadAllText(state));

                string shown = ViewsAndEventsTests.Console(node, "Hosts/" + Environment.MachineName, action, null, "filer1", "-", "OK");
                Assert.Contains("filer1\tadmin\t*******\tHttps\t443", shown);
                Assert.DoesNotContain("filer1", File.ReadAllText(state));
            }
            finally
            {
                DatasetPolicyTests.Run("Remove-SMHVHost -HostName " + Environment.MachineName + " -Confirm:$false");
            }
        }

        private static Pipeline RemoteInstall(bool withKeys)
        {
            RunspaceConfiguration configuration = RunspaceConfiguration.Create();
            PSSnapInException warning;
            configuration.AddPSSnapIn("SM for Hyper-V Production Service", out warning);
            Runspace runspace = RunspaceFactory.CreateRunspace(configuration);
            runspace.Open();
            SecureString password = new SecureString();
            password.AppendChar('p');
            Command command = new Command("Invoke-SMHVRemoteHostInstall");
            command.Parameters.Add("Host", PortConstants.LOCALHOST);
            command.Parameters.Add("Credential", new PSCredential(@"dom\admin", password));
            command.Parameters.Add(withKeys ? "SDWLicensekey" : "InstallPerStorage", withKeys ? (object)"SDW-KEY" : true);
            command.Parameters.Add("SMHVLicensekey", "SMHV-KEY");
            Pipeline pipeline = runspace.CreatePipeline();
            pipeline.Commands.Add(command);
            return pipeline;
        }

        /// <summary>Runs the console's import/export wizard through its pages until its status shows the text.</summary>
        private static void RunImportExportWizard(string mode, string file, string done)
        {
            ViewsAndEventsTests.Console(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_NODE_NAME), null, "Import-Export", System.Text.RegularExpressions.Regex.Escape(done),
                "Next >", mode + "=true", "Next >", "FileLocationTextEdit=" + file, "Next >", "Finish");
        }

        /// <summary>Presses the wizard's Next (Finish on its summary page) once its page allows it.</summary>
        internal static void Next(Form wizard)
        {
            WizardButton next = null;
            Until(() => (next = Find<WizardButton>(wizard).FirstOrDefault(b => b.Visible && b.Enabled && (b.Text == "&Next >" || b.Text == "&Finish"))) != null);
            next.PerformClick();
        }

        /// <summary>Runs the window's messages, as the console's loop does, until the condition holds.</summary>
        internal static void Until(Func<bool> condition)
        {
            for (int i = 0; i < 1200 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(condition());
        }

        /// <summary>The texts of every tree's entries in the window: the wizards' status pages.</summary>
        private static IEnumerable<string> StatusTexts(Control parent)
        {
            return Find<TreeView>(parent).SelectMany(tree => Texts(tree.Nodes));
        }

        private static IEnumerable<string> Texts(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(node => new[] { node.Text }.Concat(Texts(node.Nodes)));
        }

        internal static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        private static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                {
                    yield return (T)child;
                }
                foreach (T found in Find<T>(child))
                {
                    yield return found;
                }
            }
        }

        internal static void ClickOk(Form form)
        {
            form.Show();
            Find<SimpleButton>(form).Single(b => b.Text == "OK").PerformClick();
        }
    }
}
