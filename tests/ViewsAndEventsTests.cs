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
            Mail = mail.Wait(30000) ? mail.Result : string.Empty;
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

        /// <summary>An SMTP server on localhost's port 25 that takes one mail and returns what it was sent.</summary>
        private static Task<string> ReceiveMail()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 25);
            listener.Start();
            return Task.Run(() =>
            {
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
            });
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

        private static IEnumerable<T> Find<T>(Control control) where T : Control
        {
            IEnumerable<T> inside = control.Controls.Cast<Control>().SelectMany(Find<T>);
            return control is T ? new[] { (T)control }.Concat(inside) : inside;
        }

        private static string AllText(Control control)
        {
            // A message box draws its text itself: Mono keeps it in the form's msgbox_text.
            object drawn = control.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(control);
            return control.Text + drawn + string.Concat(control.Controls.Cast<Control>().Select(AllText));
        }

        /// <summary>
        /// Runs a console step that opens a dialog, hands the dialog to answer while it is shown
        /// (it closes it), and returns it.
        /// </summary>
        private static Form Shown(System.Action open, Action<Form> answer)
        {
            Form shown = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                shown = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (shown != null)
                {
                    timer.Stop();
                    answer(shown);
                }
            };
            timer.Start();
            open();
            timer.Dispose();
            return shown;
        }

        private static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddMinutes(3);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            Assert.True(done());
        }

        private static FormView Open(ScopeNode node)
        {
            new ScopeNode().Children.Add(node);
            FormView view = FormView.Open(node, node.ViewDescriptions[0]);
            Form console = new Form();
            console.Controls.Add(view.Control);
            console.Show();
            view.Show();
            return view;
        }

        private static void Close(FormView view)
        {
            Form console = view.Control.FindForm();
            view.Shutdown();
            console.Close();
        }

        [Fact]
        public void HostVmsAndUnprotectedOnesAreListed()
        {
            SmhvGetHyperVVMDetailsRespone details = HyperVManagementClientFactory.CreateInstance(service.Server).channel.GetHyperVVMDetails(new SmhvGetHyperVVMDetailsRequest());
            Assert.Equal(new[] { "vm1", "vm2", "vm3" }, details.VMDetails.Select(d => d.szName).OrderBy(n => n));

            SmGetUnProtectedResourceRequest request = new SmGetUnProtectedResourceRequest();
            request.SmHostInfo = new SmHost { Name = TriedBackup.Machine };
            SmGetUnProtectedResourceResponse unprotected = SmResourceManager.GetResourceManager().GetUnProtectedResourcesInfo(request);
            Assert.Contains(unprotected.ResourceInfo, r => r.Name == "vm2");
            Assert.DoesNotContain(unprotected.ResourceInfo, r => r.Name == "vm1");
        }

        [Fact]
        public void ServiceEventsReachSubscribers()
        {
            SmEventMessage received = null;
            ManualResetEvent got = new ManualResetEvent(false);
            SnapMgrSubscriptionClient client = SnapMgrSubscriptionServiceClientFactory.CreateInstance(service.Server);
            client.ProgressEvent += delegate(SmEventMessage evt) { received = evt; got.Set(); };
            LogManager.NotifyEvent("job-20", "progress of job 20");
            Assert.True(got.WaitOne(20000));
            Assert.Equal("progress of job 20", received.Message);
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
            Assert.Contains(entries, e => e.InstanceId == 106 && e.Message.Contains(NotLicensed));
            Assert.Contains("RCPT TO:<d@e.f>", backup.Mail);
            Assert.Contains("Subject: s20 SnapManager for Hyper-V Backup Report -(Fail)", backup.Mail);
            string autoSupport = File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("SNAPMANAGER_STUB_DATA"), "autosupport.log"));
            Assert.Contains("\t106\tBackup Category\t3\tTrue\t", autoSupport);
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

            FormView view = Open(new SMJobsNode());
            DevExpress.XtraTreeList.TreeList tree = Find<DevExpress.XtraTreeList.TreeList>(Find<ProtectionGroupCtrlJobs>(view.Control).Single()).Single();
            tree.FocusedNode = tree.FindNodeByFieldValue("ProtectionGroup", "j20");
            Assert.NotNull(tree.FocusedNode);
            MmcAction modify = view.SelectionData.ActionsPaneItems.Single();
            Form wizard = Shown(() => view.DoSelectionAction(modify), f => f.Close());
            Assert.IsType<PolicyMgmtWizard>(wizard);
            Close(view);
        }

        /// <summary>
        /// The reports service lists the tried backup's report by dataset, type and days; the
        /// console's report form shows its text and its delete delegator removes it; the report
        /// gone, reading it is answered with the code's message.
        /// </summary>
        [Fact]
        public void ReportIsListedViewedAndDeleted()
        {
            SmReportInfo listed = Reports("ds20", 1).ReportInfo;
            SmPgReportInfo report = listed.Reports.Single();
            Assert.Equal(SmStatus.eError, report.Status);
            Assert.Empty(Reports("nods", 1).ReportInfo.Reports);

            string text = string.Empty;
            Shown(() => new SMReportForm(ReportEnum.BackupReport, report).ShowDialog(), f => { text = AllText(f); f.Close(); });
            Assert.Contains(NotLicensed, text);

            string path = report.HostReports.Single().Path;
            new SMRDeleteReportDelegator(new Receiver(), new SMRDeleteReportOperation("localhost") { ReportInfo = listed }).Run();
            Assert.False(File.Exists(path));
            Assert.Empty(Reports("ds20", 1).ReportInfo.Reports);
            Shown(() => new SMReportForm(ReportEnum.BackupReport, report).Dispose(), f => { text = AllText(f); f.Close(); });
            Assert.Contains("SMHV could not find the file = " + path + " in the report directory", text);
        }

        private class Receiver : INonQueueOperation
        {
            public void SetOperationStatus(SMOperation op) { }
            public void RemoveProgressNode(SMOperation op) { }
            public void AddProgressNode(SMOperation op) { }
            public void CallbackMessage(SMOperation operation, string sMachineName, string sMessage) { }
            public void CallbackMessage(SMOperation operation, SmEventMessage eventMessage) { }
        }

        /// <summary>
        /// The dashboard counts the failed backup and the unprotected VMs; its configure form sets
        /// the history days and refresh period it uses.
        /// </summary>
        [Fact]
        public void DashboardCountsJobsAndItsFormSetsHistoryDays()
        {
            ScopeNode root = new ScopeNode();
            root.ViewDescriptions.Add(new FormViewDescription { ViewType = typeof(SMHVRootView), ControlType = typeof(SMHVRootCtrl) });
            FormView view = Open(root);
            ChartControl[] charts = Find<ChartControl>(view.Control).ToArray();
            Func<int, string, int> count = (chart, bar) => ((DataTable)charts[chart].Series[0].DataSource)?.Rows.Cast<DataRow>().Where(r => (string)r["Argument"] == bar).Select(r => (int)r["Value"]).Single() ?? -1;
            WaitFor(() => count(0, "Failed") >= 1 && count(1, "Unprotected") == 2);

            int days = SnapMgrHelper.SMConfigData.RecentJobDays;
            int refresh = SnapMgrHelper.SMConfigData.RefreshDuration;
            LinkLabel configure = Find<LinkLabel>(view.Control).Single(l => l.Text == "Configure refresh...");
            Shown(() => typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(configure, new object[] { new LinkLabelLinkClickedEventArgs(configure.Links[0]) }), form =>
            {
                NumericUpDown[] values = Find<NumericUpDown>(form).ToArray();
                values[0].Value = 7;
                values[1].Value = 30;
                Find<Button>(form).Single(b => b.Text == "OK").PerformClick();
            });
            Assert.Equal("Job History (7 Days)", charts[0].Titles[0].Text);
            Assert.Equal(7, SnapMgrHelper.SMConfigData.RecentJobDays);
            Assert.Equal(30, SnapMgrHelper.SMConfigData.RefreshDuration);
            SnapMgrHelper.SMConfigData.RecentJobDays = days;
            SnapMgrHelper.SMConfigData.RefreshDuration = refresh;
            Close(view);
        }
    }
}
