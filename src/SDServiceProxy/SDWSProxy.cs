using SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0;

namespace SDServiceProxy {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionAddInitiatorResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public partial class SDProvisionAddInitiatorResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        public SDProvisionAddInitiatorResponse() {
        }
        
        public SDProvisionAddInitiatorResponse(SDMessage Message) {
            this.Message = Message;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionCancelOperationResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public partial class SDProvisionCancelOperationResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        public SDProvisionCancelOperationResponse() {
        }
        
        public SDProvisionCancelOperationResponse(SDMessage Message) {
            this.Message = Message;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionCanConnectStorageResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public partial class SDProvisionCanConnectStorageResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=1)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public StorageConnectInfo StorageConnectInfo;
        
        public SDProvisionCanConnectStorageResponse() {
        }
        
        public SDProvisionCanConnectStorageResponse(SDMessage Message, StorageConnectInfo StorageConnectInfo) {
            this.Message = Message;
            this.StorageConnectInfo = StorageConnectInfo;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionCanCreateStorageResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public partial class SDProvisionCanCreateStorageResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=1)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public StorageCreationInfo StorageCreationInfo;
        
        public SDProvisionCanCreateStorageResponse() {
        }
        
        public SDProvisionCanCreateStorageResponse(SDMessage Message, StorageCreationInfo StorageCreationInfo) {
            this.Message = Message;
            this.StorageCreationInfo = StorageCreationInfo;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionCanExpandStorageResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public partial class SDProvisionCanExpandStorageResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=1)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public StorageExpandInfo StorageExpandInfo;
        
        public SDProvisionCanExpandStorageResponse() {
        }
        
        public SDProvisionCanExpandStorageResponse(SDMessage Message, StorageExpandInfo StorageExpandInfo) {
            this.Message = Message;
            this.StorageExpandInfo = StorageExpandInfo;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionConnectStorageResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public partial class SDProvisionConnectStorageResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=1)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ConnectedStorage[] ConnectedStorage;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=2)]
        public uint OperationTag;
        
        public SDProvisionConnectStorageResponse() {
        }
        
        public SDProvisionConnectStorageResponse(SDMessage Message, ConnectedStorage[] ConnectedStorage, uint OperationTag) {
            this.Message = Message;
            this.ConnectedStorage = ConnectedStorage;
            this.OperationTag = OperationTag;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionCreateStorageResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public partial class SDProvisionCreateStorageResponse {

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=1)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public CreatedStorage[] CreatedStorage;
        
        public SDProvisionCreateStorageResponse() {
        }
        
        public SDProvisionCreateStorageResponse(SDMessage Message, CreatedStorage[] CreatedStorage) {
            this.Message = Message;
            this.CreatedStorage = CreatedStorage;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionDeleteStorageResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public partial class SDProvisionDeleteStorageResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        public SDProvisionDeleteStorageResponse() {
        }
        
        public SDProvisionDeleteStorageResponse(SDMessage Message) {
            this.Message = Message;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionDisconnectStorageResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public partial class SDProvisionDisconnectStorageResponse {

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=1)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ConnectedStorage[] DisconnectedStorage;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=2)]
        public uint OperationTag;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage message1;
        
        public SDProvisionDisconnectStorageResponse() {
        }
        
        public SDProvisionDisconnectStorageResponse(SDMessage Message, ConnectedStorage[] DisconnectedStorage, uint OperationTag, SDMessage message1) {
            this.Message = Message;
            this.DisconnectedStorage = DisconnectedStorage;
            this.OperationTag = OperationTag;
            this.message1 = message1;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionExpandStorageResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public partial class SDProvisionExpandStorageResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ConnectedStorage ExpandedStorage;
        
        public SDProvisionExpandStorageResponse() {
        }
        
        public SDProvisionExpandStorageResponse(SDMessage Message, ConnectedStorage ExpandedStorage) {
            this.Message = Message;
            this.ExpandedStorage = ExpandedStorage;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionGetOperationResultsResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public partial class SDProvisionGetOperationResultsResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ConnectedStorage[] ConnectedStorage;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=1)]
        public uint OperationTag;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        public SDProvisionGetOperationResultsResponse() {
        }
        
        public SDProvisionGetOperationResultsResponse(ConnectedStorage[] ConnectedStorage, uint OperationTag, SDMessage Message) {
            this.ConnectedStorage = ConnectedStorage;
            this.OperationTag = OperationTag;
            this.Message = Message;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionGetOperationStatusResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public partial class SDProvisionGetOperationStatusResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        public SDProvisionGetOperationStatusResponse() {
        }
        
        public SDProvisionGetOperationStatusResponse(SDMessage Message) {
            this.Message = Message;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionRemoveInitiatorResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public partial class SDProvisionRemoveInitiatorResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=1)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        public HostInitiatorPorts[] InitiatorsRemoved;
        
        public SDProvisionRemoveInitiatorResponse() {
        }
        
        public SDProvisionRemoveInitiatorResponse(SDMessage Message, HostInitiatorPorts[] InitiatorsRemoved) {
            this.Message = Message;
            this.InitiatorsRemoved = InitiatorsRemoved;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionValidateConnectStorage", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public partial class SDProvisionValidateConnectStorageRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public StorageConnectParams[] StorageConnectParams;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=1)]
        public bool AbortOnError;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=2)]
        public uint iConcurrencyLevel;
        
        public SDProvisionValidateConnectStorageRequest() {
        }
        
        public SDProvisionValidateConnectStorageRequest(StorageConnectParams[] StorageConnectParams, bool AbortOnError, uint iConcurrencyLevel) {
            this.StorageConnectParams = StorageConnectParams;
            this.AbortOnError = AbortOnError;
            this.iConcurrencyLevel = iConcurrencyLevel;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionValidateConnectStorageResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public partial class SDProvisionValidateConnectStorageResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=1)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ConnectedStorage[] ConnectedStorage;
        
        public SDProvisionValidateConnectStorageResponse() {
        }
        
        public SDProvisionValidateConnectStorageResponse(SDMessage Message, ConnectedStorage[] ConnectedStorage) {
            this.Message = Message;
            this.ConnectedStorage = ConnectedStorage;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class SDProvision_v10Client : System.ServiceModel.DuplexClientBase<SDProvision_v10>, SDProvision_v10 {
        
        public SDProvision_v10Client(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }
        
        public SDProvision_v10Client(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : 
                base(callbackInstance, endpointConfigurationName) {
        }
        
        public SDProvision_v10Client(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public SDProvision_v10Client(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public SDProvision_v10Client(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDProvisionAddInitiatorResponse SDServiceProxy.SDProvision_v10.SDProvisionAddInitiator(SDProvisionAddInitiatorRequest request) {
            return base.Channel.SDProvisionAddInitiator(request);
        }
        
        public SDMessage SDProvisionAddInitiator(InitiatorParams InitiatorInfo) {
            SDProvisionAddInitiatorRequest inValue = new SDProvisionAddInitiatorRequest();
            inValue.InitiatorInfo = InitiatorInfo;
            SDProvisionAddInitiatorResponse retVal = ((SDServiceProxy.SDProvision_v10)(this)).SDProvisionAddInitiator(inValue);
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDProvisionCancelOperationResponse SDServiceProxy.SDProvision_v10.SDProvisionCancelOperation(SDProvisionCancelOperationRequest request) {
            return base.Channel.SDProvisionCancelOperation(request);
        }
        
        public SDMessage SDProvisionCancelOperation(string OperationTag) {
            SDProvisionCancelOperationRequest inValue = new SDProvisionCancelOperationRequest();
            inValue.OperationTag = OperationTag;
            SDProvisionCancelOperationResponse retVal = ((SDServiceProxy.SDProvision_v10)(this)).SDProvisionCancelOperation(inValue);
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDProvisionCanConnectStorageResponse SDServiceProxy.SDProvision_v10.SDProvisionCanConnectStorage(SDProvisionCanConnectStorageRequest request) {
            return base.Channel.SDProvisionCanConnectStorage(request);
        }
        
        public SDMessage SDProvisionCanConnectStorage(string LunPath, string StorageSystemName, out StorageConnectInfo StorageConnectInfo) {
            SDProvisionCanConnectStorageRequest inValue = new SDProvisionCanConnectStorageRequest();
            inValue.LunPath = LunPath;
            inValue.StorageSystemName = StorageSystemName;
            SDProvisionCanConnectStorageResponse retVal = ((SDServiceProxy.SDProvision_v10)(this)).SDProvisionCanConnectStorage(inValue);
            StorageConnectInfo = retVal.StorageConnectInfo;
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDProvisionCanCreateStorageResponse SDServiceProxy.SDProvision_v10.SDProvisionCanCreateStorage(SDProvisionCanCreateStorageRequest request) {
            return base.Channel.SDProvisionCanCreateStorage(request);
        }
        
        public SDMessage SDProvisionCanCreateStorage(string LunPath, string StorageSystemName, bool DiskGroupLun, StorageSystemShare StorageShare, out StorageCreationInfo StorageCreationInfo) {
            SDProvisionCanCreateStorageRequest inValue = new SDProvisionCanCreateStorageRequest();
            inValue.LunPath = LunPath;
            inValue.StorageSystemName = StorageSystemName;
            inValue.DiskGroupLun = DiskGroupLun;
            inValue.StorageShare = StorageShare;
            SDProvisionCanCreateStorageResponse retVal = ((SDServiceProxy.SDProvision_v10)(this)).SDProvisionCanCreateStorage(inValue);
            StorageCreationInfo = retVal.StorageCreationInfo;
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDProvisionCanExpandStorageResponse SDServiceProxy.SDProvision_v10.SDProvisionCanExpandStorage(SDProvisionCanExpandStorageRequest request) {
            return base.Channel.SDProvisionCanExpandStorage(request);
        }
        
        public SDMessage SDProvisionCanExpandStorage(ref StorageExpandInfo StorageExpandInfo) {
            SDProvisionCanExpandStorageRequest inValue = new SDProvisionCanExpandStorageRequest();
            inValue.StorageExpandInfo = StorageExpandInfo;
            SDProvisionCanExpandStorageResponse retVal = ((SDServiceProxy.SDProvision_v10)(this)).SDProvisionCanExpandStorage(inValue);
            StorageExpandInfo = retVal.StorageExpandInfo;
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDProvisionConnectStorageResponse SDServiceProxy.SDProvision_v10.SDProvisionConnectStorage(SDProvisionConnectStorageRequest request) {
            return base.Channel.SDProvisionConnectStorage(request);
        }
        
        public SDMessage SDProvisionConnectStorage(StorageConnectParams[] StorageConnectParams, bool AbortOnError, uint iConcurrencyLevel, out ConnectedStorage[] ConnectedStorage, out uint OperationTag) {
            SDProvisionConnectStorageRequest inValue = new SDProvisionConnectStorageRequest();
            inValue.StorageConnectParams = StorageConnectParams;
            inValue.AbortOnError = AbortOnError;
            inValue.iConcurrencyLevel = iConcurrencyLevel;
            SDProvisionConnectStorageResponse retVal = ((SDServiceProxy.SDProvision_v10)(this)).SDProvisionConnectStorage(inValue);
            ConnectedStorage = retVal.ConnectedStorage;
            OperationTag = retVal.OperationTag;
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDProvisionCreateStorageResponse SDServiceProxy.SDProvision_v10.SDProvisionCreateStorage(SDProvisionCreateStorageRequest request) {
            return base.Channel.SDProvisionCreateStorage(request);
        }
        
        public SDMessage SDProvisionCreateStorage(StorageCreateParams[] StorageCreateParams, bool AbortOnError, uint iConcurrencyLevel, out CreatedStorage[] CreatedStorage) {
            SDProvisionCreateStorageRequest inValue = new SDProvisionCreateStorageRequest();
            inValue.StorageCreateParams = StorageCreateParams;
            inValue.AbortOnError = AbortOnError;
            inValue.iConcurrencyLevel = iConcurrencyLevel;
            SDProvisionCreateStorageResponse retVal = ((SDServiceProxy.SDProvision_v10)(this)).SDProvisionCreateStorage(inValue);
            CreatedStorage = retVal.CreatedStorage;
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDProvisionDeleteStorageResponse SDServiceProxy.SDProvision_v10.SDProvisionDeleteStorage(SDProvisionDeleteStorageRequest request) {
            return base.Channel.SDProvisionDeleteStorage(request);
        }
        
        public SDMessage SDProvisionDeleteStorage(StorageDisconnectParams[] StorageDisconnectParams, bool AbortOnError, uint iConcurrencyLevel) {
            SDProvisionDeleteStorageRequest inValue = new SDProvisionDeleteStorageRequest();
            inValue.StorageDisconnectParams = StorageDisconnectParams;
            inValue.AbortOnError = AbortOnError;
            inValue.iConcurrencyLevel = iConcurrencyLevel;
            SDProvisionDeleteStorageResponse retVal = ((SDServiceProxy.SDProvision_v10)(this)).SDProvisionDeleteStorage(inValue);
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDProvisionDisconnectStorageResponse SDServiceProxy.SDProvision_v10.SDProvisionDisconnectStorage(SDProvisionDisconnectStorageRequest request) {
            return base.Channel.SDProvisionDisconnectStorage(request);
        }
        
        public SDMessage SDProvisionDisconnectStorage(StorageDisconnectParams[] StorageDisconnectParams, bool AbortOnError, uint iConcurrencyLevel, out ConnectedStorage[] DisconnectedStorage, out uint OperationTag, out SDMessage message1) {
            SDProvisionDisconnectStorageRequest inValue = new SDProvisionDisconnectStorageRequest();
            inValue.StorageDisconnectParams = StorageDisconnectParams;
            inValue.AbortOnError = AbortOnError;
            inValue.iConcurrencyLevel = iConcurrencyLevel;
            SDProvisionDisconnectStorageResponse retVal = ((SDServiceProxy.SDProvision_v10)(this)).SDProvisionDisconnectStorage(inValue);
            DisconnectedStorage = retVal.DisconnectedStorage;
            OperationTag = retVal.OperationTag;
            message1 = retVal.message1;
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDProvisionExpandStorageResponse SDServiceProxy.SDProvision_v10.SDProvisionExpandStorage(SDProvisionExpandStorageRequest request) {
            return base.Channel.SDProvisionExpandStorage(request);
        }
        
        public SDMessage SDProvisionExpandStorage(StorageExpandParams StorageExpandParams, out ConnectedStorage ExpandedStorage) {
            SDProvisionExpandStorageRequest inValue = new SDProvisionExpandStorageRequest();
            inValue.StorageExpandParams = StorageExpandParams;
            SDProvisionExpandStorageResponse retVal = ((SDServiceProxy.SDProvision_v10)(this)).SDProvisionExpandStorage(inValue);
            ExpandedStorage = retVal.ExpandedStorage;
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDProvisionGetOperationResultsResponse SDServiceProxy.SDProvision_v10.SDProvisionGetOperationResults(SDProvisionGetOperationResultsRequest request) {
            return base.Channel.SDProvisionGetOperationResults(request);
        }
        
        public ConnectedStorage[] SDProvisionGetOperationResults(ref uint OperationTag, out SDMessage Message) {
            SDProvisionGetOperationResultsRequest inValue = new SDProvisionGetOperationResultsRequest();
            inValue.OperationTag = OperationTag;
            SDProvisionGetOperationResultsResponse retVal = ((SDServiceProxy.SDProvision_v10)(this)).SDProvisionGetOperationResults(inValue);
            OperationTag = retVal.OperationTag;
            Message = retVal.Message;
            return retVal.ConnectedStorage;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDProvisionGetOperationStatusResponse SDServiceProxy.SDProvision_v10.SDProvisionGetOperationStatus(SDProvisionGetOperationStatusRequest request) {
            return base.Channel.SDProvisionGetOperationStatus(request);
        }
        
        public SDMessage SDProvisionGetOperationStatus(uint OperationTag) {
            SDProvisionGetOperationStatusRequest inValue = new SDProvisionGetOperationStatusRequest();
            inValue.OperationTag = OperationTag;
            SDProvisionGetOperationStatusResponse retVal = ((SDServiceProxy.SDProvision_v10)(this)).SDProvisionGetOperationStatus(inValue);
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDProvisionRemoveInitiatorResponse SDServiceProxy.SDProvision_v10.SDProvisionRemoveInitiator(SDProvisionRemoveInitiatorRequest request) {
            return base.Channel.SDProvisionRemoveInitiator(request);
        }
        
        public SDMessage SDProvisionRemoveInitiator(HostInitiatorPorts[] Initiators, string LunPath, string StorageSystemName, string LunSerialNo, out HostInitiatorPorts[] InitiatorsRemoved) {
            SDProvisionRemoveInitiatorRequest inValue = new SDProvisionRemoveInitiatorRequest();
            inValue.Initiators = Initiators;
            inValue.LunPath = LunPath;
            inValue.StorageSystemName = StorageSystemName;
            inValue.LunSerialNo = LunSerialNo;
            SDProvisionRemoveInitiatorResponse retVal = ((SDServiceProxy.SDProvision_v10)(this)).SDProvisionRemoveInitiator(inValue);
            InitiatorsRemoved = retVal.InitiatorsRemoved;
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDProvisionValidateConnectStorageResponse SDServiceProxy.SDProvision_v10.SDProvisionValidateConnectStorage(SDProvisionValidateConnectStorageRequest request) {
            return base.Channel.SDProvisionValidateConnectStorage(request);
        }
        
        public SDMessage SDProvisionValidateConnectStorage(StorageConnectParams[] StorageConnectParams, bool AbortOnError, uint iConcurrencyLevel, out ConnectedStorage[] ConnectedStorage) {
            SDProvisionValidateConnectStorageRequest inValue = new SDProvisionValidateConnectStorageRequest();
            inValue.StorageConnectParams = StorageConnectParams;
            inValue.AbortOnError = AbortOnError;
            inValue.iConcurrencyLevel = iConcurrencyLevel;
            SDProvisionValidateConnectStorageResponse retVal = ((SDServiceProxy.SDProvision_v10)(this)).SDProvisionValidateConnectStorage(inValue);
            ConnectedStorage = retVal.ConnectedStorage;
            return retVal.Message;
        }
    }
}
namespace SDServiceProxy {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDCreateStorageVolume", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", IsWrapped=true)]
    public partial class CreateStorageVolumeRequest {

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=0)]
        public string StorageSystemName;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=1)]
        public string StorageVolumeName;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=2)]
        public string StorageSystemAggregateName;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=3)]
        public string VolumeSize;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=4)]
        public SpaceReserve SpaceReserve;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=5)]
        public Try_first Try_first;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=6)]
        public string Language;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=7)]
        [System.Xml.Serialization.XmlElementAttribute("UTF-8")]
        public bool UTF8;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=8)]
        public bool IsSnaplock;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=9)]
        public ulong MaxWriteAllocBlocks;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=10)]
        public string RemoteLocation;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=11)]
        public SnaplockType SnaplockType;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=12)]
        public ushort FractionalReserve;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=13)]
        public ushort SnapReserve;
        
        public CreateStorageVolumeRequest() {
        }
        
        public CreateStorageVolumeRequest(string StorageSystemName, string StorageVolumeName, string StorageSystemAggregateName, string VolumeSize, SpaceReserve SpaceReserve, Try_first Try_first, string Language, bool UTF8, bool IsSnaplock, ulong MaxWriteAllocBlocks, string RemoteLocation, SnaplockType SnaplockType, ushort FractionalReserve, ushort SnapReserve) {
            this.StorageSystemName = StorageSystemName;
            this.StorageVolumeName = StorageVolumeName;
            this.StorageSystemAggregateName = StorageSystemAggregateName;
            this.VolumeSize = VolumeSize;
            this.SpaceReserve = SpaceReserve;
            this.Try_first = Try_first;
            this.Language = Language;
            this.UTF8 = UTF8;
            this.IsSnaplock = IsSnaplock;
            this.MaxWriteAllocBlocks = MaxWriteAllocBlocks;
            this.RemoteLocation = RemoteLocation;
            this.SnaplockType = SnaplockType;
            this.FractionalReserve = FractionalReserve;
            this.SnapReserve = SnapReserve;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDCreateStorageVolumeResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", IsWrapped=true)]
    public partial class CreateStorageVolumeResponse {

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        public CreateStorageVolumeResponse() {
        }
        
        public CreateStorageVolumeResponse(SDMessage Message) {
            this.Message = Message;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDeleteStorageVolume", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", IsWrapped=true)]
    public partial class DeleteStorageVolumeRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=0)]
        public string StorageSystemName;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=1)]
        public string VolumeName;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=2)]
        public bool ForceDelete;
        
        public DeleteStorageVolumeRequest() {
        }
        
        public DeleteStorageVolumeRequest(string StorageSystemName, string VolumeName, bool ForceDelete) {
            this.StorageSystemName = StorageSystemName;
            this.VolumeName = VolumeName;
            this.ForceDelete = ForceDelete;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDeleteStorageVolumeResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", IsWrapped=true)]
    public partial class DeleteStorageVolumeResponse {

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        public DeleteStorageVolumeResponse() {
        }
        
        public DeleteStorageVolumeResponse(SDMessage Message) {
            this.Message = Message;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDRenameStorageVolume", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", IsWrapped=true)]
    public partial class RenameStorageVolumeRequest {

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=0)]
        public string StorageSystemName;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=1)]
        public string NewVolumeName;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=2)]
        public string OldVolumeName;
        
        public RenameStorageVolumeRequest() {
        }
        
        public RenameStorageVolumeRequest(string StorageSystemName, string NewVolumeName, string OldVolumeName) {
            this.StorageSystemName = StorageSystemName;
            this.NewVolumeName = NewVolumeName;
            this.OldVolumeName = OldVolumeName;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDRenameStorageVolumeResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", IsWrapped=true)]
    public partial class RenameStorageVolumeResponse {

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        public RenameStorageVolumeResponse() {
        }
        
        public RenameStorageVolumeResponse(SDMessage Message) {
            this.Message = Message;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDGetVolumeList", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", IsWrapped=true)]
    public partial class GetVolumeListRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=0)]
        public string StorageSystemName;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=1)]
        public bool OnlineOnly;
        
        public GetVolumeListRequest() {
        }
        
        public GetVolumeListRequest(string StorageSystemName, bool OnlineOnly) {
            this.StorageSystemName = StorageSystemName;
            this.OnlineOnly = OnlineOnly;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDGetVolumeListInfoResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", IsWrapped=true)]
    public partial class GetVolumeListResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=1)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public StorageVolumeInfo1[] VolumeInfoList;
        
        public GetVolumeListResponse() {
        }
        
        public GetVolumeListResponse(SDMessage Message, StorageVolumeInfo1[] VolumeInfoList) {
            this.Message = Message;
            this.VolumeInfoList = VolumeInfoList;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDGetAggregateList", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", IsWrapped=true)]
    public partial class GetAggregateListRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=0)]
        public string StorageSystemName;
        
        public GetAggregateListRequest() {
        }
        
        public GetAggregateListRequest(string StorageSystemName) {
            this.StorageSystemName = StorageSystemName;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDGeAggregateListInfoResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", IsWrapped=true)]
    public partial class GetAggregateListResponse {

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1", Order=1)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("StorageSystemAggregateInfo", IsNullable=false)]
        public AggregateInfo[] AggregateInfoList;
        
        public GetAggregateListResponse() {
        }
        
        public GetAggregateListResponse(SDMessage Message, AggregateInfo[] AggregateInfoList) {
            this.Message = Message;
            this.AggregateInfoList = AggregateInfoList;
        }
    }
}
