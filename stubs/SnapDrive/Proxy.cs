// Stand-in for the storage service SDK's proxies (SnapDrive.Proxy): each call is answered by the storage model on this machine.
using System;
using SnapDrive.Nsf.Interfaces;

namespace SnapDrive.Proxy
{
    public static class SdProxyFactory
    {
        public static SDSnapshot_v1_1Proxy GetSdSnapshotProxy(string host, int port)
        {
            // The port is never used and no connection is made: the returned proxy answers every
            // call from the local storage model, whereas the SDK's proxy sends its requests to the
            // service at that host and port.
            StorageModel.CheckHost(host);
            return new SDSnapshot_v1_1Proxy();
        }

        public static SDDiscovery_v10Proxy GetSdDiscoveryProxy(string host, int port)
        {
            StorageModel.CheckHost(host);
            return new SDDiscovery_v10Proxy();
        }

        public static SDSnapRemote_v1_3Proxy GetSdSnapRemoteProxy(string host, int port)
        {
            StorageModel.CheckHost(host);
            return new SDSnapRemote_v1_3Proxy();
        }

        public static SDAdmin_v1_0Proxy GetSDAdminProxy(string host, int port)
        {
            StorageModel.CheckHost(host);
            return new SDAdmin_v1_0Proxy();
        }

        public static SdChannel<SDCIFSShadowCopyManagementChannel> GetShadowCopyManagementProxy(string host, int port)
        {
            StorageModel.CheckHost(host);
            return new SdChannel<SDCIFSShadowCopyManagementChannel>(new SdService());
        }

        public static SdChannel<SDStorageResolutionChannel> GetStorageResolutionProxy(string host, int port)
        {
            StorageModel.CheckHost(host);
            return new SdChannel<SDStorageResolutionChannel>(new SdService());
        }

        public static SdChannel<SDConfiguraitonChannel> GetConfigurationProxy(string host, int port)
        {
            StorageModel.CheckHost(host);
            return new SdChannel<SDConfiguraitonChannel>(new SdService());
        }
    }

    public class SdProxyBase : IDisposable
    {
        public void Dispose()
        {
        }
    }

    public class SDSnapshot_v1_1Proxy : SdProxyBase
    {
        public SDSnapshotCreateResponse SDSnapshotCreate(SDSnapshotCreateRequest request)
        {
            return StorageModel.Run(m => m.Create(request));
        }

        public SDSnapshotsDeleteResponse SDSnapshotsDelete(SDSnapshotsDeleteRequest request)
        {
            return StorageModel.Run(m => m.Delete(request));
        }

        public SDSnapshotsRenameResponse SDSnapshotsRename(SDSnapshotsRenameRequest request)
        {
            return StorageModel.Run(m => m.Rename(request));
        }

        public SDSnapshotSetAttributesResponse SDSnapshotSetAttributes(SDSnapshotSetAttributesRequest request)
        {
            return StorageModel.Run(m => m.SetAttributes(request));
        }
    }

    public class SDDiscovery_v10Proxy : SdProxyBase
    {
        public SDDiscoveryFileSystemListInfoResponse SDDiscoveryFileSystemListInfo(SDDiscoveryFileSystemListInfoRequest request)
        {
            return StorageModel.Run(m => m.ListFileSystems(request));
        }

        public SDDiscoverySnapshotListInfoResponse SDDiscoverySnapshotListInfo(SDDiscoverySnapshotListInfoRequest request)
        {
            return StorageModel.Run(m => m.ListSnapshots(request));
        }

        public SDDiscoverSnapshotsResponse SDDiscoverSnapshots(SDDiscoverSnapshotsRequest request)
        {
            return StorageModel.Run(m => m.DiscoverSnapshots(request));
        }
    }

    public class SDSnapRemote_v1_3Proxy : SdProxyBase
    {
        public SDSnapmirrorGetStatusResponse SDSnapmirrorGetStatus(SDSnapmirrorGetStatusRequest request)
        {
            return StorageModel.Run(m => m.MirrorStatus(request));
        }

        public SDSnapmirrorUpdateResponse SDSnapmirrorUpdate(SDSnapmirrorUpdateRequest request)
        {
            return StorageModel.Run(m => m.MirrorUpdate(request));
        }
    }

    public class SDAdmin_v1_0Proxy : SdProxyBase
    {
        public SDIsServiceLicensedOnStorageSystemResponse SDIsServiceLicensedOnStorageSystem(SDIsServiceLicensedOnStorageSystemRequest request)
        {
            return StorageModel.Run(m => m.IsLicensed(request));
        }

        public SDAdminSendAutosupportResponse SDAdminSendAutosupport(SDAdminSendAutosupportRequest request)
        {
            return StorageModel.Run(m => m.SendAutosupport(request));
        }
    }

    public interface SDCIFSShadowCopyManagementChannel
    {
        GetCifsShadowCopyEmsMessageResponse GetCifsShadowCopyEmsMessage(GetCifsShadowCopyEmsMessageRequest request);
    }

    public interface SDStorageResolutionChannel
    {
        SDGetActiveStoragesResponse SDGetActiveStorages(SDGetActiveStoragesRequest request);
    }

    public interface SDConfiguraitonChannel
    {
        SDGetStorageConnectionResponse SDGetStorageConnection(SDGetStorageConnectionRequest request);
        SDSetStorageConnectionResponse SDSetStorageConnection(SDSetStorageConnectionRequest request);
        SDRemoveStorageConnectionResponse SDRemoveStorageConnection(SDRemoveStorageConnectionRequest request);
    }

    public class SdChannel<T> : IDisposable
    {
        public SdChannel(T proxy)
        {
            Proxy = proxy;
        }

        public T Proxy { get; private set; }

        public void Dispose()
        {
        }
    }

    internal class SdService : SDCIFSShadowCopyManagementChannel, SDStorageResolutionChannel, SDConfiguraitonChannel
    {
        public GetCifsShadowCopyEmsMessageResponse GetCifsShadowCopyEmsMessage(GetCifsShadowCopyEmsMessageRequest request)
        {
            // This stub always throws, so callers never get shadow copy EMS messages, whereas the
            // service returns the messages found for the share.
            throw new NotSupportedException("The storage model keeps no EMS messages.");
        }

        public SDGetActiveStoragesResponse SDGetActiveStorages(SDGetActiveStoragesRequest request)
        {
            return StorageModel.Run(m => m.ActiveStorages(request));
        }

        public SDGetStorageConnectionResponse SDGetStorageConnection(SDGetStorageConnectionRequest request)
        {
            return StorageModel.Run(m => m.GetConnections(request));
        }

        public SDSetStorageConnectionResponse SDSetStorageConnection(SDSetStorageConnectionRequest request)
        {
            return StorageModel.Run(m => m.SetConnections(request));
        }

        public SDRemoveStorageConnectionResponse SDRemoveStorageConnection(SDRemoveStorageConnectionRequest request)
        {
            return StorageModel.Run(m => m.RemoveConnections(request));
        }
    }
}
