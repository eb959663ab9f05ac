using System.Collections.Generic;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Summary description for ProvisioningServiceClientFactory
    /// </summary>
    public class ProvisioningServiceClientFactory
    {
        /// <summary>
        /// Cached clients keyed by the lower-cased server name, guarded by objMutex.
        /// </summary>
        private static Dictionary<string, ProvisioningServiceClient> clientList = new Dictionary<string, ProvisioningServiceClient>();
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
        public static ProvisioningServiceClient ContainsKey(string serverName)
        {
            ProvisioningServiceClient cClient = null;
            // Takes objMutex itself; the lock is re-entrant, so callers that already hold it may
            // call this.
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
        /// Connects outside the lock; if threads race, the first cached client wins and the
        /// duplicate is closed.
        /// </summary>
        private static ProvisioningServiceClient CreateClient(SnapManagerServer svr)
        {
            ProvisioningServiceClient cClient = null;
            ProvisioningServiceClient clientSvrChn = null;

            try
            {
                LogUtility.WriteLog("ProvisioningServiceClient  CreateClient called");

                cClient = null;
                clientSvrChn = null;
                cClient = ContainsKey(svr.ServerName);
                if (cClient == null)
                {
                    // The constructor opens the channel and throws on failure, so a failed connect
                    // is never cached.
                    clientSvrChn = new ProvisioningServiceClient(svr);
                }

                lock (objMutex)
                {
                    /* enter the lock */
                    cClient = ContainsKey(svr.ServerName);
                    // Re-checked because another thread may have cached a client while this one
                    // connected.
                    if (cClient == null)
                    {
                        if (clientSvrChn == null)
                        {
                            clientSvrChn = new ProvisioningServiceClient(svr);
                        }
                        clientList.Add(svr.ServerName.ToLower(), clientSvrChn);
                        cClient = ContainsKey(svr.ServerName);
                    }
                    else
                    {
                        // Closes the losing duplicate; it is null when the first lookup already
                        // found a client.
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
                LogUtility.WriteLog(string.Format("ProvisioningServiceClient  CreateClient thrown an exception reason = {0}", e.Message));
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
            // Removes the entry without closing the channel.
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
        /// Create a WCF client instance to the provisioning service
        /// </summary>
        /// <param name="svr">The server hosting the service</param>
        /// <returns>ProvisioningService Client WCF reference</returns>
        public static ProvisioningServiceClient CreateInstance(SnapManagerServer svr)
        {
            ProvisioningServiceClient cClient = null;

            try
            {
                cClient = ContainsKey(svr.ServerName);

                if (cClient == null)
                {
                    LogUtility.WriteLog("ProvisioningService client channel creation first time");
                    cClient = CreateClient(svr);
                }

                LogUtility.WriteLog(string.Format("the ProvisioningService client state = {0}", cClient.channel.State));

                // We got a client instance, now check the state to see if it is valid and opened.
                bool bPingOk = true;
                try
                {
                    // A round trip detects a dead peer even when the local state reads Opened.
                    cClient.channel.Ping();
                }
                catch (System.ServiceModel.CommunicationException e)
                {
                    // The channel is in a invalid state. Delete the instance and create it again.
                    LogUtility.WriteLog(string.Format("Ping for Provisioning Service thrown a communication excepion, reason = {0}", e.Message));
                    bPingOk = false;
                }
                catch (System.ObjectDisposedException e)
                {
                    // The channel was closed. Delete the instance and create it again.
                    LogUtility.WriteLog(string.Format("Ping for Provisioning Service thrown an object disposed excepion, reason = {0}", e.Message));
                    bPingOk = false;
                }

                // && binds tighter than ||, so this reads: ping failed, or the state is Faulted,
                // Closed or Closing.
                if (!bPingOk || (cClient != null) && ((cClient.channel.State == System.ServiceModel.CommunicationState.Faulted) || (cClient.channel.State == System.ServiceModel.CommunicationState.Closed) || (cClient.channel.State == System.ServiceModel.CommunicationState.Closing)))
                {
                    // The channel is in a invalid state. Delete the instance and create it again.
                    LogUtility.WriteLog("ProvisioningService client channel is not stable, recreating the channel now");
                    // The entry is removed before CreateClient, or the stale client would be
                    // returned again.
                    RemoveClient(svr.ServerName);

                    // Create a new client
                    LogUtility.WriteLog("ProvisioningService client channel creation another time after a fault");
                    // A failed rebuild throws and leaves no cached entry for the host.
                    cClient = CreateClient(svr);
                }
            }
            catch (System.Exception e)
            {
                LogUtility.WriteLog(string.Format("ProvisioningService client channel creation thrown an excepion reason = {0}", e.Message));
                throw e;
            }
            return cClient;
        }

        /// <summary>
        /// ShutDownFactory : shuts down all the connections to(opened) the web service from the factory
        /// </summary>
        public static void ShutDownFactory()
        {
            // Closes open channels but keeps the entries; CreateInstance rebuilds them later.
            lock (objMutex)
            {
                foreach (KeyValuePair<string, ProvisioningServiceClient> pair in clientList)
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
            ProvisioningServiceClient cClient = null;

            lock (objMutex)
            {
                cClient = ContainsKey(hostName);

                // Only an Opened channel is removed and closed; other cached clients stay.
                if ((cClient != null) && ((cClient.channel.State == System.ServiceModel.CommunicationState.Opened)))
                {
                    RemoveClient(hostName);
                    cClient.CloseServiceChannel();
                }
            }
        }
    }
}
