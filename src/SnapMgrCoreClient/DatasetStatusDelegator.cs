/*
 * Builds, for each dataset, the newest finished backup report known to the local server, on a
 * background worker. Start publishes started and runs Run on a BackgroundWorker. Run calls
 * UpdateDatasetStatus, which enumerates backup-type reports through SMReportsEnumCommand and keeps
 * the latest one per dataset, and then publishes done. Errors inside UpdateDatasetStatus are
 * logged and swallowed, so Run still reports done with whatever entries were collected. Only an
 * exception that escapes that method makes Run report failed with an SmFault.
 */
using System;
using System.Collections.Generic;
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
    public class DatasetStatusDelegator : ThreadDelegator
    {             
        public DatasetStatusDelegator(INonQueueOperation op, DatasetStatusOperation operation)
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

                // Run executes on a thread-pool thread; the caller sees its outcome only through
                // SetOperationStatus.
                worker.RunWorkerAsync();
            }
            catch (Exception exc)
            {
                LogUtility.WriteLog("ReportsEnum::Start failed to execute reason = " + exc.Message);
            }

            return ret;
        }


        public override void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        public override void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            Run();
        }


        //
        //Updates the dataset status
        //
        public override void Run()
        {
            try
            {
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "iMaginary";

                DatasetStatusOperation ctx = smoperation as DatasetStatusOperation;

                // Because UpdateDatasetStatus catches its own exceptions, reaching the next line
                // does not mean the enumeration succeeded.
                UpdateDatasetStatus();

                smoperation.OperationStatus = SMOperationStatus.OperationDone;
                operation.SetOperationStatus(smoperation);
            }
            catch (ThreadAbortException e)
            {
                LogUtility.WriteLog("ThreadAbortException caught in DatasetStatusDelegator.Run " + e.Message);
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
                LogUtility.WriteLog("Exception caught in DatasetStatusDelegator.Run " + e.Message);
                smoperation.OperationStatus = SMOperationStatus.OperationFailed;
                operation.SetOperationStatus(smoperation);
            }
        } //run


        /// <summary>
        /// Replaces ctx.DatasetStatus with a fresh dictionary keyed by dataset name, so no entry
        /// from an earlier run survives.
        /// </summary>
        private void UpdateDatasetStatus()
        {
            LogUtility.WriteLog("UpdateDatasetStatus called");

            DatasetStatusOperation ctx = smoperation as DatasetStatusOperation;
            ctx.DatasetStatus = new Dictionary<string,SmPgReportInfo>();
            ctx.DatasetStatus.Clear();

            // The command always targets the local server, on the port PortHelper returns for it.
            SMReportsEnumCommand cmd = new SMReportsEnumCommand(new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST)));
            try
            {
                cmd.reportType = SmOpTypes._backup;
                // If Execute returns false or yields no report list, the dictionary stays empty
                // and Run still reports done.
                if (cmd.Execute() && cmd.reportInfo != null && cmd.reportInfo.Reports != null)
                {
                    foreach (SmPgReportInfo info in cmd.reportInfo.Reports)
                    {
                        // Reports whose path ends in running.txt, compared in lower case, are
                        // skipped, so an in-progress report never becomes a dataset's status.
                        if (!info.Report.ToLower().EndsWith("running.txt"))
                        {                            
                            // The report path is parsed into the dataset name and time used for
                            // keying and comparing.
                            SplitReportPathObject report = new SplitReportPathObject(info.Report);
                            if (ctx.DatasetStatus.ContainsKey(report.strDataset))
                            {
                                SmPgReportInfo current = ctx.DatasetStatus[report.strDataset];
                                SplitReportPathObject currentReport = new SplitReportPathObject(current.Report);
                                // Only a strictly later time replaces the stored report: for a
                                // dataset seen first with an earlier report and then a later one,
                                // the later one is kept, while a report with an equal time leaves
                                // the first one in place.
                                if (report.dtTime > currentReport.dtTime)
                                    ctx.DatasetStatus[report.strDataset] = info; 
                            }
                            else
                            ctx.DatasetStatus[report.strDataset] = info; 
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including a report path that cannot be parsed, ends the loop early
                // and keeps only the entries gathered before it.
                LogUtility.WriteLog("UpdateDatasetStatus thrown an exception reason = " + e.Message);
            }
            finally
            {
                LogUtility.WriteLog("UpdateDatasetStatus returned");
            }
        }
    }    
}
