/*
 * Runs a five-page wizard that restores one virtual machine from a backup, going through options
 * and a summary to a status page that starts the restore. The constructor decides whether the
 * disaster-recovery path page is offered. SMWizardControl1_SelectedPageChanging holds back forward
 * moves while it validates the post script asynchronously, checks the entered paths and looks up
 * the recovery host. SMWizardControl1_SelectedPageChanged fills the summary and, on the status
 * page, builds and starts a RestoreVMOperation. Both operations report back through
 * SetOperationStatus and CallbackMessage. m_Operationdata, smvm and bValidationFailed carry state
 * between these steps.
 */
namespace SnapMgrCoreClient
{
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraLayout;
    using DevExpress.XtraWizard;
    using GaldaLor.SnapManager;
    using SnapMgrCoreResource;
    using SnapMgrHelper;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Management.Automation;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// The form passes itself to ScriptValidateDelegator and RestoreVMDelegator. When called off
    /// the UI thread, its public status and message methods re-enter themselves through Invoke.
    /// AddProgressNode and RemoveProgressNode throw instead.
    /// </summary>
    public class RecoveryMgmtWizard : XtraForm, INonQueueOperation
    {
        /// <summary>
        /// Shows an error icon beside RunProgramTextEdit1 when the post script fails validation.
        /// ClearError removes it when the next validation run starts and again when that run
        /// succeeds.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ErrorProvider;
        /// <summary>
        /// Only the constructor sets this. When it is true, every forward move off the options page
        /// also looks the VM up on the recovery host.
        /// </summary>
        public bool bDRRestoreOption { get; set; }
        /// <summary>
        /// Holds the result of the last CheckDataChanged call; callers read it through DataChanged.
        /// </summary>
        private bool m_bDataChanged;
        /// <summary>
        /// One key/value bag is shared by the validation and restore operations. CheckDataChanged
        /// writes a lower-cased CMD_TO_RUN into it. The status page later replaces that value with
        /// the trimmed text in the case the user typed, then attaches the whole bag to the restore.
        /// </summary>
        private SmOperationData m_Operationdata = new SmOperationData();
        public bool restartvm { get; set; }
        /// <summary>
        /// Used for the service port lookup, for both operations and for the _restore_host key. It
        /// therefore needs a value before the user leaves the options page.
        /// </summary>
        public string RecoveryHost { get; set; }
        public SmBackup smbk { get; set; }
        public SmObject smob { get; set; }
        /// <summary>
        /// Rebuilt on every GetScript call in DR mode. The restore builds its own local list
        /// instead of reading this one.
        /// </summary>
        private List<AlternatePath> AlternatePathList = new List<AlternatePath>();
        /// <summary>
        /// Set when validation fails and cleared when a run starts or succeeds. CheckDataChanged
        /// stores the command even when validation then fails, so this flag is what makes the next
        /// Next click validate again.
        /// </summary>
        private bool bValidationFailed;
        private bool bVMExists;
        /// <summary>
        /// These VM details are handed to vapControl.InitializeGridControl. They come from the live
        /// host when a VM with the backup's GUID is registered there, otherwise from the backup's
        /// metadata. The field can be null when neither source yields details.
        /// </summary>
        private SmHyperVVM smvm;

        /// <summary>
        /// These four delegates wrap the callbacks for Invoke, one delegate per method signature.
        /// </summary>
        public delegate void CallbackMessageDelegate(SMOperation operation, string sMachineName, string sMessage);
        public delegate void CallbackMessageDelegate2(SMOperation operation, SmEventMessage eventMessage);
        public delegate void SetLabelTextDelegate(string message);
        public delegate void SetOperationStatusDelegate(SMOperation operation);

        /// <summary>
        /// bDRRestore decides whether the DR option is shown and checked. The checkbox's designer
        /// default is true, so the non-DR branch has to clear it.
        /// </summary>
        public RecoveryMgmtWizard(SmObject smo, SmBackup smb,bool bDRRestore)
        {
            this.smob = smo;
            this.smbk = smb;
            // By default the VM is restarted, which matches the designer default of
            // RestartVMCheckEdit.
            this.restartvm = true;
            // Everything below touches controls created here, so this call has to come first.
            this.InitializeComponent();
            this.LoadtoolTips();
            base.ShowIcon = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.SMWizardControl1.ResetLinks();
            // The wizard and checkbox handlers are hooked here rather than in InitializeComponent,
            // so only this constructor gives the wizard its page behavior.
            this.SMWizardControl1.FinishClick += new CancelEventHandler(this.SMWizardControl1_FinishClick);
            this.VMDRPathsCheckEdit.CheckedChanged += new EventHandler(this.VMDRPathsCheckEdit_CheckedChanged);
            this.SMWizardControl1.SelectedPageChanged += new WizardPageChangedEventHandler(this.SMWizardControl1_SelectedPageChanged);
            this.SMWizardControl1.SelectedPageChanging += new WizardPageChangingEventHandler(this.SMWizardControl1_SelectedPageChanging);
            // These view settings run after InitializeComponent and override its values. For
            // example, FocusRectStyle changes from CellFocus to None.
            this.SummaryDetailsGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.SummaryDetailsGridView.OptionsView.EnableAppearanceOddRow = true;
            this.SummaryDetailsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.SummaryDetailsGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.SummaryDetailsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.SummaryDetailsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.SummaryDetailsGridView.FocusRectStyle = DrawFocusRectStyle.None;
            this.SummaryDetailsGridView.OptionsSelection.MultiSelect = true;
            this.SummaryDetailsGridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            this.SummaryDetailsGridView.OptionsSelection.InvertSelection = true;
            // The header and welcome images from the resource accessor replace the ones loaded
            // from the form's own resources.
            this.SMWizardControl1.HeaderImage = (Image) SnapMgrResourceAccessor.GetImage("WizardImage48x48");
            this.pictureEdit1.EditValue = SnapMgrResourceAccessor.GetImage("WizardImageCenter");
            this.SMWizardControl1.SelectedPage = this.WelcomeWizardPage;
            if (bDRRestore)
            {
                // InitializeComponent already sets this box to true, so assigning true normally
                // raises no CheckedChanged. The alternate path page then keeps the slot
                // InitializeComponent gave it.
                this.VMDRPathsCheckEdit.Checked = true;
                this.VMDRPathsCheckEdit.Visible = true;
                this.groupControl5.Visible = true;
                this.bDRRestoreOption = true;
            }
            else
            {
                // Setting Checked to false raises VMDRPathsCheckEdit_CheckedChanged, hooked above,
                // which removes VMAlternatePathPage. A non-DR wizard therefore goes from options
                // straight to the summary. The group is hidden as well, so the page cannot be
                // switched back on.
                this.VMDRPathsCheckEdit.Checked = false;
                this.VMDRPathsCheckEdit.Visible = false;
                this.groupControl5.Visible = false;
                this.bDRRestoreOption = false;
            }
        }

        /// <summary>
        /// Runs on every toggle of the DR checkbox, including the one made in the constructor, and
        /// keeps the page list in step with the box.
        /// </summary>
        private void VMDRPathsCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (VMDRPathsCheckEdit.Checked)
            {
                // Index 2 places the alternate path page directly after the Welcome (0) and
                // Restore Options (1) pages, ahead of Summary. This matches the order given in
                // InitializeComponent.
                SMWizardControl1.Pages.Insert(2, VMAlternatePathPage);
            }
            else
            {
                SMWizardControl1.Pages.Remove(VMAlternatePathPage);
            }

            // The selection is set back to the options page after the page list changes. The
            // wizard links and bounds are then recomputed so that Next and Back follow the new
            // list.
            SMWizardControl1.SelectedPage = RestoreOptionsWizardPage;
            SMWizardControl1.Refresh();
            this.SMWizardControl1.UpdatePagesBounds();
            this.SMWizardControl1.ResetLinks();
        }

        /// <summary>
        /// Asks the service for every VM it reports and keeps the one whose GUID equals
        /// smbk.AppObject.Id. Its result sets both smvm and bVMExists, which the options-page check
        /// reads right after this call.
        /// </summary>
        private void GetHyperVVMDetails()
        {
            // Cleared first, so a match from an earlier call cannot survive a lookup that finds
            // nothing.
            this.smvm = null;
            SmhvGetHyperVVMDetailsRequest args = new SmhvGetHyperVVMDetailsRequest();
            // The service is reached on localhost, but the port is looked up for RecoveryHost.
            SnapManagerServer srv = new SnapManagerServer("localhost", PortHelper.GetPortHelper().GetPort(RecoveryHost));
            // The factory's channel is cast to IHyperVManagement and called synchronously, so the
            // wizard waits on the UI thread for the reply.
            IHyperVManagement mgt = (IHyperVManagement) HyperVManagementClientFactory.CreateInstance(srv).channel;
             SmhvGetHyperVVMDetailsRespone resp = mgt.GetHyperVVMDetails(args);
             foreach(HyperVVMInfoDetail d in resp.vmdetails)
             {
                 // The GUID match ignores case. The first VM that matches wins.
                 if (string.Compare(d.szGUID, smbk.AppObject.Id, true) == 0)
                 {
                     this.smvm = new SmHyperVVM();
                     this.smvm.vminfoDetail = d;
                     break;
                 }
             } 

            // bVMExists is true only when the recovery host reports a VM with the backup's GUID.
            this.bVMExists = this.smvm != null;
        }

        /// <summary>
        /// Builds the controls only. No wizard events are hooked and smob and smbk stay null, so
        /// the wizard flow needs the three-argument constructor.
        /// </summary>
        public RecoveryMgmtWizard()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Every read of this property runs CheckDataChanged and so updates CMD_TO_RUN in the
        /// operation data.
        /// </summary>
        public bool DataChanged
        {
            // Because this getter writes state, two reads in a row after a single edit give true
            // and then false.
            get
            {
                this.CheckDataChanged();
                return this.m_bDataChanged;
            }
        }

        /// <summary>
        /// This compares case-insensitively against the last command stored. When the text differs,
        /// it stores the lower-cased, trimmed text, so a second call returns false until the text
        /// changes again. Because of this, reading DataChanged changes state.
        /// </summary>
        public void CheckDataChanged()
        {
            // Example: a stored "c:\tools\post.bat" and box text "  C:\Tools\Post.bat " are equal
            // after ToLower and Trim, so no change is flagged. Changing the box to "d:\post.bat"
            // flags a change and stores "d:\post.bat".
            string strcmd = "";
            string strcmdtext = "";
            this.m_bDataChanged = false;
            strcmd = this.m_Operationdata[OperationDataConstants.CMD_TO_RUN, Types._str];
            strcmdtext = this.RunProgramTextEdit1.Text.ToLower().Trim();
            if (strcmd.ToLower() != strcmdtext)
            {
                this.m_bDataChanged = true;
                this.m_Operationdata[OperationDataConstants.CMD_TO_RUN, Types._str] = strcmdtext;
            }
        }

        /// <summary>
        /// The checks below are separate if statements, so one forward move off the options page
        /// can run both the script validation and the DR host lookup. Reading DataChanged also
        /// records the new command text, so each edit is reported only once.
        /// </summary>
        private void SMWizardControl1_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            // Validate RestoreOptions Page
            if ((e.PrevPage == this.RestoreOptionsWizardPage) && (e.Direction == Direction.Forward))
            {
                // A page change forward from the options page is cancelled whenever the post
                // command text changed or the last validation failed. The page advances only after
                // the validation operation reports OperationDone, which calls SetNextPage. If
                // neither condition holds, the page changes at once without validating.
                if (this.DataChanged || this.bValidationFailed)
                {
                    // Cancel Page Change
                    e.Cancel = true;

                    // Prohibit the Next button while the script is validated.
                    this.RestoreOptionsWizardPage.AllowBack = true;
                    // Next stays disabled until SetOperationStatus sees the validation end, so a
                    // second click cannot start another run in the meantime.
                    this.RestoreOptionsWizardPage.AllowNext = false;

                    // Start operation and wait for result 
                    ScriptValidateOperation operation = new ScriptValidateOperation(this.RecoveryHost, this.m_Operationdata);
                    operation.RestoreScript = true;
                    ScriptValidateDelegator delegator = new ScriptValidateDelegator(this, operation);
                    // Start returns at once; the outcome arrives later through SetOperationStatus.
                    delegator.Start();
                }
            }
            // Validate Alt Path Page
            if ((e.PrevPage == this.VMAlternatePathPage) && (e.Direction == Direction.Forward))
            {
               // ConstructPaths must run before ValidatePaths so that the check sees the paths
               // just entered in the grid. ValidatePaths returns an empty string when everything
               // is valid; any other text is shown to the user and keeps the wizard on this page.
               this.vapControl.ConstructPaths();
               string validate="";
               validate= this.vapControl.ValidatePaths();
               if (!validate.Equals(""))
               {
                   // The text from ValidatePaths is shown as it is. The cancelled change keeps the
                   // grid's entries so the user can correct them.
                   MessageBox.Show(validate);
                   e.Cancel = true;
               }
               else
               {
                   e.Cancel=false;
                   // Next is enabled explicitly, so the page works again after an earlier failed
                   // attempt.
                   this.VMAlternatePathPage.AllowNext = true;
               }
            }
            // Handle back button from the alternate path page
            if (e.PrevPage == this.VMAlternatePathPage && (e.Direction == Direction.Backward))
            {
                // Both flags are reset, so the options page can move either way whatever state a
                // validation run left it in.
                this.RestoreOptionsWizardPage.AllowBack = true;
                this.RestoreOptionsWizardPage.AllowNext = true;
            }

            // Load VM details for the DR restore
            if (e.PrevPage == this.RestoreOptionsWizardPage && (e.Direction == Direction.Forward) && bDRRestoreOption)
            {
                // For a DR restore, the restore is allowed only when no VM on the recovery host
                // has the backup's GUID. In that case the VM details come from the HyperVVMInfo
                // metadata stored in the backup, because the live host has none. If that metadata
                // does not deserialize, smvm stays null and is passed on to the alternate path
                // grid as null.
                this.GetHyperVVMDetails();
                // This branch runs together with the script validation branch above. If the VM
                // exists, the page change is cancelled even when validation has already let it
                // through.
                if (! this.bVMExists )
                {
                    // bVMExists is false only when smvm is null, so this test always holds here.
                    if ( this.smvm == null )
                    {
                        HyperVVMInfoDetail vmdetail = null;
                        // The HyperVVMInfo metadata entry holds a serialized HyperVVMInfoDetail.
                        // If deserialization returns null, smvm also stays null.
                        vmdetail = SmSerializer.DeSerializeStr<HyperVVMInfoDetail>(smbk.Metadata[SmhvBackupMetadata.HyperVVMInfo].Value);

                        if (vmdetail != null)
                        {
                            this.smvm = new SmHyperVVM();
                            this.smvm.vminfoDetail = vmdetail;
                        }
                    }

                }
                else
                {
                    MessageBox.Show("AlternatePaths not allowed for VMs registered Hyper-V hosts.\r\nThe alternate paths are onlyy applicable for secondary VMs");
                    e.Cancel = true;
                }
            }

        }

        /// <summary>
        /// Finish reads "Close Wizard" on the status page and is enabled only once the restore has
        /// ended, so it just closes the wizard.
        /// </summary>
        private void SMWizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            // Setting DialogResult on a modal form closes it; this handler does nothing else.
            DialogResult = DialogResult.OK;
        }

        private void welcomeWizardPage1_Click(object sender, EventArgs e)
        {
        }

        private void labelControl9_Click(object sender, EventArgs e)
        {
        }

        private void smWizardControl1_Click(object sender, EventArgs e)
        {
        }

        private void operationStatusControl1_Load(object sender, EventArgs e)
        {
        }

       
        /// <summary>
        /// Builds a two-column Key/Value table from the current choices and binds it to the summary
        /// grid. It runs each time the summary page is entered, so options changed after going back
        /// appear on return.
        /// </summary>
        private void ShowSummary()
        {
            DataTable dtSummary = new DataTable("Details");
            DataColumn keyColumn = new DataColumn("Key");
            keyColumn.Caption = "Key";
            // Both columns are read-only in the table and in the grid view, on top of the view
            // being set as not editable in InitializeComponent.
            keyColumn.ReadOnly = true;
            dtSummary.Columns.Add(keyColumn);
            DataColumn valueColumn = new DataColumn("Value");
            valueColumn.Caption = "Value";
            valueColumn.ReadOnly = true;
            dtSummary.Columns.Add(valueColumn);
            // The grid columns are rebuilt from the new table each time the summary page is shown.
            this.SummaryDetailsGridView.PopulateColumns(dtSummary);
            GridColumn columnKey = this.SummaryDetailsGridView.Columns["Key"];
            columnKey.OptionsColumn.AllowEdit = false;
            GridColumn columnValue = this.SummaryDetailsGridView.Columns["Value"];
            columnValue.OptionsColumn.AllowEdit = false;

            // The six fixed rows come first, in this order. Each label is a resource string with
            // ":" appended, and the yes/no values are resource strings too.
            dtSummary.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_HOST_NAME) + ":", this.smob.Host });
            dtSummary.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_VM_NAME) + ":", this.smob.Name });
            dtSummary.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_BACKUP_NAME) + ":", this.smbk.BackupName });
            dtSummary.Rows.Add(new object[] {
            SnapMgrResourceAccessor.GetString(MessageConstants.IDS_RESTART_VM) + ":", SnapMgrResourceAccessor.GetString(this.RestartVMCheckEdit.Checked ? MessageConstants.IDS_YES : MessageConstants.IDS_NO) });
            dtSummary.Rows.Add(new object[] {
            SnapMgrResourceAccessor.GetString(MessageConstants.IDS_VERIFY_SNAPSHOT) + ":", SnapMgrResourceAccessor.GetString(this.VerifySnapCheck.Checked ? MessageConstants.IDS_YES : MessageConstants.IDS_NO) });
            dtSummary.Rows.Add(new object[] { 
            SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ALT_PATH_CHECKED) + ":", SnapMgrResourceAccessor.GetString(this.VMDRPathsCheckEdit.Checked ? MessageConstants.IDS_YES : MessageConstants.IDS_NO) });
            // For each alternate file, four rows are added: a separator, the source path, the
            // destination path, and another separator. An empty file list adds no rows.
            if (this.vapControl.dtFilesList.Rows.Count > 0)
            {
                // Add all files
                foreach (DataRow dr in this.vapControl.dtFilesList.Rows)
                {
                    // For example, a DR restore with two files ends up with 6 + 2 × 4 = 14 rows.
                    dtSummary.Rows.Add(new object[] { "---------------------------------","---------------------------------------------" });
                    // FileType is placed inside the label, so each row reads "Source <FileType>
                    // Path:" next to the source path.
                    dtSummary.Rows.Add(new object[] { "Source " + dr["FileType"] + " Path:", dr["SourceFilePath"] });
                    dtSummary.Rows.Add(new object[] { "Dest "  + dr["FileType"] + " Path :", dr["DestFilePath"] });
                    dtSummary.Rows.Add(new object[] { "---------------------------------", "---------------------------------------------" });
                }

            }

            this.SummaryDetailsGrid.DataSource = dtSummary;
        }

        /// <summary>
        /// Runs once a page change has gone through. The restore starts on entering the status
        /// page, so the "&amp;Finish" shown on the summary page moves the user there.
        /// </summary>
        private void SMWizardControl1_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            // PrevPage is null on the first selection of a page, so this only resets the Next text
            // and the links.
            if (e.PrevPage == null)
            {
                this.SMWizardControl1.NextText = "&Next >";
                this.SMWizardControl1.ResetLinks();
                // Returning here skips all page-specific setup for the first page shown.
                return;
            }
            if (e.Page == this.SummaryWizardPage)
            {
                this.ShowSummary();
                this.SMWizardControl1.NextText = "&Finish";
            }
            else if (e.Page == this.VMAlternatePathPage)
            {
                this.SMWizardControl1.NextText = "&Next >";
                
                // The grid is initialized with true when the page is entered from the options
                // page. It is initialized with false when the user comes back from the summary
                // page.
                if (this.VMDRPathsCheckEdit.Checked && (e.PrevPage == this.RestoreOptionsWizardPage))
                {
                    this.vapControl.InitializeGridControl(this.smbk, this.smvm,true);
                }
                if (this.VMDRPathsCheckEdit.Checked && (e.PrevPage == this.SummaryWizardPage))
                {
                    this.vapControl.InitializeGridControl(this.smbk, this.smvm,false);
                }
            }
            else if (e.Page == this.StatusWizardPage)
            {
                // After this point the status page cannot go back or be cancelled. Only the Finish
                // button closes it, and SetOperationStatus enables that button once the restore
                // finishes or fails.
                this.SMWizardControl1.FinishText = "&Close Wizard";
                this.SMWizardControl1.ResetLinks();
                this.SMWizardControl1.ItemsVisible = ItemsVisibility.Disabled;
                this.StatusWizardPage.AllowBack = false;
                this.StatusWizardPage.AllowCancel = false;
                try
                {
                    // Everything the restore needs is read from the controls at this moment, so
                    // options set on earlier pages count only as they stand now.
                    List<AlternatePath> alternatepathlist = new List<AlternatePath>();
                    string sMessage = "";
                    // A fresh GUID is made each time this page is entered and becomes the
                    // operation's id.
                    string operationid = Guid.NewGuid().ToString();
                    // The operation targets the local service. The recovery host travels as a
                    // property and, in DR mode, also as _restore_host in the data.
                    RestoreVMOperation operation = new RestoreVMOperation("localhost");
                    operation.AppObject = this.smob;
                    operation.BackupObject = this.smbk;
                    operation.restartvm = this.RestartVMCheckEdit.Checked;
                    operation.RecoveryHost = this.RecoveryHost;
                    operation.OperationId = operationid;
                    operation.verifySnap = this.VerifySnapCheck.Checked;

                    // The checkbox is read here rather than bDRRestoreOption, so in DR mode a user
                    // who cleared the box gets a plain restore.
                    if (this.VMDRPathsCheckEdit.Checked)
                    {
                        // Add alternate paths to operation Data
                        this.m_Operationdata[SmKeys._restore_to_alternate_host] = new SmKeyValue(SmKeys._restore_to_alternate_host, "true",Types._bool);
                        this.m_Operationdata[SmKeys._restore_host] = new SmKeyValue(SmKeys._restore_host, this.RecoveryHost, Types._str);
                        LogUtility.WriteLog("RecoveryMgmtWizard , DR -- , constructing DR paths for VMconfig - " + VMAlternatePathsControl.GetVMConfigPath);
                        LogUtility.WriteLog("RecoveryMgmtWizard , DR -- , constructing DR paths for SnapshotPath - " + VMAlternatePathsControl.GetSnapshotPath);
                        LogUtility.WriteLog("RecoveryMgmtWizard , DR -- , constructing DR paths for VHD Len - " + VMAlternatePathsControl.listParentVHDsHash.Count.ToString());
                        // The paths are read from static members of VMAlternatePathsControl, not
                        // from the vapControl instance. sMessage receives the helper's explanation
                        // when no paths come back.
                        alternatepathlist = AlternatePathHelper.ConstructAlternateDRPaths(VMAlternatePathsControl.GetVMConfigPath, VMAlternatePathsControl.GetSnapshotPath, VMAlternatePathsControl.listParentVHDsHash, this.smbk, out sMessage);
                        // When no DR paths can be built, the restore is not started. The wizard
                        // stays on the status page with Back and Cancel disabled.
                        if (alternatepathlist.Count <= 0)
                        {
                            MessageBox.Show("DR Restore Error " + sMessage);
                            return;
                        }
                        // The paths are logged before they are attached to the operation.
                        PrintDRPaths(alternatepathlist);
                        operation.AlternatePathList = alternatepathlist;
                    }
                    else
                    {
                        
                        // A non-DR restore still sends the flag explicitly as false.
                        this.m_Operationdata[SmKeys._restore_to_alternate_host] = new SmKeyValue(SmKeys._restore_to_alternate_host, "false",Types._bool);
                        
                    }

                    if (this.RestartVMCheckEdit.Checked)
                    {
                        // START_VM is only ever written as true. Clearing the checkbox leaves any
                        // earlier value in the operation data unchanged.
                        this.m_Operationdata[OperationDataConstants.START_VM] = new SmKeyValue(OperationDataConstants.START_VM, "true", Types._bool);
                    }

                    // put verifySnapshot into opdata
                    if (this.VerifySnapCheck.Checked)
                    {
                        // The verify flag is written in both branches, so it always matches the
                        // checkbox for this run.
                        this.m_Operationdata[SmKeys._verify_snapshots] = new SmKeyValue(SmKeys._verify_snapshots, "true", Types._bool);
                    }
                    else
                    {
                        this.m_Operationdata[SmKeys._verify_snapshots] = new SmKeyValue(SmKeys._verify_snapshots, "false", Types._bool);
                    }

                    // The text is only trimmed; unlike in CheckDataChanged, its case is kept.
                    string runCommand = this.RunProgramTextEdit1.Text.Trim();
                    // The command and arguments are written only when they are non-empty. Empty
                    // text leaves any earlier value in m_Operationdata, such as the command stored
                    // by CheckDataChanged.
                    if (!string.IsNullOrEmpty(runCommand))
                    {
                        // This replaces the lower-cased copy left by CheckDataChanged with the
                        // text in the case the user typed.
                        this.m_Operationdata[OperationDataConstants.CMD_TO_RUN] = new SmKeyValue(OperationDataConstants.CMD_TO_RUN, runCommand,Types._str);
                    }

                    string commandarguments = this.PostScriptArgumentsTextEdit1.Text.Trim();
                    if (!string.IsNullOrEmpty(commandarguments))
                    {
                        // CheckDataChanged neither compares nor stores the arguments, so changing
                        // only the arguments never starts a new validation.
                        this.m_Operationdata[OperationDataConstants.CMD_ARGS] = new SmKeyValue(OperationDataConstants.CMD_ARGS, commandarguments,Types._str);
                    }

                    // The operation receives the shared bag itself, once every key for this run is
                    // in place.
                    operation.Data = this.m_Operationdata;
                    RestoreVMDelegator delegator = new RestoreVMDelegator(this, operation);
                    // Start returns at once. Progress arrives through SetOperationStatus and the
                    // two CallbackMessage methods.
                    delegator.Start();

                }
                catch (Exception exp)
                {
                    // Only the message is logged. The page keeps Back and Cancel disabled, and
                    // nothing here enables Finish.
                    LogUtility.WriteLog("EnumHostPGMembers failed reason = " + exp.Message);
                }
            }
            else
            {
                // Every other page gets the usual Next caption, which undoes "&Finish" after going
                // back from the summary.
                this.SMWizardControl1.NextText = "&Next >";
            }
        }

        private void RunProgramBrowseBtn_Click(object sender, EventArgs e)
        {
            this.RunProgramTextEdit1.Text = this.GetRunProgram();
        }

        /// <summary>
        /// This returns an empty string when the dialog is cancelled or throws, so the browse
        /// button then clears the command field.
        /// </summary>
        private string GetRunProgram()
        {
            string strRunProgram = "";
            try
            {
                // The dialog accepts a single existing file, and its full path is returned.
                OpenFileDialog dlgFileBrowser = new OpenFileDialog();
                dlgFileBrowser.InitialDirectory = "Desktop";
                dlgFileBrowser.Title = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPERATION_RUN_CMD_PATH);
                dlgFileBrowser.Multiselect = false;
                dlgFileBrowser.CheckFileExists = true;
                dlgFileBrowser.CheckPathExists = true;
                DialogResult result = dlgFileBrowser.ShowDialog();
                if (result == DialogResult.OK)
                {
                    strRunProgram = dlgFileBrowser.FileName;
                }
            }
            catch (Exception exp)
            {
                LogUtility.WriteLog(string.Format("GetRunProgram thrown an exception message = {0}", exp.Message));
            }
            return strRunProgram;
        }

        /// <summary>
        /// Enables or disables Finish directly. SetOperationStatus calls this with true once the
        /// restore has ended.
        /// </summary>
        private void SetFinishButtonState(bool state)
        {
            // The private "btnFinish" field of SMWizardControl is read through reflection.
            // GetField returns null if no such field exists, and the cast and assignment below
            // would then throw.
            FieldInfo fs = typeof(SMWizardControl).GetField("btnFinish", BindingFlags.Instance | BindingFlags.NonPublic);
            // The wizard's Finish button is a private field of SMWizardControl. GetValue reads it
            // from this instance so its Enabled state can be set directly.
            WizardButton btnFinish = (WizardButton) fs.GetValue(this.SMWizardControl1);
            btnFinish.Enabled = state;
        }

        /// <summary>
        /// Routes status changes by operation type: restore events drive the status page, and
        /// validation events drive the options page and its navigation.
        /// </summary>
        public void SetOperationStatus(SMOperation operation)
        {
            // Callbacks can arrive off the UI thread. Invoke re-enters this same method on the UI
            // thread and blocks the caller until it returns.
            if (InvokeRequired)
            {
                // Invoke runs the call on the UI thread and blocks the calling thread until it
                // finishes.
                Delegate mi = new SetOperationStatusDelegate(SetOperationStatus);
                object[] args = new object[1] { operation };
                if ((mi != null) & (!(args == null)))
                    Invoke(mi, args);
                return;
            }
            // RestorevmOperation
            if (operation is RestoreVMOperation)
            {
                // OperationStarted builds the progress tree. Done and Failed are handled the same
                // way: the progress display is closed and the Finish button is enabled.
                if (operation.OperationStatus == SMOperationStatus.OperationStarted)
                {
                    LogManager.Log("RecoveryMgmtWizard::SetOperationStatus OperationStarted");
                    // The progress tree is built for smob and this operation once, when the start
                    // is reported.
                    RestoreVMOperation restorevmOperation = (RestoreVMOperation)operation;
                    // Show OperationStatusTreeView
                    this.operationStatusControl1.InitializeTreeView(this.smob, restorevmOperation, true);
                    LogManager.Log("RecoveryMgmtWizard::SetOperationStatus OperationStarted returned");
                }
                else if ((operation.OperationStatus == SMOperationStatus.OperationDone) || (operation.OperationStatus == SMOperationStatus.OperationFailed))
                {
                    LogManager.Log("RecoveryMgmtWizard::SetOperationStatus OperationDone/Failed");
                    // The failure (the restore's fault) is shown: the service's last event can come after the call's end.
                    if (operation.OperationResult != null)
                    {
                        // The result message is passed to the status control before the progress
                        // display is closed.
                        this.operationStatusControl1.CallbackMessage(operation, operation.MachineName, operation.OperationResult.Message);
                    }
                    operationStatusControl1.CloseProgres();
                    // Once Finish is enabled, clicking it runs SMWizardControl1_FinishClick, which
                    // closes the wizard with DialogResult.OK.
                    this.SetFinishButtonState(true);
                    this.operationStatusControl1.OperationDone();
                    LogManager.Log("RecoveryMgmtWizard::SetOperationStatus OperationDone/Failed returned");
                }
            }
            else if (operation is ScriptValidateOperation)
            {
                // At the start of a run the flag, the status label and the error icon are all
                // reset, so nothing from the previous run remains.
                if (operation.OperationStatus == SMOperationStatus.OperationStarted)
                {
                    // A new validation run clears the failed flag and any earlier error on the
                    // command field.
                    this.bValidationFailed = false;
                    ScriptValidateOperation scriptValidateOperation = (ScriptValidateOperation)operation;

                    this.SetLabelText("");
                    // Clear Error Message
                    this.ClearError();
                }
                if (operation.OperationStatus == SMOperationStatus.OperationDone)
                {
                    // The flag is now false and CheckDataChanged has already stored the text. The
                    // page change started by SetNextPage below therefore passes
                    // SelectedPageChanging without another validation.
                    this.bValidationFailed = false;
                    // Allow Back and Next button.
                    this.RestoreOptionsWizardPage.AllowBack = true;
                    this.RestoreOptionsWizardPage.AllowNext = true;

                    // Go to the next Page
                    this.SMWizardControl1.SetNextPage();

                    // Clear Error Message
                    this.ClearError();

                    this.SetLabelText("");
                    // Focus Next button, otherwise user has to click twice to SetNextPage next time.
                    this.FocusNextButton();
                }
                else if (operation.OperationStatus == SMOperationStatus.OperationFailed)
                {
                    // With the flag set, the next Next click on the options page validates again,
                    // even if the text did not change.
                    bValidationFailed = true;

                    // Allow Back and Next button.
                    this.RestoreOptionsWizardPage.AllowBack = true;
                    // Back and Next are enabled again so the user can fix the command and retry.
                    // The page itself stays, because the original change was cancelled.
                    this.RestoreOptionsWizardPage.AllowNext = true;

                    // SetError decides whether an icon is shown; it does so only for a post-script
                    // error.
                    this.SetError((ScriptValidateOperation)operation);

                    this.SetLabelText("");

                    // Focus Next button, otherwise user has to click twice to SetNextPage next time.
                    this.FocusNextButton();
                }
            }
        }

        /// <summary>
        /// Reads operation.OperationResult.Message, so a failed operation must carry a result.
        /// </summary>
        public void SetError(ScriptValidateOperation operation)
        {
            if (operation.OperationStatus == SMOperationStatus.OperationFailed)
            {
                // An error icon is shown only when the post script itself failed. Other validation
                // failures set the flag but show no message.
                if (operation.PostScriptStatus == SmStatus.eError)
                {
                    // The icon's tooltip text is the operation's result message.
                    this.ErrorProvider.SetError(this.RunProgramTextEdit1, operation.OperationResult.Message);
                }
            }
        }

        public void ClearError()
        {
            // An empty message removes the icon from the field.
            this.ErrorProvider.SetError(this.RunProgramTextEdit1, "");
        }

        /// <summary>
        /// Can be called from any thread; off the UI thread it re-enters itself through Invoke.
        /// </summary>
        public void SetLabelText(string message)
        {
            if (InvokeRequired)
            {
                Delegate mi = new SetLabelTextDelegate(SetLabelText);
                object[] args = new object[1] { message };
                if ((mi != null) & (!(args == null)))
                    Invoke(mi, args);
                return;
            }
            // Null or empty input clears the label instead of showing "Status :" with nothing
            // after it.
            if (string.IsNullOrEmpty(message))
            {
                this.StatusLabelControl.Text = "";
                return;
            }
            // For example, the message "Validating" is shown as "Status :Validating".
            this.StatusLabelControl.Text = "Status :" + message;
        }

        /// <summary>
        /// The wizard shows progress through operationStatusControl1, so this part of the interface
        /// is refused.
        /// </summary>
        public void RemoveProgressNode(SMOperation op)
        {
            throw new NotSupportedException();
        }

        public void AddProgressNode(SMOperation op)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Takes text messages from either operation and sends each to the place that matches its
        /// operation type.
        /// </summary>
        public void CallbackMessage(SMOperation operation, string sMachineName, string sMessage)
        {
            if (InvokeRequired)
            {
                Delegate mi = new CallbackMessageDelegate(CallbackMessage);
                object[] args = new object[3] { operation, sMachineName, sMessage };
                if ((mi != null) & (!(args == null)))
                    Invoke(mi, args);
                return;
            }
            // Validation messages go to the options page label. Restore messages go to the status
            // tree.
            if (operation is ScriptValidateOperation)
            {

                this.SetLabelText(sMessage);
                // The pause runs on the UI thread after Invoke, so the caller and the form both
                // wait a second, and each validation message stays visible at least that long.
                System.Threading.Thread.Sleep(1000);

            }
            else
            {
                this.operationStatusControl1.CallbackMessage(operation, sMachineName, sMessage);
            }
        }

        /// <summary>
        /// Unlike the text overload, this sends every event message to the status tree, whatever
        /// the operation type.
        /// </summary>
        public void CallbackMessage(SMOperation operation, SmEventMessage eventMessage) // Overloaded method
        {
            if (InvokeRequired)
            {
                Delegate mi = new CallbackMessageDelegate2(CallbackMessage);
                object[] args = new object[2] { operation, eventMessage };
                if ((mi != null) & (!(args == null)))
                    Invoke(mi, args);
                return;
            }
            LogManager.Log("RecoveryMgmtWizard::CallbackMessage called");
            this.operationStatusControl1.CallbackMessage(operation, eventMessage);
            LogManager.Log("RecoveryMgmtWizard::CallbackMessage returned");
        }

        /// <summary>
        /// This builds the script text that matches the current wizard choices. It is only shown to
        /// the user and is not executed here.
        /// </summary>
        private string GetScript()
        {
            // Builds the restore command from the controls in a fixed order. That order is:
            // header, restore-backup with host, resource and backup names, optional switches, post
            // command and arguments, and finally the DR part.
            string strScript = CmdletDef.GetScriptHeader("Restore Backup");
            strScript += "restore-backup ";
            strScript += "-svr " + this.smob.Host + " ";
            // The resource and backup names are wrapped in double quotes; the host is not.
            strScript += "-resname \"" + this.smob.Name + "\" ";
            strScript += "-bk \"" + this.smbk.BackupName + "\" ";
            // -online follows the restart checkbox.
            if (this.RestartVMCheckEdit.Checked)
                strScript += "-online ";
			// Verification is on by default, so only turning it off adds a switch.
			if (!this.VerifySnapCheck.Checked)
                strScript += "-disableverifysnap " ;

            // The raw text length is tested here, so text made only of spaces still adds -poscmd.
            // The restore operation, by contrast, trims the text first.
            if (this.RunProgramTextEdit1.Text.Length > 0)
            {
                // The command and arguments go in as typed, between double quotes.
                strScript += "-poscmd \"" + this.RunProgramTextEdit1.Text + "\" ";
            }
            if (this.PostScriptArgumentsTextEdit1.Text.Length > 0)
            {
                strScript += "-posargs \"" + this.PostScriptArgumentsTextEdit1.Text + "\" ";
            }

            // A DR script also gets -disableverifysnap again, whatever the checkbox says.
            if (this.VMDRPathsCheckEdit.Checked)
            {
                // The leading space produces a double space after the previous switch, which does
                // not change how the switches are parsed.
                strScript += " -rsttoalthost ";
                // Construct Alt paths 
                this.AlternatePathList = new List<AlternatePath>();
                // These are the same three log lines the restore writes, so a DR path build from
                // View Script is logged in the same way.
                LogUtility.WriteLog("RecoveryMgmtWizard , DR -- , constructing DR paths for VMconfig - " + VMAlternatePathsControl.GetVMConfigPath);
                LogUtility.WriteLog("RecoveryMgmtWizard , DR -- , constructing DR paths for SnapshotPath - " + VMAlternatePathsControl.GetSnapshotPath);
                LogUtility.WriteLog("RecoveryMgmtWizard , DR -- , constructing DR paths for VHD Len - " + VMAlternatePathsControl.listParentVHDsHash.Count.ToString());
                string sMessage = "";
                // These paths are rebuilt here from the static values on VMAlternatePathsControl.
                // They are not taken from the list built when the restore starts, so the script
                // reflects the grid as it is when View Script is clicked.
                this.AlternatePathList = AlternatePathHelper.ConstructAlternateDRPaths(VMAlternatePathsControl.GetVMConfigPath, VMAlternatePathsControl.GetSnapshotPath, VMAlternatePathsControl.listParentVHDsHash, this.smbk, out sMessage);
                // form the VMPath
                string sVMPath = "";
                string sSnapShotPath = "";
                Hashtable vhdpathtable=new Hashtable();
                // Each path is sorted by the Type of its destination. Types other than the three
                // below are ignored.
                foreach (AlternatePath ap in this.AlternatePathList)
                {
                    Smpath dpath = ap.DestinationPath;
                    // A Type string must match one of these exactly, including case, for its path
                    // to be used.
                    switch (dpath.Type)
                    {
                        case "Virtual Machine Configuration Path":
                            if (dpath.Path.EndsWith(".xml") && (sVMPath.Equals("")))
                            {
                                // The folder that holds the "Virtual Machine" subfolder becomes
                                // the -vmpath. For example, "D:\VMs\Web\Virtual Machines\x.xml"
                                // gives "D:\VMs\Web". The path must contain that segment, because
                                // LastIndexOf returns -1 otherwise and Substring then throws. Only
                                // the first matching .xml is used.
                                int iIndex = dpath.Path.LastIndexOf("\\Virtual Machine");
                                // Everything before the match is kept, without the trailing
                                // backslash.
                                sVMPath = dpath.Path.Substring(0, iIndex);
                            }
                            break;

                        case "Virtual Machine Snapshot Configuration Path":
                            if (dpath.Path.EndsWith(".xml") && (sSnapShotPath.Equals("")))
                            {
                                // The same rule applies to snapshot configs, using the folder
                                // above "\Snapshot". The text must be present in the path, or
                                // Substring throws.
                                int iIndex = dpath.Path.LastIndexOf("\\Snapshot");
                                sSnapShotPath = dpath.Path.Substring(0, iIndex);
                            }
                            break;

                        case "Virtual Machine Hard Disks":
                            // Differencing disks (.avhd) are left out, so only base VHDs are
                            // passed to -vhd. Entries are keyed by source path, so a duplicate
                            // source keeps the last destination.
                            if (!dpath.Path.Contains(".avhd"))
                                vhdpathtable[ap.SourcePath.Path] = dpath.Path;
                            break;

                        default:
                            break;
                    }
                }
                // Example: with vmpath D:\VMs\Web, no snapshot config and one VHD, the tail reads
                // -rsttoalthost -disableverifysnap -vmpath "D:\VMs\Web" -sspath "D:\VMs\Web" -vhd
                // @(@{...}) -Verbose.
                strScript += "-disableverifysnap ";
                strScript += "-vmpath \"" + sVMPath + "\" ";
                // When no snapshot config path was found, -sspath falls back to the VM path, so
                // the argument is never an empty string unless sVMPath is also empty.
                if (sSnapShotPath.Equals(""))
                 sSnapShotPath=sVMPath;
                strScript += "-sspath \"" + sSnapShotPath + "\" ";
                strScript += "-vhd @(@";
                // Only the base VHDs collected in vhdpathtable are written. Hashtable keys have no
                // fixed order, so the script's entry order can differ from the grid's.
                foreach (string vhdpath in vhdpathtable.Keys)
                {
                    // Each VHD becomes a hashtable literal with SourceFilePath and
                    // DestinationFilePath keys.
                    strScript += "{\"SourceFilePath\" = \"" + vhdpath + "\"; \"DestinationFilePath\" = \"" + vhdpathtable[vhdpath].ToString() + "\"}";
                    strScript += ",@";
                }
                // Each VHD entry ends with ",@", so the trailing "@" and then the trailing "," are
                // trimmed before the closing bracket. With two entries, "@(@{a},@{b},@" becomes
                // "@(@{a},@{b})". With none, "@(@" becomes "@()", which is an empty array.
                strScript = strScript.TrimEnd(new char[] { '@' });
                strScript = strScript.TrimEnd(new char[] { ',' });
                strScript += ")";

                strScript += " -Verbose ";

            }

            return strScript;
        }

        private void VMAlternatePathPage_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
        }

        /// <summary>
        /// Runs from the summary page's View Script button. It builds the script on the UI thread
        /// and opens it without waiting for Notepad to exit.
        /// </summary>
        private void ViewScript_Clicked(object sender, EventArgs e)
        {
            // temp.ps1 is written to the current working directory and overwritten each time.
            // Notepad is then opened on its full path.
            StreamWriter writer = new StreamWriter("temp.ps1");
            writer.WriteLine(GetScript());
            // The writer is closed before Notepad starts, so the file is complete when Notepad
            // opens it.
            writer.Close();
            writer.Dispose();
            writer = null;
            FileInfo objFIleInfo = new FileInfo("temp.ps1");
            string fileName = objFIleInfo.FullName;
            Process myprocess = new Process();
            myprocess.StartInfo.FileName = "notepad.exe";
            // The full path is quoted, so a folder name with spaces reaches Notepad as a single
            // argument.
            myprocess.StartInfo.Arguments = String.Format("\"{0}\"", fileName);
            myprocess.Start();
        }

        private void FocusNextButton()
        {
            // The Next button is reached through reflection on the private "btnNext" field. This
            // carries the same dependency on SMWizardControl's internals as SetFinishButtonState.
            FieldInfo fs = typeof(SMWizardControl).GetField("btnNext", BindingFlags.Instance | BindingFlags.NonPublic);

            // Enabling, focusing and selecting the button makes the next Enter press or click act
            // on Next straight away.
            WizardButton btnNext = (WizardButton) fs.GetValue(this.SMWizardControl1);
            btnNext.Enabled = true;
            btnNext.Focus();
            btnNext.Select();
        }

        /// <summary>
        /// Logging failures are caught here, so a malformed path entry cannot stop the restore.
        /// </summary>
        private void PrintDRPaths(List<AlternatePath> apl)
        {
            // Writes one log line per path, giving the source and destination type and path.
            try
            {
                foreach (AlternatePath ap in apl)
                {
                    LogUtility.WriteLog("SType-" + ap.SourcePath.Type + " Source - " + ap.SourcePath.Path +" ====== DType-"
                        + ap.DestinationPath.Type + " Destination- " + ap.DestinationPath.Path );

                }
            }
            catch(Exception e)
            {
                 LogUtility.WriteLog("RecoveryMgmtWizard - PrintDRPaths " + e.ToString());
            }

        }

        /// <summary>
        /// Attaches the help tooltips to the post command and argument fields.
        /// </summary>
        private void LoadtoolTips()
        {
            OnlineHelp.SetTextEditSuperToolTip(this.PostScriptArgumentsTextEdit1);
            OnlineHelp.SetTextEditSuperToolTip(this.RunProgramTextEdit1);
        }

        /// <summary>
        /// Disposing the container also disposes the look-and-feel component and ErrorProvider
        /// created with it in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Owns the components created with it: defaultLookAndFeel1 and ErrorProvider.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraWizard.WizardPage WelcomeWizardPage;
        private SMWizardControl SMWizardControl1;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        /// <summary>
        /// This page is removed from and re-inserted into SMWizardControl1.Pages as the DR checkbox
        /// changes, so its place in the list is not fixed.
        /// </summary>
        private DevExpress.XtraWizard.WizardPage VMAlternatePathPage;
        /// <summary>
        /// Holds the grid of source and destination file paths. ConstructPaths and ValidatePaths
        /// run on it when the user leaves the DR page, and ShowSummary reads its dtFilesList.
        /// </summary>
        private VMAlternatePathsControl vapControl;
        private DevExpress.XtraWizard.WizardPage RestoreOptionsWizardPage;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraWizard.WizardPage SummaryWizardPage;
        private DevExpress.XtraGrid.GridControl SummaryDetailsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView SummaryDetailsGridView;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraWizard.WizardPage StatusWizardPage;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        /// <summary>
        /// The post command field. Its text feeds CheckDataChanged, the restore data, the summary
        /// and the script.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit RunProgramTextEdit1;
        private DevExpress.XtraEditors.SimpleButton RunProgramBrowseBtn;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.CheckEdit RestartVMCheckEdit;
        private OperationStatusControl operationStatusControl1;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.CheckEdit VerifySnapCheck;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.SimpleButton script;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit PostScriptArgumentsTextEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        /// <summary>
        /// Shows validation messages on the options page through SetLabelText.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl StatusLabelControl;
        private DevExpress.XtraEditors.LabelControl RestoreWarningLabel;
        private DevExpress.XtraEditors.PictureEdit pictureEdit3;
        private DevExpress.XtraEditors.LabelControl WarningMessageLabel;
        private DevExpress.XtraEditors.GroupControl groupControl5;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        /// <summary>
        /// Its checked state decides four things: whether the DR page is in the page list, the
        /// summary row, the restore keys and the DR part of the script.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit VMDRPathsCheckEdit;

        /// <summary>
        /// Sets the page order Welcome, Restore Options, DR Paths, Summary, Status; the Insert at
        /// index 2 relies on that order. It also starts VerifySnapCheck, RestartVMCheckEdit and
        /// VMDRPathsCheckEdit checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecoveryMgmtWizard));
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.WelcomeWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.WarningMessageLabel = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit3 = new DevExpress.XtraEditors.PictureEdit();
            this.RestoreWarningLabel = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.SMWizardControl1 = new SMWizardControl();
            this.VMAlternatePathPage = new DevExpress.XtraWizard.WizardPage();
            this.vapControl = new VMAlternatePathsControl();
            this.RestoreOptionsWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.StatusLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.VerifySnapCheck = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.PostScriptArgumentsTextEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.RunProgramTextEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.RunProgramBrowseBtn = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.RestartVMCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.VMDRPathsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl5 = new DevExpress.XtraEditors.GroupControl();
            this.SummaryWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.script = new DevExpress.XtraEditors.SimpleButton();
            this.SummaryDetailsGrid = new DevExpress.XtraGrid.GridControl();
            this.SummaryDetailsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.StatusWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.operationStatusControl1 = new OperationStatusControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.ErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.WelcomeWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SMWizardControl1)).BeginInit();
            this.SMWizardControl1.SuspendLayout();
            this.VMAlternatePathPage.SuspendLayout();
            this.vapControl.SuspendLayout();
            this.RestoreOptionsWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VerifySnapCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PostScriptArgumentsTextEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RunProgramTextEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).BeginInit();
            this.groupControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RestartVMCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VMDRPathsCheckEdit.Properties)).BeginInit();
            this.SummaryWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGridView)).BeginInit();
            this.StatusWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem4";
            this.layoutControlItem3.Size = new System.Drawing.Size(480, 25);
            this.layoutControlItem3.Text = "layoutControlItem4";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // WelcomeWizardPage
            // 
            this.WelcomeWizardPage.Controls.Add(this.WarningMessageLabel);
            this.WelcomeWizardPage.Controls.Add(this.pictureEdit3);
            this.WelcomeWizardPage.Controls.Add(this.RestoreWarningLabel);
            this.WelcomeWizardPage.Controls.Add(this.labelControl2);
            this.WelcomeWizardPage.Controls.Add(this.pictureEdit1);
            this.WelcomeWizardPage.Controls.Add(this.pictureEdit2);
            this.WelcomeWizardPage.DescriptionText = "This wizard allows you to restore a virtual machine from a selected backup.";
            this.WelcomeWizardPage.Name = "WelcomeWizardPage";
            this.WelcomeWizardPage.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.WelcomeWizardPage.Size = new System.Drawing.Size(480, 349);
            this.WelcomeWizardPage.Text = "Welcome";
            // 
            // WarningMessageLabel
            // 
            this.WarningMessageLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WarningMessageLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.WarningMessageLabel.Location = new System.Drawing.Point(11, 294);
            this.WarningMessageLabel.Name = "WarningMessageLabel";
            this.WarningMessageLabel.Size = new System.Drawing.Size(416, 48);
            this.WarningMessageLabel.TabIndex = 38;
            this.WarningMessageLabel.Text = "Verify that no backup operations are in progress for the selected virtual machine. Backups taken while a restore operation is in progress might be invalid.";
            // 
            // pictureEdit3
            // 
            this.pictureEdit3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureEdit3.EditValue = resources.GetObject("pictureEdit3.EditValue");
            this.pictureEdit3.Location = new System.Drawing.Point(426, 290);
            this.pictureEdit3.Margin = new System.Windows.Forms.Padding(0);
            this.pictureEdit3.Name = "pictureEdit3";
            this.pictureEdit3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit3.Size = new System.Drawing.Size(50, 49);
            this.pictureEdit3.TabIndex = 37;
            // 
            // RestoreWarningLabel
            // 
            this.RestoreWarningLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RestoreWarningLabel.Appearance.ForeColor = System.Drawing.Color.Black;
            this.RestoreWarningLabel.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.RestoreWarningLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.RestoreWarningLabel.Location = new System.Drawing.Point(3, 292);
            this.RestoreWarningLabel.Name = "RestoreWarningLabel";
            this.RestoreWarningLabel.Size = new System.Drawing.Size(424, 0);
            this.RestoreWarningLabel.TabIndex = 36;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(0, 7);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(449, 32);
            this.labelControl2.TabIndex = 35;
            this.labelControl2.Text = "You can modify Restore options using this wizard. You can also specify a post restore script.";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureEdit1.EditValue = resources.GetObject("pictureEdit1.EditValue");
            this.pictureEdit1.Location = new System.Drawing.Point(0, 0);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.AllowFocused = false;
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.PictureAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(480, 349);
            this.pictureEdit1.TabIndex = 34;
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureEdit2.EditValue = resources.GetObject("pictureEdit2.EditValue");
            this.pictureEdit2.Location = new System.Drawing.Point(0, 0);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Properties.AllowFocused = false;
            this.pictureEdit2.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit2.Properties.PictureAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.pictureEdit2.Properties.ShowMenu = false;
            this.pictureEdit2.Size = new System.Drawing.Size(480, 349);
            this.pictureEdit2.TabIndex = 2;
            // 
            // SMWizardControl1
            // 
            this.SMWizardControl1.AllowTransitionAnimation = false;
            this.SMWizardControl1.Controls.Add(this.WelcomeWizardPage);
            this.SMWizardControl1.Controls.Add(this.RestoreOptionsWizardPage);
            this.SMWizardControl1.Controls.Add(this.VMAlternatePathPage);
            this.SMWizardControl1.Controls.Add(this.SummaryWizardPage);
            this.SMWizardControl1.Controls.Add(this.StatusWizardPage);
            this.SMWizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SMWizardControl1.HeaderImage = ((System.Drawing.Image)(resources.GetObject("SMWizardControl1.HeaderImage")));
            this.SMWizardControl1.ItemsVisible = ItemsVisibility.Enabled;
            this.SMWizardControl1.Location = new System.Drawing.Point(0, 0);
            this.SMWizardControl1.LookAndFeel.SkinName = "iMaginary";
            this.SMWizardControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.SMWizardControl1.Name = "SMWizardControl1";
            this.SMWizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.WelcomeWizardPage,
            this.RestoreOptionsWizardPage,
            this.VMAlternatePathPage,
            this.SummaryWizardPage,
            this.StatusWizardPage});
            this.SMWizardControl1.Size = new System.Drawing.Size(697, 550);
            this.SMWizardControl1.Text = "Wizard Title1";
            // 
            // RestoreOptionsWizardPage
            // 
            this.RestoreOptionsWizardPage.Controls.Add(this.StatusLabelControl);
            this.RestoreOptionsWizardPage.Controls.Add(this.groupControl1);
            this.RestoreOptionsWizardPage.Controls.Add(this.groupControl3);
            this.RestoreOptionsWizardPage.Controls.Add(this.groupControl4);
            this.RestoreOptionsWizardPage.Controls.Add(this.groupControl5);
            this.RestoreOptionsWizardPage.DescriptionText = "You can specify restore options on this page.";
            this.RestoreOptionsWizardPage.Name = "RestoreOptionsWizardPage";
            this.RestoreOptionsWizardPage.Size = new System.Drawing.Size(480, 349);
            this.RestoreOptionsWizardPage.Text = "Restore Options";
            // 
            // StatusLabelControl
            // 
            this.StatusLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StatusLabelControl.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.StatusLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.StatusLabelControl.Location = new System.Drawing.Point(8, 324);
            this.StatusLabelControl.Name = "StatusLabelControl";
            this.StatusLabelControl.Size = new System.Drawing.Size(469, 13);
            this.StatusLabelControl.TabIndex = 5;
            this.StatusLabelControl.Text = " ";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.labelControl10);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.VerifySnapCheck);
            this.groupControl1.Location = new System.Drawing.Point(8, 142);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(469, 90);
            this.groupControl1.TabIndex = 1;
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl10.Location = new System.Drawing.Point(8, 55);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(436, 28);
            this.labelControl10.TabIndex = 0;
            this.labelControl10.Text = "If you disable snapshot verification and the snapshot does not exist, then the virtual machine will be lost.";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl6.Location = new System.Drawing.Point(5, 0);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(469, 10);
            this.labelControl6.TabIndex = 4;
            this.labelControl6.Text = "Verify the existance of snapshot copy before performing the restore operation.";
            // 
            // VerifySnapCheck
            // 
            this.VerifySnapCheck.EditValue = true;
            this.VerifySnapCheck.Location = new System.Drawing.Point(6, 28);
            this.VerifySnapCheck.Name = "VerifySnapCheck";
            this.VerifySnapCheck.Properties.Caption = "&Enable Snapshot Verification";
            this.VerifySnapCheck.Size = new System.Drawing.Size(193, 19);
            this.VerifySnapCheck.TabIndex = 0;
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.labelControl11);
            this.groupControl3.Controls.Add(this.labelControl4);
            this.groupControl3.Controls.Add(this.PostScriptArgumentsTextEdit1);
            this.groupControl3.Controls.Add(this.RunProgramTextEdit1);
            this.groupControl3.Controls.Add(this.RunProgramBrowseBtn);
            this.groupControl3.Controls.Add(this.labelControl9);
            this.groupControl3.Controls.Add(this.labelControl3);
            this.groupControl3.Location = new System.Drawing.Point(7, 5);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(469, 124);
            this.groupControl3.TabIndex = 0;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl11.Location = new System.Drawing.Point(9, 59);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(33, 14);
            this.labelControl11.TabIndex = 16;
            this.labelControl11.Text = "Path :";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Location = new System.Drawing.Point(9, 94);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(64, 14);
            this.labelControl4.TabIndex = 15;
            this.labelControl4.Text = "Arguments:";
            // 
            // PostScriptArgumentsTextEdit1
            // 
            this.PostScriptArgumentsTextEdit1.Location = new System.Drawing.Point(83, 93);
            this.PostScriptArgumentsTextEdit1.Name = "PostScriptArgumentsTextEdit1";
            this.PostScriptArgumentsTextEdit1.Size = new System.Drawing.Size(262, 20);
            this.PostScriptArgumentsTextEdit1.TabIndex = 2;
            // 
            // RunProgramTextEdit1
            // 
            this.RunProgramTextEdit1.Location = new System.Drawing.Point(83, 57);
            this.RunProgramTextEdit1.Name = "RunProgramTextEdit1";
            this.RunProgramTextEdit1.Size = new System.Drawing.Size(262, 20);
            this.RunProgramTextEdit1.TabIndex = 0;
            // 
            // RunProgramBrowseBtn
            // 
            this.RunProgramBrowseBtn.Location = new System.Drawing.Point(365, 53);
            this.RunProgramBrowseBtn.Name = "RunProgramBrowseBtn";
            this.RunProgramBrowseBtn.Size = new System.Drawing.Size(79, 26);
            this.RunProgramBrowseBtn.TabIndex = 1;
            this.RunProgramBrowseBtn.Text = "Br&owse..";
            this.RunProgramBrowseBtn.Click += new System.EventHandler(this.RunProgramBrowseBtn_Click);
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl9.Location = new System.Drawing.Point(5, 0);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(469, 14);
            this.labelControl9.TabIndex = 0;
            this.labelControl9.Text = "You can run a command or script after the completion of the operation.";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.Location = new System.Drawing.Point(8, 26);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(386, 20);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "Specify the full path to the post program or script you want to run:";
            // 
            // groupControl4
            // 
            this.groupControl4.Controls.Add(this.labelControl8);
            this.groupControl4.Controls.Add(this.RestartVMCheckEdit);
            this.groupControl4.Location = new System.Drawing.Point(7, 240);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.Size = new System.Drawing.Size(469, 55);
            this.groupControl4.TabIndex = 2;
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl8.Location = new System.Drawing.Point(5, -1);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(469, 14);
            this.labelControl8.TabIndex = 4;
            this.labelControl8.Text = "You can restart the virtual machine after the restore operation";
            // 
            // RestartVMCheckEdit
            // 
            this.RestartVMCheckEdit.EditValue = true;
            this.RestartVMCheckEdit.Location = new System.Drawing.Point(7, 31);
            this.RestartVMCheckEdit.Name = "RestartVMCheckEdit";
            this.RestartVMCheckEdit.Properties.Caption = "&Restart  Virtual Machine";
            this.RestartVMCheckEdit.Size = new System.Drawing.Size(193, 19);
            this.RestartVMCheckEdit.TabIndex = 0;
            // 
            // groupControl5
            // 
            this.groupControl5.Controls.Add(this.labelControl20);
            this.groupControl5.Controls.Add(this.VMDRPathsCheckEdit);
            this.groupControl5.Location = new System.Drawing.Point(7, 300);
            this.groupControl5.Name = "groupControl5";
            this.groupControl5.Size = new System.Drawing.Size(469, 58);
            this.groupControl5.TabIndex = 2;
            // 
            // labelControl20
            // 
            this.labelControl20.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl20.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl20.Location = new System.Drawing.Point(5, -1);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(469, 13);
            this.labelControl20.TabIndex = 4;
            this.labelControl20.Text = "On secondary, you can specify DR Path for restoring the virtual machine";
            // 
            // VMDRPathsCheckEdit
            // 
            this.VMDRPathsCheckEdit.EditValue = true;
            this.VMDRPathsCheckEdit.Location = new System.Drawing.Point(7, 33);
            this.VMDRPathsCheckEdit.Name = "VMDRPathsCheckEdit";
            this.VMDRPathsCheckEdit.Properties.Caption = "&Alternate Path Restore for VM";
            this.VMDRPathsCheckEdit.Size = new System.Drawing.Size(193, 19);
            this.VMDRPathsCheckEdit.TabIndex = 1;
            // 
            // VMAlternatePathPage
            // 
            this.VMAlternatePathPage.Controls.Add(this.vapControl);
            this.VMAlternatePathPage.DescriptionText = "This page allows you to choose paths for the VM Restore for DR.";
            this.VMAlternatePathPage.Name = "VMAlternatePathPage";
            this.VMAlternatePathPage.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.VMAlternatePathPage.Size = new System.Drawing.Size(480, 349);
            this.VMAlternatePathPage.Text = "DR Paths";
            this.VMAlternatePathPage.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.VMAlternatePathPage_PageValidating);
            // 
            // SummaryWizardPage
            // 
            this.SummaryWizardPage.Controls.Add(this.script);
            this.SummaryWizardPage.Controls.Add(this.SummaryDetailsGrid);
            this.SummaryWizardPage.Controls.Add(this.labelControl5);
            this.SummaryWizardPage.DescriptionText = "Summary page shows the selected restore options.";
            this.SummaryWizardPage.Name = "SummaryWizardPage";
            this.SummaryWizardPage.Size = new System.Drawing.Size(480, 349);
            this.SummaryWizardPage.Text = "Summary";
            // 
            // script
            // 
            this.script.Location = new System.Drawing.Point(396, 297);
            this.script.Name = "script";
            this.script.Size = new System.Drawing.Size(80, 24);
            this.script.TabIndex = 24;
            this.script.Text = "&View Script";
            this.script.Click += new System.EventHandler(this.ViewScript_Clicked);
            // 
            // SummaryDetailsGrid
            // 
            this.SummaryDetailsGrid.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.SummaryDetailsGrid.Location = new System.Drawing.Point(6, 84);
            this.SummaryDetailsGrid.LookAndFeel.SkinName = "iMaginary";
            this.SummaryDetailsGrid.MainView = this.SummaryDetailsGridView;
            this.SummaryDetailsGrid.Name = "SummaryDetailsGrid";
            this.SummaryDetailsGrid.Size = new System.Drawing.Size(469, 207);
            this.SummaryDetailsGrid.TabIndex = 23;
            this.SummaryDetailsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.SummaryDetailsGridView});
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
            this.SummaryDetailsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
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
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl5.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.labelControl5.Location = new System.Drawing.Point(6, 10);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(469, 28);
            this.labelControl5.TabIndex = 22;
            this.labelControl5.Text = "You have completed the restore wizard. To restore the virtual machine click the Finish button. You can view the results of restore operations in the status window.";
            // 
            // StatusWizardPage
            // 
            this.StatusWizardPage.Controls.Add(this.operationStatusControl1);
            this.StatusWizardPage.Controls.Add(this.labelControl7);
            this.StatusWizardPage.DescriptionText = "Status page shows the commands executed for restore operation along with the status.";
            this.StatusWizardPage.Name = "StatusWizardPage";
            this.StatusWizardPage.Size = new System.Drawing.Size(480, 349);
            this.StatusWizardPage.Text = "Status";
            // 
            // operationStatusControl1
            // 
            this.operationStatusControl1.Location = new System.Drawing.Point(2, 48);
            this.operationStatusControl1.Name = "operationStatusControl1";
            this.operationStatusControl1.Size = new System.Drawing.Size(477, 271);
            this.operationStatusControl1.TabIndex = 27;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl7.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.labelControl7.Location = new System.Drawing.Point(5, 10);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(469, 28);
            this.labelControl7.TabIndex = 26;
            this.labelControl7.Text = "This page displays the status of the restore operation. You can also use the Jobs Management view to monitor the status of the restore operation.";
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "iMaginary";
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // RecoveryMgmtWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(697, 473);
            this.Controls.Add(this.SMWizardControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecoveryMgmtWizard";
            this.Text = "Restore Wizard";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.WelcomeWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SMWizardControl1)).EndInit();
            this.SMWizardControl1.ResumeLayout(false);
            this.RestoreOptionsWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.VerifySnapCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PostScriptArgumentsTextEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RunProgramTextEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RestartVMCheckEdit.Properties)).EndInit();
            this.groupControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.VMDRPathsCheckEdit.Properties)).EndInit();
            this.VMAlternatePathPage.ResumeLayout(false);
            this.SummaryWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGridView)).EndInit();
            this.StatusWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
