namespace SnapMgrCoreClient
{
    partial class PolicyMgmtWizard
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PolicyMgmtWizard));
            this.SMWizardControl1 = new SMWizardControl();
            this.WelcomeWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.RetentionPolicyWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.protectionPolicyCtrl1 = new ProtectionPolicyCtrl();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.PolicyNameWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.DistributedBackupLabel = new DevExpress.XtraEditors.LabelControl();
            this.layoutControl3 = new DevExpress.XtraLayout.LayoutControl();
            this.groupControl10 = new DevExpress.XtraEditors.GroupControl();
            this.secondaryOptionsControl1 = new SecondaryOptionsControl();
            this.SummaryDetailsGrid = new DevExpress.XtraGrid.GridControl();
            this.SummaryDetailsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.PolicySummaryLabel = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.distributedBackupCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.BackupTypeComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.PolicyNameTextEditBox = new DevExpress.XtraEditors.MRUEdit();
            this.PolicyDescriptionTextEditBox = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.SchedulePolicyWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.protectionSchedulerCtrl1 = new ProtectionSchedulerCtrl2();
            this.SummaryWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.StatusWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.layoutControl4 = new DevExpress.XtraLayout.LayoutControl();
            this.operationStatusControl1 = new OperationStatusControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.BackupOptionsWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.SecondaryOptionsWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.protectionOptionsCtrl1 = new ProtectionOptionsCtrl();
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
            this.PolicyNameWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).BeginInit();
            this.layoutControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distributedBackupCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackupTypeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolicyNameTextEditBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolicyDescriptionTextEditBox.Properties)).BeginInit();
            this.SchedulePolicyWizardPage.SuspendLayout();
            this.SummaryWizardPage.SuspendLayout();
            this.StatusWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).BeginInit();
            this.layoutControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.SecondaryOptionsWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl10)).BeginInit();
            this.groupControl10.SuspendLayout();
            this.BackupOptionsWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // SMWizardControl1
            // 
            this.SMWizardControl1.AllowPagePadding = false;
            this.SMWizardControl1.AllowTransitionAnimation = false;
            this.SMWizardControl1.Controls.Add(this.WelcomeWizardPage);
            this.SMWizardControl1.Controls.Add(this.RetentionPolicyWizardPage);
            this.SMWizardControl1.Controls.Add(this.PolicyNameWizardPage);
            this.SMWizardControl1.Controls.Add(this.SchedulePolicyWizardPage);
            this.SMWizardControl1.Controls.Add(this.SummaryWizardPage);
            this.SMWizardControl1.Controls.Add(this.StatusWizardPage);
            this.SMWizardControl1.Controls.Add(this.BackupOptionsWizardPage);
            this.SMWizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SMWizardControl1.HeaderImage = ((System.Drawing.Image)(resources.GetObject("SMWizardControl1.HeaderImage")));
            this.SMWizardControl1.ItemsVisible = ItemsVisibility.Enabled;
            this.SMWizardControl1.Location = new System.Drawing.Point(0, 0);
            this.SMWizardControl1.LookAndFeel.SkinName = "iMaginary";
            this.SMWizardControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.SMWizardControl1.Name = "SMWizardControl1";
            this.SMWizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.WelcomeWizardPage,
            this.PolicyNameWizardPage,
            this.RetentionPolicyWizardPage,
            this.SchedulePolicyWizardPage,
            this.BackupOptionsWizardPage,
            this.SummaryWizardPage,
            this.StatusWizardPage});
            this.SMWizardControl1.Size = new System.Drawing.Size(728, 480);
            // 
            // WelcomeWizardPage
            // 
            this.WelcomeWizardPage.Controls.Add(this.labelControl1);
            this.WelcomeWizardPage.Controls.Add(this.labelControl2);
            this.WelcomeWizardPage.Controls.Add(this.pictureEdit2);
            this.WelcomeWizardPage.DescriptionText = "This wizard will help you to add a new dataset policy.";
            this.WelcomeWizardPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.WelcomeWizardPage.Name = "WelcomeWizardPage";
            this.WelcomeWizardPage.Size = new System.Drawing.Size(543, 372);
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
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(21, 10);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(534, 48);
            this.labelControl2.TabIndex = 26;
            this.labelControl2.Text = resources.GetString("labelControl2.Text");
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
            this.pictureEdit2.Size = new System.Drawing.Size(543, 372);
            this.pictureEdit2.TabIndex = 1;
            // 
            // RetentionPolicyWizardPage
            // 
            this.RetentionPolicyWizardPage.Controls.Add(this.layoutControl2);
            this.RetentionPolicyWizardPage.DescriptionText = "Specify the Retention policy for the backup.";
            this.RetentionPolicyWizardPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.RetentionPolicyWizardPage.Name = "RetentionPolicyWizardPage";
            this.RetentionPolicyWizardPage.Size = new System.Drawing.Size(543, 372);
            this.RetentionPolicyWizardPage.Text = "Retention";
            this.RetentionPolicyWizardPage.PageCommit += new System.EventHandler(this.RetentionPolicyWizardPage_PageCommit);
            // 
            // layoutControl2
            // 
            this.layoutControl2.Controls.Add(this.protectionPolicyCtrl1);
            this.layoutControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl2.Location = new System.Drawing.Point(0, 0);
            this.layoutControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl2.OptionsView.UseSkinIndents = false;
            this.layoutControl2.Root = this.layoutControlGroup2;
            this.layoutControl2.Size = new System.Drawing.Size(543, 372);
            this.layoutControl2.TabIndex = 0;
            this.layoutControl2.Text = "layoutControl2";
            // 
            // protectionPolicyCtrl1
            // 
            this.protectionPolicyCtrl1.Location = new System.Drawing.Point(5, 5);
            this.protectionPolicyCtrl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.protectionPolicyCtrl1.Name = "protectionPolicyCtrl1";
            this.protectionPolicyCtrl1.Size = new System.Drawing.Size(533, 362);
            this.protectionPolicyCtrl1.TabIndex = 4;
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
            this.layoutControlGroup2.Size = new System.Drawing.Size(543, 372);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.protectionPolicyCtrl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(543, 372);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // PolicyNameWizardPage
            // 
            this.PolicyNameWizardPage.Controls.Add(this.DistributedBackupLabel);
            this.PolicyNameWizardPage.Controls.Add(this.distributedBackupCheckBox);
            this.PolicyNameWizardPage.Controls.Add(this.labelControl7);
            this.PolicyNameWizardPage.Controls.Add(this.pictureEdit1);
            this.PolicyNameWizardPage.Controls.Add(this.BackupTypeComboBox);
            this.PolicyNameWizardPage.Controls.Add(this.labelControl4);
            this.PolicyNameWizardPage.Controls.Add(this.labelControl3);
            this.PolicyNameWizardPage.Controls.Add(this.PolicyNameTextEditBox);
            this.PolicyNameWizardPage.Controls.Add(this.PolicyDescriptionTextEditBox);
            this.PolicyNameWizardPage.Controls.Add(this.labelControl6);
            this.PolicyNameWizardPage.Controls.Add(this.labelControl5);
            this.PolicyNameWizardPage.DescriptionText = "Enter the policy name and description.";
            this.PolicyNameWizardPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PolicyNameWizardPage.Name = "PolicyNameWizardPage";
            this.PolicyNameWizardPage.Size = new System.Drawing.Size(543, 372);
            this.PolicyNameWizardPage.Text = "Basic Details";
            this.PolicyNameWizardPage.PageCommit += new System.EventHandler(this.GroupNameWizardPage_PageCommit);
            this.PolicyNameWizardPage.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.PolicyNameWizardPage_PageValidating);
            // 
            // DistributedBackupLabel
            // 
            this.DistributedBackupLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.DistributedBackupLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.DistributedBackupLabel.Location = new System.Drawing.Point(56, 254);
            this.DistributedBackupLabel.Name = "DistributedBackupLabel";
            this.DistributedBackupLabel.Size = new System.Drawing.Size(441, 56);
            this.DistributedBackupLabel.StyleController = this.layoutControl3;
            this.DistributedBackupLabel.TabIndex = 48;
            this.DistributedBackupLabel.Text = resources.GetString("DistributedBackupLabel.Text");
            this.DistributedBackupLabel.Visible = false;
            // 
            // layoutControl3
            // 
            this.layoutControl3.Controls.Add(this.SummaryDetailsGrid);
            this.layoutControl3.Controls.Add(this.PolicySummaryLabel);
            this.layoutControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl3.Location = new System.Drawing.Point(0, 0);
            this.layoutControl3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControl3.Name = "layoutControl3";
            this.layoutControl3.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl3.OptionsView.UseSkinIndents = false;
            this.layoutControl3.Root = this.layoutControlGroup3;
            this.layoutControl3.Size = new System.Drawing.Size(543, 372);
            this.layoutControl3.TabIndex = 2;
            this.layoutControl3.Text = "layoutControl3";
            // 
            // SecondaryOptionsWizardPage
            // 
            this.SecondaryOptionsWizardPage.Controls.Add(this.groupControl10);
            this.SecondaryOptionsWizardPage.DescriptionText = "This page allows you to configure SnapMirror and SnapVault updates to snapshots after a successful backup on primary storage. ";
            this.SecondaryOptionsWizardPage.Name = "SecondaryOptionsWizardPage";
            this.SecondaryOptionsWizardPage.Size = new System.Drawing.Size(535, 370);
            this.SecondaryOptionsWizardPage.Text = "Secondary Backup Options";
            this.SecondaryOptionsWizardPage.PageCommit += new System.EventHandler(this.SecondaryOptionsWizardPage_PageCommit);
            // 
            // groupControl10
            // 
            this.groupControl10.Controls.Add(this.secondaryOptionsControl1);
            this.groupControl10.Location = new System.Drawing.Point(0, 0);
            this.groupControl10.Name = "groupControl10";
            this.groupControl10.Size = new System.Drawing.Size(530, 370);
            this.groupControl10.TabIndex = 0;
            this.groupControl10.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // secondaryOptionsControl1
            // 
            this.secondaryOptionsControl1.Location = new System.Drawing.Point(0, 0);
            this.secondaryOptionsControl1.Name = "secondaryOptionsControl1";
            this.secondaryOptionsControl1.Size = new System.Drawing.Size(525, 370);
            this.secondaryOptionsControl1.TabIndex = 4;
            // 
            // SummaryDetailsGrid
            // 
            this.SummaryDetailsGrid.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.SummaryDetailsGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SummaryDetailsGrid.Location = new System.Drawing.Point(5, 71);
            this.SummaryDetailsGrid.LookAndFeel.SkinName = "iMaginary";
            this.SummaryDetailsGrid.MainView = this.SummaryDetailsGridView;
            this.SummaryDetailsGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SummaryDetailsGrid.Name = "SummaryDetailsGrid";
            this.SummaryDetailsGrid.Size = new System.Drawing.Size(533, 296);
            this.SummaryDetailsGrid.TabIndex = 21;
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
            // PolicySummaryLabel
            // 
            this.PolicySummaryLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PolicySummaryLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.PolicySummaryLabel.Location = new System.Drawing.Point(5, 5);
            this.PolicySummaryLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PolicySummaryLabel.Name = "PolicySummaryLabel";
            this.PolicySummaryLabel.Size = new System.Drawing.Size(533, 56);
            this.PolicySummaryLabel.StyleController = this.layoutControl3;
            this.PolicySummaryLabel.TabIndex = 20;
            this.PolicySummaryLabel.Text = "\r\nYou have completed the create policy wizard with the following summary,To create the new policy press the Finish button. You will be able to view the results of the operation in a status window.";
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
            this.layoutControlGroup3.Size = new System.Drawing.Size(543, 372);
            this.layoutControlGroup3.Text = "layoutControlGroup3";
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.PolicySummaryLabel;
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(543, 66);
            this.layoutControlItem7.Text = "layoutControlItem7";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.SummaryDetailsGrid;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 66);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(543, 306);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // distributedBackupCheckBox
            // 
            this.distributedBackupCheckBox.EditValue = true;
            this.distributedBackupCheckBox.Location = new System.Drawing.Point(19, 226);
            this.distributedBackupCheckBox.Name = "distributedBackupCheckBox";
            this.distributedBackupCheckBox.Properties.Caption = "&Enable Distributed Backup";
            this.distributedBackupCheckBox.Size = new System.Drawing.Size(396, 19);
            this.distributedBackupCheckBox.TabIndex = 47;
            this.distributedBackupCheckBox.Visible = false;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl7.Location = new System.Drawing.Point(56, 232);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(441, 56);
            this.labelControl7.StyleController = this.layoutControl3;
            this.labelControl7.TabIndex = 45;
            this.labelControl7.Text = resources.GetString("labelControl7.Text");
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Location = new System.Drawing.Point(1, 247);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Size = new System.Drawing.Size(63, 55);
            this.pictureEdit1.TabIndex = 46;
            // 
            // BackupTypeComboBox
            // 
            this.BackupTypeComboBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.BackupTypeComboBox.Location = new System.Drawing.Point(122, 189);
            this.BackupTypeComboBox.Name = "BackupTypeComboBox";
            this.BackupTypeComboBox.Properties.AutoComplete = false;
            this.BackupTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.BackupTypeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.BackupTypeComboBox.Size = new System.Drawing.Size(330, 20);
            this.BackupTypeComboBox.TabIndex = 40;
            this.BackupTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.BackupTypeComboBox_SelectedIndexChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Location = new System.Drawing.Point(23, 191);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(72, 14);
            this.labelControl4.TabIndex = 39;
            this.labelControl4.Text = "Backup type:";
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Location = new System.Drawing.Point(0, 5);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(511, 28);
            this.labelControl3.TabIndex = 5;
            this.labelControl3.Text = "Enter a unique name for the policy. You can select an existing policy from the drop-down list. Optionally you can enter a description for the policy.";
            // 
            // PolicyNameTextEditBox
            // 
            this.PolicyNameTextEditBox.Location = new System.Drawing.Point(122, 89);
            this.PolicyNameTextEditBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PolicyNameTextEditBox.Name = "PolicyNameTextEditBox";
            this.PolicyNameTextEditBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PolicyNameTextEditBox.Size = new System.Drawing.Size(330, 20);
            this.PolicyNameTextEditBox.TabIndex = 0;
            // 
            // PolicyDescriptionTextEditBox
            // 
            this.PolicyDescriptionTextEditBox.Location = new System.Drawing.Point(122, 139);
            this.PolicyDescriptionTextEditBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PolicyDescriptionTextEditBox.Name = "PolicyDescriptionTextEditBox";
            this.PolicyDescriptionTextEditBox.Size = new System.Drawing.Size(330, 20);
            this.PolicyDescriptionTextEditBox.TabIndex = 1;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(23, 143);
            this.labelControl6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(57, 13);
            this.labelControl6.TabIndex = 7;
            this.labelControl6.Text = "Description:";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(23, 90);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(63, 13);
            this.labelControl5.TabIndex = 6;
            this.labelControl5.Text = "Policy name :";
            // 
            // SchedulePolicyWizardPage
            // 
            this.SchedulePolicyWizardPage.Controls.Add(this.protectionSchedulerCtrl1);
            this.SchedulePolicyWizardPage.DescriptionText = "You can add a scheduling policy for the backup.";
            this.SchedulePolicyWizardPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SchedulePolicyWizardPage.Name = "SchedulePolicyWizardPage";
            this.SchedulePolicyWizardPage.Size = new System.Drawing.Size(543, 372);
            this.SchedulePolicyWizardPage.Text = "Scheduling";
            this.SchedulePolicyWizardPage.PageCommit += new System.EventHandler(this.SchedulePolicyWizardPage_PageCommit);
            // 
            // protectionSchedulerCtrl1
            // 
            this.protectionSchedulerCtrl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.protectionSchedulerCtrl1.Location = new System.Drawing.Point(0, 0);
            this.protectionSchedulerCtrl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.protectionSchedulerCtrl1.Name = "protectionSchedulerCtrl1";
            this.protectionSchedulerCtrl1.ReplaceScheduleJob = false;
            this.protectionSchedulerCtrl1.SchedulerCredentials = null;
            this.protectionSchedulerCtrl1.Size = new System.Drawing.Size(543, 372);
            this.protectionSchedulerCtrl1.TabIndex = 0;
            // 
            // SummaryWizardPage
            // 
            this.SummaryWizardPage.Controls.Add(this.layoutControl3);
            this.SummaryWizardPage.DescriptionText = "Summary page shows the selected policy attributes.";
            this.SummaryWizardPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SummaryWizardPage.Name = "SummaryWizardPage";
            this.SummaryWizardPage.Size = new System.Drawing.Size(543, 372);
            this.SummaryWizardPage.Text = "Summary";
            // 
            // StatusWizardPage
            // 
            this.StatusWizardPage.Controls.Add(this.layoutControl4);
            this.StatusWizardPage.DescriptionText = "Status page displays the status of the operation.";
            this.StatusWizardPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.StatusWizardPage.Name = "StatusWizardPage";
            this.StatusWizardPage.Size = new System.Drawing.Size(543, 372);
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
            this.layoutControl4.OptionsView.UseSkinIndents = false;
            this.layoutControl4.Root = this.layoutControlGroup4;
            this.layoutControl4.Size = new System.Drawing.Size(543, 372);
            this.layoutControl4.TabIndex = 3;
            this.layoutControl4.Text = "layoutControl4";
            // 
            // operationStatusControl1
            // 
            this.operationStatusControl1.Location = new System.Drawing.Point(5, 43);
            this.operationStatusControl1.Name = "operationStatusControl1";
            this.operationStatusControl1.Size = new System.Drawing.Size(533, 324);
            this.operationStatusControl1.TabIndex = 21;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl11.Location = new System.Drawing.Point(5, 5);
            this.labelControl11.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(533, 28);
            this.labelControl11.StyleController = this.layoutControl4;
            this.labelControl11.TabIndex = 20;
            this.labelControl11.Text = "This page displays the status of the operation. The Close button is enabled after all commands are completed.";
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
            this.layoutControlGroup4.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup4.Size = new System.Drawing.Size(543, 372);
            this.layoutControlGroup4.Text = "layoutControlGroup3";
            this.layoutControlGroup4.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.labelControl11;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem6.Name = "layoutControlItem7";
            this.layoutControlItem6.Size = new System.Drawing.Size(543, 38);
            this.layoutControlItem6.Text = "layoutControlItem7";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.operationStatusControl1;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 38);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(543, 334);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // BackupOptionsWizardPage
            // 
            this.BackupOptionsWizardPage.Controls.Add(this.protectionOptionsCtrl1);
            this.BackupOptionsWizardPage.DescriptionText = "Backup options page allows to specify pre and post script/programs to execute, Replication policy.";
            this.BackupOptionsWizardPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BackupOptionsWizardPage.Name = "BackupOptionsWizardPage";
            this.BackupOptionsWizardPage.Size = new System.Drawing.Size(543, 372);
            this.BackupOptionsWizardPage.Text = "Backup Options";
            this.BackupOptionsWizardPage.PageCommit += new System.EventHandler(this.BackupOptionsWizardPage_PageCommit);
            // 
            // protectionOptionsCtrl1
            // 
            this.protectionOptionsCtrl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.protectionOptionsCtrl1.Location = new System.Drawing.Point(0, 0);
            this.protectionOptionsCtrl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.protectionOptionsCtrl1.Name = "protectionOptionsCtrl1";
            this.protectionOptionsCtrl1.Size = new System.Drawing.Size(543, 372);
            this.protectionOptionsCtrl1.TabIndex = 0;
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
            // PolicyMgmtWizard
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(728, 480);
            this.Controls.Add(this.SMWizardControl1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PolicyMgmtWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add Policy Wizard";
            ((System.ComponentModel.ISupportInitialize)(this.SMWizardControl1)).EndInit();
            this.SMWizardControl1.ResumeLayout(false);
            this.WelcomeWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            this.RetentionPolicyWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.PolicyNameWizardPage.ResumeLayout(false);
            this.PolicyNameWizardPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).EndInit();
            this.layoutControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distributedBackupCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackupTypeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolicyNameTextEditBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolicyDescriptionTextEditBox.Properties)).EndInit();
            this.SchedulePolicyWizardPage.ResumeLayout(false);
            this.SummaryWizardPage.ResumeLayout(false);
            this.StatusWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).EndInit();
            this.layoutControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.BackupOptionsWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        private SMWizardControl SMWizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage WelcomeWizardPage;
        private DevExpress.XtraWizard.WizardPage RetentionPolicyWizardPage;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraWizard.WizardPage PolicyNameWizardPage;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit PolicyDescriptionTextEditBox;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ErrorProvider;
        private DevExpress.XtraWizard.WizardPage SchedulePolicyWizardPage;
        private DevExpress.XtraWizard.WizardPage SummaryWizardPage;
        private DevExpress.XtraLayout.LayoutControl layoutControl3;
        private DevExpress.XtraGrid.GridControl SummaryDetailsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView SummaryDetailsGridView;
        private DevExpress.XtraEditors.LabelControl PolicySummaryLabel;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraWizard.WizardPage StatusWizardPage;
        private DevExpress.XtraLayout.LayoutControl layoutControl4;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraWizard.WizardPage BackupOptionsWizardPage;
        private DevExpress.XtraWizard.WizardPage SecondaryOptionsWizardPage;
        private SecondaryOptionsControl secondaryOptionsControl1;
        private DevExpress.XtraEditors.GroupControl groupControl10;
        private ProtectionPolicyCtrl protectionPolicyCtrl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.MRUEdit PolicyNameTextEditBox;
        private ProtectionOptionsCtrl protectionOptionsCtrl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private ProtectionSchedulerCtrl2 protectionSchedulerCtrl1;
        private OperationStatusControl operationStatusControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.ComboBoxEdit BackupTypeComboBox;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.CheckEdit distributedBackupCheckBox;
        private DevExpress.XtraEditors.LabelControl DistributedBackupLabel;
    }
}
