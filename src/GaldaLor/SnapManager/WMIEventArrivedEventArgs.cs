namespace GaldaLor.SnapManager
{
    using System;
    using System.Management;

    /// <summary>
    /// Wraps a WMI event with a text stamp of its local arrival time, used as an ID in logs.
    /// </summary>
    public class WMIEventArrivedEventArgs
    {
        /// <summary>
        /// The WMI event arguments
        /// </summary>
        protected System.Management.EventArrivedEventArgs eventargs;

        /// <summary>
        /// The unique event ID(Time of recv) used for logging 
        /// </summary>        
        protected string eventUniqueID = string.Empty;

        /// <summary>
        /// Wraps the arrived WMI event and stamps it with its time of arrival
        /// </summary>
        /// <param name="evt"></param>
        public WMIEventArrivedEventArgs(System.Management.EventArrivedEventArgs evt)
        {
            // Local time in the current culture's format with seconds resolution, so two events
            // arriving in the same second get the same ID.
            eventUniqueID = System.DateTime.Now.ToString();
            eventargs = evt;
        }

        /// <summary>
        /// unique ID used for logging the event,
        /// the time of arrival of the event
        /// </summary>
        public string EventID
        {
            get { return eventUniqueID; }
        }



        public System.Management.EventArrivedEventArgs WMIEventArgs
        {
            get { return eventargs; }
        }
    }

}
