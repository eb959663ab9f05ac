// Message and data types this proxy's contracts and clients name but no other file of it holds, in the generator's form,
// with only the members the proxy's own code reads or sets.
using SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0;

namespace SDServiceProxy {
    public interface SDAdminServiceChannel : SDAdmin_v10, System.ServiceModel.IClientChannel {
    }
    
    public interface SDDiscoveryServiceChannel_v10 : SDDiscovery_v10, System.ServiceModel.IClientChannel {
    }
    
    public interface SDSnapMirrorServiceChannel : SDSnapRemote_v1_3, System.ServiceModel.IClientChannel {
    }
    
    public interface SDSnapshotManagementServiceChannel : SDSnapshot_v10, System.ServiceModel.IClientChannel {
    }
    
    public interface SDSnapshotManagementServiceChannel_v11 : SDSnapshot_v1_1, System.ServiceModel.IClientChannel {
    }
    
    /// <summary>
    /// Marks this class as a WCF message contract with IsWrapped=true. The body goes out as one
    /// element named by WrapperName, qualified by WrapperNamespace, with the body members as its
    /// children. Changing WrapperName, WrapperNamespace or IsWrapped changes the XML this request
    /// produces, even if every field stays the same.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDAdminAPIProxy", WrapperNamespace="http://www.galdalor.com/SnapDrive/Admin/v_1.0", IsWrapped=true)]
    public class SDAdminAPIProxyRequest {
        /// <summary>
        /// Order, not where the field sits in the class, fixes the sequence inside the wrapper:
        /// Request at 0, Target at 1, TimeOut at 2, Username at 3. No Name is given, so the element
        /// name is the field name, and renaming this field also renames its XML element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order=0)]
        public APIProxyRequest Request;
        
        /// <summary>
        /// Target is the second child of the wrapper, at Order 1. Its element name is Target, taken
        /// from the field name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order=1)]
        public string Target;
        
        /// <summary>
        /// TimeOut is a uint. It is a value type, so it always has a value to write, and that value
        /// is 0 when the caller never sets it. A negative timeout cannot be expressed. Its unit is
        /// not stated anywhere in this class.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order=2)]
        public uint TimeOut;
        
        /// <summary>
        /// Username is the last body part, at Order 3. A member added to this request needs an
        /// Order above 3 to be written after it; reusing 0 to 3 would move the existing parts.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Admin/v_1.0", Order=3)]
        public string Username;
    }
    
    /// <summary>
    /// This request has no body members, but it is still wrapped. It therefore sends an
    /// SDAdminGetWebServicesInfo element with no children, so the operation is still named on the
    /// wire even though it takes no arguments.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDAdminGetWebServicesInfo", WrapperNamespace="http://www.galdalor.com/SnapDrive/Admin/v_1.0", IsWrapped=true)]
    public class SDAdminGetWebServicesInfoRequest {
    }
    
    /// <summary>
    /// This response declares no fields. Whatever children the reply wrapper holds have no member
    /// to land in, so a caller learns only that the call returned, not any value from it.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDAdminGetWebServicesInfoResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Admin/v_1.0", IsWrapped=true)]
    public class SDAdminGetWebServicesInfoResponse {
    }
    
    /// <summary>
    /// The classes from here through the dataset types come in request and response pairs. The
    /// request's WrapperName is the operation name, and the response's is that name plus
    /// "Response". None declares body members, so each sends or receives only its empty wrapper
    /// element in the v_1.0 dataset namespace.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetBackupConnect", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetBackupConnectRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetBackupConnectResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetBackupConnectResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetBackupDelete", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetBackupDeleteRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetBackupDeleteResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetBackupDeleteResponse {
    }
    
    /// <summary>
    /// SDDatasetBackupEnd, like its Start counterpart further down, carries no fields. Nothing in
    /// these classes ties one call to another, so any pairing between them is up to the calling
    /// code.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetBackupEnd", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetBackupEndRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetBackupEndResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetBackupEndResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetBackupLocationGet", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetBackupLocationGetRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetBackupLocationGetResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetBackupLocationGetResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetBackupMetadataGet", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetBackupMetadataGetRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetBackupMetadataGetResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetBackupMetadataGetResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetBackupMetadataSet", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetBackupMetadataSetRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetBackupMetadataSetResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetBackupMetadataSetResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetBackupSnapshotCreate", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetBackupSnapshotCreateRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetBackupSnapshotCreateResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetBackupSnapshotCreateResponse {
    }
    
    /// <summary>
    /// SDDatasetBackupStartRequest is as empty as the End request above it. The wrapper element
    /// name is the only part of this class that reaches the wire.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetBackupStart", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetBackupStartRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetBackupStartResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetBackupStartResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetBackupStatus", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetBackupStatusRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetBackupStatusResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetBackupStatusResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetConformanceInitiate", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetConformanceInitiateRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetConformanceInitiateResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetConformanceInitiateResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetCreate", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetCreateRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetCreateResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetCreateResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetDelete", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetDeleteRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetDeleteResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetDeleteResponse {
    }
    
    /// <summary>
    /// The JobResult and JobStatus requests differ only in WrapperName. That name is the one thing
    /// that tells the two requests apart in the message.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetJobResult", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetJobResultRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetJobResultResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetJobResultResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetJobStatus", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetJobStatusRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetJobStatusResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetJobStatusResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetMemberRemove", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetMemberRemoveRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetMemberRemoveResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetMemberRemoveResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetMetadataSet", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetMetadataSetRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetMetadataSetResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetMetadataSetResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetProtect", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetProtectRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetProtectResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetProtectResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetProtectionPolicyGet", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetProtectionPolicyGetRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetProtectionPolicyGetResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetProtectionPolicyGetResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetProtectionPolicySet", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetProtectionPolicySetRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetProtectionPolicySetResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetProtectionPolicySetResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetRestoreNewPath", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetRestoreNewPathRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetRestoreNewPathResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetRestoreNewPathResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetRestore", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetRestoreRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetRestoreResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetRestoreResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetTransferNow", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetTransferNowRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetTransferNowResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetTransferNowResponse {
    }
    
    /// <summary>
    /// The VSS backup End and Prepare pair follows the same empty pattern. The class names end in
    /// Request and Response, but the wrapper names are SDDatasetVSSBackupEnd and
    /// SDDatasetVSSBackupEndResponse, without the Request suffix.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetVSSBackupEnd", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetVSSBackupEndRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetVSSBackupEndResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetVSSBackupEndResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetVSSBackupPrepare", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetVSSBackupPrepareRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetVSSBackupPrepareResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetVSSBackupPrepareResponse {
    }
    
    /// <summary>
    /// SDDatasetBackupRetentionChangeResponse has the usual empty shape. Its wrapper name repeats
    /// the class name exactly, as every response in this group does.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetBackupRetentionChangeResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetBackupRetentionChangeResponse {
    }
    
    /// <summary>
    /// SDDatasetGetInfoRequest and SDDatasetGetInfoRequest1 below share the wrapper name
    /// SDDatasetGetInfo. On the wire only WrapperNamespace tells them apart: v_1.0 here, v_1_2
    /// there.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetGetInfo", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0", IsWrapped=true)]
    public class SDDatasetGetInfoRequest {
    }
    
    /// <summary>
    /// The trailing 1 keeps the CLR name unique next to SDDatasetBackupLocationGetRequest. Both
    /// classes produce an element named SDDatasetBackupLocationGet, and only the v_1_2 namespace
    /// sets this one apart. Sending the wrong class of the pair yields an element in the other
    /// version's namespace.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetBackupLocationGet", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1_2", IsWrapped=true)]
    public class SDDatasetBackupLocationGetRequest1 {
    }
    
    /// <summary>
    /// This class answers the v_1_2 location request. Its wrapper name matches
    /// SDDatasetBackupLocationGetResponse, and only the namespace differs.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetBackupLocationGetResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1_2", IsWrapped=true)]
    public class SDDatasetBackupLocationGetResponse1 {
    }
    
    /// <summary>
    /// Every class in this v_1_2 block carries the suffix 1 in its CLR name. The wire element names
    /// have no suffix: WrapperName is the plain operation name.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetBackupVersionIterNext", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1_2", IsWrapped=true)]
    public class SDDatasetBackupVersionIterNextRequest1 {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetBackupVersionIterNextResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1_2", IsWrapped=true)]
    public class SDDatasetBackupVersionIterNextResponse1 {
    }
    
    /// <summary>
    /// This is the v_1_2 twin of SDDatasetGetInfoRequest. The element name is identical, and the
    /// namespace picks the version.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetGetInfo", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1_2", IsWrapped=true)]
    public class SDDatasetGetInfoRequest1 {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetGetInfoResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1_2", IsWrapped=true)]
    public class SDDatasetGetInfoResponse1 {
    }
    
    /// <summary>
    /// The PolicyIterNext pair follows the same v_1_2 pattern: an empty request, an empty response,
    /// and a suffix that appears only in the CLR names.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetPolicyIterNext", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1_2", IsWrapped=true)]
    public class SDDatasetPolicyIterNextRequest1 {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetPolicyIterNextResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1_2", IsWrapped=true)]
    public class SDDatasetPolicyIterNextResponse1 {
    }
    
    /// <summary>
    /// SDDatasetDFMProxyRequest has no numeric suffix, yet it sits in the v_1_2 namespace.
    /// WrapperNamespace, not the class name, is the only place its version is set.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetDFMProxy", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1_2", IsWrapped=true)]
    public class SDDatasetDFMProxyRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDatasetDFMProxyResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Dataset/v_1_2", IsWrapped=true)]
    public class SDDatasetDFMProxyResponse {
    }
    
    /// <summary>
    /// The discovery classes use the v_1.0 discovery namespace and the same request and response
    /// naming. All are empty, so each call exchanges just its wrapper element.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDiscoveryBaseDeviceListInfo", WrapperNamespace="http://www.galdalor.com/SnapDrive/Discovery/v_1.0", IsWrapped=true)]
    public class SDDiscoveryBaseDeviceListInfoRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDiscoveryBaseDeviceListInfoResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Discovery/v_1.0", IsWrapped=true)]
    public class SDDiscoveryBaseDeviceListInfoResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDiscoveryDiskGroupListInfo", WrapperNamespace="http://www.galdalor.com/SnapDrive/Discovery/v_1.0", IsWrapped=true)]
    public class SDDiscoveryDiskGroupListInfoRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDiscoveryDiskGroupListInfoResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Discovery/v_1.0", IsWrapped=true)]
    public class SDDiscoveryDiskGroupListInfoResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDiscoveryFileSystemListInfo", WrapperNamespace="http://www.galdalor.com/SnapDrive/Discovery/v_1.0", IsWrapped=true)]
    public class SDDiscoveryFileSystemListInfoRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDiscoveryFileSystemListInfoResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Discovery/v_1.0", IsWrapped=true)]
    public class SDDiscoveryFileSystemListInfoResponse {
    }
    
    /// <summary>
    /// SDDiscoveryGetInfo has the same wrapper name as the dataset GetInfo operations, but it lives
    /// in the discovery namespace. Element names alone do not identify an operation across these
    /// contracts; the namespace is needed too.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDiscoveryGetInfo", WrapperNamespace="http://www.galdalor.com/SnapDrive/Discovery/v_1.0", IsWrapped=true)]
    public class SDDiscoveryGetInfoRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDiscoveryGetInfoResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Discovery/v_1.0", IsWrapped=true)]
    public class SDDiscoveryGetInfoResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDiscoveryInitiatorListInfo", WrapperNamespace="http://www.galdalor.com/SnapDrive/Discovery/v_1.0", IsWrapped=true)]
    public class SDDiscoveryInitiatorListInfoRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDiscoveryInitiatorListInfoResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Discovery/v_1.0", IsWrapped=true)]
    public class SDDiscoveryInitiatorListInfoResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDiscoveryInitiatorTargetListInfo", WrapperNamespace="http://www.galdalor.com/SnapDrive/Discovery/v_1.0", IsWrapped=true)]
    public class SDDiscoveryInitiatorTargetListInfoRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDiscoveryInitiatorTargetListInfoResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Discovery/v_1.0", IsWrapped=true)]
    public class SDDiscoveryInitiatorTargetListInfoResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDiscoverySnapshotListInfo", WrapperNamespace="http://www.galdalor.com/SnapDrive/Discovery/v_1.0", IsWrapped=true)]
    public class SDDiscoverySnapshotListInfoRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDiscoverySnapshotListInfoResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Discovery/v_1.0", IsWrapped=true)]
    public class SDDiscoverySnapshotListInfoResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDiscoveryStorageResourceListInfo", WrapperNamespace="http://www.galdalor.com/SnapDrive/Discovery/v_1.0", IsWrapped=true)]
    public class SDDiscoveryStorageResourceListInfoRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDiscoveryStorageResourceListInfoResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Discovery/v_1.0", IsWrapped=true)]
    public class SDDiscoveryStorageResourceListInfoResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDiscoveryVolumeListInfo", WrapperNamespace="http://www.galdalor.com/SnapDrive/Discovery/v_1.0", IsWrapped=true)]
    public class SDDiscoveryVolumeListInfoRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDDiscoveryVolumeListInfoResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Discovery/v_1.0", IsWrapped=true)]
    public class SDDiscoveryVolumeListInfoResponse {
    }
    
    /// <summary>
    /// Provision requests carry real body parts. This one has a single part, InitiatorInfo, written
    /// as the only child of the SDProvisionAddInitiator wrapper. InitiatorParams declares no
    /// members here, so the element it produces has no children.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionAddInitiator", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public class SDProvisionAddInitiatorRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        public InitiatorParams InitiatorInfo;
    }
    
    /// <summary>
    /// OperationTag here is a string. The GetOperationResults and GetOperationStatus requests below
    /// declare OperationTag as a uint. A tag held in one form must be converted before it can be
    /// put in the other request, and the two types serialize differently.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionCancelOperation", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public class SDProvisionCancelOperationRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        public string OperationTag;
    }
    
    /// <summary>
    /// The request has two parts: LunPath at Order 0, then StorageSystemName at Order 1. Reordering
    /// the fields in source leaves the XML unchanged, while changing the Order values moves the
    /// elements.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionCanConnectStorage", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public class SDProvisionCanConnectStorageRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        public string LunPath;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=1)]
        public string StorageSystemName;
    }
    
    /// <summary>
    /// CanCreateStorage starts with the same LunPath and StorageSystemName parts, at the same
    /// orders, as the CanConnect request above. It then adds DiskGroupLun at 2 and StorageShare at
    /// 3, so code that fills the first two parts of one request fills the other the same way.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionCanCreateStorage", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public class SDProvisionCanCreateStorageRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        public string LunPath;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=1)]
        public string StorageSystemName;
        
        /// <summary>
        /// DiskGroupLun is a bool, so it is always written. It goes out as false when never set.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=2)]
        public bool DiskGroupLun;
        
        /// <summary>
        /// StorageShare is a StorageSystemShare. That type is declared below as an empty class, so
        /// this part serializes as an element with no children.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=3)]
        public StorageSystemShare StorageShare;
    }
    
    /// <summary>
    /// CanExpandStorage has a single part. The field shares its name with its type,
    /// StorageExpandInfo, which C# permits; inside this class the bare name StorageExpandInfo
    /// refers to the field when used as a value.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionCanExpandStorage", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public class SDProvisionCanExpandStorageRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        public StorageExpandInfo StorageExpandInfo;
    }
    
    /// <summary>
    /// The Connect, Create, Delete and Disconnect requests share one shape: an array of per-item
    /// parameter objects, then AbortOnError, then iConcurrencyLevel. For example, three
    /// StorageConnectParams with AbortOnError true and iConcurrencyLevel 2 go out as the array
    /// element with three children, then true, then 2, in that order.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionConnectStorage", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public class SDProvisionConnectStorageRequest {
        /// <summary>
        /// Each array item is written as its own child of this member's element, in array order.
        /// The index a caller fills is therefore the position it takes in the message.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        public StorageConnectParams[] StorageConnectParams;
        
        /// <summary>
        /// AbortOnError appears under this exact name in all four provision batch requests. The
        /// snapshot and remote-mirror batch requests spell it bAbortOnError, which produces a
        /// different element name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=1)]
        public bool AbortOnError;
        
        /// <summary>
        /// iConcurrencyLevel is a uint here and in the other provision batch requests, so a
        /// negative level cannot be expressed and an unset field sends 0. SDSnapshotsDeleteRequest
        /// and SDSnapshotsRenameRequest declare a field of the same name as int.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=2)]
        public uint iConcurrencyLevel;
    }
    
    /// <summary>
    /// The create request pairs StorageCreateParams[] with the same two trailing flags as the
    /// connect request, at the same Order positions 1 and 2.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionCreateStorage", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public class SDProvisionCreateStorageRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        public StorageCreateParams[] StorageCreateParams;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=1)]
        public bool AbortOnError;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=2)]
        public uint iConcurrencyLevel;
    }
    
    /// <summary>
    /// Delete and Disconnect both take StorageDisconnectParams[], AbortOnError and
    /// iConcurrencyLevel at the same orders. Their body parts are identical, so the wrapper name,
    /// SDProvisionDeleteStorage versus SDProvisionDisconnectStorage, is the only thing that
    /// distinguishes the two requests.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionDeleteStorage", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public class SDProvisionDeleteStorageRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        public StorageDisconnectParams[] StorageDisconnectParams;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=1)]
        public bool AbortOnError;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=2)]
        public uint iConcurrencyLevel;
    }
    
    /// <summary>
    /// The disconnect request has the same fields, types and orders as
    /// SDProvisionDeleteStorageRequest above. Choosing between the two classes is choosing the
    /// operation.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionDisconnectStorage", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public class SDProvisionDisconnectStorageRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        public StorageDisconnectParams[] StorageDisconnectParams;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=1)]
        public bool AbortOnError;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=2)]
        public uint iConcurrencyLevel;
    }
    
    /// <summary>
    /// ExpandStorage takes StorageExpandParams, while CanExpandStorage takes StorageExpandInfo.
    /// These are two separate classes with separate XML type names, even though both are empty
    /// here.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionExpandStorage", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public class SDProvisionExpandStorageRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        public StorageExpandParams StorageExpandParams;
    }
    
    /// <summary>
    /// OperationTag is a uint here. A value of 0 is sent when the field is left unset, and this
    /// request cannot carry a tag in the string form used by the cancel request.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionGetOperationResults", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public class SDProvisionGetOperationResultsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        public uint OperationTag;
    }
    
    /// <summary>
    /// The status request has exactly the same single uint part as the results request. Again, only
    /// the wrapper name separates the two calls.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionGetOperationStatus", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public class SDProvisionGetOperationStatusRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        public uint OperationTag;
    }
    
    /// <summary>
    /// RemoveInitiator sends four parts: the Initiators array at 0, then LunPath, StorageSystemName
    /// and LunSerialNo as strings at 1, 2 and 3. Three of these are strings, so they are easy to
    /// swap by mistake; the field names, not their positions, decide which element each value lands
    /// in.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionRemoveInitiator", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public class SDProvisionRemoveInitiatorRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=0)]
        public HostInitiatorPorts[] Initiators;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=1)]
        public string LunPath;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=2)]
        public string StorageSystemName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", Order=3)]
        public string LunSerialNo;
    }
    
    /// <summary>
    /// SDProvisionNotification uses the class name itself as its wrapper name and has no Request or
    /// Response suffix. It carries no body members.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDProvisionNotification", WrapperNamespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0", IsWrapped=true)]
    public class SDProvisionNotification {
    }
    
    /// <summary>
    /// The Break request's array field is spelled SnapmirrorRelationships, with a lower-case m. The
    /// Release and Resync requests use SnapMirrorRelationships. XML names are case-sensitive, so
    /// these produce different element names and the fields are not interchangeable across the
    /// classes.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapmirrorBreak", WrapperNamespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", IsWrapped=true)]
    public class SDSnapmirrorBreakRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", Order=0)]
        public SnapMirrorRelationship[] SnapmirrorRelationships;
        
        /// <summary>
        /// bAbortOnError here is the counterpart of AbortOnError in the provision requests. The b
        /// prefix is part of the element name on the wire.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", Order=1)]
        public bool bAbortOnError;
        
        /// <summary>
        /// iConcurrencyLevel is a uint here, matching the provision requests and not the int fields
        /// in the snapshot batch requests.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", Order=2)]
        public uint iConcurrencyLevel;
    }
    
    /// <summary>
    /// The Break response has two parts: an SDMessage at Order 0, then
    /// SnapmirrorRelationshipStatus[] at 1. The array field keeps the same lower-case m spelling as
    /// the Break request.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapmirrorBreakResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", IsWrapped=true)]
    public class SDSnapmirrorBreakResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", Order=0)]
        public SDMessage Message;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", Order=1)]
        public SnapMirrorRelationshipStatus[] SnapmirrorRelationshipStatus;
    }
    
    /// <summary>
    /// GetStatus takes a StorageVolume[] and replies with a StorageSystemVolumeSnapMirrorStatus[]
    /// in the response below. Nothing in these classes ties the length of the reply array to the
    /// length of the request array.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapmirrorGetStatus", WrapperNamespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", IsWrapped=true)]
    public class SDSnapmirrorGetStatusRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", Order=0)]
        public StorageVolume[] StorageVolumes;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapmirrorGetStatusResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", IsWrapped=true)]
    public class SDSnapmirrorGetStatusResponse {
        /// <summary>
        /// Message comes first, at Order 0, in every remote-mirror response. The status data
        /// follows at Order 1.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", Order=0)]
        public SDMessage Message;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", Order=1)]
        public StorageSystemVolumeSnapMirrorStatus[] StorageVolumeSnapMirrorStatus;
    }
    
    /// <summary>
    /// The Release request has a single part, SnapMirrorRelationships with a capital M. It has no
    /// abort or concurrency flags, unlike the Break request.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapmirrorRelease", WrapperNamespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", IsWrapped=true)]
    public class SDSnapmirrorReleaseRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", Order=0)]
        public SnapMirrorRelationship[] SnapMirrorRelationships;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapmirrorReleaseResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", IsWrapped=true)]
    public class SDSnapmirrorReleaseResponse {
        /// <summary>
        /// The Release response has the same two-part shape as the Break response, but its array
        /// field is spelled SnapMirrorRelationshipStatus with a capital M, so its element name
        /// differs from the Break response's.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", Order=0)]
        public SDMessage Message;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", Order=1)]
        public SnapMirrorRelationshipStatus[] SnapMirrorRelationshipStatus;
    }
    
    /// <summary>
    /// Resync sends the relationships at 0, nThrottle as an int at 1, and iCallbackFrequency as a
    /// uint at 2. The units of both numbers are not stated here. Both are value types, so each is
    /// written as 0 when never set.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapmirrorResync", WrapperNamespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", IsWrapped=true)]
    public class SDSnapmirrorResyncRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", Order=0)]
        public SnapMirrorRelationship[] SnapMirrorRelationships;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", Order=1)]
        public int nThrottle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", Order=2)]
        public uint iCallbackFrequency;
    }
    
    /// <summary>
    /// The Resync response has the same fields, spellings and orders as the Release response. The
    /// two replies differ only in their wrapper names.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapmirrorResyncResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", IsWrapped=true)]
    public class SDSnapmirrorResyncResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", Order=0)]
        public SDMessage Message;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", Order=1)]
        public SnapMirrorRelationshipStatus[] SnapMirrorRelationshipStatus;
    }
    
    /// <summary>
    /// SDSnapmirrorNotification is an empty wrapped contract. Its wrapper name is the class name,
    /// in the SnapRemote v_1.0 namespace.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapmirrorNotification", WrapperNamespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0", IsWrapped=true)]
    public class SDSnapmirrorNotification {
    }
    
    /// <summary>
    /// The v1.0 rename request handles one snapshot: OldSnapshot at 0 and NewSnapshotName at 1.
    /// SDSnapshotsRenameRequest further down takes a whole array in the v_1_1 namespace.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotRename", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", IsWrapped=true)]
    public class SDSnapshotRenameRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=0)]
        public SnapshotLocator OldSnapshot;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=1)]
        public string NewSnapshotName;
    }
    
    /// <summary>
    /// The rename reply carries only an SDMessage. There is no field naming the renamed snapshot.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotRenameResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", IsWrapped=true)]
    public class SDSnapshotRenameResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", Order=0)]
        public SDMessage Message;
    }
    
    /// <summary>
    /// The v1.0 SDSnapshotRestore wrapper is empty. SDSnapshotRestoreRequest1 uses the same wrapper
    /// name with parameters in the v_1_1 namespace.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotRestore", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", IsWrapped=true)]
    public class SDSnapshotRestoreRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotRestoreResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", IsWrapped=true)]
    public class SDSnapshotRestoreResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotDisconnect", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", IsWrapped=true)]
    public class SDSnapshotDisconnectRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotDisconnectResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0", IsWrapped=true)]
    public class SDSnapshotDisconnectResponse {
    }
    
    /// <summary>
    /// The v_1_1 batch delete request has three parts: the inParams array, then bAbortOnError, then
    /// iConcurrencyLevel. The element names follow these lower-case or prefixed field names
    /// exactly.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotsDelete", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", IsWrapped=true)]
    public class SDSnapshotsDeleteRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=0)]
        public SnapshotDeleteParam[] inParams;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=1)]
        public bool bAbortOnError;
        
        /// <summary>
        /// iConcurrencyLevel is an int here, not a uint as in the provision and remote-mirror batch
        /// requests. A negative value is representable in this field and goes into the message as
        /// written.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=2)]
        public int iConcurrencyLevel;
    }
    
    /// <summary>
    /// The delete reply holds deleteResults, an array of SnapshotDeleteResult. It has no SDMessage
    /// part, unlike the v1.0 snapshot responses.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotsDeleteResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", IsWrapped=true)]
    public class SDSnapshotsDeleteResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=0)]
        public SnapshotDeleteResult[] deleteResults;
    }
    
    /// <summary>
    /// The batch rename request has the same three-part shape as the batch delete request: a
    /// parameter array, then bAbortOnError, then an int iConcurrencyLevel.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotsRename", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", IsWrapped=true)]
    public class SDSnapshotsRenameRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=0)]
        public SnapshotRenameParams[] inParams;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=1)]
        public bool bAbortOnError;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=2)]
        public int iConcurrencyLevel;
    }
    
    /// <summary>
    /// The rename reply mirrors the delete reply, with a single renameResults array and no
    /// SDMessage.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotsRenameResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", IsWrapped=true)]
    public class SDSnapshotsRenameResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=0)]
        public SnapshotRenameResult[] renameResults;
    }
    
    /// <summary>
    /// The field is named SnapshotConnectParams but typed SnapshotConnectParams1. The element name
    /// comes from the field, so the body part is still called SnapshotConnectParams. The suffix
    /// exists only because the v1.0 SnapshotConnectParams class also lives in this namespace.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotConnect", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", IsWrapped=true)]
    public class SDSnapshotConnectRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=0)]
        public SnapshotConnectParams1 SnapshotConnectParams;
    }
    
    /// <summary>
    /// The connect reply has three parts: Message at 0, ConnectedFromSnapshot at 1, and
    /// ConnectedResources at 2. The array uses the v_1_1 ConnectedResource1 type, not the v1.0
    /// ConnectedResource.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotConnectResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", IsWrapped=true)]
    public class SDSnapshotConnectResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=0)]
        public SDMessage Message;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=1)]
        public SnapshotLocator ConnectedFromSnapshot;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=2)]
        public ConnectedResource1[] ConnectedResources;
    }
    
    /// <summary>
    /// Restore sends the SnapshotRestoreParams array, then the bools AbortOnError, Shared and
    /// Reserved at Orders 1, 2 and 3. All three bools are always written and default to false.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotRestore", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", IsWrapped=true)]
    public class SDSnapshotRestoreRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=0)]
        public SnapshotRestoreParam1[] SnapshotRestoreParams;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=1)]
        public bool AbortOnError;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=2)]
        public bool Shared;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=3)]
        public bool Reserved;
    }
    
    /// <summary>
    /// The restore reply returns an SDMessage and a string JobId at Order 1. It carries no per-item
    /// results, unlike the batch delete and rename replies.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotRestoreResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", IsWrapped=true)]
    public class SDSnapshotRestoreResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=0)]
        public SDMessage Message;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=1)]
        public string JobId;
    }
    
    /// <summary>
    /// The v_1_1 disconnect request sends five parts: StorageResources, Shared, VolumeManagerType,
    /// FileSystemType and ForceDisconnect, at Orders 0 to 4. The two middle fields share their
    /// names with their types.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotDisconnect", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", IsWrapped=true)]
    public class SDSnapshotDisconnectRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=0)]
        public SDStorageResource[] StorageResources;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=1)]
        public bool Shared;
        
        /// <summary>
        /// VolumeManagerType sits at Order 2, between Shared and FileSystemType. Moving it would
        /// shift the position of every later part in the message.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=2)]
        public VolumeManagerType VolumeManagerType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=3)]
        public FileSystemType FileSystemType;
        
        /// <summary>
        /// ForceDisconnect is the last part, at Order 4, and is a bool, so it goes out as false
        /// when never set.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=4)]
        public bool ForceDisconnect;
    }
    
    /// <summary>
    /// The disconnect reply carries only an SDMessage, the same shape as the v1.0 rename reply.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SDSnapshotDisconnectResponse", WrapperNamespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", IsWrapped=true)]
    public class SDSnapshotDisconnectResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1", Order=0)]
        public SDMessage Message;
    }
    
    /// <summary>
    /// XmlTypeAttribute sets the XML type namespace that XmlSerializer uses for this class. With no
    /// TypeName, the class name itself is the XML type name, so renaming the class renames the type
    /// on the wire. These data classes declare no members, so each serializes with no child
    /// elements.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public class StorageVolume {
    }
    
    /// <summary>
    /// HostInitiatorPorts is the element type of the Initiators array in
    /// SDProvisionRemoveInitiatorRequest. It has no members here, so every item serializes empty.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public class HostInitiatorPorts {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public class StorageSystemIdentity {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public class StorageSystemCredential {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public class SDLicenseInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public class SDProductInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public class ConfigurationParam {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public class InitiatorInformation {
    }
    
    /// <summary>
    /// StorageSystemShare is the type of the StorageShare part in
    /// SDProvisionCanCreateStorageRequest. It is in the common v_1.0 namespace, not the provision
    /// namespace.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public class StorageSystemShare {
    }
    
    /// <summary>
    /// TypeName keeps the XML type name StorageResourceMapping while the CLR name has a 1 added to
    /// stay unique. The v_1_1 common namespace marks the version.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="StorageResourceMapping", Namespace="http://www.galdalor.com/SnapDrive/Common/v_1_1")]
    public class StorageResourceMapping1 {
    }
    
    /// <summary>
    /// The Admin types follow. APIProxyRequest is the type of the Request part of
    /// SDAdminAPIProxyRequest, which makes it the first child of that wrapper.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Admin/v_1.0")]
    public class APIProxyRequest {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Admin/v_1.0")]
    public class APIProxyResponse {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Admin/v_1.0")]
    public class AutosupportMessage {
    }
    
    /// <summary>
    /// The dataset data types share the dataset v_1.0 namespace used by the dataset message
    /// wrappers above.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0")]
    public class BackupInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0")]
    public class BackupVersionInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0")]
    public class DatasetInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0")]
    public class DatasetMemberInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0")]
    public class DatasetPolicyInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0")]
    public class Metadata {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0")]
    public class RetentionInfo {
    }
    
    /// <summary>
    /// SnapMirrorRelationship is the item type of the relationship arrays in the Break, Release and
    /// Resync requests, even though those fields spell their own names differently.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0")]
    public class SnapMirrorRelationship {
    }
    
    /// <summary>
    /// SnapMirrorRelationshipStatus is the item type returned by the Break, Release and Resync
    /// responses.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0")]
    public class SnapMirrorRelationshipStatus {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0")]
    public class StorageSystemVolumeSnapMirrorStatus {
    }
    
    /// <summary>
    /// The snapshot v1.0 types follow. SnapshotDeleteParam, declared below in this v1.0 block, is
    /// also the item type of the inParams array in the v_1_1 SDSnapshotsDeleteRequest.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    public class SnapshotCreateParams {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    public class SnapshotDeleteParam {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    public class FlexCloneStatus {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    public class StorageSnapshotCapability {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    public class SnapshotConnectParams {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    public class ConnectedResource {
    }
    
    /// <summary>
    /// TypeName maps SnapshotConnectParams1 to the XML type SnapshotConnectParams in the v_1_1
    /// snapshot namespace. It therefore shares an XML name with the v1.0 class and differs only by
    /// namespace.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SnapshotConnectParams", Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1")]
    public class SnapshotConnectParams1 {
    }
    
    /// <summary>
    /// ConnectedResource1 likewise keeps the XML name ConnectedResource under the v_1_1 namespace.
    /// It is the item type of SDSnapshotConnectResponse1.ConnectedResources.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ConnectedResource", Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1")]
    public class ConnectedResource1 {
    }
    
    /// <summary>
    /// The result and parameter types for the v_1_1 batch snapshot calls have no clashing v1.0
    /// class, so they need no suffix or TypeName.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1")]
    public class SnapshotDeleteResult {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1")]
    public class SnapshotRenameParams {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1_1")]
    public class SnapshotRenameResult {
    }
    
    /// <summary>
    /// The provision v1.0 types follow. InitiatorParams is the type of the single InitiatorInfo
    /// part of the add-initiator request.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0")]
    public class InitiatorParams {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0")]
    public class StorageConnectInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0")]
    public class StorageCreationInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0")]
    public class StorageExpandInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0")]
    public class StorageConnectParams {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0")]
    public class ConnectedStorage {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0")]
    public class StorageCreateParams {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0")]
    public class CreatedStorage {
    }
    
    /// <summary>
    /// StorageDisconnectParams is shared by both the Delete and Disconnect provision requests as
    /// their array item type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0")]
    public class StorageDisconnectParams {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1.0")]
    public class StorageExpandParams {
    }
    
    /// <summary>
    /// TypeName keeps the XML name StorageVolumeInfo, and the provision v_1_1 namespace carries the
    /// version. The CLR name adds a 1 to stay unique.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="StorageVolumeInfo", Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1")]
    public class StorageVolumeInfo1 {
    }
    
    /// <summary>
    /// AggregateInfo is in the provision v_1_1 namespace. Its name does not clash with any other
    /// class here, so it needs no TypeName.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Provision/v_1_1")]
    public class AggregateInfo {
    }
}
