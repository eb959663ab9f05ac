/*
 * Deletes reports through the server at this machine's local address, on a background worker, and
 * hands progress back to the operation. Start reports the started status, then Run makes the
 * request and reports done or failed. The files the server could not delete are kept on the
 * operation object for the caller to read once the final status arrives.
 */
using System;
using System.ComponentModel;
using GaldaLor.SnapManager;
using SnapMgrHelper;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// Deletes the operation's reports on the local server and keeps the files it could not delete.
    /// </summary>
    public class SMRDeleteReportDelegator : ThreadDelegator
    {
        public SMRDeleteReportDelegator(INonQueueOperation op, SMRDeleteReportOperation operation)
            : base(op, operation)
        {
        }

        public override bool Start()
        {
            smoperation.OperationStatus = SMOperationStatus.OperationStarted;
            operation.SetOperationStatus(smoperation);
            worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            // Start returns true at once. The outcome arrives only through the later
            // SetOperationStatus call in Run.
            worker.RunWorkerAsync();
            return true;
        }

        public override void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            Run();
        }

        public override void Run()
        {
            SMRDeleteReportOperation ctx = (SMRDeleteReportOperation)smoperation;
            try
            {
                SnapManagerServer srv = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                SmDeleteReportsRequest request = new SmDeleteReportsRequest();
                request.ReportInfo = ctx.ReportInfo;
                // The status becomes done only after the reply has been read. An exception from
                // connecting or from the call skips to the catch instead.
                ctx.DeleteFailedFiles = ReportManagementServiceClientFactory.CreateInstance(srv).channel.DeleteReports(request).DeleteFailedFiles;
                smoperation.OperationStatus = SMOperationStatus.OperationDone;
            }
            catch (Exception e)
            {
                smoperation.OperationResult = SmExceptionHandler.ProcessError(e);
                LogUtility.WriteLog("Exception caught in SMRDeleteReportDelegator.Run " + e.Message);
                smoperation.OperationStatus = SMOperationStatus.OperationFailed;
            }
            // This runs on both paths, so the operation always hears a final status, done or
            // failed.
            operation.SetOperationStatus(smoperation);
        }
    }
}
