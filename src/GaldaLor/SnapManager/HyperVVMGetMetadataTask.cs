/*
 * Runs one GetHyperVVMFiles request against a host on a background thread and keeps the outcome in
 * public fields. Callers build the task with a host and a request, call Execute to start Run on a
 * new thread, and call Wait to join it. Only after Wait should they read status, response and
 * smException, because a read before then can see a run still in progress. Run catches every
 * exception itself, so failures are reported through status and smException rather than escaping
 * the thread.
 */
using System;
using System.Threading;
using SnapMgrHelper;

namespace GaldaLor.SnapManager
{
    /// <remarks>
    /// Task for getting files for VMs.
    /// </remarks>
    public class HyperVVMGetMetadataTask
    {
        /// <summary>
        /// Moves from eIdle to eExecutionOn when Run starts, then to eSuccess or eError.
        /// </summary>
        public SmStatus status = SmStatus.eIdle;
        public SmGetHyperVVMFilesRequest request = null;
        public SmGetHyperVVMFilesResponse response = null;
        public SmException smException = null;
        public Thread thread = null;
        /// <summary>
        /// Defaults to the local machine name, which the parameterless constructor keeps.
        /// </summary>
        public String strHost = System.Environment.MachineName;
        public SmContext context = null;

        #region Public methods

        /// <summary>
        /// Leaves request and context null, so GetDescription returns an empty string for a task
        /// built this way.
        /// </summary>
        public HyperVVMGetMetadataTask()
        {
            LogManager.Log("HyperVVMGetMetadataTask::HyperVVMGetMetadataTask()-Enter-Exit");
        }

        /// <summary>
        /// context stays null here, so the reports made in Run receive a null context.
        /// </summary>
        public HyperVVMGetMetadataTask(String strTargetHost,
            SmGetHyperVVMFilesRequest getVMFilesRequest)
        {
            LogManager.Log("HyperVVMGetMetadataTask::HyperVVMGetMetadataTask(string,string)-Enter");
            strHost = strTargetHost;
            request = getVMFilesRequest;
            LogManager.Log("HyperVVMGetMetadataTask::HyperVVMGetMetadataTask(string,string)-Exit");
        }

        public HyperVVMGetMetadataTask(String strTargetHost,
            SmGetHyperVVMFilesRequest getVMFilesRequest,SmContext smContext)
        {
            LogManager.Log("HyperVVMGetMetadataTask::HyperVVMGetMetadataTask(string,string,context)-Enter");
            strHost = strTargetHost;
            request = getVMFilesRequest;
            context = smContext;
            LogManager.Log("HyperVVMGetMetadataTask::HyperVVMGetMetadataTask(string,string,context)-Exit");
        }

        /// <summary>
        /// Each call replaces thread with a new one, so Wait joins only the most recent run.
        /// </summary>
        public void Execute()
        {
            LogManager.Log("HyperVVMGetMetadataTask::Execute-Enter");
            thread = new Thread(new ThreadStart(Run));
            thread.Start();
            LogManager.Log("HyperVVMGetMetadataTask::Execute-Exit");
        }

        public void Wait()
        {
            try
            {
                LogManager.Log("HyperVVMGetMetadataTask::Wait-Enter");

                // Calling Wait before Execute returns at once and leaves status at eIdle.
                if (thread == null)
                    return;
                thread.Join();
            }
            catch (Exception ex)
            {
                LogManager.LogReport(
                      "An error occured while waiting for get Hyper-V VM metadata task to complete.",
                      ex, context);
            }
            catch
            {
                LogManager.LogReport(
                      "An unknown error occured while waiting for get Hyper-V VM metadata task to complete.", context);
            }
            finally
            {
                LogManager.Log("HyperVVMGetMetadataTask::Wait-Exit");
            }
        }

        public void Run()
        {
            try
            {
                LogManager.Log("HyperVVMGetMetadataTask::Run-Enter");
                status = SmStatus.eExecutionOn;
                // The port is looked up for strHost through PortHelper, and the server object
                // targets that host and port.
                SnapManagerServer managerServer = new SnapManagerServer(strHost, PortHelper.GetPortHelper().GetPort(strHost));

                LogManager.LogReport("Invoking HyperVManagementService::GetHyperVVMFiles.. ", context);
                response = HyperVManagementClientFactory.CreateInstance(managerServer).channel.GetHyperVVMFiles(request);

                LogManager.LogReport("Invocation of HyperVManagementService::GetHyperVVMFiles completed.", context);

                // A null response, a missing or failed Result, or an empty VMFileData each count
                // as failure. A call that succeeds but returns no file data is therefore also an
                // error.
                if (response == null || response.Result == null ||
                    response.Result.Failed() || response.VMFileData == null || response.VMFileData.Count <= 0)
                {
                    status = SmStatus.eError;
                    String strErrMessage = String.Format("Failed to get files for one or more VMs. [Host {0}]", strHost);
                    LogManager.LogReport(strErrMessage, context);
                    smException = new SmException(strErrMessage);
                }
                else
                {
                    status = SmStatus.eSuccess;
                }
            }
            catch (Exception exc)
            {
                status = SmStatus.eError;
                
                String strErrMessage = String.Format("Failed to get files for one or more VMs. [Host {0}].", strHost);
                LogManager.LogReport(strErrMessage, context);
                // The caught exception is passed to SmException together with the host message, so
                // the caller sees both.
                smException = new SmException(exc, strErrMessage);
            }
            finally
            {
                LogManager.Log("HyperVVMGetMetadataTask::Run-Exit");
            }
        }

        public String GetDescription()
        {
            try
            {
                // A null request or VMs list throws here, and the catch turns that into an empty
                // description.
                return String.Format("Hyper-V get VM metadata task [Host: {0}]\n\n VMs: {1}", strHost, request.VMs.AsDelimitedString(", "));
            }
            catch (Exception exc)
            {
                LogManager.Log("An error occured in HyperVVMGetMetadataTask::GetDescription()");
                LogManager.Log(exc);
                return String.Empty;
            }
            catch
            {
                LogManager.Log("An unknown error occured in HyperVVMGetMetadataTask::GetDescription()");
                return String.Empty;
            }
            finally
            {
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Exposes the same thread field; setting it changes which thread Wait joins.
        /// </summary>
        public Thread HyperVVMGetMetadataThread
        {
            get { return thread; }
            set { thread = value; }
        }
        #endregion
    }
}
