/*
 * Stores each dataset (an SmMgmtGroup) as one serialized file in a protection_groups folder next
 * to the installed path, and keeps copies on the hosts and cluster members named as the group's
 * children in step with it. Create and Modify write the local file first. For requests not marked
 * internal, they then push the group to every child host through ReplicateDataset, which checks
 * whether each remote host already holds the Id and calls its modify or create service with the
 * internal marker set. Delete removes the local file and, for non-internal requests, asks the
 * other child hosts to delete their copies. The handlers here skip fan-out for internal requests,
 * so a forwarded call is not forwarded again. Read helpers load the folder, find a group by name,
 * reshape groups into a host-first tree, or edit a group's members in memory; one lazily created
 * instance is shared through GetProtectionGroupMgr.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Security.Cryptography;
using System.IO;

using GaldaLor.SnapManager;
using SnapMgrHelper;

namespace GaldaLor.SnapManager
{
    public class SmProtectionGroupManager
    {
        /// <summary>
        /// Folder name that is joined to the parent of RegistryManager.SMHVInstalledPath to hold
        /// one file per dataset; every method that reads or writes dataset files rebuilds the same
        /// folder from it.
        /// </summary>
        public static string _protection_group_dir = "protection_groups";
        public static string _pg_ext = ".pg";
        /// <summary>
        /// Backing field for the shared instance; it stays null until GetProtectionGroupMgr is
        /// first called.
        /// </summary>
        protected static SmProtectionGroupManager pgMgr = null;

        /// <summary>
        /// Private, so instances come only from GetProtectionGroupMgr.
        /// </summary>
        private SmProtectionGroupManager()
        {
        }

        /// <summary>
        /// Creates a dataset file. For external requests it also stamps both times, assigns a fresh
        /// GUID Id and replicates the group to its child hosts; internal requests are stored with
        /// the times and Id they arrived with. Returns an empty response on success and null once
        /// an exception has been passed to ProcessSmError. Name clashes are detected by file
        /// existence, so on a case-insensitive file system two names that differ only in case map
        /// to the same file.
        /// </summary>
        public SmCreateProtectionGroupResponse CreateProtectionGroup(SmCreateProtectionGroupRequest request)
        {
            LogManager.Log("Entering SmProtectionGroupManager::CreateProtectionGroup");
            SmCreateProtectionGroupResponse response = new SmCreateProtectionGroupResponse();

            try
            {
                // The name is required because it alone decides the file name; the Id plays no
                // part in locating the file.
                if (request == null || request.ProtectionGroup == null || String.IsNullOrEmpty(request.ProtectionGroup.Name))
                {
                    SmExceptionHandler.ProcessSmError("Invalid Input: The dataset creation request is not valid.");
                }

                // Requests forwarded by another host carry the internal marker; in this method
                // that skips the timestamps, the new Id and the replication step.
                bool bInternalRequest = SmWebServiceRequestHelper.IsInternalRequest(request);
                if (!bInternalRequest)
                {
                    // Replicated copies keep the times set by the forwarding host in
                    // ReplicateDataset instead of getting new ones here.
                    request.ProtectionGroup.ModificationTime = DateTime.Now;
                    request.ProtectionGroup.CreationTime = DateTime.Now;
                }

                // Get the directory for creating a dataset
                string directory = RegistryManager.SMHVInstalledPath;
                // GetDirectoryName drops the last path segment, so an installed path of C:\A\B
                // yields C:\A and the folder becomes C:\A\protection_groups; every method below
                // derives the folder the same way.
                directory = Path.GetDirectoryName(directory);
                directory = Path.Combine(directory, SmProtectionGroupManager._protection_group_dir);

                LogManager.Log("Checking if the dataset directory exists ...");
                if (!Directory.Exists(directory))
                {
                    LogManager.Log("The dataset folder does not exist. It will be created.");
                    // Only Create makes the folder on demand. Delete, Modify and
                    // GetProtectionGroupInfo report a missing folder as an error, and
                    // GetProtectionGroups returns an empty list.
                    Directory.CreateDirectory(directory);
                }

                // From here the variable holds the full file path. GetProtectionGroupFilePath
                // throws ArgumentException for a name that resolves outside the folder, and the
                // catch below turns that into a null result.
                directory = GetProtectionGroupFilePath(directory, request.ProtectionGroup.Name);

                LogManager.Log("Checking if the dataset already exists ...");
                // An existing file for this name is reported as a duplicate through
                // ProcessSmError, with the host's machine name in the message.
                if (File.Exists(directory))
                {
                    string errorMsg = String.Format("Error: Invalid dataset name. A dataset with name {0} already exists in host {1}", request.ProtectionGroup.Name, Environment.MachineName);
                    SmExceptionHandler.ProcessSmError(errorMsg);
                }

                if (false == bInternalRequest)
                {                    
                    // The Id is assigned before serialization, so the local file and every replica
                    // share it; ReplicateDataset finds remote copies by this Id, not by name.
                    request.ProtectionGroup.Id = Guid.NewGuid().ToString();
                }
                LogManager.Log("Serializing the dataset information ");
                // The local file is written before replication starts, so a failure while
                // forwarding to other hosts leaves it in place.
                SmSerializer.Serialize<SmMgmtGroup>(request.ProtectionGroup, directory);
                LogManager.Log("Serialization of the dataset information completed");

                if (!bInternalRequest)
                {                    
                    // Only the originating call fans out. The private overload walks the host and
                    // cluster children and calls the public overload once per target host.
                    ReplicateDataset(request.ProtectionGroup, request);
                }
            }
            catch (Exception ex)
            {
                // The typed catch handles ordinary exceptions, and the bare catch below it only
                // receives non-CLS exceptions. Both report through ProcessSmError and give the
                // caller null instead of a response.
                SmExceptionHandler.ProcessSmError("An error occured while processing the dataset creation request.", ex);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the dataset creation request.");
                return null;
            }

            return response;
        }

        /// <summary>
        /// Pushes one dataset to one host. It returns quietly for an empty host name, posts a
        /// warning and returns for an unreachable host, and otherwise lists the host's datasets to
        /// choose between a remote modify and a remote create. Both forwarded requests set the
        /// internal key in their Context, which handlers like those in this class treat as a reason
        /// to skip further fan-out. Errors are passed to ProcessSmError and are not returned to the
        /// caller.
        /// </summary>
        public void ReplicateDataset(SmMgmtGroup request, string hostName, SmRequest smrequest)
        {
            LogManager.Log(string.Format("ReplicateDataset called with hostname = {0}", hostName));
            try
            {
                if (string.IsNullOrEmpty(hostName))
                    return;

                // An unreachable host is a warning, not an error, so the caller's loop goes on to
                // the next target.
                if (!SmHostRegistrationManager.CheckSMHVAvailable(hostName))
                {
                    string offlineHost = string.Format("'{0}' cannot be contacted to update dataset, run modify dataset wizard when the host is online.",
                        hostName);
                    LogUtility.WriteLog(offlineHost);
                    // This is the only use of smrequest here: it ties the warning to the
                    // originating request's Id and Context.
                    LogManager.NotifyEvent(smrequest.Id.Id, offlineHost, smrequest.Context, SmStatus.eWarning);
                    return;
                }

                //First check if this dataset already exisits in the target system
                SmGetProtectionGroupsRequest getrequest1 = new SmGetProtectionGroupsRequest();
                SmGetProtectionGroupsResponse getResponse1 = new SmGetProtectionGroupsResponse();
                getResponse1 = new SmGetProtectionGroupsResponse();
                SnapManagerServer gpServer1 = new SnapManagerServer(hostName, PortHelper.GetPortHelper().GetPort(hostName));
                ProtectionGroupManagementClient gpMgr1 = ProtectionGroupManagementClientFactory.CreateInstance(gpServer1);
                // Fetches every dataset the target host holds so the loop below can test for this
                // group's Id.
                getResponse1 = gpMgr1.channel.GetProtectionGroups(getrequest1);
                bool bFound = false;
                foreach (SmMgmtGroup iter in getResponse1.ProtectionGroups)
                {
                    // Ids are compared ignoring case, so an Id stored with different letter case
                    // on the target still counts as present.
                    if (iter.Id.ToLower() == request.Id.ToLower())
                    {
                        bFound = true;
                        break;
                    }
                }

                LogManager.Log(string.Format("ReplicateDatasetToHost called with hostname = {0} new bfound = {1}", hostName,bFound.ToString()));
                if (bFound)
                {
                    // Present on the target, so it is modified there. ModificationTime is
                    // refreshed, while CreationTime is sent as it stands.
                    SmModifyProtectionGroupRequest request1 = new SmModifyProtectionGroupRequest() { ProtectionGroup = request };
                    request1.ProtectionGroup.ModificationTime = DateTime.Now;
                    request1.Context[SmKeys._internal_req] = new SmKeyValue(SmKeys._internal_req, "True", Types._bool);
                    // A new client is built from the same server description before the second
                    // call on this host.
                    gpMgr1 = ProtectionGroupManagementClientFactory.CreateInstance(gpServer1);
                    gpMgr1.channel.ModifyProtectionGroup(request1);
                    
                }
                else
                {
                    // Absent on the target, so it is created there with both times set to the
                    // moment of forwarding.
                    SmCreateProtectionGroupRequest request1 = new SmCreateProtectionGroupRequest() { ProtectionGroup = request };
                    request1.ProtectionGroup.ModificationTime = DateTime.Now;
                    request1.ProtectionGroup.CreationTime = DateTime.Now;
                    request1.Context[SmKeys._internal_req] = new SmKeyValue(SmKeys._internal_req, "True", Types._bool);
                    gpMgr1 = ProtectionGroupManagementClientFactory.CreateInstance(gpServer1);
                    gpMgr1.channel.CreateProtectionGroup(request1);
                }
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing the dataset creation request.", ex);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the dataset creation request.");
            }
            LogManager.Log(string.Format("ReplicateDatasetToHost called with hostname = {0} returned", hostName));
            return;
        }

        /// <summary>
        /// Asks every other host named in the group's children to delete its copy. In
        /// DeleteProtectionGroup the local file is removed before this runs, which is why a child
        /// named after the local machine is skipped. For an SmCluster child, only the members in
        /// its Members list are contacted. Each target is checked for reachability and for the
        /// dataset's presence before an internal delete is sent. Any exception jumps to the catch
        /// and ends the whole loop, so hosts after the failing one are not processed.
        /// </summary>
        public void CascadeDeleteDataset(SmMgmtGroup request)
        {
            LogManager.Log("CascadeDeleteDataset called with hostname");
            try
            {
                foreach (SmObject mem2Repl in request.Children)
                {
                    // Names are compared with the local machine name ignoring case.
                    if (mem2Repl.Name.ToLower() == Environment.MachineName.ToLower())
                        continue;

                    if (mem2Repl is SmCluster)
                    {
                        LogUtility.WriteLog("ReplicateDataset host is SmCluster");
                        // A cluster with an empty Members list produces no deletes. The cluster
                        // name itself is never sent a delete.
                        SmCluster smCluster = mem2Repl as SmCluster;
                        //If only the cluster has been added then  the cluster member update will happen when the user adds the dataset to a host in the recursive call
                        if (smCluster != null && smCluster.Members.Count > 0)
                        {
                            //Need to first delete the settings in configured mem2Repl hosts and then the mem2repl cluster
                            foreach (string member in smCluster.Members)
                            {
                                if (member.ToLower() == Environment.MachineName.ToLower())
                                    continue;

                                // Unreachable members are logged and skipped; they keep their
                                // copy.
                                if (!SmHostRegistrationManager.CheckSMHVAvailable(member))
                                {
                                        LogUtility.WriteLog("CheckSMHVAvailable returned false for hostName = " + member);
                                        continue;
                                }
                                SmHost mem2ReplHost = new SmHost();
                                mem2ReplHost.Name = member;
                                // DoesDatasetExist checks reachability again and then asks the
                                // member for the dataset by name; only a call that completes
                                // counts as found.
                                bool bFound = DoesDatasetExist(request,mem2ReplHost);                                
                                if(bFound)
                                {
                                    SmDeleteProtectionGroupRequest request1 = new SmDeleteProtectionGroupRequest();
                                    SmDeleteProtectionGroupResponse getResponse1 = new SmDeleteProtectionGroupResponse();
                                    // The internal marker makes a receiving handler like
                                    // DeleteProtectionGroup here remove only its own file instead
                                    // of starting another cascade.
                                    SmWebServiceRequestHelper.SetInternalRequest(request1, true);
                                    request1.ProtectionGroup = request;
                                    SnapManagerServer gpServer = new SnapManagerServer(member, PortHelper.GetPortHelper().GetPort(member));
                                    ProtectionGroupManagementClient gpMgr = ProtectionGroupManagementClientFactory.CreateInstance(gpServer);
                                    gpMgr.channel.DeleteProtectionGroup(request1);
                                }
                                
                            }
                        }
                    }
                    else
                    {
                        // A plain host child is handled like a cluster member: reachability first,
                        // then the existence probe, then the internal delete.
                        if (!SmHostRegistrationManager.CheckSMHVAvailable(mem2Repl.Name))
                        {
                            LogUtility.WriteLog("CheckSMHVAvailable returned false for hostName = " + mem2Repl.Name);
                            continue;
                        }

                        //First check if this dataset already exisits in the target system
                        bool bFound = DoesDatasetExist(request, mem2Repl);
                        if (bFound)
                        {
                            //Construct the request and call the remote host to delete the datasetinfo, there is no need to use the base clone for this case
                            SmDeleteProtectionGroupRequest request1 = new SmDeleteProtectionGroupRequest();
                            SmDeleteProtectionGroupResponse getResponse1 = new SmDeleteProtectionGroupResponse();
                            // The delete request carries the whole group, whose Name selects the
                            // file on the receiving host.
                            SmWebServiceRequestHelper.SetInternalRequest(request1, true);
                            request1.ProtectionGroup = request;
                            SnapManagerServer gpServer = new SnapManagerServer(mem2Repl.Name, PortHelper.GetPortHelper().GetPort(mem2Repl.Name));
                            ProtectionGroupManagementClient gpMgr = ProtectionGroupManagementClientFactory.CreateInstance(gpServer);
                            gpMgr.channel.DeleteProtectionGroup(request1);
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing the dataset creation request.", ex);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the dataset creation request.");
            }
            LogManager.Log(string.Format("CascadeDeleteDataset returned"));
            return;
        }
        /// <summary>
        /// Forwards a group to every host it names. Each SmHost child is sent the group directly.
        /// For each SmCluster child, ApplyNewClusterMembers runs first and then every entry in
        /// Members is sent the group. For every target the host list is replicated through
        /// SmHostRegistrationManager before the dataset is passed to the public overload on the
        /// shared instance. Unlike CascadeDeleteDataset, the local machine is not skipped. An
        /// exception from any target ends the loop at the catch.
        /// </summary>
        private void ReplicateDataset(SmMgmtGroup request, SmRequest smrequest)
        {
            LogManager.Log("Entering SmProtectionGroupManager::ReplicateDataset");
            try
            {
                // A null group is passed to ProcessSmError. If control returns, reading Children
                // throws, so in both cases the catch is reached and nothing is forwarded.
                if (request == null)
                {
                    SmExceptionHandler.ProcessSmError("Invalid Input: The dataset creation request is not valid.");
                }

                // Children are expected to be hosts or clusters here; the resources under them are
                // not visited.
                foreach (SmObject mem2Repl in request.Children)
                {
                    // Clusters are detected by runtime type, so any child that is not an SmCluster
                    // is treated as a single host by name.
                    if (mem2Repl is SmCluster)
                    {
                        LogUtility.WriteLog("ReplicateDataset host is SmCluster");
                        SmCluster smCluster = mem2Repl as SmCluster;
                        // If its a SmMgmtgroup called from GUI, then children will be smHost or smCluster, if it is called from another mg then it will be group name and members are stored in 'members' variable in the group
                        //There's no way to determine which group has called, hence this ractice
                        if(smCluster != null)
                        {
                            //We don't add single nodes as a part of mem2repl hosts from UI, as the cluster is not defined as a group, we do the same when this is called from another MG
                            SmHostRegistrationManager.ApplyNewClusterMembers(smCluster);
                            // Each cluster member is a separate target. An unreachable member only
                            // produces a warning inside the public overload, so the loop goes on.
                            foreach (string member in smCluster.Members)
                            {
                                LogUtility.WriteLog(string.Format("ReplicateDataset is now replicating the host list on the member = {0}",member));

                                // For each target the host list goes before the dataset; the two
                                // calls are made one after the other.
                                SmHostRegistrationManager.GetHostRegistrationMgr().ReplicateHostList(request, member, smrequest);
                                LogUtility.WriteLog(string.Format("ReplicateDataset is now replicating the dataset list on the member = {0}",member));

                                GetProtectionGroupMgr().ReplicateDataset(request, member, smrequest);
                            }
                        }
                    }
                    else
                    {
                        LogUtility.WriteLog("ReplicateDataset host is SmHost");

                        LogUtility.WriteLog(string.Format("ReplicateDataset is now replicating the host list on the member = {0}",mem2Repl.Name));

                        // Same order for a single host: host list first, then create or modify of
                        // the dataset.
                        SmHostRegistrationManager.GetHostRegistrationMgr().ReplicateHostList(request, mem2Repl.Name, smrequest);
                        LogUtility.WriteLog(string.Format("ReplicateDataset is now replicating the dataset list on the member = {0}",mem2Repl.Name));

                        GetProtectionGroupMgr().ReplicateDataset(request, mem2Repl.Name, smrequest);
                    }

                }

            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing the dataset modification request.", ex);
                return;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the dataset modification request.");
                return;
            }
            return;

        }

        /// <summary>
        /// Removes the dataset file named by the request. Unless the request is internal, it then
        /// cascades the delete to the other child hosts listed in the request's group. The cascade
        /// uses the group object sent in the request, not the stored file, so that object's
        /// Children decide which hosts are contacted. Returns an empty response on success and null
        /// after reporting an exception.
        /// </summary>
        public SmDeleteProtectionGroupResponse DeleteProtectionGroup(SmDeleteProtectionGroupRequest request)
        {
            LogManager.Log("Entering SmProtectionGroupManager::DeleteProtectionGroup");
            SmDeleteProtectionGroupResponse response = new SmDeleteProtectionGroupResponse();

            try
            {
                if (request == null || request.ProtectionGroup == null || String.IsNullOrEmpty(request.ProtectionGroup.Name))
                {
                    SmExceptionHandler.ProcessSmError("Invalid Input: The dataset modification request is not valid.");
                }
                bool bInternalRequest = SmWebServiceRequestHelper.IsInternalRequest(request);

                // Get the directory for creating a dataset
                string directory = RegistryManager.SMHVInstalledPath;
                directory = Path.GetDirectoryName(directory);
                directory = Path.Combine(directory, SmProtectionGroupManager._protection_group_dir);

                LogManager.Log("Checking if the dataset directory exists ...");
                // Unlike Create, a missing folder is reported here rather than created.
                if (!Directory.Exists(directory))
                {
                    SmExceptionHandler.ProcessSmError("Error: The dataset folder does not exist.");
                }

                directory = GetProtectionGroupFilePath(directory, request.ProtectionGroup.Name);

                LogManager.Log("Checking if the dataset already exists ...");
                // A dataset that does not exist is reported through ProcessSmError rather than
                // treated as already deleted.
                if (!File.Exists(directory))
                {
                    string errorMsg = String.Format("Error: Dataset {0} does not exist.", request.ProtectionGroup.Name);
                    SmExceptionHandler.ProcessSmError(errorMsg);
                }

                // The local file is deleted before any remote copy, and a failure on a remote host
                // does not restore it.
                File.Delete(directory);

                 
                // Internal deletes come from another host's cascade and only remove this host's
                // file.
                if (!bInternalRequest)
                {
                    CascadeDeleteDataset(request.ProtectionGroup);
                }
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing the dataset deletion request.", ex);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the dataset deletion request.");
                return null;
            }
            return response;
        }

        /// <summary>
        /// Overwrites the dataset file for the request's name with the group in the request. For
        /// external requests it first adjusts schedules and ModificationTime and afterwards
        /// replicates to the children. The file for that name is expected to exist already; a
        /// missing one is reported through ProcessSmError. Returns an empty response on success and
        /// null after reporting an exception.
        /// </summary>
        public SmModifyProtectionGroupResponse ModifyProtectionGroup(SmModifyProtectionGroupRequest request)
        {
            LogManager.Log("Entering SmProtectionGroupManager::ModifyProtectionGroup");
            SmModifyProtectionGroupResponse response = new SmModifyProtectionGroupResponse();

            try
            {
                if (request == null || request.ProtectionGroup == null || String.IsNullOrEmpty(request.ProtectionGroup.Name))
                {
                    SmExceptionHandler.ProcessSmError("Invalid Input: The dataset modification request is not valid.");
                }
                bool bInternalRequest = SmWebServiceRequestHelper.IsInternalRequest(request);
                if (!bInternalRequest)
                {
                    //If children are cleared then clear the hosts and tasks in the schedule also
                    if ((request.ProtectionGroup.Children != null) && (request.ProtectionGroup.Children.Count == 0) && (request.ProtectionGroup.Policies != null))
                    {
                        // This runs only when an external edit leaves Children non-null but empty
                        // and Policies is non-null. Each policy whose schedule names a task gets
                        // that name blanked and its Hosts cleared; a null Children list leaves
                        // schedules alone. Example: Children = [] and one policy with
                        // Schedule.TaskName "T" and two hosts ends with TaskName empty and Hosts
                        // empty.
                        foreach (SmPolicy iter in request.ProtectionGroup.Policies)
                        {
                            if (iter.Schedule != null && !String.IsNullOrEmpty(iter.Schedule.TaskName))
                            {
                                iter.Schedule.TaskName = String.Empty;
                                if(iter.Schedule.Hosts != null)
                                   iter.Schedule.Hosts.Clear();
                            }
                        }
                    }
                    // Internal requests keep the ModificationTime set by the forwarding host.
                    request.ProtectionGroup.ModificationTime = DateTime.Now;
                }

                // Get the directory for creating a dataset
                string directory = RegistryManager.SMHVInstalledPath;
                directory = Path.GetDirectoryName(directory);
                directory = Path.Combine(directory, SmProtectionGroupManager._protection_group_dir);

                LogManager.Log("Checking if the dataset directory exists ...");
                if (!Directory.Exists(directory))
                {
                    SmExceptionHandler.ProcessSmError("Error: The dataset folder does not exist.");
                }

                directory = GetProtectionGroupFilePath(directory, request.ProtectionGroup.Name);

                LogManager.Log("Checking if the dataset already exists ...");
                // The same existence check as Delete; the name in the request must already have a
                // file.
                if (!File.Exists(directory))
                {
                    string errorMsg = String.Format("Error: Dataset {0} does not exist.", request.ProtectionGroup.Name);
                    SmExceptionHandler.ProcessSmError(errorMsg);
                }

                LogManager.Log("Serializing the dataset information ");
                // The whole group from the request is written to the name's file before
                // replication starts.
                SmSerializer.Serialize<SmMgmtGroup>(request.ProtectionGroup, directory);
                LogManager.Log("Serialization of the dataset information completed");
          
                if (!bInternalRequest)
                {
                    // Replication walks the Children of the new group, so hosts dropped from the
                    // list in this edit are not contacted here.
                    ReplicateDataset(request.ProtectionGroup, request);
                }
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing the dataset modification request.", ex);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the dataset modification request.");
                return null;
            }

            return response;
        }

        /// <summary>
        /// Removes every host listed in hostInfo.Hosts from the top-level children of each local
        /// dataset, comparing names ignoring case. Each changed dataset is then sent to the local
        /// service's ModifyProtectionGroup. That request is not marked internal, so a handler like
        /// ModifyProtectionGroup above treats it as external and stamps and replicates it to the
        /// hosts that remain. Datasets with no matching child are left alone.
        /// </summary>
        public void ModifyProtectionGroupForUnRegisteredHosts(SmHostInfo hostInfo)
        {
            // A null or empty host list returns before any logging or file access.
            if ((hostInfo == null) || (hostInfo.Hosts == null) || (hostInfo.Hosts.Count <= 0))
                return;

            LogUtility.WriteLog("Entering SmProtectionGroupManager::ModifyProtectionGroupForUnRegisteredHosts");
            try
            {
                SmModifyProtectionGroupResponse response = new SmModifyProtectionGroupResponse();

                SmGetProtectionGroupsRequest getrequest = new SmGetProtectionGroupsRequest();
                SmGetProtectionGroupsResponse getResponse = new SmGetProtectionGroupsResponse();

                // Datasets are read from disk through this instance, but changes are written back
                // through the service client rather than by an in-process call.
                getResponse = this.GetProtectionGroups(getrequest);

                foreach (SmMgmtGroup pg in getResponse.ProtectionGroups)
                {
                    bool bModified = false;
                    // Removals go to a copy of the list, because removing from pg.Children while
                    // the foreach enumerates it would throw. Example: children [A, B, C] with
                    // unregistered host b gives [A, C] and marks the group modified.
                    List<SmObject> children = new List<SmObject>(pg.Children);
                    foreach (SmObject iter in pg.Children)
                    {
                        foreach (SmHost host in hostInfo.Hosts)
                        {
                            if (host.Name.ToLower() == iter.Name.ToLower())
                            {
                                children.Remove(iter);
                                bModified = true;
                            }
                        }
                    }
                    // If this dataset is successfully modified, updated it.
                    if (bModified)
                    {
                        // The pruned copy replaces the children before the group is sent.
                        pg.Children = children;
                        SmModifyProtectionGroupRequest request = new SmModifyProtectionGroupRequest();
                        SmModifyProtectionGroupResponse responsenew = new SmModifyProtectionGroupResponse();
                        request.ProtectionGroup = pg;
                        // LOCALHOST with its configured port addresses this machine's own service.
                        SnapManagerServer gpServer = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                        ProtectionGroupManagementClient gpMgr = ProtectionGroupManagementClientFactory.CreateInstance(gpServer);
                        gpMgr.channel.ModifyProtectionGroup(request);
                    }
                }
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing the ModifyProtectionGroupForUnRegisteredHosts request.", ex);
                return;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the ModifyProtectionGroupForUnRegisteredHosts request.");
                return;
            }
        }

        /// <summary>
        /// Turns the stored tree from dataset → host → resources into host → dataset → resources.
        /// It then replaces each host entry whose name matches a registered host or cluster with a
        /// clone of that registration record, keeping the datasets gathered for it. Example: G1
        /// with child HostA{vm1} and G2 with children HostA{vm2}, HostB{vm3} become HostA{G1{vm1},
        /// G2{vm2}} and HostB{G2{vm3}}. Registered hosts that appear in no dataset are not added.
        /// </summary>
        public List<SmObject> GetProtectionGroupsGroupedBasedOnHost()
        {
            SmGetProtectionGroupsRequest request = new SmGetProtectionGroupsRequest();
            SmGetProtectionGroupsResponse getResponse = new SmGetProtectionGroupsResponse();
            getResponse = GetProtectionGroups(request);

            List<SmObject> newHostContainer = new List<SmObject>();
            foreach (SmMgmtGroup pg in getResponse.ProtectionGroups)
            {
                // Every call adds to the same container, so a host named in several datasets
                // collects one cloned dataset entry per dataset.
                ChangeProtectionGroupOrder(pg, ref newHostContainer);
            }

            //Now there are some hosts that are part of cluster or nothing at all, so we have to do the same ChangeProtectionGroupOrder method for these
            //Need to pick up registered hosts/clusters, ignore the ones which do not have dataset defined
            List<SmHost> registeredHosts = new List<SmHost>();
            SmGetRegisteredHostsResponse grhResponse = new SmGetRegisteredHostsResponse();
            SmGetRegisteredHostsRequest grhRequest = new SmGetRegisteredHostsRequest();
            SnapManagerServer hostServer = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
            HostRegistrationMgmtServiceClient hostmgr = HostRegistrationMgmtServiceClientFactory.CreateInstance(hostServer);
            // Registered hosts and clusters come from the local registration service over its
            // client, not from the dataset files.
            grhResponse = hostmgr.channel.GetRegisteredHosts(grhRequest);
            registeredHosts = grhResponse.HostInfo.Hosts;
            // The nested scan compares every registered host with every container entry by name,
            // ignoring case, so its cost grows with the product of the two counts.
            for (int iHost = 0; iHost < registeredHosts.Count; iHost++)
            {
                for (int iPG = 0; iPG < newHostContainer.Count; iPG++)
                {
                    if (registeredHosts[iHost].Name.ToLower() == newHostContainer[iPG].Name.ToLower())
                    {
                        // The datasets gathered so far are saved here and put back on the
                        // replacement entry after the swap.
                        List<SmObject> childs = newHostContainer[iPG].Children;
                        // A registered SmCluster replaces the entry with a cluster clone, so the
                        // returned list can mix SmHost and SmCluster objects.
                        if (registeredHosts[iHost] is SmCluster)
                        {
                            SmCluster clus = registeredHosts[iHost] as SmCluster;
                            newHostContainer[iPG] = clus.Clone() as SmCluster;
                        }
                        else
                        {
                            SmHost host = registeredHosts[iHost];
                            newHostContainer[iPG] = host.Clone() as SmHost;
                        }
                        //We need to preserve the children corresponding to each dataset, thats the only intention
                        newHostContainer[iPG].Children = childs;
                    }
                }
            }
            return newHostContainer;
        }

        /// <summary>
        /// Builds a new SmMgmtGroup from the listed fields only. Children, Parent and other
        /// reference-typed fields point at the same objects as the source, and fields that are not
        /// listed, such as Id, keep their defaults. Both callers replace Parent and Children right
        /// after.
        /// </summary>
        private SmMgmtGroup CloneGroup(SmMgmtGroup existingGrp)
        {
            SmMgmtGroup newGrp = existingGrp;

            SmMgmtGroup clone = new SmMgmtGroup()
            {
                ModificationTime = newGrp.ModificationTime,
                CreationTime = newGrp.CreationTime,
                Children = newGrp.Children,
                Name = newGrp.Name,
                Type = newGrp.Type,
                Parent = newGrp.Parent,
                Description = newGrp.Description
            };
            return clone;
        }

        /// <summary>
        /// Adds one dataset to the host-first container. For each host child of the group, a clone
        /// of the group whose Children are that host's resources is attached under the container
        /// entry for the host. When no entry matches, an SmHost entry is created first. A null
        /// Children list adds nothing. Matching needs Type equal to ApplicationTypeConstants.HOST,
        /// ignoring case, plus an equal name. The inner loop does not stop at a match, so every
        /// matching entry gets its own clone.
        /// </summary>
        private void ChangeProtectionGroupOrder(SmMgmtGroup existingGrp, ref List<SmObject> newhostContainer)
        {
            //Iterations : First iteration is based on hosts
            //Second iteration is based on resources

            //Validate the arguments
            if (existingGrp.Children != null)
            {
                foreach (SmObject host in existingGrp.Children)
                {
                    //First check if its already present, we need to serach based on the name, if its found then just add the atatched dataset to the children
                    //of the host and return
                    bool bFound = false;
                    foreach (SmObject matchingHost in newhostContainer)
                    {
                        // Only HOST-typed entries match, so an entry already swapped for a cluster
                        // record would not be reused; that swap only happens after all groups have
                        // been added.
                        if (String.Compare(matchingHost.Type, ApplicationTypeConstants.HOST, true) == 0 && matchingHost.Name.ToLower() == host.Name.ToLower())
                        {
                            bFound = true;

                            //We have to clone the SmMgmt group object, and then insert into matchingHost.Children
                            SmMgmtGroup clone = CloneGroup(existingGrp);
                            matchingHost.Children.Add(clone);
                            // The clone's Parent points back at the host entry, reversing the
                            // stored direction in which hosts sit under the group.
                            clone.Parent = matchingHost;
                            clone.Children = host.Children;
                        }       
                    }

                    if (!bFound)
                    {
                        //Create a new SmHost, insert the datasets into it, add this to the root
                        SmHost newHost = new SmHost() { Type = ApplicationTypeConstants.HOST, Name = host.Name, Host = host.Name };
                        // The new entry goes into the container before its children are filled, so
                        // later hosts in the same loop can already match it by name.
                        newhostContainer.Add(newHost);
                        //We have to clone the SmMgmt group object, and then insert into matchingHost.Children
                        SmMgmtGroup clone = CloneGroup(existingGrp);
                        newHost.Children.Add(clone);
                        clone.Parent = newHost;
                        clone.Children = host.Children;
                    }
                }

            }
        
        return;
        }

        /// <summary>
        /// Loads every file in the dataset folder and returns the groups that deserialize to
        /// non-null. A missing or empty folder gives an empty response rather than an error. Files
        /// are read whatever their extension, and a null result is logged and skipped. If reading
        /// any file throws, the whole call returns null rather than a partial list.
        /// </summary>
        public SmGetProtectionGroupsResponse GetProtectionGroups(SmGetProtectionGroupsRequest request)
        {
            LogManager.Log("SmProtectionGroupManager::GetProtectionGroups-enter");
            SmGetProtectionGroupsResponse response = new SmGetProtectionGroupsResponse();

            try
            {
                if (request == null)
                {
                    SmExceptionHandler.ProcessSmError("Invalid Input: The get datasets request is not valid.");
                }
                // Get the directory for creating a dataset
                string directory = RegistryManager.SMHVInstalledPath;
                directory = Path.GetDirectoryName(directory);
                directory = Path.Combine(directory, SmProtectionGroupManager._protection_group_dir);

                LogManager.Log("Checking if the dataset directory exists ...");

                // A missing folder means no dataset has been created yet on this host, so the
                // empty response is returned without reporting anything.
                if (!Directory.Exists(directory))
                {
                    return response;
                }

                LogManager.Log("Retrieving the list of dataset files");
                // Directory.GetFiles lists only the top level of the folder and guarantees no
                // order, so the response follows whatever order the file system gives.
                string[] files = Directory.GetFiles(directory);

                if (files == null || files.Length <= 0)
                {
                    return response;
                }
                LogManager.Log("Retrieving the list of dataset files-completed");

                for (int i = 0; i < files.Length; i++)
                {
                    string filename = files[i];
                    LogManager.Log("Deserializing dataset information");
                    SmMgmtGroup pg = SmSerializer.DeSerialize<SmMgmtGroup>(filename);
                    if (pg == null)
                    {
                        LogManager.Log("Deserialized dataset information is null");
                    }
                    else
                    {
                        LogManager.Log("Deserializing dataset information-completed");
                        response.ProtectionGroups.Add(pg);
                    }
                }
                LogManager.Log("SmProtectionGroupManager::GetProtectionGroups-exit");
                return response;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing the get datasets request.", ex);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the get datasets request.");
                return null;
            }
        }

        /// <summary>
        /// Loads one dataset by name. Both ProtectionGroupName and ProtectionGroupId must be
        /// non-empty, but only the name selects the file, and the Id is not compared with the
        /// stored group. A missing folder, a missing file or a null deserialization is each passed
        /// to ProcessSmError. A thrown exception, including the ArgumentException for a name
        /// outside the folder, returns null.
        /// </summary>
        public SmGetProtectionGroupInfoResponse GetProtectionGroupInfo(SmGetProtectionGroupInfoRequest request)
        {
            LogManager.Log("SmProtectionGroupManager::GetProtectionGroupInfo-enter");
            SmGetProtectionGroupInfoResponse response = new SmGetProtectionGroupInfoResponse();

            try
            {
                if (request == null || String.IsNullOrEmpty(request.ProtectionGroupName) 
                    || String.IsNullOrEmpty(request.ProtectionGroupId))
                {
                    SmExceptionHandler.ProcessSmError("Invalid Input: The get dataset info request is not valid.");
                }
                // Get the directory for creating a dataset
                string directory = RegistryManager.SMHVInstalledPath;
                directory = Path.GetDirectoryName(directory);
                directory = Path.Combine(directory, SmProtectionGroupManager._protection_group_dir);

                LogManager.Log("Checking if the dataset directory exists ...");

                if (!Directory.Exists(directory))
                {
                    SmExceptionHandler.ProcessSmError("Error: No datasets exist.");
                    return response;
                }

                // The name goes through the same path check as the write methods, so the lookup
                // cannot read outside the folder.
                directory = GetProtectionGroupFilePath(directory, request.ProtectionGroupName);
                if (!File.Exists(directory))
                {
                    SmExceptionHandler.ProcessSmError("Error: The specified dataset does not exist.");
                    return response;
                }

                LogManager.Log("Deserializing dataset information");
                SmMgmtGroup pg = SmSerializer.DeSerialize<SmMgmtGroup>(directory);
                if (pg == null)
                {
                    SmExceptionHandler.ProcessSmError("Error: Deserialized dataset information is null");
                    return response;
                }

                LogManager.Log("Deserializing dataset information-completed");
                response.ProtectionGroupInfo = pg;
                LogManager.Log("SmProtectionGroupManager::GetProtectionGroupInfo-exit");
                return response;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing the get dataset info request.", ex);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the get dataset info request.");
                return null;
            }
        }

        public SmGetProtectionGroupInfoResponse GetProtectionGroups(SmGetProtectionGroupInfoRequest request)
        {
            return null;
        }

        /// <summary>
        /// Adds a resource built from the VM's Name and Type under the host child whose name
        /// matches member2Add.Host, ignoring case. If the group has no such host, a host child with
        /// Type HOST is created first. The group is read fresh from disk through GetProtectionGroup
        /// and only the returned object changes; nothing is saved here. Duplicates are not checked,
        /// so adding the same VM twice gives two entries.
        /// </summary>
        public SmMgmtGroup AddProtectionGroupMember(string protectionGroupName, SmHyperVVM member2Add)
        {
            string strMsg = string.Format("AddProtectionGroupMember called with protectionname = {0}", protectionGroupName);
            LogManager.Log(strMsg);

            SmMgmtGroup group = null;
            try
            {
                // GetProtectionGroup returns null instead of throwing when the name is unknown, so
                // the null test below is where a missing dataset is reported.
                group = GetProtectionGroup(protectionGroupName);

                if (group == null)
                {
                    string strErr = String.Format("SMCore could not find the dataset name specified {0}", protectionGroupName);
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError(strErr);
                }

                SmObject host = null;
                //Find the host from the dataset, child level will be at the host.
                foreach (SmObject iterHost in group.Children)
                {
                    // The first host child whose name matches wins; the comparison ignores case.
                    if (iterHost.Name.ToLower() == member2Add.Host.ToLower())
                    {
                        host = iterHost;
                        break;
                    }
                }
                //In case we have not added any dataset onto the host, we enter this if block
                if (host == null)
                {
                    // New host children are plain SmObject instances with Type HOST, not SmHost.
                    host = new SmObject();
                    host.Name = member2Add.Host;
                    host.Type = ApplicationTypeConstants.HOST;
                    group.Children.Add(host);
                }
                //In case the child list is null, or the child is deleted, recreate it and enter the member
                List<SmObject> children = new List<SmObject>(host.Children);
                SmObject addChild = new SmObject();
                addChild.Name = member2Add.Name;
                addChild.Type = member2Add.Type;
                children.Add(addChild);
                host.Children = children;
            }
            catch (Exception ex)
            {
                LogManager.Log("RemoveProtectionGroupMember thrown an exception reason = " + ex.Message);
                throw ex;
            }
            return group;
        }

        /// <summary>
        /// Finds the first stored dataset whose Name equals the argument, ignoring case. It returns
        /// null when nothing matches and also when anything throws, because the catch only logs;
        /// both member-edit methods test the result for null.
        /// </summary>
        public SmMgmtGroup GetProtectionGroup(string sProtectionGroupName)
        {
            SmMgmtGroup pgReturn = null;
            try
            {
                SmGetProtectionGroupsRequest request = new SmGetProtectionGroupsRequest();
                SmGetProtectionGroupsResponse getResponse = new SmGetProtectionGroupsResponse();
                getResponse = this.GetProtectionGroups(request);
                List<SmObject> children = new List<SmObject>();
                foreach (SmMgmtGroup iter in getResponse.ProtectionGroups)
                {
                    // A null sProtectionGroupName throws here, and that also ends in the logging
                    // catch and a null result.
                    if (iter.Name.ToLower() == sProtectionGroupName.ToLower())
                    {
                        pgReturn = iter;
                        break;
                    }
                }
                if (pgReturn == null)
                {
                    string strErr = String.Format("SMCore could not find the dataset name specified {0}", sProtectionGroupName);
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError(strErr);
                }
            }
            catch (Exception ex)
            {
                LogManager.Log("GetProtectionGroup has thrown an exception = " + ex.Message);
            }
            return pgReturn;
        }
        /// <summary>
        /// Removes the first resource under the matching host whose Type and Name both equal the
        /// VM's, ignoring case, from the group read fresh from disk. A missing resource leaves the
        /// group unchanged and is not reported, while an unknown host is passed to ProcessSmError.
        /// Like AddProtectionGroupMember, the edited group is returned but not saved; exceptions
        /// are logged and thrown again.
        /// </summary>
        public SmMgmtGroup RemoveProtectionGroupMember(string protectionGroupName, SmHyperVVM member2Remove)
        {
            string strMsg = string.Format("RemoveProtectionGroupMember called with protectionname = {0}", protectionGroupName);
            LogManager.Log(strMsg);
            SmMgmtGroup group = null;
            try
            {

                group = GetProtectionGroup(protectionGroupName);
                if (group == null)
                {
                    string strErr = String.Format("SMCore could not find the dataset name specified {0}", protectionGroupName);
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError(strErr);
                }
                SmObject host = null;
                //Find the host from the dataset, child level will be at the host.
                foreach (SmObject iterHost in group.Children)
                {
                    if (iterHost.Name.ToLower() == member2Remove.Host.ToLower())
                    {
                        host = iterHost;
                        break;
                    }
                }
                //In case we have not added any dataset onto the host, we enter this if block
                if (host == null)
                {
                    string strErr = String.Format("SMCore could not find the host name {0} in the dataset name specified {1}", member2Remove.Host, protectionGroupName);
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError(strErr);
                }
                //In case the child list empty or null or the resource deleted, return back saying all ok
                SmObject childTobeRemoved = null;
                // Resources are matched on Type and Name together, so a resource of another type
                // with the same name is kept.
                foreach (SmObject sChild in host.Children)
                {
                    if (sChild.Type.ToLower() == member2Remove.Type.ToLower() && sChild.Name.ToLower() == member2Remove.Name.ToLower())
                    {
                        childTobeRemoved = sChild;
                        break;
                    }
                }
                // The removal happens after the foreach has ended, so the list is not changed
                // during enumeration.
                if (childTobeRemoved != null)
                    host.Children.Remove(childTobeRemoved);
            }
            catch (Exception ex)
            {
                LogManager.Log("RemoveProtectionGroupMember thrown an exception reason = " + ex.Message);
                throw ex;
            }
            return group;
        }
        /// <summary>
        /// Asks a remote host for the dataset and treats any call that completes as found. The
        /// reply is not inspected; only whether the call throws decides the result. An empty host
        /// name, an unreachable host or any exception gives false.
        /// </summary>
        public static bool DoesDatasetExist(SmMgmtGroup dataSet, SmObject host)
        {
            bool bFound = false;
            LogUtility.WriteLog(string.Format("DoesDatasetExist called with dataset name = {0} host = {1}", dataSet.Name, host.Name));
            try
            {
                if (host == null || string.IsNullOrEmpty(host.Name))
                    return bFound;


                if (!SmHostRegistrationManager.CheckSMHVAvailable(host.Name))
                {
                    LogUtility.WriteLog("CheckSMHVAvailable returned false for hostName = " + host.Name);
                    return false;
                }

                // The name fills both fields because GetProtectionGroupInfo in this class requires
                // a non-empty Id but finds the file by name alone.
                SmGetProtectionGroupInfoRequest request = new SmGetProtectionGroupInfoRequest() { ProtectionGroupId = dataSet.Name, ProtectionGroupName = dataSet.Name};
                SnapManagerServer gpServer = new SnapManagerServer(host.Name, PortHelper.GetPortHelper().GetPort(host.Name));
                ProtectionGroupManagementClient gpMgr = ProtectionGroupManagementClientFactory.CreateInstance(gpServer);
                gpMgr.channel.GetProtectionGroupInfo(request);
                bFound = true;
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(string.Format("DoesDatasetExist thrown an exception reason = {0}", ex.Message));
            }
            return bFound;
        }

        /// <summary>
        /// True when any top-level child of the group has the given name, ignoring case. Only the
        /// group's hosts and clusters are searched, not the resources under them, and the loop
        /// keeps visiting children after a match.
        /// </summary>
        public static bool DoesHostExist(SmMgmtGroup group, string hostname)
        {
            if (group == null || string.IsNullOrEmpty(hostname))
                return false;

            bool bFound = false;
            foreach (SmObject iterChild in group.Children)
            {
                if (iterChild.Name.ToLower() == hostname.ToLower())
                    bFound = true;
            }
            return bFound;
        }

        /// <summary>
        /// True when a host child named hostname holds a resource whose Id equals resourceId, both
        /// ignoring case. Resources are matched by Id, not by name. The break only leaves the inner
        /// loop, so later host children are still scanned after a hit.
        /// </summary>
        public static bool DoesResourceExist(SmMgmtGroup group, string hostname, string resourceId)
        {
            if (group == null || string.IsNullOrEmpty(hostname) || string.IsNullOrEmpty(resourceId))
                return false;

            bool bFound = false;
            foreach (SmObject iterChild in group.Children)
            {
                if (iterChild.Name.ToLower() == hostname.ToLower())
                {
                    foreach (SmObject res in iterChild.Children)
                    {
                        if (res.Id.ToLower() == resourceId.ToLower())
                        {
                            bFound = true;
                            break;
                        }
                    }
                }
            }
            return bFound;
        }
        /// <summary>
        /// Builds directory\name.pg and rejects any name whose file would not sit directly inside
        /// directory. The literal extension here is the same string held in _pg_ext.
        /// </summary>
        private static string GetProtectionGroupFilePath(string directory, string name)
        {
            string filePath = Path.Combine(directory, name + ".pg");
            char[] separators = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            // Both sides are made absolute with GetFullPath and compared ignoring case and
            // trailing separators, so a folder given with or without a final separator compares
            // the same.
            string baseDir = Path.GetFullPath(directory).TrimEnd(separators);
            string parentDir = Path.GetDirectoryName(Path.GetFullPath(filePath));
            // Example: name sales gives <dir>\sales.pg and passes. ..\sales resolves into the
            // parent of <dir> and a\sales into <dir>\a, so both throw. A rooted name replaces the
            // directory entirely in Path.Combine and fails the same test.
            if (parentDir == null || !String.Equals(parentDir.TrimEnd(separators), baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException(String.Format("Invalid Input: The dataset name {0} is not valid.", name));
            }
            return filePath;
        }

        /// <summary>
        /// Returns the shared instance, creating it on the first call; with the constructor
        /// private, this is the only way to get one.
        /// </summary>
        public static SmProtectionGroupManager GetProtectionGroupMgr()
        {
            if (SmProtectionGroupManager.pgMgr == null)
            {
                SmProtectionGroupManager.pgMgr = new SmProtectionGroupManager();
            }
            return SmProtectionGroupManager.pgMgr;
        }
    }
}
