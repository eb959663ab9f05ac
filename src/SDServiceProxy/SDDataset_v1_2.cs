namespace SDServiceProxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.galdalor.com/SnapDrive/Dataset/v_1_2", ConfigurationName="SDDataset_v1_2")]
    public interface SDDataset_v1_2 {
        
        // CODEGEN: Generating message contract since element name SDDatasetMemberAdd from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetMemberAdd", ReplyAction="urn:#SDDatasetMemberAddResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberAdd", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberAdd", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberAdd", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetMemberAddResponse SDDatasetMemberAdd(SDDatasetMemberAddRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetBackupAdd from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupAdd", ReplyAction="urn:#SDDatasetBackupAddResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupAdd", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupAdd", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupAdd", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetBackupAddResponse SDDatasetBackupAdd(SDDatasetBackupAddRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetBackupRetentionChange from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupRetentionChange", ReplyAction="urn:#SDDatasetBackupRetentionChangeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupRetentionChange", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupRetentionChange", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupRetentionChange", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetBackupRetentionChangeResponse SDDatasetBackupRetentionChange(SDDatasetBackupRetentionChangeRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetBackupSnapshotCreate from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupSnapshotCreate", ReplyAction="urn:#SDDatasetBackupSnapshotCreateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupSnapshotCreate", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupSnapshotCreate", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupSnapshotCreate", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetBackupSnapshotCreateResponse SDDatasetBackupSnapshotCreate(SDDatasetBackupSnapshotCreateRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetBackupDelete from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupDelete", ReplyAction="urn:#SDDatasetBackupDeleteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupDelete", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupDelete", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupDelete", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetBackupDeleteResponse SDDatasetBackupDelete(SDDatasetBackupDeleteRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetBackupEnd from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupEnd", ReplyAction="urn:#SDDatasetBackupEndResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupEnd", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupEnd", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupEnd", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetBackupEndResponse SDDatasetBackupEnd(SDDatasetBackupEndRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetBackupStart from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupStart", ReplyAction="urn:#SDDatasetBackupStartResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupStart", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupStart", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupStart", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetBackupStartResponse SDDatasetBackupStart(SDDatasetBackupStartRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetBackupStatus from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupStatus", ReplyAction="urn:#SDDatasetBackupStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupStatus", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupStatus", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupStatus", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetBackupStatusResponse SDDatasetBackupStatus(SDDatasetBackupStatusRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetConformanceInitiate from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetConformanceInitiate", ReplyAction="urn:#SDDatasetConformanceInitiateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetConformanceInitiate", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetConformanceInitiate", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetConformanceInitiate", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetConformanceInitiateResponse SDDatasetConformanceInitiate(SDDatasetConformanceInitiateRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetCreate from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetCreate", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetCreate", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetCreate", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetCreate", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetCreateResponse SDDatasetCreate(SDDatasetCreateRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetDelete from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetDelete", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetDelete", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetDelete", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetDelete", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetDeleteResponse SDDatasetDelete(SDDatasetDeleteRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetVSSBackupEnd from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetVSSBackupEnd", ReplyAction="urn:#SDDatasetVSSBackupEndResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetVSSBackupEnd", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetVSSBackupEnd", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetVSSBackupEnd", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetVSSBackupEndResponse SDDatasetVSSBackupEnd(SDDatasetVSSBackupEndRequest request);
        
        // CODEGEN: Generating message contract since wrapper name (SDDatasetBackupLocationGet1) of message SDDatasetBackupLocationGetResponse1 does not match default value SDDatasetBackupLocationGetResponse
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupLocationGet", ReplyAction="urn:#SDDatasetBackupLocationGetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupLocationGet", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupLocationGet", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupLocationGet", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDServiceProxy.SDDatasetBackupLocationGetResponse1 SDDatasetBackupLocationGet(SDServiceProxy.SDDatasetBackupLocationGetRequest1 request);
        
        // CODEGEN: Generating message contract since element name SDDatasetBackupMetadataGet from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupMetadataGet", ReplyAction="urn:#SDDatasetBackupMetadataGetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupMetadataGet", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupMetadataGet", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupMetadataGet", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetBackupMetadataGetResponse SDDatasetBackupMetadataGet(SDDatasetBackupMetadataGetRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetProtectionPolicyGet from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetProtectionPolicyGet", ReplyAction="urn:#SDDatasetProtectionPolicyGetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetProtectionPolicyGet", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetProtectionPolicyGet", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetProtectionPolicyGet", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetProtectionPolicyGetResponse SDDatasetProtectionPolicyGet(SDDatasetProtectionPolicyGetRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetGetInfo from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetGetInfo", ReplyAction="urn:#SDDatasetGetInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetGetInfo", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetGetInfo", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetGetInfo", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDServiceProxy.SDDatasetGetInfoResponse1 SDDatasetGetInfo(SDServiceProxy.SDDatasetGetInfoRequest1 request);
        
        // CODEGEN: Generating message contract since element name SDDatasetMetadataGet from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetMetadataGet", ReplyAction="urn:#SDDatasetMetadataGetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMetadataGet", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMetadataGet", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMetadataGet", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetMetadataGetResponse SDDatasetMetadataGet(SDDatasetMetadataGetRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetPolicyIterEnd from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetPolicyIterEnd", ReplyAction="urn:#SDDatasetPolicyIterEndResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetPolicyIterEnd", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetPolicyIterEnd", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetPolicyIterEnd", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetPolicyIterEndResponse SDDatasetPolicyIterEnd(SDDatasetPolicyIterEndRequest request);
        
        // CODEGEN: Generating message contract since wrapper name (SDDatasetPolicyIterNext1) of message SDDatasetPolicyIterNextResponse1 does not match default value SDDatasetPolicyIterNextResponse
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetPolicyIterNext", ReplyAction="urn:#SDDatasetPolicyIterNextResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetPolicyIterNext", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetPolicyIterNext", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetPolicyIterNext", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDServiceProxy.SDDatasetPolicyIterNextResponse1 SDDatasetPolicyIterNext(SDServiceProxy.SDDatasetPolicyIterNextRequest1 request);
        
        // CODEGEN: Generating message contract since element name SDDatasetPolicyIterStart from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetPolicyIterStart", ReplyAction="urn:#SDDatasetPolicyIterStartResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetPolicyIterStart", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetPolicyIterStart", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetPolicyIterStart", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetPolicyIterStartResponse SDDatasetPolicyIterStart(SDDatasetPolicyIterStartRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetSecondaryRetentionInfoGet from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetSecondaryRetentionInfoGet", ReplyAction="urn:#SDDatasetSecondaryRetentionInfoGetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetSecondaryRetentionInfoGet", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetSecondaryRetentionInfoGet", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetSecondaryRetentionInfoGet", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetSecondaryRetentionInfoGetResponse SDDatasetSecondaryRetentionInfoGet(SDDatasetSecondaryRetentionInfoGetRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetListBackupEnd from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetListBackupEnd", ReplyAction="urn:#SDDatasetListBackupEndResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetListBackupEnd", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetListBackupEnd", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetListBackupEnd", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetListBackupEndResponse SDDatasetListBackupEnd(SDDatasetListBackupEndRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetListBackupNext from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetListBackupNext", ReplyAction="urn:#SDDatasetListBackupNextResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetListBackupNext", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetListBackupNext", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetListBackupNext", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetListBackupNextResponse SDDatasetListBackupNext(SDDatasetListBackupNextRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetListBackupStart from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetListBackupStart", ReplyAction="urn:#SDDatasetListBackupStartResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetListBackupStart", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetListBackupStart", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetListBackupStart", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetListBackupStartResponse SDDatasetListBackupStart(SDDatasetListBackupStartRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetBackupVersionIterEnd from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupVersionIterEnd", ReplyAction="urn:#SDDatasetBackupVersionIterEndResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupVersionIterEnd", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupVersionIterEnd", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupVersionIterEnd", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetBackupVersionIterEndResponse SDDatasetBackupVersionIterEnd(SDDatasetBackupVersionIterEndRequest request);
        
        // CODEGEN: Generating message contract since wrapper name (SDDatasetBackupVersionIterNext1) of message SDDatasetBackupVersionIterNextResponse1 does not match default value SDDatasetBackupVersionIterNextResponse
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupVersionIterNext", ReplyAction="urn:#SDDatasetBackupVersionIterNextResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupVersionIterNext", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupVersionIterNext", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupVersionIterNext", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDServiceProxy.SDDatasetBackupVersionIterNextResponse1 SDDatasetBackupVersionIterNext(SDServiceProxy.SDDatasetBackupVersionIterNextRequest1 request);
        
        // CODEGEN: Generating message contract since element name SDDatasetBackupVersionIterStart from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupVersionIterStart", ReplyAction="urn:#SDDatasetBackupVersionIterStartResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupVersionIterStart", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupVersionIterStart", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupVersionIterStart", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetBackupVersionIterStartResponse SDDatasetBackupVersionIterStart(SDDatasetBackupVersionIterStartRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetDFMProxy from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetDFMProxy", ReplyAction="urn:#SDDatasetDFMProxyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetDFMProxy", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetDFMProxy", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetDFMProxy", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetDFMProxyResponse SDDatasetDFMProxy(SDDatasetDFMProxyRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetMemberIterEnd from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetMemberIterEnd", ReplyAction="urn:#SDDatasetMemberIterEndResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberIterEnd", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberIterEnd", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberIterEnd", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetMemberIterEndResponse SDDatasetMemberIterEnd(SDDatasetMemberIterEndRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetMemberIterNext from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetMemberIterNext", ReplyAction="urn:#SDDatasetMemberIterNextResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberIterNext", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberIterNext", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberIterNext", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetMemberIterNextResponse SDDatasetMemberIterNext(SDDatasetMemberIterNextRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetMemberIterStart from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetMemberIterStart", ReplyAction="urn:#SDDatasetMemberIterStartResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberIterStart", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberIterStart", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberIterStart", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetMemberIterStartResponse SDDatasetMemberIterStart(SDDatasetMemberIterStartRequest request);
        
        // CODEGEN: Generating message contract since wrapper name (SDDatasetBackupConnect1) of message SDDatasetBackupConnectResponse1 does not match default value SDDatasetBackupConnectResponse
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupConnect", ReplyAction="urn:#SDDatasetBackupConnectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupConnect", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupConnect", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupConnect", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDServiceProxy.SDDatasetBackupConnectResponse1 SDDatasetBackupConnect(SDServiceProxy.SDDatasetBackupConnectRequest1 request);
        
        // CODEGEN: Generating message contract since element name SDDatasetVSSBackupPrepare from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetVSSBackupPrepare", ReplyAction="urn:#SDDatasetVSSBackupPrepareResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetVSSBackupPrepare", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetVSSBackupPrepare", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetVSSBackupPrepare", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetVSSBackupPrepareResponse SDDatasetVSSBackupPrepare(SDDatasetVSSBackupPrepareRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetProtect from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetProtect", ReplyAction="urn:#SDDatasetProtectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetProtect", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetProtect", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetProtect", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetProtectResponse SDDatasetProtect(SDDatasetProtectRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetMemberRemove from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetMemberRemove", ReplyAction="urn:#SDDatasetMemberRemoveResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberRemove", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberRemove", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMemberRemove", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetMemberRemoveResponse SDDatasetMemberRemove(SDDatasetMemberRemoveRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetRestore from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetRestore", ReplyAction="urn:#SDDatasetRestoreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetRestore", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetRestore", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetRestore", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetRestoreResponse SDDatasetRestore(SDDatasetRestoreRequest request);
        
        // CODEGEN: Generating message contract since wrapper name (SDDatasetRestoreNewPath1) of message SDDatasetRestoreNewPathResponse1 does not match default value SDDatasetRestoreNewPathResponse
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetRestoreNewPath", ReplyAction="urn:#SDDatasetRestoreNewPathResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetRestoreNewPath", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetRestoreNewPath", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetRestoreNewPath", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetRestoreNewPathResponse1 SDDatasetRestoreNewPath(SDDatasetRestoreNewPathRequest1 request);
        
        // CODEGEN: Generating message contract since element name SDDatasetJobResult from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetJobResult", ReplyAction="urn:#SDDatasetJobResultResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetJobResult", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetJobResult", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetJobResult", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetJobResultResponse SDDatasetJobResult(SDDatasetJobResultRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetJobStatus from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetJobStatus", ReplyAction="urn:#SDDatasetJobStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetJobStatus", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetJobStatus", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetJobStatus", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetJobStatusResponse SDDatasetJobStatus(SDDatasetJobStatusRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetProtectionPolicySet from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetProtectionPolicySet", ReplyAction="urn:#SDDatasetProtectionPolicySetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetProtectionPolicySet", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetProtectionPolicySet", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetProtectionPolicySet", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetProtectionPolicySetResponse SDDatasetProtectionPolicySet(SDDatasetProtectionPolicySetRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetBackupMetadataSet from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetBackupMetadataSet", ReplyAction="urn:#SDDatasetBackupMetadataSetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupMetadataSet", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupMetadataSet", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetBackupMetadataSet", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetBackupMetadataSetResponse SDDatasetBackupMetadataSet(SDDatasetBackupMetadataSetRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetMetadataSet from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetMetadataSet", ReplyAction="urn:#SDDatasetMetadataSetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMetadataSet", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMetadataSet", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetMetadataSet", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetMetadataSetResponse SDDatasetMetadataSet(SDDatasetMetadataSetRequest request);
        
        // CODEGEN: Generating message contract since element name SDDatasetTransferNow from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1_2 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDDatasetTransferNow", ReplyAction="urn:#SDDatasetTransferNowResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetTransferNow", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetTransferNow", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDDatasetTransferNow", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDDatasetTransferNowResponse SDDatasetTransferNow(SDDatasetTransferNowRequest request);
    }
}
