namespace SnapMgrCoreClient
{
    partial class ProtectionGroupMgmtWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProtectionGroupMgmtWizard));
            this.SMWizardControl1 = new SnapMgrCoreClient.SMWizardControl();
            this.WelcomeWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.SelectMemberWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.pgSelectMembersCtrl1 = new SnapMgrCoreClient.PGSelectMembersCtrl();
            this.GroupNameWizardPage = new DevExpress.XtraWizard.WizardPage();            
            this.checkEditValidation = new DevExpress.XtraEditors.CheckEdit();
            this.UpdateSchedulePolicyLabel = new DevExpress.XtraEditors.LabelControl();
            this.layoutControl3 = new DevExpress.XtraLayout.LayoutControl();
            this.SummaryDetailsGrid = new DevExpress.XtraGrid.GridControl();
            this.SummaryDetailsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SummaryLabel = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.UpdateSchedulePoliciesCheckBox = new DevExpress.XtraEditors.CheckEdit();            
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.GroupNameTextEditBox = new DevExpress.XtraEditors.MRUEdit();
            this.GroupDescriptionTextEditBox = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.SummaryWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.StatusWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.layoutControl4 = new DevExpress.XtraLayout.LayoutControl();
            this.operationStatusControl1 = new SnapMgrCoreClient.OperationStatusControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();            
            this.SchedulePolicyWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.protectionSchedulerCtrl2 = new SnapMgrCoreClient.ProtectionSchedulerCtrl2();
            this.ValidateSummaryWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.wizardPage1 = new DevExpress.XtraWizard.WizardPage();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.ValidateSummaryDetailsGridControl = new DevExpress.XtraGrid.GridControl();
            this.ValidateSummaryDetailsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.ErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.SMWizardControl1)).BeginInit();
            this.SMWizardControl1.SuspendLayout();
            this.WelcomeWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            this.SelectMemberWizardPage.SuspendLayout();
            this.GroupNameWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditValidation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).BeginInit();
            this.layoutControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpdateSchedulePoliciesCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupNameTextEditBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupDescriptionTextEditBox.Properties)).BeginInit();
            this.SummaryWizardPage.SuspendLayout();
            this.StatusWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).BeginInit();
            this.layoutControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();            
            this.SchedulePolicyWizardPage.SuspendLayout();
            this.ValidateSummaryWizardPage.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValidateSummaryDetailsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValidateSummaryDetailsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // SMWizardControl1
            // 
            this.SMWizardControl1.AllowPagePadding = false;
            this.SMWizardControl1.AllowTransitionAnimation = false;
            this.SMWizardControl1.CancelText = "&Cancel";
            this.SMWizardControl1.Controls.Add(this.WelcomeWizardPage);
            this.SMWizardControl1.Controls.Add(this.SelectMemberWizardPage);
            this.SMWizardControl1.Controls.Add(this.GroupNameWizardPage);                                    
            this.SMWizardControl1.Controls.Add(this.SummaryWizardPage);
            this.SMWizardControl1.Controls.Add(this.StatusWizardPage);            
            this.SMWizardControl1.Controls.Add(this.SchedulePolicyWizardPage);            
            this.SMWizardControl1.Controls.Add(this.ValidateSummaryWizardPage);
            this.SMWizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SMWizardControl1.HeaderImage = ((System.Drawing.Image)(resources.GetObject("SMWizardControl1.HeaderImage")));
            this.SMWizardControl1.ItemsVisible = ItemsVisibility.Enabled;
            this.SMWizardControl1.Location = new System.Drawing.Point(0, 0);
            this.SMWizardControl1.LookAndFeel.SkinName = "iMaginary";
            this.SMWizardControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.SMWizardControl1.Name = "SMWizardControl1";
            this.SMWizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.WelcomeWizardPage,
            this.GroupNameWizardPage,
            this.SelectMemberWizardPage,
            this.SchedulePolicyWizardPage,
            this.ValidateSummaryWizardPage,
            this.SummaryWizardPage,
            this.StatusWizardPage});
            this.SMWizardControl1.Size = new System.Drawing.Size(697, 455);            
            // 
            // WelcomeWizardPage
            // 
            this.WelcomeWizardPage.Controls.Add(this.labelControl1);
            this.WelcomeWizardPage.Controls.Add(this.labelControl2);
            this.WelcomeWizardPage.Controls.Add(this.pictureEdit2);
            this.WelcomeWizardPage.DescriptionText = "This wizard will help you create a new dataset.";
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
            this.labelControl1.Text = "To continue creating the Dataset press next button.";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(1, 14);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(495, 48);
            this.labelControl2.TabIndex = 26;
            this.labelControl2.Text = "Dataset is an abstract representation of a container of Hyper-V virtual machines," +
                " where protection concerns can be defined in terms of backup policy, business co" +
                "ntinuance and retention.";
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
            this.pictureEdit2.Size = new System.Drawing.Size(512, 347);
            this.pictureEdit2.TabIndex = 1;
            // 
            // SelectMemberWizardPage
            // 
            this.SelectMemberWizardPage.Controls.Add(this.pgSelectMembersCtrl1);
            this.SelectMemberWizardPage.DescriptionText = "Select the data that you want to add to the group";
            this.SelectMemberWizardPage.Margin = new System.Windows.Forms.Padding(0);
            this.SelectMemberWizardPage.Name = "SelectMemberWizardPage";
            this.SelectMemberWizardPage.Size = new System.Drawing.Size(512, 347);
            this.SelectMemberWizardPage.Text = "Resources";
            this.SelectMemberWizardPage.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.SelectMemberWizardPage_PageValidating);            
            this.SelectMemberWizardPage.PageCommit += new System.EventHandler(this.SelectMemberWizardPage_PageCommit);
            // 
            // pgSelectMembersCtrl1
            // 
            this.pgSelectMembersCtrl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgSelectMembersCtrl1.Location = new System.Drawing.Point(0, 0);
            this.pgSelectMembersCtrl1.Margin = new System.Windows.Forms.Padding(0);
            this.pgSelectMembersCtrl1.Name = "pgSelectMembersCtrl1";
            this.pgSelectMembersCtrl1.Size = new System.Drawing.Size(512, 347);
            this.pgSelectMembersCtrl1.TabIndex = 0;
            // 
            // GroupNameWizardPage
            // 
            this.GroupNameWizardPage.Controls.Add(this.checkEditValidation);
            this.GroupNameWizardPage.Controls.Add(this.UpdateSchedulePolicyLabel);
            this.GroupNameWizardPage.Controls.Add(this.pictureEdit1);
            this.GroupNameWizardPage.Controls.Add(this.UpdateSchedulePoliciesCheckBox);
            this.GroupNameWizardPage.Controls.Add(this.labelControl3);
            this.GroupNameWizardPage.Controls.Add(this.GroupNameTextEditBox);
            this.GroupNameWizardPage.Controls.Add(this.GroupDescriptionTextEditBox);
            this.GroupNameWizardPage.Controls.Add(this.labelControl6);
            this.GroupNameWizardPage.Controls.Add(this.labelControl5);
            this.GroupNameWizardPage.DescriptionText = "Enter dataset details";
            this.GroupNameWizardPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.GroupNameWizardPage.Name = "GroupNameWizardPage";
            this.GroupNameWizardPage.Size = new System.Drawing.Size(512, 347);
            this.GroupNameWizardPage.Text = "Basic Details";
            this.GroupNameWizardPage.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.GroupNameWizardPage_PageValidating);
            this.GroupNameWizardPage.PageCommit += new System.EventHandler(this.GroupNameWizardPage_PageCommit);
            // 
            // checkEditValidation
            // 
            this.checkEditValidation.EditValue = true;
            this.checkEditValidation.Location = new System.Drawing.Point(23, 146);
            this.checkEditValidation.Name = "checkEditValidation";
            this.checkEditValidation.Properties.Caption = "Validate Dataset";
            this.checkEditValidation.Size = new System.Drawing.Size(307, 19);
            this.checkEditValidation.TabIndex = 50;
            this.checkEditValidation.CheckedChanged += new System.EventHandler(this.checkEditValidation_CheckedChanged);
            			//
			// UpdateSchedulePolicyLabel
			//
			this.UpdateSchedulePolicyLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.75F);
			this.UpdateSchedulePolicyLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.UpdateSchedulePolicyLabel.Location = new System.Drawing.Point(55, 214);
			this.UpdateSchedulePolicyLabel.Name = "UpdateSchedulePolicyLabel";
			this.UpdateSchedulePolicyLabel.Size = new System.Drawing.Size(421, 28);
			this.UpdateSchedulePolicyLabel.StyleController = this.layoutControl3;
			this.UpdateSchedulePolicyLabel.TabIndex = 47;
			this.UpdateSchedulePolicyLabel.Text = "Check this option to update the existing schedule policies and jobs to all the ne" +
            "w nodes in the dataset member cluster. ";
            // 
            // layoutControl3
            // 
            this.layoutControl3.Controls.Add(this.SummaryDetailsGrid);
            this.layoutControl3.Controls.Add(this.SummaryLabel);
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
            // 
            // 
            // 
            this.SummaryDetailsGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SummaryDetailsGrid.Location = new System.Drawing.Point(5, 43);
            this.SummaryDetailsGrid.LookAndFeel.SkinName = "iMaginary";
            this.SummaryDetailsGrid.MainView = this.SummaryDetailsGridView;
            this.SummaryDetailsGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SummaryDetailsGrid.Name = "SummaryDetailsGrid";
            this.SummaryDetailsGrid.Size = new System.Drawing.Size(502, 299);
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
            // SummaryLabel
            // 
            this.SummaryLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SummaryLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.SummaryLabel.Location = new System.Drawing.Point(5, 5);
            this.SummaryLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SummaryLabel.Name = "SummaryLabel";
            this.SummaryLabel.Size = new System.Drawing.Size(502, 28);
            this.SummaryLabel.StyleController = this.layoutControl3;
            this.SummaryLabel.TabIndex = 20;
            this.SummaryLabel.Text = "You have completed the create dataset wizard. To create a dataset click the finis" +
                "h button. You can view the results of dataset creation in the status window.";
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
            this.layoutControlItem7.Control = this.SummaryLabel;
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
            // pictureEdit1
            // 
            this.pictureEdit1.Location = new System.Drawing.Point(0, 211);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Size = new System.Drawing.Size(63, 55);
            this.pictureEdit1.TabIndex = 48;
            // 
            // UpdateSchedulePoliciesCheckBox
            // 
            this.UpdateSchedulePoliciesCheckBox.Location = new System.Drawing.Point(23, 187);
            this.UpdateSchedulePoliciesCheckBox.Name = "UpdateSchedulePoliciesCheckBox";
            this.UpdateSchedulePoliciesCheckBox.Properties.Caption = "Update Schedule Policies to all the Dataset member nodes";
            this.UpdateSchedulePoliciesCheckBox.Size = new System.Drawing.Size(307, 19);
            this.UpdateSchedulePoliciesCheckBox.TabIndex = 19;
            this.UpdateSchedulePoliciesCheckBox.CheckStateChanged += new System.EventHandler(this.UpdateSchedulePoliciesCheckBox_CheckStateChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Location = new System.Drawing.Point(0, 4);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(480, 28);
            this.labelControl3.TabIndex = 18;
            this.labelControl3.Text = "Enter a unique name for the dataset. You can select an existing dataset from the " +
                "drop-down list. Optionally you can enter a description for the dataset.";
            // 
            // GroupNameTextEditBox
            // 
            this.GroupNameTextEditBox.Location = new System.Drawing.Point(147, 62);
            this.GroupNameTextEditBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.GroupNameTextEditBox.Name = "GroupNameTextEditBox";
            this.GroupNameTextEditBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.GroupNameTextEditBox.Size = new System.Drawing.Size(329, 20);
            this.GroupNameTextEditBox.TabIndex = 0;
            // 
            // GroupDescriptionTextEditBox
            // 
            this.GroupDescriptionTextEditBox.Location = new System.Drawing.Point(147, 104);
            this.GroupDescriptionTextEditBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.GroupDescriptionTextEditBox.Name = "GroupDescriptionTextEditBox";
            this.GroupDescriptionTextEditBox.Size = new System.Drawing.Size(329, 20);
            this.GroupDescriptionTextEditBox.TabIndex = 1;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(23, 104);
            this.labelControl6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(57, 13);
            this.labelControl6.TabIndex = 7;
            this.labelControl6.Text = "Description:";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(23, 62);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(71, 13);
            this.labelControl5.TabIndex = 5;
            this.labelControl5.Text = "Dataset name:";
            // 
            // SummaryWizardPage
            // 
            this.SummaryWizardPage.Controls.Add(this.layoutControl3);
            this.SummaryWizardPage.DescriptionText = "Summary page displays the dataset name, description and member resources.";
            this.SummaryWizardPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SummaryWizardPage.Name = "SummaryWizardPage";
            this.SummaryWizardPage.Size = new System.Drawing.Size(512, 347);
            this.SummaryWizardPage.Text = "Summary";
            // 
            // StatusWizardPage
            // 
            this.StatusWizardPage.Controls.Add(this.layoutControl4);
            this.StatusWizardPage.DescriptionText = "Status page displays the status of the operation.";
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
            this.layoutControl4.OptionsView.UseSkinIndents = false;
            this.layoutControl4.Root = this.layoutControlGroup4;
            this.layoutControl4.Size = new System.Drawing.Size(512, 347);
            this.layoutControl4.TabIndex = 3;
            this.layoutControl4.Text = "layoutControl4";
            // 
            // operationStatusControl1
            // 
            this.operationStatusControl1.Location = new System.Drawing.Point(5, 31);
            this.operationStatusControl1.Name = "operationStatusControl1";
            this.operationStatusControl1.Size = new System.Drawing.Size(502, 311);
            this.operationStatusControl1.TabIndex = 21;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl11.Location = new System.Drawing.Point(5, 5);
            this.labelControl11.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(502, 16);
            this.labelControl11.StyleController = this.layoutControl4;
            this.labelControl11.TabIndex = 20;
            this.labelControl11.Text = "The Close button is enabled after all commands are completed.";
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
            this.layoutControlItem6.Size = new System.Drawing.Size(512, 26);
            this.layoutControlItem6.Text = "layoutControlItem7";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.operationStatusControl1;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(512, 321);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;            
            // 
            // SchedulePolicyWizardPage
            // 
            this.SchedulePolicyWizardPage.Controls.Add(this.protectionSchedulerCtrl2);
            this.SchedulePolicyWizardPage.DescriptionText = "Specify the scheduling policy for the backup.";            
            this.SchedulePolicyWizardPage.Name = "SchedulePolicyWizardPage";
            this.SchedulePolicyWizardPage.Size = new System.Drawing.Size(512, 347);
            this.SchedulePolicyWizardPage.Text = "Scheduling";            
            // 
            // protectionSchedulerCtrl2
            // 
            this.protectionSchedulerCtrl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.protectionSchedulerCtrl2.Location = new System.Drawing.Point(0, 0);
            this.protectionSchedulerCtrl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.protectionSchedulerCtrl2.Name = "protectionSchedulerCtrl2";
            this.protectionSchedulerCtrl2.SchedulerCredentials = null;
            this.protectionSchedulerCtrl2.Size = new System.Drawing.Size(512, 347);
            this.protectionSchedulerCtrl2.TabIndex = 0;
            // 
            // ValidateSummaryWizardPage
            // 
            this.ValidateSummaryWizardPage.Controls.Add(this.wizardPage1);
            this.ValidateSummaryWizardPage.DescriptionText = "Validation page displays the summary of dataset validate operation.";
            this.ValidateSummaryWizardPage.Name = "ValidateSummaryWizardPage";
            this.ValidateSummaryWizardPage.Size = new System.Drawing.Size(512, 347);
            this.ValidateSummaryWizardPage.Text = "Validation";
            // 
            // wizardPage1
            // 
            this.wizardPage1.Controls.Add(this.layoutControl1);
            this.wizardPage1.DescriptionText = "Summary page displays the dataset name, description and member resources.";
            this.wizardPage1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Size = new System.Drawing.Size(512, 347);
            this.wizardPage1.Text = "Summary";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.ValidateSummaryDetailsGridControl);
            this.layoutControl1.Controls.Add(this.labelControl4);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.OptionsView.UseSkinIndents = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(512, 347);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // ValidateSummaryDetailsGridControl
            // 
            this.ValidateSummaryDetailsGridControl.Cursor = System.Windows.Forms.Cursors.Arrow;
            // 
            // 
            // 
            this.ValidateSummaryDetailsGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ValidateSummaryDetailsGridControl.Location = new System.Drawing.Point(5, 29);
            this.ValidateSummaryDetailsGridControl.LookAndFeel.SkinName = "iMaginary";
            this.ValidateSummaryDetailsGridControl.MainView = this.ValidateSummaryDetailsGridView;
            this.ValidateSummaryDetailsGridControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ValidateSummaryDetailsGridControl.Name = "ValidateSummaryDetailsGridControl";
            this.ValidateSummaryDetailsGridControl.Size = new System.Drawing.Size(502, 313);
            this.ValidateSummaryDetailsGridControl.TabIndex = 21;
            this.ValidateSummaryDetailsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ValidateSummaryDetailsGridView});
            // 
            // ValidateSummaryDetailsGridView
            // 
            this.ValidateSummaryDetailsGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.Transparent;
            this.ValidateSummaryDetailsGridView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.Transparent;
            this.ValidateSummaryDetailsGridView.Appearance.EvenRow.BorderColor = System.Drawing.Color.White;
            this.ValidateSummaryDetailsGridView.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.ValidateSummaryDetailsGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.ValidateSummaryDetailsGridView.Appearance.EvenRow.Options.UseBorderColor = true;
            this.ValidateSummaryDetailsGridView.Appearance.EvenRow.Options.UseForeColor = true;
            this.ValidateSummaryDetailsGridView.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(230)))), ((int)(((byte)(232)))));
            this.ValidateSummaryDetailsGridView.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.ValidateSummaryDetailsGridView.Appearance.OddRow.Options.UseBackColor = true;
            this.ValidateSummaryDetailsGridView.Appearance.OddRow.Options.UseForeColor = true;
            this.ValidateSummaryDetailsGridView.Appearance.RowSeparator.BackColor = System.Drawing.Color.Transparent;
            this.ValidateSummaryDetailsGridView.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Transparent;
            this.ValidateSummaryDetailsGridView.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Transparent;
            this.ValidateSummaryDetailsGridView.Appearance.RowSeparator.Options.UseBackColor = true;
            this.ValidateSummaryDetailsGridView.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.ValidateSummaryDetailsGridView.Appearance.VertLine.BackColor = System.Drawing.Color.Transparent;
            this.ValidateSummaryDetailsGridView.Appearance.VertLine.BackColor2 = System.Drawing.Color.Transparent;
            this.ValidateSummaryDetailsGridView.Appearance.VertLine.BorderColor = System.Drawing.Color.Transparent;
            this.ValidateSummaryDetailsGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.ValidateSummaryDetailsGridView.Appearance.VertLine.Options.UseBorderColor = true;
            this.ValidateSummaryDetailsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.ValidateSummaryDetailsGridView.GridControl = this.ValidateSummaryDetailsGridControl;
            this.ValidateSummaryDetailsGridView.Name = "ValidateSummaryDetailsGridView";
            this.ValidateSummaryDetailsGridView.OptionsBehavior.Editable = false;
            this.ValidateSummaryDetailsGridView.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.ValidateSummaryDetailsGridView.OptionsCustomization.AllowColumnMoving = false;
            this.ValidateSummaryDetailsGridView.OptionsCustomization.AllowFilter = false;
            this.ValidateSummaryDetailsGridView.OptionsCustomization.AllowGroup = false;
            this.ValidateSummaryDetailsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.ValidateSummaryDetailsGridView.OptionsCustomization.AllowSort = false;
            this.ValidateSummaryDetailsGridView.OptionsFilter.AllowColumnMRUFilterList = false;
            this.ValidateSummaryDetailsGridView.OptionsFilter.AllowFilterEditor = false;
            this.ValidateSummaryDetailsGridView.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.ValidateSummaryDetailsGridView.OptionsFilter.AllowMRUFilterList = false;
            this.ValidateSummaryDetailsGridView.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            this.ValidateSummaryDetailsGridView.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            this.ValidateSummaryDetailsGridView.OptionsFilter.ShowAllTableValuesInCheckedFilterPopup = false;
            this.ValidateSummaryDetailsGridView.OptionsMenu.EnableColumnMenu = false;
            this.ValidateSummaryDetailsGridView.OptionsMenu.EnableFooterMenu = false;
            this.ValidateSummaryDetailsGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.ValidateSummaryDetailsGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.ValidateSummaryDetailsGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.ValidateSummaryDetailsGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.ValidateSummaryDetailsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.ValidateSummaryDetailsGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.ValidateSummaryDetailsGridView.OptionsSelection.MultiSelect = true;
            this.ValidateSummaryDetailsGridView.OptionsView.ShowDetailButtons = false;
            this.ValidateSummaryDetailsGridView.OptionsView.ShowGroupPanel = false;
            this.ValidateSummaryDetailsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.ValidateSummaryDetailsGridView.OptionsView.ShowIndicator = false;
            this.ValidateSummaryDetailsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Location = new System.Drawing.Point(5, 5);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(502, 14);
            this.labelControl4.StyleController = this.layoutControl1;
            this.labelControl4.TabIndex = 20;
            this.labelControl4.Text = "Please review the dataset validations below and address them before proceeding f" +
                "urther.";            
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem4});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup3";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(512, 347);
            this.layoutControlGroup1.Text = "layoutControlGroup3";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.labelControl4;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem7";
            this.layoutControlItem1.Size = new System.Drawing.Size(512, 24);
            this.layoutControlItem1.Text = "layoutControlItem7";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.ValidateSummaryDetailsGridControl;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem4.Name = "layoutControlItem2";
            this.layoutControlItem4.Size = new System.Drawing.Size(512, 323);
            this.layoutControlItem4.Text = "layoutControlItem2";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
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
            // ProtectionGroupMgmtWizard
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
            this.Name = "ProtectionGroupMgmtWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Create Dataset Wizard";
            ((System.ComponentModel.ISupportInitialize)(this.SMWizardControl1)).EndInit();
            this.SMWizardControl1.ResumeLayout(false);
            this.WelcomeWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            this.SelectMemberWizardPage.ResumeLayout(false);
            this.GroupNameWizardPage.ResumeLayout(false);
            this.GroupNameWizardPage.PerformLayout();            
            ((System.ComponentModel.ISupportInitialize)(this.checkEditValidation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).EndInit();
            this.layoutControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDetailsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpdateSchedulePoliciesCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupNameTextEditBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupDescriptionTextEditBox.Properties)).EndInit();
            this.SummaryWizardPage.ResumeLayout(false);
            this.StatusWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).EndInit();
            this.layoutControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();            
            this.SchedulePolicyWizardPage.ResumeLayout(false);
            this.ValidateSummaryWizardPage.ResumeLayout(false);
            this.wizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ValidateSummaryDetailsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValidateSummaryDetailsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private SMWizardControl SMWizardControl1;
        private DevExpress.XtraWizard.WizardPage WelcomeWizardPage;
        private DevExpress.XtraWizard.WizardPage SelectMemberWizardPage;        
        private DevExpress.XtraWizard.WizardPage GroupNameWizardPage;
        private PGSelectMembersCtrl pgSelectMembersCtrl1;
        private DevExpress.XtraEditors.MRUEdit GroupNameTextEditBox;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit GroupDescriptionTextEditBox;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ErrorProvider;
        private DevExpress.XtraWizard.WizardPage SummaryWizardPage;
        private DevExpress.XtraLayout.LayoutControl layoutControl3;
        private DevExpress.XtraGrid.GridControl SummaryDetailsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView SummaryDetailsGridView;
        private DevExpress.XtraEditors.LabelControl SummaryLabel;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraWizard.WizardPage StatusWizardPage;
        private DevExpress.XtraLayout.LayoutControl layoutControl4;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private OperationStatusControl operationStatusControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraWizard.WizardPage SchedulePolicyWizardPage;
        private ProtectionSchedulerCtrl2 protectionSchedulerCtrl2;
        private DevExpress.XtraEditors.CheckEdit UpdateSchedulePoliciesCheckBox;
        private DevExpress.XtraEditors.LabelControl UpdateSchedulePolicyLabel;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraWizard.WizardPage ValidateSummaryWizardPage;
        private DevExpress.XtraWizard.WizardPage wizardPage1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraGrid.GridControl ValidateSummaryDetailsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView ValidateSummaryDetailsGridView;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraEditors.CheckEdit checkEditValidation;        
    }
}
