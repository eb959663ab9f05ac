/*
 * Wizard form for mounting a backup. The constructor builds three pages and writes the chosen
 * virtual machine and backup on the welcome page, leaving either name empty when it is null.
 * GetWizard returns the WizardControl.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using GaldaLor.SnapManager;

namespace SmhvUISnapin
{
    /// <summary>
    /// Wizard opened by the Mount action for a backup of the selected virtual machine. It shows
    /// the selection; Finish and Cancel close it.
    /// </summary>
    public class SFRWizard : XtraForm
    {
        private WizardControl SFRWizardControl;
        private WelcomeWizardPage WelcomePage;
        private WizardPage OptionsPage;
        private WizardPage SummaryPage;
        private LabelControl SelectionLabel;

        public SFRWizard(SmObject selectedObject, SmBackup backup)
        {
            InitializeComponent();
            // Follows InitializeComponent because SelectionLabel only exists afterwards.
            this.SelectionLabel.Text = string.Format("Virtual machine: {0}\nBackup: {1}",
                selectedObject == null ? "" : selectedObject.Name, backup == null ? "" : backup.BackupName);
        }

        public WizardControl GetWizard()
        {
            return SFRWizardControl;
        }

        private void InitializeComponent()
        {
            this.SFRWizardControl = new WizardControl();
            this.WelcomePage = new WelcomeWizardPage();
            this.OptionsPage = new WizardPage();
            this.SummaryPage = new WizardPage();
            this.SelectionLabel = new LabelControl();
            this.SuspendLayout();
            this.SelectionLabel.Location = new Point(20, 20);
            this.SelectionLabel.AutoSize = true;
            this.WelcomePage.Text = "Mount a backup";
            this.WelcomePage.Controls.Add(this.SelectionLabel);
            this.OptionsPage.Text = "Options";
            this.SummaryPage.Text = "Summary";
            this.SFRWizardControl.Pages.AddRange(new BaseWizardPage[] { this.WelcomePage, this.OptionsPage, this.SummaryPage });
            this.SFRWizardControl.Dock = DockStyle.Fill;
            this.ClientSize = new Size(500, 360);
            this.Controls.Add(this.SFRWizardControl);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Mount Wizard";
            this.ResumeLayout(false);
        }
    }
}
