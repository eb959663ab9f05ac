using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DevExpress.XtraPrinting;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// The report document SMReportForm shows: for each host its name, then the text of its
    /// report file. Live reports update a host's text as the file grows.
    /// </summary>
    public class SMReportLayout : Link
    {
        private ReportEnum reportEnum;
        private string reportName;
        private List<SmReport> reports;
        private SMReportForm reportForm;
        private Dictionary<string, string> reportTexts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public SMReportLayout(ReportEnum reportEnum, string reportName, List<SmReport> reports, SMReportForm reportForm)
            : base(new PrintingSystem())
        {
            this.reportEnum = reportEnum;
            this.reportName = reportName;
            this.reports = reports ?? new List<SmReport>();
            this.reportForm = reportForm;
            foreach (SmReport report in this.reports)
            {
                try
                {
                    reportTexts[report.Host] = File.ReadAllText(report.Path);
                }
                catch (Exception ex)
                {
                    LogUtility.WriteLog("SMReportLayout could not read " + report.Path + " reason = " + ex.Message);
                }
            }
        }

        public void UpdateReportText(string hostname, string reportTxt)
        {
            reportTexts[hostname] = reportTxt;
        }

        protected override void CreateDetailArea(BrickGraphics graph)
        {
            float width = graph.ClientPageSize.Width;
            float y = 0;
            using (Font bold = new Font("Tahoma", 9, FontStyle.Bold))
            {
                graph.Font = bold;
                graph.DrawString(reportName, Color.Black, new RectangleF(0, y, width, 20), BorderSide.None);
                y += 24;
                foreach (SmReport report in reports)
                {
                    graph.Font = bold;
                    graph.DrawString(report.Host, Color.Black, new RectangleF(0, y, width, 20), BorderSide.None);
                    y += 20;
                    string text;
                    reportTexts.TryGetValue(report.Host, out text);
                    text = text ?? string.Empty;
                    float height = 14 * (text.Split('\n').Length + 1);
                    graph.Font = reportForm.Font;
                    graph.DrawString(text, Color.Black, new RectangleF(0, y, width, height), BorderSide.None);
                    y += height;
                }
            }
        }
    }
}
