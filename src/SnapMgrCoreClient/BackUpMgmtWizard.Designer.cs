namespace SnapMgrCoreClient
{
    partial class BackUpMgmtWizard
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackUpMgmtWizard));
            this.SMWizardControl1 = new SnapMgrCoreClient.SMWizardControl();
            this.WelcomeWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.WizardWelcomeLabel = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.RetentionPolicyWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.protectionPolicyCtrl1 = new SnapMgrCoreClient.ProtectionPolicyCtrl();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.BackupOptionsWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.protectionOptionsCtrl1 = new SnapMgrCoreClient.ProtectionOptionsCtrl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.SecondaryOptionsWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.groupControl10 = new DevExpress.XtraEditors.GroupControl();
            this.secondaryOptionsControl1 = new SnapMgrCoreClient.SecondaryOptionsControl();
            this.SummaryWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.layoutControl3 = new DevExpress.XtraLayout.LayoutControl();
            this.script = new DevExpress.XtraEditors.SimpleButton();
            this.SummaryDetailsGrid = new DevExpress.XtraGrid.GridControl();
            this.SummaryDetailsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.StatusWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.layoutControl4 = new DevExpress.XtraLayout.LayoutControl();
            this.operationStatusControl1 = new SnapMgrCoreClient.OperationStatusControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.PolicyNameWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.DistributedBackupLabel = new DevExpress.XtraEditors.LabelControl();
            this.distributedBackupCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.BackupTypeComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.BackupNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.BackupNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.PolicyNameTextEditBox = new DevExpress.XtraEditors.MRUEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.DatasetNamePage = new DevExpress.XtraWizard.WizardPage();
            this.DatasetName = new DevExpress.XtraEditors.MRUEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.ErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.SMWizardControl1)).BeginInit();
            this.SMWizardControl1.SuspendLayout();
            this.WelcomeWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            this.RetentionPolicyWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.BackupOptionsWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.SecondaryOptionsWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl10)).BeginInit();
            this.groupControl10.SuspendLayout();
            this.SummaryWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).BeginInit();
            this.layoutControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            this.StatusWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).BeginInit();
            this.layoutControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            this.PolicyNameWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.distributedBackupCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackupTypeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackupNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolicyNameTextEditBox.Properties)).BeginInit();
            this.DatasetNamePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DatasetName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // SMWizardControl1
            // 
            this.SMWizardControl1.AllowPagePadding = false;
            this.SMWizardControl1.AllowTransitionAnimation = false;
            this.SMWizardControl1.CancelText = "&Cancel";
            this.SMWizardControl1.Controls.Add(this.WelcomeWizardPage);
            this.SMWizardControl1.Controls.Add(this.RetentionPolicyWizardPage);
            this.SMWizardControl1.Controls.Add(this.BackupOptionsWizardPage);
            this.SMWizardControl1.Controls.Add(this.SecondaryOptionsWizardPage);
            this.SMWizardControl1.Controls.Add(this.SummaryWizardPage);
            this.SMWizardControl1.Controls.Add(this.StatusWizardPage);
            this.SMWizardControl1.Controls.Add(this.PolicyNameWizardPage);
            this.SMWizardControl1.Controls.Add(this.DatasetNamePage);
            this.SMWizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SMWizardControl1.HeaderImage = ((System.Drawing.Image)(resources.GetObject("SMWizardControl1.HeaderImage")));
            this.SMWizardControl1.ItemsVisible = ItemsVisibility.Enabled;
            this.SMWizardControl1.Location = new System.Drawing.Point(0, 0);
            this.SMWizardControl1.LookAndFeel.SkinName = "iMaginary";
            this.SMWizardControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.SMWizardControl1.Name = "SMWizardControl1";
            this.SMWizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.WelcomeWizardPage,
            this.DatasetNamePage,
            this.PolicyNameWizardPage,
            this.RetentionPolicyWizardPage,
            this.BackupOptionsWizardPage,
            this.SecondaryOptionsWizardPage,
            this.SummaryWizardPage,
            this.StatusWizardPage});
            this.SMWizardControl1.Size = new System.Drawing.Size(731, 480);
            // 
            // WelcomeWizardPage
            // 
            this.WelcomeWizardPage.Controls.Add(this.WizardWelcomeLabel);
            this.WelcomeWizardPage.Controls.Add(this.pictureEdit2);
            this.WelcomeWizardPage.DescriptionText = "You can take an on-demand backup of a dataset.";
            this.WelcomeWizardPage.Name = "WelcomeWizardPage";
            this.WelcomeWizardPage.Size = new System.Drawing.Size(546, 372);
            this.WelcomeWizardPage.Text = "Welcome";
            // 
            // WizardWelcomeLabel
            // 
            this.WizardWelcomeLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WizardWelcomeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.WizardWelcomeLabel.Location = new System.Drawing.Point(3, 9);
            this.WizardWelcomeLabel.Name = "WizardWelcomeLabel";
            this.WizardWelcomeLabel.Size = new System.Drawing.Size(449, 48);
            this.WizardWelcomeLabel.TabIndex = 26;
            this.WizardWelcomeLabel.Text = "This wizard allows you to take an on-demand backup of the dataset. You can choose an existing protection policy or modify it based on your protection needs.";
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
            this.pictureEdit2.Size = new System.Drawing.Size(546, 372);
            this.pictureEdit2.TabIndex = 1;
            // 
            // RetentionPolicyWizardPage
            // 
            this.RetentionPolicyWizardPage.Controls.Add(this.layoutControl2);
            this.RetentionPolicyWizardPage.DescriptionText = "Specify the retention policy for the backup.";
            this.RetentionPolicyWizardPage.Name = "RetentionPolicyWizardPage";
            this.RetentionPolicyWizardPage.Size = new System.Drawing.Size(546, 372);
            this.RetentionPolicyWizardPage.Text = "Retention Policy";
            this.RetentionPolicyWizardPage.PageCommit += new System.EventHandler(this.RetentionPolicyWizardPage_PageCommit);
            // 
            // layoutControl2
            // 
            this.layoutControl2.Controls.Add(this.protectionPolicyCtrl1);
            this.layoutControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl2.Location = new System.Drawing.Point(0, 0);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl2.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl2.OptionsView.UseSkinIndents = false;
            this.layoutControl2.Root = this.layoutControlGroup2;
            this.layoutControl2.Size = new System.Drawing.Size(546, 372);
            this.layoutControl2.TabIndex = 0;
            this.layoutControl2.Text = "layoutControl2";
            // 
            // protectionPolicyCtrl1
            // 
            this.protectionPolicyCtrl1.Location = new System.Drawing.Point(5, 5);
            this.protectionPolicyCtrl1.Name = "protectionPolicyCtrl1";
            this.protectionPolicyCtrl1.Size = new System.Drawing.Size(536, 362);
            this.protectionPolicyCtrl1.TabIndex = 0;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup2.Size = new System.Drawing.Size(546, 372);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.protectionPolicyCtrl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(546, 372);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // BackupOptionsWizardPage
            // 
            this.BackupOptionsWizardPage.Controls.Add(this.layoutControl1);
            this.BackupOptionsWizardPage.DescriptionText = "You can choose to update SnapMirror, and specify pre-scripts and post-scripts for the backup.";
            this.BackupOptionsWizardPage.Name = "BackupOptionsWizardPage";
            this.BackupOptionsWizardPage.Size = new System.Drawing.Size(546, 372);
            this.BackupOptionsWizardPage.Text = "Backup Options";
            this.BackupOptionsWizardPage.PageCommit += new System.EventHandler(this.BackupOptionsWizardPage_PageCommit);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.protectionOptionsCtrl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.OptionsView.UseSkinIndents = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(546, 372);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // protectionOptionsCtrl1
            // 
            this.protectionOptionsCtrl1.Location = new System.Drawing.Point(5, 5);
            this.protectionOptionsCtrl1.Name = "protectionOptionsCtrl1";
            this.protectionOptionsCtrl1.Size = new System.Drawing.Size(536, 362);
            this.protectionOptionsCtrl1.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup2";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(546, 372);
            this.layoutControlGroup1.Text = "layoutControlGroup2";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.protectionOptionsCtrl1;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(546, 372);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // SecondaryOptionsWizardPage
            // 
            this.SecondaryOptionsWizardPage.Controls.Add(this.groupControl10);
            this.SecondaryOptionsWizardPage.DescriptionText = "This page allows you to configure SnapMirror and SnapVault updates to snapshots after a successful backup on primary storage. ";
            this.SecondaryOptionsWizardPage.Name = "SecondaryOptionsWizardPage";
            this.SecondaryOptionsWizardPage.Size = new System.Drawing.Size(546, 372);
            this.SecondaryOptionsWizardPage.Text = "Secondary Backup Options";
            this.SecondaryOptionsWizardPage.PageCommit += new System.EventHandler(this.SecondaryOptionsWizardPage_PageCommit);
            this.SecondaryOptionsWizardPage.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.SecondaryOptionsWizardPage_PageValidating);
            // 
            // groupControl10
            // 
            this.groupControl10.Controls.Add(this.secondaryOptionsControl1);
            this.groupControl10.Location = new System.Drawing.Point(0, 0);
            this.groupControl10.Name = "groupControl10";
            this.groupControl10.Size = new System.Drawing.Size(540, 300);
            this.groupControl10.TabIndex = 0;
            this.groupControl10.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // secondaryOptionsControl1
            // 
            this.secondaryOptionsControl1.Location = new System.Drawing.Point(0, 0);
            this.secondaryOptionsControl1.Name = "secondaryOptionsControl1";
            this.secondaryOptionsControl1.Size = new System.Drawing.Size(536, 362);
            this.secondaryOptionsControl1.TabIndex = 4;
            // 
            // SummaryWizardPage
            // 
            this.SummaryWizardPage.Controls.Add(this.layoutControl3);
            this.SummaryWizardPage.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.SummaryWizardPage.DescriptionText = "Summary page shows the dataset selected for backup along with policies applied.";
            this.SummaryWizardPage.Name = "SummaryWizardPage";
            this.SummaryWizardPage.Size = new System.Drawing.Size(546, 372);
            this.SummaryWizardPage.Text = "Summary";
            // 
            // layoutControl3
            // 
            this.layoutControl3.Controls.Add(this.script);
            this.layoutControl3.Controls.Add(this.SummaryDetailsGrid);
            this.layoutControl3.Controls.Add(this.labelControl4);
            this.layoutControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl3.Location = new System.Drawing.Point(0, 0);
            this.layoutControl3.Name = "layoutControl3";
            this.layoutControl3.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl3.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl3.OptionsView.UseSkinIndents = false;
            this.layoutControl3.Root = this.layoutControlGroup3;
            this.layoutControl3.Size = new System.Drawing.Size(546, 372);
            this.layoutControl3.TabIndex = 0;
            this.layoutControl3.Text = "layoutControl3";
            // 
            // script
            // 
            this.script.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.script.Location = new System.Drawing.Point(442, 345);
            this.script.Name = "script";
            this.script.Size = new System.Drawing.Size(99, 22);
            this.script.StyleController = this.layoutControl3;
            this.script.TabIndex = 1;
            this.script.Text = "&View Script";
            this.script.Click += new System.EventHandler(this.script_Click);
            // 
            // SummaryDetailsGrid
            // 
            this.SummaryDetailsGrid.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.SummaryDetailsGrid.Location = new System.Drawing.Point(5, 57);
            this.SummaryDetailsGrid.LookAndFeel.SkinName = "iMaginary";
            this.SummaryDetailsGrid.MainView = this.SummaryDetailsGridView;
            this.SummaryDetailsGrid.Name = "SummaryDetailsGrid";
            this.SummaryDetailsGrid.Size = new System.Drawing.Size(536, 278);
            this.SummaryDetailsGrid.TabIndex = 0;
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
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Location = new System.Drawing.Point(5, 5);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(536, 42);
            this.labelControl4.StyleController = this.layoutControl3;
            this.labelControl4.TabIndex = 20;
            this.labelControl4.Text = resources.GetString("labelControl4.Text");
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem7,
            this.layoutControlItem2,
            this.emptySpaceItem1,
            this.layoutControlItem4});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup3.Size = new System.Drawing.Size(546, 372);
            this.layoutControlGroup3.Text = "layoutControlGroup3";
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.labelControl4;
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(546, 52);
            this.layoutControlItem7.Text = "layoutControlItem7";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.SummaryDetailsGrid;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 52);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(546, 288);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 340);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(437, 32);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.script;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(437, 340);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(109, 32);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // StatusWizardPage
            // 
            this.StatusWizardPage.Controls.Add(this.layoutControl4);
            this.StatusWizardPage.DescriptionText = "Status page shows the status of the dataset backup.";
            this.StatusWizardPage.Name = "StatusWizardPage";
            this.StatusWizardPage.Size = new System.Drawing.Size(546, 372);
            this.StatusWizardPage.Text = "Status";
            // 
            // layoutControl4
            // 
            this.layoutControl4.Controls.Add(this.operationStatusControl1);
            this.layoutControl4.Controls.Add(this.labelControl11);
            this.layoutControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl4.Location = new System.Drawing.Point(0, 0);
            this.layoutControl4.Name = "layoutControl4";
            this.layoutControl4.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl4.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl4.OptionsView.UseSkinIndents = false;
            this.layoutControl4.Root = this.layoutControlGroup4;
            this.layoutControl4.Size = new System.Drawing.Size(546, 372);
            this.layoutControl4.TabIndex = 0;
            this.layoutControl4.Text = "layoutControl4";
            // 
            // operationStatusControl1
            // 
            this.operationStatusControl1.Location = new System.Drawing.Point(5, 43);
            this.operationStatusControl1.Name = "operationStatusControl1";
            this.operationStatusControl1.Size = new System.Drawing.Size(536, 324);
            this.operationStatusControl1.TabIndex = 0;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl11.Location = new System.Drawing.Point(5, 5);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(536, 28);
            this.labelControl11.StyleController = this.layoutControl4;
            this.labelControl11.TabIndex = 20;
            this.labelControl11.Text = "This page displays the progress of the dataset backup operation. You can also use the Jobs Management view to monitor the status of the backup.   ";
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup4.GroupBordersVisible = false;
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6,
            this.layoutControlItem9});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup4.Name = "layoutControlGroup3";
            this.layoutControlGroup4.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup4.Size = new System.Drawing.Size(546, 372);
            this.layoutControlGroup4.Text = "layoutControlGroup3";
            this.layoutControlGroup4.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.labelControl11;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem6.Name = "layoutControlItem7";
            this.layoutControlItem6.Size = new System.Drawing.Size(546, 38);
            this.layoutControlItem6.Text = "layoutControlItem7";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.operationStatusControl1;
            this.layoutControlItem9.CustomizationFormText = "layoutControlItem9";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 38);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(546, 334);
            this.layoutControlItem9.Text = "layoutControlItem9";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextToControlDistance = 0;
            this.layoutControlItem9.TextVisible = false;
            // 
            // PolicyNameWizardPage
            // 
            this.PolicyNameWizardPage.Controls.Add(this.DistributedBackupLabel);
            this.PolicyNameWizardPage.Controls.Add(this.distributedBackupCheckBox);
            this.PolicyNameWizardPage.Controls.Add(this.labelControl2);
            this.PolicyNameWizardPage.Controls.Add(this.pictureEdit1);
            this.PolicyNameWizardPage.Controls.Add(this.labelControl1);
            this.PolicyNameWizardPage.Controls.Add(this.BackupTypeComboBox);
            this.PolicyNameWizardPage.Controls.Add(this.BackupNameTextEdit);
            this.PolicyNameWizardPage.Controls.Add(this.labelControl6);
            this.PolicyNameWizardPage.Controls.Add(this.BackupNameLabel);
            this.PolicyNameWizardPage.Controls.Add(this.PolicyNameTextEditBox);
            this.PolicyNameWizardPage.Controls.Add(this.labelControl5);
            this.PolicyNameWizardPage.DescriptionText = "Select the backup and policy name for the on-demand backup.";
            this.PolicyNameWizardPage.Name = "PolicyNameWizardPage";
            this.PolicyNameWizardPage.Size = new System.Drawing.Size(546, 372);
            this.PolicyNameWizardPage.Text = "Backup  Name";
            this.PolicyNameWizardPage.PageCommit += new System.EventHandler(this.PolicyNameWizardPage_PageCommit);
            this.PolicyNameWizardPage.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.PolicyNameWizardPage_PageValidating);
            // 
            // DistributedBackupLabel
            // 
            this.DistributedBackupLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.DistributedBackupLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.DistributedBackupLabel.Location = new System.Drawing.Point(67, 278);
            this.DistributedBackupLabel.Name = "DistributedBackupLabel";
            this.DistributedBackupLabel.Size = new System.Drawing.Size(441, 56);
            this.DistributedBackupLabel.StyleController = this.layoutControl3;
            this.DistributedBackupLabel.TabIndex = 49;
            this.DistributedBackupLabel.Text = resources.GetString("DistributedBackupLabel.Text");
            this.DistributedBackupLabel.Visible = false;
            // 
            // distributedBackupCheckBox
            // 
            this.distributedBackupCheckBox.EditValue = true;
            this.distributedBackupCheckBox.Location = new System.Drawing.Point(26, 253);
            this.distributedBackupCheckBox.Name = "distributedBackupCheckBox";
            this.distributedBackupCheckBox.Properties.Caption = "&Enable Distributed Backup";
            this.distributedBackupCheckBox.Size = new System.Drawing.Size(417, 19);
            this.distributedBackupCheckBox.TabIndex = 46;
            this.distributedBackupCheckBox.Visible = false;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(67, 256);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(431, 56);
            this.labelControl2.StyleController = this.layoutControl3;
            this.labelControl2.TabIndex = 44;
            this.labelControl2.Text = resources.GetString("labelControl2.Text");
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Location = new System.Drawing.Point(13, 276);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Size = new System.Drawing.Size(63, 55);
            this.pictureEdit1.TabIndex = 45;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(29, 223);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(66, 13);
            this.labelControl1.TabIndex = 43;
            this.labelControl1.Text = "Backup type :";
            // 
            // BackupTypeComboBox
            // 
            this.BackupTypeComboBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.BackupTypeComboBox.Location = new System.Drawing.Point(116, 216);
            this.BackupTypeComboBox.Name = "BackupTypeComboBox";
            this.BackupTypeComboBox.Properties.AutoComplete = false;
            this.BackupTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.BackupTypeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.BackupTypeComboBox.Size = new System.Drawing.Size(330, 20);
            this.BackupTypeComboBox.TabIndex = 42;
            this.BackupTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.BackupTypeComboBox_SelectedIndexChanged);
            // 
            // BackupNameTextEdit
            // 
            this.BackupNameTextEdit.Location = new System.Drawing.Point(116, 120);
            this.BackupNameTextEdit.Name = "BackupNameTextEdit";
            this.BackupNameTextEdit.Properties.Mask.EditMask = "[A-Za-z0-9_-]*";
            this.BackupNameTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.BackupNameTextEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.BackupNameTextEdit.Size = new System.Drawing.Size(330, 20);
            this.BackupNameTextEdit.TabIndex = 0;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(29, 123);
            this.labelControl6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(70, 13);
            this.labelControl6.TabIndex = 22;
            this.labelControl6.Text = "Backup name :";
            // 
            // BackupNameLabel
            // 
            this.BackupNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BackupNameLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BackupNameLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.BackupNameLabel.Location = new System.Drawing.Point(0, 5);
            this.BackupNameLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BackupNameLabel.Name = "BackupNameLabel";
            this.BackupNameLabel.Size = new System.Drawing.Size(514, 70);
            this.BackupNameLabel.TabIndex = 21;
            this.BackupNameLabel.Text = resources.GetString("BackupNameLabel.Text");
            // 
            // PolicyNameTextEditBox
            // 
            this.PolicyNameTextEditBox.Location = new System.Drawing.Point(116, 168);
            this.PolicyNameTextEditBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PolicyNameTextEditBox.Name = "PolicyNameTextEditBox";
            this.PolicyNameTextEditBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PolicyNameTextEditBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.PolicyNameTextEditBox.Size = new System.Drawing.Size(330, 20);
            this.PolicyNameTextEditBox.TabIndex = 1;
            this.PolicyNameTextEditBox.SelectedIndexChanged += new System.EventHandler(this.PolicyNameTextEditBox_SelectedIndexChanged);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(29, 171);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(63, 13);
            this.labelControl5.TabIndex = 19;
            this.labelControl5.Text = "Policy name :";
            // 
            // DatasetNamePage
            // 
            this.DatasetNamePage.Controls.Add(this.DatasetName);
            this.DatasetNamePage.Controls.Add(this.labelControl8);
            this.DatasetNamePage.Controls.Add(this.labelControl7);
            this.DatasetNamePage.DescriptionText = "Choose a dataset.";
            this.DatasetNamePage.Name = "DatasetNamePage";
            this.DatasetNamePage.Size = new System.Drawing.Size(546, 372);
            this.DatasetNamePage.Text = "Dataset Name";
            this.DatasetNamePage.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.DatasetNamePage_PageValidating);
            // 
            // DatasetName
            // 
            this.DatasetName.Location = new System.Drawing.Point(119, 57);
            this.DatasetName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DatasetName.Name = "DatasetName";
            this.DatasetName.Properties.AllowRemoveMRUItems = false;
            this.DatasetName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DatasetName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.DatasetName.Size = new System.Drawing.Size(330, 20);
            this.DatasetName.TabIndex = 0;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(32, 60);
            this.labelControl8.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(74, 13);
            this.labelControl8.TabIndex = 23;
            this.labelControl8.Text = "Dataset name :";
            // 
            // labelControl7
            // 
            this.labelControl7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl7.Location = new System.Drawing.Point(0, 7);
            this.labelControl7.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(514, 14);
            this.labelControl7.TabIndex = 22;
            this.labelControl7.Text = "Select a dataset from the drop-down list to perform an on-demand backup.";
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
            // BackUpMgmtWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(731, 480);
            this.Controls.Add(this.SMWizardControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BackUpMgmtWizard";
            this.Text = "Backup Dataset Wizard";
            ((System.ComponentModel.ISupportInitialize)(this.SMWizardControl1)).EndInit();
            this.SMWizardControl1.ResumeLayout(false);
            this.WelcomeWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            this.RetentionPolicyWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.BackupOptionsWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.SecondaryOptionsWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl10)).EndInit();
            this.groupControl10.ResumeLayout(false);
            this.SummaryWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).EndInit();
            this.layoutControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            this.StatusWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).EndInit();
            this.layoutControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            this.PolicyNameWizardPage.ResumeLayout(false);
            this.PolicyNameWizardPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.distributedBackupCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackupTypeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackupNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolicyNameTextEditBox.Properties)).EndInit();
            this.DatasetNamePage.ResumeLayout(false);
            this.DatasetNamePage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DatasetName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        private SMWizardControl SMWizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage WelcomeWizardPage;
        private DevExpress.XtraWizard.WizardPage RetentionPolicyWizardPage;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private DevExpress.XtraEditors.LabelControl WizardWelcomeLabel;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ErrorProvider;
        private DevExpress.XtraWizard.WizardPage BackupOptionsWizardPage;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraWizard.WizardPage SecondaryOptionsWizardPage;
        private DevExpress.XtraEditors.GroupControl groupControl10;
        private SecondaryOptionsControl secondaryOptionsControl1;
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
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private OperationStatusControl operationStatusControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private ProtectionPolicyCtrl protectionPolicyCtrl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private ProtectionOptionsCtrl protectionOptionsCtrl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraWizard.WizardPage PolicyNameWizardPage;
        private DevExpress.XtraEditors.LabelControl BackupNameLabel;
        private DevExpress.XtraEditors.MRUEdit PolicyNameTextEditBox;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit BackupNameTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraWizard.WizardPage DatasetNamePage;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.MRUEdit DatasetName;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.SimpleButton script;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit BackupTypeComboBox;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.CheckEdit distributedBackupCheckBox;
        private DevExpress.XtraEditors.LabelControl DistributedBackupLabel;
    }
}
