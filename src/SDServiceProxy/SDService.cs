namespace SDServiceProxy {
    [System.ServiceModel.ServiceContractAttribute(Name="SDAdmin_v1.0", Namespace="http://www.galdalor.com/SnapDrive/Admin/v_1.0", ConfigurationName="SDAdmin_v10")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface SDAdmin_v10 {

        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDAdminAPIProxy", ReplyAction="urn:#SDAdminAPIProxyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminAPIProxy", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminAPIProxy", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminAPIProxy", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDServiceProxy.SDAdminAPIProxyResponse SDAdminAPIProxy(SDServiceProxy.SDAdminAPIProxyRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDAdminLicenseListInfo", ReplyAction="urn:#SDAdminLicenseListInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminLicenseListInfo", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminLicenseListInfo", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminLicenseListInfo", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDServiceProxy.SDAdminLicenseListInfoResponse SDAdminLicenseListInfo(SDServiceProxy.SDAdminLicenseListInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDAdminLicenseSet", ReplyAction="urn:#SDAdminLicenseSetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminLicenseSet", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminLicenseSet", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminLicenseSet", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDServiceProxy.SDAdminLicenseSetResponse SDAdminLicenseSet(SDServiceProxy.SDAdminLicenseSetRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDAdminProductListInfo", ReplyAction="urn:#SDAdminProductListInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminProductListInfo", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminProductListInfo", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminProductListInfo", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDServiceProxy.SDAdminProductListInfoResponse SDAdminProductListInfo(SDServiceProxy.SDAdminProductListInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDAdminProductSetConfig", ReplyAction="urn:#SDAdminProductSetConfigResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminProductSetConfig", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminProductSetConfig", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminProductSetConfig", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDServiceProxy.SDAdminProductSetConfigResponse SDAdminProductSetConfig(SDServiceProxy.SDAdminProductSetConfigRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDAdminSendAutosupport", ReplyAction="urn:#SDAdminSendAutosupportResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminSendAutosupport", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminSendAutosupport", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminSendAutosupport", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDServiceProxy.SDAdminSendAutosupportResponse SDAdminSendAutosupport(SDServiceProxy.SDAdminSendAutosupportRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDAdminSetStorageSystemCredentials", ReplyAction="urn:#SDAdminSetStorageSystemCredentialsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminSetStorageSystemCredentials", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminSetStorageSystemCredentials", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDAdminSetStorageSystemCredentials", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDServiceProxy.SDAdminSetStorageSystemCredentialsResponse SDAdminSetStorageSystemCredentials(SDServiceProxy.SDAdminSetStorageSystemCredentialsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDIsServiceLicensedOnStorageSystem", ReplyAction="urn:#SDIsServiceLicensedOnStorageSystemResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDIsServiceLicensedOnStorageSystem", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDIsServiceLicensedOnStorageSystem", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDIsServiceLicensedOnStorageSystem", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDServiceProxy.SDIsServiceLicensedOnStorageSystemResponse SDIsServiceLicensedOnStorageSystem(SDServiceProxy.SDIsServiceLicensedOnStorageSystemRequest request);
    }
}

namespace SDServiceProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public enum SDClusterResourceAttributesState {
        
        Online,
        
        Offline,
        
        Pendng,
        
        Failed,
        
        Unknown,
    }
}

namespace SDServiceProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public enum SDClusterGroupState {
        
        Online,
        
        Offline,
        
        Pending,
        
        Failed,
        
        Unknown,
    }
}

namespace SDServiceProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public enum SDBaseDeviceProtocol {
        
        iscsi,
        
        fcp,
    }
}
