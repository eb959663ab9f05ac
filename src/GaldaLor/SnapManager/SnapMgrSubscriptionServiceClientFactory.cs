namespace GaldaLor.SnapManager
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;

    /// <summary>
    /// this is a singleton plus sigleton factory pattern of combined effect 
    /// we will ensure one connection per host machine for subscription service
    /// </summary>
    public class SnapMgrSubscriptionServiceClientFactory
    {
        #region Variables

        /// <summary>
        /// we keep to subscription clients per host
        /// </summary>
        private static Dictionary<string, SnapMgrSubscriptionClient> clientList = new Dictionary<string, SnapMgrSubscriptionClient>();

        /// <summary>
        /// create a mutex object for making the operation atomic
        /// </summary>
        private static object objMutex = new object();

        #endregion Variables

        #region Public Methods

        /// <summary>
        /// check if the list contains a subscription client instance for this host
        /// </summary>
        /// <param name="serverName">name of the server to be contained in the list</param>
        /// <returns>the client for this host, or null if the server does not exist in the list</returns>
        public static SnapMgrSubscriptionClient ContainsKey(string serverName)
        {
            // Keys are stored lower-cased, so lookups by "HOST1" and "host1" reach the same
            // client; the lock is re-entrant, so callers already holding objMutex may call this.
            lock (objMutex)
            {
                serverName = serverName.ToLower();
                SnapMgrSubscriptionClient client = null;

                if (clientList.ContainsKey(serverName))
                {
                    client = clientList[serverName];
                }

                return client;
            }
        }

        /// <summary>
        /// Code was added to insure that maximum one connection will contained in the list for one host this function creates
        ///  a client and adds it to the list it is called only AddClient has called and made sure a client doesnt exist in the list
        /// </summary>
        /// <param name="svr">the name of the server to create the client instance for and add it to client list</param>
        /// <returns>the sigleton instance of the client added to list</returns>
        private static SnapMgrSubscriptionClient CreateClient(SnapManagerServer svr)
        {
            // The client is built outside the lock because its constructor opens a network
            // channel, which can take up to the open timeout; holding objMutex that long would
            // block every other host.
            try
            {
                LogUtility.WriteLog(eLogLevel.Info, "SnapMgrSubscriptionClient  CreateClient called");
                SnapMgrSubscriptionClient snapMgrSubscriber = null;
                SnapMgrSubscriptionClient tempSnapMgrSubscriber = null;

                snapMgrSubscriber = ContainsKey(svr.ServerName);
                if (snapMgrSubscriber == null)
                {
                    tempSnapMgrSubscriber = new SnapMgrSubscriptionClient(svr);
                }

                // Second check under the lock: another thread may have added a client for this
                // host while ours was being built. The first one stored wins and the spare channel
                // is closed, so the list never holds two clients for one host.
                lock (objMutex)
                {
                    snapMgrSubscriber = ContainsKey(svr.ServerName);
                    if (snapMgrSubscriber == null)
                    {
                        if (tempSnapMgrSubscriber == null)
                        {
                            tempSnapMgrSubscriber = new SnapMgrSubscriptionClient(svr);
                        }
                        // The key is lower-cased to match ContainsKey, which lower-cases before
                        // looking up; adding the raw name would make the entry unreachable for
                        // mixed-case names.
                        clientList.Add(svr.ServerName.ToLower(), tempSnapMgrSubscriber);
                        snapMgrSubscriber = ContainsKey(svr.ServerName);
                    }
                    else
                    {
                        // The spare can be null when the first check already found a client, so
                        // nothing was built here.
                        if (tempSnapMgrSubscriber != null)
                            tempSnapMgrSubscriber.CloseServiceChannel();
                    }
                }

                return snapMgrSubscriber;
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(string.Format("SnapMgrSubscriptionClient  CreateClient thrown an exception reason = {0}", ex.Message));
                // Rethrowing with "throw ex" resets the stack trace to this method; the message is
                // logged first for that reason.
                throw ex;
            }
        }

        /// <summary>
        /// check if a connection to a host managment service has already been made, if it has then just get the channel using 'GetClient' else create a new channel and add it to the list
        /// </summary>
        /// <param name="serverName">the name of the host to create the singleton instance for</param>
        /// <returns>the singleton instance for this host</returns>
        public static SnapMgrSubscriptionClient CreateInstance(string serverName)
        {
            SnapMgrSubscriptionClient snapMgrSubscriber = null;
            LogUtility.WriteLog(eLogLevel.Info, string.Format("AddClient client called with server name = {0}", serverName));
            // Holding objMutex for the whole check, ping and recreate means two callers for the
            // same host never both rebuild and subscribe; ContainsKey and CreateClient take the
            // same lock again, which Monitor allows on one thread.
            lock (objMutex)
            {
                try
                {
                    snapMgrSubscriber = ContainsKey(serverName);
                    bool serverContained = true;
                    try
                    {
                        if (snapMgrSubscriber != null)
                        {
                            // Ping is an empty service call used only to prove the channel still
                            // reaches the host; a CommunicationException or ObjectDisposedException
                            // marks the cached client as dead.
                            snapMgrSubscriber.channel.Ping();
                        }
                    }
                    catch (CommunicationException ex)
                    {
                        LogUtility.WriteLog(string.Format("Ping for SnapMgrSubscriptionClient Service thrown a communication excepion, reason = {0}", ex.Message));
                        serverContained = false;
                    }
                    catch (ObjectDisposedException ex)
                    {
                        LogUtility.WriteLog(string.Format("Ping for SnapMgrSubscriptionClient Service found a closed channel, reason = {0}", ex.Message));
                        serverContained = false;
                    }

                    // A dead client is removed from the list before rebuilding, so CreateClient
                    // stores and returns the newly built client, which is then subscribed.
                    if (snapMgrSubscriber == null || !serverContained)
                    {
                        // The port is fixed at "808" for this overload, while the
                        // SnapManagerServer overload uses whatever port the caller set.
                        SnapManagerServer svr = new SnapManagerServer(serverName, "808");
                        RemoveClient(serverName);
                        snapMgrSubscriber = CreateClient(svr);
                        snapMgrSubscriber.channel.Subscribe();
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and swallowed, so callers get null on first-time failure,
                    // or the existing client, and must check for it.
                    LogUtility.WriteLog(string.Format("AddClient thrown an exception = {0}", ex.Message));
                }
                finally
                {
                    LogUtility.WriteLog(eLogLevel.Info, string.Format("AddClient client called with server name = {0} finished", serverName));
                }
            }

            return snapMgrSubscriber;
        }

        /// <summary>
        /// call This method if you have created a new client for a host and you want to destroy it donot pass the server name to
        /// CreateClient since it will not be added to the list, if svr.servername is used it will get existing client and close
        /// its channel you dont want to close a client and connect with another you want to recreate the existing client technically
        /// </summary>
        /// <param name="serverName">the name of the server to remove</param>
        public static void RemoveClient(string serverName)
        {
            // Only drops the entry; the channel is not closed, so the caller must close it if it
            // is still open.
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
        /// check if a connection to a host subscription service has already been made, if it has then just get the channel using 'GetClient' else create a new channel and add it to the list
        /// </summary>
        /// <param name="svr">the host name to create the singleton instance for</param>
        /// <returns>the singleton instance for this host</returns>
        public static SnapMgrSubscriptionClient CreateInstance(SnapManagerServer svr)
        {
            SnapMgrSubscriptionClient snapMgrSubscriber = null;
            try
            {
                // A first-time client is subscribed right away, so callbacks start before the
                // health check below.
                snapMgrSubscriber = ContainsKey(svr.ServerName);
                if (snapMgrSubscriber == null)
                {
                    LogUtility.WriteLog(eLogLevel.Info, "SnapMgrSubscriptionService client channel creation first time");
                    snapMgrSubscriber = CreateClient(svr);
                    snapMgrSubscriber.channel.Subscribe();
                }

                LogUtility.WriteLog(eLogLevel.Info, string.Format("the SnapMgrSubscriptionService client state = {0}", ((IClientChannel)snapMgrSubscriber.channel).State));
                bool serverContained = true;
                try
                {
                    snapMgrSubscriber.channel.Ping();
                }
                catch (CommunicationException ex)
                {
                    LogUtility.WriteLog(string.Format("Ping for SnapMgrSubscriptionService Service thrown a communication excepion, reason = {0}", ex.Message));
                    serverContained = false;
                }
                catch (ObjectDisposedException ex)
                {
                    LogUtility.WriteLog(string.Format("Ping for SnapMgrSubscriptionService Service found a closed channel, reason = {0}", ex.Message));
                    serverContained = false;
                }

                // Faulted, Closed and Closing channels cannot be reused in WCF and have to be
                // rebuilt; && binds tighter than ||, so a failed ping alone is enough. The removed
                // client is not closed here.
                if (!serverContained || snapMgrSubscriber != null && (((IClientChannel)snapMgrSubscriber.channel).State == CommunicationState.Faulted || ((IClientChannel)snapMgrSubscriber.channel).State == CommunicationState.Closed || ((IClientChannel)snapMgrSubscriber.channel).State == CommunicationState.Closing))
                {
                    LogUtility.WriteLog(eLogLevel.Info, "SnapMgrSubscriptionService client channel is not stable, recreating the channel now");
                    RemoveClient(svr.ServerName);
                    LogUtility.WriteLog(eLogLevel.Info, "SnapMgrSubscriptionService client channel creation another time after a fault");
                    // The list entry was just removed, so CreateClient adds a new client and a new
                    // subscription is needed, since callbacks are tied to the old channel.
                    snapMgrSubscriber = CreateClient(svr);
                    snapMgrSubscriber.channel.Subscribe();
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("SnapMgrSubscriptionService client channel creation thrown an excepion reason = " + ex.Message);
                throw ex;
            }

            return snapMgrSubscriber;
        }

        /// <summary>
        /// Call this method to create the service client without subscribing to ISMEventService
        /// </summary>
        /// <param name="svr">the host to create the client on</param>
        /// <returns>the service client created</returns>
        public static SnapMgrSubscriptionClient CreateInstanceWithoutSubscription(SnapManagerServer svr)
        {
            SnapMgrSubscriptionClient snapMgrSubscriber = null;
            try
            {
                // Any cached client for the host is dropped first, so this always builds a fresh
                // channel that has not subscribed; the dropped client is not closed.
                if (ContainsKey(svr.ServerName) != null)
                {
                    LogUtility.WriteLog("SnapMgrSubscriptionService removing the client");
                    RemoveClient(svr.ServerName);
                }

                snapMgrSubscriber = ContainsKey(svr.ServerName);
                if (snapMgrSubscriber == null)
                {
                    LogUtility.WriteLog(eLogLevel.Info, "SnapMgrSubscriptionService client channel creation first time");
                    snapMgrSubscriber = CreateClient(svr);
                }

                LogUtility.WriteLog(eLogLevel.Info, string.Format("the SnapMgrSubscriptionService client state = {0}", ((IClientChannel)snapMgrSubscriber.channel).State));
                bool serverContained = true;
                try
                {
                    snapMgrSubscriber.channel.Ping();
                }
                catch (CommunicationException ex)
                {
                    LogUtility.WriteLog(string.Format("Ping for SnapMgrSubscriptionService Service thrown a communication excepion, reason = {0}", ex.Message));
                    serverContained = false;
                }
                catch (ObjectDisposedException ex)
                {
                    LogUtility.WriteLog(string.Format("Ping for SnapMgrSubscriptionService Service found a closed channel, reason = {0}", ex.Message));
                    serverContained = false;
                }

                if (!serverContained || snapMgrSubscriber != null && (((IClientChannel)snapMgrSubscriber.channel).State == CommunicationState.Faulted || ((IClientChannel)snapMgrSubscriber.channel).State == CommunicationState.Closed || ((IClientChannel)snapMgrSubscriber.channel).State == CommunicationState.Closing))
                {
                    LogUtility.WriteLog(eLogLevel.Info, "SnapMgrSubscriptionService client channel is not stable, recreating the channel now");
                    RemoveClient(svr.ServerName);
                    LogUtility.WriteLog(eLogLevel.Info, "SnapMgrSubscriptionService client channel creation another time after a fault");
                    snapMgrSubscriber = CreateClient(svr);
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("SnapMgrSubscriptionService client channel creation thrown an excepion reason = " + ex.Message);
                throw ex;
            }

            return snapMgrSubscriber;
        }

        /// <summary>
        /// this function is used to shutdown the factory it is called when the main window is closed to ensure all clients closed
        /// </summary>
        public static void ShutDownFactory()
        {
            lock (objMutex)
            {
                // Only channels in the Opened state are closed; entries stay in the list, so a
                // later CreateInstance finds them, sees a Closed channel and rebuilds.
                foreach (KeyValuePair<string, SnapMgrSubscriptionClient> pair in clientList)
                {
                    if (pair.Value != null && ((IClientChannel)pair.Value.channel).State == CommunicationState.Opened)
                    {
                        pair.Value.CloseServiceChannel();
                    }
                }
            }
        }

        /// <summary>
        /// this function is used to shutdown only one client
        /// </summary>
        /// <param name="hostName">the host to shutdown the client</param>
        public static void ShutDownFactory(string hostName)
        {
            lock (objMutex)
            {
                // The entry is removed only if its channel is Opened; a faulted client stays
                // listed until CreateInstance replaces it.
                SnapMgrSubscriptionClient tmpClient = ContainsKey(hostName);
                if (tmpClient != null && ((IClientChannel)tmpClient.channel).State == CommunicationState.Opened)
                {
                    RemoveClient(hostName);
                    tmpClient.CloseServiceChannel();
                }
            }
        }

        #endregion Public Methods
    }
}
