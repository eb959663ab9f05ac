/*
 * Request and response contracts for a cluster query. The request carries a cluster name; the
 * response returns the cluster name, the member names and a flag telling whether the system is a
 * cluster.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmClusterHostRequest : SmRequest
    {
        [DataMember]
        protected string clustername = string.Empty;
        public string ClusterName
        {
            get
            {
                return clustername;
            }
            set
            {
                clustername = value;
            }
        }
    }

    [DataContract]
    public class SmClusterHostResponse:SmResponse
    {
        /// <summary>
        /// DataContractSerializer runs no field initializers, so an incoming message that lacks
        /// this member leaves the list null rather than empty.
        /// </summary>
        [DataMember]
        protected List<string> listMembers = new List<string>();
        [DataMember]   
        protected string clustername = string.Empty;
        [DataMember]
        protected bool bClusterSystem=false;
        
        public List<string> Members
        {
            get
            {
                return listMembers;
            }
            set
            {
                listMembers = value;
            }
        }

        public string ClusterName
        {
            get
            {
                return clustername;
            }
            set
            {
                clustername = value;
            }
        }

        public bool ClusterSystem
        {
            get
            {
                return bClusterSystem;
            }
            set
            {
                bClusterSystem = value;
            }
        }
    }
}
