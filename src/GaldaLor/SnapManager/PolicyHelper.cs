/*
 * Turns key/value operation data into the script, replication and retention settings for a backup,
 * and resolves which policy data applies to a protection group request. Each reader looks up known
 * keys in an SmOperationData and fills a fresh settings object, using defaults where a key is
 * absent. If reading throws, it reports through SmExceptionHandler and returns null. The
 * string-based GetPolicyData replaces the request data with the data of a named policy fetched
 * from the protection group manager. The SmBackupRequest overload wraps that result in an
 * SmPolicyInfo together with the group name, id, request and context.
 */
using System;
using System.Linq;
using SnapDrive;
namespace GaldaLor.SnapManager
{
    public class PolicyHelper
    {
        /// <summary>
        /// Builds a ScriptInfo whose pre and post parts are filled only when the matching command
        /// key holds a non-empty value; otherwise those fields keep whatever the ScriptInfo
        /// constructor gives them.
        /// </summary>
        public static ScriptInfo GetScriptInfo(SmOperationData data)
        {
            ScriptInfo info = new ScriptInfo();
            try
            {
                LogManager.Log("PolicyHelper::GetScriptInfo-Enter");
                // Each lookup is null-checked before use, so a null result here means the option
                // is off.
                SmKeyValue preCmd = data[SmBackupOptionsTags._runPreCmd];
                SmKeyValue postCmd = data[SmBackupOptionsTags._runPostCmd];
                SmKeyValue abortOnFailure = data[SmKeys.process_pre_script];

                if (preCmd != null && !string.IsNullOrEmpty(preCmd.Value))
                {
                    LogManager.Log("(Pre Script != null)");
                    info.strPreScript = preCmd.Value;
                    // The single process_pre_script key drives both flags with opposite meanings:
                    // "true" in any case sets bPreScript, and further down "false" sets
                    // bPostScript. For example, "True" gives pre true and post false, "FALSE"
                    // gives pre false and post true, and a missing key gives both false. A key
                    // that is present but has a null Value makes ToLower throw, and the catch then
                    // returns null.
                    if (abortOnFailure != null && abortOnFailure.Value.ToLower() == "true")
                        info.bPreScript = true;
                    else
                        info.bPreScript = false;
                    LogManager.Log(string.Format("Pre Script: {0}", info.bPreScript));

                    // The local machine name is the default target host and is kept when no host
                    // key is given.
                    info.strPreScriptHost = Environment.MachineName;
                    SmKeyValue preCmdHost = data[SmBackupOptionsTags._preScriptHost];
                    if (preCmdHost != null && !string.IsNullOrEmpty(preCmdHost.Value))
                    {
                        info.strPreScriptHost = preCmdHost.Value;
                    }
                    else
                    {
                        // With no host named, the script is flagged to run on all hosts, while the
                        // host field still records this machine.
                        info.bPreScriptAllHosts = true;
                        info.strPreScriptHost = Environment.MachineName;
                    }
                    LogManager.Log(string.Format("Pre Script host: {0}", info.strPreScriptHost));

                    SmKeyValue preArgs = data[SmBackupOptionsTags._pre_args];
                    // Arguments are copied whenever the key exists, even if its value is empty.
                    if (preArgs != null)
                    {
                        info.strPreArgs = preArgs.Value;
                    }
                }
                if (postCmd != null && !string.IsNullOrEmpty(postCmd.Value))
                {
                    LogManager.Log("(Post Script != null)");
                    info.strPostScript = postCmd.Value;
                    // As noted for the pre script, only the value "false" sets this flag to true.
                    if (abortOnFailure != null && abortOnFailure.Value.ToLower() == "false")
                        info.bPostScript = true;
                    else
                        info.bPostScript = false;
                    LogManager.Log(string.Format("Post Script: {0}", info.bPostScript));

                    info.strPostScriptHost = Environment.MachineName;
                    SmKeyValue postCmdHost = data[SmBackupOptionsTags._postScriptHost];
                    if (postCmdHost != null && !string.IsNullOrEmpty(postCmdHost.Value))
                    {
                        info.strPostScriptHost = postCmdHost.Value;
                    }
                    else
                    {
                        // Same all-hosts fallback as for the pre script.
                        info.bPostScriptAllHosts = true;
                        info.strPostScriptHost = Environment.MachineName;
                    }
                    LogManager.Log(string.Format("Post Script host: {0}", info.strPostScriptHost));

                    SmKeyValue postArgs = data[SmBackupOptionsTags._post_args];
                    if (postArgs != null)
                    {
                        info.strPostArgs = postArgs.Value;
                    }
                }
                return info;
            }
            catch (System.Exception ex)
            {
                // Any exception discards the partly filled ScriptInfo, so callers receive null and
                // must check for it.
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while retrieving script information from operation data.", ex);
                return null;
            }
            catch
            {
                // The general catch covers thrown objects that are not System.Exception and gives
                // the same null result.
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while retrieving script information from operation data.");
                return null;
            }
            finally
            {
                // The finally block logs the exit on every path, including the error returns.
                LogManager.Log("PolicyHelper::GetScriptInfo-Exit");
            }
        }

        /// <summary>
        /// Returns a ReplicationInfo whose only field set here is bSnapMirror.
        /// </summary>
        public static ReplicationInfo GetReplicationInfo(SmOperationData data)
        {
            ReplicationInfo replicationInfo = new ReplicationInfo();
            try
            {
                LogManager.Log("PolicyHelper::GetReplicationInfo-Enter");
                SmKeyValue repl = data[SmBackupOptionsTags._replication];

                // A missing replication key means no SnapMirror, and the method returns before any
                // value is read.
                if (repl == null)
                {
                    LogManager.Log("replicationInfo.bSnapMirror = false");
                    replicationInfo.bSnapMirror = false;
                    return replicationInfo;
                }
                // The match is case-insensitive: "TRUE" and "True" enable SnapMirror, while "yes",
                // "1" or an empty string do not.
                if (repl.Value.ToLower() == "true".ToLower())
                {
                    LogManager.Log("replicationInfo.bSnapMirror = true");
                    replicationInfo.bSnapMirror = true;
                }
                else
                {
                    LogManager.Log("replicationInfo.bSnapMirror = false");
                    replicationInfo.bSnapMirror = false;
                }

                return replicationInfo;
            }
            catch (System.Exception ex)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while retrieving replication information from operation data.", ex);
                // On error the caller gets null rather than a ReplicationInfo with bSnapMirror
                // false.
                return null;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while retrieving replication information from operation data.");
                return null;
            }
            finally
            {
                LogManager.Log("PolicyHelper::GetReplicationInfo-Exit");
            }
        }

        /// <summary>
        /// Maps retention keys into a RetentionInfo: whether to delete, whether the limit is by age
        /// or by count, and which backup type the rule applies to.
        /// </summary>
        public static RetentionInfo GetRetentionInfo(SmOperationData data)
        {
            try
            {
                LogManager.Log("PolicyHelper::GetRetentionInfo-Enter");
                
                // Null data returns null; the finally block still logs the exit.
                if (data == null)
                    return null;

                RetentionInfo retentionInfo = new RetentionInfo();

                // Is Retention enabled at all?
                bool bRetention = SmRetentionHelper.IsRetentionEnabled(data);

                // Days Constatnts
                SmKeyValue numRetDaysKey = data[SmRetentionConstants._olderthan];
                SmKeyValue numRetCountKey = data[SmRetentionConstants._inexcess];

                // bDelete starts false, so retention that is enabled but has neither limit key
                // still deletes nothing.
                retentionInfo.bDelete = false;

                if (!bRetention)
                {
                    retentionInfo.bDelete = false;
                    LogManager.Log("Backup retention need not be performed");
                }
                else
                    if (numRetDaysKey != null)
                    {
                        // The day limit wins when both keys are present, and the count key is then
                        // ignored. For example, olderthan "7" with inexcess "10" gives
                        // bDInExcessOfDays true and nDays 7.0, and leaves nSnap untouched.
                        LogManager.Log("Day based retention");

                        retentionInfo.bDelete = true;
                        retentionInfo.bDInExcessOfDays = true;
                        retentionInfo.nDays = Convert.ToDouble(numRetDaysKey.Value);

                        LogManager.Log(string.Format("In excess of days: {0}", retentionInfo.nDays));
                    }
                    else
                        if (numRetCountKey != null)
                        {
                            LogManager.Log("Backup count based retention");

                            retentionInfo.bDelete = true;
                            retentionInfo.bDInExcessOfSnaps = true;
                            // A count such as "10" becomes 10. A decimal such as "2.5", or a value
                            // outside the Int32 range, throws and ends in a null return.
                            retentionInfo.nSnap = Convert.ToInt32(numRetCountKey.Value);

                            LogManager.Log(string.Format("In excess of backups: {0}", retentionInfo.nSnap));
                        }

                // Retention Type : Hourly/Daily/Weekly/Monthly       
                retentionInfo.retentionType = SmRetentionType.hourly;
                // The retention type is filled whether or not deletion is enabled. It stays hourly
                // unless the identification tag exists, in which case GetRetentionType maps the
                // lowercased tag.
                SmKeyValue retType = data[SmBackupOptionsTags._backupIdentificationTag];
                if (retType != null)
                {
                    retentionInfo.retentionType = RetentionInfo.GetRetentionType(retType.Value.ToLower());
                }

                return retentionInfo;
            }

            catch (System.Exception ex)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while retrieving retention information from operation data.", ex);
                return null;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while retrieving retention information from operation data.");
                return null;
            }
            finally
            {
                LogManager.Log("PolicyHelper::GetRetentionInfo-Exit");
            }
        }

        /// <summary>
        /// Returns null for null input, the same backupInput object when the input names no policy,
        /// and a new SmOperationData built from the policy's properties when it does. Callers
        /// therefore cannot count on receiving a copy.
        /// </summary>
        public static SmOperationData GetPolicyData(string strPg, string strPgId, SmOperationData backupInput)
        {
            try
            {
                LogManager.Log("PolicyHelper::GetPolicyData(string strPg, string strPgId,SmOperationData backupInput)-Enter");

                if (backupInput == null)
                    return null;

                SmKeyValue policy_id = backupInput[SmBackupOptionsTags._policy_id];
                if (policy_id == null)
                    return backupInput;

                // The group is looked up by both the id and the name passed in; strPg is also used
                // in the error message below.
                SmProtectionGroupManager pgMgr = SmProtectionGroupManager.GetProtectionGroupMgr();
                SmGetProtectionGroupInfoRequest request = new SmGetProtectionGroupInfoRequest();
                request.ProtectionGroupId = strPgId;
                request.ProtectionGroupName = strPg;

                SmGetProtectionGroupInfoResponse response = pgMgr.GetProtectionGroupInfo(request);

                if (response == null)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while retrieving dataset information.\n The response for GetProtectionGroupInfo request is null.");
                    return null;
                }

                // A missing group or policy list is rejected here, so GetPolicy is only called on
                // a group that has a policy list.
                if (response.ProtectionGroupInfo == null || response.ProtectionGroupInfo.Policies == null)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while retrieving dataset information.\n The dataset or policy information is null.");
                    return null;
                }

                // The policy is selected by the id string stored in the request data.
                SmPolicy policy = response.ProtectionGroupInfo.GetPolicy(policy_id.Value);

                // A policy id that the group does not contain is treated as an error, not as a
                // fallback to the request data.
                if (policy == null)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError(string.Format("Error: The specified policy {0} is not associated with the dataset {1}.", policy_id.Value, strPg));
                    return null;
                }

                return new SmOperationData(policy.PolicyProperties.Data);
            }
            catch (System.Exception ex)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while retrieving policy information.", ex);
                return null;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while retrieving policy information.");
                return null;
            }
            finally
            {
                LogManager.Log("PolicyHelper::GetPolicyData(string strPg, string strPgId,SmOperationData backupInput)-Exit");
            }
        }

        /// <summary>
        /// Gathers what a backup needs into one SmPolicyInfo: the group name and id, the resolved
        /// policy data, the original request and its context.
        /// </summary>
        public static SmPolicyInfo GetPolicyData(SmBackupRequest request)
        {
            SmPolicyInfo info = null;
            try
            {
                LogManager.Log("PolicyHelper::GetPolicyData(SmBackupRequest request)-Enter");

                // A null request returns null, because info has not been created yet.
                if (request == null)
                    return info;

                info = new SmPolicyInfo();

                // If either lookup yields null, the Value read below throws, and the catch returns
                // the partly filled info rather than null.
                SmKeyValue pgName = request.Data[SmBackupMetadata.pg_name];
                SmKeyValue pgId = request.Data[SmBackupMetadata.pg_id];
                info[SmBackupMetadata.pg_name] = pgName.Value;
                info[SmBackupMetadata.pg_id] = pgId.Value;

                // The lookup reports its own errors and returns null, so policy_data can be stored
                // as null while this method still returns a filled info.
                SmOperationData policyData = PolicyHelper.GetPolicyData(pgName.Value, pgId.Value, request.Data);

                info[SmKeys.policy_data] = policyData;
                info[SmKeys.backup_request] = request;
                info[SmKeys.context] = request.Context;

                return info;
            }
            catch (System.Exception ex)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while retrieving policy information from backup request.", ex);
                // Unlike the readers above, this method returns info on error. info is null only
                // when the failure came before it was created.
                return info;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occured while retrieving policy information from backup request.");
                return info;
            }
            finally
            {
                LogManager.Log("PolicyHelper::GetPolicyData(SmBackupRequest request)-Exit");
            }
        }

        /// <summary>
        /// Wraps a delete request and its context in an SmPolicyInfo, without any policy lookup or
        /// group fields.
        /// </summary>
        public static SmPolicyInfo GetPolicyData(SmDeleteBackupsRequest request)
        {
            SmPolicyInfo info = null;
            try
            {
                LogManager.Log("PolicyHelper::GetPolicyData(SmDeleteBackupsRequest request)-Enter");

                if (request == null)
                    return info;

                info = new SmPolicyInfo();


                info[SmKeys.delete_request] = request;

                info[SmKeys.context] = request.Context;

                return info;
            }
            catch (System.Exception ex)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while retrieving policy information from delete backup request.", ex);
                return info;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occured while retrieving policy information from delete backup request.");
                return info;
            }
            finally
            {
                LogManager.Log("PolicyHelper::GetPolicyData(SmDeleteBackupsRequest request)-Exit");
            }
        }
    }
}
