using GaldaLor.SnapManager;
using SnapMgrCoreClient;
using SnapMgrCoreResource;

namespace SmhvUISnapin
{
    /// <summary>
    /// Report directory of one host, edited in SnapMgrCoreClient's ReportSettingsCtrl and sent to the host on
    /// OK.
    /// </summary>
    public class ReportSettingsForm : HostSettingsForm
    {
        private ReportSettingsCtrl reportSettingsCtrl;

        public ReportSettingsForm(SmHost host)
        {
            this.reportSettingsCtrl = new ReportSettingsCtrl();
            InitializeComponent(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REPORT_DIRECTORY_SETTINGS), this.reportSettingsCtrl);
            this.reportSettingsCtrl.InitializeControls(host);
        }

        protected override bool Commit()
        {
            return reportSettingsCtrl.SetReportSettings();
        }
    }
}
