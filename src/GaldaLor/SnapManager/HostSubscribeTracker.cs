/*
 * Tracks which SnapManager hosts this process has subscriptions with, keeping their lower-cased
 * names in hostlist under m_mutex. The list of registered hosts comes from the host registration
 * service on the local machine, reached through HostRegistrationMgmtServiceClientFactory on the
 * local port. The same local service answers CheckSMHVAvailable's up-or-down query. The Subscribe
 * overloads pass SmHostInfo, SmCluster and SmHost down to Subscribe(string), which checks
 * availability, creates the host's subscription client and records the name. UnSubscribe(string)
 * shuts that host down in ten client factories and removes it from the list, while Initialize
 * subscribes localhost and then every other registered host.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GaldaLor.SnapManager
{
    public class HostSubscribeTracker
    {
        /// <summary>
        /// Holds lower-cased names of hosts whose subscription was set up. Subscribe(string) adds
        /// each name only once, and the unsubscribe methods remove it.
        /// </summary>
        protected List<string> hostlist = new List<string>();
        /// <summary>
        /// Shared instance, created lazily by GetHostSubscribeTracker.
        /// </summary>
        static HostSubscribeTracker hostSubscribeTracker;
        
        public List<string> HostList
        {
            get
            {
                // Returns the list itself rather than a copy, so callers see later additions and
                // removals.
                return hostlist;
            }
        }
        /// <summary>
        /// Serializes availability checks, client creation or shutdown, and list changes across
        /// Subscribe(string), UnSubscribeEvents and UnSubscribe(string).
        /// </summary>
        protected object m_mutex = new object();
        public HostSubscribeTracker()
        {
        }

        public void ReSubscribe(string hostName)
        {
            LogUtility.WriteLog("ReSubscribe called");
            try
            {
                // A null or empty name returns before any remote call is made.
                if (string.IsNullOrEmpty(hostName))
                {
                    return;
                }
                SmGetRegisteredHostsResponse smResponse = new SmGetRegisteredHostsResponse();
                SmGetRegisteredHostsRequest smRequest = new SmGetRegisteredHostsRequest();

                SnapManagerServer localserver = new SnapManagerServer(PortConstants.LOCALHOST,
                    PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));

                // Only hosts currently registered with the local service can be resubscribed; a
                // name missing from that list leads to nothing.
                smResponse = HostRegistrationMgmtServiceClientFactory.CreateInstance(localserver).channel.GetRegisteredHosts(smRequest);
                if(smResponse == null)
                {
                    return;
                }
                // Names are compared without regard to case, and only the first match is
                // subscribed. Because host is typed SmHost, the SmHost overload is chosen at
                // compile time, so a cluster entry is subscribed by its own Name rather than by
                // its members.
                foreach (SmHost host in smResponse.HostInfo.Hosts)
                {
                    if (host.Name.ToLower() == hostName.ToLower())
                    {
                        Subscribe(host);
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed here, whereas Initialize rethrows them.
                LogUtility.WriteLog("ReSubscribe thrown an exception reason = " + e.Message);
            }
            finally
            {
                LogUtility.WriteLog("ReSubscribe finished");
            }
        }


        public void Initialize()
        {
            LogUtility.WriteLog("HostSubscribeTracker Initialize called");
            try
            {
                SmGetRegisteredHostsResponse smResponse = new SmGetRegisteredHostsResponse();
                SmGetRegisteredHostsRequest smRequest = new SmGetRegisteredHostsRequest();

                SnapManagerServer localserver = new SnapManagerServer(PortConstants.LOCALHOST,
                    PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));

                smResponse = HostRegistrationMgmtServiceClientFactory.CreateInstance(localserver).channel.GetRegisteredHosts(smRequest);
                // A null response returns before anything is subscribed, including localhost.
                if (smResponse == null)
                {
                    return;
                }
                // localhost is subscribed before the loop. Below, a registered host whose name
                // matches this machine's name is skipped; e.g. a MachineName of "HV01" skips a
                // host named "hv01".
                Subscribe("localhost");
                String machine = System.Environment.MachineName;
                
                foreach (SmHost host in smResponse.HostInfo.Hosts)
                {
                    // A plain host with an empty name also passes this test, but it ends as a
                    // no-op in Subscribe(string).
                    if (string.IsNullOrEmpty(host.Name) || host.Name.ToLower() != machine.ToLower())
                    {
                        // Clusters are expanded into their members, while plain hosts are
                        // subscribed by name.
                        if (host is SmCluster)
                        {
                            SmCluster clusterHost = host as SmCluster;
                            Subscribe(clusterHost);
                        }
                        else
                        {
                            Subscribe(host);
                        }
                    }
                }

                

            }
            catch (Exception e)
            {
                LogUtility.WriteLog(String.Format("HostSubscribeTracker Initialize thrown an exception reason = {0}", e.Message));
                // A failure from a plain host ends the whole pass and is rethrown. Hosts
                // subscribed before it stay in hostlist.
                throw e;
            }
            finally
            {
                LogUtility.WriteLog("HostSubscribeTracker Initialize finished");
            }
        }

        public void Subscribe(SmCluster clusterName)
        {
            LogUtility.WriteLog("HostSubscribeTracker Subscribe called for SmCluster");
            if (clusterName == null)
            {
                return;
            }
           

            try
            {
                // Each member is subscribed separately and its exception is only logged, so one
                // down or failing node does not stop the rest.
                foreach (string member in clusterName.Members)
                {
                    try
                    {
                        Subscribe(member);
                    }
                    catch (Exception e)
                    {
                        LogUtility.WriteLog("Subscribe thrown an exception reason = " + e.Message);
                    }
                }


            }
            catch (Exception e)
            {
                // Reached only for failures outside a single member's subscription, such as a null
                // Members list.
                throw e;
            }
            finally
            {
                LogUtility.WriteLog("HostSubscribeTracker Subscribe finished for Smcluster");
            }
        }

        public void Subscribe(SmHost hostname)
        {
            LogUtility.WriteLog("HostSubscribeTracker Subscribe called for SmHost");
            if (hostname == null)
            {
                return;
            }
            try
            {
                // Delegates by Name, so a null or empty Name ends as a no-op in Subscribe(string).
                Subscribe(hostname.Name);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                LogUtility.WriteLog("HostSubscribeTracker Subscribe finished for SmHost");
            }
        }
        public void Subscribe(string hostname)
        {
            // Lower-casing makes hostlist entries case-insensitive, so "HV01" and "hv01" become
            // one entry.
            hostname = string.IsNullOrEmpty(hostname) ? hostname : hostname.ToLower();
            LogUtility.WriteLog(String.Format("HostSubscribeTracker Subscribe called for hostname = {0}",hostname));
            if (string.IsNullOrEmpty(hostname))
            {
                return;
            }

            try
            {
                // The availability check, client creation and list update all run under one lock,
                // so concurrent subscribe and unsubscribe calls on this tracker cannot interleave.
                lock (m_mutex)
                {
                    // A host that is not reported up is skipped without being added, and the
                    // finally block still logs completion.
                    if (CheckSMHVAvailable(hostname) == false)
                    {
                        LogUtility.WriteLog("CheckSMHVAvailable returned false for hostName = " + hostname);
                        return; // no service is running
                    }
                    
                    SnapManagerServer svr = new SnapManagerServer(hostname, PortHelper.GetPortHelper().GetPort(hostname));
                    
                    // The returned client is discarded; only the side effects of this call matter
                    // here.
                    SnapMgrSubscriptionServiceClientFactory.CreateInstance(svr);
                   
                    // The Contains check stops a resubscribed host from being added twice.
                    if (!hostlist.Contains(hostname))
                    {
                        hostlist.Add(hostname);
                    }
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(String.Format("HostSubscribeTracker Subscribe thrown an exception for hostname = {0}, exception = {1}", hostname, e.Message));
                // The error is logged with the host name and rethrown, so the list-level overloads
                // decide whether to continue.
                throw e;
            }
            finally
            {
                LogUtility.WriteLog("HostSubscribeTracker Subscribe done for hostname = " + hostname);
            }
        }

        public void UnSubscribeEvents(string hostname)
        {
            hostname = string.IsNullOrEmpty(hostname) ? hostname : hostname.ToLower();
            LogUtility.WriteLog(String.Format("HostSubscribeTracker UnSubscribeEvents called for hostname = {0}", hostname));
            
            if (string.IsNullOrEmpty(hostname))
            {
                return;
            }

            SnapMgrSubscriptionClient svr = null;
            try
            {
                lock (m_mutex)
                {
                    if (CheckSMHVAvailable(hostname) == false)
                    {
                        LogUtility.WriteLog("CheckSMHVAvailable returned false for hostName = " + hostname);
                        return; // no service is running
                    }

                    SnapManagerServer server = new SnapManagerServer(hostname, PortHelper.GetPortHelper().GetPort(hostname));

                    // A client from CreateInstanceWithoutSubscription is used to send Unsubscribe
                    // on its channel. The name is removed from hostlist only if that call returns
                    // without an exception.
                    svr = SnapMgrSubscriptionServiceClientFactory.CreateInstanceWithoutSubscription(server);
                    svr.channel.Unsubscribe();
                    if (hostlist.Contains(hostname))
                    {
                        hostlist.Remove(hostname);
                    }
                }

            }
            catch (Exception e)
            {
                // Errors are logged and swallowed. Unlike UnSubscribe(string), this method shuts
                // down no client factory.
                LogUtility.WriteLog(String.Format("HostSubscribeTracker UnSubscribeEvents thrown an exception for hostname = {0}, exception = {1}", hostname, e.Message));   
                
            }
            finally
            {
                LogUtility.WriteLog(String.Format("HostSubscribeTracker UnSubscribeEvents done for hostname = {0}", hostname));
            }
        }

        
       

        /// <summary>
        /// The parameter shadows the hostlist field, so inside this method hostlist means the
        /// SmHostInfo argument.
        /// </summary>
        public void Subscribe(SmHostInfo hostlist)
        {
            if (hostlist == null)
            {
                return;
            }
            LogUtility.WriteLog(String.Format("HostSubscribeTracker Subscribe called for hostlist"));
            try
            {
                // Clusters go to the member-wise overload, which swallows per-member errors. An
                // error from a plain host stops the loop and is rethrown.
                foreach (SmHost host in hostlist.Hosts)
                {
                    if (host is SmCluster)
                    {
                        SmCluster clusterHost = host as SmCluster;
                        Subscribe(clusterHost);
                    }
                    else
                    {
                        Subscribe(host);
                    }
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(String.Format("HostSubscribeTracker Subscribe thrown an exception reason = {0}",e.Message));
                throw e;
            }
            finally
            {
                LogUtility.WriteLog("HostSubscribeTracker Subscribe finished for hostname");
            }
        }

        public void UnSubscribe(SmHost hostname)
        {
            try
            {
                // Dispatches on the runtime type. hostname must be non-null, because a null
                // reaches hostname.Name and the resulting exception is rethrown.
                if (hostname is SmCluster)
                {
                    SmCluster clusterHost = hostname as SmCluster;
                    UnSubscribe(clusterHost);
                }
                else
                {
                    UnSubscribe(hostname.Name);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public void UnSubscribe(SmCluster clusterName)
        {
            try
            {
                SnapManagerServer localserver = new SnapManagerServer(PortConstants.LOCALHOST,
                PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));

                SmGetRegisteredHostsResponse smResponse = new SmGetRegisteredHostsResponse();
                SmGetRegisteredHostsRequest smRequest = new SmGetRegisteredHostsRequest();

                // Members that are still registered as hosts with the local service are kept, and
                // only members missing from the registered list are unsubscribed. For example,
                // with members node1 and node2 and registered names clus1 and node2, only node1 is
                // unsubscribed.
                smResponse = HostRegistrationMgmtServiceClientFactory.CreateInstance(localserver).channel.GetRegisteredHosts(smRequest);
                bool found = false;
                foreach (string hostName in clusterName.Members)
                {
                    found = false;
                    foreach (SmHost host in smResponse.HostInfo.Hosts)
                    {
                        if (host.Name.ToLower() == hostName.ToLower())
                        {
                            found = true;
                            break;
                        }
                    }
                    if(found == false)
                    {
                        UnSubscribe(hostName);
                    }
                }
            }
            catch(Exception e)
            {
                throw e;
            }
        }
        public void UnSubscribe(string hostname)
        {
            // Unlike the Subscribe methods, this one does not accept a null hostname: ToLower runs
            // before the try block and the exception goes to the caller.
            hostname = hostname.ToLower();
            LogUtility.WriteLog(String.Format("HostSubscribeTracker UnSubscribe called for hostname = {0}", hostname));
           
            try
            {
                lock(m_mutex)
                {
                    // The host's client is shut down in each of these ten factories in turn. If
                    // one throws, the remaining shutdowns and the list removal are skipped, and
                    // the error is only logged.
                    BackupRepositoryClientFactory.ShutDownFactory(hostname);
                    ConfigMgmtServiceClientFactory.ShutDownFactory(hostname);
                    HostRegistrationMgmtServiceClientFactory.ShutDownFactory(hostname);
                    HyperVManagementClientFactory.ShutDownFactory(hostname);
                    JobsManagementClientFactory.ShutDownFactory(hostname);
                    ProtectionGroupManagementClientFactory.ShutDownFactory(hostname);
                    ProtectionServiceClientFactory.ShutDownFactory(hostname);
                    RecoveryServiceClientFactory.ShutDownFactory(hostname);
                    ReportManagementServiceClientFactory.ShutDownFactory(hostname);
                    SnapMgrSubscriptionServiceClientFactory.ShutDownFactory(hostname);

                    // remove this host from the list
                    hostlist.Remove(hostname);
                }
                
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(String.Format("HostSubscribeTracker UnSubscribe thrown an exception reason = {0}", e.Message));
               
            }
            finally
            {
                LogUtility.WriteLog(String.Format("HostSubscribeTracker UnSubscribe done for hostname = {0}", hostname));
            }
        }

        /// <summary>
        /// Asks the local host registration service for hostName's status and returns true only for
        /// eHostUp. It returns false for an empty name, a null response, any other status or any
        /// exception.
        /// </summary>
        public static bool CheckSMHVAvailable(string hostName)
        {
            bool bRet = false;
            if(string.IsNullOrEmpty (hostName))
            {
                return bRet;
            }
            LogUtility.WriteLog(eLogLevel.Verbose, "CheckSMHVAvailable called with host name = " + hostName);
            try
            {
                SmGetHostStatusRequest smRequest = new  SmGetHostStatusRequest();
                smRequest.Host = hostName;
                SnapManagerServer localserver = new SnapManagerServer(PortConstants.LOCALHOST,
                    PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));

                SmGetHostStatusResponse smResponse = HostRegistrationMgmtServiceClientFactory.CreateInstance(localserver).channel.GetHostStatus(smRequest);
                if (smResponse != null)
                {
                    SmHostStatus hostStatus = smResponse.HostStatus;
                    if (hostStatus == SmHostStatus.eHostUp)
                    {
                        bRet = true; // server is running
                    }
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("CheckSMHVAvailable thrown an exception = " + e.Message);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "CheckSMHVAvailable returned the value = " + bRet + " for host = " + hostName);
            }
            return bRet;
        
        }

        /// <summary>
        /// Creates the shared instance on the first call and returns that same instance on every
        /// later call.
        /// </summary>
        public static HostSubscribeTracker GetHostSubscribeTracker()
        {
            if (hostSubscribeTracker == null)
            {
                hostSubscribeTracker = new HostSubscribeTracker();
            }
            return hostSubscribeTracker;
        }
    }
}
