using SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0;

namespace SDServiceProxy {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class SDSnapRemote_v10Client : System.ServiceModel.DuplexClientBase<SDSnapRemote_v10>, SDSnapRemote_v10 {
        
        public SDSnapRemote_v10Client(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }
        
        public SDSnapRemote_v10Client(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : 
                base(callbackInstance, endpointConfigurationName) {
        }
        
        public SDSnapRemote_v10Client(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public SDSnapRemote_v10Client(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public SDSnapRemote_v10Client(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDSnapmirrorBreakResponse SDServiceProxy.SDSnapRemote_v10.SDSnapmirrorBreak(SDSnapmirrorBreakRequest request) {
            return base.Channel.SDSnapmirrorBreak(request);
        }
        
        public SDMessage SDSnapmirrorBreak(SnapMirrorRelationship[] SnapmirrorRelationships, bool bAbortOnError, uint iConcurrencyLevel, out SnapMirrorRelationshipStatus[] SnapmirrorRelationshipStatus) {
            SDServiceProxy.SDSnapmirrorBreakRequest inValue = new SDServiceProxy.SDSnapmirrorBreakRequest();
            inValue.SnapmirrorRelationships = SnapmirrorRelationships;
            inValue.bAbortOnError = bAbortOnError;
            inValue.iConcurrencyLevel = iConcurrencyLevel;
            SDServiceProxy.SDSnapmirrorBreakResponse retVal = ((SDServiceProxy.SDSnapRemote_v10)(this)).SDSnapmirrorBreak(inValue);
            SnapmirrorRelationshipStatus = retVal.SnapmirrorRelationshipStatus;
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDSnapmirrorGetStatusResponse SDServiceProxy.SDSnapRemote_v10.SDSnapmirrorGetStatus(SDSnapmirrorGetStatusRequest request) {
            return base.Channel.SDSnapmirrorGetStatus(request);
        }
        
        public SDMessage SDSnapmirrorGetStatus(StorageVolume[] StorageVolumes, out StorageSystemVolumeSnapMirrorStatus[] StorageVolumeSnapMirrorStatus) {
            SDServiceProxy.SDSnapmirrorGetStatusRequest inValue = new SDServiceProxy.SDSnapmirrorGetStatusRequest();
            inValue.StorageVolumes = StorageVolumes;
            SDServiceProxy.SDSnapmirrorGetStatusResponse retVal = ((SDServiceProxy.SDSnapRemote_v10)(this)).SDSnapmirrorGetStatus(inValue);
            StorageVolumeSnapMirrorStatus = retVal.StorageVolumeSnapMirrorStatus;
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDSnapmirrorReleaseResponse SDServiceProxy.SDSnapRemote_v10.SDSnapmirrorRelease(SDSnapmirrorReleaseRequest request) {
            return base.Channel.SDSnapmirrorRelease(request);
        }
        
        public SDMessage SDSnapmirrorRelease(SnapMirrorRelationship[] SnapMirrorRelationships, out SnapMirrorRelationshipStatus[] SnapMirrorRelationshipStatus) {
            SDServiceProxy.SDSnapmirrorReleaseRequest inValue = new SDServiceProxy.SDSnapmirrorReleaseRequest();
            inValue.SnapMirrorRelationships = SnapMirrorRelationships;
            SDServiceProxy.SDSnapmirrorReleaseResponse retVal = ((SDServiceProxy.SDSnapRemote_v10)(this)).SDSnapmirrorRelease(inValue);
            SnapMirrorRelationshipStatus = retVal.SnapMirrorRelationshipStatus;
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDSnapmirrorResyncResponse SDServiceProxy.SDSnapRemote_v10.SDSnapmirrorResync(SDSnapmirrorResyncRequest request) {
            return base.Channel.SDSnapmirrorResync(request);
        }
        
        public SDMessage SDSnapmirrorResync(SnapMirrorRelationship[] SnapMirrorRelationships, int nThrottle, uint iCallbackFrequency, out SnapMirrorRelationshipStatus[] SnapMirrorRelationshipStatus) {
            SDServiceProxy.SDSnapmirrorResyncRequest inValue = new SDServiceProxy.SDSnapmirrorResyncRequest();
            inValue.SnapMirrorRelationships = SnapMirrorRelationships;
            inValue.nThrottle = nThrottle;
            inValue.iCallbackFrequency = iCallbackFrequency;
            SDServiceProxy.SDSnapmirrorResyncResponse retVal = ((SDServiceProxy.SDSnapRemote_v10)(this)).SDSnapmirrorResync(inValue);
            SnapMirrorRelationshipStatus = retVal.SnapMirrorRelationshipStatus;
            return retVal.Message;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapmirrorUpdate", WrapperNamespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1_3", IsWrapped=true)]
    public partial class SDSnapmirrorUpdateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1_3", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public SnapMirrorRelationship[] SnapMirrorRelationships;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1_3", Order=1)]
        public int MaxTransferRate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1_3", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DestinationSnapshotName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1_3", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SourceSnapshotName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1_3", Order=4)]
        public SDStorageResource SDStorageResource;
        
        public SDSnapmirrorUpdateRequest() {
        }
        
        public SDSnapmirrorUpdateRequest(SnapMirrorRelationship[] SnapMirrorRelationships, int MaxTransferRate, string DestinationSnapshotName, string SourceSnapshotName, SDStorageResource SDStorageResource) {
            this.SnapMirrorRelationships = SnapMirrorRelationships;
            this.MaxTransferRate = MaxTransferRate;
            this.DestinationSnapshotName = DestinationSnapshotName;
            this.SourceSnapshotName = SourceSnapshotName;
            this.SDStorageResource = SDStorageResource;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapmirrorUpdateResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1_3", IsWrapped=true)]
    public partial class SDSnapmirrorUpdateResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1_3", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1_3", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public SnapMirrorRelationshipStatus[] SnapMirrorRelationshipStatus;
        
        public SDSnapmirrorUpdateResponse() {
        }
        
        public SDSnapmirrorUpdateResponse(SDMessage Message, SnapMirrorRelationshipStatus[] SnapMirrorRelationshipStatus) {
            this.Message = Message;
            this.SnapMirrorRelationshipStatus = SnapMirrorRelationshipStatus;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class SDSnapRemote_v1_3Client : System.ServiceModel.DuplexClientBase<SDSnapRemote_v1_3>, SDSnapRemote_v1_3 {
        
        public SDSnapRemote_v1_3Client(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }
        
        public SDSnapRemote_v1_3Client(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : 
                base(callbackInstance, endpointConfigurationName) {
        }
        
        public SDSnapRemote_v1_3Client(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public SDSnapRemote_v1_3Client(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public SDSnapRemote_v1_3Client(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDSnapmirrorBreakResponse SDServiceProxy.SDSnapRemote_v1_3.SDSnapmirrorBreak(SDSnapmirrorBreakRequest request) {
            return base.Channel.SDSnapmirrorBreak(request);
        }
        
        public SDMessage SDSnapmirrorBreak(SnapMirrorRelationship[] SnapmirrorRelationships, bool bAbortOnError, uint iConcurrencyLevel, out SnapMirrorRelationshipStatus[] SnapmirrorRelationshipStatus) {
            SDServiceProxy.SDSnapmirrorBreakRequest inValue = new SDServiceProxy.SDSnapmirrorBreakRequest();
            inValue.SnapmirrorRelationships = SnapmirrorRelationships;
            inValue.bAbortOnError = bAbortOnError;
            inValue.iConcurrencyLevel = iConcurrencyLevel;
            SDServiceProxy.SDSnapmirrorBreakResponse retVal = ((SDServiceProxy.SDSnapRemote_v1_3)(this)).SDSnapmirrorBreak(inValue);
            SnapmirrorRelationshipStatus = retVal.SnapmirrorRelationshipStatus;
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDSnapmirrorGetStatusResponse SDServiceProxy.SDSnapRemote_v1_3.SDSnapmirrorGetStatus(SDSnapmirrorGetStatusRequest request) {
            return base.Channel.SDSnapmirrorGetStatus(request);
        }
        
        public SDMessage SDSnapmirrorGetStatus(StorageVolume[] StorageVolumes, out StorageSystemVolumeSnapMirrorStatus[] StorageVolumeSnapMirrorStatus) {
            SDServiceProxy.SDSnapmirrorGetStatusRequest inValue = new SDServiceProxy.SDSnapmirrorGetStatusRequest();
            inValue.StorageVolumes = StorageVolumes;
            SDServiceProxy.SDSnapmirrorGetStatusResponse retVal = ((SDServiceProxy.SDSnapRemote_v1_3)(this)).SDSnapmirrorGetStatus(inValue);
            StorageVolumeSnapMirrorStatus = retVal.StorageVolumeSnapMirrorStatus;
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDSnapmirrorReleaseResponse SDServiceProxy.SDSnapRemote_v1_3.SDSnapmirrorRelease(SDSnapmirrorReleaseRequest request) {
            return base.Channel.SDSnapmirrorRelease(request);
        }
        
        public SDMessage SDSnapmirrorRelease(SnapMirrorRelationship[] SnapMirrorRelationships, out SnapMirrorRelationshipStatus[] SnapMirrorRelationshipStatus) {
            SDServiceProxy.SDSnapmirrorReleaseRequest inValue = new SDServiceProxy.SDSnapmirrorReleaseRequest();
            inValue.SnapMirrorRelationships = SnapMirrorRelationships;
            SDServiceProxy.SDSnapmirrorReleaseResponse retVal = ((SDServiceProxy.SDSnapRemote_v1_3)(this)).SDSnapmirrorRelease(inValue);
            SnapMirrorRelationshipStatus = retVal.SnapMirrorRelationshipStatus;
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDSnapmirrorResyncResponse SDServiceProxy.SDSnapRemote_v1_3.SDSnapmirrorResync(SDSnapmirrorResyncRequest request) {
            return base.Channel.SDSnapmirrorResync(request);
        }
        
        public SDMessage SDSnapmirrorResync(SnapMirrorRelationship[] SnapMirrorRelationships, int nThrottle, uint iCallbackFrequency, out SnapMirrorRelationshipStatus[] SnapMirrorRelationshipStatus) {
            SDServiceProxy.SDSnapmirrorResyncRequest inValue = new SDServiceProxy.SDSnapmirrorResyncRequest();
            inValue.SnapMirrorRelationships = SnapMirrorRelationships;
            inValue.nThrottle = nThrottle;
            inValue.iCallbackFrequency = iCallbackFrequency;
            SDServiceProxy.SDSnapmirrorResyncResponse retVal = ((SDServiceProxy.SDSnapRemote_v1_3)(this)).SDSnapmirrorResync(inValue);
            SnapMirrorRelationshipStatus = retVal.SnapMirrorRelationshipStatus;
            return retVal.Message;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDSnapmirrorUpdateResponse SDServiceProxy.SDSnapRemote_v1_3.SDSnapmirrorUpdate(SDSnapmirrorUpdateRequest request) {
            return base.Channel.SDSnapmirrorUpdate(request);
        }
        
        public SDMessage SDSnapmirrorUpdate(SnapMirrorRelationship[] SnapMirrorRelationships, int MaxTransferRate, string DestinationSnapshotName, string SourceSnapshotName, SDStorageResource SDStorageResource, out SnapMirrorRelationshipStatus[] SnapMirrorRelationshipStatus) {
            SDServiceProxy.SDSnapmirrorUpdateRequest inValue = new SDServiceProxy.SDSnapmirrorUpdateRequest();
            inValue.SnapMirrorRelationships = SnapMirrorRelationships;
            inValue.MaxTransferRate = MaxTransferRate;
            inValue.DestinationSnapshotName = DestinationSnapshotName;
            inValue.SourceSnapshotName = SourceSnapshotName;
            inValue.SDStorageResource = SDStorageResource;
            SDServiceProxy.SDSnapmirrorUpdateResponse retVal = ((SDServiceProxy.SDSnapRemote_v1_3)(this)).SDSnapmirrorUpdate(inValue);
            SnapMirrorRelationshipStatus = retVal.SnapMirrorRelationshipStatus;
            return retVal.Message;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotCreate", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", IsWrapped=true)]
    public partial class SDSnapshotCreateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SnapshotCreateParams SnapshotCreateParams;
        
        public SDSnapshotCreateRequest() {
        }
        
        public SDSnapshotCreateRequest(SnapshotCreateParams SnapshotCreateParams) {
            this.SnapshotCreateParams = SnapshotCreateParams;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotCreateResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", IsWrapped=true)]
    public partial class SDSnapshotCreateResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public SnapshotLocator[] SnapshotsCreated;
        
        public SDSnapshotCreateResponse() {
        }
        
        public SDSnapshotCreateResponse(SDMessage Message, SnapshotLocator[] SnapshotsCreated) {
            this.Message = Message;
            this.SnapshotsCreated = SnapshotsCreated;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotDelete", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", IsWrapped=true)]
    public partial class SDSnapshotDeleteRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SnapshotDeleteParam SnapshotDeleteParams;
        
        public SDSnapshotDeleteRequest() {
        }
        
        public SDSnapshotDeleteRequest(SnapshotDeleteParam SnapshotDeleteParams) {
            this.SnapshotDeleteParams = SnapshotDeleteParams;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotDeleteResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", IsWrapped=true)]
    public partial class SDSnapshotDeleteResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=1)]
        public bool QueuedForDeletion;
        
        public SDSnapshotDeleteResponse() {
        }
        
        public SDSnapshotDeleteResponse(SDMessage Message, bool QueuedForDeletion) {
            this.Message = Message;
            this.QueuedForDeletion = QueuedForDeletion;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotCanCreateFlexClone", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", IsWrapped=true)]
    public partial class SDSnapshotCanCreateFlexCloneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Name", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public string[] MountPoints;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=1)]
        public bool AbortOnError;
        
        public SDSnapshotCanCreateFlexCloneRequest() {
        }
        
        public SDSnapshotCanCreateFlexCloneRequest(string[] MountPoints, bool AbortOnError) {
            this.MountPoints = MountPoints;
            this.AbortOnError = AbortOnError;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotCanCreateFlexCloneResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", IsWrapped=true)]
    public partial class SDSnapshotCanCreateFlexCloneResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=1)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public FlexCloneStatus[] FlexCloneStatus;
        
        public SDSnapshotCanCreateFlexCloneResponse() {
        }
        
        public SDSnapshotCanCreateFlexCloneResponse(SDMessage Message, FlexCloneStatus[] FlexCloneStatus) {
            this.Message = Message;
            this.FlexCloneStatus = FlexCloneStatus;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotCapabilityInfo", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", IsWrapped=true)]
    public partial class SDSnapshotCapabilityInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string StorageSystemName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDStorageResource StorageResource;
        
        public SDSnapshotCapabilityInfoRequest() {
        }
        
        public SDSnapshotCapabilityInfoRequest(string StorageSystemName, SDStorageResource StorageResource) {
            this.StorageSystemName = StorageSystemName;
            this.StorageResource = StorageResource;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotCapabilityInfoResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", IsWrapped=true)]
    public partial class SDSnapshotCapabilityInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=1)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public StorageSnapshotCapability[] StorageSnapshotCapabilities;
        
        public SDSnapshotCapabilityInfoResponse() {
        }
        
        public SDSnapshotCapabilityInfoResponse(SDMessage Message, StorageSnapshotCapability[] StorageSnapshotCapabilities) {
            this.Message = Message;
            this.StorageSnapshotCapabilities = StorageSnapshotCapabilities;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotConnect", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", IsWrapped=true)]
    public partial class SDSnapshotConnectRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SnapshotConnectParams SnapshotConnectParams;
        
        public SDSnapshotConnectRequest() {
        }
        
        public SDSnapshotConnectRequest(SnapshotConnectParams SnapshotConnectParams) {
            this.SnapshotConnectParams = SnapshotConnectParams;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotConnectResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", IsWrapped=true)]
    public partial class SDSnapshotConnectResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SnapshotLocator ConnectedFromSnapshot;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=2)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ConnectedResource[] ConnectedResources;
        
        public SDSnapshotConnectResponse() {
        }
        
        public SDSnapshotConnectResponse(SDMessage Message, SnapshotLocator ConnectedFromSnapshot, ConnectedResource[] ConnectedResources) {
            this.Message = Message;
            this.ConnectedFromSnapshot = ConnectedFromSnapshot;
            this.ConnectedResources = ConnectedResources;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotJobResult", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", IsWrapped=true)]
    public partial class SDSnapshotJobResultRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string JobId;
        
        public SDSnapshotJobResultRequest() {
        }
        
        public SDSnapshotJobResultRequest(string JobId) {
            this.JobId = JobId;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotJobResultResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", IsWrapped=true)]
    public partial class SDSnapshotJobResultResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public JobResult ResultData;
        
        public SDSnapshotJobResultResponse() {
        }
        
        public SDSnapshotJobResultResponse(SDMessage Message, JobResult ResultData) {
            this.Message = Message;
            this.ResultData = ResultData;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotJobStatus", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", IsWrapped=true)]
    public partial class SDSnapshotJobStatusRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string JobId;
        
        public SDSnapshotJobStatusRequest() {
        }
        
        public SDSnapshotJobStatusRequest(string JobId) {
            this.JobId = JobId;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotJobStatusResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", IsWrapped=true)]
    public partial class SDSnapshotJobStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SDMessage Message;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<JobStatus> Status;
        
        public SDSnapshotJobStatusResponse() {
        }
        
        public SDSnapshotJobStatusResponse(SDMessage Message, System.Nullable<JobStatus> Status) {
            this.Message = Message;
            this.Status = Status;
        }
    }
}
