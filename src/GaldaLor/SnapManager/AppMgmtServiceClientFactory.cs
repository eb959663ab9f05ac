namespace GaldaLor.SnapManager
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;

    /// <summary>
    /// this is a singleton plus sigleton factory pattern of combined effect 
    /// we will ensure one connection per host machine for application management service
    /// </summary>
    public class AppMgmtServiceClientFactory
    {
        #region Variables

        /// <summary>
        /// we keep to management clients per host
        /// </summary>
        private static Dictionary<string, AppMgmtServiceClient> clientList = new Dictionary<string, AppMgmtServiceClient>();

        /// <summary>
        /// create a mutex object for making the operation atomic
        /// </summary>
        private static object objMutex = new object();

        #endregion Variables

        #region Private Methods

        /// <summary>
        /// check if the list contains a management client instance for this host
        /// </summary>
        /// <param name="serverName">name of the server to be contained in the list</param>
        /// <returns>the client for this host, or null if the server does not exist in the list</returns>
        private static AppMgmtServiceClient ContainsKey(string serverName)
        {
            // Unlike the subscription factory, keys here are used as given, so "HV01" and "hv01"
            // get separate clients.
            lock (objMutex)
            {
                AppMgmtServiceClient client = null;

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
        /// <param name="svr">the server to create the client instance for and add it to client list</param>
        /// <returns>the sigleton instance of the client added to list</returns>
        private static AppMgmtServiceClient CreateClient(SnapManagerServer svr)
        {
            // The client is built outside the lock because its constructor opens the channel and
            // may wait up to the open timeout.
            try
            {
                LogUtility.WriteLog(eLogLevel.Info, "AppMgmtServiceClient CreateClient called");
                AppMgmtServiceClient managementClient = null;
                AppMgmtServiceClient temp = null;

                managementClient = ContainsKey(svr.ServerName);
                if (managementClient == null)
                {
                    temp = new AppMgmtServiceClient(svr);
                }

                // Second check under the lock: if another thread stored a client for this host
                // first, that one is kept and the spare's channel is closed.
                lock (objMutex)
                {
                    managementClient = ContainsKey(svr.ServerName);
                    if (managementClient == null)
                    {
                        if (temp == null)
                        {
                            temp = new AppMgmtServiceClient(svr);
                        }
                        clientList.Add(svr.ServerName, temp);
                        managementClient = ContainsKey(svr.ServerName);
                    }
                    else
                    {
                        if (temp != null) 
                            temp.CloseServiceChannel();
                    }
                }

                return managementClient;
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(string.Format("AppMgmtServiceClient CreateClient thrown an exception reason = {0}", ex.Message));
                throw ex;
            }
        }

        /// <summary>
        /// call This method if you have created a new client for a host and you want to destroy it donot pass the server name to
        /// CreateClient since it will not be added to the list, if svr.servername is used it will get existing client and close
        /// its channel you dont want to close a client and connect with another you want to recreate the existing client technically
        /// </summary>
        /// <param name="serverName">the name of the server to remove</param>
        public static void RemoveClient(string serverName)
        {
            // Only drops the entry; the channel is not closed here.
            lock (objMutex)
            {
                if (clientList.ContainsKey(serverName))
                {
                    clientList.Remove(serverName);
                }
            }
        }

        #endregion Private Methods     

        #region Public Methods

        /// <summary>
        /// check if a connection to a host managment service has already been made, if it has then just get the channel using 'GetClient' else create a new channel and add it to the list
        /// </summary>
        /// <param name="svr">the host name to create the singleton instance for</param>
        /// <returns>the singleton instance for this host</returns>
        public static AppMgmtServiceClient CreateInstance(SnapManagerServer svr)
        {
            AppMgmtServiceClient managementClient = null;
            try
            {
                // A new client is pinged right away as well, and a Faulted, Closed or Closing
                // channel is rebuilt once.
                managementClient = ContainsKey(svr.ServerName);
                if (managementClient == null)
                {
                    LogUtility.WriteLog(eLogLevel.Info, "ApplicationManagement client channel creation first time");
                    managementClient = CreateClient(svr);
                }

                LogUtility.WriteLog(eLogLevel.Info, string.Format("the ApplicationManagement client state = {0}", managementClient.channel.State));
                bool serverContained = true;
                try
                {
                    managementClient.channel.Ping();
                }
                catch (CommunicationException ex)
                {
                    LogUtility.WriteLog(string.Format("Ping for ApplicationManagement Service thrown a communication excepion, reason = {0}", ex.Message));
                    serverContained = false;
                }
                catch (ObjectDisposedException ex)
                {
                    LogUtility.WriteLog(string.Format("Ping for ApplicationManagement Service found a closed channel, reason = {0}", ex.Message));
                    serverContained = false;
                }

                // && binds tighter than ||: a failed ping alone causes a rebuild; otherwise the
                // channel state decides.
                if (!serverContained || managementClient != null && (managementClient.channel.State == CommunicationState.Faulted || managementClient.channel.State == CommunicationState.Closed || managementClient.channel.State == CommunicationState.Closing))
                {
                    LogUtility.WriteLog(eLogLevel.Info, "ApplicationManagement client channel is not stable, recreating the channel now");
                    RemoveClient(svr.ServerName);
                    LogUtility.WriteLog(eLogLevel.Info, "ApplicationManagement client channel creation another time after a fault");
                    managementClient = CreateClient(svr);
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("ApplicationManagement client channel creation thrown an excepion reason = " + ex.Message);
                throw ex;
            }

            return managementClient;
        }

        /// <summary>
        /// this function is used to shutdown the factory it is called when the main window is closed to ensure all clients closed
        /// </summary>
        public static void ShutDownFactory()
        {
            // Only Opened channels are closed, and entries stay listed; a later CreateInstance
            // sees the Closed state and rebuilds.
            lock (objMutex)
            {
                foreach (KeyValuePair<string, AppMgmtServiceClient> pair in clientList)
                {
                    if (pair.Value != null && pair.Value.channel.State == CommunicationState.Opened)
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
            // The entry is removed only if its channel is Opened.
            lock (objMutex)
            {
                AppMgmtServiceClient tmpClient = ContainsKey(hostName);
                if (tmpClient != null && tmpClient.channel.State == CommunicationState.Opened)
                {
                    RemoveClient(hostName);
                    tmpClient.CloseServiceChannel();
                }
            }
        }
        #endregion Public Methods
    }
}
