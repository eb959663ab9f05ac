using System.ServiceModel;

namespace GaldaLor.SnapManager
{
	/// <summary>
	/// The interface used for service managemet in SMServices. Each service
	/// needs to register itself with the service collection before starting.
	/// This helps to restart or in-group service dependency control and
	/// the whole healthy view on all services. 
	/// </summary>

    [ServiceContract]
    public interface ISmServiceManagement : ISmServiceProvider
    {

        /// <summary>
        /// Takes no request, so it always returns the full service list.
        /// </summary>
        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetServicesResponse GetServices();

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetServiceResponse GetService(SmGetServiceRequest strServiceName);

        /// <summary>
        /// Returns nothing; failures surface only as SmFault.
        /// </summary>
        [FaultContract(typeof(SmFault))]
        [OperationContract]
        void RegisterService(SmRegisterServiceRequest smService);

        [OperationContract]
        [FaultContract(typeof(SmFault))]
        void UnRegisterService(SmUnRegisterServiceRequest smService);
    }
}
