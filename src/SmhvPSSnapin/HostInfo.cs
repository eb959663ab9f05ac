/*
 * Copies a host returned by the server into a flat output object, including its status and whether
 * its core is configured. When the host is in fact a cluster, the cluster's member list is
 * attached too. Every field starts with a default, so a host without some detail still yields a
 * complete object rather than one with null strings.
 */
using System.Collections.Generic;
using GaldaLor.SnapManager;

namespace SmhvPSSnapin
{
    /// <summary>
    /// Output shape for one registered host or cluster, as Add-SMHVHost and Get-SMHVHost write it.
    /// </summary>
    public class HostInfo
    {
        protected string m_strName = string.Empty;
        protected string m_strType = string.Empty;
        protected string m_strPort = string.Empty;
        protected string m_strVersion = string.Empty;
        /// <summary>
        /// Stays at the enum's default value until GetHostInfo sets it.
        /// </summary>
        protected SmHostStatus m_status;
        protected bool m_bConfigured;
        /// <summary>
        /// Starts empty so a single host writes an empty member list rather than null.
        /// </summary>
        protected List<string> m_Members = new List<string>();

        /// <summary>
        /// A null host gives null, so nothing is written for it.
        /// </summary>
        public static HostInfo GetHostInfo(SmHost host)
        {
            if (host == null)
            {
                return null;
            }
            HostInfo info = new HostInfo();
            info.Name = host.Name;
            info.Type = host.Type;
            info.Port = host.Port;
            info.Version = host.Version;
            info.Status = host.HostStatus;
            info.Configured = host.SMCoreConfigured;
            // The 'as' cast gives null for a plain host, which leaves Members as the empty
            // default.
            SmCluster cluster = host as SmCluster;
            // A cluster that reports null members also keeps the empty default.
            if (cluster != null && cluster.Members != null)
            {
                info.Members = cluster.Members;
            }
            return info;
        }

        public string Name
        {
            get { return this.m_strName; }
            set { this.m_strName = value; }
        }

        public string Type
        {
            get { return this.m_strType; }
            set { this.m_strType = value; }
        }

        public string Port
        {
            get { return this.m_strPort; }
            set { this.m_strPort = value; }
        }

        public string Version
        {
            get { return this.m_strVersion; }
            set { this.m_strVersion = value; }
        }

        public SmHostStatus Status
        {
            get { return this.m_status; }
            set { this.m_status = value; }
        }

        public bool Configured
        {
            get { return this.m_bConfigured; }
            set { this.m_bConfigured = value; }
        }

        /// <summary>
        /// The member nodes of a cluster; empty for a single host.
        /// </summary>
        public List<string> Members
        {
            get { return this.m_Members; }
            set { this.m_Members = value; }
        }
    }
}
