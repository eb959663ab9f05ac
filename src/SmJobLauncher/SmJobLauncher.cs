namespace SmJobLauncher
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Collections.ObjectModel;
    using System.Management.Automation;
    using System.Security.Principal;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Entry point for a scheduled job: it reads the job command from its own command line and runs
    /// it in a PowerShell runspace. Failures go to the event log and give exit code -1.
    /// </summary>
    public static class SmJobLauncher
    {
        public static string _SMSQLLAUNCH = "smjoblauncher.exe";
        public static string _SMESQLAUNCH_EXE = "smjoblauncher.exe";
        public static string _RELAUNCH = "_smsqljob";

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, WindowShowStyle nCmdShow);

        /// <summary>
        /// Numbers must match the Win32 show-window constants, since the value is passed straight
        /// to ShowWindow. ShowMaximized and Maximize are both 3.
        /// </summary>
        enum WindowShowStyle : uint
        {
            /// <summary>Hides the window and activates another window.</summary>
            Hide = 0,
            /// <summary>Activates and displays a window. If the window is minimized or 
            /// maximized, the system restores it to its original size and position.
            /// An application should specify this flag when displaying the window 
            /// for the first time.</summary>
            ShowNormal = 1,
            /// <summary>Activates the window and displays it as a minimized window.</summary>
            ShowMinimized = 2,
            /// <summary>Activates the window and displays it as a maximized window.</summary>       
            ShowMaximized = 3,
            /// <summary>Maximizes the specified window.</summary>
            Maximize = 3,
            /// <summary>Displays a window in its most recent size and position. This value 
            /// is similar to <see cref="Win32.ShowWindowCommand.Normal"/>, except 
            /// the window is not activated.</summary>
            ShowNormalNoActivate = 4,
            /// <summary>Activates the window and displays it in its current size and position.</summary>
            Show = 5,
            /// <summary>Minimizes the specified window and activates the next top-level 
            /// window in the Z order.</summary>
            Minimize = 6,
            /// <summary>Displays the window as a minimized window. This value is similar to
            /// <see cref="Win32.ShowWindowCommand.ShowMinimized"/>, except the 
            /// window is not activated.</summary>
            ShowMinNoActivate = 7,
            /// <summary>Displays the window in its current size and position. This value is 
            /// similar to <see cref="Win32.ShowWindowCommand.Show"/>, except the 
            /// window is not activated.</summary>
            ShowNoActivate = 8,
            /// <summary>Activates and displays the window. If the window is minimized or 
            /// maximized, the system restores it to its original size and position. 
            /// An application should specify this flag when restoring a minimized window.</summary>
            Restore = 9,
            /// <summary>Sets the show state based on the SW_* value specified in the 
            /// STARTUPINFO structure passed to the CreateProcess function by the 
            /// program that started the application.</summary>
            ShowDefault = 10,
            /// <summary>Windows 2000/XP: Minimizes a window, even if the thread 
            /// that owns the window is hung. This flag should only be used when 
            /// minimizing windows from a different thread.</summary>
            ForceMinimized = 11
        }

        /// <summary>
        /// Ends the process with the job's exit code, as .NET does on return from Main. Mono would wait
        /// for the backup worker, still waiting for its last progress events or in its unsubscribe call,
        /// whose reply no thread reads any more; and Mono's exit can hang closing a duplex channel's
        /// socket, so it ends through ProcessEnd.Exit.
        /// </summary>
        [STAThread]
        static int Main()
        {
            int exitCode = Launch();
            Stubs.NetTcp.ProcessEnd.Exit(exitCode);
            return exitCode;
        }

        static int Launch()
        {
            // Both calls must come before any window is created. SetCompatibleTextRenderingDefault
            // throws once a window exists.
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            
            // Set before the try so the catch blocks can name the job. It stays empty if a failure
            // comes before the arguments are parsed.
            string commandLine = string.Empty;
            try
            {
                // Failing to hide the window must not stop the job, so every error here is
                // swallowed.
                try
                {
                    //Hiding the powershell console window
                    System.Diagnostics.Process process = System.Diagnostics.Process.GetCurrentProcess();
                    IntPtr windowHandle = process.MainWindowHandle;
                    // MainWindowHandle is zero when the process has no main window.
                    ShowWindow(windowHandle, WindowShowStyle.Hide);
                }
                catch (Exception)
                { }
                catch { }

                string smPowershellName = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SMHVPS_NAME);

                // This is the raw command line, with the executable path still at the front.
                string args = Environment.CommandLine;
                FormatArguments(ref args);
                commandLine = args;
                GaldaLor.SnapManager.SmPsHelper psHelper = new GaldaLor.SnapManager.SmPsHelper();

                psHelper.InitializeRunSpace(smPowershellName);

                string errorText = string.Empty;
                Collection<System.Management.Automation.PSObject> outPutObjectCollection = null;
                System.Collections.IList errorCollection = null;
                psHelper.InvokeCmdlet(args, ref outPutObjectCollection, ref errorCollection);
                if (errorCollection != null && errorCollection.Count > 0)
                {
                    foreach (object error in errorCollection)
                        errorText += error + Environment.NewLine;
                    throw new Exception(errorText);
                }

            }//try
            catch (Exception exception)
            {
                string errMsg = string.Format("An error occured while executing SnapManager backup job.\nJob: {0}\nDetails: {1}", commandLine, SnapMgrHelper.SmExceptionHandler.FormatEx(exception));
                // Source "SnapMgrServiceHost", event id 106, category 3.
                System.Diagnostics.EventLog.WriteEntry("SnapMgrServiceHost", errMsg, System.Diagnostics.EventLogEntryType.Error, (int)GaldaLor.SnapManager.EventLogMsgConstants.MSG_SNAPMANAGER_BACKUP_FAILED, (short)GaldaLor.SnapManager.EventLogMsgConstants.CAT_SMHV_SVCEVENT_BACKUP);
                return -1;
            }
            catch
            {
                string errMsg = string.Format("An unknown error occured while executing SnapManager backup job.\nJob: {0}", commandLine);
                System.Diagnostics.EventLog.WriteEntry("SnapMgrServiceHost", errMsg, System.Diagnostics.EventLogEntryType.Error, (int)GaldaLor.SnapManager.EventLogMsgConstants.MSG_SNAPMANAGER_BACKUP_FAILED, (short)GaldaLor.SnapManager.EventLogMsgConstants.CAT_SMHV_SVCEVENT_BACKUP);
                return -1;
            }
            return 0;
        }

        public static bool ShouldReLaunch(ref string args)
        {
            string[] cmdLine = Environment.GetCommandLineArgs();
            if (cmdLine == null || cmdLine.Length <= 1)
                return false;

            if (cmdLine[1].ToLower() == _RELAUNCH.ToLower())
            {
                // Keeps only the text after the marker. "x.exe _smsqljob cmd" becomes " cmd".
                args = args.Substring(args.IndexOf(_RELAUNCH) + _RELAUNCH.Length);
                return true;
            }

            // Drops the executable path and one separator character.
            args = args.Remove(0, cmdLine[0].Length + 1);
            return false;
        }
        public static void FormatArguments(ref string args)
        {
            string[] cmdLine = Environment.GetCommandLineArgs();
            if (cmdLine == null || cmdLine.Length <= 0)
                return;

            // Strips the path, then skips characters up to the first lowercase 'n' or 'v'. If
            // neither remains, args[0] throws, and Main logs it as a failed job.
            args = args.Remove(0, cmdLine[0].Length);
            while (args[0] != 'n' && args[0] != 'v') args = args.Remove(0, 1);

        }
    }
}
