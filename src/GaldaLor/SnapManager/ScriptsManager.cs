/*
 * Runs a script as a local process through one shared ScriptsManager instance. ExecuteScripts
 * starts the requested file with its arguments, without a shell or a window, and may wait for it
 * to exit. It returns a response holding the start time, plus the end time when it waited. Any
 * failure is handed to ProcessSmError and the method then returns null.
 */
using System;
using System.Diagnostics;


namespace GaldaLor.SnapManager
{
    public class ScriptsManager
    {
        /// <summary>
        /// Gets the ScriptsManager instance
        /// </summary>
        private static ScriptsManager scriptsManager;
        /// <summary>
        /// The instance is created on the first call, with no locking, and the same object is
        /// returned on every later call.
        /// </summary>
        public static ScriptsManager GetScriptsManager()
        {
            if (scriptsManager == null)
            {
                scriptsManager = new ScriptsManager();
            }
            return scriptsManager;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        private ScriptsManager()
        {
        }

        /// <summary>
        /// Executes a script that matches the criteria defined in the request.
        /// </summary>
        public SmRunScriptsResponse ExecuteScripts(SmRunScriptsRequest request)
        {
            // The response is created before the try block so that the start and end times can be
            // stamped on it as execution proceeds.
            SmRunScriptsResponse response = new SmRunScriptsResponse();
            try
            {
                LogManager.Log("ScriptsManager::ExecuteScripts-Enter");

                // If ProcessSmError returns instead of throwing, the next use of request throws,
                // and the catch below returns null.
                if (request == null)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                        "Invalid Input: The Run scripts request is not valid.");
                }

                Process psScript = new Process();

                psScript.StartInfo.FileName = request.Script;
                psScript.StartInfo.Arguments = request.Arguments;
                // With shell execute off, FileName is started directly as a program rather than
                // being opened through a file association.
                psScript.StartInfo.UseShellExecute = false;
                psScript.StartInfo.CreateNoWindow = true;
                // Output and error are not redirected, so the two data handlers attached below are
                // never raised.
                psScript.StartInfo.RedirectStandardOutput = false;
                psScript.StartInfo.RedirectStandardError = false;
                psScript.OutputDataReceived += new DataReceivedEventHandler(psScript_OutputDataReceived);
                psScript.ErrorDataReceived += new DataReceivedEventHandler(psScript_ErrorDataReceived);

                response.StartTime = DateTime.Now;
                LogManager.Log("Starting execution of the script..");
                LogManager.Log(String.Format("Start time: {0}", response.StartTime));
                psScript.Start();

                // When the flag is false, EndTime stays unset and the method returns as soon as
                // the process has started. The exit code is never read in either case.
                if (request.WaitForScriptCompletion == true)
                {
                    LogManager.Log("Waiting for execution of the script to complete..");
                    // There is no timeout, so this blocks for as long as the script keeps running.
                    psScript.WaitForExit();
                    LogManager.Log("Execution of the script completed.");
                    response.EndTime = DateTime.Now;
                    LogManager.Log(String.Format("End time: {0}", response.EndTime));
                }

                return response;
            }
            catch (Exception ex)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                "An error occured while executing the script.", ex);
                return null;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while executing the script.");
                return null;
            }
            finally
            {
                LogManager.Log("ScriptsManager::ExecuteScripts-Exit");
            }
        }
        
        private void psScript_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
        }

        private void psScript_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
        }
        
    }
}
