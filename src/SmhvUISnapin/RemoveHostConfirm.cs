/*
 * Confirmation dialog for removing a host. The constructor puts the host name into the question,
 * and the caller reads the dialog result and DeleteBackups afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SnapMgrCoreResource;

namespace SmhvUISnapin
{
    /// <summary>
    /// Asks whether a host is to be removed, and whether its backups go with it. Yes and No are
    /// the dialog results.
    /// </summary>
    public class RemoveHostConfirm : XtraForm
    {
        private LabelControl MessageLabel;
        private CheckEdit DeleteBackupsCheckEdit;
        private SimpleButton YesButton;
        private SimpleButton NoButton;

        public RemoveHostConfirm(string host)
        {
            InitializeComponent();
            // The label is created in InitializeComponent, so this line must follow it; for host
            // "hv01" it reads "Remove the host hv01?".
            this.MessageLabel.Text = string.Format("Remove the host {0}?", host);
        }

        /// <summary>
        /// True when the user asked for the host's backups to be deleted as well.
        /// </summary>
        public bool DeleteBackups
        {
            get { return DeleteBackupsCheckEdit.Checked; }
        }

        private void InitializeComponent()
        {
            this.MessageLabel = new LabelControl();
            this.DeleteBackupsCheckEdit = new CheckEdit();
            this.YesButton = new SimpleButton();
            this.NoButton = new SimpleButton();
            this.SuspendLayout();
            this.MessageLabel.Location = new Point(12, 15);
            this.MessageLabel.AutoSize = true;
            this.DeleteBackupsCheckEdit.Text = "Delete all backups of this host";
            this.DeleteBackupsCheckEdit.Location = new Point(12, 45);
            this.DeleteBackupsCheckEdit.Width = 300;
            this.YesButton.Text = "Yes";
            this.YesButton.Location = new Point(200, 85);
            this.YesButton.DialogResult = DialogResult.Yes;
            this.NoButton.Text = "No";
            this.NoButton.Location = new Point(285, 85);
            this.NoButton.DialogResult = DialogResult.No;
            this.ClientSize = new Size(372, 120);
            this.Controls.Add(this.MessageLabel);
            this.Controls.Add(this.DeleteBackupsCheckEdit);
            this.Controls.Add(this.YesButton);
            this.Controls.Add(this.NoButton);
            this.AcceptButton = this.YesButton;
            this.CancelButton = this.NoButton;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOVE_HOST_TITLE);
            this.ResumeLayout(false);
        }
    }
}
