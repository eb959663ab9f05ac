/*
 * Adds an AutoSupport send call to the storage-management and service-provider contracts; unlike
 * many sibling calls, it declares no SmFault.
 */
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    [ServiceContract(CallbackContract = typeof(IGenericEvent))]
    public interface ISmAutoSupportManagement : ISmStorageManagement, ISmServiceProvider
    {
        /// Process a request via request / response mechanism
        [OperationContract]
        SmAutoSupportResponse SendAutosupport(SmAutoSupportRequest request);
    }
}
