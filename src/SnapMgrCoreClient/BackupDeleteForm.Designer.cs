namespace SnapMgrCoreClient
{
    partial class BackupDeleteForm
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
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.TopLevelLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.SingleVMMessageLabel = new DevExpress.XtraEditors.LabelControl();
            this.VMOnly = new DevExpress.XtraEditors.CheckEdit();
            this.AllVMs = new DevExpress.XtraEditors.CheckEdit();
            this.AffectedComgrid = new DevExpress.XtraGrid.GridControl();
            this.affectedcomgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.AllVMsMessageLabel = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.CancelBtn = new DevExpress.XtraEditors.SimpleButton();
            this.OkBtn = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.TopLevelLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.OkButton = new DevExpress.XtraEditors.SimpleButton();
            this.ErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.ExpandDiskFormTooltip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.TopLevelLayoutControl)).BeginInit();
            this.TopLevelLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VMOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllVMs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AffectedComgrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.affectedcomgridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TopLevelLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // TopLevelLayoutControl
            // 
            this.TopLevelLayoutControl.Controls.Add(this.panelControl3);
            this.TopLevelLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TopLevelLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.TopLevelLayoutControl.Name = "TopLevelLayoutControl";
            this.TopLevelLayoutControl.OptionsFocus.EnableAutoTabOrder = false;
            this.TopLevelLayoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
            this.TopLevelLayoutControl.OptionsView.UseSkinIndents = false;
            this.TopLevelLayoutControl.Root = this.TopLevelLayoutGroup;
            this.TopLevelLayoutControl.Size = new System.Drawing.Size(491, 246);
            this.TopLevelLayoutControl.TabIndex = 0;
            this.TopLevelLayoutControl.Text = "TopLevelLayout";
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.SingleVMMessageLabel);
            this.panelControl3.Controls.Add(this.VMOnly);
            this.panelControl3.Controls.Add(this.AllVMs);
            this.panelControl3.Controls.Add(this.AffectedComgrid);
            this.panelControl3.Controls.Add(this.AllVMsMessageLabel);
            this.panelControl3.Controls.Add(this.panelControl1);
            this.panelControl3.Controls.Add(this.labelControl2);
            this.panelControl3.Controls.Add(this.labelControl3);
            this.panelControl3.Location = new System.Drawing.Point(6, 1);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(479, 244);
            this.panelControl3.TabIndex = 38;
            // 
            // SingleVMMessageLabel
            // 
            this.SingleVMMessageLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SingleVMMessageLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.SingleVMMessageLabel.Location = new System.Drawing.Point(22, 36);
            this.SingleVMMessageLabel.Name = "SingleVMMessageLabel";
            this.SingleVMMessageLabel.Size = new System.Drawing.Size(448, 28);
            this.SingleVMMessageLabel.TabIndex = 46;
            this.SingleVMMessageLabel.Text = "Backup for only selected VM will be deleted, all the other VMs backup will not be affected.";
            // 
            // VMOnly
            // 
            this.VMOnly.EditValue = true;
            this.VMOnly.Location = new System.Drawing.Point(3, 14);
            this.VMOnly.Name = "VMOnly";
            this.VMOnly.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.VMOnly.Properties.Appearance.Options.UseFont = true;
            this.VMOnly.Properties.Caption = "Delete the backup for the selected &VM only.";
            this.VMOnly.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.VMOnly.Properties.RadioGroupIndex = 0;
            this.VMOnly.Size = new System.Drawing.Size(345, 19);
            this.VMOnly.TabIndex = 44;
            // 
            // AllVMs
            // 
            this.AllVMs.Location = new System.Drawing.Point(3, 89);
            this.AllVMs.Name = "AllVMs";
            this.AllVMs.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.AllVMs.Properties.Appearance.Options.UseFont = true;
            this.AllVMs.Properties.Caption = "&Delete the backup for all the VMs in the Dataset.";
            this.AllVMs.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.AllVMs.Properties.RadioGroupIndex = 0;
            this.AllVMs.Size = new System.Drawing.Size(378, 19);
            this.AllVMs.TabIndex = 45;
            this.AllVMs.TabStop = false;
            // 
            // AffectedComgrid
            // 
            this.AffectedComgrid.Dock = System.Windows.Forms.DockStyle.Bottom;
            gridLevelNode1.RelationName = "Level1";
            this.AffectedComgrid.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.AffectedComgrid.Location = new System.Drawing.Point(2, 241);
            this.AffectedComgrid.LookAndFeel.SkinName = "iMaginary";
            this.AffectedComgrid.MainView = this.affectedcomgridView;
            this.AffectedComgrid.Name = "AffectedComgrid";
            this.AffectedComgrid.Size = new System.Drawing.Size(475, 1);
            this.AffectedComgrid.TabIndex = 43;
            this.AffectedComgrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.affectedcomgridView});
            // 
            // affectedcomgridView
            // 
            this.affectedcomgridView.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            this.affectedcomgridView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.affectedcomgridView.Appearance.EvenRow.BorderColor = System.Drawing.Color.White;
            this.affectedcomgridView.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.affectedcomgridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.affectedcomgridView.Appearance.EvenRow.Options.UseBorderColor = true;
            this.affectedcomgridView.Appearance.EvenRow.Options.UseForeColor = true;
            this.affectedcomgridView.Appearance.HorzLine.BackColor = System.Drawing.Color.White;
            this.affectedcomgridView.Appearance.HorzLine.BorderColor = System.Drawing.Color.Transparent;
            this.affectedcomgridView.Appearance.HorzLine.Options.UseBackColor = true;
            this.affectedcomgridView.Appearance.HorzLine.Options.UseBorderColor = true;
            this.affectedcomgridView.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(230)))), ((int)(((byte)(232)))));
            this.affectedcomgridView.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.affectedcomgridView.Appearance.OddRow.Options.UseBackColor = true;
            this.affectedcomgridView.Appearance.OddRow.Options.UseForeColor = true;
            this.affectedcomgridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.affectedcomgridView.GridControl = this.AffectedComgrid;
            this.affectedcomgridView.Name = "affectedcomgridView";
            this.affectedcomgridView.OptionsBehavior.Editable = false;
            this.affectedcomgridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.affectedcomgridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.affectedcomgridView.OptionsView.EnableAppearanceEvenRow = true;
            this.affectedcomgridView.OptionsView.EnableAppearanceOddRow = true;
            this.affectedcomgridView.OptionsView.ShowDetailButtons = false;
            this.affectedcomgridView.OptionsView.ShowGroupPanel = false;
            // 
            // AllVMsMessageLabel
            // 
            this.AllVMsMessageLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AllVMsMessageLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.AllVMsMessageLabel.Location = new System.Drawing.Point(22, 112);
            this.AllVMsMessageLabel.Name = "AllVMsMessageLabel";
            this.AllVMsMessageLabel.Size = new System.Drawing.Size(448, 28);
            this.AllVMsMessageLabel.TabIndex = 41;
            this.AllVMsMessageLabel.Text = "The VM was a member of dataset 'DS' when the backup was created. Backup for all the VMs which were part of the dataset, will be deleted";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.CancelBtn);
            this.panelControl1.Controls.Add(this.OkBtn);
            this.panelControl1.Location = new System.Drawing.Point(5, 180);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 30);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(468, 56);
            this.panelControl1.TabIndex = 5;
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(375, 17);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 1;
            this.CancelBtn.Text = "&Cancel";
            // 
            // OkBtn
            // 
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(257, 17);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(95, 23);
            this.OkBtn.TabIndex = 0;
            this.OkBtn.Text = "C&onfirm Delete";
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click_1);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(9, 64);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(0, 14);
            this.labelControl2.TabIndex = 37;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Location = new System.Drawing.Point(9, 6);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(437, 0);
            this.labelControl3.TabIndex = 35;
            // 
            // TopLevelLayoutGroup
            // 
            this.TopLevelLayoutGroup.CustomizationFormText = "TopLevelLayoutGroup";
            this.TopLevelLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6});
            this.TopLevelLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.TopLevelLayoutGroup.Name = "TopLevelLayoutGroup";
            this.TopLevelLayoutGroup.OptionsItemText.TextToControlDistance = 5;
            this.TopLevelLayoutGroup.Size = new System.Drawing.Size(491, 246);
            this.TopLevelLayoutGroup.Text = "TopLevelLayoutGroup";
            this.TopLevelLayoutGroup.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.panelControl3;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 0, 0);
            this.layoutControlItem6.Size = new System.Drawing.Size(489, 244);
            this.layoutControlItem6.Text = "layoutControlItem6";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(7, 94);
            this.OkButton.LookAndFeel.SkinName = "iMaginary";
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(444, 22);
            this.OkButton.TabIndex = 0;
            this.OkButton.Text = "OK";
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // BackupDeleteForm
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(491, 246);
            this.Controls.Add(this.TopLevelLayoutControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BackupDeleteForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Delete Backup";
            ((System.ComponentModel.ISupportInitialize)(this.TopLevelLayoutControl)).EndInit();
            this.TopLevelLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VMOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllVMs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AffectedComgrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.affectedcomgridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TopLevelLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraLayout.LayoutControl TopLevelLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup TopLevelLayoutGroup;
        private DevExpress.XtraEditors.SimpleButton OkButton;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ErrorProvider;
        private System.Windows.Forms.ToolTip ExpandDiskFormTooltip;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.LabelControl AllVMsMessageLabel;
        private DevExpress.XtraGrid.GridControl AffectedComgrid;
        private DevExpress.XtraGrid.Views.Grid.GridView affectedcomgridView;
        private DevExpress.XtraEditors.CheckEdit VMOnly;
        private DevExpress.XtraEditors.CheckEdit AllVMs;
        private DevExpress.XtraEditors.LabelControl SingleVMMessageLabel;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton CancelBtn;
        private DevExpress.XtraEditors.SimpleButton OkBtn;
    }
}
