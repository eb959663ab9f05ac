/*
 * Holds a nested map from string to string to a list of SmObject. It starts empty and can be
 * replaced whole through Topology; no serialization attributes apply.
 */
using System.Collections.Generic;

namespace GaldaLor.SnapManager
{
    public  class SmProtectionGroupTopology
    {
        private Dictionary<string, Dictionary<string, List<SmObject>>> m_topology = new Dictionary<string, Dictionary<string, List<SmObject>>>();
        public Dictionary<string, Dictionary<string, List<SmObject>>> Topology
        {
            get
            {
                return m_topology;
            }
            set
            {
                m_topology = value;
            }
        }

    }
}
