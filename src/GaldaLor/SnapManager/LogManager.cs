/*
 * Sends the program's log lines through LogUtility, appends timestamped lines to a per-operation
 * report file whose path is kept in the SmContext, and renames that file once the operation ends.
 * It also raises two static events, one for progress and one for host updates. The static
 * constructor names the log file before any other member runs. Report appends and the final rename
 * share one lock, so two threads of this process never append to a file while it is being moved.
 * NotifyEvent writes the report line first and then hands subscribers the host name, or this
 * machine's name when there is none.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// The program's log (over LogUtility), the operation report files and the progress and host
    /// events that NotificationListener hands on to the publish service.
    /// </summary>
    public static class LogManager
    {
        /// <summary>
        /// Subscribers get the host name, the id, the message and the status; NotifyEvent puts
        /// Environment.MachineName in the host slot when the context has no host name.
        /// </summary>
        public delegate void NotificationEvent(string strHost, string strId, string strMessage, SmStatus status);
        public delegate void HostUpdateEvent(SmHost host);

        public static event NotificationEvent eventNotify;
        public static event HostUpdateEvent eventHostNotify;

        /// <summary>
        /// One lock for every report file, so an append and a rename never run at the same time
        /// within this process.
        /// </summary>
        private static readonly object reportLock = new object();

        static LogManager()
        {
            string name = Process.GetCurrentProcess().ProcessName;
            // Under Mono the process name is the runtime's, so the app domain's friendly name is
            // used without ".exe"; for example "Foo.exe" gives the log name "Foo.log".
            if (name.StartsWith("mono"))
            {
                name = AppDomain.CurrentDomain.FriendlyName.Replace(".exe", string.Empty);
            }
            LogUtility.GetUniqueInstance(name + ".log");
        }

        public static void Log(string message)
        {
            LogUtility.WriteLog(eLogLevel.Info, message);
        }

        public static void Log(Exception ex)
        {
            LogUtility.WriteLog(eLogLevel.Error, ex.ToString());
        }

        public static void Log(string message, Exception ex)
        {
            // Only the exception's Message is kept here, with no stack trace; LogEx and
            // Log(Exception) write the whole exception text.
            LogUtility.WriteLog(eLogLevel.Error, message + " " + ex.Message);
        }

        public static void Log(eLogLevel level, string message, params object[] args)
        {
            LogUtility.WriteLog(level, message, args);
        }

        public static void LogEx(string message, Exception ex)
        {
            LogUtility.WriteLog(eLogLevel.Error, message + Environment.NewLine + ex);
        }

        public static void LogEx(Exception ex)
        {
            LogUtility.WriteLog(eLogLevel.Error, ex.ToString());
        }

        public static bool IsLogLevelVerbose()
        {
            return LogUtility.GetUniqueInstance(null).ApplogLevel == TraceLevel.Verbose;
        }

        /// <summary>
        /// Appends a line to the operation's report file (the path the request stored in the
        /// context under SmKeys._report) and to the log.
        /// </summary>
        public static void LogReport(string message, SmContext context)
        {
            Log(message);
            string report = ReportPath(context);
            // An empty path (no context, or a context with an empty report value) means the line
            // goes only to the log.
            if (report.Length == 0)
            {
                return;
            }
            lock (reportLock)
            {
                try
                {
                    // Each line is local time as month/day/year and 24-hour time, then two spaces,
                    // then the message.
                    File.AppendAllText(report, DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + "  " + message + Environment.NewLine);
                }
                catch (Exception ex)
                {
                    // A failed write is logged and swallowed, so the caller's operation goes on
                    // without its report line.
                    LogUtility.WriteLog("LogReport failed: " + ex.Message);
                }
            }
        }

        public static void LogReport(Exception ex, SmContext context)
        {
            LogReport(ex.Message, context);
        }

        public static void LogReport(string message, Exception ex, SmContext context)
        {
            LogReport(message + " " + ex.Message, context);
        }

        /// <summary>
        /// Renames the report from ..._Running.txt to ..._&lt;status&gt;.txt, the name the report
        /// readers take as finished.
        /// </summary>
        public static void FinalizeReport(string status, SmContext context)
        {
            string report = ReportPath(context);
            // A report that has already been finalized, or an empty path, does not end with the
            // running suffix, so a second call does nothing.
            if (!report.EndsWith(ReportFileTypes._running))
            {
                return;
            }
            // If the suffix is "_Running.txt", then "C:\r\job_Running.txt" with status "Success"
            // becomes "C:\r\job_Success.txt".
            string finished = report.Substring(0, report.Length - ReportFileTypes._running.Length) + status + ".txt";
            lock (reportLock)
            {
                try
                {
                    if (File.Exists(report))
                    {
                        File.Move(report, finished);
                    }
                    // The context takes the new name even when the file did not exist, so later
                    // LogReport calls append to the finished name.
                    context[SmKeys._report, Types._str] = finished;
                }
                catch (Exception ex)
                {
                    LogUtility.WriteLog("FinalizeReport failed: " + ex.Message);
                }
            }
        }

        public static void NotifyEvent(string id, string message)
        {
            NotifyEvent(id, message, null, SmStatus.eExecutionOn);
        }

        public static void NotifyEvent(string id, string message, SmContext context)
        {
            NotifyEvent(id, message, context, SmStatus.eExecutionOn);
        }

        public static void NotifyEvent(string id, string message, SmContext context, SmStatus status)
        {
            if (context != null)
            {
                LogReport(message, context);
            }
            string host = context == null ? string.Empty : context[SmKeys._host_name, Types._str];
            // The handler is copied to a local first, so a subscriber removed on another thread
            // between the null check and the call cannot cause a null reference.
            NotificationEvent handler = eventNotify;
            if (handler != null)
            {
                handler(host.Length == 0 ? Environment.MachineName : host, id, message, status);
            }
        }

        public static void NotifyHostEvent(SmHost host)
        {
            HostUpdateEvent handler = eventHostNotify;
            if (handler != null)
            {
                handler(host);
            }
        }

        private static string ReportPath(SmContext context)
        {
            // Empty for a null context, which LogReport and FinalizeReport take as having no
            // report.
            return context == null ? string.Empty : context[SmKeys._report, Types._str];
        }
    }
}
