/*
 * Lists the jobs currently executing across every host used by protection groups, including
 * cluster nodes, or returns the running-job manager's own list when the request is marked
 * internal. GetRunningJobs builds a map from host name to a job dictionary and passes it to
 * ProcessPgJobRequest. That method starts one SmJobTask per reachable host, waits on each, and
 * overwrites the host's entry with the jobs it returned. GetRunningJobs then keeps only jobs with
 * status eExecutionOn, listing each job key once even when several hosts report it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapDrive;

namespace GaldaLor.SnapManager
{
    public class ProtectionGroupRunningJobs
    {
        /// <summary>
        /// Returns the running jobs, an empty list when no hosts are found, or null after reporting
        /// an error.
        /// </summary>
        public static List<SmJobInfo> GetRunningJobs(SmGetAllJobStatusRequest request)
        {
            try
            {

                LogManager.Log("ProtectionGroupRunningJobs::GetRunningJobs-Enter");

                List<SmJobInfo> jobInfoLst = new List<SmJobInfo>();

                RunningJobManager runningJobmgr = RunningJobManager.GetRunningJobManager();

                // An internal request skips the host queries and returns RunningJobManager's list
                // as is.
                if (request.Data != null && request.Data[SmKeys._internal_req, Types._bool].ToLower().Equals ("true"))
                {
                    jobInfoLst = runningJobmgr.GetRunningJobsList();
                    LogManager.Log("ProtectionGroupRunningJobs::GetRunningJobs- looking for internal Jobs, Completed");
                    return jobInfoLst;
                }

                List<SmJobInfo> runningJobLst = new List<SmJobInfo>();

                List<SmObject> listPg = null;
                SmProtectionGroupManager pgMgr = SmProtectionGroupManager.GetProtectionGroupMgr();

                // get group of hosts
                listPg = pgMgr.GetProtectionGroupsGroupedBasedOnHost();

                LogManager.Log("# of hosts  " + listPg.Count());

                // The outer key is the host name. The inner dictionaries start empty and are
                // filled by ProcessPgJobRequest.
                Dictionary<string, Dictionary<string, SmJobInfo>> hosts = new Dictionary<string, Dictionary<string, SmJobInfo>>();

                List<string> ReportHostsList;
                // All hosts and its cluster nodes should be queried for running jobs.
                foreach (var host in listPg)
                {
                    ReportHostsList = new List<string>();
                    // A fresh list is passed in for each group, and the loop below reads whatever
                    // AddReportHost placed in it.
                    ReportsManager.AddReportHost(host.Name, ReportHostsList);
                    // query hosts
                    foreach (var reportHost in ReportHostsList)
                    {
                        // A host shared by several groups is added once, so each host is queried a
                        // single time.
                        if (!hosts.ContainsKey(reportHost))
                        {
                            hosts.Add(reportHost, new Dictionary<string, SmJobInfo>());
                        }
                    }
                }
                LogManager.Log("Total # of hosts including  the cluster nodes" + hosts.Count());

                // step-1 get jobs on all hosts
                if (hosts.Count == 0)
                {
                    // Having nothing to query gives an empty list, not null.
                    LogManager.Log("No hosts found  to query for running jobs");
                    return runningJobLst;
                }

                LogManager.Log("Get running jobs for all hosts - started");
                // ProcessPgJobRequest updates hosts in place and only logs per-host failures, so
                // hosts that failed or were unreachable keep empty dictionaries.
                ProtectionGroupRunningJobs.ProcessPgJobRequest(hosts);
                LogManager.Log("Get running jobs for all hosts - completed");

                Dictionary<string, SmJobInfo> filteredDictJobs = new Dictionary<string, SmJobInfo>();
                //step-2 remove completed jobs form the jobs list
                foreach (var hostjobs in hosts)
                {
                    string strHost = hostjobs.Key;
                    Dictionary<string, SmJobInfo> jobs = hostjobs.Value;
                    foreach (var info in jobs)
                    {
                        // Only jobs with status eExecutionOn are kept; all other statuses are
                        // dropped.
                        if (info.Value.Status == SmStatus.eExecutionOn)
                        {
                            // add to pool  of jobs
                            SmJobInfo jobInfo = info.Value;
                            // The first host to report a job key adds it, and later hosts only log
                            // it. For example, a job running on node1 and node2 is listed once,
                            // with node1's SmJobInfo when node1 is enumerated first.
                            if (!filteredDictJobs.ContainsKey(info.Key))
                            {
                                runningJobLst.Add(jobInfo);
                                filteredDictJobs.Add(info.Key, jobInfo);
                                LogManager.Log("Adding job: " + info.Key + ", it is running on host  " + strHost);
                            }
                            else
                            {
                                LogManager.Log("job: " + info.Key + ", is running on host " + strHost + " also");
                            }
                        }
                    }
                }

                return runningJobLst;
            }

            catch (System.Exception ex)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("ProtectionGroupRunningJobs: An error occured while processing get running jobs request.", ex, request.Context);
                return null;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("ProtectionGroupRunningJobs: An error occured while processing get running jobs request.", request.Context);
                return null;
            }
            finally
            {
                LogManager.Log("ProtectionGroupRunningJobs::CreateBackup-Exit");
            }
        }

        /// <summary>
        /// Queries every reachable host for its jobs and writes the results back into hosts. It
        /// returns nothing, and failed host tasks are only logged.
        /// </summary>
        public static void ProcessPgJobRequest(Dictionary<string, Dictionary<string, SmJobInfo>> hosts)
        {
            try
            {
                LogManager.Log("ProtectionGroupRunningJobs::ProcessPgJobRequest-Enter");

                List<SmJobTask> runningJobTasks = new List<SmJobTask>();
                
                LogManager.Log("Checking if the Jobs is in the scope of a host..");

                // get jobs for all the hosts
                string hostname=null;
                foreach (KeyValuePair<string, Dictionary<string, SmJobInfo>> host_jobs in hosts)
                {
                    hostname = host_jobs.Key;

                    // An unreachable host gets no task and keeps its existing dictionary.
                    if (!SmHostRegistrationManager.CheckSMHVAvailable(hostname))
                    {
                        string message = string.Format("ProtectionGroupRunningJobs running jobs skipped for host name = {0} since host is not reachable", hostname);
                        LogUtility.WriteLog(message);
                        continue;
                    }

                    LogManager.Log(string.Format("Getting running jobs in host: {0}", hostname));
                    SmJobTask task = new SmJobTask(hostname);

                    runningJobTasks.Add(task);

                }


                // All tasks are started before any is waited on.
                foreach (SmJobTask jobTasks in runningJobTasks)
                {
                    LogManager.Log("Starting execution ..." + Environment.NewLine);
                    jobTasks.Execute();
                }

                bool result = false;
                string strErrorDescription = string.Empty;
                string strDualErrorDescription = string.Empty;
                foreach (SmJobTask jobTasks in runningJobTasks)
                {
                    strDualErrorDescription = string.Empty;
                    LogManager.Log(string.Format("Waiting for Jobs task: {0} to complete", jobTasks.Host));

                    jobTasks.Wait();

                    if (jobTasks.status == SmStatus.eSuccess)
                    {
                        // A successful task that returns no jobs leaves the host's entry
                        // unchanged.
                        if (jobTasks.lstJobs != null && jobTasks.lstJobs.Count() > 0)
                        {
                            Dictionary<string, SmJobInfo> vhostJobs = new Dictionary<string, SmJobInfo>();
                            foreach (SmJobInfo job in jobTasks.lstJobs)
                            {
                                strDualErrorDescription = string.Format("GetJobs task: {0} completed successfully", jobTasks.Host);
                                // Job ids must be unique per host. Add throws on a duplicate,
                                // which the outer catch reports, and the remaining tasks are not
                                // processed.
                                vhostJobs.Add(job.Id, job);
                            }

                            //update the list 
                            hosts[jobTasks.Host] = vhostJobs;
                        }
                        else
                        {
                            LogManager.Log("GetallJobs on host " + jobTasks.Host + " returned  null or 0 jobs");
                        }
                    }

                    else
                    {
                        // A failed task leaves its host's entry untouched and adds its description
                        // and formatted exception to the combined text.
                        result = true;
                        strDualErrorDescription = string.Format("An error occurred while executing Jobs task: {0}\n{1} ", jobTasks.GetDescription(), SnapMgrHelper.SmExceptionHandler.FormatEx(jobTasks.smException));
                        strErrorDescription = strErrorDescription + strDualErrorDescription + Environment.NewLine;

                    }

                }

                // The combined failure text is only logged here, so callers still receive whatever
                // the successful hosts wrote.
                if (result)
                {
                    strErrorDescription = string.Format("Jobs failed with error(s)\nDetails: {0}", strErrorDescription);
                    LogManager.Log("ProtectionGroupRunningJobs::ProcessPgJobRequest  Error " + strErrorDescription);
                }

            }
            catch (System.Exception ex)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while processing dataset jobs request.", ex);
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while processing dataset jobs request.");
            }
            finally
            {
                LogManager.Log("ProtectionGroupRunningJobs::ProcessPgJobRequest-Exit");
            }
        }
    }
}
