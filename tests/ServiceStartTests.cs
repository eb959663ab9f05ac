using System;
using GaldaLor.SnapManager;
using Xunit;

namespace SnapManager.Tests
{
    public class ServiceStartTests
    {
        /// <summary>
        /// Starts a service as SnapMgrServiceHost.OnStart does, from the service's App.config, and
        /// calls it through its 001 client on localhost.
        /// </summary>
        [Fact]
        public void ApplicationManagementServiceAnswersItsClient()
        {
            SmAppManagementService service = new SmAppManagementService();
            service.Start(null);
            try
            {
                SnapManagerServer server = new SnapManagerServer(PortConstants.LOCALHOST, PortConstants.DEFAULTPORT);
                SmGetApplicationsResponse response = AppMgmtServiceClientFactory.CreateInstance(server).channel.GetApplicationsSupported(new SmGetApplicationsRequest());

                Assert.Equal(ApplicationTypeConstants.HYPERV_ROOT, response.SmAppTypelist[0].Name);
                Assert.Equal(ApplicationTypeConstants.HYPERV_VM, response.SmAppTypelist[0].AppObjectTypes[0].Type);
            }
            finally
            {
                service.Stop(null, TimeSpan.FromSeconds(5));
            }
        }
    }
}
