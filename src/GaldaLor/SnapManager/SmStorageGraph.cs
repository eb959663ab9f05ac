/*
 * Models where a host's storage lives. A graph holds one host resource and a list of footprints,
 * each footprint an edge linking a host resource to an optional storage system resource. Edges
 * come in through the constructor or AddEdge and are read back through Graph. Footprints compare
 * equal by their storage system resource alone, so list lookups such as Contains treat two
 * footprints on the same storage as a match whatever their host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;


namespace GaldaLor.SnapManager
{
    public class SmStorageObjectGraph
    {
        //PUBLICENUMERUATIONS
        public SMStorageResource HostResource
        {
            get
            {
                return storageResource;
            }
        }
        /// <summary>
        /// Returns the internal list typed as IEnumerable, which offers no Add, so edges are added
        /// through AddEdge.
        /// </summary>
        public IEnumerable<SmStorageFootprint> Graph
        {
            get
            {
                return graph;
            }
        }


        //DATAMEMBERS
        [DataMember]
        private SMStorageResource storageResource = new SMStorageResource();
        [DataMember]
        private List<SmStorageFootprint> graph = new List<SmStorageFootprint>();


        //CONSTRUCTION
        public SmStorageObjectGraph(SMStorageResource resource, IEnumerable<SmStorageFootprint> graphEdges)
        {
            storageResource = resource;
            // A null edge collection is allowed and leaves the graph empty.
            if (graphEdges != null)
            {
                graph.AddRange(graphEdges);
            }
        }

        public SmStorageObjectGraph(SMStorageResource resource)
        {
            storageResource = resource;
        }

        ///<summary>
        /// Add an edge to the graph
        ///</summary>
        ///<param name="edge"></param>
        public void AddEdge(SmStorageFootprint edge)
        {
            // Null edges are refused with ArgumentNullException, so nulls cannot be added this
            // way.
            if (edge != null)
            {
                graph.Add(edge);
            }
            else
            {
                throw new ArgumentNullException("edge is null");
            }
        }
    }

    [DataContract]
    public class SmStorageFootprint : IEquatable<SmStorageFootprint>
    {
        //PUBLICENUMERUATIONS
        public SMStorageResource HostResource
        {
            get
            {
                return hostResource;
            }
        }

        public SMStorageResource StorageSystemResource
        {
            get
            {
                return storageSystemResource;
            }
        }

        //DATAMEMBERS
        [DataMember]
        private SMStorageResource hostResource = null;
        [DataMember]
        private SMStorageResource storageSystemResource = null;

        //CONSTRUCTION

        ///<summary>
        /// Initialises a new instance of mapping arc
        ///</summary>
        ///<param name="hostResource"></param>
        ///<param name="storageSystemResource"></param>
        public SmStorageFootprint(SMStorageResource hostResource, SMStorageResource storageSystemResource = null)
        {
            // storageSystemResource defaults to null, which gives a footprint with a host side
            // only.
            this.hostResource = hostResource;
            this.storageSystemResource = storageSystemResource;
        }

        /// <summary>
        /// Used to print out the resource
        /// </summary>
        /// <returns>resource name</returns>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            // A null resource prints as empty text, because AppendFormat formats null as an empty
            // string.
            s.AppendFormat("HostResource : {0} ", hostResource);
            s.AppendFormat("StorageSystemResource : {0}", storageSystemResource);
            return s.ToString();
        }

        /// <summary>
        /// Inherentence from Iequitable
        /// Func implemented to compare the storage system resource of the footprint.
        /// </summary>
        /// <param name="storageFootprint"></param>
        /// <returns></returns>
        public bool Equals(SmStorageFootprint storageFootprint)
        {
            // Only the storage system resource is compared, by type and name, and the host
            // resource is ignored. If either side lacks a storage system resource the result is
            // false, even when a footprint is compared with itself. Example: footprints (hostA,
            // lunX) and (hostB, lunX) whose resources share a type are equal.
            if (storageFootprint == null)
            {
                return false;
            }
            //Based on storage system resource comparing the existence in graph.
            else if (this.StorageSystemResource != null && storageFootprint.StorageSystemResource != null &&
               this.StorageSystemResource.resourceType == storageFootprint.StorageSystemResource.resourceType &&
               (this.StorageSystemResource.resourceName.Equals(storageFootprint.StorageSystemResource.resourceName)))
            {
                return true;
            }
            else
            {
                return false;
            }

        }
    }
}
