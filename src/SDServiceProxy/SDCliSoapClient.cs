#pragma warning disable 1591

using System;

namespace SDServiceProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SDSnapshot_v1_1Client : System.ServiceModel.ClientBase<SDSnapshot_v1_1>, SDSnapshot_v1_1 {
        
        public SDSnapshot_v1_1Client() {
        }
        
        public SDSnapshot_v1_1Client(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SDSnapshot_v1_1Client(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SDSnapshot_v1_1Client(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SDSnapshot_v1_1Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        global::SDServiceProxy.SDSnapshotCreateResponse global::SDServiceProxy.SDSnapshot_v1_1.SDSnapshotCreate(global::SDServiceProxy.SDSnapshotCreateRequest request) {
            return base.Channel.SDSnapshotCreate(request);
        }
        
        public global::SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage SDSnapshotCreate(global::SDServiceProxy.SnapshotCreateParams SnapshotCreateParams, out global::SDServiceProxy.SnapshotLocator[] SnapshotsCreated) {
            global::SDServiceProxy.SDSnapshotCreateRequest inValue = new global::SDServiceProxy.SDSnapshotCreateRequest();
            inValue.SnapshotCreateParams = SnapshotCreateParams;
            global::SDServiceProxy.SDSnapshotCreateResponse retVal = ((global::SDServiceProxy.SDSnapshot_v1_1)(this)).SDSnapshotCreate(inValue);
            SnapshotsCreated = retVal.SnapshotsCreated;
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        global::SDServiceProxy.SDSnapshotDeleteResponse global::SDServiceProxy.SDSnapshot_v1_1.SDSnapshotDelete(global::SDServiceProxy.SDSnapshotDeleteRequest request) {
            return base.Channel.SDSnapshotDelete(request);
        }
        
        public global::SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage SDSnapshotDelete(global::SDServiceProxy.SnapshotDeleteParam SnapshotDeleteParams, out bool QueuedForDeletion) {
            global::SDServiceProxy.SDSnapshotDeleteRequest inValue = new global::SDServiceProxy.SDSnapshotDeleteRequest();
            inValue.SnapshotDeleteParams = SnapshotDeleteParams;
            global::SDServiceProxy.SDSnapshotDeleteResponse retVal = ((global::SDServiceProxy.SDSnapshot_v1_1)(this)).SDSnapshotDelete(inValue);
            QueuedForDeletion = retVal.QueuedForDeletion;
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        global::SDServiceProxy.SDSnapshotsDeleteResponse global::SDServiceProxy.SDSnapshot_v1_1.SDSnapshotsDelete(global::SDServiceProxy.SDSnapshotsDeleteRequest request) {
            return base.Channel.SDSnapshotsDelete(request);
        }
        
        public global::SDServiceProxy.SnapshotDeleteResult[] SDSnapshotsDelete(global::SDServiceProxy.SnapshotDeleteParam[] inParams, bool bAbortOnError, int iConcurrencyLevel) {
            global::SDServiceProxy.SDSnapshotsDeleteRequest inValue = new global::SDServiceProxy.SDSnapshotsDeleteRequest();
            inValue.inParams = inParams;
            inValue.bAbortOnError = bAbortOnError;
            inValue.iConcurrencyLevel = iConcurrencyLevel;
            global::SDServiceProxy.SDSnapshotsDeleteResponse retVal = ((global::SDServiceProxy.SDSnapshot_v1_1)(this)).SDSnapshotsDelete(inValue);
            return retVal.deleteResults;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        global::SDServiceProxy.SDSnapshotCanCreateFlexCloneResponse global::SDServiceProxy.SDSnapshot_v1_1.SDSnapshotCanCreateFlexClone(global::SDServiceProxy.SDSnapshotCanCreateFlexCloneRequest request) {
            return base.Channel.SDSnapshotCanCreateFlexClone(request);
        }
        
        public global::SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage SDSnapshotCanCreateFlexClone(string[] MountPoints, bool AbortOnError, out global::SDServiceProxy.FlexCloneStatus[] FlexCloneStatus) {
            global::SDServiceProxy.SDSnapshotCanCreateFlexCloneRequest inValue = new global::SDServiceProxy.SDSnapshotCanCreateFlexCloneRequest();
            inValue.MountPoints = MountPoints;
            inValue.AbortOnError = AbortOnError;
            global::SDServiceProxy.SDSnapshotCanCreateFlexCloneResponse retVal = ((global::SDServiceProxy.SDSnapshot_v1_1)(this)).SDSnapshotCanCreateFlexClone(inValue);
            FlexCloneStatus = retVal.FlexCloneStatus;
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        global::SDServiceProxy.SDSnapshotCapabilityInfoResponse global::SDServiceProxy.SDSnapshot_v1_1.SDSnapshotCapabilityInfo(global::SDServiceProxy.SDSnapshotCapabilityInfoRequest request) {
            return base.Channel.SDSnapshotCapabilityInfo(request);
        }
        
        public global::SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage SDSnapshotCapabilityInfo(string StorageSystemName, global::SDServiceProxy.SDStorageResource StorageResource, out global::SDServiceProxy.StorageSnapshotCapability[] StorageSnapshotCapabilities) {
            global::SDServiceProxy.SDSnapshotCapabilityInfoRequest inValue = new global::SDServiceProxy.SDSnapshotCapabilityInfoRequest();
            inValue.StorageSystemName = StorageSystemName;
            inValue.StorageResource = StorageResource;
            global::SDServiceProxy.SDSnapshotCapabilityInfoResponse retVal = ((global::SDServiceProxy.SDSnapshot_v1_1)(this)).SDSnapshotCapabilityInfo(inValue);
            StorageSnapshotCapabilities = retVal.StorageSnapshotCapabilities;
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        global::SDServiceProxy.SDSnapshotConnectResponse1 global::SDServiceProxy.SDSnapshot_v1_1.SDSnapshotConnect(global::SDServiceProxy.SDSnapshotConnectRequest1 request) {
            return base.Channel.SDSnapshotConnect(request);
        }
        
        public global::SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage SDSnapshotConnect(global::SDServiceProxy.SnapshotConnectParams1 SnapshotConnectParams, out global::SDServiceProxy.SnapshotLocator ConnectedFromSnapshot, out global::SDServiceProxy.ConnectedResource1[] ConnectedResources) {
            global::SDServiceProxy.SDSnapshotConnectRequest1 inValue = new global::SDServiceProxy.SDSnapshotConnectRequest1();
            inValue.SnapshotConnectParams = SnapshotConnectParams;
            global::SDServiceProxy.SDSnapshotConnectResponse1 retVal = ((global::SDServiceProxy.SDSnapshot_v1_1)(this)).SDSnapshotConnect(inValue);
            ConnectedFromSnapshot = retVal.ConnectedFromSnapshot;
            ConnectedResources = retVal.ConnectedResources;
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        global::SDServiceProxy.SDSnapshotJobResultResponse global::SDServiceProxy.SDSnapshot_v1_1.SDSnapshotJobResult(global::SDServiceProxy.SDSnapshotJobResultRequest request) {
            return base.Channel.SDSnapshotJobResult(request);
        }
        
        public global::SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage SDSnapshotJobResult(string JobId, out global::SDServiceProxy.JobResult ResultData) {
            global::SDServiceProxy.SDSnapshotJobResultRequest inValue = new global::SDServiceProxy.SDSnapshotJobResultRequest();
            inValue.JobId = JobId;
            global::SDServiceProxy.SDSnapshotJobResultResponse retVal = ((global::SDServiceProxy.SDSnapshot_v1_1)(this)).SDSnapshotJobResult(inValue);
            ResultData = retVal.ResultData;
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        global::SDServiceProxy.SDSnapshotJobStatusResponse global::SDServiceProxy.SDSnapshot_v1_1.SDSnapshotJobStatus(global::SDServiceProxy.SDSnapshotJobStatusRequest request) {
            return base.Channel.SDSnapshotJobStatus(request);
        }
        
        public global::SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage SDSnapshotJobStatus(string JobId, out System.Nullable<global::SDServiceProxy.JobStatus> Status) {
            global::SDServiceProxy.SDSnapshotJobStatusRequest inValue = new global::SDServiceProxy.SDSnapshotJobStatusRequest();
            inValue.JobId = JobId;
            global::SDServiceProxy.SDSnapshotJobStatusResponse retVal = ((global::SDServiceProxy.SDSnapshot_v1_1)(this)).SDSnapshotJobStatus(inValue);
            Status = retVal.Status;
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        global::SDServiceProxy.SDSnapshotRenameResponse global::SDServiceProxy.SDSnapshot_v1_1.SDSnapshotRename(global::SDServiceProxy.SDSnapshotRenameRequest request) {
            return base.Channel.SDSnapshotRename(request);
        }
        
        public global::SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage SDSnapshotRename(global::SDServiceProxy.SnapshotLocator OldSnapshot, string NewSnapshotName) {
            global::SDServiceProxy.SDSnapshotRenameRequest inValue = new global::SDServiceProxy.SDSnapshotRenameRequest();
            inValue.OldSnapshot = OldSnapshot;
            inValue.NewSnapshotName = NewSnapshotName;
            global::SDServiceProxy.SDSnapshotRenameResponse retVal = ((global::SDServiceProxy.SDSnapshot_v1_1)(this)).SDSnapshotRename(inValue);
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        global::SDServiceProxy.SDSnapshotsRenameResponse global::SDServiceProxy.SDSnapshot_v1_1.SDSnapshotsRename(global::SDServiceProxy.SDSnapshotsRenameRequest request) {
            return base.Channel.SDSnapshotsRename(request);
        }
        
        public global::SDServiceProxy.SnapshotRenameResult[] SDSnapshotsRename(global::SDServiceProxy.SnapshotRenameParams[] inParams, bool bAbortOnError, int iConcurrencyLevel) {
            global::SDServiceProxy.SDSnapshotsRenameRequest inValue = new global::SDServiceProxy.SDSnapshotsRenameRequest();
            inValue.inParams = inParams;
            inValue.bAbortOnError = bAbortOnError;
            inValue.iConcurrencyLevel = iConcurrencyLevel;
            global::SDServiceProxy.SDSnapshotsRenameResponse retVal = ((global::SDServiceProxy.SDSnapshot_v1_1)(this)).SDSnapshotsRename(inValue);
            return retVal.renameResults;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        global::SDServiceProxy.SDSnapshotRestoreResponse1 global::SDServiceProxy.SDSnapshot_v1_1.SDSnapshotRestore(global::SDServiceProxy.SDSnapshotRestoreRequest1 request) {
            return base.Channel.SDSnapshotRestore(request);
        }
        
        public global::SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage SDSnapshotRestore(global::SDServiceProxy.SnapshotRestoreParam1[] SnapshotRestoreParams, bool AbortOnError, bool Shared, bool Reserved, out string JobId) {
            global::SDServiceProxy.SDSnapshotRestoreRequest1 inValue = new global::SDServiceProxy.SDSnapshotRestoreRequest1();
            inValue.SnapshotRestoreParams = SnapshotRestoreParams;
            inValue.AbortOnError = AbortOnError;
            inValue.Shared = Shared;
            inValue.Reserved = Reserved;
            global::SDServiceProxy.SDSnapshotRestoreResponse1 retVal = ((global::SDServiceProxy.SDSnapshot_v1_1)(this)).SDSnapshotRestore(inValue);
            JobId = retVal.JobId;
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        global::SDServiceProxy.SDSnapshotDisconnectResponse1 global::SDServiceProxy.SDSnapshot_v1_1.SDSnapshotDisconnect(global::SDServiceProxy.SDSnapshotDisconnectRequest1 request) {
            return base.Channel.SDSnapshotDisconnect(request);
        }
        
        public global::SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage SDSnapshotDisconnect(global::SDServiceProxy.SDStorageResource[] StorageResources, bool Shared, global::SDServiceProxy.VolumeManagerType VolumeManagerType, global::SDServiceProxy.FileSystemType FileSystemType, bool ForceDisconnect) {
            global::SDServiceProxy.SDSnapshotDisconnectRequest1 inValue = new global::SDServiceProxy.SDSnapshotDisconnectRequest1();
            inValue.StorageResources = StorageResources;
            inValue.Shared = Shared;
            inValue.VolumeManagerType = VolumeManagerType;
            inValue.FileSystemType = FileSystemType;
            inValue.ForceDisconnect = ForceDisconnect;
            global::SDServiceProxy.SDSnapshotDisconnectResponse1 retVal = ((global::SDServiceProxy.SDSnapshot_v1_1)(this)).SDSnapshotDisconnect(inValue);
            return retVal.Message;
        }
    }
}
namespace SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SDMessage", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public class SDMessage : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private uint LogLevelField;
        
        private string SourceField;
        
        private int IDField;
        
        private string CategoryField;
        
        private int SDErrorField;
        
        private string MessageField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint LogLevel {
            get {
                return this.LogLevelField;
            }
            set {
                this.LogLevelField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Source {
            get {
                return this.SourceField;
            }
            set {
                this.SourceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int ID {
            get {
                return this.IDField;
            }
            set {
                this.IDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Category {
            get {
                return this.CategoryField;
            }
            set {
                this.CategoryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public int SDError {
            get {
                return this.SDErrorField;
            }
            set {
                this.SDErrorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=5)]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                this.MessageField = value;
            }
        }
    }
}
namespace SDServiceProxy {
    
    
    
    [System.ServiceModel.CallbackBehavior(ConcurrencyMode = System.ServiceModel.ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class SDSnapshotManagementServiceClient : ClientChannelBase, IDisposable {
        System.ServiceModel.InstanceContext context = null;
        System.ServiceModel.ChannelFactory<SDSnapshotManagementServiceChannel> channelFactory = null;
        public SDSnapshotManagementServiceChannel channel = null;

        protected bool bDisposed = false;

        public SDSnapshotManagementServiceClient(String svr) : base(svr) {
            OpenServiceChannel();
        }

        /// <summary>
        /// Open SD Service Channel
        /// </summary>
        public override void OpenServiceChannel() {
            try {
                string servicespn = string.Format("SDAPISnapshotService/{0}", server);
                string addressToUse = string.Format("net.tcp://{0}:{1}/SnapDrive/SDSnapshot/v_10", server, URIConstant.portno());

                context = new System.ServiceModel.InstanceContext(this);

                System.ServiceModel.EndpointAddress endpoint = new System.ServiceModel.EndpointAddress(
                      new Uri(addressToUse),
                      System.ServiceModel.EndpointIdentity.CreateSpnIdentity(servicespn));

                System.ServiceModel.Channels.Binding binding = null;
                {
                    System.ServiceModel.NetTcpBinding ntcpb = new System.ServiceModel.NetTcpBinding();
                    ntcpb.ReceiveTimeout = TimeSpan.MaxValue;
                    ntcpb.SendTimeout = new TimeSpan(0, 5, 0);
                    ntcpb.OpenTimeout = new TimeSpan(0, 5, 0);
                    ntcpb.CloseTimeout = new TimeSpan(0, 5, 0);
                    ntcpb.MaxReceivedMessageSize = Int32.MaxValue;
                    System.Xml.XmlDictionaryReaderQuotas quotas = new System.Xml.XmlDictionaryReaderQuotas();
                    quotas.MaxArrayLength = Int32.MaxValue;
                    quotas.MaxBytesPerRead = Int32.MaxValue;
                    quotas.MaxDepth = Int32.MaxValue;
                    quotas.MaxNameTableCharCount = Int32.MaxValue;
                    quotas.MaxStringContentLength = Int32.MaxValue;
                    ntcpb.ReaderQuotas = quotas;

                    binding = ntcpb;
                }

                channelFactory = new System.ServiceModel.ChannelFactory<SDSnapshotManagementServiceChannel>(
                                              binding,
                                                    endpoint);

                channelFactory.Credentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Delegation;
                channelFactory.Open();
                channel = channelFactory.CreateChannel();
                channel.OperationTimeout = TimeSpan.MaxValue;
                channel.Open();
            } catch (Exception e) {
                string strMessage = String.Format("An Error occurred while connecting to the " +
                                                  "SnapDrive Snapshot Management service, Reason: " +
                                                  "{0}.\n", e.Message);
                Exception f = new Exception(strMessage);
                throw f;
            }
        }

        public override void CloseServiceChannel() {
            try {
                if (channelFactory != null) {
                    channelFactory.Close();
                    channelFactory = null;
                }
                if (channel != null) {
                    channel.Close();
                    channel = null;
                }
            } catch (Exception e) {
                string strMessage = string.Format("An Error occurred while closing the channel to " +
                                                  "the Snap Drive Snapshot Management service {0}.\n",
                                                  server);
                SmResult Result = new SmResult(e);
                Result.Message = strMessage + Result.Message;
            }
        }
        
        public void Dispose() {
            try {
                if(!bDisposed)
                    CloseServiceChannel();
            } catch (Exception e){
            } finally {
                bDisposed = true;
            }
        }
    }

    [System.ServiceModel.CallbackBehavior(ConcurrencyMode = System.ServiceModel.ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class SDSnapshotManagementServiceClient_v11 : ClientChannelBase, IDisposable {
        System.ServiceModel.InstanceContext context = null;
        System.ServiceModel.ChannelFactory<SDSnapshotManagementServiceChannel_v11> channelFactory = null;
        public SDSnapshotManagementServiceChannel_v11 channel = null;

        protected bool bDisposed = false;
        
        public SDSnapshotManagementServiceClient_v11(String svr) : base(svr) {
            OpenServiceChannel();
        }

        /// <summary>
        /// Open SD Service Channel
        /// </summary>
        public override void OpenServiceChannel() {
            try {
                string servicespn = string.Format("SDAPISnapshotService/{0}", server);
                string addressToUse = string.Format("net.tcp://{0}:{1}/SnapDrive/SDSnapshot/v_1_1", server, URIConstant.portno());

                context = new System.ServiceModel.InstanceContext(this);

                System.ServiceModel.EndpointAddress endpoint = new System.ServiceModel.EndpointAddress(
                      new Uri(addressToUse),
                      System.ServiceModel.EndpointIdentity.CreateSpnIdentity(servicespn));

                System.ServiceModel.Channels.Binding binding = null;
                {
                    System.ServiceModel.NetTcpBinding ntcpb = new System.ServiceModel.NetTcpBinding();
                    ntcpb.ReceiveTimeout = TimeSpan.MaxValue;
                    ntcpb.SendTimeout = new TimeSpan(0, 5, 0);
                    ntcpb.OpenTimeout = new TimeSpan(0, 5, 0);
                    ntcpb.CloseTimeout = new TimeSpan(0, 5, 0);
                    ntcpb.MaxReceivedMessageSize = Int32.MaxValue;
                    System.Xml.XmlDictionaryReaderQuotas quotas = new System.Xml.XmlDictionaryReaderQuotas();
                    quotas.MaxArrayLength = Int32.MaxValue;
                    quotas.MaxBytesPerRead = Int32.MaxValue;
                    quotas.MaxDepth = Int32.MaxValue;
                    quotas.MaxNameTableCharCount = Int32.MaxValue;
                    quotas.MaxStringContentLength = Int32.MaxValue;
                    ntcpb.ReaderQuotas = quotas;

                    binding = ntcpb;
                }

                channelFactory = new System.ServiceModel.ChannelFactory<SDSnapshotManagementServiceChannel_v11>(
                                              binding,
                                                    endpoint);

                channelFactory.Credentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Delegation;
                channelFactory.Open();
                channel = channelFactory.CreateChannel();
                channel.OperationTimeout = TimeSpan.MaxValue;
                channel.Open();
            } catch (Exception e) {
                string strMessage = String.Format("An Error occurred while connecting to the " +
                                                  "SnapDrive Snapshot Management service, Reason: " +
                                                  "{0}.\n", e.Message);
                Exception f = new Exception(strMessage);
                throw f;
            }
        }

        public override void CloseServiceChannel() {
            try {
                if (channelFactory != null) {
                    channelFactory.Close();
                    channelFactory = null;
                }
                
                if (channel != null) {
                    channel.Close();
                    channel = null;
                }
            } catch (Exception e) {
                string strMessage = string.Format("An Error occurred while closing the channel to " +
                                                  "the Snap Drive Snapshot Management service {0}.\n",
                                                  server);
                SmResult Result = new SmResult(e);
                Result.Message = strMessage + Result.Message;
            }
        }
        
        public void Dispose() {
            try {
                if(!bDisposed)
                    CloseServiceChannel();
            } catch (Exception e){
            } finally {
                bDisposed = true;
            }
        }
    }
}
namespace SDServiceProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public enum AdminProtocol {
        
        http,
        
        https,
        
        [System.Xml.Serialization.XmlEnumAttribute("tcp/ip")]
        tcpip,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1")]
    public enum AggregateState {
        
        unrecognized,
        
        unknown,
        
        offline,
        
        online,
        
        partial,
        
        failed,
        
        creating,
        
        restricted,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1")]
    public enum AggregateType {
        
        unrecognized,
        
        aggr,
        
        trad,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    public enum CheckResultStatusType {
        
        success,
        
        fail,
        
        skipped,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    public enum CloneLevel {
        
        lunclone,
        
        optimal,
        
        unrestricted,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public enum ClonedStorageVolumeVolumeType {
        
        restricted,
        
        unrestricted,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0")]
    public enum ConformanceStatus {
        
        conformant,
        
        conforming,
        
        nonconformant,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0")]
    public enum ConnectionType {
        
        backup,
        
        mirror,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1")]
    public enum FileLevelRestore {
        
        no,
        
        yes,
        
        continueonerror,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public enum FileSystemType {
        
        ntfs,
        
        jfs,
        
        jfs2,
        
        vxfs,
        
        ext3,
        
        ufs,
        
        other,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public enum InitiatorType {
        
        iscsi,
        
        fcp,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public enum JobStatus {
        
        running,
        
        completed,
        
        aborting,
        
        aborted,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public enum PartitionStyle {
        
        MBR,
        
        GPT,
        
        RAW,
        
        UNKNOWN,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0")]
    public enum ProtectionStatus {
        
        @protected,
        
        uninitialized,
        
        protection_suspended,
        
        protection_failure,
        
        lag_warning,
        
        lag_error,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public enum RaidType {
        
        raid_0,
        
        raid_1,
        
        raid_0_1,
        
        raid_1_0,
        
        raid_4,
        
        raid_Other,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public enum ResourceType {
        
        SDBaseDevice,
        
        SDHostCluster,
        
        SDHost,
        
        SDProductInfo,
        
        SDDiskGroup,
        
        SDHostVolume,
        
        SDFileSystem,
        
        SDInitiatorPort,
        
        SDTargetPort,
        
        SDFile,
        
        SDDirectory,
        
        SDStorageSnapshot,
        
        SDStorageLunPath,
        
        SDRecursiveDir,
        
        SDSMBShare,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0")]
    public enum RetentionType {
        
        hourly,
        
        daily,
        
        weekly,
        
        monthly,
        
        unlimited,
    }
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.galdalor.com/SnapDrive/Admin/v_1.0", ConfigurationName="SDAdmin")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface SDAdmin {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDAdminGetWebServicesInfo", ReplyAction="urn:#SDAdminGetWebServicesInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(global::SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminGetWebServicesInfo", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(global::SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminGetWebServicesInfo", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(global::SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminGetWebServicesInfo", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="SnapDriveVersion")]
        global::SDServiceProxy.SDAdminGetWebServicesInfoResponse SDAdminGetWebServicesInfo(global::SDServiceProxy.SDAdminGetWebServicesInfoRequest request);
    }
}



#pragma warning restore 1591
