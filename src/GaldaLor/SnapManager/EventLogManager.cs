/*
 * Holds one lazily created WindowsEventLog registered under "SnapMgrServiceHost" and forwards
 * events to it with the type and category narrowed to ushort. The finalizer deregisters the event
 * source.
 */
using System.Diagnostics;
using GaldaLor.SnapManager;
using SnapMgrAdaptor;

namespace GaldaLor.SnapManager
{
    public class EventLogManager
    {
        private static EventLogManager eventLogManager;
        WindowsEventLog eventLog;

        protected EventLogManager(string ApplicationName)
        {
            this.eventLog = new WindowsEventLog(ApplicationName);
        }
        /// <summary>
        /// The first call creates the instance and later calls reuse it, so every caller shares one
        /// event source.
        /// </summary>
        public static EventLogManager GetEventLogManager()
        {
            if (EventLogManager.eventLogManager == null)
            {
                EventLogManager.eventLogManager = new EventLogManager("SnapMgrServiceHost");
            }
            return EventLogManager.eventLogManager;
        }

        public void ReportEvent(EventLogEntryType eleType, uint wCategory, uint dwEventID, string lpStrings)
        {
            if (eventLog != null)
            {
                // The casts keep the low 16 bits; category 3 and the EventLogEntryType values pass
                // through unchanged.
                eventLog.ReportWindowsEvent((ushort)eleType, (ushort)wCategory, dwEventID, lpStrings);
            }
        }

        ~EventLogManager()
        {
            LogUtility.WriteLog("EventLogManager::~EventLogManager called");
            if (eventLog != null)
            {
                eventLog.DeregisterEventSource();
            }
            LogUtility.WriteLog("EventLogManager::~EventLogManager done");
        }
    }
}
