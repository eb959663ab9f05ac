/*
 * A DevExpress user control that shows a message and an "Add Credentials" button for the policy
 * and management group handed to Initialize. Initialize must run first: it stores the group and
 * policy and gives the control a fresh credentials dictionary. A click passes the stored group,
 * policy and that dictionary to SMSchedulerForm, and raises SchedulerModifiedEvent when the dialog
 * returns OK. CommitChanges later swaps in the group the page ends with. SchedulerEnabled and
 * CurrentTask only read the stored policy's schedule.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using GaldaLor.SnapManager;
using TaskScheduler;

#endregion

namespace SnapMgrCoreClient
{
    public class ProtectionSchedulerCtrl2 : XtraUserControl
    {
        #region delegates
        public delegate void SchedulerModifierDelegate(bool bAddScheduler);
        #endregion

        #region events
        /// <summary>
        /// Handlers run synchronously inside the button's click handler, after the dialog has
        /// closed.
        /// </summary>
        public event SchedulerModifierDelegate SchedulerModifiedEvent;
        #endregion

        #region members

        /// <summary>
        /// Group and policy stay null until Initialize runs; a click before then passes nulls to
        /// SMSchedulerForm.
        /// </summary>
        SmMgmtGroup m_group = null;
        SmPolicy m_policy = null;
        Task m_task = null;

        private IContainer components = null;
        private LayoutControlGroup layoutControlGroup5;
        private LayoutControl layoutControl5;
        private DXErrorProvider ErrorProvider;
        private LayoutControlItem layoutControlItem10;
        private GroupControl groupControl1;
        private LabelControl SchedulerLabelControl;
        private SimpleButton SchedulerCredentialsBtn;
        private LayoutControlGroup layoutControlGroup1;

        #endregion

        #region props
        /// <summary>
        /// Keyed by string. Assigning SchedulerCredentials replaces the instance the button hands
        /// to the form, so a caller's dictionary set here gets the entries made on the next click.
        /// </summary>
        private Dictionary<String, SchedulerCredententials> credentials = new Dictionary<string, SchedulerCredententials>();
        public Dictionary<String, SchedulerCredententials> SchedulerCredentials { get { return credentials; } set { credentials = value; } }

        /// <summary>
        /// Whether the policy has a scheduled job: its schedule carries a job name.
        /// </summary>
        public bool SchedulerEnabled
        {
            // A schedule whose TaskName is null or "" counts as no job, just like a missing policy
            // or schedule.
            get { return m_policy != null && m_policy.Schedule != null && !string.IsNullOrEmpty(m_policy.Schedule.TaskName); }
        }

        /// <summary>
        /// The policy's schedule, or null while it has no scheduled job.
        /// </summary>
        public SmSchedule CurrentTask
        {
            // CurrentTask returns null in exactly the cases where SchedulerEnabled is false.
            get { return SchedulerEnabled ? m_policy.Schedule : null; }
        }

        public bool ReplaceScheduleJob { get; set; }

        #endregion

        public ProtectionSchedulerCtrl2()
        {
            InitializeComponent();
        }

        public void Initialize(SmMgmtGroup group, SmPolicy policy)
        {
            m_group = group;
            m_policy = policy;
            // With a null group the label keeps its designer text and the credentials are not
            // reset, but the policy is still stored.
            if (null == m_group)
                return;
            // This text overwrites the label's resource text, which stays only when Initialize
            // gets a null group.
            string labelText = "SMHV identified that new Hyper-V host(s) are added to the Dataset." +
                " In order to replicate the schedule job policies to all the new host(s)," +
                " Administrator needs to provide the scheduler job credentials.\n\n" +
                "Please enter the scheduler job credential by clicking the 'Add Credentials' button";
            SchedulerLabelControl.Text = labelText;
            // A new empty dictionary replaces whatever was gathered or assigned through
            // SchedulerCredentials, so call Initialize before reading credentials, and callers
            // holding the old dictionary won't see later entries.
            this.SchedulerCredentials = new Dictionary<string, SchedulerCredententials>();
        }

        /// <summary>
        /// The schedule and credentials are stored as they are entered (SMSchedulerForm writes
        /// them); committing only takes the dataset the page was left with, whose hosts the next
        /// credentials entered apply to.
        /// </summary>
        public void CommitChanges(SmMgmtGroup group)
        {
            // Only the group changes; the policy and the gathered credentials stay as they are.
            m_group = group;
        }

        private void SchedulerCredentialsBtn_Click(object sender, EventArgs e)
        {
            // The form gets this control's own dictionary instance rather than a copy made here.
            SMSchedulerForm smSchdForm = new SMSchedulerForm(m_group, m_policy, this.SchedulerCredentials);
            // Owners are notified only when the dialog returns OK; cancelling leaves them
            // uninformed.
            if (smSchdForm.ShowDialog() == DialogResult.OK)
            {
                if (SchedulerModifiedEvent != null)
                {
                    // This control only ever raises the event with true.
                    SchedulerModifiedEvent(true);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container owns the ErrorProvider, so disposing it here also releases
            // the provider.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Nesting: root group layoutControlGroup5, then layoutControlGroup1, then
        /// layoutControlItem10, which hosts groupControl1. The group holds the button and the
        /// label; the label is docked to fill the group.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProtectionSchedulerCtrl2));
            this.layoutControlGroup5 = new LayoutControlGroup();
            this.layoutControlGroup1 = new LayoutControlGroup();
            this.layoutControlItem10 = new LayoutControlItem();
            this.groupControl1 = new GroupControl();
            this.SchedulerCredentialsBtn = new SimpleButton();
            this.SchedulerLabelControl = new LabelControl();
            this.layoutControl5 = new LayoutControl();
            this.ErrorProvider = new DXErrorProvider(this.components);
            ((ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((ISupportInitialize)(this.layoutControl5)).BeginInit();
            this.layoutControl5.SuspendLayout();
            ((ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.CustomizationFormText = "layoutControlGroup5";
            this.layoutControlGroup5.GroupBordersVisible = false;
            this.layoutControlGroup5.Items.AddRange(new BaseLayoutItem[] {
                this.layoutControlGroup1});
            this.layoutControlGroup5.Location = new Point(0, 0);
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.Size = new Size(547, 281);
            this.layoutControlGroup5.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup5.Text = "layoutControlGroup5";
            this.layoutControlGroup5.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
                this.layoutControlItem10});
            this.layoutControlGroup1.Location = new Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new Size(547, 281);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.groupControl1;
            this.layoutControlItem10.CustomizationFormText = "layoutControlItem10";
            this.layoutControlItem10.Location = new Point(0, 0);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new Size(547, 281);
            this.layoutControlItem10.Text = "layoutControlItem10";
            this.layoutControlItem10.TextLocation = Locations.Top;
            this.layoutControlItem10.TextSize = new Size(0, 0);
            this.layoutControlItem10.TextToControlDistance = 0;
            this.layoutControlItem10.TextVisible = false;
            // 
            // groupControl1
            // 
            this.groupControl1.AppearanceCaption.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.Controls.Add(this.SchedulerCredentialsBtn);
            this.groupControl1.Controls.Add(this.SchedulerLabelControl);
            this.groupControl1.Location = new Point(5, 5);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new Size(537, 271);
            this.groupControl1.TabIndex = 22;
            this.groupControl1.Text = "SnapMirror Options";
            // 
            // SchedulerCredentialsBtn
            // 
            this.SchedulerCredentialsBtn.Location = new Point(5, 124);
            this.SchedulerCredentialsBtn.Name = "SchedulerCredentialsBtn";
            this.SchedulerCredentialsBtn.Size = new Size(138, 23);
            this.SchedulerCredentialsBtn.TabIndex = 0;
            this.SchedulerCredentialsBtn.Text = "Add Credentials";
            this.SchedulerCredentialsBtn.Click += new EventHandler(this.SchedulerCredentialsBtn_Click);
            // 
            // SchedulerLabelControl
            // 
            this.SchedulerLabelControl.Appearance.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.SchedulerLabelControl.Appearance.Options.UseFont = true;
            this.SchedulerLabelControl.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.SchedulerLabelControl.BorderStyle = BorderStyles.NoBorder;
            this.SchedulerLabelControl.Dock = DockStyle.Fill;
            this.SchedulerLabelControl.Location = new Point(4, 4);
            this.SchedulerLabelControl.Name = "SchedulerLabelControl";
            this.SchedulerLabelControl.Size = new Size(529, 70);
            this.SchedulerLabelControl.TabIndex = 1;
            this.SchedulerLabelControl.Text = resources.GetString("SchedulerLabelControl.Text");
            // 
            // layoutControl5
            // 
            this.layoutControl5.Appearance.DisabledLayoutGroupCaption.ForeColor = SystemColors.GrayText;
            this.layoutControl5.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            this.layoutControl5.Appearance.DisabledLayoutItem.ForeColor = SystemColors.GrayText;
            this.layoutControl5.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            this.layoutControl5.Controls.Add(this.groupControl1);
            this.layoutControl5.Dock = DockStyle.Fill;
            this.layoutControl5.Location = new Point(0, 0);
            this.layoutControl5.Name = "layoutControl5";
            this.layoutControl5.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl5.Root = this.layoutControlGroup5;
            this.layoutControl5.Size = new Size(547, 281);
            this.layoutControl5.TabIndex = 0;
            this.layoutControl5.Text = "layoutControl5";
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // ProtectionSchedulerCtrl2
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl5);
            this.Name = "ProtectionSchedulerCtrl2";
            this.Size = new Size(547, 281);
            ((ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.layoutControl5)).EndInit();
            this.layoutControl5.ResumeLayout(false);
            ((ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
