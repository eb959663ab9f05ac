namespace GaldaLor.SnapManager
{
    using Microsoft.Practices.EnterpriseLibrary.Caching;
    using SnapMgrHelper;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Threading;

    /// <summary>
    /// class which which communicates with the caching framework to 
    /// maintain a cache of all active managed hosts
    /// </summary>
    public class HostCacheManager : SMCacheManager
    {
        /// <summary>
        /// Singleton instance
        /// </summary>
        private static HostCacheManager uniqueInstance  = new HostCacheManager (SMCacheConstants.HostCacheManager);

        /// <summary>
        /// AutoResetEvent to indicate the exit 
        /// </summary>
        private AutoResetEvent resetEvent;

        /// <summary>
        /// Cache main thread
        /// </summary>
        private Thread cacheMainThread;

        private object OperationMutex;

        /// <summary>
        /// Property to determine if the cache should be upated
        /// </summary>
        private bool bIsCacheEnabled;

        /// <summary>
        /// cache wait interval
        /// </summary>
        private int iCacheWaitInterval;

        /// <summary>
        /// List of nodes on this managed cluster
        /// </summary>
        private List<SmHost> listLocalNodes;

        /// <summary>
        /// CacheManager which host this menager 
        /// </summary>
        protected ICacheManager m_cachemanager;

        /// <summary>
        /// name of cache manager
        /// </summary>
        protected string       m_strName;

        /// <summary>
        /// flag indicating if initialized
        /// </summary>
        protected bool         m_bInitialized;

        /// <summary>
        /// Get the singleton instance
        /// </summary>
        /// <param name="szName">name of the cache manager</param>
        /// <returns>singleton instance</returns>
        public static HostCacheManager GetUniqueInstance(string szName)
        {
            // The static field is set when the class initialises, so this branch never runs and
            // szName is ignored; every caller gets the instance named by
            // SMCacheConstants.HostCacheManager.
            if (null == uniqueInstance)
            {
                uniqueInstance = new HostCacheManager(szName);
            }

            return uniqueInstance;
        }

        /// <summary>
        /// Handle the removal callback from the caching framework. Since objects are added to the cache
        /// at the time of every poll of hosts, we will not take any specific actions here
        /// </summary>
        /// <param name="key">cache item key</param>
        /// <param name="expiredValue">cache item</param>
        /// <param name="removalReason">cache remove reason</param>
        public override void Refresh(string key, object expiredValue, Microsoft.Practices.EnterpriseLibrary.Caching.CacheItemRemovedReason removalReason)
        {
            // Expirations and scavenging are ignored; entries are added again on every poll, and
            // only an explicit removal is logged.
            if (removalReason == Microsoft.Practices.EnterpriseLibrary.Caching.CacheItemRemovedReason.Removed)
            {
                LogUtility.WriteLog("Refresh called after the key = " + key + " was removed from the cache");
            }
        }

        /// <summary>
        /// Thread entry point
        /// </summary>
        public override void Run()
        {
            try
            {
                LogUtility.WriteLog("HostCacheManager called");

                AddLocalClusterMembers();

                //
                // check if you are asked to quit. If so, break the while loop
                // if not, wait for the specified time to see if you are asked to quit
                // if not, poll the cluster member for their health
                //
                while (!resetEvent.WaitOne(new TimeSpan(0, 0, iCacheWaitInterval)))
                {
                    PollHostStatus();
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("HostCacheManager thrown an exception reason = " + e.Message);
            }
            finally
            {
                LogUtility.WriteLog("HostCacheManager returned");
            }
        }


        protected override ICacheManager Cachemanager
        {
            get
            {
                return m_cachemanager;
            }

            set
            {
                m_cachemanager = value;
            }
        }

        protected override string Name
        {
            get
            {
                return m_strName;
            }

            set
            {
                m_strName = value;
            }
        }

        protected override bool Initialized
        {
            get
            {
                return m_bInitialized;
            }

            set
            {
                m_bInitialized = value;
            }
        }

        /// <summary>
        /// Ctor
        /// </summary>
        private HostCacheManager (string strName)
        {
            // Everything the worker thread reads is set before the thread starts, because the
            // constructor starts Run at its very end.
            resetEvent = new AutoResetEvent(false);
            OperationMutex = new object();
            bIsCacheEnabled = true;

            // default cache wait interval
            iCacheWaitInterval = 10;

            listLocalNodes = new List<SmHost>();

            LogUtility.WriteLog("HostCacheManager called with name = " + strName);
            m_strName      = strName;
            Cachemanager   = CacheFactory.GetCacheManager(strName);

            InitializeCacheInterval();

            InitializeHostStatus();

            if (bIsCacheEnabled)
            {
                LogUtility.WriteLog("Cache Thread is enabled");

                //
                // start the thread to update the cache
                //
                cacheMainThread = new Thread(Run);
                if (null != cacheMainThread)
                {
                    cacheMainThread.Start();
                }
            }
            else
            {
                LogUtility.WriteLog("Cache Thread is not enabled since user disabled the cache update");
            }
        }

        /// <summary>
        /// Remove the host and, for a cluster, its unmanaged members from the cache
        /// </summary>
        /// <param name="host"></param>
        private void RemoveHostFromCache(SmHost host)
        {
            if (null == host || string.IsNullOrEmpty(host.Name))
            {
                LogUtility.WriteLog("RemoveHostFromCache returned because hostname passed is null or empty");
                return;
            }

            LogUtility.WriteLog(string.Format("RemoveHostFromCache called for hostname = {0}", host.Name));

            try
            {
                // objMutex guards every cache mutation, so a removal cannot interleave with
                // UpdateCache on another thread.
                lock (objMutex)
                {
                    Cachemanager.Remove(host.Name.ToLower());
                    // For a cluster, a member is dropped only if it is no longer a managed host in
                    // its own right, so a node that is registered separately keeps its cache
                    // entry.
                    List<SmHost> hosts = SmHostRegistrationManager.GetManagedHosts(false, false);

                    if (host is SmCluster)
                    {
                        SmCluster cluster = host as SmCluster;
                        if (null != cluster && null != cluster.Members && cluster.Members.Count > 0)
                        {
                            foreach (string szMember in cluster.Members)
                            {
                                if (false == CheckHostExist(hosts, szMember))
                                {
                                    Cachemanager.Remove(szMember.ToLower());
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("RemoveHostFromCache thrown an exception reason =" + e.Message);
            }
            finally
            {
                LogUtility.WriteLog("RemoveHostFromCache finished");
            }
        }

        /// <summary>
        /// Check if the host is part of the host list
        /// </summary>
        /// <param name="listHosts">Managed host list</param>
        /// <param name="hostname">Hostname to search</param>
        /// <returns>bool</returns>
        private bool CheckHostExist (List<SmHost> listHosts, string hostname)
        {
            bool bHostExists = false;

            if (null == listHosts || string.IsNullOrEmpty(hostname))
            {
                return bHostExists;
            }

            foreach (SmHost smHost in listHosts)
            {
                if (smHost.Name.ToLower() == hostname.ToLower())
                {
                    bHostExists = true;
                    break;
                }
            }

            return bHostExists;
        }
        private SmHost GetHost (List<SmHost> listHosts, string hostname)
        {
            SmHost smHost2Find = null;
            if (null != listHosts && false == string.IsNullOrEmpty(hostname))
            {
                foreach (SmHost smHost in listHosts)
                {
                    if (smHost.Name.ToLower() == hostname.ToLower())
                    {
                        smHost2Find = smHost;
                        break;
                    }
                }
            }

            return smHost2Find;
        }

        /// <summary>
        /// Initialize the cache interval
        /// </summary>
        private void InitializeCacheInterval ()
        {
            try
            {
                LogManager.Log ("InitializeCacheInterval-Enter");
                int iCacheWaitIntervalInMinutes = iCacheWaitInterval;
                object objCacheWaitInterval = RegistryManager.ReadParametersValue
                                                            (
                                                                SMConfigData.SMConfigRegistryKey,
                                                                SMConfigData.KEY_CACHE_INTERVAL,
                                                                null
                                                            );
                if (null != objCacheWaitInterval)
                {
                    // The registry value must be stored as an integer; any other type throws on
                    // the cast, is logged, and the defaults stay. A value of 0 turns off the
                    // polling thread for the life of the process.
                    iCacheWaitIntervalInMinutes = (int)objCacheWaitInterval;
                    if (0 == iCacheWaitIntervalInMinutes)
                    {
                        bIsCacheEnabled = false;
                    }

                    iCacheWaitInterval = iCacheWaitIntervalInMinutes;
                    string szMsg = string.Format("Cache wait interval = {0}, and bIsCacheEnabled = {1}", iCacheWaitInterval, bIsCacheEnabled);
                    LogManager.Log(szMsg);
                }
            }
            catch (Exception e)
            {
                LogManager.Log("InitializeCacheInterval thrown an exception reason = " + e.Message);
            }
            finally
            {
                LogManager.Log("InitializeCacheInterval returned");
            }
        }

        /// <summary>
        /// Poll the hosts status and update the cache if there is a change in the 
        /// cluster state
        /// </summary>
        private void PollHostStatusInternal()
        {
            LogUtility.WriteLog(eLogLevel.Verbose, "PollHostStatusInternal called");

            //
            // Get the host list
            // Get the host list from the registered managed hosts and also Add the local cluster members
            // We will be missing the data to be populated in the smhost object which would come
            // from the registered managed hosts
            //
            List<SmHost> managedHosts = SmHostRegistrationManager.GetManagedHosts(true, true);
            // Registered hosts and local cluster nodes can name the same machine. GetUniqueList
            // keys on the lower-cased name and keeps the last one added, so the local entry from
            // listLocalNodes, which carries Dataholder set to the cluster name, replaces the
            // registered one.
            managedHosts.AddRange(listLocalNodes);
            managedHosts = GetUniqueList(managedHosts);

            if ((null == managedHosts) || (0 == managedHosts.Count))
            {
                LogUtility.WriteLog("PollHostStatusInternal::GetManagedHosts returned the list is null or empty, returning");
                return;
            }

            try
            {
                foreach (SmHost host in managedHosts)
                {
                    // The old status must be read from the cache before UpdateCache overwrites it
                    // below; reading it afterwards would make old and new always equal and no
                    // transition would ever be detected.
                    SmHostStatus oldHostStatus = GetHostStatusInternal(host.Name);
                    bool isHostAlive = IsHostAlive(host.Name);
                    if (isHostAlive == true)
                    {
                        host.HostStatus = SmHostStatus.eHostUp;
                    }
                    else
                    {
                        host.HostStatus = SmHostStatus.eHostDown;
                    }

                    //
                    // Update the cache so that other methods, such as the
                    // GetHostStatus will return the new host status. 
                    // We need this especially for hosts that were down, but just came alive
                    //
                    UpdateCache(host);

                    //
                    // Get the hostname to pass to the core service
                    //
                    string hostName = string.Empty;
                    // For a cluster the core service gets the cluster's own name. For a member
                    // node it gets Dataholder, which AddLocalClusterMembers sets to the cluster
                    // name. Otherwise hostName stays empty.
                    if (host is SmCluster)
                    {
                        hostName = host.Name;
                    }
                    else if (null != host.Dataholder)
                    {
                        hostName = host.Dataholder as string;
                    }

                    bool bHostReachable = true;

                    //
                    // check if the old host status was down and the param says we can log the event
                    //
                    if ((host.HostStatus == SmHostStatus.eHostUp) && (oldHostStatus == SmHostStatus.eHostDown))
                    {
                        LogUtility.WriteLog("PollHostStatusInternal:: Entered eHostDown->eHostUp for host:: " + host.Name);

                        //
                        // check if the core is configured
                        //
                        List<string> lsConfigurationMessageList = new List<string>();
                        bool isCoreConfigured = SmConfigurationManager.IsSMcoreConfigured(host.Name,
                                                                    host.Port,
                                                                    hostName,
                                                                    host.HostStatus,
                                                                    out lsConfigurationMessageList,
                                                                    out bHostReachable);

                        // The liveness call succeeded but the configuration call could not reach
                        // the host, so the host is written back as down and nothing is sent. With
                        // the cache now saying down, the next successful poll retries the whole
                        // down-to-up path.
                        if (false == bHostReachable)
                        {
                            LogUtility.WriteLog("IsSMcoreConfigured:: bHostReachable is returned as false for host: " + host.Name);
                            host.HostStatus = SmHostStatus.eHostDown;
                            UpdateCache(host);
                            continue;
                        }

                        //
                        // Save the device core is configured status
                        //
                        host.SMCoreConfigured = isCoreConfigured;

                        //
                        // Save the available configuration messages for this host
                        //
                        host.ConfigurationMessageList = lsConfigurationMessageList;

                        //
                        // notify the registered subscribers
                        //
                        LogManager.NotifyHostEvent(host);

                        //
                        // notify cluster event to all the managed hosts
                        //

                        if (null != host.Dataholder)
                        {
                            NotifyClusterEvent(managedHosts, host);
                        }
                    }
                    else if (oldHostStatus == SmHostStatus.eHostUp && host.HostStatus == SmHostStatus.eHostDown) 
                    {
                        List<string> lsConfigurationMessageList = new List<string>();

                        host.SMCoreConfigured = SmConfigurationManager.IsSMcoreConfigured(host.Name,
                                                            host.Port,
                                                            hostName,
                                                            host.HostStatus,
                                                            out lsConfigurationMessageList,
                                                            out bHostReachable);
                        host.ConfigurationMessageList = lsConfigurationMessageList;
                        //
                        // Send Notification to all subscribers about the host status change
                        //
                        LogManager.NotifyHostEvent(host);

                        //
                        // notify cluster event to all the managed hosts
                        //
                        if (null != host.Dataholder)
                        {
                            NotifyClusterEvent(managedHosts, host);
                        }
                    }

                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("PollHostStatusInternal returned an error = " + e.Message);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "PollHostStatusInternal finished");
            }
        }

        private void NotifyClusterEvent (List<SmHost> listHosts, SmHost currentHost)
        {
            bool bAllHostsUp = true;
            // The cluster is looked up by name in the current poll list. The cast throws if an
            // SmHost that is not an SmCluster has that name; the caller's catch logs it and stops
            // the rest of the poll.
            SmCluster smCluster = (SmCluster)GetHost (listHosts, currentHost.Dataholder as string);
            if (null != smCluster)
            {
                List<string> lsConfigurationMessageList = new List<string> ();
                StringBuilder sbDownHosts = new StringBuilder ();
                foreach (string szHost in smCluster.Members)
                {
                    // Member status comes from the cache, so members not yet polled in this pass
                    // still show their value from the previous pass. A member missing from the
                    // cache reads as unknown and is not counted as down.
                    if (GetHostStatus(szHost) == SmHostStatus.eHostDown)
                    {
                        bAllHostsUp = false;
                        sbDownHosts.Append(szHost + "  ");
                        LogUtility.WriteLog(string.Format("Host  = {0} is down in the cluster. ", szHost));
                    }
                }

                smCluster.AllHostsUp = bAllHostsUp;
                bool isHostAlive = IsHostAlive(smCluster.Name);
                if (isHostAlive == true)
                {
                    smCluster.HostStatus = SmHostStatus.eHostUp;
                }
                else
                {
                    smCluster.HostStatus = SmHostStatus.eHostDown;
                }
                //
                // Save the modified status into cache
                //
                UpdateCache (smCluster);

                //
                // Save the device core is configured status
                //
                bool bHostReachable = true;

                // The member's port is used for the cluster call, since both share the port that
                // AddLocalClusterMembers gives them.
                smCluster.SMCoreConfigured = SmConfigurationManager.IsSMcoreConfigured(smCluster.Name,
                                                                    currentHost.Port,
                                                                    smCluster.Name,
                                                                    smCluster.HostStatus,
                                                                    out lsConfigurationMessageList,
                                                                    out bHostReachable);
                //
                // Save the available configuration messages for this host
                //
                if (false == bAllHostsUp)
                {
                    lsConfigurationMessageList.Add("Could not establish the connection to one or more hosts." + 
                        "Down hosts are : " + sbDownHosts.ToString());
                    lsConfigurationMessageList.Add("This could be because the target host is down or SnapManager for Hyper-V webservice is not started on the target host");
                    lsConfigurationMessageList.Add("Please make sure that target host is running and the SnapManager for Hyper-V webservice is started as well.");
                }

                smCluster.ConfigurationMessageList = lsConfigurationMessageList;

                LogUtility.WriteLog("firing NotifyHostEvent for cluster: " + smCluster.Name);
                LogManager.NotifyHostEvent (smCluster);
            }
        }

        /// <summary>
        /// Call the host management service on the host to determine if the host is reachable from the
        /// device on which SMcore is running
        /// This is useful in a cluster environment where hosts reside on different subnets
        /// </summary>
        /// <param name="hostName"></param>
        /// <returns></returns>
        private bool IsHostAlive(string hostName)
        {
            bool bResult = false;

            if (string.IsNullOrEmpty(hostName))
            {
                LogUtility.WriteLog("IsHostAlive Hostname supplied is empty, returning");
                return bResult;
            }

            try
            {
                SnapManagerServer snapmanagerObject;
                // The host counts as alive only if the IsHostAlive call returns without throwing.
                // Any failure, such as a timeout or the service not running, reads as down.
                snapmanagerObject = new SnapManagerServer(hostName, PortHelper.GetPortHelper().GetPort(hostName));
                
                SmIsHostAliveRequest request = new SmIsHostAliveRequest();
                ISmHostManagement hostManagement = HostRegistrationMgmtServiceClientFactory.CreateInstance(snapmanagerObject,true).channel;
                hostManagement.IsHostAlive(request);
                bResult = true;
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("IsHostAlive thrown an exception reason = " + e.Message);
            }

            return bResult;
        }

        /// <summary>
        /// Cluster members on the local cluster
        /// This information would be added to the registered managed hosts list
        /// when the HostCacheManager is initialized.
        /// </summary>
        private void AddLocalClusterMembers()
        {
            string szPort = PortConstants.DEFAULTPORT;

            LogUtility.WriteLog("AddLocalClusterMembers called");
            try
            {
                // Discovery runs once, at thread start. A local cluster adds the cluster object
                // plus one node per member, each tagged with the cluster name in Dataholder. That
                // tag is what links a member back to its cluster in NotifyClusterEvent.
                if (null == listLocalNodes)
                {
                    return;
                }

                object objValue = RegistryManager.ReadParametersValue
                                                    (
                                                        RegistryConstants.REG_KEY_PARAMETERS,
                                                        RegistryConstants.REG_VALUE_WEBSERVICE_PORT,
                                                        null
                                                    );
                if (null != objValue)
                {
                    // The web service port from the registry overrides PortConstants.DEFAULTPORT
                    // for every local node.
                    szPort = objValue.ToString ();
                }

                SMWMIClusterWrapper smWMIClusterWrapper = new SMWMIClusterWrapper();
                string szClusterName;
                List<string> listClusterMembers = null;
                
                //
                // Get cluster members only when host is a cluster
                //
                bool bIsCluster = smWMIClusterWrapper.IsClusterSystem(out szClusterName, out listClusterMembers);
                if (true == bIsCluster)
                {
                    SmCluster smCluster = new SmCluster();
                    smCluster.Name = szClusterName;
                    smCluster.Port = szPort;
                    smCluster.Members = listClusterMembers;
                    listLocalNodes.Add (smCluster);
                    if (null != listClusterMembers && 0 < listClusterMembers.Count)
                    {
                        foreach (string smHostName in listClusterMembers)
                        {
                            SmHost smHost = new SmHost();
                            smHost.Name = smHostName;
                            smHost.Port = szPort;
                            smHost.Dataholder = szClusterName;
                            listLocalNodes.Add (smHost);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("AddLocalClusterMembers returned an exception = " + e.Message);
            }
            finally
            {
                LogUtility.WriteLog("AddLocalClusterMembers returned");
            }
        }

        public static List <SmHost> GetUniqueList (List <SmHost> nonUniqueList)
        {
            List <SmHost> uniqueList = new List <SmHost> ();
            //Dictionary removes the duplicate list eliminate the redundant data from List.
            Dictionary <string, SmHost> uniqueHostList = new Dictionary<string, SmHost> ();

            try
            {
                if (null == nonUniqueList || 0 == nonUniqueList.Count)
                    return uniqueList;

                foreach (SmHost host in nonUniqueList)
                {
                    // Entries without a name are dropped, so the result can be shorter than the
                    // input even with no duplicates. For example, "NodeA", "nodea" and "" give one
                    // entry.
                    if (string.IsNullOrEmpty(host.Name))
                        continue;
                    else
                    {
                        uniqueHostList [host.Name.ToLower ()] = host;
                    }
                }

                foreach (KeyValuePair <string, SmHost> keyvaluepair in uniqueHostList)
                {
                    uniqueList.Add (keyvaluepair.Value);
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(String.Format("GetUniqueList thrown an exception = {0}", e.Message));
            }

            return uniqueList;
        }

        /// <summary>
        /// Initialize the hoststatus to up and add to cache
        /// The system will correct the host status during the first poll
        /// </summary>
        private void InitializeHostStatus()
        {
            LogUtility.WriteLog("InitializeHostStatus called");

            //
            // Get the host list from the registered managed hosts
            //
            List<SmHost> managedHosts = SmHostRegistrationManager.GetManagedHosts(true, true);

            try
            {
                foreach (SmHost host in managedHosts)
                {
                    // Every registered host, and every member of a registered cluster, starts as
                    // up, so the first poll reports only hosts that are found down.
                    host.HostStatus = SmHostStatus.eHostUp;
                    UpdateCache(host);

                    if (host is SmCluster)
                    {
                        SmCluster cluster = host as SmCluster;
                        if (null != cluster && null != cluster.Members && 0 < cluster.Members.Count)
                        {
                            foreach (string szHost in cluster.Members)
                            {
                                SmHost clusterMember = new SmHost();
                                clusterMember.Name = szHost;
                                clusterMember.HostStatus = SmHostStatus.eHostUp;
                                UpdateCache(clusterMember);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("InitializeHostStatus returned an error = " + e.Message);
            }
            finally
            {
                LogUtility.WriteLog("InitializeHostStatus finished");
            }
        }
        /// <summary>
        /// Update the cache with the latest host status
        /// </summary>
        /// <param name="host">Input host object</param>
        private void UpdateCache (SmHost host)
        {
            if (null == host || string.IsNullOrEmpty(host.Name))
            {
                return;
            }

            LogUtility.WriteLog(eLogLevel.Verbose, "UpdateCache called");
            try
            {
                lock (objMutex)
                {
                    // Cache keys are always the lower-cased host name, and adding under an
                    // existing key replaces the stored object.
                    Cachemanager.Add(host.Name.ToLower(), host);
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(String.Format("UpdateCache thrown an exception reason = {0}", e.Message));
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "UpdateCache returned");
            }
        }

        /// <summary>
        /// Internal function to get the status from the cache
        /// CALL this function from a lock delimited block
        /// </summary>
        /// <param name="hostname">Hostname to get the status</param>
        /// <returns>host status</returns>
        private SmHostStatus GetHostStatusInternal(string hostname)
        {
            SmHostStatus status = SmHostStatus.eHostStatusUnknown;

            try
            {
                List<string> allkeys = CacheIterator.getCacheDictionaryKeys(Cachemanager);
                foreach (String key in allkeys)
                {
                    SmHost host = (SmHost)Cachemanager.GetData(key.ToLower());
                    if (null != host)
                    {
                        if (!string.IsNullOrEmpty(host.Name) && hostname.ToLower() == host.Name.ToLower())
                        {
                            status = host.HostStatus;
                            LogUtility.WriteLog(eLogLevel.Verbose, "GetHostStatus status = " + status.ToString());
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("GetHostStatusInternal thrown an exception  = " + e.Message);
            }

            return status;
        }

        /// <summary>
        /// Get the host object from the cache
        /// </summary>
        /// <param name="smHost2Find">The name of the host object to find</param>
        /// <returns>host object</returns>
        private SmHost GetHostFromCache(SmHost smHost2Find)
        {
            SmHost foundSmHost = null;

            if (null == smHost2Find || string.IsNullOrEmpty(smHost2Find.Name))
            {
                return foundSmHost;
            }
            LogUtility.WriteLog(String.Format("GetHostFromCache called for hostname = {0}", smHost2Find.Name));

            try
            {
                List<string> allkeys = CacheIterator.getCacheDictionaryKeys(Cachemanager);
                foreach (String key in allkeys)
                {
                    SmHost tempSmHost = (SmHost)Cachemanager.GetData(key.ToLower());
                    if (null != tempSmHost)
                    {
                        if (!string.IsNullOrEmpty(tempSmHost.Name) && tempSmHost.Name.ToLower() == smHost2Find.Name.ToLower())
                        {
                            foundSmHost = tempSmHost;
                            LogUtility.WriteLog(String.Format("GetHostStatus Name = {0} Status = {1}", foundSmHost.Name,
                                                            foundSmHost.HostStatus.ToString()));
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(String.Format("GetHostFromCache thrown an exception  = {0}", e.Message));
            }
            finally
            {
                LogUtility.WriteLog("GetHostFromCache returned");
            }

            return foundSmHost;
        }

        /// <summary>
        /// Get all the SM objects from the cache
        /// </summary>
        /// <returns>List<SmHost></returns>
        private List<SmHost> GetAllHostsFromCache()
        {
            List<SmHost> lsCachedHosts = new List<SmHost>();

            LogUtility.WriteLog("GetAllHostsFromCache called");

            try
            {
                List<string> allkeys = CacheIterator.getCacheDictionaryKeys(Cachemanager);
                foreach (String key in allkeys)
                {
                    SmHost tempSmHost = (SmHost)Cachemanager.GetData(key.ToLower());
                    if (null != tempSmHost)
                    {
                        lsCachedHosts.Add(tempSmHost);
                    }
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("GetAllHostsFromCache thrown an exception  = " + e.Message);
            }
            finally
            {
                LogUtility.WriteLog("GetAllHostsFromCache returned");
            }

            return lsCachedHosts;
        }

        /// <summary>
        /// Search the cache to get the correponding cache item for the hostname
        /// </summary>
        /// <param name="hostname">Hostname</param>
        /// <returns>host object</returns>
        private SmHost GetHostInternal(string hostname)
        {
            SmHost foundSmHost = null;

            LogUtility.WriteLog("GetHostInternal called for hostname = " + hostname);

            try
            {
                List<string> allkeys = CacheIterator.getCacheDictionaryKeys(Cachemanager);
                foreach (String key in allkeys)
                {
                    SmHost tempSmHost = (SmHost)Cachemanager.GetData(key.ToLower());
                    if (null != tempSmHost)
                    {
                        if (!string.IsNullOrEmpty(tempSmHost.Name) && hostname.ToLower() == tempSmHost.Name.ToLower())
                        {
                            foundSmHost = tempSmHost;
                            LogUtility.WriteLog("Found the hostobject from the cache for hostname = " + hostname);
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("GetHostStatusInternal thrown an exception  = " + e.Message);
            }
            finally
            {
                LogUtility.WriteLog("GetHostStatusInternal returned");
            }

            return foundSmHost;
        }

        public void PollHostStatus()
        {
            try
            {
                bool lockTaken = false;
                try
                {
                    // OperationMutex serialises whole polls, so a PollHostStatus call from outside
                    // can never overlap the worker thread's poll. Cache reads and writes inside
                    // the poll take objMutex separately.
                    Monitor.Enter (OperationMutex, ref lockTaken);
                    PollHostStatusInternal();
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit (OperationMutex);
                    }
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("PollHostStatus returned an error = " + e.Message);
            }
        }

        /// <summary>
        /// Interval to wait before polling for host health. This value is set by the user
        /// and is retrieved from the registry
        /// </summary>
        public int CacheWaitInterval
        {
            get
            {
                return iCacheWaitInterval;
            }
        }

        /// <summary>
        /// Property which determines if the cache should be updated with the host 
        /// status. Some deployments would have no need to monitor the host status
        /// so the user can set this value in the registry. Once set, it cannot be reset
        /// during the runtime
        /// </summary>
        public bool IsCacheEnabled
        {
            get
            {
                return bIsCacheEnabled;
            }
        }

        /// <summary>
        /// Stop the cache worker thread
        /// </summary>
        public void StopCache()
        {
            try
            {
                LogUtility.WriteLog("StopCacheThread called");
                if (null != resetEvent)
                {
                    resetEvent.Set();
                    if (null != cacheMainThread)
                    {
                        // The wait for the worker is capped at three seconds, so StopCache can
                        // return while a poll is still running.
                        cacheMainThread.Join(3000);
                    }
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("StopCacheThread thrown an exception = " + e.Message);
            }
        }

        /// <summary>
        /// Add new host to cache
        /// </summary>
        /// <param name="host">host to be added to cache</param>
        public void AddHostToCache(SmHost host)
        {
            if (null == host || string.IsNullOrEmpty(host.Name))
            {
                return;
            }

            LogUtility.WriteLog("AddHostToCache called");
            try
            {
                // An existing entry is written back as it is, which keeps its current status. Only
                // a host not seen before is marked up.
                SmHost foundSmHost = GetHostFromCache(host);
                if (null == foundSmHost)
                {
                    host.HostStatus = SmHostStatus.eHostUp;
                    UpdateCache(host);
                }
                else
                {
                    UpdateCache(foundSmHost);
                }
                
                //
                // Add the cluster members as well
                //
                if (host is SmCluster)
                {
                    SmCluster cluster = host as SmCluster;
                    if (null != cluster && null != cluster.Members && 0 < cluster.Members.Count)
                    {
                        // Members inherit the cluster's domain and port, and a member already
                        // cached keeps its own object and status.
                        foreach (string szHost in cluster.Members)
                        {
                            SmHost clusterMember = new SmHost();
                            clusterMember.Name = szHost;
                            clusterMember.Domain = cluster.Domain;
                            clusterMember.Port = cluster.Port;
                            //
                            // Check if the cluster member already exists in the cache
                            // If present, use it, else create a new host object
                            //
                            SmHost foundClusterMember = GetHostFromCache(clusterMember);
                            if (null == foundClusterMember)
                            {
                                clusterMember.HostStatus = SmHostStatus.eHostUp;
                                UpdateCache(clusterMember);
                            }
                            else
                            {
                                UpdateCache(foundClusterMember);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(String.Format("AddHostToCache thrown an exception reason = {0}", e.Message));
            }
            finally
            {
                LogUtility.WriteLog("AddHostToCache returned");
            }
        }

        /// <summary>
        /// Add new hosts to cache
        /// </summary>
        /// <param name="hosts">hosts to be added to cache</param>
        public void AddHostToCache(List<SmHost> hosts)
        {
            if (null == hosts || 0 == hosts.Count)
            {
                return;
            }

            LogUtility.WriteLog("AddHostToCache called");
            try
            {
                foreach (SmHost host in hosts)
                {
                    AddHostToCache(host);
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(String.Format("AddHostToCache thrown an exception reason = {0}", e.Message));
            }
            finally
            {
                LogUtility.WriteLog("AddHostToCache returned");
            }
        }

        /// <summary>
        /// Get host status from the smcore cache
        /// </summary>
        /// <param name="hostname"></param>
        /// <returns></returns>
        public SmHostStatus GetHostStatus(string hostname)
        {
            SmHostStatus status = SmHostStatus.eHostStatusUnknown;

            if (string.IsNullOrEmpty(hostname))
            {
                return status;
            }

            LogUtility.WriteLog(eLogLevel.Verbose, String.Format("GetHostStatus called for hostname = {0}", hostname));
            bool lockTaken = false;
            try
            {
                // GetHostStatus is also called from NotifyClusterEvent during a poll. It takes
                // only objMutex, not OperationMutex, so it does not wait for the poll to finish.
                Monitor.Enter (objMutex, ref lockTaken);
                status = GetHostStatusInternal(hostname);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit (objMutex);
                }
            }

            return status;
        }


        /// <summary>
        /// remove existing hosts from cache
        /// </summary>
        /// <param name="hosts">hosts to be removed from cache</param>
        public void RemoveHostFromCache(List<SmHost> hosts)
        {
            if (null == hosts || 0 == hosts.Count)
            {
                return;
            }

            LogUtility.WriteLog("RemoveHostFromCache called");
            try
            {
                foreach (SmHost host in hosts)
                {
                    RemoveHostFromCache(host);
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(String.Format("RemoveHostFromCache thrown an exception reason = {0}", e.Message));
            }
            finally
            {
                LogUtility.WriteLog("RemoveHostFromCache returned");
            }
        }
    }
}
