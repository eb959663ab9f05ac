/*
 * Keeps one BackupRepositoryClient per server in a static dictionary that every caller in the
 * process shares, keyed by the lowercased server name and guarded by one lock object.
 * CreateInstance is the entry point: it reuses the cached client and pings the service. When the
 * ping fails, or the channel is faulted, closed or closing, it drops the entry and builds a new
 * client through CreateClient. RemoveClient and ShutDownFactory take entries out again, and
 * ShutDownFactory also closes the channel.
 */
using System;
using System.Collections.Generic;

namespace GaldaLor.SnapManager
{
    public class BackupRepositoryClientFactory
    {
        /// <summary>
        /// Keys are stored lowercased and every lookup lowercases too, so "Host01" and "HOST01"
        /// share one entry.
        /// </summary>
        private static Dictionary<string,BackupRepositoryClient> clientList = new Dictionary<string,BackupRepositoryClient>();
		/// <summary>
		/// Monitor locks are reentrant, so methods that already hold this lock can still call
		/// ContainsKey and RemoveClient, which take it again.
		/// </summary>
		private static Object objMutex = new Object();
        /// <summary>
        /// Returns the cached client, or null when none is cached; a null serverName throws from
        /// ToLower.
        /// </summary>
        public static BackupRepositoryClient ContainsKey(string serverName)
        {
            lock (objMutex)
            {
                serverName = serverName.ToLower();
                BackupRepositoryClient client = null;
                if (clientList.ContainsKey(serverName))
                {
                    client = clientList[serverName];
                }
                return client;
            }
        }

        /// <summary>
        /// Builds the client before taking the lock, because the BackupRepositoryClient constructor
        /// opens the service channel and throws if that fails; the lock is then held only for the
        /// recheck and insert. If two threads race for one server, both may build a client, but
        /// only the first one inserted is kept.
        /// </summary>
        private static BackupRepositoryClient CreateClient(SnapManagerServer svr)
        {
            try
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "BackupRepositoryClient CreateClient called");
                BackupRepositoryClient clientPres = null;
                BackupRepositoryClient clientLocal = null;
                clientPres = ContainsKey(svr.ServerName);
                if (clientPres == null)
                {
                    // The constructor opens the channel, and a failure throws here into the catch
                    // below, leaving the dictionary unchanged.
                    clientLocal = new BackupRepositoryClient(svr);
                }
                lock (objMutex)
                {
                    // Checked again under the lock, since another thread may have inserted a
                    // client for this server while this one was being built.
                    clientPres = ContainsKey(svr.ServerName);
                    if (clientPres == null)
                    {
                        // clientLocal is null here only when the first check found a client that
                        // was removed before the lock was taken, so it is built now.
                        if (clientLocal == null)
                        {
                            clientLocal = new BackupRepositoryClient(svr);
                        }
                        // This Add cannot hit a duplicate key, because the recheck above found no
                        // entry while holding the same lock.
                        clientList.Add(svr.ServerName.ToLower(), clientLocal);
                        clientPres = ContainsKey(svr.ServerName); // return the new client already inserted
                    }
                    else
                    {
                        if (clientLocal != null)
                        {
                            // Another thread won the race, so the channel opened for the losing
                            // client is shut and the cached client is returned instead.
                            clientLocal.CloseServiceChannel(); // we are not going to use this client
                        }
                    }
                }
                return clientPres;
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(String.Format("BackupRepositoryClient CreateClient thrown an exception reason = {0}", e.Message));
                throw e;
            }
        }

        /// <summary>
        /// Only drops the dictionary entry and leaves the removed client's channel as it is; a name
        /// with no entry is ignored.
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
        /// Every call pings the service, even on a cache hit. Example: a cached client whose host
        /// went down throws a CommunicationException from Ping, so it is removed and CreateClient
        /// builds a fresh one, whose constructor throws if the host still cannot be reached.
        /// </summary>
        public static BackupRepositoryClient CreateInstance(SnapManagerServer svr)
        {
            BackupRepositoryClient client = null;
            try
            {
                client = ContainsKey(svr.ServerName);
                if (client == null)
                {
                    LogUtility.WriteLog(eLogLevel.Verbose, "BackupRepository client channel creation first time");
                    client = CreateClient(svr);
                }

                LogUtility.WriteLog(eLogLevel.Verbose, String.Format("the BackupRepository client state = {0}",client.channel.State));
           
                bool bServerPingable = true;
                // see whether the server is alive or not?
                try
                {
                    // Any exception other than the two caught below skips the rebuild and goes to
                    // the outer catch, which logs and rethrows it.
                    client.channel.Ping();
                }
                catch(System.ServiceModel.CommunicationException e)
                {
                    LogUtility.WriteLog(String.Format("Ping for BackupRepository Service thrown a communication excepion, reason = {0}",e.Message));
                    bServerPingable = false;
                }
                catch (System.ObjectDisposedException e)
                {
                    LogUtility.WriteLog(String.Format("Ping for BackupRepository Service found a closed channel, reason = {0}", e.Message));
                    bServerPingable = false;
                }

                if ((bServerPingable == false)  ||
                    (client != null &&
                    (client.channel.State == System.ServiceModel.CommunicationState.Faulted
                    || client.channel.State == System.ServiceModel.CommunicationState.Closed
                    || client.channel.State == System.ServiceModel.CommunicationState.Closing)))
                {
                    LogUtility.WriteLog(eLogLevel.Verbose, "BackupRepository client channel is not stable, recreating the channel now");
                    // The old entry must go first, or CreateClient would find it and hand it back.
                    // If another thread inserts a new client between these two calls, CreateClient
                    // returns that one.
                    RemoveClient(svr.ServerName);
                    LogUtility.WriteLog(eLogLevel.Verbose, "BackupRepository client channel creation another time after a fault");
                    client = CreateClient(svr);
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("BackupRepository client channel creation thrown an excepion reason = " + e.Message);
                throw e;
            }

            return client;
        }
        /// <summary>
        /// Only an opened channel is removed and closed; a cached client in any other state keeps
        /// its entry until CreateInstance replaces it.
        /// </summary>
        public static void ShutDownFactory(string hostName)
        {
            lock (objMutex)
            {
                BackupRepositoryClient client = ContainsKey(hostName);
                if (client != null && client.channel.State == System.ServiceModel.CommunicationState.Opened)
                {
                    RemoveClient(hostName);
                    client.CloseServiceChannel();
                }
            }
        }
    }
}
