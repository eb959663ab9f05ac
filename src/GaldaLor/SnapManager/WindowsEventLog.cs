/*
 * Writes entries to the local machine's Application log under the source name given at
 * construction. After DeregisterEventSource, ReportWindowsEvent does nothing.
 */
using System.Diagnostics;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Writes events to the Application log under one source name.
    /// </summary>
    public class WindowsEventLog
    {
        private EventLog eventLog;

        public WindowsEventLog(string appName)
        {
            eventLog = new EventLog("Application", ".", appName);
        }

        public void ReportWindowsEvent(ushort type, ushort category, uint eventId, string message)
        {
            if (eventLog != null)
            {
                // The type is cast to EventLogEntryType, the event id to int and the category to
                // short.
                eventLog.WriteEntry(message, (EventLogEntryType)type, (int)eventId, (short)category);
            }
        }

        public void DeregisterEventSource()
        {
            if (eventLog != null)
            {
                eventLog.Dispose();
                eventLog = null;
            }
        }
    }
}
