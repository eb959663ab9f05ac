/*
 * Dialog for changing a backup's retention type. The constructor builds a labelled combo box,
 * hands it to the base dialog, lists every SmRetentionType name, and preselects the value held in
 * the backup's metadata. OK succeeds only when some text is chosen.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;
using GaldaLor.SnapManager;
using SnapMgrCoreResource;

namespace SmhvUISnapin
{
    /// <summary>
    /// Picks a new retention type for one backup; it starts at the backup's current type.
    /// </summary>
    public class ModifyRetentionTypeForm : HostSettingsForm
    {
        private PanelControl RetentionPanel;
        private LabelControl RetentionLabel;
        private ComboBoxEdit RetentionComboBoxEdit;

        public ModifyRetentionTypeForm(SmObject selectedObject, SmBackup backup)
        {
            this.RetentionPanel = new PanelControl();
            this.RetentionLabel = new LabelControl();
            this.RetentionComboBoxEdit = new ComboBoxEdit();
            this.RetentionLabel.Text = "Retention type:";
            this.RetentionLabel.Location = new Point(12, 15);
            this.RetentionLabel.AutoSize = true;
            this.RetentionComboBoxEdit.Location = new Point(110, 12);
            this.RetentionComboBoxEdit.Width = 200;
            this.RetentionPanel.Size = new Size(330, 50);
            this.RetentionPanel.Controls.Add(this.RetentionLabel);
            this.RetentionPanel.Controls.Add(this.RetentionComboBoxEdit);
            // The panel's 330 by 50 size fixes the dialog's size and button positions, so it is
            // set before this call.
            InitializeComponent(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_MODFIY_RETENTION_TYPE_RECOVERY), this.RetentionPanel);

            // Enum.GetNames returns the names sorted by their underlying values, which sets the
            // order of the list.
            foreach (string name in Enum.GetNames(typeof(SmRetentionType)))
            {
                this.RetentionComboBoxEdit.Properties.Items.Add(name);
            }
            // Preselection happens only when the backup and that metadata entry both exist;
            // otherwise the combo box starts empty.
            if (backup != null && backup.Metadata[SmBackupOptionsTags._backupIdentificationTag] != null)
            {
                this.RetentionComboBoxEdit.SelectedItem = backup.Metadata[SmBackupOptionsTags._backupIdentificationTag].Value;
            }
        }

        /// <summary>
        /// The chosen retention type's name.
        /// </summary>
        public string RetentionTypeName
        {
            get { return RetentionComboBoxEdit.Text; }
        }

        protected override bool Commit()
        {
            return RetentionTypeName.Length > 0;
        }
    }
}
