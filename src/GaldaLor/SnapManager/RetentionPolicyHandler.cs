/*
 * Applies a backup retention policy in one of two modes, chosen by whether the policy info holds a
 * delete request. Without one, it asks the repository which backups retention leaves for deletion,
 * turns them into a delete request with one entry per volume group, and submits it to the
 * repository. With one, it walks each backup in that request, deletes per-object metadata, gathers
 * the snapshots of qualifying volumes across all volume groups and deletes them in a single batch.
 * Initialize must run first, because Execute and its helpers read the context, repository and
 * retention settings that Initialize stores in public fields.
 */
using System;
using System.Collections.Generic;

using System.Text.RegularExpressions;
using System.Management;
using SnapMgrHelper;
using SnapDrive;
using Microsoft.Win32;

using SnapDrive.Nsf.Interfaces;

using Microsoft.Practices.EnterpriseLibrary.Caching;
using System.ServiceModel;


namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Handler state lives in public fields shared between calls: Initialize fills policyInfo,
    /// context, retentionInfo and repository, and the methods reached from Execute fill the rest.
    /// </summary>
    public class RetentionPolicyHandler : ISmPolicyHandler
    {
        /// <summary>
        /// Keyed store handed in by Initialize; every lookup below reads from it (context,
        /// repository, delete request, backup request, cluster flag, policy group name and id), so
        /// it must not be null once Execute runs.
        /// </summary>
        public SmPolicyInfo policyInfo = null;
        /// <summary>
        /// Retention settings parsed from the policy_data entry; ApplyRetentionPolicy stops early
        /// only when this is non-null and its bDelete flag is false.
        /// </summary>
        public RetentionInfo retentionInfo = null;
        /// <summary>
        /// Set from the policy info in Initialize and replaced by the backup request's context in
        /// ApplyRetentionPolicy; all report logging and error handling pass it along.
        /// </summary>
        public SmContext context = null;
        /// <summary>
        /// Repository answer filled by ApplyRetentionPolicy; GetDeleteBackupRequests and
        /// GetSnapsQualifyingforRetention read qualified backups from it, so both rely on that call
        /// having run first.
        /// </summary>
        public SmBackupRetentionInfo smBackupRetentionInfo = new SmBackupRetentionInfo();
        /// <summary>
        /// Set as a side effect of IsRetentionPolicyContext; DeleteBackups iterates its BackupList
        /// and DeleteMetadataForIndividualBackup copies its Context, so both need it non-null.
        /// </summary>
        public SmDeleteBackupsRequest delRequest = null;
        /// <summary>
        /// DeleteBackups overwrites this for each backup with that backup's volume groups;
        /// DeleteBackupSnaps iterates whatever it holds last.
        /// </summary>
        public List<SmVolumeGroupInfo> volGroupInfo = new List<SmVolumeGroupInfo>();
        /// <summary>
        /// Snapshot lists keyed by the string form of a volume group id; DeleteBackupSnaps looks
        /// each group up here.
        /// </summary>
        public Dictionary<string, SmSnapList> hashSnaps = new Dictionary<string, SmSnapList>();
        /// <summary>
        /// Returned by GetStatus; DeleteSnaps writes the error code of failed snapshot deletions
        /// into its smResult and appends their messages.
        /// </summary>
        public SmPolicyExecutionStatus status = new SmPolicyExecutionStatus();
        public ISmBackupRepository repository = null;
        /// <summary>
        /// Backs the PolicyName property; the setter replaces it.
        /// </summary>
        public string strPolicy = "Backup Retention policy settings";
        public SmVolumes volInfo = new SmVolumes();

        public RetentionPolicyHandler()
        {
        }

        /// <summary>
        /// Stores the policy info and pulls the context, retention settings and repository out of
        /// it. The context is read first so that report lines and any error passed to
        /// ProcessSmError carry it; a failure part way leaves the later fields at their previous
        /// values.
        /// </summary>
        public virtual void Initialize(SmPolicyInfo info)
        {
            try
            {
                LogManager.Log("RetentionPolicyHandler::Initialize-Enter");
                policyInfo = info;
                context = policyInfo[SmKeys.context] as SmContext;
                LogManager.LogReport("Initializing backup retention policy execution handler..", context);

                // retrieve the retention info object
                SmOperationData opData = policyInfo[SmKeys.policy_data] as SmOperationData;
                // PolicyHelper turns the raw operation data into the RetentionInfo whose bDelete
                // flag ApplyRetentionPolicy checks.
                retentionInfo = PolicyHelper.GetRetentionInfo(opData);

                repository = policyInfo[SmKeys.repository] as ISmBackupRepository;

                LogManager.LogReport("Initialization of backup retention policy execution handler completed successfully.", context);

            }
            catch (Exception e)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while initializing Retention policy handler", e, context);
            }
            finally
            {
                LogManager.Log("RetentionPolicyHandler::Initialize-Exit");
            }
        }

        /// <summary>
        /// Picks the mode for Execute: returns true when the policy info has no delete request, or
        /// when the entry is not an SmDeleteBackupsRequest (the as cast then yields null), and
        /// false otherwise. It also stores that request in the delRequest field, which
        /// DeleteBackups needs, so it must run before DeleteBackups.
        /// </summary>
        public bool IsRetentionPolicyContext()
        {
            try
            {
                LogManager.Log("RetentionPolicyHandler::IsRetentionPolicyContext-Enter");

                delRequest = policyInfo[SmKeys.delete_request] as SmDeleteBackupsRequest;
                if (delRequest == null)
                {
                    return true;
                }

                return false;
            }
            finally
            {
                LogManager.Log("RetentionPolicyHandler::IsRetentionPolicyContext-Exit");
            }
        }

        /// <summary>
        /// Runs one of the two modes picked by IsRetentionPolicyContext: retention evaluation when
        /// no delete request was supplied, or deletion of the supplied backups and their snapshots.
        /// Any exception from either path is passed to ProcessSmError with the current context.
        /// </summary>
        public virtual void Execute()
        {
            try
            {
                LogManager.Log("RetentionPolicyHandler::Execute-Enter");

                bool isRetentionPolicyRequest = IsRetentionPolicyContext();
                if ( isRetentionPolicyRequest)
                {
                    LogManager.LogReport("Processing backup retention policy..", context);

                    // call apply retention policy to find backups and snapshots that have qualify for deletion
                    ApplyRetentionPolicy();

                    LogManager.LogReport("Processing of backup retention policy completed successfully.", context);

                }
                else
                {
                    LogManager.LogReport("Processing deletion of backups..", context);

                    // delete backups and snapshots that were  submitted by another policy execution handler to this object
                    DeleteBackups();

                    LogManager.LogReport("Processing deletion of backups completed successfully.", context);
                }

            }
            catch (Exception e)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while processing retention policy setting.", e, context);
            }
            finally
            {

                LogManager.Log("RetentionPolicyHandler::Execute-Exit");
            }
        }

        /// <summary>
        /// Only logs; no work is stopped.
        /// </summary>
        public virtual void Cancel()
        {
            try
            {
                LogManager.Log("RetentionPolicyHandler::Cancel-Exit");
            }
            finally
            {
                LogManager.Log("RetentionPolicyHandler::Cancel-Exit");
            }
        }

        /// <summary>
        /// Returns the shared status object itself, so its result reflects every snapshot failure
        /// DeleteSnaps has recorded so far.
        /// </summary>
        public virtual SmPolicyExecutionStatus GetStatus()
        {
            try
            {
                LogManager.Log("RetentionPolicyHandler::GetStatus-Enter");

                return status;
            }
            finally
            {
                LogManager.Log("RetentionPolicyHandler::GetStatus-Exit");
            }
        }

        public virtual string PolicyName
        {
            get { return strPolicy; }
            set { strPolicy = value;} 
        } 

        public virtual List<SmVolumeGroupInfo> GetVolumeGroupInfo()
        {
            return null;
        }

        /// <summary>
        /// Returns null here; DeleteBackups treats a null list as an error and stops, and
        /// GetDeleteBackupRequests skips that backup and moves to the next.
        /// </summary>
        public virtual List<SmVolumeGroupInfo> GetVolumeGroupInfo(SmBackup backup, string strHost)
        {
            return null;

        }

        /// <summary>
        /// Returns null here; DeleteBackups and GetSnapsQualifyingforRetention pass the result to
        /// AddSnaps without checking it.
        /// </summary>
        public virtual SmSnapList GetVolSnaps(SmVolumes vol, SmBackup backup)
        {
            return null;
        }

        /// <summary>
        /// Retention mode: asks the repository which backups retention leaves for deletion, builds
        /// one delete request from them through GetDeleteBackupRequests, and submits it. Errors
        /// before the submit go to ProcessSmError; an error in the submit itself is only logged,
        /// and the method then returns normally.
        /// </summary>
        public void ApplyRetentionPolicy()
        {
            try
            {

                LogManager.Log("RetentionPolicyHandler::ApplyRetentionPolicy-Enter");

                // ensure that deletion is enabled
                if ((retentionInfo != null) && (retentionInfo.bDelete == false))
                {
                    LogManager.LogReport("No prior backups will be deleted as retention policy is not selected.", context);
                    return;
                }

                LogManager.LogReport(retentionInfo.Description, context);

                // get retention information
                LogManager.LogReport(string.Format("Evaluating backup retention information.."), context);

                // get retention info
                SmGetRetentionInfoRequest getBackupRetentionInfo = new SmGetRetentionInfoRequest();
                // The policy group name and id come from the policy info as strings; as yields
                // null when an entry is of another type.
                string strPgName = policyInfo[SmBackupMetadata.pg_name] as string;
                string strPgId = policyInfo[SmBackupMetadata.pg_id] as string;
                object opData = policyInfo[SmKeys.policy_data];
                
                SmBackupRequest backupRequest = policyInfo[SmKeys.backup_request] as SmBackupRequest;
                // The cast throws if the cluster entry is null or not a bool, and the outer catch
                // then reports it.
                bool bCluster = (bool)policyInfo[SmKeys.cluster];
                getBackupRetentionInfo.appInstance = backupRequest.AppInstance;
                getBackupRetentionInfo.bCluster = bCluster;
                // From here on the handler's context is the backup request's, replacing the one
                // Initialize stored, so later logs and errors use it.
                context = getBackupRetentionInfo.context = backupRequest.Context;
                getBackupRetentionInfo.lstObjs = backupRequest.AppObjects;
                getBackupRetentionInfo.opData = backupRequest.Data;
                getBackupRetentionInfo.repository = repository;
                getBackupRetentionInfo.strPgId = strPgId;
                getBackupRetentionInfo.strPgName = strPgName;
                getBackupRetentionInfo.context = context;

                // The answer is kept in the smBackupRetentionInfo field because
                // GetDeleteBackupRequests reads it from there next rather than taking it as an
                // argument.
                smBackupRetentionInfo = RepositoryHelper.GetRetentionInfo(getBackupRetentionInfo);

                LogManager.LogReport(string.Format("Evaluation of backup retention information completed successfully."), context);
                RepositoryHelper.LogSmBackupRetentionInfo(smBackupRetentionInfo);

                LogManager.LogReport(string.Format("Creating backup deletion requests.."), context);

                // get delete requests based of information
                SmDeleteBackupsRequest delBackupsRequest = null;
                List<SmDeleteBackupsResponse> lstBackupsResponse = new List<SmDeleteBackupsResponse>();
                // The request holds one SmBackup per volume group of each qualifying backup, with
                // backups deduplicated by VSS snapshot set id.
                delBackupsRequest  = GetDeleteBackupRequests();

                // A null or empty list means nothing qualifies, so the repository is not called.
                if ((delBackupsRequest.BackupList == null) || (delBackupsRequest.BackupList.Count <= 0))
                {
                    LogManager.LogReport("No backups qualify for deletion.", context);
                    return;
                }

                LogManager.LogReport(string.Format("Creation of backup deletion requests completed successfully."), context);

                // Submission errors are caught by the inner try below and only logged, so they
                // never reach ProcessSmError; a null response is likewise only logged.
                SmDeleteBackupsResponse backupDelResponse = null;
                // execute the deletion requests
                try
                {
                LogManager.LogReport(string.Format("Deleting backups {0}..", delBackupsRequest.GetDescription()), context);
                backupDelResponse = repository.DeleteBackups(delBackupsRequest);
                if (backupDelResponse == null)
                {
                    LogManager.LogReport("Error: Delete backups returned null response.", context);
                }
                LogManager.LogReport(string.Format("Deletion of backups completed."), context);
                }
                catch (Exception e)
                {
                    LogManager.LogReport("An error occured while deleting backups.Continuing with rest of the backups. ", e, context);
                }
            }
            catch (Exception e)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while processing the backup retention policy.", e, context);
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occured while processing the backup retention policy.", context);
            }
            finally
            {
                LogManager.Log("RetentionPolicyHandler::ApplyRetentionPolicy-Exit");
            }
        }

        /// <summary>
        /// Deletion mode: for each backup in the supplied delete request, it reads the backup's
        /// metadata, finds its volume groups, deletes per-object metadata and collects the
        /// snapshots of qualifying volumes into one list, then deletes that list once. Failures
        /// inside a single volume group are logged and the next group is tried. The repository's
        /// metadata cache is cleared in finally on every exit path.
        /// </summary>
        public void DeleteBackups()
        {

            try
            {
                LogManager.Log("RetentionPolicyHandler::DeleteBackups-Enter");

                // One list gathers snapshots from all backups and groups, so DeleteSnaps is called
                // once at the end rather than once per group.
                SmSnapList lstSnaps = new SmSnapList();
                // traverse each backup
                Dictionary<string, List<SmVolumeGroupInfo>> dictBakupVolGroupList = new Dictionary<string, List<SmVolumeGroupInfo>>();
                foreach (SmBackup backup in delRequest.BackupList)
                {

                    LogManager.LogReport(string.Format("Retrieving backup information.."), context);
                    LogManager.LogReport(string.Format("processing  backup " + backup.GetDescription() +" for delete"), context);

                    // retrieve the metadata for the backup
                    SmGetDelInfoRequest getDeleteInfo = new SmGetDelInfoRequest();
                    getDeleteInfo.appInstance = delRequest.AppInstance;

                    SmGetBackupInfoRequest infoRequest = new SmGetBackupInfoRequest();
                    infoRequest.AppInstance = delRequest.AppInstance;
                    // Only the first application object is used to look up the backup, so each
                    // entry in BackupList needs at least one.
                    infoRequest.AppObject = backup.AppObjectList[0];
                    infoRequest.BackupId = backup.BackupId;
                    // The repository's copy of the backup supplies the snapname used in the cache
                    // key, and that copy is what GetVolumeGroupInfo receives.
                    SmGetBackupInfoResponse infoResponse = repository.GetBackupInfo(infoRequest);

                    LogManager.LogReport(string.Format("Retrieval of backup information completed successfully."), context);
                    LogManager.LogReport(string.Format("Retrieving volume group information for the components involved in the backup.."), context);
                    string strBackupVSSSnapshotSetId = infoResponse.Backup.Metadata[SmBackupMetadata.snapname].Value;
                    string strBackupKey = string.Format("{0}_{1}", backup.BackupId, strBackupVSSSnapshotSetId);
                    if (!dictBakupVolGroupList.ContainsKey(strBackupKey))
                    {
                        LogManager.Log("Volume group info does not exist. Creating it for this backup");
                        volGroupInfo = GetVolumeGroupInfo(infoResponse.Backup, delRequest.AppInstance.Name);
                        LogManager.Log("Vol Group for VM " + infoRequest.AppObject.Name);
                        foreach(SmVolumeGroupInfo vinf in volGroupInfo)
                        {
                            LogManager.Log(eLogLevel.Verbose, "volGroup :"+ vinf);
                        }
                        dictBakupVolGroupList.Add(strBackupKey, volGroupInfo);
                    }
                    else
                    {
                        LogManager.Log("Volume group info already exist");
                        volGroupInfo = dictBakupVolGroupList[strBackupKey];
                    }
                    // A missing or empty group list ends the whole method, not just this backup,
                    // so the shared snapshot deletion below does not run even for snapshots
                    // gathered from earlier backups; the finally block still clears the cache.
                    if ((volGroupInfo == null) || (volGroupInfo.Count <= 0))
                    {
                        SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: No Volume Group information could be retrieved from backup metadata.");
                        return;
                    }

                    LogManager.LogReport(string.Format("Retrieval of volume group information for the components involved in the backup completed successfully."), context);

                    // Each group is handled in its own try, so a failing group leaves the other
                    // groups and the snapshots already collected in place.
                    for (int ivolGrp = 0; ivolGrp < volGroupInfo.Count; ivolGrp++)
                    {

                        try
                        {
                        LogManager.Log("Processing Volume Group : " + ivolGrp);
                        if (LogManager.IsLogLevelVerbose() == true)
                        {
                            LogManager.Log(eLogLevel.Verbose, "Volume Group Details : " + volGroupInfo[ivolGrp].ToString());
                            RepositoryHelper.LogVolGroupInfo(volGroupInfo[ivolGrp]);
                        }
                        LogManager.LogReport(string.Format("Retrieving backup deletion information.."), context);
                        // getDeleteInfo is reused across groups; only its object list changes per
                        // group, while the repository and the delete request's context are simply
                        // set again.
                        getDeleteInfo.lstObjs = volGroupInfo[ivolGrp].GetSmObjects();
                        getDeleteInfo.repository = repository;
                        getDeleteInfo.context = delRequest.Context;
                        SmBackupDelInfo delInfo = null;
                        LogManager.Log("Retrieving deletion information..");
                        delInfo = RepositoryHelper.GetDeletionInfo(getDeleteInfo);
                        LogManager.Log("Retrieving deletion information-Done");
                        LogManager.Log("Deletion Info:");
                        RepositoryHelper.LogSmBackupDelInfo(delInfo);
                        LogManager.LogReport(string.Format("Retrieval of backup deletion information completed successfully."), context);

                        //// delete the metadata for the backup that qualifies for retention
                        DeleteMetadataForIndividualBackup(delInfo, backup);


                        // Metadata is removed before this group's snapshots are worked out, so a
                        // later failure in the same group still leaves the metadata deleted.
                        LogManager.LogReport(string.Format("Retrieving volumes qualifying for snapshot deletion based of volume grouping.."), context);

                        SmVolumes volQualified = null;
                        SmBackup backupUpdated = null;
                        // delInfo picks which of the group's volumes can lose their snapshots for
                        // this backup and returns them with an adjusted backup; GetVolSnaps then
                        // turns the pair into snapshots.
                        delInfo.GetVolumesforSnapDeletion(delRequest, volGroupInfo[ivolGrp], backup, out volQualified, out backupUpdated);

                        LogManager.LogReport(string.Format("Retrieval of volumes qualifying for snapshot deletion based of volume grouping completed successfully."), context);

                        LogManager.LogReport(string.Format("Retrieving snapshots for deletion.."), context);

                        lstSnaps.AddSnaps(GetVolSnaps(volQualified, backupUpdated));
                        // Because lstSnaps accumulates across groups and backups, this count
                        // covers everything gathered so far, not only this group.
                        if ((lstSnaps == null) || (lstSnaps.snaps == null) || (lstSnaps.snaps.Count <= 0))
                        {
                            LogManager.LogReport(string.Format("No snapshots qualified for deletion."), context);
                         continue;
                        }
                        LogManager.LogReport(string.Format("Retrieval of snapshots for a volume group is completed successfully and added in snapshot list for delete"), context);
                        }
                        catch(Exception e)
                        {
                            LogManager.LogReport(string.Format("An error occured while finding backups for volume group."), e, context);
                        }
                    }
                }


                // Runs even when some groups failed; DeleteSnaps returns without work if the list
                // is empty.
                try // to delete this single list of snapshots across the volume groups
                {
                    LogManager.LogReport("Deleting all snapshots...", context);
                    LogManager.Log("Snap getting deleted : " + lstSnaps.GetDescription());
                    LogManager.NotifyEvent(delRequest.Id.Id, "Deleting snapshots list...", context);
                    this.DeleteSnaps(lstSnaps);
                    LogManager.LogReport(string.Format("Deletion of all snapshots completed successfully."), context);
                }
                catch (Exception e)
                {
                    LogManager.LogReport(string.Format("An error occured while deleting snapshot list"), e, context);
                }
            }
            catch (Exception e)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while deleting backups.", e, context);
            }
            finally
            {
                // Runs on every exit, including the early return when no volume groups are found.
                this.repository.ClearMetadataCache();
                LogManager.Log("RetentionPolicyHandler::DeleteBackups-Exit");
            }
        }

        /// <summary>
        /// Collects the snapshots to delete for one volume group from the retention answer stored
        /// by ApplyRetentionPolicy. Each object in the group contributes its qualified backups; a
        /// backup id already seen for an earlier object is skipped, and each new backup's
        /// qualifying volumes are turned into snapshots through GetVolSnaps. A null group gives an
        /// empty list, and on an exception the snapshots gathered so far are returned after
        /// ProcessSmError.
        /// </summary>
        public SmSnapList GetSnapsQualifyingforRetention(SmVolumeGroupInfo volGroup)
        {
            SmSnapList snapList = new SmSnapList();
            try
            {
                LogManager.Log("RetentionPolicyHandler::GetSnapsQualifyingforRetention-Enter");

                if (volGroup == null)
                {
                    return snapList;
                }
                // traverse the smobjInfos belonging to this volum group
                Dictionary<string, SmBackup> hashBackups = new Dictionary<string, SmBackup>();
                foreach (SmObjVolumeInfo objInfo in volGroup.objInfo)
                {
                    // get the list of backups. yes there is only one object
                    List<SmBackup> lstBackups = smBackupRetentionInfo.GetQualifiedBackups(objInfo.obj);
                    List<SmBackup> lstPGBackups = smBackupRetentionInfo.GetPgBackups(objInfo.obj);
                    foreach (SmBackup backup in lstBackups)
                    {
                        SmBackup bkpSaved = null;

                        // if already transversed...
                        bool bExists = hashBackups.TryGetValue(backup.BackupId, out bkpSaved);
                        if (bExists)
                        {
                            continue;
                        }
                        // make this as processed
                        hashBackups[backup.BackupId] = backup;

                        // find the volume that falls under this volume group, to perform deletion and also mark the volumes that qualify for deletion in the backup
                        SmVolumes vols = smBackupRetentionInfo.GetVolumesforSnapDeletion(backup, volGroup, objInfo);
                        SmSnapList snaps = GetVolSnaps(vols, backup);
                        snapList.AddSnaps(snaps);

                    }
                }

                return snapList;

            }
            catch (Exception e)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while qualifying snaps for retention.", e, context);
                return snapList;
            }
            finally
            {
                LogManager.Log("RetentionPolicyHandler::GetSnapsQualifyingforRetention-Exit");
            }

        }

        /// <summary>
        /// Groups snapshots by the node that owns their volume, keyed by node name. Non-shared
        /// volumes belong to this machine. For shared ones the owner comes from a per-call cache,
        /// otherwise from the cluster physical disk resource via WMI, and failing that from
        /// DiskManagementService.GetDiskInfo. A snapshot whose owner cannot be found either way is
        /// logged and left out of every list.
        /// </summary>
        private Dictionary<string, SmSnapList> GetOwnerSnapsList(SmSnapList lstSnaps)
        {
            Dictionary<string, SmSnapList> ownerSnapsList = new Dictionary<string, SmSnapList>();

            // get the owner node name for each snap and store them in a list
            // note that if the volume is not shared, no need to call SDAPI - server name would be the owner. To avoid exception in GetDiskInfo calls for non-cluster scenarios

            Dictionary<string, string> volOwnerNameCache = new Dictionary<string, string>();

            foreach (SmSnap snap in lstSnaps.snaps)
            {
                // delete request for the snap
                SmDeleteSnapRequest snapDeleteReq = new SmDeleteSnapRequest(snap);
                string strSnapOwner = null;

                // Example: snapshot A on a local volume goes under this machine's name; B on
                // shared volume V triggers a lookup, and C, also on V, then finds V's owner in the
                // cache. A volume whose lookup fails is not cached, so each of its snapshots
                // retries the lookup.
                if (snap.IsShared == true)
                {
                    try
                    {
                        LogManager.Log(eLogLevel.Info, "Volume {0} is shared. Will find the owner node..", snap.VolumeGuid);
                        if (volOwnerNameCache.ContainsKey(snap.VolumeGuid) == true)
                        {
                            strSnapOwner = volOwnerNameCache[snap.VolumeGuid];
                            LogManager.Log(eLogLevel.Info, "owner found in the cache as {0}", strSnapOwner);
                        }
                        else
                        {
                            // The WMI call takes a plain volume GUID, so the unique volume name is
                            // converted first.
                            string volumeGuid = SMConfigData.GetVolumeGuidFromUniqueVolumeName(snap.VolumeGuid);
                            strSnapOwner = SMWMIClusterWrapper.GetPhysicalDiskResourceOwner(Environment.MachineName, volumeGuid);
                        }

                    }
                    catch (Exception ex)
                    {
                        LogManager.Log(eLogLevel.Info, "Failed to find the physical disk resource owner for volume {0} using WMI.", snap.VolumeGuid);
                        LogManager.LogEx(ex);
                    }

                    // An empty owner here covers both an exception above and a lookup that
                    // returned nothing.
                    if (string.IsNullOrEmpty(strSnapOwner) == true) // if WMI fails OR snapManager is running on Cluster node
                    {
                        string fqdn = string.Empty;
                        try
                        {
                            // A mount point is preferred as the disk identifier, and the volume
                            // GUID is used when there is none.
                            if (string.IsNullOrEmpty(snap.MountPoint) == false)
                            {
                                LogManager.Log(eLogLevel.Info, "Will use SDAPI with volume mount point to find the disk owner");
                                fqdn = snap.MountPoint;
                            }
                            else
                            {
                                LogManager.Log(eLogLevel.Info, "Will use SDAPI with volume GUID to find the disk owner");
                                fqdn = snap.VolumeGuid;
                            }

                             DiskManagementService diskAPI = new DiskManagementService(Environment.MachineName);
                            DiskInfo diskInfo = null;
                            // GetDiskInfo is asked, on this machine, about the disk named by the
                            // mount point or GUID; its OwnerNode becomes the snapshot's owner.
                            diskAPI.GetDiskInfo(Environment.MachineName, fqdn, out diskInfo);

                            if (diskInfo == null)
                            {
                                SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: DiskManagementService::GetDiskInfo returned null.");
                            }
                            strSnapOwner = diskInfo.OwnerNode;
                            if (string.IsNullOrEmpty(strSnapOwner) == true)
                            {
                                SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: Disk owner node is null / empty.");
                            }
                        }
                        catch (Exception ex)
                        {
                            LogManager.Log(eLogLevel.Info, "Failed to find owner for volume {0} using SDAPI.", fqdn);
                            LogManager.LogEx(ex);
                            LogManager.LogReport(string.Format("Failed to delete snapshot {0} for volume {1} [Storage system = {2}, Storage system volume = {3}].", snap.strSnap, fqdn, snap.StorageSystem, snap.Volume), context);
                            // continue skips the caching and grouping below, so this snapshot is
                            // dropped from the result.
                            continue;
                        }
                    }

                    // just to ensure that we will not call WMI / SDAPI 2 times for shared volumes
                    volOwnerNameCache[snap.VolumeGuid] = strSnapOwner;
                }
                else
                {
                    strSnapOwner = Environment.MachineName;
                }


                // add the snap to the list that is relevant for the owner
                if (ownerSnapsList.ContainsKey(strSnapOwner) == true)
                {
                    LogManager.Log(eLogLevel.Info, " Snapshot " + snap.strSnap + ", Owner " + strSnapOwner);
                    ownerSnapsList[strSnapOwner].AddSnap(snap);
                }
                else
                {
                    LogManager.Log(eLogLevel.Info, "snapshot " + snap.strSnap + ", Owner " + strSnapOwner);
                    // The first snapshot seen for an owner creates that owner's list.
                    SmSnapList lst = new SmSnapList();
                    lst.AddSnap(snap);
                    ownerSnapsList[strSnapOwner] = lst;
                }

            }

            return ownerSnapsList;
        }
        /// <summary>
        /// Deletes a list of snapshots in one batch call and reports each result. Each snapshot
        /// becomes a delete request adjusted by SmSnapDriveHelper; the whole list goes to
        /// SnapManagementService.DeleteSnapshot, and the request and response lists are handed to a
        /// DeleteNotificationHandler. A null or empty input returns before any of this.
        /// </summary>
        public void DeleteSnaps(SmSnapList lstSnaps)
        {
            try
            {
                LogManager.Log("RetentionPolicyHandler::DeleteSnaps-Enter");

                LogManager.LogReport(string.Format("Processing deletion of backup snapshots.."), context);

                // check if there is anythign to do
                if ((lstSnaps == null) || (lstSnaps.snaps == null) || (lstSnaps.snaps.Count <= 0))
                {
                    LogManager.LogReport(string.Format("No snapshots need to be deleted"), context);
                    return;
                }
                // notify the GUI about the deletion of backups
                DeleteNotificationHandler notifyObj = new DeleteNotificationHandler(context);
                try 
                {
                    // One call on this service covers every snapshot in the list, whatever storage
                    // system each one is on.
                    SnapManagementService snapAPI = new SnapManagementService("localhost");

                    // process the deletion of snapshot on a server by server basis
                    List<SmDeleteSnapRequest> delRequestList = new List<SmDeleteSnapRequest>();
                    foreach (SmSnap snap in lstSnaps.snaps)
                    {
                        // form a delete request for the snap
                         SmDeleteSnapRequest snapDeleteReq = new SmDeleteSnapRequest(snap);
                        // The request is passed by ref together with its own Description, so the
                        // helper may replace the request object itself.
                        SmSnapDriveHelper.ModifySmSnapDeleteSnapRequest(ref snapDeleteReq, snapDeleteReq.Description);
                        
                        delRequestList.Add(snapDeleteReq);
                        LogManager.LogReport(string.Format("Deleting snapshot: [{0}] ", snapDeleteReq.Description), context);
                    }

                    // The request list is given to the notifier before the call, so it is already
                    // set if DeleteSnapshot throws.
                    notifyObj.deleteRequestList = delRequestList;
                    
                        List<SmDeleteSnapResponse> delResponseList = snapAPI.DeleteSnapshot(delRequestList);

                        notifyObj.deleteResponseList = delResponseList;
                        // BeginExecute is reached only after the batch call returns; EndExecute in
                        // finally runs in either case.
                        notifyObj.BeginExecute();
                        foreach (SmDeleteSnapResponse delResponse in delResponseList)
                        {
                            if (delResponse == null)
                            {
                                LogManager.LogReport("Error: Delete snapshot returned null response ", context);
                            }
                            else if (delResponse.Result.Failed() == true)
                            {
                                LogManager.LogReport("An error occurred while deleting snapshots  " + delResponse.SnapName, context);
                                LogManager.Log("Error:  deleting snapshots  failed , Snapshot name :  " + delResponse.SnapName+ "  Storage System " + delResponse.StorageSystemName + "  Volume  " + delResponse.StorageVolumeName + "  Error code : " + delResponse.Result._errorCode + " Error Message  " + delResponse.Result._message);
                                // Each failure overwrites the error code, so the last failure's
                                // code wins, while messages accumulate one per line. Example:
                                // failures with codes 5 then 9 leave code 9 and both messages.
                                status.smResult._errorCode = delResponse.Result._errorCode;
                                status.smResult._message = status.smResult._message + System.Environment.NewLine + delResponse.Result._message;
                              }
                            else
                            {
                                LogManager.LogReport(string.Format("Deletion of snapshot: [{0}] completed successfully. ", delResponse.SnapName), context);
                            }

                        }
                    
                }
                catch (Exception e)
                {
                    // The exception is recorded on the notifier and then only logged; it does not
                    // reach the outer catch.
                    notifyObj.deleteException = e;
                    LogManager.LogReport("An error occurred while deleting snapshot. continuing with rest of the snapshots(if any)", e, context);
                }
                finally
                {
                    notifyObj.EndExecute();
                }

                LogManager.LogReport("Processing deletion of backup snapshots-Done", context);
            }
            catch (Exception e)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while deleting snapshots.", e, context);
            }
            finally 
            {
                LogManager.Log("RetentionPolicyHandler::DeleteSnaps-Exit");
            }
        }

        /// <summary>
        /// Deletes snapshots group by group from volGroupInfo, using the hashSnaps list stored
        /// under each group's id. Unlike DeleteBackups, it calls DeleteSnaps once per group.
        /// </summary>
        public void DeleteBackupSnaps()
        {

            try
            {
                LogManager.Log("RetentionPolicyHandler::DeleteBackupSnaps-Enter");

                LogManager.LogReport("Processing deletion of backup snapshots..", context);

                // for each volume group - delete the snapshots. for running cluster - the wrapper will issue the commands to its component cluster nodes
                foreach (SmVolumeGroupInfo volGroup in volGroupInfo)
                {

                    LogManager.LogReport(string.Format("Processing deletion of backup snapshots for volume group: {0}", volGroup.GetDescription()), context);

                    // check if the snap exist for the volume group
                    SmSnapList lstSnaps = hashSnaps[volGroup.id.ToString()];
                    if (lstSnaps == null)
                    {
                        LogManager.LogReport(string.Format("No snapshots need to be deleted for volume group: {0}", volGroup.GetDescription()), context);
                        continue;
                    }

                    LogManager.LogReport(string.Format("Invoking Delete snapshots.."), context);

                    // delete the snap for each owner that the snap object belongs to
                    DeleteSnaps(lstSnaps);

                    LogManager.LogReport(string.Format("Invocation of Delete snapshots-Done"), context);

                    LogManager.LogReport(string.Format("Processing deletion of backup snapshots for volume group: {0}-Done", volGroup.GetDescription()), context);

                }

                LogManager.LogReport("Processing deletion of backup snapshots-Done", context);

            }
            catch (Exception e)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while deleting backup snapshots.", e, context);
            }
            finally
            {
                LogManager.Log("RetentionPolicyHandler::DeleteBackupSnaps-Exit");
            }

        }

        /// <summary>
        /// Removes repository metadata, not snapshots, for the objects of one backup. Each entry in
        /// the deletion info whose object also appears in the backup's object list gets its own
        /// metadata-only request carrying the backup id and that single object. Example: a backup
        /// of X and Y, with entries for X, Y and Z, sends two requests, one for X and one for Y. A
        /// failing request is logged and the next entry is tried. The delRequest field must be set,
        /// because its Context is copied.
        /// </summary>
        public void DeleteMetadataForIndividualBackup(SmBackupDelInfo smBackupDelInfo /* delete info = contains all backup to delete*/, SmBackup backup)
        {
            try
            {
                LogManager.Log("RetentionPolicyHandler::DeleteMetadataForIndividualBackup-Enter");
                LogManager.LogReport(string.Format("Deleting backup metadata.."), context);

                 foreach(KeyValuePair<string, SmObjBackupInfo> hashInfo in  smBackupDelInfo.hashDelInfo)
                 {
                                       bool exist = SmObject.Exists(backup.AppObjectList, hashInfo.Value.smObj);
                                       if (exist)
                                       {
                                           SmObjBackupInfo smObjBackupInfo = hashInfo.Value;
                                           try
                                           {
                                               LogManager.LogReport(string.Format("Deleting backup metadata for backup: [{0}]..", backup.BackupId), context);

                                               SmDeleteBackupsRequest delBackupReq = new SmDeleteBackupsRequest();
                                               delBackupReq.AppInstance = smObjBackupInfo.appInstance;
                                               delBackupReq.Filter = new SmFilter();
                                               delBackupReq.Filter.Data[SmKeys.delete_metadata_only, Types._str] = "true";
                                               delBackupReq.Context = delRequest.Context;

                                                // A fresh SmBackup narrows each request to one
                                                // object of the backup, so that request does not
                                                // touch the backup's other objects.
                                                SmBackup bak = new SmBackup();

                                                LogManager.LogReport(string.Format("Getting backup metadata for backup: [{0}]..", backup.BackupId), context);

                                               bak.AppObjectList = new List<SmObject>();
                                               bak.AppObjectList.Add(smObjBackupInfo.smObj);
                                               
                                               bak.BackupId = backup.BackupId;

                                               delBackupReq.BackupList.Add(bak);

                                               SmDeleteBackupsResponse delResponse = repository.DeleteBackups(delBackupReq);

                                               // ensure that there is no error
                                               if (delResponse == null)
                                               {
                                                   // If ProcessSmError throws here, the inner catch
                                                   // logs it like any other failure and the loop moves
                                                   // on.
                                                   SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while deleting backup metadata.The deletebackup response is null.", context);
                                               }

                                               LogManager.LogReport(string.Format("Deletion of backup metadata for backup: [{0}]-Done.", backup.BackupId), context);
                                               
                                           }
                                           catch (Exception e)
                                           {
                                               LogManager.LogReport("An error occured while deleting backup metadata.Continuing with rest of the backups..", e, context);
                                           }
                                       }
                           
                 }

            }
            catch (Exception e)
            {
                
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while deleting metadata for backup", e, context);
               
            }
            catch
            {

                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occured while deleting metadata for backup", context);
                
            }
            finally
            {
                LogManager.Log("RetentionPolicyHandler::DeleteMetadataForIndividualBackup-Exit");
            }

        }

        /// <summary>
        /// Builds one delete request from the retention answer. Qualified backups of every object
        /// are deduplicated by VSS snapshot set id, or by backup id when no set id is present. Each
        /// remaining backup gets one SmBackup per volume group, carrying the same id and time and
        /// only those objects of the group that have the backup. On an exception, the request built
        /// so far is returned after ProcessSmError.
        /// </summary>
        private SmDeleteBackupsRequest GetDeleteBackupRequests()
        {
            // This local shadows the delRequest field, so building the retention request leaves
            // the field untouched.
            SmDeleteBackupsRequest delRequest = new SmDeleteBackupsRequest();
            try
            {
                LogManager.Log("RetentionPolicyHandler::GetDeleteBackupRequests-Enter");
                LogManager.LogReport(string.Format("Retrieving backup deletion request.."), context);

                Dictionary<string, SmBackup> amlteredBackupLIst = new Dictionary<string, SmBackup>();

                foreach (KeyValuePair<string, SmObjBackupRetentionInfo> hashRetInfo in smBackupRetentionInfo.hashRetentionInfo)
                {
                    LogManager.Log(string.Format("Application object id : {0}", hashRetInfo.Key));
                    LogManager.Log(eLogLevel.Verbose, "SmObjBackupRetentionInfo:");
                    RepositoryHelper.LogSmObjBackupRetentionInfo(hashRetInfo.Value);
                    // Set once per object, but always to this handler's context.
                    delRequest.Context = this.context;
                    
                    // create backup deletion requests
                    foreach (SmBackup backup in hashRetInfo.Value.qualifiedBackups)
                    {
                        LogManager.Log(string.Format("Backup id: {0}", backup.BackupId));

                        // get filtered list for volume group
                        string backupVssSnapshotSetId = backup.Metadata[SmBackupMetadata.VssSnapshotSetId, Types._str];
                        string backupKey = string.Empty;

                        // Example: backups 3 and 4 that both carry snapshot set id S share the key
                        // S, so 4 is skipped; a backup without a set id is keyed by its own id.
                        if (string.IsNullOrEmpty(backupVssSnapshotSetId) == true)
                        {
                            LogManager.Log(eLogLevel.Info, "VSS snapshot set id is not set in the backup. Will use backup id {0} as the key!", backup.BackupId);
                            backupKey = backup.BackupId;
                        }
                        else
                        {
                            LogManager.Log(eLogLevel.Info, "VSS snapshot set id is set in the backup. Will use VSS snapshot set id {0} as the key!", backupVssSnapshotSetId);
                            backupKey = backupVssSnapshotSetId;
                        }

                        SmBackup tempBackup = null;
                        bool bExists;

                        LogManager.Log(eLogLevel.Verbose, "Checked if already transversed..");
                        bExists = amlteredBackupLIst.TryGetValue(backupKey, out tempBackup);
                        if (bExists == true)
                        {
                            // already transversed
                            LogManager.Log(eLogLevel.Verbose, "It is already transversed..continuing..");
                            continue;
                        }
                        LogManager.Log(eLogLevel.Verbose, "Not already transversed..adding to transversed list");
                        // amlteredBackupLIst is shared across all objects, so a backup that
                        // qualifies for several objects is expanded only once.
                        amlteredBackupLIst[backupKey] = backup;
                        
                        // get the filterd list for volume group
                        LogManager.Log("Calling GetVolumeGroupInfo..");
                        List<SmVolumeGroupInfo> volumeGroupList =  GetVolumeGroupInfo(backup, hashRetInfo.Value.appInstance.Name);
                        if (volumeGroupList == null )
                        {
                            LogManager.Log("Error: GetVolumeGroupInfo returned null..continuing with the next backup.");
                            continue;
                        }

                        // Example: backup 3 spread over two volume groups yields two entries in
                        // BackupList, both with id 3 and each holding its own group's objects.
                        foreach (SmVolumeGroupInfo volumeGroup in volumeGroupList)
                        {
                            LogManager.Log("Processing Volume Group: ");
                            RepositoryHelper.LogVolGroupInfo(volumeGroup);

                            SmBackup volumeGroupBackup = new SmBackup();
                            volumeGroupBackup.AppObjectList = new List<SmObject>();
                            volumeGroupBackup.BackupId = backup.BackupId;
                            volumeGroupBackup.BackupTime = backup.BackupTime;
                            
                            // AppInstance is assigned for each group visited, even one skipped
                            // below, so the request ends up with the instance of the last object
                            // whose groups were visited.
                            delRequest.AppInstance = hashRetInfo.Value.appInstance;
                            LogManager.Log(string.Format("Backup Time: {0}", volumeGroupBackup.BackupTime));
                            LogManager.Log(string.Format("Backup Id: {0}", volumeGroupBackup.BackupId));
                            LogManager.Log(string.Format("Backup Name: {0}", backup.BackupName));
                            LogManager.Log("Retrieving the list of objects in the volume group that has the backup..");
                            List<SmObject> lstObjs = smBackupRetentionInfo.GetObjectsThatHaveTheBackup(volumeGroup, backup);
                            // A group in which no object has this backup adds nothing to the
                            // request.
                            if ((lstObjs == null) || (lstObjs.Count <= 0))
                            {
                                LogManager.Log("Error: No object in the volume group has the backup. Will not add a delete backup request.");
                                continue;
                            }

                            LogManager.Log("Retrieval of the list of objects in the volume group that has the backup completed successfully.");

                            volumeGroupBackup.AppObjectList.AddRange(lstObjs);
                            LogManager.Log("Adding to the list of  backup objects in request..");
                            delRequest.BackupList.Add(volumeGroupBackup);
                            LogManager.Log("Adding to the list of  backup objects in request-Done");
                          

                        }
                    }
                }

                return delRequest;
            }
            catch (Exception e)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while creating backup deletion requests.", e, context);
            
                return delRequest;
            }
            finally
            {
                LogManager.Log("RetentionPolicyHandler::GetDeleteBackupRequests-Exit");
            }
        }

        }
    }
