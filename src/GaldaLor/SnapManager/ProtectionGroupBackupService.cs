/*
 * Backs up a protection group by splitting its members into one task per host and resource type,
 * running those tasks, and merging their failures into one error. CreateBackup validates the
 * request, asks GetProtectionGroupTopology for a host, resource type and object map built from the
 * group's children, and passes that map to ProcessPgBackupRequest. That method can narrow the map
 * to a single host and calls Execute on every task before waiting on any. It reports one combined
 * message when at least one task ends without eSuccess. Cancel and status queries throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapDrive;
using System.Xml.Serialization;

namespace GaldaLor.SnapManager
{
    public class ProtectionGroupBackupService : SmServiceProvider,
                                     ISmProtectionService
    {
        #region ISmProtectionService Members

        /// <summary>
        /// Returns a response that carries the request id, or null when any step throws.
        /// </summary>
        public SmBackupResponse CreateBackup(SmBackupRequest request)
        {
            SmBackupResponse response = new SmBackupResponse();
            try
            {
                LogManager.Log("ProtectionGroupBackupService::CreateBackup-Enter");

                // Progress events are sent under request.Id.Id, and the same id is later passed to
                // every backup task.
                LogManager.NotifyEvent(request.Id.Id, "Starting backup of dataset", request.Context);

                // Exactly one app object is accepted, and its type must match the protection group
                // constant, ignoring case; a request that lists two groups is rejected.
                if (request == null ||
                    request.AppObjects == null ||
                    request.AppObjects.Count <= 0 ||
                    request.AppObjects.Count != 1 ||
                    request.AppObjects[0] == null ||
                    request.AppObjects[0].Type.ToLower() != ApplicationTypeConstants.PROTECTION_GROUP.ToLower())
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("ProtectionGroupBackupService: Invalid Input for create backup request.", request.Context);
                }

                // The group must have at least one child; GetProtectionGroupTopology requires each
                // child to be a host or a cluster.
                if (request.AppObjects[0].Children == null || request.AppObjects[0].Children.Count <= 0)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: The dataset to be backed up has no members.", request.Context);
                }

                LogManager.NotifyEvent(request.Id.Id, "Retrieving dataset topology", request.Context);
                SmProtectionGroupTopology pgTopology = GetProtectionGroupTopology(request.AppObjects[0]);

                if (pgTopology == null)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: The dataset topology information is null/empty.", request.Context);
                }

                LogManager.NotifyEvent(request.Id.Id, "Retrieving dataset topology - completed successfully", request.Context);

                // Call helper method
                LogManager.LogReport("Processing dataset backup request", request.Context);
                // The data, group object, task id and context are passed through unchanged, and
                // every backup task receives the same data and context.
                ProcessPgBackupRequest(pgTopology, request.Data, request.AppObjects[0], request.Id.Id, request.Context);

                // The response id is set from the string form of request.Id.
                response.Id.Id = request.Id.ToString();
                return response;
            }

            catch (System.Exception ex)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("ProtectionGroupBackupService: An error occured while processing the dataset backup creation request.", ex, request.Context);
                return null;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("ProtectionGroupBackupService: An error occured while processing the dataset backup creation request.", request.Context);
                return null;
            }
            finally
            {
                LogManager.Log("ProtectionGroupBackupService::CreateBackup-Exit");
            }
        }

        /// <summary>
        /// There is no catch, so the NotSupportedException reaches the caller after the finally
        /// block logs the exit.
        /// </summary>
        public SmCancelBackupResponse CancelBackup(SmCancelBackupRequest id)
        {
            try
            {
                LogManager.Log("ProtectionGroupBackupService::CancelBackup-Enter");
                throw new NotSupportedException();
            }
            finally
            {
                LogManager.Log("ProtectionGroupBackupService::CancelBackup-Exit");
            }
        }

        /// <summary>
        /// Behaves like CancelBackup: it throws after logging entry, and the finally block logs the
        /// exit.
        /// </summary>
        public SmGetStatusResponse GetStatus(SmGetStatusRequest id)
        {
            try
            {
                LogManager.Log("ProtectionGroupBackupService::GetStatus-Enter");
                throw new NotSupportedException();
            }
            finally
            {
                LogManager.Log("ProtectionGroupBackupService::GetStatus-Exit");
            }
        }

        #endregion

        /// <summary>
        /// Builds one SmBackupTask per host and resource type, runs the tasks, and turns any failed
        /// task into a single report through ProcessSmError; the method returns nothing.
        /// </summary>
        public void ProcessPgBackupRequest(SmProtectionGroupTopology pgTopology, SmOperationData data, SmObject smProtectionGroup, string taskId, SmContext context)
        {
            try
            {
                LogManager.Log("ProtectionGroupBackupService::ProcessPgBackupRequest-Enter");

                if (pgTopology == null || data == null || smProtectionGroup == null)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: Invalid input for dataset backup.");
                }

                List<SmBackupTask> backupTasks = new List<SmBackupTask>();

                string strPg = smProtectionGroup.Name;
                string strPgId = smProtectionGroup.Id;

                LogManager.LogReport("Creating Backup tasks ...", context);
                LogManager.Log("Checking if the backup is in the scope of a host..");

                // A non-empty result names the only host whose members are backed up; an empty or
                // null result means every host.
                string hostOnlyBackup = BackupHelper.IsHostOnlyBackup(data);

                bool bEnableHostOnlyBackup = false;

                if (!string.IsNullOrEmpty(hostOnlyBackup))
                {
                    bEnableHostOnlyBackup = true;
                    LogManager.Log(string.Format("Dataset members in the scope of host: {0} alone will be backed up.", hostOnlyBackup));
                }
                else
                {
                    LogManager.Log("The backup is not in the scope of a host");
                }

                foreach (KeyValuePair<string, Dictionary<string, List<SmObject>>> host_k_v in pgTopology.Topology)
                {
                    string strHost = host_k_v.Key;
                    if (bEnableHostOnlyBackup)
                    {
                        // Host names are compared ignoring case. For example, topology hosts
                        // "NodeA" and "NodeB" with hostOnlyBackup "nodea" produce tasks for NodeA
                        // only. If no host matches, no tasks are created and no error is reported.
                        if (hostOnlyBackup.ToLower() != strHost.ToLower())
                        {
                            LogManager.Log("Continuing with next host..");
                            continue;
                        }
                        else
                        {
                            LogManager.Log(string.Format("Backing up dataset members in host: {0}", hostOnlyBackup));
                        }
                    }

                    foreach (KeyValuePair<string, List<SmObject>> resType_k_v in host_k_v.Value)
                    {
                        string strResType = resType_k_v.Key;
                        // A host with objects of two resource types yields two tasks. Each task
                        // holds only that type's object list, plus the shared data, task id and
                        // context.
                        SmBackupTask task = new SmBackupTask(strPg, strPgId, strHost, strResType, resType_k_v.Value, data, taskId, context);
                        backupTasks.Add(task);
                    }
                }

                // Execute is called on every task before Wait is called on any, so tasks can
                // overlap if Execute returns before the work is done.
                foreach (SmBackupTask task in backupTasks)
                {
                    LogManager.NotifyEvent(taskId, string.Format("Backup task: {0}", task.GetDescription()), context);

                    LogManager.LogReport("Starting execution ..." + Environment.NewLine, context);
                    task.Execute();
                }

                LogManager.LogReport("Started execution of the backup tasks successfully" + Environment.NewLine, context);

                bool result = false;
                string strErrorDescription = string.Empty;
                string strDualErrorDescription = string.Empty;
                // Waits on the tasks in creation order. Here result set to true means at least one
                // failure, not success.
                foreach (SmBackupTask task in backupTasks)
                {
                    // The per-task message is cleared on each pass so that text from one task is
                    // never carried into the next.
                    strDualErrorDescription = string.Empty;
                    LogManager.NotifyEvent(taskId, string.Format("Waiting for backup task: {0} to complete", task.GetDescription()), context);
                    task.Wait();

                    if (task.status != SmStatus.eSuccess)
                    {
                        result = true;
                        // A failed task without an smException still marks the backup as failed
                        // but adds no text to the details.
                        if (task.smException != null)
                        {
                            strDualErrorDescription = string.Format("{0}", SnapMgrHelper.SmExceptionHandler.Format(task.smException));
                            strErrorDescription = strErrorDescription + strDualErrorDescription + Environment.NewLine;
                            LogManager.LogReport(strDualErrorDescription, context);
                        }
                    }
                }

                if (result)
                {
                    // For example, two failed tasks with exceptions give "Backup failed with
                    // error(s).", a newline, "Details: " and both formatted messages, each ending
                    // in a newline.
                    strErrorDescription = string.Format("Backup failed with error(s). \nDetails: {0}", strErrorDescription);
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError(strErrorDescription);
                }
            }

            catch (System.Exception ex)
            {
                // This catch passes context, unlike the ProcessSmError calls inside the try block.
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while processing dataset backup request.", ex, context);
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while processing dataset backup request.", context);
            }
            finally
            {
                LogManager.Log("ProtectionGroupBackupService::ProcessPgBackupRequest-Exit");
            }
        }

        /// <summary>
        /// Groups a protection group's children into Topology: the outer key is the host name, the
        /// inner key is the resource type, and the value is the list of resources of that type.
        /// </summary>
        public static SmProtectionGroupTopology GetProtectionGroupTopology(SmObject pg)
        {
            try
            {
                LogManager.Log("ProtectionGroupBackupService::GetProtectionGroupTopology-Enter");

                // The group's own type must match the protection group constant, ignoring case.
                if (pg == null || pg.Type.ToLower() != ApplicationTypeConstants.PROTECTION_GROUP.ToLower())
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: The dataset information is not valid.");
                }

                if (pg.Children == null || pg.Children.Count <= 0)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: The dataset has no members.");
                }

                SmProtectionGroupTopology pgTopology = new SmProtectionGroupTopology();

                foreach (SmObject host in pg.Children)
                {
                    // Each direct child must be a host or a cluster; the resources sit one level
                    // further down, as that child's children.
                    if (host.Type.ToLower() != ApplicationTypeConstants.HOST.ToLower() &&
                        host.Type.ToLower() != ApplicationTypeConstants.CLUSTER.ToLower())
                    {
                        SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: The dataset information is not valid. [Invalid schema ]");
                    }
                    Dictionary<string, List<SmObject>> hostDict = null;
                    // Two children with the same Name share one inner dictionary, so their
                    // resources merge. An entry stored as null is replaced with an empty
                    // dictionary.
                    if (pgTopology.Topology.ContainsKey(host.Name))
                    {
                        hostDict = pgTopology.Topology[host.Name];
                        if (hostDict == null)
                        {
                            hostDict = new Dictionary<string, List<SmObject>>();
                        }
                        pgTopology.Topology[host.Name] = hostDict;
                    }
                    else
                    {
                        hostDict = new Dictionary<string, List<SmObject>>();
                        pgTopology.Topology.Add(host.Name, hostDict);
                    }

                    // For example, host H1 with r1 and r2 of type TypeA and r3 of TypeB gives
                    // Topology["H1"] = { TypeA: [r1, r2], TypeB: [r3] }, which becomes two backup
                    // tasks. hostDict uses the default comparer, so type strings that differ only
                    // in case form separate groups.
                    foreach (SmObject smResource in host.Children)
                    {
                        List<SmObject> smObjectList = null;
                        if (hostDict.ContainsKey(smResource.Type))
                        {
                            smObjectList = hostDict[smResource.Type];
                            if (smObjectList == null)
                            {
                                smObjectList = new List<SmObject>();
                            }
                            smObjectList.Add(smResource);
                        }
                        else
                        {
                            smObjectList = new List<SmObject>();
                            smObjectList.Add(smResource);
                            hostDict[smResource.Type] = smObjectList;
                        }
                    }
                }
                return pgTopology;
            }
            catch (System.Exception)
            {
                // This catch discards the exception details, reports a fixed message and returns
                // null, which CreateBackup checks.
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while retrieving the dataset topology.");
                return null;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occured while retrieving the dataset topology.");
                return null;
            }
            finally
            {
                LogManager.Log("ProtectionGroupBackupService::GetProtectionGroupTopology-Exit");
            }
        }
    }
}
