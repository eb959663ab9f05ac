using System.Drawing;
using System.Windows.Forms;

namespace SmhvUISnapin
{
    partial class HostManagementCtrl
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SMHVImageList = new System.Windows.Forms.ImageList(this.components);
            this.ControlBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.ControlPopUpMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.RootGroupControl = new DevExpress.XtraLayout.LayoutControlGroup();
            this.DatasetGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.PolicyGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.DetailsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.DatasetLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.PolicyLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.DetailsLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            this.managementGroupCtrlProtection = new SnapMgrCoreClient.ManagementGroupCtrl();
            this.PolicyListGrid = new DevExpress.XtraGrid.GridControl();
            this.PolicyListGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.DetailsGroupTabCtrl = new DevExpress.XtraTab.XtraTabControl();
            this.DetailsViewTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.VHDDetailsViewTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.ProtectionPolicyTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.DetailsGrid = new DevExpress.XtraGrid.GridControl();
            this.DetailsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.VHDDetailsGridCtrl = new DevExpress.XtraGrid.GridControl();
            this.VHDDetailsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.VHDDetailsGridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.PolicyDetailsGrid = new DevExpress.XtraGrid.GridControl();
            this.PolicyDetailsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.layoutControl1.SuspendLayout();
            this.DetailsGroupTabCtrl.SuspendLayout();
            this.SuspendLayout();
            // 
            // ControlBarManager, ControlPopUpMenu
            // 
            this.ControlPopUpMenu.Manager = this.ControlBarManager;
            this.ControlPopUpMenu.Name = "ControlPopUpMenu";
            // 
            // managementGroupCtrlProtection: the host and dataset trees
            // 
            this.managementGroupCtrlProtection.Location = new Point(0, 0);
            this.managementGroupCtrlProtection.Size = new Size(300, 600);
            this.managementGroupCtrlProtection.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.managementGroupCtrlProtection.Load += new System.EventHandler(this.managementGroupCtrl1_Load);
            // 
            // layoutControl2: the policies of the selected dataset
            // 
            this.PolicyListGrid.MainView = this.PolicyListGridView;
            this.PolicyListGrid.Dock = DockStyle.Fill;
            this.PolicyListGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.PolicyListGridView_FocusedRowChanged);
            this.layoutControl2.Controls.Add(this.PolicyListGrid);
            this.layoutControl2.Location = new Point(304, 22);
            this.layoutControl2.Size = new Size(496, 178);
            this.layoutControl2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // DetailsGroupTabCtrl
            // 
            this.DetailsGrid.MainView = this.DetailsView;
            this.DetailsGrid.Dock = DockStyle.Fill;
            this.VHDDetailsGridCtrl.MainView = this.VHDDetailsGridView;
            this.VHDDetailsGridCtrl.ViewCollection.Add(this.VHDDetailsGridView2);
            this.VHDDetailsGridCtrl.Dock = DockStyle.Fill;
            this.PolicyDetailsGrid.MainView = this.PolicyDetailsView;
            this.PolicyDetailsGrid.Dock = DockStyle.Fill;
            this.DetailsViewTabPage.Text = "Details";
            this.DetailsViewTabPage.Controls.Add(this.DetailsGrid);
            this.VHDDetailsViewTabPage.Text = "Disks";
            this.VHDDetailsViewTabPage.Controls.Add(this.VHDDetailsGridCtrl);
            this.ProtectionPolicyTabPage.Text = "Policy";
            this.ProtectionPolicyTabPage.Controls.Add(this.PolicyDetailsGrid);
            this.DetailsGroupTabCtrl.TabPages.Add(this.ProtectionPolicyTabPage);
            this.DetailsGroupTabCtrl.TabPages.Add(this.DetailsViewTabPage);
            this.DetailsGroupTabCtrl.TabPages.Add(this.VHDDetailsViewTabPage);
            this.DetailsGroupTabCtrl.Location = new Point(304, 226);
            this.DetailsGroupTabCtrl.Size = new Size(496, 374);
            this.DetailsGroupTabCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // Layout items and groups of layoutControl1
            // 
            this.DatasetLayoutControlItem.Control = this.managementGroupCtrlProtection;
            this.PolicyLayoutControlItem.Control = this.layoutControl2;
            this.DetailsLayoutControlItem.Control = this.DetailsGroupTabCtrl;
            this.DatasetGroup.GroupBordersVisible = false;
            this.DatasetGroup.Items.Add(this.DatasetLayoutControlItem);
            this.splitterItem1.Location = new Point(300, 0);
            this.PolicyGroup.Text = "Policies";
            this.PolicyGroup.Location = new Point(302, 0);
            this.PolicyGroup.Size = new Size(498, 202);
            this.PolicyGroup.Items.Add(this.PolicyLayoutControlItem);
            this.splitterItem2.Location = new Point(302, 202);
            this.DetailsGroup.Text = "Details";
            this.DetailsGroup.Location = new Point(302, 204);
            this.DetailsGroup.Size = new Size(498, 396);
            this.DetailsGroup.Items.Add(this.DetailsLayoutControlItem);
            this.RootGroupControl.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.DatasetGroup, this.splitterItem1, this.PolicyGroup, this.splitterItem2, this.DetailsGroup });
            this.layoutControl1.Size = new Size(800, 600);
            this.layoutControl1.Controls.Add(this.managementGroupCtrlProtection);
            this.layoutControl1.Controls.Add(this.layoutControl2);
            this.layoutControl1.Controls.Add(this.DetailsGroupTabCtrl);
            this.layoutControl1.Root = this.RootGroupControl;
            this.layoutControl1.Dock = DockStyle.Fill;
            // 
            // HostManagementCtrl
            // 
            this.Controls.Add(this.layoutControl1);
            this.Name = "HostManagementCtrl";
            this.Size = new Size(800, 600);
            this.DetailsGroupTabCtrl.ResumeLayout(false);
            this.layoutControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
