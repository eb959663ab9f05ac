/*
 * Opens and holds a duplex net.tcp WCF channel to the jobs management service on one server,
 * exposed through the public channel field. The constructor runs OpenServiceChannel at once. That
 * method relies on CreateDomainChannel to configure the binding, the SPN-based endpoint, the
 * credentials and the serializer limits, then open the factory and the channel, returning failures
 * as SMResult values instead of throwing them. CloseServiceChannel aborts an open channel, and
 * JobsManagementClientFactory keeps one instance per server and closes or rebuilds it.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.Xml;
using System.Security.Principal;
using System.IdentityModel.Selectors;
using System.ServiceModel.Security;
using GaldaLor.SnapManager;
using System.ServiceModel.Security.Tokens;
using System.ServiceModel.Dispatcher;
using System.Management;

namespace GaldaLor.SnapManager
{
    public class JobsManagementClient :WCFClientChannelBase, IGenericEvent
    {
        private InstanceContext                                  context;
        private DuplexChannelFactory<IJobsManagementServiceChannel>  channelFactory;
        /// <summary>
        /// JobsManagementClientFactory reads this directly for Ping and State checks, and callers
        /// use it for service calls. It is null if setup failed before the assignment.
        /// </summary>
        public  IJobsManagementServiceChannel                        channel;

        public JobsManagementClient(SnapManagerServer svr)
            : base(svr)
        {
            // JobsManagementClientFactory builds clients through this constructor both on first
            // use and when it replaces a faulted client.
            SMResult.CheckSMResult( OpenServiceChannel());

        }

        private SMResult CreateDomainChannel()
        {
            SMResult smRet = new SMResult();
            
            LogUtility.WriteLog(eLogLevel.Verbose, "CreateDomainChannel for JobsManagement Service called now");

            try
            {
                context = new InstanceContext(this);

                EndpointAddress endpointAddr = null;
                NetTcpBinding tcpBinding = new NetTcpBinding();
                /* Time settings */
                tcpBinding.ReceiveTimeout = TimeSpan.MaxValue;
                // Send, open and close are limited to five minutes each, while receive is
                // unbounded so the session is not closed for inactivity.
                tcpBinding.SendTimeout = new TimeSpan(0, 5, 0);
                tcpBinding.OpenTimeout = new TimeSpan(0, 5, 0);
                tcpBinding.CloseTimeout = new TimeSpan(0, 5, 0);
                // 2147483647 equals int.MaxValue, which keeps MaxBufferSize and
                // MaxReceivedMessageSize equal as buffered net.tcp transfer requires.
                tcpBinding.MaxReceivedMessageSize = 2147483647;
                tcpBinding.MaxBufferSize = int.MaxValue;
                // Lifting every XML reader quota to int.MaxValue lets large job lists deserialize
                // without reaching the default limits.
                XmlDictionaryReaderQuotas readerQuotas = new XmlDictionaryReaderQuotas();
                readerQuotas.MaxArrayLength = int.MaxValue;
                readerQuotas.MaxBytesPerRead = int.MaxValue;
                readerQuotas.MaxDepth = int.MaxValue;
                readerQuotas.MaxNameTableCharCount = int.MaxValue;
                readerQuotas.MaxStringContentLength = int.MaxValue;
                tcpBinding.ReaderQuotas = readerQuotas;
                if (tcpBinding.ReliableSession != null)
                {
                    tcpBinding.ReliableSession.InactivityTimeout = TimeSpan.MaxValue;
                }
                /* Set server credentials */
                string strSpn = string.Format("JobsManagementService/{0}", server.ServerName);
                string computerName = server.ServerName;
                string strUri = null;
                strUri = string.Format("net.tcp://{0}:{1}/SnapManager/HyperV/JobManagementService/v_10", computerName, server.PortNo, server.WebServiceVersionToString());
                
                endpointAddr = new EndpointAddress(new Uri(strUri), EndpointIdentity.CreateSpnIdentity(strSpn), new AddressHeader[0]);
               
                
                // Passing this as the callback instance routes the service's callbacks to this
                // object's GenericMethod.
                channelFactory = new DuplexChannelFactory<IJobsManagementServiceChannel>(this, tcpBinding, endpointAddr);
                channelFactory.Credentials.Windows.AllowedImpersonationLevel =  TokenImpersonationLevel.Delegation;
                // Without a trusted domain, the server's stored user name and password are set for
                // both user-name and Windows authentication. Otherwise the process's Windows
                // identity is used.
                if (!server.IsTrustedDomain)
                {
                    channelFactory.Credentials.UserName.UserName = server.UserName;
                    channelFactory.Credentials.UserName.Password = server.PassWord;
                    channelFactory.Credentials.Windows.ClientCredential = new System.Net.NetworkCredential(server.UserName, server.PassWord);
                }

                /* Allow large contract list to be serialized */
                DataContractSerializerOperationBehavior dataContractBehavior;
                // Operations that carry a DataContractSerializerOperationBehavior get an unlimited
                // object-graph size, and the rest are skipped.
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
                // All settings on the factory must be made before this Open, because an opened
                // factory no longer accepts changes to its description.
                channelFactory.Open();
                channel = OneCallAtATime(channelFactory.CreateChannel());

                // Open the channel
                channel.OperationTimeout = TimeSpan.FromMilliseconds(int.MaxValue);
                // The operation timeout above is int.MaxValue milliseconds, roughly 24.8 days.
                // Opening now makes connection errors surface inside this try.
                channel.Open();
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("CreateDomainChannel for JobsManagement Service thrown exception e= " + e.Message);
                // The exception is returned inside the result instead of being thrown, and
                // OpenServiceChannel converts it into a connection message.
                smRet = new SMResult(e);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "CreateDomainChannel for JobsManagement Service returned");
            }
            return smRet;
        }

        public override SMResult OpenServiceChannel()
        {
            SMResult smRet = new SMResult();
            LogUtility.WriteLog(eLogLevel.Verbose, "OpenServiceChannel for JobsManagement Service is now called");
            try
            {
                // Because CreateDomainChannel returns its errors, the catch below handles what
                // CheckSMResult raises for a failed result and names the service and server in the
                // message.
                SMResult.CheckSMResult(CreateDomainChannel());
            }
            catch (Exception e)
            {
                string strMsg = string.Format("Web Service Client channel was unable to connect to the {0} instance on machine {1}.\n{2}",
                                              "JobsManagementService", server.ServerName, e.Message);
                LogUtility.WriteLog(strMsg);
                smRet = new SMResult(strMsg);
            }

            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "OpenServiceChannel for JobsManagement Service returned");
            }
            return smRet;
        }

        public override SMResult CloseServiceChannel()
        {
            SMResult smRet = new SMResult();
            LogUtility.WriteLog(eLogLevel.Verbose, "CloseServiceChannel for JobsManagement Service is now called");
            try
            {
                // Only an Opened channel is aborted, and any other state returns success. After
                // Abort the state is Closed, which CreateInstance in the factory treats as a
                // reason to rebuild the client.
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
                LogUtility.WriteLog(eLogLevel.Verbose, "CloseServiceChannel for JobsManagement Service returned");
            }
            return smRet;
        }


        public override SMResult Authenticate(string sName, string sPassword)
        {
            LogUtility.WriteLog("Authenticate for JobsManagement Service is now called with name = " + sName);
            SMResult smRet = new SMResult();
            if (IsDomain())
            {
                return smRet;
            }
        
            return smRet;
        }

        /// <summary>
        /// Callback target for the service; it only logs the call.
        /// </summary>
        public void GenericMethod(string Param1)
        {
            LogUtility.WriteLog("GenericMethod for JobsManagement Service called back");
           
        }
    }

    
    
}
