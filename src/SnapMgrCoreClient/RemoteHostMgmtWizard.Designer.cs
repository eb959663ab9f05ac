namespace SnapMgrCoreClient
{
    partial class RemoteHostMgmtWizard
    {
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteHostMgmtWizard));
            this.SMWizardControl1 = new SMWizardControl();
            this.WelcomeWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblWelcome = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.CredentailWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.txtSDWPort = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.txtInstallLocation = new DevExpress.XtraEditors.TextEdit();
            this.lblInstallLocation = new DevExpress.XtraEditors.LabelControl();
            this.txtSDWLicense = new DevExpress.XtraEditors.TextEdit();
            this.lblSDWLicense = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupStorgeLicense = new DevExpress.XtraEditors.RadioGroup();
            this.txtConfirmPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblConfirmPassword = new DevExpress.XtraEditors.LabelControl();
            this.radioGrpInstUnInst = new DevExpress.XtraEditors.RadioGroup();
            this.btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.txtSMHVLicense = new DevExpress.XtraEditors.TextEdit();
            this.lblSMHVLicense = new DevExpress.XtraEditors.LabelControl();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.txtUserName = new DevExpress.XtraEditors.TextEdit();
            this.txtSMHVPort = new DevExpress.XtraEditors.TextEdit();
            this.textHostName = new DevExpress.XtraEditors.TextEdit();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.lblUserName = new DevExpress.XtraEditors.LabelControl();
            this.lblPort = new DevExpress.XtraEditors.LabelControl();
            this.lblHostName = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.SummaryWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.lblClusterQuery = new DevExpress.XtraEditors.LabelControl();
            this.progressBarCtrl = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.SummaryDetailsGrid = new DevExpress.XtraGrid.GridControl();
            this.SummaryDetailsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SummaryLabel = new DevExpress.XtraEditors.LabelControl();
            this.StatusWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.lblAddHostSuccess = new DevExpress.XtraEditors.LabelControl();
            this.lblStatusProgress = new DevExpress.XtraEditors.LabelControl();
            this.progressBarInstallStatus = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.layoutControl4 = new DevExpress.XtraLayout.LayoutControl();
            this.treeViewStatus = new System.Windows.Forms.TreeView();
            this.imageListStatus = new System.Windows.Forms.ImageList(this.components);
            this.lblStatusHeaderText = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlTreeview = new DevExpress.XtraLayout.LayoutControlItem();
            this.AddHostWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.txtAddHostConfirmPwd = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtAddHostPwd = new DevExpress.XtraEditors.TextEdit();
            this.txtAddHostUserName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.grpX64 = new System.Windows.Forms.GroupBox();
            this.btnSDWMSIBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.lblSDWMsi = new DevExpress.XtraEditors.LabelControl();
            this.txtX64SDWMSIlocation = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.btnMSIBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.lblSMHVMsi = new DevExpress.XtraEditors.LabelControl();
            this.txtX64SMHVMSIlocation = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btnBrowseAddHost = new DevExpress.XtraEditors.SimpleButton();
            this.txtAddSMHVPort = new DevExpress.XtraEditors.TextEdit();
            this.txtAddHostName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.VerifyPage = new DevExpress.XtraWizard.WizardPage();
            this.lblSDWClientVersion = new DevExpress.XtraEditors.LabelControl();
            this.lblSDWClientText = new DevExpress.XtraEditors.LabelControl();
            this.ClusterDeatilsGrid = new DevExpress.XtraGrid.GridControl();
            this.ClusterDeatilsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridSMHVInstPath = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridSMHVVersion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridSMHVUpgrade = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridSDWInstPath = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridSDWVersion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridSDWUpgrade = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lblSMHVClientVersion = new DevExpress.XtraEditors.LabelControl();
            this.lblSMHVClientText = new DevExpress.XtraEditors.LabelControl();
            this.lblCheckPreviousInstall = new DevExpress.XtraEditors.LabelControl();
            this.progressPreviousInstall = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.ErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.SMWizardControl1)).BeginInit();
            this.SMWizardControl1.SuspendLayout();
            this.WelcomeWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            this.CredentailWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSDWPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInstallLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSDWLicense.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupStorgeLicense.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGrpInstUnInst.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSMHVLicense.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSMHVPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textHostName.Properties)).BeginInit();
            this.SummaryWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarCtrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGridView)).BeginInit();
            this.StatusWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarInstallStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).BeginInit();
            this.layoutControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTreeview)).BeginInit();
            this.AddHostWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddHostConfirmPwd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddHostPwd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddHostUserName.Properties)).BeginInit();
            this.grpX64.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtX64SDWMSIlocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtX64SMHVMSIlocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddSMHVPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddHostName.Properties)).BeginInit();
            this.VerifyPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ClusterDeatilsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClusterDeatilsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressPreviousInstall.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // SMWizardControl1
            // 
            this.SMWizardControl1.AllowPagePadding = false;
            this.SMWizardControl1.AllowTransitionAnimation = false;
            this.SMWizardControl1.CancelText = "&Cancel";
            this.SMWizardControl1.Controls.Add(this.WelcomeWizardPage);
            this.SMWizardControl1.Controls.Add(this.CredentailWizardPage);
            this.SMWizardControl1.Controls.Add(this.SummaryWizardPage);
            this.SMWizardControl1.Controls.Add(this.StatusWizardPage);
            this.SMWizardControl1.Controls.Add(this.AddHostWizardPage);
            this.SMWizardControl1.Controls.Add(this.VerifyPage);
            this.SMWizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SMWizardControl1.HeaderImage = ((System.Drawing.Image)(resources.GetObject("SMWizardControl1.HeaderImage")));
            this.SMWizardControl1.ItemsVisible = ItemsVisibility.Enabled;
            this.SMWizardControl1.Location = new System.Drawing.Point(0, 0);
            this.SMWizardControl1.LookAndFeel.SkinName = "iMaginary";
            this.SMWizardControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.SMWizardControl1.Name = "SMWizardControl1";
            this.SMWizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.WelcomeWizardPage,
            this.AddHostWizardPage,
            this.VerifyPage,
            this.CredentailWizardPage,
            this.SummaryWizardPage,
            this.StatusWizardPage});
            this.SMWizardControl1.Size = new System.Drawing.Size(831, 480);
            this.SMWizardControl1.FinishClick += new System.ComponentModel.CancelEventHandler(this.SMWizardControl1_FinishClick);
            // 
            // WelcomeWizardPage
            // 
            this.WelcomeWizardPage.Controls.Add(this.labelControl1);
            this.WelcomeWizardPage.Controls.Add(this.lblWelcome);
            this.WelcomeWizardPage.Controls.Add(this.pictureEdit2);
            this.WelcomeWizardPage.DescriptionText = "This wizard will help you to install host(s) remotely.";
            this.WelcomeWizardPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.WelcomeWizardPage.Name = "WelcomeWizardPage";
            this.WelcomeWizardPage.Size = new System.Drawing.Size(646, 372);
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
            this.labelControl1.Text = "To continue creating the Dataset press next button.";
            // 
            // lblWelcome
            // 
            this.lblWelcome.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWelcome.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblWelcome.Location = new System.Drawing.Point(0, 5);
            this.lblWelcome.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(646, 32);
            this.lblWelcome.TabIndex = 26;
            this.lblWelcome.Text = "Welcome to the Remote Host Installation wizard. This wizard will guide you to ins" +
                "tall or uninstall the SMHV product in Standalone as well as cluster nodes by gui" +
                "ding through a series of simple steps.";
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureEdit2.EditValue = ((object)(resources.GetObject("pictureEdit2.EditValue")));
            this.pictureEdit2.Location = new System.Drawing.Point(0, 0);
            this.pictureEdit2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Properties.AllowFocused = false;
            this.pictureEdit2.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit2.Properties.PictureAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.pictureEdit2.Properties.ShowMenu = false;
            this.pictureEdit2.Size = new System.Drawing.Size(646, 372);
            this.pictureEdit2.TabIndex = 1;
            // 
            // CredentailWizardPage
            // 
            this.CredentailWizardPage.Controls.Add(this.txtSDWPort);
            this.CredentailWizardPage.Controls.Add(this.labelControl11);
            this.CredentailWizardPage.Controls.Add(this.txtInstallLocation);
            this.CredentailWizardPage.Controls.Add(this.lblInstallLocation);
            this.CredentailWizardPage.Controls.Add(this.txtSDWLicense);
            this.CredentailWizardPage.Controls.Add(this.lblSDWLicense);
            this.CredentailWizardPage.Controls.Add(this.radioGroupStorgeLicense);
            this.CredentailWizardPage.Controls.Add(this.txtConfirmPassword);
            this.CredentailWizardPage.Controls.Add(this.lblConfirmPassword);
            this.CredentailWizardPage.Controls.Add(this.radioGrpInstUnInst);
            this.CredentailWizardPage.Controls.Add(this.btnBrowse);
            this.CredentailWizardPage.Controls.Add(this.txtSMHVLicense);
            this.CredentailWizardPage.Controls.Add(this.lblSMHVLicense);
            this.CredentailWizardPage.Controls.Add(this.txtPassword);
            this.CredentailWizardPage.Controls.Add(this.txtUserName);
            this.CredentailWizardPage.Controls.Add(this.txtSMHVPort);
            this.CredentailWizardPage.Controls.Add(this.textHostName);
            this.CredentailWizardPage.Controls.Add(this.lblPassword);
            this.CredentailWizardPage.Controls.Add(this.lblUserName);
            this.CredentailWizardPage.Controls.Add(this.lblPort);
            this.CredentailWizardPage.Controls.Add(this.lblHostName);
            this.CredentailWizardPage.Controls.Add(this.labelControl3);
            this.CredentailWizardPage.DescriptionText = "Enter the credential details.";
            this.CredentailWizardPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CredentailWizardPage.Name = "CredentailWizardPage";
            this.CredentailWizardPage.Size = new System.Drawing.Size(646, 372);
            this.CredentailWizardPage.Text = "Host Details";
            this.CredentailWizardPage.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.CredentailWizardPage_PageValidating);
            // 
            // txtSDWPort
            // 
            this.txtSDWPort.EditValue = "808";
            this.txtSDWPort.Location = new System.Drawing.Point(354, 123);
            this.txtSDWPort.Name = "txtSDWPort";
            this.txtSDWPort.Size = new System.Drawing.Size(67, 20);
            this.txtSDWPort.TabIndex = 2;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl11.Location = new System.Drawing.Point(247, 126);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(80, 14);
            this.labelControl11.TabIndex = 29;
            this.labelControl11.Text = "SnapDrive Port";
            // 
            // txtInstallLocation
            // 
            this.txtInstallLocation.EditValue = "";
            this.txtInstallLocation.Location = new System.Drawing.Point(130, 159);
            this.txtInstallLocation.Name = "txtInstallLocation";
            this.txtInstallLocation.Size = new System.Drawing.Size(291, 20);
            this.txtInstallLocation.TabIndex = 3;
            // 
            // lblInstallLocation
            // 
            this.lblInstallLocation.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblInstallLocation.Location = new System.Drawing.Point(24, 162);
            this.lblInstallLocation.Name = "lblInstallLocation";
            this.lblInstallLocation.Size = new System.Drawing.Size(82, 14);
            this.lblInstallLocation.TabIndex = 26;
            this.lblInstallLocation.Text = "Install Location";
            // 
            // txtSDWLicense
            // 
            this.txtSDWLicense.EditValue = "";
            this.txtSDWLicense.Location = new System.Drawing.Point(130, 233);
            this.txtSDWLicense.Name = "txtSDWLicense";
            this.txtSDWLicense.Size = new System.Drawing.Size(292, 20);
            this.txtSDWLicense.TabIndex = 5;
            // 
            // lblSDWLicense
            // 
            this.lblSDWLicense.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblSDWLicense.Location = new System.Drawing.Point(24, 236);
            this.lblSDWLicense.Name = "lblSDWLicense";
            this.lblSDWLicense.Size = new System.Drawing.Size(93, 14);
            this.lblSDWLicense.TabIndex = 25;
            this.lblSDWLicense.Text = "SDW License Key";
            // 
            // radioGroupStorgeLicense
            // 
            this.radioGroupStorgeLicense.Location = new System.Drawing.Point(248, 48);
            this.radioGroupStorgeLicense.Name = "radioGroupStorgeLicense";
            this.radioGroupStorgeLicense.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "PerServer"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "PerStorage")});
            this.radioGroupStorgeLicense.Size = new System.Drawing.Size(184, 22);
            this.radioGroupStorgeLicense.TabIndex = 23;
            this.radioGroupStorgeLicense.SelectedIndexChanged += new System.EventHandler(this.radioGroupStorgeLicense_SelectedIndexChanged);
            // 
            // txtConfirmPassword
            // 
            this.txtConfirmPassword.Location = new System.Drawing.Point(130, 344);
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.Properties.UseSystemPasswordChar = true;
            this.txtConfirmPassword.Size = new System.Drawing.Size(292, 20);
            this.txtConfirmPassword.TabIndex = 8;
            // 
            // lblConfirmPassword
            // 
            this.lblConfirmPassword.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblConfirmPassword.Location = new System.Drawing.Point(22, 347);
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.Size = new System.Drawing.Size(97, 14);
            this.lblConfirmPassword.TabIndex = 22;
            this.lblConfirmPassword.Text = "Confirm Password";
            // 
            // radioGrpInstUnInst
            // 
            this.radioGrpInstUnInst.Location = new System.Drawing.Point(59, 48);
            this.radioGrpInstUnInst.Name = "radioGrpInstUnInst";
            this.radioGrpInstUnInst.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Install"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Uninstall")});
            this.radioGrpInstUnInst.Size = new System.Drawing.Size(164, 22);
            this.radioGrpInstUnInst.TabIndex = 21;
            this.radioGrpInstUnInst.SelectedIndexChanged += new System.EventHandler(this.radioGrpInstUnInst_SelectedIndexChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(436, 88);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 20;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtSMHVLicense
            // 
            this.txtSMHVLicense.EditValue = "";
            this.txtSMHVLicense.Location = new System.Drawing.Point(130, 196);
            this.txtSMHVLicense.Name = "txtSMHVLicense";
            this.txtSMHVLicense.Size = new System.Drawing.Size(292, 20);
            this.txtSMHVLicense.TabIndex = 4;
            // 
            // lblSMHVLicense
            // 
            this.lblSMHVLicense.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblSMHVLicense.Location = new System.Drawing.Point(23, 199);
            this.lblSMHVLicense.Name = "lblSMHVLicense";
            this.lblSMHVLicense.Size = new System.Drawing.Size(98, 14);
            this.lblSMHVLicense.TabIndex = 18;
            this.lblSMHVLicense.Text = "SMHV License Key";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(130, 307);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.UseSystemPasswordChar = true;
            this.txtPassword.Size = new System.Drawing.Size(292, 20);
            this.txtPassword.TabIndex = 7;
            // 
            // txtUserName
            // 
            this.txtUserName.EditValue = "Domain\\UserName";
            this.txtUserName.Location = new System.Drawing.Point(130, 270);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(292, 20);
            this.txtUserName.TabIndex = 6;
            this.txtUserName.Enter += new System.EventHandler(this.txtUserName_Enter);
            this.txtUserName.Leave += new System.EventHandler(this.txtUserName_Leave);
            // 
            // txtSMHVPort
            // 
            this.txtSMHVPort.EditValue = "808";
            this.txtSMHVPort.Location = new System.Drawing.Point(131, 123);
            this.txtSMHVPort.Name = "txtSMHVPort";
            this.txtSMHVPort.Size = new System.Drawing.Size(67, 20);
            this.txtSMHVPort.TabIndex = 1;
            // 
            // textHostName
            // 
            this.textHostName.Location = new System.Drawing.Point(130, 89);
            this.textHostName.Name = "textHostName";
            this.textHostName.Size = new System.Drawing.Size(292, 20);
            this.textHostName.TabIndex = 0;
            // 
            // lblPassword
            // 
            this.lblPassword.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblPassword.Location = new System.Drawing.Point(23, 310);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(51, 14);
            this.lblPassword.TabIndex = 12;
            this.lblPassword.Text = "Password";
            // 
            // lblUserName
            // 
            this.lblUserName.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblUserName.Location = new System.Drawing.Point(23, 273);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(57, 14);
            this.lblUserName.TabIndex = 11;
            this.lblUserName.Text = "User Name";
            // 
            // lblPort
            // 
            this.lblPort.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblPort.Location = new System.Drawing.Point(24, 126);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(58, 14);
            this.lblPort.TabIndex = 10;
            this.lblPort.Text = "SMHV Port";
            // 
            // lblHostName
            // 
            this.lblHostName.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblHostName.Location = new System.Drawing.Point(23, 92);
            this.lblHostName.Name = "lblHostName";
            this.lblHostName.Size = new System.Drawing.Size(74, 14);
            this.lblHostName.TabIndex = 9;
            this.lblHostName.Text = "Host Name/IP";
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Location = new System.Drawing.Point(0, 5);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(614, 28);
            this.labelControl3.TabIndex = 5;
            this.labelControl3.Text = "Please enter the credentails. Remote install will discover cluster node(s) and do" +
                " the installation on cluster node(s).";
            // 
            // SummaryWizardPage
            // 
            this.SummaryWizardPage.Controls.Add(this.lblClusterQuery);
            this.SummaryWizardPage.Controls.Add(this.progressBarCtrl);
            this.SummaryWizardPage.Controls.Add(this.SummaryDetailsGrid);
            this.SummaryWizardPage.Controls.Add(this.SummaryLabel);
            this.SummaryWizardPage.DescriptionText = "Selected Host attributes.";
            this.SummaryWizardPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SummaryWizardPage.Name = "SummaryWizardPage";
            this.SummaryWizardPage.Size = new System.Drawing.Size(646, 372);
            this.SummaryWizardPage.Text = "Summary";
            // 
            // lblClusterQuery
            // 
            this.lblClusterQuery.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblClusterQuery.Location = new System.Drawing.Point(3, 351);
            this.lblClusterQuery.Name = "lblClusterQuery";
            this.lblClusterQuery.Size = new System.Drawing.Size(168, 14);
            this.lblClusterQuery.TabIndex = 33;
            this.lblClusterQuery.Text = "Querying Cluster in progress... ";
            // 
            // progressBarCtrl
            // 
            this.progressBarCtrl.EditValue = "Querying Cluster in progress... ";
            this.progressBarCtrl.Location = new System.Drawing.Point(190, 349);
            this.progressBarCtrl.MaximumSize = new System.Drawing.Size(182, 18);
            this.progressBarCtrl.Name = "progressBarCtrl";
            this.progressBarCtrl.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.progressBarCtrl.Size = new System.Drawing.Size(182, 18);
            this.progressBarCtrl.TabIndex = 32;
            // 
            // SummaryDetailsGrid
            // 
            this.SummaryDetailsGrid.Cursor = System.Windows.Forms.Cursors.Arrow;
            // 
            // SummaryDetailsGrid.EmbeddedNavigator
            // 
            this.SummaryDetailsGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SummaryDetailsGrid.Location = new System.Drawing.Point(0, 68);
            this.SummaryDetailsGrid.LookAndFeel.SkinName = "iMaginary";
            this.SummaryDetailsGrid.MainView = this.SummaryDetailsGridView;
            this.SummaryDetailsGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SummaryDetailsGrid.Name = "SummaryDetailsGrid";
            this.SummaryDetailsGrid.Size = new System.Drawing.Size(632, 255);
            this.SummaryDetailsGrid.TabIndex = 25;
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
            // SummaryLabel
            // 
            this.SummaryLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SummaryLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.SummaryLabel.Location = new System.Drawing.Point(0, 10);
            this.SummaryLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SummaryLabel.Name = "SummaryLabel";
            this.SummaryLabel.Size = new System.Drawing.Size(632, 28);
            this.SummaryLabel.TabIndex = 21;
            this.SummaryLabel.Text = "You have completed the remote host wizard with the following summary. To start" +
                " the process please press the Next button . You will be able to view the results" +
                " of the operation in a status window.";
            // 
            // StatusWizardPage
            // 
            this.StatusWizardPage.Controls.Add(this.lblAddHostSuccess);
            this.StatusWizardPage.Controls.Add(this.lblStatusProgress);
            this.StatusWizardPage.Controls.Add(this.progressBarInstallStatus);
            this.StatusWizardPage.Controls.Add(this.layoutControl4);
            this.StatusWizardPage.DescriptionText = "Status page displays the status of the operation.";
            this.StatusWizardPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.StatusWizardPage.Name = "StatusWizardPage";
            this.StatusWizardPage.Size = new System.Drawing.Size(646, 372);
            this.StatusWizardPage.Text = "Status";
            // 
            // lblAddHostSuccess
            // 
            this.lblAddHostSuccess.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblAddHostSuccess.Location = new System.Drawing.Point(200, 179);
            this.lblAddHostSuccess.Name = "lblAddHostSuccess";
            this.lblAddHostSuccess.Size = new System.Drawing.Size(128, 14);
            this.lblAddHostSuccess.TabIndex = 38;
            this.lblAddHostSuccess.Text = "Host added successfully";
            this.lblAddHostSuccess.Visible = false;
            // 
            // lblStatusProgress
            // 
            this.lblStatusProgress.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblStatusProgress.Location = new System.Drawing.Point(176, 352);
            this.lblStatusProgress.Name = "lblStatusProgress";
            this.lblStatusProgress.Size = new System.Drawing.Size(138, 14);
            this.lblStatusProgress.TabIndex = 37;
            this.lblStatusProgress.Text = "Installation in progress... ";
            this.lblStatusProgress.Visible = false;
            // 
            // progressBarInstallStatus
            // 
            this.progressBarInstallStatus.EditValue = "Installation  in progress... ";
            this.progressBarInstallStatus.Location = new System.Drawing.Point(340, 350);
            this.progressBarInstallStatus.MaximumSize = new System.Drawing.Size(182, 18);
            this.progressBarInstallStatus.Name = "progressBarInstallStatus";
            this.progressBarInstallStatus.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.progressBarInstallStatus.Size = new System.Drawing.Size(176, 18);
            this.progressBarInstallStatus.TabIndex = 36;
            this.progressBarInstallStatus.Visible = false;
            // 
            // layoutControl4
            // 
            this.layoutControl4.Controls.Add(this.treeViewStatus);
            this.layoutControl4.Controls.Add(this.lblStatusHeaderText);
            this.layoutControl4.Location = new System.Drawing.Point(0, 0);
            this.layoutControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControl4.Name = "layoutControl4";
            this.layoutControl4.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(604, 255, 250, 350);
            this.layoutControl4.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl4.OptionsView.UseSkinIndents = false;
            this.layoutControl4.Root = this.layoutControlGroup4;
            this.layoutControl4.Size = new System.Drawing.Size(639, 343);
            this.layoutControl4.TabIndex = 3;
            this.layoutControl4.Text = "layoutControl4";
            // 
            // treeViewStatus
            // 
            this.treeViewStatus.ImageIndex = 0;
            this.treeViewStatus.ImageList = this.imageListStatus;
            this.treeViewStatus.Location = new System.Drawing.Point(5, 43);
            this.treeViewStatus.Name = "treeViewStatus";
            this.treeViewStatus.SelectedImageIndex = 0;
            this.treeViewStatus.Size = new System.Drawing.Size(629, 295);
            this.treeViewStatus.TabIndex = 21;
            this.treeViewStatus.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewStatus_NodeMouseDoubleClick);
            // 
            // imageListStatus
            // 
            this.imageListStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStatus.ImageStream")));
            this.imageListStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListStatus.Images.SetKeyName(0, "busy.png");
            this.imageListStatus.Images.SetKeyName(1, "Check.png");
            this.imageListStatus.Images.SetKeyName(2, "ErrorMessage.png");
            this.imageListStatus.Images.SetKeyName(3, "hosts.PNG");
            // 
            // lblStatusHeaderText
            // 
            this.lblStatusHeaderText.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusHeaderText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblStatusHeaderText.Location = new System.Drawing.Point(5, 5);
            this.lblStatusHeaderText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblStatusHeaderText.Name = "lblStatusHeaderText";
            this.lblStatusHeaderText.Size = new System.Drawing.Size(629, 28);
            this.lblStatusHeaderText.StyleController = this.layoutControl4;
            this.lblStatusHeaderText.TabIndex = 20;
            this.lblStatusHeaderText.Text = "This page displays the status of the operation. The Close button is enabled afte" +
                "r all host installations are completed. The install report will give you the inst" +
                "all operation details. \r\n";
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup4.GroupBordersVisible = false;
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6,
            this.layoutControlTreeview});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup4.Name = "layoutControlGroup3";
            this.layoutControlGroup4.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup4.Size = new System.Drawing.Size(639, 343);
            this.layoutControlGroup4.Text = "layoutControlGroup3";
            this.layoutControlGroup4.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.lblStatusHeaderText;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem6.Name = "layoutControlItem7";
            this.layoutControlItem6.Size = new System.Drawing.Size(639, 38);
            this.layoutControlItem6.Text = "layoutControlItem7";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlTreeview
            // 
            this.layoutControlTreeview.Control = this.treeViewStatus;
            this.layoutControlTreeview.CustomizationFormText = "layoutControlItem1";
            this.layoutControlTreeview.Location = new System.Drawing.Point(0, 38);
            this.layoutControlTreeview.Name = "layoutControlItem1";
            this.layoutControlTreeview.Size = new System.Drawing.Size(639, 305);
            this.layoutControlTreeview.Text = "layoutControlItem1";
            this.layoutControlTreeview.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlTreeview.TextToControlDistance = 0;
            this.layoutControlTreeview.TextVisible = false;
            // 
            // AddHostWizardPage
            // 
            this.AddHostWizardPage.Controls.Add(this.txtAddHostConfirmPwd);
            this.AddHostWizardPage.Controls.Add(this.labelControl4);
            this.AddHostWizardPage.Controls.Add(this.txtAddHostPwd);
            this.AddHostWizardPage.Controls.Add(this.txtAddHostUserName);
            this.AddHostWizardPage.Controls.Add(this.labelControl8);
            this.AddHostWizardPage.Controls.Add(this.labelControl9);
            this.AddHostWizardPage.Controls.Add(this.grpX64);
            this.AddHostWizardPage.Controls.Add(this.labelControl2);
            this.AddHostWizardPage.Controls.Add(this.btnBrowseAddHost);
            this.AddHostWizardPage.Controls.Add(this.txtAddSMHVPort);
            this.AddHostWizardPage.Controls.Add(this.txtAddHostName);
            this.AddHostWizardPage.Controls.Add(this.labelControl5);
            this.AddHostWizardPage.Controls.Add(this.labelControl6);
            this.AddHostWizardPage.DescriptionText = "Enter Host informtion.";
            this.AddHostWizardPage.Name = "AddHostWizardPage";
            this.AddHostWizardPage.Size = new System.Drawing.Size(646, 372);
            this.AddHostWizardPage.Text = "Add Host";
            this.AddHostWizardPage.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.configureHostWizard_PageValidating);
            // 
            // txtAddHostConfirmPwd
            // 
            this.txtAddHostConfirmPwd.Location = new System.Drawing.Point(122, 213);
            this.txtAddHostConfirmPwd.Name = "txtAddHostConfirmPwd";
            this.txtAddHostConfirmPwd.Properties.UseSystemPasswordChar = true;
            this.txtAddHostConfirmPwd.Size = new System.Drawing.Size(292, 20);
            this.txtAddHostConfirmPwd.TabIndex = 5;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl4.Location = new System.Drawing.Point(15, 217);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(97, 14);
            this.labelControl4.TabIndex = 38;
            this.labelControl4.Text = "Confirm Password";
            // 
            // txtAddHostPwd
            // 
            this.txtAddHostPwd.Location = new System.Drawing.Point(122, 174);
            this.txtAddHostPwd.Name = "txtAddHostPwd";
            this.txtAddHostPwd.Properties.UseSystemPasswordChar = true;
            this.txtAddHostPwd.Size = new System.Drawing.Size(292, 20);
            this.txtAddHostPwd.TabIndex = 4;
            // 
            // txtAddHostUserName
            // 
            this.txtAddHostUserName.EditValue = "Domain\\UserName";
            this.txtAddHostUserName.Location = new System.Drawing.Point(122, 135);
            this.txtAddHostUserName.Name = "txtAddHostUserName";
            this.txtAddHostUserName.Size = new System.Drawing.Size(292, 20);
            this.txtAddHostUserName.TabIndex = 3;
            this.txtAddHostUserName.Enter += new System.EventHandler(this.txtAddHostUserName_Enter);
            this.txtAddHostUserName.Leave += new System.EventHandler(this.txtAddHostUserName_Leave);
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl8.Location = new System.Drawing.Point(15, 174);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(51, 14);
            this.labelControl8.TabIndex = 37;
            this.labelControl8.Text = "Password";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl9.Location = new System.Drawing.Point(15, 137);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(57, 14);
            this.labelControl9.TabIndex = 36;
            this.labelControl9.Text = "User Name";
            // 
            // grpX64
            // 
            this.grpX64.Controls.Add(this.btnSDWMSIBrowse);
            this.grpX64.Controls.Add(this.lblSDWMsi);
            this.grpX64.Controls.Add(this.txtX64SDWMSIlocation);
            this.grpX64.Controls.Add(this.labelControl7);
            this.grpX64.Controls.Add(this.btnMSIBrowse);
            this.grpX64.Controls.Add(this.lblSMHVMsi);
            this.grpX64.Controls.Add(this.txtX64SMHVMSIlocation);
            this.grpX64.Location = new System.Drawing.Point(15, 237);
            this.grpX64.Name = "grpX64";
            this.grpX64.Size = new System.Drawing.Size(505, 132);
            this.grpX64.TabIndex = 32;
            this.grpX64.TabStop = false;
            this.grpX64.Visible = false;
            // 
            // btnSDWMSIBrowse
            // 
            this.btnSDWMSIBrowse.Location = new System.Drawing.Point(404, 60);
            this.btnSDWMSIBrowse.Name = "btnSDWMSIBrowse";
            this.btnSDWMSIBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnSDWMSIBrowse.TabIndex = 33;
            this.btnSDWMSIBrowse.Text = "Browse...";
            this.btnSDWMSIBrowse.Click += new System.EventHandler(this.btnSDWMSIBrowse_Click);
            // 
            // lblSDWMsi
            // 
            this.lblSDWMsi.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblSDWMsi.Location = new System.Drawing.Point(7, 64);
            this.lblSDWMsi.Name = "lblSDWMsi";
            this.lblSDWMsi.Size = new System.Drawing.Size(125, 14);
            this.lblSDWMsi.TabIndex = 34;
            this.lblSDWMsi.Text = "x64 SDW MSI Location";
            // 
            // txtX64SDWMSIlocation
            // 
            this.txtX64SDWMSIlocation.Location = new System.Drawing.Point(143, 61);
            this.txtX64SDWMSIlocation.Name = "txtX64SDWMSIlocation";
            this.txtX64SDWMSIlocation.Size = new System.Drawing.Size(236, 20);
            this.txtX64SDWMSIlocation.TabIndex = 32;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl7.Location = new System.Drawing.Point(6, 22);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(480, 28);
            this.labelControl7.TabIndex = 31;
            this.labelControl7.Text = "This machine has detected x86 installation. if you would like to push x64 instal" +
                "lation to remote node(s), please browse the x64 msi location";
            // 
            // btnMSIBrowse
            // 
            this.btnMSIBrowse.Location = new System.Drawing.Point(404, 92);
            this.btnMSIBrowse.Name = "btnMSIBrowse";
            this.btnMSIBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnMSIBrowse.TabIndex = 3;
            this.btnMSIBrowse.Text = "Browse...";
            this.btnMSIBrowse.Click += new System.EventHandler(this.btnMSIBrowse_Click);
            // 
            // lblSMHVMsi
            // 
            this.lblSMHVMsi.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblSMHVMsi.Location = new System.Drawing.Point(7, 96);
            this.lblSMHVMsi.Name = "lblSMHVMsi";
            this.lblSMHVMsi.Size = new System.Drawing.Size(130, 14);
            this.lblSMHVMsi.TabIndex = 29;
            this.lblSMHVMsi.Text = "x64 SMHV MSI Location";
            // 
            // txtX64SMHVMSIlocation
            // 
            this.txtX64SMHVMSIlocation.Location = new System.Drawing.Point(143, 93);
            this.txtX64SMHVMSIlocation.Name = "txtX64SMHVMSIlocation";
            this.txtX64SMHVMSIlocation.Size = new System.Drawing.Size(236, 20);
            this.txtX64SMHVMSIlocation.TabIndex = 2;
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(4, 6);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(637, 16);
            this.labelControl2.TabIndex = 27;
            this.labelControl2.Text = "Select the host you want to manage by clicking the browse button or typing the se" +
                "rver name/IP.";
            // 
            // btnBrowseAddHost
            // 
            this.btnBrowseAddHost.Location = new System.Drawing.Point(428, 56);
            this.btnBrowseAddHost.Name = "btnBrowseAddHost";
            this.btnBrowseAddHost.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseAddHost.TabIndex = 1;
            this.btnBrowseAddHost.Text = "Browse...";
            this.btnBrowseAddHost.Click += new System.EventHandler(this.btnBrowseAddHost_Click);
            // 
            // txtAddSMHVPort
            // 
            this.txtAddSMHVPort.EditValue = "808";
            this.txtAddSMHVPort.Location = new System.Drawing.Point(122, 96);
            this.txtAddSMHVPort.Name = "txtAddSMHVPort";
            this.txtAddSMHVPort.Size = new System.Drawing.Size(67, 20);
            this.txtAddSMHVPort.TabIndex = 2;
            // 
            // txtAddHostName
            // 
            this.txtAddHostName.Location = new System.Drawing.Point(122, 57);
            this.txtAddHostName.Name = "txtAddHostName";
            this.txtAddHostName.Size = new System.Drawing.Size(292, 20);
            this.txtAddHostName.TabIndex = 0;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl5.Location = new System.Drawing.Point(15, 99);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(22, 14);
            this.labelControl5.TabIndex = 22;
            this.labelControl5.Text = "Port";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl6.Location = new System.Drawing.Point(15, 59);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(74, 14);
            this.labelControl6.TabIndex = 21;
            this.labelControl6.Text = "Host Name/IP";
            // 
            // VerifyPage
            // 
            this.VerifyPage.Controls.Add(this.lblSDWClientVersion);
            this.VerifyPage.Controls.Add(this.lblSDWClientText);
            this.VerifyPage.Controls.Add(this.ClusterDeatilsGrid);
            this.VerifyPage.Controls.Add(this.lblSMHVClientVersion);
            this.VerifyPage.Controls.Add(this.lblSMHVClientText);
            this.VerifyPage.Controls.Add(this.lblCheckPreviousInstall);
            this.VerifyPage.Controls.Add(this.progressPreviousInstall);
            this.VerifyPage.DescriptionText = "This page gives the details about cluster configuration and installation status" +
                "";
            this.VerifyPage.Name = "VerifyPage";
            this.VerifyPage.Size = new System.Drawing.Size(646, 372);
            this.VerifyPage.Text = "Verify Installation";
            // 
            // lblSDWClientVersion
            // 
            this.lblSDWClientVersion.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblSDWClientVersion.Location = new System.Drawing.Point(373, 8);
            this.lblSDWClientVersion.Name = "lblSDWClientVersion";
            this.lblSDWClientVersion.Size = new System.Drawing.Size(18, 14);
            this.lblSDWClientVersion.TabIndex = 42;
            this.lblSDWClientVersion.Text = "1.0";
            // 
            // lblSDWClientText
            // 
            this.lblSDWClientText.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblSDWClientText.Location = new System.Drawing.Point(239, 8);
            this.lblSDWClientText.Name = "lblSDWClientText";
            this.lblSDWClientText.Size = new System.Drawing.Size(117, 14);
            this.lblSDWClientText.TabIndex = 41;
            this.lblSDWClientText.Text = "SDW Client Version : ";
            // 
            // ClusterDeatilsGrid
            // 
            this.ClusterDeatilsGrid.Cursor = System.Windows.Forms.Cursors.Arrow;
            // 
            // ClusterDeatilsGrid.EmbeddedNavigator
            // 
            this.ClusterDeatilsGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ClusterDeatilsGrid.Location = new System.Drawing.Point(0, 37);
            this.ClusterDeatilsGrid.LookAndFeel.SkinName = "iMaginary";
            this.ClusterDeatilsGrid.MainView = this.ClusterDeatilsGridView;
            this.ClusterDeatilsGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ClusterDeatilsGrid.Name = "ClusterDeatilsGrid";
            this.ClusterDeatilsGrid.Size = new System.Drawing.Size(643, 298);
            this.ClusterDeatilsGrid.TabIndex = 40;
            this.ClusterDeatilsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ClusterDeatilsGridView});
            // 
            // ClusterDeatilsGridView
            // 
            this.ClusterDeatilsGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.Transparent;
            this.ClusterDeatilsGridView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.Transparent;
            this.ClusterDeatilsGridView.Appearance.EvenRow.BorderColor = System.Drawing.Color.White;
            this.ClusterDeatilsGridView.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.ClusterDeatilsGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.ClusterDeatilsGridView.Appearance.EvenRow.Options.UseBorderColor = true;
            this.ClusterDeatilsGridView.Appearance.EvenRow.Options.UseForeColor = true;
            this.ClusterDeatilsGridView.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(230)))), ((int)(((byte)(232)))));
            this.ClusterDeatilsGridView.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.ClusterDeatilsGridView.Appearance.OddRow.Options.UseBackColor = true;
            this.ClusterDeatilsGridView.Appearance.OddRow.Options.UseForeColor = true;
            this.ClusterDeatilsGridView.Appearance.RowSeparator.BackColor = System.Drawing.Color.Transparent;
            this.ClusterDeatilsGridView.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Transparent;
            this.ClusterDeatilsGridView.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Transparent;
            this.ClusterDeatilsGridView.Appearance.RowSeparator.Options.UseBackColor = true;
            this.ClusterDeatilsGridView.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.ClusterDeatilsGridView.Appearance.VertLine.BackColor = System.Drawing.Color.Transparent;
            this.ClusterDeatilsGridView.Appearance.VertLine.BackColor2 = System.Drawing.Color.Transparent;
            this.ClusterDeatilsGridView.Appearance.VertLine.BorderColor = System.Drawing.Color.Transparent;
            this.ClusterDeatilsGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.ClusterDeatilsGridView.Appearance.VertLine.Options.UseBorderColor = true;
            this.ClusterDeatilsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridName,
            this.gridSMHVInstPath,
            this.gridSMHVVersion,
            this.gridSMHVUpgrade,
            this.gridSDWInstPath,
            this.gridSDWVersion,
            this.gridSDWUpgrade});
            this.ClusterDeatilsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.ClusterDeatilsGridView.GridControl = this.ClusterDeatilsGrid;
            this.ClusterDeatilsGridView.Name = "ClusterDeatilsGridView";
            this.ClusterDeatilsGridView.OptionsBehavior.Editable = false;
            this.ClusterDeatilsGridView.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.ClusterDeatilsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.ClusterDeatilsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.ClusterDeatilsGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.ClusterDeatilsGridView.OptionsView.ShowDetailButtons = false;
            this.ClusterDeatilsGridView.OptionsView.ShowGroupPanel = false;
            this.ClusterDeatilsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.ClusterDeatilsGridView.OptionsView.ShowIndicator = false;
            this.ClusterDeatilsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridName
            // 
            this.gridName.Caption = "HostName";
            this.gridName.FieldName = "HostName";
            this.gridName.Name = "gridName";
            this.gridName.Visible = true;
            this.gridName.VisibleIndex = 0;
            this.gridName.Width = 105;
            // 
            // gridSMHVInstPath
            // 
            this.gridSMHVInstPath.Caption = "SMHV Path";
            this.gridSMHVInstPath.FieldName = "SMHVInstallPath";
            this.gridSMHVInstPath.Name = "gridSMHVInstPath";
            this.gridSMHVInstPath.Visible = true;
            this.gridSMHVInstPath.VisibleIndex = 1;
            this.gridSMHVInstPath.Width = 100;
            // 
            // gridSMHVVersion
            // 
            this.gridSMHVVersion.Caption = "SMHV Version";
            this.gridSMHVVersion.FieldName = "SMHVVersion";
            this.gridSMHVVersion.Name = "gridSMHVVersion";
            this.gridSMHVVersion.Visible = true;
            this.gridSMHVVersion.VisibleIndex = 2;
            this.gridSMHVVersion.Width = 60;
            // 
            // gridSMHVUpgrade
            // 
            this.gridSMHVUpgrade.Caption = "SMHV Upgrade";
            this.gridSMHVUpgrade.FieldName = "SMHVUpgrade";
            this.gridSMHVUpgrade.Name = "gridSMHVUpgrade";
            this.gridSMHVUpgrade.Visible = true;
            this.gridSMHVUpgrade.VisibleIndex = 3;
            this.gridSMHVUpgrade.Width = 60;
            // 
            // gridSDWInstPath
            // 
            this.gridSDWInstPath.Caption = "SDW Path";
            this.gridSDWInstPath.FieldName = "SDWInstallPath";
            this.gridSDWInstPath.Name = "gridSDWInstPath";
            this.gridSDWInstPath.Visible = true;
            this.gridSDWInstPath.VisibleIndex = 4;
            this.gridSDWInstPath.Width = 100;
            // 
            // gridSDWVersion
            // 
            this.gridSDWVersion.Caption = "SDW Version";
            this.gridSDWVersion.FieldName = "SDWVersion";
            this.gridSDWVersion.Name = "gridSDWVersion";
            this.gridSDWVersion.Visible = true;
            this.gridSDWVersion.VisibleIndex = 5;
            this.gridSDWVersion.Width = 60;
            // 
            // gridSDWUpgrade
            // 
            this.gridSDWUpgrade.Caption = "SDW Upgrade";
            this.gridSDWUpgrade.FieldName = "SDWUpgrade";
            this.gridSDWUpgrade.Name = "gridSDWUpgrade";
            this.gridSDWUpgrade.Visible = true;
            this.gridSDWUpgrade.VisibleIndex = 6;
            this.gridSDWUpgrade.Width = 60;
            // 
            // lblSMHVClientVersion
            // 
            this.lblSMHVClientVersion.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblSMHVClientVersion.Location = new System.Drawing.Point(137, 8);
            this.lblSMHVClientVersion.Name = "lblSMHVClientVersion";
            this.lblSMHVClientVersion.Size = new System.Drawing.Size(18, 14);
            this.lblSMHVClientVersion.TabIndex = 39;
            this.lblSMHVClientVersion.Text = "1.0";
            // 
            // lblSMHVClientText
            // 
            this.lblSMHVClientText.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblSMHVClientText.Location = new System.Drawing.Point(3, 8);
            this.lblSMHVClientText.Name = "lblSMHVClientText";
            this.lblSMHVClientText.Size = new System.Drawing.Size(122, 14);
            this.lblSMHVClientText.TabIndex = 38;
            this.lblSMHVClientText.Text = "SMHV Client Version : ";
            // 
            // lblCheckPreviousInstall
            // 
            this.lblCheckPreviousInstall.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblCheckPreviousInstall.Location = new System.Drawing.Point(12, 344);
            this.lblCheckPreviousInstall.Name = "lblCheckPreviousInstall";
            this.lblCheckPreviousInstall.Size = new System.Drawing.Size(184, 14);
            this.lblCheckPreviousInstall.TabIndex = 37;
            this.lblCheckPreviousInstall.Text = "Verifying cluster configurations... ";
            this.lblCheckPreviousInstall.Visible = false;
            // 
            // progressPreviousInstall
            // 
            this.progressPreviousInstall.EditValue = "Checking for Previous installations... ";
            this.progressPreviousInstall.Location = new System.Drawing.Point(265, 342);
            this.progressPreviousInstall.MaximumSize = new System.Drawing.Size(182, 18);
            this.progressPreviousInstall.Name = "progressPreviousInstall";
            this.progressPreviousInstall.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.progressPreviousInstall.Size = new System.Drawing.Size(182, 18);
            this.progressPreviousInstall.TabIndex = 36;
            this.progressPreviousInstall.Visible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.treeViewStatus;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 38);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(543, 308);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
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
            // RemoteHostMgmtWizard
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(831, 480);
            this.Controls.Add(this.SMWizardControl1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RemoteHostMgmtWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Host Install Wizard";
            ((System.ComponentModel.ISupportInitialize)(this.SMWizardControl1)).EndInit();
            this.SMWizardControl1.ResumeLayout(false);
            this.WelcomeWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            this.CredentailWizardPage.ResumeLayout(false);
            this.CredentailWizardPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSDWPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInstallLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSDWLicense.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupStorgeLicense.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGrpInstUnInst.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSMHVLicense.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSMHVPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textHostName.Properties)).EndInit();
            this.SummaryWizardPage.ResumeLayout(false);
            this.SummaryWizardPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarCtrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGridView)).EndInit();
            this.StatusWizardPage.ResumeLayout(false);
            this.StatusWizardPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarInstallStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).EndInit();
            this.layoutControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTreeview)).EndInit();
            this.AddHostWizardPage.ResumeLayout(false);
            this.AddHostWizardPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddHostConfirmPwd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddHostPwd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddHostUserName.Properties)).EndInit();
            this.grpX64.ResumeLayout(false);
            this.grpX64.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtX64SDWMSIlocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtX64SMHVMSIlocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddSMHVPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddHostName.Properties)).EndInit();
            this.VerifyPage.ResumeLayout(false);
            this.VerifyPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ClusterDeatilsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClusterDeatilsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressPreviousInstall.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
