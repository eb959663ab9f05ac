/*
 * Caches one duplex WCF client per Hyper-V host and rebuilds it when its channel goes bad.
 * HyperVManagementClientFactory keeps the clients in a static dictionary keyed by lower-cased
 * server name under one lock. CreateInstance returns the cached client after a Ping and a state
 * check, or removes it and builds a new one through CreateClient. Building a client runs the
 * WCFClientChannelBase constructor first, which starts the local service host and asks the local
 * host registration service whether a remote target is up. Only after that does it open a net.tcp
 * channel to the target. The duplex channel is wrapped in a proxy that lets one service operation
 * through at a time.
 */
using System;
using System.Security.Principal;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using System.Xml;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using System.ServiceModel.Description;
using System.ServiceProcess;
using System.Management;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;


namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Every member is static, so all callers in the process share one cache and one lock; entries
    /// are added only by CreateClient and removed by RemoveClient, which ShutDownFactory(string)
    /// also uses.
    /// </summary>
    public class HyperVManagementClientFactory
    {
        /// <summary>
        /// Keys are lower-cased on every insert, lookup and removal, so 'HV01' and 'hv01' map to
        /// the same client.
        /// </summary>
        private static Dictionary<string, HyperVManagementClient> clientList = new Dictionary<string, HyperVManagementClient>();
        /// <summary>
        /// Monitor locks are re-entrant, which lets CreateClient and ShutDownFactory(string) call
        /// ContainsKey and RemoveClient while already holding this lock.
        /// </summary>
        private static object objMutex = new object();

        /// <summary>
        /// Returns the cached client for the host, or null when none is cached; a null serverName
        /// throws NullReferenceException at ToLower.
        /// </summary>
        public static HyperVManagementClient ContainsKey(string serverName)
        {
            HyperVManagementClient client = null;
            lock (objMutex)
            {
                serverName = serverName.ToLower();
                client = null;
                if (clientList.ContainsKey(serverName))
                {
                    client = clientList[serverName];
                }
                return client;
            }
        }

        /// <summary>
        /// Double-checked creation: the client, whose constructor makes network round trips, is
        /// built outside the lock so lookups for other hosts are not blocked, and the cache is
        /// checked again under the lock before inserting. If another thread cached a client in the
        /// meantime, that one is returned and the one built here has its channel aborted through
        /// CloseServiceChannel.
        /// </summary>
        private static HyperVManagementClient CreateClient(SnapManagerServer svr)
        {
            try
            {
                LogUtility.WriteLog(eLogLevel.Info, "HyperVManagementClient  CreateClient called");
                HyperVManagementClient client = null;
                HyperVManagementClient newClient = null;
                client = ContainsKey(svr.ServerName);
                if (client == null)
                {
                    newClient = new HyperVManagementClient(svr);
                }
                lock (objMutex)
                {
                    // Without this re-check, two threads could both reach Add for the same key and
                    // the second Add would throw ArgumentException.
                    client = ContainsKey(svr.ServerName);
                    if (client == null)
                    {
                        //inorder to handle outages and disconnects we would need to establish the 
                        //connection afresh
                        if (newClient == null)
                        {
                            // Reached when the first check found a client that was removed before
                            // the lock was taken; this construction then runs while holding the
                            // lock.
                            newClient = new HyperVManagementClient(svr);
                        }
                        clientList.Add(svr.ServerName.ToLower(), newClient);
                        client = ContainsKey(svr.ServerName);
                    }
                    else
                    {
                        //client is not null, so dispose of new client that we created as it would no longer be used.
                        if (newClient != null)
                            newClient.CloseServiceChannel();
                    }
                }
                return client;      
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(String.Format("HyperVManagementClient  CreateClient thrown an exception reason = {0}", ex.Message));
                // Constructor failures, such as the host-down exception from WCFClientChannelBase,
                // are logged here and passed on to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// Removes the entry only; the client's channel is left as it is, so callers that want it
        /// closed call CloseServiceChannel themselves, as ShutDownFactory(string) does.
        /// </summary>
        public static void RemoveClient(string serverName)
        {
            lock (objMutex)
            {
                serverName = serverName.ToLower();
                if ( clientList.ContainsKey(serverName) )
                    clientList.Remove(serverName);
            }
        }

        /// <summary>
        /// Get-or-create with a health check. Example: a cached client whose host restarted throws
        /// CommunicationException from Ping, the flag becomes false, the entry is removed, and
        /// CreateClient builds and caches a new client, which is returned without being pinged.
        /// </summary>
        public static HyperVManagementClient CreateInstance(SnapManagerServer svr)
        {
            HyperVManagementClient client = null;
            try
            {
                client = ContainsKey(svr.ServerName);
                if (client == null)
                {
                    LogUtility.WriteLog(eLogLevel.Info, "HyperVManagement client channel creation first time");
                    client = CreateClient(svr);
                }
                // client is not null here, because CreateClient either returns a cached client or
                // throws.
                LogUtility.WriteLog(eLogLevel.Info, string.Format("the HyperVManagement client state = {0}", client.channel.State));
                // Stays true when Ping returns and is set false by either catch below; false is
                // what forces the rebuild.
                bool bCreateNewChannel = true;
                try
                {
                    // A round trip to the host. Only CommunicationException or ObjectDisposedException
                    // marks the channel as stale; any other exception goes to the outer catch and is rethrown.
                    client.channel.Ping();
                }
                catch (CommunicationException ex)
                {
                    LogUtility.WriteLog(String.Format("Ping for HyperVManagement Service thrown a communication excepion, reason = {0}",ex.Message));
                    bCreateNewChannel = false;
                }
                catch (ObjectDisposedException ex)
                {
                    LogUtility.WriteLog(String.Format("Ping for HyperVManagement Service found a closed channel, reason = {0}", ex.Message));
                    bCreateNewChannel = false;
                }
                // A rebuild also happens when Ping returned but the channel reports Faulted,
                // Closed or Closing.
                if ((false == bCreateNewChannel) || (client != null &&
                    (client.channel.State == CommunicationState.Faulted ||
                        client.channel.State == CommunicationState.Closed ||
                        client.channel.State == CommunicationState.Closing)))
                {
                    LogUtility.WriteLog(eLogLevel.Info, "HyperVManagement client channel is not stable, recreating the channel now");
                    // The entry is removed first so that CreateClient cannot find and return the
                    // stale client.
                    RemoveClient(svr.ServerName);
                    LogUtility.WriteLog(eLogLevel.Info, "HyperVManagement client channel creation another time after a fault");
                    client = CreateClient(svr);
                }
                return client;
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(String.Format("HyperVManagement client channel creation thrown an excepion reason = {0}", ex.Message));
                throw ex;
            }
        }

        /// <summary>
        /// Aborts every cached channel that is Opened but leaves all entries in the dictionary; a
        /// later CreateInstance finds them unusable through Ping or the state check and rebuilds
        /// them.
        /// </summary>
        public static void ShutDownFactory()
        {
            lock (objMutex)
            {
                foreach (KeyValuePair<string, HyperVManagementClient> item in clientList)
                {
                    if (item.Value != null && (item.Value.channel.State == CommunicationState.Opened))
                    {
                        item.Value.CloseServiceChannel();
                    }
                }
            }
        }

        /// <summary>
        /// Only a client whose channel is Opened is removed and aborted; a cached client in any
        /// other state stays for CreateInstance to detect and replace.
        /// </summary>
        public static void ShutDownFactory(string hostName)
        {
            HyperVManagementClient client = null;
            lock (objMutex)
            {
                client = ContainsKey(hostName);

                if (client != null && (client.channel.State == CommunicationState.Opened))
                {
                    RemoveClient(hostName);
                    client.CloseServiceChannel();
                }
            }
        }
    }

    /// <summary>
    /// Base for the WCF clients: holds the target server, runs the start-up checks in its public
    /// constructor and supplies the one-call-at-a-time wrapper.
    /// </summary>
    public abstract class WCFClientChannelBase
    {
        public SnapManagerServer server;
        /// <summary>
        /// Set once per process by the static constructor from IsDomain, which also yields false
        /// when the WMI query fails.
        /// </summary>
        static public bool bIsDomain = true;
        static public string szUserName = "";
        static public string szPassword = "";
        static WCFClientChannelBase()
        {
            bIsDomain = IsDomain();
        }

        /// <summary>
        /// Stays true when the target is this machine, because the host check is skipped then;
        /// otherwise it holds IsHostUp's answer, and a false value makes the constructor throw.
        /// </summary>
        public bool bIsHostUp = true;
        /// <summary>
        /// The local SnapMgrServiceHost service is started with bException false, so a failure to
        /// start it does not stop construction; the host check follows.
        /// </summary>
        protected WCFClientChannelBase(SnapManagerServer svr)
        {
            server = svr;
            // Start SnapDrive Service on Local host if it is not running.
            WCFClientChannelBase.StartAService("localhost", "SnapMgrServiceHost", false);

            // Comparing lower-cased names makes 'LOCALHOST' or this machine's name in any case
            // count as local, and local targets skip the host check.
            if (svr.ServerName.ToLower() == "localhost".ToLower() ||
              svr.ServerName.ToLower() == Environment.MachineName.ToLower())
                return;
            bIsHostUp = IsHostUp(svr);
            if (!bIsHostUp)
            {
                String szHostIsDown = String.Format(
                    "Could not establish the connection to the host {0}, this could be because the target host is down or SnapManager for Hyper-V webservice is not started on the target host. Please make sure that target host is up and running and the SnapManager for Hyper-V webservice is started as well.", svr.ServerName);
                LogUtility.WriteLog(szHostIsDown);
                // Throwing here stops construction, so no client object exists for a host reported
                // down.
                throw new Exception(szHostIsDown);
            }
        }

        /// <summary>
        /// With bIgnoreCache true the host check is skipped entirely; with false it behaves like
        /// the other constructor. In neither case does this constructor start the local service.
        /// </summary>
        protected WCFClientChannelBase(SnapManagerServer svr, bool bIgnoreCache)
        {
            server = svr;
            if(false == bIgnoreCache)
            {
                if (svr.ServerName.ToLower() == "localhost".ToLower() ||
                    svr.ServerName.ToLower() == Environment.MachineName.ToLower())
                    return;
                bIsHostUp = IsHostUp(svr);
                if (!bIsHostUp)
                {
                    String szHostIsDown = String.Format(
                        "Could not establish the connection to the host {0}, this could be because the target host is down or SnapManager for Hyper-V webservice is not started on the target host. Please make sure that target host is up and running and the SnapManager for Hyper-V webservice is started as well.", svr.ServerName);
                    LogUtility.WriteLog(szHostIsDown);
                    throw new Exception(szHostIsDown);
                }
            }
        }

        /// <summary>
        /// Asks the host registration service on localhost, at the port PortHelper reports for
        /// PortConstants.LOCALHOST, for the status of svr's host. Returns true only for eHostUp;
        /// null or empty input, any other status, a null response or any exception all give false,
        /// and exceptions are logged rather than thrown.
        /// </summary>
        bool IsHostUp(SnapManagerServer svr)
        {
            bool bSuccess = false;
            LogUtility.WriteLog("IsHostUp called");
            if (null == svr || string.IsNullOrEmpty(svr.ServerName) == true)
            {
                LogUtility.WriteLog("IsHostUp cannot be processed because server supplied is null or empty");
                return bSuccess;
            }
            try
            {
                SmGetHostStatusResponse response = new SmGetHostStatusResponse();
                SmGetHostStatusRequest request = new SmGetHostStatusRequest();
                request.Host = svr.ServerName;
                SnapManagerServer httpsvr = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                response = HostRegistrationMgmtServiceClientFactory.CreateInstance(httpsvr).channel.GetHostStatus(request);
                if (null != response && response.HostStatus == SmHostStatus.eHostUp)
                {
                    bSuccess = true;
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("IsHostUp thrown an exception reason = " + ex.Message);
            }
            finally
            {
                LogUtility.WriteLog("IsHostUp returned with status = " + bSuccess);
            }
            return bSuccess;
        }

        /// <summary>
        /// Looks the named service up among hostName's services; if it is not Running, starts it,
        /// waits up to one minute for Running and looks again.
        /// </summary>
        public static void StartAService(string hostName, string ServiceName, bool bException)
        {
            try
            {
                ServiceController[] services = ServiceController.GetServices(hostName);
                bool bIsServiceRunning = false;

                //loop to locate the service first 
                foreach (ServiceController sc in services)
                {
                    // Matching is by exact, case-sensitive ServiceName, and a match in any state
                    // other than Running counts as not running.
                    if (sc.ServiceName == ServiceName)
                    {
                        if (sc.Status == ServiceControllerStatus.Running)
                        {
                            bIsServiceRunning = true;
                            break;
                        }
                    }
                }

                if (!bIsServiceRunning)
                {
                    ServiceController svrc = new ServiceController(ServiceName, hostName);

                    if (null != svrc)
                    {
                        svrc.Start();
                        // WaitForStatus throws System.ServiceProcess.TimeoutException after one
                        // minute, which the first catch below handles.
                        svrc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(1));
                        services = ServiceController.GetServices(hostName);

                        //loop to locate the service first 
                        foreach (ServiceController sc in services)
                        {
                            if (sc.ServiceName == ServiceName)
                            {
                                if (sc.Status == ServiceControllerStatus.Running)
                                {
                                    bIsServiceRunning = true;
                                    break;
                                }
                            }
                        }

                        if (!bIsServiceRunning)
                        {
                            String szMessage = String.Format(
                                "SnapDrive Web Service on machine {0} is not responding to the Web Service connection, please ensure that SnapDrive Web Service can be started on this machine.",
                                hostName);
                            throw new Exception(szMessage);
                        }
                    }
                }
            }
            catch (System.ServiceProcess.TimeoutException ex)
            {
                // A start that times out is raised to the caller only when bException is true;
                // otherwise it is logged and the method returns normally.
                LogUtility.WriteLog("//StartAService returned timeout = " + ex.Message);
                string strMessage = "Starting the SnapDrive service has ended in a timeout: ";
                strMessage = String.Format("SnapDrive Web Service on machine {0} is not responding to the Web Service connection, please ensure that SnapDrive Web Service can be started on this machine",
                        hostName);
                if (bException)
                {
                    throw new Exception(strMessage);
                }
            }
            catch (Exception ex)
            {
                // Every other exception ends here without being rethrown, including the one thrown
                // above when the service is still not running after the wait, so only the timeout
                // case can reach the caller.
                string strMessage = "Starting the SnapDrive service components thrown exception, Reason:- " + ex.Message;
            }
        }

        /// <summary>
        /// Asks WMI for this machine's Win32_ComputerSystem instance and returns its partOfDomain
        /// flag; a missing property or any WMI failure is logged and yields false.
        /// </summary>
        public static bool IsDomain()
        {
            bool bDomain = false;

            try
            {
                using (ManagementObject mo = new ManagementObject("Win32_ComputerSystem.Name='" + Environment.MachineName + "'"))
                {
                    mo.Get();

                    if (mo["partOfDomain"] != null)
                    {
                        if ((bool)mo["partOfDomain"])
                        {
                            bDomain = true;
                        }
                        else
                        {
                            bDomain = false;
                        }
                    }
                    else
                    {
                        throw new Exception("No domain/Workgrup member");
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("IsDomain returned an error = " + ex.Message);
            }

            return bDomain;
        }

        public abstract SMResult OpenServiceChannel();
        public abstract SMResult CloseServiceChannel();
        public abstract SMResult Authenticate(string sName, string sPassword);

        /// <summary>
        /// Mono's duplex client matches replies to waiting calls through a queue it does not lock:
        /// two threads calling one channel at once lose a reply (it reaches the callback dispatcher
        /// as an operation '*' with no invoker) and its caller waits forever. The service answers a
        /// session's calls one at a time anyway, so a cached channel takes its calls one at a time.
        /// </summary>
        protected static T OneCallAtATime<T>(T channel)
        {
            // The result is a transparent proxy implementing T, so T has to be an interface or a
            // MarshalByRefObject type. Each call on it, including property access, becomes a
            // message handled by OneCallAtATimeProxy.Invoke.
            return (T)new OneCallAtATimeProxy(typeof(T), channel).GetTransparentProxy();
        }

        private class OneCallAtATimeProxy : RealProxy
        {
            /// <summary>
            /// The real channel, which every call is forwarded to by reflection.
            /// </summary>
            private readonly object channel;

            public OneCallAtATimeProxy(Type type, object channel) : base(type)
            {
                this.channel = channel;
            }

            /// <summary>
            /// Only methods marked with OperationContractAttribute, the service operations, take
            /// the lock, which is on this proxy object and so is per channel. Members without it,
            /// such as State, Abort or OperationTimeout, run unlocked, so a channel can be aborted
            /// or inspected while a call is in progress.
            /// </summary>
            public override IMessage Invoke(IMessage message)
            {
                IMethodCallMessage call = (IMethodCallMessage)message;
                object[] args = call.Args;
                object result;
                try
                {
                    if (call.MethodBase.IsDefined(typeof(OperationContractAttribute), false))
                    {
                        lock (this)
                        {
                            // The same args array is handed to Invoke and to the reply, so out and
                            // ref values written by the channel come back to the caller.
                            result = call.MethodBase.Invoke(channel, args);
                        }
                    }
                    else
                    {
                        result = call.MethodBase.Invoke(channel, args);
                    }
                }
                catch (TargetInvocationException e)
                {
                    // The channel's exception is unwrapped from TargetInvocationException, so
                    // callers catch the original type, for example the CommunicationException or
                    // ObjectDisposedException the factory tests for after Ping.
                    return new ReturnMessage(e.InnerException, call);
                }
                return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
            }
        }
    }
    /// <summary>
    /// Duplex client for the Hyper-V management service; it is its own callback object, which is
    /// why it implements IGenericEvent and passes this to the channel factory.
    /// </summary>
    public class HyperVManagementClient : WCFClientChannelBase, IGenericEvent
    {

        /// <summary>
        /// Built around this client for callbacks, while the factory below is given this directly.
        /// </summary>
        private InstanceContext context;
        private DuplexChannelFactory<IHyperVManagementServiceChannel> channelFactory;

        public IHyperVManagementServiceChannel channel;

        /// <summary>
        /// The base constructor runs first, so the host check happens before any channel is opened;
        /// the result of opening then goes to SMResult.CheckSMResult.
        /// </summary>
        public HyperVManagementClient(SnapManagerServer svr)
            :
            base(svr)
        {
            SMResult smResult = new SMResult();
            smResult = OpenServiceChannel();
            SMResult.CheckSMResult(smResult);
        }

        /// <summary>
        /// Builds the net.tcp binding, endpoint, credentials and duplex factory, then opens a
        /// wrapped channel; any failure is logged and returned as SMResult(ex) instead of thrown.
        /// </summary>
        private SMResult CreateDomainChannel()
        {
            SMResult smResult = new SMResult();
            LogUtility.WriteLog(eLogLevel.Info, "CreateDomainChannel for HyperVManagement Service called now");
            try
            {
                context = new InstanceContext(this);
                EndpointAddress address = null;
                NetTcpBinding binding = new NetTcpBinding();
                // Receive timeout and reliable-session inactivity are TimeSpan.MaxValue, so the
                // client does not end an idle session; sends, opens and closes are bounded at five
                // minutes.
                binding.ReceiveTimeout = TimeSpan.MaxValue;
                binding.SendTimeout = new System.TimeSpan(0, 5, 0);
                binding.OpenTimeout = new System.TimeSpan(0, 5, 0);
                binding.CloseTimeout = new System.TimeSpan(0, 5, 0);
                // 0x7fffffff equals int.MaxValue, the same as MaxBufferSize; buffered net.tcp
                // transfer requires the two to be equal.
                binding.MaxReceivedMessageSize = 0x7fffffff;
                binding.MaxBufferSize = int.MaxValue;

                // All reader quotas are raised to int.MaxValue so large responses are not rejected
                // during deserialization.
                XmlDictionaryReaderQuotas readerQuotas = new XmlDictionaryReaderQuotas();
                readerQuotas.MaxArrayLength = int.MaxValue;
                readerQuotas.MaxBytesPerRead = int.MaxValue;
                readerQuotas.MaxDepth = int.MaxValue;
                readerQuotas.MaxNameTableCharCount = int.MaxValue;
                readerQuotas.MaxStringContentLength = int.MaxValue;
                binding.ReaderQuotas = readerQuotas;

                if (binding.ReliableSession != null)
                {
                    binding.ReliableSession.InactivityTimeout = TimeSpan.MaxValue;
                }

                // The SPN HyperVManagementService/<server> is the identity the service must prove
                // during Windows authentication.
                string dns = String.Format("HyperVManagementService/{0}", server.ServerName);
                string ip = server.ServerName;
                string url = null;
                url = String.Format("net.tcp://{0}:{1}/SnapManager/HyperV/HyperVManagementService/v_10",
                        ip, server.PortNo, server.WebServiceVersionToString());

                address = new EndpointAddress(new Uri(url),
                    EndpointIdentity.CreateSpnIdentity(dns));


                channelFactory = new DuplexChannelFactory<IHyperVManagementServiceChannel>(this, binding, address);

                // Delegation lets the service act with the caller's Windows identity toward
                // further machines.
                channelFactory.Credentials.Windows.AllowedImpersonationLevel = TokenImpersonationLevel.Delegation;
                // For a host outside a trusted domain, the server's stored user name and password
                // are supplied both as UserName and as Windows credentials.
                if (false == server.IsTrustedDomain)
                {
                    channelFactory.Credentials.UserName.UserName = server.UserName;
                    channelFactory.Credentials.UserName.Password = server.PassWord;
                    channelFactory.Credentials.Windows.ClientCredential = new System.Net.NetworkCredential(server.UserName, server.PassWord);
                }
                //Disable the limit for items in graph
                foreach (OperationDescription op in channelFactory.Endpoint.Contract.Operations)
                {
                    DataContractSerializerOperationBehavior dataContractBehavior = op.Behaviors.Find<DataContractSerializerOperationBehavior>() as DataContractSerializerOperationBehavior;
                    if (dataContractBehavior != null)
                    {
                        dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
                    }
                }
                // OperationTimeout is the longest wait a timer takes (24 days), so long-running calls are not cut off on the
                // client side.
                channelFactory.Open();
                // The channel is wrapped before OperationTimeout is set and before Open, so both
                // go through the proxy; neither carries OperationContractAttribute, so they run
                // without the lock.
                channel = OneCallAtATime(channelFactory.CreateChannel());
                channel.OperationTimeout = TimeSpan.FromMilliseconds(int.MaxValue);
                channel.Open();
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("CreateDomainChannel for HyperVManagement Service thrown exception e= " + ex.Message);
                smResult = new SMResult(ex);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Info, "CreateDomainChannel for HyperVManagement Service returned");
            }
            return smResult;
        }
        /// <summary>
        /// Turns a failed CreateDomainChannel result into an error SMResult whose message names
        /// HyperVManagementService and the server, followed by the cause.
        /// </summary>
        public override SMResult OpenServiceChannel()
        {
            SMResult smResult = new SMResult();
            LogUtility.WriteLog(eLogLevel.Info, "OpenServiceChannel for HyperVManagement Service is now called");

            try
            {
                SMResult.CheckSMResult(CreateDomainChannel());
            }
            catch (Exception ex)
            {
                string szError = string.Format("Web Service Client channel was unable to connect to the {0} instance on machine {1}.\n{2}",
                            "HyperVManagementService", server.ServerName, ex.Message);
                LogUtility.WriteLog(szError);
                smResult = new SMResult(szError);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Info, "OpenServiceChannel for HyperVManagement Service returned");
            }
            return smResult;
        }

        /// <summary>
        /// Aborts only an Opened channel; other states return a success SMResult untouched, and an
        /// exception is returned as an error SMResult.
        /// </summary>
        public override SMResult CloseServiceChannel()
        {
            SMResult smResult = new SMResult();
            LogUtility.WriteLog(eLogLevel.Info, "CloseServiceChannel for HyperVManagement Service is now called");

            try
            {
                if (channel.State == CommunicationState.Opened)
                    channel.Abort(); // Mono's Close waits out its whole timeout after ending the session; Abort ends it alike
            }
            catch (Exception ex)
            {

                string szErr = string.Format("CloseServiceChannel failed to execute reason = " + ex.Message);
                smResult = new SMResult(szErr);
            }

            finally
            {
                LogUtility.WriteLog(eLogLevel.Info, "CloseServiceChannel for HyperVManagement Service returned");
            }
            return smResult;
        }
        /// <summary>
        /// Returns a default SMResult whichever way IsDomain answers; sPassword is neither used nor
        /// logged.
        /// </summary>
        public override SMResult Authenticate(string sName, string sPassword)
        {
            LogUtility.WriteLog("Authenticate for HyperVManagement Service is now called with name = " + sName);
            SMResult smResult = new SMResult();
            if (true == IsDomain())
            {
                return smResult;
            }
            return smResult;
        }
        /// <summary>
        /// Callback invoked by the service over the duplex channel; it only logs and ignores
        /// Param1.
        /// </summary>
        public void GenericMethod(string Param1)
        {
            LogUtility.WriteLog("GenericMethod for HyperVManagement Service called back");
        }

    }
}
