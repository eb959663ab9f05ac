/*
 * Builds and opens a duplex WCF channel over net.tcp to the provisioning service on the server
 * described by a SnapManagerServer. The constructor connects at once: OpenServiceChannel wraps
 * CreateDomainChannel, which sets the binding limits, the endpoint address and its SPN identity,
 * the credentials and the serializer limits, then opens the factory and the channel and stores the
 * channel in the public channel field. The client object is passed to the factory as the callback
 * instance, so service callbacks are dispatched to it. CloseServiceChannel closes the channel
 * gracefully, and only when it is open.
 */
namespace GaldaLor.SnapManager
{
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Description;
    using System.Xml;
    using GaldaLor.GaldaLorPowerShellCmdlet;

    /// <summary>
    /// Provisioning WCF Client
    /// </summary>
    public class ProvisioningServiceClient : WCFClientChannelBase, IGenericEvent
    {
        /// <summary>
        /// Instance context
        /// </summary>
        private InstanceContext context;

        /// <summary>
        /// Channel factory
        /// </summary>
        private DuplexChannelFactory<IProvisioningServiceServiceChannel> channelFactory;

        /// <summary>
        /// Public so callers can invoke service operations and read State on it; it stays null
        /// until CreateDomainChannel reaches CreateChannel, and each later successful pass replaces
        /// it.
        /// </summary>
        public IProvisioningServiceServiceChannel channel;

        /// <summary>
        /// Initializes a new instance of the ProvisioningServiceClient class
        /// </summary>
        /// <param name="svr">server name</param>
        public ProvisioningServiceClient(SnapManagerServer svr) : base(svr)
        {
            // Connecting is part of construction, so creating a client costs a network open of up
            // to the five-minute open timeout; the SMResult is handed to CheckSMResult instead of
            // being returned.
            SMResult.CheckSMResult(this.OpenServiceChannel());
        }


        /// <summary>
        /// Creates the domain channel
        /// </summary>
        /// <returns>The operation return code</returns>
        private SMResult CreateDomainChannel()
        {
            SMResult retCode = new SMResult();
            LogUtility.WriteLog("CreateDomainChannel for ProvisioningService Service called now");
            try
            {
                context = new InstanceContext(this);

                EndpointAddress remoteAddress = null;

                NetTcpBinding binding = new NetTcpBinding();
                // An unlimited receive timeout keeps an idle session from being dropped between
                // calls, while send, open and close each give up after five minutes.
                binding.ReceiveTimeout = TimeSpan.MaxValue;
                binding.SendTimeout = new TimeSpan(0, 5, 0);
                binding.OpenTimeout = new TimeSpan(0, 5, 0);
                binding.CloseTimeout = new TimeSpan(0, 5, 0);
                binding.MaxReceivedMessageSize = (long)int.MaxValue;
                // NetTcpBinding uses buffered transfer by default, which requires MaxBufferSize to
                // equal MaxReceivedMessageSize, so both are int.MaxValue (about 2 GB); the reader
                // quotas below are lifted to the same value so large arrays, strings or deep XML
                // are not rejected.
                binding.MaxBufferSize = int.MaxValue;
                XmlDictionaryReaderQuotas quotas = new XmlDictionaryReaderQuotas();
                quotas.MaxArrayLength = int.MaxValue;
                quotas.MaxBytesPerRead = int.MaxValue;
                quotas.MaxDepth = int.MaxValue;
                quotas.MaxNameTableCharCount = int.MaxValue;
                quotas.MaxStringContentLength = int.MaxValue;
                binding.ReaderQuotas = quotas;

                if (binding.ReliableSession != null)
                {
                    binding.ReliableSession.InactivityTimeout = TimeSpan.MaxValue;
                }
                string spn = string.Format("HyperVProvisioningService/{0}", this.server.ServerName);
                string serverName = server.ServerName;
                string serverNameforEndpoint = null;
                serverNameforEndpoint = string.Format("net.tcp://{0}:{1}/SnapManager/HyperV/ProvisioningService/v_10", serverName,
                    this.server.PortNo, this.server.WebServiceVersionToString());
                // The SPN identity, for example HyperVProvisioningService/hv01, is the identity
                // the client expects the service to prove during Windows authentication.
                remoteAddress = new EndpointAddress(new Uri(serverNameforEndpoint), EndpointIdentity.CreateSpnIdentity(spn));

                this.channelFactory = new DuplexChannelFactory<IProvisioningServiceServiceChannel>(this, binding, remoteAddress);
                this.channelFactory.Credentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Delegation;
                // Outside a trusted domain the stored user name and password are set both as
                // user-name credentials and as the Windows credential; otherwise the current
                // Windows identity is used, with delegation allowed as set above.
                if (this.server.IsTrustedDomain == false)
                {
                    this.channelFactory.Credentials.UserName.UserName = server.UserName;
                    this.channelFactory.Credentials.UserName.Password = server.PassWord;
                    this.channelFactory.Credentials.Windows.ClientCredential = new System.Net.NetworkCredential(server.UserName, server.PassWord);
                }


                // Raising MaxItemsInObjectGraph on every operation must happen before
                // channelFactory.Open, because the contract description is fixed once the factory
                // is open.
                foreach (OperationDescription op in this.channelFactory.Endpoint.Contract.Operations)
                {
                    DataContractSerializerOperationBehavior dataContractBehavior = op.Behaviors.Find<DataContractSerializerOperationBehavior>() as DataContractSerializerOperationBehavior;
                    if (dataContractBehavior != null)
                    {
                        dataContractBehavior.MaxItemsInObjectGraph = Int32.MaxValue;
                    }
                }

                // The factory must be open before CreateChannel, and the channel is opened
                // explicitly so that connection and authentication errors surface here rather than
                // on the first call.
                this.channelFactory.Open();
                this.channel = channelFactory.CreateChannel();
                // TimeSpan.MaxValue removes the per-call limit, so a long operation waits for its
                // reply however long it takes.
                this.channel.OperationTimeout = TimeSpan.MaxValue;
                this.channel.Open();
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("CreateDomainChannel for ProvisioningService Service thrown exception e= " + e.Message);
                // Errors are returned, not thrown; if the failure came before CreateChannel,
                // channel keeps whatever it held before.
                retCode = new SMResult(e);
            }
            finally
            {
                LogUtility.WriteLog("CreateDomainChannel for ProvisioningService Service returned");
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
            LogUtility.WriteLog("OpenServiceChannel for ProvisioningService Service is now called");
            try
            {
                SMResult.CheckSMResult(this.CreateDomainChannel());
                
            }
            catch (Exception e)
            {
                string strLog = String.Format("Web Service Client channel was unable to connect to the {0} instance on machine {1}.\n{2}", "ProvisioningService", server.ServerName, e.Message);
                LogUtility.WriteLog(strLog);
                retCode = new SMResult(strLog);
            }
            finally
            {
                LogUtility.WriteLog("OpenServiceChannel for ProvisioningService Service returned");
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
            LogUtility.WriteLog("CloseServiceChannel for ProvisioningService Service is now called");
            try
            {
                // Close runs only from Opened and can wait up to the five-minute CloseTimeout. A
                // faulted, closed or never-opened channel is skipped and the call still reports
                // success.
                if (this.channel.State == System.ServiceModel.CommunicationState.Opened)
                    this.channel.Close();
            }
            catch (Exception e)
            {
                string msg = string.Format("CloseServiceChannel failed to execute reason = " + e.Message);
                retCode = new SMResult(msg);
            }
            finally
            {
                LogUtility.WriteLog("CloseServiceChannel for ProvisioningService Service returned");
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
            LogUtility.WriteLog("Authenticate for ProvisioningService Service is now called with name = " + sName);
            SMResult smResult = new SMResult();

            if (WCFClientChannelBase.IsDomain() == true)
            {
            }
            return smResult;
        }



        #region ITrackingAgentCallback Members

        /// <summary>
        /// The service can invoke this over the duplex channel because this object is the factory's
        /// callback instance; the method only writes a log line and ignores Param1.
        /// </summary>
        public void GenericMethod(string Param1)
        {
            LogUtility.WriteLog("GenericMethod for ProvisioningService Service called back");
        }
        #endregion

    }
}
