using GaldaLor.SnapManager;
using SnapMgrCoreClient;
using SnapMgrCoreResource;

namespace SmhvUISnapin
{
    /// <summary>
    /// Notification settings of one host, edited in SnapMgrCoreClient's NotificationSettingsCtrl and sent to
    /// the host on OK.
    /// </summary>
    public class NotificationSettingsForm : HostSettingsForm
    {
        private NotificationSettingsCtrl notificationSettingsCtrl;

        public NotificationSettingsForm(SmHost host)
        {
            this.notificationSettingsCtrl = new NotificationSettingsCtrl();
            InitializeComponent(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_NOTIFICATION_SETTINGS), this.notificationSettingsCtrl);
            this.notificationSettingsCtrl.InitializeControls(host);
        }

        protected override bool Commit()
        {
            return notificationSettingsCtrl.CommitData() && notificationSettingsCtrl.SetNotificationData(false);
        }
    }
}
