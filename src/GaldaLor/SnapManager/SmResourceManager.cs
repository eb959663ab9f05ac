/*
 * Collects virtual machine resources from registered hosts and clusters and sorts them by
 * protection-group membership. GetVirtualMachineDetails asks one host's management endpoint for
 * its VM details, keeping clustered VMs for an SmCluster and standalone VMs for other hosts, and
 * GetHostResources wraps that list in a response. The unprotected-resource methods fetch
 * registered hosts from the local registration service and drop every HYPERV_VM whose id appears
 * in a protection group from SmProtectionGroupManager. The backup variant also merges in VMs known
 * from backups. GetProtectionGroupResourceInfo works the other way: it returns a group's live VMs
 * plus marked clones of members that are no longer reported. VM ids are compared ignoring case
 * throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SnapMgrHelper;
namespace GaldaLor.SnapManager
{
    public class SmResourceManager
    {
        /// <summary>
        /// Shared instance returned by GetResourceManager; it is null until first use.
        /// </summary>
        protected static SmResourceManager pgMgr = null;

        /// <summary>
        /// Builds the one instance on the first call; the private constructor makes this the only
        /// way to get one, and GetUnProtectedResourcesInfoFromBackup also goes through it.
        /// </summary>
        public static SmResourceManager GetResourceManager()
        {
            if (pgMgr == null)
            {
                pgMgr = new SmResourceManager();
            }

            return pgMgr;
        }


        private SmResourceManager()
        {

        }

        /// <summary>
        /// The result carries meaning for callers: an empty list for a null host or a host with no
        /// name, null when the SMHV check fails, and otherwise the filtered VM list.
        /// </summary>
        private List<SmObject> GetVirtualMachineDetails(SmHost smhost)
        {
            LogUtility.WriteLog("------------GetVirtualMachineDetails called");
            List<SmObject> resourceInfoList = null;

            resourceInfoList = new List<SmObject>();
            try
            {
                if (null == smhost || String.IsNullOrEmpty(smhost.Name))
                {                    
                    return resourceInfoList;
                }
                //SmHyperVAdaptor.CheckSMHVAvailable and SmResourceManager.GetVirtualMachineDetails are dependent on each other. This code triggers SMHV initialization.                
                if (SmHostRegistrationManager.CheckSMHVAvailable(smhost.Name) == false)
                {
                    LogUtility.WriteLog("CheckSMHVAvailable returned false for hostName = " + smhost.Name);
                    // Null rather than an empty list, so callers can tell an unavailable host from
                    // one with no VMs; GetHostUnProtectedResourcesInfo treats it as no resources
                    // found.
                    return null;
                }
            

                SmhvGetHyperVVMDetailsRequest request = new SmhvGetHyperVVMDetailsRequest();

                // The endpoint port is looked up per host name, so each host may be reached on its
                // own port.
                SnapManagerServer _server = new SnapManagerServer(smhost.Name, PortHelper.GetPortHelper().GetPort(smhost.Name));
                HyperVManagementClient hyperVManagementClient = HyperVManagementClientFactory.CreateInstance(_server);
                // An empty request asks for every VM the host reports; clustered and standalone
                // VMs are sorted out below.
                SmhvGetHyperVVMDetailsRespone response = hyperVManagementClient.channel.GetHyperVVMDetails(request);
                SmHyperVVM vmInfo;
                // Each reported VM is wrapped in an SmHyperVVM whose Id is the VM's GUID string;
                // this is the key that every later comparison in this class lowercases and matches
                // on.
                foreach ( HyperVVMInfoDetail hvvm in response.VMDetails)
                {
                    vmInfo = new SmHyperVVM();
                    vmInfo.Name = hvvm.szName;
                    vmInfo.Type = ApplicationTypeConstants.HYPERV_VM;
                    // Keeps the raw detail record alongside the copied fields.
                    vmInfo.vminfoDetail = hvvm;                   
                    vmInfo.Host = smhost.Name;                   
                    vmInfo.Id= hvvm.szGUID;
                    //if called for cluster return only clustered vms, if host return only standalone vms
                    if (smhost is SmCluster)
                    {
                        // Example: a host reporting VM A (bClustered true) and VM B (false) yields
                        // [A] when passed as an SmCluster and [B] when passed as a plain host.
                        if (hvvm.bClustered == true)
                            resourceInfoList.Add(vmInfo);
                    }
                    else if (smhost != null)
                    {
                        if (hvvm.bClustered == false)
                            resourceInfoList.Add(vmInfo);
                    }
                }
               
                  

            }
            catch (Exception exp)
            {
                // Exceptions are logged and rethrown, and the finally block's log line is written
                // on both paths.
                LogUtility.WriteLog("GetVMDetails thrown an exception reason = " + exp.Message);
                throw exp;
            }
            finally
            {
                LogUtility.WriteLog("------------GetVirtualMachineDetails done");
            }
            return resourceInfoList;

        }

        /// <summary>
        /// SmHostInfo may be null, which gives an empty list; ResourceInfo is null when the SMHV
        /// check fails.
        /// </summary>
        public SmGetHostResourceResponse GetHostResources(SmGetHostResourceRequest request)
        {
            LogUtility.WriteLog("GetHostResources called");
            try
            {
                SmGetHostResourceResponse response = new SmGetHostResourceResponse();
                response.ResourceInfo = new List<SmObject>();
                // Replaces the list created just above, so ResourceInfo ends up null whenever
                // GetVirtualMachineDetails returns null.
                response.ResourceInfo = GetVirtualMachineDetails(request.SmHostInfo);                
                return response;

            }
            catch (Exception exp)
            {
                LogUtility.WriteLog("GetHostResources thrown exception reason = " + exp.Message);
                throw exp;
            }

        }

        /// <summary>
        /// This function evaluates all VMs on the disk in all registered hosts and does not return VMs that are part of protection groups
        /// </summary>
        public SmGetUnProtectedResourceResponse GetUnProtectedResourcesInfo(SmGetUnProtectedResourceRequest request)
        {
            // A failure for one host is only logged in the all-hosts path, but it propagates when
            // a single host is given.
            LogUtility.WriteLog("GetUnProtectedResourcesInfo called");
            try
            {
                SmGetUnProtectedResourceResponse response = new SmGetUnProtectedResourceResponse();
                response.ResourceInfo = new List<SmObject>();
                SmGetRegisteredHostsResponse rsp = new SmGetRegisteredHostsResponse();
                SmGetRegisteredHostsRequest rqst = new SmGetRegisteredHostsRequest();
                List<SmObject> hostList = new List<SmObject>();

                SnapManagerServer _server;

                if (request.SmHostInfo == null)
                {
                    // The host list comes from the registration service on the local machine,
                    // reached on the port that PortHelper gives for LOCALHOST.
                    _server = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                    HostRegistrationMgmtServiceClient cmdClient = HostRegistrationMgmtServiceClientFactory.CreateInstance(_server);
                    rsp = cmdClient.channel.GetRegisteredHosts(rqst);

                    // No registered hosts gives back the response with its empty ResourceInfo
                    // rather than null.
                    if (rsp == null || rsp.HostInfo.Hosts.Count == 0)
                    {
                        // no registered hosts, return empty response.
                        return response;
                    }

                    foreach (SmHost host in rsp.HostInfo.Hosts)
                    {
                        SmGetUnProtectedResourceRequest unprotectedRequest = new SmGetUnProtectedResourceRequest();
                        unprotectedRequest.SmHostInfo = host;
                        // Sets Host to the host's own name on the object from the registration
                        // response itself, since SmHostInfo refers to that same object.
                        unprotectedRequest.SmHostInfo.Host = unprotectedRequest.SmHostInfo.Name;
                        // GetHostResources if the host is not part of PG
                        try
                        {
                            SmGetUnProtectedResourceResponse resInfo = new SmGetUnProtectedResourceResponse();
                            // Each host's VMs have already had protection-group members removed
                            // before they are appended, so the combined list holds only
                            // unprotected VMs.
                            resInfo = GetHostUnProtectedResourcesInfo(unprotectedRequest);
                            if (resInfo.ResourceInfo != null)
                            {
                                response.ResourceInfo.AddRange(resInfo.ResourceInfo);
                            }

                        }
                        catch (Exception exp)
                        {
                            string logmessage = String.Format("GetUnProtectedResourcesInfo thrown an exception {0}  when processing GetHostUnProtectedResourcesInfo for host {1} ", exp.Message, host.Name);
                            LogUtility.WriteLog(logmessage);
                            //continue in loop, dont bail out if one exception, we want to cover other hosts from whom data can be extracted
                        }

                    }

                }
                else
                {
                    // The caller's host object is passed on as given; unlike the loop above, Host
                    // is not overwritten and errors are not caught here.
                    SmGetUnProtectedResourceRequest hostSpecificRequest = new SmGetUnProtectedResourceRequest();
                    hostSpecificRequest.SmHostInfo = request.SmHostInfo;
                    // GetHostResources if the host is not part of PG
                    SmGetUnProtectedResourceResponse resInfo = new SmGetUnProtectedResourceResponse();
                    resInfo = GetHostUnProtectedResourcesInfo(hostSpecificRequest);
                    if (resInfo.ResourceInfo != null)
                    {
                        response.ResourceInfo.AddRange(resInfo.ResourceInfo);
                    }

                }


                return response;

            }
            catch (Exception exp)
            {
                // Logs and rethrows errors from the registration call and from the single-host
                // path.
                LogUtility.WriteLog("GetUnProtectedResourcesInfo thrown exception reason = " + exp.Message);
                throw exp;
            }

        }

        /// <summary>
        /// Merges the unprotected VMs with the VMs listed in backups and leaves out the VMs that belong to a protection group.
        /// </summary>
        public static List<SmObject> CreateUniqueUnprotectedVMResourceList(List<SmObject> UnProtectedlist, List<SmObject> VmListFrombackup)
        {
            // If either list is null, the result is null rather than an empty list.
            if (UnProtectedlist == null || VmListFrombackup == null)
            {
                return null;
            }
            List<SmObject> returnList = new List<SmObject>();
            // Keys are lowercased ids, so entries that differ only in case collapse into one.
            Dictionary<string, SmObject> dict = new Dictionary<string, SmObject>();
            LogUtility.WriteLog("CreateUniqueUnprotectedVMResourceList called");
            foreach (SmObject backupVm in VmListFrombackup)
            {
                LogUtility.WriteLog(string.Format("unprotected resource from backup = {0}", backupVm.Name));
                // Backup entries go in first, so a live entry with the same id replaces them
                // below.
                dict[backupVm.Id.ToLower()] = backupVm;
            }
            foreach (SmObject obj in UnProtectedlist)
            {
                LogUtility.WriteLog(string.Format("unprotected resource = {0}", obj.Name));

                if(obj is SmHyperVVM )
                {
                    // Live HYPERV entries are stored through CloneVM rather than as the object
                    // from UnProtectedlist.
                    SmHyperVVM clnEntry = (SmHyperVVM) (obj as SmHyperVVM).CloneVM();
                    // Example: the backup list holds ids "VM1" and "VM2" and the live list holds
                    // "vm1"; the dictionary then has the live clone under "vm1" and the backup
                    // entry under "vm2".
                    dict[clnEntry.Id.ToLower()] = clnEntry;
                }
                else
                {
                    dict[obj.Id.ToLower()] = obj;
                }
                 

            }
            SmGetProtectionGroupsRequest request = new SmGetProtectionGroupsRequest();
            SmGetProtectionGroupsResponse resp = new SmGetProtectionGroupsResponse();
            resp = SmProtectionGroupManager.GetProtectionGroupMgr().GetProtectionGroups(request);
            // Removes any HYPERV_VM listed under a host of any protection group; continuing the
            // example, if a group lists "Vm2", only the "vm1" clone is returned.
            foreach (SmMgmtGroup protectionGroup in resp.ProtectionGroups)
            {
                foreach (SmObject curHost in protectionGroup.Children)
                {
                    foreach (SmObject curVM in curHost.Children)
                    {
                        // Only HYPERV_VM children are matched; other child types never remove an
                        // entry.
                        if ((curVM.Type == ApplicationTypeConstants.HYPERV_VM) && (dict.ContainsKey(curVM.Id.ToLower())))
                        {
                            dict.Remove(curVM.Id.ToLower());
                        }

                    }

                }

            }
            // The result holds one object per distinct lowercased id.
            foreach (KeyValuePair<string, SmObject> kvp in dict)
            {
                returnList.Add(kvp.Value);
            }
            return returnList;
        }

        /// <summary>
        /// Combines unprotected VMs from every registered host with VMs recorded in backups, then
        /// filters out protection-group members again through
        /// CreateUniqueUnprotectedVMResourceList.
        /// </summary>
        public SmGetUnProtectedResourceResponse GetUnProtectedResourcesInfoFromBackup(SmGetUnProtectedResourceRequest request)
        {
            LogUtility.WriteLog("GetUnProtectedResourcesInfoFromBackup called");
            try
            {
                SmGetUnProtectedResourceResponse response = new SmGetUnProtectedResourceResponse();
                response.ResourceInfo = new List<SmObject>();


                // Clearing the host makes GetUnProtectedResourcesInfo walk all registered hosts;
                // this changes the caller's request object.
                request.SmHostInfo = null;
                LogUtility.WriteLog("GetUnProtectedResourcesInfo called");
                // Replaces the response created above with the all-hosts result.
                response = SmResourceManager.GetResourceManager().GetUnProtectedResourcesInfo(request);
                LogUtility.WriteLog("GetUnProtectedResourcesInfo returned, now enumerate from backup");
                SnapManagerServer server = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                SmGetVMResourcesBackupsRequest getvmresourcesrequest = new SmGetVMResourcesBackupsRequest();
                BackupRepositoryClient client = BackupRepositoryClientFactory.CreateInstance(server);
                // An empty request asks the local backup repository service for every VM it knows
                // from backups.
                SmGetVMResourcesBackupsResponse getvmResourceResponse =
                            client.channel.GetVMResourcesFromBackup(getvmresourcesrequest);
                LogUtility.WriteLog("GetUnProtectedResourcesInfo returned, the new count from backup = " + getvmResourceResponse.ResourceList.Count);
                // find which are unprotected VMs in that part and ignore protected VMs
                response.ResourceInfo = CreateUniqueUnprotectedVMResourceList(response.ResourceInfo, getvmResourceResponse.ResourceList);



                // ResourceInfo is null here if either input list was null.
                return response;

            }
            catch (Exception exp)
            {
                LogUtility.WriteLog(string.Format("GetUnProtectedResourcesInfo thrown exception reason = {0}", exp.Message));
                throw exp;
            }
        }


        /// <summary>
        /// This function returns all the unprotected VMs in a host/cluster
        /// </summary>
        private SmGetUnProtectedResourceResponse GetHostUnProtectedResourcesInfo(SmGetUnProtectedResourceRequest request)
        {
            // Returns null for a missing request or host; otherwise returns the host's VMs minus
            // those a protection group lists under a host of the same name.
            LogManager.Log("SmResourceManager::GetHostUnProtectedResourcesInfo - Enter");
            if (request == null || request.SmHostInfo == null)
            {
                LogManager.Log("SmResourceManager::GetHostUnProtectedResourcesInfo incorrect parameter passed, returning");
                return null;

            }
            SmGetUnProtectedResourceResponse response = new SmGetUnProtectedResourceResponse();
            response.ResourceInfo = new List<SmObject>();
            try
            {
                SmGetHostResourceRequest resRequest = new SmGetHostResourceRequest();
                resRequest.SmHostInfo = request.SmHostInfo;
                SmGetHostResourceResponse resResponse = new SmGetHostResourceResponse();
                 

                // GetHostResources already applies the clustered/standalone filter, so only VMs of
                // the matching kind are considered.
                resResponse = GetHostResources(resRequest);
                // A null list, as returned when the SMHV check fails, is reported through
                // ProcessSmError with the host name filled into a resource message, then logged.
                if (resResponse.ResourceInfo == null)
                {
                    //no resources found
                    string msg = string.Format(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_HOST_RESOURCE_NOT_FOUND), request.SmHostInfo.Name);
                    SmExceptionHandler.ProcessSmError(msg);
                    LogUtility.WriteLog(msg);
                }


                List<SmObject> unProtectedResourceList;
                // A copy is trimmed so the loop below can keep enumerating the original list while
                // items are removed; removing from the list being enumerated would throw.
                unProtectedResourceList = new List<SmObject>(resResponse.ResourceInfo);




                SmGetProtectionGroupsRequest pgrequest = new SmGetProtectionGroupsRequest();
                SmGetProtectionGroupsResponse resp = new SmGetProtectionGroupsResponse();
                resp = SmProtectionGroupManager.GetProtectionGroupMgr().GetProtectionGroups(pgrequest);
                foreach (SmMgmtGroup protectionGroup in resp.ProtectionGroups)
                {
                    foreach (SmObject curHost in protectionGroup.Children)
                    {

                        // Host names are matched ignoring case, so a group child named "HOST01"
                        // applies to a request for "host01".
                        if (curHost.Name.ToLower() == request.SmHostInfo.Name.ToLower())
                        {
                            foreach (SmObject curVM in curHost.Children)
                            {
                                if (curVM.Type == ApplicationTypeConstants.HYPERV_VM)
                                {
                                    foreach (SmObject finalVm in resResponse.ResourceInfo)
                                    {
                                        if (finalVm.Id.ToLower() == curVM.Id.ToLower())
                                        {
                                            // Removal is by object reference; the copy holds the
                                            // same objects as the original list.
                                            unProtectedResourceList.Remove(finalVm);
                                        }

                                    }

                                }
                            }
                        }
                    }
                }
                response.ResourceInfo = unProtectedResourceList;

                return response;

            }
            catch (Exception exp)
            {
                LogUtility.WriteLog("GetUnProtectedResourcesInfo thrown exception reason = " + exp.Message);
                throw exp;

            }
            finally
            {
                LogUtility.WriteLog("GetUnProtectedResourcesInfo returned");
            }
        }

        /// <summary>
        /// A null request or an empty group name returns null. A HostName equal to an empty string
        /// selects every host in the group; otherwise only the host whose name matches, ignoring
        /// case, is used.
        /// </summary>
        public SmGetProtectionGroupResourceInfoResponse GetProtectionGroupResourceInfo(SmGetProtectionGroupResourceInfoRequest request)
        {
            LogUtility.WriteLog("GetProtectionGroupResourceInfo called");
            if (request == null || string.IsNullOrEmpty(request.ProtectionGroupName))
            {
                LogUtility.WriteLog("GetProtectionGroupResourceInfo request not valid");
                return null;
            }
            try
            {
                SmGetProtectionGroupResourceInfoResponse response = new SmGetProtectionGroupResourceInfoResponse();
                response.ResourceInfo = new List<SmObject>();
                SmGetProtectionGroupsRequest pgrequest = new SmGetProtectionGroupsRequest();
                SmGetProtectionGroupsResponse resp = new SmGetProtectionGroupsResponse();
                resp = SmProtectionGroupManager.GetProtectionGroupMgr().GetProtectionGroups(pgrequest);
                foreach (SmMgmtGroup protectionGroup in resp.ProtectionGroups)
                {
                    // Groups with no children are skipped before their name is compared.
                    if (protectionGroup.Children != null)
                    {
                        if (protectionGroup.Name.ToLower() == request.ProtectionGroupName.ToLower())
                        {
                            foreach (SmObject curHost in protectionGroup.Children)
                            {
                                if (request.HostName == string.Empty || (request.HostName.ToLower() == curHost.Name.ToLower()))
                                {
                                    SmGetHostResourceRequest hostVMrequest = new SmGetHostResourceRequest();
                                    // The group child is rebuilt as an SmHost or SmCluster so that
                                    // GetVirtualMachineDetails applies the matching standalone or
                                    // clustered filter; other types get no host info here.
                                    if (curHost.Type == ApplicationTypeConstants.HOST)
                                    {
                                        SmHost hostInfo = new SmHost();
                                        hostInfo.Name = curHost.Name;
                                        hostInfo.Host = curHost.Host;
                                        hostVMrequest.SmHostInfo = hostInfo;
                                    }
                                    else if (curHost.Type == ApplicationTypeConstants.CLUSTER)
                                    {
                                        SmCluster clusterInfo = new SmCluster();
                                        clusterInfo.Name = curHost.Name;
                                        clusterInfo.Host = curHost.Host;
                                        hostVMrequest.SmHostInfo = clusterInfo;
                                    }

                                    SmGetHostResourceResponse hostresourceinfo = new SmGetHostResourceResponse();
                                    hostresourceinfo = GetHostResources(hostVMrequest);
                                    // A null list is only logged here, unlike in
                                    // GetHostUnProtectedResourcesInfo; the message uses
                                    // request.HostName, which is empty when all hosts are
                                    // requested.
                                    if (hostresourceinfo.ResourceInfo == null)
                                    {
                                        //no resources found
                                        string msg = string.Format(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_HOST_RESOURCE_NOT_FOUND), request.HostName);

                                        LogUtility.WriteLog(msg);
                                    }

                                    List<SmObject> vmListFromBackup = new List<SmObject>();
                                    // The group's own child list serves as the list of VMs known
                                    // from backup; the list created just above is not kept.
                                    vmListFromBackup = curHost.Children;

                                    // Each HYPERV_VM member that the host still reports is added
                                    // as the live object, matched by lowercased id.
                                    foreach (SmObject curVM in curHost.Children)
                                    {
                                        if (curVM.Type == ApplicationTypeConstants.HYPERV_VM && hostresourceinfo.ResourceInfo != null)
                                        {
                                            foreach (SmObject finalVm in hostresourceinfo.ResourceInfo)
                                            {
                                                if (finalVm.Id.ToLower() == curVM.Id.ToLower())
                                                {
                                                    SmHyperVVM liveVm = finalVm as SmHyperVVM;
                                                    response.ResourceInfo.Add(liveVm);
                                                }

                                            }

                                        }
                                    }
                                    foreach (SmObject backupVm in vmListFromBackup)
                                    {
                                        // The check runs against the whole response so far,
                                        // including VMs added for earlier hosts in this group.
                                        bool exists = DoesVMResourceExist(response.ResourceInfo, backupVm);
                                        if (!exists)
                                        {
                                            LogManager.Log(string.Format("GetProtectionGroupResourceInfo found that resource = {0} id = {1} does not exist in the new dataset results, this could be because vm is deleted now from the system, so adding a dummy entry", backupVm.Name, backupVm.Id));
                                            // Example: the group lists ids "a" and "b", but the
                                            // host now reports only "a"; the live "a" is added,
                                            // and a clone of "b" with Dataholder set to
                                            // HYPERV_VM_DELETED stands in for the missing VM.
                                            SmObject clonedVm = backupVm.Clone() as SmObject;
                                            clonedVm.Dataholder = ApplicationTypeConstants.HYPERV_VM_DELETED;
                                            response.ResourceInfo.Add(clonedVm);
                                        }

                                    }

                                }
                            }
                        }
                    }
                }

                return response;

            }
            catch (Exception exp)
            {
                LogUtility.WriteLog("GetProtectionGroupResourceInfo thrown exception reason = " + exp.Message);
                throw exp;

            }
            finally
            {
                LogUtility.WriteLog("GetProtectionGroupResourceInfo returned");
            }
        }

        /// <summary>
        /// Looks up an id ignoring case; a null or empty list, or a null object, returns false, and
        /// the scan stops at the first match.
        /// </summary>
        public static bool DoesVMResourceExist(List<SmObject> objectList, SmObject object2Look)
        {
            bool found = false;

            if ((objectList == null) || (objectList.Count == 0) || object2Look == null)
            {
                return false;
            }
            foreach (SmObject curObj in objectList)
            {

                if (curObj.Id.ToLower() == object2Look.Id.ToLower())
                {
                    found = true;
                    break;
                }

            }
            return found;
        }

    }
}
