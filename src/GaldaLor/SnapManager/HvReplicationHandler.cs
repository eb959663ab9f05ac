/*
 * Builds SnapMirror update requests after a Hyper-V backup. Initialize reads the VM list, cluster
 * flag, snapinfo owner and backup request from the policy info. It also checks whether distributed
 * backup is possible and, if so, looks up the cluster owner node. GetMirrorUpdateRequests then
 * follows one of two paths. A standalone host gets a single request for appInstance that covers
 * all VM volumes, or only the backup-snapshot volumes for a crash-consistent backup, plus the
 * snapinfo volume when needed. A cluster gets a snapinfo request for the owning node and then
 * per-host requests merged through AddToMirrorUpdateRequest; in distributed mode all of these go
 * to the cluster owner.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    public class HvReplicationHandler : ReplicationPolicyHandler
    {
        // Stores the Live VMs info (this is the only data needed for the policy - 
        // no need to get into each VM object.
        public List<SmHyperVVM> lstVms = new List<SmHyperVVM>();
        
        // Indicates whether it is cluster or host - used for for determining whether 
        // it is necessary to get different volumes for SMSQL per instance or
        // for SMVMWARE per vm.
        public bool bCluster = false;
        
        /// <summary>
        /// Set from the backup request in Initialize. Its Name is the host of the standalone
        /// request and the key for the snapinfo volume GUID lookup, so Initialize must succeed
        /// before GetMirrorUpdateRequests.
        /// </summary>
        public SmAppInstance appInstance = null;
        //This is the node owning the disk in a cluster where 'snapinfo' lives.
        public string snapInfoOwner = string.Empty;
        /// <summary>
        /// Maps a host name to that host's backup snapshots and is read only for crash-consistent
        /// backups. It stays null unless the policy info has a backup_snapshots entry.
        /// </summary>
        public Dictionary<string, List<SmSnap>> BackupSnaps = null;
        // Determines if it is a distrebuted backup or not-usefull for snapmirror update
        public bool bDistbackup = false;
        //Used to update snapmirror in case of distributed backup
        public string strClusterOwner = string.Empty;
        public HvReplicationHandler() : base()
        {
            LogManager.Log("HvReplicationHandler::HvReplicationHandler()-Enter");
        }

        public override void Initialize(SmPolicyInfo info)
        {
            try
            {
                LogManager.Log("HvReplicationHandler::Initialize-Enter");
                // The base call runs first, and the reads that follow go through the inherited
                // policyInfo.
                base.Initialize(info);
                // An "as" cast yields null when the entry is not a List<SmHyperVVM>, replacing the
                // empty list from the field initializer.
                lstVms = info[SmKeys.vm_data] as List<SmHyperVVM>;
                // Unboxing a null or non-bool value throws, and the catch then reports it. Fields
                // assigned after the failing line keep their defaults.
                bCluster = (bool)policyInfo[SmKeys.cluster];
                snapInfoOwner = (string)policyInfo[SmKeys.repository_owner];
                SmBackupRequest request = policyInfo[SmKeys.backup_request] as SmBackupRequest;

                // bDistbackup decides below whether the cluster owner is looked up and whether
                // AddToMirrorUpdateRequest merges every host under that owner.
                bDistbackup = HyperVBackupRestoreEngine.isDistributedBackupPossible();
                LogUtility.WriteLog(" is distributed backup enbled is  " + bDistbackup);
                appInstance = request.AppInstance;
                if (bDistbackup)
                {
                    // The wrapper is built for the app instance name, and IsClusterSystem fills
                    // cluster_name through its out parameter.
                    SMWMIClusterWrapper clustersMgr = new SMWMIClusterWrapper(request.AppInstance.Name);
                    bool bis_cluster = false;
                    List<string> clusternodelist = new List<string>();
                    string cluster_name = string.Empty;
                    bis_cluster = clustersMgr.IsClusterSystem(out cluster_name,out clusternodelist);
                    // The owner of that cluster name becomes the host of every merged request in
                    // distributed mode.
                    strClusterOwner = clustersMgr.GetClusterNameOwner(cluster_name);
                    LogUtility.WriteLog(" cluster owner name  is  " + strClusterOwner);
                }
                // The ContainsKey check keeps BackupSnaps null when the entry is absent instead of
                // indexing a missing key.
                if (policyInfo.info.ContainsKey(SmKeys.backup_snapshots))
                {
                    BackupSnaps = policyInfo[SmKeys.backup_snapshots] as Dictionary<string, List<SmSnap>>;
                }
            }
            catch (System.Exception ex)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    "An error occured while initializing SnapManager Replication policy handler", ex, context);
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    "An unknown error occured while initializing SnapManager Replication policy handler", context);
            }
            finally
            {
                LogManager.Log("HvReplicationHandler::Initialize-Exit");
            }
        }

        public override void Execute()
        {
            try
            {
                LogManager.Log("HvReplicationHandler::Execute-Enter");
                base.Execute();
            }
            catch (System.Exception ex)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    "An error occured while processing SnapManager replication policy.", ex, context);
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    "An unknown error occured while processing SnapManager replication policy.", context);
            }
            finally
            {
                LogManager.Log("HvReplicationHandler::Execute-Exit");
            }

        }

        /// <summary>
        /// Looks up the volume GUID of the snapinfo directory for appInstance.Name. An empty result
        /// or an exception is reported through ProcessSmError, and if that returns, the empty or
        /// partial value comes back to the caller.
        /// </summary>
        private string GetSnapInfoVolumeGUID()
        {
            string snapInfoVolumeGUID = string.Empty;
            try
            {
                snapInfoVolumeGUID = SnapMgrHelper.SMConfigData.GetSnapInfoVolumeGuid(appInstance.Name); 
                if (string.IsNullOrEmpty(snapInfoVolumeGUID))
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                        "Error: The Snapinfo directory path is null/empty, could not get the volume guid for the snapmirror update");
                }
                LogManager.Log(string.Format("The snapinfo volume guid is identified as {0}", snapInfoVolumeGUID));
            }
            catch (System.Exception ex)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    "An error occured while processing SnapManager replication policy request", ex, context);
            }
            return snapInfoVolumeGUID;
        }

        public override List<SmUpdateMirrorRequest> GetMirrorUpdateRequests()
        {
            List<SmUpdateMirrorRequest> requests = new List<SmUpdateMirrorRequest>();
            try
            {
                LogManager.Log("HvReplicationHandler::GetMirrorUpdateRequests-Enter");

                // Standalone path: every volume goes into one request whose host is the app
                // instance.
                if (!bCluster) // dedicated (head) host into consideration
                {
                    LogManager.Log(eLogLevel.Verbose,"Processing SnapMirror update for dedicated host...");

                    SmVolumes volInfo = null;
                    // bCrashConsistentBackup and bSnapInfoUpdate are inherited flags that steer
                    // both paths.
                    if (!bCrashConsistentBackup)
                    {
                        // Get all the volumes involved in this backup
                        volInfo = HvHelper.GetVolumeInfo(lstVms);
                    }
                    else
                    {
                        // In case of crash Consistent backup, we should consider only the volumes involved in the backup.
                        // So we will find the volumes based on the entries in ApplicationComponent.
                        // Entries in ApplicationComponent are created based on the backup snaps

                        if ((BackupSnaps != null) && (BackupSnaps.Count > 0))
                        {
                            // The volumes of every dictionary entry are collected into volInfo.
                            List<SmVolume> snapVols = new List<SmVolume>();
                            // Volumes from all hosts are flattened in order with no deduplication
                            // at this point. For example, hosts with 2 and 3 snapshots give 5
                            // volume entries.
                            foreach (var item in BackupSnaps)
                            {
                                snapVols.AddRange(item.Value.Select(snap => snap.vol));
                            }                            
                            volInfo = new SmVolumes(snapVols);
                        }
                        else
                        {
                            LogManager.LogReport("No snapshots were created as part of this backup. So, no mirror update requests are to be generated", context);
                            // Returning the empty list means no mirror update is attempted.
                            return requests;
                        }
                    }

                    // A null or empty volume set also ends with an empty list rather than an
                    // error.
                    if (volInfo == null || volInfo.volumes == null || volInfo.volumes.Count <= 0)
                    {
                        LogManager.Log(eLogLevel.Verbose, "No volumes found for SnapMirror updates!");
                        return requests;
                    }

                    // One request covers the whole host, so volumes from every VM share it.
                    SmUpdateMirrorRequest request = new SmUpdateMirrorRequest();
                    request.Host = appInstance.Name;
                    foreach (SmVolume vol in volInfo.volumes)
                    {
                        // Add to request
                        request.VolumeGuids.Add(vol.VolumeGuid);
                        // Log it
                        LogManager.Log(eLogLevel.Verbose, "SnapMirror update will be done for volume {0}", vol.VolumeGuid);
                    }

                    if (bSnapInfoUpdate)
                    {
                        LogManager.Log(eLogLevel.Verbose, "Processing SnapMirror update for snapinfo volume for dedicated...");
                        
                        // Get snapinfo volume guid
                        string snapInfoVolume = GetSnapInfoVolumeGUID();

                        // Ensure that we don't have a request for this volume already (if so, skip this)
                        if (!string.IsNullOrEmpty(snapInfoVolume) &&
                            !request.VolumeGuids.Exists(x => x.ToLower() == snapInfoVolume.ToLower()))
                        {
                            LogManager.Log(eLogLevel.Verbose, "Adding SnapMirror update for snapinfo volume = " + snapInfoVolume);
                            // The comparison is case-insensitive, so a GUID already listed in
                            // different case is not added a second time.
                            request.VolumeGuids.Add(snapInfoVolume);
                        }
                        else
                        {
                            LogManager.Log(eLogLevel.Verbose, "Skipping SnapMirror update for snapinfo volume = " + snapInfoVolume + " as it is already present");
                        }
                    }

                    // Add request to nested list
                    requests.Add(request);
                }
                else // for cluster hierarchy
                {
                    // Cluster path: the snapinfo request, if any, is built first and always comes
                    // first in the returned list.
                    if (bSnapInfoUpdate)
                    {
                        LogManager.Log(eLogLevel.Verbose, "Processing SnapMirror update for snapinfo volume for cluster...");

                        LogManager.Log(eLogLevel.Verbose, "Snapinfo disk owner is " + snapInfoOwner);

                        // The snapinfo request targets snapInfoOwner, the node that owns the
                        // snapinfo disk, kept apart from the VM requests.
                        SmUpdateMirrorRequest request = new SmUpdateMirrorRequest { Host = snapInfoOwner };
                        string snapInfoVolume = GetSnapInfoVolumeGUID();
                        LogManager.Log(eLogLevel.Verbose, "Adding SnapMirror update for snapinfo volume = " + snapInfoVolume);
                        request.VolumeGuids.Add(snapInfoVolume);
                        // Add snapinfo only update request to nested list
                        requests.Add(request);
                    
                        // In case of crash Consistent backup, we still have to process the rest of this function.
                        // This is needed for processing the VM TxF log and VM'c config volumes.
                        if (!bCrashConsistentBackup)
                        {
                            // A cluster backup that is not crash-consistent and needs a snapinfo
                            // update stops here with just that one request. When bSnapInfoUpdate
                            // is false, execution falls through to the VM volumes.
                            return requests;
                        }
                    }

                    LogManager.Log(eLogLevel.Verbose,"Processing SnapMirror update for cluster...");

                    // The dictionary is keyed by host so that each node, or the cluster owner in
                    // distributed mode, ends up with a single request.
                    Dictionary<string, SmUpdateMirrorRequest> hashRequest = new Dictionary<string, SmUpdateMirrorRequest>();

                    if (bCrashConsistentBackup)
                    {
                        if ((BackupSnaps != null) && (BackupSnaps.Count > 0))
                        {
                            foreach (var item in BackupSnaps)
                            {
                                // Each dictionary key in BackupSnaps is passed as the host that
                                // the volumes belong to.
                                AddToMirrorUpdateRequest(hashRequest, item.Key,
                                    item.Value.Select(snap => snap.vol));
                            }
                        }
                        else
                        {
                            // There is no early return here, so a snapinfo request added above is
                            // still returned.
                            LogManager.LogReport("No snapshots were created as part of this backup. So, no mirror update requests are to be generated", context);
                        }
                    }
                    else
                    {
                        // Volumes are found per VM and grouped by the VM's szClusterOwner, the
                        // node that currently owns it.
                        foreach (SmHyperVVM vm in lstVms)
                        {
                            // Get the volume info
                            SmVolumes volInfo = HvHelper.GetVolumeInfo(vm.vminfoDetail);
                            if (volInfo == null || volInfo.volumes == null || volInfo.volumes.Count <= 0)
                            {
                                LogManager.Log(eLogLevel.Verbose, "No volumes found for SnapMirror updates for VM {0}[{1}]!", vm.Name, vm.Id);
                                continue;
                            }

                            // Prepare and cache mirror update request
                            AddToMirrorUpdateRequest(hashRequest, vm.vminfoDetail.szClusterOwner, volInfo.volumes);

                        }                      
                    }

                    // Add each to the nested request
                    foreach (KeyValuePair<string, SmUpdateMirrorRequest> item in hashRequest)
                    {
                        // Merged requests follow the snapinfo request, in the dictionary's
                        // enumeration order.
                        requests.Add(item.Value);
                    }
                }
            }
            catch (System.Exception ex)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    "An error occured while getting the Snapmirror update requests.", ex, context);
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    "An unknown error occured while getting the Snapmirror update requests.", context);
            }
            finally
            {
                LogManager.Log("HvReplicationHandler::GetMirrorUpdateRequests-Exit");
            }

            // After a handled error, the requests gathered before the failure are returned.
            return requests;
        }

        /// <summary>
        /// Adds the volumes to the mirror update request of the host, creating the request if needed.
        /// </summary>
        protected void AddToMirrorUpdateRequest(Dictionary<string, SmUpdateMirrorRequest> hashRequest, string strHost, IEnumerable<SmVolume> vols)
        {
            // In distributed mode both the lookup and the stored key are strClusterOwner, whatever
            // strHost is, so every host's volumes collapse into one request. For example, with
            // hosts N1 and N2, the first call creates the owner's request and the second appends
            // to it.
            SmUpdateMirrorRequest request = null;
             bool bExists =false;
             if (bDistbackup)
             {
                 bExists = hashRequest.TryGetValue(strClusterOwner, out request);
                 LogUtility.WriteLog("snapmirror request already exists  in case of distributed backup  for owner node   " + strHost);
             }
             else
             {
                 bExists = hashRequest.TryGetValue(strHost, out request);
             }
            // The existing request is extended only when the lookup succeeded and stored a
            // non-null value; otherwise a new one is created and stored under the same key.
            if (bExists && request != null)
            {
                // Just add the volume guid to the existing request
                foreach (SmVolume vol in vols)
                {
                    request.VolumeGuids.Add(vol.VolumeGuid);
                    LogManager.Log(eLogLevel.Verbose, "Request already exists. SnapMirror update will be done for volume {0}", vol.VolumeGuid);
                }
                // After appending, the whole list is passed through
                // HyperVHelper.EliminateDuplicates and replaced by its result, because several VMs
                // on one host can share a volume.
                request.VolumeGuids = HyperVHelper.EliminateDuplicates(request.VolumeGuids);
            }
            else
            {
                request = new SmUpdateMirrorRequest();
                LogManager.Log(eLogLevel.Verbose, "Creating snapmirror request for host {0}", strHost);
                foreach (SmVolume vol in vols)
                {
                    request.VolumeGuids.Add(vol.VolumeGuid);
                    LogManager.Log(eLogLevel.Verbose, "Creating new request. SnapMirror update will be done for volume {0}", vol.VolumeGuid);
                }

                
                //in case of distributed backup we should hit snapmirror update to cluster owner node - since virtual host service is running there
                if (bDistbackup)
                {
                        request.Host = strClusterOwner;
                        // The key matches request.Host, so later calls for the same owner find
                        // this request.
                        hashRequest[strClusterOwner] = request;
                        LogUtility.WriteLog("snapmirror request created  in case of distributed backup for  cluster owner node " + strClusterOwner);
                }
                else
                {
                    request.Host = strHost;
                    // The key is the request's own host, so a later call for that node appends to
                    // this request.
                    hashRequest[request.Host] = request;
                    LogUtility.WriteLog("snapmirror request created for  node " + strHost);
                }
                
            }
        }
    }        
}
