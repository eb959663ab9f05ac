using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GaldaLor.SnapManager;
using Xunit;

namespace SnapManager.Tests
{
    [Collection("service")]
    public class ServiceStartTests
    {
        private readonly ServiceFixture service;

        public ServiceStartTests(ServiceFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// The services OnStart hosts answer their WCF clients on localhost.
        /// </summary>
        [Fact]
        public void StartedServicesAnswerTheirClients()
        {
            SmGetApplicationsResponse response = AppMgmtServiceClientFactory.CreateInstance(service.Server).channel.GetApplicationsSupported(new SmGetApplicationsRequest());
            Assert.Equal(ApplicationTypeConstants.HYPERV_ROOT, response.SmAppTypelist[0].Name);
            Assert.Equal(ApplicationTypeConstants.HYPERV_VM, response.SmAppTypelist[0].AppObjectTypes[0].Type);

            SmGetHostDrivesResponse drives = HostRegistrationMgmtServiceClientFactory.CreateInstance(service.Server).channel.GetHostDrives(new SmGetHostDrivesRequest());
            Assert.Contains("C:", drives.Drives);
        }

        /// <summary>
        /// A client closed by ShutDownFactory stays cached; the next call rebuilds it and is answered.
        /// </summary>
        [Fact]
        public void ClientClosedByShutDownIsRebuiltOnNextCall()
        {
            AppMgmtServiceClientFactory.CreateInstance(service.Server);
            AppMgmtServiceClientFactory.ShutDownFactory();
            SmGetApplicationsResponse response = AppMgmtServiceClientFactory.CreateInstance(service.Server).channel.GetApplicationsSupported(new SmGetApplicationsRequest());
            Assert.Equal(ApplicationTypeConstants.HYPERV_ROOT, response.SmAppTypelist[0].Name);
        }

        /// <summary>
        /// Threads that share a cached client and call at once, as the console's host refresh and
        /// its view do, all get their answers: none waits for ever for a reply that went elsewhere.
        /// </summary>
        [Fact]
        public void CallsFromManyThreadsOnOneClientAreAllAnswered()
        {
            IApplicationMgmtServiceChannel channel = AppMgmtServiceClientFactory.CreateInstance(service.Server).channel;
            Barrier together = new Barrier(8);
            Task[] callers = Enumerable.Range(0, 8).Select(i => Task.Factory.StartNew(() =>
            {
                for (int call = 0; call < 50; call++)
                {
                    together.SignalAndWait();
                    channel.GetApplicationsSupported(new SmGetApplicationsRequest());
                }
            }, TaskCreationOptions.LongRunning)).ToArray();
            Assert.True(Task.WaitAll(callers, 120000));
        }

        /// <summary>
        /// Jobs that the service's sessions register at once, while others list the running jobs
        /// as the jobs view does, are all listed as running.
        /// </summary>
        [Fact]
        public void RunningJobsRegisteredFromManyThreadsAreAllListed()
        {
            RunningJobManager jobs = RunningJobManager.GetRunningJobManager();
            string prefix = Guid.NewGuid().ToString("N");
            Barrier together = new Barrier(8);
            Task[] workers = Enumerable.Range(0, 8).Select(worker => Task.Factory.StartNew(() =>
            {
                try
                {
                    for (int job = 0; job < 25; job++)
                    {
                        together.SignalAndWait();
                        jobs.AddRunningJob(prefix + worker + "-" + job, new SmJobInfo { Id = prefix + worker + "-" + job, Status = SmStatus.eExecutionOn });
                        jobs.GetRunningJobsList();
                    }
                }
                finally
                {
                    together.RemoveParticipant();
                }
            }, TaskCreationOptions.LongRunning)).ToArray();
            try
            {
                Assert.True(Task.WaitAll(workers, 120000));
                Assert.Equal(8 * 25, jobs.GetRunningJobsList().Count(j => j.Id.StartsWith(prefix)));
            }
            finally
            {
                // Ended, so that no later test sees them running.
                jobs.GetRunningJobsList().Where(j => j.Id.StartsWith(prefix)).ToList().ForEach(j => jobs.UpdateJobStatus(j.Id, SmStatus.eSuccess));
            }
        }

        /// <summary>
        /// A host the port list lacks, asked for while no host registration file is there yet,
        /// gets the default port.
        /// </summary>
        [Fact]
        public void UnknownHostGetsTheDefaultPortWithoutRegisteredHosts()
        {
            string hosts = Path.Combine(Path.GetDirectoryName(RegistryManager.SMHVInstalledPath), HostRegistrationData._host_reg_info);
            File.Move(hosts, hosts + ".aside");
            try
            {
                Assert.Equal(PortConstants.DEFAULTPORT, PortHelper.GetPortHelper().GetPort("unregistered-host"));
            }
            finally
            {
                File.Move(hosts + ".aside", hosts);
            }
        }
    }
}
