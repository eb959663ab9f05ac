/*
 * Answers cluster questions about the machine running this service, each through a new
 * SMWMIClusterWrapper. Results that the wrapper hands back as out parameters are copied into the
 * response.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using SnapMgrHelper;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// WCF service class that answers cluster questions about this machine through WMI.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class SmWindowsClusterMgmtService : SmServiceProvider, ISmWindowsClusterManagementService
    {
        public SmGetWindowsClusterInfoResponse GetWindowsClusterInfo(SmGetWindowsClusterInfoRequest request)
        {
            SmGetWindowsClusterInfoResponse response = new SmGetWindowsClusterInfoResponse();
            string clusterName;
            List<string> nodes;
            // IsCluster is the return value; the name and the nodes come from the out parameters
            // and are copied even when the result is false.
            response.IsCluster = new SMWMIClusterWrapper().IsClusterSystemUsingWMI(out clusterName, out nodes);
            response.ClusterName = clusterName;
            response.Nodes = nodes;
            return response;
        }

        public SmGetClusterNodesStateResponse GetClusterNodesState(SmGetClusterNodesStateRequest request)
        {
            SmGetClusterNodesStateResponse response = new SmGetClusterNodesStateResponse();
            List<SmHost> nodes;
            // The wrapper's return value is not used; only the nodes list goes into the response.
            new SMWMIClusterWrapper().GetClusterMembersUsingWMI(out nodes);
            response.Nodes = nodes;
            return response;
        }

        public SmGetClusterNameOwnerResponse GetClusterNameOwner(SmGetClusterNameOwnerRequest request)
        {
            SmGetClusterNameOwnerResponse response = new SmGetClusterNameOwnerResponse();
            response.ClusterNameOwner = new SMWMIClusterWrapper().GetClusterNameOwnerUsingWMI(request.ClusterName);
            return response;
        }

        public SmGetPhysicalDiskOwnerResponse GetPhysicalDiskOwner(SmGetPhysicalDiskOwnerRequest request)
        {
            SmGetPhysicalDiskOwnerResponse response = new SmGetPhysicalDiskOwnerResponse();
            // The unique volume name is turned into a volume GUID first, and the owner is always
            // looked up from this machine's name.
            response.DiskOwner = SMWMIClusterWrapper.GetPhysicalDiskResourceOwnerUsingWMI(Environment.MachineName,
                SMConfigData.GetVolumeGuidFromUniqueVolumeName(request.UniqueVolumeName));
            return response;
        }
    }
}
