/*
 * Writes timestamped lines to a log file in the executing assembly's directory, through one shared
 * instance. GetUniqueInstance creates that instance, and the static WriteLog overloads use it. A
 * message whose level passes the TraceSwitch opens the file under a lock. If the file has reached
 * 20 MiB it is first shifted into numbered backups; then one line is written and the file is
 * closed again. Registry values set the number of backups and choose between two formats: bytes
 * XORed into a .dat file that starts with a fixed header, or plain UTF-8. Write failures go only
 * to Trace and never reach the caller.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Security.Principal;
using System.Threading;


namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Holds the header bytes written at the start of each new scrambled file, and the single byte
    /// that every scrambled output byte is XORed with. A reader must skip the header and XOR with
    /// the same key.
    /// </summary>
    public class marker
    {
        public static byte[] markerdata = { 247, 80, 230, 195, 56, 238, 17, 209, 133, 229, 0, 192, 79, 194, 149, 238 };
        public static byte key = 135;
    }
    public class LogUtility
    {
        /// <summary>
        /// Lock object that serializes all writes made through this instance.
        /// </summary>
        private Object obj = new Object();
        /// <summary>
        /// Starts true. ReadRegValues clears it only when the registry value reads exactly 0, so a
        /// missing key or value (read as -1) leaves scrambling on.
        /// </summary>
        public bool scambled = true;
        /// <summary>
        /// Highest backup number plus one. Only a positive registry value replaces the default.
        /// </summary>
        private int MaxLogFiles = 20;
        /// <summary>
        /// 20 * 1024 * 1024 = 20,971,520 bytes. The size is checked before each write, so a file
        /// just under the limit still takes one more line before it rotates.
        /// </summary>
        private static long MAX_LENGTH = 20 * 1024* 1024;

        private FileStream Writer;
        private string fileName;
        private static LogUtility uniqueInstance;
        private string sdir;

        /// <summary>
        /// Order matters here: ReadRegValues must run before the .log-to-.dat rename, because it
        /// sets scambled. While this constructor runs, uniqueInstance is still null, so the
        /// WriteLog calls inside ReadRegValue write nothing.
        /// </summary>
        private LogUtility(String sFileName)
        {
            ApplogLevel = new TraceSwitch("TraceLevelSwitch", "Entire application logging Level").Level;
            fileName = sFileName;
            Writer = null;
            ReadRegValues();
            string szModuleName = System.Reflection.Assembly.GetExecutingAssembly().Location;
            sdir =  Path.GetDirectoryName(szModuleName);
            if (scambled)
            {
                fileName = fileName.Replace(".log", ".dat");
            }
            // The full path is fixed here. Setting FileName later does not change where lines are
            // written.
            szFullFileName = sdir + @"\" + fileName;
            WriteLine(eLogLevel.Error, "Application Trace level is " + ApplogLevel);
        }

        public TraceLevel ApplogLevel
        {
            get;
            set;
        }

        //Abstract the access to the singleton.
        public static LogUtility GetUniqueInstance(string sFileName)
        {
            // The first call wins: later calls return the existing instance and ignore their file
            // name.
            if (uniqueInstance == null)
            {
                uniqueInstance = new LogUtility(sFileName);
            }
            return uniqueInstance;

        }
        public static void WriteLog(string sMessage) 
        {
            // Until GetUniqueInstance has run, every WriteLog overload does nothing.
            if (uniqueInstance != null)
                uniqueInstance.WriteLine(eLogLevel.Error, sMessage);
        }
        public static void WriteLog(eLogLevel msglevel, string sMessage)
        {
            if (uniqueInstance != null)
                uniqueInstance.WriteLine(msglevel,sMessage);
        }
        public static void WriteLog(eLogLevel msglevel, string sMessage, params object[] pa)
        {
            if (uniqueInstance != null)
            {
                sMessage = RepalceParams(sMessage, pa);
                uniqueInstance.WriteLine(msglevel, sMessage);
            }
        }

        /// <summary>
        /// Plain text replacement of "{0}", "{1}" and so on; unlike string.Format, unmatched braces
        /// pass through unchanged. A null entry in pa gives an empty string, as string.Format does.
        /// </summary>
        private static string RepalceParams(string str, params object[] pa)
        {
            if (pa != null)
            {
                for (int index = 0; index < pa.Length; index++)
                {
                    // Replacements run in index order, so a value inserted for {0} that itself
                    // contains {1} is replaced again on the next pass.
                    str = str.Replace("{" + index + "}", Convert.ToString(pa[index]));
                }
            }
            return str;
        }

        private string szFullFileName;
        private string FormatMessage(string szLogMessage)
        {
            string szmessage;
            string sztime;
            DateTime timeNow = System.DateTime.Now;
            string timeformat = "MM/dd HH:mm:ss.fff";
            sztime = timeNow.ToString(timeformat);
            int pid = System.Diagnostics.Process.GetCurrentProcess().Id;
            int tid = System.Threading.Thread.CurrentThread.ManagedThreadId;
            // Produces "MM/dd HH:mm:ss.fff:  ProcessID= pid ThreadID= managed-thread-id message",
            // with the time in local time.
            szmessage = sztime + ":  ProcessID= " + pid + " ThreadID= " + tid + " "+ szLogMessage;
                
            return szmessage;
        }
        private void WriteLine(eLogLevel msglevel, string sMessage)
        {
            if (ApplogLevel == TraceLevel.Off)
                return;

            // Compares the numeric values of the two enums. TraceLevel runs Off 0, Error 1,
            // Warning 2, Info 3, Verbose 4, so under Warning a message whose eLogLevel value is 3
            // is dropped.
            if ((int)msglevel <= (int)ApplogLevel)
            {
                lock (obj)
                {
                    try
                    {
                        // Both casings of a fixed name are replaced with " . " before the text is
                        // written.
                        sMessage = sMessage.Replace("GaldaLor", " . ");
                        sMessage = sMessage.Replace("galdalor", " . ");
                        // The file is opened and closed around every message, so no handle stays
                        // open between calls and the size is checked each time. Close first drops
                        // any stream left over from before.
                        Close();
                        CreateStreamWriter();
                        string message = FormatMessage(sMessage);
                        WriteText(message);
                        Writer.Flush();
                    }
                    catch (System.Exception ex)
                    {
                        //Just log to default listeners.
                        //No need to log along with Application's logger
                       Trace.WriteLine(ex.Message);
                       Close();
                    }
                    finally
                    {
                        Close();
                    }
                    

                }
            }
        }

        public string FileName
        {
            get
            {
                return fileName;
            }
            set 
            {
                fileName = value;
            }
        }
     
        /* Close */
        private void Close()
        {
            if (Writer != null)
            {
                Writer.Flush();
                Writer.Close();
                Writer = null;
            }

        }

        void CreateStreamWriter()
        {
           
            // Handles three cases. A missing file is created, with the header when scrambled. A
            // full file is rotated and recreated, and the method returns with Writer already set.
            // Any other file is opened for append.
            FileInfo currentFile = new FileInfo(szFullFileName);

            if (!currentFile.Exists)
            {
                CreateNewfile(currentFile);
            }
            else
            {
                long filesize = currentFile.Length;
                if (filesize >= MAX_LENGTH)
                {
                    BackpLogFile(currentFile);
                    CreateNewfile(currentFile);
                    return;
                }
                Writer = currentFile.Open(FileMode.Append, FileAccess.Write);
            }
        }        

        public void ReadRegValues()
        {
            // Values below 1, including the -1 failure result, keep the default of 20.
            int logcount = ReadRegValue(LogContstants.LOGFILECOUNT);
            if (logcount > 0)
            {
                MaxLogFiles = logcount;
            }
            int spamble = ReadRegValue(LogContstants.LOGFILESCRAMBLE);
            if (spamble == 0)
                scambled = false;
        }
        public int ReadRegValue(string paramName)
        {
            int paramValue = -1;
            try
            {
                Microsoft.Win32.RegistryKey objKLey = Microsoft.Win32.Registry.LocalMachine;
                objKLey = objKLey.OpenSubKey(LogContstants.LOGFILEKEY);
                if (objKLey == null)
                    return paramValue;

                // For an absent value GetValue returns null, so ToString throws and the catch
                // leaves the result at -1. Non-numeric text throws in Convert.ToInt32 with the
                // same result.
                string retval = objKLey.GetValue(paramName).ToString();
                if (!string.IsNullOrEmpty(retval))
                {
                    int val = Convert.ToInt32(retval, 10);
                    paramValue = val;
                }
            }
            catch (Exception error)
            {
                WriteLog("objReadParametersValue failed reason = " + error.Message);
            }
            finally
            {
                WriteLog("objReadParametersValue finished");
            }
            return paramValue;
        }
        /// <summary>
        /// Shifts the numbered backups up by one, starting from the top. With MaxLogFiles 20 and
        /// app.dat: i = 19 deletes app019.dat if present; i = 18 copies app018.dat to app019.dat
        /// and deletes it; this continues down to i = 1. Then i = 0 copies app.dat to app001.dat
        /// and deletes it, so backups use the numbers 001 to MaxLogFiles-1. The extension comes
        /// from scambled, not from the file's own name.
        /// </summary>
        private void BackpLogFile(FileInfo file)
        {
            try
            {
                Close();
                string ext = scambled ? ".dat" : ".log";
                string destFileName = "";
                for (int i = MaxLogFiles-1; i >= 0; --i)
                {
                    string fuleName = Path.GetFileNameWithoutExtension(file.Name) + string.Format("{0:000}",i) + ext;
                    string srcfile = sdir + @"\" + fuleName;
                    FileInfo fi = new FileInfo(srcfile);
                    // Each step's failure is swallowed, so the remaining shifts still run.
                    try
                    {
                        // At this point destFileName holds the path built on the i = 1 pass, so
                        // the current file becomes backup 001.
                        if (i == 0)
                        {
                            file.CopyTo(destFileName);
                            file.Delete();
                            break;
                        }
                        if (fi.Exists == true)
                        {
                            if (destFileName != "")
                                fi.CopyTo(destFileName);
                            fi.Delete();
                        }
                        destFileName = srcfile;
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
        private void CreateNewfile(FileInfo file)
        {
            // FileInfo.Create truncates any existing file. The header is written first, so it
            // comes before every line.
            Writer = file.Create();
            if (scambled)
            {
                Writer.Write(marker.markerdata, 0, marker.markerdata.Length);
            }
        }
        private void WriteText(string message)
        {
            byte[] encodedText;
            // Every byte, including the trailing CRLF, is XORed with marker.key. XORing again with
            // the same key restores the UTF-8 text.
            if (scambled)
            {
                UTF8Encoding byteEncoder = new UTF8Encoding();
                encodedText = byteEncoder.GetBytes(message + "\r\n");
                int count = 0;
                foreach(byte bt in encodedText)
                {
                    encodedText[count++] = (byte)(bt ^ marker.key);
                }
            }
            else
            {
                UTF8Encoding byteEncoder = new UTF8Encoding(true);
                encodedText = byteEncoder.GetBytes(message + "\r\n");
            }
            Writer.Write(encodedText, 0, encodedText.Length);
        }
    }
    /// <summary>
    /// Fixed key strings shared by callers.
    /// </summary>
    public static class OperationDataConstants
    {
        public static string START_VM = "StartVM";
        public static string VERIFY_VM_CONFIG = "VerifyVMConfig";
        public static string CMD_TO_RUN = "CmdToRun";
        public static string CMD_ARGS = "CmdArgs";
    }

 

}
