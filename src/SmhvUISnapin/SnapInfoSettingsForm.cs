using GaldaLor.SnapManager;
using SnapMgrCoreClient;
using SnapMgrCoreResource;

namespace SmhvUISnapin
{
    /// <summary>
    /// SnapInfo directory of one host, edited in SnapMgrCoreClient's SnapInfoSettingsCtrl and sent to the host
    /// on OK.
    /// </summary>
    public class SnapInfoSettingsForm : HostSettingsForm
    {
        private SnapInfoSettingsCtrl snapInfoSettingsCtrl;

        public SnapInfoSettingsForm(SmHost host)
        {
            this.snapInfoSettingsCtrl = new SnapInfoSettingsCtrl();
            InitializeComponent(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPINFO_DIRECTORY_SETTINGS), this.snapInfoSettingsCtrl);
            this.snapInfoSettingsCtrl.InitializeControls(host);
        }

        protected override bool Commit()
        {
            return snapInfoSettingsCtrl.SetSnapInfoSettings();
        }
    }
}
