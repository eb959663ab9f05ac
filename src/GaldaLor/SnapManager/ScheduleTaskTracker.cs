/*
 * Records, per host name, the scheduled tasks created on that host, and deletes them again if the
 * work is not committed. Callers fill HostTaskList, set Commit to false if the work fails, and
 * then call Dispose. Rollback runs only from that explicit Dispose, and only once. It connects to
 * each host's task scheduler and deletes each listed task by name.
 */
using System;
using System.Collections.Generic;
using TaskScheduler;
using GaldaLor.SnapManager;
using SnapMgrCoreResource;

namespace GaldaLor.SnapManager
{
  public  class ScheduleTaskTracker : IDisposable
    {
        private bool disposed = false;
        public ScheduleTaskTracker()
        {

        }
        /// <summary>
        /// The finalizer passes false, so no rollback happens during garbage collection.
        /// </summary>
        ~ScheduleTaskTracker() { Dispose(false); }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Rollback()
        {
            TaskScheduler.ScheduledTasks taskFolder;
            lock (this)
            {
                // The try sits inside the host loop, so an error is logged and skips the rest of
                // that host's tasks, but the next host is still processed.
                foreach (KeyValuePair<string, List<Task>> hosttasks in m_hostTaskList)
                {
                    try
                    {
                        foreach (Task currentTask in hosttasks.Value)
                        {
                            if (hosttasks.Value != null)
                            {
                                // Builds a machine path from the host name; for example, host
                                // "srv01" gives "\\srv01".
                                taskFolder = new TaskScheduler.ScheduledTasks(string.Format("\\\\" + "{0}", hosttasks.Key));
                                taskFolder.DeleteTask(currentTask.Name);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.Log(string.Format("ScheduleTaskTracker rollback returned an error =  {0}", ex.Message));
                    }

                }
            }
        }

        // Private flag for Commit State - if not committed, trigger rollback in "Dispose"
        private bool bCommit = true;

        public bool Commit
        {
            set { bCommit = value; }
            get { return bCommit; }
        }
        // List of <hostname, List<Scheduled Tasks>>
        private Dictionary<string, List<TaskScheduler.Task>> m_hostTaskList = new Dictionary<string, List<TaskScheduler.Task>>();
        /// <summary>
        /// Replacing the dictionary changes what Rollback deletes, and entries added after Dispose
        /// are never removed.
        /// </summary>
        public Dictionary<string, List<TaskScheduler.Task>> HostTaskList
        {
            set { m_hostTaskList = value; }
            get { return m_hostTaskList; }
        }

        
        private void Dispose(bool disposing)
        {
            // The disposed flag makes a second Dispose do nothing, so tasks are not deleted twice.
            if (!this.disposed)
            {
                if (disposing)
                {
                    // check commit state
                    // if not committed, perform rollback
                    if (!bCommit)
                        this.Rollback();
                }
            }

            disposed = true;
        }
    }
}
