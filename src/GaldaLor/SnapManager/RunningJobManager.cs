/*
 * Keeps a process-wide record of jobs keyed by job id, together with the time each was last added,
 * and reports which jobs are still executing. GetRunningJobManager hands out one shared instance,
 * and each public method locks the job dictionary so the two dictionaries change together. Entries
 * older than 48 hours are pruned, but only while AddRunningJob runs.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using System.Security.Principal;
using System.Security.AccessControl;
using System.Runtime.InteropServices;  // for import
using System.ServiceModel;             // for faults
using System.Security.Cryptography;

using Microsoft.Win32;        // registry
using System.Net.NetworkInformation;



using SnapDrive;

namespace GaldaLor.SnapManager
{
    public class RunningJobManager
    {
        /// <summary>
        /// Both dictionaries share the same keys, since ids are added and removed from both
        /// together, and both are guarded by locking m_runningjobsList.
        /// </summary>
        private Dictionary<string, SmJobInfo> m_runningjobsList;
        private Dictionary<string, DateTime>  m_jobsTimeList;

        //Object for singleton implementation
        static RunningJobManager RunningJobManagerObj;
        static object objMutex = new object();
        
        /// <summary>
        /// Public, so code can still create separate instances that do not share the singleton's
        /// jobs.
        /// </summary>
        public RunningJobManager()
        {
            LogManager.Log("RunningJobMnager::RunningJobMnager()");
            {
                m_runningjobsList = new Dictionary<string, SmJobInfo>();
                m_jobsTimeList = new Dictionary<string, DateTime>();
            }
        }

        public static RunningJobManager GetRunningJobManager()
        {
            // Locked, so threads calling at first use all get the one instance that holds the jobs.
            lock (objMutex)
            {
                if (RunningJobManagerObj == null)
                {
                    RunningJobManagerObj = new RunningJobManager();
                }
            }
            return RunningJobManagerObj;
        }

        /// <summary>
        /// Adding an existing id replaces the job and restarts its 48-hour clock. Example: a job
        /// added at time T and never re-added is dropped by the first AddRunningJob call made after
        /// T plus 48 hours.
        /// </summary>
        public void AddRunningJob(string jobid, SmJobInfo job)
        {
            LogManager.Log("AddRunningJob in list");
            lock (m_runningjobsList)
            {
                if (m_runningjobsList.ContainsKey(jobid))
                {
                    m_runningjobsList[jobid] = job;
                }
                else
                {
                    m_runningjobsList.Add(jobid, job);
                }

               //remove jobs after 48 hours
                if (m_jobsTimeList.ContainsKey(jobid))
                {
                    m_jobsTimeList[jobid] = System.DateTime.Now;
                }
                else
                {

                    m_jobsTimeList.Add(jobid, System.DateTime.Now);
                }
                LogManager.Log("Added  job in list " + jobid);
                LogManager.Log("removing old Running job list");
                //remove old jobs from list
                TimeSpan span = new TimeSpan(48, 0, 0);
                try
                {
                    // Iterates a copy of the timestamp dictionary, so entries can be removed from
                    // the original during the loop.
                    foreach (var item in new List<KeyValuePair<string, DateTime>>(m_jobsTimeList))
                    {
                        if (System.DateTime.Now > (item.Value + span))
                        {
                            LogManager.Log("removing old Running job. Removed:  " + item.Key);
                            m_runningjobsList.Remove(item.Key);
                            m_jobsTimeList.Remove(item.Key);
                        }
                    }
                }
                catch (Exception )
                {
                    // an old job not removed now is removed by a later call - continue
                }
            }
        }

        /// <summary>
        /// Unknown ids are ignored; the status is set on the stored SmJobInfo object itself.
        /// </summary>
        public void UpdateJobStatus(string jobid, SmStatus stat)
        {
            lock (m_runningjobsList)
            {
                if (m_runningjobsList.ContainsKey(jobid))
                {
                    LogManager.Log("changed job status " + jobid + "  stat  " + stat.ToString("G"));
                    m_runningjobsList[jobid].Status = stat;
                }
            }
            
        }

        /// <summary>
        /// Returns a new list of the jobs whose status is eExecutionOn; jobs in other states stay
        /// recorded until pruned.
        /// </summary>
        public List<SmJobInfo> GetRunningJobsList()
        {
            List<SmJobInfo>  RunningJobList = new List<SmJobInfo>();
            lock (m_runningjobsList)
            {
                foreach (var item in m_runningjobsList)
                {
                    if (item.Value.Status == SmStatus.eExecutionOn)
                    {
                        LogManager.Log("GetRunningJobsList adding Running job : " + item.Key );
                        RunningJobList.Add(item.Value);
                    }
                }
                LogManager.Log("# Total  Jobs "+m_runningjobsList.Count+"   # Running Jobs found  : " + RunningJobList.Count );
            }
            return RunningJobList;
        }
    }
}
