/*
 * Pools duplex WCF clients for the report management service by server name and builds the net.tcp
 * channel each one uses. Every lookup, addition and removal on the shared clientList runs under
 * objMutex. ReportManagementServiceClientFactory.CreateInstance is the entry point. It returns a
 * pooled client once a Ping succeeds, or removes a dead one and makes a replacement through
 * CreateClient. A ReportManagementServiceClient opens its channel in its constructor through
 * OpenServiceChannel and CreateDomainChannel. CloseServiceChannel ends that channel with Abort,
 * and the ShutDownFactory overloads apply it to every pooled server or to one.
 */
namespace GaldaLor.SnapManager
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.ServiceModel.Description;
    using System.Xml;

    /// <summary>
    /// Report management WCF Client factory
    /// </summary>
    public class ReportManagementServiceClientFactory
    {
        /// <summary>
        /// Static, so one pool serves the whole process; keys are lower-cased server names, making
        /// HV01 and hv01 the same entry.
        /// </summary>
        private static Dictionary<string, ReportManagementServiceClient> clientList = new Dictionary<string, ReportManagementServiceClient>();

        /// <summary>
        /// Every access to clientList is made while holding this object; the nested ContainsKey and
        /// RemoveClient calls inside locked blocks work because the lock is re-entrant.
        /// </summary>
        private static object objMutex = new object();

        /// <summary>
        ///  Realization of client server channel pool
        /// </summary>
        /// <param name="serverName">server name</param>
        /// <returns>ReportManagementSerivceClient</returns>
        public static ReportManagementServiceClient ContainsKey(string serverName)
        {
            lock (objMutex)
            {
                // Lower-casing before the lookup must match the lower-cased key CreateClient adds,
                // or a mixed-case name would never find its entry; the result is the client or
                // null, not a bool.
                serverName = serverName.ToLower();
                ReportManagementServiceClient client = null;
                if (clientList.ContainsKey(serverName))
                {
                    client = clientList[serverName];
                }

                return client;
            }
        }

        /// <summary>
        /// Create ReportManagementServiceClient
        /// </summary>
        /// <param name="svr">the server informaiton</param>
        /// <returns> the created channel</returns>
        private static ReportManagementServiceClient CreateClient(SnapManagerServer svr)
        {
            ReportManagementServiceClient client = null;
            ReportManagementServiceClient svrClient = null;
            try
            {
                LogUtility.WriteLog(eLogLevel.Verbose,"ReportManagementServiceClient  CreateClient called");
                client = null;
                svrClient = null;

                // The constructor opens a network channel, which can take up to the five-minute
                // open timeout, so it runs before the lock is taken and does not stall other
                // threads using the pool.
                client = ReportManagementServiceClientFactory.ContainsKey(svr.ServerName);
                if (client == null)
                {
                    svrClient = new ReportManagementServiceClient(svr);
                }

                lock (objMutex)
                {
                    // Rechecked under the lock, since another thread may have added a client for
                    // this server while the connection above was opening.
                    client = ContainsKey(svr.ServerName);
                    if (client == null)
                    {
                        // Covers the case where an entry existed at the first check but was
                        // removed before the lock; the client is then built while objMutex is
                        // held.
                        if (svrClient == null)
                        {
                            svrClient = new ReportManagementServiceClient(svr);
                        }
                        // The key is lower-cased here just as ContainsKey lower-cases its
                        // argument, so the re-read on the next line finds the instance just added.
                        clientList.Add(svr.ServerName.ToLower(), svrClient);
                        client = ContainsKey(svr.ServerName);
                    }
                    else
                    {
                        if (svrClient != null)
                        {
                            // Another thread won the race, so the client opened above is closed
                            // and the pooled one is returned; a server name never gets two
                            // registered clients.
                            svrClient.CloseServiceChannel();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(String.Format("ReportManagementServiceClient  CreateClient thrown an exception reason = {0}", e.Message));
                // Constructor and pool failures are logged and passed to the caller; the pool is
                // left without an entry for this server.
                throw (e);
            }

            return client;
        }

        /// <summary>
        /// Remove channel from channel pool
        /// </summary>
        /// <param name="serverName">server name</param>
        public static void RemoveClient(string serverName)
        {
            lock (objMutex)
            {
                // Only the dictionary entry is removed; whatever channel the client holds is not
                // closed here.
                serverName = serverName.ToLower();
                if (clientList.ContainsKey(serverName))
                {
                    clientList.Remove(serverName);
                }
            }
        }

        /// <summary>
        /// Create client instance
        /// </summary>
        /// <param name="svr">the server information</param>
        /// <returns> the created channel</returns>
        public static ReportManagementServiceClient CreateInstance(SnapManagerServer svr)
        {
            ReportManagementServiceClient client = null;

            try
            {
                // Worked path: the first call for hv01 creates and pools a client; later calls
                // reuse it as long as Ping succeeds and the state is not Faulted, Closing or
                // Closed.
                client = ReportManagementServiceClientFactory.ContainsKey(svr.ServerName);
                if (client == null)
                {
                    LogUtility.WriteLog(eLogLevel.Verbose,"ReportManagementService client channel creation first time");
                    client = ReportManagementServiceClientFactory.CreateClient(svr);
                }

                LogUtility.WriteLog(eLogLevel.Verbose,string.Format("the ReportManagementService client state = {0}", client.channel.State));

                bool success = true;

                try
                {
                    // State alone can read Opened on a dead connection, so a real call is made.
                    // Only CommunicationException or ObjectDisposedException triggers a rebuild; other errors are rethrown by
                    // the outer catch.
                    client.channel.Ping();
                }
                catch (CommunicationException e)
                {
                    LogUtility.WriteLog(String.Format("Ping for ReportManagementService thrown a communication excepion, reason = {0}", e.Message));
                    success = false;
                }
                catch (ObjectDisposedException e)
                {
                    LogUtility.WriteLog(String.Format("Ping for ReportManagementService found a closed channel, reason = {0}", e.Message));
                    success = false;
                }

                // Either a failed ping or a Faulted, Closing or Closed state sends the code down
                // the rebuild path.
                if((success ==false ) || (client != null &&
                    (client.channel.State == CommunicationState.Faulted ||
                    client.channel.State == CommunicationState.Closed ||
                    client.channel.State == CommunicationState.Closing)))
                {
                    LogUtility.WriteLog(eLogLevel.Verbose,"ReportManagementService client channel is not stable, recreating the channel now");
                    // The stale entry must go first; otherwise CreateClient would find it and hand
                    // back the same dead client.
                    ReportManagementServiceClientFactory.RemoveClient(svr.ServerName);
                    LogUtility.WriteLog(eLogLevel.Verbose,"ReportManagementService client channel creation another time after a fault");
                    client = ReportManagementServiceClientFactory.CreateClient(svr);
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(String.Format("ReportManagementService client channel creation thrown an excepion reason = {0}", e.Message));
                throw (e);
            }

            return client;
        }

        /// <summary>
        /// Shut down all channels
        /// </summary>
        public static void ShutDownFactory()
        {
            lock (objMutex)
            {
                // Only channels still Opened are aborted, and the entries stay pooled. A later
                // CreateInstance for that server fails its ping on the aborted channel and
                // rebuilds the client.
                foreach (KeyValuePair<string, ReportManagementServiceClient> kv in clientList)
                {
                    if (kv.Value != null && kv.Value.channel.State == CommunicationState.Opened)
                    {
                        kv.Value.CloseServiceChannel();
                    }
                }
            }
        }

        /// <summary>
        /// Shut down the channel to the given server
        /// </summary>
        /// <param name="hostName">server to which the channel will be closed</param>
        public static void ShutDownFactory(string hostName)
        {
            lock (objMutex)
            {
                // Removal happens only when the channel is Opened; a faulted or closed client
                // stays pooled until CreateInstance notices it and replaces it.
                ReportManagementServiceClient client = ReportManagementServiceClientFactory.ContainsKey(hostName);
                if (client != null && client.channel.State == CommunicationState.Opened)
                {
                    ReportManagementServiceClientFactory.RemoveClient(hostName);
                    client.CloseServiceChannel();
                }
            }
        }
    }

    /// <summary>
    /// Report management WCF Client
    /// </summary>
    public class ReportManagementServiceClient : WCFClientChannelBase, IGenericEvent
    {
        /// <summary>
        /// Instance context
        /// </summary>
        private InstanceContext context;

        /// <summary>
        /// Channel factory
        /// </summary>
        private DuplexChannelFactory<IReportManagementServiceServiceChannel> channelFactory;

        /// <summary>
        /// Public so the factory can check State and call Ping; it holds the channel as returned by
        /// OneCallAtATime, not the raw one from CreateChannel.
        /// </summary>
        public IReportManagementServiceServiceChannel channel;

        /// <summary>
        /// Initializes a new instance of the ReportManagementServiceClient class
        /// </summary>
        /// <param name="svr">server name</param>
        public ReportManagementServiceClient(SnapManagerServer svr) : base(svr)
        {
            // Opening happens during construction, so a client obtained from new has already
            // attempted its connection and each construction costs a network open.
            SMResult.CheckSMResult(this.OpenServiceChannel());
        }


        /// <summary>
        /// Creates the domain channel
        /// </summary>
        /// <returns>The operation return code</returns>
        private SMResult CreateDomainChannel()
        {
            SMResult retCode = new SMResult();
            LogUtility.WriteLog(eLogLevel.Verbose,"CreateDomainChannel for ReportManagementService Service called now");
            try
            {
                context = new InstanceContext(this);

                EndpointAddress remoteAddress = null;

                NetTcpBinding binding = new NetTcpBinding();
                // Idle sessions are not timed out on receive; send, open and close each get five
                // minutes.
                binding.ReceiveTimeout = TimeSpan.MaxValue;
                binding.SendTimeout = new TimeSpan(0, 5, 0);
                binding.OpenTimeout = new TimeSpan(0, 5, 0);
                binding.CloseTimeout = new TimeSpan(0, 5, 0);
                binding.MaxReceivedMessageSize = (long)int.MaxValue;
                binding.MaxBufferSize = int.MaxValue;
                // Lifting every XML reader quota to int.MaxValue keeps large arrays, long strings
                // or deep documents in a reply from being rejected.
                XmlDictionaryReaderQuotas quotas = new XmlDictionaryReaderQuotas();
                quotas.MaxArrayLength = int.MaxValue;
                quotas.MaxBytesPerRead = int.MaxValue;
                quotas.MaxDepth = int.MaxValue;
                quotas.MaxNameTableCharCount = int.MaxValue;
                quotas.MaxStringContentLength = int.MaxValue;
                binding.ReaderQuotas = quotas;

                // The inactivity timeout is set only if the binding exposes a reliable session
                // object, and it only takes effect when reliable sessions are enabled.
                if (binding.ReliableSession != null)
                {
                    binding.ReliableSession.InactivityTimeout = TimeSpan.MaxValue;
                }
                // The SPN, for example HyperVReportManagementService/hv01, is the identity the
                // client expects the service to prove during Windows authentication.
                string spn = string.Format("HyperVReportManagementService/{0}", this.server.ServerName);

                string serverName = server.ServerName;
                string serverNameforEndpoint = null;
                serverNameforEndpoint = string.Format("net.tcp://{0}:{1}/SnapManager/HyperV/ReportManagementService/v_10", serverName,
                    this.server.PortNo, this.server.WebServiceVersionToString());
                remoteAddress = new EndpointAddress(new Uri(serverNameforEndpoint), EndpointIdentity.CreateSpnIdentity(spn));

                this.channelFactory = new DuplexChannelFactory<IReportManagementServiceServiceChannel>(this, binding, remoteAddress);
                // Delegation lets the service pass the caller's Windows identity on when it
                // reaches other machines.
                this.channelFactory.Credentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Delegation;

                // Explicit credentials are set only outside a trusted domain, both as user-name
                // and as Windows credentials; otherwise the current Windows identity is sent.
                if (this.server.IsTrustedDomain == false)
                {
                    this.channelFactory.Credentials.UserName.UserName = server.UserName;
                    this.channelFactory.Credentials.UserName.Password = server.PassWord;
                    this.channelFactory.Credentials.Windows.ClientCredential = new System.Net.NetworkCredential(server.UserName, server.PassWord);
                }


                // Each operation's MaxItemsInObjectGraph is raised so large reports serialize, and
                // this must precede channelFactory.Open, after which the description is fixed.
                foreach (OperationDescription op in this.channelFactory.Endpoint.Contract.Operations)
                {
                    DataContractSerializerOperationBehavior dataContractBehavior = op.Behaviors.Find<DataContractSerializerOperationBehavior>() as DataContractSerializerOperationBehavior;
                    if (dataContractBehavior != null)
                    {
                        dataContractBehavior.MaxItemsInObjectGraph = Int32.MaxValue;
                    }
                }

                // The factory has to be open before CreateChannel is called on it.
                this.channelFactory.Open();
                // OneCallAtATime receives the raw channel and its return value becomes the stored
                // channel that all later calls use.
                this.channel = OneCallAtATime(channelFactory.CreateChannel());
                // 2,147,483,647 ms is about 24.8 days, so a single report call may run that long
                // before it times out.
                this.channel.OperationTimeout = TimeSpan.FromMilliseconds(int.MaxValue);
                this.channel.Open();
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("CreateDomainChannel for ReportManagementService Service thrown exception e= " + e.Message);
                // The exception is wrapped in the returned SMResult; if it happened before
                // CreateChannel, channel keeps its earlier value.
                retCode = new SMResult(e);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose,"CreateDomainChannel for ReportManagementService Service returned");
            }

            return retCode;
        }

        /// <summary>
        /// Open the channel to the server
        /// </summary>
        /// <returns>The operation return code</returns>
        public override SMResult OpenServiceChannel()
        {
            SMResult retCode = new SMResult();
            LogUtility.WriteLog(eLogLevel.Verbose,"OpenServiceChannel for ReportManagementService Service is now called");
            try
            {
                // Any exception raised while checking CreateDomainChannel's result is caught below
                // and becomes a failed SMResult naming the service and server.
                SMResult.CheckSMResult(this.CreateDomainChannel());

            }
            catch (Exception e)
            {
                // For server hv01 the message names ReportManagementService and hv01 and ends with
                // the underlying error text on a new line.
                string strLog = String.Format("Web Service Client channel was unable to connect to the {0} instance on machine {1}.\n{2}", "ReportManagementService", server.ServerName, e.Message);
                LogUtility.WriteLog(strLog);
                retCode = new SMResult(strLog);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose,"OpenServiceChannel for ReportManagementService Service returned");
            }
            return retCode;
        }

        /// <summary>
        /// Close the channel to the server
        /// </summary>
        /// <returns>success</returns>
        public override SMResult CloseServiceChannel()
        {
            SMResult retCode = new SMResult();
            LogUtility.WriteLog(eLogLevel.Verbose,"CloseServiceChannel for ReportManagementService Service is now called");
            try
            {
                // Abort runs only from Opened; any other state is skipped without error.
                if (this.channel.State == System.ServiceModel.CommunicationState.Opened)
                    this.channel.Abort(); // Mono's Close waits out its whole timeout after ending the session; Abort ends it alike
            }
            catch (Exception e)
            {
                string msg = string.Format("CloseServiceChannel failed to execute reason = " + e.Message);
                // An exception during Abort, or a null channel, is turned into the returned
                // SMResult instead of being thrown.
                retCode = new SMResult(msg);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose,"CloseServiceChannel for ReportManagementService Service returned");
            }

            return retCode;
        }

        /// <summary>
        /// Authenticate the username and password
        /// </summary>
        /// <param name="sName">user name</param>
        /// <param name="sPassword">password for the user</param>
        /// <returns>success or not</returns>
        public override SMResult Authenticate(string sName, string sPassword)
        {
            LogUtility.WriteLog("Authenticate for ReportManagementService Service is now called with name = " + sName);
            SMResult smResult = new SMResult();

            if (WCFClientChannelBase.IsDomain() == true)
            {
            }
            return smResult;
        }



        #region ITrackingAgentCallback Members

        /// <summary>
        /// The service can invoke this over the duplex channel because this object is the factory's
        /// callback instance; it only writes a log line and ignores Param1.
        /// </summary>
        public void GenericMethod(string Param1)
        {
            LogUtility.WriteLog("GenericMethod for RecoveryService Service called back");
        }
        #endregion

    }

}
