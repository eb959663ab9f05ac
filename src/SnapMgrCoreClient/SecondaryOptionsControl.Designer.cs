namespace SnapMgrCoreClient
{
    partial class SecondaryOptionsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecondaryOptionsControl));
            this.groupControlSnapMirror = new DevExpress.XtraEditors.GroupControl();
            this.SnapMirrorcheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.groupControlSnapVault = new DevExpress.XtraEditors.GroupControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelPolicyLabel = new DevExpress.XtraEditors.LabelControl();
            this.SnapVaultLabelsComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.SnapVaultcheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlSnapMirror)).BeginInit();
            this.groupControlSnapMirror.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SnapMirrorcheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlSnapVault)).BeginInit();
            this.groupControlSnapVault.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SnapVaultLabelsComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SnapVaultcheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControlSnapMirror
            // 
            this.groupControlSnapMirror.Controls.Add(this.SnapMirrorcheckEdit);
            this.groupControlSnapMirror.Location = new System.Drawing.Point(12, 10);
            this.groupControlSnapMirror.Name = "groupControlSnapMirror";
            this.groupControlSnapMirror.Size = new System.Drawing.Size(500, 81);
            this.groupControlSnapMirror.TabIndex = 1;
            this.groupControlSnapMirror.Text = "SnapMirror options";
            // 
            // SnapMirrorcheckEdit
            // 
            this.SnapMirrorcheckEdit.Location = new System.Drawing.Point(8, 34);
            this.SnapMirrorcheckEdit.Name = "SnapMirrorcheckEdit";
            this.SnapMirrorcheckEdit.Properties.Caption = "Update Snap&Mirror after the backup";
            this.SnapMirrorcheckEdit.Size = new System.Drawing.Size(205, 19);
            this.SnapMirrorcheckEdit.TabIndex = 0;
            this.SnapMirrorcheckEdit.CheckedChanged += new System.EventHandler(this.SnapMirrorcheckEdit_CheckedChanged);
            this.SnapMirrorcheckEdit.CheckStateChanged += new System.EventHandler(this.SnapMirrorcheckEdit_CheckStateChanged);
            // 
            // groupControlSnapVault
            // 
            this.groupControlSnapVault.Controls.Add(this.panelControl1);
            this.groupControlSnapVault.Controls.Add(this.labelPolicyLabel);
            this.groupControlSnapVault.Controls.Add(this.SnapVaultLabelsComboBoxEdit);
            this.groupControlSnapVault.Controls.Add(this.SnapVaultcheckEdit);
            this.groupControlSnapVault.Location = new System.Drawing.Point(12, 97);
            this.groupControlSnapVault.Name = "groupControlSnapVault";
            this.groupControlSnapVault.Size = new System.Drawing.Size(500, 179);
            this.groupControlSnapVault.TabIndex = 2;
            this.groupControlSnapVault.Text = "SnapVault options ";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(2, 105);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(496, 72);
            this.panelControl1.TabIndex = 7;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(7, 0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(470, 39);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = resources.GetString("labelControl1.Text");
            this.labelControl1.Click += new System.EventHandler(this.labelControl1_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(8, 42);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(469, 26);
            this.labelControl2.TabIndex = 6;
            this.labelControl2.Text = "Failure to do so will result in the destination SnapVault not getting updated with the labeled snapshot.";
            // 
            // labelPolicyLabel
            // 
            this.labelPolicyLabel.Location = new System.Drawing.Point(10, 58);
            this.labelPolicyLabel.Name = "labelPolicyLabel";
            this.labelPolicyLabel.Size = new System.Drawing.Size(304, 13);
            this.labelPolicyLabel.TabIndex = 3;
            this.labelPolicyLabel.Text = "Snapshot Label (Choose from standard or enter a custom label)";
            // 
            // SnapVaultLabelsComboBoxEdit
            // 
            this.SnapVaultLabelsComboBoxEdit.Location = new System.Drawing.Point(8, 76);
            this.SnapVaultLabelsComboBoxEdit.Name = "SnapVaultLabelsComboBoxEdit";
            this.SnapVaultLabelsComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SnapVaultLabelsComboBoxEdit.Size = new System.Drawing.Size(178, 20);
            this.SnapVaultLabelsComboBoxEdit.TabIndex = 4;
            this.SnapVaultLabelsComboBoxEdit.SelectedValueChanged += new System.EventHandler(this.SnapVaultLabelsComboBoxEdit_SelectedValueChanged);
            this.SnapVaultLabelsComboBoxEdit.EditValueChanged += new System.EventHandler(this.SnapVaultLabelsComboBoxEdit_EditValueChanged);
            // 
            // SnapVaultcheckEdit
            // 
            this.SnapVaultcheckEdit.Location = new System.Drawing.Point(8, 29);
            this.SnapVaultcheckEdit.Name = "SnapVaultcheckEdit";
            this.SnapVaultcheckEdit.Properties.Caption = "Update Snap&Vault after the backup";
            this.SnapVaultcheckEdit.Size = new System.Drawing.Size(205, 19);
            this.SnapVaultcheckEdit.TabIndex = 1;
            this.SnapVaultcheckEdit.CheckedChanged += new System.EventHandler(this.SnapVaultcheckEdit_CheckedChanged);
            // 
            // dxErrorProvider
            // 
            this.dxErrorProvider.ContainerControl = this;
            // 
            // SecondaryOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControlSnapVault);
            this.Controls.Add(this.groupControlSnapMirror);
            this.Name = "SecondaryOptionsControl";
            this.Size = new System.Drawing.Size(515, 285);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlSnapMirror)).EndInit();
            this.groupControlSnapMirror.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SnapMirrorcheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlSnapVault)).EndInit();
            this.groupControlSnapVault.ResumeLayout(false);
            this.groupControlSnapVault.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SnapVaultLabelsComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SnapVaultcheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.GroupControl groupControlSnapMirror;
        public DevExpress.XtraEditors.CheckEdit SnapMirrorcheckEdit;
        private DevExpress.XtraEditors.GroupControl groupControlSnapVault;
        private DevExpress.XtraEditors.LabelControl labelPolicyLabel;
        public DevExpress.XtraEditors.ComboBoxEdit SnapVaultLabelsComboBoxEdit;
        public DevExpress.XtraEditors.CheckEdit SnapVaultcheckEdit;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
    }
}
