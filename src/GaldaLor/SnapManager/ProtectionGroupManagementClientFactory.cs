using System.Collections.Generic;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Summary description for ProtectionGroupManagementClientFactory
    /// </summary>
    public class ProtectionGroupManagementClientFactory
    {
        /// <summary>
        /// Cached clients keyed by the lower-cased server name, one per host, so "HostA" and
        /// "hosta" share one entry. Every read and write of this map goes through objMutex.
        /// </summary>
        private static Dictionary<string, ProtectionGroupManagementClient> clientList = new Dictionary<string, ProtectionGroupManagementClient>();
        private static object objMutex = new object();

        /// <summary>
        /// This routine retrives a WCF client channel to perform operations.
        /// 
        /// For each host of protection manager, a new client channel is created
        /// and a reference is cached in the hash table. The subsequent calls
        /// to the API return the cached client channel and optionally recreate 
        /// the client channel if it is faulted.
        /// </summary>
        /// <param name="serverName"></param>
        /// <returns></returns>
        public static ProtectionGroupManagementClient ContainsKey(string serverName)
        {
            ProtectionGroupManagementClient cClient = null;
            // The lookup takes the lock itself, so callers may use it with or without holding
            // objMutex; the C# lock is re-entrant on the same thread.
            lock (objMutex)
            {
                // enter the lock
                serverName = serverName.ToLower();
                cClient = null;

                if (clientList.ContainsKey(serverName))
                {
                    cClient = clientList[serverName];
                }
            }/* exit the lock */
            // Returns null when no client is cached for the host; callers treat null as "create
            // one".
            return cClient;
        }

        /// <summary>
        /// Builds and opens the channel outside the lock, so a slow connect to one host does not
        /// block lookups for other hosts. Two threads may both build a client for the same host;
        /// the second check under the lock keeps only the first.
        /// </summary>
        private static ProtectionGroupManagementClient CreateClient(SnapManagerServer svr)
        {
            ProtectionGroupManagementClient cClient = null;
            ProtectionGroupManagementClient clientSvrChn = null;

            try
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "ProtectionGroupManagementClient CreateClient called");

                cClient = null;
                clientSvrChn = null;
                cClient = ContainsKey(svr.ServerName);
                if (cClient == null)
                {
                    // The constructor opens the channel and throws if that fails, so nothing is
                    // added to the cache on a failed connect.
                    clientSvrChn = new ProtectionGroupManagementClient(svr);
                }

                lock (objMutex)
                {
                    /* enter the lock */
                    cClient = ContainsKey(svr.ServerName);
                    // Re-checked under the lock because another thread may have cached a client
                    // while this one was connecting.
                    if (cClient == null)
                    {
                        // The key is lower-cased to match the lookups; Add would throw on a
                        // duplicate key, and the re-check just above prevents that.
                        if (clientSvrChn == null)
                        {
                            clientSvrChn = new ProtectionGroupManagementClient(svr);
                        }
                        clientList.Add(svr.ServerName.ToLower(), clientSvrChn);
                        cClient = ContainsKey(svr.ServerName);
                    }
                    else
                    {
                        // Another thread won the race, so the channel built here is closed and the
                        // cached one is returned instead. If the first lookup had already found a
                        // client, clientSvrChn is still null at this point.
                        if (clientSvrChn != null)
                        {
                            clientSvrChn.CloseServiceChannel();
                        }
                    }
                } /* exit the lock */
            }
            catch (System.Exception e)
            {
                // Failed to create the client
                LogUtility.WriteLog(string.Format("ProtectionGroupManagementClient CreateClient thrown an exception reason = {0}", e.Message));
                // Rethrowing with "throw e" resets the stack trace to this line.
                throw e;
            }
            return cClient;
        }

        /// <summary>
        /// Remove a client from the factory
        /// </summary>
        /// <param name="serverName">name of the server</param>
        public static void RemoveClient(string serverName)
        {
            // Removes the entry only; the channel is not closed here, so the caller owns the
            // removed client.
            lock (objMutex)
            {
                serverName = serverName.ToLower();
                if (clientList.ContainsKey(serverName))
                {
                    clientList.Remove(serverName);
                }
            }
        }

        /// <summary>
        /// Create a WCF client instance to the protection manager service
        /// </summary>
        /// <param name="svr">The server hosting the service</param>
        /// <returns>ProtectionGroupManagement Client WCF reference</returns>
        public static ProtectionGroupManagementClient CreateInstance(SnapManagerServer svr)
        {
            ProtectionGroupManagementClient cClient = null;

            // Reuses the cached client if one exists, pings it, and replaces it when the ping
            // fails or the channel is faulted, closing or closed.
            try
            {
                cClient = ContainsKey(svr.ServerName);

                if (cClient == null)
                {
                    LogUtility.WriteLog(eLogLevel.Verbose, "ProtectionGroupManagement client channel creation first time");
                    cClient = CreateClient(svr);
                }

                LogUtility.WriteLog(eLogLevel.Verbose, string.Format("the ProtectionGroupManagement client state = {0}", cClient.channel.State));

                // We got a client instance, now check the state to see if it is valid and opened.
                bool bPingOk = true;
                try
                {
                    // A round trip to the service is the only check here that catches a dead peer
                    // whose local channel state still reads Opened.
                    cClient.channel.Ping();
                }
                catch (System.ServiceModel.CommunicationException e)
                {
                    // The channel is in a invalid state. Delete the instance and create it again.
                    LogUtility.WriteLog(string.Format("Ping for Protection Service thrown a communication excepion, reason = {0}", e.Message));
                    bPingOk = false;
                }
                catch (System.ObjectDisposedException e)
                {
                    // The channel was already closed. Delete the instance and create it again.
                    LogUtility.WriteLog(string.Format("Ping for Protection Service found a closed channel, reason = {0}", e.Message));
                    bPingOk = false;
                }

                // && binds tighter than ||, so this reads: ping failed, or the channel state is
                // Faulted, Closed or Closing.
                if (!bPingOk || (cClient != null) && ((cClient.channel.State == System.ServiceModel.CommunicationState.Faulted) || (cClient.channel.State == System.ServiceModel.CommunicationState.Closed) || (cClient.channel.State == System.ServiceModel.CommunicationState.Closing)))
                {
                    // The channel is in a invalid state. Delete the instance and create it again.
                    LogUtility.WriteLog(eLogLevel.Verbose, "ProtectionGroupManagement client channel is not stable, recreating the channel now");
                    // The stale entry must leave the cache first; otherwise CreateClient would
                    // find it and return it again. The old channel is dropped without an explicit
                    // close.
                    RemoveClient(svr.ServerName);

                    // Create a new client
                    LogUtility.WriteLog(eLogLevel.Verbose, "ProtectionGroupManagement client channel creation another time after a fault");
                    // If this rebuild also fails, the exception goes to the caller and the host is
                    // left with no cached entry.
                    cClient = CreateClient(svr);
                }
            }
            catch (System.Exception e)
            {
                LogUtility.WriteLog(string.Format("ProtectionGroupManagement client channel creation thrown an excepion reason = {0}", e.Message));
                // Any failure, including the connect done by the client constructor, reaches the
                // caller here.
                throw e;
            }
            return cClient;
        }

        /// <summary>
        /// ShutDownFactory : shuts down all the connections to(opened) the web service from the factory
        /// </summary>
        public static void ShutDownFactory()
        {
            // Closes open channels but leaves every entry in the map. Later CreateInstance calls
            // then find a closed channel and rebuild it.
            lock (objMutex)
            {
                foreach (KeyValuePair<string, ProtectionGroupManagementClient> pair in clientList)
                {
                    if ((pair.Value != null) && (pair.Value.channel.State == System.ServiceModel.CommunicationState.Opened))
                    {
                        pair.Value.CloseServiceChannel();
                    }
                }
            }
        }

        /// <summary>
        /// ShutDownFactory : shuts down the opened connection to the web service of one host
        /// </summary>
        public static void ShutDownFactory(string hostName)
        {
            ProtectionGroupManagementClient cClient = null;

            // ContainsKey and RemoveClient take objMutex again; this is allowed because the lock
            // is re-entrant.
            lock (objMutex)
            {
                cClient = ContainsKey(hostName);

                // A client that is cached but not Opened is left in the cache untouched.
                if ((cClient != null) && ((cClient.channel.State == System.ServiceModel.CommunicationState.Opened)))
                {
                    RemoveClient(hostName);
                    cClient.CloseServiceChannel();
                }
            }
        }
    }
}
