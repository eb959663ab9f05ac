using System;
using System.Collections.Generic;
using SnapMgrHelper;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Lists the report files on the hosts' report shares (\\host\SMReports\type) through
    /// ReportHelper's SmPgReports and SmConfigReports, narrowed by the request's filter.
    /// </summary>
    public class ReportsManager
    {
        /// <summary>
        /// The filter may name an operation type (backup, restore, config; none or allreports for
        /// all), a host, a dataset name, a VM name, a result and a number of days. Without a host
        /// the managed hosts and this machine are searched.
        /// </summary>
        public static SmGetReportsResponse GetReports(SmGetReportsRequest request)
        {
            SmGetReportsResponse response = new SmGetReportsResponse();
            try
            {
                LogManager.Log("ReportsManager::GetReports-Enter");
                SmOperationData filter = request.Filter;
                string strType = filter[SmKeys._op_type, Types._str];
                string strHost = filter[SmKeys._host_name, Types._str];

                List<string> lstHosts = new List<string>();
                if (string.IsNullOrEmpty(strHost))
                {
                    foreach (string host in SmHostRegistrationManager.GetManagedHostNames(true, false))
                    {
                        AddReportHost(host, lstHosts);
                    }
                    AddReportHost(Environment.MachineName, lstHosts);
                }
                else
                {
                    AddReportHost(strHost, lstHosts);
                }

                bool bAll = string.IsNullOrEmpty(strType) || strType == SmOpTypes._allreports;
                if (bAll || strType == SmOpTypes._backup)
                {
                    SmPgReports pgReports = new SmPgReports();
                    pgReports.Initialize(lstHosts, filter[SmBackupMetadata.pg_name, Types._str], SmOpTypes._backup, filter);
                    response.ReportInfo.Reports.AddRange(pgReports.GetPgReportInfo(filter).Reports);
                }
                if (bAll || strType == SmOpTypes._restore)
                {
                    // Restore reports are named after the VM as SmRecovery names them.
                    string strVm = filter[SmKeys._vm_id, Types._str];
                    string strName = string.IsNullOrEmpty(strVm) ? string.Empty : SMReportUtility.ModifiyVMNameForReport(strVm + CommonDef._seperator);
                    SmPgReports vmReports = new SmPgReports();
                    vmReports.Initialize(lstHosts, strName, SmOpTypes._restore, filter);
                    response.ReportInfo.Reports.AddRange(vmReports.GetPgReportInfo(filter).Reports);
                }
                if (bAll || strType == SmOpTypes._config)
                {
                    SmConfigReports configReports = new SmConfigReports();
                    configReports.Initialize(lstHosts, SmOpTypes._config, filter);
                    response.ReportInfo.ConfigReports.AddRange(configReports.GetConfigReportInfo(filter).ConfigReports);
                }
                return response;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing the get reports request.", ex, request.Context);
                return response;
            }
            finally
            {
                LogManager.Log("ReportsManager::GetReports-Exit");
            }
        }

        /// <summary>
        /// Adds the hosts that keep the reports of this host: the nodes when it names a cluster,
        /// else the host itself. Names already listed are not added again.
        /// </summary>
        public static void AddReportHost(string host, List<string> lstHosts)
        {
            List<string> lstNodes = null;
            string strClusterName = string.Empty;
            try
            {
                SMWMIClusterWrapper clusterWrapper = new SMWMIClusterWrapper(host);
                if (!clusterWrapper.IsClusterSystem(out strClusterName, out lstNodes) || strClusterName.ToLower() != host.ToLower())
                {
                    lstNodes = null;
                }
            }
            catch (Exception ex)
            {
                LogManager.Log("ReportsManager::AddReportHost- cluster check failed for " + host, ex);
                lstNodes = null;
            }

            foreach (string name in lstNodes ?? new List<string> { host })
            {
                if (!lstHosts.Exists(h => h.ToLower() == name.ToLower()))
                {
                    lstHosts.Add(name);
                }
            }
        }
    }
}
