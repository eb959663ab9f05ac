/*
 * Caches one ConfigMgmtServiceClient per server name in a static dictionary, keyed by the
 * lowercased name, that all threads share under one lock. CreateInstance hands out the cached
 * client after a ping and a channel-state check. When either shows the channel unusable, it swaps
 * the client for a new one via RemoveClient and then CreateClient. Of the two ShutDownFactory
 * overloads, one closes the channels of all cached hosts and leaves their entries in place; the
 * other closes a single host's channel and removes its entry.
 */
using System;
using System.Collections.Generic;

namespace GaldaLor.SnapManager
{
    public class ConfigMgmtServiceClientFactory
    {
        /// <summary>
        /// Keyed by the lowercased server name, so names that differ only in case share one client.
        /// </summary>
        private static Dictionary<string,ConfigMgmtServiceClient> clientList = new Dictionary<string,ConfigMgmtServiceClient>();
		/// <summary>
		/// Reentrant lock: ContainsKey and RemoveClient take it again without blocking when called
		/// from inside a locked block.
		/// </summary>
		private static Object objMutex = new Object();
        /// <summary>
        /// Returns null when no client is cached for the name.
        /// </summary>
        public static ConfigMgmtServiceClient ContainsKey(string serverName)
        {
            lock (objMutex)
            {
                serverName = serverName.ToLower();
                ConfigMgmtServiceClient client = null;
                if (clientList.ContainsKey(serverName))
                {
                    client = clientList[serverName];
                }
                return client;
            }
        }

        /// <summary>
        /// Double-checked creation: when none is cached, a client is built outside the lock, and
        /// the cache is checked again under the lock before inserting. The constructor opens the
        /// service channel and throws on failure, which this method logs and rethrows with the
        /// cache untouched.
        /// </summary>
        private static ConfigMgmtServiceClient CreateClient(SnapManagerServer svr)
        {
            try
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "ConfigMgmtServiceClient  CreateClient called");
                ConfigMgmtServiceClient clientPres = null;
                ConfigMgmtServiceClient clientLocal = null;
                clientPres = ContainsKey(svr.ServerName);
                if (clientPres == null)
                {
                    clientLocal = new ConfigMgmtServiceClient(svr);
                }
                lock (objMutex)
                {
                    // Another thread may have added a client for this host while the local one was
                    // being constructed.
                    clientPres = ContainsKey(svr.ServerName);
                    if (clientPres == null)
                    {
                        // clientLocal is null here if an entry seen before the lock was
                        // removed in the meantime, so one is built now.
                        if (clientLocal == null)
                        {
                            clientLocal = new ConfigMgmtServiceClient(svr);
                        }
                        // The key is lowercased here to match the lookups in ContainsKey and
                        // RemoveClient.
                        clientList.Add(svr.ServerName.ToLower(), clientLocal);
                        clientPres = ContainsKey(svr.ServerName); // return the new client already inserted
                    }
                    else
                    {
                        if (clientLocal != null)
                        {
                            // The local client lost the race, so its channel is aborted through
                            // CloseServiceChannel and the cached client is returned instead.
                            clientLocal.CloseServiceChannel(); // we are not going to use this client
                        }
                    }
                }
                return clientPres;
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(String.Format("ConfigMgmtServiceClient  CreateClient thrown an exception reason = {0}", e.Message));
                throw e;
            }
        }

        /// <summary>
        /// Removes only the dictionary entry; the client's channel is not closed here.
        /// </summary>
        public static void RemoveClient(string serverName)
        {
            lock (objMutex)
            {
                serverName = serverName.ToLower();
                if (clientList.ContainsKey(serverName) == true)
                {
                    clientList.Remove(serverName);
                }
            }
        }

        /// <summary>
        /// Example: after ShutDownFactory() aborts a cached channel, its entry stays in the
        /// dictionary. The next call here finds it, Ping throws on the aborted channel, and the
        /// entry is replaced by a freshly opened client.
        /// </summary>
        public static ConfigMgmtServiceClient CreateInstance(SnapManagerServer svr)
        {
            ConfigMgmtServiceClient client = null;
            try
            {
                client = ContainsKey(svr.ServerName);
                if (client == null)
                {
                    LogUtility.WriteLog(eLogLevel.Verbose, "ConfigurationManagement client channel creation first time");
                    client = CreateClient(svr);
                }

                LogUtility.WriteLog(eLogLevel.Verbose, "the ConfigurationManagement client state = " + client.channel.State.ToString());

                bool bServerPingable = true;
                // see whether the server is alive or not?
                try
                {
                    // A round trip to the service is made on every call. A
                    // CommunicationException or ObjectDisposedException marks the host as unreachable.
                    client.channel.Ping();
                }
                catch(System.ServiceModel.CommunicationException e)
                {
                    LogUtility.WriteLog(String.Format("Ping for ConfigManagementService thrown a communication excepion, reason = {0}",e.Message));
                    bServerPingable = false;
                }
                catch (System.ObjectDisposedException e)
                {
                    LogUtility.WriteLog(String.Format("Ping for ConfigManagementService found a closed channel, reason = {0}", e.Message));
                    bServerPingable = false;
                }

                // Even when Ping succeeds, a channel that is then found faulted, closed or closing
                // is still replaced.
                if ((bServerPingable == false) ||
                    (client != null &&
                    (client.channel.State == System.ServiceModel.CommunicationState.Faulted
                     || client.channel.State == System.ServiceModel.CommunicationState.Closed
                     || client.channel.State == System.ServiceModel.CommunicationState.Closing)))
                {
                    LogUtility.WriteLog(eLogLevel.Verbose, "ConfigurationManagement client channel is not stable, recreating the channel now");
                    // Removing first keeps CreateClient from finding and returning the stale
                    // client.
                    RemoveClient(svr.ServerName);
                    LogUtility.WriteLog(eLogLevel.Verbose, "ConfigManagement client channel creation another time after a fault");
                    client = CreateClient(svr);
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(String.Format("ConfigManagement client channel creation thrown an excepion reason = {0}", e.Message));
                throw e;
            }

            return client;
        }

        /// <summary>
        /// Aborts every opened channel but keeps all entries, so later CreateInstance calls must
        /// detect the closed channels and rebuild them. Clients whose channels are in any other
        /// state are skipped.
        /// </summary>
        public static void ShutDownFactory()
        {
            lock (objMutex)
            {
                foreach (KeyValuePair<string, ConfigMgmtServiceClient> keyvalue in clientList)
                {
                    ConfigMgmtServiceClient client = keyvalue.Value;
                    if (client != null && client.channel.State == System.ServiceModel.CommunicationState.Opened)
                    {
                        client.CloseServiceChannel();
                    }
                }
            }
        }
        /// <summary>
        /// Removes and closes the host's client only when its channel is opened; otherwise the
        /// entry is left in the cache.
        /// </summary>
        public static void ShutDownFactory(string hostName)
        {
            lock (objMutex)
            {
                ConfigMgmtServiceClient client = ContainsKey(hostName);
                if (client != null && client.channel.State == System.ServiceModel.CommunicationState.Opened)
                {
                    RemoveClient(hostName);
                    client.CloseServiceChannel();
                }
            }
        }
    }
}
