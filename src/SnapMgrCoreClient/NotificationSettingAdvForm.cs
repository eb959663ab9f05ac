/*
 * Shows three check boxes, filled from the three flags of the notification settings object the
 * caller passes in. OK copies the boxes back into that same object, so the caller sees the change
 * without a return value. Cancel closes the form through its own DialogResult and leaves the
 * object as it was.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// The advanced e-mail notification settings: attach the operation report, verbose output,
    /// notify only when an operation fails. OK writes them back into the settings it was given.
    /// </summary>
    public class NotificationSettingAdvForm : XtraForm
    {
        private SmNotifyInfo notifyInfo;
        private CheckEdit AttachReportCheckEdit;
        private CheckEdit VerboseCheckEdit;
        private CheckEdit OnlyOnFailureCheckEdit;
        private SimpleButton OKButton;
        private SimpleButton CancelButton1;

        public NotificationSettingAdvForm(SmNotifyInfo notifyInfo)
        {
            this.notifyInfo = notifyInfo;
            // This must run before the three assignments below, because it creates the check boxes
            // they set. With a null object the boxes stay unchecked.
            InitializeComponent();
            if (notifyInfo != null)
            {
                AttachReportCheckEdit.Checked = notifyInfo.OperationReportAttached;
                VerboseCheckEdit.Checked = notifyInfo.VerborseOutput;
                OnlyOnFailureCheckEdit.Checked = notifyInfo.NotificationOnlyWhenOPFails;
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            if (notifyInfo != null)
            {
                notifyInfo.OperationReportAttached = AttachReportCheckEdit.Checked;
                notifyInfo.VerborseOutput = VerboseCheckEdit.Checked;
                notifyInfo.NotificationOnlyWhenOPFails = OnlyOnFailureCheckEdit.Checked;
            }
            // Setting DialogResult closes a modal form, and it is set even when there is no object
            // to write to.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.AttachReportCheckEdit = new CheckEdit();
            this.VerboseCheckEdit = new CheckEdit();
            this.OnlyOnFailureCheckEdit = new CheckEdit();
            this.OKButton = new SimpleButton();
            this.CancelButton1 = new SimpleButton();
            this.SuspendLayout();
            this.AttachReportCheckEdit.Text = "Attach the operation report";
            this.AttachReportCheckEdit.SetBounds(12, 12, 300, 20);
            this.VerboseCheckEdit.Text = "Verbose output";
            this.VerboseCheckEdit.SetBounds(12, 38, 300, 20);
            this.OnlyOnFailureCheckEdit.Text = "Notify only when an operation fails";
            this.OnlyOnFailureCheckEdit.SetBounds(12, 64, 300, 20);
            this.OKButton.Text = "OK";
            this.OKButton.SetBounds(156, 100, 75, 23);
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            this.CancelButton1.Text = "Cancel";
            this.CancelButton1.SetBounds(237, 100, 75, 23);
            this.CancelButton1.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.CancelButton1;
            this.ClientSize = new System.Drawing.Size(324, 135);
            this.Controls.AddRange(new Control[] { this.AttachReportCheckEdit, this.VerboseCheckEdit, this.OnlyOnFailureCheckEdit, this.OKButton, this.CancelButton1 });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Advanced Notification Settings";
            this.ResumeLayout(false);
        }
    }
}
