namespace SDServiceProxy
{
    // CODEGEN: The wrapper element is http://www.galdalor.com/SnapDrive/Admin/v_1.0::SDAdminAPIProxyResponse from namespace http://www.galdalor.com/SnapDrive/Admin/v_1.0.
    [System.ServiceModel.MessageContractAttribute(WrapperName = "SDAdminAPIProxyResponse", WrapperNamespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SDAdminAPIProxyResponse
    {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 0)]
        public SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage Message;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 1)]
        public SDServiceProxy.APIProxyResponse APIResponse;

        public SDAdminAPIProxyResponse()
        {
        }

        public SDAdminAPIProxyResponse(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage Message, SDServiceProxy.APIProxyResponse APIResponse)
        {
            this.Message = Message;
            this.APIResponse = APIResponse;
        }
    }

    // CODEGEN: The wrapper element is http://www.galdalor.com/SnapDrive/Admin/v_1.0::SDAdminLicenseListInfo from namespace http://www.galdalor.com/SnapDrive/Admin/v_1.0.
    [System.ServiceModel.MessageContractAttribute(WrapperName = "SDAdminLicenseListInfo", WrapperNamespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SDAdminLicenseListInfoRequest
    {
        [System.Xml.Serialization.XmlArrayItemAttribute("Name", Namespace = "http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 0)]
        public string[] ProductNames;

        public SDAdminLicenseListInfoRequest()
        {
        }

        public SDAdminLicenseListInfoRequest(string[] ProductNames)
        {
            this.ProductNames = ProductNames;
        }
    }

    // CODEGEN: The wrapper element is http://www.galdalor.com/SnapDrive/Admin/v_1.0::SDAdminLicenseListInfoResponse from namespace http://www.galdalor.com/SnapDrive/Admin/v_1.0.
    [System.ServiceModel.MessageContractAttribute(WrapperName = "SDAdminLicenseListInfoResponse", WrapperNamespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SDAdminLicenseListInfoResponse
    {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 0)]
        public SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage Message;

        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 1)]
        public SDServiceProxy.SDLicenseInfo[] Licenses;

        public SDAdminLicenseListInfoResponse()
        {
        }

        public SDAdminLicenseListInfoResponse(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage Message, SDServiceProxy.SDLicenseInfo[] Licenses)
        {
            this.Message = Message;
            this.Licenses = Licenses;
        }
    }

    // CODEGEN: The wrapper element is http://www.galdalor.com/SnapDrive/Admin/v_1.0::SDAdminLicenseSet from namespace http://www.galdalor.com/SnapDrive/Admin/v_1.0.
    [System.ServiceModel.MessageContractAttribute(WrapperName = "SDAdminLicenseSet", WrapperNamespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SDAdminLicenseSetRequest
    {
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 0)]
        public SDServiceProxy.SDLicenseInfo[] Licenses;

        public SDAdminLicenseSetRequest()
        {
        }

        public SDAdminLicenseSetRequest(SDServiceProxy.SDLicenseInfo[] Licenses)
        {
            this.Licenses = Licenses;
        }
    }

    // CODEGEN: The wrapper element is http://www.galdalor.com/SnapDrive/Admin/v_1.0::SDAdminLicenseSetResponse from namespace http://www.galdalor.com/SnapDrive/Admin/v_1.0.
    [System.ServiceModel.MessageContractAttribute(WrapperName = "SDAdminLicenseSetResponse", WrapperNamespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SDAdminLicenseSetResponse
    {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 0)]
        public SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage Message;

        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 1)]
        public SDServiceProxy.SDLicenseInfo[] Licenses;

        public SDAdminLicenseSetResponse()
        {
        }

        public SDAdminLicenseSetResponse(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage Message, SDServiceProxy.SDLicenseInfo[] Licenses)
        {
            this.Message = Message;
            this.Licenses = Licenses;
        }
    }

    // CODEGEN: The wrapper element is http://www.galdalor.com/SnapDrive/Admin/v_1.0::SDAdminProductListInfo from namespace http://www.galdalor.com/SnapDrive/Admin/v_1.0.
    [System.ServiceModel.MessageContractAttribute(WrapperName = "SDAdminProductListInfo", WrapperNamespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SDAdminProductListInfoRequest
    {
        [System.Xml.Serialization.XmlArrayItemAttribute("Name", Namespace = "http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 0)]
        public string[] ProductNames;

        public SDAdminProductListInfoRequest()
        {
        }

        public SDAdminProductListInfoRequest(string[] ProductNames)
        {
            this.ProductNames = ProductNames;
        }
    }

    // CODEGEN: The wrapper element is http://www.galdalor.com/SnapDrive/Admin/v_1.0::SDAdminProductListInfoResponse from namespace http://www.galdalor.com/SnapDrive/Admin/v_1.0.
    [System.ServiceModel.MessageContractAttribute(WrapperName = "SDAdminProductListInfoResponse", WrapperNamespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SDAdminProductListInfoResponse
    {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 0)]
        public SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage Message;

        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 1)]
        public SDServiceProxy.SDProductInfo[] Products;

        public SDAdminProductListInfoResponse()
        {
        }

        public SDAdminProductListInfoResponse(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage Message, SDServiceProxy.SDProductInfo[] Products)
        {
            this.Message = Message;
            this.Products = Products;
        }
    }

    // CODEGEN: The wrapper element is http://www.galdalor.com/SnapDrive/Admin/v_1.0::SDAdminProductSetConfig from namespace http://www.galdalor.com/SnapDrive/Admin/v_1.0.
    [System.ServiceModel.MessageContractAttribute(WrapperName = "SDAdminProductSetConfig", WrapperNamespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SDAdminProductSetConfigRequest
    {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 0)]
        public string ProductName;

        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 1)]
        public SDServiceProxy.ConfigurationParam[] ConfigSets;

        public SDAdminProductSetConfigRequest()
        {
        }

        public SDAdminProductSetConfigRequest(string ProductName, SDServiceProxy.ConfigurationParam[] ConfigSets)
        {
            this.ProductName = ProductName;
            this.ConfigSets = ConfigSets;
        }
    }

    // CODEGEN: The wrapper element is http://www.galdalor.com/SnapDrive/Admin/v_1.0::SDAdminProductSetConfigResponse from namespace http://www.galdalor.com/SnapDrive/Admin/v_1.0.
    [System.ServiceModel.MessageContractAttribute(WrapperName = "SDAdminProductSetConfigResponse", WrapperNamespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SDAdminProductSetConfigResponse
    {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 0)]
        public SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage Message;

        public SDAdminProductSetConfigResponse()
        {
        }

        public SDAdminProductSetConfigResponse(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage Message)
        {
            this.Message = Message;
        }
    }

    // CODEGEN: The wrapper element is http://www.galdalor.com/SnapDrive/Admin/v_1.0::SDAdminSendAutosupport from namespace http://www.galdalor.com/SnapDrive/Admin/v_1.0.
    [System.ServiceModel.MessageContractAttribute(WrapperName = "SDAdminSendAutosupport", WrapperNamespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SDAdminSendAutosupportRequest
    {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 0)]
        public SDServiceProxy.AutosupportMessage AutosupportMessage;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 1)]
        public string StorageSystemName;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 2)]
        public SDServiceProxy.SDStorageResource StorageResource;

        public SDAdminSendAutosupportRequest()
        {
        }

        public SDAdminSendAutosupportRequest(SDServiceProxy.AutosupportMessage AutosupportMessage, string StorageSystemName, SDServiceProxy.SDStorageResource StorageResource)
        {
            this.AutosupportMessage = AutosupportMessage;
            this.StorageSystemName = StorageSystemName;
            this.StorageResource = StorageResource;
        }
    }

    // CODEGEN: The wrapper element is http://www.galdalor.com/SnapDrive/Admin/v_1.0::SDAdminSendAutosupportResponse from namespace http://www.galdalor.com/SnapDrive/Admin/v_1.0.
    [System.ServiceModel.MessageContractAttribute(WrapperName = "SDAdminSendAutosupportResponse", WrapperNamespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SDAdminSendAutosupportResponse
    {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 0)]
        public SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage Message;

        public SDAdminSendAutosupportResponse()
        {
        }

        public SDAdminSendAutosupportResponse(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage Message)
        {
            this.Message = Message;
        }
    }

    // CODEGEN: The wrapper element is http://www.galdalor.com/SnapDrive/Admin/v_1.0::SDAdminSetStorageSystemCredentials from namespace http://www.galdalor.com/SnapDrive/Admin/v_1.0.
    [System.ServiceModel.MessageContractAttribute(WrapperName = "SDAdminSetStorageSystemCredentials", WrapperNamespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SDAdminSetStorageSystemCredentialsRequest
    {
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 0)]
        public SDServiceProxy.StorageSystemCredential[] StorageSystemCredentials;

        public SDAdminSetStorageSystemCredentialsRequest()
        {
        }

        public SDAdminSetStorageSystemCredentialsRequest(SDServiceProxy.StorageSystemCredential[] StorageSystemCredentials)
        {
            this.StorageSystemCredentials = StorageSystemCredentials;
        }
    }

    // CODEGEN: The wrapper element is http://www.galdalor.com/SnapDrive/Admin/v_1.0::SDAdminSetStorageSystemCredentialsResponse from namespace http://www.galdalor.com/SnapDrive/Admin/v_1.0.
    [System.ServiceModel.MessageContractAttribute(WrapperName = "SDAdminSetStorageSystemCredentialsResponse", WrapperNamespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SDAdminSetStorageSystemCredentialsResponse
    {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 0)]
        public SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage Message;

        public SDAdminSetStorageSystemCredentialsResponse()
        {
        }

        public SDAdminSetStorageSystemCredentialsResponse(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage Message)
        {
            this.Message = Message;
        }
    }

    // CODEGEN: The wrapper element is http://www.galdalor.com/SnapDrive/Admin/v_1.0::SDIsServiceLicensedOnStorageSystem from namespace http://www.galdalor.com/SnapDrive/Admin/v_1.0.
    [System.ServiceModel.MessageContractAttribute(WrapperName = "SDIsServiceLicensedOnStorageSystem", WrapperNamespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SDIsServiceLicensedOnStorageSystemRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 0)]
        public SDServiceProxy.StorageSystemIdentity StorageSystemIdentity;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 1)]
        public string ServiceName;

        public SDIsServiceLicensedOnStorageSystemRequest()
        {
        }

        public SDIsServiceLicensedOnStorageSystemRequest(SDServiceProxy.StorageSystemIdentity StorageSystemIdentity, string ServiceName)
        {
            this.StorageSystemIdentity = StorageSystemIdentity;
            this.ServiceName = ServiceName;
        }
    }

    // CODEGEN: The wrapper element is http://www.galdalor.com/SnapDrive/Admin/v_1.0::SDIsServiceLicensedOnStorageSystemResponse from namespace http://www.galdalor.com/SnapDrive/Admin/v_1.0.
    [System.ServiceModel.MessageContractAttribute(WrapperName = "SDIsServiceLicensedOnStorageSystemResponse", WrapperNamespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SDIsServiceLicensedOnStorageSystemResponse
    {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 0)]
        public SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage Message;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order = 1)]
        public bool IsServiceLicensed;

        public SDIsServiceLicensedOnStorageSystemResponse()
        {
        }

        public SDIsServiceLicensedOnStorageSystemResponse(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage Message, bool IsServiceLicensed)
        {
            this.Message = Message;
            this.IsServiceLicensed = IsServiceLicensed;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SDAdmin_v10Client : System.ServiceModel.ClientBase<SDServiceProxy.SDAdmin_v10>, SDServiceProxy.SDAdmin_v10
    {

        public SDAdmin_v10Client()
        {
        }

        public SDAdmin_v10Client(string endpointConfigurationName) :
            base(endpointConfigurationName)
        {
        }

        public SDAdmin_v10Client(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public SDAdmin_v10Client(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public SDAdmin_v10Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDServiceProxy.SDAdminAPIProxyResponse SDServiceProxy.SDAdmin_v10.SDAdminAPIProxy(SDServiceProxy.SDAdminAPIProxyRequest request)
        {
            return base.Channel.SDAdminAPIProxy(request);
        }

        public SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage SDAdminAPIProxy(SDServiceProxy.APIProxyRequest Request, string Target, uint TimeOut, string Username, out SDServiceProxy.APIProxyResponse APIResponse)
        {
            SDServiceProxy.SDAdminAPIProxyRequest inValue = new SDServiceProxy.SDAdminAPIProxyRequest();
            inValue.Request = Request;
            inValue.Target = Target;
            inValue.TimeOut = TimeOut;
            inValue.Username = Username;
            SDServiceProxy.SDAdminAPIProxyResponse retVal = ((SDServiceProxy.SDAdmin_v10)(this)).SDAdminAPIProxy(inValue);
            APIResponse = retVal.APIResponse;
            return retVal.Message;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDServiceProxy.SDAdminLicenseListInfoResponse SDServiceProxy.SDAdmin_v10.SDAdminLicenseListInfo(SDServiceProxy.SDAdminLicenseListInfoRequest request)
        {
            return base.Channel.SDAdminLicenseListInfo(request);
        }

        public SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage SDAdminLicenseListInfo(string[] ProductNames, out SDServiceProxy.SDLicenseInfo[] Licenses)
        {
            SDServiceProxy.SDAdminLicenseListInfoRequest inValue = new SDServiceProxy.SDAdminLicenseListInfoRequest();
            inValue.ProductNames = ProductNames;
            SDServiceProxy.SDAdminLicenseListInfoResponse retVal = ((SDServiceProxy.SDAdmin_v10)(this)).SDAdminLicenseListInfo(inValue);
            Licenses = retVal.Licenses;
            return retVal.Message;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDServiceProxy.SDAdminLicenseSetResponse SDServiceProxy.SDAdmin_v10.SDAdminLicenseSet(SDServiceProxy.SDAdminLicenseSetRequest request)
        {
            return base.Channel.SDAdminLicenseSet(request);
        }

        public SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage SDAdminLicenseSet(ref SDServiceProxy.SDLicenseInfo[] Licenses)
        {
            SDServiceProxy.SDAdminLicenseSetRequest inValue = new SDServiceProxy.SDAdminLicenseSetRequest();
            inValue.Licenses = Licenses;
            SDServiceProxy.SDAdminLicenseSetResponse retVal = ((SDServiceProxy.SDAdmin_v10)(this)).SDAdminLicenseSet(inValue);
            Licenses = retVal.Licenses;
            return retVal.Message;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDServiceProxy.SDAdminProductListInfoResponse SDServiceProxy.SDAdmin_v10.SDAdminProductListInfo(SDServiceProxy.SDAdminProductListInfoRequest request)
        {
            return base.Channel.SDAdminProductListInfo(request);
        }

        public SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage SDAdminProductListInfo(string[] ProductNames, out SDServiceProxy.SDProductInfo[] Products)
        {
            SDServiceProxy.SDAdminProductListInfoRequest inValue = new SDServiceProxy.SDAdminProductListInfoRequest();
            inValue.ProductNames = ProductNames;
            SDServiceProxy.SDAdminProductListInfoResponse retVal = ((SDServiceProxy.SDAdmin_v10)(this)).SDAdminProductListInfo(inValue);
            Products = retVal.Products;
            return retVal.Message;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDServiceProxy.SDAdminProductSetConfigResponse SDServiceProxy.SDAdmin_v10.SDAdminProductSetConfig(SDServiceProxy.SDAdminProductSetConfigRequest request)
        {
            return base.Channel.SDAdminProductSetConfig(request);
        }

        public SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage SDAdminProductSetConfig(string ProductName, SDServiceProxy.ConfigurationParam[] ConfigSets)
        {
            SDServiceProxy.SDAdminProductSetConfigRequest inValue = new SDServiceProxy.SDAdminProductSetConfigRequest();
            inValue.ProductName = ProductName;
            inValue.ConfigSets = ConfigSets;
            SDServiceProxy.SDAdminProductSetConfigResponse retVal = ((SDServiceProxy.SDAdmin_v10)(this)).SDAdminProductSetConfig(inValue);
            return retVal.Message;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDServiceProxy.SDAdminSendAutosupportResponse SDServiceProxy.SDAdmin_v10.SDAdminSendAutosupport(SDServiceProxy.SDAdminSendAutosupportRequest request)
        {
            return base.Channel.SDAdminSendAutosupport(request);
        }

        public SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage SDAdminSendAutosupport(SDServiceProxy.AutosupportMessage AutosupportMessage, string StorageSystemName, SDServiceProxy.SDStorageResource StorageResource)
        {
            SDServiceProxy.SDAdminSendAutosupportRequest inValue = new SDServiceProxy.SDAdminSendAutosupportRequest();
            inValue.AutosupportMessage = AutosupportMessage;
            inValue.StorageSystemName = StorageSystemName;
            inValue.StorageResource = StorageResource;
            SDServiceProxy.SDAdminSendAutosupportResponse retVal = ((SDServiceProxy.SDAdmin_v10)(this)).SDAdminSendAutosupport(inValue);
            return retVal.Message;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDServiceProxy.SDAdminSetStorageSystemCredentialsResponse SDServiceProxy.SDAdmin_v10.SDAdminSetStorageSystemCredentials(SDServiceProxy.SDAdminSetStorageSystemCredentialsRequest request)
        {
            return base.Channel.SDAdminSetStorageSystemCredentials(request);
        }

        public SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage SDAdminSetStorageSystemCredentials(SDServiceProxy.StorageSystemCredential[] StorageSystemCredentials)
        {
            SDServiceProxy.SDAdminSetStorageSystemCredentialsRequest inValue = new SDServiceProxy.SDAdminSetStorageSystemCredentialsRequest();
            inValue.StorageSystemCredentials = StorageSystemCredentials;
            SDServiceProxy.SDAdminSetStorageSystemCredentialsResponse retVal = ((SDServiceProxy.SDAdmin_v10)(this)).SDAdminSetStorageSystemCredentials(inValue);
            return retVal.Message;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SDServiceProxy.SDIsServiceLicensedOnStorageSystemResponse SDServiceProxy.SDAdmin_v10.SDIsServiceLicensedOnStorageSystem(SDServiceProxy.SDIsServiceLicensedOnStorageSystemRequest request)
        {
            return base.Channel.SDIsServiceLicensedOnStorageSystem(request);
        }

        public SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage SDIsServiceLicensedOnStorageSystem(SDServiceProxy.StorageSystemIdentity StorageSystemIdentity, string ServiceName, out bool IsServiceLicensed)
        {
            SDServiceProxy.SDIsServiceLicensedOnStorageSystemRequest inValue = new SDServiceProxy.SDIsServiceLicensedOnStorageSystemRequest();
            inValue.StorageSystemIdentity = StorageSystemIdentity;
            inValue.ServiceName = ServiceName;
            SDServiceProxy.SDIsServiceLicensedOnStorageSystemResponse retVal = ((SDServiceProxy.SDAdmin_v10)(this)).SDIsServiceLicensedOnStorageSystem(inValue);
            IsServiceLicensed = retVal.IsServiceLicensed;
            return retVal.Message;
        }
    }

    // CODEGEN: The wrapper element is http://www.galdalor.com/SnapDrive/Dataset/v_1.0::SDDatasetMemberAdd from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1.0.
    [System.ServiceModel.MessageContractAttribute(WrapperName = "SDDatasetMemberAdd", WrapperNamespace = "http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SDDatasetMemberAddRequest
    {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Dataset/v_1.0", Order = 0)]
        public string DatasetName;

        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Dataset/v_1.0", Order = 1)]
        public SDServiceProxy.SDStorageResource[] DatasetAccessPoints;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Dataset/v_1.0", Order = 2)]
        public SDServiceProxy.FileSystemType?FileSystemType;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Dataset/v_1.0", Order = 3)]
        public string VolumeManagerType;

        public SDDatasetMemberAddRequest()
        {
        }

        public SDDatasetMemberAddRequest(string DatasetName, SDServiceProxy.SDStorageResource[] DatasetAccessPoints, SDServiceProxy.FileSystemType?FileSystemType, string VolumeManagerType)
        {
            this.DatasetName = DatasetName;
            this.DatasetAccessPoints = DatasetAccessPoints;
            this.FileSystemType = FileSystemType;
            this.VolumeManagerType = VolumeManagerType;
        }
    }

    // CODEGEN: The wrapper element is http://www.galdalor.com/SnapDrive/Dataset/v_1.0::SDDatasetMemberAddResponse from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1.0.
    [System.ServiceModel.MessageContractAttribute(WrapperName = "SDDatasetMemberAddResponse", WrapperNamespace = "http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SDDatasetMemberAddResponse
    {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Dataset/v_1.0", Order = 0)]
        public SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage Message;

        public SDDatasetMemberAddResponse()
        {
        }

        public SDDatasetMemberAddResponse(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage Message)
        {
            this.Message = Message;
        }
    }

    // CODEGEN: The wrapper element is http://www.galdalor.com/SnapDrive/Dataset/v_1.0::SDDatasetBackupAdd from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1.0.
    [System.ServiceModel.MessageContractAttribute(WrapperName = "SDDatasetBackupAdd", WrapperNamespace = "http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SDDatasetBackupAddRequest
    {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Dataset/v_1.0", Order = 0)]
        public string DatasetName;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Dataset/v_1.0", Order = 1)]
        public int BackupVersion;

        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Dataset/v_1.0", Order = 2)]
        public SDServiceProxy.SnapshotLocator[] SnapshotList;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Dataset/v_1.0", Order = 3)]
        public string NodeNameOrId;

        public SDDatasetBackupAddRequest()
        {
        }

        public SDDatasetBackupAddRequest(string DatasetName, int BackupVersion, SDServiceProxy.SnapshotLocator[] SnapshotList, string NodeNameOrId)
        {
            this.DatasetName = DatasetName;
            this.BackupVersion = BackupVersion;
            this.SnapshotList = SnapshotList;
            this.NodeNameOrId = NodeNameOrId;
        }
    }

    // CODEGEN: The wrapper element is http://www.galdalor.com/SnapDrive/Dataset/v_1.0::SDDatasetBackupAddResponse from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1.0.
    [System.ServiceModel.MessageContractAttribute(WrapperName = "SDDatasetBackupAddResponse", WrapperNamespace = "http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SDDatasetBackupAddResponse
    {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Dataset/v_1.0", Order = 0)]
        public SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage Message;

        public SDDatasetBackupAddResponse()
        {
        }

        public SDDatasetBackupAddResponse(SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0.SDMessage Message)
        {
            this.Message = Message;
        }
    }

    // CODEGEN: The wrapper element is http://www.galdalor.com/SnapDrive/Dataset/v_1.0::SDDatasetBackupRetentionChange from namespace http://www.galdalor.com/SnapDrive/Dataset/v_1.0.
    [System.ServiceModel.MessageContractAttribute(WrapperName = "SDDatasetBackupRetentionChange", WrapperNamespace = "http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SDDatasetBackupRetentionChangeRequest
    {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Dataset/v_1.0", Order = 0)]
        public string DatasetName;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Dataset/v_1.0", Order = 1)]
        public int BackupVersion;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Dataset/v_1.0", Order = 2)]
        public int BackupId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Dataset/v_1.0", Order = 3)]
        public string NodeNameOrId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Dataset/v_1.0", Order = 4)]
        public SDServiceProxy.RetentionType RetentionType;

        public SDDatasetBackupRetentionChangeRequest()
        {
        }

        public SDDatasetBackupRetentionChangeRequest(string DatasetName, int BackupVersion, int BackupId, string NodeNameOrId, SDServiceProxy.RetentionType RetentionType)
        {
            this.DatasetName = DatasetName;
            this.BackupVersion = BackupVersion;
            this.BackupId = BackupId;
            this.NodeNameOrId = NodeNameOrId;
            this.RetentionType = RetentionType;
        }
    }
}
