namespace SnapMgrCoreClient
{
    partial class ImportExportWizard
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportExportWizard));
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.WelcomeWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.wizardPageWelcome = new DevExpress.XtraWizard.WizardPage();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.pictureEdit3 = new DevExpress.XtraEditors.PictureEdit();
            this.SMWizardControlImExport = new SMWizardControl();
            this.WizardPageLocation = new DevExpress.XtraWizard.WizardPage();
            this.FileLocationTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.browseButtonFileLocation = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlFileLocation = new DevExpress.XtraEditors.LabelControl();
            this.SummaryWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.labelControlWarning = new DevExpress.XtraEditors.LabelControl();
            this.labelControlFilePath = new DevExpress.XtraEditors.LabelControl();
            this.labelControlSummary = new DevExpress.XtraEditors.LabelControl();
            this.StatusWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.opStatusImExport = new OperationStatusControl();
            this.labelControlStatus = new DevExpress.XtraEditors.LabelControl();
            this.wizardPageImportOrExport = new DevExpress.XtraWizard.WizardPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonImport = new System.Windows.Forms.RadioButton();
            this.radioButtonExport = new System.Windows.Forms.RadioButton();
            this.ErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            this.wizardPageWelcome.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SMWizardControlImExport)).BeginInit();
            this.SMWizardControlImExport.SuspendLayout();
            this.WizardPageLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FileLocationTextEdit.Properties)).BeginInit();
            this.SummaryWizardPage.SuspendLayout();
            this.StatusWizardPage.SuspendLayout();
            this.wizardPageImportOrExport.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "iMaginary";
            // 
            // WelcomeWizardPage
            // 
            this.WelcomeWizardPage.DescriptionText = "This wizard helps you import or export the  host and dataset configuration";
            this.WelcomeWizardPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.WelcomeWizardPage.Name = "WelcomeWizardPage";
            this.WelcomeWizardPage.Size = new System.Drawing.Size(480, 322);
            this.WelcomeWizardPage.Text = "";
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
            this.pictureEdit2.Size = new System.Drawing.Size(480, 322);
            this.pictureEdit2.TabIndex = 1;
            // 
            // wizardPageWelcome
            // 
            this.wizardPageWelcome.Controls.Add(this.labelControl2);
            this.wizardPageWelcome.Controls.Add(this.pictureEdit1);
            this.wizardPageWelcome.Controls.Add(this.pictureEdit3);
            this.wizardPageWelcome.DescriptionText = "This wizard allows you import or export host and dataset configuration information.";
            this.wizardPageWelcome.Name = "wizardPageWelcome";
            this.wizardPageWelcome.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.wizardPageWelcome.Size = new System.Drawing.Size(512, 347);
            this.wizardPageWelcome.Text = "Welcome";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(0, 7);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(449, 48);
            this.labelControl2.TabIndex = 35;
            this.labelControl2.Text = "SnapManager for Hyper-V can export the host and dataset configuration information on a management host to an XML file that you can copy and import to another remote management console.";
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
            this.pictureEdit1.Size = new System.Drawing.Size(512, 347);
            this.pictureEdit1.TabIndex = 34;
            // 
            // pictureEdit3
            // 
            this.pictureEdit3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureEdit3.EditValue = resources.GetObject("pictureEdit3.EditValue");
            this.pictureEdit3.Location = new System.Drawing.Point(0, 0);
            this.pictureEdit3.Name = "pictureEdit3";
            this.pictureEdit3.Properties.AllowFocused = false;
            this.pictureEdit3.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit3.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit3.Properties.PictureAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.pictureEdit3.Properties.ShowMenu = false;
            this.pictureEdit3.Size = new System.Drawing.Size(512, 347);
            this.pictureEdit3.TabIndex = 2;
            // 
            // SMWizardControlImExport
            // 
            this.SMWizardControlImExport.AllowPagePadding = false;
            this.SMWizardControlImExport.AllowTransitionAnimation = false;
            this.SMWizardControlImExport.CancelText = "&Cancel";
            this.SMWizardControlImExport.Controls.Add(this.wizardPageWelcome);
            this.SMWizardControlImExport.Controls.Add(this.WizardPageLocation);
            this.SMWizardControlImExport.Controls.Add(this.SummaryWizardPage);
            this.SMWizardControlImExport.Controls.Add(this.StatusWizardPage);
            this.SMWizardControlImExport.Controls.Add(this.wizardPageImportOrExport);
            this.SMWizardControlImExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SMWizardControlImExport.HeaderImage = ((System.Drawing.Image)(resources.GetObject("SMWizardControlImExport.HeaderImage")));
            this.SMWizardControlImExport.ItemsVisible = ItemsVisibility.Enabled;
            this.SMWizardControlImExport.Location = new System.Drawing.Point(0, 0);
            this.SMWizardControlImExport.LookAndFeel.SkinName = "iMaginary";
            this.SMWizardControlImExport.LookAndFeel.UseDefaultLookAndFeel = false;
            this.SMWizardControlImExport.Name = "SMWizardControlImExport";
            this.SMWizardControlImExport.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.wizardPageWelcome,
            this.wizardPageImportOrExport,
            this.WizardPageLocation,
            this.SummaryWizardPage,
            this.StatusWizardPage});
            this.SMWizardControlImExport.Size = new System.Drawing.Size(697, 455);
            this.SMWizardControlImExport.Text = "Import Export Wizard";
            this.SMWizardControlImExport.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.SMWizardControlImExport_SelectedPageChanging);
            this.SMWizardControlImExport.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.SMWizardControlImExport_SelectedPageChanged);
            // 
            // WizardPageLocation
            // 
            this.WizardPageLocation.Controls.Add(this.FileLocationTextEdit);
            this.WizardPageLocation.Controls.Add(this.browseButtonFileLocation);
            this.WizardPageLocation.Controls.Add(this.labelControlFileLocation);
            this.WizardPageLocation.DescriptionText = "Where do you want to import or export your host and dataset configuration?";
            this.WizardPageLocation.Name = "WizardPageLocation";
            this.WizardPageLocation.Size = new System.Drawing.Size(512, 347);
            this.WizardPageLocation.Text = "File Location";
            this.WizardPageLocation.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.WizardPageLocation_PageValidating);
            // 
            // FileLocationTextEdit
            // 
            this.FileLocationTextEdit.Location = new System.Drawing.Point(3, 29);
            this.FileLocationTextEdit.Name = "FileLocationTextEdit";
            this.FileLocationTextEdit.Size = new System.Drawing.Size(448, 20);
            this.FileLocationTextEdit.TabIndex = 4;
            // 
            // browseButtonFileLocation
            // 
            this.browseButtonFileLocation.Location = new System.Drawing.Point(372, 55);
            this.browseButtonFileLocation.Name = "browseButtonFileLocation";
            this.browseButtonFileLocation.Size = new System.Drawing.Size(79, 26);
            this.browseButtonFileLocation.TabIndex = 5;
            this.browseButtonFileLocation.Text = "&Browse..";
            this.browseButtonFileLocation.Click += new System.EventHandler(this.browseButtonFileLocation_Click);
            // 
            // labelControlFileLocation
            // 
            this.labelControlFileLocation.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlFileLocation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlFileLocation.Location = new System.Drawing.Point(3, 3);
            this.labelControlFileLocation.Name = "labelControlFileLocation";
            this.labelControlFileLocation.Size = new System.Drawing.Size(386, 20);
            this.labelControlFileLocation.TabIndex = 3;
            this.labelControlFileLocation.Text = "Specify the full path to the file you want to import or export:";
            // 
            // SummaryWizardPage
            // 
            this.SummaryWizardPage.Controls.Add(this.labelControlWarning);
            this.SummaryWizardPage.Controls.Add(this.labelControlFilePath);
            this.SummaryWizardPage.Controls.Add(this.labelControlSummary);
            this.SummaryWizardPage.DescriptionText = "This page shows the selected Import or Export Options ";
            this.SummaryWizardPage.Name = "SummaryWizardPage";
            this.SummaryWizardPage.Size = new System.Drawing.Size(512, 347);
            this.SummaryWizardPage.Text = "Summary";
            // 
            // labelControlWarning
            // 
            this.labelControlWarning.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlWarning.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControlWarning.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.labelControlWarning.Location = new System.Drawing.Point(6, 118);
            this.labelControlWarning.Name = "labelControlWarning";
            this.labelControlWarning.Size = new System.Drawing.Size(469, 0);
            this.labelControlWarning.TabIndex = 24;
            // 
            // labelControlFilePath
            // 
            this.labelControlFilePath.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlFilePath.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControlFilePath.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.labelControlFilePath.Location = new System.Drawing.Point(6, 85);
            this.labelControlFilePath.Name = "labelControlFilePath";
            this.labelControlFilePath.Size = new System.Drawing.Size(469, 14);
            this.labelControlFilePath.TabIndex = 23;
            this.labelControlFilePath.Text = "file location";
            // 
            // labelControlSummary
            // 
            this.labelControlSummary.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlSummary.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControlSummary.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.labelControlSummary.Location = new System.Drawing.Point(6, 10);
            this.labelControlSummary.Name = "labelControlSummary";
            this.labelControlSummary.Size = new System.Drawing.Size(469, 56);
            this.labelControlSummary.TabIndex = 22;
            this.labelControlSummary.Text = resources.GetString("labelControlSummary.Text");
            // 
            // StatusWizardPage
            // 
            this.StatusWizardPage.Controls.Add(this.opStatusImExport);
            this.StatusWizardPage.Controls.Add(this.labelControlStatus);
            this.StatusWizardPage.DescriptionText = "This page shows the status of the import or export operation.";
            this.StatusWizardPage.Name = "StatusWizardPage";
            this.StatusWizardPage.Size = new System.Drawing.Size(512, 347);
            this.StatusWizardPage.Text = "Status";
            // 
            // opStatusImExport
            // 
            this.opStatusImExport.Location = new System.Drawing.Point(4, 59);
            this.opStatusImExport.Name = "opStatusImExport";
            this.opStatusImExport.Size = new System.Drawing.Size(470, 260);
            this.opStatusImExport.TabIndex = 27;
            // 
            // labelControlStatus
            // 
            this.labelControlStatus.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControlStatus.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.labelControlStatus.Location = new System.Drawing.Point(5, 10);
            this.labelControlStatus.Name = "labelControlStatus";
            this.labelControlStatus.Size = new System.Drawing.Size(469, 14);
            this.labelControlStatus.TabIndex = 26;
            this.labelControlStatus.Text = "The following status list shows the status of the import operation.";
            // 
            // wizardPageImportOrExport
            // 
            this.wizardPageImportOrExport.Controls.Add(this.groupBox1);
            this.wizardPageImportOrExport.DescriptionText = "Do you want to import or export your host and dataset configuration information?";
            this.wizardPageImportOrExport.Name = "wizardPageImportOrExport";
            this.wizardPageImportOrExport.Size = new System.Drawing.Size(512, 347);
            this.wizardPageImportOrExport.Text = "Import or Export";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonImport);
            this.groupBox1.Controls.Add(this.radioButtonExport);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(477, 72);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select an option:";
            // 
            // radioButtonImport
            // 
            this.radioButtonImport.AutoSize = true;
            this.radioButtonImport.Checked = true;
            this.radioButtonImport.Location = new System.Drawing.Point(6, 20);
            this.radioButtonImport.Name = "radioButtonImport";
            this.radioButtonImport.Size = new System.Drawing.Size(108, 17);
            this.radioButtonImport.TabIndex = 0;
            this.radioButtonImport.TabStop = true;
            this.radioButtonImport.Text = "&Import from a file";
            this.radioButtonImport.UseVisualStyleBackColor = true;
            // 
            // radioButtonExport
            // 
            this.radioButtonExport.AutoSize = true;
            this.radioButtonExport.Location = new System.Drawing.Point(6, 43);
            this.radioButtonExport.Name = "radioButtonExport";
            this.radioButtonExport.Size = new System.Drawing.Size(96, 17);
            this.radioButtonExport.TabIndex = 1;
            this.radioButtonExport.Text = "&Export to a file";
            this.radioButtonExport.UseVisualStyleBackColor = true;
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // ImportExportWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(697, 455);
            this.Controls.Add(this.SMWizardControlImExport);
            this.Name = "ImportExportWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Import and Export Wizard";
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            this.wizardPageWelcome.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SMWizardControlImExport)).EndInit();
            this.SMWizardControlImExport.ResumeLayout(false);
            this.WizardPageLocation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FileLocationTextEdit.Properties)).EndInit();
            this.SummaryWizardPage.ResumeLayout(false);
            this.StatusWizardPage.ResumeLayout(false);
            this.wizardPageImportOrExport.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraWizard.WizardPage WelcomeWizardPage;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private DevExpress.XtraWizard.WizardPage wizardPageWelcome;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit3;
        private SMWizardControl SMWizardControlImExport;
        private DevExpress.XtraWizard.WizardPage WizardPageLocation;
        private DevExpress.XtraWizard.WizardPage SummaryWizardPage;
        private DevExpress.XtraEditors.LabelControl labelControlSummary;
        private DevExpress.XtraWizard.WizardPage StatusWizardPage;
        private DevExpress.XtraEditors.LabelControl labelControlStatus;
        private DevExpress.XtraWizard.WizardPage wizardPageImportOrExport;
        private System.Windows.Forms.RadioButton radioButtonExport;
        private System.Windows.Forms.RadioButton radioButtonImport;
        private DevExpress.XtraEditors.TextEdit FileLocationTextEdit;
        private DevExpress.XtraEditors.SimpleButton browseButtonFileLocation;
        private DevExpress.XtraEditors.LabelControl labelControlFileLocation;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.LabelControl labelControlFilePath;
        private DevExpress.XtraEditors.LabelControl labelControlWarning;
        private System.Windows.Forms.ErrorProvider ErrorProvider;
        private OperationStatusControl opStatusImExport;
    }
}
