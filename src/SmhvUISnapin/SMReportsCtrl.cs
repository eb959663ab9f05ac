/*
 * Shows stored job reports in a management console form view, where a node chosen in the
 * protection group tree or the host tree fills the report grids. The grid row chosen there fills
 * the key/value details pane and rebuilds the View and Delete actions. Tree events reach
 * ApplySelectionChange, which calls AddReportSelections; that dispatches by object type to
 * AddBackupSelections, AddRestoreSelections or AddConfigSelections, and each caches the service
 * response, rebinds a grid through its Update method and ends in SetReportDetails. Grid rows carry
 * only display names, so the GetSelected methods and SetReportDetails find the cached report
 * objects again by the same name rules that built the rows. The viewmode and selectedPage fields
 * together decide which cache and which grid layout are live. Deletes and resource enumerations
 * run asynchronously and report back through SetOperationStatus, which moves the call onto the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Microsoft.ManagementConsole;
using GaldaLor.SnapManager;
using SnapMgrCoreClient;
using SnapMgrCoreResource;
using SnapMgrHelper;

namespace SmhvUISnapin
{
    /// <summary>
    /// Reports view of the console snap-in. The tree on top picks a protection group, virtual
    /// machine, host or cluster. The tab control lists the backup, restore or configuration reports
    /// for it, and the lower grid shows the details of the selected report. GroupView (protection
    /// groups) and HostView (hosts) share the first tab.
    /// </summary>
    public class SMReportsCtrl : UserControl, IFormViewControl, INonQueueOperation
    {
        /// <summary>
        /// Display name in the action pane when more than one report is selected.
        /// </summary>
        private const string MultipleReportsName = "Multiple Reports...";
        /// <summary>
        /// Used both to write the timestamp cells and to parse them back for sorting, so one format
        /// serves both directions.
        /// </summary>
        private const string TimestampFormat = "MM-dd-yyyy HH:mm:ss";

        /// <summary>
        /// Console view that owns this control, set by IFormViewControl.Initialize. Until it is
        /// set, both tree selection handlers return early and AddReportActionItems clears the popup
        /// menu but adds no actions, so no report can be viewed or deleted from this control.
        /// </summary>
        private SMReportsView m_parentView = null;
        /// <summary>
        /// Starts as GroupView and changes only in managementGroupCtrl1_ControlTabChanaged. Every
        /// branch that picks between backup and configuration reports tests for GroupView and
        /// treats any other mode as configuration, so a new mode value would land in the
        /// configuration paths.
        /// </summary>
        private RenderMode viewmode = RenderMode.GroupView;
        /// <summary>
        /// Text from the last failed report load, emptied after a successful one.
        /// SetEmptyForeGround draws the longer hint while it is set.
        /// </summary>
        private string ErrorMessage = string.Empty;
        /// <summary>
        /// 0 is the first tab (backup or configuration) and 1 the restore tab, set from the tab
        /// Tag.
        /// </summary>
        private int selectedPage = 0;

        /// <summary>
        /// Status editor for the first tab's grid. Its items are cleared and refilled on every
        /// layout switch, because the backup layout matches "Success" and the configuration layout
        /// matches "OK" in the same first slot.
        /// </summary>
        private RepositoryItemImageComboBox imageComboSelectionBackup;
        /// <summary>
        /// Status editor for the restore grid. Its items are filled when the restore columns are
        /// built and hold Success, Failed and Running at image indexes 0, 1 and 2.
        /// </summary>
        private RepositoryItemImageComboBox imageComboSelectionRestore;
        /// <summary>
        /// The first tab's sort state is kept per layout. This field holds the backup layout's
        /// order while the configuration layout is shown; configReportSortingOrder holds the
        /// reverse.
        /// </summary>
        private GridColumnReadOnlyCollection backupReportSortingOrder = null;
        /// <summary>
        /// Holds the configuration layout's sort state while the backup layout is shown, and is
        /// reapplied by UpdateConfigSelectionGrid when the grid switches back.
        /// </summary>
        private GridColumnReadOnlyCollection configReportSortingOrder = null;

        /// <summary>
        /// Cached responses behind the grids. Rows hold only display names and are matched back to
        /// these lists by name.
        /// </summary>
        private List<SmPgReportInfo> RestoreReportInfo;
        /// <summary>
        /// Same list object as the Reports of the last successful backup response, so changes made
        /// to its items while building rows are seen by every later lookup. Null after a failed,
        /// skipped or thrown load.
        /// </summary>
        private List<SmPgReportInfo> BackupReportInfo;
        /// <summary>
        /// First configuration entry of the last successful host response, or null when the
        /// response had none or the load failed. ViewReport and SetReportDetails test it and its
        /// HostReports before use.
        /// </summary>
        private SmConfigReportInfo ConfigReportInfo;

        /// <summary>
        /// Designer container. The image list, popup menu and bar manager are created with it in
        /// InitializeComponent, so Dispose releases them through this field.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Root layout that holds the tree control, the tab control, the header and the details
        /// grid. The constructor gives it its own binding context.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.LabelControl HeaderLabel;
        private DevExpress.XtraEditors.PictureEdit pictureEdit3;
        /// <summary>
        /// Lower key/value pane. Its current width also sets the column widths of both report grids
        /// whenever their columns are rebuilt, so the panes line up only when they share a width.
        /// </summary>
        private DevExpress.XtraGrid.GridControl DetailsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView DetailsView;
        private DevExpress.XtraLayout.LayoutControlGroup LayoutOuterGroup;
        private DevExpress.XtraLayout.LayoutControlGroup HeaderGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem HeaderLayoutItem;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private System.Windows.Forms.ImageList SMHVImageList;
        /// <summary>
        /// Holds the first and restore tabs. Their Tag strings "0" and "1" become selectedPage in
        /// ReportSelectionTabCtrl_SelectedPageChanged.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl ReportSelectionTabCtrl;
        private DevExpress.XtraTab.XtraTabPage BackupSelectionTabPage;
        /// <summary>
        /// Shared by backup rows in GroupView and configuration rows in HostView. Its view's column
        /// count, four or two, is how the Update methods tell which layout is currently built.
        /// </summary>
        private DevExpress.XtraGrid.GridControl BackupReportSelectionGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView BackupReportSelectionGridView;
        /// <summary>
        /// Second view registered with the backup grid. The grid shows its MainView,
        /// BackupReportSelectionGridView, and all code here works on that view.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraTab.XtraTabPage RestoreSelectionTabPage;
        /// <summary>
        /// Restore grid, shown only while the restore tab is visible, which AddReportSelections
        /// allows only for a virtual machine.
        /// </summary>
        private DevExpress.XtraGrid.GridControl RestoreReportSelectionGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView RestoreReportSelectionGridView;
        /// <summary>
        /// Second view registered with the restore grid. The grid shows
        /// RestoreReportSelectionGridView, which all code here uses.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraLayout.LayoutControlGroup DetailsGroup;
        private DevExpress.XtraLayout.LayoutControlItem DetailsLayoutItem;
        private DevExpress.XtraLayout.LayoutControlGroup ReportListGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.SplitterItem splitterItem2;
        /// <summary>
        /// Holds both the protection group tree and the host tree. Its tab change sets viewmode,
        /// and its trees' selection events drive the report grids.
        /// </summary>
        private SnapMgrCoreClient.ManagementGroupCtrl managementGroupCtrlReports;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        /// <summary>
        /// Context menu shared by the trees and both report grids. AddReportActionItems clears and
        /// refills it on every selection change, so it always matches the action pane.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu ControlPopUpMenu;
        /// <summary>
        /// Manager behind ControlPopUpMenu. Its ItemClick event dispatches menu choices, and its
        /// Images let each menu item's ImageIndex pick from SMHVImageList.
        /// </summary>
        private DevExpress.XtraBars.BarManager ControlBarManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;

        /// <summary>
        /// Signature used to re-enter CallbackMessage on the UI thread through Control.Invoke when
        /// it is called from a worker thread.
        /// </summary>
        public delegate void CallbackMessageDelegate(SMOperation operation, string sMachineName, string sMessage);
        /// <summary>
        /// Signature used to re-enter SetOperationStatus on the UI thread through Control.Invoke
        /// when an operation reports from a worker thread.
        /// </summary>
        public delegate void SetOperationStatusDelegate(SMOperation operation);

        /// <summary>
        /// Designer controls are built first because every later step uses them. Images are loaded
        /// next, then the status editors are created and the tree, grid and menu events are hooked.
        /// Handlers that need the console view still wait for Initialize.
        /// </summary>
        public SMReportsCtrl()
        {
            InitializeComponent();
            // The bitmap is a horizontal strip. AddStrip cuts it into images of the list's
            // ImageSize, which fixes the indexes used further down for the tab pages and for the
            // menu item images.
            Bitmap bmp = SnapMgrResourceAccessor.GetBitmap("SnapInImageList");
            SMHVImageList.Images.AddStrip(bmp);
            BackupReportInfo = null;
            RestoreReportInfo = null;

            // Called twice in this constructor, here and again after the status editors are
            // created. Both calls pass the same SMHVImageList.
            ApplicationImageList.SetApplicationStripImages(SMHVImageList);

            // A local binding context keeps the grids inside the layout control from sharing a
            // current position with other bound controls on the form.
            layoutControl1.UseLocalBindingContext = true;
            // Only the details grid gets these settings. The two report grids take theirs from
            // InitializeComponent and keep row multi-select.
            SetGridViewAppearance(DetailsView);

            // Image order is fixed: indexes 0, 1 and 2 are used by the Success or OK, Failed and
            // Running combo items.
            var colStatus = new DevExpress.Utils.ImageCollection();
            colStatus.TransparentColor = Color.Transparent;
            colStatus.AddImage(SnapMgrResourceAccessor.GetImage("acknowledge"));
            colStatus.AddImage(SnapMgrResourceAccessor.GetImage("stop"));
            colStatus.AddImage(SnapMgrResourceAccessor.GetImage("start"));

            // Edit Control 
            imageComboSelectionBackup = (RepositoryItemImageComboBox)BackupReportSelectionGrid.RepositoryItems.Add("ImageComboBoxEdit");
            // Each grid gets its own editor instance, but both share one image collection, so the
            // rule on image indexes 0 to 2 holds for both.
            imageComboSelectionRestore = (RepositoryItemImageComboBox)RestoreReportSelectionGrid.RepositoryItems.Add("ImageComboBoxEdit");
            imageComboSelectionRestore.SmallImages = colStatus;
            imageComboSelectionBackup.SmallImages = colStatus;

            ApplicationImageList.SetApplicationStripImages(SMHVImageList);

            #region *** Hooking events ***
            // Tab changes update viewmode. The two tree selection handlers below each ignore
            // events from the tree that does not match the current mode.
            managementGroupCtrlReports.ControlTabChanaged += new SelectedTabChanged(managementGroupCtrl1_ControlTabChanaged);
            managementGroupCtrlReports.ProtectionGroupCtrl.TreeSelectionChangedEvent += new TreeSelectionChanged(ProtectionGroupCtrl1_TreeSelectionChangedEvent);
            // Two handlers sit on the protection group tree's TreeBeforeExpandEvent: this empty
            // one and ProtectionGroupCtrl_TreeBeforeExpandEvent, added further down, which starts
            // the resource enumeration.
            managementGroupCtrlReports.ProtectionGroupCtrl.TreeBeforeExpandEvent += new TreeBeforeExpand(ProtectionGroupCtrl1_TreeBeforeExpandEvent);
            managementGroupCtrlReports.HostGroupCtrl.TreeBeforeExpandEvent += new TreeBeforeExpand(HostGroupCtrl_TreeBeforeExpandEvent);
            managementGroupCtrlReports.HostGroupCtrl.TreeSelectionChangedEvent += new TreeSelectionChanged(HostGroupCtrl_TreeSelectionChangedEvent);

            #endregion

            // The protection group tree lists no unprotected resources, and the host tree lists no
            // protection groups.
            managementGroupCtrlReports.ProtectionGroupCtrl.ShowUnProtectedResources = false;
            managementGroupCtrlReports.HostGroupCtrl.ShowProtectionGroup = false;
            // Indexes into the strip loaded above from "SnapInImageList", so they depend on that
            // bitmap's layout.
            BackupSelectionTabPage.Image = SMHVImageList.Images[1];
            RestoreSelectionTabPage.Image = SMHVImageList.Images[28];

            // Both report grids draw their empty-area text through SetEmptyForeGround, which reads
            // the shared ErrorMessage.
            RestoreReportSelectionGridView.CustomDrawEmptyForeground += RestoreReportSelectionGridView_CustomDrawEmptyForeground;
            BackupReportSelectionGridView.CustomDrawEmptyForeground += BackupReportSelectionGridView_CustomDrawEmptyForeground;
            managementGroupCtrlReports.ProtectionGroupCtrl.TreeBeforeExpandEvent += new TreeBeforeExpand(ProtectionGroupCtrl_TreeBeforeExpandEvent);
            // Clicks on ControlPopUpMenu items arrive here, because the menu's Manager is
            // ControlBarManager.
            ControlBarManager.ItemClick += ControlBarManager_ItemClick;
            // Form is also set in InitializeComponent. Images lets the ImageIndex passed to
            // AddMenuItem index SMHVImageList.
            ControlBarManager.Form = this;
            ControlBarManager.Images = SMHVImageList;
            // Both report grids share one menu handler. It hides the built-in header items and
            // opens the custom popup over data rows.
            BackupReportSelectionGridView.ShowGridMenu += SelectionGridView_ShowGridMenu;
            RestoreReportSelectionGridView.ShowGridMenu += SelectionGridView_ShowGridMenu;

        }
        /// <summary>
        /// Expanding a protection group node starts an asynchronous resource enumeration with this
        /// control as receiver; the result comes back through SetOperationStatus. Nodes of other
        /// types, or without an SmObject tag, are left alone.
        /// </summary>
        private void ProtectionGroupCtrl_TreeBeforeExpandEvent(TreeListNode nodecur)
        {
            try
            {
                if (nodecur == null)
                {
                    return;
                }
                if (nodecur.Tag != null && nodecur.Tag is SmObject)
                {
                    var szParentObject = (SmObject)nodecur.Tag;
                    if (szParentObject.Type == ApplicationTypeConstants.PROTECTION_GROUP)
                    {
                        managementGroupCtrlReports.ProtectionGroupCtrl.TextNode(nodecur);
                        SmMgmtGroup smMgmt;

                        // Only the name and type of the tagged object are copied into the group
                        // that the enumeration receives.
                        SmMgmtGroup smMgmtGrp = new SmMgmtGroup
                        {
                            Name = szParentObject.Name,
                            Type = szParentObject.Type
                        };
                        smMgmt = smMgmtGrp;

                        var op = new ResourceEnumOperation(smMgmt);
                        var dlg = new ResourceEnumDelegator(this, op);
                        // Start returns before the enumeration completes, so the node's children
                        // are filled later, when SetOperationStatus passes the result to the tree.
                        dlg.Start();
                    }
                }
            }
            catch (Exception szException)
            {
                // Exceptions are logged and shown in a message box, so none leaves this event
                // handler.
                LogUtility.WriteLog("ProtectionGroupCtrl_BeforeExpand thrown an exception = " + szException.Message);
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), szException.Message);
            }
        }

        /// <summary>
        /// Forwards to SetEmptyForeGround, as the restore grid's handler does, so both grids show
        /// the same empty-area text.
        /// </summary>
        private void BackupReportSelectionGridView_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
        {
            var view = sender as ColumnView;
            SetEmptyForeGround(view, e);
        }

        /// <summary>
        /// Same forwarding as the backup grid's handler.
        /// </summary>
        private void RestoreReportSelectionGridView_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
        {
            var view = sender as ColumnView;
            SetEmptyForeGround(view, e);
        }

        /// <summary>
        /// Draws the hint shown by an empty grid. ErrorMessage is shared by all three loaders and
        /// reflects whichever ran last. With rows present the text is empty and nothing visible is
        /// drawn.
        /// </summary>
        private void SetEmptyForeGround(ColumnView view, CustomDrawEventArgs e)
        {
            var emptyText = "";

            // A source that is not a DataView counts as empty here, in both tests below.
            var gridview = view.DataSource as DataView;

            // Two tiers: with ErrorMessage set, the longer configuration hint is drawn and the
            // method returns; otherwise the plain hint below is used.
            if (gridview == null || gridview.Count == 0)
            {
                if (!string.IsNullOrEmpty(ErrorMessage))
                {
                    emptyText = "There are no reports available for the selected resource, or the report is not configured correctly.\nPlease check the report configuration settings.";
                    // The text starts 10 pixels right of and 20 pixels below the empty area's
                    // top-left corner and is 5 pixels narrower. For a 400 by 200 area, the
                    // rectangle is 395 by 200.
                    e.Graphics.DrawString(emptyText, new Font("Tahoma", 8.25f, FontStyle.Regular), Brushes.Gray,
                                          new Rectangle(e.Bounds.Left + 10, e.Bounds.Top + 20, e.Bounds.Width - 5, e.Bounds.Height));
                    return;
                }
            }
            if (gridview == null || gridview.Count == 0)
            {
                emptyText = "There are no reports available for the selected resource";
            }

            // Reached in every case that did not return above, including a grid with rows, where
            // emptyText is still empty.
            e.Graphics.DrawString(emptyText, new Font("Tahoma", 8.25f, FontStyle.Regular), Brushes.Gray,
                                  new Rectangle(e.Bounds.Left + 10, e.Bounds.Top + 20, e.Bounds.Width - 5, e.Bounds.Height));

        }


        /// <summary>
        /// The mode stored here decides which tree drives the grids and whether the first tab lists
        /// backup or configuration reports. Help topics are updated only when the console view, its
        /// selection data and its scope node all exist.
        /// </summary>
        private void managementGroupCtrl1_ControlTabChanaged(RenderMode viewmode)
        {
            // Stored before the help topics are set. Both tree selection handlers read this field
            // on every event, and the report branches read it on every grid selection.
            this.viewmode = viewmode;
            if (this.viewmode == RenderMode.GroupView)
            {
                if (m_parentView != null && m_parentView.SelectionData != null && m_parentView.ScopeNode != null)
                {
                    m_parentView.SelectionData.HelpTopic = HelpHelper.TopicPath(HelpAliases.HELP_ID_WINDOW_REPORTS_DATASETS);
                    m_parentView.ScopeNode.HelpTopic = HelpHelper.TopicPath(HelpAliases.HELP_ID_WINDOW_REPORTS_DATASETS);
                }
            }
            else
            {
                if (m_parentView != null && m_parentView.SelectionData != null && m_parentView.ScopeNode != null)
                {
                    m_parentView.SelectionData.HelpTopic = HelpHelper.TopicPath(HelpAliases.HELP_ID_WINDOW_REPORTS_HOSTS);
                    m_parentView.ScopeNode.HelpTopic = HelpHelper.TopicPath(HelpAliases.HELP_ID_WINDOW_REPORTS_HOSTS);
                }
            }
        }

        private void HostGroupCtrl_TreeSelectionChangedEvent(TreeListNode szNode)
        {
            // Host tree selections count only in HostView, and nothing happens until Initialize
            // has attached the parent view.
            if (viewmode != RenderMode.HostView)
            {
                return;
            }

            if (m_parentView == null)
            {
                return;
            }

            ApplySelectionChange(szNode);
        }
        private void HostGroupCtrl_TreeBeforeExpandEvent(TreeListNode szNode)
        {

        }

        /// <summary>
        /// Passes any focused node straight to ApplySelectionChange, without the view-mode and
        /// parent-view checks that the two tree selection handlers make.
        /// </summary>
        void ReportTreeList_AfterFocusNode(object sender, NodeEventArgs e)
        {
            ApplySelectionChange(e.Node);
        }

        private void ProtectionGroupCtrl1_TreeBeforeExpandEvent(TreeListNode szNode)
        {
        }

        private void ProtectionGroupCtrl1_TreeSelectionChangedEvent(TreeListNode treeListNode)
        {
            // Protection group tree selections count only in GroupView, and nothing happens until
            // Initialize has attached the parent view.
            if (viewmode != RenderMode.GroupView)
            {
                return;
            }

            if (m_parentView == null)
            {
                return;
            }

            ApplySelectionChange(treeListNode);
        }

        /// <summary>
        /// Collects the backup reports behind the selected rows. Rows with a null or empty name are
        /// skipped, and an empty selection gives an empty SmReportInfo rather than null.
        /// </summary>
        private SmReportInfo GetSelectedBackupReports()
        {
            var reportInfo = new SmReportInfo();
            // GetSelectedRows returns row handles in the current sort order, so cells are read by
            // handle, not by position in the bound DataTable.
            var rows = BackupReportSelectionGridView.GetSelectedRows();
            if ((rows == null) || (rows.Length == 0))
            {
                return reportInfo;
            }
            foreach (int row in rows)
            {
                // The "Name" column exists in both the backup and configuration layouts, so this
                // lookup works whichever one is built.
                object nameValue = BackupReportSelectionGridView.GetRowCellValue(row, BackupReportSelectionGridView.Columns["Name"]);

                if (nameValue != null)
                {
                    var name = nameValue as string;
                    if (!string.IsNullOrEmpty(name))
                    {
                        // Relies on BackupReportInfo having been set by the same load that filled
                        // the grid. Each selected row scans the cached list from the start, so n
                        // selected rows over m reports take up to n times m comparisons.
                        foreach (var pgreport in BackupReportInfo)
                        {
                            string r = pgreport.Report;
                            var splitreport = new SplitReportPathObject(r);
                            // Rows hold only the display name, so the report object is found again
                            // by comparing names without regard to case. The first match wins, and
                            // a selected name with no match adds nothing.
                            if (splitreport.reportNameWithoutResult.ToLower() == name.ToLower())
                            {
                                reportInfo.Reports.Add(pgreport);
                                break;
                            }
                        }
                    }
                }
            }
            return reportInfo;
        }



        /// <summary>
        /// Builds the selection for the configuration layout. The result always holds exactly one
        /// SmConfigReportInfo, even with nothing selected, which is why callers test ConfigReports
        /// before Reports. Returns null as soon as a selected row has an empty name.
        /// </summary>
        private SmReportInfo GetSelectedConfigReport()
        {
            var reportInfo = new SmReportInfo();
            var configReport = new SmConfigReportInfo();
            reportInfo.ConfigReports.Add(configReport);
            var rows = BackupReportSelectionGridView.GetSelectedRows();
            if ((rows == null) || (rows.Length == 0))
            {
                return reportInfo;
            }
            foreach (int row in rows)
            {
                object nameValue = BackupReportSelectionGridView.GetRowCellValue(row, BackupReportSelectionGridView.Columns["Name"]);

                if (nameValue != null)
                {
                    var name = nameValue as string;
                    if (string.IsNullOrEmpty(name))
                    {
                        // The early return also drops any reports already matched from earlier
                        // rows, so callers get null, not a partial selection.
                        return null;
                    }
                    // With no cached configuration data the rows are skipped, and the one
                    // SmConfigReportInfo keeps an empty HostReports list.
                    if (ConfigReportInfo != null && ConfigReportInfo.HostReports != null)
                    {
                        foreach (var rep in ConfigReportInfo.HostReports)
                        {
                            string r = rep.ReportName;
                            var splitreport = new SplitReportPathObject(r);
                            // Same case-insensitive name match as the backup lookup; the first
                            // host report with the name wins.
                            if (splitreport.reportNameWithoutResult.ToLower() == name.ToLower())
                            {
                                configReport.HostReports.Add(rep);
                                break;
                            }
                        }
                    }
                }
            }
            return reportInfo;
        }

        /// <summary>
        /// Collects the restore reports behind the selected rows. Returns an empty SmReportInfo
        /// when nothing is selected, and null as soon as a selected row has an empty name.
        /// </summary>
        private SmReportInfo GetSelectedRestoreReport()
        {
            var reportInfo = new SmReportInfo();
            var rows = RestoreReportSelectionGridView.GetSelectedRows();
            if ((rows == null) || (rows.Length == 0))
            {
                return reportInfo;
            }
            foreach (int row in rows)
            {
                object nameValue = RestoreReportSelectionGridView.GetRowCellValue(row, RestoreReportSelectionGridView.Columns["Name"]);

                if (nameValue != null)
                {
                    var name = nameValue as string;
                    if (string.IsNullOrEmpty(name))
                    {
                        return null;
                    }
                    // Expects RestoreReportInfo to be set, as it is by the successful load that
                    // fills the restore grid.
                    foreach (var pgreport in RestoreReportInfo)
                    {
                        var splitreport = new SplitReportPathObject(pgreport.Report);
                        // Restore rows display the name after its first underscore, so matching
                        // strips the same prefix. When there is no underscore, IndexOf returns -1
                        // and Substring(0) keeps the whole name. For "abc_def_ghi" the shown name
                        // is "def_ghi". UpdateRestoreSelectionGrid and SetReportDetails apply the
                        // same rule, and all three must stay in step.
                        string origName = splitreport.reportNameWithoutResult.Substring(splitreport.reportNameWithoutResult.IndexOf("_") + 1);
                        if (origName.ToLower() == name.ToLower())
                        {
                            reportInfo.Reports.Add(pgreport);
                            break;
                        }
                    }
                }
            }
            return reportInfo;
        }

        /// <summary>
        /// Rebuilds both the action pane and the context menu for the current selection: View for
        /// exactly one report, Delete for one or more. The popup menu is cleared first so items
        /// from an earlier selection do not pile up. Nothing is added when no parent view is
        /// attached.
        /// </summary>
        private void AddReportActionItems()
        {
            // Cleared before the parent-view check, so even without a view the popup ends up
            // empty.
            ClearPopupMenu();
            if (m_parentView == null)
                return;

            string actionStr = "";
            int reportCount = 0;
            var reportInfo = new SmReportInfo();

            // Same tab and mode dispatch as DeleteReport and ViewReport. The three must agree, or
            // an action would act on a different selection from the one the pane counted.
            if (selectedPage == 0)
            {
                if (viewmode == RenderMode.GroupView)
                {
                    reportInfo = GetSelectedBackupReports();
                }
                else
                {
                    reportInfo = GetSelectedConfigReport();
                }
            }
            else
            {
                reportInfo = GetSelectedRestoreReport();
            }

            // Tested first because GetSelectedConfigReport always adds one entry. Its HostReports
            // count is then the selection size, which can be zero.
            if (reportInfo.ConfigReports.Count > 0)
            {
                List<SmReport> configReports = reportInfo.ConfigReports[0].HostReports;
                reportCount = configReports.Count;
                // With exactly one host report, its name becomes the display name; with zero,
                // actionStr stays empty and no action is offered.
                if (configReports != null && configReports.Count == 1)
                {
                    var splitreport = new SplitReportPathObject(configReports[0].ReportName);
                    actionStr = splitreport.reportNameWithoutResult;
                }
            }
            else if (reportInfo.Reports.Count > 0)
            {
                List<SmPgReportInfo> reports = reportInfo.Reports;
                reportCount = reports.Count;
                if (reports != null && reports.Count == 1)
                {
                    var splitreport = new SplitReportPathObject(reports[0].Report);
                    actionStr = splitreport.reportNameWithoutResult;
                }
            }

            // With several reports this label replaces any single name. With none, actionStr stays
            // empty and neither action is offered.
            if (reportCount > 1)
            {
                actionStr = MultipleReportsName;
            }

            // Old actions are removed first, so each rebuild replaces the pane's items instead of
            // adding to them.
            m_parentView.SelectionData.ActionsPaneItems.Clear();
            m_parentView.SelectionData.DisplayName = actionStr;
            // Pushes the new display name to the console selection before the actions are added.
            m_parentView.SelectionData.Update(m_parentView.SelectionData.DisplayName, false, null, null);

            // Menu ids are handed out in order: View gets 0, and Delete gets 0 or 1 depending on
            // whether View was added.
            int iMenuID = 0;
            bool bEnabled = true;

            if ((reportCount == 1) && (actionStr != ""))
            {
                var actionViewReport = new global::Microsoft.ManagementConsole.Action(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_VIEW_REPORT), SnapMgrResourceAccessor.GetString(MessageConstants.IDS_VIEW_REPORT))
                {
                    ImageIndex = ApplicationImageConstants.ID_VIEW_REPORT
                };
                m_parentView.SelectionData.ActionsPaneItems.Add(actionViewReport);
                actionViewReport.Enabled = true;
                // Each rebuild creates new Action objects, so the handler is attached only to the
                // fresh instance, and earlier actions are already cleared from the pane.
                actionViewReport.Triggered += new global::Microsoft.ManagementConsole.Action.ActionEventHandler(actionViewReport_Triggered);

                //Context Menu Items
                AddMenuItem(iMenuID++, SnapMgrResourceAccessor.GetString(MessageConstants.IDS_VIEW_REPORT), ApplicationImageConstants.ID_VIEW_REPORT, bEnabled);
            }
            // Example: with two rows selected, reportCount is 2 and actionStr becomes
            // MultipleReportsName. View is skipped and Delete gets menu id 0; with one row, View
            // gets 0 and Delete 1.
            if ((reportCount > 0) && (actionStr != ""))
            {
                var actionDeleteReport = new global::Microsoft.ManagementConsole.Action(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REPORT_DELETE), SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REPORT_DELETE))
                {
                    ImageIndex = ApplicationImageConstants.ID_DELETE_ALL_REPORT
                };
                m_parentView.SelectionData.ActionsPaneItems.Add(actionDeleteReport);
                actionDeleteReport.Enabled = true;
                actionDeleteReport.Triggered += new Microsoft.ManagementConsole.Action.ActionEventHandler(actionDeleteReport_Triggered);

                //Context Menu Items
                AddMenuItem(iMenuID++, SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REPORT_DELETE), ApplicationImageConstants.ID_DELETE_ALL_REPORT, bEnabled);
            }

            // Refresh stays enabled whatever the selection, including none.
            m_parentView.SelectionData.EnabledStandardVerbs = StandardVerbs.Refresh;
        }


        private void actionDeleteReport_Triggered(object sender, ActionEventArgs e)
        {
            DeleteReport();
        }

        /// <summary>
        /// Deletion runs asynchronously against the local service. ProcessDeleteReportResult
        /// handles the outcome once SetOperationStatus receives it. With nothing selected, only a
        /// log line is written.
        /// </summary>
        private void DeleteReport()
        {
            var selectedReport = new SmReportInfo();
            if (selectedPage == 0)
            {
                if (viewmode == RenderMode.GroupView)
                {
                    selectedReport = GetSelectedBackupReports();
                }
                else
                {
                    selectedReport = GetSelectedConfigReport();
                }
            }
            else
            {
                selectedReport = GetSelectedRestoreReport();
            }

            // Either list being non-empty starts the delete. The whole SmReportInfo goes to the
            // operation, so backup, restore and configuration entries travel the same way.
            if (selectedReport.Reports.Count > 0 || selectedReport.ConfigReports.Count > 0)
            {
                // Targets the service on the local machine by name.
                var deletereport = new SMRDeleteReportOperation("localhost");
                deletereport.ReportInfo = selectedReport;
                var delete = new SMRDeleteReportDelegator(this, deletereport);
                // Start returns before the delete finishes. The return skips the log line, and the
                // result arrives later through SetOperationStatus.
                delete.Start();
                return;
            }
            LogManager.Log("Selected Report is seems to be null");
        }

        private void actionViewReport_Triggered(object sender, ActionEventArgs e)
        {
            ViewReport();
        }

        /// <summary>
        /// The report type follows the tab and the mode. The first tab is backup in protection
        /// group mode and configuration in host mode; the second tab is restore. A dialog opens
        /// only for exactly one selected report.
        /// </summary>
        private void ViewReport()
        {
            // Set before the selection is read, so the dialog is told how to render the report
            // whichever list it came from.
            var reportType = ReportEnum.BackupReport;
            if (selectedPage == 0)
            {
                if (viewmode != RenderMode.GroupView)
                {
                    reportType = ReportEnum.ConfigurationReport;
                }
            }
            else
            {
                reportType = ReportEnum.RestoreReport;
            }
            var reportInfo = new SmReportInfo();
            if (selectedPage == 0)
            {
                if (viewmode == RenderMode.GroupView)
                {
                    // Each lookup runs only when its cache exists. Otherwise reportInfo stays
                    // empty and no dialog opens.
                    if (BackupReportInfo != null)
                        reportInfo = GetSelectedBackupReports();
                }
                else
                {
                    if (ConfigReportInfo != null && ConfigReportInfo.HostReports != null)
                        reportInfo = GetSelectedConfigReport();
                }
            }
            else
            {
                if (RestoreReportInfo != null)
                    reportInfo = GetSelectedRestoreReport();
            }
            // A non-empty ConfigReports selects the configuration path. If it holds zero or
            // several host reports, nothing opens and Reports is not checked.
            if (reportInfo.ConfigReports.Count > 0)
            {
                List<SmReport> configReports = reportInfo.ConfigReports[0].HostReports;
                if (configReports != null && configReports.Count == 1)
                {
                    var reportDlg = new SMReportForm(reportType, configReports[0]);
                    // ShowDialog blocks this handler until the report form closes.
                    reportDlg.ShowDialog();
                    return;
                }
            }
            else if (reportInfo.Reports.Count == 1)
            {
                SmPgReportInfo report = reportInfo.Reports[0];
                if (report != null)
                {
                    var reportDlg = new SMReportForm(reportType, report);
                    reportDlg.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Binds the first tab's grid to backup rows, one per report, and rebuilds the four backup
        /// columns only when another layout is built. It also writes the protection group name into
        /// each report. A null list unbinds the grid and leaves the columns, sorting and editor
        /// items as they are.
        /// </summary>
        private void UpdateBackupSelectionGrid(SmReportInfo replist, string pgname)
        {
            if (replist == null)
            {
                // With no source bound, SetEmptyForeGround treats the grid as empty and draws its
                // text.
                BackupReportSelectionGrid.DataSource = null;
                return;
            }
            // A new table is built on every call and replaces the previous DataSource.
            var dataTable = new DataTable("Details");
            var keyColumn = new DataColumn("Name")
            {
                Caption = @"Name",
                ReadOnly = true
            };

            // Column order must match the value order in Rows.Add below: Name, Status, BackupType,
            // Timestamp.
            dataTable.Columns.Add(keyColumn);

            var valueColumn = new DataColumn("Status")
            {
                Caption = @"Status",
                ReadOnly = true
            };
            dataTable.Columns.Add(valueColumn);

            var typeColumn = new DataColumn("BackupType")
            {
                Caption = @"Backup Type",
                ReadOnly = true
            };
            dataTable.Columns.Add(typeColumn);

            var timestampColumn = new DataColumn("Timestamp")
            {
                Caption = @"Timestamp",
                ReadOnly = true
            };
            dataTable.Columns.Add(timestampColumn);

            // This grid is shared by the backup layout (four columns) and the configuration layout
            // (two columns). A different column count means the mode has just switched and the
            // columns must be rebuilt. When the count already matches, the existing columns,
            // widths and sorting are kept as the user left them.
            if (BackupReportSelectionGridView.Columns.Count != dataTable.Columns.Count)
            {
                // Widths come from the details grid's width, not from this grid's own width.
                int totalWidth = DetailsGrid.Width;
                // The columns about to be replaced belong to the configuration layout, so their
                // sort state is stored as the configuration order. UpdateConfigSelectionGrid
                // reapplies it when that layout comes back, and the backup order it saved is
                // reapplied below.
                configReportSortingOrder = BackupReportSelectionGridView.SortedColumns;
                // PopulateColumns replaces the view's columns with one per table column, which is
                // why the outgoing sort state is saved just before it.
                BackupReportSelectionGridView.PopulateColumns(dataTable);
                BackupReportSelectionGridView.Columns["Timestamp"].OptionsColumn.AllowSort = DefaultBoolean.True;
                // Custom sort mode sends Timestamp comparisons to
                // BackupReportSelectionGridView_CustomColumnSort. The configuration layout has no
                // Timestamp, so that handler sees none there.
                BackupReportSelectionGridView.Columns["Timestamp"].SortMode = ColumnSortMode.Custom;

                // Each saved column is looked up by FieldName among the rebuilt columns, so the
                // field names of each layout must not change between switches. Without a saved
                // order, the newest reports come first.
                if (backupReportSortingOrder != null && backupReportSortingOrder.Count > 0)
                {
                    foreach (GridColumn depColSortingOrder in backupReportSortingOrder)
                    {
                        BackupReportSelectionGridView.Columns[depColSortingOrder.FieldName].SortOrder = depColSortingOrder.SortOrder;
                    }
                }
                else
                {
                    BackupReportSelectionGridView.Columns["Timestamp"].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
                }
                var timestamp = BackupReportSelectionGridView.Columns["Timestamp"];
                timestamp.OptionsColumn.AllowEdit = false;
                // Widths are eighths of the details grid width and add up to the whole. At 800
                // pixels: Timestamp 200, Name 300, Status 100, Backup Type 200. Integer division
                // drops remainders, so at 803 the four widths sum to 801.
                timestamp.Width = totalWidth * 2 / 8;

                var name = BackupReportSelectionGridView.Columns["Name"];
                name.OptionsColumn.AllowEdit = false;
                name.Width = totalWidth * 3 / 8;

                var status = BackupReportSelectionGridView.Columns["Status"];
                status.OptionsColumn.AllowEdit = false;
                status.Width = totalWidth / 8;

                var backupType = BackupReportSelectionGridView.Columns["BackupType"];
                backupType.OptionsColumn.AllowEdit = false;
                backupType.Width = totalWidth * 2 / 8;

                // Cleared because the configuration layout left its own items, with "OK" in the
                // first slot.
                imageComboSelectionBackup.Items.Clear();
                // Item values must equal the status text written into the Status cells, or the
                // cell shows no glyph. Image indexes 0, 1 and 2 follow the order acknowledge,
                // stop, start in which the constructor filled the shared image collection.
                var itemBackupSuccessful = new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Success", "Success", 0);
                imageComboSelectionBackup.Items.Add(itemBackupSuccessful);
                var itemBackupFailed = new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Failed", "Failed", 1);
                imageComboSelectionBackup.Items.Add(itemBackupFailed);
                var itemBackupRunning = new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Running", "Running", 2);
                imageComboSelectionBackup.Items.Add(itemBackupRunning);

                imageComboSelectionBackup.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
                status.ColumnEdit = imageComboSelectionBackup;
                // The glyph and text show in the cell; the dropdown button would appear only while
                // editing, which AllowEdit false turns off for this column.
                status.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;
            }
            string hostReportPath = string.Empty;
            string rType = string.Empty;
            string jobId = string.Empty;
            foreach (var report in replist.Reports)
            {
                // replist.Reports is the same list cached in BackupReportInfo, so this writes the
                // group name into the cached reports that later lookups return.
                report.ProtectionGroup = pgname;
                SMReportUtility.SplitReportPath(report.Report, out rType, out hostReportPath, out jobId);
                string r = report.Report;
                var splitreport = new SplitReportPathObject(r);

                // Values follow the column order above. reportNameWithoutResult is the text that
                // the selection and details lookups later compare against the cache.
                dataTable.Rows.Add(splitreport.reportNameWithoutResult,
                                    SmStatusInfo.GetStatusStr(report.Status),
                                    splitreport.strTypeShortForm,
                                    splitreport.dtTime.ToString(TimestampFormat));
            }
            // Binding the new table sorts rows by the active sort columns, so row handle 0 below
            // is the top row after sorting.
            BackupReportSelectionGrid.DataSource = dataTable;
            // Clearing first makes row 0 the only selected row.
            BackupReportSelectionGridView.ClearSelection();
            // Row handle 0 is the first row in the current sort order. Selecting it raises
            // SelectionChanged, which fills the details pane and the actions.
            BackupReportSelectionGridView.SelectRow(0);
        }


        /// <summary>
        /// Binds the first tab's grid to configuration rows with Name and Status. Like the backup
        /// version, it rebuilds the columns only on a layout switch. A null list or null
        /// HostReports unbinds the grid and leaves the layout as it is.
        /// </summary>
        private void UpdateConfigSelectionGrid(SmConfigReportInfo hostlist)
        {
            if ((hostlist == null) || (hostlist.HostReports == null))
            {
                BackupReportSelectionGrid.DataSource = null;
                return;
            }

            var dataTable = new DataTable("Details");

            var keyColumn = new DataColumn("Name")
            {
                Caption = @"Name",
                ReadOnly = true
            };

            dataTable.Columns.Add(keyColumn);

            var valueColumn = new DataColumn("Status")
            {
                Caption = @"Status",
                ReadOnly = true
            };
            dataTable.Columns.Add(valueColumn);
            // Two columns against the backup layout's four, so any switch from the backup layout
            // rebuilds them here.
            if (BackupReportSelectionGridView.Columns.Count != dataTable.Columns.Count)
            {
                int totalWidth = DetailsGrid.Width;
                // Mirror of the backup grid: the outgoing columns are the backup layout. Their
                // sort state goes into the backup field, and the stored configuration order is
                // reapplied below.
                backupReportSortingOrder = BackupReportSelectionGridView.SortedColumns;
                BackupReportSelectionGridView.PopulateColumns(dataTable);
                if (configReportSortingOrder != null && configReportSortingOrder.Count > 0)
                {
                    foreach (GridColumn depColSortingOrder in configReportSortingOrder)
                    {
                        BackupReportSelectionGridView.Columns[depColSortingOrder.FieldName].SortOrder = depColSortingOrder.SortOrder;
                    }
                }
                else
                {
                    // Without a saved order, configuration rows are sorted by name from A to Z.
                    BackupReportSelectionGridView.Columns["Name"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }
                var name = BackupReportSelectionGridView.Columns["Name"];
                name.OptionsColumn.AllowEdit = false;
                // Three quarters and one quarter of the details grid width; at 800 pixels, Name
                // gets 600 and Status 200.
                name.Width = totalWidth * 3 / 4;

                var status = BackupReportSelectionGridView.Columns["Status"];
                status.OptionsColumn.AllowEdit = false;
                status.Width = totalWidth / 4;

                imageComboSelectionBackup.Items.Clear();
                // The configuration layout uses "OK" instead of "Success" because its Status cells
                // hold the text taken from the report file name below.
                var itemBackupSuccessful = new DevExpress.XtraEditors.Controls.ImageComboBoxItem("OK", "OK", 0);
                imageComboSelectionBackup.Items.Add(itemBackupSuccessful);
                var itemBackupFailed = new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Failed", "Failed", 1);
                imageComboSelectionBackup.Items.Add(itemBackupFailed);
                var itemBackupRunning = new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Running", "Running", 2);
                imageComboSelectionBackup.Items.Add(itemBackupRunning);

                imageComboSelectionBackup.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
                status.ColumnEdit = imageComboSelectionBackup;
                status.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;
            }
            string hostReportPath = string.Empty;
            string rType = string.Empty;
            string jobId = string.Empty;
            foreach (var report in hostlist.HostReports)
            {
                SMReportUtility.SplitReportPath(report.ReportName, out rType, out hostReportPath, out jobId);
                string r = report.ReportName;
                var splitreport = new SplitReportPathObject(r);

                // Status comes from the result suffix in the file name, tested in this order. When
                // no suffix matches, the cell shows whatever SplitReportPath returned as the job
                // id.
                if (r.Contains("Failed.txt"))
                {
                    jobId = "Failed";
                }
                else if (r.Contains("OK.txt"))
                {
                    // The "OK" text matches the first editor item above and gets image index 0.
                    jobId = "OK";
                }
                else if (r.Contains("Running.txt"))
                {
                    jobId = "Running";
                }
                // Unlike the backup and restore grids, no group name is written back into the
                // reports.
                dataTable.Rows.Add(splitreport.reportNameWithoutResult, jobId);
            }
            BackupReportSelectionGrid.DataSource = dataTable;
            BackupReportSelectionGridView.ClearSelection();
            // Raises BackupReportSelectionGridView_SelectionChanged, which in HostView shows the
            // configuration details for row 0.
            BackupReportSelectionGridView.SelectRow(0);
        }


        /// <summary>
        /// Binds the restore grid with Name, Status and Timestamp. The columns are built only when
        /// the grid holds a different count, which is the first load, since this layout never
        /// changes. A null list unbinds the grid.
        /// </summary>
        private void UpdateRestoreSelectionGrid(SmReportInfo replist, string pgname)
        {
            if (replist == null)
            {
                RestoreReportSelectionGrid.DataSource = null;
                return;
            }
            var dataTable = new DataTable("Details");

            var keyColumn = new DataColumn("Name")
            {
                Caption = @"Name",
                ReadOnly = true
            };

            dataTable.Columns.Add(keyColumn);

            var valueColumn = new DataColumn("Status")
            {
                Caption = @"Status",
                ReadOnly = false
            };

            dataTable.Columns.Add(valueColumn);
            var timestampColumn = new DataColumn("Timestamp")
            {
                Caption = @"Timestamp",
                ReadOnly = true
            };
            dataTable.Columns.Add(timestampColumn);

            // The restore layout always has three columns, so after the first build the user's
            // widths and sorting are kept.
            if (RestoreReportSelectionGridView.Columns.Count != dataTable.Columns.Count)
            {
                int totalWidth = DetailsGrid.Width;

                RestoreReportSelectionGridView.PopulateColumns(dataTable);
                RestoreReportSelectionGridView.Columns["Timestamp"].OptionsColumn.AllowSort = DefaultBoolean.True;
                RestoreReportSelectionGridView.Columns["Timestamp"].SortMode = ColumnSortMode.Custom;
                RestoreReportSelectionGridView.Columns["Timestamp"].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;

                var timestamp = RestoreReportSelectionGridView.Columns["Timestamp"];
                timestamp.OptionsColumn.AllowEdit = false;
                // Sixths of the details grid width; at 600 pixels: Timestamp 200, Name 300, Status
                // 100.
                timestamp.Width = totalWidth * 2 / 6;
                var name = RestoreReportSelectionGridView.Columns["Name"];
                name.OptionsColumn.AllowEdit = false;
                name.Width = totalWidth * 3 / 6;
                var status = RestoreReportSelectionGridView.Columns["Status"];
                status.OptionsColumn.AllowEdit = true;
                status.Width = totalWidth / 6;

                imageComboSelectionRestore.Items.Clear();
                var itemRestoreSuccessful = new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Success", "Success", 0);
                imageComboSelectionRestore.Items.Add(itemRestoreSuccessful);
                var itemRestoreFailed = new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Failed", "Failed", 1);
                imageComboSelectionRestore.Items.Add(itemRestoreFailed);
                var itemRestoreRunning = new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Running", "Running", 2);
                imageComboSelectionRestore.Items.Add(itemRestoreRunning);

                imageComboSelectionRestore.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
                status.ColumnEdit = imageComboSelectionRestore;
                status.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;
                // Set after the Timestamp order, so the grid carries sort orders on two columns.
                RestoreReportSelectionGridView.Columns["Name"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
            string hostReportPath = string.Empty;
            string rType = string.Empty;
            string jobId = string.Empty;

            foreach (var report in replist.Reports)
            {
                // As in the backup grid, this writes the group name into the cached restore
                // reports, which are the same objects as RestoreReportInfo.
                report.ProtectionGroup = pgname;
                SMReportUtility.SplitReportPath(report.Report, out rType, out hostReportPath, out jobId);
                string r = report.Report;
                var splitreport = new SplitReportPathObject(r);
                // The display name is the part after the first underscore, so "abc_def" shows as
                // "def". Selected rows are matched back to RestoreReportInfo with the same rule.
                string origName = splitreport.reportNameWithoutResult.Substring(splitreport.reportNameWithoutResult.IndexOf("_") + 1);
                dataTable.Rows.Add(origName,
                                    SmStatusInfo.GetStatusStr(report.Status),
                                    splitreport.dtTime.ToString(TimestampFormat));
            }

            // With no rows the grid is left unbound, and SetEmptyForeGround treats a null source
            // the same as an empty table.
            if (dataTable.Rows.Count > 0)
            {
                RestoreReportSelectionGrid.DataSource = dataTable;
            }
            else
            {
                RestoreReportSelectionGrid.DataSource = null;
            }
            RestoreReportSelectionGridView.ClearSelection();
            // Raises the restore grid's SelectionChanged, which acts only while the restore tab is
            // shown.
            RestoreReportSelectionGridView.SelectRow(0);
        }

        /// <summary>
        /// Fetches restore reports for a virtual machine whose parent node holds its protection
        /// group, clearing the grid first as AddBackupSelections does. Without that parent the grid
        /// stays empty, and SetReportDetails still runs from the finally block.
        /// </summary>
        private void AddRestoreSelections(TreeListNode selnode)
        {
            UpdateRestoreSelectionGrid(null, "");
            RestoreReportInfo = null;
            if (selnode == null)
            {
                return;
            }

            string pgName = string.Empty;
            SmObject selobj = null;

            // A missing node or a tag that is not an SmObject returns before the try, so
            // SetReportDetails does not run on those paths.
            if (selnode.Tag is SmObject)
                selobj = selnode.Tag as SmObject;
            if (selobj == null)
                return;
            try
            {
                // The protection group is read from the parent node, so a virtual machine whose
                // parent has no SmObject tag loads no restore reports.
                TreeListNode pgnode = selnode.ParentNode;
                SmObject pgobj = null;
                if (pgnode != null && pgnode.Tag is SmObject)
                    pgobj = pgnode.Tag as SmObject;
                if (pgobj == null)
                    return;
                pgName = pgobj.Name;

                // Queries the service on this machine at the port PortHelper gives for localhost.
                // Restore reports are looked up by the object's Name and Host, while backup
                // queries use Ids.
                var cmdGetReports = new SMReportsEnumCommand(new SnapManagerServer(PortConstants.LOCALHOST,
                                  PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST)))
                {
                    reportType = SmOpTypes._restore,
                    VmId = selobj.Name,
                    Host = selobj.Host
                };
                if (cmdGetReports.Execute())
                {
                    // A successful load clears the message, so an empty grid shows the plain text.
                    // A failed load keeps the message, and SetEmptyForeGround then draws the
                    // longer configuration hint.
                    ErrorMessage = string.Empty;
                    RestoreReportInfo = cmdGetReports.reportInfo.Reports;
                    UpdateRestoreSelectionGrid(cmdGetReports.reportInfo, pgName);
                }
                else
                {
                    ErrorMessage = cmdGetReports.ErrorMessage;
                    LogUtility.WriteLog("GetAllReports Failed in AddRestoreSelections");
                    // Refreshes the view so that its empty-area text is drawn again with the new
                    // ErrorMessage.
                    RestoreReportSelectionGridView.RefreshData();
                }
            }
            catch (Exception e)
            {
                // An exception leaves the grid empty and RestoreReportInfo null, and its text is
                // shown in a message box.
                UpdateRestoreSelectionGrid(null, "");
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), e.Message);
            }
            finally
            {
                SetReportDetails();
            }
        }

        /// <summary>
        /// Only the first entry of ConfigReports is used. An empty response leaves ConfigReportInfo
        /// null and the grid empty.
        /// </summary>
        private void AddConfigSelections(string hostName)
        {
            // Clears the grid and the cache first, so a failed load shows no rows from the
            // previously selected host.
            UpdateConfigSelectionGrid(null);
            ConfigReportInfo = null;
            try
            {
                var cmdGetReports = new SMReportsEnumCommand(new SnapManagerServer(PortConstants.LOCALHOST,
                                   PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST)))
                {
                    // Configuration reports are queried by host name alone, with no group or
                    // virtual machine Id.
                    reportType = SmOpTypes._config,
                    Host = hostName
                };

                if (cmdGetReports.Execute())
                {
                    ErrorMessage = string.Empty;
                    if (cmdGetReports.reportInfo.ConfigReports.Count > 0)
                    {
                        ConfigReportInfo = cmdGetReports.reportInfo.ConfigReports[0];
                    }
                    else
                    {
                        ConfigReportInfo = null;
                    }
                    UpdateConfigSelectionGrid(ConfigReportInfo);
                }
                else
                {
                    ErrorMessage = cmdGetReports.ErrorMessage;
                    LogUtility.WriteLog("Failed in AddConfigSelections");
                    // The first tab's grid also serves configuration rows, so the backup view is
                    // the one refreshed.
                    BackupReportSelectionGridView.RefreshData();
                }
            }
            catch (Exception e)
            {
                UpdateConfigSelectionGrid(null);
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), e.Message);
            }
            finally
            {
                SetReportDetails();
            }
        }


        /// <summary>
        /// Clears the grid and cached list first, so a failed or skipped load leaves an empty grid
        /// rather than stale rows. A virtual machine is queried together with its protection group,
        /// which must be its parent node; a protection group is queried by itself. A return inside
        /// the try still runs the finally block, so the details pane always follows the grid.
        /// </summary>
        private void AddBackupSelections(TreeListNode selnode)
        {
            UpdateBackupSelectionGrid(null, "");
            BackupReportInfo = null;
            string pgName = string.Empty;
            try
            {
                if (selnode == null)
                {
                    return;
                }
                SmObject selobj = null;
                if (selnode.Tag is SmObject)
                {
                    selobj = selnode.Tag as SmObject;
                }

                // The command is built before the object type is checked. Its report type and Ids
                // are filled only in the virtual machine and protection group branches below.
                var cmdGetReports = new SMReportsEnumCommand(new SnapManagerServer(PortConstants.LOCALHOST,
                                  PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST)));

                if (selobj.Type == ApplicationTypeConstants.HYPERV_VM)
                {
                    // As for restore reports, a virtual machine needs a tagged parent node to be
                    // queried.
                    TreeListNode pgnode = selnode.ParentNode;
                    SmObject pgobj = null;
                    if (pgnode != null && pgnode.Tag is SmObject)
                    {
                        pgobj = pgnode.Tag as SmObject;
                    }
                    if (pgobj == null)
                    {
                        return;
                    }
                    pgName = pgobj.Name;

                    // A virtual machine is queried with its own Id together with its group's Id
                    // and name.
                    cmdGetReports.reportType = SmOpTypes._backup;
                    cmdGetReports.VmId = selobj.Id;
                    cmdGetReports.PGId = pgobj.Id;
                    cmdGetReports.PGName = pgobj.Name;
                }
                else if (selobj.Type == ApplicationTypeConstants.PROTECTION_GROUP)
                {
                    pgName = selobj.Name;
                    // A protection group is queried by its Id and name, with no VmId.
                    cmdGetReports.reportType = SmOpTypes._backup;
                    cmdGetReports.PGId = selobj.Id;
                    cmdGetReports.PGName = selobj.Name;
                }

                if (cmdGetReports.Execute())
                {
                    ErrorMessage = string.Empty;
                    // The cached list and the grid rows come from the same response, which the
                    // name lookups rely on.
                    BackupReportInfo = cmdGetReports.reportInfo.Reports;
                    UpdateBackupSelectionGrid(cmdGetReports.reportInfo, pgName);
                }
                else
                {
                    ErrorMessage = cmdGetReports.ErrorMessage;
                    LogUtility.WriteLog("Failed in AddBackupSelections");
                    BackupReportSelectionGridView.RefreshData();
                }
            }
            catch (Exception e)
            {
                UpdateBackupSelectionGrid(null, "");
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), e.Message);
            }
            finally
            {
                SetReportDetails();
            }
        }

        #region Add Child Nodes

        private void AddRestoreReportChildNodes(TreeListNode parentNode)
        {
            //Remove existing child nodes
            parentNode.Nodes.Clear();

            TreeListNode selectedNode = managementGroupCtrlReports.ProtectionGroupCtrl.SelectedNode;

            if (!(selectedNode.Tag is SmObject))
            {
                return;
            }

            var smObj = selectedNode.Tag as SmObject;
            SmGetReportsResponse sResponse = null;

            if (smObj.Type == ApplicationTypeConstants.HYPERV_VM)
            {
                try
                {
                    var cmdGetReports = new SMReportsEnumCommand(new SnapManagerServer(PortConstants.LOCALHOST,
                                       PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST)))
                    {
                        reportType = SmOpTypes._restore,
                        VmId = smObj.Id,
                        Host = smObj.Host
                    };
                }
                catch (Exception e)
                {
                    TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), e.Message);
                }
                if (sResponse != null && sResponse.ReportInfo != null)
                {
                    List<SmPgReportInfo> reportinfo = sResponse.ReportInfo.Reports;
                }
            }
        }
        #endregion

        /// <summary>
        /// Expects the tag to be an SmObject, which ApplySelectionChange checks. A protection group
        /// shows only backup reports, and a virtual machine shows both backup and restore reports.
        /// A host or cluster shows configuration reports in the same first tab, renamed
        /// "Configuration". Any other type changes nothing.
        /// </summary>
        private void AddReportSelections(TreeListNode treeListNode)
        {
            var node = treeListNode.Tag as SmObject;

            if (node.Type == ApplicationTypeConstants.PROTECTION_GROUP)
            {
                RestoreSelectionTabPage.PageVisible = false;
                BackupSelectionTabPage.Text = "Backup";
                // Only the backup list is loaded for a group. RestoreReportInfo keeps whatever it
                // held before, while the restore tab is hidden.
                AddBackupSelections(treeListNode);
            }
            else if (node.Type == ApplicationTypeConstants.HYPERV_VM)
            {
                RestoreSelectionTabPage.PageVisible = true;
                BackupSelectionTabPage.Text = "Backup";
                AddBackupSelections(treeListNode);
                // Backup loads first, then restore, and each ends in its own SetReportDetails
                // call. After the second call, the details pane shows whichever tab is selected.
                AddRestoreSelections(treeListNode);
            }
            else if (node.Type == ApplicationTypeConstants.HOST || node.Type == ApplicationTypeConstants.CLUSTER)
            {
                RestoreSelectionTabPage.PageVisible = false;
                BackupSelectionTabPage.Text = "Configuration";
                // Hosts and clusters are both passed by name only and share the configuration
                // layout.
                AddConfigSelections(node.Name);
            }
        }
        /// <summary>
        /// Fills the details pane from the focused row of the visible tab. When the focused name
        /// matches no cached report, the first report is shown instead. The configuration layout
        /// always shows its first host report.
        /// </summary>
        private void SetReportDetails()
        {
            string reportName;
            if (selectedPage == 0)
            {
                if (viewmode == RenderMode.GroupView)
                {
                    if (BackupReportInfo != null && BackupReportInfo.Count > 0)
                    {
                        // The focused row's name picks the report. If nothing matches, the
                        // fallback below shows the first cached report.
                        reportName = (string)BackupReportSelectionGridView.GetFocusedDataRow()["Name"];
                        bool found = false;
                        foreach (var report in BackupReportInfo)
                        {
                            string r = report.Report;
                            var rObj = new SplitReportPathObject(r);

                            // Case-insensitive comparison, the same rule GetSelectedBackupReports
                            // applies with ToLower.
                            if (string.Compare(reportName, rObj.reportNameWithoutResult, true) == 0)
                            {
                                SetProtectionGroupReportDetails(report);
                                found = true;
                                break;
                            }
                        }
                        if (found == false)
                            SetProtectionGroupReportDetails(BackupReportInfo[0]);
                    }
                    else
                    {
                        SetProtectionGroupReportDetails(null);
                    }
                }
                else
                {
                    if (ConfigReportInfo != null && ConfigReportInfo.HostReports != null
                        && ConfigReportInfo.HostReports.Count > 0)
                    {
                        SetConfigurationReportDetails(ConfigReportInfo.HostReports[0]);
                    }
                    else
                    {
                        SetConfigurationReportDetails(null);
                    }
                }
            }
            else if (selectedPage == 1)
            {
                if (RestoreReportInfo != null && RestoreReportInfo.Count > 0)
                {
                    reportName = (string)RestoreReportSelectionGridView.GetFocusedDataRow()["Name"];
                    bool found = false;
                    foreach (var report in RestoreReportInfo)
                    {
                        var splitreport = new SplitReportPathObject(report.Report);
                        // Must strip the same prefix as UpdateRestoreSelectionGrid, or no name
                        // matches and the first restore report is always shown.
                        string origName = splitreport.reportNameWithoutResult.Substring(splitreport.reportNameWithoutResult.IndexOf("_") + 1);

                        if (string.Compare(reportName, origName, true) == 0)
                        {
                            SetProtectionGroupReportDetails(report);
                            found = true;
                            break;
                        }
                    }
                    if (found == false)
                        SetProtectionGroupReportDetails(RestoreReportInfo[0]);
                }
                else
                {
                    SetProtectionGroupReportDetails(null);
                }
            }
        }

        #region IFormViewControl Members

        /// <summary>
        /// m_parentView is set only if the cast succeeds. Otherwise the exception is printed, the
        /// field stays null, and the handlers that need it return early.
        /// </summary>
        void IFormViewControl.Initialize(FormView parentSelectionFormView)
        {
            try
            {
                // An SMReportsView is expected; any other FormView type throws here and the
                // exception is caught below.
                m_parentView = (SMReportsView)parentSelectionFormView;
                var smReportsNode = m_parentView.ScopeNode as SMReportsNode;
                if (smReportsNode == null)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                Debug.Print(ex.ToString());
            }
        }

        #endregion

        /// <summary>
        /// The tab Tag strings "0" and "1" are set in InitializeComponent. A page with any other
        /// tag leaves selectedPage unchanged.
        /// </summary>
        private void ReportSelectionTabCtrl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (e.Page.Tag.ToString() == "0")
            {
                selectedPage = 0;
            }
            else if (e.Page.Tag.ToString() == "1")
            {
                selectedPage = 1;
            }
            // Details are set first, then the actions, so both follow the tab just shown.
            SetReportDetails();
            AddReportActionItems();
        }

        /// <summary>
        /// Files that could not be deleted are listed one per line after a leading line break. The
        /// tree is refreshed in every case so the grids reload what is left.
        /// </summary>
        private void ProcessDeleteReportResult(SMRDeleteReportOperation op)
        {
            List<string> failedFiles = op.DeleteFailedFiles;
            // Example: failures "a.txt" and "b.txt" give a list made of a line break, "a.txt", a
            // line break, "b.txt" and a final line break, added after the message text.
            if (failedFiles.Count > 0)
            {
                string fileList = Environment.NewLine;
                foreach (string file in failedFiles)
                {
                    fileList = fileList + file + Environment.NewLine;
                }
                string caption = "Delete Reports";
                TaskDialog.MessageBox(caption, "The following report files are failed to get deleted." + fileList, "", "", eTaskDialogButtons.Close, eSysIcons.Warning);
            }
            RefreshControl();
        }

        public void RefreshControl()
        {
            managementGroupCtrlReports.RefreshControl(true);
        }

        /// <summary>
        /// Reloads the tree data and raises the page selection again so the grids follow the
        /// current node.
        /// </summary>
        public void ControlTabChanged()
        {
            managementGroupCtrlReports.UpdateControlData();
            managementGroupCtrlReports.Fire_SelectionPage();
        }

        /// <summary>
        /// Details are shown only for exactly one report; zero or several clear the pane.
        /// </summary>
        public void SetProtectionGroupReportsDetails(List<SmPgReportInfo> pgReportList)
        {
            SetProtectionGroupReportDetails(pgReportList != null && pgReportList.Count == 1 ? pgReportList[0] : null);
        }

        /// <summary>
        /// Shows one backup or restore report as Key/Value rows: job id, type, then a path and
        /// status for each host report. A null report unbinds the grid. An exception is shown in a
        /// plain message box, and the grid keeps whatever source it had.
        /// </summary>
        public void SetProtectionGroupReportDetails(SmPgReportInfo pgReport)
        {
            if (pgReport == null)
            {
                DetailsGrid.DataSource = null;
                return;
            }

            try
            {
                var dataTable = new DataTable("Details");

                var keyColumn = new DataColumn("Key")
                {
                    Caption = @"Key",
                    ReadOnly = true
                };

                dataTable.Columns.Add(keyColumn);

                var valueColumn = new DataColumn("Value")
                {
                    Caption = @"Value",
                    ReadOnly = false
                };
                dataTable.Columns.Add(valueColumn);

                // Key and Value each take half the grid width; at 800 pixels, 400 each.
                int totalWidth = DetailsGrid.Width;
                // Columns are rebuilt on every call, so their widths follow the details grid's
                // current size.
                DetailsView.PopulateColumns(dataTable);
                var colKey = DetailsView.Columns["Key"];
                colKey.OptionsColumn.AllowEdit = false;
                colKey.Width = totalWidth / 2;

                var colValue = DetailsView.Columns["Value"];
                colValue.OptionsColumn.AllowEdit = true;
                colValue.Width = totalWidth / 2;

                dataTable.Rows.Add("Job Id:", pgReport.JobId);
                var splitreport = new SplitReportPathObject(pgReport.Report);
                // strType is the long form of the type, while the backup grid shows
                // strTypeShortForm.
                dataTable.Rows.Add("Type:", splitreport.strType);

                // After the two fixed rows come two rows per host report, so a report with three
                // host reports gives 2 + 6 = 8 rows.
                foreach (var rep in pgReport.HostReports)
                {
                    dataTable.Rows.Add("Host Report Path:", rep.Path);
                    dataTable.Rows.Add("Host job Status:", SmStatusInfo.GetStatusStr(rep.Status));
                }
                // Bound only after all rows are added, so a failure partway through leaves the old
                // details in place.
                DetailsGrid.DataSource = dataTable;
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Details are shown only for exactly one host report; zero or several clear the pane.
        /// </summary>
        public void SetConfigurationReportsDetails(List<SmReport> configReport)
        {
            SetConfigurationReportDetails(configReport != null && configReport.Count == 1 ? configReport[0] : null);
        }

        /// <summary>
        /// Shows one configuration host report as three Key/Value rows: host, path and status. A
        /// null report unbinds the grid, and an exception also unbinds it before a message box
        /// shows the text.
        /// </summary>
        public void SetConfigurationReportDetails(SmReport configReport)
        {
            if (configReport == null)
            {
                DetailsGrid.DataSource = null;
                return;
            }

            try
            {
                var dataTable = new DataTable("Details");

                var keyColumn = new DataColumn("Key")
                {
                    Caption = @"Key",
                    ReadOnly = true
                };

                dataTable.Columns.Add(keyColumn);

                var valueColumn = new DataColumn("Value")
                {
                    Caption = @"Value",
                    ReadOnly = false
                };
                dataTable.Columns.Add(valueColumn);

                int totalWidth = DetailsGrid.Width;

                DetailsView.PopulateColumns(dataTable);
                var colKey = DetailsView.Columns["Key"];
                colKey.OptionsColumn.AllowEdit = false;
                colKey.Width = totalWidth / 2;

                var colValue = DetailsView.Columns["Value"];
                colValue.OptionsColumn.AllowEdit = true;
                colValue.Width = totalWidth / 2;

                // Row order is host name, report path, then status.
                dataTable.Rows.Add("Host Name:", configReport.Host);
                dataTable.Rows.Add("Host Report Path:", configReport.Path);
                // Failed and in-progress statuses map to their own text; every other status shows
                // as "OK".
                string status = "OK";
                if (configReport.Status == SmStatus.eError)
                {
                    status = "Failed";
                }
                else if (configReport.Status == SmStatus.eExecutionOn)
                {
                    status = "Running";
                }

                // Example: a report with status eError shows "Failed", one with eExecutionOn shows
                // "Running", and any other status shows "OK".
                dataTable.Rows.Add("Host job Status:", status);

                DetailsGrid.DataSource = dataTable;

            }
            catch (Exception exception)
            {
                DetailsGrid.DataSource = null;
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), exception.Message);
            }
        }
        /// <summary>
        /// An empty table is bound to the details grid before anything else. This clears the
        /// previous report's details even when the node is null, is not an SmObject, or loading
        /// fails.
        /// </summary>
        private void ApplySelectionChange(TreeListNode treeListNode)
        {
            try
            {
                var dataTable = new DataTable("Details");
                DetailsGrid.DataSource = dataTable;

                if (treeListNode == null)
                {
                    return;
                }
                // Action items are rebuilt only after the grids are loaded, because they read the
                // grids' current selections.
                if (treeListNode.Tag is SmObject)
                {
                    AddReportSelections(treeListNode);
                    AddReportActionItems();
                }
            }
            catch (Exception e)
            {
                // Exceptions from the loaders that escape their own handlers are logged and shown
                // here, so none leaves the tree event.
                LogUtility.WriteLog("Selection Change Event failed reason = " + e.Message);
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), e.Message);
            }
        }

        #region APIs for setting grid view appearances
        /// <summary>
        /// Applied only to DetailsView in the constructor: cell multi-select with inverted
        /// selection, and no editing.
        /// </summary>
        private void SetGridViewAppearance(GridView view)
        {
            view.OptionsView.EnableAppearanceEvenRow = true;
            view.OptionsView.EnableAppearanceOddRow = true;
            view.OptionsSelection.EnableAppearanceHideSelection = false;
            view.OptionsSelection.EnableAppearanceFocusedCell = false;
            view.OptionsSelection.EnableAppearanceFocusedRow = false;
            view.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            view.OptionsSelection.MultiSelect = true;
            view.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            view.OptionsSelection.InvertSelection = true;
            // With Editable off, the grid shows values only, whatever the per-column AllowEdit
            // settings that the detail methods set.
            view.OptionsBehavior.Editable = false;
        }
        #endregion


        #region INonQueueOperation Members

        /// <summary>
        /// Receives finished asynchronous operations started by this control: deletes from
        /// DeleteReport and resource enumerations from ProtectionGroupCtrl_TreeBeforeExpandEvent.
        /// Operations of any other type are ignored.
        /// </summary>
        public void SetOperationStatus(SMOperation op)
        {
            // Operations report back from worker threads. Invoke runs this same method
            // synchronously on the UI thread, where the grids can be touched.
            if (this.InvokeRequired)
            {
                // It's on a different thread, and so we must invoke instead.
                var d = new SetOperationStatusDelegate(SetOperationStatus);
                // The argument array matches the delegate's single parameter.
                object[] args = { op };

                // Invoke the delegate, passing arguments as an object array.
                if (d != null && args != null)
                {
                    // Invoke blocks the calling worker thread until the UI thread has run this
                    // method.
                    this.Invoke(d, args);
                }
            }
            else
            {
                // Delete results are handled only on OperationDone or OperationFailed; any other
                // status leaves the list as it is. This branch runs on the UI thread, so the pause
                // holds the whole control for half a second.
                if (op is SMRDeleteReportOperation)
                {
                    Thread.Sleep(500);
                    if ((SMOperationStatus.OperationFailed == op.OperationStatus)
                        || (op.OperationStatus == SMOperationStatus.OperationDone))
                    {
                        // The as cast cannot give null here because of the is test above.
                        ProcessDeleteReportResult(op as SMRDeleteReportOperation);
                    }
                }
                else if (op is ResourceEnumOperation)
                {
                    // Results of the enumeration started in
                    // ProtectionGroupCtrl_TreeBeforeExpandEvent are handed back to the tree that
                    // asked for them.
                    this.managementGroupCtrlReports.ProtectionGroupCtrl.SetOperationStatus(op as ResourceEnumOperation);
                }

            }
        }

        public void CallbackMessage(SMOperation operation, string sMachineName, string sMessage)
        {
            if (this.InvokeRequired)
            {
                // It's on a different thread, and so we must invoke instead.
                var d = new CallbackMessageDelegate(CallbackMessage);
                object[] args = { operation, sMachineName, sMessage };

                // Invoke the delegate, passing arguments as an object array.
                if (d != null && args != null)
                {
                    this.Invoke(d, args);
                }
            }
        }

        public void CallbackMessage(SMOperation operation, SmEventMessage eventMessage)
        {

        }

        public void RemoveProgressNode(SMOperation op)
        {
        }

        public void AddProgressNode(SMOperation op)
        {
        }
        #endregion

        private void managementGroupCtrl1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Creates a popup item and appends it to ControlPopUpMenu. The id only sets BarItem.Id;
        /// ControlBarManager_ItemClick tells items apart by caption, not by id.
        /// </summary>
        private BarButtonItem AddMenuItem(int iMenuID, string szCaption, int iImageIndex, bool bEnable)
        {
            var newMenuItem = new BarButtonItem
            {
                Caption = szCaption,
                ImageIndex = iImageIndex,
                Id = iMenuID,
                Enabled = bEnable
            };


            ControlPopUpMenu.AddItem(newMenuItem);

            return newMenuItem;
        }

        /// <summary>
        /// Items are removed from the manager as well as the menu links, so repeated rebuilds do
        /// not leave old BarButtonItems registered.
        /// </summary>
        private void ClearPopupMenu()
        {
            ControlBarManager.Items.Clear();
            ControlPopUpMenu.ClearLinks();
        }

        private void ProtectionGroupCtrl1_TreeMouseUp(object sender, MouseEventArgs e)
        {
            HandleTreeMouseUpEvent(sender, e);
        }

        /// <summary>
        /// The menu opens only for a right click without modifier keys on the focused tree while it
        /// is in its regular state. The node under the cursor is focused first so the menu acts on
        /// it.
        /// </summary>
        private void HandleTreeMouseUpEvent(object sender, MouseEventArgs e)
        {
            TreeList tree = sender as TreeList;
            if (!tree.Focused)
                return;
            // Mouse Right Click Show Context menu
            if ((e.Button == MouseButtons.Right) && (Control.ModifierKeys == Keys.None) && (tree.State == TreeListState.Regular))
            {
                // The current cursor position is used instead of e.Location, converted into the
                // tree's coordinates for the hit test.
                Point p = tree.PointToClient(Control.MousePosition);
                TreeListHitInfo info = tree.CalcHitInfo(p);

                // Clicks on empty space below the nodes, or on any other part of the tree, open no
                // menu.
                if ((info.HitInfoType == HitInfoType.ExpandButton) ||
                    (info.HitInfoType == HitInfoType.RowIndent) || (info.HitInfoType == HitInfoType.Column) ||
                    (info.HitInfoType == HitInfoType.Cell))
                {
                    TreeListNode xNode = info.Node;

                    tree.FocusedNode = xNode;

                    // The menu holds whatever AddReportActionItems last built, which follows the
                    // report grids' selection, not the tree node just focused.
                    ControlPopUpMenu.ShowPopup(Control.MousePosition);
                }
            }
        }

        private void managementGroupCtrl1_Load_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Items are told apart by caption. These are the same resource strings AddMenuItem
        /// received, so both sides must take them from the same source.
        /// </summary>
        private void ControlBarManager_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item.Caption == SnapMgrResourceAccessor.GetString(MessageConstants.IDS_VIEW_REPORT))
            {
                ViewReport();
            }
            else if (e.Item.Caption == SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REPORT_DELETE))
            {
                DeleteReport();
            }
        }
        // Remove unwanted items
        private void SelectionGridView_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            // Built-in items are hidden by exact caption text, so a caption that differs in
            // wording or language stays visible.
            if (e == null || e.Menu == null || e.Menu.Items == null)
            {
                return;
            }
            foreach (DevExpress.Utils.Menu.DXMenuItem item in e.Menu.Items)
            {
                // Every caption is written to the trace output, which shows the exact text to
                // match when hiding more items.
                Trace.WriteLine(item.Caption.ToString());
                if (item.Caption == "Column Chooser")
                {
                    item.Visible = false;
                }
                if (item.Caption == "Group By This Column")
                {
                    item.Visible = false;
                }
                if (item.Caption == "Group By Box")
                {
                    item.Visible = false;
                }
                if (item.Caption == "Clear Sorting")
                {
                    item.Visible = false;
                }
                if (item.Caption == "Clear Filter")
                {
                    item.Visible = false;
                }
            }

            GridView view = sender as GridView;

            // Only the focused view opens the custom popup, while the built-in items are hidden
            // either way.
            if (view == null || !view.IsFocusedView)
                return;

            // The custom popup opens only over a data row, not a group row. The row under the
            // cursor is focused first so View and Delete act on it.
            GridHitInfo info = e.HitInfo;

            if (info.InRow && !view.IsGroupRow(info.RowHandle))
            {
                view.FocusedRowHandle = info.RowHandle;
                // The custom popup is shown at the cursor, after the focus has moved to the
                // clicked row.
                ControlPopUpMenu.ShowPopup(Control.MousePosition);
            }
        }

        private void managementGroupCtrlReports_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            int SelectedIndex = managementGroupCtrlReports.ManagementGroupTabControl.SelectedTabPageIndex;

            // The protection group tab opens the datasets topic; the host tab and any other index
            // open the hosts topic.
            switch (SelectedIndex)
            {
                case (int)ApplicationTabConstants.APPLICATION_TAB_PROTECTION_GROUP:
                    HelpHelper.ShowHelp(HelpAliases.HELP_ID_WINDOW_REPORTS_DATASETS);
                    break;
                case (int)ApplicationTabConstants.APPLICATION_TAB_HOST:
                default:
                    HelpHelper.ShowHelp(HelpAliases.HELP_ID_WINDOW_REPORTS_HOSTS);
                    break;
            }
        }

        /// <summary>
        /// Restore selections update the details and actions only while the restore tab is shown.
        /// </summary>
        private void RestoreReportSelectionGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            var reportInfo = new SmReportInfo();
            if (selectedPage == 1)
            {
                reportInfo = GetSelectedRestoreReport();
                // With several rows selected the details pane is cleared, since
                // SetProtectionGroupReportsDetails shows exactly one report.
                SetProtectionGroupReportsDetails(reportInfo.Reports);
                AddReportActionItems();
            }
        }

        /// <summary>
        /// Acts only while the first tab is active, choosing the backup or configuration selection
        /// by mode.
        /// </summary>
        private void BackupReportSelectionGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            var reportInfo = new SmReportInfo();
            if (selectedPage == 0)
            {
                if (viewmode == RenderMode.GroupView)
                {
                    reportInfo = GetSelectedBackupReports();
                }
                else if (viewmode == RenderMode.HostView)
                {
                    reportInfo = GetSelectedConfigReport();
                }
                // ConfigReports is tested first because GetSelectedConfigReport always fills it.
                if (reportInfo.ConfigReports.Count > 0)
                {
                    SetConfigurationReportsDetails(reportInfo.ConfigReports[0].HostReports);
                }
                else if (reportInfo.Reports.Count > 0)
                    SetProtectionGroupReportsDetails(reportInfo.Reports);
                // With no matched report, neither details call runs and the pane keeps what it
                // showed. The actions are rebuilt regardless.
                AddReportActionItems();
            }
        }

        private void BackupReportSelectionGridView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            try
            {
                // Other columns are left to the grid's default comparison, since Handled stays
                // false for them.
                if (e.Column.FieldName == "Timestamp")
                {
                    // Timestamps are shown as MM-dd-yyyy text, and compared as strings the month
                    // outranks the year, so December of one year would sort after January of the
                    // next. Parsing back to DateTime gives chronological order. The ToString that
                    // wrote the cell and this parse both use the current culture, so the time
                    // separator matches.
                    DateTime date1 = DateTime.ParseExact(e.Value1.ToString(), TimestampFormat, CultureInfo.CurrentCulture);
                    DateTime date2 = DateTime.ParseExact(e.Value2.ToString(), TimestampFormat, CultureInfo.CurrentCulture);
                    // CompareTo gives a negative, zero or positive result in ascending terms, and
                    // the grid applies the descending order itself.
                    e.Result = date1.CompareTo(date2);
                    e.Handled = true;
                }
            }
            catch (Exception exception)
            {
                // A value that fails to parse leaves Handled false, and the grid falls back to its
                // own comparison for that pair.
                exception.ToString();
            }
        }

        /// <summary>
        /// Child controls are released by base.Dispose. The container releases the image list,
        /// popup menu and bar manager created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tab page Tags "0" and "1" are read by ReportSelectionTabCtrl_SelectedPageChanged.
        /// The SelectionChanged and CustomColumnSort handlers of the report grids are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMReportsCtrl));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.managementGroupCtrlReports = new SnapMgrCoreClient.ManagementGroupCtrl();
            this.ReportSelectionTabCtrl = new DevExpress.XtraTab.XtraTabControl();
            this.SMHVImageList = new System.Windows.Forms.ImageList(this.components);
            this.RestoreSelectionTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.RestoreReportSelectionGrid = new DevExpress.XtraGrid.GridControl();
            this.RestoreReportSelectionGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.BackupSelectionTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.BackupReportSelectionGrid = new DevExpress.XtraGrid.GridControl();
            this.BackupReportSelectionGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.HeaderLabel = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit3 = new DevExpress.XtraEditors.PictureEdit();
            this.DetailsGrid = new DevExpress.XtraGrid.GridControl();
            this.DetailsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.LayoutOuterGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.HeaderGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.HeaderLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.DetailsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.DetailsLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.ReportListGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ControlPopUpMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.ControlBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ReportSelectionTabCtrl)).BeginInit();
            this.ReportSelectionTabCtrl.SuspendLayout();
            this.RestoreSelectionTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RestoreReportSelectionGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RestoreReportSelectionGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            this.BackupSelectionTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BackupReportSelectionGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackupReportSelectionGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutOuterGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReportListGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlPopUpMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlBarManager)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            this.layoutControl1.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl1.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            this.layoutControl1.Controls.Add(this.managementGroupCtrlReports);
            this.layoutControl1.Controls.Add(this.ReportSelectionTabCtrl);
            this.layoutControl1.Controls.Add(this.HeaderLabel);
            this.layoutControl1.Controls.Add(this.pictureEdit3);
            this.layoutControl1.Controls.Add(this.DetailsGrid);
            this.layoutControl1.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.LookAndFeel.SkinName = "Lilian";
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.LayoutOuterGroup;
            // 
            // managementGroupCtrlReports
            // 
            resources.ApplyResources(this.managementGroupCtrlReports, "managementGroupCtrlReports");
            this.managementGroupCtrlReports.Name = "managementGroupCtrlReports";
            this.managementGroupCtrlReports.Load += new System.EventHandler(this.managementGroupCtrl1_Load_1);
            this.managementGroupCtrlReports.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.managementGroupCtrlReports_HelpRequested);
            // 
            // ReportSelectionTabCtrl
            // 
            resources.ApplyResources(this.ReportSelectionTabCtrl, "ReportSelectionTabCtrl");
            this.ReportSelectionTabCtrl.Images = this.SMHVImageList;
            this.ReportSelectionTabCtrl.LookAndFeel.SkinName = "BlueEx";
            this.ReportSelectionTabCtrl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ReportSelectionTabCtrl.Name = "ReportSelectionTabCtrl";
            this.ReportSelectionTabCtrl.SelectedTabPage = this.RestoreSelectionTabPage;
            this.ReportSelectionTabCtrl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.BackupSelectionTabPage,
            this.RestoreSelectionTabPage});
            this.ReportSelectionTabCtrl.Tag = "1";
            this.ReportSelectionTabCtrl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.ReportSelectionTabCtrl_SelectedPageChanged);
            // 
            // SMHVImageList
            // 
            this.SMHVImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.SMHVImageList, "SMHVImageList");
            this.SMHVImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // RestoreSelectionTabPage
            // 
            this.RestoreSelectionTabPage.Controls.Add(this.RestoreReportSelectionGrid);
            this.RestoreSelectionTabPage.Name = "RestoreSelectionTabPage";
            resources.ApplyResources(this.RestoreSelectionTabPage, "RestoreSelectionTabPage");
            this.RestoreSelectionTabPage.Tag = "1";
            // 
            // RestoreReportSelectionGrid
            // 
            resources.ApplyResources(this.RestoreReportSelectionGrid, "RestoreReportSelectionGrid");
            this.RestoreReportSelectionGrid.LookAndFeel.SkinName = "iMaginary";
            this.RestoreReportSelectionGrid.MainView = this.RestoreReportSelectionGridView;
            this.RestoreReportSelectionGrid.Name = "RestoreReportSelectionGrid";
            this.RestoreReportSelectionGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.RestoreReportSelectionGridView,
            this.gridView3});
            // 
            // RestoreReportSelectionGridView
            // 
            this.RestoreReportSelectionGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.Transparent;
            this.RestoreReportSelectionGridView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.Transparent;
            this.RestoreReportSelectionGridView.Appearance.EvenRow.BorderColor = System.Drawing.Color.White;
            this.RestoreReportSelectionGridView.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.RestoreReportSelectionGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.RestoreReportSelectionGridView.Appearance.EvenRow.Options.UseBorderColor = true;
            this.RestoreReportSelectionGridView.Appearance.EvenRow.Options.UseForeColor = true;
            this.RestoreReportSelectionGridView.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(227, 230, 232);
            this.RestoreReportSelectionGridView.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.RestoreReportSelectionGridView.Appearance.OddRow.Options.UseBackColor = true;
            this.RestoreReportSelectionGridView.Appearance.OddRow.Options.UseForeColor = true;
            this.RestoreReportSelectionGridView.Appearance.RowSeparator.BackColor = System.Drawing.Color.Transparent;
            this.RestoreReportSelectionGridView.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Transparent;
            this.RestoreReportSelectionGridView.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Transparent;
            this.RestoreReportSelectionGridView.Appearance.RowSeparator.Options.UseBackColor = true;
            this.RestoreReportSelectionGridView.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.RestoreReportSelectionGridView.Appearance.VertLine.BackColor = System.Drawing.Color.Transparent;
            this.RestoreReportSelectionGridView.Appearance.VertLine.BackColor2 = System.Drawing.Color.Transparent;
            this.RestoreReportSelectionGridView.Appearance.VertLine.BorderColor = System.Drawing.Color.Transparent;
            this.RestoreReportSelectionGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.RestoreReportSelectionGridView.Appearance.VertLine.Options.UseBorderColor = true;
            this.RestoreReportSelectionGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.RestoreReportSelectionGridView.GridControl = this.RestoreReportSelectionGrid;
            this.RestoreReportSelectionGridView.Name = "RestoreReportSelectionGridView";
            this.RestoreReportSelectionGridView.OptionsBehavior.Editable = false;
            this.RestoreReportSelectionGridView.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.RestoreReportSelectionGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.RestoreReportSelectionGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.RestoreReportSelectionGridView.OptionsSelection.MultiSelect = true;
            this.RestoreReportSelectionGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.RestoreReportSelectionGridView.OptionsView.EnableAppearanceOddRow = true;
            this.RestoreReportSelectionGridView.OptionsView.ShowDetailButtons = false;
            this.RestoreReportSelectionGridView.OptionsView.ShowGroupPanel = false;
            this.RestoreReportSelectionGridView.OptionsView.ShowHorzLines = false;
            this.RestoreReportSelectionGridView.OptionsView.ShowIndicator = false;
            this.RestoreReportSelectionGridView.OptionsView.ShowVertLines = false;
            this.RestoreReportSelectionGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.RestoreReportSelectionGridView_SelectionChanged);
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.RestoreReportSelectionGrid;
            this.gridView3.Name = "gridView3";
            // 
            // BackupSelectionTabPage
            // 
            this.BackupSelectionTabPage.Controls.Add(this.BackupReportSelectionGrid);
            this.BackupSelectionTabPage.Name = "BackupSelectionTabPage";
            resources.ApplyResources(this.BackupSelectionTabPage, "BackupSelectionTabPage");
            this.BackupSelectionTabPage.Tag = "0";
            // 
            // BackupReportSelectionGrid
            // 
            resources.ApplyResources(this.BackupReportSelectionGrid, "BackupReportSelectionGrid");
            this.BackupReportSelectionGrid.LookAndFeel.SkinName = "iMaginary";
            this.BackupReportSelectionGrid.MainView = this.BackupReportSelectionGridView;
            this.BackupReportSelectionGrid.Name = "BackupReportSelectionGrid";
            this.BackupReportSelectionGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.BackupReportSelectionGridView,
            this.gridView2});
            // 
            // BackupReportSelectionGridView
            // 
            this.BackupReportSelectionGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.Transparent;
            this.BackupReportSelectionGridView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.Transparent;
            this.BackupReportSelectionGridView.Appearance.EvenRow.BorderColor = System.Drawing.Color.White;
            this.BackupReportSelectionGridView.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.BackupReportSelectionGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.BackupReportSelectionGridView.Appearance.EvenRow.Options.UseBorderColor = true;
            this.BackupReportSelectionGridView.Appearance.EvenRow.Options.UseForeColor = true;
            this.BackupReportSelectionGridView.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(227, 230, 232);
            this.BackupReportSelectionGridView.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.BackupReportSelectionGridView.Appearance.OddRow.Options.UseBackColor = true;
            this.BackupReportSelectionGridView.Appearance.OddRow.Options.UseForeColor = true;
            this.BackupReportSelectionGridView.Appearance.RowSeparator.BackColor = System.Drawing.Color.Transparent;
            this.BackupReportSelectionGridView.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Transparent;
            this.BackupReportSelectionGridView.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Transparent;
            this.BackupReportSelectionGridView.Appearance.RowSeparator.Options.UseBackColor = true;
            this.BackupReportSelectionGridView.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.BackupReportSelectionGridView.Appearance.VertLine.BackColor = System.Drawing.Color.Transparent;
            this.BackupReportSelectionGridView.Appearance.VertLine.BackColor2 = System.Drawing.Color.Transparent;
            this.BackupReportSelectionGridView.Appearance.VertLine.BorderColor = System.Drawing.Color.Transparent;
            this.BackupReportSelectionGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.BackupReportSelectionGridView.Appearance.VertLine.Options.UseBorderColor = true;
            this.BackupReportSelectionGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.BackupReportSelectionGridView.GridControl = this.BackupReportSelectionGrid;
            this.BackupReportSelectionGridView.Name = "BackupReportSelectionGridView";
            this.BackupReportSelectionGridView.OptionsBehavior.Editable = false;
            this.BackupReportSelectionGridView.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.BackupReportSelectionGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.BackupReportSelectionGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.BackupReportSelectionGridView.OptionsSelection.MultiSelect = true;
            this.BackupReportSelectionGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.BackupReportSelectionGridView.OptionsView.EnableAppearanceOddRow = true;
            this.BackupReportSelectionGridView.OptionsView.ShowDetailButtons = false;
            this.BackupReportSelectionGridView.OptionsView.ShowGroupPanel = false;
            this.BackupReportSelectionGridView.OptionsView.ShowHorzLines = false;
            this.BackupReportSelectionGridView.OptionsView.ShowIndicator = false;
            this.BackupReportSelectionGridView.OptionsView.ShowVertLines = false;
            this.BackupReportSelectionGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.BackupReportSelectionGridView_SelectionChanged);
            this.BackupReportSelectionGridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.BackupReportSelectionGridView_CustomColumnSort);
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.BackupReportSelectionGrid;
            this.gridView2.Name = "gridView2";
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderLabel.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.HeaderLabel.Appearance.Options.UseFont = true;
            this.HeaderLabel.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.StyleController = this.layoutControl1;
            // 
            // pictureEdit3
            // 
            resources.ApplyResources(this.pictureEdit3, "pictureEdit3");
            this.pictureEdit3.Name = "pictureEdit3";
            this.pictureEdit3.Properties.ShowMenu = false;
            this.pictureEdit3.StyleController = this.layoutControl1;
            // 
            // DetailsGrid
            // 
            gridLevelNode1.RelationName = "Level1";
            this.DetailsGrid.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            resources.ApplyResources(this.DetailsGrid, "DetailsGrid");
            this.DetailsGrid.LookAndFeel.SkinName = "iMaginary";
            this.DetailsGrid.MainView = this.DetailsView;
            this.DetailsGrid.Name = "DetailsGrid";
            this.DetailsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DetailsView});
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
            this.DetailsView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.DetailsView.GridControl = this.DetailsGrid;
            this.DetailsView.Name = "DetailsView";
            this.DetailsView.OptionsBehavior.Editable = false;
            this.DetailsView.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.DetailsView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.DetailsView.OptionsView.ShowColumnHeaders = false;
            this.DetailsView.OptionsView.ShowDetailButtons = false;
            this.DetailsView.OptionsView.ShowGroupPanel = false;
            this.DetailsView.OptionsView.ShowHorzLines = false;
            this.DetailsView.OptionsView.ShowIndicator = false;
            this.DetailsView.OptionsView.ShowVertLines = false;
            // 
            // LayoutOuterGroup
            // 
            resources.ApplyResources(this.LayoutOuterGroup, "LayoutOuterGroup");
            this.LayoutOuterGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.HeaderGroup,
            this.splitterItem1,
            this.DetailsGroup,
            this.ReportListGroup,
            this.layoutControlItem2});
            this.LayoutOuterGroup.Location = new System.Drawing.Point(0, 0);
            this.LayoutOuterGroup.Name = "LayoutOuterGroup";
            this.LayoutOuterGroup.Size = new System.Drawing.Size(876, 819);
            this.LayoutOuterGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.LayoutOuterGroup.TextVisible = false;
            // 
            // HeaderGroup
            // 
            this.HeaderGroup.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderGroup.AppearanceGroup.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.HeaderGroup.AppearanceGroup.Options.UseFont = true;
            this.HeaderGroup.AppearanceGroup.Options.UseForeColor = true;
            this.HeaderGroup.CaptionImageIndex = 6;
            resources.ApplyResources(this.HeaderGroup, "HeaderGroup");
            this.HeaderGroup.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.HeaderGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.HeaderLayoutItem});
            this.HeaderGroup.Location = new System.Drawing.Point(0, 0);
            this.HeaderGroup.Name = "HeaderGroup";
            this.HeaderGroup.ShowInCustomizationForm = false;
            this.HeaderGroup.Size = new System.Drawing.Size(874, 70);
            this.HeaderGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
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
            // HeaderLayoutItem
            // 
            this.HeaderLayoutItem.Control = this.HeaderLabel;
            resources.ApplyResources(this.HeaderLayoutItem, "HeaderLayoutItem");
            this.HeaderLayoutItem.Location = new System.Drawing.Point(56, 0);
            this.HeaderLayoutItem.Name = "HeaderLayoutItem";
            this.HeaderLayoutItem.Size = new System.Drawing.Size(816, 50);
            this.HeaderLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.HeaderLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.HeaderLayoutItem.TextToControlDistance = 0;
            this.HeaderLayoutItem.TextVisible = false;
            // 
            // splitterItem1
            // 
            resources.ApplyResources(this.splitterItem1, "splitterItem1");
            this.splitterItem1.Location = new System.Drawing.Point(0, 311);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(874, 8);
            // 
            // DetailsGroup
            // 
            this.DetailsGroup.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.DetailsGroup.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.DetailsGroup, "DetailsGroup");
            this.DetailsGroup.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.DetailsGroup.ExpandButtonVisible = true;
            this.DetailsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.DetailsLayoutItem});
            this.DetailsGroup.Location = new System.Drawing.Point(0, 571);
            this.DetailsGroup.Name = "DetailsGroup";
            this.DetailsGroup.ShowTabPageCloseButton = true;
            this.DetailsGroup.Size = new System.Drawing.Size(874, 246);
            this.DetailsGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            // 
            // DetailsLayoutItem
            // 
            this.DetailsLayoutItem.Control = this.DetailsGrid;
            resources.ApplyResources(this.DetailsLayoutItem, "DetailsLayoutItem");
            this.DetailsLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.DetailsLayoutItem.Name = "DetailsLayoutItem";
            this.DetailsLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.DetailsLayoutItem.Size = new System.Drawing.Size(872, 226);
            this.DetailsLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.DetailsLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.DetailsLayoutItem.TextToControlDistance = 0;
            this.DetailsLayoutItem.TextVisible = false;
            // 
            // ReportListGroup
            // 
            this.ReportListGroup.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReportListGroup.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.ReportListGroup, "ReportListGroup");
            this.ReportListGroup.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.ReportListGroup.ExpandButtonVisible = true;
            this.ReportListGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6,
            this.splitterItem2});
            this.ReportListGroup.Location = new System.Drawing.Point(0, 319);
            this.ReportListGroup.Name = "ReportListGroup";
            this.ReportListGroup.Size = new System.Drawing.Size(874, 252);
            this.ReportListGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.ReportSelectionTabCtrl;
            resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem6.Size = new System.Drawing.Size(872, 224);
            this.layoutControlItem6.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // splitterItem2
            // 
            resources.ApplyResources(this.splitterItem2, "splitterItem2");
            this.splitterItem2.Location = new System.Drawing.Point(0, 224);
            this.splitterItem2.Name = "splitterItem2";
            this.splitterItem2.Size = new System.Drawing.Size(872, 8);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.managementGroupCtrlReports;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 70);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(874, 241);
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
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
            // SMReportsCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(227, 230, 232);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "SMReportsCtrl";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ReportSelectionTabCtrl)).EndInit();
            this.ReportSelectionTabCtrl.ResumeLayout(false);
            this.RestoreSelectionTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RestoreReportSelectionGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RestoreReportSelectionGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.BackupSelectionTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BackupReportSelectionGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackupReportSelectionGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutOuterGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReportListGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlPopUpMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlBarManager)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
