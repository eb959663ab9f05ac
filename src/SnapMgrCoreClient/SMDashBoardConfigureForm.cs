/*
 * Shows two number boxes filled from the stored dashboard settings. After OK the caller reads
 * their values as ints through the two properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SnapMgrHelper;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// Edits the dashboard's job history days and refresh interval (minutes, 0 for none). It
    /// starts at the stored values; the caller stores the new ones.
    /// </summary>
    public class SMDashBoardConfigureForm : XtraForm
    {
        /// <summary>
        /// History days used while none are stored.
        /// </summary>
        private const int DEFAULT_HISTORY_DAYS = 100;

        private LabelControl DaysLabel;
        private LabelControl RefreshLabel;
        private NumericUpDown DaysUpDown;
        private NumericUpDown RefreshUpDown;
        private SimpleButton OKButton;
        private SimpleButton CloseButton;

        public SMDashBoardConfigureForm()
        {
            InitializeComponent();
            int days = SMConfigData.RecentJobDays;
            // InitializeComponent has already set the 1 to 365 range. The stored value is clamped
            // into that range because NumericUpDown throws on a value outside it: a stored 400
            // gives 365, and 0 or -5 gives 100.
            this.DaysUpDown.Value = days > 0 ? Math.Min(days, (int)this.DaysUpDown.Maximum) : DEFAULT_HISTORY_DAYS;
            // Same clamping into 0 to 1440: -3 gives 0 and 2000 gives 1440.
            this.RefreshUpDown.Value = Math.Min(Math.Max(SMConfigData.RefreshDuration, 0), (int)this.RefreshUpDown.Maximum);
        }

        public int RecentJobHistoryDays
        {
            get { return (int)DaysUpDown.Value; }
        }

        public int RefreshDuration
        {
            get { return (int)RefreshUpDown.Value; }
        }

        private void InitializeComponent()
        {
            this.DaysLabel = new LabelControl();
            this.RefreshLabel = new LabelControl();
            this.DaysUpDown = new NumericUpDown();
            this.RefreshUpDown = new NumericUpDown();
            this.OKButton = new SimpleButton();
            this.CloseButton = new SimpleButton();
            this.SuspendLayout();
            this.DaysLabel.Text = "Job history (days):";
            this.DaysLabel.Location = new Point(12, 15);
            this.DaysLabel.AutoSize = true;
            this.DaysUpDown.Location = new Point(180, 12);
            this.DaysUpDown.Minimum = 1;
            this.DaysUpDown.Maximum = 365;
            this.RefreshLabel.Text = "Refresh interval (minutes):";
            this.RefreshLabel.Location = new Point(12, 45);
            this.RefreshLabel.AutoSize = true;
            this.RefreshUpDown.Location = new Point(180, 42);
            this.RefreshUpDown.Maximum = 1440;
            this.OKButton.Text = "OK";
            this.OKButton.Location = new Point(140, 85);
            this.OKButton.DialogResult = DialogResult.OK;
            this.CloseButton.Text = "Cancel";
            this.CloseButton.Location = new Point(225, 85);
            this.CloseButton.DialogResult = DialogResult.Cancel;
            this.ClientSize = new Size(312, 120);
            this.Controls.Add(this.DaysLabel);
            this.Controls.Add(this.DaysUpDown);
            this.Controls.Add(this.RefreshLabel);
            this.Controls.Add(this.RefreshUpDown);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CloseButton);
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.CloseButton;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Text = "Configure Dashboard";
            this.ResumeLayout(false);
        }
    }
}
