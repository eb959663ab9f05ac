using GaldaLor.SnapManager;
using SnapMgrCoreClient;

namespace SmhvUISnapin
{
    /// <summary>
    /// Storage connections of one host, edited in SnapMgrCoreClient's StorageConnectionControl and saved to the
    /// host on OK. A load or save error is shown in a message box.
    /// </summary>
    public class StorageConnectionSettingsForm : HostSettingsForm
    {
        private StorageConnectionControl storageConnectionControl;

        public StorageConnectionSettingsForm(SmHost host)
        {
            string sError;
            this.storageConnectionControl = new StorageConnectionControl();
            InitializeComponent("Storage Connection Settings", this.storageConnectionControl);
            if (!this.storageConnectionControl.LoadControls(host, out sError))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(sError);
            }
        }

        protected override bool Commit()
        {
            string sError;
            if (!storageConnectionControl.SaveData(out sError))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(sError);
                return false;
            }
            return true;
        }
    }
}
