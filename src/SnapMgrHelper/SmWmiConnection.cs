using System.Management;

namespace SnapMgrHelper
{
    /// <summary>Connected WMI scopes and searchers from scope paths such as \\host\root\MSCluster.</summary>
    public static class SmWmiConnection
    {
        /// <summary>Connects to the scope path; a missing host or namespace throws here.</summary>
        public static ManagementScope Scope(string strScope)
        {
            ManagementScope scope = new ManagementScope(strScope);
            scope.Connect();
            return scope;
        }

        /// <summary>A searcher for the query over the connected scope.</summary>
        public static ManagementObjectSearcher GetSearcher(string strScope, string strWql)
        {
            return new ManagementObjectSearcher(Scope(strScope), new ObjectQuery(strWql));
        }
    }
}
