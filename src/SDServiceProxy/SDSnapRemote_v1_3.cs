namespace SDServiceProxy {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1_3", ConfigurationName="SDSnapRemote_v1_3", CallbackContract=typeof(SDSnapRemote_v1_3Callback))]
    public interface SDSnapRemote_v1_3 {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDSnapmirrorBreak", ReplyAction="urn:#SDSnapmirrorBreakResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDSnapmirrorBreak", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDSnapmirrorBreak", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDSnapmirrorBreak", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDSnapmirrorBreakResponse SDSnapmirrorBreak(SDSnapmirrorBreakRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDSnapmirrorGetStatus", ReplyAction="urn:#SDSnapmirrorGetStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDSnapmirrorGetStatus", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDSnapmirrorGetStatus", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDSnapmirrorGetStatus", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDSnapmirrorGetStatusResponse SDSnapmirrorGetStatus(SDSnapmirrorGetStatusRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDSnapmirrorRelease", ReplyAction="urn:#SDSnapmirrorReleaseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDSnapmirrorRelease", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDSnapmirrorRelease", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDSnapmirrorRelease", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDSnapmirrorReleaseResponse SDSnapmirrorRelease(SDSnapmirrorReleaseRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDSnapmirrorResync", ReplyAction="urn:#SDSnapmirrorResyncResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDSnapmirrorResync", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDSnapmirrorResync", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDSnapmirrorResync", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SDSnapmirrorResyncResponse SDSnapmirrorResync(SDSnapmirrorResyncRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDSnapmirrorUpdate", ReplyAction="urn:#SDSnapmirrorUpdateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDSnapmirrorUpdate", Name="SDNotSupportedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDSnapmirrorUpdate", Name="SDInvalidConfigFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage), Action="urn:#SDSnapmirrorUpdate", Name="SDAccessDeniedFault", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Message")]
        SDSnapmirrorUpdateResponse SDSnapmirrorUpdate(SDSnapmirrorUpdateRequest request);
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface SDSnapRemote_v1_3Callback {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:#SDSnapmirrorNotification", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SDSnapmirrorNotification(SDSnapmirrorNotification request);
    }
    
    public delegate void SDSnapmirrorNotificationDelegate(SDSnapmirrorNotification request);
}
