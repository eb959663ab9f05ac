using System;
using System.ServiceModel;
using System.Security.Principal;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.Xml;


namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Duplex channel to the configuration management service on one host. It also serves as the
    /// callback target for IGenericEvent.
    /// </summary>
    public class ConfigMgmtServiceClient : WCFClientChannelBase , IGenericEvent
    {
        private InstanceContext context = null;
        private DuplexChannelFactory<IConfigManagementServiceChannel> channelFactory = null;
        public IConfigManagementServiceChannel channel;
        /// <summary>
        /// Throws when the channel cannot be opened, so a constructed client always starts with an
        /// open channel.
        /// </summary>
        public ConfigMgmtServiceClient(SnapManagerServer svr):base(svr)
        {
            SMResult.CheckSMResult(OpenServiceChannel());
        }

        /// <summary>
        /// Sets up the binding, endpoint, credentials and serializer limits and then opens the
        /// channel. Any exception becomes a failed SMResult.
        /// </summary>
        private SMResult CreateDomainChannel()
        {
            SMResult result = new SMResult();
            LogUtility.WriteLog(eLogLevel.Verbose, "CreateDomainChannel for ConfigurationManagement Service called now");
            try
            {
                // Construct InstanceContext to handle messages on callback interface
                context = new System.ServiceModel.InstanceContext(this);
                
                // The EndpointIdentity information is required for the 
                // client to communicate with the callback endpoints. 

                // create the end point address to a well defined address - for communication 
                EndpointAddress endPoint = null;
                
                // create net TCP binding
                System.ServiceModel.NetTcpBinding netTcpBinding = new System.ServiceModel.NetTcpBinding();
                
                // The receive timeout is unlimited so that the idle duplex session stays up for
                // callbacks. The other timeouts are 5 minutes each.
                netTcpBinding.ReceiveTimeout = TimeSpan.MaxValue;
                netTcpBinding.SendTimeout = new TimeSpan(0, 5, 0); 
                netTcpBinding.OpenTimeout = new TimeSpan(0, 5, 0); 
                netTcpBinding.CloseTimeout = new TimeSpan(0, 5, 0);
                
                // All size and reader limits are raised to Int32.MaxValue so that large
                // configuration messages are accepted.
                netTcpBinding.MaxReceivedMessageSize = System.Int32.MaxValue;
                netTcpBinding.MaxBufferSize = System.Int32.MaxValue;
                XmlDictionaryReaderQuotas xq = new XmlDictionaryReaderQuotas();
                xq.MaxArrayLength = System.Int32.MaxValue;
                xq.MaxBytesPerRead = System.Int32.MaxValue;
                xq.MaxDepth = System.Int32.MaxValue;
                xq.MaxNameTableCharCount = System.Int32.MaxValue;
                xq.MaxStringContentLength = System.Int32.MaxValue;
                netTcpBinding.ReaderQuotas = xq;
                    
                // This inactivity timeout applies only when a reliable session is enabled on the
                // binding.
                if (netTcpBinding.ReliableSession != null)
                {
                    netTcpBinding.ReliableSession.InactivityTimeout = TimeSpan.MaxValue;
                }
                
                // setup the end Point Address to a well specific URL i.e. fully qualified
                string spnStr = String.Format ("HostRegistrationMgmtService/{0}", server.ServerName);
                string host = server.ServerName;
                string url = null;
                // The version argument has no placeholder, so the path is always v_10 whatever the
                // server reports.
                url = String.Format("net.tcp://{0}:{1}/SnapManager/HyperV/ConfigMgmtService/v_10", host, server.PortNo, server.WebServiceVersionToString());
                endPoint = new EndpointAddress(new Uri(url), EndpointIdentity.CreateSpnIdentity(spnStr));
                
                // create the channel factory with the callback instance, the binding and the end point
                channelFactory = new DuplexChannelFactory<IConfigManagementServiceChannel>(this,netTcpBinding,endPoint);

                // the following segment is used to make sure that we can do the domain impersonation correctly i.e. dynamic impersonation
                channelFactory.Credentials.Windows.AllowedImpersonationLevel = TokenImpersonationLevel.Delegation;
                
                // User name credentials are set only for servers that are not in a trusted domain.
                if (server.IsTrustedDomain == false)
                {
                    // these extra attributes are only meant for logon/log-off domains
                    channelFactory.Credentials.UserName.UserName = server.UserName;
                    channelFactory.Credentials.UserName.Password = server.PassWord;
                    channelFactory.Credentials.Windows.ClientCredential = new System.Net.NetworkCredential(server.UserName, server.PassWord);
                }
                
                // raise the number of items allowed in a serialized object graph so that large messages can be exchanged with the web service
                DataContractSerializerOperationBehavior dataContractBehavior;
                // MaxItemsInObjectGraph has to be set on each operation before the factory is
                // opened.
                foreach (OperationDescription op in channelFactory.Endpoint.Contract.Operations)
                {
                    dataContractBehavior = op.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>() as DataContractSerializerOperationBehavior;
                    if (dataContractBehavior != null)
                    {
                        dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
                    }
                }
                
                // open a new channel to set up web service communication
                channelFactory.Open();
                
                // Create a channel
                channel = OneCallAtATime(channelFactory.CreateChannel());
                
                // define the time out for this channel
                channel.OperationTimeout = System.TimeSpan.FromMilliseconds(int.MaxValue);
                
                // start communicating with web service
                channel.Open();
                
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("CreateDomainChannel for ConfigurationManagement Service thrown exception e= " + e.Message);
                result = new SMResult(e);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "CreateDomainChannel for ConfigurationManagement Service returned");
            }

            return result;
        }

        /// <summary>
        /// Turns a failed open into an error that names the service and host, so that the
        /// constructor throws it.
        /// </summary>
        public override SMResult OpenServiceChannel()
        {
            SMResult retVal = new SMResult();
            LogUtility.WriteLog(eLogLevel.Verbose, "OpenServiceChannel for ConfigurationManagement Service is now called");
            try
            {
                SMResult.CheckSMResult(CreateDomainChannel());
            }
            catch (Exception e)
            {
                string sMessage = String.Format("Web Service Client channel was unable to connect to the {0} instance on machine {1}.\n{2}","ConfigurationManagementService",server.ServerName,e.Message);
                LogUtility.WriteLog(sMessage);
                retVal = new SMResult(sMessage);
             }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "OpenServiceChannel for ConfigurationManagement Service returned");
            }

            return retVal;
        }

        /// <summary>
        /// Closes only an Opened channel. A null channel, left by a failed open, turns into a
        /// failed result.
        /// </summary>
        public override SMResult CloseServiceChannel()
        {
            SMResult result = new SMResult();
            LogUtility.WriteLog(eLogLevel.Verbose, "CloseServiceChannel for ConfigurationManagement Service is now called");
            try
            {
                if (channel.State == System.ServiceModel.CommunicationState.Opened)
                {
                    channel.Abort(); // Mono's Close waits out its whole timeout after ending the session; Abort ends it alike
                }
            }
            catch (Exception e)
            {
                string errMessage = String.Format("CloseServiceChannel failed to execute reason = " + e.Message);
                result = new SMResult(errMessage);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "CloseServiceChannel for ConfigurationManagement Service returned");
            }

            return result;
        }

        /// <summary>
        /// Always returns success. No logon is attempted on either branch.
        /// </summary>
        public override SMResult Authenticate(string sName, string sPassword)
        {
            LogUtility.WriteLog("Authenticate for ConfigurationManagement Service is now called with name = " + sName);
            SMResult result = new SMResult();
            if (IsDomain() == true)
            {
                return result; // we don't need to logon in case of domain accounts
            }
            return result; 
        }

        #region IGenericEvent Members

        /// <summary>
        /// Service callback that is only logged.
        /// </summary>
        public void GenericMethod(string Param1)
        {
            LogUtility.WriteLog("GenericMethod for ConfigurationManagement Service called back");
        }

        #endregion
    }
}
