using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;


namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Possible cluster resource states. Must match type ClusterResourceState.
    /// Has reference from Microsoft.Management.Clusters
    /// </summary>
    [Serializable]
    [DataContract]
    public enum SMClusterResourceState
    {
        /// <summary>
        /// The resource is in an unknown state. The cluster might not be aware of the resource, or the node might not have joined the cluster yet.
        /// </summary>
        [EnumMember]
        ClusterResourceStateUnknown = -1,

        /// <summary>
        /// The state of the resource is determined by its containing group.
        /// </summary>
        [EnumMember]
        ClusterResourceInherited = 0, 

        /// <summary>
        /// The resource is coming online.
        /// </summary>
        [EnumMember]
        ClusterResourceInitializing = 1,

        /// <summary>
        /// The resource is online.
        /// </summary>
        [EnumMember]
        ClusterResourceOnline = 2,

        /// <summary>
        /// The resource is offline.
        /// </summary>
        [EnumMember]
        ClusterResourceOffline = 3,

        /// <summary>
        /// The resource is offline and is waiting for its failure threshold to expire and after such time it will automatically restart.
        /// </summary>
        [EnumMember]
        ClusterResourceFailed = 4,

        /// <summary>
        /// The resource is coming online or going offline.
        /// </summary>
        [EnumMember]
        ClusterResourcePending = 128,

        /// <summary>
        /// The resource has received a command to come online.
        /// </summary>
        [EnumMember]
        ClusterResourceOnlinePending = 129,

        /// <summary>
        /// The resource has received a command to go offline.
        /// </summary>
        [EnumMember]
        ClusterResourceOfflinePending
    }
}
