/*
 * A settings panel that reads, checks and saves a report directory on a configuration server.
 * InitializeControls must run first: it stores the host and fills the text box from the server's
 * current setting. Every later server call builds its endpoint from that stored host's name and
 * looked-up port. SetReportSettings validates the text locally and then through the server before
 * sending it with a childless copy of the host node. Problems appear as a critical error icon on
 * the text edit, which is cleared again when the user edits or browses.
 */
namespace SnapMgrCoreClient
{
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using GaldaLor.SnapManager;
    using SnapMgrCoreResource;
    using SnapMgrHelper;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ReportSettingsCtrl : DevExpress.XtraEditors.XtraUserControl
    {
        private string sReportPath;
        /// <summary>
        /// Host whose name and port address every server call; set by InitializeControls and read
        /// by validation, saving and browsing.
        /// </summary>
        private SmHost configurationHost;
        private IContainer components;
        private LayoutControlGroup layoutControlGroup5;
        private FolderBrowserDialog folderBrowser;
        private DXErrorProvider dxErrorProvider1;
        private LayoutControl layoutControl5;
        private LayoutControlGroup layoutControlGroup1;
        /// <summary>
        /// Provider that carries every error shown by this panel, all attached to
        /// ReportFolderTextEdit.
        /// </summary>
        private DXErrorProvider ErrorProvider;
        private DevExpress.XtraEditors.GroupControl RunProgramGroupControl;
        private DevExpress.XtraEditors.TextEdit ReportFolderTextEdit;
        private DevExpress.XtraEditors.SimpleButton BrowseButton;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private LayoutControlItem layoutControlItem1;

        public ReportSettingsCtrl()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent because the tooltip is attached to
            // ReportFolderTextEdit, which only exists once the designer code has created it.
            this.LoadToolTips();
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            // Clears any earlier validation error so a new selection starts without a stale icon.
            this.ErrorProvider.SetError(this.ReportFolderTextEdit, "");
            StorageType rDM = StorageType.SAN;
            // The folder picker browses on the configured host with SAN storage; on Cancel the
            // text box keeps its previous value.
            using (FolderBrowserForm form = new FolderBrowserForm(this.ConfigurationHost, false, rDM))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    this.ReportFolderTextEdit.Text = form.SelectedFolder;
                }
            }
        }

        public bool CommitData()
        {
            bool committed = false;
            Cursor current = Cursor.Current;
            try
            {
            }
            finally
            {
                Cursor.Current = current;
            }
            return committed;
        }

        /// <summary>
        /// Releases the designer-owned components, which include both error providers, before the
        /// base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReportSettingsCtrl));
            this.layoutControlGroup5 = new LayoutControlGroup();
            this.folderBrowser = new FolderBrowserDialog();
            this.dxErrorProvider1 = new DXErrorProvider(this.components);
            this.layoutControl5 = new LayoutControl();
            this.RunProgramGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.ReportFolderTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.BrowseButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new LayoutControlGroup();
            this.layoutControlItem1 = new LayoutControlItem();
            this.ErrorProvider = new DXErrorProvider(this.components);
            ((ISupportInitialize) this.layoutControlGroup5).BeginInit();
            ((ISupportInitialize) this.dxErrorProvider1).BeginInit();
            ((ISupportInitialize) this.layoutControl5).BeginInit();
            this.layoutControl5.SuspendLayout();
            ((ISupportInitialize) this.RunProgramGroupControl).BeginInit();
            this.RunProgramGroupControl.SuspendLayout();
            ((ISupportInitialize) this.ReportFolderTextEdit.Properties).BeginInit();
            ((ISupportInitialize) this.layoutControlGroup1).BeginInit();
            ((ISupportInitialize) this.layoutControlItem1).BeginInit();
            ((ISupportInitialize) this.ErrorProvider).BeginInit();
            base.SuspendLayout();
            this.layoutControlGroup5.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup5.Location = new Point(0, 0);
            this.layoutControlGroup5.Name = "layoutControlGroup1";
            this.layoutControlGroup5.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup5.Size = new Size(0x189, 0x88);
            this.layoutControlGroup5.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup5.Text = "layoutControlGroup1";
            this.layoutControlGroup5.TextVisible = false;
            this.dxErrorProvider1.ContainerControl = this;
            this.layoutControl5.Controls.Add(this.RunProgramGroupControl);
            this.layoutControl5.Dock = DockStyle.Fill;
            this.layoutControl5.Location = new Point(0, 0);
            this.layoutControl5.Name = "layoutControl5";
            this.layoutControl5.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl5.OptionsView.UseSkinIndents = false;
            this.layoutControl5.Root = this.layoutControlGroup1;
            this.layoutControl5.Size = new Size(0x213, 0x8c);
            this.layoutControl5.TabIndex = 5;
            this.layoutControl5.Text = "layoutControl5";
            this.RunProgramGroupControl.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Bold);
            this.RunProgramGroupControl.AppearanceCaption.Options.UseFont = true;
            this.RunProgramGroupControl.Controls.Add(this.ReportFolderTextEdit);
            this.RunProgramGroupControl.Controls.Add(this.BrowseButton);
            this.RunProgramGroupControl.Controls.Add(this.labelControl11);
            this.RunProgramGroupControl.Location = new Point(5, 5);
            this.RunProgramGroupControl.Margin = new System.Windows.Forms.Padding(0);
            this.RunProgramGroupControl.Name = "RunProgramGroupControl";
            this.RunProgramGroupControl.Size = new Size(0x209, 130);
            this.RunProgramGroupControl.TabIndex = 40;
            this.RunProgramGroupControl.Text = "Report Directory Path";
            this.ReportFolderTextEdit.EditValue = "";
            this.ReportFolderTextEdit.Location = new Point(12, 0x5e);
            this.ReportFolderTextEdit.Name = "ReportFolderTextEdit";
            this.ReportFolderTextEdit.Size = new Size(0x174, 20);
            this.ReportFolderTextEdit.TabIndex = 1;
            this.ReportFolderTextEdit.EditValueChanged += new EventHandler(this.ReportFolderTextEdit_EditValueChanged);
            this.BrowseButton.Location = new Point(390, 0x5c);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new Size(0x4f, 0x18);
            this.BrowseButton.TabIndex = 2;
            this.BrowseButton.Text = "B&rowse..";
            this.BrowseButton.Click += new EventHandler(this.BrowseButton_Click);
            this.labelControl11.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9f);
            this.labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl11.Location = new Point(12, 0x15);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new Size(0x205, 0x2a);
            this.labelControl11.TabIndex = 0x13;
            this.labelControl11.Text = resources.GetString("labelControl11.Text");
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup5";
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { this.layoutControlItem1 });
            this.layoutControlGroup1.Location = new Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup5";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new Size(0x213, 0x8c);
            this.layoutControlGroup1.Text = "layoutControlGroup5";
            this.layoutControlGroup1.TextVisible = false;
            this.layoutControlItem1.Control = this.RunProgramGroupControl;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new Size(0x213, 0x8c);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            this.ErrorProvider.ContainerControl = this;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.layoutControl5);
            LookAndFeel.SkinName = "iMaginary";
            LookAndFeel.UseDefaultLookAndFeel = false;
            base.Name = "ReportSettingsCtrl";
            base.Size = new Size(0x213, 0x8c);
            ((ISupportInitialize) this.layoutControlGroup5).EndInit();
            ((ISupportInitialize) this.dxErrorProvider1).EndInit();
            ((ISupportInitialize) this.layoutControl5).EndInit();
            this.layoutControl5.ResumeLayout(false);
            ((ISupportInitialize) this.RunProgramGroupControl).EndInit();
            this.RunProgramGroupControl.ResumeLayout(false);
            ((ISupportInitialize) this.ReportFolderTextEdit.Properties).EndInit();
            ((ISupportInitialize) this.layoutControlGroup1).EndInit();
            ((ISupportInitialize) this.layoutControlItem1).EndInit();
            ((ISupportInitialize) this.ErrorProvider).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Stores the host and shows the server's current report directory. If the client or its
        /// channel is null, the text box keeps its prior value and no error is raised.
        /// </summary>
        public void InitializeControls(GaldaLor.SnapManager.SmHost host)
        {
            SmGetReportSettingsResponse smGetReportSettingsResponse = new SmGetReportSettingsResponse();
            SmGetReportSettingsRequest smGetReportSettingsRequest = new SmGetReportSettingsRequest();
            // Assigned before the try so the host is kept even when the server call fails.
            this.ConfigurationHost = host;
            Cursor current = Cursor.Current;
            try
            {
                SnapManagerServer server = new SnapManagerServer(this.ConfigurationHost.Name, PortHelper.GetPortHelper().GetPort(this.ConfigurationHost.Name));
                ConfigMgmtServiceClient client = ConfigMgmtServiceClientFactory.CreateInstance(server);
                if ((client != null) && (client.channel != null))
                {
                    smGetReportSettingsResponse = client.channel.GetReportSettings(smGetReportSettingsRequest);
                    this.folderBrowser.Description = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REPORT_DIRECTORY_TITLE);
                    this.folderBrowser.RootFolder = Environment.SpecialFolder.Desktop;
                    this.folderBrowser.ShowNewFolderButton = false;
                    // Seeds the standard folder dialog with the server value as well as the text
                    // box.
                    this.folderBrowser.SelectedPath = smGetReportSettingsResponse.ReportDirectory;
                    this.ReportFolderTextEdit.Text = smGetReportSettingsResponse.ReportDirectory;
                }
            }
            catch (Exception exception)
            {
                // A failure is logged and rethrown as a new Exception that carries only the
                // processed fault message.
                SmFault fault = SmExceptionHandler.ProcessError(exception);
                LogUtility.WriteLog($"Exception caught in ReportSettingsCtrl.InitializeControls {fault.Message}");
                throw new Exception(fault.Message);
            }
            Cursor.Current = current;
        }

        public void LoadToolTips()
        {
            OnlineHelp.SetTextEditSuperToolTip(this.ReportFolderTextEdit);
        }

        /// <summary>
        /// Any edit removes the error icon, so a rejected path stops being flagged as soon as the
        /// user changes it.
        /// </summary>
        private void ReportFolderTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (this.ErrorProvider.HasErrors)
            {
                this.ErrorProvider.SetError(this.ReportFolderTextEdit, "");
            }
        }

        /// <summary>
        /// Saves the path and returns true on success. Returns false when validation fails, because
        /// ValidateReportDirectoryPath has already set its own error, or when the save call throws.
        /// </summary>
        public bool SetReportSettings()
        {
            bool success = true;
            try
            {
                // Resets the error icon so the result reflects only this attempt.
                this.ErrorProvider.SetError(this.ReportFolderTextEdit, "");
                if (!this.ValidateReportDirectoryPath())
                {
                    return false;
                }
                SmSetReportSettingsRequest request = new SmSetReportSettingsRequest {
                    ReportDirectory = this.ReportFolderTextEdit.Text
                };
                // The cluster case is tested first so that a cluster host is sent as an SmCluster
                // clone.
                if (this.ConfigurationHost is SmCluster)
                {
                    SmCluster configurationHost = this.ConfigurationHost as SmCluster;
                    // Children are cleared on the Clone() result rather than on ConfigurationHost,
                    // so the request names only the owning node.
                    request.SmReportOwnerNode = configurationHost.Clone() as SmCluster;
                    request.SmReportOwnerNode.Children.Clear();
                }
                else if (this.ConfigurationHost != null)
                {
                    SmHost host2 = this.ConfigurationHost;
                    request.SmReportOwnerNode = host2.Clone() as SmHost;
                    request.SmReportOwnerNode.Children.Clear();
                }
                request.SmReportOwnerNode.Children = null;
                SnapManagerServer server = new SnapManagerServer(this.ConfigurationHost.Name, PortHelper.GetPortHelper().GetPort(this.ConfigurationHost.Name));
                // Any exception from the save call lands in the catch below and is shown on the
                // text box.
                ConfigMgmtServiceClientFactory.CreateInstance(server).channel.SetReportSettings(request);
            }
            catch (Exception exception)
            {
                SmFault fault = SmExceptionHandler.ProcessError(exception);
                LogUtility.WriteLog("Exception caught in SetReportSettings " + fault.Message);
                this.ErrorProvider.SetError(this.ReportFolderTextEdit, fault.Message, ErrorType.Critical);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Checks the trimmed path and returns false after attaching the error and focusing the
        /// text box. For example, "" and "\\srv\share" fail locally, while "D:\Reports" goes on to
        /// the server check.
        /// </summary>
        public bool ValidateReportDirectoryPath()
        {
            bool isValid = true;
            Cursor current = Cursor.Current;
            try
            {
                string text = this.ReportFolderTextEdit.Text.Trim();
                if (text.Length == 0)
                {
                    this.ReportFolderTextEdit.Focus();
                    // Local failures throw, so they reuse the catch path that sets the error,
                    // flags the result and restores focus.
                    throw new Exception(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_ERR_REPORT_DIRECTORY));
                }
                if (text.StartsWith(@"\\"))
                {
                    this.ReportFolderTextEdit.Focus();
                    throw new Exception("UNC path is not accepted as the report path, please enter a valid path");
                }
                SmValidateReportPathRequest request = new SmValidateReportPathRequest {
                    ReportPath = text
                };
                // Builds the owner node the same way SetReportSettings does.
                if (this.ConfigurationHost is SmCluster)
                {
                    SmCluster configurationHost = this.ConfigurationHost as SmCluster;
                    request.SmReportOwnerNode = configurationHost.Clone() as SmCluster;
                    request.SmReportOwnerNode.Children.Clear();
                }
                else if (this.ConfigurationHost != null)
                {
                    SmHost host2 = this.ConfigurationHost;
                    request.SmReportOwnerNode = host2.Clone() as SmHost;
                    request.SmReportOwnerNode.Children.Clear();
                }
                // The wait cursor is shown only around the network call; the finally block
                // restores the caller's cursor on every path.
                Cursor.Current = Cursors.WaitCursor;
                SnapManagerServer server = new SnapManagerServer(this.ConfigurationHost.Name, PortHelper.GetPortHelper().GetPort(this.ConfigurationHost.Name));
                // The server signals an invalid path only by throwing, which the catch turns into
                // false.
                ConfigMgmtServiceClientFactory.CreateInstance(server).channel.ValidateReportPath(request);
                this.ErrorProvider.SetError(this.ReportFolderTextEdit, "");
            }
            catch (Exception exception)
            {
                this.ErrorProvider.SetError(this.ReportFolderTextEdit, exception.Message, ErrorType.Critical);
                isValid = false;
                this.ReportFolderTextEdit.Focus();
            }
            finally
            {
                Cursor.Current = current;
            }
            return isValid;
        }

        public SmHost ConfigurationHost
        {
            get
            {
                return this.configurationHost;
            }
            set
            {
                this.configurationHost = value;
            }
        }

        /// <summary>
        /// Trimmed text, matching what ValidateReportDirectoryPath checks.
        /// </summary>
        public string ReportPath
        {
            get
            {
                return this.ReportFolderTextEdit.Text.Trim();
            }
        }
    }
}
