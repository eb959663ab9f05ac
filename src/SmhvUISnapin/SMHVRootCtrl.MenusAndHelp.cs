/*
 * Part of the root snap-in control that covers the dashboard chart, context menus, help and
 * disposal. UpdateRecentChart turns the recent success, failed and running report collections into
 * a three-row table and binds it to the chart's first series. A right-click on a grid hides
 * several built-in grid menu entries, focuses the clicked data row and then shows the control's
 * own popup menu. That menu is filled through AddMenuItem and emptied through ClearPopupMenu. The
 * bar manager's click handler dispatches on the item caption, and help requests pick a topic from
 * the selected dashboard tab.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using Microsoft.ManagementConsole;
using Microsoft.Win32;
using GaldaLor.SnapManager;
using System.Diagnostics;
using DevExpress.XtraNavBar;
using DevExpress.XtraCharts;
using SnapMgrCoreResource;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid;
using SnapMgrHelper;
using SnapMgrCoreClient;
using DevExpress.XtraTab;


namespace SmhvUISnapin
{
    public partial class SMHVRootCtrl : UserControl, IFormViewControl, INonQueueOperation
    {
        /// <summary>
        /// Builds one row per job state and treats a null collection as zero. For example, 3
        /// successes, a null failed list and 1 running job give Completed=3, Failed=0 and
        /// Running=1.
        /// </summary>
        void UpdateRecentChart()
        {
            DataTable dtRecent = new DataTable("Table1");
            dtRecent.Columns.Add("Argument", typeof(System.String));
            dtRecent.Columns.Add("Value", typeof(System.Int32)); 

            System.Data.DataRow dr = null;

            dtRecent.Rows.Clear();
            dr = dtRecent.NewRow();
            dr["Argument"] = "Completed";
            dr["Value"] = (null != m_RecentSuccessReportInfo) ? m_RecentSuccessReportInfo.Count : 0;
            dtRecent.Rows.Add(dr);

            dr = dtRecent.NewRow();
            dr["Argument"] = "Failed";
            dr["Value"] = (null != m_RecentFailedReportInfo) ? m_RecentFailedReportInfo.Count: 0;
            dtRecent.Rows.Add(dr);

            dr = dtRecent.NewRow();
            dr["Argument"] = "Running";
            dr["Value"] = (null != m_RecentRunningReportInfo) ? m_RecentRunningReportInfo.Count : 0;
            dtRecent.Rows.Add(dr);


            // Series[0] must already exist on the chart. The Argument column supplies the category
            // labels and the Value column supplies the numeric values, and the table is attached
            // as the data source after these mappings are set.
            Series RecentJobSeries = RecentJobChartCtrl.Series[0];
            RecentJobSeries.ArgumentDataMember = "Argument";
            RecentJobSeries.ValueScaleType = ScaleType.Numerical;
            RecentJobSeries.ValueDataMembers.AddRange(new string[] { "Value" });
            RecentJobChartCtrl.Series[0].DataSource = dtRecent;

        }

        
        private void DashboardErrors_OpenLink(object sender, OpenLinkEventArgs e)
        {
            // The dialog title is the localized product name with fixed text appended. The body is
            // whatever dashboardErrorString holds at the time of the click.
            TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV) + " Dash board Errors", dashboardErrorString);
        }
#region IFormViewControl Members
        public void RefreshControl()
        {
            LazyRefresh();
        }
#endregion

        /// <summary>
        /// The menu ID becomes the item's Id. The item is added to ControlPopUpMenu and also
        /// returned so the caller can change it further.
        /// </summary>
        BarButtonItem AddMenuItem(int iMenuID,
                                     String szCaption,
                                     int iImageIndex,
                                     bool bEnable)
        {
            BarButtonItem item = new BarButtonItem();

            item.Caption = szCaption;
            item.ImageIndex = iImageIndex;
            item.Id = iMenuID;
            item.Enabled = bEnable;
            ControlPopUpMenu.AddItem(item);

            return item;
        }

        /// <summary>
        /// Clears both the bar manager's items and the popup menu's links.
        /// </summary>
        private void ClearPopupMenu()
        {
            ControlBarManager.Items.Clear();
            ControlPopUpMenu.ClearLinks();
        }

        /// <summary>
        /// Matches the caption against the localized resource string, so only an item whose caption
        /// equals that text opens the report. Other items are ignored.
        /// </summary>
        private void ControlBarManager_ItemClick(object sender, ItemClickEventArgs e)
        {


            if (e.Item.Caption == SnapMgrResourceAccessor.GetString(MessageConstants.IDS_VIEW_REPORT))
            {
                ViewReport();
            }
        }


       
        /// <summary>
        /// GetStarted and any unrecognized tab index both fall through to the getting-started help
        /// topic.
        /// </summary>
        private void DashBorardTabControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            int tabSelectIndex = DashBorardTabControl.SelectedTabPageIndex;

            switch (tabSelectIndex)
            {
                case (int)TabPageType.DashBoard:
                    HelpHelper.ShowHelp(HelpAliases.HELP_ID_WINDOW_DASHBOARD);
                    break;
                case (int)TabPageType.GetStarted:
                default:
                    HelpHelper.ShowHelp(HelpAliases.HELP_ID_WINDOW_GET_STARTED);
                    break;
            }
        }


        private void SelectionGridView_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            if (null == e || null == e.Menu || null == e.Menu.Items)
            {
                return;
            }

            // Built-in entries are matched by their literal English captions, and every caption is
            // written to the trace output.
            foreach (DevExpress.Utils.Menu.DXMenuItem menuItem in e.Menu.Items)
            {
                Trace.WriteLine(menuItem.Caption.ToString());
                if (menuItem.Caption == "Column Chooser" || 
                    menuItem.Caption == "Group By This Column" ||
                    menuItem.Caption == "Group By Box" ||
                    menuItem.Caption == "Clear Sorting" ||
                    menuItem.Caption == "Clear Filter")
                {
                    menuItem.Visible = false;
                }
            }

            GridView view = sender as GridView; 
            if (null == view) return; 

            GridHitInfo info = e.HitInfo;
            // Only a hit on a data row, not on a group row, moves focus to that row before the
            // popup opens.
            if (info.InRow && !view.IsGroupRow(info.RowHandle))
            {
                view.FocusedRowHandle = info.RowHandle;

                ControlPopUpMenu.ShowPopup(Control.MousePosition);
            }

        }

        private void GettingStartedNavBar_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
