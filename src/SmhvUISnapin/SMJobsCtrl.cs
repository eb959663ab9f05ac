/*
 * Provides an MMC form-view control. Its upper tabs show a tree of scheduled jobs and a grid of
 * running backup and restore jobs read from the local server, and its lower tabs show details and
 * run history for the current item. A tree selection passes through ApplySelectionChange into
 * m_selectedSSchedSmo and tempNameformenu, which PopulateDetails, PopulateHistoryDetails,
 * ShowTabPages and LoadActionPane then read. PopulateSelectionRunningPage rebuilds the running
 * grid, and GetSelectedRunningJob turns its trimmed job names back into reports held in
 * m_BackupRunningReportInfo. selectedPage, set when the upper tab changes, decides which lower
 * tabs, help topics and actions appear. LoadActionPane rebuilds the MMC actions and the popup menu
 * together, and both kinds of item lead to ModifyProtectionGroupPolicy or ViewReport.
 */
namespace SmhvUISnapin
{
#region using directives
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraCharts;

    using Microsoft.ManagementConsole;

    using GaldaLor.SnapManager;

    using SmhvUISnapin;
    using SnapMgrHelper;
    using TaskScheduler;
#endregion using directives

    /// <summary>
    /// Form view control for the jobs node. The upper tabs list scheduled and running jobs, and the
    /// lower tabs show details, run history and failed-job details for the current selection.
    /// </summary>
    public class SMJobsCtrl : UserControl, IFormViewControl
    {
        #region member variables

        // Task Scheduler status code for a task that is currently running
        private const int SCHED_S_TASK_RUNNING = 0x41301;

        /// <summary>
        /// Stays null until IFormViewControl.Initialize stores the hosting view, so code that runs
        /// from the constructor sees no parent. ShowTabPages and LoadActionPane test for null
        /// before they use it.
        /// </summary>
        public SMJobsView m_parentView;

        /// <summary>
        /// Container in which the designer registers the image lists, look-and-feel components,
        /// popup menu and bar manager. Dispose disposes it, and those components with it, when
        /// disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region User Control members

        private DevExpress.XtraEditors.PanelControl GroupControlPanel;
        private DevExpress.XtraEditors.LabelControl HeaderLabel;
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
                /// <summary>
                /// Filled in the constructor by cutting the resource strip. The lower tab control
                /// and ControlBarManager both use this list, so tab and menu image indices are
                /// positions in that strip.
                /// </summary>
                private ImageList SMHVImageList;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private ImageList StateImageList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn13;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn14;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn15;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn16;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn17;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn18;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn19;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn20;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn21;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn22;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn23;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn24;
        private ImageList imageList1;
        private ImageList imageList2;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup6;
        /// <summary>
        /// Lower tab control holding the Details, running details, History and failed details
        /// pages. ShowTabPages shows and hides these pages through PageVisible; it never adds or
        /// removes them.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage DetailsTabPage;
        private DevExpress.XtraTab.XtraTabPage HistoryTabPage;
        private DevExpress.XtraLayout.LayoutControl layoutControl4;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel3;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel4;
        private DevExpress.XtraGrid.GridControl HistorygridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView HistoryView;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraGrid.GridControl DetailsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView DetailsView;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        /// <summary>
        /// Upper tab control. The designer adds ScheduledJobs, RunningJobsPage and FailedTabPage in
        /// that order and selects FailedTabPage. The constructor then removes the third page and
        /// selects index 0, so only the scheduled and running tabs remain.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabControlJobs;
        private DevExpress.XtraTab.XtraTabPage ScheduledJobs;
        private DevExpress.XtraTab.XtraTabPage RunningJobsPage;
        private DevExpress.XtraGrid.GridControl JobGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView JobGridView;
        /// <summary>
        /// Tree of protection groups and jobs on the scheduled tab. The constructor subscribes to
        /// its TreeSelectionChangedEvent and TreeMouseUp events, which start selection handling and
        /// the context menu for that tab.
        /// </summary>
        private SnapMgrCoreClient.ProtectionGroupCtrlJobs protectionGroupCtrlJobs1;
        private DevExpress.XtraTab.XtraTabPage DetailsRTabPage;
        private DevExpress.XtraGrid.Columns.GridColumn PreviousRuns;
        private DevExpress.XtraGrid.Columns.GridColumn Reports;
        /// <summary>
        /// Link editor of the history Reports column. InitializeComponent connects its OpenLink
        /// event to hyperLinkEdit_OpenLink, which shows the report for the focused history row.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private SnapMgrCoreClient.OperationStatusControl operationStatusControl1;
        private DevExpress.XtraTab.XtraTabPage FailedTabPage;
        private DevExpress.XtraGrid.Views.Grid.GridView FailedJobsgridControlView2;
        private DevExpress.XtraTab.XtraTabPage FailedDetailsTabPage;
        private DevExpress.XtraGrid.GridControl FailedJobDetailsControl;
        private DevExpress.XtraGrid.Views.Grid.GridView FailedJobDetailsView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit2;
        private DevExpress.XtraGrid.GridControl RunningJobDetailsControl;
        private DevExpress.XtraGrid.Views.Grid.GridView RunningJobDetailsView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit3;
        private DevExpress.XtraGrid.GridControl FailedJobsgridControl;
        #endregion User Control members

        #region Popup Menu Members

        /// <summary>
        /// Context menu shared by the scheduled tree and the running grid. LoadActionPane clears
        /// and refills it each time it rebuilds the MMC action pane, so the menu offers the same
        /// commands as the pane.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu ControlPopUpMenu;
        /// <summary>
        /// Owns the popup's bar items. ClearPopupMenu empties its Items. Its ItemClick event is
        /// subscribed once in the constructor and dispatches every menu click.
        /// </summary>
        private DevExpress.XtraBars.BarManager ControlBarManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;

        #endregion Popup Menu Members

        public List<string> m_hosts = new List<string>();
        private string m_selectedReport = "";
        /// <summary>
        /// Status-column editor of the history grid, created in the constructor from
        /// HistorygridControl's repository. PopulateHistoryDetails clears and refills its items on
        /// each call, so repeated refreshes never duplicate entries.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox
            imageComboHistory;

        /// <summary>
        /// Type-column editor of the running grid, created in the constructor from JobGridControl's
        /// repository. PopulateSelectionRunningPage clears and refills its five items each time it
        /// binds rows.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox
            imageComboJob;

        /// <summary>
        /// Type-column editor of the failed grid. PopulateSelectionFailedPage clears and refills
        /// its three items on every call before assigning it to the column.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox
            imageComboFailed;

        /// <summary>
        /// Construction-time handle for the image collection being built. Each editor keeps the
        /// collection it was given, so pointing this field at a new collection leaves an earlier
        /// editor's images unchanged.
        /// </summary>
        private ImageCollection images;
        private ImageList m_imagelist = new ImageList();
        private ImageList JobImageList;
        /// <summary>
        /// Upper-tab indicator: 0 for scheduled, 1 for running, 2 for any other page. The
        /// constructor and the page-change handler set it; ShowTabPages, LoadActionPane, ViewReport
        /// and RefreshControl branch on it.
        /// </summary>
        private int selectedPage;
        /// <summary>
        /// Focused row handle of the running grid, stored by JobGridView_FocusedRowChanged_1.
        /// LoadActionPane reads a DataRow through it, and a negative value means no data row is
        /// focused.
        /// </summary>
        private int m_RunningRowSlected;
        /// <summary>
        /// Current tree selection, or null when nothing is selected or the node carries no
        /// SmObject. A JOB keeps its SmJobInfo in Dataholder, and PopulateDetails treats any other
        /// type as a protection group.
        /// </summary>
        private SmObject m_selectedSSchedSmo;
        /// <summary>
        /// Text of the selected tree node's first column. It is the display name on the scheduled
        /// page and the key that PopulateHistoryDetails compares with each policy's schedule task
        /// name.
        /// </summary>
        private string tempNameformenu;
        /// <summary>
        /// Focused row handle of the failed grid. It starts at 0 and is used directly as an index
        /// into m_FailedBackupReportInfo.
        /// </summary>
        private int m_FailedRowSlected;
        /// <summary>
        /// Failed reports, in the same order as the failed grid's rows. PopulateSelectionFailedPage
        /// replaces the whole list on each call.
        /// </summary>
        private List<SmPgReportInfo> m_FailedBackupReportInfo;
        /// <summary>
        /// Reports of the running backup and restore jobs, rebuilt on every running-page refresh.
        /// GetSelectedRunningJob searches it, and through that method so do ViewReport and the
        /// running details pane.
        /// </summary>
        private List<SmPgReportInfo> m_BackupRunningReportInfo;
        /// <summary>
        /// Finished reports of the selected policy, added in the same order as the history table
        /// rows. hyperLinkEdit_OpenLink indexes it by data source row.
        /// </summary>
        private List<SmPgReportInfo> m_HistroyReports;
        /// <summary>
        /// Focused row handle of the history grid. It is converted to a data source index before it
        /// is used to index m_HistroyReports.
        /// </summary>
        private int m_HistoryDetailsRowSlected;
        #endregion member variables

        /// <summary>
        /// Builds the images, editors and handlers, then fills the running page. The lists and
        /// image editors must exist before ShowTabPages and PopulateSelectionRunningPage use them.
        /// </summary>
        public SMJobsCtrl()
        {
            // Creates every designer control first; each later step in this constructor sets
            // properties on those controls or reads them.
            InitializeComponent();

            // The same bitmap strip feeds SMHVImageList here and JobImageList below, so both lists
            // hold identical images at identical indices.
            Bitmap resourceBitmap = SnapMgrCoreResource.SnapMgrResourceAccessor.GetBitmap("SnapInImageList");
            // AddStrip cuts the bitmap into images of the list's ImageSize, and the strip order
            // fixes the indices. The bitmap width must be a multiple of the image width and its
            // height must equal the image height, or AddStrip throws.
            SMHVImageList.Images.AddStrip(resourceBitmap);
            HistoryTabPage.Image = SnapMgrCoreClient.ApplicationImageList.GetApplicationImage(
                SnapMgrCoreClient.ApplicationControlImages.HISTORY);
            ScheduledJobs.Image = SnapMgrCoreClient.ApplicationImageList.GetApplicationImage(
                SnapMgrCoreClient.ApplicationControlImages.SCHEDULED);
            RunningJobsPage.Image = SnapMgrCoreClient.ApplicationImageList.GetApplicationImage(
                SnapMgrCoreClient.ApplicationControlImages.RUNNING);
            // This DETAIL image lasts only until ShowTabPages runs for the scheduled page, which
            // replaces it with the DATASET image and caption.
            DetailsTabPage.Image = SnapMgrCoreClient.ApplicationImageList.GetApplicationImage(
                SnapMgrCoreClient.ApplicationControlImages.DETAIL);
            // The first ShowTabPages call depends on this empty start: with m_selectedSSchedSmo
            // null, the History tab stays visible.
            m_RunningRowSlected = 0;
            m_FailedRowSlected = 0;
            selectedPage = 0;
            m_selectedSSchedSmo = null;
            tempNameformenu = "";
            m_HistroyReports = null;
            m_HistoryDetailsRowSlected = 0;
            // The history list must be a real list before PopulateHistoryDetails calls Clear on
            // it.
            m_HistroyReports = new List<SmPgReportInfo>();
            
            // Removes the third page, which is FailedTabPage in the order the pages were added.
            // After this only the tags "0" and "1" reach the page-change handler.
            xtraTabControlJobs.TabPages.RemoveAt(2);

            m_selectedReport = "Sales Restore Job";
            // Each of these layout controls uses its own BindingContext instead of the form's, so
            // the grids they host keep separate current positions.
            layoutControl1.UseLocalBindingContext = true;
            layoutControl2.UseLocalBindingContext = true;
          
            layoutControl4.UseLocalBindingContext = true;
            //Setting up the images for Job GridView - Imagecombo box
            JobImageList = new ImageList();
            JobImageList.Images.Clear();
            JobImageList.Images.AddStrip(resourceBitmap);

            Color col = Color.FromArgb(255, 255, 255);
            // Pure white pixels in the strip are drawn transparent.
            JobImageList.TransparentColor = col;

            //Setting up Images for Recent Jobs - Imagecombo box , to show failed and pass jobs
            imageComboHistory = this.HistorygridControl.RepositoryItems.Add("ImageComboBoxEdit") as 
                   DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox;
            // Each image combo editor gets a new collection. The glyph numbers in its items are
            // positions in that collection, in AddImage order.
            images = new ImageCollection();
            images.TransparentColor = Color.Transparent;
            images.AddImage(SnapMgrCoreResource.SnapMgrResourceAccessor.GetImage("acknowledge"));
            images.AddImage(SnapMgrCoreResource.SnapMgrResourceAccessor.GetImage("stop"));
            imageComboHistory.SmallImages = images;
            

           // Adding the editor to a grid's RepositoryItems makes that grid own it, so the Type
           // column can later point its ColumnEdit at it.
           imageComboJob = this.JobGridControl.RepositoryItems.Add("ImageComboBoxEdit") as 
                  DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox;
            images = new ImageCollection();
            images.AddImage(SnapMgrCoreResource.SnapMgrResourceAccessor.GetImage("serverInstance"));
            images.AddImage(SnapMgrCoreResource.SnapMgrResourceAccessor.GetImage("icon_resume")); 
            images.AddImage(SnapMgrCoreResource.SnapMgrResourceAccessor.GetImage("start"));
            images.TransparentColor = Color.Transparent;
            imageComboJob.SmallImages = images;

            imageComboFailed =  this.JobGridControl.RepositoryItems.Add("ImageComboBoxEdit") as
               DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox;
            images = new ImageCollection();
            images.AddImage(SnapMgrCoreResource.SnapMgrResourceAccessor.GetImage("serverInstance"));
            images.AddImage(SnapMgrCoreResource.SnapMgrResourceAccessor.GetImage("icon_resume"));
            images.AddImage(SnapMgrCoreResource.SnapMgrResourceAccessor.GetImage("icon_resume"));
            images.TransparentColor = Color.Transparent;
            imageComboFailed.SmallImages = images;

            // Hyperlink cells only react to clicks when the view is editable and the Reports
            // column allows editing. The values stay fixed because the DataTable columns are
            // read-only.
            HistoryView.OptionsBehavior.Editable = true;
            // The report link opens on a single click instead of first activating the editor.
            repositoryItemHyperLinkEdit1.SingleClick = true;

            // Hands the filled strip list to the shared application image helper once the strip
            // has been loaded into it.
            SnapMgrCoreClient.ApplicationImageList.SetApplicationStripImages(SMHVImageList);
            // The grid raises CustomColumnSort only for columns whose SortMode is Custom.
            // PopulateHistoryDetails sets that on the first history column once rows exist.
            HistoryView.CustomColumnSort +=
                new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(Column_Sort_Bytime);
            // Mouse releases in the scheduled tree reach JobGridControl_TreeMouseUp, which passes
            // them to HandleGridMouseUpEvent to show the popup.
            protectionGroupCtrlJobs1.TreeMouseUp +=
                new MouseEventHandler(JobGridControl_TreeMouseUp);

            // Subscribed once here. LoadActionPane only swaps the items, so clicks on newly built
            // items still reach ControlBarManager_ItemClick.
            ControlBarManager.ItemClick +=
                new DevExpress.XtraBars.ItemClickEventHandler(ControlBarManager_ItemClick);
            ControlBarManager.Form = this;
            // Menu item ImageIndex values refer to positions in SMHVImageList.
            ControlBarManager.Images = SMHVImageList;
            // The running grid's built-in menu is intercepted so that unwanted entries are hidden
            // and the control's own popup appears on data rows.
            JobGridView.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(SelectionGridView_ShowGridMenu);
            
            
            // Both lists must exist before PopulateSelectionRunningPage runs, because it calls
            // Clear on m_BackupRunningReportInfo first.
            m_FailedBackupReportInfo = new List<SmPgReportInfo>();
            m_BackupRunningReportInfo = new List<SmPgReportInfo>();
            // m_parentView is still null here, since it is set later in
            // IFormViewControl.Initialize. Help topics and the action pane are therefore skipped
            // on this call.
            ShowTabPages();
            // Tree selection changes run through
            // protectionGroupCrlJobs2_TreeSelectionChangedEvent, which reloads details and history
            // and reapplies tab visibility.
            protectionGroupCtrlJobs1.TreeSelectionChangedEvent += new SnapMgrCoreClient.TreeSelectionChanged(protectionGroupCrlJobs2_TreeSelectionChangedEvent);

            // Running jobs are loaded during construction, so the running tab already holds data
            // the first time it is shown.
            PopulateSelectionRunningPage();
            xtraTabControlJobs.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(xtraTabControl2_SelectedPageChanged);
            // The page-change handler is attached just above, so any page change caused here
            // passes through it and sets selectedPage.
            xtraTabControlJobs.SelectedTabPageIndex = 0;
            // Applied last, so these settings override the designer's per-view options, such as
            // the focus rectangle style, on the two details grids.
            this.SetGridViewAppearance(this.RunningJobDetailsView);
            this.SetGridViewAppearance(this.DetailsView);
        }
       
        #region xtraTabControl2 methods
       
        private void xtraTabControl2_SelectedPageChanged(
            Object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {

            // Page tags are the strings "0", "1" and "2" set on the tab pages; any other tag falls
            // through to 2. Every page of this control needs a non-null Tag, or ToString throws.
            if (e.Page.Tag.ToString() == "0")
            {
                selectedPage = 0;
            }
            else if (e.Page.Tag.ToString() == "1")
            {
                selectedPage = 1;
            }
            else
            {
                selectedPage = 2;
            }

            // Tab visibility and the action pane are rebuilt on every switch, which keeps the
            // lower pane and the MMC actions in step with the upper tab.
            ShowTabPages();
        }
        /// <summary>
        /// Finds the report through the row saved by HistoryDetailsViewGrid_FocusRowChanged, not
        /// through the link text carried in the event arguments.
        /// </summary>
        void hyperLinkEdit_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {

            // The row handle follows the grid's sort order; the data source index matches the
            // order in which m_HistroyReports was added to the table.
            int reportIndex = HistoryView.GetDataSourceRowIndex(m_HistoryDetailsRowSlected);
            // The parsed report path supplies eType, which is passed to SMReportForm together with
            // the report itself.
            SplitReportPathObject spp =
                new SplitReportPathObject(m_HistroyReports[reportIndex].Report);
            SnapMgrCoreClient.SMReportForm statusForm =
                new SnapMgrCoreClient.SMReportForm(spp.eType,
                    m_HistroyReports[reportIndex]);
            // ShowDialog blocks until the report form closes, and the history grid is left as it
            // was afterward.
            statusForm.ShowDialog();
 
        }

        #endregion xtraTabControl2 methods

        #region TreeSelection methods
        private void protectionGroupCrlJobs2_TreeSelectionChangedEvent(DevExpress.XtraTreeList.Nodes.TreeListNode treeListNode)
        {
            // The selection is applied before ShowTabPages, because history tab visibility depends
            // on the newly selected object's type.
            ApplySelectionChange(treeListNode);
            // These read m_selectedSSchedSmo, which ApplySelectionChange has just set, or cleared
            // when the node had no SmObject tag.
            PopulateDetails();
            PopulateHistoryDetails();
            ShowTabPages();
        }
        /// <summary>
        /// Refreshes both the details and history grids for m_selectedSSchedSmo.
        /// </summary>
        private void PopulateAllSchedDetails()
        {
            PopulateDetails();
            PopulateHistoryDetails();
        }
        #endregion TreeSelection methods

        #region Refresh Control methods
        /// <summary>
        /// Shows only the detail tabs that fit the current upper tab, sets matching help topics
        /// when the parent view exists, and rebuilds the action pane.
        /// </summary>
        private void ShowTabPages()
        {
            if (this.selectedPage == 0)
            {
                if (this.m_parentView != null &&
                this.m_parentView.SelectionData != null && this.m_parentView.ScopeNode != null)
                {
                    this.m_parentView.SelectionData.HelpTopic =
                        SnapMgrHelper.HelpHelper.TopicPath(SnapMgrHelper.HelpAliases.HELP_ID_WINDOW_JOBS_SCHEDULED);
                    this.m_parentView.ScopeNode.HelpTopic =
                        SnapMgrHelper.HelpHelper.TopicPath(SnapMgrHelper.HelpAliases.HELP_ID_WINDOW_JOBS_SCHEDULED);
                }
                bool hisTabVisiblilty = true;
                // History is hidden only when a non-JOB object is selected. With nothing selected
                // the tab stays visible.
                if ((m_selectedSSchedSmo != null) &&
                    (m_selectedSSchedSmo.Type != ApplicationTypeConstants.JOB))
                {
                    hisTabVisiblilty = false;
                }

                HistoryTabPage.PageVisible = hisTabVisiblilty;
                // Only the scheduled page shows DetailsTabPage, and its caption and image are
                // reset here on every call.
                DetailsTabPage.PageVisible = true;
                DetailsTabPage.Image = SnapMgrCoreClient.ApplicationImageList.GetApplicationImage(
                    SnapMgrCoreClient.ApplicationControlImages.DATASET);
                DetailsTabPage.Text = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(
                    SnapMgrCoreResource.MessageConstants.IDS_DATASET);
                DetailsRTabPage.PageVisible = false;
                FailedDetailsTabPage.PageVisible = false;
            }
            else if (this.selectedPage == 1)
            {
                if (this.m_parentView != null &&
                this.m_parentView.SelectionData != null && this.m_parentView.ScopeNode != null)
                {
                    this.m_parentView.SelectionData.HelpTopic =
                        SnapMgrHelper.HelpHelper.TopicPath(SnapMgrHelper.HelpAliases.HELP_ID_WINDOW_JOBS_RUNNING);
                    this.m_parentView.ScopeNode.HelpTopic =
                        SnapMgrHelper.HelpHelper.TopicPath(SnapMgrHelper.HelpAliases.HELP_ID_WINDOW_JOBS_RUNNING);
                }
                // The running page shows DetailsRTabPage instead, which holds the running-job
                // details grid and the operation status control.
                HistoryTabPage.PageVisible = false;
                DetailsTabPage.PageVisible = false;
                DetailsRTabPage.PageVisible = true;
                DetailsRTabPage.Image = SnapMgrCoreClient.ApplicationImageList.GetApplicationImage(SnapMgrCoreClient.ApplicationControlImages.DETAIL);
                DetailsRTabPage.Text = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_DETAIL_TAB_TEXT);
                FailedDetailsTabPage.PageVisible = false;
            }
            else
            {
                // Any other page shows only the failed-job details tab and sets no help topic.
                HistoryTabPage.PageVisible = false;
                DetailsTabPage.PageVisible = false;
                DetailsRTabPage.PageVisible = false;
                FailedDetailsTabPage.PageVisible = true;
            }
           
            // Every branch reaches this call, so each tab switch, selection change or refresh that
            // calls ShowTabPages also rebuilds the action pane.
            LoadActionPane();
        }
        #endregion

        #region Selection Change methods
        /// <summary>
        /// Records the tree selection and refreshes its details. treeListNode must not be null.
        /// </summary>
        private void ApplySelectionChange(DevExpress.XtraTreeList.Nodes.TreeListNode treeListNode)
        {
            try
            {
                // A node without an SmObject tag clears the selection. The throw routes it to the
                // catch, which logs, shows the message and repopulates, so the detail grids are
                // emptied.
                if (treeListNode.Tag is SmObject)
                {
                    SmObject sm = (SmObject)treeListNode.Tag;
                    if (sm.Type == ApplicationTypeConstants.JOB)
                    {
                        m_selectedSSchedSmo = (SmObject)treeListNode.Tag;
                    }
                    else
                    {
                        m_selectedSSchedSmo = (SmObject)treeListNode.Tag;
                    }
                    // The first column's text becomes the action-pane display name. It is also the
                    // key used to find the policy in PopulateHistoryDetails.
                    tempNameformenu = treeListNode.GetDisplayText(0);

                    // LoadActionPane reads the display name and the selection that were set just
                    // above to build the pane.
                    PopulateAllSchedDetails();
                    LoadActionPane();
                    LogUtility.WriteLog("TreeSelectionChangedEvent reached type = " + m_selectedSSchedSmo.Type);
                }
                else
                {
                    m_selectedSSchedSmo = null;
                    throw new Exception("not an smobject, no property to show");
                }
            }
            catch (Exception encounteredException)
            {

                LogUtility.WriteLog("Selection Change Event failed reason = " +
                                    encounteredException.Message);
                SnapMgrCoreClient.TaskDialog.MessageBox(
                    SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(
                        SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV),
                    encounteredException.Message);
              
                PopulateAllSchedDetails();
            }
            
            // Runs after both the success path and the failure path, so the grids end up matching
            // m_selectedSSchedSmo whatever happened above.
            PopulateAllSchedDetails();
        }
        /// <summary>
        /// Returns the local server's reports of the given result type, sorted by
        /// CompareReportByTime.
        /// </summary>
        private List<SmPgReportInfo> GetAllReports(string reTypes)
        {
            // Because the list starts empty, every exit returns a list and never null, and callers
            // can iterate it without a check.
            List<SmPgReportInfo> smPgReportInfoList = new List<SmPgReportInfo>();
            try
            {
                // get the reports of the requested result type
                SnapMgrCoreClient.SMReportsEnumCommand smReportEnumerate =
                new SnapMgrCoreClient.SMReportsEnumCommand(
                     new SnapManagerServer(PortConstants.LOCALHOST
                         , PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST)));
                // All report kinds are requested and filtered by result type. Failed reports are
                // further limited to the dashboard's RecentJobHistoryDays.
                smReportEnumerate.reportType = SmOpTypes._allreports;
                smReportEnumerate.resultType = reTypes;
                if (reTypes == ReportFileTypes._failed)
                {
                    // A configuration form is constructed only to read its RecentJobHistoryDays
                    // value; it is not shown here.
                    SnapMgrCoreClient.SMDashBoardConfigureForm dd = new SnapMgrCoreClient.SMDashBoardConfigureForm();
                    smReportEnumerate.days = dd.RecentJobHistoryDays;
                }


                // When Execute returns false or an exception is caught, the caller always gets an
                // empty list.
                if (smReportEnumerate.Execute())
                {
                    // Reports are copied into a new list before sorting, so the command's own
                    // Reports list keeps its order.
                    foreach (SmPgReportInfo smPgReportInfo in smReportEnumerate.reportInfo.Reports)
                    {
                        smPgReportInfoList.Add(smPgReportInfo);
                    }

                    smPgReportInfoList.Sort(CompareReportByTime);
                    return smPgReportInfoList;
                }
                else
                {
                    LogUtility.WriteLog("GetAllReports Failed ");
                }
            }
            catch (Exception encounteredException)
            {
                LogUtility.WriteLog("GetAllReports:= " + encounteredException.Message);
                SnapMgrCoreClient.TaskDialog.MessageBox(
                    SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(
                        SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV),
                    encounteredException.Message);
            }
            return smPgReportInfoList;
        }
       
        /// <summary>
        /// Rebuilds the failed-jobs grid from the failed reports in the recent history window.
        /// </summary>
        private void PopulateSelectionFailedPage()
        {
            // The table is built before PopulateColumns so the grid creates one column per
            // DataColumn. The lines below then find those columns by name.
            DataTable dtable = new DataTable("Details");
            DataColumn column = new DataColumn("Start Time");
            column.Caption = "Start Time";
            column.ReadOnly = true;
            dtable.Columns.Add(column);

            DataColumn columnType = new DataColumn("Type");
            columnType.Caption = "Type";
            columnType.ReadOnly = true;
            dtable.Columns.Add(columnType);
          
            this.FailedJobsgridControlView2.PopulateColumns(dtable);
            m_FailedBackupReportInfo = GetAllReports(ReportFileTypes._failed);

            int dataGridWidth = this.FailedJobsgridControl.Width;

            DevExpress.XtraGrid.Columns.GridColumn Col1 =  FailedJobsgridControlView2.Columns["Start Time"];
            Col1.OptionsColumn.AllowEdit = false;
            // Each column gets half the grid width. For example, 801 pixels gives 400 each, with
            // integer division.
            Col1.Width = dataGridWidth/2;

            DevExpress.XtraGrid.Columns.GridColumn Col2;
            Col2 = FailedJobsgridControlView2.Columns["Type"];
            Col2.OptionsColumn.AllowEdit = true;
            Col2.Width = dataGridWidth / 2;

            Col2.OptionsColumn.AllowEdit = false;
            Col2.OptionsColumn.AllowMove = false;


            // The editor lives across calls, so its items are cleared before the three fixed
            // entries are added again.
            imageComboFailed.Items.Clear();

            // The glyph indices refer to imageComboFailed's images: 0 serverInstance, and 1 and 2
            // both icon_resume.
            DevExpress.XtraEditors.Controls.ImageComboBoxItem item1 = new
                 DevExpress.XtraEditors.Controls.ImageComboBoxItem("On Demand Backup",
                     "On Demand Backup", 0);
            imageComboFailed.Items.Add(item1);

            DevExpress.XtraEditors.Controls.ImageComboBoxItem item2 = new
                DevExpress.XtraEditors.Controls.ImageComboBoxItem("Scheduled Backup",
                    "Scheduled Backup", 1);
            imageComboFailed.Items.Add(item2);
            DevExpress.XtraEditors.Controls.ImageComboBoxItem item3 = new
                DevExpress.XtraEditors.Controls.ImageComboBoxItem("Restore",
                    "Restore", 2);
            imageComboFailed.Items.Add(item3);

            SplitReportPathObject spp; 
            foreach (SmPgReportInfo smPgReportInfo in m_FailedBackupReportInfo)
            {
                spp = new SplitReportPathObject(smPgReportInfo.Report);
                dtable.Rows.Add(new object[] { spp.Reportname, spp.strType });
            }
            FailedJobsgridControl.DataSource = dtable;

            imageComboFailed.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            // Type cells are drawn through the image combo. It shows a glyph when the cell text
            // equals one of its item values, and plain text otherwise.
            Col2.ColumnEdit = imageComboFailed;
            Col2.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
        }

        /// <summary>
        /// Rebuilds the running-jobs grid from jobs in running status on the local server, one row
        /// per running report.
        /// </summary>
        private void PopulateSelectionRunningPage()
        {
            // Populate grid
            DataTable dtable = new DataTable("Details");

            DataColumn column = new DataColumn("Name");
            column.Caption = "Name";
            column.ReadOnly = true;
            dtable.Columns.Add(column);
            
            DataColumn column2 = new DataColumn("Start Time");
            column2.Caption = "Start Time";
            column2.ReadOnly = true;
            dtable.Columns.Add(column2);

            DataColumn column3 = new DataColumn("Type");
            column3.Caption = "Type";
            column3.ReadOnly = true;
            dtable.Columns.Add(column3);

          
            // The grid's columns are recreated from this table on each call, so the column
            // settings made below are applied again after every rebuild.
            this.JobGridView.PopulateColumns(dtable);
            m_BackupRunningReportInfo.Clear();

            //Get all the running jobs from the SMHV server.
            List<SmJobInfo> allSmJobList = new List<SmJobInfo>();
            // The server endpoint is the local host on the port PortHelper reports for it.
            // GetAllReports and PopulateHistoryDetails build their endpoints the same way.
            SnapManagerServer server = new SnapManagerServer(PortConstants.LOCALHOST
                        , PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
            SnapMgrCoreClient.SMGetAllJobsStatusCommand allJobsList =
                new SnapMgrCoreClient.SMGetAllJobsStatusCommand(server);

            // If Execute returns false, allSmJobList stays empty and the early return below binds
            // an empty table.
            if (allJobsList.Execute())
            {
                foreach (SmJobInfo smJobInfo in allJobsList.Jobs)
                {
                    if (smJobInfo.Status == SmStatus.eExecutionOn)
                    {
                        allSmJobList.Add(smJobInfo);
                    }
                }

             }

            // With no running jobs an empty table is still bound, so the column headers stay and
            // the empty-grid message is drawn.
            if (allSmJobList.Count == 0)
            {
                JobGridControl.DataSource = dtable;
                return;
            }
            //Get the reports for running jobs.
            m_BackupRunningReportInfo = new List<SmPgReportInfo>();
            // Only backup and restore jobs contribute reports; other job kinds are ignored.
            foreach (SmJobInfo smpg in allSmJobList)
            {
                if (smpg is BackupJobInfo)
                {
                    BackupJobInfo backupInfo = smpg as BackupJobInfo;
                    // One job can carry several reports, and each becomes a separate candidate row
                    // below.
                    m_BackupRunningReportInfo.AddRange(backupInfo.reports.Reports);
                }
                else if (smpg is RestoreJobInfo)
                {
                    RestoreJobInfo restoreInto = smpg as RestoreJobInfo;
                    m_BackupRunningReportInfo.AddRange(restoreInto.reports.Reports);
                }
            }

            // set up the image to display next to the job type
            JobGridView.Columns["Type"].OptionsColumn.AllowEdit = false;
            JobGridView.Columns["Type"].OptionsColumn.AllowMove = false;

             imageComboJob.Items.Clear();
            // Item values must equal the Type column text for a glyph to show. Glyph indices refer
            // to imageComboJob's images: 0 serverInstance, 1 icon_resume, 2 start. Scheduled
            // backups use 1, on-demand backups 0, restores 2.
            DevExpress.XtraEditors.Controls.ImageComboBoxItem item1 = new
                DevExpress.XtraEditors.Controls.ImageComboBoxItem("Scheduled Application Consistent Backup",
                "Scheduled Application Consistent Backup", 1);
            imageComboJob.Items.Add(item1);
            DevExpress.XtraEditors.Controls.ImageComboBoxItem item11 = new
                DevExpress.XtraEditors.Controls.ImageComboBoxItem("Scheduled Crash Consistent Backup",
                "Scheduled Crash Consistent Backup", 1);
            imageComboJob.Items.Add(item11);

            DevExpress.XtraEditors.Controls.ImageComboBoxItem item2 = new
                DevExpress.XtraEditors.Controls.ImageComboBoxItem("On Demand Crash Consistent Backup",
                "On Demand Crash Consistent Backup", 0);
            imageComboJob.Items.Add(item2);
            DevExpress.XtraEditors.Controls.ImageComboBoxItem item3 = new
                DevExpress.XtraEditors.Controls.ImageComboBoxItem("On Demand Application Consistent Backup",
                "On Demand Application Consistent Backup", 0);
            imageComboJob.Items.Add(item3);
            DevExpress.XtraEditors.Controls.ImageComboBoxItem item4 = new
                DevExpress.XtraEditors.Controls.ImageComboBoxItem("Restore",
                "Restore", 2);
            imageComboJob.Items.Add(item4);

            #region reports

            {
                foreach (SmPgReportInfo smPgReportInfo in m_BackupRunningReportInfo)
                {
                    SplitReportPathObject spp = new SplitReportPathObject(smPgReportInfo.Report);
                    // GetJobType returns its argument, so strType is unchanged apart from the log
                    // entry.
                    spp.strType = GetJobType(spp.strType);

                    if (spp.Reportname.EndsWith(ReportFileTypes._running))
                    {
                        // Keeps the name without the trailing "_" and running suffix, so the "+ 1"
                        // covers the separator. For a 20-character name and a 7-character suffix,
                        // the first 12 characters are kept. Rows whose name lacks the suffix are
                        // never added, so every displayed Name has had exactly this tail removed.
                        dtable.Rows.Add(new object[] {spp.Reportname.Substring(0, spp.Reportname.Length - (ReportFileTypes._running.Length + 1)),
                                                      spp.strTime , spp.strType });
                    }

                }
                // The table is bound even when no report passed the suffix test, which leaves an
                // empty grid with headers and the empty-grid message.
                JobGridControl.DataSource = dtable;
            }
            #endregion reports
            imageComboJob.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;

            DevExpress.XtraGrid.Columns.GridColumn Col2 = JobGridView.Columns["Type"];
            Col2.ColumnEdit = imageComboJob;
            Col2.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;


            // Details are filled for the focused row only when at least one row exists.
            if (dtable.Rows.Count != 0)
            {
                // GetSelectedRunningJob reads whichever row the grid focused after binding, so the
                // details pane matches the highlighted job.
                SmPgReportInfo selectedJobInfo = GetSelectedRunningJob();
                PopulateRunningDetails(selectedJobInfo);
               
            }
        }
        /// <summary>
        /// Returns the type unchanged after logging it.
        /// </summary>
        private string GetJobType(string type)
        {
            LogManager.Log("Backup type is " + type);
            return type;
        }
        
        /// <summary>
        /// A null report clears the running-job details.
        /// </summary>
        private void PopulateRunningDetails(SmPgReportInfo smpg)
        {
            if (smpg == null)
            {
                RunningJobDetailsControl.DataSource = null;
                return;

            }
            
            // Each call builds a new table, which replaces the previous binding completely rather
            // than updating rows in place.
            DataTable dtable = new DataTable("Details2");

            DataColumn column = new DataColumn("Key");
            column.Caption = "Key";
            column.ReadOnly = true;
            dtable.Columns.Add(column);

            DataColumn column2 = new DataColumn("Value");
            column2.Caption = "Value";
            column2.ReadOnly = false;
            dtable.Columns.Add(column2);
         
            int dataGridWidth = RunningJobDetailsControl.Width;
            this.RunningJobDetailsView.PopulateColumns(dtable);
           
            DevExpress.XtraGrid.Columns.GridColumn KeyCol = RunningJobDetailsView.Columns["Key"];
            KeyCol.OptionsColumn.AllowEdit = false;
            // The key takes a quarter of the grid width and the value three quarters. For example,
            // 800 pixels gives 200 and 600, with integer division.
            KeyCol.Width = dataGridWidth / 4;

            DevExpress.XtraGrid.Columns.GridColumn ValueCol;
            ValueCol = RunningJobDetailsView.Columns["Value"];
            // AllowEdit on the Value column does not make cells editable, because
            // SetGridViewAppearance turned Editable off for this view in the constructor.
            ValueCol.OptionsColumn.AllowEdit = true;
            ValueCol.Width = dataGridWidth * 3 / 4;

            SplitReportPathObject SP = new SplitReportPathObject(smpg.Report);
            // Any report reaching here was matched on a name ending in "_" plus the running
            // suffix. Trimming that suffix's length + 1 therefore cannot run past the start of the
            // string.
            dtable.Rows.Add(new object[] { "Job Name:", SP.Reportname.Substring(0,SP.Reportname.Length - (ReportFileTypes._running.Length + 1)) });
            dtable.Rows.Add(new object[] { "Job Type:", GetJobType(SP.strType) });
            // Restores show neither dataset nor policy. On-demand backups show the dataset but no
            // policy.
            if (!SP.bRestore)
            {
                dtable.Rows.Add(new object[] { "Dataset Name:", SP.strDataset });
                if (!SP.bOndemand)
                {
                    dtable.Rows.Add(new object[] { "Policy Name:", SP.strPolicy });
                }
            }
            dtable.Rows.Add(new object[] { "Run Time:", SP.strTime });
            // At least one host report is required; only the first host's path is shown.
            dtable.Rows.Add(new object[] { "Path :", smpg.HostReports[0].Path });
           
            RunningJobDetailsControl.DataSource = dtable;
        }
        #endregion Selection Change methods
        
        #region Sort
        private static int CompareReportByTime(SmPgReportInfo x1,
            SmPgReportInfo x2)
        {
            // Despite the name, this compares the whole report strings with the culture-sensitive
            // string CompareTo. The order follows the text of the report path, not a parsed time.
            return (x1.Report.CompareTo(x2.Report));

        }
        private static int CompareReport(SmPgReportInfo x1,
            SmPgReportInfo x2)
        {
            return (x1.Report.CompareTo(x2.Report));
        }
        #endregion Sort

        #region Populate Details
        /// <summary>
        /// Fills the history grid with finished runs of the selected job's policy. A null selection
        /// clears it.
        /// </summary>
        private void PopulateHistoryDetails()
        {
            if (m_selectedSSchedSmo == null)
            {
                HistorygridControl.DataSource = null;
                return;

            }
          
            // History only exists for objects whose parent is a protection group. Otherwise the
            // method returns and leaves the grid as it was.
            if (m_selectedSSchedSmo.Parent == null || (m_selectedSSchedSmo.Parent.Type != ApplicationTypeConstants.PROTECTION_GROUP))
            {
                LogManager.Log("Parent object is not of type PROTECTION_GROUP");
                return;
            }
            // Stays empty unless some policy's task name matches; the empty-string test below
            // relies on that.
            string taskname = "";
            SmMgmtGroup smMgmtGroup = ((SmMgmtGroup)m_selectedSSchedSmo.Parent);
            foreach (SmPolicy policy in smMgmtGroup.Policies)
            {
                // This is an exact, case-sensitive match against the tree node's display text.
                // ModifyProtectionGroupPolicy instead matches the job name ignoring case.
                if (policy.Schedule.TaskName == tempNameformenu)
                {
                    taskname = policy.Name;
                    break;
                }
            }

            // No policy found means no history is shown. The grid keeps whatever it showed before.
            if (taskname == "")
            {
                LogManager.Log("Could not find the policy name for " + tempNameformenu);
                return;
            }
                // A policy's reports are found by prefix: group name, one of three separators,
                // then "_" + policy name + "_". For group "PG1" and policy "Daily" each prefix
                // reads "PG1" + separator + "_Daily_". A report matching any of the three counts.
                string reportPath = smMgmtGroup.Name + CommonDef._seperator +
                                "_" + taskname + "_";

                string reportPath1 = smMgmtGroup.Name + CommonDef._app_consistent_backup_seperator +
                                "_" + taskname + "_";

                string reportPath2 = smMgmtGroup.Name + CommonDef._crash_consistent_backup_seperator +
                                "_" + taskname + "_";

                // Call contract to get the report details.
                SnapMgrCoreClient.SMReportsEnumCommand reports;
                reports = new SnapMgrCoreClient.SMReportsEnumCommand(
                    new SnapManagerServer(PortConstants.LOCALHOST
                        , PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST)));

                // The enumeration is limited to this group's id and name and to backup reports, so
                // restore reports do not reach the history grid.
                reports.PGId = smMgmtGroup.Id;
                reports.PGName = smMgmtGroup.Name;
                reports.reportType = SmOpTypes._backup;
                if (!reports.Execute())
                {
                    LogManager.Log("Failed to get History Reports");
                    return;
                }
                List<SmPgReportInfo> AllreportInfo = reports.reportInfo.Reports;

                // This order fixes both the table rows and m_HistroyReports, so a data source
                // index points to the same report in both.
                AllreportInfo.Sort(CompareReportByTime);
                
                DataTable dtable = new DataTable("History");
                DataColumn column = new DataColumn("Previous Runs");
                column.Caption = "Previous Runs";
                column.ReadOnly = true;
                dtable.Columns.Add(column);
                DataColumn column2 = new DataColumn("Reports");
                column2.Caption = "Reports";
                column2.ReadOnly = true;
                dtable.Columns.Add(column2);
                DataColumn columnStatus = new DataColumn("Status");
                columnStatus.Caption = "Status";
                columnStatus.ReadOnly = true;
                dtable.Columns.Add(columnStatus);

                this.HistoryView.PopulateColumns(dtable);

                int dataGridWidth = HistorygridControl.Width;
                DevExpress.XtraGrid.Columns.GridColumn col1 = HistoryView.Columns["Previous Runs"];
                col1.OptionsColumn.AllowEdit = false;
                // The columns split the width 1/4, 1/4 and 2/4. For example, 801 pixels gives 200,
                // 200 and 400, with integer division.
                col1.Width = dataGridWidth/4;

                DevExpress.XtraGrid.Columns.GridColumn col2;
                // col2 is the Status column, not the second table column; the Reports column is
                // col3.
                col2 = HistoryView.Columns["Status"];

                col2.OptionsColumn.AllowEdit = true;
                col2.Width = dataGridWidth/4;

                DevExpress.XtraGrid.Columns.GridColumn col3;
                col3 =  HistoryView.Columns["Reports"];
                col3.OptionsColumn.AllowEdit = true;
                col3.ColumnEdit = repositoryItemHyperLinkEdit1;
                col3.Width = dataGridWidth*2/4;
              
                // The item values "OK" and "Failed" must match the Status column text exactly.
                // Glyph 0 is the acknowledge image and 1 is the stop image, in the order they were
                // added to the image collection.
                imageComboHistory.Items.Clear();
                DevExpress.XtraEditors.Controls.ImageComboBoxItem item1 = new
                     DevExpress.XtraEditors.Controls.ImageComboBoxItem("OK",
                         "OK", 0);
                imageComboHistory.Items.Add(item1);
                DevExpress.XtraEditors.Controls.ImageComboBoxItem item2 = new
                DevExpress.XtraEditors.Controls.ImageComboBoxItem("Failed",
                    "Failed", 1);
                imageComboHistory.Items.Add(item2);
                
                // Cleared rather than replaced, so the same list instance serves every later call.
                m_HistroyReports.Clear();
                        string reportPart1, reportPart2, reportPart3;

                        foreach (SmPgReportInfo smpg2 in AllreportInfo)
                        {
                            if (smpg2.Report.StartsWith(reportPath) ||
                                smpg2.Report.StartsWith(reportPath1) ||
                                smpg2.Report.StartsWith(reportPath2))
                            {
                                  // In-progress runs belong on the running page, so reports ending
                                  // in the running suffix are left out of history.
                                  if (!smpg2.Report.EndsWith(ReportFileTypes._running))
                                  {
                                    m_HistroyReports.Add(smpg2);
                                }
                            }
                        }
                        foreach (SmPgReportInfo smpg2 in m_HistroyReports)
                        {
                            SplitReportPathObject spp = new
                                SplitReportPathObject(smpg2.Report);
                            SMReportUtility.SplitReportPath(smpg2.Report, out reportPart1, out reportPart2, out reportPart3);
                            // Each row holds the run time, the full report path as the link text,
                            // and a status. The status is OK only for SmStatus.eSuccess; every
                            // other status shows Failed.
                            dtable.Rows.Add(new object[] { spp.dtTime.ToString(),
                                    smpg2.Report, ((smpg2.Status == SmStatus.eSuccess)?"OK":"Failed") });


                        }
                        HistorygridControl.DataSource = dtable;
                        if (dtable.Rows.Count > 0)
                        {
                            // Custom sorting on "Previous Runs" routes comparisons to
                            // Column_Sort_Bytime. It is only turned on when there is at least one
                            // row.
                            HistoryView.Columns[0].OptionsColumn.AllowSort =
                                DevExpress.Utils.DefaultBoolean.True;
                            HistoryView.Columns[0].SortMode =
                                DevExpress.XtraGrid.ColumnSortMode.Custom;
                        }
                        imageComboHistory.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
                        col2.ColumnEdit = imageComboHistory;
                        col2.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
        }

        
        /// <summary>
        /// Fills the details grid for a job or a protection group. A null selection clears it.
        /// </summary>
        private void PopulateDetails()
        {
            DataTable dtable;

            if (m_selectedSSchedSmo == null)
            {
                DetailsGrid.DataSource = null;
                return;

            }
            {
                // The Key and Value columns mirror the running-details table, with the same
                // quarter and three-quarter width split.
                dtable = new DataTable("Details2");

                DataColumn column = new DataColumn("Key");
                column.Caption = "Key";
                column.ReadOnly = true;
                dtable.Columns.Add(column);
                DataColumn column2 = new DataColumn("Value");
                column2.Caption = "Value";
                column2.ReadOnly = false;
                dtable.Columns.Add(column2);
                int dataGridWidth = DetailsGrid.Width;
                this.DetailsView.PopulateColumns(dtable);
                DevExpress.XtraGrid.Columns.GridColumn KeyCol = DetailsView.Columns["Key"];
                KeyCol.OptionsColumn.AllowEdit = false;
                KeyCol.Width = dataGridWidth / 4;

                DevExpress.XtraGrid.Columns.GridColumn ValueCol;
                ValueCol = DetailsView.Columns["Value"];
                ValueCol.OptionsColumn.AllowEdit = true;
                ValueCol.Width = dataGridWidth * 3/4;
                     
        
                if (m_selectedSSchedSmo.Type == ApplicationTypeConstants.JOB) //job
                {
                    // For a JOB, Dataholder must be an SmJobInfo.
                    SmJobInfo smsched = (SmJobInfo)m_selectedSSchedSmo.Dataholder;
                    dtable.Rows.Add(new object[] { "Job Name:", smsched.ScheduleInfo.m_strJob });
                    // Year 1 is default(DateTime), meaning the task has never run, so a blank is
                    // shown and no status row follows.
                    dtable.Rows.Add(new object[] 
                    { "Last Run Time:",
                        smsched.ScheduleInfo.m_LastRunTime.Year == 1 ? " " : smsched.ScheduleInfo.m_LastRunTime.ToString() });
                    if (smsched.ScheduleInfo.m_LastRunTime.Year != 1)
                    {
                        // Worked cases: a return code of 0 with nStatus equal to
                        // SCHED_S_TASK_RUNNING adds no status row. A return code of 1 shows Failed
                        // whatever nStatus holds. A return code of 0 with any other status shows
                        // OK.
                        int lastJobStatus = smsched.ScheduleInfo.nStatus;
                        string jobStatus = "";
                        // A non-zero last return code always shows "Failed". A zero code with the
                        // task still running (SCHED_S_TASK_RUNNING) adds no status row. Any other
                        // zero-code case shows "OK".
                        if (smsched.ScheduleInfo.nLastReturnCode != 0)
                        {
                            jobStatus = "Failed";
                        }
                        else if (lastJobStatus != SCHED_S_TASK_RUNNING)
                        {
                            jobStatus = "OK";
                        }

                        if (jobStatus != "")
                        {
                            dtable.Rows.Add(new object[] { "Last Run Job Status:", jobStatus });
                        }

                    }
                    // A next run time of default(DateTime) is shown as " Not Scheduled".
                    dtable.Rows.Add(new object[] { "Next Run Time:", smsched.ScheduleInfo.m_NextRunTime.Year == 1 ? " Not Scheduled" : smsched.ScheduleInfo.m_NextRunTime.ToString()  });
                }
                else //protection group
                {
                    // Every selection that is not a JOB is cast to SmMgmtGroup. Any other SmObject
                    // type here throws InvalidCastException.
                    SmMgmtGroup smMgmtGroup = (SmMgmtGroup)m_selectedSSchedSmo;
                    dtable.Rows.Add(new object[] { "Dataset name:", smMgmtGroup.Name });
                    dtable.Rows.Add(new object[] { "Description:", smMgmtGroup.Description });
                    dtable.Rows.Add(new object[] { "Creation Date:", smMgmtGroup.CreationTime.ToString() });
                    dtable.Rows.Add(new object[] { "Modified Date:", smMgmtGroup.ModificationTime.ToString() });
                    if (!string.IsNullOrEmpty(smMgmtGroup.UserName))
                    {
                        dtable.Rows.Add(new object[] { "Created By:", smMgmtGroup.UserName.ToString() });
                    }

                }
                   
                DetailsGrid.DataSource = dtable;
            }
        }

        #endregion PopulateDetails

    
        /// <summary>
        /// Fills the failed-details grid from one report. Unlike PopulateRunningDetails, this
        /// method has no null check, so smpg must not be null: its Report is read at once.
        /// </summary>
        private void PopulateFailedDetails(SmPgReportInfo smpg)
        {
          
            DataTable dtable;
            dtable = new DataTable("Details2");

            DataColumn column = new DataColumn("Key");
            column.Caption = "Key";
            column.ReadOnly = true;
            dtable.Columns.Add(column);

            DataColumn column2 = new DataColumn("Value");
            column2.Caption = "Value";
            column2.ReadOnly = false;
            dtable.Columns.Add(column2);
            int dataGridWidth = this.FailedJobDetailsControl.Width;
            this.FailedJobDetailsView.PopulateColumns(dtable);
            DevExpress.XtraGrid.Columns.GridColumn KeyCol =
           FailedJobDetailsView.Columns["Key"];
            KeyCol.OptionsColumn.AllowEdit = false;
            KeyCol.Width = dataGridWidth / 4;

            DevExpress.XtraGrid.Columns.GridColumn ValueCol;
            ValueCol = FailedJobDetailsView.Columns["Value"];
            ValueCol.OptionsColumn.AllowEdit = true;
            ValueCol.Width = dataGridWidth * 3 / 4;

            SplitReportPathObject SP = new SplitReportPathObject(smpg.Report);
            // Scheduled and on-demand backups show the same rows. Restores show the VM name
            // instead of dataset and policy. Every branch reads the first host report, so at least
            // one must exist.
            if (!SP.bOndemand && !SP.bRestore)
            {
                dtable.Rows.Add(new object[] { "Job Name:", SP.Reportname });
                dtable.Rows.Add(new object[] { "Job Type:", SP.strType });
                dtable.Rows.Add(new object[] { "Dataset Name:", SP.strDataset });
                dtable.Rows.Add(new object[] { "Policy Name:", SP.strPolicy });
                dtable.Rows.Add(new object[] { "Run Time:", SP.strTime });
                dtable.Rows.Add(new object[] { "Path :", smpg.HostReports[0].Path });
            }
            else if (SP.bOndemand && !SP.bRestore)
            {
                dtable.Rows.Add(new object[] { "Job Name:", SP.Reportname });
                dtable.Rows.Add(new object[] { "Job Type:", SP.strType });
                dtable.Rows.Add(new object[] { "Dataset Name:", SP.strDataset });
                dtable.Rows.Add(new object[] { "Policy Name:", SP.strPolicy });
                dtable.Rows.Add(new object[] { "Run Time:", SP.strTime });
                dtable.Rows.Add(new object[] { "Path :", smpg.HostReports[0].Path });
            }
            else if (SP.bRestore) //Restore
            {
                dtable.Rows.Add(new object[] { "Job Name:", SP.Reportname });
                dtable.Rows.Add(new object[] { "Job Type:", SP.strType });
                dtable.Rows.Add(new object[] { "VM Name:", SP.strVM });
                dtable.Rows.Add(new object[] { "Run Time:", SP.strTime });
                dtable.Rows.Add(new object[] { "Path :", smpg.HostReports[0].Path });
            }
            FailedJobDetailsControl.DataSource = dtable;
        }

        #region MMC view methods
        /// <summary>
        /// A right-click opens the MMC context menu, and any exception raised while doing so is
        /// swallowed.
        /// </summary>
        private void gridJobs_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // Right-click opens the MMC context menu at the click point converted to
                    // screen coordinates.
                    m_parentView.ShowContextMenu(this.PointToScreen(e.Location), true);
                }
            }
            catch (Exception)
            {
            }
        }

        void IFormViewControl.Initialize(FormView parentSelectionFormView)
        {
            try
            {
                // If the FormView is not an SMJobsView, the cast throws and m_parentView stays
                // null. LoadActionPane then returns early.
                m_parentView = (SMJobsView)parentSelectionFormView;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Public entry point that builds the action pane once the hosting view has attached this
        /// control.
        /// </summary>
        public void InitializeControl()
        {
            LoadActionPane();
        }

        /// <summary>
        /// Rebuilds the MMC action pane and the popup menu for the current tab and selection.
        /// </summary>
        public void LoadActionPane()
        {
            try
            {
                ClearPopupMenu();
                // The popup menu is already cleared, so no stale items remain even when returning
                // here. There is nothing to update without a parent view, a scope node, or a
                // parent for that node. This is always the case until Initialize has set
                // m_parentView.
                if (m_parentView == null || m_parentView.ScopeNode == null ||
                    m_parentView.ScopeNode.Parent == null)
                {
                    return;
                }
                // Only the Print standard verb is enabled for selections in this view.
                m_parentView.SelectionData.EnabledStandardVerbs = StandardVerbs.Print;
                // Actions are removed before new ones are built. Each call creates fresh Action
                // objects, so Triggered handlers never accumulate on one action.
                m_parentView.SelectionData.ActionsPaneItems.Clear();
                m_parentView.SelectionData.Clear();
                // The menu ids increase by one for each item added during this rebuild.
                int menuId = 0;
                // Every item built here is added enabled, because this method never changes the
                // flag.
                bool enableMenuItem = true;
                if (selectedPage == 0)
                {
                    // The scheduled page names the selection after the tree node text, which is an
                    // empty string until a node has been chosen.
                    m_parentView.SelectionData.DisplayName = tempNameformenu;
                    m_parentView.SelectionData.Update(m_parentView.SelectionData.DisplayName, false, null, null);
                    // Only a JOB selection gets the modify-policy action; a protection group
                    // selection leaves the pane without actions.
                    if (m_selectedSSchedSmo.Type == ApplicationTypeConstants.JOB)
                    {
                        Microsoft.ManagementConsole.Action actionModifyPolicy = new Microsoft.ManagementConsole.Action(
                            SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(
                                SnapMgrCoreResource.MessageConstants.IDS_MODIFY_PROTECTION_GROUP_POLICY),
                            SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(
                                SnapMgrCoreResource.MessageConstants.IDS_MODIFY_PROTECTION_GROUP_POLICY));
                        actionModifyPolicy.ImageIndex = SnapMgrCoreClient.ApplicationImageConstants.ID_MODIFY_PROTECTION_GROUP_POLICY;
                        m_parentView.SelectionData.ActionsPaneItems.Add(actionModifyPolicy);
                        // The pane action and the popup item reach ModifyProtectionGroupPolicy by
                        // different routes: one through Triggered, the other through the caption
                        // match in ControlBarManager_ItemClick.
                        actionModifyPolicy.Triggered +=
                            new Microsoft.ManagementConsole.Action.ActionEventHandler(actionModifyProtectionGroupPolicy_Triggered);
                        AddMenuItem(menuId++,
                            SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(
                                SnapMgrCoreResource.MessageConstants.IDS_MODIFY_PROTECTION_GROUP_POLICY),
                            SnapMgrCoreClient.ApplicationImageConstants.ID_MODIFY_PROTECTION_GROUP_POLICY, enableMenuItem);
                    }
                }
                else
                {
                    string jobName = "";
                    // Pages other than 0 and 1 add nothing, so the failed page leaves both the
                    // pane and the menu empty.
                    if (selectedPage == 1)
                    {
                        JobGridView.GetSelectedRows();
                        // A negative handle means no data row is focused, so the display name is
                        // cleared and no report action is offered.
                        if (m_RunningRowSlected >= 0)
                        {
                            // GetDataRow returns the DataRow behind the stored handle, and its
                            // first item is the trimmed job name.
                            DataRow row = JobGridView.GetDataRow(m_RunningRowSlected);
                            // Column 0 is "Name", the job name with the running suffix removed.
                            jobName = row.ItemArray[0].ToString();
                            m_parentView.SelectionData.DisplayName = jobName;
                            m_parentView.SelectionData.Update(m_parentView.SelectionData.DisplayName, false, null, null);
                            Microsoft.ManagementConsole.Action actionReport = new Microsoft.ManagementConsole.Action(
                                SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(
                                    SnapMgrCoreResource.MessageConstants.IDS_VIEW_LIVE_REPORT),
                                SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(
                                    SnapMgrCoreResource.MessageConstants.IDS_VIEW_LIVE_REPORT));
                            actionReport.ImageIndex = SnapMgrCoreClient.ApplicationImageConstants.ID_VIEW_REPORT;
                            m_parentView.SelectionData.ActionsPaneItems.Add(actionReport);
                            // Enabled is set explicitly here, and the popup item added below gets
                            // the same enabled state through enableMenuItem.
                            actionReport.Enabled = true;
                            actionReport.Triggered +=
                                new Microsoft.ManagementConsole.Action.ActionEventHandler(actionReport_Triggered);
                            AddMenuItem(menuId++,
                                SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(
                                    SnapMgrCoreResource.MessageConstants.IDS_VIEW_LIVE_REPORT),
                                SnapMgrCoreClient.ApplicationImageConstants.ID_VIEW_REPORT, enableMenuItem);
                        }
                        else
                        {
                            m_parentView.SelectionData.DisplayName = string.Empty;
                            m_parentView.SelectionData.Update(m_parentView.SelectionData.DisplayName, false, null, null);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion MMC view methods

        #region Grid event methods
        private void JobGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Base.ColumnView view = sender as DevExpress.XtraGrid.Views.Base.ColumnView;
            m_selectedReport = view.GetRowCellValue(e.FocusedRowHandle, view.Columns["Resoure Group"]).ToString();
        }

        private void xtraTabControl2_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
        {
        }

        /// <summary>
        /// Returns the report for the focused running-job row. Null is returned when the row has no
        /// name or no report matches.
        /// </summary>
        private SmPgReportInfo GetSelectedRunningJob()
        {
            SmPgReportInfo selectedReport = null;
            object cellValue = JobGridView.GetRowCellValue(JobGridView.FocusedRowHandle, JobGridView.Columns["Name"]);
            if (cellValue == null)
            {
                return null;
            }
            // The as cast yields null for a non-string cell, and the next check treats that the
            // same as an empty name.
            string reportName = cellValue as string;
            if (string.IsNullOrEmpty(reportName))
            {
                return null;
            }
            // Rebuilds the full report name by adding back the "_" and running suffix that
            // PopulateSelectionRunningPage trimmed for display. The lookup then compares
            // case-insensitively against the reports collected there. If those two trims ever
            // differ, no report matches and null is returned.
            reportName = reportName + "_" + ReportFileTypes._running;
            SplitReportPathObject spp;
            // Worked case: a displayed Name of "PG1_Daily" becomes "PG1_Daily_" followed by the
            // running suffix. The first report whose parsed name equals that key in lower case is
            // returned.
            foreach (SmPgReportInfo smPgReportInfo in m_BackupRunningReportInfo)
            {
                spp = new SplitReportPathObject(smPgReportInfo.Report);
                if (spp.Reportname.ToLower() == reportName.ToLower())
                {
                    selectedReport = smPgReportInfo;
                    break;
                }
            }
            return selectedReport;
        }

        private void JobGridView_FocusedRowChanged_1(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // The handle is stored before LoadActionPane, which reads it to build the report
            // action.
            m_RunningRowSlected = e.FocusedRowHandle;
            LoadActionPane();
            // The details follow the new focus, and a row whose rebuilt name matches no report
            // clears the details grid.
            SmPgReportInfo selectedJobInfo = GetSelectedRunningJob();
            PopulateRunningDetails(selectedJobInfo);
        }

        private void FailedJobGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // The handle is stored before LoadActionPane, which reads it to build the report
            // action.
            m_FailedRowSlected = e.FocusedRowHandle;
            LoadActionPane();
            // The row handle is used directly as an index into m_FailedBackupReportInfo. This
            // holds only while the grid rows stay in the order the list was added in
            // PopulateSelectionFailedPage.
            PopulateFailedDetails(m_FailedBackupReportInfo[m_FailedRowSlected]);
        }

        private void HistoryView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
        }

        private void HistoryDetailsViewGrid_FocusRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // The focused row handle is kept for hyperLinkEdit_OpenLink.
            m_HistoryDetailsRowSlected = e.FocusedRowHandle;
        }
        #endregion Grid event methods

        #region Action methods
        private void actionModifyProtectionGroupPolicy_Triggered(object sender, ActionEventArgs e)
        {
            ModifyProtectionGroupPolicy();
        }

        private void ModifyProtectionGroupPolicy()
        {
            // Selections that are not JOBs fall through, and nothing happens.
            if (m_selectedSSchedSmo.Type == ApplicationTypeConstants.JOB)
            {
                SmJobInfo smsched = (SmJobInfo)m_selectedSSchedSmo.Dataholder;
                SmMgmtGroup smMgmtGroup = m_selectedSSchedSmo.ParentSmObject as SmMgmtGroup;
                SmPolicy selectedPolicy = null;
                foreach (SmPolicy policy in smMgmtGroup.Policies)
                {
                    // Job name and schedule task name are compared ignoring case. The first policy
                    // that matches is the one opened in the wizard.
                    if (smsched.ScheduleInfo.m_strJob.ToLower() == policy.Schedule.TaskName.ToLower())
                    {
                        selectedPolicy = policy;
                        break;
                    }
                }
                if (selectedPolicy == null)
                {
                    SnapMgrCoreClient.TaskDialog.MessageBox(
                        SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(
                            SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV),
                        "Could not find policy for the job " + smsched.ScheduleInfo.m_strJob);
                    return;
                }
                // The wizard receives the owning group and the matched policy's name.
                SnapMgrCoreClient.PolicyMgmtWizard policyWizard =
                    new SnapMgrCoreClient.PolicyMgmtWizard(smMgmtGroup, selectedPolicy.Name);
                // The view is refreshed only when the wizard ends with OK.
                if (policyWizard.ShowDialog() == DialogResult.OK)
                {
                    RefreshControl();
                }
            }
        }

        /// <summary>
        /// Searches the scheduled tasks of each child host of the selected job for the job's task.
        /// </summary>
        public TaskScheduler.Task GetTaskDetailsForProtectionGroup()
        {
            TaskScheduler.Task task = null;
            // Requires a JOB selection, because Dataholder is cast to SmJobInfo.
            SmJobInfo smsched = (SmJobInfo)m_selectedSSchedSmo.Dataholder;
            string jobName = smsched.ScheduleInfo.m_strJob;
            // The selected object's children are treated as hosts, and each child's name becomes
            // the remote scheduler target.
            foreach (SmObject host in m_selectedSSchedSmo.Children)
            {
                try
                {
                    // The literal is two backslashes, so the host name becomes a UNC name such as
                    // \\host1.
                    ScheduledTasks scheduledTasks = new ScheduledTasks("\\\\" + host.Name);
                    string[] taskNames = scheduledTasks.GetTaskNames();
                    // A host with no task names is skipped without a message.
                    if (taskNames == null || taskNames.Length <= 0)
                    {
                        continue;
                    }
                    for (int index = 0; index < taskNames.Length; index++)
                    {
                        try
                        {
                            string taskName = taskNames[index];
                            task = scheduledTasks.OpenTask(taskName);
                            // Task files are named after the job plus ".job", compared ignoring
                            // case. Each task is opened before its name is checked. The first
                            // match on any child host is returned, and null is returned when none
                            // matches.
                            if (taskName.ToLower() == jobName.ToLower() + ".job")
                            {
                                return task;
                            }
                        }
                        catch (Exception encounteredException)
                        {
                            // A task that fails to open is reported, and the loop moves on to the
                            // next name on the same host.
                            SnapMgrCoreClient.TaskDialog.MessageBox(
                                SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(
                                    SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV),
                                encounteredException.Message);
                        }
                    }
                }
                catch (Exception encounteredException)
                {
                    // A host whose scheduler cannot be read is reported, and the next child host
                    // is tried.
                    SnapMgrCoreClient.TaskDialog.MessageBox(
                        SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(
                            SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV),
                        encounteredException.Message);
                }
            }
            return null;
        }

        /// <summary>
        /// Shows the dashboard configuration dialog centered on the screen; its result is not read.
        /// </summary>
        private void actionConfigue_Triggered(object sender, ActionEventArgs e)
        {
            SnapMgrCoreClient.SMDashBoardConfigureForm configureForm = new SnapMgrCoreClient.SMDashBoardConfigureForm();
            configureForm.StartPosition = FormStartPosition.CenterScreen;
            configureForm.ShowDialog();
        }

        private void actionReport_Triggered(object sender, ActionEventArgs e)
        {
            ViewReport();
        }

        private void ViewReport()
        {
            SmPgReportInfo selectedReport = null;
            // On the running page the report comes from the focused row, and when nothing matches
            // the method ends here without opening a form.
            if (selectedPage == 1)
            {
                selectedReport = GetSelectedRunningJob();
                if (selectedReport == null)
                {
                    return;
                }
            }
            SplitReportPathObject spp = new SplitReportPathObject(selectedReport.Report);
            SnapMgrCoreClient.SMReportForm reportForm =
                new SnapMgrCoreClient.SMReportForm(spp.eType, selectedReport, selectedPage == 1);
            reportForm.ShowDialog();
            // The view is refreshed once the report dialog closes.
            RefreshControl();
        }

        /// <summary>
        /// Reloads the tree and the running page, then rebuilds the action pane.
        /// </summary>
        public void RefreshControl()
        {
            protectionGroupCtrlJobs1.RefreshControl();
            // The running page is rebuilt on every refresh, whichever page is selected. The failed
            // page is not.
            PopulateSelectionRunningPage();
            // Only the scheduled and running pages are selected again; any other value of
            // selectedPage leaves the current tab as it is.
            if (selectedPage == 0)
            {
                // The tab matching selectedPage is selected again after the refresh.
                xtraTabControlJobs.SelectedTabPage = ScheduledJobs;
            }
            else if (selectedPage == 1)
            {
                xtraTabControlJobs.SelectedTabPage = RunningJobsPage;
            }
            // The pane is rebuilt last, after any page-change event that the reselection above may
            // raise.
            LoadActionPane();
        }
        #endregion Action methods

        #region Appearance and sorting
        /// <summary>
        /// Turns off editing and selection highlighting and allows several cells to be selected.
        /// </summary>
        private void SetGridViewAppearance(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            view.OptionsView.EnableAppearanceEvenRow = true;
            view.OptionsView.EnableAppearanceOddRow = true;
            view.OptionsSelection.EnableAppearanceHideSelection = false;
            view.OptionsSelection.EnableAppearanceFocusedCell = false;
            view.OptionsSelection.EnableAppearanceFocusedRow = false;
            view.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            view.OptionsSelection.MultiSelect = true;
            view.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            view.OptionsSelection.InvertSelection = true;
            // Turning Editable off here overrides the AllowEdit = true that the populate methods
            // later set on Value columns, so the details stay read-only.
            view.OptionsBehavior.Editable = false;
        }

        private void Column_Sort_Bytime(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
        {
            // Handled must be true or the grid ignores Result and uses its own text ordering.
            e.Handled = true;
            // The cell holds spp.dtTime.ToString() in the current culture, and parsing in the same
            // culture turns it back into a time. Rows then sort by real time rather than by text.
            // A cell that is not a date makes Parse throw.
            DateTime time1 = DateTime.Parse(e.Value1.ToString());
            DateTime time2 = DateTime.Parse(e.Value2.ToString());
            // Worked case: as text, a run at 10:00 sorts before one at 9:00 on the same day,
            // because '1' comes before '9'. Comparing parsed times puts 9:00 first.
            e.Result = time1.CompareTo(time2);
        }
        #endregion Appearance and sorting

        #region Popup Menu methods
        /// <summary>
        /// Adds an item to the popup menu. The caption must match what ControlBarManager_ItemClick
        /// compares against.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem AddMenuItem(int iMenuID, string szCaption, int iImageIndex, bool bEnable)
        {
            DevExpress.XtraBars.BarButtonItem menuItem = new DevExpress.XtraBars.BarButtonItem();
            menuItem.Caption = szCaption;
            // ImageIndex is a position in SMHVImageList, which the constructor made the bar
            // manager's image source.
            menuItem.ImageIndex = iImageIndex;
            menuItem.Id = iMenuID;
            menuItem.Enabled = bEnable;
            ControlPopUpMenu.AddItem(menuItem);
            return menuItem;
        }

        private void ClearPopupMenu()
        {
            // Both the items and their links are removed, so the next rebuild starts from an empty
            // menu.
            ControlBarManager.Items.Clear();
            ControlPopUpMenu.ClearLinks();
        }

        private void protectionGroupCtrlJobs1_TreeMouseUp(object sender, MouseEventArgs e)
        {
            HandleTreeMouseUpEvent(sender, e);
        }

        private void JobGridControl_TreeMouseUp(object sender, MouseEventArgs e)
        {
            HandleGridMouseUpEvent(sender, e);
        }

        private void HandleTreeMouseUpEvent(object sender, MouseEventArgs e)
        {
            DevExpress.XtraTreeList.TreeList treeList = sender as DevExpress.XtraTreeList.TreeList;
            if (!treeList.Focused)
            {
                return;
            }
            // Only a plain right-click opens the menu; any held modifier key skips it.
            if (e.Button == MouseButtons.Right && Control.ModifierKeys == Keys.None)
            {
                Point point = treeList.PointToClient(Control.MousePosition);
                DevExpress.XtraTreeList.TreeListHitInfo hitInfo = treeList.CalcHitInfo(point);
                if (hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Cell ||
                    hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.SelectImage ||
                    hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.StateImage ||
                    hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Button)
                {
                    // The node under the pointer is focused before the menu opens, so the menu
                    // acts on the clicked node.
                    treeList.FocusedNode = hitInfo.Node;
                    ControlPopUpMenu.ShowPopup(Control.MousePosition);
                }
            }
        }

        private void HandleGridMouseUpEvent(object sender, MouseEventArgs e)
        {
            // This is wired to protectionGroupCtrlJobs1.TreeMouseUp, so the sender is expected to
            // be a TreeList despite the method name.
            DevExpress.XtraTreeList.TreeList treeList = sender as DevExpress.XtraTreeList.TreeList;
            // A release on a tree that does not have focus opens nothing.
            if (!treeList.Focused)
            {
                return;
            }
            if (e.Button == MouseButtons.Right && Control.ModifierKeys == Keys.None)
            {
                // Hit testing uses the current cursor position converted to client coordinates,
                // not e.Location.
                Point point = treeList.PointToClient(Control.MousePosition);
                DevExpress.XtraTreeList.TreeListHitInfo hitInfo = treeList.CalcHitInfo(point);
                // Releases over empty space, column headers or indents open no menu.
                if (hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Cell ||
                    hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.SelectImage ||
                    hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.StateImage ||
                    hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Button)
                {
                    // The node under the pointer is focused before the menu opens, so the menu
                    // acts on the clicked node.
                    treeList.FocusedNode = hitInfo.Node;
                    ControlPopUpMenu.ShowPopup(Control.MousePosition);
                }
            }
        }

        /// <summary>
        /// Menu items are told apart only by caption. Captions must stay identical to the resource
        /// strings passed to AddMenuItem in LoadActionPane.
        /// </summary>
        private void ControlBarManager_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Both sides of the comparison come from the same resource lookup, so a localized
            // build still matches the captions it created.
            if (e.Item.Caption == SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(
                    SnapMgrCoreResource.MessageConstants.IDS_MODIFY_PROTECTION_GROUP_POLICY))
            {
                ModifyProtectionGroupPolicy();
                return;
            }
            if (e.Item.Caption == SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(
                    SnapMgrCoreResource.MessageConstants.IDS_VIEW_LIVE_REPORT))
            {
                ViewReport();
            }
        }

        private void SelectionGridView_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {
            // A missing menu or item list is ignored, and nothing is hidden.
            if (e == null || e.Menu == null || e.Menu.Items == null)
            {
                return;
            }
            // Built-in items are matched on their caption text. They are hidden only while the
            // grid menu uses these exact English captions.
            foreach (DevExpress.Utils.Menu.DXMenuItem item in e.Menu.Items)
            {
                // Each caption goes to the trace output, whether or not it is hidden below.
                System.Diagnostics.Trace.WriteLine(item.Caption.ToString());
                if (item.Caption == "Column Chooser" || item.Caption == "Group By This Column" ||
                    item.Caption == "Group By Box" || item.Caption == "Clear Sorting" ||
                    item.Caption == "Clear Filter")
                {
                    item.Visible = false;
                }
            }
            // Anything other than a GridView sender stops here, after the built-in captions have
            // already been hidden.
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view == null)
            {
                return;
            }
            // Only the view that currently holds focus shows the popup, so a menu raised for
            // another view is left alone.
            if (!view.IsFocusedView)
            {
                return;
            }
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = e.HitInfo;
            // Group rows get no popup. A data row is focused first so the menu and action pane
            // refer to it.
            if (hitInfo.InRow && !view.IsGroupRow(hitInfo.RowHandle))
            {
                // Focusing the row raises FocusedRowChanged, which updates the stored handle, the
                // action pane and the details before the popup appears.
                view.FocusedRowHandle = hitInfo.RowHandle;
                ControlPopUpMenu.ShowPopup(Control.MousePosition);
            }
        }
        #endregion Popup Menu methods

        #region Help and drawing
        private void xtraTabControlJobs_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            int selectedIndex = xtraTabControlJobs.SelectedTabPageIndex;
            switch (selectedIndex)
            {
                // Index 1 and any other index both show the running-jobs help.
                case 0:
                    SnapMgrHelper.HelpHelper.ShowHelp(SnapMgrHelper.HelpAliases.HELP_ID_WINDOW_JOBS_SCHEDULED);
                    return;
                case 1:
                default:
                    SnapMgrHelper.HelpHelper.ShowHelp(SnapMgrHelper.HelpAliases.HELP_ID_WINDOW_JOBS_RUNNING);
                    return;
            }
        }

        private void JobGridView_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            try
            {
                string message = "";
                DevExpress.XtraGrid.Views.Base.ColumnView view = sender as DevExpress.XtraGrid.Views.Base.ColumnView;
                DataView dataView = view.DataSource as DataView;
                // The grid exposes a DataTable source as its DataView. A null view and an empty
                // view both show the no-jobs message.
                if (dataView == null || dataView.Count == 0)
                {
                    message = "There are no jobs running on any of the Hyper-V hosts managed by the SnapManager for Hyper-V console.";
                    Font font = new Font("Tahoma", 8.25f, FontStyle.Regular);
                    // The text is inset 10 pixels from the left and 20 from the top.
                    Rectangle bounds = new Rectangle(e.Bounds.Left + 10, e.Bounds.Top + 20,
                        e.Bounds.Width - 5, e.Bounds.Height - 5);
                    // DrawString wraps the message inside the inset rectangle, which still covers
                    // nearly the whole grid area.
                    e.Graphics.DrawString(message, font, Brushes.Gray, bounds);
                }
            }
            catch (Exception encounteredException)
            {
                SnapMgrCoreClient.TaskDialog.MessageBox(
                    SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(
                        SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV),
                    encounteredException.Message);
            }
        }
        #endregion Help and drawing

        #region Component Designer generated code
        /// <summary>
        /// Disposes the designer components only when called through Dispose(), then lets the base
        /// class release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // On a finalizer call, disposing is false and the component container is left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. The root layout holds a header group with the picture and label
        /// above a group that contains the upper tab panel, a splitter and the lower layout with
        /// the details tab control. Besides sizes and skins, it wires handlers such as the
        /// failed-grid, running-grid and history-grid focus handlers, the running grid's empty-view
        /// painter, the tab help handler and the history link handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMJobsCtrl));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.FailedJobsgridControlView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.FailedJobsgridControl = new DevExpress.XtraGrid.GridControl();
            this.treeListColumn12 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn11 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn10 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.defaultLookAndFeel2 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.SMHVImageList = new System.Windows.Forms.ImageList(this.components);
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.StateImageList = new System.Windows.Forms.ImageList(this.components);
            this.treeListColumn13 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn14 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn15 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.GroupControlPanel = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControlJobs = new DevExpress.XtraTab.XtraTabControl();
            this.FailedTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.ScheduledJobs = new DevExpress.XtraTab.XtraTabPage();
            this.protectionGroupCtrlJobs1 = new SnapMgrCoreClient.ProtectionGroupCtrlJobs();
            this.RunningJobsPage = new DevExpress.XtraTab.XtraTabPage();
            this.JobGridControl = new DevExpress.XtraGrid.GridControl();
            this.JobGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.FailedDetailsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.FailedJobDetailsControl = new DevExpress.XtraGrid.GridControl();
            this.FailedJobDetailsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemHyperLinkEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.DetailsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.DetailsGrid = new DevExpress.XtraGrid.GridControl();
            this.DetailsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.DetailsRTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.RunningJobDetailsControl = new DevExpress.XtraGrid.GridControl();
            this.RunningJobDetailsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemHyperLinkEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.operationStatusControl1 = new SnapMgrCoreClient.OperationStatusControl();
            this.HistoryTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl4 = new DevExpress.XtraLayout.LayoutControl();
            this.HistorygridControl = new DevExpress.XtraGrid.GridControl();
            this.HistoryView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.PreviousRuns = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Reports = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.layoutControlGroup8 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.HeaderLabel = new DevExpress.XtraEditors.LabelControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.pictureEdit3 = new DevExpress.XtraEditors.PictureEdit();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.treeListColumn16 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn17 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.treeListColumn18 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn19 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn20 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn21 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn22 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn23 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.treeListColumn24 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.defaultLookAndFeel3 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.defaultLookAndFeel4 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.ControlPopUpMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.ControlBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.FailedJobsgridControlView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FailedJobsgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupControlPanel)).BeginInit();
            this.GroupControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlJobs)).BeginInit();
            this.xtraTabControlJobs.SuspendLayout();
            this.FailedTabPage.SuspendLayout();
            this.ScheduledJobs.SuspendLayout();
            this.RunningJobsPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.JobGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.JobGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.FailedDetailsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FailedJobDetailsControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FailedJobDetailsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit2)).BeginInit();
            this.DetailsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.DetailsRTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RunningJobDetailsControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RunningJobDetailsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit3)).BeginInit();
            this.HistoryTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).BeginInit();
            this.layoutControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HistorygridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HistoryView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlPopUpMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlBarManager)).BeginInit();
            this.SuspendLayout();
            // 
            // FailedJobsgridControlView2
            // 
            this.FailedJobsgridControlView2.Appearance.EvenRow.BackColor = System.Drawing.Color.Transparent;
            this.FailedJobsgridControlView2.Appearance.EvenRow.BackColor2 = System.Drawing.Color.Transparent;
            this.FailedJobsgridControlView2.Appearance.EvenRow.BorderColor = System.Drawing.Color.White;
            this.FailedJobsgridControlView2.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.FailedJobsgridControlView2.Appearance.EvenRow.Options.UseBackColor = true;
            this.FailedJobsgridControlView2.Appearance.EvenRow.Options.UseBorderColor = true;
            this.FailedJobsgridControlView2.Appearance.EvenRow.Options.UseForeColor = true;
            this.FailedJobsgridControlView2.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(227, 230, 232);
            this.FailedJobsgridControlView2.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.FailedJobsgridControlView2.Appearance.OddRow.Options.UseBackColor = true;
            this.FailedJobsgridControlView2.Appearance.OddRow.Options.UseForeColor = true;
            this.FailedJobsgridControlView2.GridControl = this.FailedJobsgridControl;
            this.FailedJobsgridControlView2.Name = "FailedJobsgridControlView2";
            this.FailedJobsgridControlView2.OptionsBehavior.Editable = false;
            this.FailedJobsgridControlView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.FailedJobsgridControlView2.OptionsView.EnableAppearanceEvenRow = true;
            this.FailedJobsgridControlView2.OptionsView.EnableAppearanceOddRow = true;
            this.FailedJobsgridControlView2.OptionsView.ShowGroupPanel = false;
            this.FailedJobsgridControlView2.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.FailedJobsgridControlView2.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.FailedJobGridView_FocusedRowChanged);
            // 
            // FailedJobsgridControl
            // 
            resources.ApplyResources(this.FailedJobsgridControl, "FailedJobsgridControl");
            this.FailedJobsgridControl.LookAndFeel.SkinName = "iMaginary";
            this.FailedJobsgridControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.FailedJobsgridControl.MainView = this.FailedJobsgridControlView2;
            this.FailedJobsgridControl.Name = "FailedJobsgridControl";
            this.FailedJobsgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.FailedJobsgridControlView2});
            // 
            // treeListColumn12
            // 
            resources.ApplyResources(this.treeListColumn12, "treeListColumn12");
            this.treeListColumn12.FieldName = "treeListColumn4";
            this.treeListColumn12.Name = "treeListColumn12";
            // 
            // treeListColumn7
            // 
            resources.ApplyResources(this.treeListColumn7, "treeListColumn7");
            this.treeListColumn7.FieldName = "VirtualDisk";
            this.treeListColumn7.Name = "treeListColumn7";
            // 
            // treeListColumn11
            // 
            resources.ApplyResources(this.treeListColumn11, "treeListColumn11");
            this.treeListColumn11.FieldName = "Filer Name";
            this.treeListColumn11.Name = "treeListColumn11";
            // 
            // treeListColumn10
            // 
            resources.ApplyResources(this.treeListColumn10, "treeListColumn10");
            this.treeListColumn10.FieldName = "Lun Path";
            this.treeListColumn10.Name = "treeListColumn10";
            // 
            // treeListColumn9
            // 
            resources.ApplyResources(this.treeListColumn9, "treeListColumn9");
            this.treeListColumn9.FieldName = "treeListColumn5";
            this.treeListColumn9.Name = "treeListColumn9";
            // 
            // treeListColumn6
            // 
            resources.ApplyResources(this.treeListColumn6, "treeListColumn6");
            this.treeListColumn6.FieldName = "treeListColumn6";
            this.treeListColumn6.Name = "treeListColumn6";
            // 
            // treeListColumn3
            // 
            resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
            this.treeListColumn3.FieldName = "Lun Path";
            this.treeListColumn3.Name = "treeListColumn3";
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "VirtualDisk";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // emptySpaceItem1
            // 
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(998, 368);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "Filer Name";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // treeListColumn5
            // 
            resources.ApplyResources(this.treeListColumn5, "treeListColumn5");
            this.treeListColumn5.FieldName = "treeListColumn5";
            this.treeListColumn5.Name = "treeListColumn5";
            // 
            // treeListColumn4
            // 
            resources.ApplyResources(this.treeListColumn4, "treeListColumn4");
            this.treeListColumn4.FieldName = "treeListColumn4";
            this.treeListColumn4.Name = "treeListColumn4";
            // 
            // emptySpaceItem2
            // 
            resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem1";
            this.emptySpaceItem2.Size = new System.Drawing.Size(998, 368);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup1";
            this.layoutControlGroup2.Size = new System.Drawing.Size(567, 428);
            this.layoutControlGroup2.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // treeListColumn8
            // 
            resources.ApplyResources(this.treeListColumn8, "treeListColumn8");
            this.treeListColumn8.FieldName = "treeListColumn6";
            this.treeListColumn8.Name = "treeListColumn8";
            // 
            // defaultLookAndFeel2
            // 
            this.defaultLookAndFeel2.LookAndFeel.SkinName = "iMaginary";
            // 
            // SMHVImageList
            // 
            this.SMHVImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.SMHVImageList, "SMHVImageList");
            this.SMHVImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "iMaginary";
            // 
            // StateImageList
            // 
            this.StateImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("StateImageList.ImageStream")));
            this.StateImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.StateImageList.Images.SetKeyName(0, "radio1.jpg");
            this.StateImageList.Images.SetKeyName(1, "radio2.jpg");
            // 
            // treeListColumn13
            // 
            resources.ApplyResources(this.treeListColumn13, "treeListColumn13");
            this.treeListColumn13.FieldName = "VirtualDisk";
            this.treeListColumn13.Name = "treeListColumn13";
            // 
            // treeListColumn14
            // 
            resources.ApplyResources(this.treeListColumn14, "treeListColumn14");
            this.treeListColumn14.FieldName = "Filer Name";
            this.treeListColumn14.Name = "treeListColumn14";
            // 
            // treeListColumn15
            // 
            resources.ApplyResources(this.treeListColumn15, "treeListColumn15");
            this.treeListColumn15.FieldName = "treeListColumn4";
            this.treeListColumn15.Name = "treeListColumn15";
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlGroup4.AppearanceGroup.ForeColor = System.Drawing.Color.Black;
            this.layoutControlGroup4.AppearanceGroup.Options.UseFont = true;
            this.layoutControlGroup4.AppearanceGroup.Options.UseForeColor = true;
            this.layoutControlGroup4.CaptionImageIndex = 7;
            resources.ApplyResources(this.layoutControlGroup4, "layoutControlGroup4");
            this.layoutControlGroup4.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutControlGroup4.GroupBordersVisible = false;
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.splitterItem1,
            this.layoutControlItem4});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 70);
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.Size = new System.Drawing.Size(897, 761);
            this.layoutControlGroup4.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.GroupControlPanel;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem3.Size = new System.Drawing.Size(897, 372);
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // GroupControlPanel
            // 
            this.GroupControlPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.GroupControlPanel.Controls.Add(this.xtraTabControlJobs);
            resources.ApplyResources(this.GroupControlPanel, "GroupControlPanel");
            this.GroupControlPanel.Name = "GroupControlPanel";
            // 
            // xtraTabControlJobs
            // 
            resources.ApplyResources(this.xtraTabControlJobs, "xtraTabControlJobs");
            this.xtraTabControlJobs.LookAndFeel.SkinName = "BlueEx";
            this.xtraTabControlJobs.LookAndFeel.UseDefaultLookAndFeel = false;
            this.xtraTabControlJobs.Name = "xtraTabControlJobs";
            this.xtraTabControlJobs.SelectedTabPage = this.FailedTabPage;
            this.xtraTabControlJobs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.ScheduledJobs,
            this.RunningJobsPage,
            this.FailedTabPage});
            this.xtraTabControlJobs.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.xtraTabControlJobs_HelpRequested);
            this.xtraTabControlJobs.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.xtraTabControl2_SelectedPageChanging);
            // 
            // FailedTabPage
            // 
            this.FailedTabPage.Controls.Add(this.FailedJobsgridControl);
            this.FailedTabPage.Image = global::SmhvUISnapin.Properties.Resources.failed16;
            this.FailedTabPage.Name = "FailedTabPage";
            resources.ApplyResources(this.FailedTabPage, "FailedTabPage");
            this.FailedTabPage.Tag = "2";
            // 
            // ScheduledJobs
            // 
            this.ScheduledJobs.Controls.Add(this.protectionGroupCtrlJobs1);
            this.ScheduledJobs.Image = global::SmhvUISnapin.Properties.Resources.ScheduledJobs;
            this.ScheduledJobs.Name = "ScheduledJobs";
            resources.ApplyResources(this.ScheduledJobs, "ScheduledJobs");
            this.ScheduledJobs.Tag = "0";
            // 
            // protectionGroupCtrlJobs1
            // 
            resources.ApplyResources(this.protectionGroupCtrlJobs1, "protectionGroupCtrlJobs1");
            this.protectionGroupCtrlJobs1.LookAndFeel.SkinName = "iMaginary";
            this.protectionGroupCtrlJobs1.Name = "protectionGroupCtrlJobs1";
            this.protectionGroupCtrlJobs1.ShowUnProtectedResources = false;
            // 
            // RunningJobsPage
            // 
            this.RunningJobsPage.Controls.Add(this.JobGridControl);
            this.RunningJobsPage.Image = global::SmhvUISnapin.Properties.Resources.alarm_test;
            this.RunningJobsPage.Name = "RunningJobsPage";
            resources.ApplyResources(this.RunningJobsPage, "RunningJobsPage");
            this.RunningJobsPage.Tag = "1";
            // 
            // JobGridControl
            // 
            resources.ApplyResources(this.JobGridControl, "JobGridControl");
            this.JobGridControl.LookAndFeel.SkinName = "iMaginary";
            this.JobGridControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.JobGridControl.MainView = this.JobGridView;
            this.JobGridControl.Name = "JobGridControl";
            this.JobGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.JobGridView});
            // 
            // JobGridView
            // 
            this.JobGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.Transparent;
            this.JobGridView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.Transparent;
            this.JobGridView.Appearance.EvenRow.BorderColor = System.Drawing.Color.White;
            this.JobGridView.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.JobGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.JobGridView.Appearance.EvenRow.Options.UseBorderColor = true;
            this.JobGridView.Appearance.EvenRow.Options.UseForeColor = true;
            this.JobGridView.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(227, 230, 232);
            this.JobGridView.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.JobGridView.Appearance.OddRow.Options.UseBackColor = true;
            this.JobGridView.Appearance.OddRow.Options.UseForeColor = true;
            this.JobGridView.GridControl = this.JobGridControl;
            this.JobGridView.Name = "JobGridView";
            this.JobGridView.OptionsBehavior.Editable = false;
            this.JobGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.JobGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.JobGridView.OptionsView.EnableAppearanceOddRow = true;
            this.JobGridView.OptionsView.ShowGroupPanel = false;
            this.JobGridView.OptionsView.ShowIndicator = false;
            this.JobGridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.JobGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.JobGridView_FocusedRowChanged_1);
            this.JobGridView.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.JobGridView_CustomDrawEmptyForeground);
            // 
            // splitterItem1
            // 
            resources.ApplyResources(this.splitterItem1, "splitterItem1");
            this.splitterItem1.Location = new System.Drawing.Point(0, 372);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(897, 8);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.layoutControl2;
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 380);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem4.Size = new System.Drawing.Size(897, 381);
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Right;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControl2
            // 
            this.layoutControl2.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl2.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            this.layoutControl2.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl2.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            this.layoutControl2.Controls.Add(this.xtraTabControl1);
            resources.ApplyResources(this.layoutControl2, "layoutControl2");
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.Root = this.layoutControlGroup6;
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Images = this.SMHVImageList;
            this.xtraTabControl1.LookAndFeel.SkinName = "BlueEx";
            this.xtraTabControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.FailedDetailsTabPage;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.DetailsTabPage,
            this.DetailsRTabPage,
            this.HistoryTabPage,
            this.FailedDetailsTabPage});
            // 
            // FailedDetailsTabPage
            // 
            this.FailedDetailsTabPage.Controls.Add(this.FailedJobDetailsControl);
            resources.ApplyResources(this.FailedDetailsTabPage, "FailedDetailsTabPage");
            this.FailedDetailsTabPage.Name = "FailedDetailsTabPage";
            // 
            // FailedJobDetailsControl
            // 
            resources.ApplyResources(this.FailedJobDetailsControl, "FailedJobDetailsControl");
            this.FailedJobDetailsControl.LookAndFeel.SkinName = "iMaginary";
            this.FailedJobDetailsControl.MainView = this.FailedJobDetailsView;
            this.FailedJobDetailsControl.Name = "FailedJobDetailsControl";
            this.FailedJobDetailsControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemHyperLinkEdit2});
            this.FailedJobDetailsControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.FailedJobDetailsView});
            // 
            // FailedJobDetailsView
            // 
            this.FailedJobDetailsView.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            this.FailedJobDetailsView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.FailedJobDetailsView.Appearance.EvenRow.BorderColor = System.Drawing.Color.White;
            this.FailedJobDetailsView.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.FailedJobDetailsView.Appearance.EvenRow.Options.UseBackColor = true;
            this.FailedJobDetailsView.Appearance.EvenRow.Options.UseBorderColor = true;
            this.FailedJobDetailsView.Appearance.EvenRow.Options.UseForeColor = true;
            this.FailedJobDetailsView.Appearance.HorzLine.BackColor = System.Drawing.Color.White;
            this.FailedJobDetailsView.Appearance.HorzLine.BorderColor = System.Drawing.Color.Transparent;
            this.FailedJobDetailsView.Appearance.HorzLine.Options.UseBackColor = true;
            this.FailedJobDetailsView.Appearance.HorzLine.Options.UseBorderColor = true;
            this.FailedJobDetailsView.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(227, 230, 232);
            this.FailedJobDetailsView.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.FailedJobDetailsView.Appearance.OddRow.Options.UseBackColor = true;
            this.FailedJobDetailsView.Appearance.OddRow.Options.UseForeColor = true;
            this.FailedJobDetailsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
            this.FailedJobDetailsView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.FailedJobDetailsView.GridControl = this.FailedJobDetailsControl;
            this.FailedJobDetailsView.Name = "FailedJobDetailsView";
            this.FailedJobDetailsView.OptionsBehavior.Editable = false;
            this.FailedJobDetailsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.FailedJobDetailsView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.FailedJobDetailsView.OptionsView.EnableAppearanceEvenRow = true;
            this.FailedJobDetailsView.OptionsView.EnableAppearanceOddRow = true;
            this.FailedJobDetailsView.OptionsView.ShowDetailButtons = false;
            this.FailedJobDetailsView.OptionsView.ShowGroupPanel = false;
            this.FailedJobDetailsView.OptionsView.ShowIndicator = false;
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.Name = "gridColumn1";
            // 
            // gridColumn2
            // 
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.ColumnEdit = this.repositoryItemHyperLinkEdit2;
            this.gridColumn2.Name = "gridColumn2";
            // 
            // repositoryItemHyperLinkEdit2
            // 
            resources.ApplyResources(this.repositoryItemHyperLinkEdit2, "repositoryItemHyperLinkEdit2");
            this.repositoryItemHyperLinkEdit2.Name = "repositoryItemHyperLinkEdit2";
            // 
            // DetailsTabPage
            // 
            this.DetailsTabPage.Controls.Add(this.DetailsGrid);
            resources.ApplyResources(this.DetailsTabPage, "DetailsTabPage");
            this.DetailsTabPage.Name = "DetailsTabPage";
            // 
            // DetailsGrid
            // 
            resources.ApplyResources(this.DetailsGrid, "DetailsGrid");
            gridLevelNode1.RelationName = "Level1";
            this.DetailsGrid.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.DetailsGrid.LookAndFeel.SkinName = "iMaginary";
            this.DetailsGrid.MainView = this.DetailsView;
            this.DetailsGrid.Name = "DetailsGrid";
            this.DetailsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DetailsView,
            this.gridView1});
            // 
            // DetailsView
            // 
            this.DetailsView.Appearance.EvenRow.BackColor = System.Drawing.Color.Transparent;
            this.DetailsView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.Transparent;
            this.DetailsView.Appearance.EvenRow.BorderColor = System.Drawing.Color.White;
            this.DetailsView.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.DetailsView.Appearance.EvenRow.Options.UseBackColor = true;
            this.DetailsView.Appearance.EvenRow.Options.UseBorderColor = true;
            this.DetailsView.Appearance.EvenRow.Options.UseForeColor = true;
            this.DetailsView.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(227, 230, 232);
            this.DetailsView.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.DetailsView.Appearance.OddRow.Options.UseBackColor = true;
            this.DetailsView.Appearance.OddRow.Options.UseForeColor = true;
            this.DetailsView.Appearance.RowSeparator.BackColor = System.Drawing.Color.Transparent;
            this.DetailsView.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Transparent;
            this.DetailsView.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Transparent;
            this.DetailsView.Appearance.RowSeparator.Options.UseBackColor = true;
            this.DetailsView.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.DetailsView.Appearance.VertLine.BackColor = System.Drawing.Color.Transparent;
            this.DetailsView.Appearance.VertLine.BackColor2 = System.Drawing.Color.Transparent;
            this.DetailsView.Appearance.VertLine.BorderColor = System.Drawing.Color.Transparent;
            this.DetailsView.Appearance.VertLine.Options.UseBackColor = true;
            this.DetailsView.Appearance.VertLine.Options.UseBorderColor = true;
            this.DetailsView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.DetailsView.GridControl = this.DetailsGrid;
            this.DetailsView.Name = "DetailsView";
            this.DetailsView.OptionsBehavior.Editable = false;
            this.DetailsView.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.DetailsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.DetailsView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.DetailsView.OptionsView.EnableAppearanceEvenRow = true;
            this.DetailsView.OptionsView.EnableAppearanceOddRow = true;
            this.DetailsView.OptionsView.ShowColumnHeaders = false;
            this.DetailsView.OptionsView.ShowDetailButtons = false;
            this.DetailsView.OptionsView.ShowGroupPanel = false;
            this.DetailsView.OptionsView.ShowHorzLines = false;
            this.DetailsView.OptionsView.ShowIndicator = false;
            this.DetailsView.OptionsView.ShowVertLines = false;
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.DetailsGrid;
            this.gridView1.Name = "gridView1";
            // 
            // DetailsRTabPage
            // 
            this.DetailsRTabPage.Controls.Add(this.RunningJobDetailsControl);
            this.DetailsRTabPage.Controls.Add(this.operationStatusControl1);
            this.DetailsRTabPage.Name = "DetailsRTabPage";
            resources.ApplyResources(this.DetailsRTabPage, "DetailsRTabPage");
            // 
            // RunningJobDetailsControl
            // 
            resources.ApplyResources(this.RunningJobDetailsControl, "RunningJobDetailsControl");
            this.RunningJobDetailsControl.LookAndFeel.SkinName = "iMaginary";
            this.RunningJobDetailsControl.MainView = this.RunningJobDetailsView;
            this.RunningJobDetailsControl.Name = "RunningJobDetailsControl";
            this.RunningJobDetailsControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemHyperLinkEdit3});
            this.RunningJobDetailsControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.RunningJobDetailsView});
            // 
            // RunningJobDetailsView
            // 
            this.RunningJobDetailsView.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            this.RunningJobDetailsView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.RunningJobDetailsView.Appearance.EvenRow.BorderColor = System.Drawing.Color.White;
            this.RunningJobDetailsView.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.RunningJobDetailsView.Appearance.EvenRow.Options.UseBackColor = true;
            this.RunningJobDetailsView.Appearance.EvenRow.Options.UseBorderColor = true;
            this.RunningJobDetailsView.Appearance.EvenRow.Options.UseForeColor = true;
            this.RunningJobDetailsView.Appearance.HorzLine.BackColor = System.Drawing.Color.White;
            this.RunningJobDetailsView.Appearance.HorzLine.BorderColor = System.Drawing.Color.Transparent;
            this.RunningJobDetailsView.Appearance.HorzLine.Options.UseBackColor = true;
            this.RunningJobDetailsView.Appearance.HorzLine.Options.UseBorderColor = true;
            this.RunningJobDetailsView.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(227, 230, 232);
            this.RunningJobDetailsView.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.RunningJobDetailsView.Appearance.OddRow.Options.UseBackColor = true;
            this.RunningJobDetailsView.Appearance.OddRow.Options.UseForeColor = true;
            this.RunningJobDetailsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn3,
            this.gridColumn4});
            this.RunningJobDetailsView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.RunningJobDetailsView.GridControl = this.RunningJobDetailsControl;
            this.RunningJobDetailsView.Name = "RunningJobDetailsView";
            this.RunningJobDetailsView.OptionsBehavior.Editable = false;
            this.RunningJobDetailsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.RunningJobDetailsView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.RunningJobDetailsView.OptionsView.EnableAppearanceEvenRow = true;
            this.RunningJobDetailsView.OptionsView.EnableAppearanceOddRow = true;
            this.RunningJobDetailsView.OptionsView.ShowDetailButtons = false;
            this.RunningJobDetailsView.OptionsView.ShowGroupPanel = false;
            this.RunningJobDetailsView.OptionsView.ShowIndicator = false;
            // 
            // gridColumn3
            // 
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.Name = "gridColumn3";
            // 
            // gridColumn4
            // 
            resources.ApplyResources(this.gridColumn4, "gridColumn4");
            this.gridColumn4.ColumnEdit = this.repositoryItemHyperLinkEdit3;
            this.gridColumn4.Name = "gridColumn4";
            // 
            // repositoryItemHyperLinkEdit3
            // 
            resources.ApplyResources(this.repositoryItemHyperLinkEdit3, "repositoryItemHyperLinkEdit3");
            this.repositoryItemHyperLinkEdit3.Name = "repositoryItemHyperLinkEdit3";
            // 
            // operationStatusControl1
            // 
            resources.ApplyResources(this.operationStatusControl1, "operationStatusControl1");
            this.operationStatusControl1.Name = "operationStatusControl1";
            // 
            // HistoryTabPage
            // 
            this.HistoryTabPage.Controls.Add(this.layoutControl4);
            resources.ApplyResources(this.HistoryTabPage, "HistoryTabPage");
            this.HistoryTabPage.Name = "HistoryTabPage";
            // 
            // layoutControl4
            // 
            this.layoutControl4.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl4.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            this.layoutControl4.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl4.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            this.layoutControl4.Controls.Add(this.HistorygridControl);
            resources.ApplyResources(this.layoutControl4, "layoutControl4");
            this.layoutControl4.Name = "layoutControl4";
            this.layoutControl4.Root = this.layoutControlGroup8;
            // 
            // HistorygridControl
            // 
            resources.ApplyResources(this.HistorygridControl, "HistorygridControl");
            this.HistorygridControl.LookAndFeel.SkinName = "iMaginary";
            this.HistorygridControl.MainView = this.HistoryView;
            this.HistorygridControl.Name = "HistorygridControl";
            this.HistorygridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemHyperLinkEdit1});
            this.HistorygridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.HistoryView});
            // 
            // HistoryView
            // 
            this.HistoryView.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            this.HistoryView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.HistoryView.Appearance.EvenRow.BorderColor = System.Drawing.Color.White;
            this.HistoryView.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.HistoryView.Appearance.EvenRow.Options.UseBackColor = true;
            this.HistoryView.Appearance.EvenRow.Options.UseBorderColor = true;
            this.HistoryView.Appearance.EvenRow.Options.UseForeColor = true;
            this.HistoryView.Appearance.HorzLine.BackColor = System.Drawing.Color.White;
            this.HistoryView.Appearance.HorzLine.BorderColor = System.Drawing.Color.Transparent;
            this.HistoryView.Appearance.HorzLine.Options.UseBackColor = true;
            this.HistoryView.Appearance.HorzLine.Options.UseBorderColor = true;
            this.HistoryView.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(227, 230, 232);
            this.HistoryView.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.HistoryView.Appearance.OddRow.Options.UseBackColor = true;
            this.HistoryView.Appearance.OddRow.Options.UseForeColor = true;
            this.HistoryView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.PreviousRuns,
            this.Reports});
            this.HistoryView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.HistoryView.GridControl = this.HistorygridControl;
            this.HistoryView.Name = "HistoryView";
            this.HistoryView.OptionsBehavior.Editable = false;
            this.HistoryView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.HistoryView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.HistoryView.OptionsView.EnableAppearanceEvenRow = true;
            this.HistoryView.OptionsView.EnableAppearanceOddRow = true;
            this.HistoryView.OptionsView.ShowDetailButtons = false;
            this.HistoryView.OptionsView.ShowGroupPanel = false;
            this.HistoryView.OptionsView.ShowIndicator = false;
            this.HistoryView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.HistoryDetailsViewGrid_FocusRowChanged);
            // 
            // PreviousRuns
            // 
            resources.ApplyResources(this.PreviousRuns, "PreviousRuns");
            this.PreviousRuns.Name = "PreviousRuns";
            // 
            // Reports
            // 
            resources.ApplyResources(this.Reports, "Reports");
            this.Reports.ColumnEdit = this.repositoryItemHyperLinkEdit1;
            this.Reports.Name = "Reports";
            // 
            // repositoryItemHyperLinkEdit1
            // 
            resources.ApplyResources(this.repositoryItemHyperLinkEdit1, "repositoryItemHyperLinkEdit1");
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            this.repositoryItemHyperLinkEdit1.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyperLinkEdit_OpenLink);
            // 
            // layoutControlGroup8
            // 
            resources.ApplyResources(this.layoutControlGroup8, "layoutControlGroup8");
            this.layoutControlGroup8.GroupBordersVisible = false;
            this.layoutControlGroup8.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem5});
            this.layoutControlGroup8.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup8.Name = "layoutControlGroup5";
            this.layoutControlGroup8.Size = new System.Drawing.Size(884, 347);
            this.layoutControlGroup8.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup8.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.HistorygridControl;
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(884, 347);
            this.layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlGroup6
            // 
            resources.ApplyResources(this.layoutControlGroup6, "layoutControlGroup6");
            this.layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem7});
            this.layoutControlGroup6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup6.Name = "layoutControlGroup6";
            this.layoutControlGroup6.Size = new System.Drawing.Size(896, 380);
            this.layoutControlGroup6.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.xtraTabControl1;
            resources.ApplyResources(this.layoutControlItem7, "layoutControlItem7");
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem7.Size = new System.Drawing.Size(894, 378);
            this.layoutControlItem7.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(567, 428);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.HeaderLabel;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new System.Drawing.Point(56, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(839, 50);
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderLabel.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.HeaderLabel.Appearance.Options.UseFont = true;
            this.HeaderLabel.Appearance.Options.UseForeColor = true;
            this.HeaderLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.StyleController = this.layoutControl1;
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            this.layoutControl1.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl1.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            this.layoutControl1.Controls.Add(this.layoutControl2);
            this.layoutControl1.Controls.Add(this.GroupControlPanel);
            this.layoutControl1.Controls.Add(this.HeaderLabel);
            this.layoutControl1.Controls.Add(this.pictureEdit3);
            this.layoutControl1.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.LookAndFeel.SkinName = "Lilian";
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup3;
            // 
            // pictureEdit3
            // 
            resources.ApplyResources(this.pictureEdit3, "pictureEdit3");
            this.pictureEdit3.Name = "pictureEdit3";
            this.pictureEdit3.Properties.ShowMenu = false;
            this.pictureEdit3.StyleController = this.layoutControl1;
            // 
            // layoutControlGroup3
            // 
            resources.ApplyResources(this.layoutControlGroup3, "layoutControlGroup3");
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup5,
            this.layoutControlGroup4});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "Root";
            this.layoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlGroup3.Size = new System.Drawing.Size(909, 843);
            this.layoutControlGroup3.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlGroup5.AppearanceGroup.ForeColor = System.Drawing.Color.Black;
            this.layoutControlGroup5.AppearanceGroup.Options.UseFont = true;
            this.layoutControlGroup5.AppearanceGroup.Options.UseForeColor = true;
            this.layoutControlGroup5.CaptionImageIndex = 6;
            resources.ApplyResources(this.layoutControlGroup5, "layoutControlGroup5");
            this.layoutControlGroup5.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.layoutControlGroup5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup5.Name = "layoutControlGroup3";
            this.layoutControlGroup5.ShowInCustomizationForm = false;
            this.layoutControlGroup5.Size = new System.Drawing.Size(897, 70);
            this.layoutControlGroup5.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.pictureEdit3;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(56, 50);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(56, 50);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(56, 50);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // treeListColumn16
            // 
            resources.ApplyResources(this.treeListColumn16, "treeListColumn16");
            this.treeListColumn16.FieldName = "treeListColumn6";
            this.treeListColumn16.Name = "treeListColumn16";
            // 
            // treeListColumn17
            // 
            resources.ApplyResources(this.treeListColumn17, "treeListColumn17");
            this.treeListColumn17.FieldName = "Lun Path";
            this.treeListColumn17.Name = "treeListColumn17";
            // 
            // emptySpaceItem3
            // 
            resources.ApplyResources(this.emptySpaceItem3, "emptySpaceItem3");
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem1";
            this.emptySpaceItem3.Size = new System.Drawing.Size(998, 368);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // treeListColumn18
            // 
            resources.ApplyResources(this.treeListColumn18, "treeListColumn18");
            this.treeListColumn18.FieldName = "treeListColumn5";
            this.treeListColumn18.Name = "treeListColumn18";
            // 
            // treeListColumn19
            // 
            resources.ApplyResources(this.treeListColumn19, "treeListColumn19");
            this.treeListColumn19.FieldName = "Lun Path";
            this.treeListColumn19.Name = "treeListColumn19";
            // 
            // treeListColumn20
            // 
            resources.ApplyResources(this.treeListColumn20, "treeListColumn20");
            this.treeListColumn20.FieldName = "VirtualDisk";
            this.treeListColumn20.Name = "treeListColumn20";
            // 
            // treeListColumn21
            // 
            resources.ApplyResources(this.treeListColumn21, "treeListColumn21");
            this.treeListColumn21.FieldName = "treeListColumn5";
            this.treeListColumn21.Name = "treeListColumn21";
            // 
            // treeListColumn22
            // 
            resources.ApplyResources(this.treeListColumn22, "treeListColumn22");
            this.treeListColumn22.FieldName = "Filer Name";
            this.treeListColumn22.Name = "treeListColumn22";
            // 
            // treeListColumn23
            // 
            resources.ApplyResources(this.treeListColumn23, "treeListColumn23");
            this.treeListColumn23.FieldName = "treeListColumn4";
            this.treeListColumn23.Name = "treeListColumn23";
            // 
            // emptySpaceItem4
            // 
            resources.ApplyResources(this.emptySpaceItem4, "emptySpaceItem4");
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem4.Name = "emptySpaceItem1";
            this.emptySpaceItem4.Size = new System.Drawing.Size(998, 368);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // treeListColumn24
            // 
            resources.ApplyResources(this.treeListColumn24, "treeListColumn24");
            this.treeListColumn24.FieldName = "treeListColumn6";
            this.treeListColumn24.Name = "treeListColumn24";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "radio1.jpg");
            this.imageList1.Images.SetKeyName(1, "radio2.jpg");
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "addserver-new.bmp");
            // 
            // ControlPopUpMenu
            // 
            this.ControlPopUpMenu.Manager = this.ControlBarManager;
            this.ControlPopUpMenu.Name = "ControlPopUpMenu";
            // 
            // ControlBarManager
            // 
            this.ControlBarManager.DockControls.Add(this.barDockControlTop);
            this.ControlBarManager.DockControls.Add(this.barDockControlBottom);
            this.ControlBarManager.DockControls.Add(this.barDockControlLeft);
            this.ControlBarManager.DockControls.Add(this.barDockControlRight);
            this.ControlBarManager.Form = this;
            this.ControlBarManager.MaxItemId = 0;
            // 
            // SMJobsCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(227, 230, 232);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "SMJobsCtrl";
            ((System.ComponentModel.ISupportInitialize)(this.FailedJobsgridControlView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FailedJobsgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupControlPanel)).EndInit();
            this.GroupControlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlJobs)).EndInit();
            this.xtraTabControlJobs.ResumeLayout(false);
            this.FailedTabPage.ResumeLayout(false);
            this.ScheduledJobs.ResumeLayout(false);
            this.RunningJobsPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.JobGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.JobGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.FailedDetailsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FailedJobDetailsControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FailedJobDetailsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit2)).EndInit();
            this.DetailsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DetailsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.DetailsRTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RunningJobDetailsControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RunningJobDetailsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit3)).EndInit();
            this.HistoryTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).EndInit();
            this.layoutControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HistorygridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HistoryView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlPopUpMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlBarManager)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion Component Designer generated code
    }
}
