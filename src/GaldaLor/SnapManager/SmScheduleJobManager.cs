using System;
using System.Collections.Generic;
using System.Linq;
using TaskScheduler;
using System.Runtime.Remoting;
using System.Diagnostics;
using System.Management;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Implements job scheduler management activity. 
    /// </summary>
    public class SmScheduleJobManager
    {
        private SMOperation SmOperation;
        private INonQueueOperation AsyncOperation;
        private static SmScheduleJobManager m_scheduleJobManager;
        //implicit caller from controller
        public SmScheduleJobManager(SMOperation operation, INonQueueOperation asyncOperation)
        {
            this.SmOperation = operation;
            this.AsyncOperation = asyncOperation;
        }
        //internal callers only
        public SmScheduleJobManager()
        {
            // With no operation or callback, every host-unavailable path only logs, because each
            // callback is guarded by an AsyncOperation null check.
            this.SmOperation = null;
            this.AsyncOperation = null;
        }

        /// <summary>
        /// Creates the job using CreateJob operation on any of the hostnames within the rest of the member hosts for the group if they exists and throws an error if it faild and stops the operation independtlyt of the replaceJobIfExist flag.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SmCreateJobResponse CreateJob(SmCreateJobRequest request)
        {
            LogManager.Log("CreateJob Entered");
            // If ProcessSmError returns instead of throwing, execution continues with the request
            // as it is.
            if (request == null || request.Group == null || request.Policy == null || request.Policy.Schedule == null)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("Invalid Input: The schedule job request is not valid.");
            }

            SmCreateJobResponse reply = new SmCreateJobResponse();
            try
            {
                //get the base task and set the parameters and attribute values accordingly for each task per host
                Task hosttask = null;
                // With no children there is no base task, and every job is built from the
                // request's own triggers and defaults.
                if (request.Group.Children.Count > 0)
                {
                    // The base task comes from the first reachable member that already has a task
                    // with this name, so existing settings and triggers are reused.
                    hosttask = GetTask(request.Group, request.Policy.Schedule);
                }
                CreateTransactionalJob(request, hosttask);
                LogManager.Log("CreateJob Finished");
                return reply;

            }
            catch (Exception ex)
            {
                // Errors are funneled through ProcessSmError. If it returns, an empty reply is
                // sent back.
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(String.Format("CreateJob thrown an exception. Reason = {0}", ex.Message));
            }
            LogManager.Log("CreateJob Finished");
            return reply;
        }

        /// <summary>
        /// Creates the job request using job tracker by copy job componenets from first host and replicate on all the other host and rollback the operation if one of the hosts fail to create a scheduled job
        /// </summary>
        /// <param name="request"></param>
        /// <param name="hosttask"></param>
        private void CreateTransactionalJob(SmCreateJobRequest request, Task hosttask)
        {
            using (ScheduleTaskTracker tracker = new ScheduleTaskTracker())
            {
                try
                {
                    // All hosts share a single tracker, so a failure on any host affects the whole
                    // set of tasks recorded so far.
                    CreateTransactionalJob(request, hosttask, tracker, request.Group.Children);
                }
                catch (Exception ex)
                {
                    LogManager.Log(String.Format("CreateJob thrown an exception. Reason = {0}, time to roll back", ex.Message));
                    // Commit is set to false before the using block disposes the tracker, and the
                    // exception is rethrown so CreateJob reports the failure.
                    tracker.Commit = false;
                    throw (ex);
                }
            }
        }
        private void CreateTransactionalJob(SmCreateJobRequest request, Task hosttask, ScheduleTaskTracker tracker, List<SmObject> smobjList)
        {
            foreach (SmObject smobj in smobjList)
            {
                if (smobj is SmCluster)
                {
                    SmCluster smCluster = smobj as SmCluster;
                    // Each cluster member becomes its own SmHost, so the job is created on every
                    // node. Dataholder carries the cluster name so the backup command targets the
                    // cluster rather than the node.
                    foreach (string member in smCluster.Members)
                    {
                        SmHost host = new SmHost();
                        host.Name = member;
                        // ConstructScheduledJobParameter uses Dataholder, when it is set, as the
                        // -h value.
                        host.Dataholder = smCluster.Name;
                        CreateTransactionalJob(request, hosttask, tracker, host);
                    }
                }
                else
                {
                    SmHost smHost = smobj as SmHost;                    
                    CreateTransactionalJob(request, hosttask, tracker, smHost);
                }
                
            }
        }

        private void CreateTransactionalJob(SmCreateJobRequest request, Task hosttask, ScheduleTaskTracker tracker, SmObject hostObj)
        {
            LogManager.Log("CreateTransactionalJob called");
            try
            {
                string jobname = string.Empty;
                
                
                if (request.Policy.Schedule != null && !string.IsNullOrEmpty(request.Policy.Schedule.TaskName))
                {
                    jobname = request.Policy.Schedule.TaskName;
                }

                // An empty job name still reaches CreateJob, which returns null without touching
                // the host.
                if (!SmHostRegistrationManager.CheckSMHVAvailable(hostObj.Name))
                {
                    string smvhhostNotAvailable = string.Format("Could not create the scheduled job '{0}' on host '{1}' because the host cannot be contacted.", jobname, hostObj.Name);
                    LogUtility.WriteLog(smvhhostNotAvailable);

                    //while modifying the dataset and the host is not available we dont show an error and we just continue with the operation
                    if (AsyncOperation != null)
                    {
                        // OperationResult holds the fault only for the length of the callback. The
                        // host is reported as failed, and the result is then cleared so the
                        // operation as a whole is not marked failed.
                        this.SmOperation.OperationResult = new SmFault(smvhhostNotAvailable);
                        this.AsyncOperation.CallbackMessage(this.SmOperation, hostObj.Name, smvhhostNotAvailable);
                        this.SmOperation.OperationResult = null;
                    }
                    // An unreachable host is skipped without throwing, so it never aborts or rolls
                    // back the jobs already created on other hosts.
                    return;
                }

                // The local hosttask now refers to the task saved on this host. Because hosttask
                // is a parameter, the caller's loop still passes its own base task to the next
                // host.
                hosttask = CreateJob(request, hostObj, hosttask);

                //luckily we are here because the above method did not throw and error and reached here
                string strSuccessMsg = string.Format("Scheduled job '{0}' successfully updated on host '{1}'.", jobname, hostObj.Name);
                LogUtility.WriteLog(strSuccessMsg);

                if (AsyncOperation != null)
                {
                    this.SmOperation.OperationResult = null;
                    this.AsyncOperation.CallbackMessage(this.SmOperation, hostObj.Name, strSuccessMsg);
                }                

                List<Task> lHostTask = null;
                // The tracker keeps a list of tasks per host name, because one host can receive
                // several jobs, for example one per policy or as a member of several clusters.
                if (tracker.HostTaskList.ContainsKey(hostObj.Name))
                {
                    lHostTask = tracker.HostTaskList[hostObj.Name];
                    // An entry can exist with a null list, so it is replaced with a new list
                    // before the task is added.
                    if (lHostTask == null)
                    {
                        lHostTask = new List<Task>();
                    }
                    tracker.HostTaskList[hostObj.Name] = lHostTask;
                    lHostTask.Add(hosttask);
                }
                else
                {
                    lHostTask = new List<Task>();
                    lHostTask.Add(hosttask);
                    tracker.HostTaskList.Add(hostObj.Name, lHostTask);
                }

                // Triggers are cleared only on the in-memory object after Save; the task stored on
                // the host keeps the triggers it was saved with.
                if (hosttask != null && hosttask.Triggers.Count > 0)
                    hosttask.Triggers.Clear();
                //all done here, leave it to the caller to take care of a rollback based on the tracker
            }
            catch (Exception ex)
            {
                LogManager.Log("CreateTransactionalJob thrown an exception reason = " + ex.Message);
                throw (ex);
            }
            finally
            {
                LogManager.Log("CreateTransactionalJob finished");
            }
        }

        /// <summary>
        /// Gets the base task which will be used as the base task for other jos parameters, this task will contain all the attribute except the parameters which will be replaced per host basis
        /// </summary>
        /// <param name="group"></param>
        /// <param name="schedule"></param>
        /// <returns></returns>
        public Task GetTask(SmMgmtGroup group, SmSchedule schedule)
        {
            Task hosttask = null;
            string strErrMsg = string.Empty;
            try
            {
                LogManager.Log("GetTask Eneterd");
                // TaskName is read with .Length, so it must be non-null here. An empty name
                // returns null, meaning no base task.
                if (group == null || schedule == null || schedule.TaskName.Length == 0)
                {
                    return null;
                }
                LogManager.Log("GetTask called with group name = " + group.Name + " task name = " + schedule.TaskName);
                foreach (SmObject smobj in group.Children)
                {
                    string hostname = smobj.Name;
                    if (smobj is SmCluster)
                    {
                        // For a cluster, the cluster name is checked for reachability before
                        // asking for its owner node.
                        if (!SmHostRegistrationManager.CheckSMHVAvailable(hostname))
                        {
                            strErrMsg = string.Format("Could not query the scheduled job '{0}' on host '{1}' because the host cannot be contacted.", schedule.TaskName, hostname);
                            LogUtility.WriteLog(strErrMsg);

                            if (AsyncOperation != null)
                            {
                                //while modifying the dataset and the host is not available we dont show an error and we just continue with the operation
                                this.SmOperation.OperationResult = new SmFault(strErrMsg);
                                this.AsyncOperation.CallbackMessage(this.SmOperation, hostname, strErrMsg);
                                
                                this.SmOperation.OperationResult = null;
                            }
                            continue;
                        }

                        SMWMIClusterWrapper wmicluster = new SMWMIClusterWrapper();
                        // The cluster name is replaced by its owner node, and the task is looked
                        // up on that node.
                        hostname = wmicluster.GetClusterNameOwner(smobj.Name);
                    }

                    if (!SmHostRegistrationManager.CheckSMHVAvailable(hostname))
                    {
                        strErrMsg = string.Format("Could not query the scheduled job '{0}' on host '{1}' because the host cannot be contacted.", schedule.TaskName, hostname);
                        LogUtility.WriteLog(strErrMsg);
                                               
                        if (AsyncOperation != null)
                        {
                            //while modifying the dataset and the host is not available we dont show an error and we just continue with the operation
                            this.SmOperation.OperationResult = new SmFault(strErrMsg);
                            this.AsyncOperation.CallbackMessage(this.SmOperation, hostname, strErrMsg);
                            this.SmOperation.OperationResult = null;
                        }
                    }
                    else
                    {
                        hosttask = GetTask(hostname, schedule.TaskName);
                        // The name comparison ignores case. The first member found with the task
                        // stops the search.
                        if (hosttask != null && hosttask.Name.ToLower() == schedule.TaskName.ToLower())
                        {
                            //once we get this stop the lookup
                            strErrMsg = string.Format("Found that cluster member {0} has the task task {1}", hostname, schedule.TaskName);
                            LogUtility.WriteLog(strErrMsg);                        
                            // If nothing matches, hosttask keeps the last lookup result, which can
                            // be a task with a different name or null.
                            break;
                        } 
                    }
                }
            }
            catch (Exception ex)
            {
                // Lookup errors are logged and swallowed, so a failure appears to the caller as a
                // null or partial result.
                LogManager.Log("GetTask thrown an error =  " + ex.Message);
            }
            finally
            {
                LogManager.Log("GetTask Finished");
            }
            return hosttask;
        }

        /// <summary>
        /// Modifies database schedule jobs by 
        /// 1. Finding all the deleted jobs and removes them from the host
        /// 2. Finding all the added hosts to the dataset and creates a new job request on teh newly added hosts. 
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SmModifyDatasetJobResponse ModifyDatasetScheduleJobs(SmModifyDatasetJobRequest request)
        {
            LogManager.Log("ModifyDatasetScheduleJobs Entered");
            if (request == null || request.CurrentGroup == null || request.PreviousGroup == null || request.CurrentGroup.Policies == null
                || request.PreviousGroup.Policies == null || request.CurrentGroup.Policies.Count == 0 || request.PreviousGroup.Policies.Count == 0)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("Invalid Input: The schedule job request is not valid.");
            }

            SmModifyDatasetJobResponse reply = new SmModifyDatasetJobResponse();
            try
            {
                IEnumerable<SmObject> deletedHostAddedList = null;
                IEnumerable<SmObject> addedHostList = null;
                
                List<SmObject> currentHostList = null;
                // Clones are compared so the request's groups are left untouched. Children are
                // cleared so members are compared without their nested objects.
                SmMgmtGroup currentGroup = request.CurrentGroup.Clone() as SmMgmtGroup;                
                currentHostList = currentGroup.Children;
                foreach (SmObject hostmember in currentHostList)
                {
                    hostmember.Children.Clear();
                }

                
                // With ForceUpdatePolicy set, every current member is treated as added and no host
                // is treated as deleted.
                if (!request.ForceUpdatePolicy)
                {
                    List<SmObject> previousHostlist = new List<SmObject>();
                    SmMgmtGroup previousGroup = request.PreviousGroup.Clone() as SmMgmtGroup;
                    previousHostlist = previousGroup.Children;
                    foreach (SmObject hostmember in previousHostlist)
                    {
                        hostmember.Children.Clear();
                    }
                    //first get the list of hosts that have been deleted so that we can go ahead and delete jobs from these hosts if they exist
                    deletedHostAddedList = previousHostlist.Except(currentHostList);

                    //now get the list of hosts where we need to go ahead and add the jobs since there were added 
                    addedHostList = currentHostList.Except(previousHostlist);
                }
                else
                {
                    addedHostList = currentHostList.AsEnumerable();
                }

                //create and modify job only for the ones that have been added
                using (ScheduleTaskTracker tracker = new ScheduleTaskTracker())
                {
                    try
                    {
                        // Count() enumerates the deferred Except query once more here, and again
                        // in the foreach below.
                        if (addedHostList != null && addedHostList.Count() != 0)
                        {
                            foreach (SmObject addedHost in addedHostList)
                            {
                                foreach (SmPolicy policy in request.CurrentGroup.Policies)
                                {
                                    Task baseTask = null;
                                    if (policy.Schedule != null && !string.IsNullOrEmpty(policy.Schedule.TaskName))
                                    {
                                        //we also need to ensure that the scheduled base task exists in the dataset, if it does not exist throw an error
                                        baseTask = GetTask(request.PreviousGroup, policy.Schedule);
                                        if (baseTask == null)
                                        {
                                            // A named schedule with no existing job anywhere in
                                            // the dataset stops the whole modification before
                                            // anything is created for this policy.
                                            SnapMgrHelper.SmExceptionHandler.ProcessSmError(string.Format("ModifyDatasetScheduleJobs failed to execute, the specified schedule job {0} does not exist in any of the hosts in the dataset named {1}",
                                                policy.Schedule.TaskName, request.CurrentGroup.Name));
                                        }
                                    }                                        

                                    SmCreateJobRequest smCreateJobRequest = new SmCreateJobRequest();
                                    smCreateJobRequest.Group = request.CurrentGroup;
                                    smCreateJobRequest.Policy = policy;
                                    smCreateJobRequest.SchedulerCredentials = request.SchedulerCredentials;
                                    //passing this as true so that the job need to replaced if it already exists, the GetTask above will throw an error that if the base does not exist
                                    smCreateJobRequest.ReplaceJobIfExist = true;

                                    List<SmObject> smObjList = new List<SmObject>();
                                    smObjList.Add(addedHost);
                                    // The added host is wrapped in a list so a cluster is expanded
                                    // into its members. The shared tracker covers every host and
                                    // policy in this loop.
                                    CreateTransactionalJob(smCreateJobRequest, baseTask, tracker, smObjList);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        //we need to roll back
                        LogManager.Log(String.Format("ModifyDatasetScheduleJobs thrown an exception. Reason = {0}, time to roll back", ex.Message));
                        // Commit is set to false before the using block disposes the tracker.
                        // Deletions below only run when every creation succeeded.
                        tracker.Commit = false;
                        throw (ex);
                    }
                }

                //if there were hosts/or clusters that were existing in teh previous one and not in the current one then they were probably removed and also the hosts removed are members of the cluster
                if (deletedHostAddedList != null && deletedHostAddedList.Count() != 0)
                {
                    // Deletion uses the previous policies, since those are the jobs that exist on
                    // the removed hosts.
                    foreach (SmPolicy policy in request.PreviousGroup.Policies)
                    {
                        //clean up the deleted hosts so that it does not have the schedule jobs going on for them
                        foreach (SmObject deletedHost in deletedHostAddedList)
                        {
                            // Deletion is best effort and runs outside the tracker. A failure is
                            // logged and the remaining hosts and policies continue.
                            try
                            {
                                string jobname = string.Empty;
                                if (policy != null && policy.Schedule != null && !string.IsNullOrEmpty(policy.Schedule.TaskName))
                                {
                                    jobname = policy.Schedule.TaskName;
                                }
                        
                                // An unreachable removed host is reported through the callback and
                                // then skipped.
                                if (!SmHostRegistrationManager.CheckSMHVAvailable(deletedHost.Name))
                                {
                                    string smvhhostNotAvailable = string.Format("Could not query the scheduled job '{0}' on host '{1}' because the host cannot be contacted.", jobname, deletedHost.Name);
                                    LogUtility.WriteLog(smvhhostNotAvailable);
                                    
                                    if (this.AsyncOperation != null)
                                    {
                                        this.SmOperation.OperationResult = new SmFault(smvhhostNotAvailable);
                                        this.AsyncOperation.CallbackMessage(this.SmOperation, deletedHost.Name, smvhhostNotAvailable);
                                        this.SmOperation.OperationResult = null;
                                    }
                                    continue;
                                }
                                
                                SmDeleteScheduleJobRequest smDeleteScheduleJobRequest = new SmDeleteScheduleJobRequest();
                                smDeleteScheduleJobRequest.Host = deletedHost;
                                smDeleteScheduleJobRequest.Schedule = policy.Schedule;

                                // DeleteJob raises an error through ProcessSmError on an empty
                                // task or host name, so those cases are filtered out before the
                                // call.
                                if (smDeleteScheduleJobRequest.Schedule != null && !string.IsNullOrEmpty(smDeleteScheduleJobRequest.Schedule.TaskName) &&
                                    smDeleteScheduleJobRequest.Host != null && !string.IsNullOrEmpty(smDeleteScheduleJobRequest.Host.Name))
                                {
                                    //also just add a check here so that we dont break the above create opeartion since the delete was not successful, since the host could have been deleted and does not exist
                                    //however we need to try to clean up schedule jobs
                                    DeleteJob(smDeleteScheduleJobRequest);
                                }
                                    
                            }
                            //we don't need ot rollback, so just ignore the exceptions and keep going
                            catch (Exception ex)                          
                            {
                                LogManager.Log(String.Format("ModifyDatasetScheduleJobs::DeleteJob thrown an exception. Reason = {0} this can be ignored", ex.Message));
                            }
                        }
                    }                    
                }                
            }
            catch (Exception ex)
            {
                // Any failure, including one from creation after rollback, is reported as a single
                // error for the whole modification.
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(String.Format("ModifyDatasetScheduleJobs thrown an exception. Reason = {0}", ex.Message));
            }

            LogManager.Log("ModifyDatasetScheduleJobs Finished");
            return reply;
        }

        /// <summary>
        /// Modify schedule job request by deleting the task from every member host and recreate the task by settign the task paramters nad the sche credentiasl
        /// 
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SmModifyScheduleJobResponse ModifyScheduleJobs(SmModifyScheduleJobRequest request)
        {
            LogManager.Log("ModifyScheduleJobs Entered");
            if (request == null || request.Group == null || request.Policy == null || request.Policy.Schedule == null)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("Invalid Input: The Modify Schedule request is not valid.");
            }

            SmModifyScheduleJobResponse reply = new SmModifyScheduleJobResponse();
            try
            {
                // A modification is a create with replace enabled. Existing tasks are reopened and
                // rewritten, keeping their scid, instead of being deleted first.
                SmCreateJobRequest smCreateJobRequest = new SmCreateJobRequest();
                smCreateJobRequest.Group = request.Group;
                smCreateJobRequest.Policy = request.Policy;
                smCreateJobRequest.SchedulerCredentials = request.SchedulerCredentials;
                // The request's triggers are passed through. CreateJob applies them only when no
                // base task exists on any member.
                smCreateJobRequest.Triggers = request.Triggers;
                smCreateJobRequest.ReplaceJobIfExist = true;

                this.CreateJob(smCreateJobRequest);
            }
            catch (Exception ex)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(string.Format("An error occurred while executing the Modify schedule jobs operation, reason : {0}", ex.Message));
            }
            LogManager.Log("ModifyScheduleJobs Finished");
            return reply;
        }

        public SmDeleteScheduleJobResponse DeleteJob(SmDeleteScheduleJobRequest request)
        {
            if (request == null || request.Schedule == null || String.IsNullOrEmpty(request.Schedule.TaskName)
             || request.Host == null || String.IsNullOrEmpty(request.Host.Name))
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("Invalid Input: The schedule job request is not valid.");
            }

            string hostname = request.Host.Name;

            SmDeleteScheduleJobResponse reply = new SmDeleteScheduleJobResponse();
            //this also check for the SMH version compatibility and the heartbeat
            if (!SmHostRegistrationManager.CheckSMHVAvailable(hostname))
            {
                string hostNotAvailablestr = string.Format("Could not query the scheduled job '{0}' on host '{1}' because the host cannot be contacted.", request.Schedule.TaskName, hostname);
                LogUtility.WriteLog(hostNotAvailablestr);

                // callback object will be null if this method is called from ModifyDatasetJob path
                if (AsyncOperation != null)
                {
                    SmOperation.OperationResult = new SmFault(hostNotAvailablestr);
                    AsyncOperation.CallbackMessage(this.SmOperation, hostname, hostNotAvailablestr);
                    SmOperation.OperationResult = null;
                }
                return reply;
            }

            // A cluster's availability is checked under its own name before any member is touched.
            if (request.Host is SmCluster)
            {
                LogUtility.WriteLog("CreateJob called with SmCluster type, calling delete job on each member host");

                SmCluster sdCluster = request.Host as SmCluster;
                if (sdCluster != null)
                {
                    // Each member is deleted through a recursive call, which checks that member's
                    // own availability. A member that throws stops the remaining members.
                    foreach (string member in sdCluster.Members)
                    {
                        LogUtility.WriteLog(string.Format("DeleteJob called for hostname = {0} jobname = {1}", member, request.Schedule.TaskName));
                        SmHost host = new SmHost();
                        host.Name = member;
                        SmDeleteScheduleJobRequest smDeleteScheduleJobRequest = new SmDeleteScheduleJobRequest();
                        smDeleteScheduleJobRequest.Host = host;
                        smDeleteScheduleJobRequest.Schedule = request.Schedule;

                        DeleteJob(smDeleteScheduleJobRequest);
                    }
                    return reply;
                }

            }

            LogUtility.WriteLog(string.Format("DeleteJob called for hostname = {0} jobname = {1}", hostname, request.Schedule.TaskName));
            try
            {
                Task hosttask;
                // The ScheduledTasks wrapper takes a machine name in UNC form, for example
                // "\\node1".
                using (ScheduledTasks localtasks = new ScheduledTasks(string.Format("\\\\{0}", hostname)))
                {
                    try
                    {
                        LogUtility.WriteLog(string.Format("Checking whether job name = {0} present in host = {1}", request.Schedule.TaskName, request.Host.Name));
                        // A failure in OpenTask is treated as the task being absent, so deleting a
                        // job that does not exist succeeds quietly.
                        hosttask = localtasks.OpenTask(request.Schedule.TaskName);
                    }
                    catch (Exception ex)
                    {
                        LogUtility.WriteLog(string.Format("DeleteJob is throwing an exception during OpenTask {0}", ex.Message));
                        //we dont throw here because this is deletejob and the task was probably deleted 
                        hosttask = null;
                    }
                    if (hosttask != null)
                    {
                        LogUtility.WriteLog(string.Format("job name = {0} is present in host = {1}", request.Schedule.TaskName, request.Host.Name));
                        try
                        {
                            LogUtility.WriteLog(string.Format("deleting job name = {0} present in host = {1}", request.Schedule.TaskName, request.Host.Name));
                            // A failure in DeleteTask itself is rethrown to the caller.
                            localtasks.DeleteTask(request.Schedule.TaskName);
                            LogUtility.WriteLog(string.Format("deleting job name = {0} present in host = {1} done", request.Schedule.TaskName, request.Host.Name));
                        }
                        catch (Exception ex)
                        {
                            LogUtility.WriteLog(string.Format("DeleteJob is throwing an exception CreateTask{0}", ex.Message));
                            throw ex;
                        }
                    }
                    else
                    {
                        LogUtility.WriteLog(string.Format("job name = {0} is not present in host = {1}", request.Schedule.TaskName, request.Host.Name));
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(string.Format("DeleteJob returned an exception {0}{1}", ex.Message, ex.StackTrace));
                throw ex;
            }
            return reply;
        }

        /// <summary>
        /// Gets the scheduled job information, if the scheduled job does not exist will reture null
        /// </summary>
        /// <param name="hostname">Host name</param>
        /// <param name="jobname">Scheduled job name</param>
        /// <returns>Task: if the scheduled job does not exist will reture null</returns>
        private Task GetTask(string hostname, string jobname)
        {
            // Returns null when the host cannot be contacted or the task cannot be opened. Only a
            // failure to connect to the task scheduler is rethrown.
            Task hosttask = null;

            if (!SmHostRegistrationManager.CheckSMHVAvailable(hostname))
            {
                string hostNotAvailablestr = string.Format("Could not query the scheduled job '{0}' on host '{1}' because the host cannot be contacted.", jobname, hostname);
                LogUtility.WriteLog(hostNotAvailablestr);
                if (AsyncOperation != null)
                {
                    SmOperation.OperationResult = new SmFault(hostNotAvailablestr);
                    AsyncOperation.CallbackMessage(this.SmOperation, hostname, hostNotAvailablestr);
                    SmOperation.OperationResult = null;
                }
                return null;
            }

            LogUtility.WriteLog(string.Format("GetTask called for hostname = {0} jobname = {1}", hostname, jobname));
            try
            {
                using (ScheduledTasks localtasks = new ScheduledTasks(string.Format("\\\\{0}", hostname)))
                {
                    try
                    {
                        LogUtility.WriteLog(string.Format("Checking whether job name = {0} present in host = {1}", jobname, hostname));
                        // An OpenTask failure is logged and leaves hosttask null, so a missing
                        // task is not an error.
                        hosttask = localtasks.OpenTask(jobname);
                    }
                    catch (Exception ex)
                    {
                        LogUtility.WriteLog(string.Format("Create Job is throwing an exception during OpenTask {0}", ex.Message));
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(string.Format("Create Job returned an exception {0}{1}", ex.Message, ex.StackTrace));
                throw ex;
            }
            return hosttask;
        }

        /// <summary>
        /// If the hostObj is a cluster this returns the cluster owner name to create the scheduled jobs on
        /// if the ReplaceJobIfExist flag is set to yes then updates the job on the hostname in hosttask or obj 
        /// else: creates a new schedule job.
        /// If it fails for some reason it throws an exception describing the failure
        /// </summary>
        /// <param name="request">The create job request</param>
        /// <returns>The saved scheduled task, or null if the task name is empty.</returns>
        public static Task CreateJob(SmCreateJobRequest request, SmObject hostObj, Task hosttask)
        {
            if (request.Policy == null || request.Policy.Schedule == null || string.IsNullOrEmpty(request.Policy.Schedule.TaskName))
            {
                LogUtility.WriteLog("CreateJob returning because the task name is empty/or null");
                return null;
            }
            LogUtility.WriteLog(string.Format("CreateJob called for hostname = {0} jobname = {1}", hostObj.Name, request.Policy.Schedule.TaskName));

            Task localTask = null;
            string hostname = hostObj.Name;

            // A cluster object is created on its owner node, not on every member. Members reach
            // this method only as plain SmHost objects with Dataholder set.
            if (hostObj is SmCluster)
            {
                LogUtility.WriteLog("CreateJob called with SmCluster type");
                SmCluster sdCluster = hostObj as SmCluster;
                if (sdCluster != null)
                {
                    SMWMIClusterWrapper wmicluster = new SMWMIClusterWrapper();
                    hostname = wmicluster.GetClusterNameOwner(hostObj.Name);
                    LogUtility.WriteLog("CreateJob is getting the cluster name owner to create the job " + hostname);
                }
            }

            bool replaceJob = false;
            try
            {
                using (ScheduledTasks localtasks = new ScheduledTasks(string.Format("\\\\{0}", hostname)))
                {
                    try
                    {
                        // With replace set, an existing task is opened and rewritten. Only when it
                        // cannot be opened is a new task created.
                        if (request.ReplaceJobIfExist)
                        {
                            try
                            {
                                LogUtility.WriteLog(string.Format("Checking whether job name = {0} present in host = {1}", request.Policy.Schedule.TaskName, hostname));
                                localTask = localtasks.OpenTask(request.Policy.Schedule.TaskName);
                                if (localTask != null)
                                {
                                    // replaceJob marks that the existing parameters hold a scid
                                    // worth preserving.
                                    replaceJob = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                LogUtility.WriteLog(string.Format("Create Job is throwing an exception during OpenTask {0}", ex.Message));
                            }

                            if (localTask == null)
                            {
                                LogUtility.WriteLog(string.Format("job name = {0} does not exist in host = {1}, creating new job now..", request.Policy.Schedule.TaskName, hostname));
                                try
                                {
                                    localTask = localtasks.CreateTask(request.Policy.Schedule.TaskName);
                                }
                                catch (Exception ex)
                                {
                                    string strErrMsg = string.Format("An error occurred while executing the CreateTask operation on host : {0}, reason : {1}", hostname, ex.Message);
                                    LogUtility.WriteLog(strErrMsg);
                                    Exception myEx = new Exception(strErrMsg);
                                    throw myEx;
                                }
                            }
                        }
                        else
                        {
                            LogUtility.WriteLog(string.Format("Creating job name = {0} does not exist in host = {1}, since replaceJobIfExist is true", request.Policy.Schedule.TaskName, hostname));
                            try
                            {
                                //duplicate scheduled job would throw an exception in this case                                
                                localTask = localtasks.CreateTask(request.Policy.Schedule.TaskName);
                            }
                            catch (Exception ex)
                            {
                                string strErrMsg = string.Format("An error occurred while executing the CreateTask operation on host : {0}, reason : {1}", hostname, ex.Message);
                                LogUtility.WriteLog(strErrMsg);                            
                                Exception myEx = new Exception(strErrMsg);
                                throw myEx;
                            }
                        }

                        // Guards against CreateTask returning null without throwing.
                        if (localTask == null)
                        {
                            string strErrMsg = string.Format("SnapManager for Hyper-V could not create the schedule job : {0} on host : {1}", request.Policy.Schedule.TaskName, hostname);
                            Exception myEx = new Exception(strErrMsg);
                            throw myEx;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Every inner failure is rewrapped with the host name. Only the message is
                        // carried forward, not the original stack.
                        string strErrMsg = string.Format("An error occurred while executing the CreateJob operation on host : {0}, reason : {1}", hostname, ex.Message);
                        LogUtility.WriteLog(strErrMsg);                    
                        Exception myEx = new Exception(strErrMsg);
                        throw myEx;
                    }
                }

                // When replaceJob is false, this stays null, and ConstructScheduledJobParameter
                // generates a new GUID.
                string previousScheduleTaskScid = null;
                //we need to get the previous schedule task's identifier, as we need to update this every time the scheduled job is modified/updated
                //for identifying the job to a dataset which could have multiple schedule jobs
                if (replaceJob)
                {
                    string jobParameter = localTask.Parameters;
                    //with scid
                    string keyString = "-scid ";
                    // LastIndexOf with a case-insensitive comparison picks the final occurrence.
                    // Since the scid is always written last, a group or policy name that contains
                    // the text "-scid " earlier in the string does not shift the match.
                    int previousScidIndex = jobParameter.LastIndexOf(keyString, StringComparison.InvariantCultureIgnoreCase);
                    if (previousScidIndex >= 0)
                    {
                        // Everything to the end of the parameter string is taken as the scid.
                        // Reusing it keeps the same identifier when the job is rewritten, which
                        // ties the job to its dataset.
                        previousScheduleTaskScid = jobParameter.Substring(previousScidIndex + keyString.Length);
                        LogManager.Log(eLogLevel.Verbose, string.Format("The task already exists on host {0}. The origianl scid is: {1}.", hostname, previousScheduleTaskScid));
                    }                
                }               

                //At last, update properties for local task
                if (hosttask != null)
                {
                    // The clone must come first, otherwise it would overwrite the per-host
                    // parameters and credentials.
                    hosttask.Clone(ref localTask);
                    SetScheduleJobParameters(request, hostObj, localTask, previousScheduleTaskScid);
                    SetSchedulerCredentials(request, localTask);
                }
                else if (hosttask == null)
                {
                    // With no base task, triggers are built from the policy's backup frequency
                    // tag.
                    SetScheduleJobParameters(request, hostObj, localTask, previousScheduleTaskScid);
                    SetSchedulerCredentials(request, localTask);
                    //for the first time this method is called the hosttask would be null and the Triggers need to set to the localtask

                    SmMetadata snapshotMetadata = new SmMetadata() { Data = request.Policy.PolicyProperties };
                    // The frequency tag is compared case-insensitively. A value matching none of
                    // the tags leaves the task without any trigger added here.
                    string strprovided = snapshotMetadata[SmBackupOptionsTags._backupIdentificationTag].Value;
                    if (strprovided.ToLower() == SmBackupIdentificationTags._hourly.ToLower())
                    {
                        // request.Triggers is looked up by a fixed key per frequency, and the
                        // value is cast to the matching trigger type. A missing key or a wrong
                        // type throws, and CreateJob rewraps that error.
                        RunOnceTrigger trigger = (request.Triggers != null && request.Triggers.Count() > 0) ? (RunOnceTrigger)request.Triggers["RunOnceTrigger"] : null;
                        if (trigger != null)
                        {
                            localTask.Triggers.Add(trigger);
                        }
                        else
                        {
                            //currently we are just adding in 3 minutes just to ensure that this starts, this gets rewritten by the scheduler
                            localTask.Triggers.Add(new RunOnceTrigger(DateTime.Now + TimeSpan.FromMinutes(3)));
                        }
                    }
                    else if (strprovided.ToLower() == SmBackupIdentificationTags._daily.ToLower())
                    {
                        DailyTrigger trigger = (request.Triggers != null && request.Triggers.Count() > 0) ? (DailyTrigger)request.Triggers["DailyTrigger"] : null;
                        if (trigger != null)
                        {
                            localTask.Triggers.Add(trigger);
                        }
                        else
                        {
                            // The default daily trigger fires every day at the current local hour
                            // and minute.
                            localTask.Triggers.Add(new DailyTrigger((short)DateTime.Now.Hour, (short)DateTime.Now.Minute, 1));
                        }
                    }
                    else if (strprovided.ToLower() == SmBackupIdentificationTags._weekly.ToLower())
                    {
                        WeeklyTrigger trigger = (request.Triggers != null && request.Triggers.Count() > 0) ? (WeeklyTrigger)request.Triggers["WeeklyTrigger"] : null;
                        if (trigger != null)
                        {
                            localTask.Triggers.Add(trigger);
                        }
                        else
                        {
                            // The default weekly trigger fires on Sundays at the current local
                            // time.
                            localTask.Triggers.Add(new WeeklyTrigger((short)DateTime.Now.Hour, (short)DateTime.Now.Minute, DaysOfTheWeek.Sunday));
                        }
                    }
                    else if (strprovided.ToLower() == SmBackupIdentificationTags._monthly.ToLower())
                    {
                        MonthlyTrigger trigger = (request.Triggers != null && request.Triggers.Count() > 0) ? (MonthlyTrigger)request.Triggers["MonthlyTrigger"] : null;
                        if (trigger != null)
                        {
                            localTask.Triggers.Add(trigger);
                        }
                        else
                        {
                            // The default monthly trigger uses days 1, 8, 15, 22 and 29 at the
                            // current local time.
                            int[] daysOfTheMonth = { 1, 8, 15, 22, 29 };
                            localTask.Triggers.Add(new MonthlyTrigger((short)DateTime.Now.Hour, (short)DateTime.Now.Minute, daysOfTheMonth,
                                MonthsOfTheYear.January | MonthsOfTheYear.February | MonthsOfTheYear.March | MonthsOfTheYear.April |
                                MonthsOfTheYear.May | MonthsOfTheYear.June | MonthsOfTheYear.July | MonthsOfTheYear.August |
                                MonthsOfTheYear.September | MonthsOfTheYear.October | MonthsOfTheYear.November | MonthsOfTheYear.December));
                        }
                    }
                    else if (strprovided.ToLower() == SmBackupIdentificationTags._unlimited.ToLower())
                    {
                        // The unlimited frequency uses a MonthlyTrigger stored under its own key,
                        // "UnlimitedTrigger".
                        MonthlyTrigger trigger = (request.Triggers != null && request.Triggers.Count() > 0) ? (MonthlyTrigger)request.Triggers["UnlimitedTrigger"] : null;
                        if (trigger != null)
                        {
                            localTask.Triggers.Add(trigger);
                        }
                        else
                        {
                            int[] daysOfTheMonth = { 1, 8, 15, 22, 29 };
                            localTask.Triggers.Add(new MonthlyTrigger((short)DateTime.Now.Hour, (short)DateTime.Now.Minute, daysOfTheMonth,
                                MonthsOfTheYear.January | MonthsOfTheYear.February | MonthsOfTheYear.March | MonthsOfTheYear.April |
                                MonthsOfTheYear.May | MonthsOfTheYear.June | MonthsOfTheYear.July | MonthsOfTheYear.August |
                                MonthsOfTheYear.September | MonthsOfTheYear.October | MonthsOfTheYear.November | MonthsOfTheYear.December));
                        }
                    }
                }
                LogUtility.WriteLog(string.Format("saving job name = {0} in host = {1}", request.Policy.Schedule.TaskName, hostname));
                // Nothing reaches the host until Save. Any error from here on is rethrown, wrapped
                // with the host name.
                localTask.Save();
                LogUtility.WriteLog(string.Format("saved job name = {0} in host = {1}", request.Policy.Schedule.TaskName, hostname));
                return localTask;
            }
            catch (Exception ex)
            {
                string strErrMsg = string.Format("An error occurred while executing the CreateJob operation on host : {0}, reason : {1}", hostname, ex.Message);
                LogUtility.WriteLog(strErrMsg);

                Exception myEx = new Exception(strErrMsg);
                throw myEx;
            }
        }

        public static void SetSchedulerCredentials(SmCreateJobRequest request, Task hosttask)
        {
            if (request.SchedulerCredentials == null || hosttask == null)
            {
                return;
            }

            // Only credentials stored under "localdomain" are applied. Any other key leaves the
            // task's account unchanged.
            string uKey = "localdomain";
            SchedulerCredententials schedulerCredentials = null;
            if (request.SchedulerCredentials.ContainsKey(uKey))
            {
                schedulerCredentials = request.SchedulerCredentials[uKey];
            }
            if (schedulerCredentials != null)
            {
                hosttask.SetAccountInformation(schedulerCredentials.UserName, schedulerCredentials.Password);
            }

        }

        public static void SetScheduleJobParameters(SmCreateJobRequest request, SmObject hostObj, Task hosttask, String originalTaskScid)
        {
            if (request == null || hostObj == null || hosttask == null)
            {
                return;
            }

            string strApplicationPath;
            // The parameters and the working directory both come from one call, which queries the
            // host's configuration service.
            hosttask.Parameters = ConstructScheduledJobParameter(request, hostObj, originalTaskScid, out strApplicationPath);
            hosttask.WorkingDirectory = strApplicationPath;
            // The PowerShell executable path is formatted from the host's install path, so it
            // matches what is installed on that host.
            string pshellPath = string.Format(PowerShellConstants.POWERSHELL, strApplicationPath);

            hosttask.ApplicationName = pshellPath;
        }

        /// <summary>
        /// Constructs the scheduled job parameter by getting the smhv installtaion path from the host's config settings
        /// </summary>
        /// <param name="request"></param>
        /// <param name="hostObj"></param>
        /// <param name="workingDirectory"></param>
        /// <returns></returns>
        public static string ConstructScheduledJobParameter(SmCreateJobRequest request, SmObject hostObj, String originalTaskScid, out string workingDirectory)
        {
            string strReturnId = string.Empty;
            workingDirectory = string.Empty;
            try
            {
                // The group and policy names are required because both go into the command line.
                if (request == null || request.Group == null || request.Group.Name == null || request.Policy == null || request.Policy.Name == null)
                {
                    throw new Exception("Invalid input for creating scheduled parameters");
                }
                LogUtility.WriteLog("ConstructScheduledJobParameter called");
                var srequest = new SmGetConfigSettingsRequest();
                var sresponse = new SmGetConfigSettingsResponse();
                srequest.Host = hostObj.Name;

                // The configuration service is reached on the port registered for this host. A
                // failure here aborts the job for this host.
                SnapManagerServer smServer = new SnapManagerServer(hostObj.Name, PortHelper.GetPortHelper().GetPort(hostObj.Name));    
                sresponse = ((ISmConfigManagement)ConfigMgmtServiceClientFactory.CreateInstance(smServer).channel).GetConfigSettings(srequest);

                object dataholder = hostObj.Dataholder;
                string h = hostObj.Name;
                if (dataholder != null)
                {
                    // A non-string Dataholder makes h null, and it is quoted as ''.
                    h = dataholder as string;
                }
                
                // The scid is always appended last, so everything after "-scid " is the
                // identifier. For example " new-backup -ds 'DS1' -pid 'P1' -h 'C1' -scid 5f3a..."
                // ends with the GUID, or with the scid recovered from the task being replaced.
                strReturnId = string.Format(" new-backup -ds {0} -pid {1} -h {2} -scid ", QuotePowerShellArgument(request.Group.Name), QuotePowerShellArgument(request.Policy.Name), QuotePowerShellArgument(h));

                //this is to avoid creating and modifying a different schedule tasks when modifying a single schedule task by changing dataset's host/cluster configuration.
                if (!string.IsNullOrEmpty(originalTaskScid))
                {
                    strReturnId = strReturnId + originalTaskScid;
                }
                else
                {
                    // A new GUID is created only when no previous scid exists, so each new job
                    // gets a distinct identifier.
                    strReturnId = strReturnId + Guid.NewGuid().ToString();
                }
                                
                // The install path from the host becomes the task's working directory.
                workingDirectory = sresponse.SMHVInstallPath;
                LogUtility.WriteLog(string.Format("ConstructScheduledJobParameter returned = {0} and smhv install path = {1}", strReturnId, workingDirectory));
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(string.Format("ConstructScheduledJobParameter has thrown an exception reason = {0}", ex.Message));
                throw ex;
            }
            return strReturnId;
        }

        /// <summary>
        /// Wraps a value in a PowerShell single-quoted string literal, doubling any embedded single-quote characters.
        /// </summary>
        private static string QuotePowerShellArgument(string value)
        {
            // A null value yields '' (an empty quoted literal) rather than an exception.
            System.Text.StringBuilder builder = new System.Text.StringBuilder("'");
            foreach (char c in value ?? string.Empty)
            {
                // PowerShell also treats the typographic single quotes as string delimiters, so
                // each of them is doubled as well. For example O'Neil becomes 'O''Neil' and cannot
                // end the literal early.
                if (c == '\'' || c == '\u2018' || c == '\u2019' || c == '\u201A' || c == '\u201B')
                {
                    builder.Append(c);
                }
                builder.Append(c);
            }
            builder.Append('\'');
            return builder.ToString();
        }

        /// <summary>
        ///This methods checks for a list of sm objects which can be hosts or clusters
        ///see if any of the hosts added, since we have cluster node enumeration
        /// when comparing previous and current group we cannot use the except method since clusters will always return new ones
        /// </summary>
        /// <param name="current"></param>
        /// <returns></returns>
        private IEnumerable<SmObject> GetNewClusterNodeAddedEnumerableList(List<SmObject> current)
        {
            IEnumerable<SmObject> addedHostList = null;
            // A null or empty input returns null, not an empty sequence.
            if (current == null || current.Count == 0)
            {
                return addedHostList;
            }
            List<SmObject> addedHostListToReturn = new List<SmObject>();
            foreach (SmObject smObject in current)
            {
                List<string> nodeMembers = new List<string>();
                // Only objects reported as having new nodes are returned. For clusters, the member
                // list is replaced with the nodes that were returned.
                bool bNodesAdded = SmHostRegistrationManager.CheckNewClusterNodesAdded(smObject, out nodeMembers);
                if (bNodesAdded)
                {
                    SmCluster smcluster = smObject as SmCluster;
                    if (smcluster != null)
                    {
                        smcluster.Members = nodeMembers;                        
                    }

                    addedHostListToReturn.Add(smObject);
                }
            }
            addedHostList = addedHostListToReturn.AsEnumerable();
            return addedHostList;
        }
    }
}
