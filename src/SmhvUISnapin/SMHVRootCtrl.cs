/*
 * Builds the dashboard control hosted in a management console form view. It shows grids for
 * running, failed, successful and cancelled jobs, a grid of unprotected resources, two charts and
 * a version and refresh status area. The constructor loads configuration, builds the designer
 * layout, wires grid, chart, tab and menu events and gives both charts custom palettes. It then
 * starts a worker thread running RefreshData, so the constructor returns without waiting for data.
 * BeginUpdateDashboard, SetDashBoardError and EndUpdateDashboard check InvokeRequired and re-enter
 * themselves on the control's thread, so that worker may call them; they share
 * dashboardErrorString and the LoadingPictureEdit spinner.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GaldaLor.SnapManager;
using SnapMgrHelper;
using SnapMgrCoreClient;

namespace SmhvUISnapin
{
    #region SmVSRootCtrl
    public partial class SMHVRootCtrl : UserControl, Microsoft.ManagementConsole.IFormViewControl, INonQueueOperation
    {
        /// <summary>
        /// Created with the control, so reading this public member never yields null.
        /// </summary>
        public Microsoft.ManagementConsole.CustomStatus status = new Microsoft.ManagementConsole.CustomStatus();
        /// <summary>
        /// The console calls this with the form view that hosts the control. The view is cast to
        /// SMHVRootView and kept in m_parentView. A view of any other type throws
        /// InvalidCastException; the exception is caught, which leaves m_parentView unchanged.
        /// </summary>
        void Microsoft.ManagementConsole.IFormViewControl.Initialize(Microsoft.ManagementConsole.FormView parentSelectionFormView)
        {
            try
            {
                m_parentView = (SMHVRootView)parentSelectionFormView;
            }
            catch (Exception)
            {
            }

        }


        private bool bSubscribeHosts;

        #region Constructor

        /// <summary>
        /// Collects distinct warning messages for the current refresh, separated by newlines.
        /// BeginUpdateDashboard resets it to empty and SetDashBoardError appends to it.
        /// </summary>
        private string dashboardErrorString=string.Empty;
        /// <summary>
        /// The order matters. Configuration is loaded before the designer controls exist, images
        /// and grid styling come before event wiring, and the data thread starts only after the
        /// timer decision, so the first load runs against a fully wired control.
        /// </summary>
        public SMHVRootCtrl()
        {
            // The defaults are 100 days of job history and a refresh interval of 0 minutes. They
            // are set before InitConfigData runs, so the timer check further down sees whatever
            // m_RefreshTime holds after configuration has loaded.
            m_Days = 100;
            m_RefreshTime = 0;

            LogUtility.WriteLog("Crating SMHVRootCtrl...  ");
            InitConfigData();
            InitializeComponent();
            System.Drawing.Bitmap bmp;
            // The bitmap is a horizontal strip. AddStrip cuts it into images of the list's
            // ImageSize, so each image's position in the strip becomes its index in SMHVImageList.
            bmp = SnapMgrCoreResource.SnapMgrResourceAccessor.GetBitmap("SnapInImageList");
            SMHVImageList.Images.AddStrip(bmp);

            this.Dock = DockStyle.Fill;
            SetLastRefreshTime();

            // Each grid gets its own image combo repository item. All three share the one
            // ImageCollection built next, so a given image index shows the same picture in every
            // grid.
            imageCombo = FailedJobDetailsGrid2.RepositoryItems.Add("ImageComboBoxEdit") as DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox;
            imageCombo1 = SuccessJobDetailsGrid2.RepositoryItems.Add("ImageComboBoxEdit") as DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox;
            imageCombo2 = RunningJobDetailsGrid2.RepositoryItems.Add("ImageComboBoxEdit") as DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox;
            images = new DevExpress.Utils.ImageCollection();
            // Images are added in the order start, acknowledge, stop, which gives them indices 0,
            // 1 and 2. Reordering these calls changes the icon that every combo value shows.
            images.AddImage(SnapMgrCoreResource.SnapMgrResourceAccessor.GetImage("start"));
            images.TransparentColor = System.Drawing.Color.Transparent;
            images.AddImage(SnapMgrCoreResource.SnapMgrResourceAccessor.GetImage("acknowledge"));
            images.AddImage(SnapMgrCoreResource.SnapMgrResourceAccessor.GetImage("stop"));
            imageCombo.SmallImages = images;
            imageCombo1.SmallImages = images;
            imageCombo2.SmallImages = images;

            ApplicationImageList.SetApplicationStripImages(SMHVImageList);
            //Skins

            SetGridViewAppearance(RunningJobDetailsView2);
            SetGridViewAppearance(FailedJobDetailsView2);
            SetGridViewAppearance(SuccessJobDetailsView2);
            SetGridViewAppearance(CancelledJobDetailsView);

            RunningJobDetailsGrid2.Dock = DockStyle.Fill;
            FailedJobDetailsGrid2.Dock = DockStyle.Fill;
            SuccessJobDetailsGrid2.Dock = DockStyle.Fill;
            CancelledJobDetailsGrid2.Dock = DockStyle.Fill;
            UnProtectedGridControl.Dock = DockStyle.Fill;


            // Empty-foreground painting is hooked for the running, success, cancelled and
            // unprotected views, and focused-row handling for the running, success and cancelled
            // views. FailedJobDetailsView2 gets neither hook here; it shares only the context-menu
            // handler further down.
            RunningJobDetailsView2.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(RunningJobDetailsView2_CustomDrawEmptyForeground);
            SuccessJobDetailsView2.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(SuccessJobDetailsView2_CustomDrawEmptyForeground);
            CancelledJobDetailsView.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(CancelledJobDetailsView_CustomDrawEmptyForeground);
            UnProtectedGridControlView.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(UnProtectedGridControlView_CustomDrawEmptyForeground);

            RunningJobDetailsView2.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(RunningJobDetailsView2_FocusedRowChanged);
            SuccessJobDetailsView2.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(SuccessJobDetailsView2_FocusedRowChanged);
            CancelledJobDetailsView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(CancelledJobDetailsView_FocusedRowChanged);

            DashBorardTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(DashBorardTabControl_SelectedPageChanged);
            RunningJobDetailsView2.DoubleClick += new EventHandler(RunningJobDetailsView2_DoubleClick);
            // Each layout control gets its own BindingContext, so data-bound editors inside one do
            // not share current-row position with the other or with the form.
            DashBoardLayoutControl.UseLocalBindingContext = true;
            layoutControl10.UseLocalBindingContext = true;


            RecentJobChartCtrl.ObjectSelected += new DevExpress.XtraCharts.HotTrackEventHandler(RecentJobChartCtrl_ObjectSelected);
            ResourceGroupChartCtrl.ObjectSelected += new DevExpress.XtraCharts.HotTrackEventHandler(ResourceGroupChartCtrl_ObjectSelected);
            ApplySelection(ChartType.RecentJobView, "");

            // Both charts get point-drawing hooks and solid fill. The recent-job hook is named
            // after RecentJobChartControl, but it is attached to RecentJobChartCtrl, the chart
            // this constructor styles and titles.
            RecentJobChartCtrl.CustomDrawSeriesPoint += new DevExpress.XtraCharts.CustomDrawSeriesPointEventHandler(RecentJobChartControl_CustomDrawSeriesPoint);
            ResourceGroupChartCtrl.CustomDrawSeriesPoint += new DevExpress.XtraCharts.CustomDrawSeriesPointEventHandler(ResourceGroupChartCtrl_CustomDrawSeriesPoint);
            ResourceGroupChartCtrl.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            RecentJobChartCtrl.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;

            string paletteName1 = "paletteJobChart";
            string paletteName2 = "paletteGroupChart";

            // Two three-entry palettes are composed from the built-in Office and Opulent palettes,
            // looked up by name. The job chart uses Office 2, Office 1 and Opulent 3; the group
            // chart uses Office 2, 1 and 0.
            DevExpress.XtraCharts.Palette paletteOffice = RecentJobChartCtrl.PaletteRepository["Office"];
            DevExpress.XtraCharts.Palette paletteMedium = RecentJobChartCtrl.PaletteRepository["Opulent"];

            DevExpress.XtraCharts.Palette palette1 = new DevExpress.XtraCharts.Palette(paletteName1,
                new DevExpress.XtraCharts.PaletteEntry[] {
                                paletteOffice[2],
                                paletteOffice[1],
                                paletteMedium[3]});
            DevExpress.XtraCharts.Palette palette2 = new DevExpress.XtraCharts.Palette(paletteName2,
               new DevExpress.XtraCharts.PaletteEntry[] {
                                paletteOffice[2],
                                paletteOffice[1],
                                paletteOffice[0]});

            // Each palette is added to its own chart's repository before PaletteName is set to the
            // same string, so the name resolves within that chart. palette2 exists only in
            // ResourceGroupChartCtrl's repository.
            RecentJobChartCtrl.PaletteRepository.Add(paletteName1, palette1);
            RecentJobChartCtrl.PaletteName = paletteName1;
            ResourceGroupChartCtrl.PaletteRepository.Add(paletteName2, palette2);
            ResourceGroupChartCtrl.PaletteName = paletteName2;
            // ItemClick routes every bar item's click through one handler. Form ties the manager
            // to this control, and Images lets its items use SMHVImageList indices.
            ControlBarManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ControlBarManager_ItemClick);
            ControlBarManager.Form = this;
            ControlBarManager.Images = SMHVImageList;

            // The running, success and failed views share one context-menu handler, so any
            // per-view behaviour there has to come from its sender or event arguments.
            RunningJobDetailsView2.ShowGridMenu +=new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(SelectionGridView_ShowGridMenu);
            SuccessJobDetailsView2.ShowGridMenu +=new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(SelectionGridView_ShowGridMenu);
            FailedJobDetailsView2.ShowGridMenu +=new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(SelectionGridView_ShowGridMenu);

            // Starts empty, so the unprotected-resources list is not null before anything assigns
            // it.
            m_UnprotectedData = new List<SmObject>();

            // Version.ToString() yields all four parts: major.minor.build.revision.
            LicenseLabel.Text = "Version: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();


            // The timer is always created and hooked to timer_Tick, but it starts only when
            // m_RefreshTime is positive. It is a Windows Forms timer, so Tick runs on the UI
            // thread.
            m_refreshTimer = new System.Windows.Forms.Timer();
            m_refreshTimer.Tick += new EventHandler(timer_Tick);

            if (m_RefreshTime > 0)
            {
                // Converts minutes to milliseconds; a value of 5 gives 5 * 1000 * 60 = 300000 ms.
                m_refreshTimer.Interval = m_RefreshTime * 1000 * 60;
                m_refreshTimer.Start();
            }

            // Data loading begins on a worker thread, and StartLabelMessage is then shown filling
            // the control.
            LazyRefresh();
            StartLabelMessage.Visible = true;
            StartLabelMessage.Dock = DockStyle.Fill;

            LoadDashboardLinks();
        }
        /// <summary>
        /// Reads saved hyperlink settings from the path that CustomizeHyperLinkForm.GetPath returns
        /// and applies them with UpdateHyperLinks. Any exception from reading, deserializing or
        /// applying is caught and dropped. The links then stay as the designer created them, unless
        /// UpdateHyperLinks had already changed some, so a missing or unreadable file is not
        /// reported.
        /// </summary>
        private void LoadDashboardLinks()
        {
            DashBoardHyperLinkInfo hyperLinks = null;
            try
            {

                hyperLinks = SmSerializer.DeSerialize<DashBoardHyperLinkInfo>(CustomizeHyperLinkForm.GetPath());
                UpdateHyperLinks(hyperLinks);


            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Runs RefreshData on a new thread and returns at once. RefreshData must reach UI controls
        /// only through the Invoke-based methods below, because this thread is not the control's
        /// thread.
        /// </summary>
        private void LazyRefresh()
        {
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(RefreshData));
            thread.Start();
        }
        #endregion
        #region Private/Internal Functions
        /// <summary>
        /// Stamps LastRefreshLabel with the local time in the current culture's default format; the
        /// trailing spaces pad the label text. The label is touched directly, so this must run on
        /// the UI thread, as it does from the constructor and EndUpdateDashboard.
        /// </summary>
        private void SetLastRefreshTime()
        {
            LastRefreshLabel.Text = String.Format("Last refresh: {0}             ", DateTime.Now);
        }
        #region Delegates

         /// <summary>
         /// Matches the signature of SetDashBoardError, so the method can pass itself to Invoke
         /// with its message as the one argument.
         /// </summary>
         delegate void SetDashBoardErrorEventDelegate(String sMessage);
         /// <summary>
         /// Adds a warning to dashboardErrorString and reveals the DashboardErrors link under a
         /// fixed caption; the message text goes only into the accumulated string. Off the UI
         /// thread, the method calls itself synchronously through Invoke and returns. Duplicates
         /// are skipped by a substring test: with "A" stored, message "B" gives "A\nB", then "A"
         /// again changes nothing. A message that is part of an earlier one, or an empty message,
         /// also adds nothing. A null message makes Contains throw after the caption is set, and
         /// the empty catch absorbs that.
         /// </summary>
         private void SetDashBoardError(String sMessage)
        {
            LogUtility.WriteLog("SetDashBoardErrorStr started");
            try
            {
                //check the invoke
                if (this.InvokeRequired)
                {
                    SetDashBoardErrorEventDelegate e = new SetDashBoardErrorEventDelegate(SetDashBoardError);
                    object[] args = { sMessage };
                    if (e != null && args != null)
                    {
                        this.Invoke(e, args);
                        return;
                    }
                }
                //Logic
                DashboardErrors.Properties.Caption = "Dashboard warnings...";
                // The separator is added only when text is already stored and the new message is
                // absent. The string therefore never starts with a newline, and a duplicate
                // message adds no stray newline.
                if (!String.IsNullOrEmpty(dashboardErrorString) && !dashboardErrorString.Contains(sMessage))
                {
                    dashboardErrorString += "\n";
                }
                if (!dashboardErrorString.Contains(sMessage))
                {
                    dashboardErrorString += sMessage;
                }
                
                DashboardErrors.Visible = true;
            }
            catch (Exception )
            {
            }
        }
        /// <summary>
        /// Finishes a refresh on the UI thread, reached through Invoke when needed. It redraws the
        /// status and recent-job charts and stamps the refresh time. Errors in those steps are
        /// logged, not raised. The finally block hides the loading spinner in every case, so a
        /// failed chart update does not leave the spinner showing.
        /// </summary>
        delegate void EndUpdateDashboardDelegate();
         public void EndUpdateDashboard()
        {
            LogUtility.WriteLog("EndUpdateDashboard started");
            try
            {
                //check for invoke
                if (this.InvokeRequired)
                {
                    EndUpdateDashboardDelegate e = new EndUpdateDashboardDelegate(EndUpdateDashboard);
                    if (e != null)
                    {
                        this.Invoke(e, null);
                        return;
                    }
                }
                //logic
                UpdateVMStatusChart();
                UpdateRecentChart();
                SetLastRefreshTime();
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(String.Format("EndUpdateDashboard done with error = {0}", ex.Message));
            }
            finally
            {
                LoadingPictureEdit.Visible = false;

            }
            LogUtility.WriteLog("EndUpdateDashboard finished");
        }

        delegate void BeginUpdateDashboardDelegate();
         /// <summary>
         /// Prepares the dashboard for a new refresh, on the UI thread through Invoke when needed.
         /// It clears warnings from the previous run and hides their link, shows the spinner that
         /// EndUpdateDashboard hides, and retitles the job chart with m_Days; 100 gives "Job
         /// History (100 days)". The order Begin, then SetDashBoardError, then End matters: Begin
         /// empties dashboardErrorString, so warnings added before it are lost.
         /// </summary>
         public void BeginUpdateDashboard()
        {
            LogUtility.WriteLog("BeginUpdateDashboard started");
            try
            {
                //check for invoke
                if (this.InvokeRequired)
                {
                    BeginUpdateDashboardDelegate e = new  BeginUpdateDashboardDelegate(BeginUpdateDashboard);
                    if (e != null)
                    {
                        this.Invoke(e, null);
                        return;
                    }
                }
                //logic
                dashboardErrorString = string.Empty;
                DashboardErrors.Visible = false;
                LoadingPictureEdit.Visible = true;
                LogManager.Log("Refreshing Dashboard data");
                // RecentJobChartCtrl needs at least one title. Without one, the index throws and
                // the catch below logs the message.
                RecentJobChartCtrl.Titles[0].Text = String.Format("Job History ({0} days)",m_Days);
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(String.Format("BeginUpdateDashboard done with error =  {0}",e.Message));
            }
            LogUtility.WriteLog("BeginUpdateDashboard finished");
        }

        #endregion

        /// <summary>
        /// Calls Initialize on the tracker object that GetHostSubscribeTracker returns. Any
        /// exception is logged with its message and not rethrown, so a caller cannot tell failure
        /// from success.
        /// </summary>
        private static void SubscribeHostsManaged()
        {
            try
            {

                LogUtility.WriteLog("GetHostSubscribeTracker SubscribeHostsManaged called");
                HostSubscribeTracker.GetHostSubscribeTracker().Initialize();

                LogUtility.WriteLog("GetHostSubscribeTracker SubscribeHostsManaged done");
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(String.Format("GetHostSubscribeTracker Initialize called failed with message = {0}", e.Message));

            }
        }


        #endregion
        /// <summary>
        /// The constructor does not initialize these report lists for failed, successful and
        /// running jobs and VM data, so they stay null until something assigns them.
        /// </summary>
        List<SmPgReportInfo> m_RecentFailedReportInfo;
        List<SmPgReportInfo> m_RecentSuccessReportInfo;
        List<SmPgReportInfo> m_RecentRunningReportInfo;
        List<SmPgReportInfo> m_VMdReportInfo;
        /// <summary>
        /// Days of job history. It is 100 unless InitConfigData changes it, and it appears in the
        /// job chart title on each BeginUpdateDashboard.
        /// </summary>
        int m_Days;
        /// <summary>
        /// Auto-refresh interval in minutes; 0 or less leaves m_refreshTimer stopped.
        /// </summary>
        int m_RefreshTime;
        /// <summary>
        /// Created and hooked in the constructor. Once started, it runs timer_Tick every
        /// m_RefreshTime minutes on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer m_refreshTimer;

        private List<SmObject> m_UnprotectedData;
        private DevExpress.XtraGrid.Views.Grid.GridView m_view;
        private DevExpress.XtraGrid.GridControl m_grid;

        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox imageCombo;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox imageCombo1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox imageCombo2;
        /// <summary>
        /// Icon list shared by the three image combos: index 0 is start, 1 is acknowledge, 2 is
        /// stop.
        /// </summary>
        private DevExpress.Utils.ImageCollection images;

        /// <summary>
        /// Set by IFormViewControl.Initialize. It is left unchanged if the console passes a view
        /// that is not an SMHVRootView.
        /// </summary>
        public SMHVRootView m_parentView;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn12;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel2;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private System.Windows.Forms.ImageList StateImageList;
        private DevExpress.XtraLayout.LayoutControlGroup OverviewGroup;
        private DevExpress.XtraLayout.LayoutControl DashBoardLayoutControl;
        private SnapMgrCoreClient.ManagementGroupCtrl managementGroupCtrl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlGroup DashBoardMainLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlGroup SecondaryLayoutGroup;
        private System.Windows.Forms.ImageList SMHVImageList;
        private DevExpress.XtraTabbedMdi.XtraTabbedMdiManager xtraTabbedMdiManager1;
        private DevExpress.XtraLayout.LayoutControl layoutControl3;
        /// <summary>
        /// Shows the assembly version text set in the constructor.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl LicenseLabel;
        private DevExpress.XtraEditors.LabelControl GaldaLorProductLabel;
        private DevExpress.XtraEditors.PictureEdit ComputerPictureEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraTab.XtraTabPage HostGroupViewTabPage;
        private DevExpress.XtraLayout.LayoutControl layoutControl4;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup7;
        private DevExpress.XtraTab.XtraTabControl DetailsTabControl;
        private DevExpress.XtraTab.XtraTabPage UnprotectedResourcesTabPage;
        private DevExpress.XtraEditors.PanelControl UnProtectedResourcesPanel;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraTab.XtraTabPage RunningJobTabPage;
        /// <summary>
        /// The running-jobs grid that the constructor docks and wires is RunningJobDetailsGrid2,
        /// not this one.
        /// </summary>
        private DevExpress.XtraGrid.GridControl RunningJobDetailsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView RunningJobDetailsView;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.GridControl FailedJobDetailsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView FailedJobDetailsView;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView6;
        private DevExpress.XtraTab.XtraTabPage SuccessDetailsTabPage;
        private DevExpress.XtraLayout.LayoutControl layoutControl5;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraTab.XtraTabControl DashBorardTabControl;
        private DevExpress.XtraTab.XtraTabPage DashBoardTabPage;
        private DevExpress.XtraTab.XtraTabPage GettingStartedTagPage;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraTab.XtraTabControl ManagementGroupTabCtrl;
        private DevExpress.XtraTab.XtraTabPage ProtectionGroupViewTabPage;
        private SnapMgrCoreClient.ProtectionGroupCtrl protectionGroupCtrl2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControl layoutControl6;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit7;
        private DevExpress.XtraEditors.LabelControl RefreshLabel;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraLayout.LayoutControl layoutControl7;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView8;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView9;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage6;
        private DevExpress.XtraLayout.LayoutControl layoutControl8;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView10;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView11;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage7;
        private DevExpress.XtraGrid.GridControl gridControl3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView12;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView13;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage8;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        /// <summary>
        /// This is separate from RecentJobChartCtrl further down, which is the chart that the
        /// constructor wires, gives a palette and BeginUpdateDashboard retitles.
        /// </summary>
        private DevExpress.XtraCharts.ChartControl RecentJobChartControl;
        private DevExpress.XtraCharts.ChartControl ResourceChartControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlGroup DetailGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage9;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraNavBar.NavBarControl navBarControl2;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup2;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer2;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer3;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit4;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit5;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit6;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit3;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit1;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit2;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup3;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup5;
        private DevExpress.XtraNavBar.NavBarItem navBarItem1;
        private DevExpress.XtraNavBar.NavBarItem navBarItem2;
        private DevExpress.XtraNavBar.NavBarControl navBarControl1;
        private DevExpress.XtraLayout.LayoutControl layoutControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup14;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup8;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraLayout.LayoutControl layoutControl10;
        private DevExpress.XtraTab.XtraTabControl DashDetailsTabControl;
        private DevExpress.XtraCharts.ChartControl ResourceGroupChartCtrl;
        private DevExpress.XtraLayout.LayoutControlGroup CharControlGroup;
        private DevExpress.XtraEditors.PanelControl ConfigureRefreshPanel;
        private DevExpress.XtraEditors.HyperLinkEdit ConfigureRefreshButton;
        /// <summary>
        /// Rewritten by SetLastRefreshTime at construction and after each successful chart update.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl LastRefreshLabel;
        private DevExpress.XtraLayout.LayoutControlItem DashBoardLayoutItem;
        private DevExpress.XtraNavBar.NavBarControl GettingStartedNavBar;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer5;
        private DevExpress.XtraEditors.PanelControl panelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer6;
        private DevExpress.XtraEditors.PanelControl panelControl12;
        private DevExpress.XtraEditors.HyperLinkEdit HyperLink6;
        private DevExpress.XtraEditors.HyperLinkEdit HyperLink5;
        private DevExpress.XtraEditors.HyperLinkEdit HyperLink4;
        private DevExpress.XtraEditors.HyperLinkEdit HyperLink1;
        private DevExpress.XtraEditors.HyperLinkEdit HyperLink2;
        private DevExpress.XtraEditors.HyperLinkEdit HyperLink3;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup4;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup6;
        private DevExpress.XtraNavBar.NavBarItem navBarItem3;
        private DevExpress.XtraNavBar.NavBarItem navBarItem4;
        private DevExpress.XtraTab.XtraTabPage FailedJobDetailsTabPage2;
        private DevExpress.XtraGrid.GridControl CancelledJobDetailsGrid2;
        private DevExpress.XtraGrid.Views.Grid.GridView CancelledJobDetailsView;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.GridControl RunningJobDetailsGrid2;
        private DevExpress.XtraGrid.Views.Grid.GridView RunningJobDetailsView2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView19;
        private DevExpress.XtraGrid.GridControl SuccessJobDetailsGrid2;
        private DevExpress.XtraGrid.Views.Grid.GridView SuccessJobDetailsView2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView17;
        private DevExpress.XtraGrid.GridControl FailedJobDetailsGrid2;
        private DevExpress.XtraGrid.Views.Grid.GridView FailedJobDetailsView2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView15;
        private DevExpress.XtraCharts.ChartControl RecentJobChartCtrl;
        private DevExpress.XtraGrid.GridControl UnProtectedGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView UnProtectedGridControlView;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        /// <summary>
        /// Made visible and docked to fill after the first refresh thread starts.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl StartLabelMessage;
        private DevExpress.XtraLayout.LayoutControlGroup ConfigureRefreshGroup;
        /// <summary>
        /// Spinner shown by BeginUpdateDashboard and hidden in the finally block of
        /// EndUpdateDashboard.
        /// </summary>
        private DevExpress.XtraEditors.PictureEdit LoadingPictureEdit;
        private DevExpress.XtraEditors.HyperLinkEdit HyperLinkEdit;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private DevExpress.XtraLayout.LayoutControlItem ProtectionStatusChartLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup BottomDetailGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
        private DevExpress.XtraLayout.LayoutControlItem RecentJobChartLayoutControl;
        /// <summary>
        /// Link that SetDashBoardError reveals under a fixed caption and that BeginUpdateDashboard
        /// hides again at the start of each refresh.
        /// </summary>
        private DevExpress.XtraEditors.HyperLinkEdit DashboardErrors;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu ControlPopUpMenu;
        /// <summary>
        /// Bound to this control in the constructor. Its ItemClick event is the single entry point
        /// for clicks on its items, all handled by ControlBarManager_ItemClick.
        /// </summary>
        private DevExpress.XtraBars.BarManager ControlBarManager;
    }
    #endregion
}
