namespace GaldaLor.SnapManager
{
    using System;
    using System.Linq;
    using System.Security.Principal;
    using System.ServiceModel;
    using System.Threading;

    /// <summary>
    /// Client of the subscription service which receives the event callbacks from a host.
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Reentrant, UseSynchronizationContext = false)]
    public class SnapMgrSubscriptionClient : WCFClientChannelBase, ISMEvent
    {
        #region variables

        /// <summary>
        /// context for subscription service
        /// </summary>
        private InstanceContext context;

        /// <summary>
        ///  Create a channel based version of app mgmt service
        /// </summary>
        private DuplexChannelFactory<ISMSubscriptionService> duplexChannelFactory;

        /// <summary>
        ///  Create the proxy channel
        /// </summary>
        public ISMSubscriptionService channel;

        #endregion variables

        #region Events

        /// <summary>
        /// Operation progress event
        /// </summary>
        public event OperationProgress ProgressEvent;

        /// <summary>
        /// Event will be fired when host status update callback occurs
        /// </summary>
        public static event HostStatus HostStatusEvent;

        #endregion Events

        #region Callbacks

        /// <summary>
        /// callback for watching the progress of the operation
        /// </summary>
        /// <param name="evt">event which is fired</param>
        public void OperationProgressEvent(SmEventMessage evt)
        {
            // ProgressEvent is per client, while HostStatusEvent is static and fires for every
            // host's client alike.
            if (ProgressEvent != null)
            {
                ProgressEvent(evt);
            }
        }

        /// <summary>
        /// callback when host is updated
        /// </summary>
        /// <param name="host">host object updated</param>
        public void HostUpdateEvent(SmHost host)
        {
            this.ProcessHostUpdateEvent(host);
        }

        #endregion Callbacks

        #region Public Methods

        /// <summary>
        /// Used to ping the channel
        /// </summary>
        public void Ping()
        {
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// process the host update event, find out the host status and then invoke the event to let the subscribers know
        /// </summary>
        /// <param name="host">host for which the status is required</param>
        private void ProcessHostUpdateEvent(SmHost host)
        {
            // Updates with no host name are dropped because re-subscribing and handlers need the
            // name.
            if (host == null || string.IsNullOrEmpty(host.Name))
            {
                return;
            }

            // Handlers see every status, including reboot, before the re-subscribe is queued.
            if (HostStatusEvent != null)
            {
                HostStatusEvent(host);
            }

            if (host.HostStatus == SmHostStatus.HostRebooted)
            {
                // Re-subscribing runs on the thread pool because it calls back into the service
                // while this callback is still in progress; waiting on it here could block the
                // callback thread.
                ThreadPool.QueueUserWorkItem(this.ReSubscribe, host.Name);
                return;
            }

            if (host.HostStatus == SmHostStatus.eHostDown)
            {
                LogUtility.WriteLog("Host status is host down reached the GUI");
                return;
            }

            if (host.HostStatus == SmHostStatus.eHostStatusUnknown)
            {
                LogUtility.WriteLog("Host status is host unknown reached the GUI");
                return;
            }
        }

        private void ReSubscribe(object hostName)
        {
            if (string.IsNullOrEmpty((string)hostName))
            {
                LogUtility.WriteLog("ReSubscribe: Cannot resubscribe , host name is emtpy.");
                return;
            }

            // Old event subscriptions are dropped before subscribing again so one host does not
            // deliver each event twice; failures are only logged since no caller is waiting on
            // this thread.
            try
            {
                HostSubscribeTracker.GetHostSubscribeTracker().UnSubscribeEvents((string)hostName);
                HostSubscribeTracker.GetHostSubscribeTracker().ReSubscribe((string)hostName);
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(string.Format("ReSubscribe thrown an exception. Reason is {0}", ex.Message));
            }
        }

        /// <summary>
        /// this function will smCreateDomainChannel for the SnapMgrSubscriptionService Service
        /// </summary>
        /// <returns>SMResult object, check its properties for success or failure</returns>
        private SMResult CreateDomainChannel()
        {
            SMResult sResult = new SMResult();
            LogUtility.WriteLog(eLogLevel.Info, "CreateDomainChannel for Subscriptionservice Service called now");

            try
            {
                // The instance context wraps this object so the service's callbacks (ISMEvent)
                // arrive on this client.
                this.context = new InstanceContext(this);
                EndpointAddress endPointAddress = null;

                NetTcpBinding binding = new NetTcpBinding();
                // ReceiveTimeout is MaxValue so a subscription channel that sits idle between
                // events is not torn down by WCF.
                binding.ReceiveTimeout = TimeSpan.MaxValue;
                binding.SendTimeout = new TimeSpan(0, 5, 0);
                binding.OpenTimeout = new TimeSpan(0, 5, 0);
                binding.CloseTimeout = new TimeSpan(0, 5, 0);
                // Message size, buffer and reader quotas are all raised to the maximum so large
                // host and event payloads are not rejected at the default limits.
                binding.MaxReceivedMessageSize = Int32.MaxValue;
                binding.MaxBufferSize = Int32.MaxValue;

                var readerQuota = new System.Xml.XmlDictionaryReaderQuotas();
                readerQuota.MaxArrayLength = int.MaxValue;
                readerQuota.MaxBytesPerRead = int.MaxValue;
                readerQuota.MaxDepth = int.MaxValue;
                readerQuota.MaxNameTableCharCount = int.MaxValue;
                readerQuota.MaxStringContentLength = int.MaxValue;
                binding.ReaderQuotas = readerQuota;

                if (binding.ReliableSession != null)
                {
                    binding.ReliableSession.InactivityTimeout = TimeSpan.MaxValue;
                }

                // Have to create an SPN Identity.
                string spn = string.Format("SnapMgrSubscriptionService/{0}", this.server.ServerName);
                string serverName = this.server.ServerName;
                string baseAddress = null;

                baseAddress = string.Format(URIConstant.SnapMgrSubscriptionServiceBaseAddress, serverName, this.server.PortNo, this.server.WebServiceVersionToString());
                endPointAddress = new EndpointAddress(new Uri(baseAddress), EndpointIdentity.CreateSpnIdentity(spn));

                // create the channel
                this.duplexChannelFactory = new DuplexChannelFactory<ISMSubscriptionService>(typeof(SnapMgrSubscriptionClient), binding);
                // Delegation lets the host service use the caller's Windows identity on further
                // hops.
                this.duplexChannelFactory.Credentials.Windows.AllowedImpersonationLevel = TokenImpersonationLevel.Delegation;

                // MaxItemsInObjectGraph is set on every operation since the binding quotas do not
                // cover the serializer's object count limit.
                foreach (var op in this.duplexChannelFactory.Endpoint.Contract.Operations)
                {
                    var dataContractBehavior = op.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>()
                    as System.ServiceModel.Description.DataContractSerializerOperationBehavior;
                    if (dataContractBehavior != null)
                    {
                        dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
                    }
                }

                // The channel is created but not opened here; WCF opens it on the first call, so
                // connection errors surface at Subscribe or Ping, not in the constructor.
                this.channel = this.duplexChannelFactory.CreateChannel(this.context, endPointAddress);
                ((IClientChannel)this.channel).OperationTimeout = TimeSpan.FromMilliseconds(int.MaxValue);
            }
            catch (System.ServiceModel.Security.SecurityNegotiationException ex)
            {
                string log = string.Format("CreateDomainChannel SecurityNegotiationException Exception thrown when trying to connect to {0} instance on machine {1}.\n{2}", "subscription", this.server.ServerName, ex.Message);
                LogUtility.WriteLog(log);
                sResult = new SMResult(ex);
                // A failed security negotiation marks the server as outside a trusted domain; the
                // application management client then sends user name and password for it.
                this.server.IsTrustedDomain = false;
            }
            catch (Exception ex)
            {
                string log = string.Format("CreateDomainChannel Exception thrown when trying to connect to {0} instance on machine {1}.\n{2}", "subscription", this.server.ServerName, ex.Message);
                LogUtility.WriteLog(log);
                sResult = new SMResult(ex);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Info, "CreateDomainChannel for Subscriptionservice Service returned");
            }

            return sResult;
        }

        #endregion Private Methods

        #region Protected Methods
        /// <summary>
        /// To invoke the base class methods 
        /// Create the proxy channel on construction itself
        /// </summary>
        /// <param name="svr">server object</param>
        public SnapMgrSubscriptionClient(SnapManagerServer svr)
            : base(svr)
        {
            // CheckSMResult turns a failed open into an exception, so a client that is constructed
            // has a channel.
            SMResult.CheckSMResult(this.OpenServiceChannel());
        }

        #endregion Protected Methods

        #region WCFClientChannelbase Methods

        /// <summary>
        /// this will open the channel for the SnapMgrSubscriptionService Service
        /// </summary>
        /// <returns>SMResult object, check its properties for success or failure</returns>
        public override SMResult OpenServiceChannel()
        {
            SMResult sResult = new SMResult();
            LogUtility.WriteLog(eLogLevel.Info, "OpenServiceChannel for Subscriptionservice Service is now called");

            try
            {
                // Failure from CreateDomainChannel is rethrown by CheckSMResult and turned into a
                // result message here, so this method reports failure and does not throw.
                SMResult.CheckSMResult(this.CreateDomainChannel());
            }
            catch (Exception ex)
            {
                string strOut = string.Format("Web Service Client channel was unable to connect to the {0} instance on machine {1}.\n{2}", "SubscriptionManagementservice", this.server.ServerName, ex.Message);
                LogUtility.WriteLog(strOut);
                sResult = new SMResult(strOut);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Info, "OpenServiceChannel for Subscriptionservice Service returned");
            }

            return sResult;
        }

        /// <summary>
        /// Generally should always try authentication using with the same credentails with which you logged on
        /// if asked you for the Active Directory credentials try with the username and domain
        /// else use the default credentails if AD says ok
        /// Note: if ur status shows failure it will be better to ask the authentication using the other method
        /// as we are doing internal things for making Active Directory work and dont want to confuse the user
        /// </summary>
        /// <param name="sName">user name to authenticate with</param>
        /// <param name="sPassword">password to authenticate with</param>
        /// <returns>SMResult indicating success or failure</returns>
        public override SMResult Authenticate(string sName, string sPassword)
        {
            LogUtility.WriteLog("Authenticate for Subscriptionservice Service is now called with name = " + sName);
            SMResult sResult = new SMResult();
            if (IsDomain())
            {
                return sResult;
            }

            /* No Authentication required as ADD should not have authentication based on rearchitecture */
            return sResult;
        }

        /// <summary>
        /// this will close the channel for the SnapMgrSubscriptionService Service
        /// </summary>
        /// <returns>SMResult object, check its properties for success or failure</returns>
        public override SMResult CloseServiceChannel()
        {
            SMResult sResult = new SMResult();
            LogUtility.WriteLog("CloseServiceChannel for Subscriptionservice Service is now called");

            try
            {
                // Closing the factory also closes channels it created; an error is returned as a
                // result and not thrown.
                this.duplexChannelFactory.Close();
            }
            catch (Exception ex)
            {
                string sFailure = string.Format("CloseServiceChannel failed to execute reason = " + ex.Message);
                sResult = new SMResult(sFailure);
            }
            finally
            {
                LogUtility.WriteLog("CloseServiceChannel for Subscriptionservice Service returned");
            }

            return sResult;
        }

        #endregion WCFClientChannelbase Methods
    }
}
