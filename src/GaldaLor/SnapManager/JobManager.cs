/*
 * Answers job status queries by combining three sources: running jobs from
 * ProtectionGroupRunningJobs, scheduled tasks read from the Task Scheduler of a reachable host in
 * each protection group, and the jobs held in the shared m_Jobs dictionary. GetAllJobStatus
 * collects running jobs and attaches a report to each backup or restore job. It then calls
 * GetAllScheduledJobsForDatasets, which runs GetJobInfo once per protection group. GetJobInfo
 * picks a host with GetSchedulerHost and asks GetScheduleJobInfo for each policy's task;
 * GetScheduleJobInfo uses GetOneJobHost to turn a cluster name into a node. All callers share one
 * instance, obtained through GetJobManager.
 */
using System;
using System.Collections.Generic;
using SnapMgrHelper;
using System.ServiceModel;
using SnapDrive.Nsf.Interfaces;


namespace GaldaLor.SnapManager
{
    public class JobManager
    {
        /// <summary>
        /// The single shared instance, created on the first GetJobManager call and returned
        /// unchanged by every later call.
        /// </summary>
        public static JobManager jobManager = null;
        /// <summary>
        /// Jobs keyed by job id. GetJobStatus looks up one entry by request.Id, and GetAllJobStatus
        /// appends every value after the running and scheduled jobs.
        /// </summary>
        protected Dictionary<string, SmJobInfo> m_Jobs = new Dictionary<string, SmJobInfo>();


        // 构造函数
        private JobManager()
        {
        }

        // 获得唯一实例
        public static JobManager GetJobManager()
        {
            // Lazy creation: the constructor is private, so this is the only place an instance is
            // made.
            if (jobManager == null)
            {
                jobManager = new JobManager();
            }
            return jobManager;
        }

        // getor和setor
        public Dictionary<string, SmJobInfo> Jobs
        {
            get
            {
                return m_Jobs;
            }

            // Replacing the dictionary with null or an empty one makes GetJobStatus report that no
            // active jobs exist, and makes GetAllJobStatus add nothing from it.
            set
            {
                m_Jobs = value;
            }
        }

        // 得到单个job/work的状态
        public SmGetJobStatusResponse GetJobStatus(SmGetJobStatusRequest request)
        {
            try
            {
                SmGetJobStatusResponse response = new SmGetJobStatusResponse();
                // Both checks report through ProcessSmError and have no return of their own, so
                // what happens after an invalid request depends on whether ProcessSmError throws.
                if (null == request || string.IsNullOrEmpty(request.Id))
                {
                    SmExceptionHandler.ProcessSmError("Error: The Get Job Status request is not valid.");
                }

                if (null == m_Jobs || 0 >= m_Jobs.Count)
                {
                    SmExceptionHandler.ProcessSmError("Error: No active jobs exist.");
                }

                // The lookup is an exact, case-sensitive key match on request.Id. An unknown id is
                // reported and the method returns null.
                if (m_Jobs.ContainsKey(request.Id))
                {
                    response.JobInfo = m_Jobs[request.Id] as SmJobInfo;
                    return response;
                }
                else
                {
                    string exception = string.Format("Error: Job with id = {0} does not exist.", request.Id);
                    SmExceptionHandler.ProcessSmError(exception);
                    return null;
                }                
            }
            catch (Exception commonException)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing get all job status request.", commonException);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing get all job status request.");
                return null;
            }
        }

        /// <summary>
        /// Appends to lstHosts the machine whose Task Scheduler should be queried. A plain host is
        /// added as given. A cluster name is replaced by its first node that is not already listed
        /// and passes CheckSMHVAvailable. If no node passes, nothing is added.
        /// </summary>
        private void GetOneJobHost(string strHost, List<string> lstHosts)
        {
            SMWMIClusterWrapper objClusterWrapper = new SMWMIClusterWrapper(strHost);
            string strName;
            List<string> lstNodes = null;
            bool blNameMatched = objClusterWrapper.IsClusterSystem(out strName, out lstNodes);

            // Because of the short-circuit, strName is lowered only after IsClusterSystem returned
            // true. The name comparison ignores case, so a node that reports the cluster name in
            // different casing is still treated as the cluster.
            if (!blNameMatched || strName.ToLower() != strHost.ToLower())
            {
                LogManager.Log(eLogLevel.Info, "Either the system {0} is not clustered or it is not same as the cluster name {1}.", strHost, strName);
                lstHosts.Add(strHost);
            }
            else//the host is a cluster
            {
                // Example: for cluster name "clus1" with nodes A and B, where A is unreachable, A
                // is logged and skipped and B is added. The loop then stops, so only one node is
                // ever added.
                foreach (string strNode in lstNodes)
                {
                    if (!lstHosts.Contains(strNode))
                    {
                        if (SmHostRegistrationManager.CheckSMHVAvailable(strNode))
                        {
                            lstHosts.Add(strNode);
                            break;
                        }
                        else
                            LogManager.Log(string.Format("Node: {0} is not reachable.", strNode));
                    }
                }
            }
        }

        // 根据获得的scheduled job信息请求信息
        private TaskScheduler.SMScheduleInfo GetScheduleJobInfo(SmObject host, SmPolicy policy)
        {
            // This new, unfilled object is the result when the policy is invalid or no task
            // matches. Null is returned only from the catch blocks.
            TaskScheduler.SMScheduleInfo smScheduleInfo = new TaskScheduler.SMScheduleInfo();
            
            try
            {
                LogManager.Log("JobManager::GetScheduleJobInfo-Enter");
                if (null == policy || null == policy.Schedule || string.IsNullOrEmpty(policy.Schedule.TaskName))
                {
                    SmExceptionHandler.ProcessSmError("Error: The GetScheduleJobInfo request is not valid.");
                    return smScheduleInfo;
                }

                List<string> lstHosts = new List<string>();
                // The result depends on host being non-null; a null host raises an exception that
                // the catch below turns into a null return.
                GetOneJobHost(host.Name, lstHosts);

                TaskScheduler.SMSchedulerWrapper objSchedulerHelper = new TaskScheduler.SMSchedulerWrapper(lstHosts);
                List<TaskScheduler.SMScheduleInfo> lstSheduledJobs = objSchedulerHelper.GetScheduledJobs();

                // The task name comparison ignores case, and the first matching scheduled job
                // wins.
                foreach (TaskScheduler.SMScheduleInfo item in lstSheduledJobs)
                {
                    if (item.m_strJob.ToLower() == policy.Schedule.TaskName.ToLower())
                    {
                        smScheduleInfo = item;
                        break;
                    }
                }

                LogManager.Log("Retrieval of GetScheduleJobInfo completed.");
                return smScheduleInfo;
            }
            catch (Exception commonException)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing get all job status request.", commonException);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing get all job status request.");
                return null;
            }
        }

        /// <summary>
        /// Requires at least one of the pg_name or pg_id filter values; with neither, it returns a
        /// response whose Jobs is still unset. The protection group must have at least one child
        /// and one policy, and one child must be reachable. Otherwise the early returns below also
        /// leave Jobs unset, so callers must treat Jobs as possibly null.
        /// </summary>
        public SmGetJobInfoResponse GetJobInfo(SmGetJobInfoRequest request)
        {
            try
            {
                SmGetJobInfoResponse response = new SmGetJobInfoResponse();
                LogManager.Log("JobManager::GetAllJobStatus-Enter");
                if (null == request)
                {
                    SmExceptionHandler.ProcessSmError("Error: The GetAllJobStatus request is not valid.");
                    return response;
                }

                //get schedule job info
                //1: Get the dataset manager	
                string pgName = request.Filter[SmBackupMetadata.pg_name, Types._str];
                string dsID = request.Filter[SmBackupMetadata.pg_id, Types._str];

                // Both values are passed on, so the protection group manager can resolve the group
                // by name, by id, or by both.
                if (!string.IsNullOrEmpty(pgName) || !string.IsNullOrEmpty(dsID))
                {
                    LogManager.Log(string.Format("GetAllJobStatus for dataset = {0}", dsID));
                    SmGetProtectionGroupInfoRequest pgInforRequest = new SmGetProtectionGroupInfoRequest();
                    pgInforRequest.ProtectionGroupName = pgName;
                    pgInforRequest.ProtectionGroupId = dsID;
                    LogManager.Log("Retrieving Dataset manager");
                    SmProtectionGroupManager dsMgr = SmProtectionGroupManager.GetProtectionGroupMgr();
                    LogManager.Log("Retrieval of Dataset manager completed");
                    LogManager.Log("Retrieving Dataset info..");
                    SmGetProtectionGroupInfoResponse dsPgInfoResponse = dsMgr.GetProtectionGroupInfo(pgInforRequest);
                    if (null == dsPgInfoResponse || null == dsPgInfoResponse.ProtectionGroupInfo || null == dsPgInfoResponse.ProtectionGroupInfo.Children || 0 == dsPgInfoResponse.ProtectionGroupInfo.Children.Count)
                    {
                        LogManager.Log(" The dataset information is null/empty");
                        return response;
                    }

                    List<SmPolicy> dsPolicies = dsPgInfoResponse.ProtectionGroupInfo.Policies;
                    if (null == dsPolicies || 0 == dsPolicies.Count)
                    {
                        LogManager.Log("Error: The dataset policy information is null/empty");
                        return response;
                    }

                    // The host is the first reachable child, and the schedule for every policy is
                    // read from that one host.
                    SmObject host = GetSchedulerHost(dsPgInfoResponse.ProtectionGroupInfo.Children);
                    if ((null == host) || (String.IsNullOrEmpty(host.Name)))
                    {
                        string error = "Could not find any valid host in the dataset, or none of the hosts are reachable to query the schedule job information";
                        LogUtility.WriteLog(error);
                        return response;
                    }
                    else
                    {
                        // Jobs is created only after a host is found. This keeps it null on every
                        // earlier exit.
                        response.Jobs = new List<SmJobInfo>();
                    }

                    // Each valid policy contributes one entry, marked as a scheduled backup job.
                    // Policies without a schedule or task name are skipped without failing the
                    // rest.
                    foreach (SmPolicy policy in dsPolicies)
                    {
                        //null validation
                        if (null == policy || null == policy.Schedule || String.IsNullOrEmpty(policy.Schedule.TaskName))
                        {
                            LogManager.Log("Error: policy.Schedule is null or schedule name does not exist");
                            continue;
                        }

                        // get the schedule job info from task sheduler
                        TaskScheduler.SMScheduleInfo scheduleJobInfo = GetScheduleJobInfo(host, policy);

                        //if scheduled job is present then we convert it into a SmJobInfo object
                        if (null != scheduleJobInfo)
                        {
                            SmJobInfo jobInfo = new SmJobInfo();
                            jobInfo.IsScheduleJob = true;
                            jobInfo.JobType = SMJobTypes.BackupJob;
                            jobInfo.ScheduleInfo = scheduleJobInfo;
                            response.Jobs.Add(jobInfo);
                        }
                    }
                    LogManager.Log("Retrieval of Job info completed.");
                }
                return response;
            }
            catch (Exception commonException)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing get all job status request.", commonException);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing get all job status request.");
                return null;
            }
        }

        // 得到Datasets的调度job的信息
        private List<SmJobInfo> GetAllScheduledJobsForDatasets()
        {
            // Gathers scheduled jobs for every registered protection group by building a
            // GetJobInfo request with the group's id and name. Groups whose call returns null or
            // no jobs add nothing. A null list of groups yields an empty list, and only an
            // exception yields null.
            try
            {
                List<SmJobInfo> schedJobLst = new List<SmJobInfo>();
                //get schedule job info

                //1: Get the dataset manager  
                LogManager.Log("Retrieving Dataset manager");
                SmProtectionGroupManager dsMgr = SmProtectionGroupManager.GetProtectionGroupMgr();
                LogManager.Log("Retrieval of Dataset manager completed");
                LogManager.Log("Retrieving Dataset info..");

                //retrieve the existing registerd data sets
                SmGetProtectionGroupsRequest dsRequest = new SmGetProtectionGroupsRequest();
                SmGetProtectionGroupsResponse dsResponse = new SmGetProtectionGroupsResponse();

                dsResponse = dsMgr.GetProtectionGroups(dsRequest);

                //check for validation
                if (null == dsResponse || null == dsResponse.ProtectionGroups)
                {
                    return schedJobLst;
                }

                foreach (SmMgmtGroup ds in dsResponse.ProtectionGroups)
                {
                    SmGetJobInfoRequest jobInfoRequest = new SmGetJobInfoRequest();
                    // Both filter keys are set from the group itself, so GetJobInfo always gets
                    // past its check that a name or id is present.
                    jobInfoRequest.Filter[SmBackupMetadata.pg_id, Types._str] = ds.Id;
                    jobInfoRequest.Filter[SmBackupMetadata.pg_name, Types._str] = ds.Name;
                    SmGetJobInfoResponse jobInforResponse = GetJobInfo(jobInfoRequest);
                    if ((null != jobInforResponse) && (null != jobInforResponse.Jobs) && (0 < jobInforResponse.Jobs.Count))
                    {
                        schedJobLst.AddRange(jobInforResponse.Jobs);
                    }
                }

                return schedJobLst;
            }
            catch (Exception commonException)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing get all job status request.", commonException);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing get all job status request.");
                return null;
            }
        }

        /// <summary>
        /// Builds the result in a fixed order: running jobs, then scheduled jobs, then the m_Jobs
        /// values in dictionary enumeration order. Any exception thrown while attaching reports or
        /// gathering schedules is caught below, and the whole call returns null.
        /// </summary>
        public SmGetAllJobStatusResponse GetAllJobStatus(SmGetAllJobStatusRequest request)
        {
            try
            {
                SmGetAllJobStatusResponse response = new SmGetAllJobStatusResponse();
                LogManager.Log("JobManager::GetAllJobStatus - Enter");
                if (null == request)
                {
                    SmExceptionHandler.ProcessSmError("Error: The GetAllJobStatus request is not valid.");
                    return response;
                }

                response.Jobs = new List<SmJobInfo>();

                // get all running jobs
                List<SmJobInfo> runningJobsList = ProtectionGroupRunningJobs.GetRunningJobs(request);
                if (null != runningJobsList && 0 < runningJobsList.Count)
                {
                    LogManager.Log("RunningJobs count " + runningJobsList.Count);
                    response.Jobs.AddRange(runningJobsList);
                }

                // An internal request, one whose _internal_req value is "true" in any casing, gets
                // only the running jobs. It has no reports attached and no scheduled or stored
                // jobs.
                if (null != request.Data && request.Data[SmKeys._internal_req, Types._bool].ToLower() == "true")
                {
                    LogManager.Log("JobManager::GetAllJobStatus- looking for internal report, Completed");
                    return response;
                }
                // At this point response.Jobs holds only running jobs, so reports are attached to
                // those alone.
                AttachReports2RunningJobs(response.Jobs);


                //get schedule job info
                List<SmJobInfo> schedJobLst = GetAllScheduledJobsForDatasets();
                if (null != schedJobLst && 0 < schedJobLst.Count)
                {
                    response.Jobs.AddRange(schedJobLst);
                }

                // getting all the jobs from Job Manager
                LogManager.Log("Retrieval of Job info completed.");
                if (null != m_Jobs && 0 < m_Jobs.Count)
                {
                    foreach (KeyValuePair<string, SmJobInfo> job in m_Jobs)
                    {
                        response.Jobs.Add(job.Value);
                    }
                }
                return response;
            }
            catch (Exception commonException)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing get all job status request.", commonException);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing get all job status request.");
                return null;
            }
        }

        // 向正在运行job类中添加report信息
        private void AttachReports2RunningJobs(List<SmJobInfo> RJlist)
        {
            foreach(SmJobInfo sji in RJlist)
            {
                if(sji is BackupJobInfo)
                {
                    BackupJobInfo bji = sji as BackupJobInfo;
                    SmGetReportsRequest rReq = new SmGetReportsRequest();
                    // The filter values come from the data of the job's original request, not from
                    // the report store.
                    rReq.Filter[SmBackupMetadata.pg_id, Types._str] = bji.request.Data[SmBackupMetadata.pg_id, Types._str];
                    rReq.Filter[SmBackupMetadata.pg_name, Types._str] = bji.request.Data[SmBackupMetadata.pg_name, Types._str];
                    rReq.Filter[SmKeys._op_type, Types._str] = SmOpTypes._backup;
                    SmGetReportsResponse rRsp = ReportsManager.GetReports(rReq);
                    List<SmPgReportInfo> rpislist = new List<SmPgReportInfo>();
                    foreach (SmPgReportInfo rpi in rRsp.ReportInfo.Reports)
                    {
                        rpislist.Add(rpi);
                    }
                    // The previous reports are discarded even when the query returns none, so a
                    // job with no matching report ends up with an empty SmReportInfo.
                    bji.reports = new SmReportInfo();
                    if(rpislist.Count>0)
                    {
                        rpislist.Sort(SplitReportPathObject.CompareReportByTime);
                        // Example: with reports sorted to r1, r2, r3, only r3, at index Count - 1,
                        // is kept.
                        bji.reports.Reports.Add(rpislist[rpislist.Count - 1]);
                    }
                }
                else if (sji is RestoreJobInfo)
                {
                    RestoreJobInfo rji = sji as RestoreJobInfo;
                    SmGetReportsRequest rReq = new SmGetReportsRequest();
                    rReq.Filter[SmKeys._op_type, Types._str] = SmOpTypes._restore;
                    rReq.Filter[SmKeys._vm_id, Types._str] = rji.request.AppObject.Name;
                    rReq.Filter[SmKeys._host_name, Types._str] = rji.request.AppObject.Host;
                    SmGetReportsResponse rRsp = ReportsManager.GetReports(rReq);
                    List<SmPgReportInfo> rpislist = new List<SmPgReportInfo>();
                    foreach (SmPgReportInfo rpi in rRsp.ReportInfo.Reports)
                    {
                        rpislist.Add(rpi);
                    }
                    rji.reports = new SmReportInfo();
                    if (rpislist.Count > 0)
                    {
                        rpislist.Sort(SplitReportPathObject.CompareReportByTime);
                        rji.reports.Reports.Add(rpislist[rpislist.Count - 1]);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first child with a non-empty name that passes CheckSMHVAvailable. It returns
        /// null when the list is null or empty, when no child is reachable, or when an exception
        /// occurs before a match. Exceptions are logged, not rethrown, so callers see only null.
        /// </summary>
        private SmObject GetSchedulerHost(List<SmObject> smobjectList)
        {
            SmObject host = null;
            try
            {
                LogUtility.WriteLog("GetSchedulerHost called");
                if (null != smobjectList)
                {
                    foreach (SmObject s in smobjectList)
                    {                       
                        if (!string.IsNullOrEmpty(s.Name))
                        {
                            if (!SmHostRegistrationManager.CheckSMHVAvailable(s.Name))
                            {
                                string ConnectionFailure = string.Format("Could not establish the connection to the host {0}", s.Name);
                                LogUtility.WriteLog(ConnectionFailure);
                            }
                            else
                            {
                                host = s;
                                string HostName = string.Format("Found the scheduler host {0}", host.Name);
                                LogUtility.WriteLog(HostName);
                                break;
                            }
                        }                        
                    }                    
                }
            }
            catch(Exception ex)
            {
                LogUtility.WriteLog("GetSchedulerHost thrown an exception reason = " + ex.Message);
            }
            finally
            {
                LogUtility.WriteLog("GetSchedulerHost returned");
            }
            return host;
        }
    }
}
