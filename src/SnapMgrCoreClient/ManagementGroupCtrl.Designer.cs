using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;

namespace SnapMgrCoreClient
{
    partial class ManagementGroupCtrl
    {
        IContainer components;
        LayoutControl layoutControl1;
        LayoutControlGroup layoutControlGroup1;
        XtraTabPage ProtectionGroupViewTabPage;
        XtraTabPage HostGroupViewTabPage;
        LayoutControlItem layoutControlItem1;
        XtraTabControl ManagementGroupTabCtrl;
        ImageList SMHVImageList;
        ProtectionGroupCtrl protectionGroupCtrl2;
        HostGroupCtrl hostGroupCtrl2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        { 
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ManagementGroupCtrl));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.ManagementGroupTabCtrl = new DevExpress.XtraTab.XtraTabControl();
            this.SMHVImageList = new System.Windows.Forms.ImageList(this.components);
            this.ProtectionGroupViewTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.protectionGroupCtrl2 = new SnapMgrCoreClient.ProtectionGroupCtrl();
            this.HostGroupViewTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.hostGroupCtrl2 = new SnapMgrCoreClient.HostGroupCtrl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ManagementGroupTabCtrl)).BeginInit();
            this.ManagementGroupTabCtrl.SuspendLayout();
            this.ProtectionGroupViewTabPage.SuspendLayout();
            this.HostGroupViewTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            this.layoutControl1.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl1.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            this.layoutControl1.Controls.Add(this.ManagementGroupTabCtrl);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(743, 348);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // ManagementGroupTabCtrl
            // 
            this.ManagementGroupTabCtrl.Images = this.SMHVImageList;
            this.ManagementGroupTabCtrl.Location = new System.Drawing.Point(1, 1);
            this.ManagementGroupTabCtrl.LookAndFeel.SkinName = "BlueEx";
            this.ManagementGroupTabCtrl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ManagementGroupTabCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.ManagementGroupTabCtrl.Name = "ManagementGroupTabCtrl";
            this.ManagementGroupTabCtrl.SelectedTabPage = this.ProtectionGroupViewTabPage;
            this.ManagementGroupTabCtrl.Size = new System.Drawing.Size(742, 347);
            this.ManagementGroupTabCtrl.TabIndex = 4;
            this.ManagementGroupTabCtrl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.ProtectionGroupViewTabPage,
            this.HostGroupViewTabPage});
            // 
            // ProtectionGroupViewTabPage
            // 
            this.ProtectionGroupViewTabPage.Controls.Add(this.protectionGroupCtrl2);
            this.ProtectionGroupViewTabPage.ImageIndex = 1;
            this.ProtectionGroupViewTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.ProtectionGroupViewTabPage.Name = "ProtectionGroupViewTabPage";
            this.ProtectionGroupViewTabPage.Size = new System.Drawing.Size(733, 315);
            this.ProtectionGroupViewTabPage.Text = "Datasets";
            // 
            // protectionGroupCtrl2
            // 
            this.protectionGroupCtrl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.protectionGroupCtrl2.Location = new System.Drawing.Point(0, 0);
            this.protectionGroupCtrl2.LookAndFeel.SkinName = "iMaginary";
            this.protectionGroupCtrl2.Margin = new System.Windows.Forms.Padding(0);
            this.protectionGroupCtrl2.Name = "protectionGroupCtrl2";
            this.protectionGroupCtrl2.ShowUnProtectedResources = true;
            this.protectionGroupCtrl2.Size = new System.Drawing.Size(733, 315);
            this.protectionGroupCtrl2.TabIndex = 0;
            // 
            // HostGroupViewTabPage
            // 
            this.HostGroupViewTabPage.Controls.Add(this.hostGroupCtrl2);
            this.HostGroupViewTabPage.ImageIndex = 4;
            this.HostGroupViewTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.HostGroupViewTabPage.Name = "HostGroupViewTabPage";
            this.HostGroupViewTabPage.Size = new System.Drawing.Size(733, 315);
            this.HostGroupViewTabPage.Text = "Hosts";
            // 
            // hostGroupCtrl2
            // 
            this.hostGroupCtrl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hostGroupCtrl2.Location = new System.Drawing.Point(0, 0);
            this.hostGroupCtrl2.LookAndFeel.SkinName = "iMaginary";
            this.hostGroupCtrl2.Name = "hostGroupCtrl2";
            this.hostGroupCtrl2.ShowProtectionGroup = true;
            this.hostGroupCtrl2.Size = new System.Drawing.Size(733, 315);
            this.hostGroupCtrl2.TabIndex = 0;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(743, 348);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.ManagementGroupTabCtrl;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(743, 348);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // ManagementGroupCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ManagementGroupCtrl";
            this.Size = new System.Drawing.Size(743, 348);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ManagementGroupTabCtrl)).EndInit();
            this.ManagementGroupTabCtrl.ResumeLayout(false);
            this.ProtectionGroupViewTabPage.ResumeLayout(false);
            this.HostGroupViewTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
        }              
    }
}
