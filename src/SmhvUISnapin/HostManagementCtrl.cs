/*
 * Provides the MMC form-view control that pairs the host and protection-group trees of
 * managementGroupCtrlProtection with a policy list grid and detail tabs. The constructor loads the
 * image strip, styles the grids and subscribes to tree, grid and bar-manager events. Right-clicks
 * on a tree node or policy row focus that item and show ControlPopUpMenu, and
 * ControlBarManager_ItemClick routes each clicked item to an operation by its caption. Tab changes
 * set viewmode, which decides whether host-tree selection refreshes the details and whether policy
 * actions are offered. Expanding a protection-group node starts a resource enumeration that is
 * given this control.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using GaldaLor.SnapManager;
using Microsoft.ManagementConsole;
using SnapMgrCoreResource;
using SnapMgrCoreClient;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using System.Data.SqlClient;
using System.Data;
using Microsoft.Win32;
using DevExpress.XtraBars;


namespace SmhvUISnapin
{
    public partial class HostManagementCtrl : System.Windows.Forms.UserControl, IFormViewControl, INonQueueOperation
    {
        #region Private Members

        /// <summary>
        /// The hosting MMC view. AddPolicyActionItems writes its SelectionData (actions pane,
        /// display name, verbs) without a null check, so it must be assigned before any policy
        /// selection is applied.
        /// </summary>
        public HostManagementView m_parentView;
        /// <summary>
        /// Captured at the end of the constructor, so it holds the height PolicyGroup has after
        /// designer initialization.
        /// </summary>
        private int PolicyGroupHeight;
        /// <summary>
        /// Current render mode of the management trees. It starts as GroupView and is replaced on
        /// every ControlTabChanaged notification. HostGroupCtrl_TreeSelectionChangedEvent and
        /// AddPolicyActionItems both branch on it.
        /// </summary>
        SnapMgrCoreClient.RenderMode viewmode = SnapMgrCoreClient.RenderMode.GroupView;
        /// <summary>
        /// Location of splitterItem2 as laid out by the designer, recorded in the constructor.
        /// </summary>
        private System.Drawing.Point splitterDetailsPoint;
        /// <summary>
        /// Location of splitterItem1 as laid out by the designer, recorded in the constructor.
        /// </summary>
        private System.Drawing.Point splitterPolicyGroupPoint;

        #endregion

        #region Designer Members

        /// <summary>
        /// Designer-owned container for components created in InitializeComponent.
        /// </summary>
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
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraTab.XtraTabControl DetailsGroupTabCtrl;
        private DevExpress.XtraTab.XtraTabPage DetailsViewTabPage;
        private DevExpress.XtraGrid.GridControl DetailsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView DetailsView;
        private DevExpress.XtraTab.XtraTabPage VHDDetailsViewTabPage;
        private SnapMgrCoreClient.ManagementGroupCtrl managementGroupCtrl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlGroup RootGroupControl;
        private DevExpress.XtraLayout.LayoutControlGroup DatasetGroup;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        public DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private System.Windows.Forms.ImageList SMHVImageList;
        private DevExpress.XtraTabbedMdi.XtraTabbedMdiManager xtraTabbedMdiManager1;
        private DevExpress.XtraGrid.GridControl VHDDetailsGridCtrl;
        private DevExpress.XtraGrid.Views.Grid.GridView VHDDetailsGridView2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Views.Grid.GridView VHDDetailsGridView;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private SnapMgrCoreClient.ManagementGroupCtrl managementGroupCtrlProtection;
        private DevExpress.XtraLayout.LayoutControlItem DatasetLayoutControlItem;
        private DevExpress.XtraTab.XtraTabPage ProtectionPolicyTabPage;
        private DevExpress.XtraGrid.GridControl PolicyDetailsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView PolicyDetailsView;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.GridControl PolicyListGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView PolicyListGridView;
        private DevExpress.XtraLayout.LayoutControlItem PolicyLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlGroup PolicyGroup;
        private DevExpress.XtraLayout.SplitterItem splitterItem2;
        private DevExpress.XtraLayout.LayoutControlGroup DetailsGroup;
        private DevExpress.XtraLayout.LayoutControlItem DetailsLayoutControlItem;
        private DevExpress.XtraBars.PopupMenu ControlPopUpMenu;
        private DevExpress.XtraBars.BarManager ControlBarManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;

        #endregion

        #region Constructor

        /// <summary>
        /// Order matters here. InitializeComponent must run first because every designer field is
        /// null until then. The grid views, tree events and bar manager are wired next, and the tab
        /// page images and layout sizes are read last.
        /// </summary>
        public HostManagementCtrl()
        {
            InitializeComponent();
            // The resource bitmap is one horizontal strip that AddStrip slices into equal-sized
            // images in SMHVImageList.
            System.Drawing.Bitmap imgList = SnapMgrResourceAccessor.GetBitmap("SnapInImageList");
            SMHVImageList.Images.AddStrip(imgList);
            // The strip is registered as the application image set before the tab page images are
            // fetched through ApplicationImageList further down.
            SnapMgrCoreClient.ApplicationImageList.SetApplicationStripImages(SMHVImageList);
            this.Dock = DockStyle.Fill;
            layoutControl1.UseLocalBindingContext = true;
            layoutControl2.UseLocalBindingContext = true;
            // All four detail and policy detail views get the same read-only, striped,
            // multi-cell-select styling. PolicyListGridView is not styled here.
            SetGridViewAppearance(VHDDetailsGridView);
            SetGridViewAppearance(VHDDetailsGridView2);
            SetGridViewAppearance(DetailsView);
            SetGridViewAppearance(PolicyDetailsView);
            // Protection-tree mouse-down and selection events, host-tree selection and
            // protection-tree expansion are all routed to handlers in this control.
            managementGroupCtrlProtection.ProtectionGroupCtrl.TreeMouseDownEvent += new SnapMgrCoreClient.TreeMouseDown(protectionGroupCrl2_TreeMouseDownEvent);
            managementGroupCtrlProtection.ProtectionGroupCtrl.TreeSelectionChangedEvent += new SnapMgrCoreClient.TreeSelectionChanged(protectionGroupCrl2_TreeSelectionChangedEvent);
            managementGroupCtrlProtection.HostGroupCtrl.TreeSelectionChangedEvent += new SnapMgrCoreClient.TreeSelectionChanged(HostGroupCtrl_TreeSelectionChangedEvent);
            managementGroupCtrlProtection.ProtectionGroupCtrl.TreeBeforeExpandEvent += new SnapMgrCoreClient.TreeBeforeExpand(ProtectionGroupCtrl_TreeBeforeExpandEvent);
            // Left-clicks on the policy list select a policy through PolicyListGridView_MouseDown.
            PolicyListGridView.MouseDown += new MouseEventHandler(PolicyListGridView_MouseDown);
            // The detail and VHD tabs start hidden, leaving the protection policy tab as the only
            // visible page at start-up.
            this.VHDDetailsViewTabPage.PageVisible = false;
            this.DetailsViewTabPage.PageVisible = false;
            // Draws guidance text when the policy grid has no rows to show.
            this.PolicyListGridView.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.PolicyListGridView_CustomDrawEmptyForeground);
            managementGroupCtrlProtection.ControlTabChanaged += new SnapMgrCoreClient.SelectedTabChanged(managementGroupCtrl1_ControlTabChanaged);
            managementGroupCtrlProtection.MouseUp += new MouseEventHandler(managementGroupCtrl1_MouseUp);
            // Both trees share HandleTreeMouseUpEvent for right-click context menus.
            managementGroupCtrlProtection.ProtectionGroupCtrl.TreeMouseUp += new MouseEventHandler(this.ProtectionGroupCtrl_TreeMouseUp);
            managementGroupCtrlProtection.HostGroupCtrl.TreeMouseUp += new MouseEventHandler(this.HostGroupCtrl_TreeMouseUp);
            ControlBarManager.ItemClick += new ItemClickEventHandler(this.ControlBarManager_ItemClick);
            // The bar manager is bound to this control so ControlPopUpMenu and its item clicks
            // work within it. Every popup click is reported through ItemClick.
            ControlBarManager.Form = this;
            // Replaces the grid's own column and row menu behaviour with the handler below.
            this.PolicyListGridView.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(PolicyListGridView_ShowGridMenu);
            // Bar items refer to images by index in SMHVImageList, matching the
            // ApplicationImageConstants indexes passed to AddMenuItem.
            ControlBarManager.Images = SMHVImageList;

            // Start : Set Default Skin for the tree views

            managementGroupCtrlProtection.LookAndFeel.SkinName = "BlueEx";
            // The skin name takes effect only once the control stops following the default look
            // and feel and the XP theme, as set here.
            managementGroupCtrlProtection.LookAndFeel.UseDefaultLookAndFeel = false;
            managementGroupCtrlProtection.LookAndFeel.UseWindowsXPTheme = false;

            // End : Set Default Skin for the tree views

            this.DetailsViewTabPage.Image = ApplicationImageList.GetApplicationImage(ApplicationControlImages.DETAIL);
            this.VHDDetailsViewTabPage.Image = ApplicationImageList.GetApplicationImage(ApplicationControlImages.VHD);
            this.ProtectionPolicyTabPage.Image = ApplicationImageList.GetApplicationImage(ApplicationControlImages.POLICY);
            // Taken after InitializeComponent, so these hold the designer layout values and not
            // values from a later resize.
            PolicyGroupHeight = PolicyGroup.Height;
            splitterDetailsPoint = splitterItem2.Location;
            splitterPolicyGroupPoint = splitterItem1.Location;
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Public status object, created along with the control.
        /// </summary>
        public CustomStatus status = new CustomStatus();

        #endregion

        #region Event Handlers

        /// <summary>
        /// Host-tree mouse-up goes to the same right-click logic as the protection tree.
        /// </summary>
        private void HostGroupCtrl_TreeMouseUp(object sender, MouseEventArgs e)
        {
            HandleTreeMouseUpEvent(sender, e);
        }

        /// <summary>
        /// Hides selected built-in grid menu entries by exact caption text, so only entries whose
        /// captions match these strings exactly are hidden. Then, for a right-click on a data row
        /// of the focused view, it focuses that row and shows the control's own popup menu.
        /// </summary>
        private void PolicyListGridView_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {
            if (e == null || e.Menu == null || e.Menu.Items == null)
                return;

            foreach (DevExpress.Utils.Menu.DXMenuItem item in e.Menu.Items)
            {
                // Writes each menu caption to the trace output before filtering.
                Trace.WriteLine(item.Caption.ToString());
                if (item.Caption == "Column Chooser" || item.Caption == "Group By This Column" || item.Caption == "Group By Box" || item.Caption == "Clear Sorting" || item.Caption == "Clear Filter")
                {
                    item.Visible = false;
                }
            }


            GridView view = sender as GridView;
            if (view == null) return;
            // Unfocused views are ignored, so the popup only appears for the grid the user is
            // working in.
            if (!view.IsFocusedView) return;
            GridHitInfo info = e.HitInfo;
            
            // Group rows carry no policy, so they are skipped. Focusing the row first makes later
            // reads of the focused row, such as GetSelectedPolicy, return the clicked policy.
            if (info.InRow && !view.IsGroupRow(info.RowHandle)) 
            {
                view.FocusedRowHandle = info.RowHandle;
                ControlPopUpMenu.ShowPopup(Control.MousePosition);
            }
        }

        private void ProtectionGroupCtrl_TreeMouseUp(object sender, MouseEventArgs e)
        {
            HandleTreeMouseUpEvent(sender, e);
        }

        /// <summary>
        /// Routes popup clicks by comparing the item caption with resource strings, and the first
        /// match wins. Modify and Remove Policy also require an SmPolicy in Tag, set by
        /// AddPolicyActionItems. Modify Protection Group requires an SmObject in Tag. "License
        /// Settings" is compared as a literal. A click whose caption matches none of these does
        /// nothing.
        /// </summary>
        private void ControlBarManager_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item.Caption == SnapMgrResourceAccessor.GetString(MessageConstants.IDS_MODIFY_PROTECTION_GROUP_POLICY) &&
                e.Item.Tag is SmPolicy)
                ModifyProtectionGroupPolicy();
            else if (e.Item.Caption == SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOVE_PROTECTION_GROUP_POLICY) &&
                e.Item.Tag is SmPolicy)
                RemoveProtectionGroupPolicy();
            else if (e.Item.Caption == SnapMgrResourceAccessor.GetString(MessageConstants.IDS_UNMANAGE_HOST))
                RemoveHost();
            else if (e.Item.Caption == "License Settings")
                ModifyLicenseSettings();
            else if (e.Item.Caption == SnapMgrResourceAccessor.GetString(MessageConstants.IDS_NOTIFICATION_SETTINGS))
                ModifyNotificationSettings();
            else if (e.Item.Caption == SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REPORT_DIRECTORY_SETTINGS))
                ModifyReportSettings();
            else if (e.Item.Caption == SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPINFO_DIRECTORY_SETTINGS))
                ModifySnapInfoSettings();
            else if (e.Item.Caption == SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CONFIGURATION_SETTINGS))
                ModifyConfigurations();
            else if (e.Item.Caption == SnapMgrResourceAccessor.GetString(MessageConstants.IDS_BACKUP_PROTECTION_GROUP))
                BackupProtectionGroup();
            else if (e.Item.Caption == SnapMgrResourceAccessor.GetString(MessageConstants.IDS_MODIFY_PROTECTION_GROUP) &&
                e.Item.Tag is SmObject)
                ModifyProtectionGroup();
            else if (e.Item.Caption == SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ADD_PROTECTION_GROUP_POLICY))
                AddProtectionGroupPolicy();
            else if (e.Item.Caption == SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DELETE_PROTECTION_GROUP))
                RemoveProtectionGroup();
            else if (e.Item.Caption == SnapMgrResourceAccessor.GetString(MessageConstants.IDS_MANAGE_CONNECTION_SETTINGS))
                ModifyStorageConnectionSettings();
        }

        /// <summary>
        /// Subscribed in the constructor but does nothing, so mouse-up on the management control
        /// itself has no effect.
        /// </summary>
        private void managementGroupCtrl1_MouseUp(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Shows the context menu for a right-click on a tree row. Clicks are ignored when the tree
        /// lacks focus, when any modifier key is held, or when the tree is not in its regular state
        /// (for example during editing). The cursor is converted to tree coordinates for
        /// hit-testing, and only cell, focus-rectangle, row or last-row hits count. The node is
        /// focused before the popup so that the menu acts on the clicked node.
        /// </summary>
        private void HandleTreeMouseUpEvent(object sender, MouseEventArgs e)
        {
            TreeList tree = sender as TreeList;
            if (!tree.Focused)
            {
                return;
            }
            if (e.Button == MouseButtons.Right && (int)Control.ModifierKeys == 0 && tree.State == TreeListState.Regular)
            {
                Point p = tree.PointToClient(Control.MousePosition);
                TreeListHitInfo info = tree.CalcHitInfo(p);
                if (info.HitInfoType == HitInfoType.Cell || info.HitInfoType == HitInfoType.FocusRect || info.HitInfoType == HitInfoType.LastRow || info.HitInfoType == HitInfoType.Row)
                {
                    int topVisibleNodeIndex = tree.TopVisibleNodeIndex;
                    tree.FocusedNode = info.Node;
                    ControlPopUpMenu.ShowPopup(Control.MousePosition);
                }
            }
        }

        /// <summary>
        /// Paints a hint over the empty policy grid. When the selected protection-tree node text
        /// equals IDS_UN_PROTECTED_PROTECTION_GROUP, it asks for a dataset to be selected.
        /// Otherwise, when the grid has no DataView or it has zero rows, it says no policies exist.
        /// In any other case an empty string is drawn. Any exception is shown in a message box.
        /// </summary>
        private void PolicyListGridView_CustomDrawEmptyForeground(System.Object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            try
            {
                string drawString = "";
                DevExpress.XtraGrid.Views.Base.ColumnView view = sender as DevExpress.XtraGrid.Views.Base.ColumnView;
                DataView ds = view.DataSource as DataView;
                if (managementGroupCtrlProtection.ProtectionGroupCtrl.SelectedNodeText == MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP)
                    drawString = "Select a dataset name to view the policies. To create a new dataset click on the 'Create dataset' action item";
                else if (ds == null || ds.Count == 0)
                    drawString = "Selected dataset does not have any policies defined. To create a new policy click on the 'Add Policy' action item";
                // A new font is created on every paint of the empty area.
                System.Drawing.Font font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
                // The text box is inset 10 pixels from the left and 20 from the top, and shrunk by
                // 5 in each dimension. For example, bounds (0,0,400,200) give the rectangle
                // (10,20,395,195).
                Rectangle r = new Rectangle(e.Bounds.Left + 10, e.Bounds.Top + 20, e.Bounds.Width - 5, e.Bounds.Height - 5);
                e.Graphics.DrawString(drawString, font, Brushes.Gray, r);
            }
            catch (Exception e1)
            {
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), e1.Message);
            }
        }

        /// <summary>
        /// A left-click on a data row makes it the focused row before ApplyPolicySelectionChange
        /// runs, so the policy change uses the clicked row. Afterwards the policy list view is
        /// switched on and keyboard focus is moved to the policy grid.
        /// </summary>
        private void PolicyListGridView_MouseDown(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null) return;


            // Hit-testing uses the click position from the event.
            GridHitInfo info = view.CalcHitInfo(new Point(e.X, e.Y));
            if ((e.Button & MouseButtons.Left) != 0 && info.InRow && !view.IsGroupRow(info.RowHandle))
            {
                view.FocusedRowHandle = info.RowHandle;
                ApplyPolicySelectionChange();
                SetPolicyListView(true);
                this.PolicyListGrid.Focus();
                this.PolicyListGridView.Focus();
                this.PolicyListGrid.Select();
            }
        }

        /// <summary>
        /// Shared styling: even and odd row striping, a row focus rectangle in place of
        /// focused-cell and focused-row colouring, selection that stays visible when the grid loses
        /// focus, multi-cell selection, and no in-place editing.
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
            view.OptionsBehavior.Editable = false;
        }

        #endregion

        #region Protected Members

        /// <summary>
        /// Forwards a tab change to the management group control so it raises its selection-page
        /// notification.
        /// </summary>
        public void ControlTabChanged()
        {
            managementGroupCtrlProtection.Fire_SelectionPage();
        }

        #endregion

        #region IFormViewController(NonQueueOperation) Members

        /// <summary>
        /// Both INonQueueOperation callbacks are empty, so messages reported through them cause no
        /// change in this control.
        /// </summary>
        public void CallbackMessage(SMOperation operation, string sMachineName, string sMessage)
        {
        }

        public void CallbackMessage(SMOperation operation, SmEventMessage eventMessage)
        {
        }

        #endregion

        #region Protected Functions

        /// <summary>
        /// Before a protection-group node expands, the node is passed to TextNode and a resource
        /// enumeration is started for that group, with this control passed to the delegator. Nodes
        /// whose Tag is not an SmObject of type PROTECTION_GROUP expand with no extra work.
        /// Exceptions are logged and shown to the user.
        /// </summary>
        private void ProtectionGroupCtrl_TreeBeforeExpandEvent(TreeListNode nodecur)
        {
            try
            {
                if (nodecur == null) return;

                if (nodecur.Tag != null && (nodecur.Tag is SmObject))
                {
                    SmObject smObject = (SmObject)nodecur.Tag;
                    if (smObject.Type == ApplicationTypeConstants.PROTECTION_GROUP)
                    {
                        managementGroupCtrlProtection.ProtectionGroupCtrl.TextNode(nodecur);
                        SmMgmtGroup tgroup;
                        // The enumeration receives only the group name and type copied from the
                        // node's SmObject.
                        SmMgmtGroup mgmt = new SmMgmtGroup
                        {
                            Name = smObject.Name
                            ,Type = smObject.Type
                        };
                        tgroup = mgmt;

                        ResourceEnumOperation operation = new ResourceEnumOperation(tgroup);
                        ResourceEnumDelegator del = new ResourceEnumDelegator(this, operation);
                        del.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("ProtectionGroupCtrl_BeforeExpand thrown an exception = " + ex.Message);
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), ex.Message);
            }
        }

        /// <summary>
        /// The new mode is stored before ProcessDatasetTabChange runs, so any viewmode check during
        /// that call sees the new tab.
        /// </summary>
        private void managementGroupCtrl1_ControlTabChanaged(SnapMgrCoreClient.RenderMode viewmode)
        {
            this.viewmode = viewmode;
            ProcessDatasetTabChange();
        }

        /// <summary>
        /// Host-tree selection drives the details only in HostView; other modes ignore it here.
        /// </summary>
        private void HostGroupCtrl_TreeSelectionChangedEvent(TreeListNode treeListNode)
        {
            // Host tree selection drives the details only in HostView; other modes ignore
            // it here.
            if (viewmode == SnapMgrCoreClient.RenderMode.HostView)
                ApplySelectionChange(treeListNode);
        }

        /// <summary>
        /// Every failure path (a null node or a Tag that is not an SmObject) throws into the catch.
        /// The catch logs the reason and resets the action items and details by passing nulls. The
        /// finally block refreshes the policy grid whether the selection succeeded or failed.
        /// </summary>
        private void ApplySelectionChange(TreeListNode treeListNode)
        {
            try
            {
                if (treeListNode == null)
                {
                    throw new Exception("not a valid smobject, no property to show");
                }

                if(treeListNode.Tag is SmObject)
                {
                    SmObject smObject = (SmObject)treeListNode.Tag;
                    if (smObject == null)
                    {
                        throw new Exception("not a valid smobject, no property to show");
                    }
                    LogUtility.WriteLog("TreeSelectionChangedEvent reached type = " + smObject.Type.ToString());
                    // Actions are built before the details are filled, both from the same SmObject
                    // and node.
                    AddActionItems(smObject, treeListNode);
                    SetSelectionDetails(smObject);
                }
                else
                {
                    throw new Exception("not an smobject, no property to show");
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("ApplySelection Change Event failed reason = " + ex.Message);
                AddActionItems(null, null);
                SetSelectionDetails(null);
            }
            finally
            {
                PolicyListGridView.RefreshData();
            }
        }

        /// <summary>
        /// Finds the policy for the focused grid row. It requires PolicyListGrid.Tag to hold a
        /// List&lt;SmPolicy&gt;, reads the row's PolicyName cell and returns the first list entry
        /// whose name matches, ignoring case. For example, a row "Daily" matches a policy named
        /// "DAILY". It returns null when there is no list, the name is null or empty, or nothing
        /// matches.
        /// </summary>
        private SmPolicy GetSelectedPolicy()
        {
            SmPolicy result = null;
            if (this.PolicyListGrid.Tag is List<SmPolicy>)
            {
                object objName = this.PolicyListGridView.GetRowCellValue(this.PolicyListGridView.FocusedRowHandle,
                    this.PolicyListGridView.Columns["PolicyName"]);

                if (objName == null) return null;
                string strName = objName as string;
                if (string.IsNullOrEmpty(strName)) return null;
                List<SmPolicy> policies = this.PolicyListGrid.Tag as List<SmPolicy>;
                foreach (SmPolicy item in policies)
                {
                    if (item.Name.ToLower() == strName.ToLower())
                    {
                        result = item;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Popup menu and action pane are always cleared and the display name is set, even for a
        /// null policy, which leaves only the Rename verb. Modify and Remove are added only in
        /// modes other than HostView.
        /// </summary>
        private void AddPolicyActionItems(SmPolicy policy)
        {
            string strDisplayName = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DATASET_POLICY);
            // The result has the form "<resource text>- <policy name>". With policy Daily this
            // gives "R- Daily" for resource text R. A null policy leaves just "R- ".
            strDisplayName = string.Format("{0}- {1}", strDisplayName, policy != null ? policy.Name : "");
            // Both the popup menu and the actions pane are emptied first, so entries from an
            // earlier selection never remain.
            ClearPopupMenu();
            m_parentView.SelectionData.ActionsPaneItems.Clear();
            m_parentView.SelectionData.DisplayName = strDisplayName;
            m_parentView.SelectionData.Update(m_parentView.SelectionData.DisplayName, false, null, null);
            m_parentView.SelectionData.EnabledStandardVerbs = StandardVerbs.Rename;
            if (policy == null) return;

            // Nothing in this method sets enable to false, so both actions are added enabled.
            bool enable = true;
            if (viewmode == SnapMgrCoreClient.RenderMode.HostView)
                return;

            Microsoft.ManagementConsole.Action actionModifyProtectionGroupPolicy =
                new Microsoft.ManagementConsole.Action(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_MODIFY_PROTECTION_GROUP_POLICY),
                SnapMgrResourceAccessor.GetString(MessageConstants.IDS_MODIFY_PROTECTION_GROUP_POLICY));
            actionModifyProtectionGroupPolicy.ImageIndex = ApplicationImageConstants.ID_MODIFY_PROTECTION_GROUP_POLICY;
            this.m_parentView.SelectionData.ActionsPaneItems.Add(actionModifyProtectionGroupPolicy);
            actionModifyProtectionGroupPolicy.Triggered += new Microsoft.ManagementConsole.Action.ActionEventHandler(actionModifyProtectionGroupPolicy_Triggered);
            actionModifyProtectionGroupPolicy.Enabled = enable;
            // Index counts the popup entries as they are added: Modify goes at 0 and Remove at 1.
            int index = 0;
            DevExpress.XtraBars.BarButtonItem barItem = AddMenuItem(index++, SnapMgrResourceAccessor.GetString(MessageConstants.IDS_MODIFY_PROTECTION_GROUP_POLICY), ApplicationImageConstants.ID_MODIFY_PROTECTION_GROUP_POLICY, enable);
            // Tagging the bar item with the policy lets ControlBarManager_ItemClick's SmPolicy
            // check pass for this entry.
            if (barItem != null) barItem.Tag = policy;

            Microsoft.ManagementConsole.Action actionRemoveProtectionGroupPolicy =
                new Microsoft.ManagementConsole.Action(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOVE_PROTECTION_GROUP_POLICY),
                SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DELETE_PROTECTION_GROUP));
            actionRemoveProtectionGroupPolicy.ImageIndex = ApplicationImageConstants.ID_REMOVE_PROTECTION_GROUP_POLICY;
            this.m_parentView.SelectionData.ActionsPaneItems.Add(actionRemoveProtectionGroupPolicy);
            actionRemoveProtectionGroupPolicy.Triggered += new Microsoft.ManagementConsole.Action.ActionEventHandler(actionRemoveProtectionGroupPolicy_Triggered);
            actionRemoveProtectionGroupPolicy.Enabled = enable;
            barItem = AddMenuItem(index++, SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOVE_PROTECTION_GROUP_POLICY), ApplicationImageConstants.ID_REMOVE_PROTECTION_GROUP_POLICY, enable);
            // The Remove entry is tagged with the policy for the same reason, so ItemClick can
            // route it to RemoveProtectionGroupPolicy.
            if (barItem != null) barItem.Tag = policy;

        }

        #endregion
    }
}
