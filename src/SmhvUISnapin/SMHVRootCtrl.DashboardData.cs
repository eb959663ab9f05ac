/*
 * Drives the dashboard half of the root control: it pulls report data from the local SnapManager
 * server into cached fields and shows it in charts and detail grids. RefreshData takes m_Lock and
 * calls RefreshDashboard, which checks report settings, subscribes hosts once, and either fills
 * the four report caches or clears them and the grids when no host is tracked. Chart selection
 * handlers call ApplySelection, which hides every detail grid and shows one, filled by a setter
 * from those caches. Each setter builds a DataTable, keeps the backing report list in the grid's
 * Tag, and refreshes the action items for the focused row. The focus handlers later use that Tag
 * list to map a displayed report name back to its report object, so a grid must be filled before
 * its row handlers can find anything.
 */
using System.Collections.Generic;
using System.Data;
using GaldaLor.SnapManager;
using Microsoft.ManagementConsole;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraCharts;
using System.ComponentModel;


namespace SmhvUISnapin
{
    public partial class SMHVRootCtrl : System.Windows.Forms.UserControl, IFormViewControl, INonQueueOperation
    {
        /// <summary>
        /// Rebuilds the cached dashboard data; it does not catch exceptions itself, so any failure
        /// here reaches the catch in RefreshData.
        /// </summary>
        private void RefreshDashboard()
        {
            // Paired with EndUpdateDashboard in the finally block, so the dashboard leaves update
            // mode even when a step below throws.
            BeginUpdateDashboard();
            try
            {
            // Set Unprotected Resources
            GetUnProtectedResources();   
            // Validate if Report setting correct
            SnapMgrCoreClient.ValidateReportSettings validate = new SnapMgrCoreClient.ValidateReportSettings(new SnapManagerServer(PortConstants.LOCALHOST , PortHelper.GetPortHelper().GetPort (PortConstants.LOCALHOST)));
            // A failed validation only records the dashboard error; the refresh still goes on to
            // subscribe hosts and fetch reports.
            if (validate.Execute() == false )
            {
                SetDashBoardError(validate.ValidateResult );
            }
            // Subscibe to Hosts

            if (bSubscribeHosts == false)
            {
                // Host subscription happens once per control; the flag is set only after the call
                // returns, so if SubscribeHostsManaged throws, the next refresh tries again.
                SubscribeHostsManaged();
                bSubscribeHosts = true;
            }
           
            // Reports are fetched only when at least one host is tracked; with none, every cache
            // is nulled so that later calls to ApplySelection hand null to the setters, which then
            // clear their grids.
            if ( HostSubscribeTracker.GetHostSubscribeTracker().HostList.Count > 0)
            {
                // Get Job Report Details
                m_RecentFailedReportInfo = GetRecentReports(ReportFileTypes._failed);
                // Each call is a separate request to the local server, filtered by result type and
                // limited to the last m_Days days.
                m_RecentSuccessReportInfo = GetRecentReports(ReportFileTypes._ok);
                m_RecentRunningReportInfo = GetRecentReports(ReportFileTypes._running);
                // VM status reports are not limited by m_Days; they are the detailed backup
                // reports used later by FilterVMStatusReports.
                m_VMdReportInfo = GetVMStatusReports();
            }
            else
            {
                // Clear all cached reports
                m_RecentFailedReportInfo = null;
                m_RecentSuccessReportInfo = null;
                m_RecentRunningReportInfo = null;
                m_VMdReportInfo = null;
                // Unbinding the grids keeps them from showing rows from the last refresh while the
                // caches are empty.
                UnProtectedGridControl.DataSource = null;
                FailedJobDetailsGrid2.DataSource = null;
                SuccessJobDetailsGrid2.DataSource = null;
                RunningJobDetailsGrid2.DataSource = null;
            }        
            }
            finally
            {
                EndUpdateDashboard();
            }
        }
        /// <summary>
        /// Serializes refreshes with m_Lock, so two callers cannot fill or clear the caches at
        /// once, and turns any exception into an SmFault that is only logged, never rethrown.
        /// </summary>
        private void RefreshData()
        {
            // Get all hosts & resource groups
            lock (m_Lock)
            {
                try
                {
                    RefreshDashboard();
                }
                catch ( System.Exception ex )
                {
                    SmFault fault;
                    fault = SnapMgrHelper.SmExceptionHandler.ProcessError(ex);
                    LogUtility.WriteLog(string.Format("RefreshData returned an error = {0}", fault.Message));
                }
            }
        }

        /// <summary>
        /// Each tick goes through LazyRefresh instead of refreshing the dashboard directly.
        /// </summary>
        private void timer_Tick(object sender, System.EventArgs e)
        {
            LazyRefresh();
        }
        
        /// <summary>
        /// Draws a message in the unprotected-resources grid when it has no rows, through the
        /// shared SetEmptyForeGround helper.
        /// </summary>
        private void UnProtectedGridControlView_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            string Text = "There are no virtual machines which are unprotected at this time..";
            DevExpress.XtraGrid.Views.Base.ColumnView view = sender as DevExpress.XtraGrid.Views.Base.ColumnView;
            SetEmptyForeGround(view, e, Text);
        }
        /// <summary>
        /// Looks up the report behind the newly focused row by its Report Name cell in the list
        /// kept in the running grid's Tag; an empty or missing name gives the placeholder action
        /// items instead.
        /// </summary>
        private void RunningJobDetailsView2_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Base.ColumnView view = sender as DevExpress.XtraGrid.Views.Base.ColumnView;
            object obj = view.GetRowCellValue(e.FocusedRowHandle, view.Columns["Report Name"]);
            string ReportName = (string)obj;
            SmPgReportInfo reportInfo = GetReportDetails (ReportName , RunningJobDetailsGrid2.Tag as List <SmPgReportInfo> );
            if (ReportName != null && ReportName.Length > 0)
            {
                AddReportActionItems(reportInfo);
            }
            else
            {
                // Add Dummy Items
                AddReportActionItems (null );
            }
        }

        /// <summary>
        /// Same lookup as the running-job handler, but against the list in the success grid's Tag.
        /// </summary>
        private void SuccessJobDetailsView2_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Base.ColumnView view = sender as DevExpress.XtraGrid.Views.Base.ColumnView;
            object obj = view.GetRowCellValue(e.FocusedRowHandle, view.Columns["Report Name"]);
            string ReportName = (string)obj;
            SmPgReportInfo reportInfo = GetReportDetails(ReportName, SuccessJobDetailsGrid2.Tag as List<SmPgReportInfo>);
            if (ReportName != null && ReportName.Length > 0)
            {
                AddReportActionItems(reportInfo);
            }
            else
            {
                // Add Dummy Items
                AddReportActionItems(null);
            }
        }

        private void CancelledJobDetailsView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {

        }

        private void RunningJobDetailsView2_DoubleClick(object sender, System.EventArgs e)
        {
  

        }

        /// <summary>
        /// Colors resource chart points by their exact argument text, with no trimming: OK green,
        /// Failed red, Unprotected blue; any other argument keeps the chart's default color.
        /// </summary>
        private void ResourceGroupChartCtrl_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
        {
            if (e.SeriesPoint.Argument == "OK")
            {
                e.SeriesDrawOptions.Color =  System.Drawing.Color.Green ;
                return;
            }
            if (e.SeriesPoint.Argument == "Failed")
            {
                e.SeriesDrawOptions.Color =  System.Drawing.Color.Red;
                return;
            }
            if (e.SeriesPoint.Argument == "Unprotected")
            {
                e.SeriesDrawOptions.Color = System.Drawing.Color.Blue;
                return;
            }
        }

        /// <summary>
        /// Unlike the resource chart, the argument is trimmed first, so a label such as "Failed "
        /// still matches and is drawn red; Running is yellow and Completed green.
        /// </summary>
        private void RecentJobChartControl_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
        {
            string strArg = e.SeriesPoint.Argument;
            strArg = strArg.Trim();
            if (strArg == "Running")
            {
                e.SeriesDrawOptions.Color = System.Drawing.Color.Yellow;
                return;
            }
            if (strArg == "Failed")
            {
                e.SeriesDrawOptions.Color = System.Drawing.Color.Red;
                return;
            }
            if (strArg == "Completed")
            {
                e.SeriesDrawOptions.Color = System.Drawing.Color.Green;
                return;
            }

        }

        /// <summary>
        /// Empty-grid message for the cancelled jobs grid, drawn through the same helper as the
        /// other grids.
        /// </summary>
        private void CancelledJobDetailsView_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            string Text = "There are no records available at this time";
            DevExpress.XtraGrid.Views.Base.ColumnView view = sender as DevExpress.XtraGrid.Views.Base.ColumnView;
            SetEmptyForeGround(view, e, Text);
        }

        private void SuccessJobDetailsView2_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            string Text = "There are no records available at this time";
            DevExpress.XtraGrid.Views.Base.ColumnView view = sender as DevExpress.XtraGrid.Views.Base.ColumnView;
            SetEmptyForeGround(view, e, Text);
        }

        private void RunningJobDetailsView2_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            string Text = "There are no records available this time";
            DevExpress.XtraGrid.Views.Base.ColumnView view = sender as DevExpress.XtraGrid.Views.Base.ColumnView;
            SetEmptyForeGround(view, e, Text);
        }

        /// <summary>
        /// Responds only to clicks on a series point; clicks on anything else in the chart give no
        /// SeriesPoint and are ignored.
        /// </summary>
        private void RecentJobChartCtrl_ObjectSelected(object sender, DevExpress.XtraCharts.HotTrackEventArgs e)
        {
            // Get Series Point
            DevExpress.XtraCharts.SeriesPoint  point = e.AdditionalObject as DevExpress.XtraCharts.SeriesPoint;
            if (point == null)
            {
                // We are not concerned
                return;
            }
            Series series = (Series)e.Object;

            // Runtime selection on the other chart, ResourceGroupChartCtrl, is switched off and
            // back on before the recent-job selection is applied, so that chart stays selectable.
            this.ResourceGroupChartCtrl.RuntimeSelection = false;
            this.ResourceGroupChartCtrl.RuntimeSelection = true;
            // The point's argument (Failed, Running or Completed) picks which detail grid
            // ApplySelection shows.
            this.ApplySelection(ChartType.RecentJobView, point.Argument);
            
        }

        /// <summary>
        /// Sets a grid view to read only, with columns that can't be moved or filtered, alternating
        /// even and odd row styling, and no highlight on the focused cell.
        /// </summary>
        private void SetGridViewAppearance(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            view.OptionsCustomization.AllowColumnMoving = false;
            view.OptionsCustomization.AllowFilter = false;
            view.OptionsView.EnableAppearanceEvenRow = true;
            view.OptionsView.EnableAppearanceOddRow = true;
            view.OptionsSelection.EnableAppearanceFocusedCell = false;
            view.OptionsBehavior.Editable = false;
        }

        /// <summary>
        /// Shows the detail grid that matches the chosen chart and point label after hiding all
        /// grids and the start label; m_view and m_grid are reset to null first and set only for
        /// Failed, Running, Completed or OK, so the unprotected view and any unmatched label leave
        /// them null.
        /// </summary>
        private void ApplySelection(ChartType chartype, string selectionObject)
        {
            // Trimming lets chart labels with padding, such as " Running ", match the exact
            // strings below.
            selectionObject = selectionObject.Trim();
            this.RunningJobDetailsGrid2.Visible = false;
            this.FailedJobDetailsGrid2.Visible = false;
            this.SuccessJobDetailsGrid2.Visible = false;
            this.UnProtectedGridControl.Visible = false;
            this.CancelledJobDetailsGrid2.Visible = false;
            this.StartLabelMessage.Visible = false;
            m_view = null;
            m_grid = null;
            // The recent-job chart reads the cached report lists directly; a label other than
            // Failed, Running or Completed leaves every grid hidden.
            if (chartype == ChartType.RecentJobView)
            {
                if (selectionObject == "Failed")
                {
                    this.BottomDetailGroup.Text = "Failed Job Details";
                    this.FailedJobDetailsGrid2.Visible = true;
                    this.SetFailedReportData(m_RecentFailedReportInfo);
                    m_view = this.FailedJobDetailsView2;
                    m_grid = this.FailedJobDetailsGrid2;
                    return;
                }
                if (selectionObject == "Running")
                {
                    this.BottomDetailGroup.Text = "Running Job Details";
                    this.RunningJobDetailsGrid2.Visible = true;
                    this.SetRunningDetails(m_RecentRunningReportInfo);
                    m_view = this.RunningJobDetailsView2;
                    m_grid = this.RunningJobDetailsGrid2;
                    return;
                }
                if (selectionObject == "Completed")
                {
                    this.BottomDetailGroup.Text = "Completed Job Details";
                    this.SuccessJobDetailsGrid2.Visible = true;
                    this.SetSuccessReportData(m_RecentSuccessReportInfo);
                    m_view = this.SuccessJobDetailsView2;
                    m_grid = this.SuccessJobDetailsGrid2;
                    return;
                }
            }
            else if ( chartype == ChartType.ResourceView)
            {
                if (selectionObject == "Failed")
                {
                    this.BottomDetailGroup.Text = "Failed Job Details";
                    this.FailedJobDetailsGrid2.Visible = true;
                    this.SetFailedResourceReportData(this.FilterVMStatusReports(VMResults._failed));
                    m_view = this.FailedJobDetailsView2;
                    m_grid = this.FailedJobDetailsGrid2;
                    return;
                }
                if (selectionObject == "OK")
                {
                    this.BottomDetailGroup.Text = "Completed Job Details";
                    this.SuccessJobDetailsGrid2.Visible = true;
                    m_view = this.SuccessJobDetailsView2;
                    m_grid = this.SuccessJobDetailsGrid2;
                    this.SetSuccessResourceReportData(this.FilterVMStatusReports(VMResults._ok));
                    return;
                }
                else  
                {
                    // Unprotected Resources
                    this.BottomDetailGroup.Text = "Unprotected Resources";
                    // Fill docking makes the unprotected grid take the whole detail area whenever
                    // it is shown.
                    this.UnProtectedGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.UnProtectedGridControl.Visible = true;
                    UpdateUnprotected();
                }     
            }
        }

    
        #region Reports
        /// <summary>
        /// Fetches detailed backup reports from the local server and leaves out reports whose path
        /// ends in running.txt, compared in lower case, so only finished runs feed the VM status
        /// view. Failures and exceptions are logged and give an empty or partial list, never null.
        /// </summary>
        private List<GaldaLor.SnapManager.SmPgReportInfo> GetVMStatusReports()
        {
            List<GaldaLor.SnapManager.SmPgReportInfo> vmreports = new List<GaldaLor.SnapManager.SmPgReportInfo>();
            SnapMgrCoreClient.SMReportsEnumCommand cmd = new SnapMgrCoreClient.SMReportsEnumCommand (new SnapManagerServer (PortConstants.LOCALHOST , PortHelper.GetPortHelper().GetPort (PortConstants.LOCALHOST )));
            try
            {
                cmd.reportType = SmOpTypes._backup ;
                cmd.bDetailedReport = true;
              
                if (cmd.Execute())
                {
                    if (cmd.reportInfo != null)
                    {
                        if (cmd.reportInfo.Reports != null)
                        {
                            foreach (GaldaLor.SnapManager.SmPgReportInfo info in cmd.reportInfo.Reports)
                            {
                                // Exclude running one
                                if (!info.Report.ToLower().EndsWith("running.txt"))
                                {
                                    vmreports.Add(info);
                                }
                            }
                        }
                    }
                }
                else
                {
                    LogUtility.WriteLog("GetReports failed ");
                }
            }
            catch ( System.Exception ex)
            {
                LogUtility.WriteLog(string.Format("GetVMStatusReports returned an error = {0}", ex.Message));
            }
            return vmreports;
        }



        /// <summary>
        /// Fetches all report types for the last m_Days days with the given result type; it returns
        /// an empty list, never null, when the command fails, when it returns no reports, or when
        /// it throws.
        /// </summary>
        private List<GaldaLor.SnapManager.SmPgReportInfo> GetRecentReports(string resulttype)
        {
            List<GaldaLor.SnapManager.SmPgReportInfo> reports = new List<GaldaLor.SnapManager.SmPgReportInfo>();
            SnapMgrCoreClient.SMReportsEnumCommand cmd = new SnapMgrCoreClient.SMReportsEnumCommand(new SnapManagerServer(PortConstants.LOCALHOST , PortHelper.GetPortHelper().GetPort (PortConstants.LOCALHOST )));
            try
            {
                cmd.reportType = SmOpTypes._allreports;
                cmd.days = m_Days;
                cmd.resultType = resulttype;
                if (cmd.Execute())
                {
                    if (cmd.reportInfo != null)
                    {
                        if (cmd.reportInfo.Reports != null)
                        {
                            foreach (GaldaLor.SnapManager.SmPgReportInfo info in cmd.reportInfo.Reports)
                            {
                                reports.Add(info);
                            }
                        }
                    }
                }
                else
                {
                    // Verify report locations.
                    SetDashBoardError(cmd.ErrorMessage);
                    LogUtility.WriteLog("GetReports failed ");

                }
            }
            catch (System.Exception)
            {
            }
            return reports;
        }
        #endregion

        #region Report Setters
        /// <summary>
        /// Fills the failed grid with one row per VM from the filtered VM status reports: the VM
        /// name (or its id when the name is empty) and the report name without its result part. A
        /// null input only unbinds the grid, and any exception is shown in a message box.
        /// </summary>
        private void SetFailedResourceReportData(Dictionary<string, SmPgReportInfo> masterReport)
        {
            if (masterReport == null)
            {
                this.FailedJobDetailsGrid2.DataSource = null;
                return;
            }
            try
            {
                DataTable dt = new DataTable("Details");
                DataColumn column = new DataColumn("VM Name");
                column.Caption = "VM Name";
                column.ReadOnly = true;
                dt.Columns.Add(column);

                column = new DataColumn("Report Name");
                column.Caption = "Report Name";
                column.ReadOnly = true;
                dt.Columns.Add(column);
                // The grid's width is split as one quarter for VM Name and three quarters for
                // Report Name; for example, a width of 800 gives 200 and 600.
                int avgcolwidth = this.FailedJobDetailsGrid2.Width;

                this.FailedJobDetailsView2.PopulateColumns(dt);
                DevExpress.XtraGrid.Columns.GridColumn firstCol = FailedJobDetailsView2.Columns["VM Name"];
                firstCol.OptionsColumn.AllowEdit = false;
                firstCol.Width = avgcolwidth / 4;
                FailedJobDetailsView2.PopulateColumns(dt);
                DevExpress.XtraGrid.Columns.GridColumn secondCol = FailedJobDetailsView2.Columns["Report Name"];
                secondCol.OptionsColumn.AllowEdit = false;
                secondCol.Width = 3 * avgcolwidth / 4;
                
                imageCombo.Items.Clear();
                List<SmPgReportInfo> reportData = new List<SmPgReportInfo>();
                // Rows follow the dictionary's enumeration order, and reportData is filled in that
                // same order so the Tag list matches the rows.
                foreach( KeyValuePair <string , SmPgReportInfo> kvalue in masterReport)
                {
                    SmPgReportInfo info = kvalue.Value;
                    string reportname = info.Report;
                    string reportdir = string.Empty;
                    string filename = string.Empty;
                    string filetype = string.Empty;
                    reportData.Add(kvalue.Value);
                    SMReportUtility.SplitReportPath(reportname, out reportdir, out filename, out filetype);
                    SplitReportPathObject splitreport = new SplitReportPathObject(reportname);
                    
                    DevExpress.XtraEditors.Controls.ImageComboBoxItem BoundItem = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                        splitreport.reportNameWithoutResult, splitreport.reportNameWithoutResult, 2);
                    imageCombo.Items.Add(BoundItem);

                    imageCombo.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
                    firstCol.ColumnEdit = imageCombo;
                    firstCol.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;



                    // The dictionary key is what FilterVMStatusReports chose as the VM's display
                    // name.
                    dt.Rows.Add(new object[] {kvalue.Key ,splitreport.reportNameWithoutResult});
                }

                // The Tag holds the report objects so that GetReportDetails can later map a
                // displayed report name back to its SmPgReportInfo.
                this.FailedJobDetailsGrid2.Tag = reportData;
                this.FailedJobDetailsGrid2.DataSource=  dt;
                // Get report info for the selected object
                object obj = FailedJobDetailsView2.GetRowCellValue(FailedJobDetailsView2.FocusedRowHandle, secondCol);
                string ReportName = string.Empty;
                if (obj   != null)
                {
                    ReportName = obj.ToString();
                }
                if (ReportName != null && ReportName.Length > 0)
                {
                    GaldaLor.SnapManager.SmPgReportInfo reportInfo = GetReportDetails(ReportName, this.FailedJobDetailsGrid2.Tag as List<SmPgReportInfo>);
                    AddReportActionItems(reportInfo);
                }
                else
                {
                    // Add Dummy Items
                    AddReportActionItems(null);
                }
                return;
            }
            catch (System.Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
            }
 
        }
        /// <summary>
        /// Fills the failed grid with one Report Name column from a plain report list; the list
        /// itself, not a copy built here, goes into the grid's Tag. A null list only unbinds the
        /// grid.
        /// </summary>
        private void SetFailedReportData(List<SmPgReportInfo> masterReport)
        {
            if (masterReport == null)
            {
                this.FailedJobDetailsGrid2.DataSource = null;
                return;
            }
            try
            {
                DataTable dt = new DataTable("Details");
                
                DataColumn column = new DataColumn("Report Name");
                column.Caption = "Report Name";
                column.ReadOnly = true;
                dt.Columns.Add(column);
                int colwidth = this.FailedJobDetailsGrid2.Width;

                this.FailedJobDetailsView2.PopulateColumns(dt);
                DevExpress.XtraGrid.Columns.GridColumn firstCol = FailedJobDetailsView2.Columns["Report Name"];
                firstCol.OptionsColumn.AllowEdit = false;
                firstCol.Width = colwidth / 4;

                imageCombo.Items.Clear();
                foreach (SmPgReportInfo info in masterReport)
                {

                    string reportname = info.Report;
                    string reportdir = string.Empty;
                    string filename = string.Empty;
                    string filetype = string.Empty;
                    SMReportUtility.SplitReportPath(reportname, out reportdir, out filename, out filetype);
                    SplitReportPathObject splitreport = new SplitReportPathObject(reportname);

                    DevExpress.XtraEditors.Controls.ImageComboBoxItem BoundItem = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                        splitreport.reportNameWithoutResult, splitreport.reportNameWithoutResult, 2);
                    imageCombo.Items.Add(BoundItem);

                    imageCombo.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
                    firstCol.ColumnEdit = imageCombo;
                    firstCol.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;



                    // Each row holds only the report name without its result part, which is also
                    // the name GetReportDetails is later given.
                    dt.Rows.Add(new object[] { splitreport.reportNameWithoutResult });
                }

                this.FailedJobDetailsGrid2.Tag = masterReport;
                this.FailedJobDetailsGrid2.DataSource = dt;
                // Get report info for the selected object
                object obj = FailedJobDetailsView2.GetRowCellValue(FailedJobDetailsView2.FocusedRowHandle, firstCol);
                string ReportName = string.Empty;
                if (obj != null)
                {
                    ReportName = obj.ToString();
                }
                if (ReportName != null && ReportName.Length > 0)
                {
                    GaldaLor.SnapManager.SmPgReportInfo reportInfo = GetReportDetails(ReportName , this.FailedJobDetailsGrid2.Tag as List <SmPgReportInfo>);
                    AddReportActionItems(reportInfo);
                }
                else
                {
                    // Add Dummy Items
                    AddReportActionItems(null);
                }
                return;
            }
            catch (System.Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Reduces the cached VM status reports to the latest status per VM id and keeps only the
        /// VMs whose latest status equals VMresulttype. It returns null when no VM reports are
        /// cached, and an empty dictionary when nothing matches.
        /// </summary>
        private Dictionary<string, SmPgReportInfo> FilterVMStatusReports(string VMresulttype)
        {
            if (m_VMdReportInfo == null)
            {
                return null;
            }
            Dictionary<string, tempdatast> dictionaryReports = new Dictionary<string, tempdatast>();
            foreach (SmPgReportInfo info in m_VMdReportInfo)
            {
                foreach (SmReport srinfo in info.HostReports)
                {
                    if (srinfo.VMReportStatus != null)
                    {
                        foreach (SmVMReportStatus status in srinfo.VMReportStatus)
                        {
                            // The first report seen for a VM id is stored as is; later reports
                            // replace it only when their path parses to a strictly later dtTime,
                            // so on equal times the earlier one stays.
                            if (!dictionaryReports.ContainsKey(status.VMId))
                            {
                                dictionaryReports.Add(status.VMId, new tempdatast(status.VMName , status.ReportStatus,info));
                            }
                            else
                            {

                                SplitReportPathObject newObj = new SplitReportPathObject(info.Report);
                                SplitReportPathObject oldObj = new SplitReportPathObject(dictionaryReports[status.VMId].Reportata.Report);
                                // For example, if VM id A is Failed in a 10:00 report and OK in an
                                // 11:00 report, A ends up OK, and a request for failed results
                                // leaves A out.
                                if (newObj.dtTime > oldObj.dtTime)
                                {
                                    // Push new info
                                    dictionaryReports[status.VMId].Reportata = info;
                                    dictionaryReports[status.VMId].result = status.ReportStatus ;
                                }
                            }
                        }
                    }
                }
            }
            {
                Dictionary<string, SmPgReportInfo> tempobjs = new Dictionary<string, SmPgReportInfo>();

                foreach (KeyValuePair<string, tempdatast> newobj in dictionaryReports)
                {
                    // The result key is the VM name, or the VM id when the name is empty; when two
                    // VM ids share a name, only the first one enumerated is kept.
                    if ((newobj.Value.result == VMresulttype) && (!tempobjs.ContainsKey(newobj.Value.VMname )))
                    {
                        tempobjs.Add((newobj.Value.VMname == "" ?  newobj.Key : newobj.Value.VMname ), newobj.Value.Reportata);
                    }
                }
                return tempobjs;
            }

        }
        /// <summary>
        /// Success-grid counterpart of SetFailedResourceReportData: it builds the same VM Name and
        /// Report Name table with the same quarter and three-quarter widths, stores the matching
        /// report list in the success grid's Tag, and refreshes the action items for the focused
        /// row. A null input only unbinds the grid.
        /// </summary>
        private void SetSuccessResourceReportData(Dictionary<string, SmPgReportInfo> masterReport)
        {
            if (masterReport == null)
            {
                this.SuccessJobDetailsGrid2.DataSource = null;
                return;
            }
            try
            {
                DataTable dt = new DataTable("Details");
                DataColumn column = new DataColumn("VM Name");
                column.Caption = "VM Name";
                column.ReadOnly = true;
                dt.Columns.Add(column);

                column = new DataColumn("Report Name");
                column.Caption = "Report Name";
                column.ReadOnly = true;
                dt.Columns.Add(column);
                int avgcolwidth = this.SuccessJobDetailsGrid2.Width;

                this.SuccessJobDetailsView2.PopulateColumns(dt);
                DevExpress.XtraGrid.Columns.GridColumn firstCol = SuccessJobDetailsView2.Columns["VM Name"];
                firstCol.OptionsColumn.AllowEdit = false;
                firstCol.Width = avgcolwidth / 4;
                SuccessJobDetailsView2.PopulateColumns(dt);
                DevExpress.XtraGrid.Columns.GridColumn secondCol = SuccessJobDetailsView2.Columns["Report Name"];
                secondCol.OptionsColumn.AllowEdit = false;
                secondCol.Width = 3 * avgcolwidth / 4;

                imageCombo.Items.Clear();
                List<SmPgReportInfo> reportData = new List<SmPgReportInfo>();
                foreach (KeyValuePair<string, SmPgReportInfo> kvalue in masterReport)
                {
                    SmPgReportInfo info = kvalue.Value;
                    string reportname = info.Report;
                    string reportdir = string.Empty;
                    string filename = string.Empty;
                    string filetype = string.Empty;
                    reportData.Add(kvalue.Value);
                    SMReportUtility.SplitReportPath(reportname, out reportdir, out filename, out filetype);
                    SplitReportPathObject splitreport = new SplitReportPathObject(reportname);

                    DevExpress.XtraEditors.Controls.ImageComboBoxItem BoundItem = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                        splitreport.reportNameWithoutResult, splitreport.reportNameWithoutResult, 2);
                    imageCombo.Items.Add(BoundItem);

                    imageCombo.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
                    firstCol.ColumnEdit = imageCombo;
                    firstCol.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;



                    // Rows and reportData are filled in the same dictionary order, so each row's
                    // report can be found in the Tag list by name.
                    dt.Rows.Add(new object[] { kvalue.Key, splitreport.reportNameWithoutResult });
                }
                this.SuccessJobDetailsGrid2.Tag = reportData;
                this.SuccessJobDetailsGrid2.DataSource = dt;
                // Get report info for the selected object
                object obj = SuccessJobDetailsView2.GetRowCellValue(SuccessJobDetailsView2.FocusedRowHandle, secondCol);
                string ReportName = string.Empty;
                if (obj != null)
                {
                    ReportName = obj.ToString();
                }
                if (ReportName != null && ReportName.Length > 0)
                {
                    GaldaLor.SnapManager.SmPgReportInfo reportInfo =  GetReportDetails(ReportName, this.SuccessJobDetailsGrid2.Tag as List<SmPgReportInfo>);
                    AddReportActionItems(reportInfo);
                }
                else
                {
                    // Add Dummy Items
                    AddReportActionItems(null);
                }
                return;
            }
            catch (System.Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
            }
        }

        #endregion
    }
}
