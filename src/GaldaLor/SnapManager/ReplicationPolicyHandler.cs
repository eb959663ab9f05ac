/*
 * Runs the SnapMirror update step of a backup policy. Initialize has to run first: it reads the
 * context, backup request, policy data and two flags out of the policy info. Execute then checks
 * that SnapMirror is enabled, collects update requests from GetMirrorUpdateRequests, and queues
 * them on the thread pool for SnapMirrorUpdateHelper, returning without waiting for the update.
 * Failures in either step go to SmExceptionHandler with the current context.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using SnapMgrCore;
using SnapMgrHelper;
namespace GaldaLor.SnapManager
{
    public partial class ReplicationPolicyHandler : ISmPolicyHandler
    {
        public SmPolicyInfo policyInfo;

        public ReplicationInfo replicationInfo;

        public SmContext context;

        /// <summary>
        /// Returned by GetStatus; nothing in this class changes it after construction.
        /// </summary>
        public SmPolicyExecutionStatus status = new SmPolicyExecutionStatus();

        public bool bSnapInfoUpdate;

        public bool bCrashConsistentBackup;

        public string strPolicy = "Replication settings";

        /// <summary>
        /// One request object per handler: Execute appends to its list and hands this same object
        /// to the worker thread, so a second Execute call queues it again with the earlier requests
        /// still in it.
        /// </summary>
        UpdateMirrorInternalRequest UpdMirrorIntRqst = new UpdateMirrorInternalRequest();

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

        public virtual void Initialize(SmPolicyInfo info)
        {
            try
            {
                LogManager.Log("ReplicationPolicyHandler::Initialize-Enter");
                policyInfo = info;

                context = policyInfo[SmKeys.context] as SmContext;
                LogManager.LogReport("Initializing replication policy execution handler..", context);

                SmBackupRequest request = policyInfo[SmKeys.backup_request] as SmBackupRequest;
                // Replaces the context read from the policy info; if the backup request is missing
                // this line throws, and the error is reported with the earlier context.
                context = request.Context;

                SmOperationData data = policyInfo[SmKeys.policy_data] as SmOperationData;

                replicationInfo = PolicyHelper.GetReplicationInfo(data);

                // bool.Parse accepts only true or false, ignoring case and surrounding whitespace;
                // any other text throws, ends Initialize in the catch below and leaves the
                // remaining fields unset.
                bSnapInfoUpdate = bool.Parse(policyInfo[SmKeys._SnapInfo_update_for_snapmirror].ToString());
                LogManager.Log(eLogLevel.Verbose, "bSnapInfoUpdate is " + bSnapInfoUpdate.ToString());

                // The stored value must be a boxed bool; a string such as "true" makes this cast
                // throw.
                bCrashConsistentBackup = (bool)policyInfo[SmKeys.crash_consistent_backup];
                LogManager.Log(eLogLevel.Verbose, "bCrashConsistentBackup is " + bCrashConsistentBackup.ToString());

                LogManager.LogReport("Initialization of replication policy execution handler completed successfully.", context);
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while initializing Replication policy handler", ex, context);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while initializing Replication policy handler", context);
            }
        }

        public virtual void Execute()
        {
            try
            {
                // Throws if Initialize did not set replicationInfo, and the catch then reports the
                // error.
                if (!replicationInfo.bSnapMirror)
                {
                    LogManager.LogReport("No Snapmirror update need to be performed.", context);
                    return;
                }

                LogManager.LogReport("Processing snapmirror update..", context);
                List<SmUpdateMirrorRequest> update = GetMirrorUpdateRequests();
                if (update == null || update.Count <= 0)
                    SmExceptionHandler.ProcessSmError("Error: No Snapmirror update requests got generated for execution", context);
                else
                {
                    UpdMirrorIntRqst.SmUpdateMirrorRequestList.AddRange(update);
                    UpdMirrorIntRqst.Context = context;

                    SnapMirrorUpdateHelper SmUpdHlp = new SnapMirrorUpdateHelper();
                    // The update runs on a pool thread, so Execute returns before any mirror is
                    // updated and exceptions raised there are not caught by this try.
                    ThreadPool.QueueUserWorkItem(SmUpdHlp.StartSnapMirrorUpdateThread, UpdMirrorIntRqst);  
                }
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing replication policy setting.", ex, context);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing replication policy setting.", context);
            }
        }

        /// <summary>
        /// The queued mirror update is not tracked, so there is nothing to cancel.
        /// </summary>
        public virtual void Cancel()
        {
        }

        public virtual SmPolicyExecutionStatus GetStatus()
        {
            return status;
        }

        /// <summary>
        /// This version returns null, which makes Execute report that no requests were generated; a
        /// derived class has to override it to supply requests.
        /// </summary>
        public virtual List<SmUpdateMirrorRequest> GetMirrorUpdateRequests()
        {
            return null;
        }
    }
}
