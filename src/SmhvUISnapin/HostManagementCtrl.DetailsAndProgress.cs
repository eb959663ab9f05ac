/*
 * Fills the host-management control's detail grids and routes operation status and help requests
 * to or from its protection sub-control. Group details become a two-column key/value table bound
 * to the details grid. VHD details come from a disk list kept in the VHD grid's Tag. Operation
 * status updates are marshalled to the UI thread before they reach the protection group control,
 * and help requests pick a topic from the selected tab page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Microsoft.ManagementConsole;
using GaldaLor.SnapManager;
using SnapMgrCoreClient;
using SnapMgrHelper;


using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using DevExpress.XtraGrid.Views.Grid;




namespace SmhvUISnapin
{
    public partial class HostManagementCtrl : UserControl, IFormViewControl, INonQueueOperation
    {


        /// <summary>
        /// The argument must be an SmMgmtGroup. A failed cast, or any later exception, is swallowed
        /// by the empty catch, and the grid then keeps its previous data source because the binding
        /// happens last.
        /// </summary>
        public void SetGroupDetails(SmObject selectionObject)
        {
            try
            {
                SmMgmtGroup grp = (SmMgmtGroup)selectionObject;

                DataTable dataTableEx = new DataTable("Details");

                DataColumn dc = new DataColumn("Key");
                dc.Caption = "Key";

                dc.ReadOnly = true;
                dataTableEx.Columns.Add(dc);


                DataColumn dc1 = new System.Data.DataColumn("Value");
                dc1.Caption = "Value";

                dc1.ReadOnly = false;
                dataTableEx.Columns.Add(dc1);

                // The width is split one quarter to Key and three quarters to Value with integer
                // division. For example, a width of 802 gives 200 and 601.
                int iWidth = DetailsGrid.Width;


                // The grid columns are generated from the table here so that the lookups by "Key"
                // and "Value" below find them.
                DetailsView.PopulateColumns(dataTableEx);

                GridColumn gc1 = DetailsView.Columns["Key"];
                gc1.OptionsColumn.AllowEdit = false;
                gc1.Width = iWidth / 4;

                GridColumn gc2 = DetailsView.Columns["Value"];
                gc2.OptionsColumn.AllowEdit = true;
                gc2.Width = iWidth * 3 / 4;

                dataTableEx.Rows.Add("Group Name:", grp.Name);

                dataTableEx.Rows.Add("Description:", grp.Description);

                dataTableEx.Rows.Add("Creation Date:", grp.CreationTime.ToString());


                dataTableEx.Rows.Add("Modified Date:", grp.ModificationTime.ToString());

                // The Created By row is added only for a non-empty user name, so the table has
                // either four or five rows.
                if (!string.IsNullOrEmpty(grp.UserName))
                {
                    dataTableEx.Rows.Add("Created By:", grp.UserName.ToString());
                }

                DetailsGrid.DataSource = dataTableEx;
            }
            catch (Exception )
            {
            }

        }
        private void SetVHDDetails()
        {

            // The Tag must hold a List<HyperVVMDisk>. A value of any other type makes the cast
            // throw, and nothing here catches it.
            List<HyperVVMDisk> vhdList = (List<HyperVVMDisk>)VHDDetailsGridCtrl.Tag;
            VHDDetailsGridCtrl.DataSource = new NestedRecords(vhdList);

            // Every master row is collapsed after binding so that the nested disk records start
            // hidden.
            for (int rowHandle = 0;
                rowHandle < VHDDetailsGridView.RowCount; rowHandle++)
            {
                VHDDetailsGridView.CollapseMasterRow(rowHandle);
            }
        }
        // External operation handlers
        public void RemoveProgressNode(SMOperation op)
        {
        }

        public void AddProgressNode(SMOperation op)
        {
        }

        public void SetOperationStatus(SMOperation op)
        {
            // When this is called off the UI thread, it re-invokes itself on the UI thread and
            // returns. If Invoke throws, the exception is swallowed and execution falls through to
            // the direct call on the current thread.
            if (this.InvokeRequired)
            {
                Delegate method = new SetOperationStatusDelegate(this.SetOperationStatus);
                object[] parameters = { op };
                try
                {
                    this.Invoke(method, parameters);
                    return;
                }
                catch (Exception)
                {
                }
            }
            // The "as" cast passes null when op is not a ResourceEnumOperation.
            managementGroupCtrlProtection.ProtectionGroupCtrl.SetOperationStatus(op as ResourceEnumOperation);
        }

        private void PolicyListGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {

        }

        /// <summary>
        /// True shows the focused-row appearance and hides the focused-cell and hide-selection
        /// appearances. False turns all three off. Both modes keep the row focus rectangle.
        /// </summary>
        private void SetPolicyListView(bool bMode)
        {
            if (bMode)
            {

                PolicyListGridView.OptionsSelection.EnableAppearanceFocusedCell = !bMode;
                PolicyListGridView.OptionsSelection.EnableAppearanceFocusedRow = bMode;
                PolicyListGridView.OptionsSelection.EnableAppearanceHideSelection = !bMode;

                PolicyListGridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            }
            else
            {
                PolicyListGridView.OptionsSelection.EnableAppearanceFocusedCell = bMode;
                PolicyListGridView.OptionsSelection.EnableAppearanceFocusedRow = bMode;
                PolicyListGridView.OptionsSelection.EnableAppearanceHideSelection = bMode;
                PolicyListGridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            }

        }

        private void managementGroupCtrl1_Load(object sender, EventArgs e)
        {

        }

        private void managementGroupCtrlProtection_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            int tabIndex = managementGroupCtrlProtection.ManagementGroupTabControl.SelectedTabPageIndex;

            // Tab 0 opens the datasets help topic. Any other index, including 1, opens the hosts
            // topic.
            switch (tabIndex)
            {
                case 0:
                {
                    HelpHelper.ShowHelp(HelpAliases.HELP_ID_WINDOW_PROTECTION_DATASETS);
                }
                break;
                case 1:
                default:
                {
                    HelpHelper.ShowHelp(HelpAliases.HELP_ID_WINDOW_PROTECTION_HOSTS);
                }
                break;
            }
        }

        /// <summary>
        /// The designer components container is released only when disposing is true, and only
        /// before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
