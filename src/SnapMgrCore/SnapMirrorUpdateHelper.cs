/*
 * Drives SnapMirror and SnapVault updates for a list of requests, retrying each update while the
 * storage reports that another transfer is in progress. StartSnapMirrorUpdateThread walks the
 * requests and calls InvokeSnapMirrorUpdate. That method asks ReplicationMgmtService to update the
 * mirrors and drops the volume GUIDs that succeeded. If a transfer is busy, it waits in
 * SnapMirrorRelationTransferring and then calls itself again. SnapMirrorRelationTransferring polls
 * GetSnapMirrorStatus, which builds its volume list from the request's snapshot locator for a
 * vault update, or from the htvolStorage table that GetStorageVolumeFromVolumeName fills from
 * SnapDrive discovery for a mirror update. The instance shares context, nRetry and htvolStorage
 * across these calls, so each call on one instance depends on the state the others left.
 */
using System;
using SDServiceProxy;
using System.Collections;
using System.Collections.Generic;
using SnapMgrHelper;
using GaldaLor.SnapManager;
using System.Threading;

namespace SnapMgrCore
{
    public class SnapMirrorUpdateHelper
    {
        /// <summary>
        /// Replaced by the request's context when a thread run starts; used for report logging and
        /// by the error handlers.
        /// </summary>
        private SmContext context = new SmContext();
        /// <summary>
        /// Counts retries for the current request. StartSnapMirrorUpdateThread resets it for each
        /// request, and InvokeSnapMirrorUpdate increments it before each recursive retry; it is
        /// then logged as the retry count.
        /// </summary>
        int nRetry = 0;
        /// <summary>
        /// Maps "system:volume" keys to discovered StorageVolume objects. Only
        /// GetStorageVolumeFromVolumeName writes it, and GetSnapMirrorStatus reads it on the mirror
        /// (non-vault) path, so it must be filled before status is polled for a mirror update.
        /// </summary>
        Hashtable htvolStorage = new Hashtable();


        /// <summary>
        /// Takes an Object so it fits a parameterized thread start. The argument must be an
        /// UpdateMirrorInternalRequest, or the cast below throws before the try block and outside
        /// its handlers.
        /// </summary>
        public void StartSnapMirrorUpdateThread(Object UpdMirrorIntRqst)
        {
            UpdateMirrorInternalRequest updateMirrorInternalRqst = new UpdateMirrorInternalRequest();
            updateMirrorInternalRqst = (UpdateMirrorInternalRequest)UpdMirrorIntRqst;
            List<SmUpdateMirrorRequest> smUpdateMirrorRqstList = new List<SmUpdateMirrorRequest>();
            // The list is copied, but its elements are the same request objects, so GUID removals
            // made in InvokeSnapMirrorUpdate are visible in these requests.
            smUpdateMirrorRqstList.AddRange(updateMirrorInternalRqst.SmUpdateMirrorRequestList);

            context = updateMirrorInternalRqst.Context;

            // One try covers the whole loop, so an exception on one request ends processing of
            // every request after it.
            try
            {
                LogUtility.WriteLog(string.Format("SnapMirrorUpdateHelper::StartSnapMirrorUpdateThread - Enter"));
                string LogMsg;

                foreach (SmUpdateMirrorRequest smUpdateMirrorRqst in smUpdateMirrorRqstList)
                {
                    //General Reset
                    nRetry = 0;

                    LogManager.LogReport(string.Format("Host: {0}", smUpdateMirrorRqst.Host), context);
                   //changes for snapvault integration
                    LogMsg = "";
                    // A non-empty SourceSnapshotName marks the request as a vault update;
                    // otherwise it is logged as a volume SnapMirror update.
                    if (smUpdateMirrorRqst.SourceSnapshotName != null && !smUpdateMirrorRqst.SourceSnapshotName.Equals(""))
                    {
                        LogMsg = "invoking Vault update for snapshot : " + smUpdateMirrorRqst.SourceSnapshotName + " for Host: " + smUpdateMirrorRqst.Host +    " Volume Guids : " + String.Join(",", smUpdateMirrorRqst.VolumeGuids.ToArray());
                    }
                    else
                    {
                             LogMsg = "invoking snapmirror update for VOLUME : " + String.Join(",", smUpdateMirrorRqst.VolumeGuids.ToArray()) + "for Host: " + smUpdateMirrorRqst.Host + " Volume Guids : " + String.Join(",", smUpdateMirrorRqst.VolumeGuids.ToArray());
                    }
                    // Each message goes both to the context report and to the log file.
                    LogManager.LogReport(LogMsg, context);
                    LogUtility.WriteLog(LogMsg);

                    //Invoke Snapmirror update with retries
                    InvokeSnapMirrorUpdate(smUpdateMirrorRqst, false);
                    //changes for snapvault integration
                    if (smUpdateMirrorRqst.SourceSnapshotName != null && !smUpdateMirrorRqst.SourceSnapshotName.Equals(""))
                    {
                        // nRetry now holds the number of recursive retries made for this request.
                        LogMsg = "COMPLETED Vault update for SNAPSHOT : " + smUpdateMirrorRqst.SourceSnapshotName + " |  Retries for Update=" +
                            nRetry.ToString();
                    }
                    else
                    {
                     // By now VolumeGuids lists only the GUIDs that did not get error code 0,
                     // because InvokeSnapMirrorUpdate removes the successful ones.
                     LogMsg = "COMPLETED SnapMirror update for VOLUME : " + String.Join(",", smUpdateMirrorRqst.VolumeGuids.ToArray()) + " |  Retries for Update=" +
                        nRetry.ToString();
                    }
                    LogManager.LogReport(LogMsg, context);
                    LogUtility.WriteLog(LogMsg);
                }


            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("StartSnapMirrorUpdateThread exception - ", ex, context);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured in StartSnapMirrorUpdateThread.",
                    context);
            }
            finally
            {
                LogUtility.WriteLog(string.Format("SnapMirrorUpdateHelper::StartSnapMirrorUpdateThread - Exit"));
            }
        }


        /// <summary>
        /// Returns the response of its own first UpdateMirrors call, or a new empty response when
        /// the transfer status cannot be read. If an exception is caught, it returns whatever
        /// response it held at that point. bDiscoveredVolume is false on the first call and passed
        /// as true into retries once discovery has run, so discovery happens at most once per chain
        /// of retries.
        /// </summary>
        public SmUpdateMirrorResponse InvokeSnapMirrorUpdate(SmUpdateMirrorRequest request, bool bDiscoveredVolume)
        {
            SmUpdateMirrorResponse response = null;
            try
            {
                if (request.SourceSnapshotName != null && !request.SourceSnapshotName.Equals(""))
                {
                    LogUtility.WriteLog(string.Format("SnapMirrorUpdateHelper::InvokeSnapMirrorUpdate - Host: {0}",request.Host));
                }
                else
                {
                     LogUtility.WriteLog(string.Format("SnapMirrorUpdateHelper::InvokeSnapMirrorUpdate Vault of snapshot  - Host: {0}", request.Host));
                }
               
                LogUtility.WriteLog("Initiating snapmirror update..");
                ReplicationMgmtService replicationMgmtService = new ReplicationMgmtService(request.Host);
                response = replicationMgmtService.UpdateMirrors(request);
                if (response == null)
                {
                    LogUtility.WriteLog("SnapMirrorUpdateHelper::InvokeSnapMirrorUpdate   - An error occured while executing Snapmirror update request.The Snapmirror update response is null.");
                }
                else
                {
                    // Collects one line per volume result; the transfer check below reads the
                    // whole collected text.
                    string updateStatusMessage = "";

                    bool transferring = false;
                    foreach (SmUpdateMirrorStatus status in response.Status)
                    {
                        // Statuses without a Result are skipped entirely, so their GUIDs stay in
                        // the request.
                        if (status.Result != null)
                        {
                            {
                                if (updateStatusMessage.Length > 0)
                                    updateStatusMessage += Environment.NewLine;
                                updateStatusMessage += "VolumeGuid: " + status.VolumeGuid + " " + status.Result._message;

                                // The check runs on the accumulated message and ignores case. Once
                                // any status reports another transfer in progress, transferring
                                // stays true for the rest of the loop.
                                if (updateStatusMessage.ToLower().Contains("another transfer is in progress"))
                                {
                                    transferring = true;
                                }
                                if (status.Result._errorCode == 0)
                                {
                                    // Removing succeeded GUIDs means a retry only resubmits the
                                    // rest. For example, with GUIDs A and B, where A returns code
                                    // 0 and B reports a busy transfer, only B is left for the
                                    // retry.
                                    request.VolumeGuids.Remove(status.VolumeGuid);
                                }
                            }
                        }
                    }
                    if (!String.IsNullOrEmpty(updateStatusMessage))
                    {
                        LogUtility.WriteLog("SnapMirrorUpdateHelper::InvokeSnapMirrorUpdate Snapmirror update result: " + updateStatusMessage);
                    }
                    else
                    {
                        LogUtility.WriteLog("SnapMirrorUpdateHelper::InvokeSnapMirrorUpdate Completed initiating snapmirror update.");
                    }

                    // If Snapmirror is still transferring, wait for it to finish and restart the update

                    if (transferring == true)
                    {
                        // Discovery runs only for SnapMirror requests (no snapshot name in the
                        // locator) and only once per chain. It fills htvolStorage, which
                        // GetSnapMirrorStatus needs on that path; the list it returns is not used
                        // here.
                        if (bDiscoveredVolume == false && request.SnapshotLocatorObject.SnapshotName == null /* nobody is discovering a volume for snapvault*/)
                        {
                            //Get the storage volumes first
                            GetStorageVolumeFromVolumeName(request.VolumeGuids, request.Host);
                            bDiscoveredVolume = true;
                        }

                        //0 when the transfer is no longer running and the update can be retried
                        //-1 when the status could not be determined
                        int bretValue = SnapMirrorRelationTransferring(request);

                        // On 0 the method recurses with the reduced GUID list, and each further
                        // busy answer adds another level. The retried call's response is not kept;
                        // this call still returns its own.
                        if (bretValue == 0)
                        {

                            LogUtility.WriteLog("InvokeSnapMirrorUpdate RETRYING snapmirror update.");
                            nRetry++;
                            InvokeSnapMirrorUpdate(request, bDiscoveredVolume);//Retrying
                        }
                        // On -1 the update response is replaced by a new empty response.
                        if (bretValue == -1)
                        {
                            LogUtility.WriteLog("InvokeSnapMirrorUpdate Aborting snapmirror update , either since GetSnapMirror returned null for StorageVolumes OR  SnapMirrorRelationTransferring threw an exception .");
                            return response = new SmUpdateMirrorResponse();
                        }
                    }                }
                

                return response;
            }
            
            catch (Exception ex)
            {
                // response may still hold the UpdateMirrors result if the exception came after
                // that call.
                LogManager.LogReport("SnapMirrorUpdateHelper::InvokeSnapMirrorUpdate An error occured while executing Snapmirror update request.",ex ,context);
                return response;
            }
            
            finally
            {
                LogUtility.WriteLog("SnapMirrorUpdateHelper::InvokeSnapMirrorUpdate - Exit");
            }
        }

        /// <summary>
        /// Returns one relationship status per volume and relationship type: vault relationships
        /// for a vault request, data_protection relationships for a mirror request. It returns null
        /// when no volumes are known, when the status call returns nothing or when an exception
        /// occurs. A filter that keeps nothing also yields null, because mirrorStatus is only
        /// allocated when entries exist.
        /// </summary>
        public SnapDrive.Nsf.Interfaces.SnapMirrorRelationshipStatus[] GetSnapMirrorStatus(SmUpdateMirrorRequest smRequest)
        {
            string host = smRequest.Host;
            SnapshotLocator snapshotVaultLocator = new SnapshotLocator();

            LogUtility.WriteLog("SnapMirrorUpdateHelper::GetSnapMirrorStatus - Enter");

            SnapDrive.Nsf.Interfaces.SnapMirrorRelationshipStatus[] mirrorStatus = null;
            try
            {
                List<SnapDrive.Nsf.Interfaces.StorageVolume> storageVolumes = new List<SnapDrive.Nsf.Interfaces.StorageVolume>();
                string tmpLogMessage;
                // Vault path: the only volume checked is the one named in the request's snapshot
                // locator.
                if (smRequest.SnapshotLocatorObject.SnapshotName != null && !smRequest.SnapshotLocatorObject.SnapshotName.Equals(""))
                {
                    //changes for snapvault integration
                    snapshotVaultLocator = smRequest.SnapshotLocatorObject;
                    SnapDrive.Nsf.Interfaces.StorageVolume storagevolume = new SnapDrive.Nsf.Interfaces.StorageVolume();
                    storagevolume.StorageSystemName = snapshotVaultLocator.StorageSystemName;
                    storagevolume.StorageVolumeName = snapshotVaultLocator.StorageVolumeName;
                    tmpLogMessage = string.Format("SnapMirrorUpdateHelper::GetSnapMirrorStatus for SnapVault -  Check if transfer is still on for snapshot "
                                                                                + " {0} on volume {1}",
                                                                                smRequest.SnapshotLocatorObject.SnapshotName, storagevolume.StorageVolumeName);
                    LogUtility.WriteLog(tmpLogMessage);
                    storageVolumes.Add(storagevolume);
                }
                else
                {
                    // Mirror path: uses whatever GetStorageVolumeFromVolumeName last stored. If
                    // discovery never ran or found nothing, the list stays empty and the method
                    // returns null below.
                    foreach(string keyVolStorage in htvolStorage.Keys)
                    {
                        SnapDrive.Nsf.Interfaces.StorageVolume tmpstorageVolume = new SnapDrive.
                            Nsf.Interfaces.StorageVolume();
                        tmpstorageVolume = (SnapDrive.Nsf.Interfaces.StorageVolume)htvolStorage[keyVolStorage];
                        storageVolumes.Add(tmpstorageVolume);
                    }

                    tmpLogMessage = string.Format("SnapMirrorUpdateHelper::GetSnapMirrorStatus for SnapMirror -  Check if transfer is still on on volume {0}",
                                                    String.Join(",", smRequest.VolumeGuids.ToArray()));
                    LogUtility.WriteLog(tmpLogMessage);
                }
                
                // storageVolumes is never null here; the count check catches the empty mirror
                // case.
                if (storageVolumes == null || storageVolumes.Count == 0)
                {
                    LogUtility.WriteLog(string.Format("SnapMirrorUpdateHelper::GetSnapMirrorStatus - Storage Volume is null , " +
                        "breaking out of loop, skipping update to the destination"));

                    return null;
                }

                foreach (SnapDrive.Nsf.Interfaces.StorageVolume vll in storageVolumes)
                {
                    LogUtility.WriteLog(string.Format("GetSnapMirrorStatus StorageSystem {0} , StorageVolume {1} ", vll.StorageSystemName, vll.StorageVolumeName));
                }

                SmGetSnapMirrorStatusRequest smGetStatusRqst = new SmGetSnapMirrorStatusRequest
                {
                    StorageVolumes = storageVolumes
                };
                smGetStatusRqst.Host = host;
                // The list set by the initializer is replaced with a fresh copy of storageVolumes.
                smGetStatusRqst.StorageVolumes = new List<SnapDrive.Nsf.Interfaces.StorageVolume>();
                smGetStatusRqst.StorageVolumes.AddRange(storageVolumes);

                ReplicationMgmtService replicationMgmtService = new ReplicationMgmtService(host);
                SmGetSnapMirrorStatusResponse smGetSnapMirrorStatusResponse = replicationMgmtService.GetSnapMirrorStatus(smGetStatusRqst);

                // A missing response, a null status list and an empty status list all count as
                // unknown status and give null.
                if (smGetSnapMirrorStatusResponse == null || smGetSnapMirrorStatusResponse.Status == null || smGetSnapMirrorStatusResponse.Status.Count == 0)
                {
                    LogUtility.WriteLog(string.Format("SnapMirrorUpdateHelper::SnapVaultGetSnapMirrorStatus - GetSnapMirrorStatus Response is null , " +
                        "breaking out of loop, no mirror updates to the destination"));
                        return null;
                }

                List<SnapDrive.Nsf.Interfaces.StorageSystemVolumeSnapMirrorStatus> smStatus = smGetSnapMirrorStatusResponse.Status;
                 //changes for snapvault integration
                Hashtable htstatus = new Hashtable();
                foreach (SnapDrive.Nsf.Interfaces.StorageSystemVolumeSnapMirrorStatus st in smStatus)
                {
                    foreach (SnapDrive.Nsf.Interfaces.SnapMirrorRelationshipStatus ste in st.SnapMirrorRelationshipStatus)
                    {
                        // Vault request: keep relationships whose type is "vault", in any case.
                        // The key joins volume name and type, so "vol1" and "vault" give
                        // "vol1vault"; the first relationship for a key is kept, and later ones
                        // are only logged.
                        if (smRequest.SnapshotLocatorObject.SnapshotName != null && !smRequest.SnapshotLocatorObject.SnapshotName.Equals("") &&
                             ste.SnapMirrorRelationshipType.ToLower().Equals("vault"))
                        {
                            if (!htstatus.ContainsKey(st.StorageVolume.StorageVolumeName + ste.SnapMirrorRelationshipType))
                            {
                                htstatus[(st.StorageVolume.StorageVolumeName + ste.SnapMirrorRelationshipType)] = ste;
                                
                            }
                            LogUtility.WriteLog("Add status from GetSnapMirrorStatus for xdp" + st.StorageVolume.StorageVolumeName);
                        }
                        else if (((smRequest.SnapshotLocatorObject.SnapshotName != null && !smRequest.SnapshotLocatorObject.SnapshotName.Equals("")) ||
                                 (!ste.SnapMirrorRelationshipType.ToLower().Equals("vault"))) &&
                            ((smRequest.SnapshotLocatorObject.SnapshotName == null || smRequest.SnapshotLocatorObject.SnapshotName.Equals("")) ||
                                 (!ste.SnapMirrorRelationshipType.ToLower().Equals("data_protection"))))
                        {
                            // Together with the outer condition, this check admits only mirror
                            // requests with a "data_protection" relationship. For a vault request,
                            // a relationship that is neither vault nor data_protection passes the
                            // outer test but is dropped here.
                            if (smRequest.SnapshotLocatorObject.SnapshotName == null || smRequest.SnapshotLocatorObject.SnapshotName.Equals(""))
                            {
                                if (ste.SnapMirrorRelationshipType.ToLower().Equals("data_protection"))
                                {
                                    if (!htstatus.ContainsKey(st.StorageVolume.StorageVolumeName + ste.SnapMirrorRelationshipType))
                                    {
                                        htstatus[(st.StorageVolume.StorageVolumeName + ste.SnapMirrorRelationshipType)] = ste;
                                        
                                    }
                                    LogUtility.WriteLog("Add status from GetSnapMirrorStatus for dp" + st.StorageVolume.StorageVolumeName);
                                }
                            }
                        }
                    }
                               
                }

                // Hashtable enumeration order is not defined, so the array order need not match
                // the order of the response.
                if (htstatus.Count > 0)
                {
                    mirrorStatus = new SnapDrive.Nsf.Interfaces.SnapMirrorRelationshipStatus[htstatus.Count];
                    int counter = 0;
                    foreach (string htKey in htstatus.Keys)
                    {
                        mirrorStatus[counter] = (SnapDrive.Nsf.Interfaces.
                           SnapMirrorRelationshipStatus)htstatus[htKey];
                        counter++;
                    }
                }

                return mirrorStatus;
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(string.Format("SnapMirrorUpdateHelper::SnapVaultGetSnapMirrorStatus - GetSnapMirrorStatus Exception " + ex.ToString()));
                return null;
            }
            finally
            {
                LogUtility.WriteLog("SnapMirrorUpdateHelper::SnapVaultGetSnapMirrorStatus - Exit");
            }
        }
        
        /// <summary>
        /// Polls until a relationship is no longer transferring and returns 0, or returns -1 if the
        /// status cannot be read or an exception occurs; 1 is never returned. As long as every
        /// returned relationship stays Transferring, it keeps polling.
        /// </summary>
        public int SnapMirrorRelationTransferring(SmUpdateMirrorRequest smRequest)
        {
            SnapshotLocator snapshotVaultLocator = new SnapshotLocator();
            // Falls back to a new SnapshotLocator when the request has none; this locator is only
            // used for logging below.
            if (smRequest.SnapshotLocatorObject != null)
            {
                snapshotVaultLocator = smRequest.SnapshotLocatorObject;
            }

            string host = smRequest.Host;
            int transferring = 1;

            LogUtility.WriteLog("SnapMirrorUpdateHelper::SnapMirrorRelationTransferring - Enter");
            try
            {
                while (transferring == 1)
                {
                    // The sleep comes before each poll, so even the first check waits the
                    // configured SnapMirror_Update_Retry_Sleep, which Thread.Sleep takes in
                    // milliseconds.
                    int iSleepTime = SMConfigData.SnapMirror_Update_Retry_Sleep;
                    string tmpLogMessage = string.Format("SnapMirrorRelationTransferring STILL Transfering,  Sleeping for - {0}",
                                                iSleepTime.ToString());

                    LogUtility.WriteLog(tmpLogMessage);
                    Thread.Sleep(iSleepTime);

                    SnapDrive.Nsf.Interfaces.SnapMirrorRelationshipStatus[] successStatus = null;
                    successStatus = GetSnapMirrorStatus(smRequest);
                    // A null status array stops the wait with -1, which makes
                    // InvokeSnapMirrorUpdate give up on the update.
                    if (successStatus == null)
                    {
                        LogUtility.WriteLog(string.Format("SnapMirrorRelationTransferring - GetSnapMirrorStatus returned null for the " +
                            "StorageVolumes , aborting this update attempt"));
                        transferring = -1;
                        break;
                    }
                    // One non-transferring relationship ends the wait. For statuses Transferring
                    // then any other state, the first only logs a recheck and the second sets 0
                    // and breaks.
                    foreach (SnapDrive.Nsf.Interfaces.SnapMirrorRelationshipStatus successStat in successStatus)
                    {
                        SnapDrive.Nsf.Interfaces.SnapMirrorStatus SMStatus = successStat.SnapMirrorStatus;
                        if (SnapDrive.Nsf.Interfaces.SnapMirrorStatus.Transferring != SMStatus)
                        {
                           // snapvault integration
                            if (successStat.SnapMirrorRelationshipType.ToLower().Equals("vault") )
                            {
                                LogUtility.WriteLog(string.Format("SnapMirrorUpdateHelper::SnapMirrorRelationTransferring - " +
                                 "GetSnapMirrorStatus Status is NOT Transfering , retry snapvault update for snapshot {0}", snapshotVaultLocator.SnapshotName));
                            }
                            else
                            {
                                LogUtility.WriteLog(string.Format("SnapMirrorUpdateHelper::SnapMirrorRelationTransferring - " + 
                               "GetSnapMirrorStatus Status is NOT Transfering , retry snapmirror update for volume"));
                            }

                            
                            // The break leaves only the foreach; the while condition then ends the
                            // outer loop because transferring is no longer 1.
                            transferring = 0;
                            break;
                               
                        }
                        else
                        {
                            LogUtility.WriteLog(string.Format("SnapMirrorUpdateHelper::SnapMirrorRelationTransferring - " +
                                               "GetSnapMirrorStatus is Transfering , ReCHECKing  Status"));
                        }

                    }
                }
                return transferring;
            }
            catch (Exception ex)
            {
                // Exceptions from the sleep or the status check are turned into -1 instead of
                // being rethrown.
                transferring = -1;
                LogUtility.WriteLog(string.Format("SnapMirrorUpdateHelper::SnapMirrorRelationTransferring - GetSnapMirrorStatus Exception " + ex.ToString()));
                return transferring;
            }
            finally
            {
                LogUtility.WriteLog("SnapMirrorUpdateHelper::SnapMirrorRelationTransferring - Exit");
            }
        }

        /// <summary>
        /// Resolves volume names through SnapDrive discovery on Host into storage system and volume
        /// pairs, returns them, and rebuilds htvolStorage with the same pairs keyed
        /// "system:volume". On an exception it returns an empty list and leaves htvolStorage as it
        /// was, since the table is only replaced after discovery completes.
        /// </summary>
        public List<SnapDrive.Nsf.Interfaces.StorageVolume> GetStorageVolumeFromVolumeName(List<string> VolumeNames, string Host)
        {
            List<SnapDrive.Nsf.Interfaces.StorageVolume> newDestStorageVolumeList = new List<SnapDrive.Nsf.Interfaces.StorageVolume>();
            Dictionary<string, SnapDrive.Nsf.Interfaces.StorageVolume> rootDestVolumeList = new Dictionary<string, SnapDrive.Nsf.Interfaces.StorageVolume>();

            LogUtility.WriteLog("SnapMirrorUpdateHelper:GetStorageVolumeFromVolumeName - Enter");
            LogUtility.WriteLog("Get the StorageVolumes from volumeGUID , executing for SnapMirror VOLUME Update  ONLY ");

            try
            {
                using (SnapDrive.Proxy.SDDiscovery_v10Proxy objSDDiscoveryService = SnapDrive.Proxy.SdProxyFactory.
                GetSdDiscoveryProxy(Host, SDServiceProxy.URIConstant.portno()))
                {
                    // With no names, no discovery request is sent, and htvolStorage is then reset
                    // to empty below.
                    if (VolumeNames != null && VolumeNames.Count > 0)
                    {
                        SnapDrive.Nsf.Interfaces.SDDiscoveryFileSystemListInfoRequest sdDiscoveryFileSystemListInfoRequest = new SnapDrive.Nsf.Interfaces.
                            SDDiscoveryFileSystemListInfoRequest();
                        sdDiscoveryFileSystemListInfoRequest.FileSystemNames = VolumeNames.ToArray();
                        SnapDrive.Nsf.Interfaces.SDDiscoveryFileSystemListInfoResponse sdDiscoveryFileSystemListInfoResponse = objSDDiscoveryService.
                                                                SDDiscoveryFileSystemListInfo(sdDiscoveryFileSystemListInfoRequest);

                        foreach (SnapDrive.Nsf.Interfaces.SDFileSystem fileSystem in sdDiscoveryFileSystemListInfoResponse.FileSystems)
                        {
                            string resourceName = fileSystem.FileSystemIdentifier;
                            // Entries without an identifier are skipped; the other file systems
                            // are still processed.
                            if (String.IsNullOrEmpty(resourceName))
                            {
                                LogUtility.WriteLog("Resource path is null or empty returned from Discovery, cannot continue to find the Destination Storage Volumes");
                                continue;
                            }
                            LogUtility.WriteLog("resourceName " + resourceName);
                            string[] resourceInfo = resourceName.Split(':');

                            if (resourceInfo == null || resourceInfo[0] == null)
                            {
                                LogUtility.WriteLog("Incomplete Resource path returned from Discovery, cannot continue to find the Destination Storage Volumes");
                                continue;
                            }

                            // The identifier is split on ':', and its first part decides the
                            // format.
                            string storageType = resourceInfo[0];
                            string storageSystemName = string.Empty;
                            string storageVolumeName = string.Empty;

                            // NTFS identifiers carry system and volume as the second and third
                            // parts, so "ntfs:sys1:vol1" gives sys1 and vol1.
                            if (storageType.ToLower() == "ntfs")
                            {
                                if (resourceInfo.Length < 3)                            
                                {
                                    LogUtility.WriteLog("Resource path is not in correct format returned from Discovery, cannot continue to find the Destination Storage Volumes");
                                    continue;
                                }

                                storageSystemName = resourceInfo[1];
                                storageVolumeName = resourceInfo[2];
                            }
                            else
                            {
                                if (resourceInfo.Length < 2)
                                {
                                    LogUtility.WriteLog("Resource path is not in correct format returned from Discovery, cannot continue to find the Destination Storage Volumes");
                                    continue;                                
                                }

                                // Other identifiers are read as system:path, with the volume third
                                // in the '/'-split path. For example, "sys1:/vol/vol1" splits into
                                // "", "vol" and "vol1", giving volume vol1.
                                storageSystemName = resourceInfo[0];
                                string[] resourceInfo1 = resourceInfo[1].Split('/');
                                if (resourceInfo1 == null || resourceInfo1.Length < 3)
                                {
                                    LogUtility.WriteLog(string.Format("Resource path volume {0} is not in correct format returned from Discovery, cannot continue to find the Destination Storage Volumes", resourceInfo[1]));
                                    continue;
                                }
                                storageVolumeName = resourceInfo1[2];
                            }

                            // A pair is stored only when both names are non-empty, for example
                            // when the NTFS parts are present but blank.
                            if (!String.IsNullOrEmpty(storageSystemName) && !String.IsNullOrEmpty(storageVolumeName))
                            {
                                SnapDrive.Nsf.Interfaces.StorageVolume storageVolume = new SnapDrive.Nsf.Interfaces.StorageVolume();
                                storageVolume.StorageSystemName = storageSystemName;
                                storageVolume.StorageVolumeName = storageVolumeName;

                                // Keyed by system:volume, so a volume reached through several file
                                // systems appears once, holding the last object assigned.
                                rootDestVolumeList[String.Format("{0}:{1}", storageVolume.StorageSystemName, storageVolume.StorageVolumeName)] = storageVolume;

                                LogUtility.WriteLog(string.Format("StorageVolume StorageSystemName {0}: StorageVolumeName {1}", storageVolume.StorageSystemName, storageVolume.StorageVolumeName));
                            }
                        }

                       
                    }

                }

                // The table is rebuilt on each call, so volumes from an earlier discovery do not
                // remain in it.
                htvolStorage = new Hashtable();
                foreach (KeyValuePair<string, SnapDrive.Nsf.Interfaces.StorageVolume> sttEntry in rootDestVolumeList)
                {
                    newDestStorageVolumeList.Add(sttEntry.Value);
                    if (!htvolStorage.ContainsKey(sttEntry.Key))
                    {
                        htvolStorage[sttEntry.Key] = sttEntry.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(string.Format("GetStorageVolumeFromVolumeName has thrown an exception reason = {0}", ex.Message));
            }
            finally
            {
                LogUtility.WriteLog("SnapMirrorUpdateHelper:GetStorageVolumeFromVolumeName - Exit");
            }

            // The returned list holds the same StorageVolume objects as htvolStorage, one per
            // distinct system:volume key.
            return newDestStorageVolumeList;
        }
    }
}
