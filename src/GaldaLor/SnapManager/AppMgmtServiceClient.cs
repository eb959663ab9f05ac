namespace GaldaLor.SnapManager
{
    using System;
    using System.Security.Principal;
    using System.ServiceModel;
    /// <summary>
    /// FPL App Mgmt Service Client wrapper.
    /// </summary>
    public class AppMgmtServiceClient : WCFClientChannelBase,IGenericEvent
    {
        #region Variables
        /// <summary>
        ///  context for service
        /// </summary>
        InstanceContext context;

        /// <summary>
        ///  Create a channel based version of app mgmt service
        /// </summary>
        DuplexChannelFactory<IApplicationMgmtServiceChannel> channelFactory;

        /// <summary>
        ///  Create the proxy channel
        /// </summary>
        public IApplicationMgmtServiceChannel channel;

        #endregion Variables
        #region Constructor
        /// <summary>
        /// To invoke the base class methods 
        /// Create the proxy channel on construction itself
        /// </summary>
        /// <param name="svr">server object</param>
        public AppMgmtServiceClient(SnapManagerServer svr)
            : base(svr)
        {
            SMResult.CheckSMResult(this.OpenServiceChannel());
        }
        #endregion Constructor
        #region Private Methods
        /// <summary>
        /// create domain channel to the ApplicationManagementService service
        /// </summary>
        /// <returns>SMResult indicating success or failure</returns>
        private SMResult CreateDomainChannel()
        {
            SMResult sResult = new SMResult();
            LogUtility.WriteLog(eLogLevel.Info, "CreateDomainChannel for ApplicationManagement Service called now");
            try
            {
                // The instance context routes IGenericEvent callbacks from the service to this
                // object.
                this.context = new InstanceContext(this);

                EndpointAddress endPointAddress = null;

                NetTcpBinding binding = new NetTcpBinding();
                // ReceiveTimeout is MaxValue so an idle channel is not dropped between calls.
                binding.ReceiveTimeout = TimeSpan.MaxValue;
                binding.SendTimeout = new TimeSpan(0, 5, 0);
                binding.OpenTimeout = new TimeSpan(0, 5, 0);
                binding.CloseTimeout = new TimeSpan(0, 5, 0);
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
                string spn = string.Format("ApplicationManagementService/{0}", this.server.ServerName);
                string userServerName = server.ServerName;
                string serverName = userServerName;
                string baseAddress = null;

                // The format has only {0} host and {1} port; the version argument is ignored.
                baseAddress = string.Format(URIConstant.ApplicationManagementServiceBaseAddress, serverName, this.server.PortNo, this.server.WebServiceVersionToString());
                endPointAddress = new EndpointAddress(new Uri(baseAddress), EndpointIdentity.CreateSpnIdentity(spn));

                // create the channel
                this.channelFactory = new DuplexChannelFactory<IApplicationMgmtServiceChannel>(this, binding, endPointAddress);
                this.channelFactory.Credentials.Windows.AllowedImpersonationLevel = TokenImpersonationLevel.Delegation;

                // User name and password are sent only when the server was marked as not in a
                // trusted domain.
                if (!server.IsTrustedDomain)
                {
                    this.channelFactory.Credentials.UserName.UserName = server.UserName;
                    this.channelFactory.Credentials.UserName.Password = server.PassWord;
                    this.channelFactory.Credentials.Windows.ClientCredential = new System.Net.NetworkCredential(server.UserName, server.PassWord);
                }

                foreach (var op in this.channelFactory.Endpoint.Contract.Operations)
                {

                    var dataContractBehavior = op.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>()
                    as System.ServiceModel.Description.DataContractSerializerOperationBehavior;
                    if (dataContractBehavior != null)
                    {
                        dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
                    }
                }

                // The factory must be opened before CreateChannel, and the channel is opened here
                // so connection errors show up now and become a failed result.
                this.channelFactory.Open();
                this.channel = OneCallAtATime(this.channelFactory.CreateChannel());
                // OperationTimeout is the longest wait a timer takes (24 days): a call waits for the host without a practical limit.
                this.channel.OperationTimeout = TimeSpan.FromMilliseconds(int.MaxValue);
                this.channel.Open();
            }
            catch (Exception ex)
            {
               LogUtility.WriteLog("CreateDomainChannel for ApplicationManagement Service thrown exception e= " + ex.Message);
                sResult = new SMResult(ex);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Info, "CreateDomainChannel for ApplicationManagement Service returned");
            }

            return sResult;
        }
        #endregion Private Methods
        #region WCFClientChannelBase Methods
        /// <summary>
        /// this will open the channel for the ApplicationManagementService Service
        /// </summary>
        /// <returns>SMResult object, check its properties for success or failure</returns>
        public override SMResult OpenServiceChannel()
        {
            SMResult sResult = new SMResult();
            LogUtility.WriteLog(eLogLevel.Info, "OpenServiceChannel for ApplicationManagement Service is now called");
            try
            {
                SMResult.CheckSMResult(this.CreateDomainChannel());
            }
            catch (Exception ex)
            {
                string strOut = string.Format("Web Service Client channel was unable to connect to the {0} instance on machine {1}.\n{2}", "ApplicationManagementService", this.server.ServerName, ex.Message);
                LogUtility.WriteLog(strOut);
                sResult = new SMResult(strOut);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Info, "OpenServiceChannel for ApplicationManagement Service returned");
            }
            return sResult;
        }

        /// <summary>
        /// this will close the channel for the ApplicationManagementService Service
        /// </summary>
        /// <returns>SMResult object, check its properties for success or failure</returns>
        public override SMResult CloseServiceChannel()
        {
            SMResult sResult = new SMResult();
            LogUtility.WriteLog(eLogLevel.Info, "CloseServiceChannel for ApplicationManagement Service is now called");
            try
            {
                // Only an Opened channel is closed; faulted channels are left as they are, and the
                // factory is never closed.
                if (this.channel.State == CommunicationState.Opened)
                {
                    this.channel.Abort(); // Mono's Close waits out its whole timeout after ending the session; Abort ends it alike
                }
            }
            catch (Exception ex)
            {
                string sFailure = string.Format("CloseServiceChannel failed to execute reason = " + ex.Message);
                sResult = new SMResult(sFailure);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Info, "CloseServiceChannel for ApplicationManagement Service returned");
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
            LogUtility.WriteLog("Authenticate for ApplicationManagement Service is now called with name = " + sName);
            SMResult sResult = new SMResult();
            if (IsDomain())
            {
                return sResult;
            }

            /* No Authentication required as ADD should not have authentication based on rearchitecture */
            return sResult;
        }
        #endregion WCFClientChannelBase Methods
        #region IGenericEvent Methods
        /// <summary>
        /// callback method used from IGenericEvent since its mandatory to implement
        /// </summary>
        /// <param name="Param1">parameter 1 passed by server</param>
        public void GenericMethod(string Param1)
        {
            // Server callbacks through this method are only logged.
            LogUtility.WriteLog("GenericMethod for ApplicationManagement Service called back");
        }
        #endregion IGenericEvent Methods
    }
}
