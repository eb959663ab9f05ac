/*
 * Watches WMI events in the virtualization namespace and passes each one on to the subscribers of
 * eventArrived. Setting either query property rebuilds the watcher: any existing watcher is
 * stopped and disposed, and a new one is started for the get query. Each arriving event with a
 * TargetInstance is logged with its Name and ElementName and then raised to subscribers on a new
 * thread, so the WMI callback returns without waiting for them.
 */
using System;
using System.Management;

namespace GaldaLor.SnapManager
{
    public class HyperVWMIListener : IWMIListener
    {
        protected ManagementEventWatcher m_eventWatcher;
        /// <summary>
        /// The set query is stored, and assigning it rebuilds the watcher, but only m_getquerystr
        /// is used to build the event query.
        /// </summary>
        protected string m_setquerystr = string.Empty;
        protected string m_getquerystr = string.Empty;

        public HyperVWMIListener()
        {
            m_setquerystr = string.Empty;
            m_getquerystr = string.Empty;
        }

        /// <summary>
        /// Stores both queries without starting anything; the watcher starts only when Initialize
        /// is called or a query property is set.
        /// </summary>
        public HyperVWMIListener(string setquerystr, string getquerystr)
        {
            m_setquerystr =  setquerystr;
            m_getquerystr = getquerystr;
        }


        public string Getquerystr
        {
            get { return m_getquerystr; }
            set { m_getquerystr = value; Initialize(); }
        }

        public ManagementEventWatcher eventWatcher
        {
            get { return m_eventWatcher; }
        }

        public string Setquerystr
        {
            get { return m_setquerystr; }
            set { m_setquerystr = value; Initialize(); }
        }

        public event WMIEventArrived eventArrived;

        public void GetData()
        {
          
        }

        public void Initialize()
        {
            ConnectionOptions coptions = new ConnectionOptions();

            coptions.EnablePrivileges = true;
            // EnablePrivileges is set on the options before the scope is built from them, so the
            // connection is made with privileges enabled.
            ManagementScope scope = new ManagementScope(WmiQueries._scope_virtualization(""), coptions);

           
            try
            {
               

                // Stop the WMI Event Watcher before intializing it
                if (m_eventWatcher != null)
                {
                    m_eventWatcher.Stop();
                    m_eventWatcher.Dispose();
                }

                // Register for the event described by the query
                m_eventWatcher = new ManagementEventWatcher(scope, new EventQuery(m_getquerystr));
                m_eventWatcher.EventArrived += new EventArrivedEventHandler(WMIEventArrived);
                m_eventWatcher.Start();

               
            }
            catch (Exception e)
            {
                // A failure to build or start the watcher is only written to the console, and no
                // exception reaches the caller.
                Console.WriteLine(e.Message);
            }
        }

        public void WMIEventArrived(object sender, EventArrivedEventArgs e)
        {
            PropertyData pd;

            // Get the next event property
            if ((pd = e.NewEvent.Properties["TargetInstance"]) != null)
            {
                ManagementBaseObject mbo = pd.Value as ManagementBaseObject;

                string szlog   = string.Format("*** WMIEventArrived for vm guid = {0} and vmname = {1}",
                    mbo.Properties["Name"].Value, mbo.Properties["ElementName"].Value);
                LogUtility.WriteLog(szlog);

                // A new thread for each event keeps subscriber work off the WMI delivery thread.
                System.Threading.Thread RunThreadHandler = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(Fire_Event));
                RunThreadHandler.Start(e);

                
            }
        }

        void Fire_Event(Object eventArrivedEventArgs)
        {
            if (eventArrivedEventArgs is EventArrivedEventArgs)
            {
                EventArrivedEventArgs e = eventArrivedEventArgs as EventArrivedEventArgs;

                // With no subscribers the event is dropped; subscribers receive a null sender and
                // the wrapped WMI arguments.
                if (e != null && eventArrived != null)
                {
                    // Set the result Status
                    WMIEventArrivedEventArgs arg = new WMIEventArrivedEventArgs(e);
                    LogUtility.WriteLog("WMIEventArrived before fire");
                    // Fire the event
                    eventArrived(null, arg);

                    LogUtility.WriteLog("WMIEventArrived fired");
                }
            }
        }
        
    }
}
