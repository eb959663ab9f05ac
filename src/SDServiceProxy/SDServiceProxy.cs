using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ComponentModel;
using System.Security.Principal;
using System.ServiceProcess;
using System.Xml.Serialization;
using System.Xml;
using System.Runtime.Serialization;
using Microsoft.Win32;
using System.ServiceModel.Description;

namespace SDServiceProxy
{    
    [Serializable]
    [DataContract]
    public class SmResult : Exception
    {
        [DataMember]
        public int ErrorCode;
        public static explicit operator Int32(SmResult smRes)
        {
            if (smRes == null)
                return -1;

            return smRes.ErrorCode;
        }

        [DataMember]
        public String StackTrace = String.Empty;

        [DataMember]
        public String Detail = String.Empty;

        [DataMember]
        public string Message = String.Empty;

        public SmResult()
        {
            ErrorCode = 0;
            Message = String.Empty;
            Detail = String.Empty;
            StackTrace = String.Empty;
        }
        public SmResult(int ErrorCode, string Message)
        {
            this.ErrorCode = ErrorCode;
            this.Message = Message;
        }
        public SmResult(int ErrorCode, string Message, string StackTrace)
        {
            this.ErrorCode = ErrorCode;
            this.Message = Message;
            this.StackTrace = StackTrace;
        }
        public SmResult(int ErrorCode, string Message, string Detail, string StackTrace)
        {
            this.ErrorCode = ErrorCode;
            this.Message = Message;
            this.Detail = Detail;
            this.StackTrace = StackTrace;
        }
        public SmResult(string Message)
        {
            this.Message = Message;
        }
        public SmResult(int ErrorCode)
        {
            this.ErrorCode = ErrorCode;
        }
        public SmResult(Exception e)
        {
            Message = e.Message;
            Detail = e.Source;
            StackTrace = e.StackTrace;
        }

        public static bool Succedded(SmResult res)
        {
            if (res == null || res.ErrorCode < 0)
            {
                return false;
            }
            return true;
        }

    }//End of Result Class

    public class SdStatus
    {
        // Not Started
        public int NOP = 0;

        public int OK = 1;

        public int Pending = 2;

        public int Error = -1;
    }

    public abstract class ClientChannelBase
    {        
        public string server = string.Empty;

        public abstract void OpenServiceChannel();
        public abstract void CloseServiceChannel();

        public static string DefaultTCPPort = URIConstant._portno.ToString();
       
        protected ClientChannelBase(string svr)
        {
            server = svr;

            try
            {
                bool isRunning = false;
                //Start the service if not already started.
                ServiceController[] s = ServiceController.GetServices(svr);
                foreach (ServiceController scChild in s)
                {
                    if (scChild.ServiceName == "SWSvc" && scChild.Status == ServiceControllerStatus.Running)
                    {
                        isRunning = true;
                        break;
                    }
                }
                if (isRunning == false)
                {
                    ServiceController sc = new ServiceController("SWSvc", svr);
                    if (sc != null)
                    {
                        sc.Start();
                        sc.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 2, 0));
                    }
                }
            }
            catch (Exception ex)
            {
                String error = "Starting the SnapDrive service components thrown exception, Reason:- " + ex.Message;
            }
        }//End Constructor        
        public static void SetSmDataContractSerializerBehavior(ContractDescription contractDescription)
        {
            try
            {
                if (null == contractDescription ||
                    null == contractDescription.Operations)
                {
                    return;
                }
                foreach (OperationDescription op in contractDescription.Operations)
                {
                    try
                    {
                        if (null == op || null == op.Behaviors)
                        {
                            continue;
                        }
                        if (op.Behaviors.Contains(typeof(DataContractSerializerOperationBehavior)))
                        {
                            DataContractSerializerOperationBehavior operationBehavior =
                                         op.Behaviors[typeof(DataContractSerializerOperationBehavior)] as DataContractSerializerOperationBehavior;
                            if (null == operationBehavior)
                            {
                                continue;
                            }
                            operationBehavior.MaxItemsInObjectGraph = Int32.MaxValue;
                        }//end if..
                        else
                        {
                            DataContractSerializerOperationBehavior operationBehavior1 =
                                    new DataContractSerializerOperationBehavior(op);
                            operationBehavior1.MaxItemsInObjectGraph = Int32.MaxValue;
                            op.Behaviors.Add(operationBehavior1);
                        }
                    }   //end try
                    catch (Exception)
                    {
                        //Empty catch
                        //The operation behavior needs to be set correctly. That is vital for the client WCF proxy connection to succeed to the WCF server.
                        //As such, this function will not propagate any exceptions.
                    }
                    catch
                    {
                        //Empty catch
                        //The operation behavior needs to be set correctly. That is vital for the client WCF proxy connection to succeed to the WCF server.
                        //As such, this function will not propagate any exceptions.
                    }
                }//end foreach..
            }//end try
            catch (Exception)
            {
                //Empty catch
                //The operation behavior needs to be set correctly. That is vital for the client WCF proxy connection to succeed to the WCF server.
                //As such, this function will not propagate any exceptions.
            }
            catch
            {
                //Empty catch
                //The operation behavior needs to be set correctly. That is vital for the client WCF proxy connection to succeed to the WCF server.
                //As such, this function will not propagate any exceptions.
            }
        }//End SetSmDataContractSerializerBehavior()
    }

    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class SDDiscoveryServiceClient_v10 : ClientChannelBase, IDisposable
    {
        InstanceContext context;
        ChannelFactory<SDDiscoveryServiceChannel_v10> channelFactory;
        public SDDiscoveryServiceChannel_v10 channel;

        protected bool bDisposed;

        //Service Client Constructor
        public SDDiscoveryServiceClient_v10(string svr)
            : base(svr)
        {
            try
            {
                OpenServiceChannel();
            }

            catch (Exception)
            {
                throw;
            }

        }//End Constructor

        //OpenServiceChannel
        public override void OpenServiceChannel()
        {
            try
            {
                context = new InstanceContext(this);

                string spn = String.Format("SDAPIDiscoveryService/{0}", server);

                EndpointAddress epa = new EndpointAddress(
                    new Uri(String.Format("net.tcp://{0}:{1}/SnapDrive/SDDiscovery/v_10", server, URIConstant.portno())),
                    EndpointIdentity.CreateSpnIdentity(spn)
                    );

                NetTcpBinding tcpBinding = new NetTcpBinding();
                tcpBinding.ReceiveTimeout = TimeSpan.MaxValue;
                tcpBinding.SendTimeout = new TimeSpan(0, 5, 0);
                tcpBinding.OpenTimeout = new TimeSpan(0, 5, 0);
                tcpBinding.CloseTimeout = new TimeSpan(0, 5, 0);

                tcpBinding.MaxReceivedMessageSize = 0x7fffffff;

                XmlDictionaryReaderQuotas qts = new XmlDictionaryReaderQuotas();
                qts.MaxArrayLength = int.MaxValue;
                qts.MaxBytesPerRead = int.MaxValue;
                qts.MaxDepth = int.MaxValue;
                qts.MaxNameTableCharCount = int.MaxValue;
                qts.MaxStringContentLength = 0x7fffffff;

                tcpBinding.ReaderQuotas = qts;

                channelFactory = new ChannelFactory<SDDiscoveryServiceChannel_v10>(tcpBinding, epa);
                channelFactory.Credentials.Windows.AllowedImpersonationLevel = TokenImpersonationLevel.Delegation;
                channelFactory.Open();

                channel = channelFactory.CreateChannel();
                channel.OperationTimeout = TimeSpan.MaxValue;
                channel.Open();
            }

            catch (Exception ex)
            {
                String strTempt = String.Format("An Error occurred while connecting to the SnapDrive Discovery service, Reason: {0}.\n", ex.Message);
                throw new Exception(strTempt);
            }

        }//End Open


        //Close the channel
        public override void CloseServiceChannel()
        {
            try
            {
                if (channelFactory != null)
                {
                    channelFactory.Close();
                    channelFactory = null;
                }

                if (channel != null)
                {
                    channel.Close();
                    channel = null;
                }
            }

            catch (Exception ex)
            {
                String strTempt = String.Format("An Error occurred while closing the channel to the Snap Drive Snapshot Management service {0}.\n", server);
                SmResult smRes = new SmResult(ex);

                //The actual error recevied is in Message
                smRes.Message = strTempt + smRes.Message;

            }


        }//End CloseServiceChannel

        public void Dispose()
        {
            try
            {
                if (bDisposed)
                {
                    return;
                }
                CloseServiceChannel();
            }
            catch (Exception)
            {
                //Empty catch
                //Ignore any errors while closing the service channel.
            }
            finally
            {
                bDisposed = true;
            }
        }

    }



    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class SDAdminServiceClient : ClientChannelBase, IDisposable
    {
        InstanceContext context;
        ChannelFactory<SDAdminServiceChannel> channelFactory;
        public SDAdminServiceChannel channel;

        protected bool bDisposed;

        //Service Client Constructor
        public SDAdminServiceClient(string svr)
            : base(svr)
        {
            try
            {
                OpenServiceChannel();
            }

            catch (Exception)
            {
                throw;
            }

        }//End Constructor

        //OpenServiceChannel
        public override void OpenServiceChannel()
        {
            try
            {
                context = new InstanceContext(this);

                string spn = String.Format("SDAPIAdminService/{0}", server);

                EndpointAddress epa = new EndpointAddress(
                    new Uri(String.Format("net.tcp://{0}:{1}/SnapDrive/SDAdmin/v_10", server, URIConstant.portno())),
                    EndpointIdentity.CreateSpnIdentity(spn)
                    );

                NetTcpBinding tcpBinding = new NetTcpBinding();
                tcpBinding.ReceiveTimeout = TimeSpan.MaxValue;
                tcpBinding.SendTimeout = new TimeSpan(0, 5, 0);
                tcpBinding.OpenTimeout = new TimeSpan(0, 5, 0);
                tcpBinding.CloseTimeout = new TimeSpan(0, 5, 0);

                tcpBinding.MaxReceivedMessageSize = 0x7fffffff;

                XmlDictionaryReaderQuotas qts = new XmlDictionaryReaderQuotas();
                qts.MaxArrayLength = int.MaxValue;
                qts.MaxBytesPerRead = int.MaxValue;
                qts.MaxDepth = int.MaxValue;
                qts.MaxNameTableCharCount = int.MaxValue;
                qts.MaxStringContentLength = 0x7fffffff;

                tcpBinding.ReaderQuotas = qts;

                channelFactory = new ChannelFactory<SDAdminServiceChannel>(tcpBinding, epa);
                channelFactory.Credentials.Windows.AllowedImpersonationLevel = TokenImpersonationLevel.Delegation;
                channelFactory.Open();

                channel = channelFactory.CreateChannel();
                channel.OperationTimeout = TimeSpan.MaxValue;
                channel.Open();
            }

            catch (Exception ex)
            {
                String strTempt = String.Format("An Error occurred while connecting to the SnapDrive Admin service, Reason: {0}.\n", ex.Message);
                throw new Exception(strTempt);
            }

        }//End Open


        //Close the channel
        public override void CloseServiceChannel()
        {
            try
            {
                if (channelFactory != null)
                {
                    channelFactory.Close();
                    channelFactory = null;
                }

                if (channel != null)
                {
                    channel.Close();
                    channel = null;
                }
            }

            catch (Exception ex)
            {
                String strTempt = String.Format("An Error occurred while closing the channel to the SnapDrive Admin Management service {0}.\n", server);
                SmResult smRes = new SmResult(ex);

                //The actual error recevied is in Message
                smRes.Message = strTempt + smRes.Message;

            }


        }//End CloseServiceChannel

        public void Dispose()
        {
            try
            {
                if (bDisposed)
                {
                    return;
                }
                CloseServiceChannel();
            }
            catch (Exception)
            {
                //Empty catch
                //Ignore any errors while closing the service channel.
            }
            finally
            {
                bDisposed = true;
            }
        }

    }

    public class SdwProxyHelper
    {
    }//End class SdwProxyHelper

    [Serializable]
    [XmlTypeAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class VersionInfo
    {
        private uint majorVersionField;

        private bool majorVersionFieldSpecified;

        private uint minorVersionField;

        private bool minorVersionFieldSpecified;

        private uint subMinorVersionField;

        private bool subMinorVersionFieldSpecified;

        private uint buildNumberField;

        private bool buildNumberFieldSpecified;

        private string buildNameField;

        [XmlElementAttribute(Order = 0)]
        public uint MajorVersion
        {
            get
            {
                return this.majorVersionField;
            }
            set
            {
                this.majorVersionField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool MajorVersionSpecified
        {
            get
            {
                return this.majorVersionFieldSpecified;
            }
            set
            {
                this.majorVersionFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order = 1)]
        public uint MinorVersion
        {
            get
            {
                return this.minorVersionField;
            }
            set
            {
                this.minorVersionField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool MinorVersionSpecified
        {
            get
            {
                return this.minorVersionFieldSpecified;
            }
            set
            {
                this.minorVersionFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order = 2)]
        public uint SubMinorVersion
        {
            get
            {
                return this.subMinorVersionField;
            }
            set
            {
                this.subMinorVersionField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool SubMinorVersionSpecified
        {
            get
            {
                return this.subMinorVersionFieldSpecified;
            }
            set
            {
                this.subMinorVersionFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order = 3)]
        public uint BuildNumber
        {
            get
            {
                return this.buildNumberField;
            }
            set
            {
                this.buildNumberField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool BuildNumberSpecified
        {
            get
            {
                return this.buildNumberFieldSpecified;
            }
            set
            {
                this.buildNumberFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order = 4)]
        public string BuildName
        {
            get
            {
                return this.buildNameField;
            }
            set
            {
                this.buildNameField = value;
            }
        }

    }

    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class SDSnapMirrorServiceClient : ClientChannelBase, SDSnapRemote_v1_3Callback, IDisposable
    {
        InstanceContext context;
        DuplexChannelFactory<SDSnapMirrorServiceChannel> duplexChannelFactory;
        public SDSnapMirrorServiceChannel channel;

        protected bool bDisposed;

        public event SDSnapmirrorNotificationDelegate eventSnapMirrorNotification;

        /*=========================================================*/
        /*  Constructor                                            */
        /*=========================================================*/
        public SDSnapMirrorServiceClient(string svr)
            : base(svr)
        {
            try
            {
                OpenServiceChannel();
            }
            catch (Exception)
            {
                throw;
            }
             
        }//End Constructor

        //OpenServiceChannel
        public override void OpenServiceChannel()
        {
            try
            {
                context = new InstanceContext(this);

                string spn = String.Format("SDAPISnapRemoteService/{0}", server);

                EndpointAddress epa = new EndpointAddress(
                    new Uri(String.Format("net.tcp://{0}:{1}/SnapDrive/SDSnapRemote/v_1_3", server, URIConstant.portno())),
                    EndpointIdentity.CreateSpnIdentity(spn)
                    );

                NetTcpBinding tcpBinding = new NetTcpBinding();
                tcpBinding.ReceiveTimeout = TimeSpan.MaxValue;
                tcpBinding.SendTimeout = new TimeSpan(0, 5, 0);
                tcpBinding.OpenTimeout = new TimeSpan(0, 5, 0);
                tcpBinding.CloseTimeout = new TimeSpan(0, 5, 0);

                tcpBinding.MaxReceivedMessageSize = 0x7fffffff;

                XmlDictionaryReaderQuotas qts = new XmlDictionaryReaderQuotas();
                qts.MaxArrayLength = int.MaxValue;
                qts.MaxBytesPerRead = int.MaxValue;
                qts.MaxDepth = int.MaxValue;
                qts.MaxNameTableCharCount = int.MaxValue;
                qts.MaxStringContentLength = 0x7fffffff;

                tcpBinding.ReaderQuotas = qts;
  
                duplexChannelFactory = new DuplexChannelFactory<SDSnapMirrorServiceChannel>(
                    this, tcpBinding, epa);

                duplexChannelFactory.Credentials.Windows.AllowedImpersonationLevel = TokenImpersonationLevel.Delegation;
                duplexChannelFactory.Open();

                channel = duplexChannelFactory.CreateChannel();
                channel.OperationTimeout = TimeSpan.MaxValue;
                channel.Open();
            }

            catch (Exception ex)
            {
                String strTempt = String.Format("An Error occurred while connecting to the SnapDrive SnapMirror Service, Reason: {0}.\n", ex.Message);
                throw new Exception(strTempt);
            }
            
        }//End Open

        //Close the channel
        public override void CloseServiceChannel()
        {
            try
            {
                if (duplexChannelFactory != null)
                {
                    duplexChannelFactory.Close();
                    duplexChannelFactory = null;
                }

                if (channel != null)
                {
                    channel.Close();
                    channel = null;
                }
            }

            catch (Exception ex)
            {
                String strTempt = String.Format("An Error occurred while closing the channel to the Snap Drive SnapMirror Service instance on machine {0}.\n", server);
                SmResult smRes = new SmResult(ex);

                //The actual error recevied is in Message
                smRes.Message = strTempt + smRes.Message;

            }
            

        }//End CloseServiceChannel

        public void SDSnapmirrorNotification(SDSnapmirrorNotification request)
        {
            try
            {
                if (eventSnapMirrorNotification != null)
                {
                    eventSnapMirrorNotification(request);
                }
            }
            catch (Exception)
            {
                //Empty catch
                //Ignore any errors if anything wrong in the app layer. 
                //Throwing any app related error in the callback will crash the proxy.
            }
            
        }

        public void Dispose()
        {
            try
            {
                if (bDisposed)
                {
                    return;
                }
                CloseServiceChannel();
            }
            catch (Exception)
            {
                //Empty catch
                //Ignore any errors while closing the service channel.
            }
            finally
            {
                bDisposed = true;
            }
        }

    }

    public class URIConstant
    {        
        public const int _portno = 808;
        public const string szWCFPortNo = "WebServiceTCPPortNo";
        public const string REG_KEY_SWSVC_SERVICE_PARAMETERS = @"System\CurrentControlSet\Services\SWSvc\Parameters";

        public const string DiscoveryServiceBaseAddress = "net.tcp://{0}:{1}/SnapDrive/SDDiscovery/v_10";
        public const string SDDatasetServiceBaseAddress_v1_2 = "net.tcp://{0}:{1}/SnapDrive/SDDataset/v_1_2";
        public const string SDDatasetServiceBaseAddress_v10 = "net.tcp://{0}:{1}/SnapDrive/SDDataset/v_10";
        public const string SnapShotServiceBaseAddress_v1_1 = "net.tcp://{0}:{1}/SnapDrive/SDSnapshot/v_1_1";
        public const string SnapShotServiceBaseAddress_v10 = "net.tcp://{0}:{1}/SnapDrive/SDSnapshot/v_10";
        public const string LUNProvisioningServiceBaseAddress = "net.tcp://{0}:{1}/SnapDrive/SDProvision_DR";
        public const string SnapMirrorServiceBaseAddress = "net.tcp://{0}:{1}/SnapDrive/SDSnapRemote/v_10";
        public const string SnapMirrorServiceBaseAddress_v1_3 = "net.tcp://{0}:{1}/SnapDrive/SDSnapRemote/v_1_3";
        public const string DatasetServiceBaseAddress = "net.tcp://{0}:{1}/SnapDrive/SDDataset/v_10";

        public const string iGroupManagementServiceBaseAddress = "net.tcp://{0}:{1}/SnapDrive/iGroupManagementService";
        public const string iSCSIServiceBaseAddress = "net.tcp://{0}:{1}/SnapDrive/iSCSIManagementService";
        public const string ServiceBaseAddress = "net.tcp://{0}:{1}/SnapDrive/";
        public const string SnapVaultServiceBaseAddress = "net.tcp://{0}:{1}/SnapDrive/SnapVaultManagementService";

        public const string LUNProvisioningServiceHTTPBaseAddress = "http://{0}:{1}/SnapDrive/HTTPLunProvisioningService";
        public const string PathManagementServiceBaseAddress = "net.tcp://{0}:{1}/SnapDrive/PathManagementService";
        public const string SpaceReclaimerServiceBaseAddress = "net.tcp://{0}:{1}/SnapDrive/SpaceReclaimerService";
        public const string SDAdminServiceBaseAddress_v10 = "net.tcp://{0}:{1}/SnapDrive/SDAdmin/v_10";
        public const string HTTPServiceBaseAddress = "http://{0}:{1}/SnapDrive/";
        public const string HTTPLunProvisioningMex = "http://{0}:{1}/SnapDrive/mexHTTPLunProvisioningService";

        public const string SDSnapIntegratorSnapshotService = "net.tcp://{0}:{1}/SnapIntegrator/Snapshot";

        public static int portno()
        {
            string strPortNo = string.Empty;
            int iPortNo = 0;
            try
            {
                    object objportno = ReadParametersValue(REG_KEY_SWSVC_SERVICE_PARAMETERS, szWCFPortNo,null);
                    if (null != objportno)
                    {
                        strPortNo = objportno.ToString();
                    }
                    if (string.IsNullOrEmpty(strPortNo))
                    {
                        strPortNo = _portno.ToString();
                    }
		    // Verify the port number fetched is numeric
                    else
                    {
                        int tmpPortNo = 0;
                        bool result = Int32.TryParse(strPortNo, out tmpPortNo);

                        // If port number is non-numeric, use default port number
                        if (!result)
                        {
                            strPortNo = _portno.ToString();
                        }
                    }
                    iPortNo = int.Parse(strPortNo);
            }
            catch (Exception)
            {
                iPortNo = _portno;
            }

            return iPortNo;
        }

        /// <summary>
        /// Method to read parameter values from registry subkey.
        /// </summary>
        /// <param name="key">Registry path.</param>
        /// <param name="paramName">Parameter name.</param>
        /// <param name="defaultValue">Default value if parameter doesn't exist.</param>
        public static object ReadParametersValue(string key, string paramName, object defaultValue)
        {
            object val = null;

            try
            {
                RegistryKey subkey = Registry.LocalMachine;
                subkey = subkey.OpenSubKey(key);

                if (null == subkey)
                {
                    throw new Exception(string.Format("Could not open the registry key {0}", key));
                }

                if (null != defaultValue)
                {
                    val = subkey.GetValue(paramName, defaultValue);
                }
                else
                {
                    val = subkey.GetValue(paramName);
                }

            }
            catch (Exception e)
            {
                throw e;
            }
            
            return val;
        }
    }

    public delegate void StatusCallbackFnType(string msg, int jobCompletionPercent);

    [Serializable]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", TypeName = "SnapshotRestoreParam")]
    public class SnapshotRestoreParam1
    {

        private SnapshotLocator[] snapshotsField;

        private SDStorageResource[] storageResourcesField;

        private VolumeBasedRestore1 volumeBasedRestoreField;

        private FileLevelRestore fileLevelRestoreField;

        private bool fileLevelRestoreFieldSpecified;

        private bool allowSharedResourceRestoreField;

        private bool allowSharedResourceRestoreFieldSpecified;

        private bool useRollbackField;

        private bool useRollbackFieldSpecified;

        private bool forceRestoreField;

        private bool forceRestoreFieldSpecified;

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true, Order = 0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        public SnapshotLocator[] Snapshots
        {
            get
            {
                return this.snapshotsField;
            }
            set
            {
                this.snapshotsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true, Order = 1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        public SDStorageResource[] StorageResources
        {
            get
            {
                return this.storageResourcesField;
            }
            set
            {
                this.storageResourcesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public VolumeBasedRestore1 VolumeBasedRestore
        {
            get
            {
                return this.volumeBasedRestoreField;
            }
            set
            {
                this.volumeBasedRestoreField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public FileLevelRestore FileLevelRestore
        {
            get
            {
                return this.fileLevelRestoreField;
            }
            set
            {
                this.fileLevelRestoreField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FileLevelRestoreSpecified
        {
            get
            {
                return this.fileLevelRestoreFieldSpecified;
            }
            set
            {
                this.fileLevelRestoreFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public bool AllowSharedResourceRestore
        {
            get
            {
                return this.allowSharedResourceRestoreField;
            }
            set
            {
                this.allowSharedResourceRestoreField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AllowSharedResourceRestoreSpecified
        {
            get
            {
                return this.allowSharedResourceRestoreFieldSpecified;
            }
            set
            {
                this.allowSharedResourceRestoreFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public bool UseRollback
        {
            get
            {
                return this.useRollbackField;
            }
            set
            {
                this.useRollbackField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseRollbackSpecified
        {
            get
            {
                return this.useRollbackFieldSpecified;
            }
            set
            {
                this.useRollbackFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 6)]
        public bool ForceRestore
        {
            get
            {
                return this.forceRestoreField;
            }
            set
            {
                this.forceRestoreField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ForceRestoreSpecified
        {
            get
            {
                return this.forceRestoreFieldSpecified;
            }
            set
            {
                this.forceRestoreFieldSpecified = value;
            }
        }
    }

    [Serializable]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public class SnapshotLocator
    {

        private string snapshotNameField;

        private SDStorageResource accessPointField;

        private string storageSystemNameField;

        private string storageVolumeNameField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 0)]
        public string SnapshotName
        {
            get
            {
                return this.snapshotNameField;
            }
            set
            {
                this.snapshotNameField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SDStorageResource AccessPoint
        {
            get
            {
                return this.accessPointField;
            }
            set
            {
                this.accessPointField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 1)]
        public string StorageSystemName
        {
            get
            {
                return this.storageSystemNameField;
            }
            set
            {
                this.storageSystemNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 2)]
        public string StorageVolumeName
        {
            get
            {
                return this.storageVolumeNameField;
            }
            set
            {
                this.storageVolumeNameField = value;
            }
        }

        private string strVersionUuid;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 3)]
        public string VersionUuid
        {
            get
            {
                return this.strVersionUuid;
            }
            set
            {
                this.strVersionUuid = value;
            }
        }

        private string sVolumeGUID;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 4)]
        public string volumeGUID
        {
            get
            {
                return this.sVolumeGUID;
            }
            set
            {
                this.sVolumeGUID = value;
            }
        }

    }

    [Serializable]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public class SnapshotLocatorEx
    {

        private string bSanpshotEnabled;

        private string sLabel;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 0)]
        public string IsSnapshotVaulted
        {
            get
            {
                return this.bSanpshotEnabled;
            }
            set
            {
                this.bSanpshotEnabled = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 1)]
        public string SnapVaultLabel
        {
            get
            {
                return this.sLabel;
            }
            set
            {
                this.sLabel = value;
            }
        }

        private SnapshotLocator slocator = new SnapshotLocator();

        [System.Xml.Serialization.XmlElement(Order = 2, IsNullable = true)]
        public SnapshotLocator SnapshotLocator
        {
            get
            {
                return this.slocator;
            }
            set
            {
                this.slocator = value;
            }
        }
    }


    [Serializable]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public class SDStorageResource
    {

        private ResourceType resourceTypeField;

        private string resourceNameField;

        private Range[] rangesField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public ResourceType ResourceType
        {
            get
            {
                return this.resourceTypeField;
            }
            set
            {
                this.resourceTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string ResourceName
        {
            get
            {
                return this.resourceNameField;
            }
            set
            {
                this.resourceNameField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Order = 2)]
        public Range[] Ranges
        {
            get
            {
                return this.rangesField;
            }
            set
            {
                this.rangesField = value;
            }
        }
    }

    [Serializable]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public class Range
    {

        private ulong startField;

        private ulong endField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public ulong Start
        {
            get
            {
                return this.startField;
            }
            set
            {
                this.startField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public ulong End
        {
            get
            {
                return this.endField;
            }
            set
            {
                this.endField = value;
            }
        }
    }
}
