/*
 * Drives a dataset create-or-modify wizard. The constructor picks create or modify mode from
 * whether a group is passed, preloads the existing dataset names and trims the designer's page
 * list. Page events carry user input into m_group: Basic Details commits name and description,
 * Resources commits members, and the optional Scheduling page commits policies. Entering
 * Validation fills a grid from the member control's checks, Summary lists what will be saved, and
 * entering Status starts a ProtectionCreateOperation through a delegator. Progress comes back
 * through the INonQueueOperation callbacks, which move onto the UI thread before they update the
 * status tree and re-enable the Close button.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraWizard;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.IO;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Diagnostics;
using System.Management.Automation;
using System.Security.Principal;
using System.Text.RegularExpressions;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// A wizard to display dataset operations.
    /// This wizard lets user create a dataset.
    /// User provides a dataset name and a provides set of members.
    /// New members can be configured or exiting members can be selected.
    /// The operation status is displayed to the user in status windows.
    /// </summary>
    public partial class ProtectionGroupMgmtWizard : DevExpress.XtraEditors.XtraForm,GaldaLor.SnapManager.INonQueueOperation
    {     
        /// <summary>
        /// The group being built or edited. In create mode it is a fresh object; in modify mode it
        /// is the caller's own instance, so page commits change the caller's object directly. It is
        /// also handed to the operation and to the status tree.
        /// </summary>
        GaldaLor.SnapManager.SmMgmtGroup m_group;

        /// <summary>
        /// Get's the Current Created Dataset
        /// This will be valid only after dialog is closed.
        /// </summary>
        public GaldaLor.SnapManager.SmMgmtGroup CurrentGroup
        {
            get
            {
                return this.m_group;
            }
        }

        /// <summary>
        /// Clone of the group object
        /// This is required while performing the modify operation
        /// </summary>
        private GaldaLor.SnapManager.SmMgmtGroup m_previousgroup;

        /// <summary>
        /// Null in create mode, and in modify mode a clone taken before any page commits.
        /// IsValidSchedulerPolicyPresent reads only this copy, so the schedule-related options can
        /// appear only when modifying.
        /// </summary>
        public GaldaLor.SnapManager.SmMgmtGroup PreviousGroup
        {
            get
            {
                return this.m_previousgroup;
            }
        }

        /// <summary>
        /// Set once in the constructor: PGCreateOperation when no group is passed,
        /// PGModifyOperation otherwise. It skips name validation in modify mode, picks the summary
        /// text and is handed to the operation.
        /// </summary>
        private enumProtectionGroupOperation wizardMode;

        /// <summary>
        /// Existing datasets read from the local server in the constructor and used for the
        /// case-insensitive duplicate-name check. It stays null if the enumeration command reports
        /// failure.
        /// </summary>
        private List<GaldaLor.SnapManager.SmMgmtGroup> currentGroup;

        /// <summary>
        /// Rebuilt each time the Validation page is entered, then read back by the Report button.
        /// </summary>
        private System.Data.DataTable validateDataTable;
        /// <summary>
        /// Extra command button that is shown only on the Validation page; see
        /// SMWizardControl1_CustomizeCommandButtons.
        /// </summary>
        private DevExpress.XtraWizard.WizardButton reportButton;
        /// <summary>
        /// Reused buffer of report lines, cleared at the start of each report.
        /// </summary>
        private List<string> ReportData = new List<string>();

        /// <summary>
        /// File name inside the user temp folder; each report overwrites the previous one.
        /// </summary>
        private readonly string ReportFile = "Validation Report.txt";

        /// <summary>
        /// Passing null starts the create flow. Passing a group starts the modify flow: the name
        /// box is locked to the existing name and a clone is kept as PreviousGroup.
        /// </summary>
        public ProtectionGroupMgmtWizard(GaldaLor.SnapManager.SmMgmtGroup group)
        {
            // Must run first, because every later step touches designer-created controls.
            InitializeComponent();

            LoadToolTips();

            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.SMWizardControl1.HeaderImage = (System.Drawing.Image)SnapMgrCoreResource.SnapMgrResourceAccessor.GetImage("WizardImage48x48");
            this.pictureEdit2.EditValue = (System.Drawing.Image)SnapMgrCoreResource.SnapMgrResourceAccessor.GetImage("WizardImageCenter");

            // The update-policies option stays hidden unless modify mode finds, below, a policy
            // with a scheduled task.
            UpdateSchedulePoliciesCheckBox.Visible = false;
            UpdateSchedulePolicyLabel.Visible = false;
            pictureEdit1.Visible = false;

            if (group == null)
            {
                wizardMode = enumProtectionGroupOperation.PGCreateOperation;
                m_group = new GaldaLor.SnapManager.SmMgmtGroup();
                m_previousgroup = null;
            }
            else
            {
                this.WelcomeWizardPage.DescriptionText = "This wizard will help you modify an existing dataset.";
                wizardMode = enumProtectionGroupOperation.PGModifyOperation;
                m_group = group;
                // The clone is taken before any page commits, so the operation can later compare
                // the old and new membership and policies.
                m_previousgroup = m_group.Clone() as GaldaLor.SnapManager.SmMgmtGroup;
                this.GroupNameTextEditBox.Enabled = false;
                this.GroupNameTextEditBox.Text = this.m_group.Name;
                this.Text = "Modify Dataset Wizard";
                this.GroupDescriptionTextEditBox.Text = m_group.Description;

                // This reads PreviousGroup, which was assigned just above, so the order of these
                // steps matters.
                if (IsValidSchedulerPolicyPresent())
                {
                    UpdateSchedulePoliciesCheckBox.Visible = true;
                    UpdateSchedulePolicyLabel.Visible = true;
                    pictureEdit1.Visible = true;
                    pictureEdit1.EditValue = (Image)SnapMgrCoreResource.SnapMgrResourceAccessor.GetImage("icon_info");
                }
            }

            CreateCustomizeButton();

            // The designer puts the Scheduling page at index 3. It is taken out here, and
            // ShowschedulePage builds a fresh one when needed. The null field is what
            // IsSchedulerPageAdded checks. After this the list is Welcome, Basic Details,
            // Resources, Validation, Summary, Status.
            this.SMWizardControl1.Controls.Remove(this.SchedulePolicyWizardPage);
            this.SMWizardControl1.Pages.Remove(SchedulePolicyWizardPage);
            this.SMWizardControl1.SelectedPageIndex = 0;
            this.SchedulePolicyWizardPage = null;

            // Rebuilds the wizard navigation after the page list changed.
            this.SMWizardControl1.ResetLinks();

            this.SMWizardControl1.SelectedPageChanged += new WizardPageChangedEventHandler(SMWizardControl1_SelectedPageChanged);
            this.SetGridViewAppearance(this.SummaryDetailsGridView);

            // Lists existing datasets from the local server, on its looked-up port, to fill the
            // name drop-down and currentGroup. If the command fails, the drop-down stays empty.
            GaldaLor.SnapManager.SnapManagerServer server = new GaldaLor.SnapManager.SnapManagerServer(GaldaLor.SnapManager.PortConstants.LOCALHOST, GaldaLor.SnapManager.PortHelper.GetPortHelper().GetPort(GaldaLor.SnapManager.PortConstants.LOCALHOST));
            SMProtectionGroupEnumCommand command = new SMProtectionGroupEnumCommand(server);
            if (command.Execute())
            {
                currentGroup = command.ProtectionGroups;
                foreach (GaldaLor.SnapManager.SmMgmtGroup mgmtGroup in currentGroup)
                {
                    GroupNameTextEditBox.Properties.Items.Add(mgmtGroup.Name);
                }
            }

            // Runs after m_group and wizardMode are final, so the member control sees the right
            // group and mode.
            pgSelectMembersCtrl1.Initialize(this.m_group, this.wizardMode);
            pgSelectMembersCtrl1.ModifyResourceEvent += new PGSelectMembersCtrl.ModifyResourceDelegate(pgSelectMembersCtrl1_ModifyResourceEvent);
        }

        /// <summary>
        /// Commit the schogdule policies
        /// </summary>
        private void SchedulePolicyWizardPage_PageCommit(object sender, EventArgs e)
        {
            // Writes the schedule chosen on the page into m_group when the page is committed.
            protectionSchedulerCtrl2.CommitChanges(this.m_group);
        }

        /// <summary>
        /// Returns true when any policy in PreviousGroup has a schedule with a non-empty TaskName.
        /// The loop keeps going after a match so that every match is logged. In create mode
        /// PreviousGroup is null, so the result is false.
        /// </summary>
        private bool IsValidSchedulerPolicyPresent()
        {
            GaldaLor.SnapManager.LogManager.Log("IsValidSchedulerPolicyPresent called");

            bool isValidScheduler = false;

            if (PreviousGroup != null)
            {
                foreach (GaldaLor.SnapManager.SmPolicy policy in PreviousGroup.Policies)
                {
                    if ((policy.Schedule != null) && (string.IsNullOrEmpty(policy.Schedule.TaskName) == false))
                    {
                        isValidScheduler = true;
                        string message = string.Format("valid scheduler job found for policy = {0} scheduler name = {1}",policy.Name,policy.Schedule.TaskName);
                        GaldaLor.SnapManager.LogManager.Log(message);
                    }
                }
            }

            GaldaLor.SnapManager.LogManager.Log(string.Format("IsValidSchedulerPolicyPresent returned value = {0}",isValidScheduler));

            return isValidScheduler;
        }

        /// <summary>
        /// This event will get called when there is a modification in Resources selected by user
        /// We will enable/disable the Schedule page according to this modification
        /// </summary>
        /// <param name="smhost"></param>
        /// <param name="resourceObject"></param>
        /// <param name="bAdd"></param>
        private void pgSelectMembersCtrl1_ModifyResourceEvent(GaldaLor.SnapManager.SmObject smhost, GaldaLor.SnapManager.SmObject resourceObject, bool bAdd)
        {
            // Acts only when the previous group has a scheduled policy and the Scheduling page is
            // not yet in the list. bNewResourceAdded becomes true when the changed resource's host
            // matches, case-insensitively, one of the previous group's top-level children, and the
            // page is added only when no match is found. Example: with previous hosts H1 and H2, a
            // change under H3 finds no match and adds the page, while a change under h1 matches
            // and passes false.
            if ((IsValidSchedulerPolicyPresent()) && (IsSchedulerPageAdded() == false))
            {
                //Here we need to find what is the modification done
                //user added a new resource/resource was removed

                bool bNewResourceAdded = false;

                if (PreviousGroup != null)
                {
                    //find the host
                    foreach (GaldaLor.SnapManager.SmObject ho in PreviousGroup.Children)
                    {
                        if (ho.Name.ToLower() == smhost.Name.ToLower())
                        {
                            bNewResourceAdded = true;
                            break;
                        }
                    }
                }
                ShowschedulePage(bNewResourceAdded == false);
            }
        }

        /// <summary>
        /// Finds whether the Scheduler page is already added in the wizard control or not.
        /// </summary>
        /// <returns></returns>
        private bool IsSchedulerPageAdded()
        {
            // Null after the constructor removes the designer page; non-null once ShowschedulePage
            // has built a page.
            if (SchedulePolicyWizardPage == null)
            {
                return false;
            }

            // The field can still hold a page that ShowschedulePage(false) detached, so list
            // membership is checked as well.
            if (this.SMWizardControl1.Pages.Contains(SchedulePolicyWizardPage) == false)
            {
                return false;
            }

            return true;
            
        }

        /// <summary>
        /// Method called to show scheduler page in the Wizard control
        /// </summary>
        public void ShowschedulePage(bool bAdd)
        {
            // Each add builds a new page and a new scheduler control and replaces both fields, so
            // callers check IsSchedulerPageAdded first to avoid a second copy. Index 3 places
            // Scheduling right after Resources and before Validation.
            if (bAdd)
            {
                SchedulePolicyWizardPage = new WizardPage();
                SchedulePolicyWizardPage.Hide();
                SchedulePolicyWizardPage.Visible = false;
                this.SMWizardControl1.Controls.Add(SchedulePolicyWizardPage);
                this.SMWizardControl1.Pages.Insert(3, SchedulePolicyWizardPage);

                // The new control replaces the designer-created protectionSchedulerCtrl2, so later
                // reads of SchedulerCredentials see this instance.
                protectionSchedulerCtrl2 = new ProtectionSchedulerCtrl2();
                SchedulePolicyWizardPage.Controls.Add(protectionSchedulerCtrl2);

                this.SchedulePolicyWizardPage.DescriptionText = "Specify the scheduling policy for the backup.";
                this.SchedulePolicyWizardPage.Name = "SchedulePolicyWizardPage";
                this.SchedulePolicyWizardPage.Size = new System.Drawing.Size(480, 322);
                this.SchedulePolicyWizardPage.Text = "Scheduling";

                //
                // protectionSchedulerCtrl2
                //
                this.protectionSchedulerCtrl2.Dock = System.Windows.Forms.DockStyle.Fill;
                this.protectionSchedulerCtrl2.Location = new System.Drawing.Point(0, 0);
                this.protectionSchedulerCtrl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                this.protectionSchedulerCtrl2.Name = "protectionSchedulerCtrl2";
                this.protectionSchedulerCtrl2.SchedulerCredentials = null;
                this.protectionSchedulerCtrl2.Size = new System.Drawing.Size(480, 322);
                this.protectionSchedulerCtrl2.TabIndex = 1;


                // Update the control layout and properties
                this.SMWizardControl1.Refresh();
                // Recomputes page bounds and links so the inserted page gets its size and appears
                // in the navigation.
                this.SMWizardControl1.UpdatePagesBounds();
                SchedulePolicyWizardPage.Show();
                SchedulePolicyWizardPage.Text = "Scheduling";
                SchedulePolicyWizardPage.Visible = true;
                SMWizardControl1.ResetLinks();
                // Handlers are wired after the page is in the list. PageCommit pushes the schedule
                // into m_group, and SchedulerModifiedEvent drives the Next button.
                SchedulePolicyWizardPage.PageCommit += new System.EventHandler(this.SchedulePolicyWizardPage_PageCommit);
                // Loads the new control from the current state of m_group.
                protectionSchedulerCtrl2.Initialize(this.m_group, null);
                protectionSchedulerCtrl2.SchedulerModifiedEvent += new ProtectionSchedulerCtrl2.SchedulerModifierDelegate(protectionSchedulerCtrl2_SchedulerModifiedEvent);
                
            }
            else
            {
                //remove the page
                this.SMWizardControl1.Controls.Remove(SchedulePolicyWizardPage);
                // The field still points at the detached page; IsSchedulerPageAdded then reports
                // false through its list check.
                this.SMWizardControl1.Pages.Remove(SchedulePolicyWizardPage);
            }
        }

        /// <summary>
        /// This will be called when user creates/deletes scheduler credentials
        /// We need to enable/disable Next button accordingly
        /// </summary>
        /// <param name="bAddScheduler"></param>
        private void protectionSchedulerCtrl2_SchedulerModifiedEvent(bool bAddScheduler)
        {
            // Next is enabled only while the scheduler control reports credentials added, which
            // matches the check made when the Scheduling page is entered.
            SetNextButtonState(bAddScheduler);
        }

        /// <summary>
        /// Set's the Property of grid view for the data.
        /// </summary>
        /// <param name="view"></param>
        private void SetGridViewAppearance(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            // Applied to the summary grid in the constructor. It turns on even and odd row styling
            // and a row focus rectangle, with cell multi-selection and inverted selection.
            view.OptionsView.EnableAppearanceEvenRow = true;
            view.OptionsView.EnableAppearanceOddRow = true;
            view.OptionsSelection.EnableAppearanceFocusedCell = false;
            view.OptionsSelection.EnableAppearanceHideSelection = false;
            view.OptionsSelection.EnableAppearanceFocusedCell = false;
            view.OptionsSelection.EnableAppearanceFocusedRow = false;
            
            view.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            view.OptionsSelection.MultiSelect = true;
            view.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            view.OptionsSelection.InvertSelection = true;
        }

        /// <summary>
        /// Sets the status of Finish buttonon the wizards.
        /// </summary>
        /// <param name="state"></param>
        private void SetFinishButtonState(bool state)
        {
            // Looks up the non-public instance field btnFinish on SMWizardControl by name and
            // toggles its Enabled. If that field is not found, GetField returns null and the next
            // line throws.
            System.Reflection.FieldInfo field = typeof(SMWizardControl).GetField("btnFinish", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            WizardButton finish = (WizardButton)field.GetValue(SMWizardControl1);
            finish.Enabled = state;
        }

        /// <summary>
        /// Sets the status of Next buttonon the wizards.
        /// </summary>
        /// <param name="state"></param>
        private void SetNextButtonState(bool state)
        {
            // Uses the same reflection lookup as SetFinishButtonState, for the field btnNext.
            System.Reflection.FieldInfo field = typeof(SMWizardControl).GetField("btnNext", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            WizardButton next = (WizardButton)field.GetValue(SMWizardControl1);
            next.Enabled = state;
        }

        /// <summary>
        /// Any time the wizard page selection is changed this event handler will be called
        /// This will lets us know the state of the wizard.
        /// So we can populate the controls for the next page.
        /// </summary>
        private void SMWizardControl1_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            // This test stands apart from the chain below, so entering Validation also reaches the
            // final else and resets the Next caption.
            if (e.Page == ValidateSummaryWizardPage)
            {
                ShowValidationSummary();
            }

            if (e.Page == SummaryWizardPage)
            {
                ShowSummary();
                // On Summary the Next button is relabeled Finish; pressing it moves to Status, and
                // entering Status runs the operation.
                this.SMWizardControl1.NextText = "&Finish";
                if (wizardMode == enumProtectionGroupOperation.PGCreateOperation)
                {
                    this.SummaryLabel.Text = "You have completed the create dataset wizard. To create a dataset click the finish button. You can view the results of create operation in the status window.";                
                }
                else if (wizardMode == enumProtectionGroupOperation.PGModifyOperation)
                {
                    this.SummaryLabel.Text = "You have completed the modify dataset wizard. To modify the dataset click the finish button. You can view the results of modify operation in the status window.";                
                }
			}
            else if (e.Page == SchedulePolicyWizardPage)
            {
                // Next stays disabled until scheduler credentials exist;
                // protectionSchedulerCtrl2_SchedulerModifiedEvent re-enables it later.
                if (protectionSchedulerCtrl2.SchedulerCredentials == null ||
                    protectionSchedulerCtrl2.SchedulerCredentials.Count == 0)
                {
                    SetNextButtonState(false);
                }
                else
                {
                    SetNextButtonState(true);
                }
            }
            else if (e.Page == StatusWizardPage)
            {
                // Locks the page: no Back, no Cancel, navigation disabled, and the relabeled Close
                // button stays off until SetOperationStatus sees the operation end.
                SMWizardControl1.FinishText = "&Close";
                SMWizardControl1.ResetLinks();
                SMWizardControl1.ItemsVisible = ItemsVisibility.Disabled;
                this.StatusWizardPage.AllowBack = false;
                this.SetFinishButtonState(false);
                this.StatusWizardPage.AllowCancel = false;                

                try
                {
                    // The operation gets m_group with all commits applied, the pre-edit clone, the
                    // update-policies choice, the mode and the scheduler credentials. If
                    // Scheduling was never added, protectionSchedulerCtrl2 is still the designer
                    // instance, whose SchedulerCredentials the designer set to null.
                    ProtectionCreateOperation operation = new ProtectionCreateOperation("localhost", this.m_group);
                    operation.PreviousGroup = this.PreviousGroup;
                    operation.ForceUpdatePolicy = this.UpdateSchedulePoliciesCheckBox.Checked;
                    operation.OperationMode = this.wizardMode;
                    operation.SchedulerCredentials = protectionSchedulerCtrl2.SchedulerCredentials;
                    ProtectionGroupCreateDelegator createDelegator = new ProtectionGroupCreateDelegator(this, operation);
                    // The delegator takes this form as its callback target; results come back
                    // through SetOperationStatus and the CallbackMessage overloads.
                    createDelegator.Start();
                }
                catch (Exception ex)
                {
                    // A failure while setting up or starting the operation is only logged here.
                    GaldaLor.SnapManager.LogUtility.WriteLog("EnumHostPGMembers failed reason = " + ex.Message);
                }
                      
            }
            else
            {
                // Any other page, including Validation, restores the normal Next caption after
                // Summary changed it.
                this.SMWizardControl1.NextText = "&Next >";
            }

        }

        /// <summary>
        /// Populates the values for the summary grid.
        /// </summary>
        private void ShowSummary()
        {
            // A fresh two-column table is built on each visit, so going back, editing and
            // returning shows current data.
            System.Data.DataTable details = new System.Data.DataTable("Details");
            System.Data.DataColumn milestone = new System.Data.DataColumn("Key");
            milestone.Caption = "Key";
            milestone.ReadOnly = true;
            details.Columns.Add(milestone);
            System.Data.DataColumn result = new System.Data.DataColumn("Value");
            result.Caption = "Value";
            result.ReadOnly = true;
            details.Columns.Add(result);
            // The columns are created from the table before it is bound, so that AllowEdit can be
            // turned off on the named columns.
            SummaryDetailsGridView.PopulateColumns(details);
            DevExpress.XtraGrid.Columns.GridColumn keyColumn = SummaryDetailsGridView.Columns["Key"];
            keyColumn.OptionsColumn.AllowEdit = false;
            DevExpress.XtraGrid.Columns.GridColumn valueColumn = SummaryDetailsGridView.Columns["Value"];
            valueColumn.OptionsColumn.AllowEdit = false;

            details.Rows.Add(new object[] { SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_PROTECTION_GROUP_NAME) + ":", this.m_group.Name });
            details.Rows.Add(new object[] { SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_PROTECTION_GROUP_DESCRIPTION) + ":", m_group.Description });
            
            // A single-value row that serves as a heading; its Value cell stays empty.
            details.Rows.Add(new object[] { SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_PROTECTION_GROUP_MEMBERS) + " (grouped by parent host) " });

            // Members are listed by parent host: one host row, then one row per child with an
            // empty Key. Example: host H1 with V1 and V2 gives the rows "host label: H1", then ""
            // V1, then "" V2.
            foreach (GaldaLor.SnapManager.SmObject groupObj in m_group.Children)
            {
				details.Rows.Add(new object[] { SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_HOST_NAME) + ":", groupObj.Name});

                foreach (GaldaLor.SnapManager.SmObject child in groupObj.Children)
                {
                    details.Rows.Add(new object[] { "", child.Name });
                }
            }

            this.SummaryDetailsGrid.DataSource = details;
        }

        /// <summary>
        /// Validation Summary of Dataset.
        /// </summary>
        private void ShowValidationSummary()
        {
            // Next is held disabled while the checks run and is re-enabled at the end whatever the
            // outcome, so warnings never block moving on.
            SetNextButtonState(false);
            if (validateDataTable != null)
            {
                validateDataTable.Rows.Clear();
            }
            // A new table is made on every visit. The report reads this field, so it reflects the
            // latest run.
            validateDataTable = new System.Data.DataTable("Validation Details");

            System.Data.DataColumn milestone = new System.Data.DataColumn("Key");
            milestone.ColumnName = "Key";
            milestone.Caption = "Validations";
            milestone.ReadOnly = true;
            validateDataTable.Columns.Add(milestone);
            System.Data.DataColumn result = new System.Data.DataColumn("Value");
            result.ColumnName = "Value";
            result.Caption = "Remarks";
            result.ReadOnly = true;
            validateDataTable.Columns.Add(result);
            // Columns are created from the table and then it is bound, so the named columns can be
            // made read-only just below.
            ValidateSummaryDetailsGridView.PopulateColumns(validateDataTable);
            ValidateSummaryDetailsGridControl.DataSource = validateDataTable;

            this.ValidateSummaryDetailsGridView.OptionsView.EnableAppearanceEvenRow = false;
            this.ValidateSummaryDetailsGridView.OptionsView.EnableAppearanceOddRow = true;
            this.ValidateSummaryDetailsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;

            ValidateSummaryDetailsGridView.Columns["Key"].OptionsColumn.ReadOnly = true;
            ValidateSummaryDetailsGridView.Columns["Key"].OptionsColumn.AllowEdit = false;
            ValidateSummaryDetailsGridView.Columns["Value"].OptionsColumn.ReadOnly = true;
            ValidateSummaryDetailsGridView.Columns["Value"].OptionsColumn.AllowEdit = false;


            // The wait cursor and the refresh calls let the page paint before the validation call
            // runs.
            Cursor old = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            this.Invalidate();
            this.SMWizardControl1.Refresh();
            this.SMWizardControl1.UpdatePagesBounds();
            this.SMWizardControl1.ResetLinks();

            // Each key is a comma-separated name, and its value is that entry's warning list.
            // Entries with no warnings add no rows.
            Dictionary<string, List<string>> vmsValidationWarnings = this.pgSelectMembersCtrl1.ValidateSelectedResources();
            bool isAllValid = true;
            foreach(var vmValidationWarnings in vmsValidationWarnings)
            {
                var vm = vmValidationWarnings.Key;
                var warnings = vmValidationWarnings.Value;
                var nameParts = vm.Split(',');

                if (warnings.Count != 0)
                {
                    isAllValid = false;
                    // For key "A,B" with warnings w1 and w2, the rows are: A alone; B with Invalid
                    // and an error mark on its first cell; then w1 and w2, each in the Remarks
                    // column with an error mark. The key must contain a comma, because
                    // nameParts[1] is read.
                    validateDataTable.Rows.Add(new object[] { nameParts[0] });
                    validateDataTable.Rows.Add(new object[] { nameParts[1], "Invalid" }).SetColumnError(0, "Invalid VM contains validation warnings, please address for this VM.");
                    foreach (var validationWarning in warnings)
                        validateDataTable.Rows.Add(new object[] { "", validationWarning }).SetColumnError(1, "Validation warning");
                }
            }

            // Reached only when no entry had warnings, including when the member control returns
            // nothing. The empty rows frame the single Valid line.
            if (isAllValid)
            {
                validateDataTable.Rows.Add(new object[] { string.Empty });
                validateDataTable.Rows.Add(new object[] { "Valid", "All VMs in this dataset are valid." });
                validateDataTable.Rows.Add(new object[] { string.Empty });
            }

            SetNextButtonState(true);

            this.Invalidate();
            this.SMWizardControl1.Refresh();
            this.SMWizardControl1.UpdatePagesBounds();
            this.SMWizardControl1.ResetLinks();
            // Puts back the cursor that was active before validation started.
            Cursor.Current = old;
        }

        /// <summary>
        /// Verify whether the input string contains only alphanumeric or  not
        /// Reutrns true if the string eturns false.
        /// </summary>
        public bool IsAlphaNumeric(String strToCheck)
        {
            // Returns true when no character falls outside the class of letters, digits and the
            // listed punctuation. An empty string also returns true, which is why the caller
            // checks length first. Example: "Sales01" passes and "Sales 01" fails on the space.
            Regex objAlphaNumericPattern = new Regex("[^A-Za-z0-9-_]");
            return  !objAlphaNumericPattern.IsMatch(strToCheck);
        }

        /// <summary>
        /// This is called when user navigates away from Name and Description page.
        /// Ensures a valid name and description is entered.
        /// A unique datasetname is entered. 
        /// Dataset name will not contain any empty or space characters but continuous integer characters shouldnt exist in dataset name
        /// </summary>
        private void GroupNameWizardPage_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            try
            {
                string intString = "12345678910";
                // Modify mode returns without checks, because the constructor disabled the name
                // box and filled it with the existing name.
                if (wizardMode == enumProtectionGroupOperation.PGModifyOperation)
                {
                    return;
                }

                string pgName = GroupNameTextEditBox.Text;
                pgName.Trim();
                string sErrorMsg = "";
                // Each check throws with its own message; the catch shows that message beside the
                // name box and blocks navigation. Checks run in this order: empty, character set,
                // reserved name, the digit string held in intString, then a clash with an existing
                // dataset.
                if (pgName.Length == 0)
                {
                    sErrorMsg = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_ENTER_VALID_GROUP_NAME);
                    throw new Exception(sErrorMsg);
                }
                if (!IsAlphaNumeric(pgName))
                {
                    sErrorMsg = "Dataset name must be alpha numeric, Please enter a valid Dataset name";
                    throw new Exception(sErrorMsg);
                }
                // Compared case-insensitively with the constant itself, not with a resource
                // lookup.
                if (pgName.ToLower() == SnapMgrCoreResource.MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP.ToLower())
                {
                    sErrorMsg = String.Format("Group name should not contain '{0}' string", SnapMgrCoreResource.MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP);
                    throw new Exception(sErrorMsg);
                }

                // Rejects any name that contains the exact string in intString anywhere.
                if (pgName.Contains(intString))
                {
                    sErrorMsg = "Group name should not contain continous numeric characters";
                    throw new Exception(sErrorMsg);
                }


                // Verify uniquness of the dataset name//
                foreach (GaldaLor.SnapManager.SmMgmtGroup grp in currentGroup)
                {
                    // The ignoreCase argument is true, so "Backup" clashes with an existing
                    // "backup".
                    if (String.Compare(grp.Name, pgName, true) == 0)
                    {
                        sErrorMsg = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_GROUP_NAME_ADLREADY_EXIST);
                        throw new Exception(sErrorMsg);
                    }
				}
                // Clears an error left by an earlier failed attempt.
                ErrorProvider.SetError(GroupNameTextEditBox, "");
                e.Valid = true;
            }
            catch (Exception ex)
            {
                ErrorProvider.SetError(GroupNameTextEditBox, ex.Message);
                e.Valid = false;
            }
        }

        private void GroupNameWizardPage_PageCommit(object sender, EventArgs e)
        {
            // Copies the text as typed. In modify mode this is the existing name that the
            // constructor put in the disabled box.
            m_group.Name = GroupNameTextEditBox.Text;
            m_group.Description = GroupDescriptionTextEditBox.Text; ;
        }

        private void SelectMemberWizardPage_PageCommit(object sender, EventArgs e)
        {
            // Moves the selected members into m_group; ShowSummary and the operation read them
            // from there.
            pgSelectMembersCtrl1.CommitChanges(m_group);
        }

        private void SelectMemberWizardPage_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            try
            {
                // The selection check runs only when moving forward, so going back is always
                // allowed. If the check throws, the error is logged and navigation is blocked.
                if ((e.Direction == Direction.Forward) && (pgSelectMembersCtrl1.IsVMsSelectionValid() == false))
                {
                    TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), "Mixing SAN and NAS virtual machines in one dataset is not supported. Please select only one type of virtual machine.");
                    e.Valid = false;
                }
                else
                    e.Valid = true;
            }
            catch (Exception ex)
            {
                GaldaLor.SnapManager.LogUtility.WriteLog(GaldaLor.SnapManager.eLogLevel.Error, "Validation for VM selection failed. Error: " + ex.Message);
                e.Valid = false;
            }
        }

        #region INonQueueOperation Members

        /// <summary>
        /// Updates the dependencuy for the NON que operation.
        /// OPration blocks will be created in this call.
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="eventMessage"></param>
        public delegate void CallbackMessageDelegate(GaldaLor.SnapManager.SMOperation operation, string sMachineName, string sMessage);
        /// <summary>
        /// Called from a worker thread, this re-enters itself on the UI thread through the blocking
        /// Invoke and returns; the rest then runs on the UI thread. OperationStarted builds the
        /// status tree, and OperationFailed or OperationDone re-enables the Close button and marks
        /// the tree done. Only ProtectionCreateOperation instances are handled.
        /// </summary>
        public void SetOperationStatus(GaldaLor.SnapManager.SMOperation operation)
        {
            if (this.InvokeRequired)
            {
                Delegate setStatus = new SetOperationStatusDelegate(SetOperationStatus);
                object[] args = new object[] 
                { 
                    operation
                };
                if ((setStatus != null) && (args != null))
                {
                    this.Invoke(setStatus, args);
                    return;
                }
            }

            
            if (operation is ProtectionCreateOperation)
            {
                if (operation.OperationStatus == GaldaLor.SnapManager.SMOperationStatus.OperationStarted)
                {
                    ProtectionCreateOperation protectionCreateOperation = (ProtectionCreateOperation)operation;
                    operationStatusControl1.InitializeTreeView(this.m_group, protectionCreateOperation);
                }

                if ((operation.OperationStatus == GaldaLor.SnapManager.SMOperationStatus.OperationFailed) ||
                    (operation.OperationStatus == GaldaLor.SnapManager.SMOperationStatus.OperationDone))
                {
                    this.SetFinishButtonState(true);
                    this.operationStatusControl1.OperationDone();
                }
		    }
        }

        /// <summary>
        /// Gets called to invoke the event in this control
        /// </summary>
        public delegate void SetOperationStatusDelegate(GaldaLor.SnapManager.SMOperation operation);
        /// <summary>
        /// Event-message callback. It moves to the UI thread in the same way, then forwards the
        /// message to the status control.
        /// </summary>
        public void CallbackMessage(GaldaLor.SnapManager.SMOperation operation, GaldaLor.SnapManager.SmEventMessage eventMessage)
        {
            if (this.InvokeRequired)
            {
                Delegate setStatus = new CallbackMessageDelegate2(CallbackMessage);
                object[] args = new object[] 
                { 
                    operation,
                    eventMessage
                    
                };
                if ((setStatus != null) && (args != null))
                {
                    this.Invoke(setStatus, args);
                    return;
                }
            }

            operationStatusControl1.CallbackMessage(operation, eventMessage);
        }

        /// <summary>
        /// This can e called at any point of time. 
        /// We need to marshal the call from another thread to UI thread.
        /// </summary>		
        public delegate void CallbackMessageDelegate2(GaldaLor.SnapManager.SMOperation operation, GaldaLor.SnapManager.SmEventMessage eventMessage);
        /// <summary>
        /// Machine-and-text callback. It uses the same move to the UI thread, then forwards to the
        /// status control.
        /// </summary>
        public void CallbackMessage(GaldaLor.SnapManager.SMOperation operation, string sMachineName, string sMessage)
        {
            if (this.InvokeRequired)
            {
                Delegate setStatus = new CallbackMessageDelegate(CallbackMessage);
                object[] args = new object[] 
                { 
                    operation, 
                    sMachineName, 
                    sMessage 
                };
                if ((setStatus != null) && (args != null))
                {
                    this.Invoke(setStatus, args);
                    return;
                }
            }

            operationStatusControl1.CallbackMessage(operation, sMachineName, sMessage);
        }

        /// <summary>
        /// Empty body; progress reaches the Status page only through the status and message methods
        /// above.
        /// </summary>
        public void RemoveProgressNode(GaldaLor.SnapManager.SMOperation op)
        {
        }

        /// <summary>
        /// Empty body, like RemoveProgressNode.
        /// </summary>
        public void AddProgressNode(GaldaLor.SnapManager.SMOperation op)
        {
        }
        #endregion

        /// <summary>
        /// Finds out whether any of the newly added members are Cluster object
        /// If there are any, Shows scheduler page
        /// </summary>
        private void ShowSchedulePageForNewClusterNodes()
        {
            // Walks the top-level members. At the first SmCluster for which the registration
            // manager reports new nodes, and only when a scheduled policy exists and Scheduling is
            // not present yet, it adds the page and stops. Exceptions are logged and swallowed.
            GaldaLor.SnapManager.LogUtility.WriteLog("ShowSchedulePageForNewClusterNodes called");

            // A missing group or an empty member list leaves the page list unchanged.
            if ((m_group == null) || (m_group.Children == null) || (m_group.Children.Count == 0))
            {
                return;
            }

            try
            {
                foreach (GaldaLor.SnapManager.SmObject smObj in m_group.Children)
                {
                    List<string> listNewClusterNodes = new List<string>();
                    if (smObj is GaldaLor.SnapManager.SmCluster)
                    {
                        bool status = GaldaLor.SnapManager.SmHostRegistrationManager.CheckNewClusterNodesAdded(smObj, out listNewClusterNodes);
                        if (status == true && IsValidSchedulerPolicyPresent() && IsSchedulerPageAdded() == false)
                        {
                            ShowschedulePage(true);
                            break;
                        }
                    }
                }   
            }
            catch (Exception exp)
            {
                GaldaLor.SnapManager.LogUtility.WriteLog("ShowSchedulePageForNewClusterNodes thrown an exception reason = " + exp.Message);
            }
        }


        /// <summary>
        /// Gets called when checkbox state of Update schedule policy is changed
        /// This will show scheduler page
        /// </summary>
        private void UpdateSchedulePoliciesCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            // Acts only in modify mode with a scheduled policy. Checking adds the Scheduling page
            // once. Unchecking removes it and returns to Basic Details at index 1, where this
            // checkbox lives, so the user is not left on a removed page.
            if (IsValidSchedulerPolicyPresent())
            {
                if (UpdateSchedulePoliciesCheckBox.Checked)
                {
                    if (IsSchedulerPageAdded() == false)
                    {
                        ShowschedulePage(true);
                    }
                }
                else
                {
                    ShowschedulePage(false);
                    this.SMWizardControl1.SelectedPageIndex = 1;
                    this.SMWizardControl1.ResetLinks();
                }
            }
        }

        #region Tool Tips
        /// <summary>
        /// Called from the constructor right after InitializeComponent; it attaches the help
        /// tooltip to the description box.
        /// </summary>
        public void LoadToolTips()
        {
            //Super Tool Tips are Loaded for Controls
            OnlineHelp.SetTextEditSuperToolTip(GroupDescriptionTextEditBox);
        }

        #endregion

        private void checkEditValidation_CheckedChanged(object sender, EventArgs e)
        {
            // The wizard is refreshed before and after the page list changes, so bounds and links
            // match the new list.
            this.SMWizardControl1.Refresh();
            this.SMWizardControl1.UpdatePagesBounds();
            this.SMWizardControl1.ResetLinks();

            // The Validation page starts in the list because the checkbox starts checked. Checking
            // re-inserts the page that the previous uncheck took out.
            if (checkEditValidation.Checked)
            {
                if (IsSchedulerPageAdded())
                {
                    this.SMWizardControl1.Controls.Add(this.ValidateSummaryWizardPage);
                    // The page goes in at index 4, right after Scheduling, when the schedule page
                    // is in the list. Otherwise it goes in at index 3, right after Resources.
                    this.SMWizardControl1.Pages.Insert(4, this.ValidateSummaryWizardPage);
                }
                else
                {
                    this.SMWizardControl1.Controls.Add(this.ValidateSummaryWizardPage);
                    this.SMWizardControl1.Pages.Insert(3, this.ValidateSummaryWizardPage);
                }
            }
            else
            {
                this.SMWizardControl1.Controls.Remove(this.ValidateSummaryWizardPage);
                this.SMWizardControl1.Pages.Remove(this.ValidateSummaryWizardPage);
            }

            // Jumps back to Basic Details, which holds the checkbox, so the selected page stays
            // valid after the list shifts.
            this.SMWizardControl1.SelectedPageIndex = 1;
            this.SMWizardControl1.Refresh();
            this.SMWizardControl1.UpdatePagesBounds();
            this.SMWizardControl1.ResetLinks();
        }
        #region Validate reaport button
        
        private void CreateCustomizeButton()
        {           
            // Created hidden; the CustomizeCommandButtons handler places it and shows it.
            reportButton = new WizardButton(SMWizardControl1);
            reportButton.Text = "Report";

            //add the customize event
            SMWizardControl1.CustomizeCommandButtons += new WizardCustomizeCommandButtonsEventHandler(SMWizardControl1_CustomizeCommandButtons);
            reportButton.Click += new EventHandler(reportButton_Click);

            //set initial visibility
            reportButton.Visible = false;
        }

        /// <summary>
        /// Runs whenever the command buttons are laid out. The button is visible only on the
        /// Validation page, 80 pixels left of Back and at the same height.
        /// </summary>
        private void SMWizardControl1_CustomizeCommandButtons(object sender, CustomizeCommandButtonsEventArgs e)
        {
            //if the page is the one we want then show the control
            if (e.Page == ValidateSummaryWizardPage)
            {
                //set the visibility of the button
                reportButton.Visible = true;

                //set the location of the control
                reportButton.Location = new Point(e.PrevButton.Location.X - 80, e.PrevButton.Location.Y);

            }
            else
            {
                reportButton.Visible = false;
            }
        }

        private void reportButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The button appears only on the Validation page, whose entry already filled
                // validateDataTable. Any failure, such as a write error, is logged and shown in a
                // message box.
                GetReportDataRecursive(validateDataTable.Rows, validateDataTable.Columns);
            }
            catch (Exception ex)
            {
                GaldaLor.SnapManager.LogUtility.WriteLog("Error in creating report" + ex.Message);
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes each non-empty cell text of a row as its own line, then a blank line after the
        /// row. For the rows ("B","Invalid") and ("","w1") the file reads B, Invalid, blank, w1,
        /// blank.
        /// </summary>
        private void GetReportDataRecursive(System.Data.DataRowCollection dataRowCollection, System.Data.DataColumnCollection dataColumnCollection)
        {
            ReportData.Clear();
            foreach (System.Data.DataRow row in dataRowCollection)
            {
                foreach (Object obj in row.ItemArray)
                {
                    string val = obj.ToString();
                    if (!string.IsNullOrEmpty(val))
                        ReportData.Add(val);
                }
                ReportData.Add("");
            }

            // Writes to the user temp folder, replacing any earlier report, then hands the path to
            // Process.Start to open it.
            string dataFolder = Path.GetTempPath();
            string reportPath = Path.Combine(dataFolder, ReportFile);
            File.WriteAllLines(reportPath, ReportData);
            Process.Start(reportPath);
        }
        #endregion
    }
}
