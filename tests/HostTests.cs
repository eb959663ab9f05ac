using System;
using GaldaLor.SnapManager;
using SnapMgrCoreResource;
using Xunit;

namespace SnapManager.Tests
{
    /// <summary>
    /// Cmdlet lines run by the PowerShell stand-in's shell in a process of its own, as a user runs
    /// them: in this process its clients would share the service's own cached localhost clients,
    /// and Mono serves one call at a time per session, so a call the service nests in the
    /// cmdlet's would never return.
    /// </summary>
    [Collection("service")]
    public class HostTests
    {
        private static readonly string Name = Environment.MachineName;
        private readonly ServiceFixture service;

        public HostTests(ServiceFixture service)
        {
            this.service = service;
        }

        private static string Run(string line)
        {
            bool ok;
            string written = DatasetPolicyTests.Run(line, out ok);
            Assert.True(ok, written);
            return written;
        }

        /// <summary>
        /// Add-SMHVHost registers this machine, Get-SMHVHost lists it with its status, and
        /// Remove-SMHVHost unregisters it once its confirmation is answered.
        /// </summary>
        [Fact]
        public void HostIsAddedListedAndRemovedAfterConfirmation()
        {
            Assert.Contains("Name       : " + Name, Run("Add-SMHVHost -HostName " + Name));
            Assert.Contains("Status     : eHostUp", Run("Get-SMHVHost -HostName " + Name));
            bool ok;
            Assert.Contains("Are you sure", DatasetPolicyTests.Run("Remove-SMHVHost -HostName " + Name, out ok, "Y\n"));
            Assert.DoesNotContain(Name, Run("Get-SMHVHost"));
        }

        /// <summary>
        /// A removal whose write of SmHosts.xml is refused, as while the status poll reads the file,
        /// fails with the serializing error in the cmdlets' log and leaves both hosts registered.
        /// </summary>
        [Fact]
        public void RefusedRemovalKeepsTheRegisteredHosts()
        {
            Run("Add-SMHVHost -HostName " + Name);
            Run("Add-SMHVHost -HostName localhost");
            string log = System.IO.Path.Combine(DatasetPolicyTests.Out, "SMHVPSSnapIn.log");
            try
            {
                string hosts = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(RegistryManager.SMHVInstalledPath), HostRegistrationData._host_reg_info);
                int logged = System.IO.File.ReadAllText(log).Length;
                using (new System.IO.FileStream(hosts, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    Run("Remove-SMHVHost -HostName localhost -Confirm:$false");
                }
                Assert.Matches("SMHostRemoveCommand failed reason = An error occured while serializing object of type: .*SmHostInfo", System.IO.File.ReadAllText(log).Substring(logged));
                string listed = Run("Get-SMHVHost");
                Assert.Contains("Name       : " + Name, listed);
                Assert.Contains("Name       : localhost", listed);
            }
            finally
            {
                Run("Remove-SMHVHost -HostName localhost -Confirm:$false");
                Run("Remove-SMHVHost -HostName " + Name + " -Confirm:$false");
            }
        }

        /// <summary>
        /// Invoke-SMHVConfigureHost refuses an invalid SnapInfo path with the code's message, and
        /// stores SnapInfo, report and notification settings that the configuration service's Get
        /// operations give back.
        /// </summary>
        [Fact]
        public void ConfiguredSettingsAreReadBack()
        {
            Run("Add-SMHVHost -HostName " + Name);
            try
            {
                bool ok;
                string refused = DatasetPolicyTests.Run("Invoke-SMHVConfigureHost -HostName " + Name + " -SnapInfoDirectoryPath Q", out ok);
                Assert.False(ok);
                Assert.Contains(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_SNAPINFODIRECTORY), refused);

                Assert.Contains("Configured : True", Run("Invoke-SMHVConfigureHost -HostName " + Name + @" -SnapInfoDirectoryPath E:\SnapInfo -ReportDirectoryPath C:\SMReports"
                    + " -EnableEmailNotifications true -SMTPServer localhost -From a@example.com -To b@example.com -Subject done"));

                ISmConfigManagement config = ConfigMgmtServiceClientFactory.CreateInstance(service.Server).channel as ISmConfigManagement;
                SmGetSnapInfoSettingsRequest snapInfo = new SmGetSnapInfoSettingsRequest();
                snapInfo.Host = Name;
                Assert.Equal(@"E:\SnapInfo", config.GetSnapInfoSettings(snapInfo).SnapInfoDirectory);
                Assert.Equal(@"C:\SMReports", config.GetReportSettings(new SmGetReportSettingsRequest()).ReportDirectory);
                SmNotifyInfo notify = config.GetNotificationSettings(new SmGetNotificationRequest()).NotifyInfo;
                Assert.True(notify.EnableSMTP);
                Assert.Equal("localhost", notify.SmtpServer);
                Assert.Equal("b@example.com", notify.ToAddress);
            }
            finally
            {
                Run("Remove-SMHVHost -HostName " + Name + " -Confirm:$false");
            }
        }

        /// <summary>
        /// The host's report, notification and SnapInfo settings forms in the console store what is
        /// typed in them; the configuration service reads it back and the forms show it again.
        /// </summary>
        [Fact]
        public void SettingsFormsStoreAndShowTheSettings()
        {
            Run("Add-SMHVHost -HostName " + Name);
            string node = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_NODE_NAME);
            string[] actions = { MessageConstants.IDS_REPORT_DIRECTORY_SETTINGS, MessageConstants.IDS_NOTIFICATION_SETTINGS, MessageConstants.IDS_SNAPINFO_DIRECTORY_SETTINGS };
            string[] boxes = { "ReportFolderTextEdit", "ToTextEdit", "SnapInfoFolderTextEdit" };
            string[] typed = { @"C:\FormReports", "form@example.com", @"E:\FormInfo" };
            try
            {
                for (int i = 0; i < actions.Length; i++)
                {
                    ViewsAndEventsTests.Console(node, "Hosts/" + Name, SnapMgrResourceAccessor.GetString(actions[i]), null, boxes[i] + "=" + typed[i], "OK");
                }
                for (int i = 0; i < actions.Length; i++)
                {
                    ViewsAndEventsTests.Console(node, "Hosts/" + Name, SnapMgrResourceAccessor.GetString(actions[i]), System.Text.RegularExpressions.Regex.Escape(typed[i]));
                }
                ISmConfigManagement config = ConfigMgmtServiceClientFactory.CreateInstance(service.Server).channel;
                SmGetSnapInfoSettingsRequest snapInfo = new SmGetSnapInfoSettingsRequest();
                snapInfo.Host = Name;
                Assert.Equal(typed[0], config.GetReportSettings(new SmGetReportSettingsRequest()).ReportDirectory);
                Assert.Equal(typed[1], config.GetNotificationSettings(new SmGetNotificationRequest()).NotifyInfo.ToAddress);
                Assert.Equal(typed[2], config.GetSnapInfoSettings(snapInfo).SnapInfoDirectory);
            }
            finally
            {
                Run("Remove-SMHVHost -HostName " + Name + " -Confirm:$false");
            }
        }

        /// <summary>
        /// Remote install naming this machine, which it never installs on from itself, ends; with
        /// -ConfigureHostOnly both packages go to the host, each after its user check.
        /// </summary>
        [Fact]
        public void RemoteInstallOnThisMachineEndsAndOnOneHostInstallsBothPackages()
        {
            bool ok;
            Assert.DoesNotContain("were checked", DatasetPolicyTests.Run("Invoke-SMHVRemoteHostInstall -Host " + Name + @" -Credential dom\admin -InstallPerStorage", out ok, "p\n"));
            Assert.True(ok);
            string log = System.IO.Path.Combine(DatasetPolicyTests.Out, "SMHVPSSnapIn.log");
            int logged = System.IO.File.ReadAllText(log).Length;
            DatasetPolicyTests.Run("Invoke-SMHVRemoteHostInstall -Host localhost -Credential dom\\admin -InstallPerStorage -ConfigureHostOnly", out ok, "p\n");
            Assert.True(ok);
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(System.IO.File.ReadAllText(log).Substring(logged), "VerifyAndSetUserstoGroups host = localhost ").Count);
        }

        /// <summary>
        /// Remote install and uninstall with -WhatIf say what they would do and touch no package.
        /// </summary>
        [Fact]
        public void RemoteInstallAndUninstallWithWhatIfTouchNothing()
        {
            bool ok;
            string written = DatasetPolicyTests.Run("Invoke-SMHVRemoteHostInstall -Host localhost -Credential dom\\admin -InstallPerStorage -WhatIf", out ok, "p\n");
            Assert.True(ok, written);
            Assert.Contains("What if", written);
            Assert.DoesNotContain("were checked", written);
            written = DatasetPolicyTests.Run("Invoke-SMHVRemoteHostUninstall -Host localhost -Credential dom\\admin -WhatIf", out ok, "p\n");
            Assert.True(ok, written);
            Assert.Contains("What if", written);
            Assert.DoesNotContain("were checked", written);
        }

        /// <summary>
        /// A name that does not resolve is refused with the resolution's message before anything
        /// is registered.
        /// </summary>
        [Fact]
        public void UnresolvedNameIsRefused()
        {
            bool ok;
            string message = string.Empty;
            System.Net.Sockets.SocketError error = System.Net.Sockets.SocketError.Success;
            SnapMgrCoreClient.RemoteHostMgmtHelper.GetHostName("nosuchhost.invalid", ref message, ref error);
            Assert.NotEmpty(message);
            Assert.Contains("Add-SMHVHost : " + message, DatasetPolicyTests.Run("Add-SMHVHost -HostName nosuchhost.invalid", out ok));
            Assert.False(ok);
            Assert.Empty(HostRegistrationMgmtServiceClientFactory.CreateInstance(service.Server).channel.GetRegisteredHosts(new SmGetRegisteredHostsRequest()).HostInfo.Hosts);
        }
    }
}
