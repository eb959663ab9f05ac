/*
 * Keeps a process-wide pool of duplex WCF clients for the recovery service, one per server name,
 * and builds the net.tcp channel each client uses. Callers go through
 * RecoveryServiceClientFactory.CreateInstance. It looks up the pool by lower-cased server name,
 * creates and registers a client when none exists, and pings the pooled channel. If the ping fails
 * or the channel is faulted, closing or closed, it swaps in a new client. Every thread shares
 * clientList, which objMutex guards, while client construction, which opens the connection, runs
 * outside that lock. RecoveryServiceClient connects in its constructor and ends its channel by
 * aborting it.
 */
namespace GaldaLor.SnapManager
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.ServiceModel.Description;
    using System.Xml;

    /// <summary>
    /// Recovery WCF Client factory
    /// </summary>
    public class RecoveryServiceClientFactory
    {
        /// <summary>
        /// Keys are lower-cased server names, so Host01 and host01 share one entry; each value is a
        /// client whose constructor has already opened, or tried to open, its channel.
        /// </summary>
        private static Dictionary<string, RecoveryServiceClient> clientList = new Dictionary<string, RecoveryServiceClient>();

        /// <summary>
        /// Guards every read and write of clientList; the lock is re-entrant, which the calls to
        /// ContainsKey and RemoveClient made from inside locked blocks rely on.
        /// </summary>
        private static object objMutex = new object();

        /// <summary>
        ///  Realization of client server channel pool
        /// </summary>
        /// <param name="serverName">server name</param>
        /// <returns>RecoverySerivceClient</returns>
        public static RecoveryServiceClient ContainsKey(string serverName)
        {
            lock (objMutex)
            {
                // Returns the pooled client for serverName, or null when there is none;
                // lower-casing first makes the lookup ignore case, and a null serverName throws
                // here.
                serverName = serverName.ToLower();
                RecoveryServiceClient client = null;
                if (clientList.ContainsKey(serverName))
                {
                    client = clientList[serverName];
                }

                return client;
            }
        }

        /// <summary>
        /// Create RecoveryServiceClient
        /// </summary>
        /// <param name="svr">the server informaiton</param>
        /// <returns> the created channel</returns>
        private static RecoveryServiceClient CreateClient(SnapManagerServer svr)
        {
            RecoveryServiceClient client = null;
            RecoveryServiceClient recoverySvrClient = null;
            try
            {
                LogUtility.WriteLog(eLogLevel.Verbose,"RecoveryServiceClient CreateClient called");
                client = null;
                recoverySvrClient = null;

                // The client is built outside the lock because its constructor opens a network
                // channel that can take up to the five-minute open timeout, and holding objMutex
                // that long would block every other pool call.
                client = RecoveryServiceClientFactory.ContainsKey(svr.ServerName);
                if (client == null)
                {
                    recoverySvrClient = new RecoveryServiceClient(svr);
                }

                lock (objMutex)
                {
                    // Second check under the lock: another thread may have registered a client for
                    // this server while the connection above was being opened.
                    client = ContainsKey(svr.ServerName);
                    if (client == null)
                    {
                        // Reached when a client existed at the first check but was removed before
                        // the lock was taken; the new client is then built while objMutex is held.
                        if (recoverySvrClient == null)
                        {
                            recoverySvrClient = new RecoveryServiceClient(svr);
                        }
                        // Add throws on a duplicate key, but the check just above, made under the
                        // same lock, rules that out.
                        clientList.Add(svr.ServerName.ToLower(), recoverySvrClient);
                        client = ContainsKey(svr.ServerName);
                    }
                    else
                    {
                        if (recoverySvrClient != null)
                        {
                            // The thread that lost the race closes its own freshly opened client
                            // and returns the one already pooled, so one server name never has two
                            // registered clients.
                            recoverySvrClient.CloseServiceChannel();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(String.Format("RecoveryServiceClient CreateClient thrown an exception reason = {0}", e.Message));
                // A failure, including one from a client constructor, is logged and passed to the
                // caller, and nothing is added to the pool.
                throw (e);
            }

            return client;
        }

        /// <summary>
        /// Remove channel from channel pool
        /// </summary>
        /// <param name="serverName">server name</param>
        public static void RemoveClient(string serverName)
        {
            lock (objMutex)
            {
                // Only the pool entry is dropped; the client and its channel are not closed here.
                serverName = serverName.ToLower();
                if (clientList.ContainsKey(serverName))
                {
                    clientList.Remove(serverName);
                }
            }
        }

        /// <summary>
        /// Create client instance
        /// </summary>
        /// <param name="svr">the server information</param>
        /// <returns> the created channel</returns>
        public static RecoveryServiceClient CreateInstance(SnapManagerServer svr)
        {
            RecoveryServiceClient client = null;

            try
            {
                // First call for hv01 finds nothing and creates a client; a later call finds the
                // same client, pings it, and returns it unchanged when the ping succeeds and the
                // state is not Faulted, Closing or Closed.
                client = RecoveryServiceClientFactory.ContainsKey(svr.ServerName);
                if (client == null)
                {
                    LogUtility.WriteLog(eLogLevel.Verbose,"RecoveryService client channel creation first time");
                    client = RecoveryServiceClientFactory.CreateClient(svr);
                }

                LogUtility.WriteLog(eLogLevel.Verbose,string.Format("the RecoveryService client state = {0}", client.channel.State));

                bool success = true;

                try
                {
                    // A ping checks that the pooled channel really works, since its state can read
                    // Opened after the server has gone away. Only CommunicationException or
                    // ObjectDisposedException counts as a failed ping; a TimeoutException or other error goes to the outer catch and
                    // is rethrown.
                    client.channel.Ping();
                }
                catch (CommunicationException e)
                {
                    LogUtility.WriteLog(String.Format("Ping for Recovery Service thrown a communication excepion, reason = {0}", e.Message));
                    success = false;
                }
                catch (ObjectDisposedException e)
                {
                    LogUtility.WriteLog(String.Format("Ping for Recovery Service found a closed channel, reason = {0}", e.Message));
                    success = false;
                }

                // A failed ping or a bad state replaces the client. The stale entry is removed
                // first so that CreateClient's lookups miss and it builds and registers a fresh
                // one.
                if((success ==false ) || (client != null &&
                    (client.channel.State == CommunicationState.Faulted ||
                    client.channel.State == CommunicationState.Closed ||
                    client.channel.State == CommunicationState.Closing)))
                {
                    LogUtility.WriteLog(eLogLevel.Verbose,"RecoveryService client channel is not stable, recreating the channel now");
                    RecoveryServiceClientFactory.RemoveClient(svr.ServerName);
                    LogUtility.WriteLog(eLogLevel.Verbose,"RecoveryService client channel creation another time after a fault");
                    client = RecoveryServiceClientFactory.CreateClient(svr);
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(String.Format("RecoveryService client channel creation thrown an excepion reason = {0}", e.Message));
                throw (e);
            }

            return client;
        }

        /// <summary>
        /// Shut down all channels
        /// </summary>
        public static void ShutDownFactory()
        {
            lock (objMutex)
            {
                // Open channels are aborted but their entries stay in the pool. The next
                // CreateInstance for such a server pings an aborted channel, which fails with an
                // exception caught above, so the client is rebuilt.
                foreach (KeyValuePair<string, RecoveryServiceClient> kv in clientList)
                {
                    if (kv.Value != null && kv.Value.channel.State == CommunicationState.Opened)
                    {
                        kv.Value.CloseServiceChannel();
                    }
                }
            }
        }

        /// <summary>
        /// Shut down the channel to the given server
        /// </summary>
        /// <param name="hostName">server to which the channel will be closed</param>
        public static void ShutDownFactory(string hostName)
        {
            lock (objMutex)
            {
                // ContainsKey and RemoveClient take objMutex again, which the re-entrant lock
                // allows. The entry is removed only when its channel is Opened, so a faulted
                // client stays pooled until CreateInstance replaces it.
                RecoveryServiceClient client = RecoveryServiceClientFactory.ContainsKey(hostName);
                if (client != null && client.channel.State == CommunicationState.Opened)
                {
                    RecoveryServiceClientFactory.RemoveClient(hostName);
                    client.CloseServiceChannel();
                }
            }
        }
    }



	/// <summary>
	/// Recovery WCF Client
	/// </summary>
	public class RecoveryServiceClient : WCFClientChannelBase, IGenericEvent
	{
		/// <summary>
		/// Instance context
		/// </summary>
		private InstanceContext context;

		/// <summary>
		/// Channel factory
		/// </summary>
		private DuplexChannelFactory<IRecoveryServiceServiceChannel> channelFactory;

		/// <summary>
		/// Public so the factory can read State and call Ping and service operations on it; it
		/// holds the channel as returned by OneCallAtATime in CreateDomainChannel.
		/// </summary>
		public IRecoveryServiceServiceChannel channel;

		/// <summary>
		/// Initializes a new instance of the RecoveryServiceClient class
		/// </summary>
		/// <param name="svr">server name</param>
        public RecoveryServiceClient(SnapManagerServer svr) : base(svr)
        {
			// Construction connects to the server, so every new client costs a network open; this
			// is why the factory creates clients outside objMutex.
			SMResult.CheckSMResult(this.OpenServiceChannel());
		}


		/// <summary>
		/// Creates the domain channel
		/// </summary>
		/// <returns>The operation return code</returns>
		private SMResult CreateDomainChannel()
		{
			SMResult retCode = new SMResult();
			LogUtility.WriteLog(eLogLevel.Verbose,"CreateDomainChannel for RecoveryService Service called now");
			try
			{
				context = new InstanceContext(this);

				EndpointAddress remoteAddress = null;
   
				NetTcpBinding binding = new NetTcpBinding();
				// These are the limits the other service clients use. Receive time is unlimited
				// for idle sessions, send, open and close get five minutes each, and sizes are
				// int.MaxValue, with MaxBufferSize kept equal to MaxReceivedMessageSize as
				// buffered transfer requires.
				binding.ReceiveTimeout = TimeSpan.MaxValue;
				binding.SendTimeout = new TimeSpan(0, 5, 0);
				binding.OpenTimeout = new TimeSpan(0, 5, 0);
				binding.CloseTimeout = new TimeSpan(0, 5, 0);
				binding.MaxReceivedMessageSize = (long)int.MaxValue;
				binding.MaxBufferSize = int.MaxValue;
				XmlDictionaryReaderQuotas quotas = new XmlDictionaryReaderQuotas();
				quotas.MaxArrayLength = int.MaxValue;
				quotas.MaxBytesPerRead = int.MaxValue;
				quotas.MaxDepth = int.MaxValue;
				quotas.MaxNameTableCharCount = int.MaxValue;
				quotas.MaxStringContentLength = int.MaxValue;
				binding.ReaderQuotas = quotas;
                
				if ( binding.ReliableSession !=null)
				{
					binding.ReliableSession.InactivityTimeout = TimeSpan.MaxValue;
				}
                string spn = string.Format("HyperVRecoveryService/{0}", this.server.ServerName);
                string serverName = server.ServerName;
				string serverNameforEndpoint = null;
				serverNameforEndpoint = string.Format("net.tcp://{0}:{1}/SnapManager/HyperV/HyperVRecoveryService/v_10" , serverName ,  
					this.server.PortNo , this.server.WebServiceVersionToString());
				remoteAddress = new EndpointAddress(new Uri(serverNameforEndpoint), EndpointIdentity.CreateSpnIdentity(spn));

				this.channelFactory = new DuplexChannelFactory<IRecoveryServiceServiceChannel>(this, binding , remoteAddress);
				this.channelFactory.Credentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Delegation;
                
				// Outside a trusted domain the stored credentials are supplied explicitly; inside
				// one, the current Windows identity is used, with delegation allowed.
				if (this.server.IsTrustedDomain == false)
				{
					this.channelFactory.Credentials.UserName.UserName = server.UserName;
					this.channelFactory.Credentials.UserName.Password = server.PassWord;
					this.channelFactory.Credentials.Windows.ClientCredential = new System.Net.NetworkCredential(server.UserName, server.PassWord);
				}

             
                // Serializer limits have to be raised before channelFactory.Open, because the
                // operation behaviors are fixed once the factory opens.
                foreach (OperationDescription op in this.channelFactory.Endpoint.Contract.Operations)
				{
					DataContractSerializerOperationBehavior dataContractBehavior = op.Behaviors.Find<DataContractSerializerOperationBehavior>() as DataContractSerializerOperationBehavior;
					if (dataContractBehavior != null)
					{
						dataContractBehavior.MaxItemsInObjectGraph = Int32.MaxValue;
					}
				}

                this.channelFactory.Open();
				// The channel from CreateChannel passes through OneCallAtATime before it is
				// stored, so every later use of channel, including the factory's Ping and State
				// checks, goes through what that call returns.
				this.channel = OneCallAtATime(channelFactory.CreateChannel());
				// FromMilliseconds(int.MaxValue) is 2,147,483,647 ms, about 24.8 days, a finite
				// per-call limit rather than TimeSpan.MaxValue.
				this.channel.OperationTimeout = TimeSpan.FromMilliseconds(int.MaxValue);
				this.channel.Open();
			}
			catch (Exception e)
			{
				LogUtility.WriteLog("CreateDomainChannel for RecoveryService Service thrown exception e= " + e.Message );
				// Failures are returned, not thrown; OpenServiceChannel turns them into its own
				// SMResult carrying the service and server names.
				retCode = new SMResult(e);
			}
			finally
			{
				LogUtility.WriteLog(eLogLevel.Verbose,"CreateDomainChannel for RecoveryService Service returned");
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
			LogUtility.WriteLog(eLogLevel.Verbose,"OpenServiceChannel for RecoveryService Service is now called");
			try
            {
                SMResult.CheckSMResult(this.CreateDomainChannel());
			}
			catch (Exception e)
            {
                // For server hv01 the text names RecoveryService and hv01, then the underlying
                // error message on a new line.
                string strLog = String.Format("Web Service Client channel was unable to connect to the {0} instance on machine {1}.\n{2}", "RecoveryService", server.ServerName, e.Message);
                LogUtility.WriteLog(strLog);
                retCode = new SMResult(strLog);
            }
			finally
			{
				LogUtility.WriteLog(eLogLevel.Verbose,"OpenServiceChannel for RecoveryService Service returned");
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

			LogUtility.WriteLog(eLogLevel.Verbose,"CloseServiceChannel for RecoveryService Service is now called");
			try
			{
				// Abort is attempted only from Opened, so calling this on a faulted or already
				// closed channel has no effect.
				if(this.channel.State == System.ServiceModel.CommunicationState.Opened)
					this.channel.Abort(); // Mono's Close waits out its whole timeout after ending the session; Abort ends it alike
			}
			catch(Exception e)
			{
				string msg = string.Format("CloseServiceChannel failed to execute reason = " + e.Message);
				// An exception during Abort is returned in the SMResult rather than thrown, so
				// ShutDownFactory, which ignores the result, goes on through the rest of the pool.
				retCode = new SMResult(msg);
			}
			finally
			{
				LogUtility.WriteLog(eLogLevel.Verbose,"CloseServiceChannel for RecoveryService Service returned");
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
			LogUtility.WriteLog("Authenticate for RecoveryService Service is now called with name = " + sName);
			SMResult smResult = new SMResult();

			if (WCFClientChannelBase.IsDomain() == true)
			{
			}
			return smResult;
		}



		#region ITrackingAgentCallback Members

		/// <summary>
		/// The service can invoke this over the duplex channel because this object is the factory's
		/// callback instance; it only logs and ignores Param1.
		/// </summary>
		public void GenericMethod(string Param1)
		{
			LogUtility.WriteLog("GenericMethod for RecoveryService Service called back");
		}
		#endregion

	}
}
