/*
 * Holds the post-backup secondary options: whether to update SnapMirror, whether to update
 * SnapVault, and which snapshot label SnapVault should use. The editor event handlers copy the
 * check boxes and combo box into the public properties as the user edits, so callers read state
 * from those properties rather than from the editors. CommitChanges writes the properties into a
 * metadata object without checking them. ValidateControls is where a blank label with SnapVault
 * turned on is rejected, so it belongs before the commit.
 */
using System;
using System.Management;
using System.Management.Automation;
using System.Windows.Forms;
using GaldaLor.SnapManager;
using DevExpress.XtraGrid.Columns;

namespace SnapMgrCoreClient
{
    public partial class SecondaryOptionsControl : UserControl
    {
     
        private  SmMgmtGroup m_Group ;
        private SmMetadata m_SmMetadata;
        public bool UpdateSnapMirror { get; set; }
        public bool UpdateSnapVault { get; set; }
        public string SnapVaultLabel { get; set; }
        
        public SecondaryOptionsControl()
        {
            InitializeComponent();
            
            // The label combo stays disabled until the SnapVault box is checked. SnapVaultLabel
            // starts as an empty string, which gives Trim in ValidateControls and CommitChanges a
            // non-null value.
            SnapVaultLabelsComboBoxEdit.Enabled = false;
            SnapVaultLabel = "";
            UpdateSnapMirror = false;
            UpdateSnapVault = false;
            // Four standard labels are offered, but the editor also accepts typed text, which
            // EditValueChanged picks up as a custom label.
            SnapVaultLabelsComboBoxEdit.Properties.Items.Add("smhv_hourly");
            SnapVaultLabelsComboBoxEdit.Properties.Items.Add("smhv_daily");
            SnapVaultLabelsComboBoxEdit.Properties.Items.Add("smhv_weekly");
            SnapVaultLabelsComboBoxEdit.Properties.Items.Add("smhv_monthly");
        }

      public void Initialize(SmMgmtGroup group, SmMetadata metadata)
        {
            m_Group = group;
            m_SmMetadata = metadata;
           
        }

        private void SnapMirrorcheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSnapMirror = SnapMirrorcheckEdit.Checked;
        }

        /// <summary>
        /// Writes into the metadata passed in, not the one stored by Initialize, and stores the
        /// flags as the strings "true" or "false".
        /// </summary>
        public void CommitChanges(SmMetadata metadata)
        {
            if (UpdateSnapMirror)
                metadata[SmBackupOptionsTags._replication, Types._str]  = "true";
            else
                metadata[SmBackupOptionsTags._replication, Types._str] =  "false";

            if (UpdateSnapVault)
                metadata[SmBackupOptionsTags._replication_snapvault, Types._str] =  "true";
            else
                metadata[SmBackupOptionsTags._replication_snapvault, Types._str] = "false";

            // The label is written even when SnapVault is off, so a label picked before unchecking
            // SnapVault still reaches the metadata.
            metadata[SmBackupMetadata.snapvault_Label,Types._str] = SnapVaultLabel.ToString().Trim();

        }

        /// <summary>
        /// Returns false instead of throwing. The exception only jumps to the shared logging path.
        /// For example, with SnapVault checked and label "  ", the trimmed label is empty, the
        /// combo gets an error marker, the reason is logged, and the result is false.
        /// </summary>
        public bool ValidateControls()
        {
            bool ret = true;

            try
            {
                

                // validate Snap Vault label data validation
                if (UpdateSnapVault && String.IsNullOrEmpty(SnapVaultLabel.Trim()) )
                {
                    string msg = "Enter a valid label to be applied to the SnapVault";
                    dxErrorProvider.SetError(SnapVaultLabelsComboBoxEdit, msg);
                    throw new Exception(msg);
                }


            }
            catch (Exception e)
            {
                LogUtility.WriteLog(String.Format("ValidateControls failed reason = {0}", e.Message));

                ret = false;
            }



            return ret;
        }

        /// <summary>
        /// This handler and EditValueChanged both keep SnapVaultLabel matched to the combo,
        /// covering a picked item and typed text.
        /// </summary>
        private void SnapVaultLabelsComboBoxEdit_SelectedValueChanged(object sender, EventArgs e)
        {
            SnapVaultLabel = SnapVaultLabelsComboBoxEdit.Text.Trim();
        }

        private void SnapVaultLabelsComboBoxEdit_EditValueChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.ComboBoxEdit cbo = (DevExpress.XtraEditors.ComboBoxEdit)sender;
            SnapVaultLabel = cbo.EditValue.ToString().Trim();

        }

        /// <summary>
        /// Assigns the same value as CheckedChanged, so whichever event fires, UpdateSnapMirror
        /// stays current.
        /// </summary>
        private void SnapMirrorcheckEdit_CheckStateChanged(object sender, EventArgs e)
        {
            UpdateSnapMirror = SnapMirrorcheckEdit.Checked;
        }

        private void SnapVaultcheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSnapVault = SnapVaultcheckEdit.Checked;

            // The label combo is usable only while SnapVault updating is on.
            if ((UpdateSnapVault))
                SnapVaultLabelsComboBoxEdit.Enabled = true;
            else
                SnapVaultLabelsComboBoxEdit.Enabled = false;
        }

        private void labelControl1_Click(object sender, EventArgs e)
        {

        }
    }
}
