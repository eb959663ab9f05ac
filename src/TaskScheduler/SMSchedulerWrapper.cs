using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TaskScheduler
{
    /// <summary>
    /// One scheduled task as the jobs views show it. The run times are default(DateTime) when the
    /// task has not run or is not due.
    /// </summary>
    [DataContract, Serializable]
    public class SMScheduleInfo
    {
        [DataMember]
        public string m_strJob;
        [DataMember]
        public DateTime m_NextRunTime;
        [DataMember]
        public DateTime m_LastRunTime;
        [DataMember]
        public int nStatus;
        [DataMember]
        public int nLastReturnCode;
    }

    /// <summary>
    /// Reads the scheduled tasks of a list of hosts.
    /// </summary>
    public class SMSchedulerWrapper
    {
        private List<string> m_hosts;

        public SMSchedulerWrapper(List<string> hosts)
        {
            m_hosts = hosts;
        }

        /// <summary>
        /// Every task of every host, in host order.
        /// </summary>
        public List<SMScheduleInfo> GetScheduledJobs()
        {
            List<SMScheduleInfo> jobs = new List<SMScheduleInfo>();
            foreach (string host in m_hosts)
            {
                using (ScheduledTasks tasks = new ScheduledTasks("\\\\" + host))
                {
                    foreach (string taskName in tasks.GetTaskNames())
                    {
                        Task task = tasks.OpenTask(taskName);
                        SMScheduleInfo info = new SMScheduleInfo();
                        info.m_strJob = task.Name;
                        info.m_NextRunTime = task.NextRunTime;
                        info.m_LastRunTime = task.MostRecentRunTime;
                        jobs.Add(info);
                    }
                }
            }
            return jobs;
        }
    }
}
