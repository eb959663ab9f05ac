using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Every host operation declares SmFault as its fault type.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IGenericEvent))]
    public interface ISmHostManagement : ISmServiceProvider
    {

        // Registers a list of host
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmRegisterHostsResponse RegisterHosts(SmRegisterHostsRequest request);

        // Unregisters a list of hosts
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmUnRegisterHostsResponse UnRegisterHosts(SmUnRegisterHostsRequest request);

        // Get registered hosts list
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmGetRegisteredHostsResponse GetRegisteredHosts(SmGetRegisteredHostsRequest request);

        // Get Registered hosts with details
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmGetHostInfoResponse GetHostInfo(SmGetHostInfoRequest request);

        // Get the host status
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmGetHostStatusResponse GetHostStatus(SmGetHostStatusRequest request);

        // Get the host alive status
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmIsHostAliveResponse IsHostAlive(SmIsHostAliveRequest request);

        // To refresh list of registered hosts
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmRefreshHostResponse RefreshHostStatus(SmRefreshHostRequest request);

        // Check whether the host is a clusterSystem using the hostname
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmClusterHostResponse IsClusterSystem(SmClusterHostRequest request);

        // Get the list of logical drives in the registered host
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmGetHostDrivesResponse GetHostDrives(SmGetHostDrivesRequest request);



        /// <summary>
        /// Sits beside GetHostDrives and returns the host's folders.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmGetHostFoldersResponse GetHostFolders(SmGetHostFoldersRequest request);

    }
}
