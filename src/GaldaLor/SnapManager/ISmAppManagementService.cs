/*
 * WCF contract returning the supported applications in one request/response call; failures reach
 * the client as a typed SmFault.
 */
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    [ServiceContract(CallbackContract = typeof(IGenericEvent))]
    public interface ISmAppManagementService : ISmServiceProvider
    {
        /// Process a request via request / response mechanism
        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetApplicationsResponse GetApplicationsSupported(SmGetApplicationsRequest request);

    }
}
