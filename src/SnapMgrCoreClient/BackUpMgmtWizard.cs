/*
 * Runs a wizard that gathers settings for an on-demand backup of one dataset (an SmMgmtGroup) and
 * then starts that backup. Each page's PageCommit handler writes its control values into the
 * shared m_policyMetaData, which is first seeded from the chosen policy on the policy-name page.
 * The Summary page turns that metadata into a grid, and the Status page builds a
 * BackupCreateOperation from it and starts it through BackupCreateDelegator. Progress returns
 * through CallbackMessage and SetOperationStatus, which move onto the UI thread with Invoke. When
 * this form is built with a group, the dataset page is removed; when built with null, the user
 * picks the dataset. The secondary-options page starts out removed and is put back at index 4 or
 * 5, so that it always sits right after the backup-options page.
 */
using System;
using System.IO;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using GaldaLor.SnapManager;
using SnapMgrCoreResource;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Principal;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
namespace SnapMgrCoreClient
{
    public partial class BackUpMgmtWizard : DevExpress.XtraEditors.XtraForm, GaldaLor.SnapManager.INonQueueOperation
    {
        /// <summary>
        /// Set by SetOperationStatus when a ScriptValidateOperation finishes. While true, the next
        /// forward move off the options page runs script validation again, even if
        /// protectionOptionsCtrl1.DataChanged is false.
        /// </summary>
        private bool bValidationFailed;
        /// <summary>
        /// The dataset being backed up. It is set either by the constructor or by
        /// DatasetNamePage_PageValidating. ShowSummary, GetScript, GetSelectedPolicy and the Status
        /// page all dereference it, so it must be non-null before any of them run.
        /// </summary>
        private SmMgmtGroup m_group;
        /// <summary>
        /// Holds the settings for this backup across pages. PolicyNameWizardPage_PageCommit either
        /// gives it the chosen policy's properties or replaces it with a fresh SmMetadata. Later
        /// commits, the summary, the script and the operation all read this field at the time they
        /// run.
        /// </summary>
        private SmMetadata m_policyMetaData;
        /// <summary>
        /// Starts as SAN. PopulateStorageType is the only method that changes it, and that method
        /// runs once, from the constructor. A value of NAS changes which distributed-backup
        /// controls are shown and drops the distributed-backup row from the summary.
        /// </summary>
        private ResourceStorageType backupStorageType;
        /// <summary>
        /// Makes SelectedPageChanging insert the secondary-options page only once. Later passes
        /// only refresh the wizard's page links.
        /// </summary>
        private bool bLoadedSecondaryPage;
        /// <summary>
        /// Filled by InitializeDatasetControl from the local server. DatasetNamePage_PageValidating
        /// searches it by name, ignoring case.
        /// </summary>
        private List<SmMgmtGroup> currentGroupList = new List<SmMgmtGroup>();
        /// <summary>
        /// Updated when the selected policy changes, to that policy's stored backup type
        /// (app-consistent if the policy has none).
        /// </summary>
        private string backupType = BackupTypes._appconsistent;
        /// <summary>
        /// True when the dataset page has been removed. It picks the insertion index for
        /// SecondaryOptionsWizardPage. With the dataset page present, the pages are Welcome(0),
        /// Dataset(1), PolicyName(2), Retention(3) and Options(4), so the page goes in at 5.
        /// Without it, Options is at 3, so the page goes in at 4.
        /// </summary>
        private bool bPreSelectedDataset = true;

        /// <summary>
        /// A null group selects dataset-picking mode. A non-null group goes straight to policy
        /// selection.
        /// </summary>
        public BackUpMgmtWizard(GaldaLor.SnapManager.SmMgmtGroup m_group)
        {
            // Must run first: every control used in the lines below is created in
            // InitializeComponent.
            InitializeComponent();
            LoadToolTips();
            this.m_group = m_group;
            // Needs m_group already assigned by the line above. When the group is null, the
            // storage type stays SAN for the life of the form.
            PopulateStorageType();
            // Adds the two backup types and selects the first one. GetBackupType relies on an item
            // being selected.
            PopulateBackupTypes();
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            m_policyMetaData = new SmMetadata();
            // ResetLinks is called again after each change to the Pages collection in this file.
            SMWizardControl1.ResetLinks();
            SMWizardControl1.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(SMWizardControl1_SelectedPageChanged);
            SMWizardControl1.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.SMWizardControl1_SelectedPageChanging);
            // This handler is attached here in code; the other page handlers are wired in
            // InitializeComponent.
            this.BackupOptionsWizardPage.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.BackupOptionsWizardPage_PageValidating);
            // Runs after InitializeComponent, so these grid settings override the designer values,
            // such as FocusRectStyle None becoming RowFocus.
            SetGridViewAppearance(this.SummaryDetailsGridView);
            SMWizardControl1.HeaderImage = SnapMgrResourceAccessor.GetImage("WizardImage48x48");
            this.pictureEdit2.EditValue = SnapMgrResourceAccessor.GetImage("WizardImageCenter");
            pictureEdit1.EditValue = SnapMgrResourceAccessor.GetImage("icon_info");
            // Lets the options control add or remove the secondary-options page as its
            // update-vault check box changes.
            protectionOptionsCtrl1.uvCheckEventHandler += new UpdateVaultCheckEventHandler(protectionOptionsCtrl1_uvCheckEventHandler);

            if (this.m_group != null)
            {
                // The backup name defaults to the dataset name. GetBackUpName later adds a
                // timestamp to it.
                BackupNameTextEdit.Text = this.m_group.Name;
                // Fills the policy drop-down right away, because the dataset page that normally
                // triggers this is about to be removed.
                InitializePolicyControl();
                // The page is removed from both Controls and Pages, so it neither shows nor takes
                // part in navigation.
                SMWizardControl1.Controls.Remove(DatasetNamePage);
                SMWizardControl1.Pages.Remove(DatasetNamePage);
                // The secondary-options page starts out hidden in both modes. It comes back only
                // through the update-vault handler or SelectedPageChanging.
                SMWizardControl1.Controls.Remove(SecondaryOptionsWizardPage);
                SMWizardControl1.Pages.Remove(SecondaryOptionsWizardPage);
                SMWizardControl1.SelectedPageIndex = 0;
                SMWizardControl1.ResetLinks();
                bPreSelectedDataset = true;
            }
            else
            {
                WizardWelcomeLabel.Text = "This wizard allows to take an 'On Demand Backup' for Dataset selected. Protection policies applied to the Dataset will be shown in this wizard. User can choose an already existing policy or modify it for this 'On Demand Backup' alone.";
                // Loads the dataset names. The policy list is filled later, once a dataset is
                // validated.
                InitializeDatasetControl();
                // The flag on SMWizardControl is raised only for this removal and cleared right
                // after it.
                SMWizardControl1.bDisablePageRemoveEvent = true;
                SMWizardControl1.Controls.Remove(SecondaryOptionsWizardPage);
                SMWizardControl1.Pages.Remove(SecondaryOptionsWizardPage);
                SMWizardControl1.bDisablePageRemoveEvent = false;
                SMWizardControl1.ResetLinks();
                bPreSelectedDataset = false; ;
            }
        }
        /// <summary>
        /// Shows or hides the secondary-options page as the update-vault box is checked or cleared.
        /// After each change it refreshes the wizard, recomputes page bounds and resets links, so
        /// navigation matches the new page list.
        /// </summary>
        private void protectionOptionsCtrl1_uvCheckEventHandler(object sender, UVCheckEventAgrs e)
        {

            if (e.UpdateVaultChecked)
            {
                // See bPreSelectedDataset for why the index is 4 or 5.
                if (bPreSelectedDataset)
                {
                    SMWizardControl1.Pages.Insert(4, this.SecondaryOptionsWizardPage);
                }
                else
                {
                    SMWizardControl1.Pages.Insert(5, this.SecondaryOptionsWizardPage);
                }

                SMWizardControl1.Refresh();
                SMWizardControl1.UpdatePagesBounds();
                SMWizardControl1.ResetLinks();
            }
            else
            {
                // Removal is wrapped in the same bDisablePageRemoveEvent toggle that the
                // constructor uses.
                SMWizardControl1.bDisablePageRemoveEvent = true;
                SMWizardControl1.Pages.Remove(SecondaryOptionsWizardPage);
                SMWizardControl1.bDisablePageRemoveEvent = false;
                SMWizardControl1.Refresh();
                SMWizardControl1.UpdatePagesBounds();
                SMWizardControl1.ResetLinks();
            }
        }
        /// <summary>
        /// Offers two items: app-consistent at index 0 and crash-consistent at index 1. Index 0 is
        /// selected, so app-consistent is the default.
        /// </summary>
        private void PopulateBackupTypes()
        {
            this.BackupTypeComboBox.Properties.Items.AddRange(new object[] { BackupTypes._appconsistent,
                                                            BackupTypes._crashconsistent,});


            // Hides the text box so that only list items can be chosen. GetBackupType and
            // ShowSummary compare against these exact strings.
            this.BackupTypeComboBox.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            // Selecting an index raises BackupTypeComboBox_SelectedIndexChanged, which sets up the
            // distributed-backup controls for the default type.
            BackupTypeComboBox.SelectedIndex = 0;

        }
        /// <summary>
        /// Finds out whether the dataset's VMs are on SAN or NAS storage. It asks the server on the
        /// first host under the group for VM details and copies the storage type of the first VM
        /// under that host. Any exception is logged and leaves the SAN default.
        /// </summary>
        private void PopulateStorageType()
        {
            backupStorageType = ResourceStorageType.SAN;
            try
            {
                // Expects the tree group → host → VM. Only the first host and that host's first VM
                // are checked.
                if ((this.m_group != null) && (this.m_group.Children[0] != null) && (this.m_group.Children[0].Children[0] != null))
                {
                    SmObject hostObj = this.m_group.Children[0];
                    SmObject vmObj = hostObj.Children[0];
                    SmhvGetHyperVVMDetailsRequest req = new SmhvGetHyperVVMDetailsRequest();
                    SmOperationId id = new SmOperationId();
                    id.Host = hostObj.Name;
                    req.Id = id;
                    string sActiveHost = hostObj.Name;
                    // Connects to the host named in the group, on the port PortHelper returns for
                    // it, rather than to localhost.
                    SnapManagerServer server = new SnapManagerServer(sActiveHost, PortHelper.GetPortHelper().GetPort(sActiveHost));
                    SmhvGetHyperVVMDetailsRespone resp = HyperVManagementClientFactory.CreateInstance(server).channel.GetHyperVVMDetails(req);

                    foreach (HyperVVMInfoDetail vmInfo in resp.vmdetails)
                    {
                        // String.Compare with ignoreCase true returns 0 when the VM GUID and the
                        // object Id match, ignoring case.
                        if (0 == String.Compare(vmInfo.szGUID, vmObj.Id, true))
                        {
                            backupStorageType = vmInfo.StorageType;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "PopulateStorageType failed reason = " + ex.Message);
            }
        }
        /// <summary>
        /// Setting SelectedItem raises SelectedIndexChanged when the selection changes, which
        /// refreshes the distributed-backup controls.
        /// </summary>
        private void SetBackupType(string btype)
        {
            this.BackupTypeComboBox.SelectedItem = btype;
        }
        /// <summary>
        /// Reads the item by SelectedIndex, so it needs a valid selection. A selection is always
        /// made by PopulateBackupTypes and kept by SetBackupType.
        /// </summary>
        private string GetBackupType()
        {
            return this.BackupTypeComboBox.Properties.Items[this.BackupTypeComboBox.SelectedIndex].ToString();
        }
        /// <summary>
        /// Asks the local server for all protection groups. On success it fills DatasetName and
        /// selects the first entry; if Execute returns false, the list and drop-down stay empty.
        /// </summary>
        private void InitializeDatasetControl()
        {

            SnapManagerServer server = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
            SMProtectionGroupEnumCommand cmd = new SMProtectionGroupEnumCommand(server);
            if (cmd.Execute())
            {
                // Keeps the full group objects, so validation can map a chosen name back to its
                // SmMgmtGroup.
                currentGroupList = cmd.ProtectionGroups;

                foreach (SmMgmtGroup group in currentGroupList)
                {
                    this.DatasetName.Properties.Items.Add(group.Name);
                }
                DatasetName.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Rebuilds the policy drop-down for m_group. The entry POLICY_NONE comes first, then each
        /// policy attached to the group. The first entry is preselected.
        /// </summary>
        private void InitializePolicyControl()
        {
            // Populate the drop down list
            if (null == this.m_group)
            {
                return;
            }

            // Cleared first because DatasetNamePage_PageValidating calls this each time the
            // dataset page is left, and the dataset may have changed.
            PolicyNameTextEditBox.Properties.Items.Clear();
            PolicyNameTextEditBox.Properties.Items.Add(PolicyMgmtWizard.POLICY_NONE);

            foreach (SmPolicy policy in this.m_group.Policies)
            {
                PolicyNameTextEditBox.Properties.Items.Add(policy.Name);
            }

            // The count is at least 1 here, because of the POLICY_NONE entry added above, so the
            // none entry is the starting choice.
            if (PolicyNameTextEditBox.Properties.Items.Count > 0)
            {
                PolicyNameTextEditBox.Text = PolicyNameTextEditBox.Properties.Items[0].ToString();
            }
        }


        /// <summary>
        /// Turns on even/odd row appearance and switches the focus and selection look to
        /// multi-select cell mode with inverted selection.
        /// </summary>
        private void SetGridViewAppearance(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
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
        /// Enables or disables the wizard's Finish button. It reads the non-public instance field
        /// "btnFinish" of SMWizardControl by reflection. If that field is missing, GetField returns
        /// null and the next line throws.
        /// </summary>
        private void SetFinishButtonState(bool state)
        {
            FieldInfo btnCancel = typeof(SMWizardControl).GetField("btnFinish", BindingFlags.Instance | BindingFlags.NonPublic);
            DevExpress.XtraWizard.WizardButton btn1 = (DevExpress.XtraWizard.WizardButton)btnCancel.GetValue(SMWizardControl1);
            btn1.Enabled = state;
        }
        /// <summary>
        /// Returns the trimmed backup name with a timestamp appended in the pattern
        /// name_MM-dd-yyyy_HH.mm.ss (24-hour clock, local time). An empty or whitespace-only name
        /// returns an empty string with no timestamp.
        /// </summary>
        private string GetBackUpName()
        {
            string backupName = BackupNameTextEdit.Text.Trim();
            if (backupName.Length > 0)
            {
                backupName = String.Format("{0}_{1:MM-dd-yyyy_HH.mm.ss}", backupName, System.DateTime.Now);
            }
            return backupName;
        }


        /// <summary>
        /// Prepares each page as it is shown. On the Status page it also builds and starts the
        /// backup.
        /// </summary>
        private void SMWizardControl1_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
        {
            if (e.Page == this.SummaryWizardPage)
            {
                // ShowSummary reads distributedBackupCheckBox directly, so it can run before the
                // flag below is written.
                ShowSummary();
                SMWizardControl1.NextText = "&Finish";
                // The Distributed_Backup flag is written each time the Summary page is shown. The
                // metadata therefore holds the check box state from the last visit before Finish.
                if (distributedBackupCheckBox != null && distributedBackupCheckBox.Checked)
                {
                    m_policyMetaData[SmBackupMetadata.Distributed_Backup, Types._bool] = "true";
                }
                else
                {
                    m_policyMetaData[SmBackupMetadata.Distributed_Backup, Types._bool] = "false";
                }
            }
            else if (e.Page == this.BackupOptionsWizardPage)
            {
                // Re-initialises the options control with the current metadata, which
                // PolicyNameWizardPage_PageCommit may have replaced.
                protectionOptionsCtrl1.Initialize(m_group, m_policyMetaData);
                SMWizardControl1.NextText = "&Next >";
            }
            else if (e.Page == this.StatusWizardPage)
            {
                // Once the backup starts, Back, Cancel and the page items are disabled, so the
                // backup cannot be started a second time from this form. SetOperationStatus
                // re-enables Finish when the operation ends.
                SMWizardControl1.FinishText = "&Close Wizard";
                SMWizardControl1.ItemsVisible = ItemsVisibility.Disabled;
                StatusWizardPage.AllowBack = false;
                StatusWizardPage.AllowCancel = false;

                try
                {
                    // The backup operation takes a list of SmObject, so the group's name, type, id
                    // and children are copied into a new SmObject.
                    List<SmObject> grouplist = new List<SmObject>();
                    SmObject grp = new SmObject();
                    grp.Name = m_group.Name;
                    grp.Type = m_group.Type;
                    grp.Id = m_group.Id;
                    grp.Children = m_group.Children;

                    grouplist.Add(grp);

                    // A pre- or post-script host equal to _allHost is sent as an empty string.
                    // This changes m_policyMetaData in place, so a later GetScript call leaves out
                    // -presvr and -possvr for that host.
                    SmKeyValue preHostKeyValue = m_policyMetaData[SmBackupOptionsTags._postScriptHost];
                    if (preHostKeyValue != null)
                    {
                        if (preHostKeyValue.Value == SmBackupOptionsTags._allHost)
                        {
                            preHostKeyValue.Value = "";
                        }
                    }
                    preHostKeyValue = m_policyMetaData[SmBackupOptionsTags._preScriptHost];
                    if (preHostKeyValue != null)
                    {
                        if (preHostKeyValue.Value == SmBackupOptionsTags._allHost)
                        {
                            preHostKeyValue.Value = "";
                        }
                    }


                    //This operation is not queued, so generate guid ourselves.


                    String operationId = Guid.NewGuid().ToString();
                    // The same GUID goes into the metadata's backup_id and into op.OperationId, so
                    // both name this run.
                    m_policyMetaData[SmKeys.backup_id, Types._str] = operationId;


                    //We don't want the time to be changed by the localization
                    System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
                    // An en-US culture is used so that the timestamp text does not depend on the
                    // user's regional settings.
                    m_policyMetaData[SmBackupMetadata.time_stamp, Types._str] = System.DateTime.Now.ToString(ci);
                    // The name is built at the moment the Status page opens, so its timestamp is
                    // that moment, not the moment the name was typed.
                    m_policyMetaData[SmKeys.backup_name, Types._str] = GetBackUpName();
                    String backupType = GetBackupType();
                    // The combo box value written here is the one the operation uses, whatever the
                    // policy metadata held before.
                    m_policyMetaData[SmBackupMetadata.BackupType, Types._str] = backupType;
                    LogManager.Log("Backup type :" + backupType);

                    // Turns the identification tag from display form to lowercase. For example,
                    // "Daily" becomes "daily". A value that GetRetentionType does not know becomes
                    // an empty string.
                    SmKeyValue typeValue = m_policyMetaData[SmBackupOptionsTags._backupIdentificationTag];
                    String backupRetentionType = String.Empty;
                    if (typeValue != null)
                    {
                        backupRetentionType = GetRetentionType(typeValue.Value);
                        m_policyMetaData[SmBackupOptionsTags._backupIdentificationTag, Types._str] = backupRetentionType;
                    }

                    // The operation data is built from m_policyMetaData.Data.Data after all the
                    // edits above.
                    SmOperationData opData = new SmOperationData(m_policyMetaData.Data.Data);
                    BackupCreateOperation op = new BackupCreateOperation("localhost", grouplist, opData);
                    op.OperationId = operationId;
                    BackupCreateDelegator executor = new BackupCreateDelegator(this, op);
                    // Runs the backup through BackupCreateDelegator with this form as its callback
                    // target. Results arrive through SetOperationStatus and CallbackMessage.
                    executor.Start();
                }
                catch (Exception expp)
                {
                    // A failure while building or starting the operation is only logged. Nothing
                    // is written to the status control.
                    LogUtility.WriteLog("EnumHostPGMembers failed reason = " + expp.Message);
                }
            }
            else
            {
                SMWizardControl1.NextText = "&Next >";
            }
        }

        /// <summary>
        /// Maps the exact, case-sensitive strings Hourly, Daily, Weekly, Monthly and Unlimited to
        /// their lowercase forms. Any other input, including "daily", returns an empty string.
        /// </summary>
        private String GetRetentionType(String retentionType2Convert)
        {
            String retentionTypeReturn = String.Empty;
            if (retentionType2Convert == "Hourly")
            {
                retentionTypeReturn = "hourly";
            }
            else if (retentionType2Convert == "Daily")
            {
                retentionTypeReturn = "daily";
            }
            else if (retentionType2Convert == "Weekly")
            {
                retentionTypeReturn = "weekly";
            }
            else if (retentionType2Convert == "Monthly")
            {
                retentionTypeReturn = "monthly";
            }
            else if (retentionType2Convert == "Unlimited")
            {
                retentionTypeReturn = "unlimited";
            }
            return retentionTypeReturn;
        }

        /// <summary>
        /// Delegate types used by CallbackMessage to re-invoke itself on the UI thread.
        /// </summary>
        public delegate void CallbackMessageDelegate(SMOperation operation, string sMachineName, string sMessage);
        public delegate void CallbackMessageDelegate2(SMOperation operation, SmEventMessage eventMessage);

        /// <summary>
        /// Routes a text message from a running operation. On a worker thread it calls itself again
        /// through the synchronous Invoke, which blocks the caller until the UI thread has handled
        /// the message. Messages from script validation go to the options control's label; all
        /// others go to the status control.
        /// </summary>
        public void CallbackMessage(SMOperation operation, string sMachineName, string sMessage)
        {
            if (this.InvokeRequired)
            {
                CallbackMessageDelegate d = new CallbackMessageDelegate(CallbackMessage);
                object[] objs = { operation, sMachineName, sMessage };
                if (d != null && objs != null)
                {
                    this.Invoke(d, objs);
                    return;
                }
            }

            if (operation is ScriptValidateOperation)
            {
                protectionOptionsCtrl1.SetLabelText(sMessage);
                // The one-second pause runs on the UI thread. Because Invoke is synchronous, the
                // reporting thread waits for it as well.
                System.Threading.Thread.Sleep(1000);
                return;
            }

            operationStatusControl1.CallbackMessage(operation, sMachineName, sMessage);
        }
        /// <summary>
        /// Same thread routing as the string overload, but every event message goes to the status
        /// control.
        /// </summary>
        public void CallbackMessage(GaldaLor.SnapManager.SMOperation operation, SmEventMessage eventMessage)
        {
            if (this.InvokeRequired)
            {
                CallbackMessageDelegate2 d = new CallbackMessageDelegate2(CallbackMessage);
                object[] objs = { operation, eventMessage };
                if (d != null && objs != null)
                {
                    this.Invoke(d, objs);
                    return;
                }
            }

            operationStatusControl1.CallbackMessage(operation, eventMessage);
        }

        /// <summary>
        /// Rebuilds the Summary grid from scratch as a two-column Key/Value table. The rows come
        /// from m_group, the backup-type combo box, the distributed-backup check box and
        /// m_policyMetaData. A missing metadata key produces a "not selected" or "none" value
        /// rather than leaving out the row.
        /// </summary>
        private void ShowSummary()
        {


            DataTable Details = new DataTable("Details");

            DataColumn keys = new DataColumn("Key");
            keys.Caption = "Key";
            keys.ReadOnly = true;

            Details.Columns.Add(keys);

            DataColumn vals = new DataColumn("Value");
            vals.Caption = "Value";
            vals.ReadOnly = true;
            Details.Columns.Add(vals);

            // Columns are created from the empty table first, so that both can be made read-only
            // before any rows are added.
            SummaryDetailsGridView.PopulateColumns(Details);
            DevExpress.XtraGrid.Columns.GridColumn gridColumn1 = SummaryDetailsGridView.Columns["Key"];
            gridColumn1.OptionsColumn.AllowEdit = false;
            DevExpress.XtraGrid.Columns.GridColumn gridColumn2 = SummaryDetailsGridView.Columns["Value"];
            gridColumn2.OptionsColumn.AllowEdit = false;

            Details.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_GROUP_NAME) + ":", m_group.Name });
            Details.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_GROUP_DESCRIPTION) + ":", m_group.Description });

            String showBkConsistent = GetBackupType();
            Details.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_BACKUP_TYPE) + ":", showBkConsistent });

            // The distributed-backup row appears only for app-consistent backups on storage other
            // than NAS. This matches when BackupTypeComboBox_SelectedIndexChanged shows the check
            // box.
            if ((0 == String.Compare(showBkConsistent, BackupTypes._appconsistent, true)) && 
                (backupStorageType != ResourceStorageType.NAS))
            {
                String sEnabledStr = (distributedBackupCheckBox.Checked == true) ? SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ENABLED) :
                                                            SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DISABLED);
                Details.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DISTRIBUTED_BACKUP) + ":", sEnabledStr });
            }
            // Section header rows such as this one fill only the Key column, so their Value cell
            // is null.
            Details.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_GROUP_MEMBERS) + " (grouped by parent host) " });
            // Lists each host under the group, followed by its children with an empty key, giving
            // one indented block per host.
            foreach (SmObject parent in m_group.Children)
            {

                Details.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_HOST_NAME) + ":", parent.Name });
                foreach (SmObject childObject in parent.Children)
                {
                    Details.Rows.Add(new object[] { "", childObject.Name });
                }
            }

            //retention
            Details.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_RETENTION_POLICY) });

            bool bretentionEnabled = SmRetentionHelper.IsRetentionEnabled(m_policyMetaData);
            SmKeyValue days = m_policyMetaData[SmRetentionConstants._olderthan];
            SmKeyValue count = m_policyMetaData[SmRetentionConstants._inexcess];
            // If both the older-than and in-excess keys are present, only the older-than value is
            // shown. For example, 7 is displayed as "7 Days".
            if (bretentionEnabled)
            {
                if (days != null)
                {
                    Details.Rows.Add(new object[] { "\t" + SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OLDER_THAN_DAYS) + ":", days.Value + " Days" });
                }
                else if (count != null)
                {
                    Details.Rows.Add(new object[] { "\t" + SnapMgrResourceAccessor.GetString(MessageConstants.IDS_IN_EXCESS_OF) + ":", count.Value });
                }
            }
            else
            {
                Details.Rows.Add(new object[] { "\t" + SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPTION_NOT_SELECTED) });
            }

            SmKeyValue retentiontype = m_policyMetaData[SmBackupOptionsTags._backupIdentificationTag];
            if (retentiontype != null)
            {
                Details.Rows.Add(new object[] { "\t" + SnapMgrResourceAccessor.GetString(MessageConstants.IDS_BACKUP_IDENTIFICATION_TYPE) + ":", retentiontype.Value });
            }
            else
            {
                Details.Rows.Add(new object[] { "\t" + SnapMgrResourceAccessor.GetString(MessageConstants.IDS_BACKUP_IDENTIFICATION_TYPE) + ":", SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPTION_NOT_SELECTED) }); ;
            }

            //pre cmd
            SmKeyValue precmd = m_policyMetaData[SmBackupOptionsTags._runPreCmd];
            if (precmd != null)
            {
                // A key that exists but holds an empty value shows the same "not selected" text as
                // a missing key.
                string strPreCmd = (precmd.Value.Length > 0) ? precmd.Value : SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPTION_NOT_SELECTED);
                Details.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_RUN_CMD_BEFORE_BACKUP) + ":", strPreCmd });
            }
            else
            {
                Details.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_RUN_CMD_BEFORE_BACKUP) + ":", SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPTION_NOT_SELECTED) });
            }

            SmKeyValue preArgs = m_policyMetaData[SmBackupOptionsTags._pre_args];
            if (preArgs != null)
            {
                string strpreArgs = (preArgs.Value.Length > 0) ? preArgs.Value : SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPTION_NOT_SELECTED);
                Details.Rows.Add(new object[] { "Arguments:", strpreArgs });
            }
            else
            {
                Details.Rows.Add(new object[] { "Arguments:", SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPTION_NOT_SELECTED) });
            }

            //post cmd
            SmKeyValue postcmd = m_policyMetaData[SmBackupOptionsTags._runPostCmd];
            if (postcmd != null)
            {
                string strPostCmd = (postcmd.Value.Length > 0) ? postcmd.Value : SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPTION_NOT_SELECTED);
                Details.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_RUN_CMD_AFTER_BACKUP) + ":", strPostCmd });
            }
            else
            {
                Details.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_RUN_CMD_AFTER_BACKUP) + ":", SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPTION_NOT_SELECTED) });
            }
            SmKeyValue postArgs = m_policyMetaData[SmBackupOptionsTags._post_args];
            if (postArgs != null)
            {
                string strpostArgs = (postArgs.Value.Length > 0) ? postArgs.Value : SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPTION_NOT_SELECTED);
                Details.Rows.Add(new object[] { "Arguments:", strpostArgs });
            }
            else
            {
                Details.Rows.Add(new object[] { "Arguments:", SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPTION_NOT_SELECTED) });
            }

            // replication
            Details.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REPLICATION_OPTION) });

            //update-snapmirror
            SmKeyValue updatemirror = m_policyMetaData[SmBackupOptionsTags._replication];
            // The stored text "true", in any case, displays as Enabled; any other value displays
            // as Disabled.
            if (updatemirror != null)
            {
                String strUpdateMirror = updatemirror.Value ;
                if (strUpdateMirror.ToLower() == "true") 
                        
                {
                    strUpdateMirror = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ENABLED);
                }
                else
                {
                    strUpdateMirror = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DISABLED);
                }

                Details.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMIRROR_UPDATE) + ":", strUpdateMirror });
            }
            else
            {
                Details.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMIRROR_UPDATE) + ":", SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPTION_NOT_SELECTED) });
            }

            //update-snapvault
            SmKeyValue updatevaultMirror = m_policyMetaData[SmBackupOptionsTags._replication_snapvault];
            if (updatevaultMirror != null)
            {
                string strUpdateVaultMirror = updatevaultMirror.Value;
                if (strUpdateVaultMirror.ToLower() == "true") 
                {
                    strUpdateVaultMirror = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ENABLED);
                }
                else
                {
                    strUpdateVaultMirror = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DISABLED);
                }

                Details.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPVAULT_UPDATE) + ":", strUpdateVaultMirror });
            }
            else
            {
                Details.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPVAULT_UPDATE) + ":", SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPTION_NOT_SELECTED) });
            }



            // snapvault-label
            String snapVaultlabelName;
            SmKeyValue snapVaultlabel = m_policyMetaData[SmBackupMetadata.snapvault_Label];
            // An empty label and a missing label both display the "none" string.
            if (snapVaultlabel != null)
            {
                snapVaultlabelName = snapVaultlabel.Value;
                if (snapVaultlabelName.Equals(""))
                {
                    Details.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPVAULT_LABEL) + ":", SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPVAULT_LABEL_NONE) });
                }
                else
                {
                    Details.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPVAULT_LABEL) + ":", snapVaultlabelName });
                }
            }
            else
            {
                Details.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPVAULT_LABEL) + ":", SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPVAULT_LABEL_NONE) });
            }
            // checking for crash consistent backup
            if (this.GetBackupType() != BackupTypes._crashconsistent)
            {
                // allow_savedstate_backup
                SmKeyValue allow_savedstate_backup = m_policyMetaData[SmBackupOptionsTags._allow_savedstate_backup];
                if (allow_savedstate_backup != null)
                {
                    string allow_savedstate_backupvalue = allow_savedstate_backup.Value;
                    if (allow_savedstate_backupvalue.ToLower() == "true") 
                    {
                        allow_savedstate_backupvalue = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ENABLED);
                    }
                    else
                    {
                        allow_savedstate_backupvalue = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DISABLED);
                    }

                    Details.Rows.Add(new object[] { "Allow saved state VM backup:", allow_savedstate_backupvalue });
                }
                else
                {
                    Details.Rows.Add(new object[] { "Allow saved state VM backup:", SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPTION_NOT_SELECTED) });
                }
            }

            // Assigning a new table on each visit replaces the rows from any earlier visit.
            this.SummaryDetailsGrid.DataSource = Details;

        }

        public delegate void SetOperationStatusDelegate(SMOperation operation);
        /// <summary>
        /// Handles status changes from both backup and script-validation operations, on the UI
        /// thread. For a backup it starts the progress tree on OperationStarted and ends progress
        /// and re-enables Finish on done or failure. For validation it either completes the delayed
        /// page move or keeps the user on the options page with the error shown.
        /// </summary>
        public void SetOperationStatus(SMOperation operation)
        {
            if (this.InvokeRequired)
            {
                SetOperationStatusDelegate d = new SetOperationStatusDelegate(SetOperationStatus);
                object[] objs = { operation };
                if (d != null && objs != null)
                {
                    this.Invoke(d, objs);
                    return;
                }
            }

            if (operation is BackupCreateOperation)
            {
                if (operation.OperationStatus == SMOperationStatus.OperationStarted)
                {
                    BackupCreateOperation bkup = (BackupCreateOperation)operation;
                    if (null != bkup.ProtectionGroupList)
                    {
                        if (bkup.ProtectionGroupList.Count > 0)
                        {
                            // Only the first protection group in the operation is shown in the
                            // tree. This wizard always passes exactly one.
                            this.operationStatusControl1.InitializeTreeView(bkup.ProtectionGroupList[0], bkup, true);
                        }
                    }
                }

                if (operation.OperationStatus == SMOperationStatus.OperationDone)
                {
                    operationStatusControl1.CloseProgres();
                    SetFinishButtonState(true);
                    operationStatusControl1.OperationDone();

                }
                else if (operation.OperationStatus == SMOperationStatus.OperationFailed)
                {
                    String text = String.Empty;


                    if ((null != operation.OperationResult) && operation.OperationResult.Message.Length > 0)
                    {
                        // The failure message is added only when the status control has no entries
                        // yet, so an error is still shown when no earlier progress was reported.
                        if (!this.operationStatusControl1.AnyEntryExists())
                        {
                            text = operation.OperationResult.Message;
                            this.operationStatusControl1.CallbackMessage(operation, "localhost", text);
                        }
                    }

                    operationStatusControl1.CloseProgres();
                    SetFinishButtonState(true);
                    operationStatusControl1.OperationDone();
                }
            }
            else if (operation is ScriptValidateOperation)
            {
                if (operation.OperationStatus == SMOperationStatus.OperationStarted)
                {
                    bValidationFailed = false;
                    protectionOptionsCtrl1.SetLabelText("");
                    protectionOptionsCtrl1.ClearError();
                }
                if (operation.OperationStatus == SMOperationStatus.OperationDone)
                {
                    this.bValidationFailed = false;
                    BackupOptionsWizardPage.AllowBack = true;
                    BackupOptionsWizardPage.AllowNext = true;
                    // SelectedPageChanging cancelled the move off the options page to run
                    // validation. SetNextPage completes that move now that validation has passed.
                    this.SMWizardControl1.SetNextPage();
                    protectionOptionsCtrl1.ClearError();
                    protectionOptionsCtrl1.SetLabelText("");
                    FocusNextButton(); ;
                }
                else if (operation.OperationStatus == SMOperationStatus.OperationFailed)
                {
                    // Leaves the flag set, so that pressing Next again runs validation again even
                    // if no field changed.
                    this.bValidationFailed = true;
                    BackupOptionsWizardPage.AllowBack = true;
                    BackupOptionsWizardPage.AllowNext = true;
                    protectionOptionsCtrl1.SetError(operation as ScriptValidateOperation);
                    protectionOptionsCtrl1.SetLabelText("");
                    FocusNextButton();
                }
            }
        }

        /// <summary>
        /// No work is done here. Progress display goes through SetOperationStatus and
        /// CallbackMessage.
        /// </summary>
        public void RemoveProgressNode(SMOperation op)
        {
        }

        public void AddProgressNode(SMOperation op)
        {
        }

        /// <summary>
        /// Commit handlers run when the user moves forward off a page. Each one writes into
        /// whatever m_policyMetaData holds at that moment.
        /// </summary>
        private void BackupOptionsWizardPage_PageCommit(object sender, EventArgs e)
        {
            protectionOptionsCtrl1.CommitChanges(m_policyMetaData);
        }

        private void RetentionPolicyWizardPage_PageCommit(object sender, EventArgs e)
        {
            // Writes the retention settings. ShowSummary and GetScript later read the _olderthan,
            // _inexcess and identification keys.
            protectionPolicyCtrl1.CommitChanges(m_policyMetaData);
        }

        private void SecondaryOptionsWizardPage_PageCommit(object sender, EventArgs e)
        {
            secondaryOptionsControl1.CommitChanges(m_policyMetaData);
        }



        /// <summary>
        /// Returns the group policy whose name matches the drop-down text, ignoring case, or null.
        /// The POLICY_NONE entry returns null unless some policy has that same name. Needs m_group
        /// to be non-null.
        /// </summary>
        private SmPolicy GetSelectedPolicy()
        {
            String currentPolicyName = this.PolicyNameTextEditBox.Text;
            currentPolicyName.Trim();
            foreach (SmPolicy policy in this.m_group.Policies)
            {
                if (policy.Name.ToLower() == currentPolicyName.ToLower())
                {
                    return policy;
                }
            }
            return null;
        }

        /// <summary>
        /// Seeds m_policyMetaData for the rest of the wizard. A real policy with properties
        /// supplies the data; otherwise a fresh, empty SmMetadata is used. Both option controls are
        /// then re-initialised from it, and the chosen backup type is stored last, so it wins over
        /// the policy's own value.
        /// </summary>
        private void PolicyNameWizardPage_PageCommit(object sender, EventArgs e)
        {
            SmPolicy policy = null;
            String backupType = GetBackupType();

            policy = GetSelectedPolicy();
            if ((null != policy) && (null != policy.PolicyProperties))
            {
                m_policyMetaData.Data = policy.PolicyProperties;
                protectionPolicyCtrl1.Initialize(m_policyMetaData, backupType);
                protectionOptionsCtrl1.Initialize(m_group, m_policyMetaData);
                LogManager.Log("Old created");
            }
            else
            {
                m_policyMetaData = new SmMetadata();
                protectionPolicyCtrl1.Initialize(m_policyMetaData, backupType);
                protectionOptionsCtrl1.Initialize(m_group, m_policyMetaData);
                LogManager.Log("Newly created");

            }
            // Does nothing but log when the metadata has no Data, as can happen for the fresh
            // SmMetadata above. The Status page still writes BackupType later.
            SetBackupTypeInPolicy(backupType);
            LogManager.Log("Backup type is set to " + backupType);


        }

        /// <summary>
        /// Rejects the page only when the policy text is empty. POLICY_NONE is non-empty, so it
        /// passes.
        /// </summary>
        private void PolicyNameWizardPage_PageValidating(object sender, DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
        {

            try
            {
                String policyName = this.PolicyNameTextEditBox.Text;
                policyName.Trim();

                string szMsg = "";
                if (policyName.Length == 0)
                {
                    szMsg = "Please select a valid policy from the list of already existing policies, if policy does not exist, create a policy first and then re-run the backup management wizard";
                    throw new Exception(szMsg);
                }
            }
            catch (Exception ex)
            {
                ErrorProvider.SetError(PolicyNameTextEditBox, ex.Message);
                e.Valid = false;
            }



        }
        /// <summary>
        /// Turns the typed dataset name into m_group. It rejects the page when the name is empty,
        /// matches no known group, has a Children list with zero members, or mixes SAN and NAS VMs
        /// according to UIHelper.ValidatStorageType. On success it fills the policy list and sets
        /// the default backup name to the group name.
        /// </summary>
        private void DatasetNamePage_PageValidating(object sender, DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
        {

            try
            {

                String gName = this.DatasetName.Text;

                gName.Trim();

                string szMsg = "";
                if (gName.Length == 0)
                {
                    szMsg = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ENTER_VALID_GROUP_NAME);
                    throw new Exception(szMsg);
                }


                // The error is cleared and the page marked valid at the start. Any later throw
                // resets e.Valid to false in the catch block.
                ErrorProvider.SetError(DatasetName, "");
                e.Valid = true;

                // m_group is reset before the search, so a group chosen on an earlier pass cannot
                // survive a name that now fails to match.
                this.m_group = null;
                foreach (SmMgmtGroup group in currentGroupList)
                {
                    if (group.Name.ToLower() == gName.ToLower())
                    {
                        this.m_group = group;
                        break;
                    }
                }
                // When no name matches, m_group is null and the page is rejected.
                if (null == this.m_group)
                {
                    szMsg = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ENTER_VALID_GROUP_NAME);
                    throw new Exception(szMsg);
                }
                // A Children value of null does not trip this check. Only a list that is present
                // and empty is rejected.
                if (null != this.m_group && this.m_group.Children != null && this.m_group.Children.Count == 0)
                {
                    szMsg = string.Format("The selected dataset does not contain any member VMs. Please modify the dataset and add at least one VM and then run this operation again.");
                    throw new Exception(szMsg);
                }
                else if (!UIHelper.ValidatStorageType(this.m_group))
                {
                    szMsg = string.Format("The selected dataset contains both SAN and NAS virtual machine. Please modify the dataset and select either SAN or NAS virtual machine and then run this operation again.");
                    throw new Exception(szMsg);
                }
                // Runs only after all checks pass, so the policy list always belongs to the group
                // that was validated.
                InitializePolicyControl();
                this.BackupNameTextEdit.Text = this.m_group.Name;
            }
            catch (Exception ex)
            {
                ErrorProvider.SetError(DatasetName, ex.Message);
                e.Valid = false;
            }
        }



        /// <summary>
        /// Accepts the page as it is. The actual check, secondaryOptionsControl1.ValidateControls,
        /// runs in SelectedPageChanging.
        /// </summary>
        private void SecondaryOptionsWizardPage_PageValidating(object sender, DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
        {
        }
        /// <summary>
        /// Builds the text of a script that repeats this backup with the new-backup cmdlet, from
        /// m_group and m_policyMetaData. For example, with dataset DS1, retention type Daily,
        /// in-excess count 3 and mirror update on, the line is "new-backup -ds DS1 -rt daily
        /// -rtbackups 3 -updmir " plus the -bk name. Each flag is added only when its metadata key
        /// is present and non-empty.
        /// </summary>
        private String GetScript()
        {
            string script = CmdletDef.GetScriptHeader("New Backup");
            script += "new-backup ";
            
            // The dataset name is added without quotes, while command paths, arguments, servers
            // and labels below are wrapped in double quotes.
            script += "-ds " + m_group.Name +" ";

            //Retention
            
            SmKeyValue retentionType = m_policyMetaData[SmBackupOptionsTags._backupIdentificationTag];
            if (retentionType != null)
            {
                script += "-rt " + GetRetentionType(retentionType.Value) + " ";
            }

            bool bretentionEnabled = SmRetentionHelper.IsRetentionEnabled(m_policyMetaData);
            // If both retention keys exist, the in-excess count wins and -rtdays is left out. This
            // is the opposite of the precedence used in ShowSummary.
            if (bretentionEnabled)
            {
                SmKeyValue days = m_policyMetaData[SmRetentionConstants._olderthan];
                SmKeyValue count = m_policyMetaData[SmRetentionConstants._inexcess];
                if (count != null)
                {
                    script += "-rtbackups " + count.Value + " ";
                }
                else if (days != null)
                {
                    script += "-rtdays " + days.Value + " ";
                }
            }

            SmKeyValue snapMirror = m_policyMetaData[SmBackupOptionsTags._replication];
            if (snapMirror != null)
            {
                if (snapMirror.Value.ToLower() == "true")
                {
                    script += "-updmir ";
                }
            }

            SmKeyValue snapVault = m_policyMetaData[SmBackupOptionsTags._replication_snapvault];
            if (snapVault != null)
            {
                if (snapVault.Value.ToLower() == "true")
                {
                    // The -svl label is added only together with -svu, and only when the label is
                    // non-empty.
                    script += "-svu ";
                    SmKeyValue vaultLabel = m_policyMetaData[SmBackupMetadata.snapvault_Label];
                    if (vaultLabel != null)
                    {
                        String label = vaultLabel.Value;
                        if (!label.Equals(""))
                        {
                            script += "-svl \"" + label + "\" ";
                        }
                    }
                }
            }
            SmKeyValue preScript = m_policyMetaData[SmBackupOptionsTags._runPreCmd];
            // Arguments and server for the pre-script are added only when a pre-command is set.
            // The post-script block below follows the same rule.
            if ((preScript != null) && (preScript.Value.Length > 0))
            {
                script += "-precmd \"" + preScript.Value + "\" ";
                SmKeyValue preArgs = m_policyMetaData[SmBackupOptionsTags._pre_args];
                if ((preArgs != null) && (preArgs.Value.Length > 0))
                {
                    script += "-preargs \"" + preArgs.Value + "\" ";
                }
                SmKeyValue preServer = m_policyMetaData[SmBackupOptionsTags._preScriptHost];
                if ((preServer != null) && (preServer.Value.Length > 0))
                {
                    script += "-presvr \"" + preServer.Value + "\" ";
                }
            }

            SmKeyValue postScript = m_policyMetaData[SmBackupOptionsTags._runPostCmd];
            if ((postScript != null) && (postScript.Value.Length > 0))
            {
                script += "-poscmd \"" + postScript.Value + "\" ";
                SmKeyValue postArgs = m_policyMetaData[SmBackupOptionsTags._post_args];
                if ((postArgs != null) && (postArgs.Value.Length > 0))
                {
                    script += "-posargs \"" + postArgs.Value + "\" ";
                }
                SmKeyValue postServer = m_policyMetaData[SmBackupOptionsTags._postScriptHost];
                if ((postServer != null) && (postServer.Value.Length > 0))
                {
                    script += "-possvr \"" + postServer.Value + "\" ";
                }
            }

            // Reads the backup type from the metadata, not from the combo box. The key is written
            // by SetBackupTypeInPolicy and by the Status page.
            SmKeyValue backupType = m_policyMetaData[SmBackupMetadata.BackupType];
            if ((backupType != null) && (backupType.Value == BackupTypes._crashconsistent))
            {
                script += "-ccb ";
            }
            else
            {
                SmKeyValue distributedVMBKup = m_policyMetaData[SmBackupMetadata.Distributed_Backup];
                // -ddb is emitted only when Distributed_Backup is exactly "false". A missing or
                // empty flag adds nothing.
                if ((null != distributedVMBKup) && (distributedVMBKup.Value.Length > 0) && (distributedVMBKup.Value == "false"))
                {
                    script += "-ddb ";
                }

                SmKeyValue allow_savedstate_backup = m_policyMetaData[SmBackupOptionsTags._allow_savedstate_backup];
                if ((null != allow_savedstate_backup) && (allow_savedstate_backup.Value.Length > 0) && (allow_savedstate_backup.Value == "true"))
                {
                    script += "-assb ";
                }
            }

            // Uses the trimmed name with no timestamp, so the script's name differs from the one
            // GetBackUpName gives the wizard's own backup.
            if (this.BackupNameTextEdit.Text.Trim().Length > 0)
            {
                script += "-bk " + this.BackupNameTextEdit.Text.Trim() + " ";
            }



            return script;
        }
        /// <summary>
        /// Writes the script to temp.ps1 in the process's current directory, replacing any earlier
        /// copy, and opens the full path in notepad.exe. The file is left in place after the editor
        /// opens.
        /// </summary>
        private void script_Click(object sender, System.EventArgs e)
        {
            StreamWriter sw = new StreamWriter("temp.ps1");
            sw.WriteLine(GetScript());
            sw.Close();
            sw.Dispose();
            sw = null;
            System.IO.FileInfo selectedFile = new System.IO.FileInfo("temp.ps1");
            string fileName = selectedFile.FullName;
            string NOTEPAD_FILE_PATH = "notepad.exe";
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = NOTEPAD_FILE_PATH;
            // Passing the filename in "" marks. Needed for OSs localized to other languages, like japanese.
            process.StartInfo.Arguments = string.Format("\"{0}\"",fileName);
            process.Start();

        }

        /// <summary>
        /// Runs page-specific checks, only when moving forward. Setting e.Cancel keeps the user on
        /// the current page. The branches are tested in order, so when the options control asks for
        /// secondary storage options, the options-page validation branch further down is skipped.
        /// </summary>
        private void SMWizardControl1_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {


            if ((e.PrevPage == RetentionPolicyWizardPage) && (e.Direction == DevExpress.XtraWizard.Direction.Forward))
            {
                if (!protectionPolicyCtrl1.ValidateControls())
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if ((e.PrevPage == BackupOptionsWizardPage) &&
                    (e.Direction == DevExpress.XtraWizard.Direction.Forward) && protectionOptionsCtrl1.SpecifySecondaryStorageOptions)
            {
                // On the first pass the page is inserted and then selected directly. Later passes
                // only refresh the wizard's layout and links.
                if (!bLoadedSecondaryPage)
                {
                    if (bPreSelectedDataset)
                    {
                        SMWizardControl1.Pages.Insert(4, this.SecondaryOptionsWizardPage);
                    }
                    else
                    {
                        SMWizardControl1.Pages.Insert(5, this.SecondaryOptionsWizardPage);
                    }
                    bLoadedSecondaryPage = true;

                    SMWizardControl1.SelectedPage = SecondaryOptionsWizardPage;
                }
                else
                {
                    SMWizardControl1.Refresh();
                    SMWizardControl1.UpdatePagesBounds();
                    SMWizardControl1.ResetLinks();
                }



            }
            else if ((e.PrevPage == BackupOptionsWizardPage) && (e.Direction == DevExpress.XtraWizard.Direction.Forward))
            {
                //Validation
                if (!protectionOptionsCtrl1.ValidateControls())
                {
                    e.Cancel = true;
                    return;
                }

                // When options changed or the last validation failed, the move is cancelled and
                // Next is disabled. A ScriptValidateOperation then runs in the background, and
                // SetOperationStatus either advances the page when it succeeds or re-enables Next
                // when it fails.
                if (protectionOptionsCtrl1.DataChanged || this.bValidationFailed)
                {
                    e.Cancel = true;
                    BackupOptionsWizardPage.AllowBack = true;
                    BackupOptionsWizardPage.AllowNext = false;
                    ScriptValidateOperation operation = new ScriptValidateOperation("localhost", m_group, m_policyMetaData);
                    ScriptValidateDelegator executor = new ScriptValidateDelegator(this, operation);
                    executor.Start();
                    return;
                }
                

            }
            else if ((e.PrevPage == SecondaryOptionsWizardPage) && (e.Direction == DevExpress.XtraWizard.Direction.Forward))
            {
                //Validation
                if (!secondaryOptionsControl1.ValidateControls())
                {
                    e.Cancel = true;
                    return;
                }
            }



        }

        private void BackupOptionsWizardPage_PageValidating(object sender, DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
        {
           
        }

        /// <summary>
        /// Enables and focuses the wizard's Next button, which is reached through the non-public
        /// field "btnNext" by reflection. This is needed after validation because
        /// SelectedPageChanging disabled Next before starting it.
        /// </summary>
        private void FocusNextButton()
        {
            FieldInfo btnCancel = typeof(SMWizardControl).GetField("btnNext", BindingFlags.Instance | BindingFlags.NonPublic);
            DevExpress.XtraWizard.WizardButton animationButton = (DevExpress.XtraWizard.WizardButton)btnCancel.GetValue(SMWizardControl1);
            animationButton.Enabled = true;
            animationButton.Focus();
            animationButton.Select();
        }

        /// <summary>
        /// When a listed policy is chosen, the backup type and distributed-backup check box are
        /// loaded from its stored values. The POLICY_NONE entry matches no policy, so the current
        /// settings stay as they are.
        /// </summary>
        private void PolicyNameTextEditBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SmPolicy p = GetSelectedPolicy();
            if (null != p)
            {
                backupType = GetBackupTypeInPolicy(p);
                SetBackupType(backupType);

                bool isDistributedBackup = GetIsDistributedBackupInPolicy(p);
                distributedBackupCheckBox.Checked = isDistributedBackup;
            }
        }

        /// <summary>
        /// Adjusts the policy page to the chosen backup type and storage. Crash-consistent shows
        /// the info label; on SAN it hides the distributed controls and moves the icon up to y=260.
        /// App-consistent hides the label; on SAN it shows the distributed controls and moves the
        /// icon back to y=276. On NAS the distributed box is always unchecked, and the icon is
        /// shown only for crash-consistent.
        /// </summary>
        private void BackupTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (String.Compare(BackupTypeComboBox.Text, BackupTypes._crashconsistent, true) == 0)
            {
                this.labelControl2.Visible = true;

                if (backupStorageType == ResourceStorageType.NAS)
                {
                    pictureEdit1.Visible = true;
                    distributedBackupCheckBox.Checked = false;
                }
                else
                {
                    pictureEdit1.Location = new Point(13, 260);
                    distributedBackupCheckBox.Visible = false;
                    DistributedBackupLabel.Visible = false;
                }
            }
            else
            {
               this.labelControl2.Visible = false;
               
               if (backupStorageType == ResourceStorageType.NAS)
               {
                   pictureEdit1.Visible = false;
                   distributedBackupCheckBox.Checked = false;
               }
               else
               {
                   pictureEdit1.Location = new Point(13, 276);
                   distributedBackupCheckBox.Visible = true;
                   DistributedBackupLabel.Visible = true;
               }
            }
        }

        /// <summary>
        /// Writes the backup type through an SmOperationData view of m_policyMetaData.Data.Data. It
        /// returns after logging when any part of that chain is null.
        /// </summary>
        private void SetBackupTypeInPolicy(String backupType)
        {
            if ((null == m_policyMetaData) || (null == m_policyMetaData.Data) || (null == m_policyMetaData.Data.Data))
            {
                LogManager.Log("Error: Could not set backuptype in policy");
                return;
            }
            SmOperationData operData = new SmOperationData(m_policyMetaData.Data.Data);
            operData[SmBackupMetadata.BackupType, Types._str] = backupType;
        }

        /// <summary>
        /// Reads a policy's stored backup type. It returns app-consistent when the policy, its
        /// properties or its data are missing, or when the key is absent.
        /// </summary>
        private String GetBackupTypeInPolicy(SmPolicy policy)
        {
            String bType = BackupTypes._appconsistent;
            if ((null == policy) || (null == policy.PolicyProperties) || (null == policy.PolicyProperties.Data))
            {
                return bType;
            }

            SmOperationData operData = new SmOperationData(policy.PolicyProperties.Data);
            if (null != operData[SmBackupMetadata.BackupType, Types._str])
            {
                bType = operData[SmBackupMetadata.BackupType, Types._str];
            }
            return bType;
        }

        /// <summary>
        /// Reads a policy's distributed-backup flag. The flag is true unless a stored value other
        /// than "true" is found; the comparison lowercases first, so "TRUE" also counts as true.
        /// Missing data gives the default of true.
        /// </summary>
        private bool GetIsDistributedBackupInPolicy(SmPolicy policy)
        {
            bool isDistributedBackup = true;
            if ((null == policy) || (null == policy.PolicyProperties) || (null == policy.PolicyProperties.Data))
            {
                return isDistributedBackup;
            }
            SmOperationData operData = new SmOperationData(policy.PolicyProperties.Data);
            if (null != operData[SmBackupMetadata.Distributed_Backup, Types._bool])
            {
                isDistributedBackup = (operData[SmBackupMetadata.Distributed_Backup, Types._bool].ToLower().CompareTo("true") == 0);

            }
            return isDistributedBackup;
        }
        /// <summary>
        /// Called from the constructor after InitializeComponent, because it needs
        /// BackupNameTextEdit to exist.
        /// </summary>
        public void LoadToolTips()
        {
            OnlineHelp.SetTextEditSuperToolTip(BackupNameTextEdit);
        }
    }
}
