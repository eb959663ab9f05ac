/*
 * Fetches the registered hosts on a background thread and hands them back through the operation.
 * Start reports OperationStarted, then the worker calls Run. Run talks only to the local server,
 * optionally asks it to refresh host status, stores the host list in the operation and reports
 * OperationDone or OperationFailed. SetOperationStatus is called once at the end of Run on either
 * path, on the worker thread.
 */
using System;
using System.ComponentModel;
using GaldaLor.SnapManager;
using SnapMgrHelper;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// Reads the managed hosts and their status from the local server, having it refresh the
    /// status first when the operation asks for that.
    /// </summary>
    public class HostStatusRefreshDelegator : ThreadDelegator
    {
        public HostStatusRefreshDelegator(INonQueueOperation op, HostStatusRefreshOperation operation)
            : base(op, operation)
        {
        }

        /// <summary>
        /// Returns true at once; the result arrives later through SetOperationStatus.
        /// </summary>
        public override bool Start()
        {
            smoperation.OperationStatus = SMOperationStatus.OperationStarted;
            operation.SetOperationStatus(smoperation);
            worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerAsync();
            return true;
        }

        public override void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            Run();
        }

        public override void Run()
        {
            HostStatusRefreshOperation ctx = (HostStatusRefreshOperation)smoperation;
            try
            {
                SnapManagerServer srv = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                HostRegistrationMgmtServiceClient client = HostRegistrationMgmtServiceClientFactory.CreateInstance(srv);
                // The refresh comes before the read, so the returned list reflects the refreshed
                // status.
                if (ctx.RefreshHostStatus)
                {
                    client.channel.RefreshHostStatus(new SmRefreshHostRequest());
                }
                ctx.HostList = client.channel.GetRegisteredHosts(new SmGetRegisteredHostsRequest()).HostInfo.Hosts;
                smoperation.OperationStatus = SMOperationStatus.OperationDone;
            }
            catch (Exception e)
            {
                // On failure, HostList keeps whatever it held before and the fault is placed in
                // OperationResult.
                smoperation.OperationResult = SmExceptionHandler.ProcessError(e);
                LogUtility.WriteLog("Exception caught in HostStatusRefreshDelegator.Run " + e.Message);
                smoperation.OperationStatus = SMOperationStatus.OperationFailed;
            }
            operation.SetOperationStatus(smoperation);
        }
    }
}
