/*
 * Caches one client per host for the SnapManager publish service and rebuilds it when Ping fails
 * or its channel is faulted, closed or closing. SnapMgrPublishServiceClientFactory follows the
 * same pattern as the Hyper-V management factory: a static dictionary keyed by lower-cased server
 * name, one re-entrant lock, and creation outside the lock with a re-check before insert.
 * SnapMgrPublishServiceClient inherits the host check and local service start from
 * WCFClientChannelBase. It opens a plain request-reply net.tcp channel to the publish service and
 * does not wrap it for one call at a time.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Security;


namespace GaldaLor.SnapManager
{
    /// <summary>
    /// All static, with its own dictionary and lock separate from the Hyper-V management factory,
    /// so each service keeps its own cache.
    /// </summary>
    public class SnapMgrPublishServiceClientFactory
    {
        /// <summary>
        /// Keys are lower-cased on every insert, lookup and removal.
        /// </summary>
        private static Dictionary<string, SnapMgrPublishServiceClient> clientList = new Dictionary<string, SnapMgrPublishServiceClient>();
        private static object objMutex = new object();

        /// <summary>
        /// Returns the cached client or null; a null serverName throws at ToLower.
        /// </summary>
        public static SnapMgrPublishServiceClient ContainsKey(string serverName)
        {
            SnapMgrPublishServiceClient client = null;
            lock (objMutex)
            {
                serverName = serverName.ToLower();
                client = null;
                if (clientList.ContainsKey(serverName))
                {
                    client = clientList[serverName];
                }
                return client;
            }
        }
        
    

        /// <summary>
        /// Builds the client outside the lock, since its constructor checks the host and opens a
        /// channel over the network, then re-checks under the lock. A client cached by another
        /// thread in the meantime is returned instead, and the one built here has its channel
        /// aborted.
        /// </summary>
        private static SnapMgrPublishServiceClient CreateClient(SnapManagerServer svr)
        {
            try
            {
                LogUtility.WriteLog(eLogLevel.Info, "SnapMgrPublishServiceClient  CreateClient called");
                SnapMgrPublishServiceClient client = null;
                SnapMgrPublishServiceClient newClient = null;
                client = ContainsKey(svr.ServerName);
                if (client == null)
                {
                    newClient = new SnapMgrPublishServiceClient(svr);
                }
                lock (objMutex)
                {
                    // Without this second check, a concurrent Add for the same key would throw
                    // ArgumentException.
                    client = ContainsKey(svr.ServerName);
                    if (client == null)
                    {
                        //inorder to handle outages and disconnects we would need to establish the 
                        //connection afresh
                        if (newClient == null)
                        {
                            newClient = new SnapMgrPublishServiceClient(svr);
                        }
                        clientList.Add(svr.ServerName.ToLower(), newClient);
                        client = ContainsKey(svr.ServerName);
                    }
                    else
                    {
                        //client is not null, so dispose of new client that we created as it would no longer be used.
                        if (newClient != null)
                            newClient.CloseServiceChannel();
                    }
                }
                return client;
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(String.Format("SnapMgrPublishServiceClient  CreateClient thrown an exception reason = {0}", ex.Message));
                throw ex;
            }
        }

        /// <summary>
        /// Drops the cache entry without touching the client's channel.
        /// </summary>
        public static void RemoveClient(string serverName)
        {
            lock (objMutex)
            {
                serverName = serverName.ToLower();
                if ( clientList.ContainsKey(serverName) )
                    clientList.Remove(serverName);
            }
        }

        /// <summary>
        /// Example: if Ping throws ObjectDisposedException because ShutDownFactory aborted the
        /// channel, the entry is removed and a new client is built and returned; the new client is
        /// not pinged again.
        /// </summary>
        public static SnapMgrPublishServiceClient CreateInstance(SnapManagerServer svr)
        {
            SnapMgrPublishServiceClient client = null;
            try
            {
                client = ContainsKey(svr.ServerName);
                if (client == null)
                {
                    LogUtility.WriteLog(eLogLevel.Info, "SnapMgrPublishService client channel creation first time");
                    client = CreateClient(svr);
                }
                LogUtility.WriteLog(String.Format("the SnapMgrPublishService client state = {0}", client.channel.State));
                bool bCreateNewChannel = true;
                try
                {
                    // Only CommunicationException or ObjectDisposedException triggers a rebuild.
                    // Any other exception is rethrown to the caller.
                    client.channel.Ping();
                }
                catch (ObjectDisposedException ex)
                {
                    LogUtility.WriteLog(String.Format("Ping for SnapMgrPublishService found a closed channel, reason = {0}", ex.Message));
                    bCreateNewChannel = false;
                }
                catch (CommunicationException ex)
                {
                    // The order of these two catches has no effect, as neither exception type
                    // derives from the other.
                    LogUtility.WriteLog(String.Format("Ping for SnapMgrPublishService thrown a communication excepion, reason = {0}", ex.Message));
                    bCreateNewChannel = false;
                }
                // A successful Ping still leads to a rebuild if the channel reports Faulted,
                // Closed or Closing.
                if ( (bCreateNewChannel == false) || (client != null && 
                    (client.channel.State == CommunicationState.Faulted ||
                        client.channel.State == CommunicationState.Closed ||
                        client.channel.State == CommunicationState.Closing)))
                {
                    LogUtility.WriteLog(eLogLevel.Info, "SnapMgrPublishService client channel is not stable, recreating the channel now");
                    // Removing first keeps CreateClient from returning the stale cached client.
                    RemoveClient(svr.ServerName);
                    LogUtility.WriteLog(eLogLevel.Info, "SnapMgrPublishService client channel creation another time after a fault");
                    client = CreateClient(svr);
                }
                return client;
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(String.Format("SnapMgrPublishService client channel creation thrown an excepion reason = {0}", ex.Message));
                throw ex;
            }
        }

        /// <summary>
        /// Aborts every Opened channel but keeps all entries; CreateInstance later finds them
        /// unusable and replaces them.
        /// </summary>
        public static void ShutDownFactory()
        {
            lock (objMutex)
            {
                foreach (KeyValuePair<string, SnapMgrPublishServiceClient> item in clientList)
                {
                    if (item.Value != null && (item.Value.channel.State == CommunicationState.Opened))
                    {
                        item.Value.CloseServiceChannel();
                    }
                }
            }
        }

        /// <summary>
        /// Only an Opened client is removed and aborted; in other states the entry stays for
        /// CreateInstance to replace.
        /// </summary>
        public static void ShutDownFactory(string hostName)
        {
            SnapMgrPublishServiceClient client = null;
            lock (objMutex)
            {
                client = ContainsKey(hostName);

                if (client != null && (client.channel.State == CommunicationState.Opened))
                {
                    RemoveClient(hostName);
                    client.CloseServiceChannel();
                }
            }
        }
    }

    /// <summary>
    /// Client for the publish service; it implements ISMEvent, but its channel comes from a plain
    /// ChannelFactory, so the InstanceContext built around it is not handed to WCF.
    /// </summary>
    public class SnapMgrPublishServiceClient : WCFClientChannelBase, ISMEvent
    {
        InstanceContext context;
        ChannelFactory<ISnapMgrPublishServiceChannel> channelFactory;
        public ISnapMgrPublishServiceChannel channel;

        /// <summary>
        /// A connect failure is returned by OpenServiceChannel and thrown here by CheckSMResult,
        /// so the caller does not get a client whose channel failed to open.
        /// </summary>
        public SnapMgrPublishServiceClient(SnapManagerServer svr)
            :
            base(svr)
        {
            SMResult smResult = new SMResult();
            smResult = OpenServiceChannel();
            SMResult.CheckSMResult(smResult);
        }

        /// <summary>
        /// Same binding, quota, identity and credential setup as the Hyper-V management client, but
        /// with the SPN SnapMgrPublishService/&lt;server&gt; and a non-duplex factory; failures are
        /// logged and returned as SMResult(ex).
        /// </summary>
        private SMResult CreateDomainChannel()
        {
            SMResult smResult = new SMResult();
            LogUtility.WriteLog(eLogLevel.Info, "CreateDomainChannel for SnapMgrPublishServiceClient Service called now");
            try
            {
                context = new InstanceContext(this);
                EndpointAddress address = null;
                NetTcpBinding binding = new NetTcpBinding();
                binding.ReceiveTimeout = TimeSpan.MaxValue;
                binding.SendTimeout = new TimeSpan(0, 5, 0);
                binding.OpenTimeout = new TimeSpan(0, 5, 0);
                binding.CloseTimeout = new TimeSpan(0, 5, 0);
                binding.MaxReceivedMessageSize = 0x7fffffff;
                binding.MaxBufferSize = int.MaxValue;

                XmlDictionaryReaderQuotas readerQuotas = new XmlDictionaryReaderQuotas();
                readerQuotas.MaxArrayLength = int.MaxValue;
                readerQuotas.MaxBytesPerRead = int.MaxValue;
                readerQuotas.MaxDepth = int.MaxValue;
                readerQuotas.MaxNameTableCharCount = int.MaxValue;
                readerQuotas.MaxStringContentLength = int.MaxValue;
                binding.ReaderQuotas = readerQuotas;

                if (binding.ReliableSession != null)
                {
                    binding.ReliableSession.InactivityTimeout = TimeSpan.MaxValue;
                }

                string dns = String.Format("SnapMgrPublishService/{0}", server.ServerName);
                string ip = server.ServerName;
                string url = null;
                url = String.Format("net.tcp://{0}:{1}/SnapManager/HyperV/SnapMgrPublishService/v_10",
                        ip, server.PortNo, server.WebServiceVersionToString());

                address = new EndpointAddress(new Uri(url),
                    EndpointIdentity.CreateSpnIdentity(dns));


                channelFactory = new ChannelFactory<ISnapMgrPublishServiceChannel>(binding, address);

                channelFactory.Credentials.Windows.AllowedImpersonationLevel = TokenImpersonationLevel.Delegation;
                if (false == server.IsTrustedDomain)
                {
                    channelFactory.Credentials.UserName.UserName = server.UserName;
                    channelFactory.Credentials.UserName.Password = server.PassWord;
                    channelFactory.Credentials.Windows.ClientCredential = new System.Net.NetworkCredential(server.UserName, server.PassWord);
                }
                //Disable the limit for items in graph
                foreach (OperationDescription op in channelFactory.Endpoint.Contract.Operations)
                {
                    DataContractSerializerOperationBehavior dataContractBehavior = op.Behaviors.Find<DataContractSerializerOperationBehavior>() as DataContractSerializerOperationBehavior;
                    if (dataContractBehavior != null)
                    {
                        dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
                    }
                }
                // The factory is opened before CreateChannel, and the channel is opened last; an
                // exception from any step lands in the catch below.
                channelFactory.Open();
                // Used directly, without OneCallAtATime, so concurrent calls on one cached client
                // are not serialized here.
                channel = channelFactory.CreateChannel();
                channel.OperationTimeout = TimeSpan.FromMilliseconds(int.MaxValue);
                channel.Open();
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("CreateDomainChannel for SnapMgrPublishService Service thrown exception e= " + ex.Message);
                smResult = new SMResult(ex);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Info, "CreateDomainChannel for SnapMgrPublishService Service returned");
            }
            return smResult;
        }
        /// <summary>
        /// CreateDomainChannel already catches its own exceptions, so its SMResult is returned as
        /// is and the catch here only logs; the error is not rewrapped with the service and server
        /// names.
        /// </summary>
        public override SMResult OpenServiceChannel()
        {
            SMResult smResult = new SMResult();
            LogUtility.WriteLog(eLogLevel.Info, "OpenServiceChannel for SnapMgrPublishService Service is now called");

            try
            {
                // The error is logged and returned in smResult.
                smResult = CreateDomainChannel();
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("SnapMgrPublishClient::OpenServiceChannel returned an error = " + ex.Message);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Info, "OpenServiceChannel for SnapMgrPublishService Service returned");
            }
            return smResult;
        }

        /// <summary>
        /// Aborts only an Opened channel; any other state returns a success SMResult without
        /// action, and an exception becomes an error SMResult.
        /// </summary>
        public override SMResult CloseServiceChannel()
        {
            SMResult smResult = new SMResult();
            LogUtility.WriteLog(eLogLevel.Info, "CloseServiceChannel for SnapMgrPublishService Service is now called");

            try
            {
                if (channel.State == CommunicationState.Opened)
                    channel.Abort(); // Mono's Close waits out its whole timeout after ending the session; Abort ends it alike
            }
            catch (Exception ex)
            {

                string szErr = string.Format("CloseServiceChannel failed to execute reason = " + ex.Message);
                smResult = new SMResult(szErr);
            }

            finally
            {
                LogUtility.WriteLog(eLogLevel.Info, "CloseServiceChannel for SnapMgrPublishService Service returned");
            }
            return smResult;
        }
        /// <summary>
        /// Returns a default SMResult on both branches; sPassword is not used or logged.
        /// </summary>
        public override SMResult Authenticate(string sName, string sPassword)
        {
            LogUtility.WriteLog("Authenticate for SnapMgrPublishService Service is now called with name = " + sName);
            SMResult smResult = new SMResult();
            if (true == IsDomain())
            {
                return smResult;
            }
            return smResult;
        }
        /// <summary>
        /// Only logs; evt is not read.
        /// </summary>
        public void OperationProgressEvent(SmEventMessage evt)
        {
            LogUtility.WriteLog("GenericMethod for OperationProgressEvent Service called back");
        }

        /// <summary>
        /// Only logs; host is not read.
        /// </summary>
        public void HostUpdateEvent(SmHost host)
        {
            LogUtility.WriteLog("GenericMethod for HostUpdateEvent Service called back");
        }
        /// <summary>
        /// Does nothing; this is the client's own method, not the channel.Ping the factory calls.
        /// </summary>
        public void Ping()
        {
        }
    }
}
