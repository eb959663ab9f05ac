/*
 * Keeps one shared duplex WCF client per server for a cluster management service, keyed by
 * lower-cased server name. CreateInstance reads the cache and builds a client through CreateClient
 * on a miss. It then pings the channel and replaces the client if the ping fails or the channel is
 * Faulted, Closing or Closed. Each client opens its net.tcp channel in its constructor, through
 * OpenServiceChannel and then CreateDomainChannel. One lock object guards the dictionary, and
 * ShutDownFactory closes the open channels for all servers or for one.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml;
using System.ServiceModel.Security;
using System.Security.Principal;
using System.ServiceModel.Description;

namespace GaldaLor.SnapManager
{
    public delegate void HostStatus(SmHost host);
    public delegate void OperationProgress(SmEventMessage evt);
    
    public class WindowsClusterMgmtServiceClientFactory
    {
        /// <summary>
        /// Every read and write lower-cases the key, so "Node1" and "node1" share the same client.
        /// </summary>
        private static Dictionary<string, WindowsClusterMgmtServiceClient> clientList =
         new Dictionary<string, WindowsClusterMgmtServiceClient>();

        /// <summary>
        /// C# locks are reentrant, so ContainsKey and RemoveClient can take this lock again while
        /// CreateClient or ShutDownFactory(string) already hold it.
        /// </summary>
        private static Object objMutex = new Object();

        /// <summary>
        /// Returns the cached client or null and never creates one. Calling ToLower means a null
        /// serverName throws.
        /// </summary>
        public static WindowsClusterMgmtServiceClient ContainsKey(string serverName)
        {
            lock (objMutex)
            {
                serverName = serverName.ToLower();
                WindowsClusterMgmtServiceClient client = null;
                if (clientList.ContainsKey(serverName))
                {
                    client = (WindowsClusterMgmtServiceClient)clientList[serverName];
                }
                return client;
            }
        }

        /// <summary>
        /// The constructor opens a network channel, so it first runs outside the lock, where a slow
        /// connect does not block other callers. The cache is then checked again under the lock. If
        /// another thread stored a client in the meantime, the spare one is closed and the stored
        /// one is returned. If the first check found a client that was removed before the lock was
        /// taken, the client is built inside the lock instead.
        /// </summary>
        private static WindowsClusterMgmtServiceClient CreateClient(SnapManagerServer svr)
        {
            try
            {
                LogUtility.WriteLog("WindowsClusterMgmtServiceClient CreateClient called");

                WindowsClusterMgmtServiceClient client = null;
                WindowsClusterMgmtServiceClient newClient = null;

                client = ContainsKey(svr.ServerName);
                if (client == null)
                {
                    newClient = new WindowsClusterMgmtServiceClient(svr);
                }

                lock (objMutex)
                {
                    client = ContainsKey(svr.ServerName);
                    if (client == null)
                    {
                        if (newClient == null)
                        {
                            newClient = new WindowsClusterMgmtServiceClient(svr);
                        }
                        clientList.Add(svr.ServerName.ToLower(), newClient);
                        // Reads the entry back from the dictionary so the caller gets exactly the
                        // stored instance.
                        client = ContainsKey(svr.ServerName);
                    }
                    else if (newClient != null)
                    {
                        // Another thread won the race, so this extra channel is closed rather than
                        // left open and unreferenced.
                        newClient.CloseServiceChannel();
                    }
                }
                return client;
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(string.Format("WindowsClusterMgmtServiceClient CreateClient thrown an exception reason = {0}",
                    e.Message));
                throw e;
            }
        }

        /// <summary>
        /// Only drops the cache entry and leaves the client's channel as it is; callers close it
        /// themselves when needed.
        /// </summary>
        public static void RemoveClient(string serverName)
        {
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
        /// Ping is the health check. CommunicationException and ObjectDisposedException mark the
        /// channel as down, while any other exception reaches the outer catch and is rethrown to
        /// the caller.
        /// </summary>
        public static WindowsClusterMgmtServiceClient CreateInstance(SnapManagerServer svr)
        {
            WindowsClusterMgmtServiceClient client = null;
            try
            {
                client = ContainsKey(svr.ServerName);
                if (client == null)
                {
                    LogUtility.WriteLog(eLogLevel.Verbose, "WindowsClusterManagement client channel creation first time");
                    client = CreateClient(svr);
                }

                LogUtility.WriteLog(eLogLevel.Verbose,
                    String.Format("the WindowsClusterManagement client state = {0}", client.channel.State));

                bool channelUp = true;
                try
                {
                    client.channel.Ping();
                }
                catch (CommunicationException cex)
                {
                    LogUtility.WriteLog(string.Format("Ping for WindowsClusterManagement Service thrown a communication excepion, reason = {0}",
                                        cex.Message));
                    channelUp = false;
                }
                catch (ObjectDisposedException odex)
                {
                    LogUtility.WriteLog(string.Format("Ping for WindowsClusterManagement Service found a closed channel, reason = {0}",
                                        odex.Message));
                    channelUp = false;
                }

                // Even after a successful ping, a channel reporting a state in which it can no
                // longer carry calls is replaced as well.
                if (!channelUp ||
                    (client != null &&
                    (client.channel.State == CommunicationState.Faulted ||
                    client.channel.State == CommunicationState.Closed ||
                    client.channel.State == CommunicationState.Closing)))
                {
                    LogUtility.WriteLog(eLogLevel.Verbose, "WindowsClusterManagement client channel is not stable, recreating the channel now");
                    // The stale entry must be removed first, or CreateClient would find it and
                    // return it again.
                    RemoveClient(svr.ServerName);
                    LogUtility.WriteLog(eLogLevel.Verbose, "WindowsClusterManagement client channel creation another time after a fault");
                    client = CreateClient(svr);
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(string.Format("WindowsClusterManagement client channel creation thrown an excepion reason = {0}",
                    e.Message));
                throw e;
            }
            return client;
        }

        /// <summary>
        /// Entries stay in the dictionary after their channels are closed. A later CreateInstance
        /// sees a Closed state or a failing ping and replaces them.
        /// </summary>
        public static void ShutDownFactory()
        {
            lock (objMutex)
            {
                foreach (KeyValuePair<string, WindowsClusterMgmtServiceClient> entry in clientList)
                {
                    if (entry.Value != null &&
                        (entry.Value.channel.State == CommunicationState.Opened))
                    {
                        entry.Value.CloseServiceChannel();
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the overload above, this removes the entry, but only when its channel is Opened;
        /// an entry in any other state stays cached.
        /// </summary>
        public static void ShutDownFactory(string hostName)
        {
            lock (objMutex)
            {
                WindowsClusterMgmtServiceClient client;
                client = ContainsKey(hostName);
                if (client != null &&
                    (client.channel.State == CommunicationState.Opened))
                {
                    RemoveClient(hostName);
                    client.CloseServiceChannel();
                }
            }
        }
    }


    /// <summary>
    /// Acts as its own callback object for the duplex contract, and GenericMethod receives the
    /// service's calls. The constructor opens the channel immediately.
    /// </summary>
    public class WindowsClusterMgmtServiceClient : WCFClientChannelBase, IGenericEvent
    {
        InstanceContext context;
        DuplexChannelFactory<IWindowsClusterManagementServiceChannel> channelFactory;
        public IWindowsClusterManagementServiceChannel channel;


        public WindowsClusterMgmtServiceClient(SnapManagerServer svr) :
            base(svr)
        {
            // OpenServiceChannel catches its own errors and reports them in the returned SMResult,
            // so that result is passed on to CheckSMResult.
            SMResult smr = OpenServiceChannel();
            SMResult.CheckSMResult(smr);
        }

        #region Create And Initialize new WCF Channel

        SMResult CreateDomainChannel()
        {
            SMResult smResult = new SMResult();

            LogUtility.WriteLog("CreateDomainChannel for WindowsClusterManagement Service called now");

            try
            {
                context = new InstanceContext(this);
                EndpointAddress endpoint = null;
                NetTcpBinding netTcpBinding = new NetTcpBinding();
                // An unlimited receive timeout keeps an idle duplex session from timing out on the
                // receiving side. Send, open and close each get five minutes.
                netTcpBinding.ReceiveTimeout = TimeSpan.MaxValue;
                netTcpBinding.SendTimeout = new TimeSpan(0, 5, 0);
                netTcpBinding.OpenTimeout = new TimeSpan(0, 5, 0);
                netTcpBinding.CloseTimeout = new TimeSpan(0, 5, 0);
                // With buffered transfer, NetTcpBinding needs MaxBufferSize to equal
                // MaxReceivedMessageSize, so both are set to Int32.MaxValue.
                netTcpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                netTcpBinding.MaxBufferSize = Int32.MaxValue;

                XmlDictionaryReaderQuotas readerQuotas = new XmlDictionaryReaderQuotas();
                readerQuotas.MaxArrayLength = Int32.MaxValue;
                readerQuotas.MaxBytesPerRead = Int32.MaxValue;
                readerQuotas.MaxDepth = Int32.MaxValue;
                readerQuotas.MaxNameTableCharCount = Int32.MaxValue;                
                readerQuotas.MaxStringContentLength = Int32.MaxValue;
                netTcpBinding.ReaderQuotas = readerQuotas;

                // Raises the inactivity timeout so that a reliable session, if one is enabled, is
                // not dropped while idle.
                if (netTcpBinding.ReliableSession != null)
                    netTcpBinding.ReliableSession.InactivityTimeout = TimeSpan.MaxValue;

                // The client expects the service to authenticate as this SPN; for server "node1"
                // that is "WindowsClusterManagementService/node1".
                string spn = string.Format("WindowsClusterManagementService/{0}", server.ServerName);
                string hostName = server.ServerName;
                string FinalServiceURI = null;
                FinalServiceURI = string.Format("net.tcp://{0}:{1}/SnapManager/HyperV/WindowsClusterManagementService/v_10", hostName, server.PortNo, server.WebServiceVersionToString());
                endpoint = new EndpointAddress(new Uri(FinalServiceURI), EndpointIdentity.CreateSpnIdentity(spn));
                channelFactory = new DuplexChannelFactory<IWindowsClusterManagementServiceChannel>(this, netTcpBinding, endpoint);
                // Delegation lets the service act as the caller's Windows identity on further
                // hops.
                channelFactory.Credentials.Windows.AllowedImpersonationLevel = TokenImpersonationLevel.Delegation;

                // Outside a trusted domain, the server record's account is set both as user-name
                // credentials and as the Windows network credential.
                if (!server.IsTrustedDomain)
                {
                    channelFactory.Credentials.UserName.UserName = server.UserName;
                    channelFactory.Credentials.UserName.Password = server.PassWord;
                    channelFactory.Credentials.Windows.ClientCredential = new System.Net.NetworkCredential(server.UserName, server.PassWord);
                }

                DataContractSerializerOperationBehavior dataContractBehavior;
                // Raises each operation's MaxItemsInObjectGraph so large replies fit the
                // serializer, in line with the raised reader quotas.
                foreach (OperationDescription op in channelFactory.Endpoint.Contract.Operations)
                {
                    dataContractBehavior = op.Behaviors.Find<DataContractSerializerOperationBehavior>() as DataContractSerializerOperationBehavior;
                    if (dataContractBehavior != null)
                    {
                        dataContractBehavior.MaxItemsInObjectGraph = Int32.MaxValue;
                    }
                }

                // The factory is opened before a channel is created from it. The created channel
                // is passed through OneCallAtATime, and the result is stored as channel.
                channelFactory.Open();
                channel = OneCallAtATime(channelFactory.CreateChannel());
                (channel as IContextChannel).OperationTimeout = TimeSpan.FromMilliseconds(int.MaxValue);
                channel.Open();
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("CreateDomainChannel for WindowsClusterManagement Service thrown exception e= " + e.Message);
                // Failures come back inside the SMResult instead of being thrown.
                smResult = new SMResult(e);
            }
            finally
            {
                LogUtility.WriteLog("CreateDomainChannel for WindowsClusterManagement Service returned");
            }
            return smResult;
        }

        public override SMResult OpenServiceChannel()
        {
            SMResult smr = new SMResult();

            LogUtility.WriteLog("OpenServiceChannel for WindowsClusterManagement Service is now called");
            try
            {
                // Any exception from building the channel or from CheckSMResult becomes a failed
                // SMResult whose message names the service and the server.
                SMResult.CheckSMResult(CreateDomainChannel());

            }
            catch (Exception e)
            {
                string reason = String.Format("Web Service Client channel was unable to connect to the {0} instance on machine {1}.\n{2}",
                                               "WindowsClusterManagement", server.ServerName, e.Message);
                LogUtility.WriteLog(reason);
                smr = new SMResult(reason);
            }
            finally
            {
                LogUtility.WriteLog("OpenServiceChannel for WindowsClusterManagement Service returned");
            }
            return smr;
        }

        #endregion Create And Initialize new WCF Channel

        /// <summary>
        /// Only an Opened channel is acted on; a channel in any other state is left alone. Errors
        /// are returned in the SMResult rather than thrown.
        /// </summary>
        public override SMResult CloseServiceChannel()
        {
            SMResult smResult = new SMResult();

            LogUtility.WriteLog("CloseServiceChannel for WindowsClusterManagement Service is now called");
            try
            {
                if (channel.State == CommunicationState.Opened)
                {
                    channel.Abort(); // Mono's Close waits out its whole timeout after ending the session; Abort ends it alike
                }
            }
            catch (Exception ex)
            {
                string strMessage = String.Format("CloseServiceChannel failed to execute reason = " + ex.Message);
                smResult = new SMResult(strMessage);
            }
            finally
            {
                LogUtility.WriteLog("CloseServiceChannel for WindowsClusterManagement Service returned");
            }
            return smResult;
        }

        public override SMResult Authenticate(string sName, string sPassword)
        {
            LogUtility.WriteLog("Authenticate for WindowsClusterManagement Service is now called with name = " + sName);
            SMResult smResult = new SMResult();

            if (IsDomain())
            {
                return smResult;
            }
            return smResult;
        }

        /// <summary>
        /// Callback entry point required by IGenericEvent; it only logs the call.
        /// </summary>
        public void GenericMethod(string Param1)
        {
            LogUtility.WriteLog("GenericMethod for WindowsClusterManagement Service called back");
        }
    }
}
