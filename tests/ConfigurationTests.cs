using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using GaldaLor.SnapManager;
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
            ViewsAndEventsTests.Console(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_NODE_NAME), null, SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEHOST_INSTALL),
                @"(?s)(?=.*SDW\.msi were checked)(?=.*SMHV\.msi were checked)", "Next >", "textHostName=" + PortConstants.LOCALHOST, @"txtUserName=dom\admin", "txtPassword=pw",
                "txtConfirmPassword=pw", "radioGroupStorgeLicense=PerServer", "txtSMHVLicense=SMHV-KEY", "txtSDWLicense=SDW-KEY", "Next >",
                SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_SMHVLICENSE), "radioGroupStorgeLicense=PerStorage", "Next >", "Next >");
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

        /// <summary>
        /// The configuration service's file text calls, through the client a cluster node's engine
        /// uses for the VSS metadata files: a file it has read can be written again and reads back
        /// the new text.
        /// </summary>
        [Fact]
        public void FileTextReadByTheServiceIsWrittenAgain()
        {
            ISmConfigManagement config = ConfigMgmtServiceClientFactory.CreateInstance(service.Server).channel;
            string file = Path.Combine(ServiceFixture.DataDirectory, "metadata", "vss.xml");
            config.SetFileText(new SmSetFileTextRequest { File = file, Text = "first" });
            Assert.Equal("first", config.GetFileText(new SmGetFileTextRequest { File = file }).Text.Trim());
            config.SetFileText(new SmSetFileTextRequest { File = file, Text = "second" });
            Assert.Equal("second", config.GetFileText(new SmGetFileTextRequest { File = file }).Text.Trim());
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
    }
}
