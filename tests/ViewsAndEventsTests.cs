using System;
using System.Linq;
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

            DatasetPolicyTests.Run("Add-SMHVHost -HostName " + Machine);
            try
            {
                SmGetUnProtectedResourceRequest request = new SmGetUnProtectedResourceRequest();
                request.SmHostInfo = new SmHost { Name = Machine };
                SmGetUnProtectedResourceResponse unprotected = SmResourceManager.GetResourceManager().GetUnProtectedResourcesInfo(request);
                Assert.Contains(unprotected.ResourceInfo, r => r.Name == "vm2");
            }
            finally
            {
                DatasetPolicyTests.Run("Remove-SMHVHost -HostName " + Machine + " -Confirm:$false");
            }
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
        public void ReportsAndJobsServicesAnswerWithoutReports()
        {
            Assert.Empty(Reports("ds20").ReportInfo.Reports);
            SmGetAllJobStatusResponse jobs = JobsManagementClientFactory.CreateInstance(service.Server).channel.GetAllJobStatus(new SmGetAllJobStatusRequest());
            Assert.Empty(jobs.Jobs);
        }
    }
}
