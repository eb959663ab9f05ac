namespace SnapMgrCoreClient
{
    partial class NotificationSettingsCtrl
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
            this.ErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.AdvancedButton = new DevExpress.XtraEditors.SimpleButton();
            this.SubjectTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.SendEmailButton = new DevExpress.XtraEditors.SimpleButton();
            this.ToTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.FromTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.SMTPServerTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.EnableEmailCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.AutoSupportCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.FailureOnlyCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.EMSCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControl5 = new DevExpress.XtraLayout.LayoutControl();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SubjectTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FromTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SMTPServerTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnableEmailCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AutoSupportCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FailureOnlyCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EMSCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl5)).BeginInit();
            this.layoutControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.CustomizationFormText = "layoutControlGroup5";
            this.layoutControlGroup5.GroupBordersVisible = false;
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.layoutControlGroup5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup5.Size = new System.Drawing.Size(517, 317);
            this.layoutControlGroup5.Text = "layoutControlGroup5";
            this.layoutControlGroup5.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.groupControl3;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(517, 182);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.labelControl2);
            this.groupControl3.Controls.Add(this.AdvancedButton);
            this.groupControl3.Controls.Add(this.SubjectTextEdit);
            this.groupControl3.Controls.Add(this.SendEmailButton);
            this.groupControl3.Controls.Add(this.ToTextEdit);
            this.groupControl3.Controls.Add(this.labelControl16);
            this.groupControl3.Controls.Add(this.FromTextEdit);
            this.groupControl3.Controls.Add(this.labelControl17);
            this.groupControl3.Controls.Add(this.SMTPServerTextEdit);
            this.groupControl3.Controls.Add(this.labelControl18);
            this.groupControl3.Controls.Add(this.EnableEmailCheckEdit);
            this.groupControl3.Location = new System.Drawing.Point(5, 5);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(507, 172);
            this.groupControl3.TabIndex = 0;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(32, 134);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(46, 14);
            this.labelControl2.TabIndex = 7;
            this.labelControl2.Text = "Subject:";
            // 
            // AdvancedButton
            // 
            this.AdvancedButton.Location = new System.Drawing.Point(362, 67);
            this.AdvancedButton.Name = "AdvancedButton";
            this.AdvancedButton.Size = new System.Drawing.Size(98, 24);
            this.AdvancedButton.TabIndex = 4;
            this.AdvancedButton.Text = "&Advanced";
            this.AdvancedButton.Click += new System.EventHandler(this.AdvancedButton_Click);
            // 
            // SubjectTextEdit
            // 
            this.SubjectTextEdit.EditValue = "Message";
            this.SubjectTextEdit.Location = new System.Drawing.Point(120, 128);
            this.SubjectTextEdit.Name = "SubjectTextEdit";
            this.SubjectTextEdit.Size = new System.Drawing.Size(212, 20);
            this.SubjectTextEdit.TabIndex = 6;
            // 
            // SendEmailButton
            // 
            this.SendEmailButton.Location = new System.Drawing.Point(362, 28);
            this.SendEmailButton.Name = "SendEmailButton";
            this.SendEmailButton.Size = new System.Drawing.Size(98, 24);
            this.SendEmailButton.TabIndex = 2;
            this.SendEmailButton.Text = "Send &Test Email";
            this.SendEmailButton.Click += new System.EventHandler(this.SendEmailButton_Click);
            // 
            // ToTextEdit
            // 
            this.ToTextEdit.EditValue = "";
            this.ToTextEdit.Location = new System.Drawing.Point(120, 94);
            this.ToTextEdit.Name = "ToTextEdit";
            this.ToTextEdit.Size = new System.Drawing.Size(212, 20);
            this.ToTextEdit.TabIndex = 5;
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl16.Location = new System.Drawing.Point(32, 96);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(19, 14);
            this.labelControl16.TabIndex = 5;
            this.labelControl16.Text = "To:";
            // 
            // FromTextEdit
            // 
            this.FromTextEdit.EditValue = "";
            this.FromTextEdit.Location = new System.Drawing.Point(120, 61);
            this.FromTextEdit.Name = "FromTextEdit";
            this.FromTextEdit.Size = new System.Drawing.Size(212, 20);
            this.FromTextEdit.TabIndex = 3;
            // 
            // labelControl17
            // 
            this.labelControl17.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl17.Location = new System.Drawing.Point(32, 63);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(31, 14);
            this.labelControl17.TabIndex = 3;
            this.labelControl17.Text = "From:";
            // 
            // SMTPServerTextEdit
            // 
            this.SMTPServerTextEdit.EditValue = "";
            this.SMTPServerTextEdit.Location = new System.Drawing.Point(120, 29);
            this.SMTPServerTextEdit.Name = "SMTPServerTextEdit";
            this.SMTPServerTextEdit.Size = new System.Drawing.Size(212, 20);
            this.SMTPServerTextEdit.TabIndex = 1;
            // 
            // labelControl18
            // 
            this.labelControl18.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl18.Location = new System.Drawing.Point(32, 33);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(76, 14);
            this.labelControl18.TabIndex = 1;
            this.labelControl18.Text = "SMTP server: ";
            // 
            // EnableEmailCheckEdit
            // 
            this.EnableEmailCheckEdit.Location = new System.Drawing.Point(5, 0);
            this.EnableEmailCheckEdit.Name = "EnableEmailCheckEdit";
            this.EnableEmailCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.EnableEmailCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.EnableEmailCheckEdit.Properties.Caption = "&Enable Email Notifications";
            this.EnableEmailCheckEdit.Size = new System.Drawing.Size(257, 19);
            this.EnableEmailCheckEdit.TabIndex = 0;
            this.EnableEmailCheckEdit.CheckedChanged += new System.EventHandler(this.EnableEmailCheckEdit_CheckedChanged);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.groupControl2;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 182);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(517, 135);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.labelControl3);
            this.groupControl2.Controls.Add(this.AutoSupportCheckEdit);
            this.groupControl2.Controls.Add(this.FailureOnlyCheckEdit);
            this.groupControl2.Controls.Add(this.EMSCheckEdit);
            this.groupControl2.Location = new System.Drawing.Point(5, 187);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(507, 125);
            this.groupControl2.TabIndex = 1;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Location = new System.Drawing.Point(41, 84);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(449, 32);
            this.labelControl3.TabIndex = 36;
            this.labelControl3.Text = "If Auto Support is enabled on the storage system, SnapManger for Hyper-V will alert you of any errors or events.";
            // 
            // AutoSupportCheckEdit
            // 
            this.AutoSupportCheckEdit.Location = new System.Drawing.Point(39, 34);
            this.AutoSupportCheckEdit.Name = "AutoSupportCheckEdit";
            this.AutoSupportCheckEdit.Properties.Caption = "&Send Auto Support Notifications";
            this.AutoSupportCheckEdit.Size = new System.Drawing.Size(223, 19);
            this.AutoSupportCheckEdit.TabIndex = 1;
            this.AutoSupportCheckEdit.CheckedChanged += new System.EventHandler(this.AutoSupport_CheckChanged);
            // 
            // FailureOnlyCheckEdit
            // 
            this.FailureOnlyCheckEdit.Location = new System.Drawing.Point(78, 60);
            this.FailureOnlyCheckEdit.Name = "FailureOnlyCheckEdit";
            this.FailureOnlyCheckEdit.Properties.Caption = "&On Failure only";
            this.FailureOnlyCheckEdit.Size = new System.Drawing.Size(160, 19);
            this.FailureOnlyCheckEdit.TabIndex = 2;
            // 
            // EMSCheckEdit
            // 
            this.EMSCheckEdit.EditValue = true;
            this.EMSCheckEdit.Location = new System.Drawing.Point(5, 1);
            this.EMSCheckEdit.Name = "EMSCheckEdit";
            this.EMSCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.EMSCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.EMSCheckEdit.Properties.Caption = "&Log events to storage system syslog";
            this.EMSCheckEdit.Size = new System.Drawing.Size(274, 19);
            this.EMSCheckEdit.TabIndex = 0;
            this.EMSCheckEdit.CheckedChanged += new System.EventHandler(this.EMS_CheckChanged);
            // 
            // layoutControl5
            // 
            this.layoutControl5.Controls.Add(this.groupControl2);
            this.layoutControl5.Controls.Add(this.groupControl3);
            this.layoutControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl5.Location = new System.Drawing.Point(0, 0);
            this.layoutControl5.Name = "layoutControl5";
            this.layoutControl5.OptionsFocus.AllowFocusGroups = false;
            this.layoutControl5.OptionsFocus.AllowFocusTabbedGroups = false;
            this.layoutControl5.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl5.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl5.OptionsView.UseSkinIndents = false;
            this.layoutControl5.Root = this.layoutControlGroup5;
            this.layoutControl5.Size = new System.Drawing.Size(517, 317);
            this.layoutControl5.TabIndex = 5;
            this.layoutControl5.Text = "layoutControl5";
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // NotificationSettingsCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl5);
            this.Name = "NotificationSettingsCtrl";
            this.Size = new System.Drawing.Size(517, 317);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SubjectTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FromTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SMTPServerTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnableEmailCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AutoSupportCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FailureOnlyCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EMSCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl5)).EndInit();
            this.layoutControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ErrorProvider;
        private DevExpress.XtraLayout.LayoutControl layoutControl5;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton AdvancedButton;
        private DevExpress.XtraEditors.TextEdit SubjectTextEdit;
        private DevExpress.XtraEditors.SimpleButton SendEmailButton;
        private DevExpress.XtraEditors.TextEdit ToTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.TextEdit FromTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.TextEdit SMTPServerTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.CheckEdit EnableEmailCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.CheckEdit FailureOnlyCheckEdit;
        private DevExpress.XtraEditors.CheckEdit EMSCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.CheckEdit AutoSupportCheckEdit;
        private DevExpress.XtraEditors.LabelControl labelControl3;
    }
}
