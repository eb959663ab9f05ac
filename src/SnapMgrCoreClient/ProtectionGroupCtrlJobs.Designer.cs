namespace SnapMgrCoreClient
{
    partial class ProtectionGroupCtrlJobs
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList StateImageList;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraTreeList.TreeList GroupTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ProtectionGroup;
        private DevExpress.XtraTreeList.Columns.TreeListColumn JobDetails;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn Status;
        private DevExpress.XtraTreeList.Columns.TreeListColumn JobLastRunTime;
        private DevExpress.XtraTreeList.Columns.TreeListColumn NextRunTime;
        private System.Windows.Forms.ImageList SMHVImageList;
        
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProtectionGroupCtrlJobs));
            this.StateImageList = new System.Windows.Forms.ImageList(this.components);
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.GroupTreeList = new DevExpress.XtraTreeList.TreeList();
            this.ProtectionGroup = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.NextRunTime = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.JobLastRunTime = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.Status = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.SMHVImageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GroupTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // StateImageList
            // 
            this.StateImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("StateImageList.ImageStream")));
            this.StateImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.StateImageList.Images.SetKeyName(0, "acknowledge.png");
            this.StateImageList.Images.SetKeyName(1, "stop.png");
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.GroupTreeList);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.OptionsView.UseSkinIndents = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(604, 212);
            this.layoutControl1.TabIndex = 5;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // GroupTreeList
            // 
            this.GroupTreeList.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            this.GroupTreeList.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.GroupTreeList.Appearance.EvenRow.BorderColor = System.Drawing.Color.White;
            this.GroupTreeList.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.GroupTreeList.Appearance.EvenRow.Options.UseBackColor = true;
            this.GroupTreeList.Appearance.EvenRow.Options.UseBorderColor = true;
            this.GroupTreeList.Appearance.EvenRow.Options.UseForeColor = true;
            this.GroupTreeList.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(230)))), ((int)(((byte)(232)))));
            this.GroupTreeList.Appearance.OddRow.Options.UseBackColor = true;
            this.GroupTreeList.BestFitVisibleOnly = true;
            this.GroupTreeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.GroupTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.ProtectionGroup,
            this.NextRunTime,
            this.JobLastRunTime,
            this.Status});
            this.GroupTreeList.CustomizationFormBounds = new System.Drawing.Rectangle(816, 510, 208, 168);
            this.GroupTreeList.Location = new System.Drawing.Point(0, 0);
            this.GroupTreeList.Margin = new System.Windows.Forms.Padding(0);
            this.GroupTreeList.Name = "GroupTreeList";
            this.GroupTreeList.BeginUnboundLoad();
            this.GroupTreeList.AppendNode(new object[] {
            "Marketing"}, -1, 4, 4, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "hyperv-host-1.example"}, 0, 3, 3, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Virtual machine 1"}, 1, 2, 2, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Virtual machine 2"}, 1, 2, 2, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Virtual machine 3"}, 1, 2, 2, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "hyperv-host-2.example"}, 0, 3, 3, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "VM1"}, 5, 2, 2, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "VM2"}, 5, 2, 2, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "VM3"}, 5, 2, 2, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Sales"}, -1, 4, 4, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "hyperv-host-3.example"}, 9, 3, 0, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Virtual Machine 23"}, 10, 0, 0, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Admin"}, -1, 4, 4, 0);
            this.GroupTreeList.AppendNode(new object[] {
            "hyperv-host-4.example"}, 12, 3, 3, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Virtual Machine 24"}, 13, 2, 2, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Human Resource"}, -1, 4, 4, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "hyperv-host-5.example"}, 15, 3, 0, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Virtual Machine 26"}, 16, 2, 2, 0);
            this.GroupTreeList.AppendNode(new object[] {
            "DataCenter1"}, -1, 4, 4, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "hyperv-host-6.example"}, 18, 3, 3, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Virtual Machine 27"}, 19, 2, 2, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Technical Support"}, -1, 4, 4, 0);
            this.GroupTreeList.AppendNode(new object[] {
            "hyperv-host-7.example"}, 21, 3, 3, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Virtual Machine 29"}, 22, 2, 2, 1);
            this.GroupTreeList.EndUnboundLoad();
            this.GroupTreeList.OptionsBehavior.Editable = false;
            this.GroupTreeList.OptionsView.AutoWidth = false;
            this.GroupTreeList.OptionsView.EnableAppearanceEvenRow = true;
            this.GroupTreeList.OptionsView.EnableAppearanceOddRow = true;
            this.GroupTreeList.OptionsView.ShowCheckBoxes = true;
            this.GroupTreeList.OptionsView.ShowIndicator = false;
            this.GroupTreeList.Size = new System.Drawing.Size(604, 212);
            this.GroupTreeList.TabIndex = 8;
            this.GroupTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.GroupTreeList_FocusedNodeChanged);
            this.GroupTreeList.ShowTreeListMenu += new DevExpress.XtraTreeList.TreeListMenuEventHandler(this.GroupTreeList_ShowTreeListMenu);
            // 
            // ProtectionGroup
            // 
            this.ProtectionGroup.Caption = "Dataset";
            this.ProtectionGroup.FieldName = "ProtectionGroup";
            this.ProtectionGroup.MinWidth = 66;
            this.ProtectionGroup.Name = "ProtectionGroup";
            this.ProtectionGroup.Visible = true;
            this.ProtectionGroup.VisibleIndex = 0;
            this.ProtectionGroup.Width = 172;
            // 
            // NextRunTime
            // 
            this.NextRunTime.Caption = "Next Run Time";
            this.NextRunTime.FieldName = "NextRunTime";
            this.NextRunTime.Name = "NextRunTime";
            this.NextRunTime.Visible = true;
            this.NextRunTime.VisibleIndex = 1;
            this.NextRunTime.Width = 125;
            // 
            // JobLastRunTime
            // 
            this.JobLastRunTime.Caption = "Last  Run Time";
            this.JobLastRunTime.FieldName = "JobLastRunTime";
            this.JobLastRunTime.Name = "JobLastRunTime";
            this.JobLastRunTime.Visible = true;
            this.JobLastRunTime.VisibleIndex = 2;
            this.JobLastRunTime.Width = 166;
            // 
            // Status
            // 
            this.Status.Caption = "Last Run Status";
            this.Status.FieldName = "Status";
            this.Status.Name = "Status";
            this.Status.Visible = true;
            this.Status.VisibleIndex = 3;
            this.Status.Width = 155;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(604, 212);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.GroupTreeList;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(604, 212);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // SMHVImageList
            // 
            this.SMHVImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.SMHVImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.SMHVImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ProtectionGroupCtrlJobs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.LookAndFeel.SkinName = "iMaginary";
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ProtectionGroupCtrlJobs";
            this.Size = new System.Drawing.Size(604, 212);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GroupTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
