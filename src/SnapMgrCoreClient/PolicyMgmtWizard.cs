/*
 * Runs a wizard form that either creates a new policy on a management group or modifies the
 * group's existing policy matched by name. Name, backup type, retention, schedule, backup options
 * and optional secondary options are gathered into one shared SmMetadata instance and the SmPolicy
 * being edited. The constructor picks the mode, seeds the pages from stored properties and wires
 * the wizard events. Each page's commit handler writes its control's values into the shared
 * metadata, SelectedPageChanging blocks forward moves that fail validation, and entering the
 * Status page hands the policy to a PolicyMgmtOperation. Progress returns through
 * SetOperationStatus and CallbackMessage, which re-invoke themselves on the UI thread first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraWizard;
using GaldaLor.SnapManager;
using SnapMgrCoreResource;
using Microsoft.ManagementConsole;
using SDServiceProxy;

namespace SnapMgrCoreClient
{
    public partial class PolicyMgmtWizard : XtraForm, INonQueueOperation
    {
        /// <summary>
        /// Reserved name rejected by PolicyNameWizardPage_PageValidating in create mode; the
        /// comparison ignores case, so "none" or "NONE" are refused too.
        /// </summary>
        public static string POLICY_NONE = "None";
        /// <summary>
        /// Metadata store shared with the retention, options and secondary controls: each page
        /// commits into it, ShowSummary reads from it, and the final operation sends it. In create
        /// mode its Data is assigned as the new policy's PolicyProperties; in modify mode it is
        /// loaded from the existing policy's properties.
        /// </summary>
        private SmMetadata m_policyMetaData = new SmMetadata();
        private SmMgmtGroup m_group;
        /// <summary>
        /// Policy being edited: the object found by name in modify mode, or the one built by
        /// InitializeNewPolicy in create mode. The Basic Details commit writes name and description
        /// into it, and the Status page sends it in the operation.
        /// </summary>
        private SmPolicy m_policy;
        /// <summary>
        /// Set when the asynchronous script check reports failure. While true, a forward move from
        /// Backup Options starts the check again even if the options control reports no change.
        /// </summary>
        private bool bValidationFailed = false;
        /// <summary>
        /// Starts as create and becomes modify only when the constructor finds an existing policy.
        /// It decides whether name validation runs, which summary text is shown, whether the policy
        /// is appended to the group, and the mode sent with the operation.
        /// </summary>
        private enumProtectionGroupOperation wizardMode = enumProtectionGroupOperation.PolicyCreateOperation;
        /// <summary>
        /// Default used when the stored properties hold no backup type; the constructor passes the
        /// final value to SetBackupType.
        /// </summary>
        private string backupType = BackupTypes._appconsistent;
        /// <summary>
        /// Defaults to true. Modify mode sets it true only for a stored "true" (any case), while
        /// create mode sets it false only for a stored "false". So a stored "yes" reads as false
        /// when modifying but true when creating.
        /// </summary>
        private bool isDistributedBackup = true;
        /// <summary>
        /// Filled by PopulateStorageType and left Unknown if the lookup fails or no VM matches. A
        /// SAN value hides the distributed backup row in the summary and changes which controls the
        /// backup type handler shows.
        /// </summary>
        private ResourceStorageType backupStorageType;

        /// <summary>
        /// policyName selects the mode: a case-insensitive match in m_group.Policies means modify.
        /// A null, empty or unmatched name creates a new policy.
        /// </summary>
        public PolicyMgmtWizard(SmMgmtGroup m_group, string policyName)
        {
            InitializeComponent();
            LoadToolTips();
            this.ShowIcon = false;
            this.m_group = m_group;

            // The storage type must be known before the combo box gets its first selection.
            // Setting SelectedIndex in PopulateBackupTypes raises
            // BackupTypeComboBox_SelectedIndexChanged, which InitializeComponent already attached
            // and which branches on backupStorageType.
            PopulateStorageType();
            PopulateBackupTypes();

            StartPosition = FormStartPosition.CenterScreen;
            SMWizardControl1.HeaderImage = (Image)SnapMgrCoreResource.SnapMgrResourceAccessor.GetImage("WizardImage48x48");
            this.pictureEdit2.EditValue = SnapMgrCoreResource.SnapMgrResourceAccessor.GetImage("WizardImageCenter");
            this.pictureEdit1.EditValue = SnapMgrCoreResource.SnapMgrResourceAccessor.GetImage("icon_info");
            // A null result sends the constructor down the create path below.
            m_policy = GetSelectedPolicy(policyName);

            // Every named policy of the group goes into the drop-down. A null Policies list is
            // treated as empty, and policies with a null or empty name are skipped.
            foreach (SmPolicy policy in m_group.Policies ?? new List<SmPolicy>())
            {
                if (string.IsNullOrEmpty(policy.Name) == false)
                {
                    PolicyNameTextEditBox.Properties.Items.Add(policy.Name);
                }
            }

            if (m_policy != null)
            {
                // The name cannot change in modify mode. PolicyNameWizardPage_PageValidating also
                // returns early in this mode, so the duplicate-name check never rejects the
                // policy's own name.
                PolicyNameTextEditBox.Enabled = false;
                PolicyNameTextEditBox.SelectedItem = m_policy.Name;

                PolicyDescriptionTextEditBox.Text = m_policy.Description;

                this.WelcomeWizardPage.DescriptionText = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_POLICY_MODIFY_WELCOME_PAGE);
                this.Text = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_MODIFY_POLICY_WIZARD_TEXT);
                PolicySummaryLabel.Text = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_MODIFY_POLICY_WIZARD_SUMMARY);

                if (null != m_policy.PolicyProperties)
                {
                    // Loads the stored properties into the shared metadata before the page
                    // controls are initialised at the end of the constructor, so they start from
                    // the saved values.
                    m_policyMetaData.Data = m_policy.PolicyProperties;
                    // Each typed read below is checked for null before use, so a key missing from
                    // older stored properties keeps the default.
                    var operationData = new SmOperationData(m_policyMetaData.Data.Data);

                    if (operationData[SmBackupMetadata.BackupType, Types._str] != null)
                    {
                        backupType = operationData[SmBackupMetadata.BackupType, Types._str];
                    }

                    if (operationData[SmBackupMetadata.Distributed_Backup, Types._bool] != null)
                    {
                        isDistributedBackup = (operationData[SmBackupMetadata.Distributed_Backup, Types._bool].ToLower().CompareTo("true") == 0 ? true : false);
                    }

                    var kUpdateSnapshot = m_policyMetaData[SmBackupOptionsTags._replication];

                    // Records whether the secondary page was inserted here. The snapvault and
                    // replication branches then insert it at most once, even when both flags are
                    // "true".
                    bool AddSecondaryOptionsPage = false;

                    string kSnapVaultValue = operationData[SmBackupOptionsTags._replication_snapvault, Types._str];
                    if (kSnapVaultValue != null)
                    {
                        var bValue = kSnapVaultValue.ToLower();

                        // Only "true", ignoring case, enables snapvault and selects the stored
                        // label. Any other text clears UpdateSnapVault and disables the label
                        // combo.
                        if (bValue.Equals("true"))
                        {
                            protectionOptionsCtrl1.checkSpecifySecondary.Checked = true;

                            // Puts the secondary options page into the page list so it appears
                            // after Backup Options when modifying.
                            this.AddSecondaryOptionsPage();

                            AddSecondaryOptionsPage = true;

                            secondaryOptionsControl1.UpdateSnapVault = true;
                            secondaryOptionsControl1.SnapVaultcheckEdit.Checked = true;
                            secondaryOptionsControl1.SnapVaultLabelsComboBoxEdit.Enabled = true;

                            if (operationData[SmBackupMetadata.snapvault_Label, Types._str] != null)
                            {
                                secondaryOptionsControl1.SnapVaultLabelsComboBoxEdit.Text = operationData[SmBackupMetadata.snapvault_Label, Types._str];
                            }
                        }
                        else
                        {
                            secondaryOptionsControl1.UpdateSnapVault = false;
                            secondaryOptionsControl1.SnapVaultLabelsComboBoxEdit.Enabled = false;
                        }
                    }

                    string checkbox_value = operationData[SmBackupOptionsTags._replication, Types._str];
                    if (checkbox_value != null)
                    {
                        var bValue = checkbox_value.ToLower();

                        // Replication also ticks the secondary checkbox and needs the secondary
                        // page, but reuses the page if the snapvault branch already inserted it.
                        if (bValue.Equals("true"))
                        {
                            protectionOptionsCtrl1.checkSpecifySecondary.Checked = true;

                            if (!AddSecondaryOptionsPage)
                            {
                                AddSecondaryOptionsPage = true;

                                this.AddSecondaryOptionsPage();
                            }

                            secondaryOptionsControl1.SnapMirrorcheckEdit.Checked = true;
                        }
                    }
                }

                // Gives a policy saved without a schedule an empty SmSchedule, so later code that
                // reads m_policy.Schedule finds an object.
                if (m_policy.Schedule == null)
                {
                    m_policy.Schedule = new SmSchedule();
                }

                this.wizardMode = enumProtectionGroupOperation.PolicyModifyOperation;
            }
            else
            {
                this.WelcomeWizardPage.DescriptionText = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_POLICY_CREATE_WELCOME_PAGE);
                this.Text = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_CREATE_POLICY_WIZARD_TEXT);
                PolicySummaryLabel.Text = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_CREATE_POLICY_WIZARD_SUMMARY);
                // Builds m_policy and writes the default backup type and distributed flag into the
                // metadata when those keys are absent.
                InitializeNewPolicy(this.m_group);
            }

            // Applies the stored or default type. If this changes the selection, the combo handler
            // runs again and updates the dependent controls.
            SetBackupType(backupType);
            distributedBackupCheckBox.Checked = isDistributedBackup;

            SMWizardControl1.ResetLinks();
            // Attach all SmMgmtGroup wizard event handlers
            SMWizardControl1.CancelClick += new System.ComponentModel.CancelEventHandler(SMWizardControl1_CancelClick);
            SMWizardControl1.SelectedPageChanged += new WizardPageChangedEventHandler(SMWizardControl1_SelectedPageChanged);
            SMWizardControl1.SelectedPageChanging += new WizardPageChangingEventHandler(SMWizardControl1_SelectedPageChanging);
            // This handler is attached only after checkSpecifySecondary was set above, so those
            // assignments cannot reach protectionOptionsCtrl1_uvCheckEventHandler and insert the
            // secondary page a second time.
            protectionOptionsCtrl1.uvCheckEventHandler += new UpdateVaultCheckEventHandler(protectionOptionsCtrl1_uvCheckEventHandler);

            SetGridViewAppearance(SummaryDetailsGridView);
            // The controls are initialised only after m_policy exists in both modes and
            // m_policyMetaData holds stored or default values, so they start from those values.
            protectionPolicyCtrl1.Initialize(wizardMode, m_group, m_policy, m_policyMetaData);
            protectionOptionsCtrl1.Initialize(m_group, m_policyMetaData);
            protectionSchedulerCtrl1.Initialize(m_group, m_policy);
            protectionSchedulerCtrl1.SchedulerModifiedEvent += new ProtectionSchedulerCtrl2.SchedulerModifierDelegate(protectionSchedulerCtrl1_SchedulerModifiedEvent);
            BackupOptionsWizardPage.PageValidating += BackupOptionsWizardPage_PageValidating;
        }

        /// <summary>
        /// SecondaryOptionsWizardPage is built by InitializeComponent but left out of the initial
        /// page list. Inserting it at index 5 of Welcome, Basic Details, Retention, Scheduling,
        /// Backup Options, Summary, Status places it after Backup Options and moves Summary to 6
        /// and Status to 7. Bounds and links are then refreshed for the new list.
        /// </summary>
        private void AddSecondaryOptionsPage()
        {
            SMWizardControl1.Pages.Insert(5, SecondaryOptionsWizardPage);
            SMWizardControl1.Refresh();
            SMWizardControl1.UpdatePagesBounds();
            SMWizardControl1.ResetLinks();
        }

        /// <summary>
        /// Raised by the options control when its update-vault choice changes. Checked inserts the
        /// secondary page; unchecked removes it and returns to Backup Options.
        /// </summary>
        private void protectionOptionsCtrl1_uvCheckEventHandler(object sender, UVCheckEventAgrs e)
        {
            if (e.UpdateVaultChecked == true)
            {
                this.AddSecondaryOptionsPage();
            }
            else
            {
                // The flag on SMWizardControl1 is raised only for the Remove call and lowered
                // straight after it.
                SMWizardControl1.bDisablePageRemoveEvent = true;
                SMWizardControl1.Pages.Remove(SecondaryOptionsWizardPage);
                SMWizardControl1.bDisablePageRemoveEvent = false;
                SMWizardControl1.Refresh();
                SMWizardControl1.UpdatePagesBounds();
                SMWizardControl1.ResetLinks();
                // Reselects Backup Options so the wizard stays on a page that is still in the
                // list.
                SMWizardControl1.SelectedPage = BackupOptionsWizardPage;
            }
        }

        /// <summary>
        /// Offers the two BackupTypes constants with app-consistent first. Selecting index 0 at
        /// once gives GetBackupType a valid index from the start.
        /// </summary>
        private void PopulateBackupTypes()
        {
            this.BackupTypeComboBox.Properties.Items.AddRange(
                new object[] { BackupTypes._appconsistent, BackupTypes._crashconsistent });
            this.BackupTypeComboBox.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            BackupTypeComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Selects by item value. Values written by GetBackupType are items of this list, so a
        /// stored type selects the same entry again.
        /// </summary>
        private void SetBackupType(string btype)
        {
            BackupTypeComboBox.SelectedItem = btype;
        }

        /// <summary>
        /// Reads the list item at SelectedIndex rather than the editor text.
        /// GroupNameWizardPage_PageCommit and ShowSummary both take the type from here.
        /// </summary>
        private string GetBackupType()
        {
            return (string)BackupTypeComboBox.Properties.Items[BackupTypeComboBox.SelectedIndex];
        }

        /// <summary>
        /// Reaches the wizard's Finish button through reflection on SMWizardControl's non-public
        /// field btnFinish. If that field is renamed, GetField returns null and the GetValue call
        /// throws a NullReferenceException.
        /// </summary>
        private void SetFinishButtonState(bool state)
        {
            FieldInfo info = typeof(SMWizardControl).GetField("btnFinish", BindingFlags.NonPublic | BindingFlags.Instance);
            var button = (WizardButton)info.GetValue(this.SMWizardControl1);
            button.Enabled = state;
        }

        /// <summary>
        /// Same reflection pattern as SetFinishButtonState, applied to the non-public btnNext
        /// field.
        /// </summary>
        private void SetNextButtonState(bool state)
        {
            FieldInfo info = typeof(SMWizardControl).GetField("btnNext", BindingFlags.NonPublic | BindingFlags.Instance);
            var button = (WizardButton)info.GetValue(this.SMWizardControl1);
            button.Enabled = state;
        }

        /// <summary>
        /// Enables Next and moves keyboard focus to it. Both script-check outcomes in
        /// SetOperationStatus call this so the user can press Next straight away.
        /// </summary>
        private void FocusNextButton()
        {
            FieldInfo info = typeof(SMWizardControl).GetField("btnNext", BindingFlags.NonPublic | BindingFlags.Instance);
            var button = (WizardButton)info.GetValue(this.SMWizardControl1);
            button.Enabled = true;
            button.Focus();
            button.Select();
        }

        /// <summary>
        /// bAddScheduler true means a schedule is being added, so Next stays disabled until the
        /// scheduler control has a CurrentTask. Any other change re-enables Next.
        /// </summary>
        private void protectionSchedulerCtrl1_SchedulerModifiedEvent(bool bAddScheduler)
        {
            if (bAddScheduler)
            {
                SetNextButtonState(protectionSchedulerCtrl1.CurrentTask == null ? false : true);
            }
            else
            {
                SetNextButtonState(true);
            }
        }

        /// <summary>
        /// Runs before the wizard leaves a page. A forward move from Retention, Backup Options or
        /// Secondary Options is cancelled when that page's control fails ValidateControls. Backward
        /// moves are not checked here.
        /// </summary>
        private void SMWizardControl1_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            if ((e.PrevPage == RetentionPolicyWizardPage) && (e.Direction == Direction.Forward))
            {
                if (protectionPolicyCtrl1.ValidateControls() == false)
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if ((e.PrevPage == BackupOptionsWizardPage) && (e.Direction == Direction.Forward))
            {
                if (protectionOptionsCtrl1.ValidateControls() == false)
                {
                    e.Cancel = true;
                    return;
                }

                // Even with valid controls, a forward move is cancelled when the options changed
                // or the last script check failed. A ScriptValidateOperation then runs through a
                // delegator, and on success SetOperationStatus calls SetNextPage to complete the
                // move. With no change and a passed check, the move proceeds at once.
                if ((protectionOptionsCtrl1.DataChanged == true) || (this.bValidationFailed == true))
                {
                    e.Cancel = true;
                    // Next is disabled while the asynchronous check runs and is enabled again by
                    // SetOperationStatus on either outcome.
                    this.BackupOptionsWizardPage.AllowBack = true;
                    this.BackupOptionsWizardPage.AllowNext = false;
                    var soperation = new ScriptValidateOperation("localhost", m_group, m_policyMetaData);
                    var operationDelegator = new ScriptValidateDelegator(this, soperation);
                    operationDelegator.Start();
                }
            }
            else if ((e.PrevPage == SecondaryOptionsWizardPage) && (e.Direction == Direction.Forward))
            {
                if (secondaryOptionsControl1.ValidateControls() == false)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        private void BackupOptionsWizardPage_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
        }

        /// <summary>
        /// Matches names ignoring case and returns the first match. It returns null when the name
        /// is null or empty, the group has no policy list, or nothing matches.
        /// </summary>
        private SmPolicy GetSelectedPolicy(string spolicyName)
        {
            if (string.IsNullOrEmpty(spolicyName) ||
                (m_group.Policies == null))
            {
                return null;
            }

            SmPolicy sfoundPolicy = null;
            foreach (SmPolicy sPolicy in m_group.Policies)
            {
                if (sPolicy.Name.ToLower() == spolicyName.ToLower())
                {
                    sfoundPolicy = sPolicy;
                    return sfoundPolicy;
                }
            }

            return null;
        }

        private void SMWizardControl1_CancelClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        // Looks Conform Grid's appearance
        private void SetGridViewAppearance(GridView view)
        {
            // Allow zebra stripes
            view.OptionsView.EnableAppearanceEvenRow = true;
            view.OptionsView.EnableAppearanceOddRow = true;

            // Disable selection, focus cell appearance
            view.OptionsSelection.EnableAppearanceFocusedCell = false;
            view.OptionsSelection.EnableAppearanceHideSelection = false;
            view.OptionsSelection.EnableAppearanceFocusedCell = false;
            view.OptionsSelection.EnableAppearanceFocusedRow = false;

            // These settings run after InitializeComponent, so they replace the designer values
            // for SummaryDetailsGridView; FocusRectStyle goes from None to RowFocus.
            view.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            view.OptionsSelection.MultiSelect = true;
            view.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            view.OptionsSelection.InvertSelection = true;
        }

        /// <summary>
        /// Builds the create-mode policy: a new GUID string as Id, an empty schedule, and the
        /// shared metadata's Data as its properties. It is not added to m_group.Policies here; that
        /// happens only on entering the Status page.
        /// </summary>
        private void InitializeNewPolicy(SmMgmtGroup m_group)
        {
            // Create a new policy
            if ((m_group.Policies == null) || (m_group.Policies.Count == 0))
            {
                // A null or empty list is replaced by a new list, so the name validation loop and
                // the later Add both have a list to work with.
                m_group.Policies = new List<SmPolicy>();
            }

            m_policy = new SmPolicy();
            m_policy.Schedule = new SmSchedule();
            m_policy.PolicyProperties = m_policyMetaData.Data;
            m_policy.Id = System.Guid.NewGuid().ToString();

            var operationData = new SmOperationData(m_policyMetaData.Data.Data);

            // A stored non-empty type wins; otherwise the current default is written back, so the
            // metadata carries a backup type from here on.
            if (!string.IsNullOrEmpty(operationData[SmBackupMetadata.BackupType, Types._str]))
            {
                backupType = operationData[SmBackupMetadata.BackupType, Types._str];
            }
            else
            {
                operationData[SmBackupMetadata.BackupType, Types._str] = backupType;
            }

            if (operationData[SmBackupMetadata.Distributed_Backup, Types._bool] != null)
            {
                // Only a stored "false" (any case) disables distributed backup here. A missing key
                // is filled with the current default as "true" or "false".
                isDistributedBackup = (operationData[SmBackupMetadata.Distributed_Backup, Types._bool].ToLower().CompareTo("false") == 0 ? false : true);
            }
            else
            {
                operationData[SmBackupMetadata.Distributed_Backup, Types._bool] = isDistributedBackup ? "true" : "false";
            }
        }

        private void SMWizardControl1_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            if (e.Page == SummaryWizardPage)
            {
                // The summary is rebuilt on each entry, so values changed after going Back show up
                // on return.
                ShowSummary();
                SMWizardControl1.NextText = "&Finish";
                if (wizardMode == enumProtectionGroupOperation.PolicyCreateOperation)
                {
                    this.PolicySummaryLabel.Text = "You have completed the create policy wizard. To create a policy click the finish button. You can view the results of create operation in the status window.";
                }
                else if (wizardMode == enumProtectionGroupOperation.PolicyModifyOperation)
                {
                    this.PolicySummaryLabel.Text = "You have completed the modify policy wizard. To modify the policy click the finish button. You can view the results of modify operation in the status window.";
                }
            }
            else if (e.Page == BackupOptionsWizardPage)
            {
                // Re-initialised with the current shared metadata each time the page is entered,
                // because earlier pages may have committed changes to it.
                protectionOptionsCtrl1.Initialize(m_group, m_policyMetaData);
                SMWizardControl1.NextText = "&Next >";
            }
            else if (e.Page == StatusWizardPage)
            {
                // Entering Status locks navigation: Back and Cancel are disabled, and Finish
                // (relabelled Close) stays off until SetOperationStatus reports done or failed.
                SMWizardControl1.FinishText = "&Close";
                SMWizardControl1.ItemsVisible = ItemsVisibility.Disabled;
                StatusWizardPage.AllowBack = false;
                SetFinishButtonState(false);
                StatusWizardPage.AllowCancel = false;

                try
                {
                    var bschedulerEnabled = protectionSchedulerCtrl1.SchedulerEnabled;
                    var pOperation = new PolicyMgmtOperation("localhost", m_group);
                    pOperation.Policy = m_policy;
                    pOperation.OperationMode = wizardMode;
                    pOperation.SchedulerCredentials = protectionSchedulerCtrl1.SchedulerCredentials;
                    pOperation.SchedulerEnabled = protectionSchedulerCtrl1.SchedulerEnabled;
                    if (wizardMode == enumProtectionGroupOperation.PolicyCreateOperation)
                    {
                        // Only create mode appends to the group's list; modify mode sends the
                        // policy object found in that list.
                        m_group.Policies.Add(m_policy);
                    }

                    // Copied from the scheduler control together with its credentials and enabled
                    // state read above.
                    pOperation.ReplaceScheduleJob = protectionSchedulerCtrl1.ReplaceScheduleJob;

                    //Genrating pseduo scripts because we are at the end. Just to make sure
                    //we are not passing in ALL_HOST to powershell and server.
                    var skeyValue = m_policyMetaData[SmBackupOptionsTags._postScriptHost];
                    // Both pre- and post-script host keys are checked. Only a value equal to
                    // _allHost is blanked; other host names and absent keys are left as they are.
                    if ((skeyValue != null) && (skeyValue.Value == SmBackupOptionsTags._allHost))
                    {
                        skeyValue.Value = "";
                    }
                    skeyValue = m_policyMetaData[SmBackupOptionsTags._preScriptHost];
                    if ((skeyValue != null) && (skeyValue.Value == SmBackupOptionsTags._allHost))
                    {
                        skeyValue.Value = "";
                    }

                    // The form is passed as the delegator's callback target, which is how status
                    // and messages reach SetOperationStatus and CallbackMessage.
                    PolicyMgmtDelegator m_Delegator = new PolicyMgmtDelegator(this, pOperation);
                    m_Delegator.Start();
                }
                catch (Exception excp)
                {
                    // A failure here is only logged. Finish stays disabled afterwards, since only
                    // SetOperationStatus turns it back on.
                    LogUtility.WriteLog("Policy create/modify operation failed reason = " + excp.Message);
                }
            }
            else
            {
                SMWizardControl1.NextText = "&Next >";
            }
        }

        /// <summary>
        /// Builds a new two-column Key/Value table from the current controls and shared metadata
        /// and binds it to the summary grid. Each option gives one row, with
        /// IDS_OPTION_NOT_SELECTED shown when a key is absent or its value is empty.
        /// </summary>
        private void ShowSummary()
        {
            DataTable dataTable = new DataTable("Details");
            DataColumn dataColumn = new DataColumn("Key");
            dataColumn.Caption = "Key";
            dataColumn.ReadOnly = true;
            dataTable.Columns.Add(dataColumn);
            DataColumn dataColumn1 = new DataColumn("Value");
            dataColumn1.Caption = "Value";
            dataColumn1.ReadOnly = true;
            dataTable.Columns.Add(dataColumn1);

            // Grid columns are generated from the table's schema before rows are added, then both
            // are made non-editable.
            SummaryDetailsGridView.PopulateColumns(dataTable);
            GridColumn gridColumnKey = SummaryDetailsGridView.Columns["Key"];
            gridColumnKey.OptionsColumn.AllowEdit = false;

            GridColumn gridColumnValue = SummaryDetailsGridView.Columns["Value"];
            gridColumnValue.OptionsColumn.AllowEdit = false;

            dataTable.Rows.Add(new object[] { SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_PROTECTION_GROUP_NAME) + ":", this.m_group.Name });

            SmKeyValue kkeyvalue = null, ikeyvalue = null;
            kkeyvalue = m_policyMetaData[SmRetentionConstants._olderthan];
            ikeyvalue = m_policyMetaData[SmRetentionConstants._inexcess];

            string szBackupType = GetBackupType();
            dataTable.Rows.Add(new object[] { SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_BACKUP_TYPE) + ":", szBackupType });

            // The distributed backup row appears only for app-consistent backups (ignoring case)
            // on non-SAN storage, matching when the combo handler shows the checkbox.
            // Crash-consistent on any storage, or app-consistent on SAN, leaves the row out.
            if ((String.Compare(szBackupType, BackupTypes._appconsistent, true) == 0) && (backupStorageType != ResourceStorageType.SAN))
            {
                string bValue = this.distributedBackupCheckBox.Checked ? SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_ENABLED) : SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_DISABLED);
                dataTable.Rows.Add(new object[] { SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_DISTRIBUTED_BACKUP) + ":", bValue });
            }

            var retentionEnabled = SmRetentionHelper.IsRetentionEnabled(m_policyMetaData);
            if (retentionEnabled)
            {
                // This header row has no value column, and its detail rows are indented with a
                // tab. Older-than wins when both keys exist; for example, olderthan 7 shows "7
                // Days" and the in-excess row is skipped.
                dataTable.Rows.Add(new object[] { SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_RETENTION_POLICY) });

                if (kkeyvalue != null)
                {
                    dataTable.Rows.Add(new object[] { "\t" + SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_OLDER_THAN_DAYS) + ":", kkeyvalue.Value + " Days" });
                }
                else if (ikeyvalue != null)
                {
                    dataTable.Rows.Add(new object[] { "\t" + SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_IN_EXCESS_OF) + ":", ikeyvalue.Value });
                }
            }
            else
            {
                // Shown when SmRetentionHelper reports retention off; no retention details are
                // listed then.
                dataTable.Rows.Add(new object[] { "\t" + SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_OPTION_NOT_SELECTED) });
            }

            var enableBackupIdentification = m_policyMetaData[SmBackupOptionsTags._backupIdentificationTag];
            if (enableBackupIdentification != null)
            {
                dataTable.Rows.Add(new object[] { "\t" + SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_BACKUP_IDENTIFICATION_TYPE) + ":", enableBackupIdentification.Value });
            }
            else
            {
                dataTable.Rows.Add(new object[] { "\t" + SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_BACKUP_IDENTIFICATION_TYPE) + ":", SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_OPTION_NOT_SELECTED) });
            }

            // The task name is shown only when the scheduler is enabled and the schedule has a
            // non-empty TaskName; otherwise the scheduling row reads not selected.
            if ((protectionSchedulerCtrl1.SchedulerEnabled == true) && (m_policy.Schedule != null) && (m_policy.Schedule.TaskName.Length > 0))
            {
                dataTable.Rows.Add(new object[] { SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_TASK_SCHEDULER_NAME) + ":", m_policy.Schedule.TaskName });
            }
            else
            {
                dataTable.Rows.Add(new object[] { SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SCHEDULING_POLICY) + ":", SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_OPTION_NOT_SELECTED) });
            }
            // For each of the pre and post commands and their arguments, a present but empty value
            // also shows as not selected.
            SmKeyValue keyvalue = m_policyMetaData[SmBackupOptionsTags._runPreCmd];

            if (keyvalue != null)
            {
                var value = keyvalue.Value.Length > 0 ? keyvalue.Value : SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_OPTION_NOT_SELECTED);
                dataTable.Rows.Add(new object[] { SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_RUN_CMD_BEFORE_BACKUP) + ":", value });
            }
            else
            {
                dataTable.Rows.Add(new object[] { SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_RUN_CMD_BEFORE_BACKUP) + ":", SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_OPTION_NOT_SELECTED) });
            }

            SmKeyValue preArgs = m_policyMetaData[SmBackupOptionsTags._pre_args];

            if (null != preArgs)
            {
                var value = preArgs.Value.Length > 0 ? preArgs.Value : SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_OPTION_NOT_SELECTED);
                dataTable.Rows.Add(new object[] { "Arguments:", value });
            }
            else
            {
                dataTable.Rows.Add(new object[] { "Arguments:", SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_OPTION_NOT_SELECTED) });
            }

            SmKeyValue kkeyvalue1 = m_policyMetaData[SmBackupOptionsTags._runPostCmd];

            if (kkeyvalue1 != null)
            {
                var value = kkeyvalue1.Value.Length > 0 ? kkeyvalue1.Value : SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_OPTION_NOT_SELECTED);
                dataTable.Rows.Add(new object[] { SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_RUN_CMD_AFTER_BACKUP) + ":", value });
            }
            else
            {
                dataTable.Rows.Add(new object[] { SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_RUN_CMD_AFTER_BACKUP) + ":", SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_OPTION_NOT_SELECTED) });
            }

            SmKeyValue keyVal = m_policyMetaData[SmBackupOptionsTags._post_args];

            if (null != keyVal)
            {
                var value = keyVal.Value.Length > 0 ? keyVal.Value : SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_OPTION_NOT_SELECTED);
                dataTable.Rows.Add(new object[] { "Arguments:", value });
            }
            else
            {
                dataTable.Rows.Add(new object[] { "Arguments:", SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_OPTION_NOT_SELECTED) });
            }

            SmKeyValue kkeyvalue3 = m_policyMetaData[SmBackupOptionsTags._replication];
            if (kkeyvalue3 != null)
            {
                string szUpdateSnapshotValue = kkeyvalue3.Value;
                // A stored "true" in any case shows as enabled; any other stored text shows as
                // disabled.
                if (szUpdateSnapshotValue.ToLower() == "true")
                {
                    szUpdateSnapshotValue = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_ENABLED);
                }
                else
                {
                    szUpdateSnapshotValue = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_DISABLED);
                }

                dataTable.Rows.Add(new object[] { SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMIRROR_UPDATE) + ":", szUpdateSnapshotValue });
            }
            else
            {
                dataTable.Rows.Add(new object[] { SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMIRROR_UPDATE) + ":", SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_OPTION_NOT_SELECTED) });
            }

            SmKeyValue kkeyvalue4 = m_policyMetaData[SmBackupOptionsTags._replication_snapvault];
            if (kkeyvalue4 != null)
            {
                var szSnapVaultValue = kkeyvalue4.Value;
                if (szSnapVaultValue.ToLower() == "true")
                {
                    szSnapVaultValue = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_ENABLED);
                }
                else
                {
                    szSnapVaultValue = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_DISABLED);
                }

                dataTable.Rows.Add(new object[] { SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPVAULT_UPDATE) + ":", szSnapVaultValue });
            }
            else
            {
                dataTable.Rows.Add(new object[] { SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPVAULT_UPDATE) + ":", SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_OPTION_NOT_SELECTED) });
            }

            SmKeyValue kkeyValue5 = m_policyMetaData[SmBackupMetadata.snapvault_Label];
            if (kkeyValue5 != null)
            {
                var szsnapvaultLabelValue = kkeyValue5.Value;
                // An empty label shows the same "none" text as a missing key.
                if (szsnapvaultLabelValue.Equals(""))
                {
                    dataTable.Rows.Add(new object[] { SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPVAULT_LABEL) + ":", SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPVAULT_LABEL_NONE) });
                }
                else
                {
                    dataTable.Rows.Add(new object[] { SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPVAULT_LABEL) + ":", szsnapvaultLabelValue });
                }
            }
            else
            {
                dataTable.Rows.Add(new object[] { SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPVAULT_LABEL) + ":", SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPVAULT_LABEL_NONE) });
            }

            // szBackupType is an item of the combo list, so this exact comparison matches the
            // crash-consistent constant. The saved-state row is shown only for app-consistent.
            if (szBackupType != BackupTypes._crashconsistent)
            {
                SmKeyValue kkeyValue6 = m_policyMetaData[SmBackupOptionsTags._allow_savedstate_backup];
                if (kkeyValue6 != null)
                {
                    var szSavedStateValue = kkeyValue6.Value;
                    if (szSavedStateValue.ToLower() == "true")
                    {
                        szSavedStateValue = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_ENABLED);
                    }
                    else
                    {
                        szSavedStateValue = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_DISABLED);
                    }

                    dataTable.Rows.Add(new object[] { "Allow saved state VM backup:", szSavedStateValue });
                }
                else
                {
                    dataTable.Rows.Add(new object[] { "Allow saved state VM backup:", SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_OPTION_NOT_SELECTED) });
                }
            }

            // The finished table is bound in one assignment, replacing any table from an earlier
            // visit.
            SummaryDetailsGrid.DataSource = dataTable;
        }

        /// <summary>
        /// Returns true when no character falls outside A–Z, a–z, 0–9, hyphen and underscore. For
        /// example, "Daily_01" passes but "Daily 01" fails on the space. An empty string also
        /// returns true, so the caller checks emptiness first.
        /// </summary>
        public bool IsAlphaNumeric(string strToCheck)
        {
            Regex objAlphaNumericPattern = new Regex("[^A-Za-z0-9-_]");
            return !objAlphaNumericPattern.IsMatch(strToCheck);
        }

        /// <summary>
        /// Validates only in create mode. Checks run in order: empty, the reserved name None,
        /// allowed characters, then a case-insensitive duplicate against the group's policies. The
        /// first failure throws, and the single catch puts its message on the error provider and
        /// marks the page invalid.
        /// </summary>
        private void PolicyNameWizardPage_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            try
            {
                if (wizardMode == enumProtectionGroupOperation.PolicyModifyOperation)
                {
                    return;
                }
                string szText = PolicyNameTextEditBox.Text;
                szText.Trim();
                string szError = "";
                if (szText.Length == 0)
                {
                    szError = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_ENTER_VALID_POLICY_NAME);
                    throw new Exception(szError);
                }

                if (szText.ToLower() == POLICY_NONE.ToLower())
                {
                    szError = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_ENTER_VALID_POLICY_NAME);
                    throw new Exception(szError);
                }

                if (false == IsAlphaNumeric(szText))
                {
                    szError = "Policy name must be alpha numeric, Please enter a valid policy name";
                    throw new Exception(szError);
                }

                // In create mode m_group.Policies is not null here, since InitializeNewPolicy
                // replaced a null list.
                foreach (SmPolicy sPolicy in m_group.Policies)
                {
                    if (sPolicy.Name.ToLower() == szText.ToLower())
                    {
                        szError = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_POLICY_NAME_ADLREADY_EXIST);
                        throw new Exception(szError);
                    }
                }

                // Clears any earlier error on the name box once every check has passed.
                ErrorProvider.SetError(PolicyNameTextEditBox, "");
                e.Valid = true;
            }
            catch (Exception exu)
            {
                ErrorProvider.SetError(PolicyNameTextEditBox, exu.Message);
                e.Valid = false;
            }
        }

        /// <summary>
        /// Commits Basic Details: name and description go to m_policy, and the backup type and
        /// distributed flag go into the shared metadata as "true" or "false". The retention control
        /// is then re-initialised for the chosen type before the Retention page is shown.
        /// </summary>
        private void GroupNameWizardPage_PageCommit(object sender, EventArgs e)
        {
            // Get policy name
            m_policy.Name = PolicyNameTextEditBox.Text;
            m_policy.Description = PolicyDescriptionTextEditBox.Text;
            var operationData = new SmOperationData(m_policyMetaData.Data.Data);
            string backupType = GetBackupType();

            operationData[SmBackupMetadata.BackupType, Types._str] = backupType;

            if (this.distributedBackupCheckBox.Checked)
            {
                operationData[SmBackupMetadata.Distributed_Backup, Types._bool] = "true";
            }
            else
            {
                operationData[SmBackupMetadata.Distributed_Backup, Types._bool] = "false";
            }

            protectionPolicyCtrl1.Initialize(null, backupType);
            LogManager.Log("Backup type is set to " + backupType);
        }

        private void SelectMemberWizardPage_PageCommit(object sender, EventArgs e)
        {
            // Re-initialises the scheduler control with the current group and policy.
            protectionSchedulerCtrl1.Initialize(m_group, m_policy);
        }

        public delegate void SetOperationStatusDelegate(SMOperation operation);

        /// <summary>
        /// Callback for both the policy operation and the script check. Off the UI thread it
        /// re-invokes itself through Invoke, which waits for the UI thread, and returns, so the
        /// code below always runs on the UI thread.
        /// </summary>
        public void SetOperationStatus(SMOperation operation)
        {
            if (InvokeRequired)
            {
                Delegate methodInvoker = new SetOperationStatusDelegate(this.SetOperationStatus);
                object[] argsr = new object[] { operation };
                if ((methodInvoker != null) && (argsr != null))
                {
                    this.Invoke(methodInvoker, argsr);
                }

                return;
            }

            if (operation is PolicyMgmtOperation)
            {
                // OperationStarted fills the status tree. Done and failed both re-enable Close and
                // end the status display, so the user can close the wizard whatever the result.
                if (operation.OperationStatus == SMOperationStatus.OperationStarted)
                {
                    PolicyMgmtOperation sopPolicyMgmt = (PolicyMgmtOperation)operation;
                    operationStatusControl1.InitializeTreeView(m_group, sopPolicyMgmt);
                }

                if ((operation.OperationStatus == SMOperationStatus.OperationDone) || (operation.OperationStatus == SMOperationStatus.OperationFailed))
                {
                    SetFinishButtonState(true);
                    operationStatusControl1.OperationDone();
                }
            }
            else if (operation is ScriptValidateOperation)
            {
                if (operation.OperationStatus == SMOperationStatus.OperationStarted)
                {
                    this.bValidationFailed = false;
                    var scriptOpearation = (ScriptValidateOperation)operation;
                    this.protectionOptionsCtrl1.SetLabelText("");
                    protectionOptionsCtrl1.ClearError();
                }

                // On success errors are cleared, navigation is re-enabled, and SetNextPage
                // completes the forward move that SelectedPageChanging cancelled.
                if (operation.OperationStatus == SMOperationStatus.OperationDone)
                {
                    this.bValidationFailed = false;
                    this.BackupOptionsWizardPage.AllowBack = true;
                    this.BackupOptionsWizardPage.AllowNext = true;
                    SMWizardControl1.SetNextPage();
                    protectionOptionsCtrl1.ClearError();
                    this.protectionOptionsCtrl1.SetLabelText("");
                    this.FocusNextButton();
                }
                else if (operation.OperationStatus == SMOperationStatus.OperationFailed)
                {
                    // On failure the wizard stays on Backup Options with the error shown.
                    // bValidationFailed makes the next Next press run the check again even if
                    // nothing changed.
                    this.bValidationFailed = true;
                    this.BackupOptionsWizardPage.AllowBack = true;
                    this.BackupOptionsWizardPage.AllowNext = true;
                    protectionOptionsCtrl1.SetError(operation as ScriptValidateOperation);
                    this.protectionOptionsCtrl1.SetLabelText("");
                    this.FocusNextButton();
                }
            }
        }

        public delegate void CallbackMessageDelegate(SMOperation operation, string sMachineName, string sMessage);

        public void CallbackMessage(SMOperation operation, SmEventMessage eventMessage)
        {
        }

        /// <summary>
        /// Script-check messages go to the options control's label, and the UI thread then sleeps
        /// one second per message so each one stays visible. Messages from any other operation go
        /// to the status control.
        /// </summary>
        public void CallbackMessage(SMOperation operation, string sMachineName, string sMessage)
        {
            if (InvokeRequired)
            {
                Delegate methodInvoker = new CallbackMessageDelegate(this.CallbackMessage);
                object[] argsr = new object[] { operation, sMachineName, sMessage };
                if ((methodInvoker != null) && (argsr != null))
                {
                    this.Invoke(methodInvoker, argsr);
                }

                return;
            }

            if (operation is ScriptValidateOperation)
            {
                this.protectionOptionsCtrl1.SetLabelText(sMessage);
                //We dont need any Progress/Status window for validate
                //However we want the control to show.
                System.Threading.Thread.Sleep(1000);
                return;
            }

            operationStatusControl1.CallbackMessage(operation, sMachineName, sMessage);
        }

        public void RemoveProgressNode(SMOperation op)
        {
        }

        public void AddProgressNode(SMOperation op)
        {
        }

        /// <summary>
        /// The commit handlers run when the user leaves a page forward, and each writes only its
        /// own control's values into the shared metadata.
        /// </summary>
        private void RetentionPolicyWizardPage_PageCommit(object sender, EventArgs e)
        {
            protectionPolicyCtrl1.CommitChanges(m_policyMetaData);
        }

        private void SchedulePolicyWizardPage_PageCommit(object sender, EventArgs e)
        {
            // Scheduling commits into the group rather than into the shared metadata.
            protectionSchedulerCtrl1.CommitChanges(m_group);
        }

        private void BackupOptionsWizardPage_PageCommit(object sender, EventArgs e)
        {
            protectionOptionsCtrl1.CommitChanges(m_policyMetaData);
        }

        /// <summary>
        /// Crash-consistent (ignoring case) shows the info label, and app-consistent hides it. On
        /// SAN storage the distributed checkbox is unchecked for both types and only the info icon
        /// is toggled. On other storage the icon moves to y 260 or 276, and the checkbox with its
        /// label shows only for app-consistent.
        /// </summary>
        private void BackupTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (String.Compare(BackupTypeComboBox.Text, BackupTypes._crashconsistent, true) == 0)
            {
                labelControl7.Visible = true;
                if (backupStorageType == ResourceStorageType.SAN)
                {
                    this.pictureEdit1.Visible = true;
                    this.distributedBackupCheckBox.Checked = false;
                }
                else
                {
                    this.pictureEdit1.Location = new System.Drawing.Point(13, 260);
                    this.distributedBackupCheckBox.Visible = false;
                    this.DistributedBackupLabel.Visible = false;
                }
            }
            else
            {
                labelControl7.Visible = false;
                if (backupStorageType == ResourceStorageType.SAN)
                {
                    this.pictureEdit1.Visible = false;
                    this.distributedBackupCheckBox.Checked = false;
                }
                else
                {
                    this.pictureEdit1.Location = new System.Drawing.Point(13, 276);
                    this.distributedBackupCheckBox.Visible = true;
                    this.DistributedBackupLabel.Visible = true;
                }
            }
        }
        public void LoadToolTips()
        {
            OnlineHelp.SetTextEditSuperToolTip(this.PolicyDescriptionTextEditBox);
        }

        /// <summary>
        /// Asks the server named by the group's first child for VM details and takes the storage
        /// type of the entry whose szGUID matches that child's first child's Id, ignoring case. Any
        /// exception, including indexing an empty Children list, is logged as a warning and leaves
        /// Unknown.
        /// </summary>
        private void PopulateStorageType()
        {
            backupStorageType = ResourceStorageType.Unknown;

            try
            {
                if (m_group != null && m_group.Children[0] != null && m_group.Children[0].Children[0] != null)
                {
                    SmObject vserver = m_group.Children[0];
                    SmObject vm = vserver.Children[0];
                    SmhvGetHyperVVMDetailsRequest request = new SmhvGetHyperVVMDetailsRequest();
                    SmOperationId smOperationId = new SmOperationId();
                    smOperationId.Host = vserver.Name;
                    request.Id = smOperationId;
                    string hostName = vserver.Name;
                    // The port for this host name comes from PortHelper.
                    SnapManagerServer server = new SnapManagerServer(hostName, PortHelper.GetPortHelper().GetPort(hostName));
                    SmhvGetHyperVVMDetailsRespone response = HyperVManagementClientFactory.CreateInstance(server).channel.GetHyperVVMDetails(request);

                    foreach (HyperVVMInfoDetail vmDetail in response.vmdetails)
                    {
                        if (String.Compare(vmDetail.szGUID, vm.Id, true) == 0)
                        {
                            backupStorageType = vmDetail.StorageType;
                            break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogUtility.WriteLog(eLogLevel.Warning, "PopulateStorageType failed reason = " + exc.Message);
            }
        }

        private void SecondaryOptionsWizardPage_PageCommit(object sender, EventArgs e)
        {
            // Secondary options are committed into the same shared metadata that ShowSummary and
            // the final operation read.
            secondaryOptionsControl1.CommitChanges(m_policyMetaData);
        }
    }
}
