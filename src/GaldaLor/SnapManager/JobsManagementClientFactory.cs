/*
 * Caches one JobsManagementClient per server in a static dictionary keyed by the lower-cased
 * server name, and each method that reads or writes the dictionary holds objMutex. CreateInstance
 * is the entry point. It takes the cached client or builds one through CreateClient, pings it, and
 * replaces it when the ping fails or the channel is Faulted, Closing or Closed. RemoveClient only
 * drops a dictionary entry, while the ShutDownFactory overloads close open channels for all
 * servers or for one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    public class JobsManagementClientFactory
    {
        /// <summary>
        /// Keys are stored lower-cased, so "HV01" and "hv01" share one client.
        /// </summary>
        static Dictionary<string, JobsManagementClient> clientList = new Dictionary<string, JobsManagementClient>();
        static object objMutex = new object();

        //found
        public static JobsManagementClient ContainsKey(string serverName)
        {
            // lock can be re-entered by the same thread, so CreateClient and ShutDownFactory can
            // call this method while they already hold objMutex.
            lock (objMutex)
            {
                // A null serverName throws at this point.
                serverName = serverName.ToLower();
                JobsManagementClient client = null;
                if (clientList.ContainsKey(serverName))
                {
                    client = clientList[serverName];
                }
                return client;
            }
        }

        // not found
        private static JobsManagementClient CreateClient(SnapManagerServer svr)
        {
            try
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "JobsManagementClient  CreateClient called");
                JobsManagementClient client = null;
                JobsManagementClient newClient = null;
                // The client, which opens its channel while it is built, is created outside the
                // lock, so a slow connection does not block lookups for other servers.
                client = ContainsKey(svr.ServerName);
                if (client == null)
                {
                    newClient = new JobsManagementClient(svr);
                }
                lock (objMutex)
                {

                    // Checked again under the lock because another thread may have added a client
                    // meanwhile. For example, if two threads both miss and both build a client,
                    // the first adds its own and the second finds it here and closes the one it
                    // built.
                    client = ContainsKey(svr.ServerName);
                    if (client == null)
                    {
                        if (newClient == null)
                        {
                            // Reached when the first lookup found a client that was removed before
                            // the lock was taken. The client is then built while the lock is held.
                            newClient = new JobsManagementClient(svr);
                        }
                        // Stored under the lowered name, matching the key used by ContainsKey.
                        clientList.Add(svr.ServerName.ToLower(), newClient);
                        // Reading back through ContainsKey returns exactly the instance that was
                        // just added.
                        client = ContainsKey(svr.ServerName);
                    }
                    else
                    {
                        // If the first lookup found a client, newClient is still null here.
                        if (newClient != null)
                        {
                            newClient.CloseServiceChannel();
                        }
                    }
                }
                return client;
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(String.Format("JobsManagementClient  CreateClient thrown an exception reason = {0}", e.Message));
                // Construction failures are logged and rethrown to CreateInstance.
                throw e;
            }
        }

        // found but bad client
        public static void RemoveClient(string serverName)
        {
            lock (objMutex)
            {
                serverName = serverName.ToLower();
                if (clientList.ContainsKey(serverName))
                {
                    // Only the dictionary entry is removed; the removed client's channel is not
                    // closed here.
                    clientList.Remove(serverName);
                }
            }
            
        }

        /// <summary>
        /// Returns a cached client after a ping check; a CommunicationException or ObjectDisposedException from Ping or a
        /// Faulted, Closing or Closed channel triggers removal and a rebuild.
        /// </summary>
        public static JobsManagementClient CreateInstance(SnapManagerServer svr)
        {


            JobsManagementClient client = null;
            try
            {
                client = ContainsKey(svr.ServerName);
                if (client == null)
                {
                    LogUtility.WriteLog(eLogLevel.Verbose, "JobsManagement client channel creation first time");
                    client = CreateClient(svr);
                }

                LogUtility.WriteLog(eLogLevel.Verbose, String.Format("the JobsManagement client state = {0}",client.channel.State));
                bool bRet = true;
                try
                {
                    // Only CommunicationException and ObjectDisposedException mark the client as
                    // bad. Any other exception from Ping reaches the outer catch and is rethrown.
                    client.channel.Ping();
                }
                catch (CommunicationException e)
                {
                    LogUtility.WriteLog(String.Format("Ping for JobsManagement Service thrown a communication excepion, reason = {0}", e.Message));
                    bRet = false;
                }
                catch (ObjectDisposedException e)
                {
                    LogUtility.WriteLog(String.Format("Ping for JobsManagement Service found a closed channel, reason = {0}", e.Message));
                    bRet = false;
                }
                // Even after a successful ping, a Faulted, Closing or Closed channel causes a
                // rebuild. The old client is dropped from the cache and a new one is built through
                // CreateClient.
                if (bRet == false || (client != null && (client.channel.State ==  CommunicationState.Faulted || client.channel.State == CommunicationState.Closed || client.channel.State == CommunicationState.Closing)))
                {
                    LogUtility.WriteLog(eLogLevel.Verbose, "JobsManagement client channel is not stable, recreating the channel now");
                    RemoveClient(svr.ServerName);
                    LogUtility.WriteLog(eLogLevel.Verbose, "JobsManagement client channel creation another time after a fault");
                    client = CreateClient(svr);
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(String.Format("JobsManagement client channel creation thrown an excepion reason = {0}", e.Message));
                throw e;
            }

            return client;
        }

        /// <summary>
        /// Closes every Opened channel but leaves the entries in the cache. A later CreateInstance
        /// then finds the Closed state and rebuilds that server's client.
        /// </summary>
        public static void ShutDownFactory()
        {
            lock (objMutex)
            {
                foreach (KeyValuePair<string, JobsManagementClient> pair in clientList)
                {
                    if (pair.Value != null)
                    {
                        if (pair.Value.channel.State == CommunicationState.Opened)
                        {
                            pair.Value.CloseServiceChannel();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only an Opened client is removed and closed, with removal first and both steps under
        /// objMutex. A client in any other state stays cached for CreateInstance to replace.
        /// </summary>
        public static void ShutDownFactory(string hostName)
        {
            lock (objMutex)
            {
                JobsManagementClient client = ContainsKey(hostName);
                if (client != null)
                {
                    if (client.channel.State == CommunicationState.Opened)
                    {
                        RemoveClient(hostName);
                        client.CloseServiceChannel();
                    }
                }
            }
        }

    }
}
