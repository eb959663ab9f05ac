/*
 * Holds the report to delete and a list of strings for files whose deletion failed, and labels the
 * operation "Delete Reports". DeleteFailedFiles stays null until assigned.
 */
using System.Collections.Generic;
using System;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
	/// <summary>
	/// Operation to delete report. 
	/// </summary>
    public class SMRDeleteReportOperation : SMOperation
    {
        public SmReportInfo ReportInfo { get; set; }
		public List<String> DeleteFailedFiles { get; set; }

        public SMRDeleteReportOperation(String szMachineName)
            : base(SMOperationStatus.OperationStarted, szMachineName)
        {
            base.operationName = "Delete Reports";
        }
    }
}
