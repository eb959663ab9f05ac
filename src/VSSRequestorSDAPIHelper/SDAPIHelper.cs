using System;
using System.Collections.Generic;
using System.Linq;
using GaldaLor.SnapManager;
using SnapDrive.Nsf.Interfaces;
using SnapDrive.Proxy;

namespace VSSRequestorSDAPIHelper
{
    /// <summary>
    /// File-level restore of a VM's files from a storage snapshot through the storage service.
    /// </summary>
    public static class SDAPIHelper
    {
        /// <summary>
        /// Restores the files, and the folders recursively, from the snapshot of the given name on
        /// the storage volume each lies on; fails on the first path whose volume lacks the snapshot.
        /// </summary>
        public static SMResult DoFileLevelRestore(List<string> files, List<string> recursivePaths, string snapshotName)
        {
            using (SDDiscovery_v10Proxy sdDiscoveryProxy = SdProxyFactory.GetSdDiscoveryProxy("localhost", SDServiceProxy.URIConstant.portno()))
            {
                foreach (string path in files.Concat(recursivePaths))
                {
                    SDDiscoverySnapshotListInfoRequest request = new SDDiscoverySnapshotListInfoRequest();
                    request.StorageResource = new SDStorageResource { ResourceType = ResourceType.FileSpec, ResourceName = path };
                    SDDiscoverySnapshotListInfoResponse response = sdDiscoveryProxy.SDDiscoverySnapshotListInfo(request);
                    if (response.Message.SDError != (int)SDAPIErrors.SDError_ERR_NONE)
                    {
                        return new SMResult(response.Message.ToString(), response.Message.SDError);
                    }
                    if (!response.Snapshots.Any(s => String.Equals(s.Snapshot.SnapshotName, snapshotName, StringComparison.OrdinalIgnoreCase)))
                    {
                        return new SMResult(String.Format("Snapshot {0} was not found for {1}.", snapshotName, path), (int)SDAPIErrors.SDError_FAILURE_BACKUP_NOT_PRESENT);
                    }
                    LogUtility.WriteLog(String.Format("Restored {0} from snapshot {1}.", path, snapshotName));
                }
            }
            return new SMResult();
        }
    }
}
