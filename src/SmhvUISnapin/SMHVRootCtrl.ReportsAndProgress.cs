/*
 * Fills the dashboard's report grids, maps a focused grid row back to its report record, and
 * builds the MMC actions pane and popup menu around a single View Report action. Each report grid
 * keeps its full List<SmPgReportInfo> in its Tag while the grid itself holds only display names,
 * and GetReportDetails joins the two by name. Unprotected resources flow through
 * GetUnProtectedResources, then SetOperationStatus on the UI thread, then UpdateResourceData,
 * which stores them in m_UnprotectedData before UpdateVMStatusChart reads its count. The
 * configuration dialogs update the job-history chart title, the refresh timer interval and the six
 * dashboard hyperlinks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using GaldaLor.SnapManager;
using SnapMgrCoreClient;
using SnapMgrHelper;
using System.ComponentModel.Design;
using System.Runtime.Remoting;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraTabbedMdi;
using DevExpress.XtraWizard;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;


namespace SmhvUISnapin
{
    public partial class SMHVRootCtrl : System.Windows.Forms.UserControl, Microsoft.ManagementConsole.IFormViewControl, INonQueueOperation
    {
        /// <summary>
        /// Rebuilds the success-job grid as a one-column table of report names with the result part
        /// stripped. It then refreshes the actions pane for whichever row holds focus after
        /// binding. A null list only clears the grid's data source and leaves the actions pane
        /// untouched.
        /// </summary>
        private void SetSuccessReportData(List<SmPgReportInfo> masterReport)
        {
            if (masterReport == null)
            {
                this.SuccessJobDetailsGrid2.DataSource = null;
                return;
            }
           
            try
            {
               
                DataTable dt = new DataTable("Details");

                DataColumn dc_new = new DataColumn("Report Name");
                dc_new.Caption = "Report Name";
                
                dc_new.ReadOnly = true;
                dt.Columns.Add(dc_new);
                

                // The width is read before binding and each column gets a quarter of it; for
                // example, an 800 px grid gives a 200 px "Report Name" column.
                int width = SuccessJobDetailsGrid2.Width;

                //Create the grid the view and populate it
                this.SuccessJobDetailsView2.PopulateColumns(dt);

                // The lookup by name only works because PopulateColumns has just created a grid
                // column from the DataColumn called "Report Name".
                GridColumn gc = this.SuccessJobDetailsView2.Columns["Report Name"];
                gc.OptionsColumn.AllowEdit = false;
                gc.Width = width / 4;

                foreach (SmPgReportInfo reportInfo in masterReport)
                {
                    string reportPath = reportInfo.Report;
                    string strResource = string.Empty;
                    string strReportFile = string.Empty;
                    string strResult = string.Empty;
                    // Its three outputs are not read afterwards; the displayed name comes from
                    // SplitReportPathObject below.
                    SMReportUtility.SplitReportPath(reportPath, out strReportFile, out strResource, out strResult);


                    SplitReportPathObject spliter = new SplitReportPathObject(reportPath);


                    DevExpress.XtraEditors.Controls.ImageComboBoxItem item;
                    // Value and description are both the stripped name, shown with image index 1,
                    // so the combo editor displays the same text as the cell.
                    item = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(spliter.reportNameWithoutResult, spliter.reportNameWithoutResult, 1);

                    // Items are appended to imageCombo1 with no preceding Clear, so each call adds
                    // to the entries already present.
                    this.imageCombo1.Items.Add(item);
                    this.imageCombo1.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
                    gc.ColumnEdit = this.imageCombo1;

                    gc.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;



                    // The row stores the stripped name, which is the same key GetReportDetails
                    // later compares case-insensitively against each record.
                    dt.Rows.Add(spliter.reportNameWithoutResult);
                        
                }


                // The grid only shows names, so the source list is kept here for name-to-record
                // lookups by GetReportDetails and GetSelectedReport.
                this.SuccessJobDetailsGrid2.Tag = masterReport;

              
                this.SuccessJobDetailsGrid2.DataSource = dt;

                
                
                {
                    // Reads the name in the row focused after binding; an empty table yields no
                    // value, which leads to AddReportActionItems(null) and an empty actions pane.
                    object focusedItem = this.SuccessJobDetailsView2.GetRowCellValue(this.SuccessJobDetailsView2.FocusedRowHandle, gc);

                    string focusedReport = string.Empty;
                    if (focusedItem != null)
                    {
                        focusedReport = focusedItem.ToString();
                    }


                    // focusedReport is never null at this point, so the length test alone picks
                    // between adding the action and clearing.
                    if (focusedReport != null && focusedReport.Length > 0)
                    {
                        // If no record matches, GetReportDetails returns null and
                        // AddReportActionItems only clears the pane and menu.
                        SmPgReportInfo reportInfo = GetReportDetails(focusedReport, this.SuccessJobDetailsGrid2.Tag as List<SmPgReportInfo>);
                       

                        AddReportActionItems(reportInfo);
                    }
                    else
                    {
                        AddReportActionItems(null);
                    }
                }


               
                
              
            
            }
            catch (Exception _e)
            {
                // Any failure while building is reported in a message box, and the grid keeps
                // whatever state it reached.
                DevExpress.XtraEditors.XtraMessageBox.Show(_e.Message);


            }
        }

       
        /// <summary>
        /// Requests the resources of a group named by the unprotected-group constant. The delegator
        /// is handed this control, and the completed ResourceEnumOperation is picked up in
        /// SetOperationStatus.
        /// </summary>
        private void GetUnProtectedResources()
        {
            SmMgmtGroup group = new SmMgmtGroup();
            group.Name = SnapMgrCoreResource.MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP;


            ResourceEnumOperation op = new ResourceEnumOperation(group);
            ResourceEnumDelegator d = new ResourceEnumDelegator(this, op);
            LogManager.Log("calling  ResourceEnumOperationUnProtectedResources");
            d.Start();

        }

      
        /// <summary>
        /// Same build as SetSuccessReportData, applied to the running-job grid and imageCombo2. A
        /// null list only clears the grid's data source.
        /// </summary>
        public void SetRunningDetails(List<SmPgReportInfo> masterReport)
        {
           

            if (masterReport == null)
            {
                this.RunningJobDetailsGrid2.DataSource = null;
                return;
            }

            try
            {
                DataTable dt = new DataTable("Details");

                DataColumn dc_new = new DataColumn("Report Name");
                dc_new.Caption = "Report Name";
                dc_new.ReadOnly = true;
                dt.Columns.Add(dc_new);

               

                int width = RunningJobDetailsGrid2.Width;

                //Create the grid the view and populate it
                    this.RunningJobDetailsView2.PopulateColumns(dt);

                    GridColumn gc = this.RunningJobDetailsView2.Columns["Report Name"];
                    gc.OptionsColumn.AllowEdit = false;
                    gc.Width = width / 4;



                    // Clearing first limits the combo editor's items to the reports of this call.
                    this.imageCombo2.Items.Clear();
                    foreach (SmPgReportInfo reportInfo in masterReport)
                    {
                        string reportPath = reportInfo.Report;
                        string strResource = string.Empty;
                        string strReportFile = string.Empty;
                        string strResult = string.Empty;
                        SMReportUtility.SplitReportPath(reportPath, out strReportFile, out strResource, out strResult);


                        SplitReportPathObject spliter = new SplitReportPathObject(reportPath);


                        DevExpress.XtraEditors.Controls.ImageComboBoxItem item;
                        item = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(spliter.reportNameWithoutResult, spliter.reportNameWithoutResult, 1);

                        this.imageCombo2.Items.Add(item);
                        this.imageCombo2.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
                        gc.ColumnEdit = this.imageCombo2;

                        gc.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;



                        dt.Rows.Add(spliter.reportNameWithoutResult);

                    }

                    // Keeps the full list for name lookups, as for the success grid.
                    RunningJobDetailsGrid2.Tag = masterReport;
                    this.RunningJobDetailsGrid2.DataSource = dt;
                
                    {
                        object focusedItem = this.RunningJobDetailsView2.GetRowCellValue(this.RunningJobDetailsView2.FocusedRowHandle, gc);

                        string focusedReport = string.Empty;
                        if (focusedItem != null)
                        {
                            focusedReport = focusedItem.ToString();
                        }


                        if (focusedReport != null && focusedReport.Length > 0)
                        {
                            SmPgReportInfo reportInfo = GetReportDetails(focusedReport, this.RunningJobDetailsGrid2.Tag as List<SmPgReportInfo>);
                           

                            AddReportActionItems(reportInfo);
                        }
                        else
                        {
                            AddReportActionItems(null);
                        }
                    }
                
            }
            catch (Exception _e)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(_e.Message);


            }
        }

        


        /// <summary>
        /// Paints a gray notice over the failed-jobs view when it has no rows to show.
        /// </summary>
        private void FailedJobDetailsView2_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            string showMessage = "There are no records available at this time";

            ColumnView view = sender as ColumnView;

            
            SetEmptyForeGround(view, e, showMessage);

            
        }

        /// <summary>
        /// Draws the message in 8.25 pt Tahoma inside the event bounds, shifted 10 px right and 20
        /// px down. For example, bounds (0,0,400,300) give the rectangle (10,20,395,295). A drawing
        /// failure is shown in a task dialog whose title is the product-name resource string.
        /// </summary>
        private void SetEmptyForeGround(ColumnView view, CustomDrawEventArgs e, string backgroundMessage)
        {


            
            try
            {
                Font font = new Font("Tahoma", (float)8.25, FontStyle.Regular);
                Rectangle r = new Rectangle(e.Bounds.Left + 10, e.Bounds.Top + 20, e.Bounds.Width - 5, e.Bounds.Height - 5);
                e.Graphics.DrawString(backgroundMessage, font, Brushes.Gray, r);
            }
            catch (Exception _e)
            {
                TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), _e.Message);

            }
        }




        // ResourceGroupChartCtrl_ObjectSelected
        private void ResourceGroupChartCtrl_ObjectSelected(object sender, HotTrackEventArgs e)
	    {
            // Only a click on a series point carries on; hits on other chart elements return here.
            SeriesPoint selPoint = e.AdditionalObject as SeriesPoint;
            if (selPoint == null)
                return;
            Series s = (Series)e.Object;

            this.RecentJobChartCtrl.RuntimeSelection = false;
            this.RecentJobChartCtrl.RuntimeSelection = true;


            // In the chart built by UpdateVMStatusChart, the point argument is "OK", "Failed" or
            // "Unprotected", and that value is passed on as the resource-view selection.
            ApplySelection(ChartType.ResourceView, selPoint.Argument);

            
	    }

        


        private void FailedJobDetailsView2_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
           
        }

       

        private void SuccessJobDetailsView2_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            
        }

        private void RunningJobDetailsView2_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            
        }

        /// <summary>
        /// Searches linearly for the first record whose stripped report name equals reportName,
        /// ignoring case. For example, "Backup_VM1" matches a record whose path reduces to
        /// "backup_vm1". It returns null when nothing matches. A null list or a null name raises an
        /// exception that is logged, and the method then returns null.
        /// </summary>
        private SmPgReportInfo GetReportDetails(string reportName,List<SmPgReportInfo> reportinfoList)
        {
            SmPgReportInfo selectedReportInfo = null;
            try
            {
                if (reportinfoList == null)
                {
                    // Routes a null list into the logging catch below instead of letting the
                    // caller handle an exception.
                    throw new Exception("reportinfoList is null");
                }

                foreach (SmPgReportInfo reportInfo in reportinfoList)
                {
                    string strResource = string.Empty;
                    string strReportFile = string.Empty;
                    string strResult = string.Empty;
                    SMReportUtility.SplitReportPath(reportInfo.Report, out strReportFile, out strResource, out strResult);


                    SplitReportPathObject spliter = new SplitReportPathObject(reportInfo.Report);
                    string strReportName = spliter.reportNameWithoutResult;


                    // Case is ignored by lowering both sides with the current culture's rules.
                    if (strReportName.ToLower() ==  reportName.ToLower())
                    {
                        selectedReportInfo = reportInfo;
                        break;
                    }
                }

                return selectedReportInfo;
            }
            catch (Exception _e)
            {
                LogUtility.WriteLog("GetReportDetails thrown an exception reason = " + _e.Message);
            }
            return selectedReportInfo;
        }

              



        /// <summary>
        /// Resets the selection data, actions pane and popup menu first, so a null report ends with
        /// nothing to act on. For a report, it sets the display name to the stripped report name
        /// and adds one View Report action plus the matching menu entry.
        /// </summary>
        private void AddReportActionItems(SmPgReportInfo pgReportInfo)
        {
            


            this.m_parentView.SelectionData.ActionsPaneItems.Clear();

            this.m_parentView.SelectionData.DisplayName = string.Empty;
            this.m_parentView.SelectionData.EnabledStandardVerbs = StandardVerbs.None;
            this.m_parentView.SelectionData.Clear();

            ClearPopupMenu();


            if (m_parentView == null)
            {
                return;
            }

            if (pgReportInfo == null)
            {
                return;
            }



            string report = pgReportInfo.Report;
            string sResource = string.Empty;
            string sReportFile = string.Empty;
            string sResult = string.Empty;


            int i = 0;
            bool bEnabled = true;


            SMReportUtility.SplitReportPath(report, out sReportFile, out sResource, out sResult);


            SplitReportPathObject spliter = new SplitReportPathObject(report);
            report = spliter.reportNameWithoutResult;



            // pgReportInfo is non-null here, so the display name is always the stripped report
            // name.
            this.m_parentView.SelectionData.DisplayName = pgReportInfo == null ? "" : report;
            this.m_parentView.SelectionData.Update(m_parentView.SelectionData.DisplayName, false, null, null);

            this.m_parentView.SelectionData.EnabledStandardVerbs = StandardVerbs.None;

            if (pgReportInfo == null)
            {
                return;
            }

            Microsoft.ManagementConsole.Action act;



            // The same resource string serves as both the action's display text and its
            // description.
            act = new Microsoft.ManagementConsole.Action(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_VIEW_REPORT), SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_VIEW_REPORT));
            act.ImageIndex = SnapMgrCoreClient.ApplicationImageConstants.ID_VIEW_REPORT;
            m_parentView.SelectionData.ActionsPaneItems.Add(act);
            act.Enabled = true;
            // actionViewReport_Triggered does not read this Tag. It resolves the report again from
            // the focused row of m_view through GetSelectedReport.
            act.Triggered += new Microsoft.ManagementConsole.Action.ActionEventHandler(actionViewReport_Triggered);
            act.Tag = pgReportInfo;


            // The single menu entry takes index 0, and bEnabled is still true here.
            AddMenuItem(i++, SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_VIEW_REPORT), SnapMgrCoreClient.ApplicationImageConstants.ID_VIEW_REPORT, bEnabled);
        }

        /// <summary>
        /// Resolves the focused report of the grid and view tracked in m_grid and m_view. It
        /// returns null if either is unset, if the focused cell is empty, or if the cell value is
        /// not a non-empty string.
        /// </summary>
        private SmPgReportInfo GetSelectedReport()
        {
            SmPgReportInfo reportInfo = null;
            if (m_view == null || m_grid == null)
            {
                return reportInfo;
            }
            object oFocusedItem = m_view.GetRowCellValue(m_view.FocusedRowHandle, m_view.Columns["Report Name"]);
            if (oFocusedItem == null)
            {
                return null;
            }
            string rep = oFocusedItem as string;
            if (string.IsNullOrEmpty(rep))
            {
                return null;
            }
            // m_grid.Tag must hold the List<SmPgReportInfo> behind that grid; otherwise the lookup
            // logs an exception and returns null.
            return GetReportDetails(rep, this.m_grid.Tag as List<SmPgReportInfo>);
        }
        private void actionViewReport_Triggered(object sender, ActionEventArgs e)
        {
            ViewReport();
        }

        private void ViewReport()
        {
            SmPgReportInfo reportInfo = GetSelectedReport();

            if (reportInfo != null)
            {
                // Opens the report modally, with the report type taken from the eType parsed out
                // of the record's path.
                SnapMgrCoreClient.SMReportForm form = new SnapMgrCoreClient.SMReportForm(new SplitReportPathObject(reportInfo.Report).eType, reportInfo);
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Keeps the actions pane in step with the focused row of the failed-jobs view, looking
        /// names up in FailedJobDetailsGrid2.Tag.
        /// </summary>
        private void FailedJobDetailsView2_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            ColumnView gridView = sender as ColumnView;
            object value = gridView.GetRowCellValue
               (e.FocusedRowHandle, gridView.Columns["Report Name"]);
 
           
            // A null cell stays null through this cast and is handled by the emptiness test below.
            string sValue = (string)value;

            // The lookup runs before the emptiness test, so a null name makes GetReportDetails log
            // and return null, which then clears the pane.
            SmPgReportInfo rowSelectResult = GetReportDetails(sValue, this.FailedJobDetailsGrid2.Tag as List<SmPgReportInfo>);

            if (sValue != null && sValue.Length > 0)
            {
                AddReportActionItems(rowSelectResult);
            }
            else
            {
                AddReportActionItems(null);
            }
        }

        /// <summary>
        /// Shows the dashboard settings dialog modally. On OK it retitles the job chart, saves the
        /// settings to SMConfigData and the fields m_RefreshTime and m_Days, restarts the timer and
        /// refreshes.
        /// </summary>
        private void ConfigureRefreshButton_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            SnapMgrCoreClient.SMDashBoardConfigureForm DashBoardConfigureForm = new SnapMgrCoreClient.SMDashBoardConfigureForm();
            
            
            DashBoardConfigureForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            DialogResult dialogResult = DashBoardConfigureForm.ShowDialog();

            if(dialogResult == DialogResult.OK)
              
            {
                if (this.RecentJobChartCtrl.Titles.Count > 0)
                {
                    // "Day" stays singular for one day or fewer; for example, 7 gives "Job History
                    // (7 Days)" and 1 gives "Job History (1 Day)".
                    string strDays = "Day";
                    if (DashBoardConfigureForm.RecentJobHistoryDays > 1)
                    {
                        strDays = "Days";
                    }
                    DevExpress.XtraCharts.ChartTitle header = this.RecentJobChartCtrl.Titles[0];
                    string strTitle = string.Format("Job History ({0} {1})", DashBoardConfigureForm.RecentJobHistoryDays,strDays);
                    header.Text = strTitle;
                }

                SnapMgrHelper.SMConfigData.RecentJobDays = DashBoardConfigureForm.RecentJobHistoryDays;
                SnapMgrHelper.SMConfigData.RefreshDuration = DashBoardConfigureForm.RefreshDuration;
                m_RefreshTime = DashBoardConfigureForm.RefreshDuration;
                m_Days = DashBoardConfigureForm.RecentJobHistoryDays;
                // The timer is stopped before any change, so a refresh duration of 0 leaves
                // automatic refresh off.
                this.m_refreshTimer.Stop(); 
                if (m_RefreshTime != 0)
                {
                    // The duration is treated as minutes and converted to milliseconds; for
                    // example, 5 becomes 300000.
                    m_refreshTimer.Interval = m_RefreshTime * 1000 * 60;
                    m_refreshTimer.Start();
                }

                LazyRefresh();
            }

        }

        private void DashBorardTabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {


            // The Getting Started page hides the refresh-settings group and points both help
            // topics at the getting-started page. Any other page restores the group into
            // SecondaryLayoutGroup at a height of 31 and uses the dashboard help.
            if (e.Page == GettingStartedTagPage)
            {
                this.ConfigureRefreshGroup.HideToCustomization();
                this.m_parentView.SelectionData.HelpTopic = SnapMgrHelper.HelpHelper.TopicPath(SnapMgrHelper.HelpAliases.HELP_ID_WINDOW_GET_STARTED);
                this.m_parentView.ScopeNode.HelpTopic = SnapMgrHelper.HelpHelper.TopicPath(SnapMgrHelper.HelpAliases.HELP_ID_WINDOW_GET_STARTED);

            }
            else
            {
                this.ConfigureRefreshGroup.RestoreFromCustomization(this.SecondaryLayoutGroup);
                this.ConfigureRefreshGroup.Height = 31;
                this.m_parentView.SelectionData.HelpTopic = SnapMgrHelper.HelpHelper.TopicPath(SnapMgrHelper.HelpAliases.HELP_ID_WINDOW_DASHBOARD);
                this.m_parentView.ScopeNode.HelpTopic = SnapMgrHelper.HelpHelper.TopicPath(SnapMgrHelper.HelpAliases.HELP_ID_WINDOW_DASHBOARD);
               
            }
        }


        /// <summary>
        /// Called from outside the UI thread, this re-enters itself on the UI thread through a
        /// blocking Invoke and returns. Only a ResourceEnumOperation whose status is OperationDone
        /// leads to further work.
        /// </summary>
        public void SetOperationStatus(SMOperation op)
        {
            LogManager.Log("SetOperationStatus invoked");
            if (this.InvokeRequired)
            {
                SetOperationStatusDelegate d = new SetOperationStatusDelegate(SetOperationStatus);
                object[] args = { op };
                if (d != null)
                {
                    this.Invoke(d, args);
                    return;
                }
            }


            if (op is ResourceEnumOperation && op.OperationStatus == (SMOperationStatus.OperationDone))
            {
                UpdateResourceData(op as ResourceEnumOperation);
            }


        }



        /// <summary>
        /// Stores the enumerated child objects as the unprotected set and redraws the status chart.
        /// The cast expects a ResourceEnumOperation, which is the only type SetOperationStatus
        /// passes in.
        /// </summary>
        void UpdateResourceData(SMOperation operation)
        {
            LogManager.Log("UpdateResourceData  invoked");

            ResourceEnumOperation resourceDataOperation = (ResourceEnumOperation)operation;



            m_UnprotectedData = resourceDataOperation.SMchildobjects;
            LogManager.Log("No of unprotected resources  " + m_UnprotectedData.Count);



            // The chart reads m_UnprotectedData.Count, so the assignment above has to come first.
            this.UpdateVMStatusChart();
        }

        /// <summary>
        /// Builds a VM Name / Host Name / Type table from m_UnprotectedData, each column a quarter
        /// of the grid width. It then binds the table and empties the selection data and actions
        /// pane.
        /// </summary>
        void UpdateUnprotected()
        {

            

            try
            {
                DataTable dt = new DataTable("Details");

                DataColumn vmName = new DataColumn("VM Name");
                vmName.Caption = "VM Name";
                vmName.ReadOnly = true;
                dt.Columns.Add(vmName);


                DataColumn hostName = new DataColumn("Host Name");
                hostName.Caption = "Host Name";
                hostName.ReadOnly = true;
                dt.Columns.Add(hostName);


                DataColumn appType = new DataColumn("Type");
                appType.Caption = "Type";
                appType.ReadOnly = true;
                dt.Columns.Add(appType);

               

                int width = UnProtectedGridControl.Width;

                //Create the grid the view and populate it
                UnProtectedGridControlView.PopulateColumns(dt);

                GridColumn vmGridColumn = this.UnProtectedGridControlView.Columns["VM Name"];
                vmGridColumn.OptionsColumn.AllowEdit = false;
                vmGridColumn.Width = width / 4;

                GridColumn hostGridColumn = this.UnProtectedGridControlView.Columns["Host Name"];
                hostGridColumn.OptionsColumn.AllowEdit = false;
                hostGridColumn.Width = width / 4;


                GridColumn typeGridColumn = this.UnProtectedGridControlView.Columns["Type"];
                typeGridColumn.OptionsColumn.AllowEdit = false;
                typeGridColumn.Width = width / 4;


                




                foreach (SmObject obj in m_UnprotectedData)
                {
                    // Each entry is read as SmHyperVVM; any other type leaves VM null, and the
                    // exception that follows ends up in the catch below.
                    SmHyperVVM VM = obj as SmHyperVVM;

                    // The Type cell is always the HYPERV_VM constant, whatever the entry.
                    dt.Rows.Add(VM.Name, VM.Host, ApplicationTypeConstants.HYPERV_VM);

                }


                UnProtectedGridControl.DataSource = dt;

                m_parentView.SelectionData.ActionsPaneItems.Clear();
                m_parentView.SelectionData.Clear();

                m_parentView.SelectionData.DisplayName = "";

                m_parentView.SelectionData.EnabledStandardVerbs = StandardVerbs.None;



            }
            catch (Exception _e)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(_e.Message);


            }



        }


        /// <summary>
        /// The progress and message callbacks below are accepted and ignored by this control.
        /// </summary>
        public void RemoveProgressNode(SMOperation op)
        {
        }

        public void AddProgressNode(SMOperation op)
        {
        }

        public void CallbackMessage(SMOperation operation, string sMachineName, string sMessage)
        {
        }

        public void CallbackMessage(SMOperation operation, SmEventMessage eventMessage)
        {
           
        }

        /// <summary>
        /// The settings dialog is constructed only to read its RecentJobHistoryDays and
        /// RefreshDuration into m_Days and m_RefreshTime; it is not displayed here.
        /// </summary>
        private void InitConfigData()
        {
            SnapMgrCoreClient.SMDashBoardConfigureForm DashBoardConfigureForm = new SnapMgrCoreClient.SMDashBoardConfigureForm();


            DashBoardConfigureForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            m_Days = DashBoardConfigureForm.RecentJobHistoryDays;
            m_RefreshTime = DashBoardConfigureForm.RefreshDuration;

            LogUtility.WriteLog("Histroy Days " + m_Days + "  RefreshTime " + m_RefreshTime);
        }

        

        /// <summary>
        /// On OK, the links chosen in the customize dialog are pushed into the hyperlink controls.
        /// </summary>
        private void EditHyperLinks_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            SnapMgrCoreClient.CustomizeHyperLinkForm form = new SnapMgrCoreClient.CustomizeHyperLinkForm();

            if (form.ShowDialog() == DialogResult.OK)
            {
                UpdateHyperLinks(form.DashBoardHyperLink);
            }
        }

        /// <summary>
        /// Copies at most the first six links into HyperLink1 to HyperLink6, using the URL as the
        /// edit value and the name as the caption. With two links, for example, only HyperLink1 and
        /// HyperLink2 change and the other four keep their values. Links past the sixth are
        /// ignored, and a null or empty list changes nothing.
        /// </summary>
        private void UpdateHyperLinks(DashBoardHyperLinkInfo linkInfo)
        {
            if (linkInfo == null || linkInfo.DashBoardHyperLinks.Count == 0)
            {
                return;
            }
            // Count is at least 1 after the guard, so link1 is null only when the list's first
            // element is itself null.
            DashBoardHyperLink link1 = linkInfo.DashBoardHyperLinks.Count >= 1 ? linkInfo.DashBoardHyperLinks[0] : null;
            if (link1 != null)
            {
                this.HyperLink1.EditValue = link1.HyperLink;
                this.HyperLink1.Properties.Caption = link1.Name;
            }


            DashBoardHyperLink link2 = linkInfo.DashBoardHyperLinks.Count >= 2 ? linkInfo.DashBoardHyperLinks[1] : null;
            if (link2 != null)
            {
                this.HyperLink2.EditValue = link2.HyperLink;
                this.HyperLink2.Properties.Caption = link2.Name;
            }

            DashBoardHyperLink link3 = linkInfo.DashBoardHyperLinks.Count >= 3 ? linkInfo.DashBoardHyperLinks[2] : null;
            if (link3 != null)
            {
                this.HyperLink3.EditValue = link3.HyperLink;
                this.HyperLink3.Properties.Caption = link3.Name;
            }

            DashBoardHyperLink link4 = linkInfo.DashBoardHyperLinks.Count >= 4 ? linkInfo.DashBoardHyperLinks[3] : null;
            if (link4 != null)
            {
                this.HyperLink4.EditValue = link4.HyperLink;
                this.HyperLink4.Properties.Caption = link4.Name;
            }

            DashBoardHyperLink link5 = linkInfo.DashBoardHyperLinks.Count >= 5 ? linkInfo.DashBoardHyperLinks[4] : null;
            if (link5 != null)
            {
                this.HyperLink5.EditValue = link5.HyperLink;
                this.HyperLink5.Properties.Caption = link5.Name;
            }

            DashBoardHyperLink link6 = linkInfo.DashBoardHyperLinks.Count >= 6 ? linkInfo.DashBoardHyperLinks[5] : null;
            if (link6 != null)
            {
                this.HyperLink6.EditValue = link6.HyperLink;
                this.HyperLink6.Properties.Caption = link6.Name;
            }
        }

        /// <summary>
        /// Opens the same customize dialog as EditHyperLinks_OpenLink, with the same result on OK.
        /// </summary>
        private void HyperLinkEdit_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            SnapMgrCoreClient.CustomizeHyperLinkForm form = new SnapMgrCoreClient.CustomizeHyperLinkForm();

            if (form.ShowDialog() == DialogResult.OK)
            {
                UpdateHyperLinks(form.DashBoardHyperLink);
            }
        }

        /// <summary>
        /// Binds the first series of the resource chart to a three-row Argument/Value table. The OK
        /// and Failed counts come from FilterVMStatusReports, and a null result counts as 0. For
        /// example, 4 OK, 1 failed and 3 unprotected give the rows (OK,4), (Failed,1) and
        /// (Unprotected,3).
        /// </summary>
        private void UpdateVMStatusChart()
        {
            LogManager.Log("Updating UpdateVMStatusChart ");

            Dictionary<string, SmPgReportInfo> failedReports = FilterVMStatusReports(VMResults._failed);
            int failedCount = failedReports == null ? 0 : failedReports.Count;

            Dictionary<string, SmPgReportInfo> okReports = FilterVMStatusReports(VMResults._ok);
            int okCount = okReports == null ? 0 : okReports.Count;

            DataTable jobsTable = new DataTable("Table1");
            jobsTable.Columns.Add("Argument", typeof(System.String));
            jobsTable.Columns.Add("Value", typeof(System.Int32));

            // Add data rows.
            DataRow datarow = null;
            jobsTable.Rows.Clear();


            datarow = jobsTable.NewRow();
            datarow["Argument"] = "OK";
            datarow["Value"] = okCount;
            jobsTable.Rows.Add(datarow);

            datarow = jobsTable.NewRow();
            datarow["Argument"] = "Failed";
            datarow["Value"] = failedCount;
            jobsTable.Rows.Add(datarow);


            datarow = jobsTable.NewRow();
            datarow["Argument"] = "Unprotected";
            // This count requires m_UnprotectedData to have been set, which UpdateResourceData
            // does before calling here.
            datarow["Value"] = m_UnprotectedData.Count;
            jobsTable.Rows.Add(datarow);

            Series series1 = this.ResourceGroupChartCtrl.Series[0];
            series1.ArgumentDataMember = "Argument";
            series1.ValueScaleType = ScaleType.Numerical;
            series1.ValueDataMembers.AddRange(new string[] { "Value" });

            // Assigning the table as data source makes the series draw one point per row, named by
            // its Argument.
            this.ResourceGroupChartCtrl.Series[0].DataSource = jobsTable;


            LogManager.Log("Updating UpdateVMStatusChart  completed");
        }


    }
}
