using System.Drawing;
using System.Windows.Forms;
using GaldaLor.SnapManager;

namespace SmhvUISnapin
{
    partial class SMHVRootCtrl
    {
        delegate void SetOperationStatusDelegate(SMOperation op);

        /// <summary>
        /// Tabs of DashBorardTabControl, in page order.
        /// </summary>
        private enum TabPageType
        {
            DashBoard = 0,
            GetStarted = 1
        }

        /// <summary>
        /// The newest report result seen for one virtual machine.
        /// </summary>
        private class tempdatast
        {
            public string VMname;
            public string result;
            public SmPgReportInfo Reportata;

            public tempdatast(string vmName, string vmResult, SmPgReportInfo reportData)
            {
                VMname = vmName;
                result = vmResult;
                Reportata = reportData;
            }
        }

        /// <summary>
        /// Held while a refresh rebuilds the report caches.
        /// </summary>
        private readonly object m_Lock = new object();

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SMHVImageList = new System.Windows.Forms.ImageList(this.components);
            this.ControlBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.ControlPopUpMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.DashBorardTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.DashBoardTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.GettingStartedTagPage = new DevExpress.XtraTab.XtraTabPage();
            this.DashBoardLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.DashBoardMainLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.SecondaryLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ConfigureRefreshGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.CharControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.BottomDetailGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.RecentJobChartLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.ProtectionStatusChartLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ConfigureRefreshPanel = new DevExpress.XtraEditors.PanelControl();
            this.LastRefreshLabel = new DevExpress.XtraEditors.LabelControl();
            this.ConfigureRefreshButton = new DevExpress.XtraEditors.HyperLinkEdit();
            this.DashboardErrors = new DevExpress.XtraEditors.HyperLinkEdit();
            this.LoadingPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.RecentJobChartCtrl = new DevExpress.XtraCharts.ChartControl();
            this.ResourceGroupChartCtrl = new DevExpress.XtraCharts.ChartControl();
            this.layoutControl10 = new DevExpress.XtraLayout.LayoutControl();
            this.StartLabelMessage = new DevExpress.XtraEditors.LabelControl();
            this.RunningJobDetailsGrid2 = new DevExpress.XtraGrid.GridControl();
            this.RunningJobDetailsView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.FailedJobDetailsGrid2 = new DevExpress.XtraGrid.GridControl();
            this.FailedJobDetailsView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SuccessJobDetailsGrid2 = new DevExpress.XtraGrid.GridControl();
            this.SuccessJobDetailsView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.CancelledJobDetailsGrid2 = new DevExpress.XtraGrid.GridControl();
            this.CancelledJobDetailsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.UnProtectedGridControl = new DevExpress.XtraGrid.GridControl();
            this.UnProtectedGridControlView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.GettingStartedNavBar = new DevExpress.XtraNavBar.NavBarControl();
            this.HyperLink1 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.HyperLink2 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.HyperLink3 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.HyperLink4 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.HyperLink5 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.HyperLink6 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.HyperLinkEdit = new DevExpress.XtraEditors.HyperLinkEdit();
            this.LicenseLabel = new DevExpress.XtraEditors.LabelControl();
            this.DashBorardTabControl.SuspendLayout();
            this.DashBoardLayoutControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // ControlBarManager, ControlPopUpMenu
            // 
            this.ControlPopUpMenu.Manager = this.ControlBarManager;
            this.ControlPopUpMenu.Name = "ControlPopUpMenu";
            // 
            // ConfigureRefreshPanel
            // 
            this.LastRefreshLabel.Location = new Point(6, 8);
            this.LastRefreshLabel.AutoSize = true;
            this.ConfigureRefreshButton.EditValue = "Configure refresh...";
            this.ConfigureRefreshButton.Location = new Point(330, 8);
            this.ConfigureRefreshButton.AutoSize = true;
            this.ConfigureRefreshButton.Properties.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.ConfigureRefreshButton_OpenLink);
            this.DashboardErrors.Location = new Point(480, 8);
            this.DashboardErrors.AutoSize = true;
            this.DashboardErrors.Visible = false;
            this.DashboardErrors.Properties.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.DashboardErrors_OpenLink);
            this.LoadingPictureEdit.Location = new Point(640, 6);
            this.LoadingPictureEdit.Size = new Size(20, 20);
            this.LoadingPictureEdit.Visible = false;
            this.ConfigureRefreshPanel.Location = new Point(0, 0);
            this.ConfigureRefreshPanel.Size = new Size(800, 31);
            this.ConfigureRefreshPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ConfigureRefreshPanel.Controls.Add(this.LastRefreshLabel);
            this.ConfigureRefreshPanel.Controls.Add(this.ConfigureRefreshButton);
            this.ConfigureRefreshPanel.Controls.Add(this.DashboardErrors);
            this.ConfigureRefreshPanel.Controls.Add(this.LoadingPictureEdit);
            // 
            // RecentJobChartCtrl, ResourceGroupChartCtrl
            // 
            this.RecentJobChartCtrl.Series.Add(new DevExpress.XtraCharts.Series());
            this.RecentJobChartCtrl.Titles.Add(new DevExpress.XtraCharts.ChartTitle());
            this.RecentJobChartCtrl.RuntimeSelection = true;
            this.RecentJobChartCtrl.Location = new Point(0, 35);
            this.RecentJobChartCtrl.Size = new Size(398, 220);
            this.ResourceGroupChartCtrl.Series.Add(new DevExpress.XtraCharts.Series());
            this.ResourceGroupChartCtrl.Titles.Add(new DevExpress.XtraCharts.ChartTitle());
            this.ResourceGroupChartCtrl.Titles[0].Text = "Protection Status";
            this.ResourceGroupChartCtrl.RuntimeSelection = true;
            this.ResourceGroupChartCtrl.Location = new Point(402, 35);
            this.ResourceGroupChartCtrl.Size = new Size(398, 220);
            this.ResourceGroupChartCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // Detail grids, one shown at a time in layoutControl10
            // 
            this.RunningJobDetailsGrid2.MainView = this.RunningJobDetailsView2;
            this.FailedJobDetailsGrid2.MainView = this.FailedJobDetailsView2;
            this.SuccessJobDetailsGrid2.MainView = this.SuccessJobDetailsView2;
            this.CancelledJobDetailsGrid2.MainView = this.CancelledJobDetailsView;
            this.UnProtectedGridControl.MainView = this.UnProtectedGridControlView;
            this.FailedJobDetailsView2.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.FailedJobDetailsView2_CustomDrawEmptyForeground);
            this.FailedJobDetailsView2.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.FailedJobDetailsView2_FocusedRowChanged);
            this.FailedJobDetailsView2.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.FailedJobDetailsView2_SelectionChanged);
            this.SuccessJobDetailsView2.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.SuccessJobDetailsView2_SelectionChanged);
            this.RunningJobDetailsView2.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.RunningJobDetailsView2_SelectionChanged);
            this.StartLabelMessage.Text = "Loading dashboard data...";
            this.StartLabelMessage.Visible = false;
            this.layoutControl10.Location = new Point(2, 282);
            this.layoutControl10.Size = new Size(796, 316);
            this.layoutControl10.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.layoutControl10.Controls.Add(this.StartLabelMessage);
            this.layoutControl10.Controls.Add(this.RunningJobDetailsGrid2);
            this.layoutControl10.Controls.Add(this.FailedJobDetailsGrid2);
            this.layoutControl10.Controls.Add(this.SuccessJobDetailsGrid2);
            this.layoutControl10.Controls.Add(this.CancelledJobDetailsGrid2);
            this.layoutControl10.Controls.Add(this.UnProtectedGridControl);
            // 
            // Layout items and groups of DashBoardLayoutControl
            // 
            this.layoutControlItem17.Control = this.ConfigureRefreshPanel;
            this.RecentJobChartLayoutControl.Control = this.RecentJobChartCtrl;
            this.ProtectionStatusChartLayoutControl.Control = this.ResourceGroupChartCtrl;
            this.layoutControlItem26.Control = this.layoutControl10;
            this.ConfigureRefreshGroup.GroupBordersVisible = false;
            this.ConfigureRefreshGroup.Items.Add(this.layoutControlItem17);
            this.SecondaryLayoutGroup.GroupBordersVisible = false;
            this.SecondaryLayoutGroup.Items.Add(this.ConfigureRefreshGroup);
            this.CharControlGroup.GroupBordersVisible = false;
            this.CharControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.RecentJobChartLayoutControl, this.ProtectionStatusChartLayoutControl });
            this.BottomDetailGroup.Text = "Details";
            this.BottomDetailGroup.Location = new Point(0, 260);
            this.BottomDetailGroup.Size = new Size(800, 340);
            this.BottomDetailGroup.Items.Add(this.layoutControlItem26);
            this.DashBoardMainLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.SecondaryLayoutGroup, this.CharControlGroup, this.BottomDetailGroup });
            this.DashBoardLayoutControl.Size = new Size(800, 600);
            this.DashBoardLayoutControl.Controls.Add(this.ConfigureRefreshPanel);
            this.DashBoardLayoutControl.Controls.Add(this.RecentJobChartCtrl);
            this.DashBoardLayoutControl.Controls.Add(this.ResourceGroupChartCtrl);
            this.DashBoardLayoutControl.Controls.Add(this.layoutControl10);
            this.DashBoardLayoutControl.Root = this.DashBoardMainLayoutGroup;
            this.DashBoardLayoutControl.Dock = DockStyle.Fill;
            // 
            // GettingStartedNavBar
            // 
            DevExpress.XtraEditors.HyperLinkEdit[] links = { this.HyperLink1, this.HyperLink2, this.HyperLink3, this.HyperLink4, this.HyperLink5, this.HyperLink6 };
            for (int i = 0; i < links.Length; i++)
            {
                links[i].Location = new Point(20, 20 + i * 28);
                links[i].AutoSize = true;
                this.GettingStartedNavBar.Controls.Add(links[i]);
            }
            this.HyperLinkEdit.EditValue = "Customize links...";
            this.HyperLinkEdit.Location = new Point(20, 200);
            this.HyperLinkEdit.AutoSize = true;
            this.HyperLinkEdit.Properties.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.HyperLinkEdit_OpenLink);
            this.LicenseLabel.Location = new Point(20, 240);
            this.LicenseLabel.AutoSize = true;
            this.GettingStartedNavBar.Controls.Add(this.HyperLinkEdit);
            this.GettingStartedNavBar.Controls.Add(this.LicenseLabel);
            this.GettingStartedNavBar.Dock = DockStyle.Fill;
            this.GettingStartedNavBar.Click += new System.EventHandler(this.GettingStartedNavBar_Click);
            // 
            // DashBorardTabControl
            // 
            this.DashBoardTabPage.Text = "Dashboard";
            this.DashBoardTabPage.Size = new Size(800, 600);
            this.DashBoardTabPage.Controls.Add(this.DashBoardLayoutControl);
            this.GettingStartedTagPage.Text = "Get Started";
            this.GettingStartedTagPage.Controls.Add(this.GettingStartedNavBar);
            this.DashBorardTabControl.TabPages.Add(this.DashBoardTabPage);
            this.DashBorardTabControl.TabPages.Add(this.GettingStartedTagPage);
            this.DashBorardTabControl.Size = new Size(808, 630);
            this.DashBorardTabControl.Dock = DockStyle.Fill;
            this.DashBorardTabControl.HelpRequested += new HelpEventHandler(this.DashBorardTabControl_HelpRequested);
            // 
            // SMHVRootCtrl
            // 
            this.Controls.Add(this.DashBorardTabControl);
            this.Name = "SMHVRootCtrl";
            this.Size = new Size(808, 630);
            this.DashBoardLayoutControl.ResumeLayout(false);
            this.DashBorardTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
