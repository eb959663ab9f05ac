/*
 * Caches one HostRegistrationMgmtServiceClient per lowercased server name in a static dictionary
 * shared under a single lock. Two CreateInstance overloads return the cached client or build one
 * through CreateClient. The one-argument form only checks the channel state and passes false as
 * bIgnoreCache; the two-argument form also pings the service and passes its flag through. A
 * faulted, closed or closing channel, or a failed ping, leads to RemoveClient followed by
 * CreateClient. ShutDownFactory closes channels for all hosts or for a single one.
 */
using System;
using System.Collections.Generic;

namespace GaldaLor.SnapManager
{
    public class HostRegistrationMgmtServiceClientFactory
    {
        /// <summary>
        /// Lowercased keys make lookups case-insensitive: "HV01" and "hv01" resolve to the same
        /// client.
        /// </summary>
        private static Dictionary<string,HostRegistrationMgmtServiceClient> clientList = new Dictionary<string,HostRegistrationMgmtServiceClient>();
		/// <summary>
		/// Reentrant Monitor lock shared by every method here, including the nested ContainsKey and
		/// RemoveClient calls.
		/// </summary>
		private static Object objMutex = new Object();
        /// <summary>
        /// Returns the cached client for the name, or null when there is none.
        /// </summary>
        public static HostRegistrationMgmtServiceClient ContainsKey(string serverName)
        {
            lock (objMutex)
            {
                serverName = serverName.ToLower();
                HostRegistrationMgmtServiceClient client = null;
                if (clientList.ContainsKey(serverName))
                {
                    client = clientList[serverName];
                }
                return client;
            }
        }

        /// <summary>
        /// bIgnoreCache is only handed to the client constructor, so it affects newly built clients
        /// alone; an existing cached client is returned unchanged whatever the flag. When nothing
        /// is cached, the constructor runs outside the lock, and the cache is checked again before
        /// inserting.
        /// </summary>
        private static HostRegistrationMgmtServiceClient CreateClient(SnapManagerServer svr, bool bIgnoreCache)
        {
            try
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "HostRegistrationMgmtServiceClient  CreateClient called");
                HostRegistrationMgmtServiceClient clientPres = null;
                HostRegistrationMgmtServiceClient clientLocal = null;
                clientPres = ContainsKey(svr.ServerName);
                if (clientPres == null)
                {
                    clientLocal = new HostRegistrationMgmtServiceClient(svr, bIgnoreCache);
                }

                lock (objMutex)
                {
                    // A concurrent caller may have inserted a client for this host since the first
                    // lookup.
                    clientPres = ContainsKey(svr.ServerName);
                    if (clientPres == null)
                    {
                        // Null when the first lookup found an entry that was removed before the
                        // lock was taken; the client is then built while the lock is held.
                        if (clientLocal == null)
                        {
                            clientLocal = new HostRegistrationMgmtServiceClient(svr, bIgnoreCache);
                        }
                        clientList.Add(svr.ServerName.ToLower(), clientLocal);
                        clientPres = ContainsKey(svr.ServerName); // return the new client already inserted
                    }
                    else if (clientLocal != null)
                    {
                        // Closes the local client that lost the race so that its channel is not
                        // left open.
                        clientLocal.CloseServiceChannel(); // we are not going to use this client
                    }
                }
                return clientPres;
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(String.Format("HostRegistrationMgmtServiceClient  CreateClient thrown an exception reason = {0}", e.Message));
                throw e;
            }
        }

        /// <summary>
        /// Drops the entry only; closing the removed client's channel is left to the caller.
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
        /// Unlike the two-argument overload, this one makes no ping. A host that stops answering
        /// while the channel still reads Opened goes undetected here; only a faulted, closed or
        /// closing state triggers a rebuild.
        /// </summary>
        public static HostRegistrationMgmtServiceClient CreateInstance(SnapManagerServer svr)
        {
            HostRegistrationMgmtServiceClient client = null;
            try
            {
                client = ContainsKey(svr.ServerName);
                if (client == null)
                {
                    LogUtility.WriteLog(eLogLevel.Verbose, "HostRegistrationManagement client channel creation first time");
                    client = CreateClient(svr, false);
                }

                LogUtility.WriteLog(eLogLevel.Verbose, "the HostRegistrationManagement client state = " + client.channel.State.ToString());
                if (client != null && 
                    (client.channel.State == System.ServiceModel.CommunicationState.Faulted 
                     || client.channel.State == System.ServiceModel.CommunicationState.Closed 
                     || client.channel.State == System.ServiceModel.CommunicationState.Closing))
                {
                    LogUtility.WriteLog(eLogLevel.Verbose, "HostRegistrationManagement client channel is not stable, recreating the channel now");
                    // Removal comes before CreateClient, which would otherwise find and return the
                    // stale entry.
                    RemoveClient(svr.ServerName);
                    LogUtility.WriteLog(eLogLevel.Verbose, "HostRegistrationManagement client channel creation another time after a fault");
                    client = CreateClient(svr, false);
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("HostRegistrationManagement client channel creation thrown an excepion reason = " + e.Message);
                throw e;
            }

            return client;
        }
        /// <summary>
        /// Example: for a cached client whose service no longer answers, Ping throws a
        /// CommunicationException, the entry is removed, and CreateClient builds a new client with
        /// the given bIgnoreCache.
        /// </summary>
        public static HostRegistrationMgmtServiceClient CreateInstance(SnapManagerServer svr, bool bIgnoreCache)
        {
            HostRegistrationMgmtServiceClient client = null;
            try
            {
                client = ContainsKey(svr.ServerName);
                if (client == null)
                {
                    LogUtility.WriteLog(eLogLevel.Verbose, "HostRegistrationManagement client channel creation first time");
                    client = CreateClient(svr, bIgnoreCache);
                }

                LogUtility.WriteLog(eLogLevel.Verbose, "the HostRegistrationManagement client state = " + client.channel.State.ToString());
                bool bServerPingable = true;
                // see whether the server is alive or not?
                try
                {
                    // Only a CommunicationException or ObjectDisposedException counts as unreachable. Other errors are
                    // rethrown by the outer catch.
                    client.channel.Ping();
                }
                catch (System.ServiceModel.CommunicationException e)
                {
                    LogUtility.WriteLog(String.Format("Ping for HostRegistrationManagement Service thrown a communication excepion, reason = {0}", e.Message));
                    bServerPingable = false;
                }
                catch (System.ObjectDisposedException e)
                {
                    LogUtility.WriteLog(String.Format("Ping for HostRegistrationManagement Service found a closed channel, reason = {0}", e.Message));
                    bServerPingable = false;
                }

                // A failed ping forces a rebuild even when the state still reads Opened, and
                // Closing counts as unusable just like Faulted and Closed.
                if ((bServerPingable == false) || (client != null &&
                    (client.channel.State == System.ServiceModel.CommunicationState.Faulted
                     || client.channel.State == System.ServiceModel.CommunicationState.Closed
                     || client.channel.State == System.ServiceModel.CommunicationState.Closing)))
                {
                    LogUtility.WriteLog(eLogLevel.Verbose, "HostRegistrationManagement client channel is not stable, recreating the channel now");
                    RemoveClient(svr.ServerName);
                    LogUtility.WriteLog(eLogLevel.Verbose, "HostRegistrationManagement client channel creation another time after a fault");
                    // A cache hit ignores bIgnoreCache, but this rebuild passes it to the new
                    // client.
                    client = CreateClient(svr, bIgnoreCache);
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("HostRegistrationManagement client channel creation thrown an excepion reason = " + e.Message);
                throw e;
            }

            return client;
        }

        /// <summary>
        /// Closes each opened channel but leaves every entry cached. Stale entries are replaced
        /// only when a later CreateInstance sees a faulted, closed or closing state or a failed
        /// ping.
        /// </summary>
        public static void ShutDownFactory()
        {
            lock (objMutex)
            {
                foreach (KeyValuePair<string, HostRegistrationMgmtServiceClient> keyvalue in clientList)
                {
                    HostRegistrationMgmtServiceClient client = keyvalue.Value;
                    if (client != null && client.channel.State == System.ServiceModel.CommunicationState.Opened)
                    {
                        client.CloseServiceChannel();
                    }
                }
            }
        }
        /// <summary>
        /// Removes and closes the host's client only if its channel is opened; a client in any
        /// other state stays cached.
        /// </summary>
        public static void ShutDownFactory(string hostName)
        {
            lock (objMutex)
            {
                HostRegistrationMgmtServiceClient client = ContainsKey(hostName);
                if (client != null && client.channel.State == System.ServiceModel.CommunicationState.Opened)
                {
                    RemoveClient(hostName);
                    client.CloseServiceChannel();
                }
            }
        }
    }
}
