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
    }
}
