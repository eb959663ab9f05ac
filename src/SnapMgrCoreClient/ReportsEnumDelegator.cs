/*
 * Retrieves report listings from the local report management service on a background worker,
 * narrowed by whichever filters the ReportsEnumOperation context sets. Start publishes started and
 * launches the worker. Run builds an SmGetReportsRequest, attaches a progress handler, calls
 * GetReports and stores resp.ReportInfo on the context before publishing done. Failures publish
 * failed, with an SmFault for ordinary exceptions, and the progress handler is detached in finally
 * for every outcome.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Management;

using SnapDrive;
using GaldaLor.SnapManager;
using SnapMgrHelper;

namespace SnapMgrCoreClient
{
    public class ReportsEnumDelegator : ThreadDelegator
    {
        public ReportsEnumDelegator(INonQueueOperation op, ReportsEnumOperation operation)
            : base(op, operation)
        {
        }

        public override bool Start()
        {
            base.Start();

            // ret is never changed, so Start returns true even when launching the worker throws;
            // that failure is only logged.
            bool ret = true;

            try
            {
                smoperation.OperationStatus = SMOperationStatus.OperationStarted;
                operation.SetOperationStatus(smoperation);

                worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

                worker.RunWorkerAsync();
            }
            catch (Exception exc)
            {
                LogUtility.WriteLog("ReportsEnum::Start failed to execute reason = " + exc.Message);
            }

            return ret;
        }


        public override void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        { }

        public override void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            Run();
        }


        //
        //Enumerates Reports
        //
        public override void Run()
        {
            try
            {
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "iMaginary";

                // A direct cast, so a context of another type throws InvalidCastException, which
                // the general catch reports as failed.
                ReportsEnumOperation ctx = (ReportsEnumOperation)smoperation;

                //create the request
                SmGetReportsRequest req = new SmGetReportsRequest();

                // include reports of specific optype
                if (!string.IsNullOrEmpty(ctx.reportType))
                {
                    req.Filter[SmKeys._op_type, Types._str] = ctx.reportType;
                }

                // include reports of specific result type
                if (!string.IsNullOrEmpty(ctx.resultType))
                {
                    req.Filter[OpTempdata._repornamefilter, Types._str] = ctx.resultType;
                }

                // include reports from specific number of days in past
                if (ctx.days > 0)
                {
                    // For days of 7 the filter gets the string "7" under the integer type; zero or
                    // a negative value adds no day filter.
                    req.Filter[OpTempdata._repordaysfilter, Types._int] = ctx.days.ToString();
                }

                // include reports corresponding to a specific policy group id
                if (!string.IsNullOrEmpty(ctx.PGId))
                {
                    // Policy group id and name are independent, so setting both adds two filters
                    // to the request.
                    req.Filter[SmBackupMetadata.pg_id, Types._str] = ctx.PGId;
                }

                // include reports corresponding to a specific policy group name
                if (!string.IsNullOrEmpty(ctx.PGName))
                {
                    req.Filter[SmBackupMetadata.pg_name, Types._str] = ctx.PGName;
                }

                // include reports corresponding to a specific VM Guid
                if (!string.IsNullOrEmpty(ctx.VmId))
                {
                    req.Filter[SmKeys._vm_id, Types._str] = ctx.VmId;
                }

                // include reports corresponding to a specific host name
                if (!string.IsNullOrEmpty(ctx.Host))
                {
                    req.Filter[SmKeys._host_name, Types._str] = ctx.Host;
                }

                // Filters left unset are simply absent, so a context with none set sends a request
                // with an empty filter.
                SnapManagerServer srv = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));

                SnapMgrSubscriptionClient stub = SnapMgrSubscriptionServiceClientFactory.CreateInstance(srv);
                // The handler is attached only if the factory returns a client; without one the
                // report request still goes ahead, just without progress relaying.
                if (stub != null)
                {
                    stub.ProgressEvent += new OperationProgress(ReportsEnumDelegator_ProgressEvent);
                }

                operation.CallbackMessage(smoperation, smoperation.MachineName, "Starting ReportsEnumDelegator operation");

                ReportManagementServiceClient client = ReportManagementServiceClientFactory.CreateInstance(srv);

                // Without a client or channel no request is made and no final status is published.
                if (client != null && client.channel != null)
                {
                    //issue the server request
                    SmGetReportsResponse resp = client.channel.GetReports(req);

                    //return the reports to the Result node           
                    ctx.reportInfo = resp.ReportInfo;
                    operation.CallbackMessage(smoperation, smoperation.MachineName, "ReportsEnumDelegator done");
                    // Done is published after reportInfo is stored, so a listener reacting to it
                    // finds the reports on the context.
                    smoperation.OperationStatus = SMOperationStatus.OperationDone;
                    operation.SetOperationStatus(smoperation);
                }
            }
            catch (ThreadAbortException e)
            {
                // An abort marks the operation failed without storing a fault.
                LogUtility.WriteLog("ThreadAbortException caught in ReportsEnumDelegator.Run " + e.Message);
                smoperation.OperationStatus = SMOperationStatus.OperationFailed;
                operation.SetOperationStatus(smoperation);
            }
            catch (Exception e)
            {
                //error occured
                SmFault fault = SmExceptionHandler.ProcessError(e);

                // The fault is stored before the failed status is published, so listeners can read
                // it when notified.
                smoperation.OperationResult = fault;
                LogUtility.WriteLog("Exception caught in ReportsEnumDelegator.Run " + e.Message);
                smoperation.OperationStatus = SMOperationStatus.OperationFailed;
                operation.SetOperationStatus(smoperation);
            }
            finally
            {
                // Runs for every outcome; the handler is detached through a client obtained again
                // from the factory, since the try block's stub is out of scope.
                SnapManagerServer srv = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                SnapMgrSubscriptionServiceClientFactory.CreateInstance(srv).ProgressEvent -= new OperationProgress(ReportsEnumDelegator_ProgressEvent);
            }
        }

        /// <summary>
        /// Relays each progress event's host and message to the operation as a callback message.
        /// </summary>
        private void ReportsEnumDelegator_ProgressEvent(SmEventMessage evt)
        {
            operation.CallbackMessage(smoperation, evt.Id.Host, evt.Message);
        }
    }
}
