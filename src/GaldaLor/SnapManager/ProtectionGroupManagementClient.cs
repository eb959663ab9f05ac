/*
 * Builds and holds a duplex net.tcp WCF channel to one server's ProtectionGroupManagementService.
 * The constructor calls OpenServiceChannel, which calls CreateDomainChannel to set up the binding,
 * endpoint identity and credentials and then open the factory and the channel. Both methods report
 * failure as an SMResult instead of throwing. ProtectionGroupManagementClientFactory caches each
 * instance under its lower-cased server name, pings the public channel before reuse and calls
 * CloseServiceChannel when it drops a client or shuts down.
 */
using System;
using System.ServiceModel.Description;
using System.ServiceModel;
using System.Xml;
using System.Security.Principal;

namespace GaldaLor.SnapManager
{
    public class ProtectionGroupManagementClient : WCFClientChannelBase, IGenericEvent
    {
        InstanceContext context; // the context that is used to marshal the calls to the caller of the methods.

        private DuplexChannelFactory<IProtectionGroupManagementServiceChannel> channelFactory; // the channel factory that 
        // does the actual creation of the channel.
        public IProtectionGroupManagementServiceChannel channel; // the actual channel that performs the operations
        // on the service.

        public ProtectionGroupManagementClient(SnapManagerServer svr)
            : base(svr)
        {
            // Open the connection now
            SMResult r = OpenServiceChannel();
            // The channel is opened during construction, so the result goes through CheckSMResult,
            // the same check OpenServiceChannel applies to CreateDomainChannel.
            SMResult.CheckSMResult(r);
        }

        /// <summary>
        /// Create a channel to the web service for the ProtectionGroupManagement contracts
        /// </summary>
        /// <returns>SMResult</returns>
        private SMResult CreateDomainChannel()
        {
            SMResult result = new SMResult();
            LogUtility.WriteLog(eLogLevel.Verbose, "CreateDomainChannel for ProtectionGroupManagement Service called now");
            try
            {
                context = new InstanceContext(this);
                EndpointAddress endPoint = null;

                // create a TCP based binding with the new URI
                NetTcpBinding netTcpBinding = new NetTcpBinding();
                // An unlimited ReceiveTimeout keeps an idle session from being dropped for lack of
                // incoming messages, while sending, opening and closing each give up after five
                // minutes.
                netTcpBinding.ReceiveTimeout = TimeSpan.MaxValue;
                netTcpBinding.SendTimeout = new TimeSpan(0, 5, 0);
                netTcpBinding.OpenTimeout = new TimeSpan(0, 5, 0);
                netTcpBinding.CloseTimeout = new TimeSpan(0, 5, 0);
                // 2147483647 is int.MaxValue; in the default buffered mode WCF requires
                // MaxBufferSize to equal MaxReceivedMessageSize, and the reader quotas below are
                // raised so large or deeply nested replies pass the XML reader.
                netTcpBinding.MaxReceivedMessageSize = 2147483647;
                netTcpBinding.MaxBufferSize = int.MaxValue;
                XmlDictionaryReaderQuotas readerQuotas = new XmlDictionaryReaderQuotas();
                readerQuotas.MaxArrayLength = int.MaxValue;
                readerQuotas.MaxBytesPerRead = int.MaxValue;
                readerQuotas.MaxDepth = int.MaxValue;
                readerQuotas.MaxNameTableCharCount = int.MaxValue;
                readerQuotas.MaxStringContentLength = int.MaxValue;
                netTcpBinding.ReaderQuotas = readerQuotas;
                if (netTcpBinding.ReliableSession != null)
                {
                    netTcpBinding.ReliableSession.InactivityTimeout = TimeSpan.MaxValue;
                }
                // Expected Windows identity of the service; for a server named host1 this is
                // ProtectionGroupManagementService/host1.
                string spn = string.Format("ProtectionGroupManagementService/{0}", server.ServerName);

                string serverName = server.ServerName;
                string endPointStr = null;

                endPointStr = string.Format("net.tcp://{0}:{1}/SnapManager/HyperV/ProtectionGroupManagementService/v_10", serverName, server.PortNo, server.WebServiceVersionToString());

                endPoint = new EndpointAddress(new Uri(endPointStr), EndpointIdentity.CreateSpnIdentity(spn));

                // Passing this makes the current instance the callback object of the duplex
                // contract.
                channelFactory = new DuplexChannelFactory<IProtectionGroupManagementServiceChannel>(this, netTcpBinding, endPoint);
                channelFactory.Credentials.Windows.AllowedImpersonationLevel = TokenImpersonationLevel.Delegation;

                // In a trusted domain no credentials are set, so the current Windows identity is
                // used; otherwise the server's stored user name and password are given as both
                // user-name and Windows credentials.
                if (!server.IsTrustedDomain)
                {
                    channelFactory.Credentials.UserName.UserName = server.UserName;
                    channelFactory.Credentials.UserName.Password = server.PassWord;
                    channelFactory.Credentials.Windows.ClientCredential = new System.Net.NetworkCredential(server.UserName, server.PassWord);
                }

                // MaxItemsInObjectGraph is raised on each operation before channelFactory.Open(),
                // because the factory builds its runtime from this description when it opens.
                foreach (OperationDescription op in channelFactory.Endpoint.Contract.Operations)
                {
                    DataContractSerializerOperationBehavior dataContractBehavior = op.Behaviors.Find<DataContractSerializerOperationBehavior>() as DataContractSerializerOperationBehavior;
                    if (dataContractBehavior != null)
                    {
                        dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
                    }
                }

                // The factory must be open before CreateChannel; the field holds the object
                // OneCallAtATime returns, which later calls and state checks use.
                channelFactory.Open();
                channel = OneCallAtATime(channelFactory.CreateChannel());
                // int.MaxValue milliseconds is about 24.8 days, so calls wait far longer than the
                // five-minute SendTimeout.
                channel.OperationTimeout = TimeSpan.FromMilliseconds(int.MaxValue);
                channel.Open(); // Open the connection to the web service
            }
            catch (Exception ex)
            {
                // Any setup failure, such as a refused connection or rejected credentials on Open,
                // ends here, leaving channel null or unopened.
                LogUtility.WriteLog("CreateDomainChannel for ProtectionGroupManagement Service thrown exception e= " + ex.Message);
                result = new SMResult(ex);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "CreateDomainChannel for ProtectionGroupManagement Service returned");
            }
            return result;
        }

        /// <summary>
        /// Open a channel for the service and service host
        /// </summary>
        /// <returns>SMResult</returns>
        public override SMResult OpenServiceChannel()
        {
            SMResult result = new SMResult();
            LogUtility.WriteLog(eLogLevel.Verbose, "OpenServiceChannel for ProtectionGroupManagement Service is now called");
            try
            {
                SMResult domainResult = CreateDomainChannel();
                // Anything CheckSMResult raises for a failed result lands in the catch below and
                // is rewrapped with the service and machine name.
                SMResult.CheckSMResult(domainResult);
            }
            catch (System.Exception e)
            {
                string sMessage = string.Format("Web Service Client channel was unable to connect to the {0} instance on machine {1}.\n{2}",
                    "ProtectionGroupManagementService", server.ServerName, e.Message);
                LogUtility.WriteLog(sMessage);
                result = new SMResult(sMessage);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "OpenServiceChannel for ProtectionGroupManagement Service returned");
            }
            return result;
        }

        /// <summary>
        /// Close the WCF channel
        /// </summary>
        /// <returns>SMResult</returns>
        public override SMResult CloseServiceChannel()
        {
            SMResult result = new SMResult();
            LogUtility.WriteLog(eLogLevel.Verbose, "CloseServiceChannel for ProtectionGroupManagement Service is now called");
            // Only an Opened channel is aborted; other states are left alone, and a null channel
            // raises an exception that the catch turns into a result.
            try
            {
                // Close the channel
                if (channel.State == System.ServiceModel.CommunicationState.Opened)
                {
                    channel.Abort(); // Mono's Close waits out its whole timeout after ending the session; Abort ends it alike
                }
            }
            catch (System.Exception e)
            {
                // Failures come back as an SMResult rather than an exception, so the factory's
                // ShutDownFactory and CreateClient call this without guarding it.
                string sMessage = string.Format("CloseServiceChannel failed to execute reason = " + e.Message);
                result = new SMResult(sMessage);
                // Ignore the error, it is not fatal.
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "CloseServiceChannel for ProtectionGroupManagement Service returned");
            }
            return result;
        }

        /// <summary>
        /// Returns a new default SMResult on both paths; only sName is logged.
        /// </summary>
        public override SMResult Authenticate(string sName, string sPassword)
        {
            LogUtility.WriteLog("Authenticate for ProtectionGroupManagement Service is now called with name = " + sName);
            SMResult result = new SMResult();

            // No need to authenticate the creds for SCVMM Host Creds
            if (IsDomain())
            {
                return result;
            }

            return result;
        }

        /// <summary>
        /// Satisfies IGenericEvent by logging the call; Param1 is not read.
        /// </summary>
        public void GenericMethod(string Param1)
        {
            LogUtility.WriteLog("GenericMethod for ProtectionGroupManagement Service called back");
        }
    }
}
