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
    public interface ISmServiceProvider
    {
        // The information about the service
        SmServiceInfo ServiceInfo { get; set; }

        // Starts the service - Asynchronous
        void Initialize(SmContext NamelessParameter);

        // Starts the service - Synchronous
        void Start(SmContext NamelessParameter);

        // Stops the service - Synchronous
        void Stop(SmContext NamelessParameter);

        // It helps to specify the timeout
        void Stop(SmContext NamelessParameter, System.TimeSpan timeout);

        /// <summary>
        /// Only Ping is an operation contract; the lifecycle methods are local calls only.
        /// </summary>
        void Pause(SmContext NamelessParameter);

        /// <summary>
        /// The only remotely callable member, so clients can check whether the service is up.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        void Ping();
    }
}
