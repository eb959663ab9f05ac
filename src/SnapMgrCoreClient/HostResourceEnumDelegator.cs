/*
 * Fetches one host's resource list on a background worker and stores it on the shared operation.
 * Start sets smoperation to Started, reports it through operation, and then queues a
 * BackgroundWorker whose DoWork handler calls Run off the calling thread. Run sends a
 * host-resource request built from the operation's SmHostInfo to the resource manager and copies
 * the reply into SMchildobjects. It then reports Done, or reports Failed if anything throws.
 */
using System;
using System.Text;

using DevExpress.Utils;
using DevExpress.LookAndFeel;

using GaldaLor.SnapManager;
using SnapMgrCoreResource;

namespace SnapMgrCoreClient
{
    public class HostResourceEnumDelegator : ThreadDelegator
    {
        public HostResourceEnumDelegator(INonQueueOperation op, ResourceEnumOperation operation): base(op, operation)
        {
        }

        public override bool Start()
        {
            base.Start();

            // Result is never reassigned, so Start returns true even when the setup below throws;
            // that failure is only logged and shown in a message box.
            bool Result = true;

            try
            {
                // Started is reported here, before RunWorkerAsync, so it comes ahead of the Done
                // or Failed status that Run reports from the worker thread.
                smoperation.OperationStatus = SMOperationStatus.OperationStarted;

                operation.SetOperationStatus(smoperation);

                worker = new System.ComponentModel.BackgroundWorker();
                worker.DoWork += new System.ComponentModel.DoWorkEventHandler(worker_DoWork);
                worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

                worker.RunWorkerAsync();
            }
            catch (System.Exception e)
            {
                LogUtility.WriteLog("ResourceEnumeration::Start failed reason = " + e.Message);

                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(
                                            MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV),
                                            e.Message);
            }

            return Result;
        }

        public override void worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {

        }

        public override void worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            Run();
        }

        public override void Run()
        {
            try
            {
                UserLookAndFeel.Default.SkinName = "iMaginary";

                // The cast throws if smoperation is not a ResourceEnumOperation, and the general
                // catch then reports Failed.
                ResourceEnumOperation op = (ResourceEnumOperation)smoperation;

                SmGetHostResourceRequest request = new SmGetHostResourceRequest();
                request.SmHostInfo = op.SmHostInfo;

                SmGetHostResourceResponse response = new SmGetHostResourceResponse();
                
                response = SmResourceManager.GetResourceManager().GetHostResources(request);
                
                // The result is stored before Done is reported, so a listener that reacts to Done
                // can already read SMchildobjects.
                op.SMchildobjects = response.ResourceInfo;

                smoperation.OperationStatus = SMOperationStatus.OperationDone;

                operation.SetOperationStatus(smoperation);

            }
            catch (System.Threading.ThreadAbortException ex)
            {
                // Under the .NET Framework a ThreadAbortException is raised again when this catch
                // block ends, so the Failed status has to be reported inside it.
                LogUtility.WriteLog("ThreadAbortException caught in HostResourceEnumDelegator.Run " + ex.Message);

                smoperation.OperationStatus = SMOperationStatus.OperationFailed;

                operation.SetOperationStatus(smoperation);
            }
            catch (System.Exception ex)
            {
                LogUtility.WriteLog("Exception caught in HostResourceEnumDelegator.Run " + ex.Message);

                smoperation.OperationStatus = SMOperationStatus.OperationFailed;

                operation.SetOperationStatus(smoperation);
            }
        }
    }

}
