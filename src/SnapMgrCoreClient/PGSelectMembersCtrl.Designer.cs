namespace SnapMgrCoreClient
{
    partial class PGSelectMembersCtrl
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PGSelectMembersCtrl));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.hostResourceSelectionCtrl1 = new SnapMgrCoreClient.HostResourceSelectionCtrl();
            this.SelectedMembersTreeList = new DevExpress.XtraTreeList.TreeList();
            this.SelectedMembers = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.Computer = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.VMTypeComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SelectedMembersTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VMTypeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.labelControl1);
            this.layoutControl1.Controls.Add(this.hostResourceSelectionCtrl1);
            this.layoutControl1.Controls.Add(this.SelectedMembersTreeList);
            this.layoutControl1.Controls.Add(this.labelControl3);
            this.layoutControl1.Controls.Add(this.VMTypeComboBox);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(781, 366, 250, 350);
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(443, 284);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(2, 58);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(51, 13);
            this.labelControl1.StyleController = this.layoutControl1;
            this.labelControl1.TabIndex = 20;
            this.labelControl1.Text = "VM Type : ";
            // 
            // hostResourceSelectionCtrl1
            // 
            this.hostResourceSelectionCtrl1.Location = new System.Drawing.Point(2, 82);
            this.hostResourceSelectionCtrl1.LookAndFeel.SkinName = "iMaginary";
            this.hostResourceSelectionCtrl1.Name = "hostResourceSelectionCtrl1";
            this.hostResourceSelectionCtrl1.Size = new System.Drawing.Size(205, 200);
            this.hostResourceSelectionCtrl1.TabIndex = 14;
            // 
            // SelectedMembersTreeList
            // 
            this.SelectedMembersTreeList.Appearance.EvenRow.BackColor = System.Drawing.Color.Transparent;
            this.SelectedMembersTreeList.Appearance.EvenRow.BackColor2 = System.Drawing.Color.Transparent;
            this.SelectedMembersTreeList.Appearance.EvenRow.BorderColor = System.Drawing.Color.Transparent;
            this.SelectedMembersTreeList.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.SelectedMembersTreeList.Appearance.EvenRow.Options.UseBackColor = true;
            this.SelectedMembersTreeList.Appearance.EvenRow.Options.UseBorderColor = true;
            this.SelectedMembersTreeList.Appearance.EvenRow.Options.UseForeColor = true;
            this.SelectedMembersTreeList.Appearance.OddRow.BackColor = System.Drawing.Color.Transparent;
            this.SelectedMembersTreeList.Appearance.OddRow.Options.UseBackColor = true;
            this.SelectedMembersTreeList.Appearance.TreeLine.BackColor = System.Drawing.Color.White;
            this.SelectedMembersTreeList.Appearance.TreeLine.BackColor2 = System.Drawing.Color.White;
            this.SelectedMembersTreeList.Appearance.TreeLine.BorderColor = System.Drawing.Color.White;
            this.SelectedMembersTreeList.Appearance.TreeLine.Options.UseBackColor = true;
            this.SelectedMembersTreeList.Appearance.TreeLine.Options.UseBorderColor = true;
            this.SelectedMembersTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.SelectedMembers,
            this.Computer});
            this.SelectedMembersTreeList.Location = new System.Drawing.Point(216, 82);
            this.SelectedMembersTreeList.Name = "SelectedMembersTreeList";
            this.SelectedMembersTreeList.BeginUnboundLoad();
            this.SelectedMembersTreeList.AppendNode(new object[] {
            null,
            null}, -1);
            this.SelectedMembersTreeList.AppendNode(new object[] {
            null,
            null}, -1);
            this.SelectedMembersTreeList.AppendNode(new object[] {
            null,
            null}, -1);
            this.SelectedMembersTreeList.AppendNode(new object[] {
            null,
            null}, -1);
            this.SelectedMembersTreeList.EndUnboundLoad();
            this.SelectedMembersTreeList.OptionsBehavior.Editable = false;
            this.SelectedMembersTreeList.OptionsView.EnableAppearanceEvenRow = true;
            this.SelectedMembersTreeList.OptionsView.EnableAppearanceOddRow = true;
            this.SelectedMembersTreeList.OptionsView.ShowButtons = false;
            this.SelectedMembersTreeList.OptionsView.ShowIndicator = false;
            this.SelectedMembersTreeList.Size = new System.Drawing.Size(225, 200);
            this.SelectedMembersTreeList.TabIndex = 5;
            this.SelectedMembersTreeList.TreeLevelWidth = 12;
            // 
            // SelectedMembers
            // 
            this.SelectedMembers.Caption = "Selected Members";
            this.SelectedMembers.FieldName = "Selected Members";
            this.SelectedMembers.MinWidth = 79;
            this.SelectedMembers.Name = "SelectedMembers";
            this.SelectedMembers.Visible = true;
            this.SelectedMembers.VisibleIndex = 0;
            this.SelectedMembers.Width = 81;
            // 
            // Computer
            // 
            this.Computer.Caption = "Computer";
            this.Computer.FieldName = "Computer";
            this.Computer.Name = "Computer";
            this.Computer.Visible = true;
            this.Computer.VisibleIndex = 1;
            this.Computer.Width = 58;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Location = new System.Drawing.Point(2, 2);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(439, 42);
            this.labelControl3.StyleController = this.layoutControl1;
            this.labelControl3.TabIndex = 19;
            this.labelControl3.Text = resources.GetString("labelControl3.Text");
            // 
            // VMTypeComboBox
            // 
            this.VMTypeComboBox.Location = new System.Drawing.Point(57, 58);
            this.VMTypeComboBox.Name = "VMTypeComboBox";
            this.VMTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.VMTypeComboBox.Size = new System.Drawing.Size(150, 20);
            this.VMTypeComboBox.StyleController = this.layoutControl1;
            this.VMTypeComboBox.TabIndex = 21;
            this.VMTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.VMTypeComboBox_SelectedIndexChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.splitterItem1,
            this.layoutControlItem1,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.emptySpaceItem1,
            this.emptySpaceItem3});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(443, 284);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.SelectedMembersTreeList;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(214, 80);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(229, 204);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(209, 80);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(5, 204);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.hostResourceSelectionCtrl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 80);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(209, 204);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.labelControl3;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(443, 46);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.labelControl1;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 56);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(55, 24);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.VMTypeComboBox;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(55, 56);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(154, 24);
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(209, 56);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(234, 24);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 46);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(443, 10);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // PGSelectMembersCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "PGSelectMembersCtrl";
            this.Size = new System.Drawing.Size(443, 284);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SelectedMembersTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VMTypeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraTreeList.TreeList SelectedMembersTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn SelectedMembers;
        private DevExpress.XtraTreeList.Columns.TreeListColumn Computer;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private HostResourceSelectionCtrl hostResourceSelectionCtrl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.ComboBoxEdit VMTypeComboBox;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
    }
}
