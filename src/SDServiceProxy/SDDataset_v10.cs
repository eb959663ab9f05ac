#pragma warning disable 1591

namespace SDServiceProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Name="SDDataset_v1.0", Namespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", ConfigurationName="SDDataset_v10")]
    public interface SDDataset_v10 {
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetMemberAddRequest) of message SDDatasetMemberAddRequest
        // does not match the default value (SDDatasetMemberAdd)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetMemberAdd", ReplyAction="urn:#SDDatasetMemberAddResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberAdd", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberAdd", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberAdd", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetMemberAddResponse SDDatasetMemberAdd(SDDatasetMemberAddRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetBackupAddRequest) of message SDDatasetBackupAddRequest
        // does not match the default value (SDDatasetBackupAdd)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupAdd", ReplyAction="urn:#SDDatasetBackupAddResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupAdd", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupAdd", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupAdd", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetBackupAddResponse SDDatasetBackupAdd(SDDatasetBackupAddRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetBackupRetentionChangeRequest) of message SDDatasetBackupRetentionChangeRequest
        // does not match the default value (SDDatasetBackupRetentionChange)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupRetentionChange", ReplyAction="urn:#SDDatasetBackupRetentionChangeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupRetentionChange", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupRetentionChange", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupRetentionChange", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetBackupRetentionChangeResponse SDDatasetBackupRetentionChange(SDDatasetBackupRetentionChangeRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetBackupSnapshotCreateRequest) of message SDDatasetBackupSnapshotCreateRequest
        // does not match the default value (SDDatasetBackupSnapshotCreate)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupSnapshotCreate", ReplyAction="urn:#SDDatasetBackupSnapshotCreateResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupSnapshotCreate", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupSnapshotCreate", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupSnapshotCreate", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetBackupSnapshotCreateResponse SDDatasetBackupSnapshotCreate(SDDatasetBackupSnapshotCreateRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetBackupDeleteRequest) of message SDDatasetBackupDeleteRequest
        // does not match the default value (SDDatasetBackupDelete)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupDelete", ReplyAction="urn:#SDDatasetBackupDeleteResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupDelete", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupDelete", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupDelete", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetBackupDeleteResponse SDDatasetBackupDelete(SDDatasetBackupDeleteRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetBackupEndRequest) of message SDDatasetBackupEndRequest
        // does not match the default value (SDDatasetBackupEnd)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupEnd", ReplyAction="urn:#SDDatasetBackupEndResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupEnd", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupEnd", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupEnd", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetBackupEndResponse SDDatasetBackupEnd(SDDatasetBackupEndRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetBackupStartRequest) of message SDDatasetBackupStartRequest
        // does not match the default value (SDDatasetBackupStart)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupStart", ReplyAction="urn:#SDDatasetBackupStartResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupStart", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupStart", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupStart", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetBackupStartResponse SDDatasetBackupStart(SDDatasetBackupStartRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetBackupStatusRequest) of message SDDatasetBackupStatusRequest
        // does not match the default value (SDDatasetBackupStatus)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupStatus", ReplyAction="urn:#SDDatasetBackupStatusResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupStatus", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupStatus", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupStatus", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetBackupStatusResponse SDDatasetBackupStatus(SDDatasetBackupStatusRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetConformanceInitiateRequest) of message SDDatasetConformanceInitiateRequest
        // does not match the default value (SDDatasetConformanceInitiate)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetConformanceInitiate", ReplyAction="urn:#SDDatasetConformanceInitiateResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetConformanceInitiate", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetConformanceInitiate", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetConformanceInitiate", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetConformanceInitiateResponse SDDatasetConformanceInitiate(SDDatasetConformanceInitiateRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetCreateRequest) of message SDDatasetCreateRequest
        // does not match the default value (SDDatasetCreate)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetCreate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetCreate", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetCreate", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetCreate", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetCreateResponse SDDatasetCreate(SDDatasetCreateRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetDeleteRequest) of message SDDatasetDeleteRequest
        // does not match the default value (SDDatasetDelete)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetDelete", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetDelete", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetDelete", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetDelete", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetDeleteResponse SDDatasetDelete(SDDatasetDeleteRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetVSSBackupEndRequest) of message SDDatasetVSSBackupEndRequest
        // does not match the default value (SDDatasetVSSBackupEnd)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetVSSBackupEnd", ReplyAction="urn:#SDDatasetVSSBackupEndResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetVSSBackupEnd", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetVSSBackupEnd", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetVSSBackupEnd", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetVSSBackupEndResponse SDDatasetVSSBackupEnd(SDDatasetVSSBackupEndRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetBackupLocationGetRequest) of message SDDatasetBackupLocationGetRequest
        // does not match the default value (SDDatasetBackupLocationGet)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupLocationGet", ReplyAction="urn:#SDDatasetBackupLocationGetResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupLocationGet", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupLocationGet", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupLocationGet", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetBackupLocationGetResponse SDDatasetBackupLocationGet(SDDatasetBackupLocationGetRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetBackupMetadataGetRequest) of message SDDatasetBackupMetadataGetRequest
        // does not match the default value (SDDatasetBackupMetadataGet)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupMetadataGet", ReplyAction="urn:#SDDatasetBackupMetadataGetResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupMetadataGet", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupMetadataGet", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupMetadataGet", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetBackupMetadataGetResponse SDDatasetBackupMetadataGet(SDDatasetBackupMetadataGetRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetProtectionPolicyGetRequest) of message SDDatasetProtectionPolicyGetRequest
        // does not match the default value (SDDatasetProtectionPolicyGet)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetProtectionPolicyGet", ReplyAction="urn:#SDDatasetProtectionPolicyGetResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetProtectionPolicyGet", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetProtectionPolicyGet", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetProtectionPolicyGet", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetProtectionPolicyGetResponse SDDatasetProtectionPolicyGet(SDDatasetProtectionPolicyGetRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetGetInfoRequest) of message SDDatasetGetInfoRequest
        // does not match the default value (SDDatasetGetInfo)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetGetInfo", ReplyAction="urn:#SDDatasetGetInfoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetGetInfo", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetGetInfo", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetGetInfo", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetGetInfoResponse SDDatasetGetInfo(SDDatasetGetInfoRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetMetadataGetRequest) of message SDDatasetMetadataGetRequest
        // does not match the default value (SDDatasetMetadataGet)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetMetadataGet", ReplyAction="urn:#SDDatasetMetadataGetResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMetadataGet", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMetadataGet", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMetadataGet", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetMetadataGetResponse SDDatasetMetadataGet(SDDatasetMetadataGetRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetPolicyIterEndRequest) of message SDDatasetPolicyIterEndRequest
        // does not match the default value (SDDatasetPolicyIterEnd)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetPolicyIterEnd", ReplyAction="urn:#SDDatasetPolicyIterEndResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetPolicyIterEnd", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetPolicyIterEnd", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetPolicyIterEnd", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetPolicyIterEndResponse SDDatasetPolicyIterEnd(SDDatasetPolicyIterEndRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetPolicyIterNextRequest) of message SDDatasetPolicyIterNextRequest
        // does not match the default value (SDDatasetPolicyIterNext)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetPolicyIterNext", ReplyAction="urn:#SDDatasetPolicyIterNextResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetPolicyIterNext", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetPolicyIterNext", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetPolicyIterNext", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetPolicyIterNextResponse SDDatasetPolicyIterNext(SDDatasetPolicyIterNextRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetPolicyIterStartRequest) of message SDDatasetPolicyIterStartRequest
        // does not match the default value (SDDatasetPolicyIterStart)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetPolicyIterStart", ReplyAction="urn:#SDDatasetPolicyIterStartResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetPolicyIterStart", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetPolicyIterStart", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetPolicyIterStart", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetPolicyIterStartResponse SDDatasetPolicyIterStart(SDDatasetPolicyIterStartRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetSecondaryRetentionInfoGetRequest) of message SDDatasetSecondaryRetentionInfoGetRequest
        // does not match the default value (SDDatasetSecondaryRetentionInfoGet)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetSecondaryRetentionInfoGet", ReplyAction="urn:#SDDatasetSecondaryRetentionInfoGetResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetSecondaryRetentionInfoGet", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetSecondaryRetentionInfoGet", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetSecondaryRetentionInfoGet", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetSecondaryRetentionInfoGetResponse SDDatasetSecondaryRetentionInfoGet(SDDatasetSecondaryRetentionInfoGetRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetListBackupEndRequest) of message SDDatasetListBackupEndRequest
        // does not match the default value (SDDatasetListBackupEnd)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetListBackupEnd", ReplyAction="urn:#SDDatasetListBackupEndResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetListBackupEnd", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetListBackupEnd", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetListBackupEnd", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetListBackupEndResponse SDDatasetListBackupEnd(SDDatasetListBackupEndRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetListBackupNextRequest) of message SDDatasetListBackupNextRequest
        // does not match the default value (SDDatasetListBackupNext)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetListBackupNext", ReplyAction="urn:#SDDatasetListBackupNextResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetListBackupNext", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetListBackupNext", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetListBackupNext", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetListBackupNextResponse SDDatasetListBackupNext(SDDatasetListBackupNextRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetListBackupStartRequest) of message SDDatasetListBackupStartRequest
        // does not match the default value (SDDatasetListBackupStart)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetListBackupStart", ReplyAction="urn:#SDDatasetListBackupStartResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetListBackupStart", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetListBackupStart", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetListBackupStart", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetListBackupStartResponse SDDatasetListBackupStart(SDDatasetListBackupStartRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetBackupVersionIterEndRequest) of message SDDatasetBackupVersionIterEndRequest
        // does not match the default value (SDDatasetBackupVersionIterEnd)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupVersionIterEnd", ReplyAction="urn:#SDDatasetBackupVersionIterEndResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupVersionIterEnd", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupVersionIterEnd", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupVersionIterEnd", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetBackupVersionIterEndResponse SDDatasetBackupVersionIterEnd(SDDatasetBackupVersionIterEndRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetBackupVersionIterNextRequest) of message SDDatasetBackupVersionIterNextRequest
        // does not match the default value (SDDatasetBackupVersionIterNext)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupVersionIterNext", ReplyAction="urn:#SDDatasetBackupVersionIterNextResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupVersionIterNext", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupVersionIterNext", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupVersionIterNext", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetBackupVersionIterNextResponse SDDatasetBackupVersionIterNext(SDDatasetBackupVersionIterNextRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetBackupVersionIterStartRequest) of message SDDatasetBackupVersionIterStartRequest
        // does not match the default value (SDDatasetBackupVersionIterStart)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupVersionIterStart", ReplyAction="urn:#SDDatasetBackupVersionIterStartResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupVersionIterStart", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupVersionIterStart", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupVersionIterStart", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetBackupVersionIterStartResponse SDDatasetBackupVersionIterStart(SDDatasetBackupVersionIterStartRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetMemberIterEndRequest) of message SDDatasetMemberIterEndRequest
        // does not match the default value (SDDatasetMemberIterEnd)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetMemberIterEnd", ReplyAction="urn:#SDDatasetMemberIterEndResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberIterEnd", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberIterEnd", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberIterEnd", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetMemberIterEndResponse SDDatasetMemberIterEnd(SDDatasetMemberIterEndRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetMemberIterNextRequest) of message SDDatasetMemberIterNextRequest
        // does not match the default value (SDDatasetMemberIterNext)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetMemberIterNext", ReplyAction="urn:#SDDatasetMemberIterNextResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberIterNext", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberIterNext", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberIterNext", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetMemberIterNextResponse SDDatasetMemberIterNext(SDDatasetMemberIterNextRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetMemberIterStartRequest) of message SDDatasetMemberIterStartRequest
        // does not match the default value (SDDatasetMemberIterStart)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetMemberIterStart", ReplyAction="urn:#SDDatasetMemberIterStartResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberIterStart", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberIterStart", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberIterStart", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetMemberIterStartResponse SDDatasetMemberIterStart(SDDatasetMemberIterStartRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetBackupConnectRequest) of message SDDatasetBackupConnectRequest
        // does not match the default value (SDDatasetBackupConnect)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupConnect", ReplyAction="urn:#SDDatasetBackupConnectResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupConnect", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupConnect", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupConnect", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetBackupConnectResponse SDDatasetBackupConnect(SDDatasetBackupConnectRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetVSSBackupPrepareRequest) of message SDDatasetVSSBackupPrepareRequest
        // does not match the default value (SDDatasetVSSBackupPrepare)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetVSSBackupPrepare", ReplyAction="urn:#SDDatasetVSSBackupPrepareResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetVSSBackupPrepare", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetVSSBackupPrepare", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetVSSBackupPrepare", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetVSSBackupPrepareResponse SDDatasetVSSBackupPrepare(SDDatasetVSSBackupPrepareRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetProtectRequest) of message SDDatasetProtectRequest
        // does not match the default value (SDDatasetProtect)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetProtect", ReplyAction="urn:#SDDatasetProtectResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetProtect", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetProtect", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetProtect", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetProtectResponse SDDatasetProtect(SDDatasetProtectRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetMemberRemoveRequest) of message SDDatasetMemberRemoveRequest
        // does not match the default value (SDDatasetMemberRemove)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetMemberRemove", ReplyAction="urn:#SDDatasetMemberRemoveResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberRemove", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberRemove", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberRemove", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetMemberRemoveResponse SDDatasetMemberRemove(SDDatasetMemberRemoveRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetRestoreRequest) of message SDDatasetRestoreRequest
        // does not match the default value (SDDatasetRestore)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetRestore", ReplyAction="urn:#SDDatasetRestoreResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetRestore", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetRestore", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetRestore", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetRestoreResponse SDDatasetRestore(SDDatasetRestoreRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetRestoreNewPathRequest) of message SDDatasetRestoreNewPathRequest
        // does not match the default value (SDDatasetRestoreNewPath)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetRestoreNewPath", ReplyAction="urn:#SDDatasetRestoreNewPathResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetRestoreNewPath", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetRestoreNewPath", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetRestoreNewPath", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetRestoreNewPathResponse SDDatasetRestoreNewPath(SDDatasetRestoreNewPathRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetJobResultRequest) of message SDDatasetJobResultRequest
        // does not match the default value (SDDatasetJobResult)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetJobResult", ReplyAction="urn:#SDDatasetJobResultResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetJobResult", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetJobResult", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetJobResult", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetJobResultResponse SDDatasetJobResult(SDDatasetJobResultRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetJobStatusRequest) of message SDDatasetJobStatusRequest
        // does not match the default value (SDDatasetJobStatus)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetJobStatus", ReplyAction="urn:#SDDatasetJobStatusResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetJobStatus", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetJobStatus", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetJobStatus", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetJobStatusResponse SDDatasetJobStatus(SDDatasetJobStatusRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetProtectionPolicySetRequest) of message SDDatasetProtectionPolicySetRequest
        // does not match the default value (SDDatasetProtectionPolicySet)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetProtectionPolicySet", ReplyAction="urn:#SDDatasetProtectionPolicySetResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetProtectionPolicySet", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetProtectionPolicySet", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetProtectionPolicySet", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetProtectionPolicySetResponse SDDatasetProtectionPolicySet(SDDatasetProtectionPolicySetRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetBackupMetadataSetRequest) of message SDDatasetBackupMetadataSetRequest
        // does not match the default value (SDDatasetBackupMetadataSet)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupMetadataSet", ReplyAction="urn:#SDDatasetBackupMetadataSetResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupMetadataSet", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupMetadataSet", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupMetadataSet", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetBackupMetadataSetResponse SDDatasetBackupMetadataSet(SDDatasetBackupMetadataSetRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetMetadataSetRequest) of message SDDatasetMetadataSetRequest
        // does not match the default value (SDDatasetMetadataSet)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetMetadataSet", ReplyAction="urn:#SDDatasetMetadataSetResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMetadataSet", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMetadataSet", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMetadataSet", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetMetadataSetResponse SDDatasetMetadataSet(SDDatasetMetadataSetRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SDDatasetTransferNowRequest) of message SDDatasetTransferNowRequest
        // does not match the default value (SDDatasetTransferNow)
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetTransferNow", ReplyAction="urn:#SDDatasetTransferNowResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetTransferNow", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetTransferNow", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetTransferNow", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDDatasetTransferNowResponse SDDatasetTransferNow(SDDatasetTransferNowRequest request);
    }
}

#pragma warning restore 1591
