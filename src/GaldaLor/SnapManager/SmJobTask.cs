/*
 * Fetches the status of all jobs from one SnapManager host on a background thread and keeps the
 * result for later reading. Execute starts Run on a new thread, Wait joins that thread, and
 * callers then read status, smException and lstJobs, which Run writes. Run sends an internal
 * all-jobs status request to the host on the port chosen for it; any failure sets the error status
 * and wraps the cause with the host name.
 */
using System;
using System.Security.Principal;
using System.ServiceModel;
using System.Management;
using System.Collections.Generic;
using System.Threading;
using System.Net.Sockets;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Description;

namespace GaldaLor.SnapManager
{    
    public class SmJobTask
    {
        /// <summary>
        /// Stays null unless Run fails.
        /// </summary>
        public SmException smException = null;
        protected Thread thread;
        /// <summary>
        /// Run moves this from eIdle to eExecutionOn, then to eSuccess or eError.
        /// </summary>
        public SmStatus status = SmStatus.eIdle;
        /// <summary>
        /// Starts empty, so lstJobs gives an empty list until a call succeeds.
        /// </summary>
        protected List<SmJobInfo> m_lstJobs = new List<SmJobInfo>();
        protected SmOperationData m_OperationData = new SmOperationData();
        protected string m_strHost = Environment.MachineName;

        public SmJobTask()
        {
        }

        public SmJobTask(string strHost)
        {
            m_strHost = strHost;
        }

        /// <summary>
        /// Execute the request through a thread
        /// </summary>
        public void Execute()
        {
            thread = new Thread(Run);
            thread.Start();
        }

        public void Wait() 
        {
            try
            {
                // Returns at once if Execute never ran and no thread was set through JobThread.
                if (thread == null)
                {
                    return;
                }

                // Blocks until Run ends, so status and lstJobs are final afterwards.
                thread.Join();
            }
            catch (Exception)
            {
            } 
            catch 
            {
                // eliminate exceptions since some errors appear to make a thread number go negative
            }
        }

        /// <summary>
        /// Get the status of all jobs from the host
        /// </summary>
        public void Run()
        {
            try
            {
                status = SmStatus.eExecutionOn;
                
                SmGetAllJobStatusRequest request = new SmGetAllJobStatusRequest();
                request.Data[SmKeys._internal_req, Types._bool] = "true";

                // The port is looked up per host through PortHelper, not fixed.
                SnapManagerServer server = new SnapManagerServer(m_strHost, PortHelper.GetPortHelper().GetPort(m_strHost));
                JobsManagementClient client = JobsManagementClientFactory.CreateInstance(server);
                ISmJobManagementService proxy = (ISmJobManagementService)client.channel;

                SmGetAllJobStatusResponse response = proxy.GetAllJobStatus(request);
                // Reached only when the call returns, so a thrown error keeps the earlier list.
                m_lstJobs = response.Jobs;

                status = SmStatus.eSuccess;
            }
            catch (Exception e)
            {
                // The error is stored rather than rethrown, so the caller sees it only through
                // status and smException after Wait.
                status = SmStatus.eError;
                string strError = string.Format("An error occurred in the job process.[Host: {0}]", m_strHost);
                smException = new SmException(e, strError);
            }
            catch 
            {
                // eliminate exceptions since some errors appear to make a thread number go negative
                status = SmStatus.eError;
                string strError = string.Format("An error occurred in the job process.[Host: {0}]", m_strHost);
                // No exception object is available here, so only the message is kept.
                smException = new SmException(strError);
            }
        }

        /// <summary>
        /// A description of the jobs task
        /// </summary>
        /// <returns>A description of the jobs task</returns>
        public string GetDescription()
        {
            return string.Format("Jobs Task [Host: {0}]\n", m_strHost);
        }

        /// <summary>
        /// Wait joins whatever thread is held here, whether Execute created it or a caller set it.
        /// </summary>
        public Thread JobThread
        {
            set
            {
                thread = value;
            }
            get
            {
                return thread;
            }
        }

        public List<SmJobInfo> lstJobs
        {
            get
            {
                return m_lstJobs;
            }
        }

        public string Host
        {
            get
            {
                return m_strHost;
            }
        }
    }
}
