using System;
using System.Collections.Generic;
using DevExpress.XtraPrinting;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// The report document SMReportForm shows: a page per host holding the text of its report
    /// file, and a bookmark per host. Live reports update a host's text as the file grows.
    /// </summary>
    public class SMReportLayout
    {
        private PrintingSystem printingSystem = new PrintingSystem();
        private string reportName;
        private List<SmReport> reports;
        private Dictionary<string, string> reportTexts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public SMReportLayout(ReportEnum reportEnum, string reportName, List<SmReport> reports, SMReportForm reportForm)
        {
            this.reportName = reportName;
            this.reports = reports ?? new List<SmReport>();
            // Read as the form's polling reads: a finished report under its final name, a
            // missing one answered with a message.
            foreach (SmReport report in this.reports)
            {
                byte[] text = SMReportForm.ReadReportFile(report.Path);
                if (text != null)
                {
                    reportTexts[report.Host] = System.Text.Encoding.Default.GetString(text);
                }
            }
        }

        public PrintingSystem PrintingSystem
        {
            get { return printingSystem; }
        }

        public void UpdateReportText(string hostname, string reportTxt)
        {
            reportTexts[hostname] = reportTxt;
        }

        /// <summary>
        /// Builds the pages and bookmarks again from the texts held now.
        /// </summary>
        public void CreateDocument()
        {
            printingSystem.ClearContent();
            foreach (SmReport report in reports)
            {
                string text;
                reportTexts.TryGetValue(report.Host, out text);
                Page page = new Page(printingSystem.Document.Pages.Count, reportName + " - " + report.Host + Environment.NewLine + text);
                printingSystem.Document.Pages.Add(page);
                printingSystem.Document.BookmarkNodes.Add(new BookmarkNode(report.Host, page));
            }
        }
    }
}
