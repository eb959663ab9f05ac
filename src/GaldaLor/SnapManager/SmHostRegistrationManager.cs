/*
 * Keeps the server's list of registered hosts in a registration file beside the installed program
 * and serves register, unregister, lookup, status and host-info requests against it.
 * RegisterHosts, UnRegisterHosts and GetRegisteredHosts each rebuild the same file path from the
 * registry install path, read the file through SmSerializer and write the whole list back. Host
 * status comes from the shared HostCacheManager instance, which registration fills and
 * unregistration empties, and PortHelper keeps a name-to-port map that GetHostInfo feeds. The
 * static helpers such as GetManagedHosts, GetRegisteredHost and CheckSMHVAvailable act as clients:
 * they call the local web service through ISmHostManagement instead of reading the file directly.
 * Clusters are stored as SmCluster entries whose Members names can be expanded into separate host
 * entries or checked against the live cluster through the WMI cluster wrapper.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Linq;


namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Subsystem that manages host registration through RegisterHosts, GetRegisteredHost and UnRegisterHosts methods.
    /// It is modeled as a singleton since it does not make sense to have multiple objects
    /// </summary>
    public class SmHostRegistrationManager
    {
        #region Constructors        
        #endregion

        #region Implementation of ISmHostRegistration

        // An instance of object
        private static SmHostRegistrationManager hostRegistrationMgr = null;


        // A constructor
        protected SmHostRegistrationManager()
        {
        }

        /// <summary>
        /// Creates the shared instance on the first call and returns that same object on every
        /// later call. The constructor is protected, so other code has to come through here to get
        /// an instance.
        /// </summary>
        public static SmHostRegistrationManager GetHostRegistrationMgr()
        {
            if (hostRegistrationMgr == null)
            {
                hostRegistrationMgr = new SmHostRegistrationManager();
            }

            return hostRegistrationMgr;
        }

        /// <summary>
        /// Flattens a host list so that cluster members appear as hosts of their own. Each
        /// SmCluster is kept and followed by one new SmHost per member name, with the cluster's
        /// Port and with Dataholder set to the cluster's name. Every other host is copied through
        /// unchanged. For example, [Cluster "C1" with members N1 and N2, host "H"] becomes [C1, N1,
        /// N2, H], and N1 and N2 both record "C1" as their Dataholder.
        /// </summary>
        public static List<SmHost> UpdateManagedClusterHosts(List<SmHost> hostlist)
        {
            List<SmHost> managedHost = new List<SmHost>();
            // A null input gives an empty list rather than null, so callers can always enumerate
            // the result.
            if (hostlist == null)
            {
                return managedHost;
            }

            foreach (SmHost host in hostlist)
            {
                if (host is SmCluster)
                {
                    SmCluster castedHost = host as SmCluster;
                    if (castedHost != null)
                    {
                        // Add cluster name and its member name
                        managedHost.Add(castedHost);
                        foreach (string memHost in castedHost.Members)
                        {

                            // Member entries are new objects that carry only a name, a port and an
                            // owning cluster. They have no credentials, domain or status.
                            SmHost hostItem = new SmHost { Name = memHost, Port = host.Port, Dataholder = castedHost.Name};
                            managedHost.Add(hostItem);
                        }
                    }
                }
                else
                {
                    managedHost.Add(host);
                }
            }

            return managedHost;
        }

        /// <summary>
        /// Asks the local web service for the registered hosts and can expand clusters into members
        /// and add the local machine's names. Results are then deduplicated by case-insensitive
        /// name. If the service call fails, the error is only logged and processing continues with
        /// an empty list, so local-host addition and deduplication still run. The outer catch
        /// covers those later steps and returns whatever list had been built when the failure
        /// happened.
        /// </summary>
        public static List<SmHost> GetManagedHosts(bool bClusterExpand, bool bAddLocalHost)
        {
            List<SmHost> manageHosts = new List<SmHost>();
            try
            {
                try
                {
                    // Get all host list
                    SmGetRegisteredHostsResponse response = new SmGetRegisteredHostsResponse();
                    SmGetRegisteredHostsRequest request = new SmGetRegisteredHostsRequest();
                    // The call always goes to localhost, using the port that PortHelper holds for
                    // it. The request is flagged as internal so the service side's isLocalRequest
                    // checks treat it as local.
                    SnapManagerServer server = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                    SmWebServiceRequestHelper.SetInternalRequest(request, true);

                    response = ((ISmHostManagement)HostRegistrationMgmtServiceClientFactory.CreateInstance(server).channel).GetRegisteredHosts(request);

                    // The empty list created above is replaced only when the response carries at
                    // least one host. A null or empty response leaves it empty.
                    if (response != null && response.HostInfo != null && response.HostInfo.Hosts != null && response.HostInfo.Hosts.Count > 0)
                    {
                        // Without expansion this is the response's own list object, so
                        // UpdateLocalHost below appends directly to it.
                        manageHosts = response.HostInfo.Hosts;
                        if (bClusterExpand)
                        {
                            manageHosts = UpdateManagedClusterHosts(response.HostInfo.Hosts);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogUtility.WriteLog("Error in getting registered hosts: " + ex.Message);
                }
                
                // The local names are appended after cluster expansion, so they also go through
                // the duplicate removal that follows.
                if (bAddLocalHost)
                {
                    // The local machine name is NOT specified in the host registration
                    // registry settings. Instead, we use localhost as local machine name.
                    UpdateLocalHost(manageHosts);
                }

                // Remove duplicate hosts
                manageHosts = GetUniqueList(manageHosts);
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("GetManagedHosts thrown an exception reason = " + e.Message);
            }

            return manageHosts;
        }

        /// <summary>
        /// Removes duplicate names by keying a dictionary on the lower-cased host name. A later
        /// entry with the same name replaces an earlier one, and entries whose Name is null or
        /// empty are dropped. For example, ["HostA", "hosta", "HOSTB"] yields the "hosta" and
        /// "HOSTB" objects. The result order comes from dictionary enumeration and is not sorted.
        /// Any exception is logged and the entries collected so far are returned.
        /// </summary>
        public static List<SmHost> GetUniqueList(List<SmHost> nonUniqueList)
        {
            List<SmHost> uniqueList = new List<SmHost>();
            Dictionary<string, SmHost> dictList = new Dictionary<string, SmHost>();

            try
            {
                // A null or empty input returns an empty list.
                if (nonUniqueList == null || nonUniqueList.Count == 0)
                {
                    return uniqueList;
                }

                // dictionary with host name as a key is used to remove duplicates.
                foreach (SmHost host in nonUniqueList)
                {
                    if (!(string.IsNullOrEmpty(host.Name)))
                    {
                        // The code assigns through the indexer rather than calling Add, so a
                        // repeated key overwrites the earlier entry instead of throwing.
                        dictList[host.Name.ToLower()] = host;
                    }
                }

                foreach (KeyValuePair<String, SmHost> item in dictList)
                {
                    uniqueList.Add(item.Value);
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(string.Format("GetUniqueList thrown an exception = {0}", e.Message));
            }

            return uniqueList;
        }

        /// <summary>
        /// Projects GetManagedHosts to its names, with the same expansion and local-host options.
        /// Because GetManagedHosts catches its own failures, an unreachable service normally yields
        /// an empty list here, or only the local names when bAddLocalHost is set.
        /// </summary>
        public static List<string> GetManagedHostNames(bool bClusterExpand, bool bAddLocalHost)
        {
            List<string> hostNames = new List<string>();
            LogUtility.WriteLog("GetManagedHostNames called");
            try
            {
                List<SmHost> manageHosts = GetManagedHosts(bClusterExpand, bAddLocalHost);
                if (manageHosts != null && manageHosts.Count > 0)
                {
                    foreach (SmHost host in manageHosts)
                    {
                        hostNames.Add(host.Name);
                    }
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("GetManagedHostNames thrown an exception reason = " + e.Message);
            }
            finally
            {
                LogUtility.WriteLog("GetManagedHostNames returned");
            }
            return hostNames;
        }

        /// <summary>
        /// The local machine name is NOT specified in the host registration.
        /// Adds the local machine name and "localhost" to the host list when they
        /// are missing, using the configured web service port.
        ///
        /// This is needed for locally managed dataset as the backup host name
        /// for local dataset is set as machine name not "localhost".
        ///
        /// </summary>
        /// <param name="smhosts"></param>
        public static void UpdateLocalHost(List<SmHost> smhosts)
        {
            // The port falls back to PortConstants.DEFAULTPORT unless the web service port value
            // exists in the registry parameters key. That value comes back as an object and is
            // converted with ToString. The registry read happens before the list is checked for
            // null.
            string default_port = PortConstants.DEFAULTPORT;
            object port = RegistryManager.ReadParametersValue(RegistryConstants.REG_KEY_PARAMETERS,
                                            RegistryConstants.REG_VALUE_WEBSERVICE_PORT, null);

            if (port != null)
            {
                default_port = port.ToString();
            }

            // A null list is left alone; nothing is created or returned.
            if (smhosts == null)
            {
                return;
            }

            string localHostName = System.Environment.MachineName;
            bool foundlocal = false;
            bool foundlocalhost = false;

            // Check whether the local host names are already present.
            foreach (SmHost host in smhosts)
            {
                // Both checks compare lower-cased names, so every entry is expected to have a
                // non-null Name.
                if (host.Name.ToLower() == localHostName.ToLower())
                {
                    foundlocal = true;
                }
                if (host.Name.ToLower() == PortConstants.LOCALHOST.ToLower())
                {
                    foundlocalhost = true;
                }
            }

            // For example, on a machine named SRV1 with the list ["srv1", "H2"], foundlocal is
            // true and foundlocalhost is false. Only a "localhost" entry with the default port is
            // appended.
            if (!foundlocal)
            {
                LogUtility.WriteLog("Did not find local machine name, add it now");
                SmHost local = new SmHost { Port = default_port, Name = localHostName };
                smhosts.Add(local);
            }

            if (!foundlocalhost)
            {
                LogUtility.WriteLog("Did not find 'localhost' name, add it now");
                SmHost localhost = new SmHost { Name = PortConstants.LOCALHOST, Port = default_port };
                smhosts.Add(localhost);
            }
        }

        // This function will be called periodically to update any new cluster members added
        public static bool CheckNewClusterNodesAdded(SmObject smhost, out List<string> lstNodes)
        {
            // Reports whether a registered cluster has gained nodes. It asks WMI for the cluster's
            // current node list and returns true when any live node name is missing from Members,
            // ignoring case. lstNodes is returned with the full live list whenever the WMI query
            // ran, even when the result is false. A non-cluster object, empty Members, an empty
            // name or an exception gives false. Nodes that have left the cluster are not detected,
            // because only names present in lstNodes and absent from Members count.
            LogUtility.WriteLog("CheckNewClusterNodesAdded called ");
            lstNodes = new List<string>();
            if (smhost == null)
            {
                return false;
            }
            bool ret = false;

            try
            {
                if (smhost is SmCluster)
                {
                    SmCluster smcluster = smhost as SmCluster;
                    if (smcluster != null && smcluster.Members != null && smcluster.Members.Count > 0)
                    {
                        string clustername = smcluster.Name;
                        string outClustername = string.Empty;
                        if (!(string.IsNullOrEmpty(clustername)))
                        {
                            SMWMIClusterWrapper smWMIClusterWrapper = new SMWMIClusterWrapper(clustername);
                            lstNodes = new List<string>();
                            // IsClusterSystem returns the cluster name it sees and the node names
                            // in its out parameters. The node list is used only when the reported
                            // name matches the one requested.
                            if (smWMIClusterWrapper.IsClusterSystem(out outClustername, out lstNodes))
                            {
                                // If the host answering reports a different cluster name, the node
                                // list is ignored and the method returns false.
                                if (outClustername.ToLower() == clustername.ToLower())
                                {
                                    // Except yields the distinct live names not found in Members.
                                    // For example, live [N1, N2, N3] and Members [n1, n2] yield
                                    // N3, so the method returns true.
                                    IEnumerable<string> announcementItems = lstNodes.Except(smcluster.Members, StringComparer.InvariantCultureIgnoreCase);

                                    if (announcementItems != null && announcementItems.Count() > 0)
                                    {
                                        // The loop only logs each new node. The caller receives
                                        // the whole node list through lstNodes, not just the new
                                        // names.
                                        foreach (string host in announcementItems)
                                        {
                                            LogUtility.WriteLog(string.Format("New host added = {0}", host));
                                            ret = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(string.Format("CheckNewClusterNodesAdded thrown an exception reason = {0}", e.Message));  
            }

            return ret;
        }

        #region Private methods

        /// <summary>
        /// Fills in details for each host of a registration list by building a request from the
        /// stored name, port, credentials, domain and IP and passing it to the public GetHostInfo
        /// in this same object. A non-null answer replaces the entry at the same index, so a name
        /// that turns out to be a cluster becomes an SmCluster. The first exception stops the loop
        /// and leaves the remaining hosts as they were submitted.
        /// </summary>
        private void GetHostInfo(SmHostInfo hostInfo)
        {
            LogUtility.WriteLog("private GetHostInfo called");

            for (int i = 0; i < hostInfo.Hosts.Count; i++)
            {
                 SmGetHostInfoRequest request = new SmGetHostInfoRequest();

                 request.Host = hostInfo.Hosts[i].Name;
                 request.Port = hostInfo.Hosts[i].Port;
                 request.UserName = hostInfo.Hosts[i].UserName;
                 request.Password = hostInfo.Hosts[i].Password;
                 request.Domain = hostInfo.Hosts[i].Domain;
                 request.IP = hostInfo.Hosts[i].IP;
                 try
                 {
                     SnapManagerServer server = new SnapManagerServer(hostInfo.Hosts[i].Name, hostInfo.Hosts[i].Port);
                     SmGetHostInfoResponse response = GetHostInfo(request);
                     if (response != null && response.HostInfo != null)
                     {
                         // The entry is replaced by index, so list order is kept. RegisterHosts
                         // later relies on the replaced object's runtime type to choose between
                         // the cluster and standalone checks.
                         hostInfo.Hosts[i] = response.HostInfo;
                     }
                 }
                 catch (Exception smException)
                 {
                     // The break ends the loop at the first failing host after the error is
                     // reported.
                     SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occurred while processing the GetHostInfo information request.", smException);
                     break;
                 }
                 catch
                 {
                     SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occurred while processing the get registered hosts information request.");
                    break;
                 }
                 finally
                 {
                     // This finally block runs once per loop pass, so the message is logged for
                     // every host processed.
                     LogUtility.WriteLog("Finish private GetHostInfo");
                 }
            }
        }

        /// <summary>
        /// Asks the local web service for the cached status of hostName. It returns true only when
        /// that status is eHostUp. An empty name, a null response or any exception returns false.
        /// On the service side, GetHostStatus reports eHostUp for every host while the cache is
        /// disabled, so this also returns true in that case.
        /// </summary>
        public static bool CheckSMHVAvailable(string hostName)
        {
            bool bResult = false;

            if (string.IsNullOrEmpty(hostName))
            {
                return bResult;
            }

            LogUtility.WriteLog(eLogLevel.Verbose, "CheckSMHVAvailable called with host name = " + hostName);
            try
            {
                SmGetHostStatusRequest getHostStatusRequest = new SmGetHostStatusRequest();
                getHostStatusRequest.Host = hostName;
                SnapManagerServer server = new SnapManagerServer(PortConstants.LOCALHOST,  
                                                        PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));

                SmGetHostStatusResponse response = ((ISmHostManagement)HostRegistrationMgmtServiceClientFactory.CreateInstance(server).channel).GetHostStatus(getHostStatusRequest);

                if (response != null)
                {
                    SmHostStatus status = response.HostStatus;
                    if (status == SmHostStatus.eHostUp)
                    {
                        bResult = true;
                    }
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("CheckSMHVAvailable thrown an exception = " + e.Message);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "CheckSMHVAvailable returned the value = " + bResult);
            }
            return bResult;
        }

        /// <summary>
        /// Sends the hosts of a management group to another server's web service as a registration.
        /// It does nothing for an empty hostName. If the target is not reported up, it logs the
        /// problem and raises an error event with the id and context of smrequest, then returns
        /// without sending. Those early returns also skip the closing log line.
        /// </summary>
        public void ReplicateHostList(SmMgmtGroup request, string hostName, SmRequest smrequest)
        {
            LogManager.Log(string.Format("ReplicateHostList called with hostname = {0}", hostName));
            try
            {
                if (string.IsNullOrEmpty(hostName))
                {
                    return;
                }

                // First, check that peer machine is active
                if (!CheckSMHVAvailable(hostName))
                {
                    string reason = string.Format("'{0}' cannot be contacted to update host, run modify dataset wizard when the host is online.", hostName);
                    LogUtility.WriteLog(reason);
                    // smrequest is used only here, to tie the error event to the originating
                    // request's id and context.
                    LogManager.NotifyEvent(smrequest.Id.Id, reason, smrequest.Context, SmStatus.eError);
                    return;
                }
                SmRegisterHostsResponse response = new SmRegisterHostsResponse();
                SmRegisterHostsRequest smreq = new SmRegisterHostsRequest();
                // The target's port comes from PortHelper's map, which GetHostInfo fills when
                // hosts and cluster members are looked up.
                SnapManagerServer server = new SnapManagerServer(hostName, PortHelper.GetPortHelper().GetPort(hostName));
                smreq.HostInfo = new SmHostInfo();
                // The request is marked internal through its context entry, with the value "True"
                // stored as a boolean-typed key value.
                smreq.Context[SmKeys._internal_req] = new SmKeyValue(SmKeys._internal_req, "True", Types._bool);

                foreach (SmObject smobject in request.Children)
                {
                    // Children that are not SmHost become null entries through the as cast.
                    smreq.HostInfo.Hosts.Add(smobject as SmHost);
                }

                // The remote call is made only when at least one entry was collected, and its
                // response is not examined.
                if (smreq.HostInfo.Hosts.Count > 0)
                {                    
                    ((ISmHostManagement)HostRegistrationMgmtServiceClientFactory.CreateInstance(server).channel).RegisterHosts(smreq);
                }
            }
            catch (Exception smException)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occurred while executing the Replicate Host request.", smException);
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occurred while executing the RegisterHost request.");
            }

            LogManager.Log(string.Format("ReplicateHostList called with hostname = {0} returned", hostName));
        }
        // Apply new host to existing host list
        public static void ApplyNewClusterMembers(SmCluster cluster)
        {
            // Refreshes a cluster's member list when CheckNewClusterNodesAdded finds new nodes.
            // Members is replaced with the full live list, not merged, so nodes that left also
            // drop out: Members [N1, N2] with live [N1, N3] becomes [N1, N3]. The updated cluster
            // is then added to the host cache again. Only the passed object and the cache change;
            // the registration file is not written here. Errors are logged, not rethrown.
            LogUtility.WriteLog("ApplyNewClusterMembers called");
            try
            {
                if (cluster == null)
                {
                    return;
                }

                List<string> members;
                if (CheckNewClusterNodesAdded(cluster, out members))
                {
                    if (members != null && members.Count > 0)
                    {
                        cluster.Members = members;
                        LogUtility.WriteLog(string.Format("ApplyNewClusterMembers returned true for cluster name = {0}", cluster.Name));
                        HostCacheManager manager = HostCacheManager.GetUniqueInstance(SMCacheConstants.HostCacheManager);
                        if (manager != null)
                        {
                            manager.AddHostToCache(cluster);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(string.Format("ApplyNewClusterMembers returned an exception reason = {0}", e.Message));
            }
            finally
            {
                LogUtility.WriteLog("ApplyNewClusterMembers returned");
            }
        }
        #endregion Implementation of ISmHostRegistration

        /// <summary>
        /// Registers the hosts in a request and returns them as resolved. The steps are: copy the
        /// hosts, add them to the cache, check that SM core is installed, and, for non-internal
        /// requests, look up each host's details and configuration. The registration file is then
        /// loaded, duplicates against it are checked, the remaining stored entries are appended
        /// after the new ones, and the file is written. The response lists only the new hosts. Any
        /// exception is reported and null is returned.
        /// </summary>
        public SmRegisterHostsResponse RegisterHosts(SmRegisterHostsRequest request)
        {
            bool bSuccess = false;
            SmRegisterHostsResponse response = null;
            SmHostInfo hostinofReg = null;
            
            try
            {
                // Internal requests skip the host-info lookup, the configuration checks and the
                // rejection of duplicates further down.
                bool isLocalRequest = SmWebServiceRequestHelper.IsInternalRequest(request);

                 // Create a response
                response = new SmRegisterHostsResponse();

                if (request == null || request.HostInfo == null || request.HostInfo.Hosts == null || request.HostInfo.Hosts.Count <= 0)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Invalid Input: The host registration request is not valid.");
                }

                hostinofReg = new SmHostInfo();
                // A separate SmHostInfo keeps the later merge with stored entries out of the
                // request's list. The host objects themselves are shared with the request.
                hostinofReg.Hosts.AddRange(request.HostInfo.Hosts);

                HostCacheManager manager = HostCacheManager.GetUniqueInstance(SMCacheConstants.HostCacheManager);
                LogUtility.WriteLog("Registering the host for cache management");
                // The hosts enter the cache before the install check, the duplicate check and the
                // file write.
                manager.AddHostToCache(hostinofReg.Hosts);
                LogUtility.WriteLog("Registering the host for cache management completed");
               
                string strError = String.Empty;
                // IsSMCoreInstalled is given the whole request and returns its reason through
                // strError when the result is false.
                bool isSMCoreInstalled = SmConfigurationManager.IsSMCoreInstalled(request, out strError);
                if (!isSMCoreInstalled)
                {
                    LogUtility.WriteLog(string.Format("Checking if the host IsSMCoreInstalled is installed returned false..{0}",
                                                    strError));
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError(strError);
                }

                if (!isLocalRequest)
                {
                    // For non-internal requests, each entry is replaced in place by the details
                    // GetHostInfo returns, which may turn a name into an SmCluster.
                    GetHostInfo(hostinofReg);
                }

                response.HostInfo = new SmHostInfo();                
                // The response holds the same host objects as hostinofReg. The configuration
                // results and statuses set below are therefore also what gets serialized to the
                // file.
                response.HostInfo.Hosts.AddRange(hostinofReg.Hosts);
                
                if (!isLocalRequest)
                {
                    foreach(SmHost host in response.HostInfo.Hosts)
                    {
                        List<string> lstString = new List<string>();
                        bool bLocal = true;
                        // For a cluster, a member the cache reports as down sets AllHostsUp to
                        // false, is listed in the message and is skipped. A member found in the
                        // WMI member list is checked. Its result affects the cluster's
                        // SMCoreConfigured only if WMI reports that member as eHostUp. For
                        // example, with members A (down in cache), B (up in WMI, not configured)
                        // and C (absent from WMI), the result is AllHostsUp false and
                        // SMCoreConfigured false, and C changes nothing.
                        if (host is SmCluster)
                        {
                            LogUtility.WriteLog(string.Format("IsSMcoreConfigured called for host  = {0} since its a cluster", host.Name));
                            List<SmHost> clusterHosts = null;
                            SMWMIClusterWrapper smWMIClusterWrapper = new SMWMIClusterWrapper(host.Name);
                            // If GetClusterMembers leaves clusterHosts null, GetHostFromList
                            // returns null for every member. No member is then checked, and the
                            // cluster keeps SMCoreConfigured as true.
                            smWMIClusterWrapper.GetClusterMembers(out clusterHosts);

                            SmCluster cluster = host as SmCluster;
                            bool SMcoreConfigured = true;
                            bool AllHostsUp = true;
                            StringBuilder sbDeadHosts = new StringBuilder();
                            foreach (string clusterMember in cluster.Members)
                            {
                                List<string> lstlString = new List<string>();
                           
                                LogUtility.WriteLog(string.Format("Before calling IsSMcoreConfigured on host  = {0}", clusterMember));
                                SmHost clusterMemberHost = GetHostFromList(clusterHosts, clusterMember);
                            
                                if (manager.GetHostStatus(clusterMember) == SmHostStatus.eHostDown)
                                {
                                    AllHostsUp = false;
                                    sbDeadHosts.Append(clusterMember + "  ");
                                    LogUtility.WriteLog(string.Format("RegisterHosts: host  = {0} is down in the cluster. ", clusterMember));
                                    continue;
                                }
                                bool SMcoreConfigured1 = true;
                                if (clusterMemberHost != null)
                                {
                                    SMcoreConfigured1 = SMcoreConfigured1 && SmConfigurationManager.IsSMcoreConfigured(clusterMember, host.Port,
                                                                        host.Name, clusterMemberHost.HostStatus, out lstlString, out bLocal);
                                }

                                if (clusterMemberHost != null && clusterMemberHost.HostStatus == SmHostStatus.eHostUp)
                                {
                                    SMcoreConfigured = SMcoreConfigured && SMcoreConfigured1;
                                }
                                LogUtility.WriteLog(string.Format("After calling IsSMcoreConfigured on host  = {0} and result = {1}", clusterMember, SMcoreConfigured));
                                // lstlString is recreated for each member, so a member skipped as
                                // down adds no configuration messages of its own.
                                lstString.AddRange(lstlString);
                            }
                            
                            host.SMCoreConfigured = SMcoreConfigured;
                            ((SmCluster)host).AllHostsUp = AllHostsUp;
                            if (!AllHostsUp)
                            {
                                // The notes about unreachable hosts come after all per-member
                                // messages, and the first one names every down member.
                                lstString.Add("Could not establish the connection to one or more hosts." + sbDeadHosts.ToString());
                                lstString.Add("This could be because the target host is down or SnapManager for Hyper-V webservice is not started on the target host");
                                lstString.Add("Please make sure that target host is running and the SnapManager for Hyper-V webservice is started as well.");
                            }

                            host.ConfigurationMessageList = lstString;
                            LogUtility.WriteLog(string.Format("IsSMcoreConfigured done for host  = {0} and result = {1}", host.Name, SMcoreConfigured));

                        }
                        else
                        {
                            // A standalone host is checked with an empty cluster name and true as
                            // the fourth argument. GetRegisteredHosts passes false in that
                            // position.
                            host.SMCoreConfigured = SmConfigurationManager.IsSMcoreConfigured(host.Name, host.Port, string.Empty, true, out lstString, out bLocal);
                            host.ConfigurationMessageList = lstString;
                        }
                        // Status is read from the cache after the configuration check, for
                        // clusters and standalone hosts alike.
                        host.HostStatus = manager.GetHostStatus(host.Name);                       
                    }
                }

                // The registration file lives in the directory of the installed path, under the
                // file name held in HostRegistrationData. UnRegisterHosts and GetRegisteredHosts
                // build the same path, so all three must stay in step.
                string fileName = RegistryManager.SMHVInstalledPath;             
                fileName = Path.GetDirectoryName(fileName);
                String fileToOpen = HostRegistrationData._host_reg_info;
                fileName = Path.Combine(fileName, fileToOpen);

                LogUtility.WriteLog("Checking if the host registration file exists ...");
                if (File.Exists(fileName))
                {
                    LogUtility.WriteLog("the host registration file exists .");
                    // The cast yields null if the file does not deserialize to an SmHostInfo. The
                    // null checks below then skip the merge.
                    SmHostInfo hostInfo = SnapMgrHelper.SmSerializer.DeSerialize<SmHostInfo>(fileName) as SmHostInfo;
                    string strerr = string.Empty;
                    // New hosts are compared against stored ones by short name (the text before
                    // the first dot) and domain. A duplicate rejects only non-internal requests.
                    // Internal requests continue, and their entries take the place of the matching
                    // stored ones.
                    bool bret = CheckForDuplicates(hostinofReg, hostInfo, out strerr);
                    if (bret && !isLocalRequest)
                    {
                        strerr = string.Format("An error occurred while processing host registration.\n {0}", strerr);
                        SnapMgrHelper.SmExceptionHandler.ProcessSmError(strerr);
                    }
                    if (hostInfo != null && hostInfo.Hosts != null
                        && hostinofReg != null && hostinofReg.Hosts != null)
                    {
                        // The stored list keeps only the entries whose full name and domain match
                        // no new host. For example, stored [A/D1, B/D1] and new [a/d1] leave
                        // [B/D1]. If either list is empty the result is null, and the next check
                        // skips appending.
                        hostInfo.Hosts = GetModifiedHostList(hostinofReg, hostInfo);

                    }
                    if (hostInfo != null && hostInfo.Hosts != null && hostInfo.Hosts.Count > 0)
                    {   
                        // The list written is the new hosts first, followed by the stored hosts
                        // they did not replace.
                        hostinofReg.Hosts.AddRange(hostInfo.Hosts);
                    }
                }

                LogUtility.WriteLog("Serializing the host registration information ");
                // The whole file is rewritten. When no file existed, it receives only the new
                // hosts.
                SnapMgrHelper.SmSerializer.Serialize<SmHostInfo>(hostinofReg, fileName);
                LogUtility.WriteLog("Serialization of host registration information completed");
                // bSuccess is set only after the write, so the finally block logs for any path
                // that failed before this point.
                bSuccess = true;

                return response;
            }
            catch (Exception smException)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occurred while executing the RegisterHost request.", smException);
                return null;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occurred while executing the RegisterHost request.");
                return null;
            }
            finally
            {
                if (!bSuccess)
                {
                    LogUtility.WriteLog("UnRegistering the host from the cache manager since the RegisterHost is not success");
                }
            }
        }

        // Helper function to check if host pre exists in host list
        private static bool CheckIfHostExists(SmHostInfo hostInfo, SmHost host)
        {
            // Matches hosts on the part of the name before the first dot, ignoring case, together
            // with an equal Domain. For example, "srv1.corp.local" and "SRV1" in the same domain
            // match, while the same names in different domains do not. A null host or an empty
            // list returns false.
            if (host == null || hostInfo == null || hostInfo.Hosts == null || hostInfo.Hosts.Count <= 0)
            {
                return false;
            }

            string[] ipPrefix = host.Name.Split('.');
            string hostName = ipPrefix[0];
            foreach (SmHost existing_host in hostInfo.Hosts)
            {
                string[] list_ipPrefix = existing_host.Name.Split('.');
                string list_hostName = list_ipPrefix[0];
                if ((list_hostName.ToLower() == hostName.ToLower()) && (existing_host.Domain.ToLower() == host.Domain.ToLower()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Combines two host lists with the new list winning. The result holds every new host,
        /// followed by each existing host that CheckIfHostExists finds no match for in the new
        /// list. If the new list is empty, the existingHosts object itself is returned; if the
        /// existing list is empty, newHosts itself is returned, not a copy. On error, whatever was
        /// merged so far is returned.
        /// </summary>
        public static SmHostInfo MergeHostInfo(SmHostInfo existingHosts, SmHostInfo newHosts)
        {
            SmHostInfo mergedHostInfo = new SmHostInfo();
            try
            {
                if (newHosts == null || newHosts.Hosts == null || newHosts.Hosts.Count <= 0){ return existingHosts;}
                if (existingHosts == null || existingHosts.Hosts == null || existingHosts.Hosts.Count <= 0){ return newHosts;}

                mergedHostInfo.Hosts.AddRange(newHosts.Hosts);


                // Identify common hosts.

                foreach (SmHost host in existingHosts.Hosts){
                    // An existing host that matches an imported one by short name and domain is
                    // dropped, so the imported entry takes its place.
                    if (!CheckIfHostExists(newHosts, host))
                    {
                        LogManager.Log(eLogLevel.Info, "Adding existing host {0} to new host list", host.Name);
                        mergedHostInfo.Hosts.Add(host);
                    }
                    else
                    {
                        LogManager.Log(eLogLevel.Info, "Existing host {0} will be overwritten with imported host.", host.Name);
                    }
                }
                return mergedHostInfo;
            }
            catch (Exception smException)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occurred while merging host information.", smException);
                return mergedHostInfo;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occurred while merging hosr information.");
                return mergedHostInfo;
            }
        }

        // Helper function to check if duplicate hosts are added
        protected bool CheckForDuplicates(SmHostInfo hostInfo, SmHostInfo hostInfoReg, out string strError)
        {
            strError = string.Empty;
            try
            {
                if (hostInfo == null || hostInfo.Hosts == null || hostInfo.Hosts.Count <= 0 || hostInfoReg == null ||
                    hostInfoReg.Hosts == null || hostInfoReg.Hosts.Count <= 0)
                {
                    return false;
                }

                SmHostInfo hostInfoDuplicates = new SmHostInfo();
                LogUtility.WriteLog("checking for duplicates against existing");
                // Check if same host is added again.
                foreach (SmHost host in hostInfo.Hosts)
                { 
                    if (CheckIfHostExists(hostInfoReg, host))
                    {
                        hostInfoDuplicates.Hosts.Add(host);
                    }
                }
                if (hostInfoDuplicates.Hosts.Count > 0)
                {
                    if (hostInfoDuplicates.Hosts.Count == 1)
                    {
                        strError = string.Format("The specified host is already registered.");
                    }
                    else
                    {
                        string strtemp = hostInfoDuplicates.GetHostList();
                        strError = string.Format("Error: The following hosts are already registered.\n {0}", strtemp);
                    }
                    return true;
                }
                return false;

            }
            catch (Exception smException)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occurred while checking for duplicates in host registration request.", smException);
                return false;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occurred while checking for duplicates in host registration request.");
                return false;
            }
        }

        /// <summary>
        /// Returns the Domain of the first host whose name equals hostName ignoring case. It
        /// returns an empty string when no host matches.
        /// </summary>
        public static string GetDomainNameforHost(string hostName, List<SmHost> Hosts )
        {
            string domainName = string.Empty;

             foreach (SmHost existing_host in Hosts)
              {
                  if (existing_host.Name.ToLower() == hostName.ToLower())
                 {
                     domainName = existing_host.Domain;
                     break;
                 }
              }
            return domainName;
        }

        /// <summary>
        /// Returns a copy of hostInfoReg's hosts without those whose full name and domain match any
        /// host in hostInfo, ignoring case. It returns null when either list is null or empty and
        /// on error, so callers must treat null as nothing left. Both RegisterHosts and
        /// UnRegisterHosts use it, with the new or removed hosts as the first argument.
        /// </summary>
        public List<SmHost> GetModifiedHostList(SmHostInfo hostInfo, SmHostInfo hostInfoReg)
        {
            if (hostInfo == null || hostInfo.Hosts == null || hostInfo.Hosts.Count <= 0 || hostInfoReg == null ||
                hostInfoReg.Hosts == null || hostInfoReg.Hosts.Count <= 0)
            {
                return null;
            }

            // The loop reads the original list while removing from this copy, so removals do not
            // disturb the enumeration.
            List<SmHost> hostList = new List<SmHost>(hostInfoReg.Hosts);

            try
            {
                foreach (SmHost existingHost in hostInfoReg.Hosts)
                {
                    foreach (SmHost host in hostInfo.Hosts)
                    {
                        if ((existingHost.Name.ToLower() == host.Name.ToLower()) && (existingHost.Domain.ToLower() == host.Domain.ToLower()))
                        {
                            hostList.Remove(existingHost);
                            // Once a stored entry is matched it is removed, and the search moves
                            // on to the next stored entry.
                            break;
                        }
                    }
                }
                return hostList;
            }
            catch (Exception smException)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occurred while creating ModifiedHostList in host unregistration request.", smException);
                return null;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occurred while creating ModifiedHostList in host unregistration request.");
                return null;
            }
        }

        /// <summary>
        /// Removes the requested hosts from the registration file. Each requested host is matched
        /// by full name and domain. Protection groups are updated for the removed hosts, then the
        /// file is rewritten and the hosts leave the cache. If the file is missing, an error is
        /// reported and nothing changes. Exceptions are reported and null is returned.
        /// </summary>
        public SmUnRegisterHostsResponse UnRegisterHosts(SmUnRegisterHostsRequest request)
        {
            try
            {
                LogUtility.WriteLog("SmHostRegistrationManager::UnRegisterHosts called");
                // Create a response
                SmUnRegisterHostsResponse response = new SmUnRegisterHostsResponse();

                if (request == null || request.HostInfo == null || request.HostInfo.Hosts == null || request.HostInfo.Hosts.Count <= 0)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Invalid Input: The host registration request is not valid.");
                }

                string fileName = RegistryManager.SMHVInstalledPath;
                fileName = Path.GetDirectoryName(fileName);
                String fileToOpen = HostRegistrationData._host_reg_info;
                fileName = Path.Combine(fileName, fileToOpen);

                LogUtility.WriteLog("Checking if the host registration file exists ...");
                if (File.Exists(fileName))
                {
                    SmHostInfo newhosts = new SmHostInfo();
                    LogUtility.WriteLog("the host registration file exists .");
                    SmHostInfo hostInfo = SnapMgrHelper.SmSerializer.DeSerialize<SmHostInfo>(fileName) as SmHostInfo;

                    // For example, stored [A, B, C] with request [B] leaves [A, C]. If the stored
                    // list is empty, null comes back and an empty list is written.
                    List<SmHost> updateHostlist = GetModifiedHostList(request.HostInfo, hostInfo);
                    if (updateHostlist != null && updateHostlist.Count > 0)
                    {
                        newhosts.Hosts.AddRange(updateHostlist);
                    }
                    // Protection groups are adjusted for every requested host before the file is
                    // rewritten, whether or not the host was in the file.
                    SmProtectionGroupManager.GetProtectionGroupMgr().ModifyProtectionGroupForUnRegisteredHosts(request.HostInfo);
                    LogUtility.WriteLog("Serializing the host registration information ");
                    SnapMgrHelper.SmSerializer.Serialize<SmHostInfo>(newhosts, fileName);
                    LogUtility.WriteLog("Serialization of host registration information completed");

                    LogUtility.WriteLog("UnRegistering the host for cache management");
                    HostCacheManager manager = HostCacheManager.GetUniqueInstance(SMCacheConstants.HostCacheManager);
                    // The cache removal uses the requested list, including names that were never
                    // registered.
                    manager.RemoveHostFromCache(request.HostInfo.Hosts);
                    LogUtility.WriteLog("UnRegistering the host for cache management completed");
                }
                else
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: The host registration information xml does not exist.");
                }
                LogUtility.WriteLog("SmHostRegistrationManager::UnRegisterHosts finished successfully");
                return response;
            }
            catch (Exception smException)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occurred while executing the UnRegisterHost request.", smException);
                return null;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occurred while executing the UnRegisterHost request.");
                return null;
            }
            finally
            {
                LogUtility.WriteLog("SmHostRegistrationManager::UnRegisterHosts returned");
            }
        }

        /// <summary>
        /// Returns the first host whose name equals hostname ignoring case. It returns null for a
        /// null list, an empty name or no match.
        /// </summary>
        private SmHost GetHostFromList(List<SmHost> listHosts, string hostname)
        {
            SmHost result = null;
            if (listHosts == null || string.IsNullOrEmpty(hostname))
            {
                return result;
            }

            foreach (SmHost host in listHosts)
            {
                if (host.Name.ToLower() == hostname.ToLower())
                {
                    result = host;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the registration file's contents. For non-internal requests with
        /// CheckSMCoreConfigured set, each host's status and SM core configuration are refreshed,
        /// using the same cluster rules as RegisterHosts, and the file is rewritten with the
        /// results. Every non-internal request then has statuses filled in from the cache. Internal
        /// requests receive the entries exactly as stored.
        /// </summary>
        public SmGetRegisteredHostsResponse GetRegisteredHosts(SmGetRegisteredHostsRequest request)
        {
            try
            {

                // Create a response
                SmGetRegisteredHostsResponse response = new SmGetRegisteredHostsResponse();

                if (request == null)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Invalid Input: The get registered hosts information request is not valid.");
                }

                bool isLocalRequest = SmWebServiceRequestHelper.IsInternalRequest(request);

                string fileName = RegistryManager.SMHVInstalledPath;
                fileName = Path.GetDirectoryName(fileName);
                String fileToOpen = HostRegistrationData._host_reg_info;
                fileName = Path.Combine(fileName, fileToOpen);

                LogUtility.WriteLog(eLogLevel.Verbose, "Checking if the host registration file exists ...");
                if (!File.Exists(fileName))
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: The host registration information xml does not exist.");
                }

                LogUtility.WriteLog(eLogLevel.Verbose, "DeSerializing the host registration information ");
                response.HostInfo = SnapMgrHelper.SmSerializer.DeSerialize<SmHostInfo>(fileName) as SmHostInfo;

                // This branch persists the refreshed configuration fields, so later internal reads
                // of the file see them.
                if (!isLocalRequest && request.CheckSMCoreConfigured)
                {
                     HostCacheManager manager = HostCacheManager.GetUniqueInstance(SMCacheConstants.HostCacheManager);

                     foreach (SmHost host in response.HostInfo.Hosts)
                     {
                         // Status is set first so each host carries a current status while its
                         // configuration is examined.
                         GetHostStatus(host);
                         List<string> lstString = new List<string>();
                         bool bLocal = true;
                         if (host is SmCluster)
                         {
                             LogUtility.WriteLog(eLogLevel.Verbose, string.Format("IsSMcoreConfigured called for host  = {0} since its a cluster", host.Name));
                             List<SmHost> clusterHosts = null;
                             SMWMIClusterWrapper smWMIClusterWrapper = new SMWMIClusterWrapper(host.Name);
                             smWMIClusterWrapper.GetClusterMembers(out clusterHosts);

                             SmCluster cluster = host as SmCluster;
                             bool SMcoreConfigured = true;
                             bool AllHostsUp = true;
                             StringBuilder sbDeadHosts = new StringBuilder();
                             foreach (string clusterMember in cluster.Members)
                             {
                                 List<string> lstlString = new List<string>();

                                 LogUtility.WriteLog(eLogLevel.Verbose, string.Format("Before calling IsSMcoreConfigured on host  = {0}", clusterMember));
                                 SmHost clusterMemberHost = GetHostFromList(clusterHosts, clusterMember);

                                 // The member's status is taken from the host cache. The WMI
                                 // status is used only to decide whether the member's
                                 // configuration result counts.
                                 if (manager.GetHostStatus(clusterMember) == SmHostStatus.eHostDown)
                                 {
                                     AllHostsUp = false;
                                     sbDeadHosts.Append(clusterMember + "  ");
                                     LogUtility.WriteLog(string.Format("RegisterHosts: host  = {0} is down in the cluster. ", clusterMember));
                                     continue;     // Skip check on this member node. (Let us check SMCore for other up nodes.)
                                 }
                                bool SMcoreConfigured1 = true;
                                if (clusterMemberHost != null)
                                {
                                    SMcoreConfigured1 = SMcoreConfigured1 && SmConfigurationManager.IsSMcoreConfigured(clusterMember, host.Port,
                                                                        host.Name, clusterMemberHost.HostStatus, out lstlString, out bLocal);
                                }

                                   if (clusterMemberHost != null && clusterMemberHost.HostStatus == SmHostStatus.eHostUp)
                                   {
                                       SMcoreConfigured = SMcoreConfigured && SMcoreConfigured1;
                                   }
                                   LogUtility.WriteLog(eLogLevel.Verbose, string.Format("After calling IsSMcoreConfigured on host  = {0} and result = {1}", clusterMember, SMcoreConfigured));
                                   lstString.AddRange(lstlString);
                               }

                             host.SMCoreConfigured = SMcoreConfigured;
                             ((SmCluster)host).AllHostsUp = AllHostsUp;
                             if (!AllHostsUp)
                             {
                                 lstString.Add("Could not establish the connection to one or more hosts.Down hosts are : " + sbDeadHosts.ToString());
                                 lstString.Add("This could be because the target host is down or SnapManager for Hyper-V webservice is not started on the target host");
                                 lstString.Add("Please make sure that target host is running and the SnapManager for Hyper-V webservice is started as well.");
                             }

                             host.ConfigurationMessageList = lstString;
                             LogUtility.WriteLog(string.Format("IsSMcoreConfigured done for host  = {0} and result = {1}", host.Name, SMcoreConfigured));

                         }
                         else
                         {
                             // A standalone host is checked with false as the fourth argument,
                             // unlike the true passed in RegisterHosts.
                             host.SMCoreConfigured = SmConfigurationManager.IsSMcoreConfigured(host.Name, host.Port, string.Empty, false, out lstString, out bLocal);
                             host.ConfigurationMessageList = lstString;
                         }
                    }
                     SmHostInfo hostInfoModified = new SmHostInfo();
                     if (response.HostInfo != null && response.HostInfo.Hosts != null && response.HostInfo.Hosts.Count > 0)
                     {
                         hostInfoModified.Hosts.AddRange(response.HostInfo.Hosts);
                         // The file is rewritten only when there is at least one host.
                         SnapMgrHelper.SmSerializer.Serialize<SmHostInfo>(hostInfoModified, fileName);
                     }
                     LogUtility.WriteLog(eLogLevel.Verbose, "DeSerialization of host registration information completed");
                }

                // Statuses are filled for every non-internal request, including those that skipped
                // the configuration branch.
                if (!isLocalRequest)
                {
                    foreach (SmHost host in response.HostInfo.Hosts)
                    {
                        GetHostStatus(host);
                    }
                }
                return response;
            }
            catch (Exception smException)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occurred while processing the get registered hosts information request.", smException);
                return null;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occurred while processing the get registered hosts information request.");
                return null;
            }
        }

        /// <summary>
        /// Copies the status that GetHostStatus(SmGetHostStatusRequest) returns onto the host. A
        /// null response, or any exception, leaves the existing HostStatus in place. A null host or
        /// empty name is ignored.
        /// </summary>
        private void GetHostStatus(SmHost host)
        {
            try
            {
                if (host == null || string.IsNullOrEmpty(host.Name))
                {
                    return;
                }

                LogUtility.WriteLog(eLogLevel.Verbose, "GetHostStatus called");
                SmGetHostStatusRequest hostStatusRequest = new SmGetHostStatusRequest();
                hostStatusRequest.Host = host.Name;
                SmGetHostStatusResponse hostStatusResponse = GetHostStatus(hostStatusRequest);

                if (hostStatusResponse != null)
                {
                       host.HostStatus = hostStatusResponse.HostStatus;
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("GetHostStatus thrown an exception = " + e.Message);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "GetHostStatus returned");
            }
        }

        /// <summary>
        /// Describes the host named in the request. The port is recorded in PortHelper, and WMI is
        /// asked whether the host is a cluster, first by name and once more by IP if that throws.
        /// When the answer is a cluster whose name equals the requested host ignoring case, an
        /// SmCluster is built with the request's credentials, the CIMV2 host data and the member
        /// names. Each member is added to the cache and port map with the request's port. Otherwise
        /// a plain SmHost is built.
        /// </summary>
        public SmGetHostInfoResponse GetHostInfo(SmGetHostInfoRequest request)
        {
            try
            {
                CIMV2Wrapper wrapper = null;
                SMWMIClusterWrapper smWMIClusterWrapper = null;
                LogUtility.WriteLog("Enter GetHostInfo webservice method");
                // Create a response
                SmGetHostInfoResponse response = new SmGetHostInfoResponse();

                if (request == null || string.IsNullOrEmpty(request.Host))
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Invalid Input: The GetHostInfo information request is not valid.");
                }
                // The port is recorded before any WMI call, so the mapping stays even if the
                // lookup fails.
                PortHelper.GetPortHelper().AddPort(request.Host,request.Port);
                List<string> clusterMembers = new List<string>();
                string clusterName = string.Empty;
                bool bRet = false;

                try
                {
                    wrapper = new CIMV2Wrapper(request.Host);
                    smWMIClusterWrapper = new SMWMIClusterWrapper(request.Host);
                    LogUtility.WriteLog("smWMIClusterWrapper.IsClusterSystem to get the cluster nodes using hostname");
                    bRet = smWMIClusterWrapper.IsClusterSystem(out clusterName, out clusterMembers);
                }
                catch (Exception) // if hostname is not resolving, so let call again with IP
                {
                    LogUtility.WriteLog("Retrying smWMIClusterWrapper.IsClusterSystem to get the cluster nodes using IP");
                    // If this retry also throws, the outer catch reports the error and returns
                    // null.
                    wrapper = new CIMV2Wrapper(request.IP);
                    smWMIClusterWrapper = new SMWMIClusterWrapper(request.IP);
                    bRet = smWMIClusterWrapper.IsClusterSystem(out clusterName, out clusterMembers);
                }

                // For example, requesting "CLUS1" where WMI reports cluster "clus1" builds a
                // cluster. Requesting "NODE1" inside that cluster reports true with a different
                // name, so it builds a plain host.
                if (bRet && clusterName.ToLower() == request.Host.ToLower())
                {
                    SmCluster cluster = new SmCluster();
                    cluster.Name = clusterName;
                    cluster.Port = request.Port;
                    cluster.UserName = request.UserName;
                    cluster.Password = request.Password;
                    cluster.Domain = request.Domain;
                    cluster.IP = request.IP;

                    // The wrapper fills the host's data from whichever connection succeeded, by
                    // name or by IP.
                    wrapper.GetHostData(cluster);
                    cluster.Members = clusterMembers;
                    response.HostInfo = cluster;
                    if (clusterMembers != null)
                    {
                        HostCacheManager hostcacheInstance = HostCacheManager.GetUniqueInstance(SMCacheConstants.HostCacheManager);
                        // Registering each member's port here is what lets later PortHelper
                        // lookups by node name, as in ReplicateHostList, find a port.
                        clusterMembers.ForEach(node =>
                        {
                            hostcacheInstance.AddHostToCache(new SmHost {Name = node, Port = request.Port});
                            PortHelper.GetPortHelper().AddPort(node, request.Port);
                        });
                    }
                }
                else
                {
                    SmHost host = new SmHost();
                    host.Name = request.Host;
                    host.Port = request.Port;
                    host.UserName = request.UserName;
                    host.Password = request.Password;
                    host.Domain = request.Domain;
                    host.IP = request.IP;
                    wrapper.GetHostData(host);
                    response.HostInfo = host;
                }
                return response;
            }
            catch (Exception smException)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occurred while processing the GetHostInfo information request.", smException);
                return null;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occurred while processing the get registered hosts information request.");
                return null;
            }
            finally
            {
                LogUtility.WriteLog("Finish GetHostInfo webservice method");
            }
        }
       
        /// <summary>
        /// Reports a host's status from the cache. While the cache is disabled, every host is
        /// reported as eHostUp without any lookup. An invalid request is reported through
        /// ProcessSmError, and any exception returns null instead of a response.
        /// </summary>
        public SmGetHostStatusResponse GetHostStatus(SmGetHostStatusRequest request)
        {
            SmGetHostStatusResponse resp = new SmGetHostStatusResponse();
            try
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "Enter GetHostStatus webservice method");

                if (request == null || string.IsNullOrEmpty(request.Host))
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Invalid Input: GetHostStatus information request is not valid.");
                }

                HostCacheManager manager = HostCacheManager.GetUniqueInstance(SMCacheConstants.HostCacheManager);

                if (!manager.IsCacheEnabled)
                {
                    LogUtility.WriteLog("Cache disabled, so returning host status as true");
                    resp.HostStatus = SmHostStatus.eHostUp;
                    return resp;
                }

                manager = HostCacheManager.GetUniqueInstance(SMCacheConstants.HostCacheManager);
                resp.HostStatus = manager.GetHostStatus(request.Host);
            }
            catch (Exception smException)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occurred while processing the GetHostStatus information request.", smException);
                return null;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occurred while processing the GetHostStatus information request.");
                return null;
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "Finish GetHostStatus webservice method");
            }
            return resp;
        }

        /// <summary>
        /// Asks the cache manager to poll host statuses and returns an empty response. It returns
        /// null if an exception occurs. The request's content is not used beyond the null check.
        /// </summary>
        public SmRefreshHostResponse RefreshHostStatus(SmRefreshHostRequest request)
        {
            SmRefreshHostResponse resp = new SmRefreshHostResponse();
            try
            {
	
	            LogUtility.WriteLog("Enter RefreshHostStatus webservice method");

                if (request == null)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Invalid Input: RefreshHostStatus information request is not valid.");
                }

                HostCacheManager manager = HostCacheManager.GetUniqueInstance(SMCacheConstants.HostCacheManager);                
                manager.PollHostStatus();
            }
            catch (Exception smException)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occurred while processing the RefreshHostStatus information request.", smException);
                return null;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occurred while processing the RefreshHostStatus information request.");
                return null;
            }
            finally
            {
                LogUtility.WriteLog("Finish RefreshHostStatus webservice method");
            }
            return resp;
        }
        
        public SmClusterHostResponse IsClusterSystem(SmClusterHostRequest request)
        {
            SmClusterHostResponse response = new SmClusterHostResponse();
            try{
                return response;
            }
            catch (Exception smException)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occurred while processing the RefreshHostStatus information request.", smException);
                return null;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occurred while processing the RefreshHostStatus information request.");
                return null;
            }
            finally
            {
                LogUtility.WriteLog("Finish RefreshHostStatus webservice method");
            }
        }
    
        /// <summary>
        /// Finds one registered host by name through the local web service. The request's
        /// CheckSMCoreConfigured is set from bIsSMConfigured, and unlike GetManagedHosts the
        /// request is not passed to SetInternalRequest. The first host whose name matches ignoring
        /// case is returned. An empty name, an empty response or no match gives null, and so does
        /// an exception, which is logged.
        /// </summary>
        public static SmHost GetRegisteredHost(string hostName, bool bIsSMConfigured)
        {
            SmHost smHost = null;
            if (string.IsNullOrEmpty(hostName))
            {
                return smHost;
            }

            LogUtility.WriteLog(string.Format("GetRegisteredHost called for hostName = {0}", hostName));
            try
            {
                SmGetRegisteredHostsResponse response = new SmGetRegisteredHostsResponse();
                SmGetRegisteredHostsRequest request = new SmGetRegisteredHostsRequest();
                request.CheckSMCoreConfigured = bIsSMConfigured;
                SnapManagerServer server = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));

                response = ((ISmHostManagement)HostRegistrationMgmtServiceClientFactory.CreateInstance(server).channel).GetRegisteredHosts(request);

                if (response == null || response.HostInfo == null || response.HostInfo.Hosts == null || response.HostInfo.Hosts.Count == 0)
                {
                    LogUtility.WriteLog("GetRegistered Host could not find the list of host registered, returning");
                    return smHost;
                }

                foreach (SmHost host in response.HostInfo.Hosts)
                {
                    if (host.Name.ToLower() == hostName.ToLower())
                    {
                        smHost = host;
                        break;
                    }
                }
                return smHost;
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(string.Format("GetReigsteredHost returned an error = {0}", e.Message));
                return null;
            }
            finally
            {
                LogUtility.WriteLog("GetReigsteredHost returned");
            }
        }

        /// <summary>
        /// Asks the host's own web service, at its name and port, for its drive list. A null host
        /// or empty name returns an empty list, and so does an exception, which is logged. A
        /// non-null response's Drives is returned as given.
        /// </summary>
        public List<string> GetDrives(SmHost hostName)
        {
            List<string> drives = new List<string>();

            if (hostName == null || string.IsNullOrEmpty(hostName.Name))
            {
                LogUtility.WriteLog("GetDrives Hostname supplied is empty, returning");
                return drives;
            }

            LogUtility.WriteLog(string.Format("GetDrives called for hostName = {0}", hostName));
            try
            {
                SmGetHostDrivesResponse response = new SmGetHostDrivesResponse();
                SmGetHostDrivesRequest request = new SmGetHostDrivesRequest();
                SnapManagerServer server = new SnapManagerServer(hostName.Name, hostName.Port);
                response = ((ISmHostManagement)HostRegistrationMgmtServiceClientFactory.CreateInstance(server).channel).GetHostDrives(request);

                if (response != null)
                {
                    drives = response.Drives;
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(string.Format("GetDrives thrown an exception reason = {0}", e.Message));
            }
            finally
            {
                LogUtility.WriteLog("GetDrives returned");
            }
            return drives;
        }
        #endregion Constructors
    }
}
