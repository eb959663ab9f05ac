using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using GaldaLor.SnapManager;
using Microsoft.ManagementConsole;
using SmhvUISnapin;
using SnapMgrCoreClient;
using SnapMgrCoreResource;
using Xunit;
using MmcAction = Microsoft.ManagementConsole.Action;

namespace SnapManager.Tests
{
    /// <summary>
    /// This host registered and configured to mail localhost and to send AutoSupport, dataset ds20
    /// of vm1 with policy p20 scheduled as task j20, and one New-Backup of it tried through the
    /// cmdlet (refused by the licence check); the mail it sent is kept. All is removed afterwards.
    /// </summary>
    public sealed class TriedBackup : IDisposable
    {
        internal static readonly string Machine = Environment.MachineName;
        private readonly bool hostAdded;
        internal readonly string Mail;

        public TriedBackup()
        {
            hostAdded = !DatasetPolicyTests.Run("Get-SMHVHost").Contains(Machine);
            DatasetPolicyTests.Run("Add-SMHVHost -HostName " + Machine);
            DatasetPolicyTests.Run("Invoke-SMHVConfigureHost -HostName " + Machine + @" -SnapInfoDirectoryPath E:\SnapInfo -ReportDirectoryPath C:\SMReports -EnableEmailNotifications true -SMTPServer localhost -From a@b.c -To d@e.f -Subject s20 -SendAutoSupportNotification true -LogEventstoStorageSysLog true");
            DatasetPolicyTests.Run("Add-SMHVDataSet -DataSetName ds20 -Description d -VMs @{Host='" + Machine + "'; Names='vm1'}");
            DatasetPolicyTests.Run("Add-SMHVPolicy -PolicyName p20 -DatasetName ds20 -RetentionType Daily -EnableScheduler true -SchedulerJobName j20 -Hour 3 -Minute 0 -DaysInterval 1 -Credentials admin", "p\n");
            string policyId = Regex.Match(DatasetPolicyTests.Run("Get-SMHVPolicy -DatasetName ds20"), @"PolicyId +: (\S+)").Groups[1].Value;
            Task<string> mail = ReceiveMail();
            DatasetPolicyTests.Run("New-Backup -Server " + Machine + " -Dataset ds20 -PolicyId " + policyId + " -BackupName b20");
            Mail = mail.Result;
        }

        public void Dispose()
        {
            DatasetPolicyTests.Run("Invoke-SMHVConfigureHost -HostName " + Machine + " -EnableEmailNotifications false -SendAutoSupportNotification false");
            DatasetPolicyTests.Run("Remove-SMHVPolicy -DatasetName ds20 -PolicyName p20");
            DatasetPolicyTests.Run("Remove-SMHVDataSet -DataSetName ds20");
            if (hostAdded)
            {
                DatasetPolicyTests.Run("Remove-SMHVHost -HostName " + Machine + " -Confirm:$false");
            }
        }

        /// <summary>
        /// An SMTP server on localhost's port 25 that takes one mail and returns what it was sent;
        /// with no mail within a minute it stops and returns nothing.
        /// </summary>
        private static Task<string> ReceiveMail()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 25);
            listener.Start();
            // A thread of its own: the pool's threads can all be taken by the in-process service's calls.
            return Task.Factory.StartNew(() =>
            {
                for (int i = 0; i < 600 && !listener.Pending(); i++)
                {
                    Thread.Sleep(100);
                }
                if (!listener.Pending())
                {
                    listener.Stop();
                    return string.Empty;
                }
                using (TcpClient client = listener.AcceptTcpClient())
                using (StreamReader reader = new StreamReader(client.GetStream()))
                using (StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                {
                    listener.Stop();
                    string received = string.Empty;
                    bool data = false;
                    writer.WriteLine("220 localhost");
                    for (string line = reader.ReadLine(); line != null && !line.StartsWith("QUIT"); line = reader.ReadLine())
                    {
                        received += line + "\n";
                        if (!data || line == ".")
                        {
                            data = line == "DATA";
                            writer.WriteLine(data ? "354 go on" : "250 ok");
                        }
                    }
                    writer.WriteLine("221 bye");
                    return received;
                }
            }, TaskCreationOptions.LongRunning);
        }
    }

    [Collection("service")]
    public class ViewsAndEventsTests : IClassFixture<TriedBackup>
    {
        private const string NotLicensed = "SnapManager for Hyper-V is not licensed on the host or in the Storage System, backup is aborted";
        private readonly ServiceFixture service;
        private readonly TriedBackup backup;

        public ViewsAndEventsTests(ServiceFixture service, TriedBackup backup)
        {
            this.service = service;
            this.backup = backup;
        }

        private SmGetReportsResponse Reports(string dataset, int days)
        {
            SmGetReportsRequest request = new SmGetReportsRequest();
            request.Filter[SmKeys._op_type, Types._str] = SmOpTypes._backup;
            request.Filter[SmBackupMetadata.pg_name, Types._str] = dataset;
            request.Filter[OpTempdata._repordaysfilter, Types._int] = days.ToString();
            return ReportManagementServiceClientFactory.CreateInstance(service.Server).channel.GetReports(request);
        }

        /// <summary>
        /// Runs the console (MmcHost) on a node of the snap-in's tree (its display name, none for
        /// the root), as a user works it: the item is clicked, the action triggered and the dialogs
        /// it opens answered; returns what is shown once it matches the pattern.
        /// </summary>
        internal static string Console(string node, string item, string action, string shows, params string[] answers)
        {
            bool ok;
            Func<string, string, string> option = (name, value) => value == null ? "" : " --" + name + " \"" + value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
            string line = option("select", SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV) + (string.IsNullOrEmpty(node) ? "" : "/" + node)) + option("item", item)
                + option("action", action) + string.Concat(answers.Select(answer => option("answer", answer))) + option("print", shows);
            string shown = DatasetPolicyTests.Run("MmcHost.exe", line, out ok);
            Assert.True(ok, line + "\n" + shown);
            return shown;
        }

        [Fact]
        public void HostVmsAreListed()
        {
            SmhvGetHyperVVMDetailsRespone details = HyperVManagementClientFactory.CreateInstance(service.Server).channel.GetHyperVVMDetails(new SmhvGetHyperVVMDetailsRequest());
            Assert.Equal(new[] { "vm1", "vm2", "vm3" }, details.VMDetails.Select(d => d.szName).OrderBy(n => n));
        }

        /// <summary>
        /// The tried backup's end is in the event log (start 104, failure 106 with the licence
        /// message), mailed to the host's SMTP server and sent as AutoSupport to the storage system.
        /// </summary>
        [Fact]
        public void BackupEndIsLoggedMailedAndSentToAutoSupport()
        {
            EventLogEntry[] entries = new EventLog("Application", ".", "SnapMgrServiceHost").Entries.Cast<EventLogEntry>().ToArray();
            Assert.Contains(entries, e => e.InstanceId == 104 && e.Message.Contains("Dataset Name = ds20"));
            Assert.Contains(entries, e => e.InstanceId == 106 && e.Message.Contains("Dataset Name: ds20") && e.Message.Contains(NotLicensed));
            Assert.Contains("RCPT TO:<d@e.f>", backup.Mail);
            Assert.Contains("Subject: s20 SnapManager for Hyper-V Backup Report -(Fail)", backup.Mail);
            string autoSupport = File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("SNAPMANAGER_STUB_DATA"), "autosupport.log"));
            Assert.Matches("\t106\tBackup Category\t3\tTrue\t[^\t\n]*\t\r?\nBackup of the Dataset Name: ds20", autoSupport);
        }

        /// <summary>
        /// The job service lists the policy's scheduled task and no running job once the backup has
        /// ended; the Jobs view lists the task under its dataset, and its "Modify policy" opens the
        /// policy wizard.
        /// </summary>
        [Fact]
        public void JobsViewListsTheJobsAndModifiesThePolicy()
        {
            SMGetAllJobsStatusCommand jobs = new SMGetAllJobsStatusCommand(service.Server);
            Assert.True(jobs.Execute());
            Assert.Contains(jobs.Jobs, j => j.IsScheduleJob && j.ScheduleInfo.m_strJob == "j20");
            Assert.DoesNotContain(jobs.Jobs, j => j.Status == SmStatus.eExecutionOn);

            string modify = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_MODIFY_PROTECTION_GROUP_POLICY);
            string wizard = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_MODIFY_POLICY_WIZARD_TEXT);
            Console(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_JOB_MANAGEMENT_NODE_NAME), "j20", modify, Regex.Escape(wizard));
        }

        /// <summary>
        /// A backup of dataset ds21 is tried; the reports service lists its report by dataset, type
        /// and days; the Reports view lists it, shows its text and deletes it (its list then
        /// without it).
        /// </summary>
        [Fact]
        public void ReportIsListedViewedAndDeleted()
        {
            DatasetPolicyTests.Run("Add-SMHVDataSet -DataSetName ds21 -Description d -VMs @{Host='" + TriedBackup.Machine + "'; Names='vm1'}");
            try
            {
                string policyId = Regex.Match(DatasetPolicyTests.Run("Add-SMHVPolicy -PolicyName p21 -DatasetName ds21 -RetentionType Daily"), @"PolicyId +: (\S+)").Groups[1].Value;
                DatasetPolicyTests.Run("New-Backup -Server " + TriedBackup.Machine + " -Dataset ds21 -PolicyId " + policyId + " -BackupName b21");
                SmPgReportInfo report = Reports("ds21", 1).ReportInfo.Reports.Single();
                Assert.Equal(SmStatus.eError, report.Status);
                Assert.Empty(Reports("nods", 1).ReportInfo.Reports);

                string reports = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REPORT_NODE_NAME);
                Console(reports, "ds21", null, "ds21_");
                Console(reports, "ds21", SnapMgrResourceAccessor.GetString(MessageConstants.IDS_VIEW_REPORT), Regex.Escape(NotLicensed));
                string path = report.HostReports.Single().Path;
                Console(reports, "ds21", SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REPORT_DELETE), "^(?![\\s\\S]*ds21_)");
                Assert.False(File.Exists(path));
                Assert.Empty(Reports("ds21", 1).ReportInfo.Reports);
            }
            finally
            {
                DatasetPolicyTests.Run("Remove-SMHVDataSet -DataSetName ds21");
            }
        }

        /// <summary>
        /// The dashboard counts the unprotected VMs and the failed backups; its failed job details
        /// list the tried backup's report.
        /// </summary>
        [Fact]
        public void DashboardCountsJobsAndListsTheFailedOnes()
        {
            string shown = Console("", "Failed", null, "ds20_");
            Assert.Contains("Unprotected\t2", shown);
            Assert.Matches("Failed\t[1-9]", shown);
        }
    }
}
