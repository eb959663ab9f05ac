/*
 * Answers host registration, status, refresh and cluster questions by forwarding them to the
 * SmHostRegistrationManager instance, fetched anew on each call. IsHostAlive answers by itself
 * with an empty response. Drive and folder listings are read on the machine running this service,
 * through a new CIMV2Wrapper for each call. The class keeps no state between calls.
 */
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// WCF service class that hands each host call to the host registration manager. The drives
    /// and folders are this machine's, read through WMI.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class SmHostRegistrationMgmtService : SmServiceProvider, ISmHostManagement
    {
        public SmRegisterHostsResponse RegisterHosts(SmRegisterHostsRequest request)
        {
            return SmHostRegistrationManager.GetHostRegistrationMgr().RegisterHosts(request);
        }

        public SmUnRegisterHostsResponse UnRegisterHosts(SmUnRegisterHostsRequest request)
        {
            return SmHostRegistrationManager.GetHostRegistrationMgr().UnRegisterHosts(request);
        }

        public SmGetRegisteredHostsResponse GetRegisteredHosts(SmGetRegisteredHostsRequest request)
        {
            return SmHostRegistrationManager.GetHostRegistrationMgr().GetRegisteredHosts(request);
        }

        public SmGetHostInfoResponse GetHostInfo(SmGetHostInfoRequest request)
        {
            return SmHostRegistrationManager.GetHostRegistrationMgr().GetHostInfo(request);
        }

        public SmGetHostStatusResponse GetHostStatus(SmGetHostStatusRequest request)
        {
            return SmHostRegistrationManager.GetHostRegistrationMgr().GetHostStatus(request);
        }

        /// <summary>
        /// HostCacheManager counts a host as alive when this call returns.
        /// </summary>
        public SmIsHostAliveResponse IsHostAlive(SmIsHostAliveRequest request)
        {
            // No manager is involved: the answer is simply that the call returned, so any failure
            // shows up to the caller as the call failing.
            return new SmIsHostAliveResponse();
        }

        public SmRefreshHostResponse RefreshHostStatus(SmRefreshHostRequest request)
        {
            return SmHostRegistrationManager.GetHostRegistrationMgr().RefreshHostStatus(request);
        }

        public SmClusterHostResponse IsClusterSystem(SmClusterHostRequest request)
        {
            return SmHostRegistrationManager.GetHostRegistrationMgr().IsClusterSystem(request);
        }

        public SmGetHostDrivesResponse GetHostDrives(SmGetHostDrivesRequest request)
        {
            SmGetHostDrivesResponse response = new SmGetHostDrivesResponse();
            // These are the drives of the machine running the service, not of a registered host.
            response.Drives = new CIMV2Wrapper().GetAllDrives();
            return response;
        }

        public SmGetHostFoldersResponse GetHostFolders(SmGetHostFoldersRequest request)
        {
            SmGetHostFoldersResponse response = new SmGetHostFoldersResponse();
            // The folder name is passed as given, and the wrapper decides what an empty or unknown
            // name returns.
            response.Folders = new CIMV2Wrapper().GetSubFolders(request.FolderName);
            return response;
        }
    }
}
