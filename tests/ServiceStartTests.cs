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
        /// The services OnStart hosts answer their 001 clients on localhost.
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
    }
}
