/*
 * Defines a file-path object and an operation that pairs it with an import or export mode for one
 * machine. SmImExFilePath wraps a single path string that starts empty. ImportExportOperation
 * declares export as its default mode, but its constructor always replaces that with the mode
 * passed in.
 */
using System;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    public class SmImExFilePath : SmObject
    {
        protected String filePath = string.Empty;

        public SmImExFilePath()
        {
            this.FilePath = string.Empty;
        }

        public String FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }
    }

    public class ImportExportOperation : SMOperation
    {
        SmImExFilePath imExFilePath;
        enumImportExportOperation operationMode = enumImportExportOperation.ExportOperation;

        public ImportExportOperation(enumImportExportOperation operationMode, SmImExFilePath filePath, string sMachineName)
            : base(SMOperationStatus.OperationStarted, sMachineName)
        {
            this.OperationMode = operationMode;
            // The path object is stored by reference, so later changes to its FilePath are seen
            // through this operation.
            this.ImExFilePath = filePath;
        }

        public enumImportExportOperation OperationMode
        {
            get { return operationMode; }
            set { operationMode = value; }
        }

        public SmImExFilePath ImExFilePath
        {
            get { return imExFilePath; }
            set { imExFilePath = value; }
        }
    }
}
