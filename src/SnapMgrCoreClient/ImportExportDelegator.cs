/*
 * Runs a configuration import or export on a background thread. Start reports OperationStarted and
 * the worker calls Run. Run picks the direction from OperationMode, calls the shared import-export
 * manager with the path from ImExFilePath, and sends progress text through CallbackMessage. Run
 * ends with a single SetOperationStatus call carrying OperationDone or OperationFailed.
 */
using System;
using System.ComponentModel;
using GaldaLor.SnapManager;
using SnapMgrHelper;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// Exports the hosts and datasets of this console to a file, or imports them from one.
    /// </summary>
    public class ImportExportDelegator : ThreadDelegator
    {
        public ImportExportDelegator(INonQueueOperation op, ImportExportOperation operation)
            : base(op, operation)
        {
        }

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
            ImportExportOperation ctx = (ImportExportOperation)smoperation;
            try
            {
                SmImportExportManager manager = SmImportExportManager.GetImportExportMgr();
                // Any mode other than ExportOperation is treated as import.
                bool export = ctx.OperationMode == enumImportExportOperation.ExportOperation;
                string path = ctx.ImExFilePath.FilePath;
                operation.CallbackMessage(smoperation, smoperation.MachineName, (export ? "Exporting the configuration to " : "Importing the configuration from ") + path);
                // A false return from the manager is turned into an exception, so it takes the
                // same failure path as a thrown error, with a message such as "Export to <path>
                // failed.".
                if (!(export ? manager.ExportHostDataset(path) : manager.ImportHostDataset(path)))
                {
                    throw new Exception((export ? "Export to " : "Import from ") + path + " failed.");
                }
                operation.CallbackMessage(smoperation, smoperation.MachineName, (export ? "Export" : "Import") + " completed.");
                smoperation.OperationStatus = SMOperationStatus.OperationDone;
            }
            catch (Exception e)
            {
                smoperation.OperationResult = SmExceptionHandler.ProcessError(e);
                LogUtility.WriteLog("Exception caught in ImportExportDelegator.Run " + e.Message);
                // The fault's message is also sent as a callback, so the caller sees the failure
                // text in the progress stream before the status changes.
                operation.CallbackMessage(smoperation, smoperation.MachineName, smoperation.OperationResult.Message);
                smoperation.OperationStatus = SMOperationStatus.OperationFailed;
            }
            operation.SetOperationStatus(smoperation);
        }
    }
}
