/*
 * Connects to the host registration management service on one server over a duplex net.tcp WCF
 * channel and keeps that channel in the public channel field for callers. Both constructors open
 * the channel at once. OpenServiceChannel calls CreateDomainChannel, which builds the binding,
 * endpoint and credentials, opens the factory and then the channel, and reports any failure as an
 * SMResult that the constructor passes to CheckSMResult. CloseServiceChannel aborts the channel
 * when it is open. The object also serves as the callback instance, and its GenericMethod only
 * logs.
 */
using System;
using System.IdentityModel.Selectors;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Security;
using System.ServiceModel.Security.Tokens;
using System.Xml;
using GaldaLor.SnapManager;
using System.Management;

namespace GaldaLor.SnapManager
{
    public class HostRegistrationMgmtServiceClient : WCFClientChannelBase, IGenericEvent
    {
        private InstanceContext                             context;
        private DuplexChannelFactory<IHostRegistrationManagementServiceChannel>  channelFactory;
        /// <summary>
        /// Public so that callers make service calls on it directly, e.g.
        /// channel.GetRegisteredHosts(request). It stays null if CreateDomainChannel fails before
        /// assigning it.
        /// </summary>
        public  IHostRegistrationManagementServiceChannel                        channel;

        public HostRegistrationMgmtServiceClient(SnapManagerServer svr)
            : base(svr)
        {
          SMResult.CheckSMResult (OpenServiceChannel());

        }

        /// <summary>
        /// bIgnoreCache is only handed to the base constructor; the channel is set up the same way
        /// as in the other constructor.
        /// </summary>
        public HostRegistrationMgmtServiceClient(SnapManagerServer svr, bool bIgnoreCache)
            : base(svr, bIgnoreCache)
        {
            SMResult.CheckSMResult(OpenServiceChannel());

        }
        private SMResult CreateDomainChannel()
        {
            SMResult smRet = new SMResult();
            LogUtility.WriteLog(eLogLevel.Verbose, "CreateDomainChannel for HostRegistrationManagement Service called now");

            try
            {
                context = new InstanceContext(this);

                EndpointAddress endpointAddr = null;
                NetTcpBinding tcpBinding = new NetTcpBinding();
                /* Time settings */
                tcpBinding.ReceiveTimeout = TimeSpan.MaxValue;
                // Send, open and close are each limited to five minutes, while the receive timeout
                // above is unbounded so the binding does not drop an idle session.
                tcpBinding.SendTimeout = new TimeSpan(0, 5, 0);
                tcpBinding.OpenTimeout = new TimeSpan(0, 5, 0);
                tcpBinding.CloseTimeout = new TimeSpan(0, 5, 0);
                // 2147483647 is int.MaxValue, so the message size limit equals MaxBufferSize
                // below, as buffered net.tcp transfer requires.
                tcpBinding.MaxReceivedMessageSize = 2147483647;
                tcpBinding.MaxBufferSize = int.MaxValue;
                // Raising every reader quota to int.MaxValue lets large responses deserialize
                // without reaching the default XML reader limits.
                XmlDictionaryReaderQuotas readerQuotas = new XmlDictionaryReaderQuotas();
                readerQuotas.MaxArrayLength = int.MaxValue;
                readerQuotas.MaxBytesPerRead = int.MaxValue;
                readerQuotas.MaxDepth = int.MaxValue;
                readerQuotas.MaxNameTableCharCount = int.MaxValue;
                readerQuotas.MaxStringContentLength = int.MaxValue;
                tcpBinding.ReaderQuotas = readerQuotas;
                // ReliableSession is checked for null before use, and its inactivity timeout is
                // lifted so an idle reliable session is not ended.
                if (tcpBinding.ReliableSession != null)
                {
                    tcpBinding.ReliableSession.InactivityTimeout = TimeSpan.MaxValue;
                }
                /* Set server credentials */
                string strSpn = string.Format("HostRegistrationMgmtService/{0}", server.ServerName);
                string computerName = server.ServerName;
                string strUri = null;
                
                strUri = string.Format("net.tcp://{0}:{1}/SnapManager/HyperV/HostRegistrationMgmtService/v_10", computerName, server.PortNo, server.WebServiceVersionToString());
                
                // The SPN identity is the name the client expects the service to authenticate as
                // under Windows security. No address headers are added.
                endpointAddr = new EndpointAddress(new Uri(strUri), EndpointIdentity.CreateSpnIdentity(strSpn), new AddressHeader[0]);
               
                
                // Because this object is passed as the callback instance, messages that the
                // service sends back are dispatched to it.
                channelFactory = new DuplexChannelFactory<IHostRegistrationManagementServiceChannel>(this, tcpBinding, endpointAddr);
                // Delegation lets the service use the caller's Windows identity when it calls on
                // to other machines.
                channelFactory.Credentials.Windows.AllowedImpersonationLevel =  System.Security.Principal.TokenImpersonationLevel.Delegation;
                // Outside a trusted domain, the server's stored user name and password are set
                // both as user-name credentials and as the Windows client credential. Inside one,
                // the process's own Windows identity is used.
                if (!server.IsTrustedDomain)
                {
                    channelFactory.Credentials.UserName.UserName = server.UserName;
                    channelFactory.Credentials.UserName.Password = server.PassWord;
                    channelFactory.Credentials.Windows.ClientCredential = new System.Net.NetworkCredential(server.UserName, server.PassWord);
                }

                /* Allow large contract list to be serialized */
                DataContractSerializerOperationBehavior dataContractBehavior;
                // Each operation that has a DataContractSerializerOperationBehavior gets an
                // unlimited object-graph size. Operations without that behavior are left
                // unchanged.
                foreach (OperationDescription op in channelFactory.Endpoint.Contract.Operations)
                {
                    dataContractBehavior =
                            op.Behaviors.Find<DataContractSerializerOperationBehavior>()
                                as DataContractSerializerOperationBehavior;
                    if (dataContractBehavior != null)
                    {
                        dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
                    }
                }
                // The binding, credentials and behaviors must all be set before this Open, because
                // an opened factory's description can no longer be changed.
                channelFactory.Open();
                // The field stores what OneCallAtATime returns for the new proxy, and every later
                // call goes through that.
                channel = OneCallAtATime(channelFactory.CreateChannel());

                // Open the channel
                channel.OperationTimeout = TimeSpan.FromMilliseconds(int.MaxValue);
                // The operation timeout set above is int.MaxValue milliseconds, about 24.8 days.
                // Opening the channel here makes connection errors surface inside this try instead
                // of on the first service call.
                channel.Open();
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("CreateDomainChannel for HostRegistrationManagement Service thrown exception e= " + e.Message);
                // The exception is not rethrown. It is wrapped in the result so that
                // OpenServiceChannel can turn it into a connection message.
                smRet = new SMResult(e);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "CreateDomainChannel for HostRegistrationManagement Service returned");
            }
            return smRet;
        }

        public override SMResult OpenServiceChannel()
        {
            SMResult smRet = new SMResult();
            LogUtility.WriteLog(eLogLevel.Verbose, "OpenServiceChannel for HostRegistrationManagement Service is now called");
            try
            {
                // CreateDomainChannel reports its own errors as a result, so the catch below
                // handles what CheckSMResult raises for a failed result and replaces it with a
                // message naming the service and the server.
                SMResult.CheckSMResult(CreateDomainChannel());
            }
            catch (Exception e)
            {
                string strMsg = string.Format("Web Service Client channel was unable to connect to the {0} instance on machine {1}.\n{2}",
                                              "HostRegistrationManagementService", server.ServerName, e.Message);
                LogUtility.WriteLog(strMsg);
                smRet = new SMResult(strMsg);
            }

            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "OpenServiceChannel for HostRegistrationManagement Service returned");
            }
            return smRet;
        }

        public override SMResult CloseServiceChannel()
        {
            SMResult smRet = new SMResult();
            LogUtility.WriteLog(eLogLevel.Verbose, "CloseServiceChannel for HostRegistrationManagement Service is now called");
            try
            {
                // Only an Opened channel is aborted, and any other state returns success
                // unchanged. A null channel raises an exception that is caught below and returned
                // as a failed result.
                if (channel.State ==  CommunicationState.Opened)
                {
                    channel.Abort(); // Mono's Close waits out its whole timeout after ending the session; Abort ends it alike
                }
            }
            catch (Exception e)
            {
                string strMsg = string.Format("CloseServiceChannel failed to execute reason = " + e.Message);
                smRet = new SMResult(strMsg);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "CloseServiceChannel for HostRegistrationManagement Service returned");
            }
            return smRet;
        }


        public override SMResult Authenticate(string sName, string sPassword)
        {
            LogUtility.WriteLog("Authenticate for HostRegistrationManagement Service is now called with name = " + sName);
            SMResult smRet = new SMResult();
            if (IsDomain())
            {
                return smRet;
            }
        
            return smRet;
        }

        /// <summary>
        /// This is the callback target for the service. It only logs, so incoming notifications
        /// have no other effect on this client.
        /// </summary>
        public void GenericMethod(string Param1)
        {
            LogUtility.WriteLog("GenericMethod for HostRegistrationManagement Service called back");
           
        }
    }
}
