/*
 * Data contracts for cluster queries, each a request paired with its response: whether a host is
 * clustered and which nodes it has, the nodes of a named cluster as SmHost entries, which node
 * owns the cluster name, and which node owns the physical disk behind a volume. Only the members
 * marked DataMember, here the auto-properties, are written by the data contract serializer.
 */
namespace GaldaLor.SnapManager
{
    using System.Collections.Generic;
    using System.Security.Cryptography;
    using System.Runtime.Serialization;

    [DataContract]
    public class SmGetWindowsClusterInfoRequest:SmRequest
    {
        protected bool getOnlyActiveNodeInfo = false;
        /// <summary>
        /// When true, the request asks for the active node only; as an auto-property it starts
        /// false.
        /// </summary>
        [DataMember]
        public bool GetOnlyActiveNodeInfo { get; set; }

        public SmGetWindowsClusterInfoRequest()
            : base()
        {
        }
    };

    [DataContract]
    public class SmGetWindowsClusterInfoResponse : SmResponse
    {
        protected List<string> clusterNodes = null;
        protected string clusterName;
        protected bool isCluster;

        /// <summary>
        /// Names of the cluster nodes; this auto-property stays null until the response is filled.
        /// </summary>
        [DataMember]
        public List<string> Nodes { get; set; }

        [DataMember]
        public string ClusterName { get; set; }

        [DataMember]
        public bool IsCluster { get; set; }

        public SmGetWindowsClusterInfoResponse():base()
        {
        }
    };

    [DataContract]
    public class SmGetClusterNodesStateRequest : SmRequest
    {
        protected string clusterName;

        [DataMember]
        public string ClusterName { get; set; }

        public SmGetClusterNodesStateRequest()
            : base()
        {
        }
    };

    [DataContract]
    public class SmGetClusterNodesStateResponse : SmResponse
    {
        protected List<SmHost> clusterNodes;

        /// <summary>
        /// Each node comes back as an SmHost rather than a plain name string.
        /// </summary>
        [DataMember]
        public List<SmHost> Nodes { get; set; }

        public SmGetClusterNodesStateResponse()
            : base()
        {
        }
    };

    [DataContract]
    public class SmGetClusterNameOwnerRequest : SmRequest
    {
        protected string clusterName;

        [DataMember]
        public string ClusterName { get; set; }

        public SmGetClusterNameOwnerRequest()
            : base()
        {
        }
    };

    [DataContract]
    public class SmGetClusterNameOwnerResponse : SmResponse
    {
        protected string clusterNameOwner;

        /// <summary>
        /// Holds the owner of the cluster name as a string, null until set.
        /// </summary>
        [DataMember]
        public string ClusterNameOwner { get; set; }
        public SmGetClusterNameOwnerResponse()
            : base()
        {
        }
    };

    [DataContract]
    public class SmGetPhysicalDiskOwnerRequest : SmRequest
    {
        protected string uniqueVolumeName;

        /// <summary>
        /// Identifies the volume whose physical disk owner is wanted; the reply carries that owner
        /// in DiskOwner.
        /// </summary>
        [DataMember]
        public string UniqueVolumeName { get; set; }

        public SmGetPhysicalDiskOwnerRequest()
            : base()
        {
        }
    };

    [DataContract]
    public class SmGetPhysicalDiskOwnerResponse : SmResponse
    {
        protected string diskOwner;

        [DataMember]
        public string DiskOwner { get; set; }

        public SmGetPhysicalDiskOwnerResponse()
            : base()
        {
        }
    };
}
