/*
 * Applies SnapVault labeling for a backup policy and then starts SnapMirror updates. Initialize
 * copies the context, SnapVault flag, label and crash-consistent flag out of the SmPolicyInfo into
 * fields, and it must run before Execute, which reads them. When SnapVault is enabled, Execute
 * takes requests from GetSnapVaultUpdateRequests and sends each one to a SnapVaultMgmtService for
 * its host. It logs the snapshots reported back and builds one mirror update request per input
 * request. The gathered mirror requests go to a thread-pool work item, so Execute does not wait
 * for them; both virtual request builders return null or an empty request here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapMgrHelper;
using SnapMgrCore;
using System.Management;
using System.Threading;

namespace GaldaLor.SnapManager
{
    public class SnapVaultPolicyHandler : ISmPolicyHandler
    {
	public SmPolicyInfo policyInfo;
        public SmContext context;
        /// <summary>
        /// Set by Initialize; it stays false unless the replication option is present and parses as
        /// true, and when it is false Execute returns at once.
        /// </summary>
        public bool bSnapVaultEnabled;
        public bool bCrashConsistentBackup;
        public SmPolicyExecutionStatus status = new SmPolicyExecutionStatus();
        public string strPolicy = "SnapVault Policy settings";
        /// <summary>
        /// One instance for the handler's lifetime: Execute appends mirror requests to its list,
        /// and nothing here clears that list between calls.
        /// </summary>
        UpdateMirrorInternalRequest UpdMirrorIntRqst = new UpdateMirrorInternalRequest();
        /// <summary>
        /// Empty unless the policy data carries a SnapVault label; here it is only logged.
        /// </summary>
        public string sSnapVaultLabel = "";
        /// <summary>
        /// Replaced only when the policy info holds a snapinfo backup request; otherwise this
        /// default instance remains.
        /// </summary>
        public SmCreateSnapInfoBackupRequest siBackupRequest = new SmCreateSnapInfoBackupRequest();
        List<SmSnapshotSetAttributesRequest> requests = new List<SmSnapshotSetAttributesRequest>();
        /// <summary>
        /// Filled by Execute with one entry per SnapVault request that got through mirror-request
        /// building; it is never cleared, so repeated Execute calls accumulate entries.
        /// </summary>
        List<SmUpdateMirrorRequest> mirrorRequests = new List<SmUpdateMirrorRequest>();

        public string PolicyName
        {
            get
            {
                return strPolicy;
            }
            set
            {
                strPolicy = value;
            }
        }

        /// <summary>
        /// The context is read first, so the log report and any error handling in this method
        /// already have it before the backup request's own Context replaces it. If the backup
        /// request is missing, the `as` cast yields null and reading its Context throws into the
        /// catch. A replication value other than true or false makes bool.Parse throw. A
        /// crash-consistent entry that is not a boxed bool makes the unboxing cast throw. All of
        /// these failures end in ProcessSmError.
        /// </summary>
        public virtual void Initialize(SmPolicyInfo info)
        {
            try
            {
                LogManager.Log("SnapVaultPolicyHandler::Initialize-Enter");

                policyInfo = info;

                context = policyInfo[SmKeys.context] as SmContext;

                LogManager.LogReport("Initializing SnapVault policy execution handler..", context);

                SmBackupRequest request = policyInfo[SmKeys.backup_request] as SmBackupRequest;

                requests = new List<SmSnapshotSetAttributesRequest>();

                if (policyInfo.info.ContainsKey(SmKeys.sibackup_request))
                {
                    siBackupRequest = policyInfo[SmKeys.sibackup_request] as SmCreateSnapInfoBackupRequest;
                }

                context = request.Context;
                SmOperationData policyData = policyInfo[SmKeys.policy_data] as SmOperationData;

                SmKeyValue val = policyData[SmBackupOptionsTags._replication_snapvault];

                if (val != null)
                {
                    bSnapVaultEnabled = bool.Parse(val.Value);
                }

                else
                {
                    bSnapVaultEnabled = false;
                }
                SmKeyValue keyVal = policyData[SmBackupMetadata.snapvault_Label];
                if (keyVal != null)
                {
                    sSnapVaultLabel = keyVal.Value;
                }

                LogManager.Log(eLogLevel.Verbose, "bSnapVaultEnabled is " + bSnapVaultEnabled.ToString());
                LogManager.Log(eLogLevel.Verbose, "sSnapVaultLabel is " + sSnapVaultLabel);

                // An unboxing cast, not `as`: a stored value of another type throws instead of
                // defaulting to false.
                bCrashConsistentBackup = (bool)policyInfo[SmKeys.crash_consistent_backup];

                LogManager.Log(eLogLevel.Verbose, "bCrashConsistentBackup is " + bCrashConsistentBackup.ToString());

                LogManager.LogReport("Initialization of SnapVault policy execution handler completed successfully.", context);
            }

            catch (System.Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while initializing SnapVault policy handler", e, context);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while initializing SnapVault policy handler", context);
            }
        }

        public virtual void Execute()
        {
            try
            {
                if (!bSnapVaultEnabled)
                {
                    LogManager.LogReport("No SnapVault update need to be performed.", context);
                    return;
                }

                LogManager.LogReport("Processing SnapVault update..", context);

                // In this class the virtual builder returns null, so an enabled policy reaches the
                // error call below.
                requests = GetSnapVaultUpdateRequests();

                // If ProcessSmError returns rather than throws, a null list makes the foreach
                // below throw, and the outer catch handles it.
                if (requests == null || requests.Count <= 0)
                {
                    SmExceptionHandler.ProcessSmError("Error: No SnapVault update requests got generated for execution", context);
                }

                // Only failure paths add entries here, and those entries are null responses.
                var responses = new List<SmSnapshotSetAttributesResponse>();

                SDServiceProxy.SnapshotLocator snaplocatorObj = new SDServiceProxy.SnapshotLocator();
                string sStatusMessage = "";
                SmSnapshotSetAttributesResponse response = null;

                foreach (SmSnapshotSetAttributesRequest req in requests)
                {
                    // Reset for each request. If the response is null, this fresh empty locator is
                    // what gets passed to mirror-request building. Otherwise the variable ends up
                    // holding the last result's snapshot, or null.
                    snaplocatorObj = new SDServiceProxy.SnapshotLocator();
                    sStatusMessage = "";
                    response = null;

                    try
                    {
                        LogManager.LogReport(string.Format("Host: {0}", req.Host), context);

                        String volumeGuids = "";
                        // Null GUIDs are skipped and each kept one is followed by a tab, so two
                        // GUIDs give "a\tb\t".
                        foreach (string volumeguid in req.VolumeGuids)
                        {
                            if (volumeguid != null)
                            {
                                volumeGuids = volumeGuids + volumeguid + "\t";
                            }
                        }
                        LogManager.Log("Volume Guids : " + volumeGuids);
                        LogManager.LogReport("Initiating snapvault update..", context);
                        SnapVaultMgmtService mgmt = new SnapVaultMgmtService(req.Host);

                        response = mgmt.SetSnapshotLabelForVault(req);

                        // A null response is logged but not skipped: execution still falls through
                        // to mirror-request building for this host.
                        if (response == null)
                        {
                            LogManager.LogReport("An error occured while executing SnapVault update request." +
                                "The SnapVault update response is null.", context);
                            responses.Add(response);
                        }
                        else
                        {
                            sStatusMessage = "";
                            // Only a non-null Result leads to walking the per-snapshot result
                            // list; otherwise sStatusMessage stays empty and nothing is logged.
                            if (response.Result != null)
                            {
                                foreach (SmSnapshotSetAttributesResult smSnapsetAttributRes in response.SmSnapshotSetAttributesResultList)
                                {
                                    sStatusMessage = sStatusMessage + Environment.NewLine;
                                    if ((smSnapsetAttributRes.Message.Message != null))
                                    {
                                        sStatusMessage = sStatusMessage + "smsResult Label Attach Message: " + smSnapsetAttributRes.Message.Message.ToString();
                                    }
                                    snaplocatorObj = new SDServiceProxy.SnapshotLocator();
                                    snaplocatorObj = smSnapsetAttributRes.Snapshot;
                                    if (snaplocatorObj != null)
                                    {
                                        sStatusMessage = sStatusMessage + Environment.NewLine;
                                        sStatusMessage = sStatusMessage + "Snapshot Name : " + snaplocatorObj.SnapshotName.ToString() + " ";
                                        sStatusMessage = sStatusMessage + Environment.NewLine;
                                        sStatusMessage = sStatusMessage + "Snapshot StorageSystemName: " + snaplocatorObj.StorageSystemName.ToString() + " ";
                                        sStatusMessage = sStatusMessage + "Snapshot StorageVolumeName: " + snaplocatorObj.StorageVolumeName.ToString() + " ";
                                        sStatusMessage = sStatusMessage + Environment.NewLine;
                                        sStatusMessage = sStatusMessage + "---------------------------------------------------------------------------------";
                                    }
                                    else if (snaplocatorObj == null)
                                    {
                                        sStatusMessage = sStatusMessage + Environment.NewLine;
                                        sStatusMessage = sStatusMessage + "Snapshot is null";
                                    }
                                    else
                                    {
                                        sStatusMessage = sStatusMessage + Environment.NewLine;
                                        sStatusMessage = sStatusMessage + "No Snapshot";
                                    }
                                }

                            }

                            // Stays empty when the result list has no entries, so the report line
                            // is omitted.
                            if (!string.IsNullOrEmpty(sStatusMessage))
                                LogManager.LogReport("SnapVault update result: " + sStatusMessage, context);


                        }

                        //Call update mirror for the secondary volume

                        SmUpdateMirrorRequest updateMirrorRequest = GetMirrorUpdatePerSnapshotRequests(snaplocatorObj);
                        // The mirror request gets the SnapVault request's host and only its first
                        // volume GUID. An empty GUID list, or a null first GUID, throws here, and
                        // the inner catch skips this request.
                        updateMirrorRequest.Host = req.Host;
                        updateMirrorRequest.VolumeGuids.Add(req.VolumeGuids[0].ToString());
                        mirrorRequests.Add(updateMirrorRequest);


                    }
                    catch (System.Exception e)
                    {
                        // The per-request catch logs and moves on, so one failing host does not
                        // stop the remaining requests.
                        LogManager.LogReport("An error occured while executing SnapVault update request.", e, context);
                        responses.Add(response);
                    }
                }



                // Mirror updates are submitted once, after every SnapVault request has been tried.
                if (mirrorRequests != null && mirrorRequests.Count > 0)
                {
                    UpdMirrorIntRqst.SmUpdateMirrorRequestList.AddRange(mirrorRequests);
                    UpdMirrorIntRqst.Context = context;
                    SnapMirrorUpdateHelper sh = new SnapMirrorUpdateHelper();
                    // The work item runs on a pool thread independently of this call, so failures
                    // inside it are not caught by this method's catch blocks.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(sh.StartSnapMirrorUpdateThread), UpdMirrorIntRqst);
                }


            }
            catch (System.Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing snapvault policy setting.", e, context);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing snapvault policy setting.", context);
            }
        }


        /// <summary>
        /// Does nothing: cancellation has no effect on this handler.
        /// </summary>
        public virtual void Cancel()
        {
        }

        /// <summary>
        /// Returns the status object created with the handler; nothing in this class updates it.
        /// </summary>
        public virtual SmPolicyExecutionStatus GetStatus()
        {
            return status;
        }

        public virtual List<SmSnapshotSetAttributesRequest> GetSnapVaultUpdateRequests()
        {
            return null;
        }

        /// <summary>
        /// Ignores the snapshot locator and returns a new request, which Execute then fills with
        /// the host and first volume GUID.
        /// </summary>
        public virtual SmUpdateMirrorRequest GetMirrorUpdatePerSnapshotRequests(SDServiceProxy.SnapshotLocator SnapshotLocatorObj)
        {
            return new SmUpdateMirrorRequest();
        }
    }
}
