using System.Collections.Generic;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Summary description for ProtectionServiceClientFactory
    /// </summary>
    public class ProtectionServiceClientFactory
    {
        /// <summary>
        /// Cached clients keyed by the lower-cased server name, one per host, guarded by objMutex.
        /// </summary>
        private static Dictionary<string, ProtectionServiceClient> clientList = new Dictionary<string, ProtectionServiceClient>();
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
        public static ProtectionServiceClient ContainsKey(string serverName)
        {
            ProtectionServiceClient cClient = null;
            // Takes objMutex itself; nested use from methods that already hold the lock is allowed
            // because the lock is re-entrant.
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
            // Returns null when no client is cached for the host.
            return cClient;
        }

        /// <summary>
        /// Connects outside the lock so a slow host does not block other lookups. If threads race,
        /// the first client cached wins and the extra one is closed.
        /// </summary>
        private static ProtectionServiceClient CreateClient(SnapManagerServer svr)
        {
            ProtectionServiceClient cClient = null;
            ProtectionServiceClient clientSvrChn = null;

            try
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "ProtectionServiceClient  CreateClient called");

                cClient = null;
                clientSvrChn = null;
                cClient = ContainsKey(svr.ServerName);
                if (cClient == null)
                {
                    // The constructor opens the channel and throws on failure, so nothing is
                    // cached then.
                    clientSvrChn = new ProtectionServiceClient(svr);
                }

                lock (objMutex)
                {
                    /* enter the lock */
                    cClient = ContainsKey(svr.ServerName);
                    // Re-checked under the lock because another thread may have cached a client
                    // while this one connected.
                    if (cClient == null)
                    {
                        if (clientSvrChn == null)
                        {
                            clientSvrChn = new ProtectionServiceClient(svr);
                        }
                        clientList.Add(svr.ServerName.ToLower(), clientSvrChn);
                        cClient = ContainsKey(svr.ServerName);
                    }
                    else
                    {
                        // Closes the channel this thread built after losing the race. It is null
                        // if the first lookup already found a client.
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
                LogUtility.WriteLog(string.Format("ProtectionServiceClient  CreateClient thrown an exception reason = {0}", e.Message));
                // "throw e" resets the stack trace to this line.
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
            // Removes the entry without closing the channel; the caller owns the client
            // afterwards.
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
        /// <returns>ProtectionService Client WCF reference</returns>
        public static ProtectionServiceClient CreateInstance(SnapManagerServer svr)
        {
            ProtectionServiceClient cClient = null;

            try
            {
                cClient = ContainsKey(svr.ServerName);

                if (cClient == null)
                {
                    LogUtility.WriteLog(eLogLevel.Verbose, "ProtectionService client channel creation first time");
                    cClient = CreateClient(svr);
                }

                LogUtility.WriteLog(eLogLevel.Verbose, string.Format("the ProtectionService client state = {0}", cClient.channel.State));

                // We got a client instance, now check the state to see if it is valid and opened.
                bool bPingOk = true;
                try
                {
                    // A real round trip catches a dead peer whose local state still reads Opened.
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

                // && binds tighter than ||, so this reads: ping failed, or the state is Faulted,
                // Closed or Closing.
                if (!bPingOk || (cClient != null) && ((cClient.channel.State == System.ServiceModel.CommunicationState.Faulted) || (cClient.channel.State == System.ServiceModel.CommunicationState.Closed) || (cClient.channel.State == System.ServiceModel.CommunicationState.Closing)))
                {
                    // The channel is in a invalid state. Delete the instance and create it again.
                    LogUtility.WriteLog(eLogLevel.Verbose, "ProtectionService client channel is not stable, recreating the channel now");
                    // The stale entry must be removed first, or CreateClient would return it
                    // again. It is not closed here.
                    RemoveClient(svr.ServerName);

                    // Create a new client
                    LogUtility.WriteLog(eLogLevel.Verbose, "ProtectionService client channel creation another time after a fault");
                    // If this rebuild throws, the host is left with no cached entry.
                    cClient = CreateClient(svr);
                }
            }
            catch (System.Exception e)
            {
                LogUtility.WriteLog(string.Format("ProtectionService client channel creation thrown an excepion reason = {0}", e.Message));
                throw e;
            }
            return cClient;
        }

        /// <summary>
        /// Create a new, uncached WCF client instance to the protection service
        /// </summary>
        /// <param name="svr">The server hosting the service</param>
        /// <returns>ProtectionService Client WCF reference</returns>
        public static ProtectionServiceClient CreateInstanceEx(SnapManagerServer svr)
        {
            // Returns a new client that is never cached, so the caller owns it and must close or
            // dispose it; the factory shutdown methods do not see it.
            ProtectionServiceClient cClient = null;

            try
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "Creating a new ProtectionService client channel...");
                cClient = new ProtectionServiceClient(svr);
                LogUtility.WriteLog(eLogLevel.Verbose, string.Format("the ProtectionService client state = {0}", cClient.channel.State));
            }
            catch (System.Exception e)
            {
                LogUtility.WriteLog(string.Format("ProtectionService client channel creation thrown an excepion reason = {0}", e.Message));
                // If the constructor throws, cClient is never assigned, so this close only runs
                // when the state lookup itself fails.
                if (cClient != null && cClient.channel != null)
                {
                    // Close the channel
                    cClient.CloseServiceChannel();
                }
                throw e;
            }
            return cClient;
        }

        /// <summary>
        /// ShutDownFactory : shuts down all the connections to(opened) the web service from the factory
        /// </summary>
        public static void ShutDownFactory()
        {
            // Closes open channels but keeps the entries, so later CreateInstance calls find them
            // closed and rebuild them.
            lock (objMutex)
            {
                foreach (KeyValuePair<string, ProtectionServiceClient> pair in clientList)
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
            ProtectionServiceClient cClient = null;

            lock (objMutex)
            {
                cClient = ContainsKey(hostName);

                // Only a cached client whose channel is Opened is removed and closed; any other
                // client stays cached.
                if ((cClient != null) && ((cClient.channel.State == System.ServiceModel.CommunicationState.Opened)))
                {
                    RemoveClient(hostName);
                    cClient.CloseServiceChannel();
                }
            }
        }
    }
}
