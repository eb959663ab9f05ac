/*
 * Fills an enumeration operation's child-object list from the resource manager on a background
 * worker, choosing the query from the operation's fields. Start reports Started and queues the
 * worker, whose DoWork handler calls Run. Run first checks whether SmHostInfo is set. With it, the
 * query is scoped to that host: its unprotected resources, all its resources, or one group's
 * resources. Without it but with a group, the query covers the unprotected set, the merged
 * contents of every protection group, or one named group. The result goes into SMchildobjects
 * before Done is reported, and any exception reports Failed instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Management;
using System.Security.AccessControl;
using System.Text;

using DevExpress.Utils;
using DevExpress.LookAndFeel;

using GaldaLor.SnapManager;
using SnapMgrCoreResource;

namespace SnapMgrCoreClient
{
    public class ResourceEnumDelegator : ThreadDelegator
    {
        public ResourceEnumDelegator(INonQueueOperation op, ResourceEnumOperation operation): base(op, operation)
        {
        }

        public override bool Start()
        {
            base.Start();

            // Result is never changed, so a setup failure still returns true after it is logged
            // and shown in a message box.
            bool Result = true;

            try
            {
                // Started is reported before the worker is queued, so it always comes ahead of the
                // status that Run reports.
                smoperation.OperationStatus = SMOperationStatus.OperationStarted;

                operation.SetOperationStatus(smoperation);

                worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

                worker.RunWorkerAsync();
            }
            catch (System.Exception e)
            {
                LogUtility.WriteLog("ResourceEnumeration::Start failed reason = " + e.Message);

                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(
                                            MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV),
                                            e.Message);
            }

            return Result;
        }

        public override void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        public override void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            Run();
        }

        public override void Run()
        {
            try
            {
                UserLookAndFeel.Default.SkinName = "iMaginary";

                ResourceEnumOperation op = (ResourceEnumOperation)smoperation;

                // Host-scoped queries need SmHostInfo; without it, Run moves on to the group-only
                // branch below.
                if (op != null && op.SmHostInfo != null)
                {
                    // The group name is compared to the unprotected-group constant ignoring case,
                    // so a differently cased name still selects the unprotected query.
                    if(op.smMgmtGroup != null &&
                       op.smMgmtGroup.Name.ToLower() == MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP.ToLower())
                    {
                         // Display Un Protected Virtual Machines First
                         SmGetUnProtectedResourceRequest request = new SmGetUnProtectedResourceRequest();

                         SmGetUnProtectedResourceResponse response = new SmGetUnProtectedResourceResponse();

                         request.SmHostInfo = op.SmHostInfo;
                        
                         response = SmResourceManager.GetResourceManager().GetUnProtectedResourcesInfo(request);

                         op.SMchildobjects = response.ResourceInfo;
                    }
                    else if(op.IsHostResourceEnum)
                    {
                        SmGetHostResourceRequest request = new SmGetHostResourceRequest();
                        request.SmHostInfo = op.SmHostInfo;

                        SmGetHostResourceResponse response = new SmGetHostResourceResponse();
                        response = SmResourceManager.GetResourceManager().GetHostResources(request);
                        
                        op.SMchildobjects = response.ResourceInfo;
                    }
                    else
                    {
                        SmGetProtectionGroupResourceInfoRequest request = new SmGetProtectionGroupResourceInfoRequest();
                        SmGetProtectionGroupResourceInfoResponse response = new SmGetProtectionGroupResourceInfoResponse();

                        // The group name is optional here; when smMgmtGroup is null, the request
                        // names only the host.
                        request.HostName = op.SmHostInfo.Host;

                        if(op.smMgmtGroup != null)
                        {
                            request.ProtectionGroupName = op.smMgmtGroup.Name;
                        }

                        response = SmResourceManager.GetResourceManager().GetProtectionGroupResourceInfo(request);

                        op.SMchildobjects = response.ResourceInfo;
                    }
                }
                else if(op.smMgmtGroup != null)
                {
                    if(op.smMgmtGroup.Name.ToLower() == MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP.ToLower())
                    {
                        // Display Un Protected Virtual Machines First

                        SmGetUnProtectedResourceRequest request = new SmGetUnProtectedResourceRequest();

                        SmGetUnProtectedResourceResponse response = new SmGetUnProtectedResourceResponse();

                        // No host is given here, unlike the host-scoped unprotected query above.
                        request.SmHostInfo = null;

                        // GetUnProtectedFromBackup decides which of two resource-manager calls
                        // answers the same request.
                        if (op.GetUnProtectedFromBackup == false)
                        {
                            response = SmResourceManager.GetResourceManager().GetUnProtectedResourcesInfo(request);
                        }

                        else
                        {
                            response = SmResourceManager.GetResourceManager().GetUnProtectedResourcesInfoFromBackup(request);
                        }
                        
                        op.SMchildobjects = response.ResourceInfo;
                    }
                    else
                    {
                        // This comparison is exact and case-sensitive, unlike the
                        // unprotected-group check above.
                        if (op.smMgmtGroup.Name == MessageConstants.IDS_PROTECTED_PROTECTION_GROUP)
                        {
                            // Once a VM is protected it moves out of unprotected category. But unprotecting it after ssr scenario will put it in 
                            // both unprotected and protected category. This temporary code, takes care of such cases by keeping track of duplicates.

                            //Get Protected Groups.
                            SmProtectionGroupManager protectionmng = SmProtectionGroupManager.GetProtectionGroupMgr();
                            SmGetProtectionGroupsRequest protectionGroupsRequest = new SmGetProtectionGroupsRequest();
                            SmGetProtectionGroupsResponse protectionGroups = protectionmng.GetProtectionGroups(protectionGroupsRequest);
                            // If the group list response or its ProtectionGroups is null,
                            // SMchildobjects is left unchanged and Done is still reported.
                            if (protectionGroups != null && protectionGroups.ProtectionGroups != null)
                            {
                                // Get ResourceInfo for each group
                                Dictionary<string,SmObject> objectsDictionary = new Dictionary<string,SmObject>();
                                 
                                // Each group is queried with an empty host name, and the results
                                // are merged by Id so that an object in several groups appears
                                // once. For example, groups returning Ids a and b, then b and c,
                                // give three objects, and b is the object from the first group
                                // that returned it.
                                foreach (SmMgmtGroup protectionGroup in protectionGroups.ProtectionGroups)
                                {
                                    SmGetProtectionGroupResourceInfoRequest request = new SmGetProtectionGroupResourceInfoRequest();
                                    SmGetProtectionGroupResourceInfoResponse response = new SmGetProtectionGroupResourceInfoResponse();

                                    request.HostName = string.Empty;

                                    request.ProtectionGroupName = protectionGroup.Name;

                                    response = SmResourceManager.GetResourceManager().GetProtectionGroupResourceInfo(request);
                                    // A group whose response or ResourceInfo is null adds nothing
                                    // and does not stop the loop.
                                    if (response != null && response.ResourceInfo != null)
                                    {
                                        // For each resourceinfo that represents a VM, add it to the Dictionary if not already in.
                                        foreach (SmObject ob in response.ResourceInfo)
                                        {
                                            if (!objectsDictionary.ContainsKey(ob.Id))
                                            {
                                                objectsDictionary[ob.Id] = ob;
                                            }
                                        }
                                    }
                                }
                                // Display Values in Dictionary.
                                op.SMchildobjects = objectsDictionary.Values.ToList();
                            }
                        }
                        else
                        {
                            SmGetProtectionGroupResourceInfoRequest request = new SmGetProtectionGroupResourceInfoRequest();
                            SmGetProtectionGroupResourceInfoResponse response = new SmGetProtectionGroupResourceInfoResponse();

                            // An empty host name is sent, so the request names only the group.
                            request.HostName = string.Empty;

                            request.ProtectionGroupName = op.smMgmtGroup.Name;

                            response = SmResourceManager.GetResourceManager().GetProtectionGroupResourceInfo(request);

                            op.SMchildobjects = response.ResourceInfo;
                        }
                    }
                }

                smoperation.OperationStatus = SMOperationStatus.OperationDone;

                operation.SetOperationStatus(smoperation);

            }
            catch (System.Threading.ThreadAbortException ex)
            {
                // The abort is logged and reported as Failed; under the .NET Framework it is
                // raised again after this block ends.
                LogUtility.WriteLog(String.Format("ThreadAbortException caught in ResourceEnumDelegator.Run {0} ", ex.Message));

                smoperation.OperationStatus = SMOperationStatus.OperationFailed;

                operation.SetOperationStatus(smoperation);
            }
            catch (System.Exception ex)
            {
                // Any other failure, including one from a resource-manager call, is only logged
                // before Failed is reported; no fault is stored on the operation.
                LogUtility.WriteLog(String.Format("Exception caught in ResourceEnumDelegator.Run {0}", ex.Message));

                smoperation.OperationStatus = SMOperationStatus.OperationFailed;

                operation.SetOperationStatus(smoperation);
            }
        }
    }
}
