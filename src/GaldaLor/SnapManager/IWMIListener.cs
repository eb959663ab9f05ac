using System.Management;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// The watcher is read-only; the query strings can be set before Initialize.
    /// </summary>
    public interface IWMIListener
    {
        event WMIEventArrived eventArrived;

        ManagementEventWatcher eventWatcher
        {
            get;
        }
        string Getquerystr
        {
            get;
            set;
        }
        string Setquerystr
        {
            get;
            set;
        }
        // to read configuration file
        void GetData();
        
        // to instantiate watcher object
        // to poll smmbr to get matadata info for this filer

        void Initialize();
        /// <summary>
        /// Handler signature matches the ManagementEventWatcher EventArrived event.
        /// </summary>
        void WMIEventArrived(object sender, EventArrivedEventArgs e);      
    }
}
