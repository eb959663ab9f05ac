/*
 * Edits a backup's pre-script and post-script settings (host, program path and arguments for each)
 * plus two option check boxes, as a form control bound to one metadata object. Initialize copies
 * stored values from that metadata into the controls. Reading DataChanged then runs
 * CheckDataChanged, which compares each control with the same metadata and writes any differing
 * value back into it. CommitChanges instead writes every control into whatever metadata it is
 * given, with no comparison. ValidateControls and SetError mark bad host names and script paths
 * through one error provider, and SetLabelText updates the status line from any thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using GaldaLor.SnapManager;
using SnapMgrAdaptor;
using SnapMgrCoreResource;
using DevExpress.XtraEditors.Repository;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// Script paths, arguments and hosts live only in the controls until CheckDataChanged or
    /// CommitChanges copies them out; the control keeps no separate copy of them.
    /// </summary>
    public class ProtectionOptionsCtrl : XtraUserControl
    {
        /// <summary>
        /// Raised only from checkSpecifySecondary_CheckedChanged with the new check state. It is
        /// not raised by CheckDataChanged, even though that method also updates
        /// SpecifySecondaryStorageOptions.
        /// </summary>
        public event UpdateVaultCheckEventHandler uvCheckEventHandler;

        /// <summary>
        /// Matches SetLabelText's signature so that method can be passed to Invoke and re-run on
        /// the UI thread.
        /// </summary>
        public delegate void SetLabelTextDelegate(string message);

        SmMgmtGroup m_Group;
        /// <summary>
        /// Set by Initialize and then read and written by CheckDataChanged, so Initialize must run
        /// before DataChanged is read.
        /// </summary>
        SmMetadata m_SmMetadata;
        /// <summary>
        /// Result of the latest CheckDataChanged pass; it is reset at the start of each pass, so it
        /// only means something right after that call.
        /// </summary>
        bool m_bDataChanged;

        private IContainer components;
        private LayoutControl layoutControl5;
        /// <summary>
        /// Holds the post-script controls: the post radios, the post host box, the post path box
        /// with RunProgramBrowseBtn, and the post arguments.
        /// </summary>
        private GroupControl RunPostProgramGroupControl;
        private TextEdit RunPreProgramTextEdit;
        /// <summary>
        /// Sits in the pre-script group, and its click handler fills RunPreProgramTextEdit.
        /// </summary>
        private SimpleButton RunPostProgramBrowseBtn;
        private LabelControl labelControl3;
        private GroupControl groupControl1;
        /// <summary>
        /// Holds the pre-script controls: the pre radios, the pre host box, the pre path box with
        /// RunPostProgramBrowseBtn, and the pre arguments.
        /// </summary>
        private GroupControl RunProgramGroupControl;
        private TextEdit RunProgramPostTextEdit;
        /// <summary>
        /// Sits in the post-script group, and its click handler fills RunProgramPostTextEdit.
        /// </summary>
        private SimpleButton RunProgramBrowseBtn;
        private LabelControl labelControl10;
        private LayoutControlGroup layoutControlGroup5;
        private LayoutControlItem layoutControlItem9;
        private LayoutControlItem layoutControlItem4;
        private LayoutControlItem layoutControlItem10;
        /// <summary>
        /// Enabled only while the pre Specified Host radio is checked; its text is saved only in
        /// that case.
        /// </summary>
        private TextEdit ScriptHostNamePre;
        private CheckEdit SpecifiedHostsRadioButtonPre;
        private CheckEdit AllHostRadioButtonPre;
        private SimpleButton BrowseComputerPre;
        private LabelControl labelControl2;
        private SimpleButton BrowseComputerPost;
        private TextEdit ScriptHostNamePost;
        private CheckEdit SpecifiedHostsRadioButtonPost;
        private CheckEdit AllHostRadioButtonPost;
        private LabelControl labelControl1;
        /// <summary>
        /// Shared by host-name and script-path errors. ValidateControls clears only the two host
        /// boxes, and ClearError clears only the two path boxes.
        /// </summary>
        private DXErrorProvider ErrorProvider;
        /// <summary>
        /// Written only through SetLabelText, which adds the "Status :" prefix.
        /// </summary>
        private LabelControl StatusLabelControl;
        private LayoutControlItem layoutControlItem1;
        private LabelControl labelControl4;
        private TextEdit PostScriptArgumentsTextEdit;
        /// <summary>
        /// Initialize enables this only for the _appconsistent backup type; for any other type it
        /// is unchecked and disabled.
        /// </summary>
        private CheckEdit AllowSavedStateBackup;
        private LabelControl labelControl5;
        private TextEdit PreScriptArgumentsTextEdit;
        /// <summary>
        /// Public, so callers can read or set it directly. Setting Checked raises its
        /// CheckedChanged handler, which updates the property and fires uvCheckEventHandler.
        /// </summary>
        public CheckEdit checkSpecifySecondary;

        /// <summary>
        /// Mirrors checkSpecifySecondary.Checked and is refreshed by its CheckedChanged handler and
        /// by CheckDataChanged. Initialize resets it to false without touching the check box, so
        /// the two can differ until one of those runs.
        /// </summary>
        public bool SpecifySecondaryStorageOptions
        {
            get; set; 
        }

        /// <summary>
        /// Reading this property runs CheckDataChanged, which writes the current UI values into the
        /// metadata passed to Initialize; it is not a read-only query.
        /// </summary>
        public bool DataChanged
        {
            get
            {
                CheckDataChanged();
                return m_bDataChanged;
            }
        }

        /// <summary>
        /// Copies every differing UI value straight into m_SmMetadata, so each call changes the
        /// metadata as well as the flag. Comparisons ignore case, and the UI side is also trimmed,
        /// so "Host1 " against "host1" counts as unchanged. Values it writes are stored trimmed, host
        /// names also lower-cased; script paths and arguments keep their case.
        /// </summary>
        public void CheckDataChanged()
        {
            string smValue = string.Empty;
            string uiValue = string.Empty;

            // Reset on every call, so the flag only reflects differences found in this pass. A
            // second call right after the first returns false because the first already synced the
            // metadata.
            m_bDataChanged = false; //intialize to false

            // With Specified Host selected, the trimmed, lower-cased text box value is the stored
            // host; otherwise the _allHost tag is stored.
            if (this.SpecifiedHostsRadioButtonPre.Checked)
            {
                // Example: stored "host1" with "Host2 " in the box gives uiValue "host2"; that
                // differs from "host1", so "host2" is written and the flag is set.
                smValue = m_SmMetadata[SmBackupOptionsTags._preScriptHost, Types._str];
                uiValue = this.ScriptHostNamePre.Text.ToLower().Trim();
                // uiValue is already lower-cased, so only the stored side needs ToLower before
                // comparing.
                if (smValue.ToLower() != uiValue)
                {
                    m_SmMetadata[SmBackupOptionsTags._preScriptHost, Types._str] = uiValue;
                    m_bDataChanged = true;
                }
            }
            else
            {
                // Any stored host name is replaced by the _allHost tag unless it already equals
                // that tag, ignoring case.
                smValue = m_SmMetadata[SmBackupOptionsTags._preScriptHost, Types._str];
                if (smValue.ToLower() != SmBackupOptionsTags._allHost.ToLower())
                {
                    m_SmMetadata[SmBackupOptionsTags._preScriptHost, Types._str] = SmBackupOptionsTags._allHost;
                    m_bDataChanged = true;
                }
            }

            // Same rule as the pre host, applied to the post-script host key and controls.
            if (this.SpecifiedHostsRadioButtonPost.Checked)
            {
                smValue = m_SmMetadata[SmBackupOptionsTags._postScriptHost, Types._str];
                uiValue = this.ScriptHostNamePost.Text.ToLower().Trim();
                if (smValue.ToLower() != uiValue)
                {
                    m_SmMetadata[SmBackupOptionsTags._postScriptHost, Types._str] = uiValue;
                    m_bDataChanged = true;
                }
            }
            else
            {
                smValue = m_SmMetadata[SmBackupOptionsTags._postScriptHost, Types._str];
                if (smValue.ToLower() != SmBackupOptionsTags._allHost.ToLower())
                {
                    m_SmMetadata[SmBackupOptionsTags._postScriptHost, Types._str] = SmBackupOptionsTags._allHost;
                    m_bDataChanged = true;
                }
            }

            // A case-only edit, such as C:\a.bat to C:\A.BAT, leaves the stored value as it was,
            // because this comparison ignores case. CommitChanges, by contrast, writes the text
            // exactly as typed.
            smValue = m_SmMetadata[SmBackupOptionsTags._runPostCmd, Types._str];
            uiValue = this.RunProgramPostTextEdit.Text.Trim();
            if (smValue.ToLower() != uiValue.ToLower())
            {
                m_bDataChanged = true;
                m_SmMetadata[SmBackupOptionsTags._runPostCmd, Types._str] = uiValue;
            }

            smValue = m_SmMetadata[SmBackupOptionsTags._runPreCmd, Types._str];
            uiValue = this.RunPreProgramTextEdit.Text.Trim();
            if(smValue.ToLower() != uiValue.ToLower())
            {
                m_bDataChanged = true;
                m_SmMetadata[SmBackupOptionsTags._runPreCmd, Types._str] = uiValue;
            }

            smValue = m_SmMetadata[SmBackupOptionsTags._pre_args, Types._str];
            uiValue = this.PreScriptArgumentsTextEdit.Text.Trim();
            if (smValue.ToLower() != uiValue.ToLower())
            {
                m_bDataChanged = true;
                m_SmMetadata[SmBackupOptionsTags._pre_args, Types._str] = uiValue;
            }

            smValue = m_SmMetadata[SmBackupOptionsTags._post_args, Types._str];
            uiValue = this.PostScriptArgumentsTextEdit.Text.Trim();
            if (smValue.ToLower() != uiValue.ToLower())
            {
                m_bDataChanged = true;
                m_SmMetadata[SmBackupOptionsTags._post_args, Types._str] = uiValue;
            }

            // For replication settings
            smValue = m_SmMetadata[SmBackupOptionsTags._replication_snapvault, Types._str];
            // Also refreshes SpecifySecondaryStorageOptions, so the property matches the check box
            // even if its CheckedChanged handler has not run.
            if (checkSpecifySecondary.Checked == true)
            {
                SpecifySecondaryStorageOptions = true;
                // Stored as the literal strings "true"/"false", the same form Initialize and
                // CommitChanges use for the saved-state option.
                uiValue = "true";
            }
            else
            {
                SpecifySecondaryStorageOptions = false;
                uiValue = "false";
            }

            // uiValue is already lower case, so a stored "True" matches a checked box and is left
            // unchanged.
            if (smValue.ToLower() != uiValue)
            {
                m_bDataChanged = true;
                m_SmMetadata[SmBackupOptionsTags._replication_snapvault, Types._str] = uiValue;
            }
        }

        /// <summary>
        /// Both "All Hosts" radios start checked so a fresh control, or one given empty metadata,
        /// stores _allHost on both sides.
        /// </summary>
        public ProtectionOptionsCtrl()
        {
            // Designer setup must come first; every line after it wires or sets controls that this
            // call creates.
            InitializeComponent();
            LoadToolTips();
            // The two path browse buttons are wired here, while the host browse buttons and radios
            // are wired inside InitializeComponent.
            RunProgramBrowseBtn.Click += new EventHandler(RunProgramBrowseBtn_Click);
            RunPostProgramBrowseBtn.Click +=new EventHandler(RunPostProgramBrowseBtn_Click);
            // Setting Checked raises the All Hosts CheckedChanged handlers. They disable the host
            // boxes and their browse buttons and clear both path errors.
            AllHostRadioButtonPost.Checked = true;
            AllHostRadioButtonPre.Checked = true;
        }

        /// <summary>
        /// Fills the pre-script path box.
        /// </summary>
        void RunPostProgramBrowseBtn_Click(object sender, EventArgs e)
        {
           RunPreProgramTextEdit.Text = GetRunProgram();
        }

        /// <summary>
        /// Fills the post-script path box.
        /// </summary>
        void RunProgramBrowseBtn_Click(object sender, EventArgs e)
        {
            RunProgramPostTextEdit.Text = GetRunProgram();
        }

        /// <summary>
        /// Keeps references to both objects; later DataChanged reads write into this same metadata.
        /// On empty metadata it returns before touching any control, leaving the constructor
        /// defaults (All Hosts on both sides) and the saved-state check box as it is.
        /// </summary>
        public void Initialize(SmMgmtGroup group, SmMetadata metadata)
        {
            m_Group = group;
            m_SmMetadata = metadata;
            // Reset before the empty-metadata return, so the property starts false even when
            // nothing is loaded; the check box itself is not changed.
            SpecifySecondaryStorageOptions = false;
            SmKeyValue v = null;

            // there is nothing to init
            if (metadata.Data.Data.Count == 0)
                return;

            // init the post program hosts
            v = metadata[SmBackupOptionsTags._postScriptHost];
            // A missing key leaves the radios and text box as they are, so the constructor
            // defaults or values from an earlier Initialize call remain.
            if (v != null)
            {
                // Only an exactly empty stored value selects All Hosts. Any other text, whatever
                // its case or spacing, selects Specified Host and is shown unchanged.
                if (v.Value == string.Empty)  //all hosts
                {
                    AllHostRadioButtonPost.Checked = true;
                    ScriptHostNamePost.Text = string.Empty;
                }
                else  //specific host
                {
                    // Its CheckedChanged handler runs here and enables the host box and its browse
                    // button.
                    SpecifiedHostsRadioButtonPost.Checked = true;
                    ScriptHostNamePost.Text = v.Value;
                }
            }

            // init the pre program hosts
            v = metadata[SmBackupOptionsTags._preScriptHost];
            if (v != null)
            {
                if (v.Value == string.Empty)  //all hosts
                {
                    AllHostRadioButtonPre.Checked = true;
                    ScriptHostNamePre.Text = string.Empty;
                }
                else  //specific host
                {
                    SpecifiedHostsRadioButtonPre.Checked = true;
                    ScriptHostNamePre.Text = v.Value;
                }
            }

            // init the pre command
            v = metadata[SmBackupOptionsTags._runPreCmd];
            // Paths and arguments are loaded as stored, without trimming.
            if (v != null)
            {
                RunPreProgramTextEdit.Text = v.Value;
            }

            // init the post command
            v = metadata[SmBackupOptionsTags._runPostCmd];
            if (v != null)
            {
                RunProgramPostTextEdit.Text = v.Value;
            }

            // init the prescript arguments
            v = metadata[SmBackupOptionsTags._pre_args];
            if (v != null)
            {
                PreScriptArgumentsTextEdit.Text = v.Value;
            }

            // init the postscript arguments
            v = metadata[SmBackupOptionsTags._post_args];
            if (v != null)
            {
                PostScriptArgumentsTextEdit.Text = v.Value;
            }

            // init the replication type
            v = metadata[SmBackupOptionsTags._replication];

            // Stays empty when the metadata has no backup type, which falls to the else branch and
            // disables the saved-state option.
            string backuptype = "";
            v = metadata[SmBackupMetadata.BackupType];
            if (v != null)
            {
                backuptype = v.Value;
            }
            // The saved-state option is editable only for this backup type. For any other type it
            // is forced off and disabled, so CommitChanges will store "false".
            if (backuptype == BackupTypes._appconsistent)
            {
                AllowSavedStateBackup.Enabled = true;
                v = metadata[SmBackupOptionsTags._allow_savedstate_backup];
                // With no stored value, the check box keeps whatever state it already had.
                if (v != null)
                {
                    // Any stored text other than "true" in some case, for example "yes" or "1",
                    // leaves the box unchecked.
                    if (v.Value.ToLower() == "true")
                        AllowSavedStateBackup.Checked = true;
                    else
                        AllowSavedStateBackup.Checked = false;
                }
            }
            else
            {
                AllowSavedStateBackup.Checked = false;
                AllowSavedStateBackup.Enabled = false;
            }

        }

        /// <summary>
        /// Unlike CheckDataChanged, this writes the text box values as typed, without trimming or
        /// lower-casing. The saved-state flag is always written, as "true" or "false", even when
        /// the check box is disabled. The replication flag is not written here.
        /// </summary>
        public void CommitChanges(SmMetadata metadata)
        {
            if (AllowSavedStateBackup.Checked == true)
                metadata[SmBackupOptionsTags._allow_savedstate_backup, Types._str] = "true";
            else
                metadata[SmBackupOptionsTags._allow_savedstate_backup, Types._str] = "false";

            // update the pre program host name
            if (SpecifiedHostsRadioButtonPre.Checked == true)
            {
                // Stores whatever text is present, including an empty box. ValidateControls is the
                // method that rejects a blank host name.
                metadata[SmBackupOptionsTags._preScriptHost, Types._str] = this.ScriptHostNamePre.Text;
            }
            else
            {
                metadata[SmBackupOptionsTags._preScriptHost, Types._str] = SmBackupOptionsTags._allHost;
            }

            // update the post program host name
            if (SpecifiedHostsRadioButtonPost.Checked == true)
            {
                metadata[SmBackupOptionsTags._postScriptHost, Types._str] = this.ScriptHostNamePost.Text;
            }
            else
            {
                metadata[SmBackupOptionsTags._postScriptHost, Types._str] = SmBackupOptionsTags._allHost;
            }

            // update the post program
            metadata[SmBackupOptionsTags._runPostCmd, Types._str] = this.RunProgramPostTextEdit.Text;

            // update the pre program
            metadata[SmBackupOptionsTags._runPreCmd, Types._str] = this.RunPreProgramTextEdit.Text;

            // update the pre arguments
            metadata[SmBackupOptionsTags._pre_args, Types._str] = this.PreScriptArgumentsTextEdit.Text;

            // update the post arguments
            metadata[SmBackupOptionsTags._post_args, Types._str] = this.PostScriptArgumentsTextEdit.Text;
        }

        /// <summary>
        /// Both host errors are cleared first so stale marks do not survive a corrected entry. An
        /// exception ends the checks, so when the pre host fails the post host is not checked and
        /// only one error shows. Returns false on any failure rather than throwing.
        /// </summary>
        public bool ValidateControls()
        {
            // Stays true unless a check throws; the catch block is the only place that sets it to
            // false.
            bool bRet = true;
            try
            {
                this.ErrorProvider.SetError(this.ScriptHostNamePost, "");
                this.ErrorProvider.SetError(this.ScriptHostNamePre, "");

                if (this.SpecifiedHostsRadioButtonPre.Checked)
                {
                    // A whitespace-only name such as "   " fails, because the text is trimmed
                    // before the test.
                    if (string.IsNullOrEmpty(this.ScriptHostNamePre.Text.Trim()))
                    {
                        string message = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ENTER_VALID_SCRIPT_HOST_NAME);
                        this.ErrorProvider.SetError(this.ScriptHostNamePre, message);
                        // Thrown to leave the checks and reach the catch block. The error icon is
                        // already set by then, so the user still sees which box failed.
                        throw new Exception(message);
                    }
                }

                if (this.SpecifiedHostsRadioButtonPost.Checked)
                {
                    if (string.IsNullOrEmpty(this.ScriptHostNamePost.Text.Trim()))
                    {
                        string message = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ENTER_VALID_SCRIPT_HOST_NAME);
                        this.ErrorProvider.SetError(this.ScriptHostNamePost, message);
                        throw new Exception(message);
                    }
                }
            }
            catch (Exception e)
            {
                // The message is logged, not shown in a dialog; the user sees only the error icon.
                LogUtility.WriteLog(string.Format("ValidateControls failed reason = {0}", e.Message));
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// May be called from a worker thread; it re-invokes itself on the UI thread because
        /// controls may only be touched there. An empty or null message clears the label.
        /// </summary>
        public void SetLabelText(string message)
        {
            // True when the call comes from a thread other than the one that created the control's
            // handle.
            if (this.InvokeRequired)
            {
                SetLabelTextDelegate del = new SetLabelTextDelegate(SetLabelText);
                // Invoke blocks the calling thread until the UI thread has run the recursive call,
                // which then takes the else branch.
                this.Invoke(del, new object[] { message });
            }
            else
            {
                if (string.IsNullOrEmpty(message))
                {
                    this.StatusLabelControl.Text = "";
                }
                else
                {
                    // Example: the message "Done" gives "Status :Done", with no space after the
                    // colon.
                    this.StatusLabelControl.Text = "Status :" + message;
                }
            }
        }

        /// <summary>
        /// Returns an empty string when the dialog is cancelled or throws, so callers that assign
        /// the result to a text box clear it in those cases.
        /// </summary>
        string GetRunProgram()
        {
            string file = "";
            try
            {

                OpenFileDialog o = new OpenFileDialog();

                o.InitialDirectory = "Desktop";
                o.Title = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPERATION_RUN_CMD_PATH);

                o.Multiselect = false;
                // With these set, the dialog itself refuses names of files or folders that do not
                // exist, so an OK result carries a file that existed when it was picked.
                o.CheckFileExists = true;
                o.CheckPathExists = true;

                DialogResult result = o.ShowDialog();

                if (result == DialogResult.OK)
                {
                    file = o.FileName;
                }
            }
            catch (Exception e)
            {
                // The exception is only logged; the caller gets the empty string set at the start.
                LogUtility.WriteLog("GetRunProgram thrown an exception message = " + e.Message);
            }
            return file;
        }

        /// <summary>
        /// Clearing here removes only the script path errors set by SetError, not the host name
        /// errors set by ValidateControls.
        /// </summary>
        void EnablePreHostCtrls(bool bEnable)
        {
            ClearError();
            ScriptHostNamePre.Enabled = bEnable;
            BrowseComputerPre.Enabled = bEnable;
        }

        void EnablePostHostCtrls(bool bEnable)
        {
            // Same as EnablePreHostCtrls but for the post-script host controls; it also clears
            // both path errors.
            ClearError();
            ScriptHostNamePost.Enabled = bEnable;
            BrowseComputerPost.Enabled = bEnable;
        }

        /// <summary>
        /// These handlers enable or disable the host name box and its browse button. The radios
        /// share RadioGroupIndex 0, so checking one unchecks the other.
        /// </summary>
        void SpecifiedHostsRadioButtonPre_CheckedChanged(object sender, EventArgs e)
        {
            EnablePreHostCtrls(true);
        }

        void SpecifiedHostsRadioButtonPost_CheckedChanged(object sender, EventArgs e)
        {
            EnablePostHostCtrls(true);
        }

        void AllHostRadioButtonPost_CheckedChanged(object sender, EventArgs e)
        {
            EnablePostHostCtrls(false);
        }

        void AllHostRadioButtonPre_CheckedChanged(object sender, EventArgs e)
        {
            EnablePreHostCtrls(false);
        }

        /// <summary>
        /// Uses the active form's handle as the picker's owner window. Any failure, including a
        /// null active form, is shown in a message box instead of propagating.
        /// </summary>
        void BrowseComputer_Click(object sender, EventArgs e)
        {
            try
            {
                ADObjectPickerAdaptor a = new ADObjectPickerAdaptor();
                // Fills the pre host box directly. That box is usable only under Specified Host,
                // because this browse button is disabled otherwise.
                this.ScriptHostNamePre.Text = a.GetSelectedComputer(Form.ActiveForm.Handle);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error); 
            }
        }

        void BrowseComputerPost_Click(object sender, EventArgs e)
        {
            try
            {
                ADObjectPickerAdaptor a = new ADObjectPickerAdaptor();
                // Same as BrowseComputer_Click but fills the post host box.
                this.ScriptHostNamePost.Text = a.GetSelectedComputer(Form.ActiveForm.Handle);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

       /// <summary>
       /// Marks only the script that the operation reports as NotValid, and only when the whole
       /// operation failed. Both marks get the same operation message.
       /// </summary>
       public void SetError(ScriptValidateOperation operation)
        {
            // An operation that did not fail leaves existing marks in place. They stay until
            // ClearError runs, either directly or through a host-radio change.
            if (operation.OperationStatus == SMOperationStatus.OperationFailed)
            {
                if (operation.PreScriptStatus == SmStatus.eError)
                {
                    ErrorProvider.SetError(RunPreProgramTextEdit, operation.OperationResult.Message);
                }
                if (operation.PostScriptStatus == SmStatus.eError)
                {
                    ErrorProvider.SetError(RunProgramPostTextEdit, operation.OperationResult.Message);
                }
            }
        }

        /// <summary>
        /// Sets empty error text on both path boxes to remove the error icons.
        /// </summary>
        public void ClearError()
        {
            ErrorProvider.SetError(RunPreProgramTextEdit, "");
            ErrorProvider.SetError(RunProgramPostTextEdit, "");

        }

        /// <summary>
        /// Attaches help tooltips to the script path and argument boxes only.
        /// </summary>
        public void LoadToolTips()
        {
            OnlineHelp.SetTextEditSuperToolTip(RunPreProgramTextEdit);
            OnlineHelp.SetTextEditSuperToolTip(PreScriptArgumentsTextEdit);
            OnlineHelp.SetTextEditSuperToolTip(RunProgramPostTextEdit);
            OnlineHelp.SetTextEditSuperToolTip(PostScriptArgumentsTextEdit);
        }

        /// <summary>
        /// Keeps SpecifySecondaryStorageOptions in step with the check box and notifies subscribers
        /// with the new value. The copy made in CheckDataChanged is persisted separately.
        /// </summary>
        private void checkSpecifySecondary_CheckedChanged(object sender, EventArgs e)
        {
            // The property is set before the event is raised, so subscribers that read it see the
            // new state.
            if (checkSpecifySecondary.Checked == true)
            {
                SpecifySecondaryStorageOptions = true;
            }
            else
            {
                SpecifySecondaryStorageOptions = false;
            }

            // Broadcast the change to the subscribers.
            if (uvCheckEventHandler != null)
            {
                // Reached only when there is at least one subscriber, because invoking a null
                // event would throw. Each change gets its own args object carrying the new value.
                UVCheckEventAgrs ara = new UVCheckEventAgrs();
                ara.UpdateVaultChecked = SpecifySecondaryStorageOptions;
                uvCheckEventHandler(this, ara);
            }
        }

        /// <summary>
        /// components holds the error provider, so it is disposed along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose, not from a finalizer,
            // where disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a layout control docked to fill the control, at 579 by 356. From top to bottom it
        /// stacks the Options group with its two check boxes, the pre-script group, the post-script
        /// group, and the status label. Each script group has All Hosts and Specified Host radios,
        /// a host box with a computer browse button, a path box with a file browse button, and an
        /// arguments box. Handlers attached here go to the host browse buttons, the four radios and
        /// the secondary-options check box.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl5 = new DevExpress.XtraLayout.LayoutControl();
            this.StatusLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.RunPostProgramGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.PostScriptArgumentsTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.BrowseComputerPost = new DevExpress.XtraEditors.SimpleButton();
            this.ScriptHostNamePost = new DevExpress.XtraEditors.TextEdit();
            this.SpecifiedHostsRadioButtonPost = new DevExpress.XtraEditors.CheckEdit();
            this.AllHostRadioButtonPost = new DevExpress.XtraEditors.CheckEdit();
            this.RunProgramPostTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.RunProgramBrowseBtn = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.RunProgramGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.PreScriptArgumentsTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.RunPreProgramTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.RunPostProgramBrowseBtn = new DevExpress.XtraEditors.SimpleButton();
            this.BrowseComputerPre = new DevExpress.XtraEditors.SimpleButton();
            this.ScriptHostNamePre = new DevExpress.XtraEditors.TextEdit();
            this.SpecifiedHostsRadioButtonPre = new DevExpress.XtraEditors.CheckEdit();
            this.AllHostRadioButtonPre = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.checkSpecifySecondary = new DevExpress.XtraEditors.CheckEdit();
            this.AllowSavedStateBackup = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl5)).BeginInit();
            this.layoutControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RunPostProgramGroupControl)).BeginInit();
            this.RunPostProgramGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PostScriptArgumentsTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScriptHostNamePost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpecifiedHostsRadioButtonPost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllHostRadioButtonPost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RunProgramPostTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RunProgramGroupControl)).BeginInit();
            this.RunProgramGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PreScriptArgumentsTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RunPreProgramTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScriptHostNamePre.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpecifiedHostsRadioButtonPre.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllHostRadioButtonPre.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkSpecifySecondary.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllowSavedStateBackup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl5
            // 
            this.layoutControl5.Controls.Add(this.StatusLabelControl);
            this.layoutControl5.Controls.Add(this.RunPostProgramGroupControl);
            this.layoutControl5.Controls.Add(this.RunProgramGroupControl);
            this.layoutControl5.Controls.Add(this.groupControl1);
            this.layoutControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl5.Location = new System.Drawing.Point(0, 0);
            this.layoutControl5.Name = "layoutControl5";
            this.layoutControl5.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl5.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl5.OptionsView.UseSkinIndents = false;
            this.layoutControl5.Root = this.layoutControlGroup5;
            this.layoutControl5.Size = new System.Drawing.Size(579, 356);
            this.layoutControl5.TabIndex = 4;
            this.layoutControl5.Text = "layoutControl5";
            // 
            // StatusLabelControl
            // 
            this.StatusLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StatusLabelControl.Appearance.ForeColor = System.Drawing.Color.MidnightBlue;
            this.StatusLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.StatusLabelControl.Location = new System.Drawing.Point(5, 338);
            this.StatusLabelControl.Name = "StatusLabelControl";
            this.StatusLabelControl.Size = new System.Drawing.Size(569, 13);
            this.StatusLabelControl.StyleController = this.layoutControl5;
            this.StatusLabelControl.TabIndex = 12;
            // 
            // RunPostProgramGroupControl
            // 
            this.RunPostProgramGroupControl.Controls.Add(this.labelControl4);
            this.RunPostProgramGroupControl.Controls.Add(this.PostScriptArgumentsTextEdit);
            this.RunPostProgramGroupControl.Controls.Add(this.labelControl2);
            this.RunPostProgramGroupControl.Controls.Add(this.BrowseComputerPost);
            this.RunPostProgramGroupControl.Controls.Add(this.ScriptHostNamePost);
            this.RunPostProgramGroupControl.Controls.Add(this.SpecifiedHostsRadioButtonPost);
            this.RunPostProgramGroupControl.Controls.Add(this.AllHostRadioButtonPost);
            this.RunPostProgramGroupControl.Controls.Add(this.RunProgramPostTextEdit);
            this.RunPostProgramGroupControl.Controls.Add(this.RunProgramBrowseBtn);
            this.RunPostProgramGroupControl.Controls.Add(this.labelControl3);
            this.RunPostProgramGroupControl.Location = new System.Drawing.Point(5, 201);
            this.RunPostProgramGroupControl.Name = "RunPostProgramGroupControl";
            this.RunPostProgramGroupControl.Size = new System.Drawing.Size(569, 127);
            this.RunPostProgramGroupControl.TabIndex = 2;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Location = new System.Drawing.Point(13, 92);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(62, 14);
            this.labelControl4.TabIndex = 7;
            this.labelControl4.Text = "Arguments:";
            // 
            // PostScriptArgumentsTextEdit
            // 
            this.PostScriptArgumentsTextEdit.Location = new System.Drawing.Point(87, 91);
            this.PostScriptArgumentsTextEdit.Name = "PostScriptArgumentsTextEdit";
            this.PostScriptArgumentsTextEdit.Size = new System.Drawing.Size(248, 20);
            this.PostScriptArgumentsTextEdit.TabIndex = 6;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(13, 64);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(32, 14);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "Path :";
            // 
            // BrowseComputerPost
            // 
            this.BrowseComputerPost.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BrowseComputerPost.Appearance.Options.UseFont = true;
            this.BrowseComputerPost.Location = new System.Drawing.Point(354, 26);
            this.BrowseComputerPost.Name = "BrowseComputerPost";
            this.BrowseComputerPost.Size = new System.Drawing.Size(79, 24);
            this.BrowseComputerPost.TabIndex = 3;
            this.BrowseComputerPost.Text = "Br&owse..";
            this.BrowseComputerPost.Click += new System.EventHandler(this.BrowseComputerPost_Click);
            // 
            // ScriptHostNamePost
            // 
            this.ScriptHostNamePost.Location = new System.Drawing.Point(192, 30);
            this.ScriptHostNamePost.Name = "ScriptHostNamePost";
            this.ScriptHostNamePost.Size = new System.Drawing.Size(143, 20);
            this.ScriptHostNamePost.TabIndex = 2;
            // 
            // SpecifiedHostsRadioButtonPost
            // 
            this.SpecifiedHostsRadioButtonPost.Location = new System.Drawing.Point(88, 31);
            this.SpecifiedHostsRadioButtonPost.Name = "SpecifiedHostsRadioButtonPost";
            this.SpecifiedHostsRadioButtonPost.Properties.Caption = "S&pecified Host";
            this.SpecifiedHostsRadioButtonPost.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.SpecifiedHostsRadioButtonPost.Properties.RadioGroupIndex = 0;
            this.SpecifiedHostsRadioButtonPost.Size = new System.Drawing.Size(98, 19);
            this.SpecifiedHostsRadioButtonPost.TabIndex = 1;
            this.SpecifiedHostsRadioButtonPost.TabStop = false;
            this.SpecifiedHostsRadioButtonPost.CheckedChanged += new System.EventHandler(this.SpecifiedHostsRadioButtonPost_CheckedChanged);
            // 
            // AllHostRadioButtonPost
            // 
            this.AllHostRadioButtonPost.Location = new System.Drawing.Point(10, 30);
            this.AllHostRadioButtonPost.Name = "AllHostRadioButtonPost";
            this.AllHostRadioButtonPost.Properties.Caption = "A&ll Hosts";
            this.AllHostRadioButtonPost.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.AllHostRadioButtonPost.Properties.RadioGroupIndex = 0;
            this.AllHostRadioButtonPost.Size = new System.Drawing.Size(80, 19);
            this.AllHostRadioButtonPost.TabIndex = 0;
            this.AllHostRadioButtonPost.TabStop = false;
            this.AllHostRadioButtonPost.CheckedChanged += new System.EventHandler(this.AllHostRadioButtonPost_CheckedChanged);
            // 
            // RunProgramPostTextEdit
            // 
            this.RunProgramPostTextEdit.Location = new System.Drawing.Point(87, 62);
            this.RunProgramPostTextEdit.Name = "RunProgramPostTextEdit";
            this.RunProgramPostTextEdit.Size = new System.Drawing.Size(248, 20);
            this.RunProgramPostTextEdit.TabIndex = 4;
            // 
            // RunProgramBrowseBtn
            // 
            this.RunProgramBrowseBtn.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RunProgramBrowseBtn.Appearance.Options.UseFont = true;
            this.RunProgramBrowseBtn.Location = new System.Drawing.Point(354, 60);
            this.RunProgramBrowseBtn.Name = "RunProgramBrowseBtn";
            this.RunProgramBrowseBtn.Size = new System.Drawing.Size(79, 24);
            this.RunProgramBrowseBtn.TabIndex = 5;
            this.RunProgramBrowseBtn.Text = "Bro&wse..";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.Location = new System.Drawing.Point(8, 0);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(386, 20);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "Specify the full path to the post program or script you want to run:";
            // 
            // RunProgramGroupControl
            // 
            this.RunProgramGroupControl.Controls.Add(this.labelControl5);
            this.RunProgramGroupControl.Controls.Add(this.PreScriptArgumentsTextEdit);
            this.RunProgramGroupControl.Controls.Add(this.labelControl1);
            this.RunProgramGroupControl.Controls.Add(this.RunPreProgramTextEdit);
            this.RunProgramGroupControl.Controls.Add(this.RunPostProgramBrowseBtn);
            this.RunProgramGroupControl.Controls.Add(this.BrowseComputerPre);
            this.RunProgramGroupControl.Controls.Add(this.ScriptHostNamePre);
            this.RunProgramGroupControl.Controls.Add(this.SpecifiedHostsRadioButtonPre);
            this.RunProgramGroupControl.Controls.Add(this.AllHostRadioButtonPre);
            this.RunProgramGroupControl.Controls.Add(this.labelControl10);
            this.RunProgramGroupControl.Location = new System.Drawing.Point(5, 74);
            this.RunProgramGroupControl.Name = "RunProgramGroupControl";
            this.RunProgramGroupControl.Size = new System.Drawing.Size(569, 117);
            this.RunProgramGroupControl.TabIndex = 1;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl5.Location = new System.Drawing.Point(12, 87);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(62, 14);
            this.labelControl5.TabIndex = 7;
            this.labelControl5.Text = "Arguments:";
            // 
            // PreScriptArgumentsTextEdit
            // 
            this.PreScriptArgumentsTextEdit.Location = new System.Drawing.Point(87, 86);
            this.PreScriptArgumentsTextEdit.Name = "PreScriptArgumentsTextEdit";
            this.PreScriptArgumentsTextEdit.Size = new System.Drawing.Size(248, 20);
            this.PreScriptArgumentsTextEdit.TabIndex = 6;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(13, 61);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(32, 14);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "Path :";
            // 
            // RunPreProgramTextEdit
            // 
            this.RunPreProgramTextEdit.Location = new System.Drawing.Point(87, 59);
            this.RunPreProgramTextEdit.Name = "RunPreProgramTextEdit";
            this.RunPreProgramTextEdit.Size = new System.Drawing.Size(248, 20);
            this.RunPreProgramTextEdit.TabIndex = 4;
            // 
            // RunPostProgramBrowseBtn
            // 
            this.RunPostProgramBrowseBtn.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RunPostProgramBrowseBtn.Appearance.Options.UseFont = true;
            this.RunPostProgramBrowseBtn.Location = new System.Drawing.Point(354, 57);
            this.RunPostProgramBrowseBtn.Name = "RunPostProgramBrowseBtn";
            this.RunPostProgramBrowseBtn.Size = new System.Drawing.Size(79, 24);
            this.RunPostProgramBrowseBtn.TabIndex = 5;
            this.RunPostProgramBrowseBtn.Text = "B&rowse..";
            // 
            // BrowseComputerPre
            // 
            this.BrowseComputerPre.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BrowseComputerPre.Appearance.Options.UseFont = true;
            this.BrowseComputerPre.Location = new System.Drawing.Point(354, 25);
            this.BrowseComputerPre.Name = "BrowseComputerPre";
            this.BrowseComputerPre.Size = new System.Drawing.Size(79, 24);
            this.BrowseComputerPre.TabIndex = 3;
            this.BrowseComputerPre.Text = "Brow&se..";
            this.BrowseComputerPre.Click += new System.EventHandler(this.BrowseComputer_Click);
            // 
            // ScriptHostNamePre
            // 
            this.ScriptHostNamePre.Location = new System.Drawing.Point(192, 28);
            this.ScriptHostNamePre.Name = "ScriptHostNamePre";
            this.ScriptHostNamePre.Size = new System.Drawing.Size(143, 20);
            this.ScriptHostNamePre.TabIndex = 2;
            // 
            // SpecifiedHostsRadioButtonPre
            // 
            this.SpecifiedHostsRadioButtonPre.Location = new System.Drawing.Point(89, 29);
            this.SpecifiedHostsRadioButtonPre.Name = "SpecifiedHostsRadioButtonPre";
            this.SpecifiedHostsRadioButtonPre.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SpecifiedHostsRadioButtonPre.Properties.Appearance.Options.UseFont = true;
            this.SpecifiedHostsRadioButtonPre.Properties.Caption = "Spec&ified Host";
            this.SpecifiedHostsRadioButtonPre.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.SpecifiedHostsRadioButtonPre.Properties.RadioGroupIndex = 0;
            this.SpecifiedHostsRadioButtonPre.Size = new System.Drawing.Size(98, 19);
            this.SpecifiedHostsRadioButtonPre.TabIndex = 1;
            this.SpecifiedHostsRadioButtonPre.TabStop = false;
            this.SpecifiedHostsRadioButtonPre.CheckedChanged += new System.EventHandler(this.SpecifiedHostsRadioButtonPre_CheckedChanged);
            // 
            // AllHostRadioButtonPre
            // 
            this.AllHostRadioButtonPre.Location = new System.Drawing.Point(11, 28);
            this.AllHostRadioButtonPre.Name = "AllHostRadioButtonPre";
            this.AllHostRadioButtonPre.Properties.Caption = "All &Hosts";
            this.AllHostRadioButtonPre.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.AllHostRadioButtonPre.Properties.RadioGroupIndex = 0;
            this.AllHostRadioButtonPre.Size = new System.Drawing.Size(80, 19);
            this.AllHostRadioButtonPre.TabIndex = 0;
            this.AllHostRadioButtonPre.TabStop = false;
            this.AllHostRadioButtonPre.CheckedChanged += new System.EventHandler(this.AllHostRadioButtonPre_CheckedChanged);
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl10.Location = new System.Drawing.Point(8, 0);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(386, 20);
            this.labelControl10.TabIndex = 0;
            this.labelControl10.Text = "Specify the full path to the pre program or script you want to run:";
            // 
            // groupControl1
            // 
            this.groupControl1.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.Controls.Add(this.checkSpecifySecondary);
            this.groupControl1.Controls.Add(this.AllowSavedStateBackup);
            this.groupControl1.Location = new System.Drawing.Point(5, 5);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(569, 59);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Options";
            // 
            // checkSpecifySecondary
            // 
            this.checkSpecifySecondary.Location = new System.Drawing.Point(11, 25);
            this.checkSpecifySecondary.Name = "checkSpecifySecondary";
            this.checkSpecifySecondary.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.checkSpecifySecondary.Properties.Appearance.Options.UseFont = true;
            this.checkSpecifySecondary.Properties.Caption = "Update SnapMirror/SnapVault options";
            this.checkSpecifySecondary.Size = new System.Drawing.Size(225, 19);
            this.checkSpecifySecondary.TabIndex = 2;
            this.checkSpecifySecondary.CheckedChanged += new System.EventHandler(this.checkSpecifySecondary_CheckedChanged);
            // 
            // AllowSavedStateBackup
            // 
            this.AllowSavedStateBackup.Location = new System.Drawing.Point(343, 25);
            this.AllowSavedStateBackup.Name = "AllowSavedStateBackup";
            this.AllowSavedStateBackup.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AllowSavedStateBackup.Properties.Appearance.Options.UseFont = true;
            this.AllowSavedStateBackup.Properties.Caption = "&Allow saved state VM backup";
            this.AllowSavedStateBackup.Size = new System.Drawing.Size(190, 19);
            this.AllowSavedStateBackup.TabIndex = 1;
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.CustomizationFormText = "layoutControlGroup5";
            this.layoutControlGroup5.GroupBordersVisible = false;
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem9,
            this.layoutControlItem4,
            this.layoutControlItem10,
            this.layoutControlItem1});
            this.layoutControlGroup5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup5.Size = new System.Drawing.Size(579, 356);
            this.layoutControlGroup5.Text = "layoutControlGroup5";
            this.layoutControlGroup5.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.RunProgramGroupControl;
            this.layoutControlItem9.CustomizationFormText = "layoutControlItem9";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 69);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(579, 127);
            this.layoutControlItem9.Text = "layoutControlItem9";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextToControlDistance = 0;
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.RunPostProgramGroupControl;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 196);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(579, 137);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.groupControl1;
            this.layoutControlItem10.CustomizationFormText = "layoutControlItem10";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(579, 69);
            this.layoutControlItem10.Text = "layoutControlItem10";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextToControlDistance = 0;
            this.layoutControlItem10.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.StatusLabelControl;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 333);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(579, 23);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // ProtectionOptionsCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl5);
            this.Name = "ProtectionOptionsCtrl";
            this.Size = new System.Drawing.Size(579, 356);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl5)).EndInit();
            this.layoutControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RunPostProgramGroupControl)).EndInit();
            this.RunPostProgramGroupControl.ResumeLayout(false);
            this.RunPostProgramGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PostScriptArgumentsTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScriptHostNamePost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpecifiedHostsRadioButtonPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllHostRadioButtonPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RunProgramPostTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RunProgramGroupControl)).EndInit();
            this.RunProgramGroupControl.ResumeLayout(false);
            this.RunProgramGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PreScriptArgumentsTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RunPreProgramTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScriptHostNamePre.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpecifiedHostsRadioButtonPre.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllHostRadioButtonPre.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkSpecifySecondary.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllowSavedStateBackup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
