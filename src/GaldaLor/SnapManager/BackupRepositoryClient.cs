using System;
using System.ServiceModel;
using System.Security.Principal;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.Xml;


namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Duplex channel to the backup repository service on one host. The same object also receives
    /// the service's callbacks through IGenericEvent.
    /// </summary>
    public class BackupRepositoryClient : WCFClientChannelBase , IGenericEvent
    {
        private InstanceContext context = null;
        private DuplexChannelFactory<IBackupRepositoryServiceChannel> channelFactory = null;
        public IBackupRepositoryServiceChannel channel;
        /// <summary>
        /// The constructor throws when the channel cannot be opened, so a client that is
        /// constructed always has an open channel.
        /// </summary>
        public BackupRepositoryClient(SnapManagerServer svr):base(svr)
        {
            SMResult.CheckSMResult(OpenServiceChannel());
        }

        /// <summary>
        /// Builds the binding, endpoint and credentials and then opens the channel. Errors come
        /// back as a failed SMResult instead of being thrown.
        /// </summary>
        private SMResult CreateDomainChannel()
        {
            SMResult result = new SMResult();
            LogUtility.WriteLog(eLogLevel.Verbose, "CreateDomainChannel for BackupRepository Service called now");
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
                
                // With a MaxValue receive timeout, an idle duplex session is never dropped for
                // lack of incoming messages, so callbacks can arrive at any time.
                netTcpBinding.ReceiveTimeout = TimeSpan.MaxValue;
                // Sending, opening and closing each still give up after 5 minutes.
                netTcpBinding.SendTimeout = new TimeSpan(0, 5, 0); 
                netTcpBinding.OpenTimeout = new TimeSpan(0, 5, 0); 
                netTcpBinding.CloseTimeout = new TimeSpan(0, 5, 0);
                
                // Message size and every reader quota are lifted to Int32.MaxValue so that large
                // repository payloads are not refused by the default limits.
                netTcpBinding.MaxReceivedMessageSize = System.Int32.MaxValue;
                netTcpBinding.MaxBufferSize = System.Int32.MaxValue;
                XmlDictionaryReaderQuotas xq = new XmlDictionaryReaderQuotas();
                xq.MaxArrayLength = System.Int32.MaxValue;
                xq.MaxBytesPerRead = System.Int32.MaxValue;
                xq.MaxDepth = System.Int32.MaxValue;
                xq.MaxNameTableCharCount = System.Int32.MaxValue;
                xq.MaxStringContentLength = System.Int32.MaxValue;
                netTcpBinding.ReaderQuotas = xq;
                    
                // NetTcpBinding always has a ReliableSession object, but it only takes effect when
                // enabled, so this timeout matters only in that case.
                if (netTcpBinding.ReliableSession != null)
                {
                    netTcpBinding.ReliableSession.InactivityTimeout = TimeSpan.MaxValue;
                }
                
                // setup the end Point Address to a well specific URL i.e. fully qualified
                string spnStr = String.Format ("BackupRepositoryService/{0}", server.ServerName);
                string host = server.ServerName;
                string url = null;
                // Only the host and port are placed in the URL. The third argument has no
                // placeholder and is ignored, so the path always ends in v_10.
                url = String.Format("net.tcp://{0}:{1}/SnapManager/HyperV/BackupRepositoryService/v_10", host, server.PortNo, server.WebServiceVersionToString());
                // The SPN identity "BackupRepositoryService/<host>" must match the service's
                // registered SPN, or Kerberos authentication fails.
                endPoint = new EndpointAddress(new Uri(url), EndpointIdentity.CreateSpnIdentity(spnStr));
                
                // create the channel factory with the callback instance, the binding and the end point
                channelFactory = new DuplexChannelFactory<IBackupRepositoryServiceChannel>(this,netTcpBinding,endPoint);
                
                // the following segment is used to make sure that we can do the domain impersonation correctly i.e. dynamic impersonation
                channelFactory.Credentials.Windows.AllowedImpersonationLevel = TokenImpersonationLevel.Delegation;
                
                // Explicit user name and password are supplied only for servers that are not in a
                // trusted domain.
                if (server.IsTrustedDomain == false)
                {
                    // these extra attributes are only meant for logon/log-off domains
                    channelFactory.Credentials.UserName.UserName = server.UserName;
                    channelFactory.Credentials.UserName.Password = server.PassWord;
                    channelFactory.Credentials.Windows.ClientCredential = new System.Net.NetworkCredential(server.UserName, server.PassWord);
                }
                
                // raise the number of items allowed in a serialized object graph so that large messages can be exchanged with the web service
                DataContractSerializerOperationBehavior dataContractBehavior;
                // The object-graph limit is raised for each operation after the factory is built
                // and before Open, because the behaviours cannot be changed once the factory is
                // open.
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
                LogUtility.WriteLog("CreateDomainChannel for BackupRepository Service thrown exception e= " + e.Message);
                // The exception is turned into a result here, and OpenServiceChannel turns it back
                // into an exception.
                result = new SMResult(e);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "CreateDomainChannel for BackupRepository Service returned");
            }

            return result;
        }

        /// <summary>
        /// Wraps a failed open in a message that names the service and the host. The constructor
        /// then throws it through CheckSMResult.
        /// </summary>
        public override SMResult OpenServiceChannel()
        {
            SMResult retVal = new SMResult();
            LogUtility.WriteLog(eLogLevel.Verbose, "OpenServiceChannel for BackupRepository Service is now called");
            try
            {
                SMResult.CheckSMResult(CreateDomainChannel());
            }
            catch (Exception e)
            {
                string sMessage = String.Format("Web Service Client channel was unable to connect to the {0} instance on machine {1}.\n{2}","BackupRepositoryService",server.ServerName,e.Message);
                LogUtility.WriteLog(sMessage);
                retVal = new SMResult(sMessage);
             }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "OpenServiceChannel for BackupRepository Service returned");
            }

            return retVal;
        }

        /// <summary>
        /// Closes only an Opened channel. A faulted channel is left as it is and the factory is not
        /// closed.
        /// </summary>
        public override SMResult CloseServiceChannel()
        {
            SMResult result = new SMResult();
            LogUtility.WriteLog(eLogLevel.Verbose, "CloseServiceChannel for BackupRepository Service is now called");
            try
            {
                // channel is null when CreateDomainChannel failed before CreateChannel, and the
                // NullReferenceException then becomes a failed result.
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
                LogUtility.WriteLog(eLogLevel.Verbose, "CloseServiceChannel for BackupRepository Service returned");
            }

            return result;
        }

        /// <summary>
        /// Both branches return success without checking any credentials.
        /// </summary>
        public override SMResult Authenticate(string sName, string sPassword)
        {
            LogUtility.WriteLog("Authenticate for BackupRepository Service is now called with name = " + sName);
            SMResult result = new SMResult();
            if (IsDomain() == true)
            {
                return result; // we don't need to logon in case of domain accounts
            }
            return result;
        }

        #region IGenericEvent Members

        /// <summary>
        /// Callback from the service. It is only logged.
        /// </summary>
        public void GenericMethod(string Param1)
        {
            LogUtility.WriteLog("GenericMethod for BackupRepository Service called back");
        }

        #endregion
    }
}
