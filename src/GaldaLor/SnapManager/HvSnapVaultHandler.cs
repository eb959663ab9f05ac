/*
 * Builds the SnapVault labelling requests and the per-snapshot mirror requests for a Hyper-V
 * backup policy. Initialize copies the VMs, the cluster flag, the snapinfo owner, the label and
 * the snapshot locators out of the policy info into public fields. The request builders then read
 * those fields together with the inherited crash-consistent flag, so Initialize has to run before
 * them. GetSnapVaultUpdateRequests takes one of four paths, chosen by the cluster flag and the
 * crash-consistent flag, and can add one extra request for the snapinfo volume. Each public method
 * passes errors to SmExceptionHandler.ProcessSmError, and if that call returns, the builders hand
 * back whatever they had assembled so far.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SnapMgrHelper;
using SDServiceProxy;
using System.Management;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Hyper-V handler for SnapVault policies. Its state lives in public fields, which are filled
    /// by Initialize and read by the request builders.
    /// </summary>
    public class HvSnapVaultHandler : SnapVaultPolicyHandler
    {

        /// <summary>
        /// VMs in the backup, taken from the policy info. The as cast gives null when the stored
        /// value is not a List&lt;SmHyperVVM&gt;.
        /// </summary>
        public List<SmHyperVVM> lstVms = new List<SmHyperVVM>();

        /// <summary>
        /// Chooses between the dedicated-host path, where every request goes to the local machine,
        /// and the cluster path, where requests go to node names.
        /// </summary>
        public bool bCluster = false;
        public SmAppInstance appInstance = null;
        /// <summary>
        /// Node that owns the snapinfo disk. On a cluster it is both the host of the snapinfo
        /// request and the suffix of that request's label.
        /// </summary>
        public string snapInfoOwner = string.Empty;

        /// <summary>
        /// When true, GetSnapVaultUpdateRequests adds one request for the snapinfo volume. On an
        /// application-consistent cluster backup, that request replaces the VM requests.
        /// </summary>
        public bool bSnapInfoUpdate = false;

        /// <summary>
        /// Label for the VM snapshot requests, copied from the base field of the same name. This
        /// field hides that base field, so code in the base class keeps reading its own copy.
        /// </summary>
        public string sSnapVaultLabel = "";

        /// <summary>
        /// Snapshots from a crash-consistent backup, grouped under string keys that the cluster
        /// path uses as request hosts. It stays null unless the policy info holds backup_snapshots.
        /// </summary>
        public Dictionary<string, List<SmSnap>> BackupSnaps = null;

        /// <summary>
        /// Locators of the application-consistent snapshots, taken from the backup request. Each
        /// locator carries the volume GUID it is matched on.
        /// </summary>
        public List<SnapshotLocator> ssLocObjects = new List<SnapshotLocator>();
        /// <summary>
        /// Locators for the snapinfo snapshot. Initialize appends to this list, so calling
        /// Initialize twice on one instance adds the same locators again.
        /// </summary>
        public List<SnapshotLocator> ssLocObjectsForSnapInfo = new List<SnapshotLocator>();


        public HvSnapVaultHandler()
        {
            LogManager.Log("HvSnapVaultHandler::HvSnapVaultHandler()-Enter");
        }

        public override void Initialize(SmPolicyInfo info)
        {
            try
            {
                LogManager.Log("HvSnapVaultHandler::Initialize-Enter");
                
                // The reads below go through the inherited policyInfo and base.sSnapVaultLabel,
                // not only through the info argument.
                base.Initialize(info);
                
                lstVms = info[SmKeys.vm_data] as List<SmHyperVVM>;
                // The direct casts throw if a key holds another type, and unboxing a null into
                // bool also throws. Either way the rest of Initialize is skipped, and later fields
                // keep their earlier values.
                bCluster = (bool)policyInfo[SmKeys.cluster];
                snapInfoOwner = (string)policyInfo[SmKeys.repository_owner];
                
                SmOperationData op_data = policyInfo[SmKeys.policy_data] as SmOperationData;
                // bool.Parse accepts True or False in any letter case, with surrounding
                // whitespace. Any other text throws FormatException.
                bSnapInfoUpdate = bool.Parse(policyInfo[SmKeys._SnapInfo_update_for_snapvault].ToString());

                sSnapVaultLabel = base.sSnapVaultLabel;

                SmBackupRequest backupRequest = policyInfo[SmKeys.backup_request] as SmBackupRequest;
                // Starts as an empty request and is replaced below only when the policy info
                // carries a snapinfo backup request.
                SmCreateSnapInfoBackupRequest siBackupRequest = new SmCreateSnapInfoBackupRequest();

                appInstance = backupRequest.AppInstance;
                ssLocObjects = backupRequest.SnapshotLocatorObjects;
                
                // Without this key, ssLocObjectsForSnapInfo stays as it was (empty on a new
                // instance), and any snapinfo request built later carries no locators.
                if (policyInfo.info.ContainsKey(SmKeys.sibackup_request))
                {
                    LogUtility.WriteLog("Found SiBakcupRequest in policyInfo siBackupRequest.SnapshotLocatorObjects count = " + siBackupRequest.SnapshotLocatorObjects.Count.ToString());
                    siBackupRequest = policyInfo[SmKeys.sibackup_request] as SmCreateSnapInfoBackupRequest;
                    ssLocObjectsForSnapInfo.AddRange(siBackupRequest.SnapshotLocatorObjects);
                    LogUtility.WriteLog("After setting ssLocObjectsForSnapInfo");
                }
                // Without this key, BackupSnaps keeps its earlier value, null on a new instance,
                // which both crash-consistent paths treat as no snapshots.
                if(policyInfo.info.ContainsKey(SmKeys.backup_snapshots))
                {
                    BackupSnaps = policyInfo[SmKeys.backup_snapshots] as Dictionary<string,List<SmSnap>>;
                }
            
            }

            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while initializing SnapManager HvSnapVaultHandler policy handler", ex, context);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while initializing SnapManager HvSnapVaultHandler policy handler", context);
            }
            finally
            {
                LogManager.Log("HvSnapVaultHandler::Initialize-Exit");
            }
        }

        /// <summary>
        /// Adds only entry and exit logging and error reporting around the base Execute.
        /// </summary>
        public override void Execute()
        {
            try
            {
                LogManager.Log("HvSnapVaultHandler::Execute-Enter");
                
                base.Execute();
            }

            catch (Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing SnapManager snapvault policy.", e, context);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing SnapManager snapvault policy.", context);
            }
            finally
            {
                LogManager.Log("HvSnapVaultHandler::Execute-Exit");
            }
        }

        /// <summary>
        /// Looks up the GUID of the volume holding the snapinfo directory for the application
        /// instance named in the backup request. An empty result is reported but still returned. If
        /// the lookup throws and the handler returns, the result is string.Empty. The dedicated
        /// path checks this value before using it; the cluster path passes it on as it is.
        /// </summary>
        private string GetSnapInfoVolumeGUID()
        {
            string snapInfoVolumeGUID = string.Empty;
            try
            {
                
                snapInfoVolumeGUID = SMConfigData.GetSnapInfoVolumeGuid(appInstance.Name);
                if (string.IsNullOrEmpty(snapInfoVolumeGUID))
                {
                    // Reported without the context argument, unlike the other error calls in this
                    // class.
                    SmExceptionHandler.ProcessSmError(@"HvSnapVaultHandler Error: The Snapinfo directory path is null/empty, could not get the volume guid for the snapmirror update");
                }
                LogManager.Log(String.Format(@"HvSnapVaultHandler The snapinfo volume guid is identified as {0}", snapInfoVolumeGUID));
            }
            catch (Exception ef)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing SnapManager snapvault policy request", ef, context);
            }
            return snapInfoVolumeGUID;
        }


        /// <summary>
        /// Each request names a host, a label, locators and volume GUIDs. On a dedicated host,
        /// every request goes to the lowercased local machine name, followed by an optional
        /// snapinfo request. On a cluster, the snapinfo request comes first and goes to
        /// snapInfoOwner. An application-consistent cluster backup stops there. Otherwise requests
        /// go to the BackupSnaps keys (crash-consistent) or to each VM's cluster owner.
        /// </summary>
        public override List<SmSnapshotSetAttributesRequest> GetSnapVaultUpdateRequests()
        {
            List<SmSnapshotSetAttributesRequest> lstSMSnapshotSetAttributesReq = new List<SmSnapshotSetAttributesRequest>();
            try
            {
                LogManager.Log("HvSnapVaultHandler::GetSnapVaultUpdateRequests-Enter");

                // Dedicated path. Every way through this block ends in a return, so the cluster
                // code below never runs on a non-cluster host.
                if (bCluster == false)
                {
                    LogManager.Log(eLogLevel.Info, "Processing SnapVault update for dedicated host...");
                    SmVolumes volumes = new SmVolumes();
                    List<string> volumeGUIDs = new List<string>();

                    List<SnapshotLocator> lstSSLocObject = new List<SnapshotLocator>();

                    if (!bCrashConsistentBackup)
                    {
                        // Gathers the volumes of each VM with details into the local collection
                        // and logs them. The requests below come from ssLocObjects alone, one per
                        // locator, whichever VM it belongs to.
                        foreach (SmHyperVVM vm in lstVms)
                        {
                            if ((vm == null) || (vm.vminfoDetail == null))
                                continue;

                            SmVolumes ownedVolumes = new SmVolumes();

                            ownedVolumes = HvHelper.GetVolumeInfo(vm.vminfoDetail);
                            foreach (SmVolume vol in ownedVolumes.volumes)
                            {
                                volumes.volumes.Add(vol);
                                LogUtility.WriteLog("Adding volume to List vol guid = " + vol.VolumeGuid + "and vol name " + vol.Volume);
                            }
                        }
                        
                        foreach(SnapshotLocator SSLocObj in ssLocObjects)
                        {
                            SnapshotLocator ssl = SSLocObj;
                            
                            LogUtility.WriteLog("Inside AC SnapVault update for vM = " + ssl.SnapshotName + "reading ssLocObjects objects");
                            
                            
                            SmSnapshotSetAttributesRequest smSnapshotSetAttributesREq = new SmSnapshotSetAttributesRequest();
                            // Lowercased machine name, so a machine named HV01 gives host hv01.
                            smSnapshotSetAttributesREq.Host = Environment.MachineName.ToLower();
                            smSnapshotSetAttributesREq.Label = sSnapVaultLabel;
                            smSnapshotSetAttributesREq.SnapshotLocatorList.Add(ssl);
                            
                            LogUtility.WriteLog("VolumeGUId = " + ssl.volumeGUID);
                            
                            smSnapshotSetAttributesREq.VolumeGuids.Add(ssl.volumeGUID);

                            lstSMSnapshotSetAttributesReq.Add(smSnapshotSetAttributesREq);
                            
                            LogManager.Log(eLogLevel.Info, "SnapVault update will be done for Snapshot {0} on volume {1}",ssl.SnapshotName, ssl.volumeGUID);
                        }
                        LogUtility.WriteLog("Done reading ssLocObjects");

                    }
                    else // Crash consistent backup
                    {
                        // An empty or absent BackupSnaps returns here, before the snapinfo step,
                        // so no snapinfo request is made either.
                        if (BackupSnaps == null || BackupSnaps.Count <= 0)
                        {
                            LogManager.LogReport("No snapshots were created as part of this backup. So, no VAULT update requests are to be generated", this.context);
                            return lstSMSnapshotSetAttributesReq;
                        }

                        // The dictionary keys are not used on this path. Each snapshot gets its
                        // own request for the local host, with the volume GUID taken from the
                        // snapshot.
                        foreach (KeyValuePair<string, List<SmSnap>> kvpSnaps in BackupSnaps)
                        {

                            List<SmSnap> lstsmSnaps = new List<SmSnap>();

                            // ToList makes a copy, so the loop runs over its own list rather than
                            // the dictionary's.
                            lstsmSnaps = kvpSnaps.Value.ToList() as List<SmSnap>;
                            foreach (SmSnap SmSnapObj in lstsmSnaps)
                            {
                                SmSnap smClStSnap = SmSnapObj;
                                SnapshotLocator ssl = new SnapshotLocator();
                                ssl = BackupHelper.GetSnapshotLocator(smClStSnap);

                                SmSnapshotSetAttributesRequest smSnapshotSetAttributesREq = new SmSnapshotSetAttributesRequest();

                                smSnapshotSetAttributesREq.Host = Environment.MachineName.ToLower();
                                smSnapshotSetAttributesREq.Label = sSnapVaultLabel;
                                smSnapshotSetAttributesREq.SnapshotLocatorList.Add(ssl);
                                smSnapshotSetAttributesREq.VolumeGuids.Add(smClStSnap.VolumeGuid);

                                lstSMSnapshotSetAttributesReq.Add(smSnapshotSetAttributesREq);

                                LogManager.Log(eLogLevel.Info, "SnapVault update will be done for Snapshot {0} on volume {1}", ssl.SnapshotName, smClStSnap.VolumeGuid);
                            }
                                
                        }
                        
                    }

                    // adding snapinfo volume
                    if (bSnapInfoUpdate == true)
                    {
                        LogUtility.WriteLog("Exec SnapInfo Snapshot ");
                        SmSnapshotSetAttributesRequest smSnapshotSetAttributesREq = new SmSnapshotSetAttributesRequest();
                        
                        // An empty GUID is reported inside GetSnapInfoVolumeGUID, and this path
                        // then leaves it out of VolumeGuids instead of adding it.
                        string VolumeGUID = GetSnapInfoVolumeGUID();
                        
                        LogUtility.WriteLog("Got GUID for SnapInfo Snapshot ");
                        
                        smSnapshotSetAttributesREq = new SmSnapshotSetAttributesRequest();
                        smSnapshotSetAttributesREq.Host = Environment.MachineName.ToLower();

                        // Built from the machine name as it is, while Host is lowercased: machine
                        // HV01 gives host hv01 and label smhv_snapinfo_HV01.
                        string snapInfoSnapshotlabel = "smhv_snapinfo_" + Environment.MachineName;
                        
                        smSnapshotSetAttributesREq.Label = snapInfoSnapshotlabel;
                        
                        LogUtility.WriteLog("SnapInfo Snapshot Label = " + snapInfoSnapshotlabel);
                        LogManager.Log(eLogLevel.Info, "Processing SnapVault  update for snapinfo volume for dedicated...");
                        LogUtility.WriteLog(eLogLevel.Info, "Processing SnapVault  update for snapinfo volume for dedicated...");
                        // With an empty GUID, the request is still sent, carrying the snapinfo
                        // locators but no volume GUID.
                        if (!string.IsNullOrEmpty(VolumeGUID))
                        {
                            LogManager.Log(eLogLevel.Info, "Adding SnapVault update for snapinfo volume = " + VolumeGUID);
                            LogUtility.WriteLog(eLogLevel.Info, "Adding SnapVault update for snapinfo volume = " + VolumeGUID);
                            smSnapshotSetAttributesREq.VolumeGuids.Add(VolumeGUID);
                        }
                        else 
                        {
                            LogManager.Log(eLogLevel.Info, "Skipping SnapVault update for snapinfo volume = " + VolumeGUID + " as it is already present");
                            LogUtility.WriteLog("Skipping SnapVault update for snapinfo volume = " + VolumeGUID + " as it is already present");
                        }
                         LogUtility.WriteLog("After SnapInfo Volume check");
                        // All snapinfo locators go into this one request. An empty list gives a
                        // request with no locators.
                        smSnapshotSetAttributesREq.SnapshotLocatorList.AddRange(ssLocObjectsForSnapInfo);
                        LogUtility.WriteLog("After Adding SLO for SnapInfo");
                        lstSMSnapshotSetAttributesReq.Add(smSnapshotSetAttributesREq);
                        // FirstOrDefault logs the first snapinfo snapshot name, or an empty name
                        // when there are no locators.
                        LogManager.Log(eLogLevel.Info, "SnapInfo SnapVault update will be done for Snapshot {0} on volume {1}", ssLocObjectsForSnapInfo.Select(l => l.SnapshotName).FirstOrDefault(), VolumeGUID);
                        LogUtility.WriteLog(eLogLevel.Info, "SnapInfo SnapVault update will be done for Snapshot {0} on volume {1}", ssLocObjectsForSnapInfo.Select(l => l.SnapshotName).FirstOrDefault(), VolumeGUID);
                        
                    }
                    LogUtility.WriteLog("Returning Request");
                    return lstSMSnapshotSetAttributesReq;
                }

                // Cluster path. The snapinfo request is built first and is addressed to the node
                // that owns the snapinfo disk.
                if (bSnapInfoUpdate == true)
                {
                    LogManager.Log(eLogLevel.Info, "Processing SnapVault update for snapinfo volume for cluster...");
                    LogManager.Log(eLogLevel.Info, "Snapinfo disk owner is " + snapInfoOwner);

                    // Unlike the dedicated path, this GUID is added to the request even when it is
                    // empty.
                    string VolumeGUID = GetSnapInfoVolumeGUID();

                    LogManager.Log(eLogLevel.Info, "Adding SnapVault update for snapinfo volume = " + VolumeGUID);

                    SmSnapshotSetAttributesRequest smSnapshotSetAttributesREq = new SmSnapshotSetAttributesRequest();
                    smSnapshotSetAttributesREq.Host = snapInfoOwner;

                    // An owner named NODE2 gives host NODE2 and label smhv_snapinfo_NODE2.
                    string snapInfoSnapshotlabel = "smhv_snapinfo_" + snapInfoOwner;

                    smSnapshotSetAttributesREq.Label = snapInfoSnapshotlabel;
                    smSnapshotSetAttributesREq.SnapshotLocatorList.AddRange(ssLocObjectsForSnapInfo);
                    smSnapshotSetAttributesREq.VolumeGuids.Add(VolumeGUID);
                    lstSMSnapshotSetAttributesReq.Add(smSnapshotSetAttributesREq);
                    LogManager.Log(eLogLevel.Info, "Cluster - SnapInfo SnapVault update will be done for Snapshot {0} on volume {1}", ssLocObjectsForSnapInfo.Select(l => l.SnapshotName).FirstOrDefault(), VolumeGUID);

                    // bCluster is always true here. An application-consistent backup therefore
                    // returns with the snapinfo request alone, and its VM locators are not turned
                    // into requests. A crash-consistent backup goes on and appends its snapshot
                    // requests after the snapinfo request.
                    if (bCluster && !bCrashConsistentBackup)
                    {
                        return lstSMSnapshotSetAttributesReq;
                    }
                }
                // Reached on a cluster when no snapinfo request was asked for, or when the backup
                // is crash-consistent.
                LogManager.Log(eLogLevel.Info, "Processing SnapVault update for cluster...");

                Dictionary<string, SmSnapshotSetAttributesRequest> dictSMSnapshotSetAttributesReq = new Dictionary<string, SmSnapshotSetAttributesRequest>();
                if (bCrashConsistentBackup)
                {
                    // Returns the list as it stands, which still holds the snapinfo request if one
                    // was added above.
                    if (BackupSnaps == null || BackupSnaps.Count <= 0)
                    {
                        LogManager.LogReport("No snapshots were created as part of this backup. So, no vault update requests are to be generated", this.context);
                        return lstSMSnapshotSetAttributesReq;
                    }

                    // Runs the lookup again, so an empty GUID is reported a second time through
                    // GetSnapInfoVolumeGUID.
                    string VolumeGUID = GetSnapInfoVolumeGUID();

                    foreach (KeyValuePair<string, List<SmSnap>> kvpSnaps in BackupSnaps)
                    {
                        List<SmSnap> lstsmSnaps = new List<SmSnap>();

                        lstsmSnaps = kvpSnaps.Value.ToList();
                        foreach (SmSnap SmSnapObj in lstsmSnaps)
                        {
                            SmSnap smClStSnap = SmSnapObj;
                            SnapshotLocator ssl = new SnapshotLocator();
                            ssl = BackupHelper.GetSnapshotLocator(smClStSnap);

                            SmSnapshotSetAttributesRequest smSnapshotSetAttributesREq = new SmSnapshotSetAttributesRequest();
                            // The BackupSnaps key becomes the host. For example, key NODE1 with
                            // two snapshots gives two NODE1 requests, each holding one locator and
                            // that snapshot's volume GUID.
                            smSnapshotSetAttributesREq = AddToSnapVaultUpdateRequest(kvpSnaps.Key, ssl, smClStSnap.VolumeGuid);
                            LogManager.Log(eLogLevel.Info, "Cluster - SnapVault update will be done for Crash Consistent Snapshot {0} on volume {1}", ssl.SnapshotName, smClStSnap.VolumeGuid);

                            lstSMSnapshotSetAttributesReq.Add(smSnapshotSetAttributesREq);

                        }
                    }
                    return lstSMSnapshotSetAttributesReq;
                }
                else // NOT CrashConsistent
                {
                    // Application-consistent cluster backups, reached only when no snapinfo
                    // request was asked for. Each VM's locators go to that VM's cluster owner.
                    foreach (SmHyperVVM vm in lstVms)
                    {
                        // Initialize lists and structures
                        SmSnapshotSetAttributesRequest smSnapshotSetAttributesREq = new SmSnapshotSetAttributesRequest();
                        SmVolumes volumes = new SmVolumes();

                        // Check if current VM had any snapshots in last backup
                        volumes = HvHelper.GetVolumeInfo(vm.vminfoDetail);
                        // A VM whose volumes cannot be read, or that has none, is logged and
                        // skipped.
                        if (volumes == null || volumes.volumes == null || volumes.volumes.Count <= 0)
                        {
                            LogManager.Log(eLogLevel.Info, "No snapshots found for SnapVault updates for VM {0}[{1}]!", vm.Name, vm.Id);
                            continue;
                        }

                        List<SnapshotLocator> lstSSLocObject = new List<SnapshotLocator>();

                        // A VM gets a request for each locator on its own volumes that no VM
                        // before it got, sent to its cluster owner. A volume shared by several
                        // VMs is thus labelled once, through the owner of the first of them.
                        foreach (SnapshotLocator SSLocObj in ssLocObjects)
                        {
                            SnapshotLocator ssl = SSLocObj;
                            // Worked case: VM A on owner N1 and VM B on owner N2 both use volume
                            // V1, whose locator is L1. A comes first, so L1 gets an N1 request;
                            // when B reaches L1, Contains finds it and B skips it. A locator on no
                            // VM's volume gets no request at all. The check scans every request
                            // made so far.
                            if (!volumes.volumes.Any(v => v.VolumeGuid == ssl.volumeGUID) || lstSMSnapshotSetAttributesReq.Any(r => r.SnapshotLocatorList.Contains(ssl)))
                                continue;

                            smSnapshotSetAttributesREq = new SmSnapshotSetAttributesRequest();
                            smSnapshotSetAttributesREq = AddToSnapVaultUpdateRequest(vm.vminfoDetail.szClusterOwner, ssl, ssl.volumeGUID);

                            lstSMSnapshotSetAttributesReq.Add(smSnapshotSetAttributesREq);
                            LogManager.Log(eLogLevel.Info, "Cluster - SnapVault update will be done for Application Consistent Snapshot {0} on volume {1}", ssl.SnapshotName, ssl.volumeGUID);

                        }
                    }
                
                
                }
                
                // Only the application-consistent cluster path reaches this return.
                return lstSMSnapshotSetAttributesReq;
            }

            catch (Exception ex)
            {
                // If the handler returns, the caller gets the requests built before the failure,
                // so the list can be partial.
                SmExceptionHandler.ProcessSmError("An error occured while getting the SnapVault update requests.", ex, context);
                return lstSMSnapshotSetAttributesReq;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while getting the SnapVault  update requests.", context);
                return lstSMSnapshotSetAttributesReq;
            }
            finally
            {
                LogManager.Log("HvSnapVaultHandler::GetSnapVaultUpdateRequests-Exit");
            }
        }

        /// <summary>
        /// Builds one request with the class label, the given host, one locator and one volume
        /// GUID. The braces without new are collection initializers: they call Add on the lists the
        /// new request already holds rather than replacing those lists.
        /// </summary>
        protected SmSnapshotSetAttributesRequest AddToSnapVaultUpdateRequest(string strHost, SnapshotLocator ssL, string VolumeGUID)
        {
            SmSnapshotSetAttributesRequest smSnapshotSetAttributesREq = new SmSnapshotSetAttributesRequest()
            {
                Label = sSnapVaultLabel,
                Host = strHost,
                SnapshotLocatorList = { ssL },
                VolumeGuids = { VolumeGUID }
            };
            return smSnapshotSetAttributesREq;


        }

        /* Method to generate snapmirror requests
          */
        public override SmUpdateMirrorRequest GetMirrorUpdatePerSnapshotRequests(SnapshotLocator SnapshotLocatorObj)
        {
            // Builds a mirror update for one snapshot from its locator. A locator whose
            // SnapshotName is null gets the request exactly as the constructor left it.
            SmUpdateMirrorRequest snapMirrorReq = new SmUpdateMirrorRequest();
            try
            {
                LogManager.Log("HvSnapVaultHandler::GetMirrorUpdatePerSnapshotRequests-Enter");

                if (SnapshotLocatorObj == null)
                    LogManager.Log("HvSnapVaultHandler::GetMirrorUpdatePerSnapshotRequests-Enter");

                //Using LocatorObject form create smapshot part instead of using SmSnap object
                if (SnapshotLocatorObj.SnapshotName != null)
                {
                    // Source and destination use the same name, so snapshot S1 is updated as S1 on
                    // the mirror side, and the resource is the locator's storage volume.
                    snapMirrorReq.SnapshotLocatorObject = SnapshotLocatorObj;
                    snapMirrorReq.SourceSnapshotName = SnapshotLocatorObj.SnapshotName;
                    snapMirrorReq.DestinationSnapshotName = SnapshotLocatorObj.SnapshotName;
                    snapMirrorReq.SDStorageResource.ResourceName = SnapshotLocatorObj.StorageVolumeName;

                    LogManager.Log("HvSnapVaultHandler::GetMirrorUpdatePerSnapshotRequests - Update SV for snapshot ");

                }

                return snapMirrorReq;
            }

            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("HvSnapVaultHandler::GetMirrorUpdatePerSnapshotRequests An error occured while getting the Snapmirror update requests.", ex, context);
                // On failure the caller still gets a request object, which may already have some
                // of its fields set.
                return snapMirrorReq;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("HvSnapVaultHandler::GetMirrorUpdatePerSnapshotRequests An unknown error occured while getting the Snapmirror update requests.", context);
                return snapMirrorReq;
            }
            finally
            {
                LogManager.Log("HvReplicationHandler::GetMirrorUpdatePerSnapshotRequests-Exit");
            }
        }

    }
}
