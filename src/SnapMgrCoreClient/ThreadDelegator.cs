/*
 * Provides a base for operations that run on a background worker: empty virtual hooks for
 * starting, running, doing work, completion and progress, which derived classes override, plus
 * helpers that find remote managed hosts and attach the ProgressEvent hook to each host's
 * subscription client. GetManagedHostNames builds the host list that both SubscribeCallbacks and
 * UnSubscribeCallbacks walk, and each host gets its own server endpoint, with its port from
 * PortHelper, and its own client from the factory. Errors in host lookup or in a single host's
 * subscription are logged and not rethrown, so one failing host does not stop the others.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    #region ThreadDelegate
    public class ThreadDelegator
    {
        /// <summary>
        /// Not assigned in this class, and the worker_DoWork and worker_RunWorkerCompleted handlers
        /// are not attached to it here.
        /// </summary>
        protected BackgroundWorker worker;
        protected SMOperation smoperation;

        #region IDisposable
        private bool disposed = false;
        protected INonQueueOperation operation;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The disposed flag makes repeated calls no-ops; apart from setting that flag, nothing is
        /// released here.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.disposed = true;

            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Both arguments are stored as given, without null checks.
        /// </summary>
        public ThreadDelegator(INonQueueOperation op, SMOperation smoperation)
        {
            this.smoperation = smoperation;
            operation = op;
        }
        #endregion

        #region Methods - Virtual

        /// <summary>
        /// The base versions report success without doing any work; the overrides decide what
        /// starting means.
        /// </summary>
        public virtual bool Start(SMOperation currentoperation)
        {
            return true;
        }
        public virtual bool Start()
        {
            return true;
        }
        public virtual void Run()
        {

        }
        /// <summary>
        /// Both helpers below attach this virtual method, so progress messages reach an override in
        /// the derived class.
        /// </summary>
        public virtual void ProgressEvent(SmEventMessage evt)
        {

        }
        public virtual void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }
        public virtual void worker_DoWork(object sender, DoWorkEventArgs e)
        {

        }
        #endregion

        #region Common Utility
        public List<String> GetManagedHostNames()
        {
            List<String> hostnamelist = new List<string>();
            LogUtility.WriteLog("GetManagedHostNames called");
            try
            {
                String clustername = "";
                List<string> nodenames = new List<string>();
                SMWMIClusterWrapper clusterWrapper = new SMWMIClusterWrapper();
                Boolean bIsCluster = clusterWrapper.IsClusterSystem(out clustername, out nodenames);
                if (bIsCluster)
                {
                    LogUtility.WriteLog("Local system is a cluster system named = " + clustername);
                }
                String localhost = Environment.MachineName;
                List<SmHost> managedhosts = SmHostRegistrationManager.GetManagedHosts(true, true);
                if (managedhosts != null && managedhosts.Count > 0)
                {
                    foreach (SmHost host in managedhosts)
                    {
                        // Comparison ignores case through ToLower; for example, a host named
                        // "node1" is skipped on a machine named "NODE1".
                        if (host.Name.ToLower() != localhost.ToLower())
                        {
                            // The cluster name is skipped only when the local system is a cluster
                            // and that name is non-empty. With local NODE1, cluster CLUS and
                            // managed hosts NODE1, CLUS and SRV2, only SRV2 is returned.
                            if (!bIsCluster || string.IsNullOrEmpty(clustername) || host.Name.ToLower() != clustername.ToLower())
                            {
                                // SmCluster entries are left out even when their name matches
                                // neither the machine name nor the cluster name.
                                if (!(host is SmCluster))
                                {
                                    hostnamelist.Add(host.Name);
                                }
                            }
                        }
                    }
                } 
            }
            catch(Exception ex)
            {
                // After an exception, the method returns the hosts gathered so far, which may be
                // an empty list.
                LogUtility.WriteLog("GetManagedHostNames thrown an exception reason = " + ex.Message);
            }
            finally
            {
                LogUtility.WriteLog("GetManagedHostNames returned");
            }
            return hostnamelist;
        }

        public void SubscribeCallbacks()
        {
            List<string> managedhosts = GetManagedHostNames();
            foreach (string host in managedhosts)
            {
                // The port is looked up separately for each host name.
                SnapManagerServer server = new SnapManagerServer(host, PortHelper.GetPortHelper().GetPort(host));
                
                SnapMgrSubscriptionClient client = null;
                try
                {
                    client = SnapMgrSubscriptionServiceClientFactory.CreateInstance(server);
                    // A null client is skipped without logging.
                    if (client != null)
                    {
                        client.ProgressEvent += new OperationProgress(ProgressEvent);
                    }
                }
                catch(Exception ex)
                {
                    String log = String.Format("Subscribing for progressevent failed for host = {0} reason = {1}", host, ex.Message);
                    LogUtility.WriteLog(log);
                }
            }
        }

        public void UnSubscribeCallbacks()
        {
            List<string> managedhosts = GetManagedHostNames();
            foreach (string host in managedhosts)
            {
                SnapManagerServer server = new SnapManagerServer(host, PortHelper.GetPortHelper().GetPort(host));
                
                SnapMgrSubscriptionClient client = null;
                try
                {
                    client = SnapMgrSubscriptionServiceClientFactory.CreateInstance(server);
                    if (client != null)
                    {
                        // Delegate removal matches on target and method, so this new delegate
                        // compares equal to the one added in SubscribeCallbacks.
                        client.ProgressEvent -= new OperationProgress(ProgressEvent);
                    }
                }
                catch(Exception ex)
                {
                    String log = String.Format("Subscribing for progressevent failed for host = {0} reason = {1}", host, ex.Message);
                    LogUtility.WriteLog(log);
                }    
            }
        }
        #endregion
    }
    #endregion
}
