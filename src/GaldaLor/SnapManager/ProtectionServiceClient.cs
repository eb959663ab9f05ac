/*
 * Builds and holds a duplex net.tcp WCF channel to one server's HyperVProtectionService.
 * Construction opens it through OpenServiceChannel and CreateDomainChannel, which configure the
 * binding, expected identity and credentials, then open the factory and the channel in that order.
 * ProtectionServiceClientFactory either caches one instance per lower-cased server name, pinging
 * and rebuilding it when it fails, or returns a fresh uncached one from CreateInstanceEx.
 * CloseServiceChannel aborts the channel and closes the factory, and Dispose calls it, so uncached
 * clients can be released by their caller.
 */
using System;
using System.ServiceModel.Description;
using System.ServiceModel;
using System.Xml;
using System.Security.Principal;

namespace GaldaLor.SnapManager
{
    public class ProtectionServiceClient : WCFClientChannelBase, IGenericEvent, IDisposable
    {
        InstanceContext context; // the context that is used to marshal the calls to the caller of the methods.

        private DuplexChannelFactory<ISmProtectionServiceChannel> channelFactory; // the channel factory that 
        // does the actual creation of the channel.
        public ISmProtectionServiceChannel channel; // the actual channel that performs the operations
        // on the service.

        public ProtectionServiceClient(SnapManagerServer svr)
            : base(svr)
        {
            // Open the connection now
            SMResult r = OpenServiceChannel();
            // A failed open is handed to CheckSMResult here, the same check OpenServiceChannel
            // applies to CreateDomainChannel's result.
            SMResult.CheckSMResult(r);
        }

        /// <summary>
        /// Create a channel to the web service for the Protection Service contracts
        /// </summary>
        /// <returns>SMResult</returns>
        private SMResult CreateDomainChannel()
        {
            SMResult result = new SMResult();
            LogUtility.WriteLog(eLogLevel.Verbose, "CreateDomainChannel for Protection Service called now");
            try
            {
                context = new InstanceContext(this);
                EndpointAddress endPoint = null;

                // create a TCP based binding with the new URI
                NetTcpBinding netTcpBinding = new NetTcpBinding();
                // Idle sessions never time out on receive; send, open and close each give up after
                // five minutes.
                netTcpBinding.ReceiveTimeout = TimeSpan.MaxValue;
                netTcpBinding.SendTimeout = new TimeSpan(0, 5, 0);
                netTcpBinding.OpenTimeout = new TimeSpan(0, 5, 0);
                netTcpBinding.CloseTimeout = new TimeSpan(0, 5, 0);
                // 2147483647 equals int.MaxValue; buffered transfer requires MaxBufferSize to
                // match it, and the quotas below lift the XML reader limits for large replies.
                netTcpBinding.MaxReceivedMessageSize = 2147483647;
                netTcpBinding.MaxBufferSize = int.MaxValue;
                XmlDictionaryReaderQuotas readerQuotas = new XmlDictionaryReaderQuotas();
                readerQuotas.MaxArrayLength = int.MaxValue;
                readerQuotas.MaxBytesPerRead = int.MaxValue;
                readerQuotas.MaxDepth = int.MaxValue;
                readerQuotas.MaxNameTableCharCount = int.MaxValue;
                readerQuotas.MaxStringContentLength = int.MaxValue;
                netTcpBinding.ReaderQuotas = readerQuotas;
                // The optional reliable session, when present, also gets an unlimited inactivity
                // timeout so it matches ReceiveTimeout.
                if (netTcpBinding.ReliableSession != null)
                {
                    netTcpBinding.ReliableSession.InactivityTimeout = TimeSpan.MaxValue;
                }
                // For a server named host1 the expected service identity is
                // HyperVProtectionService/host1.
                string spn = string.Format("HyperVProtectionService/{0}", server.ServerName);

                string serverName = server.ServerName;
                string endPointStr = null;

                endPointStr = string.Format("net.tcp://{0}:{1}/SnapManager/HyperV/HyperVProtectionService/v_10", serverName, server.PortNo, server.WebServiceVersionToString());

                endPoint = new EndpointAddress(new Uri(endPointStr), EndpointIdentity.CreateSpnIdentity(spn));

                // The current instance is the callback object, so service callbacks are dispatched
                // to it.
                channelFactory = new DuplexChannelFactory<ISmProtectionServiceChannel>(this, netTcpBinding, endPoint);
                // Delegation allows the service to pass the caller's Windows identity on to other
                // machines.
                channelFactory.Credentials.Windows.AllowedImpersonationLevel = TokenImpersonationLevel.Delegation;

                // Explicit credentials are set only outside a trusted domain; inside one, the
                // process's current Windows identity is sent.
                if (!server.IsTrustedDomain)
                {
                    channelFactory.Credentials.UserName.UserName = server.UserName;
                    channelFactory.Credentials.UserName.Password = server.PassWord;
                    channelFactory.Credentials.Windows.ClientCredential = new System.Net.NetworkCredential(server.UserName, server.PassWord);
                }

                // Must run before channelFactory.Open(), since changes to the operation
                // description after opening do not reach the built runtime.
                foreach (OperationDescription op in channelFactory.Endpoint.Contract.Operations)
                {
                    DataContractSerializerOperationBehavior dataContractBehavior = op.Behaviors.Find<DataContractSerializerOperationBehavior>() as DataContractSerializerOperationBehavior;
                    if (dataContractBehavior != null)
                    {
                        dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
                    }
                }

                channelFactory.Open();
                // The field keeps what OneCallAtATime returns, and later Ping and State checks go
                // through it.
                channel = OneCallAtATime(channelFactory.CreateChannel());
                // int.MaxValue milliseconds is roughly 24.8 days, set before channel.Open so it is
                // in place for the first call.
                channel.OperationTimeout = TimeSpan.FromMilliseconds(int.MaxValue);
                channel.Open(); // Open the connection to the web service
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("CreateDomainChannel for Protection Service thrown exception e= " + ex.Message);
                // Exceptions are logged and returned as an SMResult, so callers must check the
                // result; channel may be null or unopened afterwards.
                result = new SMResult(ex);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "CreateDomainChannel for Protection Service returned");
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
            LogUtility.WriteLog(eLogLevel.Verbose, "OpenServiceChannel for Protection Service is now called");
            try
            {
                SMResult domainResult = CreateDomainChannel();
                // A failed result lands in the catch below when CheckSMResult raises for it, and
                // is reported with the service and machine name.
                SMResult.CheckSMResult(domainResult);
            }
            catch (System.Exception e)
            {
                // For host1 failing with Connection refused, the text names ProtectionService and
                // host1, then gives Connection refused on a new line.
                string sMessage = string.Format("Web Service Client channel was unable to connect to the {0} instance on machine {1}.\n{2}",
                    "ProtectionService", server.ServerName, e.Message);
                LogUtility.WriteLog(sMessage);
                result = new SMResult(sMessage);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "OpenServiceChannel for Protection Service returned");
            }
            return result;
        }

        /// <summary>
        /// Close the WCF channel
        /// </summary>
        /// <returns>SMResult</returns>
        public override SMResult CloseServiceChannel()
        {
            // Steps run in order: the channel is aborted first, then the factory that created it
            // is closed, and each step runs only from the Opened state.
            SMResult result = new SMResult();
            LogUtility.WriteLog(eLogLevel.Verbose, "CloseServiceChannel for Protection Service is now called");
            try
            {
                // Close the channel (Mono's duplex Close ends the session, then waits out its whole timeout; Abort ends it alike)
                if (channel.State == System.ServiceModel.CommunicationState.Opened)
                {
                    channel.Abort();
                }

                if (channelFactory.State == System.ServiceModel.CommunicationState.Opened)
                {
                    // Closing the factory releases it after the channel is gone; a factory left in
                    // Created or Faulted is not touched.
                    channelFactory.Close();
                }
            }
            catch (System.Exception e)
            {
                string sMessage = string.Format("CloseServiceChannel failed to execute reason = " + e.Message);
                // Errors are returned, not thrown, so Dispose and the factory's cleanup paths can
                // call this freely.
                result = new SMResult(sMessage);
                // Ignore the error, it is not fatal.
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "CloseServiceChannel for Protection Service returned");
            }
            return result;
        }

        /// <summary>
        /// Both paths return a new default SMResult; the name alone is logged.
        /// </summary>
        public override SMResult Authenticate(string sName, string sPassword)
        {
            LogUtility.WriteLog("Authenticate for Protection Service is now called with name = " + sName);
            SMResult result = new SMResult();

            // No need to authenticate the creds for SCVMM Host Creds
            if (IsDomain())
            {
                return result;
            }

            return result;
        }

        /// <summary>
        /// Logs the call to satisfy IGenericEvent; Param1 is ignored.
        /// </summary>
        public void GenericMethod(string Param1)
        {
            LogUtility.WriteLog("GenericMethod for Protection Service called back");
        }

        /// <summary>
        /// Lets callers of CreateInstanceEx release their uncached client in a using block; the
        /// SMResult from CloseServiceChannel is discarded.
        /// </summary>
        public void Dispose()
        {
            CloseServiceChannel();
        }
    }
}
