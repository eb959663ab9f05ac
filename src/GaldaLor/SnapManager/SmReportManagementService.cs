using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// WCF service class over the report files on the hosts' report shares: lists them through the
    /// reports manager and deletes the ones a request names.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class SmReportManagementService : SmServiceProvider, ISmReportManagementService
    {
        public SmGetReportsResponse GetReports(SmGetReportsRequest request)
        {
            return ReportsManager.GetReports(request);
        }

        /// <summary>
        /// Deletes each report file of the request; the files that could not be deleted are
        /// returned.
        /// </summary>
        public SmDeleteReportsResponse DeleteReports(SmDeleteReportsRequest request)
        {
            SmDeleteReportsResponse response = new SmDeleteReportsResponse();
            List<SmReport> reports = new List<SmReport>();
            request.ReportInfo.Reports.ForEach(r => reports.AddRange(r.HostReports));
            request.ReportInfo.ConfigReports.ForEach(r => reports.AddRange(r.HostReports));
            foreach (SmReport report in reports)
            {
                try
                {
                    File.Delete(report.Path);
                }
                catch (Exception ex)
                {
                    LogManager.Log("SmReportManagementService::DeleteReports- " + report.Path, ex);
                    response.DeleteFailedFiles.Add(report.Path);
                }
            }
            return response;
        }
    }
}
