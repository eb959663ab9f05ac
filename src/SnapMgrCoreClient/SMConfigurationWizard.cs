/*
 * Collects per-host settings across wizard pages, validates each page on forward moves, saves
 * storage connections when that page is left, shows a summary, and then runs the configuration on
 * a worker and reports its progress. The constructor loads every settings control from the host
 * before it attaches the page-change handlers. SelectedPageChanging gates each forward step, and
 * the SnapInfo check fills two fields that are later passed to the operation. The status page
 * hands this form to SMConfigurationDelegator as its callback target. The worker's callbacks are
 * marshalled back to the UI thread, where they fill the status tree, re-enable the Close button
 * and raise the static HostAddEvent.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using GaldaLor.SnapManager;
using SnapMgrCoreResource;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// Wizard form that collects report, notification, storage connection and SnapInfo settings for
    /// one host, then runs the configuration on a worker thread and shows its progress on the
    /// status page. As an INonQueueOperation it receives status and message callbacks from that
    /// worker, and they may arrive on a non-UI thread.
    /// </summary>
    public class SMConfigurationWizard : XtraForm, INonQueueOperation
    {
        private SmHost configurationHost;
        /// <summary>
        /// The host is set in the constructor and passed to every settings control and to the
        /// configuration operation. Replacing it later does not reload those controls.
        /// </summary>
        public SmHost ConfigurationHost { get { return configurationHost; } set { configurationHost = value; } }
        /// <summary>
        /// This field stays empty until the SnapInfo page passes validation on a forward move.
        /// </summary>
        private string szSnapInfoVolumeGuid = string.Empty;
        /// <summary>
        /// Filled only by the out parameter of ValidateSnapInfoDirectoryPath, together with
        /// szSnapInfoVolumeGuid. Until the SnapInfo page passes forward validation, it holds the
        /// enum's default value.
        /// </summary>
        private SnapInfoStorageType storageType;
        /// <summary>
        /// Starts false, so the storage page is not blocked before any save is attempted.
        /// StorageConnectionSettingsPage_PageValidating writes it, and SelectedPageChanging reads
        /// it.
        /// </summary>
        private bool bLastSaveFailed = false;

        /// <summary>
        /// Has the same signature as SetOperationStatus, so Invoke can call that method again on
        /// the UI thread.
        /// </summary>
        public delegate void SetOperationStatusDelegate(SMOperation operation);
        public delegate void HostAddDelegate(SmHost host);
        /// <summary>
        /// Because the event is static, a handler added here stays attached beyond the lifetime of
        /// any one wizard instance, and it is raised by whichever wizard completes.
        /// </summary>
        public static event HostAddDelegate HostAddEvent;

        /// <summary>
        /// CallbackMessage is overloaded. This delegate's signature picks the string overload when
        /// the call is marshalled through Invoke.
        /// </summary>
        public delegate void CallbackMessageDelegate(SMOperation operation, String sMachineName, String sMessage);

        /// <summary>
        /// Holds the look-and-feel component and the error provider created in InitializeComponent.
        /// Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ErrorProvider;
        private SMWizardControl SMWizardControl1;
        private DevExpress.XtraWizard.WizardPage WelcomeWizardPage;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private DevExpress.XtraWizard.WizardPage ReportSettingsWizardPage;
        private DevExpress.XtraWizard.WizardPage NotificationSettingsWizardPage;
        private DevExpress.XtraWizard.WizardPage StorageConnectionSettingsPage;
        private DevExpress.XtraWizard.WizardPage SummaryWizardPage;
        private DevExpress.XtraLayout.LayoutControl layoutControl3;
        private DevExpress.XtraGrid.GridControl SummaryDetailsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView SummaryDetailsGridView;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraWizard.WizardPage StatusWizardPage;
        private DevExpress.XtraLayout.LayoutControl layoutControl4;
        private OperationStatusControl operationStatusControl1;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.CheckEdit ErrorCheckEdit;
        private DevExpress.XtraEditors.GroupControl EventCategoryGroupControl;
        private DevExpress.XtraEditors.CheckEdit SpaceReclamationCheckEdit;
        private DevExpress.XtraEditors.CheckEdit SnapVaultCheckEdit;
        private DevExpress.XtraEditors.CheckEdit VSSSupportCheckEdit;
        private DevExpress.XtraEditors.CheckEdit iSCSIFabricCheckEdit;
        private DevExpress.XtraEditors.CheckEdit QueuedSnapShotCheckEdit;
        private DevExpress.XtraEditors.CheckEdit SpaceReservationCheckEdit;
        private DevExpress.XtraEditors.CheckEdit SnapshotCheckEdit;
        private DevExpress.XtraEditors.CheckEdit VirtualDiskCheckEdit;
        private DevExpress.XtraEditors.CheckEdit LockManagerCheckEdit;
        private DevExpress.XtraEditors.CheckEdit SnapMirrorCheckEdit;
        private DevExpress.XtraEditors.CheckEdit ServiceExecutionCheckEdit;
        private DevExpress.XtraEditors.CheckEdit GenericCheckEdit;
        private DevExpress.XtraEditors.CheckEdit WarningCheckEdit;
        private DevExpress.XtraEditors.GroupControl EventTypeGroupControl;
        private DevExpress.XtraEditors.CheckEdit InformationCheckEdit;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.CheckEdit AutoSupportCheckEdit;
        private DevExpress.XtraEditors.CheckEdit EmailNotificationCheckBox;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.SimpleButton SendTestMailBtn;
        private DevExpress.XtraEditors.TextEdit EmailToTextEdit;
        private DevExpress.XtraLayout.LayoutControlGroup EventParametersControlGroup;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton ApplyBtn;
        private DevExpress.XtraEditors.SimpleButton GoButton;
        private DevExpress.XtraEditors.SimpleButton CancelBtn;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit EmailFromTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit SMTPServertextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlGroup EmailSettingscontrolGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraWizard.WizardPage SnapInfoSettingsWizardPage;
        /// <summary>
        /// The four settings controls, one on each settings page, are the source for the summary
        /// rows and the operation arguments.
        /// </summary>
        private ReportSettingsCtrl reportSettingsCtrl1;
        private NotificationSettingsCtrl notificationSettingsCtrl1;
        private StorageConnectionControl storageConnectionControl;
        private SnapInfoSettingsCtrl snapInfoSettingsCtrl1;
        /// <summary>
        /// Sits on the storage page. Its CheckStateChanged handler copies its state into the
        /// storage control.
        /// </summary>
        private System.Windows.Forms.CheckBox chkForceUpdate;
        private System.Windows.Forms.Label label1;

        public SMConfigurationWizard(SmHost host)
        {
            configurationHost = host;
            // InitializeComponent sets ConfigurationHost, SMNotifyInfo and StorageData on the
            // child controls to null. The InitializeControls and LoadControls calls below must
            // therefore come after it to give those controls real data.
            InitializeComponent();
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;

            // Each settings control is loaded from the host before the wizard link state is reset
            // and the page events are attached.
            snapInfoSettingsCtrl1.InitializeControls(configurationHost);
            notificationSettingsCtrl1.InitializeControls(configurationHost);
            String szError = "";
            // A failure to load the storage connections is reported to the user, but the wizard
            // still opens. The user can then edit the storage page from whatever data the control
            // holds.
            if (!storageConnectionControl.LoadControls(configurationHost, out szError))
            {
                MessageBox.Show(szError, " StorageConnectionSettings load Error ", MessageBoxButtons.OK);
            }
            reportSettingsCtrl1.InitializeControls(configurationHost);
            SMWizardControl1.ResetLinks();
            // The page events are attached after the settings controls are initialized, so
            // validation never runs against controls that have not been loaded.
            SMWizardControl1.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(SMWizardControl1_SelectedPageChanged);
            SMWizardControl1.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(SMWizardControl1_SelectedPageChanging);

            // This runs after InitializeComponent, so the settings here replace the designer's
            // values for the summary view; for example, FocusRectStyle changes from None to
            // RowFocus.
            SetGridViewAppearance(this.SummaryDetailsGridView);

            // Replaces the header image that InitializeComponent loaded from the form's resources
            // with the image from the shared resource accessor.
            SMWizardControl1.HeaderImage = (Image)SnapMgrResourceAccessor.GetImage("WizardImage48x48");
            // Likewise replaces the welcome picture that InitializeComponent set from the form's
            // resources.
            this.pictureEdit2.EditValue = SnapMgrResourceAccessor.GetImage("WizardImageCenter");

        }

        /// <summary>
        /// The branches form one else-if chain keyed on the page being left. Pages without a branch
        /// (Welcome, Summary) always pass, and each branch returns as soon as it cancels.
        /// </summary>
        void SMWizardControl1_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            // Only forward moves are validated. Going back never cancels, so a user can always
            // return to an earlier page with invalid input still in it.
            if (e.PrevPage == NotificationSettingsWizardPage && e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                if (!notificationSettingsCtrl1.ValidateNotificationControls())
                {
                    // Cancelling the event keeps the wizard on the current page, so the user can
                    // correct the input there.
                    e.Cancel = true;
                    return;
                }
            }
            else if (e.PrevPage == StorageConnectionSettingsPage && e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                // bLastSaveFailed holds the result of the most recent save attempt in
                // StorageConnectionSettingsPage_PageValidating. While it is true, forward
                // navigation off the storage page stays blocked even if the grid entries are
                // valid.
                if (!storageConnectionControl.ValidateGridEntries()
                    || bLastSaveFailed == true)
                {
                    e.Cancel = true;
                    return;
                }
            }

            else if (e.PrevPage == SnapInfoSettingsWizardPage && e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                // Besides validating, this call fills szSnapInfoVolumeGuid and storageType through
                // out parameters. Both are passed to SMConfigurationOperation when the status page
                // starts the run, so a later forward pass overwrites them.
                if (!snapInfoSettingsCtrl1.ValidateSnapInfoDirectoryPath(out szSnapInfoVolumeGuid,out storageType))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (e.PrevPage == ReportSettingsWizardPage && e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                // Runs when the user leaves the report page. The report path it checks is the
                // ReportPath that the summary and the operation read later.
                if (!reportSettingsCtrl1.ValidateReportDirectoryPath())
                {
                    e.Cancel = true;
                    return;
                }
            }
        }
        /// <summary>
        /// Set the appearance of Summary Gridcontrol
        /// </summary>
        /// <param name="view"></param>
        private void SetGridViewAppearance(GridView view)
        {
            view.OptionsView.EnableAppearanceEvenRow = true;
            view.OptionsView.EnableAppearanceOddRow = true;
            view.OptionsSelection.EnableAppearanceFocusedCell = false;
            view.OptionsSelection.EnableAppearanceHideSelection = false;
            view.OptionsSelection.EnableAppearanceFocusedCell = false;
            view.OptionsSelection.EnableAppearanceFocusedRow = false;
            // This overrides the designer's DrawFocusRectStyle.None for this view.
            view.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            view.OptionsSelection.MultiSelect = true;
            view.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            view.OptionsSelection.InvertSelection = true;

        }
        /// <summary>
        /// Show the Summary Data
        /// </summary>
        private void ShowSummary()
        {
            // Create an empty data table.
            DataTable dataTable = new DataTable("Details");
            // Define the table columns.
            DataColumn dataColumn = new DataColumn("Key");
            dataColumn.Caption = "Key";
            dataColumn.ReadOnly = true;
            dataTable.Columns.Add(dataColumn);
            dataColumn = new DataColumn("Value");
            dataColumn.Caption = "Value";
            dataColumn.ReadOnly = true;
            dataTable.Columns.Add(dataColumn);

            // The grid columns are generated from the table before they are looked up by name. If
            // "Key" or "Value" were renamed in only one place, the lookup would return null.
            SummaryDetailsGridView.PopulateColumns(dataTable);
            GridColumn gridColumnKey = SummaryDetailsGridView.Columns["Key"];
            gridColumnKey.OptionsColumn.AllowEdit = false;
            GridColumn gridColumnValue = SummaryDetailsGridView.Columns["Value"];
            gridColumnValue.OptionsColumn.AllowEdit = false;
            //show value aas multiline
            DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit riValue = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            (SummaryDetailsGrid).RepositoryItems.Add(riValue);
            gridColumnValue.ColumnEdit = riValue;

            // The SMTP rows appear in the summary only when SMTP notification is enabled.
            // Otherwise the summary starts with the report directory row.
            if (notificationSettingsCtrl1.SMNotifyInfo.EnableSMTP)
            {
                dataTable.Rows.Add(new object[] { "Smtp server: ", (notificationSettingsCtrl1.SMNotifyInfo).SmtpServer });
                dataTable.Rows.Add(new object[] { "From address: ", (notificationSettingsCtrl1.SMNotifyInfo).FromAddress });
                dataTable.Rows.Add(new object[] { "To address: ", (notificationSettingsCtrl1.SMNotifyInfo).ToAddress });
                dataTable.Rows.Add(new object[] { "Subject: ", (notificationSettingsCtrl1.SMNotifyInfo).Subject });
            }
            // The report and SnapInfo labels come from resource strings with a colon appended,
            // while the SMTP labels above are literal text.
            dataTable.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REPORT_DIRECTORY_SETTINGS) + ":", (reportSettingsCtrl1).ReportPath });
            // Shows the SnapInfoPath text from the control, not the volume GUID that the SnapInfo
            // validation produced.
            dataTable.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPINFO_DIRECTORY_SETTINGS) + ":", (snapInfoSettingsCtrl1).SnapInfoPath });
            //add storage connection details
            if (this.storageConnectionControl.StorageData.Rows.Count > 0)
            {
                string szStorageHost = "";
                foreach (DataRow dr in this.storageConnectionControl.StorageData.Rows)
                {
                    // Columns are looked up by name, so a StorageData table without a "Storage",
                    // "User", "Protocol" or "Port" column makes the DataRow indexer throw. A
                    // DBNull cell becomes an empty string in the concatenation.
                    szStorageHost = "Storage : " + dr["Storage"] +
                                    " | User : " + dr["User"] + " | Password: ******* | " +
                                    "Protocol: " + dr["Protocol"] +
                                    " | Port: " + dr["Port"];
                    // A storage row fills only the first column. The whole connection line is
                    // placed under "Key" and the Value cell is left empty. The password is always
                    // shown as asterisks and is never read from the row.
                    dataTable.Rows.Add(new object[] { szStorageHost });
                }
            }

            // The binding is set only after all rows are added, and it replaces whatever table an
            // earlier visit bound.
            SummaryDetailsGrid.DataSource = dataTable;

        }
        /// <summary>
        /// Enable/Disable Finish button
        /// </summary>
        /// <param name="state"></param>
        private void SetFinishButtonState(bool state)
        {
            //Get the reference to the wizard button panel finish button
            FieldInfo info = typeof(SMWizardControl).GetField("btnFinish",
                BindingFlags.Instance | BindingFlags.NonPublic);
            // The Finish button is reached by reflection through a non-public instance field named
            // "btnFinish" on SMWizardControl. Renaming or removing that field makes GetField
            // return null, and this line then throws instead of toggling the button.
            DevExpress.XtraWizard.WizardButton finishB = (DevExpress.XtraWizard.WizardButton)info.GetValue(SMWizardControl1);
            finishB.Enabled = state;
        }
        //Eventhandler for wizard page changed 
        void SMWizardControl1_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
        {
            if (e.Page == this.SummaryWizardPage)
            {
                // The summary table is rebuilt on every visit to the summary page, so it reflects
                // edits made after going back.
                this.ShowSummary();
                // On the summary page, the Next button reads "&Finish". Moving forward from this
                // page opens the status page, which starts the configuration.
                this.SMWizardControl1.NextText = "&Finish";
            }
            else if (e.Page == this.StorageConnectionSettingsPage)
            {
                // Any error text left from an earlier visit to the storage page is cleared when
                // the page is shown again.
                storageConnectionControl.SetErrorMessage("");
            }

            //Status wizard page - start the thread that executes the configuration activities
            else if (e.Page == this.StatusWizardPage)
            {
                // When the status page opens, the configuration run starts. From this point
                // navigation is locked: the Back and Cancel buttons are disabled and the wizard
                // items are turned off. Only the Close button becomes usable again, and only after
                // SetOperationStatus reports Complete or Error.
                SMWizardControl1.FinishText = "&Close";
                // Called again here, as in the constructor, as part of locking the wizard once the
                // run begins.
                SMWizardControl1.ResetLinks();
                SMWizardControl1.ItemsVisible = ItemsVisibility.Disabled;
                StatusWizardPage.AllowBack = false;
                StatusWizardPage.AllowCancel = false;
                try
                {
                    // Pages.AddRange in InitializeComponent orders the pages Welcome, Report,
                    // Notification, Storage, SnapInfo, Summary, Status. Reaching this page
                    // therefore means the SnapInfo forward validation has already filled
                    // szSnapInfoVolumeGuid and storageType. The other arguments are read from the
                    // settings controls at this moment.
                    SMConfigurationOperation op = new SMConfigurationOperation(ConfigurationHost,
                                                                               notificationSettingsCtrl1.SMNotifyInfo,
                                                                               reportSettingsCtrl1.ReportPath,
                                                                               snapInfoSettingsCtrl1.SnapInfoPath,
                                                                               szSnapInfoVolumeGuid, storageType);
                    // Start the configuration which will show in the status window
                    SMConfigurationDelegator delegator = new SMConfigurationDelegator(this, op);
                    // Start the worker thread
                    delegator.Start();
                }
                catch (Exception ex)
                {
                    // A failure while creating or starting the operation is only logged. No status
                    // callback follows in that case, so the Close button is never re-enabled.
                    LogUtility.WriteLog("SMConfigurationDelegator failed reason = " + ex.Message);
                }
            }
            else
                this.SMWizardControl1.NextText = "&Next >";
        }

        /// <summary>
        /// Set the Operation state on completion of the task;set the status of task and treeview stutus 
        /// </summary>
        /// <param name="operation"></param>
        public void SetOperationStatus(SMOperation operation)
        {
            // Worker callbacks are marshalled onto the UI thread before any control is touched.
            // Invoke is synchronous, so the worker waits until this method has handled the status
            // on the UI thread.
            if (this.InvokeRequired)
            {
                // The delegate points back to this same method, so the marshalled call finds
                // InvokeRequired false and takes the else branch on the UI thread.
                Delegate del = new SetOperationStatusDelegate(SetOperationStatus);
                Object[] objArray = new object[] { operation };
                if (del != null && objArray != null)
                    this.Invoke(del, objArray);
            }
            else
            {
                // Only SMConfigurationOperation instances are handled, and any other operation
                // passed here is ignored.
                if (operation is SMConfigurationOperation)
                {
                    // The Starting status builds the progress tree for this operation. Any later
                    // messages sent to operationStatusControl1 rely on that tree having been
                    // created first.
                    if (operation.OperationStatus == SMOperationStatus.OperationStarted)
                    {
                        SMConfigurationOperation cfgOperation = (SMConfigurationOperation)operation;
                        // The first argument is passed as null, and the tree is built only from
                        // the configuration operation.
                        this.operationStatusControl1.InitializeTreeView(null, cfgOperation);
                    }
                    // Both Complete and Error re-enable the button that was relabelled "&Close".
                    // That button is the only way out once Back and Cancel are disabled on the
                    // status page.
                    if (operation.OperationStatus == SMOperationStatus.OperationDone || operation.OperationStatus == SMOperationStatus.OperationFailed)
                    {
                        //On completion of operation,enable/disable the button
                        this.SetFinishButtonState(true);
                        // Lets the status control finish its display for the run. It is called for
                        // both success and failure.
                        this.operationStatusControl1.OperationDone();
                    }
                    // this event notifies   adiing the new   host to the gui   
                    if (operation.OperationStatus == SMOperationStatus.OperationDone)
                    {
                        SMConfigurationOperation op = operation as SMConfigurationOperation;
                        // Each check is needed before the raise: op is null only for a failed
                        // cast, and a host with a null or empty name is not announced.
                        if (op != null && op.ConfigurationHost != null && !string.IsNullOrEmpty(op.ConfigurationHost.Name))
                        {
                            // HostAddEvent is static, so it reaches every subscriber in the
                            // process, not just the owner of this form. On Complete, it is raised
                            // only when the host has a non-empty name.
                            HostAddEvent(op.ConfigurationHost);
                        }
                    }
                    else if (operation.OperationStatus == SMOperationStatus.OperationFailed)
                    {
                        // On Error, subscribers receive null instead of a host and must handle
                        // that value.
                        HostAddEvent(null);
                    }
                }

            }
        }
        /// <summary>
        /// The event-message overload is empty, so messages in this form only reach the status
        /// control through the string overload.
        /// </summary>
        public void CallbackMessage(SMOperation operation, SmEventMessage eventMessage)
        {
        }
        //Thread function to know the status of the operation
        public void CallbackMessage(SMOperation operation, String sMachineName, String sMessage)
        {
            // The worker calls in from its own thread, so the UI-bound status control may only be
            // updated after Invoke switches to the UI thread.
            if (this.InvokeRequired)
            {
                Delegate del = new CallbackMessageDelegate(CallbackMessage);
                Object[] objArray = new object[] { operation, sMachineName, sMessage };
                // Invoke is synchronous, so messages from one worker thread reach the status
                // control in the order they were sent.
                if (del != null && objArray != null)
                    this.Invoke(del, objArray);
            }
            else
                this.operationStatusControl1.CallbackMessage(operation, sMachineName, sMessage);
        }

        /// <summary>
        /// The progress-node callbacks are empty; this form takes no action when progress nodes are
        /// added or removed.
        /// </summary>
        public void RemoveProgressNode(SMOperation op)
        {
        }

        public void AddProgressNode(SMOperation op)
        {
        }

        /// <summary>
        /// Subscribed to SMWizardControl1.Click in InitializeComponent. Removing the method also
        /// requires removing that subscription.
        /// </summary>
        private void SMWizardControl1_Click(object sender, EventArgs e)
        {
        }
        private void EnableEmailCheckEdit_CheckedChanged(object sender, EventArgs e)
        { }

        /// <summary>
        /// Enable the email Controls
        /// </summary>
        /// <param name="bEnable"></param>
        private void EnableControls(bool bEnable)
        {
        }

        private void LogAutoSupportCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Subscribed to reportSettingsCtrl1.Validating in InitializeComponent. Report validation
        /// itself happens in SelectedPageChanging.
        /// </summary>
        private void reportSettingsCtrl1_Validating(object sender, CancelEventArgs e)
        {

        }

        private void NotificationSettingsWizardPage_Validating(object sender, CancelEventArgs e)
        {
        }

        private void NotificationSettingsWizardPage_PageCommit(object sender, EventArgs e)
        {
            // The notification settings are committed from the controls so that SMNotifyInfo
            // reflects the user's input when the summary and the operation read it.
            notificationSettingsCtrl1.CommitData();
        }

        private void MetaDataSettingsWizardPage_Validating(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Commits the report control's input so that ReportPath holds it when the summary and the
        /// operation read it.
        /// </summary>
        private void ReportSettingsWizardPage_PageCommit(object sender, EventArgs e)
        {
            reportSettingsCtrl1.CommitData();
        }

        /// <summary>
        /// Subscribed to the page's Validating event in InitializeComponent. SnapInfo validation
        /// itself happens in SelectedPageChanging.
        /// </summary>
        private void SnapInfoSettingsWizardPage_Validating(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Subscribed to PageValidating in InitializeComponent. The report checks run in
        /// SelectedPageChanging instead.
        /// </summary>
        private void ReportSettingsWizardPage_PageValidating(object sender, DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
        {

        }

        /// <summary>
        /// Subscribed to PageValidating in InitializeComponent. Notification checks run in
        /// SelectedPageChanging through ValidateNotificationControls.
        /// </summary>
        private void NotificationSettingsWizardPage_PageValidating(object sender, DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
        {
        }

        /// <summary>
        /// Subscribed to PageValidating in InitializeComponent. The SnapInfo check and its out
        /// values are handled in SelectedPageChanging.
        /// </summary>
        private void SnapInfoSettingsWizardPage_PageValidating(object sender, DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
        {
        }

        /// <summary>
        /// Commits the SnapInfo control's input so that SnapInfoPath holds it when the summary and
        /// the operation read it.
        /// </summary>
        private void SnapInfoSettingsWizardPage_PageCommit(object sender, EventArgs e)
        {
            snapInfoSettingsCtrl1.CommitData();
        }

        private void StorageConnectionSettingsPage_PageValidating(object sender, DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
        {
            // Invalid grid entries return without saving and leave bLastSaveFailed unchanged. The
            // grid check in SelectedPageChanging still blocks the move.
            if (!storageConnectionControl.ValidateGridEntries())
            {
                return;
            }
            String szError = "";
            // The storage connections are saved here, when the user leaves the page, not in
            // PageCommit. The result of the save is recorded in bLastSaveFailed.
            if (!storageConnectionControl.SaveData(out szError))
            {
                // The save error is shown in a message box rather than in the storage control's
                // error text, which is cleared below.
                MessageBox.Show(szError, " StorageConnectionSettings Save Error ", MessageBoxButtons.OK);
                bLastSaveFailed = true;
            }
            else
            {
                bLastSaveFailed = false;
            }
            // Clears the storage control's error text after both a successful and a failed save.
            storageConnectionControl.SetErrorMessage("");
        }

        /// <summary>
        /// Subscribed to PageCommit in InitializeComponent. Storage data is saved in PageValidating
        /// instead.
        /// </summary>
        private void StorageConnectionSettingsPage_PageCommit(object sender, EventArgs e)
        {
        }

        private void chkForceUpdate_CheckStateChanged(object sender, EventArgs e)
        {
            // The "Update all nodes" check box setting is passed directly to the storage control.
            // The storage control applies it when it saves.
            storageConnectionControl.ForceUpdateAllNodes = chkForceUpdate.Checked;
        }

        /// <summary>
        /// Disposes the container's components (look-and-feel and error provider), then the base
        /// form, which releases the child controls in its Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, page and layout item and wires the page events. The constructor
        /// then overrides some of these settings, such as the images, the grid focus style and the
        /// child controls' null host, so code that must see the final state belongs after the call
        /// in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMConfigurationWizard));
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.ErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.StatusWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.layoutControl4 = new DevExpress.XtraLayout.LayoutControl();
            this.operationStatusControl1 = new OperationStatusControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.SummaryWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.layoutControl3 = new DevExpress.XtraLayout.LayoutControl();
            this.SummaryDetailsGrid = new DevExpress.XtraGrid.GridControl();
            this.SummaryDetailsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.NotificationSettingsWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.notificationSettingsCtrl1 = new NotificationSettingsCtrl();
            this.StorageConnectionSettingsPage = new DevExpress.XtraWizard.WizardPage();
            this.label1 = new System.Windows.Forms.Label();
            this.chkForceUpdate = new System.Windows.Forms.CheckBox();
            this.storageConnectionControl = new StorageConnectionControl();
            this.ReportSettingsWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.reportSettingsCtrl1 = new ReportSettingsCtrl();
            this.WelcomeWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.SMWizardControl1 = new SMWizardControl();
            this.SnapInfoSettingsWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.snapInfoSettingsCtrl1 = new SnapInfoSettingsCtrl();
            this.ErrorCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.EventCategoryGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.SpaceReclamationCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.SnapVaultCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.VSSSupportCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.iSCSIFabricCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.QueuedSnapShotCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.SpaceReservationCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.SnapshotCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.VirtualDiskCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.LockManagerCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.SnapMirrorCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.ServiceExecutionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.GenericCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.WarningCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.EventTypeGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.InformationCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.AutoSupportCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.EmailNotificationCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.SendTestMailBtn = new DevExpress.XtraEditors.SimpleButton();
            this.EmailToTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.EventParametersControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.ApplyBtn = new DevExpress.XtraEditors.SimpleButton();
            this.GoButton = new DevExpress.XtraEditors.SimpleButton();
            this.CancelBtn = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.EmailFromTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.SMTPServertextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.EmailSettingscontrolGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.StatusWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).BeginInit();
            this.layoutControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.SummaryWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).BeginInit();
            this.layoutControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.NotificationSettingsWizardPage.SuspendLayout();
            this.StorageConnectionSettingsPage.SuspendLayout();
            this.ReportSettingsWizardPage.SuspendLayout();
            this.WelcomeWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SMWizardControl1)).BeginInit();
            this.SMWizardControl1.SuspendLayout();
            this.SnapInfoSettingsWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EventCategoryGroupControl)).BeginInit();
            this.EventCategoryGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SpaceReclamationCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SnapVaultCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VSSSupportCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iSCSIFabricCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.QueuedSnapShotCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpaceReservationCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SnapshotCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VirtualDiskCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LockManagerCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SnapMirrorCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ServiceExecutionCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GenericCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WarningCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EventTypeGroupControl)).BeginInit();
            this.EventTypeGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InformationCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AutoSupportCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmailNotificationCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EmailToTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EventParametersControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EmailFromTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SMTPServertextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmailSettingscontrolGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            this.SuspendLayout();
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(518, 302);
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "iMaginary";
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // StatusWizardPage
            // 
            this.StatusWizardPage.Controls.Add(this.layoutControl4);
            this.StatusWizardPage.DescriptionText = "Status page displays the status of the configuration operations.";
            this.StatusWizardPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.StatusWizardPage.Name = "StatusWizardPage";
            this.StatusWizardPage.Size = new System.Drawing.Size(512, 347);
            this.StatusWizardPage.Text = "Status";
            // 
            // layoutControl4
            // 
            this.layoutControl4.Controls.Add(this.operationStatusControl1);
            this.layoutControl4.Controls.Add(this.labelControl11);
            this.layoutControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl4.Location = new System.Drawing.Point(0, 0);
            this.layoutControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControl4.Name = "layoutControl4";
            this.layoutControl4.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl4.Root = this.layoutControlGroup4;
            this.layoutControl4.Size = new System.Drawing.Size(512, 347);
            this.layoutControl4.TabIndex = 3;
            this.layoutControl4.Text = "layoutControl4";
            // 
            // operationStatusControl1
            // 
            this.operationStatusControl1.Location = new System.Drawing.Point(2, 38);
            this.operationStatusControl1.Name = "operationStatusControl1";
            this.operationStatusControl1.Size = new System.Drawing.Size(508, 307);
            this.operationStatusControl1.TabIndex = 21;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl11.Location = new System.Drawing.Point(2, 2);
            this.labelControl11.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(508, 32);
            this.labelControl11.StyleController = this.layoutControl4;
            this.labelControl11.TabIndex = 20;
            this.labelControl11.Text = "This page displays the status of the configuration operations. The Close button is enabled after all commands are completed.";
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup4.GroupBordersVisible = false;
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6,
            this.layoutControlItem3});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup4.Name = "layoutControlGroup3";
            this.layoutControlGroup4.Size = new System.Drawing.Size(512, 347);
            this.layoutControlGroup4.Text = "layoutControlGroup3";
            this.layoutControlGroup4.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.labelControl11;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem6.Name = "layoutControlItem7";
            this.layoutControlItem6.Size = new System.Drawing.Size(512, 36);
            this.layoutControlItem6.Text = "layoutControlItem7";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.operationStatusControl1;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 36);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(512, 311);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // SummaryWizardPage
            // 
            this.SummaryWizardPage.Controls.Add(this.layoutControl3);
            this.SummaryWizardPage.DescriptionText = "Summary page displays the configuration settings selected.";
            this.SummaryWizardPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SummaryWizardPage.Name = "SummaryWizardPage";
            this.SummaryWizardPage.Size = new System.Drawing.Size(512, 347);
            this.SummaryWizardPage.Text = "Summary";
            // 
            // layoutControl3
            // 
            this.layoutControl3.Controls.Add(this.SummaryDetailsGrid);
            this.layoutControl3.Controls.Add(this.labelControl4);
            this.layoutControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl3.Location = new System.Drawing.Point(0, 0);
            this.layoutControl3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControl3.Name = "layoutControl3";
            this.layoutControl3.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl3.OptionsView.UseSkinIndents = false;
            this.layoutControl3.Root = this.layoutControlGroup3;
            this.layoutControl3.Size = new System.Drawing.Size(512, 347);
            this.layoutControl3.TabIndex = 2;
            this.layoutControl3.Text = "layoutControl3";
            // 
            // SummaryDetailsGrid
            // 
            this.SummaryDetailsGrid.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.SummaryDetailsGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SummaryDetailsGrid.Location = new System.Drawing.Point(5, 43);
            this.SummaryDetailsGrid.LookAndFeel.SkinName = "iMaginary";
            this.SummaryDetailsGrid.MainView = this.SummaryDetailsGridView;
            this.SummaryDetailsGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SummaryDetailsGrid.Name = "SummaryDetailsGrid";
            this.SummaryDetailsGrid.Size = new System.Drawing.Size(502, 299);
            this.SummaryDetailsGrid.TabIndex = 21;
            this.SummaryDetailsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.SummaryDetailsGridView,
            this.gridView1});
            // 
            // SummaryDetailsGridView
            // 
            this.SummaryDetailsGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.Transparent;
            this.SummaryDetailsGridView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.Transparent;
            this.SummaryDetailsGridView.Appearance.EvenRow.BorderColor = System.Drawing.Color.White;
            this.SummaryDetailsGridView.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.SummaryDetailsGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.SummaryDetailsGridView.Appearance.EvenRow.Options.UseBorderColor = true;
            this.SummaryDetailsGridView.Appearance.EvenRow.Options.UseForeColor = true;
            this.SummaryDetailsGridView.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(230)))), ((int)(((byte)(232)))));
            this.SummaryDetailsGridView.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.SummaryDetailsGridView.Appearance.OddRow.Options.UseBackColor = true;
            this.SummaryDetailsGridView.Appearance.OddRow.Options.UseForeColor = true;
            this.SummaryDetailsGridView.Appearance.RowSeparator.BackColor = System.Drawing.Color.Transparent;
            this.SummaryDetailsGridView.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Transparent;
            this.SummaryDetailsGridView.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Transparent;
            this.SummaryDetailsGridView.Appearance.RowSeparator.Options.UseBackColor = true;
            this.SummaryDetailsGridView.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.SummaryDetailsGridView.Appearance.VertLine.BackColor = System.Drawing.Color.Transparent;
            this.SummaryDetailsGridView.Appearance.VertLine.BackColor2 = System.Drawing.Color.Transparent;
            this.SummaryDetailsGridView.Appearance.VertLine.BorderColor = System.Drawing.Color.Transparent;
            this.SummaryDetailsGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.SummaryDetailsGridView.Appearance.VertLine.Options.UseBorderColor = true;
            this.SummaryDetailsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.SummaryDetailsGridView.GridControl = this.SummaryDetailsGrid;
            this.SummaryDetailsGridView.Name = "SummaryDetailsGridView";
            this.SummaryDetailsGridView.OptionsBehavior.Editable = false;
            this.SummaryDetailsGridView.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.SummaryDetailsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.SummaryDetailsGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.SummaryDetailsGridView.OptionsView.ShowColumnHeaders = false;
            this.SummaryDetailsGridView.OptionsView.ShowDetailButtons = false;
            this.SummaryDetailsGridView.OptionsView.ShowGroupPanel = false;
            this.SummaryDetailsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.SummaryDetailsGridView.OptionsView.ShowIndicator = false;
            this.SummaryDetailsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.SummaryDetailsGrid;
            this.gridView1.Name = "gridView1";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Location = new System.Drawing.Point(5, 5);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(502, 28);
            this.labelControl4.StyleController = this.layoutControl3;
            this.labelControl4.TabIndex = 20;
            this.labelControl4.Text = "You have completed the configuration wizard. To apply the changes click the finish button. You can view the results of operations in the status window.";
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem7,
            this.layoutControlItem2});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup3.Size = new System.Drawing.Size(512, 347);
            this.layoutControlGroup3.Text = "layoutControlGroup3";
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.labelControl4;
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(512, 38);
            this.layoutControlItem7.Text = "layoutControlItem7";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.SummaryDetailsGrid;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 38);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(512, 309);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // NotificationSettingsWizardPage
            // 
            this.NotificationSettingsWizardPage.Controls.Add(this.notificationSettingsCtrl1);
            this.NotificationSettingsWizardPage.DescriptionText = "You can use this page to setup the notification settings information.";
            this.NotificationSettingsWizardPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.NotificationSettingsWizardPage.Name = "NotificationSettingsWizardPage";
            this.NotificationSettingsWizardPage.Size = new System.Drawing.Size(512, 347);
            this.NotificationSettingsWizardPage.Text = "Notification Settings";
            this.NotificationSettingsWizardPage.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.NotificationSettingsWizardPage_PageValidating);
            this.NotificationSettingsWizardPage.PageCommit += new System.EventHandler(this.NotificationSettingsWizardPage_PageCommit);
            // 
            // notificationSettingsCtrl1
            // 
            this.notificationSettingsCtrl1.ConfigurationHost = null;
            this.notificationSettingsCtrl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notificationSettingsCtrl1.Location = new System.Drawing.Point(0, 0);
            this.notificationSettingsCtrl1.Name = "notificationSettingsCtrl1";
            this.notificationSettingsCtrl1.Size = new System.Drawing.Size(512, 347);
            this.notificationSettingsCtrl1.SMNotifyInfo = null;
            this.notificationSettingsCtrl1.TabIndex = 0;
            // 
            // StorageConnectionSettingsPage
            // 
            this.StorageConnectionSettingsPage.Controls.Add(this.label1);
            this.StorageConnectionSettingsPage.Controls.Add(this.chkForceUpdate);
            this.StorageConnectionSettingsPage.Controls.Add(this.storageConnectionControl);
            this.StorageConnectionSettingsPage.DescriptionText = "You can use this page to setup the cluster wide storage connections.";
            this.StorageConnectionSettingsPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.StorageConnectionSettingsPage.Name = "StorageConnectionSettingsPage";
            this.StorageConnectionSettingsPage.Size = new System.Drawing.Size(512, 347);
            this.StorageConnectionSettingsPage.Text = "Storage Connection Settings";
            this.StorageConnectionSettingsPage.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.StorageConnectionSettingsPage_PageValidating);
            this.StorageConnectionSettingsPage.PageCommit += new System.EventHandler(this.StorageConnectionSettingsPage_PageCommit);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 270);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(359, 32);
            this.label1.TabIndex = 6;
            this.label1.Text = "Use this option to update storage connections to newly added\r\nWindows Fail over cluster nodes.";
            // 
            // chkForceUpdate
            // 
            this.chkForceUpdate.Location = new System.Drawing.Point(12, 300);
            this.chkForceUpdate.Name = "chkForceUpdate";
            this.chkForceUpdate.Size = new System.Drawing.Size(197, 25);
            this.chkForceUpdate.TabIndex = 5;
            this.chkForceUpdate.Text = "Update all nodes";
            this.chkForceUpdate.UseVisualStyleBackColor = true;
            this.chkForceUpdate.CheckStateChanged += new System.EventHandler(this.chkForceUpdate_CheckStateChanged);
            // 
            // storageConnectionControl
            // 
            this.storageConnectionControl.ConfigurationHost = null;
            this.storageConnectionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.storageConnectionControl.ForceUpdateAllNodes = false;
            this.storageConnectionControl.Location = new System.Drawing.Point(0, 0);
            this.storageConnectionControl.Name = "storageConnectionControl";
            this.storageConnectionControl.OrigStorageData = null;
            this.storageConnectionControl.Size = new System.Drawing.Size(512, 347);
            this.storageConnectionControl.StorageData = null;
            this.storageConnectionControl.TabIndex = 0;
            // 
            // ReportSettingsWizardPage
            // 
            this.ReportSettingsWizardPage.Controls.Add(this.reportSettingsCtrl1);
            this.ReportSettingsWizardPage.DescriptionText = "You can use this page to setup the report location.";
            this.ReportSettingsWizardPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ReportSettingsWizardPage.Name = "ReportSettingsWizardPage";
            this.ReportSettingsWizardPage.Size = new System.Drawing.Size(512, 347);
            this.ReportSettingsWizardPage.Text = "Report Settings";
            this.ReportSettingsWizardPage.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.ReportSettingsWizardPage_PageValidating);
            this.ReportSettingsWizardPage.PageCommit += new System.EventHandler(this.ReportSettingsWizardPage_PageCommit);
            // 
            // reportSettingsCtrl1
            // 
            this.reportSettingsCtrl1.ConfigurationHost = null;
            this.reportSettingsCtrl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportSettingsCtrl1.Location = new System.Drawing.Point(0, 0);
            this.reportSettingsCtrl1.LookAndFeel.SkinName = "iMaginary";
            this.reportSettingsCtrl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.reportSettingsCtrl1.Name = "reportSettingsCtrl1";
            this.reportSettingsCtrl1.Size = new System.Drawing.Size(512, 347);
            this.reportSettingsCtrl1.TabIndex = 0;
            this.reportSettingsCtrl1.Validating += new System.ComponentModel.CancelEventHandler(this.reportSettingsCtrl1_Validating);
            // 
            // WelcomeWizardPage
            // 
            this.WelcomeWizardPage.Controls.Add(this.labelControl1);
            this.WelcomeWizardPage.Controls.Add(this.labelControl2);
            this.WelcomeWizardPage.Controls.Add(this.pictureEdit2);
            this.WelcomeWizardPage.DescriptionText = "This wizard helps you configure settings for a specific host.";
            this.WelcomeWizardPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.WelcomeWizardPage.Name = "WelcomeWizardPage";
            this.WelcomeWizardPage.Size = new System.Drawing.Size(512, 347);
            this.WelcomeWizardPage.Text = "Welcome";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(1, 369);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(562, 16);
            this.labelControl1.TabIndex = 27;
            this.labelControl1.Text = "To continue the configuration wizard press next button.";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(6, 8);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(474, 32);
            this.labelControl2.TabIndex = 26;
            this.labelControl2.Text = "Configuration information includes Report settings, Notification settings and SnapInfo settings.";
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureEdit2.EditValue = resources.GetObject("pictureEdit2.EditValue");
            this.pictureEdit2.Location = new System.Drawing.Point(0, 0);
            this.pictureEdit2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Properties.AllowFocused = false;
            this.pictureEdit2.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit2.Properties.PictureAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.pictureEdit2.Properties.ShowMenu = false;
            this.pictureEdit2.Size = new System.Drawing.Size(512, 347);
            this.pictureEdit2.TabIndex = 1;
            // 
            // SMWizardControl1
            // 
            this.SMWizardControl1.AllowPagePadding = false;
            this.SMWizardControl1.AllowTransitionAnimation = false;
            this.SMWizardControl1.CancelText = "&Cancel";
            this.SMWizardControl1.Controls.Add(this.WelcomeWizardPage);
            this.SMWizardControl1.Controls.Add(this.ReportSettingsWizardPage);
            this.SMWizardControl1.Controls.Add(this.NotificationSettingsWizardPage);
            this.SMWizardControl1.Controls.Add(this.StorageConnectionSettingsPage);
            this.SMWizardControl1.Controls.Add(this.SummaryWizardPage);
            this.SMWizardControl1.Controls.Add(this.StatusWizardPage);
            this.SMWizardControl1.Controls.Add(this.SnapInfoSettingsWizardPage);
            this.SMWizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SMWizardControl1.HeaderImage = ((System.Drawing.Image)(resources.GetObject("SMWizardControl1.HeaderImage")));
            this.SMWizardControl1.ItemsVisible = ItemsVisibility.Enabled;
            this.SMWizardControl1.Location = new System.Drawing.Point(0, 0);
            this.SMWizardControl1.LookAndFeel.SkinName = "iMaginary";
            this.SMWizardControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.SMWizardControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SMWizardControl1.Name = "SMWizardControl1";
            this.SMWizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.WelcomeWizardPage,
            this.ReportSettingsWizardPage,
            this.NotificationSettingsWizardPage,
            this.StorageConnectionSettingsPage,
            this.SnapInfoSettingsWizardPage,
            this.SummaryWizardPage,
            this.StatusWizardPage});
            this.SMWizardControl1.Size = new System.Drawing.Size(697, 455);
            this.SMWizardControl1.Click += new System.EventHandler(this.SMWizardControl1_Click);
            // 
            // SnapInfoSettingsWizardPage
            // 
            this.SnapInfoSettingsWizardPage.Controls.Add(this.snapInfoSettingsCtrl1);
            this.SnapInfoSettingsWizardPage.DescriptionText = "You can use this page to setup SnapInfo settings.";
            this.SnapInfoSettingsWizardPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SnapInfoSettingsWizardPage.Name = "SnapInfoSettingsWizardPage";
            this.SnapInfoSettingsWizardPage.Size = new System.Drawing.Size(512, 347);
            this.SnapInfoSettingsWizardPage.Text = "SnapInfo Settings";
            this.SnapInfoSettingsWizardPage.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.SnapInfoSettingsWizardPage_PageValidating);
            this.SnapInfoSettingsWizardPage.PageCommit += new System.EventHandler(this.SnapInfoSettingsWizardPage_PageCommit);
            this.SnapInfoSettingsWizardPage.Validating += new System.ComponentModel.CancelEventHandler(this.SnapInfoSettingsWizardPage_Validating);
            // 
            // snapInfoSettingsCtrl1
            // 
            this.snapInfoSettingsCtrl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.snapInfoSettingsCtrl1.HostName = null;
            this.snapInfoSettingsCtrl1.Location = new System.Drawing.Point(0, 0);
            this.snapInfoSettingsCtrl1.Name = "snapInfoSettingsCtrl1";
            this.snapInfoSettingsCtrl1.Size = new System.Drawing.Size(512, 347);
            this.snapInfoSettingsCtrl1.TabIndex = 0;
            // 
            // ErrorCheckEdit
            // 
            this.ErrorCheckEdit.Location = new System.Drawing.Point(123, 28);
            this.ErrorCheckEdit.Name = "ErrorCheckEdit";
            this.ErrorCheckEdit.Properties.Caption = "Error";
            this.ErrorCheckEdit.Size = new System.Drawing.Size(55, 19);
            this.ErrorCheckEdit.TabIndex = 1;
            // 
            // EventCategoryGroupControl
            // 
            this.EventCategoryGroupControl.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EventCategoryGroupControl.AppearanceCaption.Options.UseFont = true;
            this.EventCategoryGroupControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.EventCategoryGroupControl.Controls.Add(this.SpaceReclamationCheckEdit);
            this.EventCategoryGroupControl.Controls.Add(this.SnapVaultCheckEdit);
            this.EventCategoryGroupControl.Controls.Add(this.VSSSupportCheckEdit);
            this.EventCategoryGroupControl.Controls.Add(this.iSCSIFabricCheckEdit);
            this.EventCategoryGroupControl.Controls.Add(this.QueuedSnapShotCheckEdit);
            this.EventCategoryGroupControl.Controls.Add(this.SpaceReservationCheckEdit);
            this.EventCategoryGroupControl.Controls.Add(this.SnapshotCheckEdit);
            this.EventCategoryGroupControl.Controls.Add(this.VirtualDiskCheckEdit);
            this.EventCategoryGroupControl.Controls.Add(this.LockManagerCheckEdit);
            this.EventCategoryGroupControl.Controls.Add(this.SnapMirrorCheckEdit);
            this.EventCategoryGroupControl.Controls.Add(this.ServiceExecutionCheckEdit);
            this.EventCategoryGroupControl.Controls.Add(this.GenericCheckEdit);
            this.EventCategoryGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.EventCategoryGroupControl.Location = new System.Drawing.Point(2, 2);
            this.EventCategoryGroupControl.Name = "EventCategoryGroupControl";
            this.EventCategoryGroupControl.Size = new System.Drawing.Size(448, 117);
            this.EventCategoryGroupControl.TabIndex = 0;
            this.EventCategoryGroupControl.Text = "Event Category";
            // 
            // SpaceReclamationCheckEdit
            // 
            this.SpaceReclamationCheckEdit.Location = new System.Drawing.Point(302, 94);
            this.SpaceReclamationCheckEdit.Name = "SpaceReclamationCheckEdit";
            this.SpaceReclamationCheckEdit.Properties.Caption = "Space Reclamation";
            this.SpaceReclamationCheckEdit.Size = new System.Drawing.Size(159, 19);
            this.SpaceReclamationCheckEdit.TabIndex = 11;
            // 
            // SnapVaultCheckEdit
            // 
            this.SnapVaultCheckEdit.Location = new System.Drawing.Point(181, 92);
            this.SnapVaultCheckEdit.Name = "SnapVaultCheckEdit";
            this.SnapVaultCheckEdit.Properties.Caption = "SnapVault";
            this.SnapVaultCheckEdit.Size = new System.Drawing.Size(97, 19);
            this.SnapVaultCheckEdit.TabIndex = 10;
            // 
            // VSSSupportCheckEdit
            // 
            this.VSSSupportCheckEdit.Location = new System.Drawing.Point(19, 94);
            this.VSSSupportCheckEdit.Name = "VSSSupportCheckEdit";
            this.VSSSupportCheckEdit.Properties.Caption = "VSS support";
            this.VSSSupportCheckEdit.Size = new System.Drawing.Size(159, 19);
            this.VSSSupportCheckEdit.TabIndex = 9;
            // 
            // iSCSIFabricCheckEdit
            // 
            this.iSCSIFabricCheckEdit.Location = new System.Drawing.Point(302, 71);
            this.iSCSIFabricCheckEdit.Name = "iSCSIFabricCheckEdit";
            this.iSCSIFabricCheckEdit.Properties.Caption = "iSCSI Fabric";
            this.iSCSIFabricCheckEdit.Size = new System.Drawing.Size(133, 19);
            this.iSCSIFabricCheckEdit.TabIndex = 8;
            // 
            // QueuedSnapShotCheckEdit
            // 
            this.QueuedSnapShotCheckEdit.Location = new System.Drawing.Point(302, 46);
            this.QueuedSnapShotCheckEdit.Name = "QueuedSnapShotCheckEdit";
            this.QueuedSnapShotCheckEdit.Properties.Caption = "Queued Snapshot";
            this.QueuedSnapShotCheckEdit.Size = new System.Drawing.Size(159, 19);
            this.QueuedSnapShotCheckEdit.TabIndex = 5;
            // 
            // SpaceReservationCheckEdit
            // 
            this.SpaceReservationCheckEdit.Location = new System.Drawing.Point(302, 20);
            this.SpaceReservationCheckEdit.Name = "SpaceReservationCheckEdit";
            this.SpaceReservationCheckEdit.Properties.Caption = "Space Reservation Monitor";
            this.SpaceReservationCheckEdit.Size = new System.Drawing.Size(159, 19);
            this.SpaceReservationCheckEdit.TabIndex = 2;
            // 
            // SnapshotCheckEdit
            // 
            this.SnapshotCheckEdit.Location = new System.Drawing.Point(181, 67);
            this.SnapshotCheckEdit.Name = "SnapshotCheckEdit";
            this.SnapshotCheckEdit.Properties.Caption = "SnapShot";
            this.SnapshotCheckEdit.Size = new System.Drawing.Size(97, 19);
            this.SnapshotCheckEdit.TabIndex = 7;
            // 
            // VirtualDiskCheckEdit
            // 
            this.VirtualDiskCheckEdit.Location = new System.Drawing.Point(181, 44);
            this.VirtualDiskCheckEdit.Name = "VirtualDiskCheckEdit";
            this.VirtualDiskCheckEdit.Properties.Caption = "LUN";
            this.VirtualDiskCheckEdit.Size = new System.Drawing.Size(97, 19);
            this.VirtualDiskCheckEdit.TabIndex = 4;
            // 
            // LockManagerCheckEdit
            // 
            this.LockManagerCheckEdit.Location = new System.Drawing.Point(181, 21);
            this.LockManagerCheckEdit.Name = "LockManagerCheckEdit";
            this.LockManagerCheckEdit.Properties.Caption = "Lock Manager";
            this.LockManagerCheckEdit.Size = new System.Drawing.Size(97, 19);
            this.LockManagerCheckEdit.TabIndex = 1;
            // 
            // SnapMirrorCheckEdit
            // 
            this.SnapMirrorCheckEdit.Location = new System.Drawing.Point(19, 70);
            this.SnapMirrorCheckEdit.Name = "SnapMirrorCheckEdit";
            this.SnapMirrorCheckEdit.Properties.Caption = "SnapMirror";
            this.SnapMirrorCheckEdit.Size = new System.Drawing.Size(75, 19);
            this.SnapMirrorCheckEdit.TabIndex = 6;
            // 
            // ServiceExecutionCheckEdit
            // 
            this.ServiceExecutionCheckEdit.Location = new System.Drawing.Point(19, 45);
            this.ServiceExecutionCheckEdit.Name = "ServiceExecutionCheckEdit";
            this.ServiceExecutionCheckEdit.Properties.Caption = "Service execution status";
            this.ServiceExecutionCheckEdit.Size = new System.Drawing.Size(146, 19);
            this.ServiceExecutionCheckEdit.TabIndex = 3;
            // 
            // GenericCheckEdit
            // 
            this.GenericCheckEdit.Location = new System.Drawing.Point(19, 23);
            this.GenericCheckEdit.Name = "GenericCheckEdit";
            this.GenericCheckEdit.Properties.Caption = "Generic";
            this.GenericCheckEdit.Size = new System.Drawing.Size(75, 19);
            this.GenericCheckEdit.TabIndex = 0;
            // 
            // WarningCheckEdit
            // 
            this.WarningCheckEdit.Location = new System.Drawing.Point(198, 28);
            this.WarningCheckEdit.Name = "WarningCheckEdit";
            this.WarningCheckEdit.Properties.Caption = "Warning";
            this.WarningCheckEdit.Size = new System.Drawing.Size(75, 19);
            this.WarningCheckEdit.TabIndex = 2;
            // 
            // EventTypeGroupControl
            // 
            this.EventTypeGroupControl.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EventTypeGroupControl.AppearanceCaption.Options.UseFont = true;
            this.EventTypeGroupControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.EventTypeGroupControl.Controls.Add(this.ErrorCheckEdit);
            this.EventTypeGroupControl.Controls.Add(this.WarningCheckEdit);
            this.EventTypeGroupControl.Controls.Add(this.InformationCheckEdit);
            this.EventTypeGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EventTypeGroupControl.Location = new System.Drawing.Point(2, 119);
            this.EventTypeGroupControl.Name = "EventTypeGroupControl";
            this.EventTypeGroupControl.Size = new System.Drawing.Size(448, 18);
            this.EventTypeGroupControl.TabIndex = 1;
            this.EventTypeGroupControl.Text = "Event Type";
            // 
            // InformationCheckEdit
            // 
            this.InformationCheckEdit.Location = new System.Drawing.Point(19, 28);
            this.InformationCheckEdit.Name = "InformationCheckEdit";
            this.InformationCheckEdit.Properties.Caption = "Information";
            this.InformationCheckEdit.Size = new System.Drawing.Size(98, 19);
            this.InformationCheckEdit.TabIndex = 0;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl6);
            this.panelControl1.Controls.Add(this.AutoSupportCheckEdit);
            this.panelControl1.Controls.Add(this.EmailNotificationCheckBox);
            this.panelControl1.Location = new System.Drawing.Point(12, 12);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(476, 66);
            this.panelControl1.TabIndex = 0;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.Location = new System.Drawing.Point(21, 24);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(261, 13);
            this.labelControl6.TabIndex = 1;
            this.labelControl6.Text = "(Autosupport must be enabled on the storage system)";
            // 
            // AutoSupportCheckEdit
            // 
            this.AutoSupportCheckEdit.Location = new System.Drawing.Point(20, 3);
            this.AutoSupportCheckEdit.Name = "AutoSupportCheckEdit";
            this.AutoSupportCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AutoSupportCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.AutoSupportCheckEdit.Properties.Caption = "Use storage system &autosupport";
            this.AutoSupportCheckEdit.Size = new System.Drawing.Size(390, 19);
            this.AutoSupportCheckEdit.TabIndex = 0;
            // 
            // EmailNotificationCheckBox
            // 
            this.EmailNotificationCheckBox.Location = new System.Drawing.Point(20, 39);
            this.EmailNotificationCheckBox.Name = "EmailNotificationCheckBox";
            this.EmailNotificationCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EmailNotificationCheckBox.Properties.Appearance.Options.UseFont = true;
            this.EmailNotificationCheckBox.Properties.Caption = "&Enable SnapDrive email notification";
            this.EmailNotificationCheckBox.Size = new System.Drawing.Size(302, 19);
            this.EmailNotificationCheckBox.TabIndex = 2;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.panelControl4;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(456, 143);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // panelControl4
            // 
            this.panelControl4.Controls.Add(this.EventTypeGroupControl);
            this.panelControl4.Controls.Add(this.EventCategoryGroupControl);
            this.panelControl4.Location = new System.Drawing.Point(24, 251);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(452, 139);
            this.panelControl4.TabIndex = 8;
            // 
            // SendTestMailBtn
            // 
            this.SendTestMailBtn.Image = ((System.Drawing.Image)(resources.GetObject("SendTestMailBtn.Image")));
            this.SendTestMailBtn.Location = new System.Drawing.Point(352, 73);
            this.SendTestMailBtn.Name = "SendTestMailBtn";
            this.SendTestMailBtn.Size = new System.Drawing.Size(122, 23);
            this.SendTestMailBtn.TabIndex = 6;
            this.SendTestMailBtn.Text = "Send Test &Email";
            // 
            // EmailToTextEdit
            // 
            this.EmailToTextEdit.Location = new System.Drawing.Point(119, 75);
            this.EmailToTextEdit.Name = "EmailToTextEdit";
            this.EmailToTextEdit.Size = new System.Drawing.Size(150, 20);
            this.EmailToTextEdit.TabIndex = 5;
            // 
            // EventParametersControlGroup
            // 
            this.EventParametersControlGroup.CaptionImage = ((System.Drawing.Image)(resources.GetObject("EventParametersControlGroup.CaptionImage")));
            this.EventParametersControlGroup.CustomizationFormText = "Event parameters";
            this.EventParametersControlGroup.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.EventParametersControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4});
            this.EventParametersControlGroup.Location = new System.Drawing.Point(0, 198);
            this.EventParametersControlGroup.Name = "EventParametersControlGroup";
            this.EventParametersControlGroup.Size = new System.Drawing.Size(480, 196);
            this.EventParametersControlGroup.Text = "Event Parameters";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.panelControl2);
            this.layoutControl1.Controls.Add(this.panelControl1);
            this.layoutControl1.Controls.Add(this.panelControl3);
            this.layoutControl1.Controls.Add(this.panelControl4);
            this.layoutControl1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(500, 476);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.ApplyBtn);
            this.panelControl2.Controls.Add(this.GoButton);
            this.panelControl2.Controls.Add(this.CancelBtn);
            this.panelControl2.Location = new System.Drawing.Point(12, 406);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(476, 58);
            this.panelControl2.TabIndex = 2;
            // 
            // ApplyBtn
            // 
            this.ApplyBtn.Location = new System.Drawing.Point(398, 6);
            this.ApplyBtn.Name = "ApplyBtn";
            this.ApplyBtn.Size = new System.Drawing.Size(75, 23);
            this.ApplyBtn.TabIndex = 2;
            this.ApplyBtn.Text = "Help";
            // 
            // GoButton
            // 
            this.GoButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.GoButton.Location = new System.Drawing.Point(223, 6);
            this.GoButton.Name = "GoButton";
            this.GoButton.Size = new System.Drawing.Size(75, 23);
            this.GoButton.TabIndex = 0;
            this.GoButton.Text = "OK";
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(310, 6);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 1;
            this.CancelBtn.Text = "Cancel";
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.SendTestMailBtn);
            this.panelControl3.Controls.Add(this.EmailToTextEdit);
            this.panelControl3.Controls.Add(this.labelControl7);
            this.panelControl3.Controls.Add(this.EmailFromTextEdit);
            this.panelControl3.Controls.Add(this.labelControl8);
            this.panelControl3.Controls.Add(this.SMTPServertextEdit);
            this.panelControl3.Controls.Add(this.labelControl9);
            this.panelControl3.Location = new System.Drawing.Point(24, 121);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(452, 73);
            this.panelControl3.TabIndex = 1;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.Location = new System.Drawing.Point(31, 77);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(16, 13);
            this.labelControl7.TabIndex = 4;
            this.labelControl7.Text = "&To:";
            // 
            // EmailFromTextEdit
            // 
            this.EmailFromTextEdit.Location = new System.Drawing.Point(119, 42);
            this.EmailFromTextEdit.Name = "EmailFromTextEdit";
            this.EmailFromTextEdit.Size = new System.Drawing.Size(150, 20);
            this.EmailFromTextEdit.TabIndex = 3;
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl8.Location = new System.Drawing.Point(31, 44);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(28, 13);
            this.labelControl8.TabIndex = 2;
            this.labelControl8.Text = "&From:";
            // 
            // SMTPServertextEdit
            // 
            this.SMTPServertextEdit.Location = new System.Drawing.Point(119, 10);
            this.SMTPServertextEdit.Name = "SMTPServertextEdit";
            this.SMTPServertextEdit.Size = new System.Drawing.Size(150, 20);
            this.SMTPServertextEdit.TabIndex = 1;
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl9.Location = new System.Drawing.Point(31, 14);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(67, 13);
            this.labelControl9.TabIndex = 0;
            this.labelControl9.Text = "SMTP ser&ver: ";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem5,
            this.EmailSettingscontrolGroup,
            this.EventParametersControlGroup});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(500, 476);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.panelControl2;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 394);
            this.layoutControlItem1.Name = "layoutControlItem3";
            this.layoutControlItem1.Size = new System.Drawing.Size(480, 62);
            this.layoutControlItem1.Text = "layoutControlItem3";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.panelControl1;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem5.Name = "layoutControlItem2";
            this.layoutControlItem5.Size = new System.Drawing.Size(480, 70);
            this.layoutControlItem5.Text = "layoutControlItem2";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // EmailSettingscontrolGroup
            // 
            this.EmailSettingscontrolGroup.CaptionImage = ((System.Drawing.Image)(resources.GetObject("EmailSettingscontrolGroup.CaptionImage")));
            this.EmailSettingscontrolGroup.CustomizationFormText = "Email Settings";
            this.EmailSettingscontrolGroup.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.EmailSettingscontrolGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem8});
            this.EmailSettingscontrolGroup.Location = new System.Drawing.Point(0, 70);
            this.EmailSettingscontrolGroup.Name = "EmailSettingscontrolGroup";
            this.EmailSettingscontrolGroup.Size = new System.Drawing.Size(480, 128);
            this.EmailSettingscontrolGroup.Text = "Email Settings";
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.panelControl3;
            this.layoutControlItem8.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem8.Name = "layoutControlItem1";
            this.layoutControlItem8.Size = new System.Drawing.Size(456, 77);
            this.layoutControlItem8.Text = "layoutControlItem1";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextToControlDistance = 0;
            this.layoutControlItem8.TextVisible = false;
            // 
            // SMConfigurationWizard
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(697, 455);
            this.Controls.Add(this.SMWizardControl1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SMConfigurationWizard";
            this.ShowIcon = false;
            this.Text = "Configuration Wizard";
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.StatusWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).EndInit();
            this.layoutControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.SummaryWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).EndInit();
            this.layoutControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.NotificationSettingsWizardPage.ResumeLayout(false);
            this.StorageConnectionSettingsPage.ResumeLayout(false);
            this.StorageConnectionSettingsPage.PerformLayout();
            this.ReportSettingsWizardPage.ResumeLayout(false);
            this.WelcomeWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SMWizardControl1)).EndInit();
            this.SMWizardControl1.ResumeLayout(false);
            this.SnapInfoSettingsWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EventCategoryGroupControl)).EndInit();
            this.EventCategoryGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SpaceReclamationCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SnapVaultCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VSSSupportCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iSCSIFabricCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.QueuedSnapShotCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpaceReservationCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SnapshotCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VirtualDiskCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LockManagerCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SnapMirrorCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ServiceExecutionCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GenericCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WarningCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EventTypeGroupControl)).EndInit();
            this.EventTypeGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.InformationCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AutoSupportCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmailNotificationCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EmailToTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EventParametersControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EmailFromTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SMTPServertextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmailSettingscontrolGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
