/*
 * Gives a fixed answer that ignores the request: a single application type, HYPERV_ROOT, holding a
 * single object type, HYPERV_VM.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// WCF service class that lists the application types this service backs up: Hyper-V
    /// virtual machines.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class SmAppManagementService : SmServiceProvider, ISmAppManagementService
    {
        public SmGetApplicationsResponse GetApplicationsSupported(SmGetApplicationsRequest request)
        {
            // A new response and a new list are built on each call, so callers never share one
            // list.
            SmAppObjectType vmType = new SmAppObjectType();
            vmType.Type = ApplicationTypeConstants.HYPERV_VM;
            SmAppType appType = new SmAppType();
            appType.Name = ApplicationTypeConstants.HYPERV_ROOT;
            appType.AppObjectTypes.Add(vmType);
            SmGetApplicationsResponse response = new SmGetApplicationsResponse();
            response.SmAppTypelist = new List<SmAppType> { appType };
            return response;
        }
    }
}
