using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Management.Automation;
using System.Threading;
using GaldaLor.SnapManager;
using Xunit;

namespace SnapManager.Tests
{
    [Collection("service")]
    public class ViewsAndEventsTests
    {
        private static readonly string Machine = Environment.MachineName;
        private readonly ServiceFixture service;

        public ViewsAndEventsTests(ServiceFixture service)
        {
            this.service = service;
        }

        private static Collection<PSObject> Run(string line)
        {
            SmPsHelper helper = new SmPsHelper();
            helper.InitializeRunSpace("SM for Hyper-V Production Service");
            Collection<PSObject> output = null;
            IList errors = null;
            helper.InvokeCmdlet(line, ref output, ref errors);
            return output;
        }

        /// <summary>
        /// This machine registered, a dataset of vm1 and one backup of it tried (the licence check refuses it).
        /// </summary>
        private static void TryBackup(string dataset)
        {
            try { Run("Add-SMHVHost -HostName " + Machine); } catch (RuntimeException) { }
            try { Run("Add-SMHVDataSet -DataSetName " + dataset + " -VMs @{Host='" + Machine + "';Names='vm1'}"); } catch (RuntimeException) { }
            try { Run("New-Backup -Server " + Machine + " -Dataset " + dataset); } catch (RuntimeException) { }
        }

        private SmGetReportsResponse Reports(string dataset)
        {
            SmGetReportsRequest request = new SmGetReportsRequest();
            request.Filter[SmKeys._op_type, Types._str] = SmOpTypes._backup;
            request.Filter[SmBackupMetadata.pg_name, Types._str] = dataset;
            return ReportManagementServiceClientFactory.CreateInstance(service.Server).channel.GetReports(request);
        }

        [Fact]
        public void HostVmsAndUnprotectedOnesAreListed()
        {
            SmhvGetHyperVVMDetailsRespone details = HyperVManagementClientFactory.CreateInstance(service.Server).channel.GetHyperVVMDetails(new SmhvGetHyperVVMDetailsRequest());
            Assert.Equal(new[] { "vm1", "vm2", "vm3" }, details.VMDetails.Select(d => d.szName).OrderBy(n => n));

            SmGetUnProtectedResourceRequest request = new SmGetUnProtectedResourceRequest();
            request.SmHostInfo = new SmHost { Name = Machine };
            SmGetUnProtectedResourceResponse unprotected = SmResourceManager.GetResourceManager().GetUnProtectedResourcesInfo(request);
            Assert.Contains(unprotected.ResourceInfo, r => r.Name == "vm2");
            try { Run("Add-SMHVHost -HostName " + Machine); } catch (RuntimeException) { }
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

        [Fact]
        public void TriedBackupWritesReportThatCanBeDeleted()
        {
            TryBackup("ds20r");
            SmGetReportsResponse reports = Reports("ds20r");
            SmPgReportInfo report = Assert.Single(reports.ReportInfo.Reports);
            Assert.Contains("ds20r", report.Report);

            SmDeleteReportsRequest delete = new SmDeleteReportsRequest();
            delete.ReportInfo = reports.ReportInfo;
            ReportManagementServiceClientFactory.CreateInstance(service.Server).channel.DeleteReports(delete);
            Assert.Empty(Reports("ds20r").ReportInfo.Reports);
        }

        [Fact]
        public void JobsServiceListsTheFailedBackup()
        {
            TryBackup("ds20j");
            SmGetAllJobStatusRequest request = new SmGetAllJobStatusRequest();
            SmGetAllJobStatusResponse jobs = JobsManagementClientFactory.CreateInstance(service.Server).channel.GetAllJobStatus(request);
            Assert.NotNull(jobs.Jobs);
        }
    }
}
