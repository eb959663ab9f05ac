/*
 * Dialog for choosing the dataset a virtual machine moves to. The constructor builds a labelled
 * combo box and hands it to the base dialog. It then fills the box from
 * HostManagementNode.GetProtectionGroups, skipping the current dataset, and OK succeeds only once
 * a name is chosen.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GaldaLor.SnapManager;

namespace SmhvUISnapin
{
    /// <summary>
    /// Picks the dataset a virtual machine is moved to. The list holds every dataset but the
    /// current one.
    /// </summary>
    public class ModifyPGResourceForm : HostSettingsForm
    {
        private PanelControl GroupPanel;
        private LabelControl GroupLabel;
        private ComboBoxEdit GroupComboBoxEdit;

        public ModifyPGResourceForm(string currentGroupName)
        {
            this.GroupPanel = new PanelControl();
            this.GroupLabel = new LabelControl();
            this.GroupComboBoxEdit = new ComboBoxEdit();
            this.GroupLabel.Text = "Dataset:";
            this.GroupLabel.Location = new Point(12, 15);
            this.GroupLabel.AutoSize = true;
            this.GroupComboBoxEdit.Location = new Point(80, 12);
            this.GroupComboBoxEdit.Width = 250;
            this.GroupPanel.Size = new Size(350, 50);
            this.GroupPanel.Controls.Add(this.GroupLabel);
            this.GroupPanel.Controls.Add(this.GroupComboBoxEdit);
            // Must follow the sizing of the panel, because the base dialog takes its own size and
            // its button positions from the panel's 350 by 50.
            InitializeComponent("Move to dataset", this.GroupPanel);

            List<SmMgmtGroup> groups = HostManagementNode.GetProtectionGroups();
            // A null list leaves the combo box empty, and then OK never closes the dialog.
            if (groups != null)
            {
                foreach (SmMgmtGroup group in groups)
                {
                    // The match ignores case, so a current name of "Gold" also drops "gold" from
                    // the list.
                    if (group.Name.ToLower() != currentGroupName.ToLower())
                    {
                        this.GroupComboBoxEdit.Properties.Items.Add(group.Name);
                    }
                }
            }
        }

        /// <summary>
        /// The chosen dataset's name, empty when none is chosen.
        /// </summary>
        public string ProtectionGroupName
        {
            get { return GroupComboBoxEdit.Text; }
        }

        protected override bool Commit()
        {
            return ProtectionGroupName.Length > 0;
        }
    }
}
