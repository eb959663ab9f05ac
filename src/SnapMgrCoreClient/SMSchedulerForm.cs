/*
 * Edits a policy's schedule task name and the account used for a group's hosts. It writes both
 * into the objects and the dictionary the caller passed, and only when OK passes its check. The
 * name box starts with the policy's existing task name or, failing that, a name built from the
 * group and the policy.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// Asks for the scheduled job's name and the account it runs as on the dataset's hosts. OK
    /// names the policy's schedule and stores the account for every host of the dataset.
    /// </summary>
    public class SMSchedulerForm : XtraForm
    {
        private SmMgmtGroup m_group;
        private SmPolicy m_policy;
        private Dictionary<String, SchedulerCredententials> m_credentials;
        private TextEdit TaskNameTextEdit;
        private TextEdit UserNameTextEdit;
        private TextEdit PasswordTextEdit;
        private SimpleButton OKButton;
        private SimpleButton CancelButton1;

        public SMSchedulerForm(SmMgmtGroup group, SmPolicy policy, Dictionary<String, SchedulerCredententials> credentials)
        {
            m_group = group;
            m_policy = policy;
            m_credentials = credentials;
            InitializeComponent();
            if (m_policy != null && m_policy.Schedule != null && !string.IsNullOrEmpty(m_policy.Schedule.TaskName))
            {
                TaskNameTextEdit.Text = m_policy.Schedule.TaskName;
            }
            else if (m_group != null && m_policy != null)
            {
                // Example: group G1 and policy Daily give G1_Daily.
                TaskNameTextEdit.Text = m_group.Name + "_" + m_policy.Name;
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Both fields must hold more than spaces. If not, the form stays open, because
            // DialogResult is not set.
            if (TaskNameTextEdit.Text.Trim().Length == 0 || UserNameTextEdit.Text.Trim().Length == 0)
            {
                TaskDialog.MessageBox(Text, "Enter the job name and the user name.");
                return;
            }
            if (m_policy != null)
            {
                if (m_policy.Schedule == null)
                {
                    // A policy without a schedule gets a new one so the name has somewhere to go.
                    m_policy.Schedule = new SmSchedule();
                }
                m_policy.Schedule.TaskName = TaskNameTextEdit.Text.Trim();
            }
            if (m_group != null && m_credentials != null)
            {
                foreach (SmObject host in m_group.Children)
                {
                    // Entries are keyed by host name, so an existing entry for a host is replaced,
                    // and every host gets the same account. The user name is trimmed, but the
                    // password is kept exactly as typed.
                    m_credentials[host.Name] = new SchedulerCredententials(UserNameTextEdit.Text.Trim(), PasswordTextEdit.Text);
                }
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.TaskNameTextEdit = new TextEdit();
            this.UserNameTextEdit = new TextEdit();
            this.PasswordTextEdit = new TextEdit();
            this.OKButton = new SimpleButton();
            this.CancelButton1 = new SimpleButton();
            LabelControl taskLabel = new LabelControl();
            LabelControl userLabel = new LabelControl();
            LabelControl passwordLabel = new LabelControl();
            this.SuspendLayout();
            taskLabel.Text = "Job name:";
            taskLabel.SetBounds(12, 15, 90, 20);
            this.TaskNameTextEdit.SetBounds(108, 12, 220, 20);
            userLabel.Text = "User name:";
            userLabel.SetBounds(12, 41, 90, 20);
            this.UserNameTextEdit.SetBounds(108, 38, 220, 20);
            passwordLabel.Text = "Password:";
            passwordLabel.SetBounds(12, 67, 90, 20);
            this.PasswordTextEdit.SetBounds(108, 64, 220, 20);
            this.PasswordTextEdit.Properties.UseSystemPasswordChar = true;
            this.OKButton.Text = "OK";
            this.OKButton.SetBounds(172, 100, 75, 23);
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            this.CancelButton1.Text = "Cancel";
            this.CancelButton1.SetBounds(253, 100, 75, 23);
            this.CancelButton1.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.CancelButton1;
            this.ClientSize = new System.Drawing.Size(340, 135);
            this.Controls.AddRange(new Control[] { taskLabel, this.TaskNameTextEdit, userLabel, this.UserNameTextEdit, passwordLabel, this.PasswordTextEdit, this.OKButton, this.CancelButton1 });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Scheduler Credentials";
            this.ResumeLayout(false);
        }
    }
}
