/*
 * Base dialog for one settings control. A subclass sizes its control, passes it with a title to
 * InitializeComponent, and implements Commit, which decides whether OK closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SmhvUISnapin
{
    /// <summary>
    /// Dialog that hosts one settings control above OK and Cancel. OK closes it with
    /// DialogResult.OK only when Commit succeeds.
    /// </summary>
    public abstract class HostSettingsForm : XtraForm
    {
        private SimpleButton OKButton;
        private SimpleButton CloseButton;
        private PanelControl ButtonPanel;

        protected void InitializeComponent(string title, Control settingsControl)
        {
            this.OKButton = new SimpleButton();
            this.CloseButton = new SimpleButton();
            this.ButtonPanel = new PanelControl();
            this.SuspendLayout();
            this.OKButton.Text = "OK";
            this.OKButton.Location = new Point(settingsControl.Width - 170, 8);
            this.OKButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            this.CloseButton.Text = "Cancel";
            this.CloseButton.Location = new Point(settingsControl.Width - 85, 8);
            this.CloseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.CloseButton.DialogResult = DialogResult.Cancel;
            this.ButtonPanel.Size = new Size(settingsControl.Width, 40);
            this.ButtonPanel.Dock = DockStyle.Bottom;
            this.ButtonPanel.Controls.Add(this.OKButton);
            this.ButtonPanel.Controls.Add(this.CloseButton);
            settingsControl.Dock = DockStyle.Fill;
            this.Controls.Add(settingsControl);
            this.Controls.Add(this.ButtonPanel);
            this.ClientSize = new Size(settingsControl.Width, settingsControl.Height + 40);
            this.CancelButton = this.CloseButton;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = title;
            this.ResumeLayout(false);
        }

        protected abstract bool Commit();

        private void OKButton_Click(object sender, EventArgs e)
        {
            // A false Commit keeps the dialog open so the user can change the input.
            if (Commit())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }
}
