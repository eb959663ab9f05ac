namespace GaldaLor.SnapManager
{
    using System;
    using System.Collections.Generic;
    using System.Management;
    using SnapMgrHelper;

    /// <summary>
    /// Finds the MSCluster_Resource objects of the cluster a machine belongs to, and brings them
    /// online or takes them offline.
    /// </summary>
    public class ClusterResourceWrapper
    {
        /// <summary>Seconds a resource is given to change state.</summary>
        private const uint StateChangeTimeOut = 300;

        protected string m_strMachine;
        protected string _scope_cluster;

        /// <summary>The cluster of the local machine.</summary>
        public ClusterResourceWrapper() : this(null)
        {
        }

        /// <summary>The cluster of the given machine.</summary>
        public ClusterResourceWrapper(string strMachine)
        {
            m_strMachine = strMachine;
            _scope_cluster = WmiQueries._scope_cluster(strMachine);
        }

        private static string EscapeWql(string value)
        {
            return (value ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"");
        }

        /// <summary>Resources the query returns, each with its group and owner.</summary>
        private List<SMClusterResource> Query(string strWql)
        {
            List<SMClusterResource> resources = new List<SMClusterResource>();
            ManagementObjectSearcher searcher = SmWmiConnection.GetSearcher(_scope_cluster, strWql);
            foreach (ManagementObject obj in searcher.Get())
            {
                SMClusterResource res = new SMClusterResource(m_strMachine);
                res.Initialize(obj);
                resources.Add(res);
            }
            return resources;
        }

        /// <summary>All resources of the type.</summary>
        public void GetResourceData(string strType, out List<SMClusterResource> resources)
        {
            resources = Query(string.Format(WmiQueries._wql_res_type, EscapeWql(strType)));
        }

        /// <summary>Resources of the type whose (private when bPrivate) property has the value.</summary>
        public void GetResourceData(string strType, string strProperty, string strValue, bool bPrivate, out List<SMClusterResource> resources)
        {
            string wql = bPrivate ? WmiQueries._wql_res_type_priv_prop : WmiQueries._wql_res_type_prop;
            resources = Query(string.Format(wql, strProperty, EscapeWql(strValue), EscapeWql(strType)));
        }

        /// <summary>As above, keeping only the resources of the resource group.</summary>
        public void GetResourceData(string strType, string strProperty, string strValue, string strGroup, bool bPrivate, out List<SMClusterResource> resources)
        {
            GetResourceData(strType, strProperty, strValue, bPrivate, out resources);
            resources = resources.FindAll(r => string.Equals(r.strResGroup, strGroup, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Brings the resource online.</summary>
        public void OnlineResource(string strName, string strType)
        {
            ChangeState(strName, strType, "BringOnline");
        }

        /// <summary>Takes the resource offline.</summary>
        public void OfflineResource(string strName, string strType)
        {
            ChangeState(strName, strType, "TakeOffline");
        }

        private void ChangeState(string strName, string strType, string strMethod)
        {
            LogManager.Log(string.Format("ClusterResourceWrapper::{0} {1} ({2})", strMethod, strName, strType));
            ManagementScope scope = SmWmiConnection.Scope(_scope_cluster);
            ManagementObject res = WMIHelper.GetObject(scope, string.Format(WmiQueries._wql_res_name_type, EscapeWql(strName), EscapeWql(strType)));
            if (res == null)
            {
                SmExceptionHandler.ProcessSmError(string.Format("Cluster resource {0} of type {1} was not found.", strName, strType));
            }
            ManagementBaseObject inParams = res.GetMethodParameters(strMethod);
            inParams["TimeOut"] = StateChangeTimeOut;
            res.InvokeMethod(strMethod, inParams, null);
        }
    }
}
