/*
 * Carries a status map for one machine that pairs string keys with SmPgReportInfo values; the map
 * starts null and stays null until something assigns DatasetStatus.
 */
using System.Collections.Generic;
using System;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    public class DatasetStatusOperation : SMOperation
    {
        public Dictionary<String, SmPgReportInfo> DatasetStatus
        {
            get { return m_DatasetStatus; }
            set { m_DatasetStatus = value; }
        }
        Dictionary<String, SmPgReportInfo> m_DatasetStatus = null;

        public DatasetStatusOperation(string szMachineName)
            : base(SMOperationStatus.OperationStarted, szMachineName)
        {
            
        }
    }
}
