/*
 * A confirmation dialog that asks whether to delete a backup for the selected VM only or for every
 * VM that was in its dataset when the backup was made. The constructor stores the VM, the backup
 * and its parent, reads the dataset name from the backup metadata, and writes that name into the
 * labels. It enables the all-VMs choice only when a dataset applies, then fills a grid of the
 * other VMs that share the backup. Those rows come from the backup's own VM list, matched against
 * the VM details reported by the VM's host. Callers read the chosen option and the row count
 * through the two public getters.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using GaldaLor.SnapManager;
using System.Management.Automation;
using System.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Data;
using SnapDrive.Nsf.Interfaces;
using SnapMgrHelper;
using SnapMgrCoreResource;

namespace SnapMgrCoreClient
{
    public partial class BackupDeleteForm : XtraForm
    {
        int itemCount;

        public SmObject smob { get; set; }

        public SmBackup smbk { get; set; }

        public SmObject par { get; set; }

        public BackupDeleteForm(SmObject smo, SmBackup smb, SmObject parent)
        {
            // smbk must be set before GetDatasetName runs, because that method reads the backup's
            // metadata.
            this.smob = smo;
            this.smbk = smb;
            this.par = parent;
            string dataSetName = GetDatasetName();
            InitializeComponent();
           

            SingleVMMessageLabel.Text = "Only the backup for the selected VM will be deleted; no other VM backups will be affected."; 
            // With no dataset name in the metadata, the name is empty and the label text shows ''.
            AllVMsMessageLabel.Text = "This option deletes backups for all the VMs that were part of '" + dataSetName + "' when the backup was created. Backups for any VMs added to the dataset after the backup was created will not be impacted.";
            AllVMs.Text = "&Delete the backup for all the VMs in the Dataset" + " '" + dataSetName + "'" ;
            this.StartPosition = FormStartPosition.CenterScreen;

            PopulateData();

            // The host is queried here, inside the constructor, so a failure shows a message box
            // before the dialog appears.
            this.SetAffectedComGrid(smbk);

            // These settings run after the designer setup and override it, for example switching
            // the focus rectangle from CellFocus to RowFocus.
            affectedcomgridView.OptionsView.EnableAppearanceEvenRow = true;
            affectedcomgridView.OptionsView.EnableAppearanceOddRow = true;
            affectedcomgridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            affectedcomgridView.OptionsSelection.EnableAppearanceHideSelection = false;
            affectedcomgridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            affectedcomgridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            affectedcomgridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            affectedcomgridView.OptionsSelection.MultiSelect = true;
            affectedcomgridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            affectedcomgridView.OptionsSelection.InvertSelection = true;

            this.affectedcomgridView.CustomDrawEmptyForeground += this.affectedcomgridView_CustomDrawEmptyForeground;
        }
        /// <summary>
        /// Returns the pg_name metadata value, or an empty string when the typed lookup for that
        /// key returns null.
        /// </summary>
        private string GetDatasetName()
        {
            string name = "";
                if (smbk.Metadata[SmBackupMetadata.pg_name, Types._str] != null)
                {
                    name = smbk.Metadata[SmBackupMetadata.pg_name].Value;
                }
                return name;
        }
        /// <summary>
        /// The message is drawn only when the view's source is not a DataView or has no rows;
        /// otherwise an empty string is drawn.
        /// </summary>
        private void affectedcomgridView_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
        {
            string txt = "";

            ColumnView v = sender as ColumnView;
            DataView data = v.DataSource as DataView;

            if (data == null || data.Count == 0)
                txt = "There are no components which share the selected backup volumes";

            Font f = new Font("Tahoma", 8.25f, FontStyle.Regular); ;
            // Insets the text from the view's bounds: for bounds at (0,0) sized 475×100, the text
            // box is at (10,20) sized 470×95.
            Rectangle r = new Rectangle(e.Bounds.Left + 10, e.Bounds.Top + 20, e.Bounds.Width - 5, e.Bounds.Height - 5);
            e.Graphics.DrawString(txt, f, Brushes.Gray, r);
        }

        private void ProtectionGroupCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A VM outside any dataset has no dataset backup to delete with it, so only the
        /// single-VM choice is offered then.
        /// </summary>
        private void PopulateData()
        {
            bool inDataset = par != null && par.Name != MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP;
            AllVMs.Enabled = inDataset;
            AllVMsMessageLabel.Enabled = inDataset;
            // VMOnly and AllVMs share radio group 0, so checking VMOnly clears AllVMs and makes
            // the single-VM choice the default.
            VMOnly.Checked = true;
        }
        /// <summary>
        /// True only when the all-VMs radio button is checked.
        /// </summary>
        public bool GetAllInstancesInDS()
        {
            return (AllVMs.Checked);
        }

        private void GetAffectedComData(DataTable data)
        {
            try
            {
                 // Reset so that the count matches the rows added by this call alone.
                 itemCount = 0;

                 // Only the host is set on the request; the response's vmdetails gives the name
                 // and GUID of each VM known to that host.
                 SmhvGetHyperVVMDetailsRequest smhvGetVMDetailsReq = new SmhvGetHyperVVMDetailsRequest();
                SmOperationId operationId = new SmOperationId();
                operationId.Host = smob.Host;
                smhvGetVMDetailsReq.Id = operationId;

                string host = smob.Host;
                SnapManagerServer server = new SnapManagerServer(host,PortHelper.GetPortHelper().GetPort(host));
                SmhvGetHyperVVMDetailsRespone smhvGetVMDetailsRes = HyperVManagementClientFactory.CreateInstance(server).channel.GetHyperVVMDetails(smhvGetVMDetailsReq);
                GetDatasetName();

                // For an unprotected VM the table is left empty and itemCount stays 0.
                if (par.Name == MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP)
                {
                    LogManager.Log("VM in unprotected resources");
                    return;
                }
                
                List<string> vmIdList = new List<string>();

                // The backup type is compared without regard to case. Crash-consistent backups
                // take their VM GUIDs from the backup's VM list, and entries that are null or have
                // an empty GUID are skipped.
                if (smbk.BackupType != null && smbk.BackupType.ToLower().Equals(BackupTypes._crashconsistent.ToLower()))
                {
                    HvVMInfo vmInfo = HvBackupHelper.GetVmListInfo(smbk);
                    if ((vmInfo != null) && (vmInfo.vmInfo != null))
                    {
                        foreach (HyperVVMInfoDetail vm in vmInfo.vmInfo)
                        {
                            if ((vm != null) && (!string.IsNullOrEmpty(vm.szGUID)))
                            { 
                                vmIdList.Add(vm.szGUID); 
                            }
                        }
                    }
                }
                else
                {
                    // For other backup types, the VSS metadata is deserialized and each
                    // component's sFullPath, with its backslashes removed, becomes a VM ID; for
                    // example "\ab\" becomes "ab".
                    string vssMetaData = smbk.Metadata[SmBackupMetadata.Vss_Metadata].Value;
                    VssBackupInfo vssInfo = SmSerializer.DeSerializeStr<VssBackupInfo>(vssMetaData);
                    List<VssComponentInfo> vssCompList = vssInfo.BackedUpComponentsList;
                    for (int i = 0; i < vssCompList.Count; i++)
                    {
                        string vmID = vssCompList[i].sFullPath.Replace("\\", "");
                        vmIdList.Add(vmID);
                    }
                }
                {
                    foreach (var item in vmIdList)
                    {
                        foreach (var all in smhvGetVMDetailsRes.vmdetails)
                        {
                            // IDs are compared without regard to case. The selected VM is never
                            // listed, and IDs with no match on the host are dropped. The break
                            // adds at most one row for each list entry, but an ID that appears
                            // twice in the list gives two rows.
                            if (string.Compare(item, this.smob.Id, true) != 0 && string.Compare(item, all.szGUID, true) == 0)
                            {
                                this.itemCount++;
                                data.Rows.Add(new object[] { all.szName, all.szGUID });
                                break;
                            }
                        
                        }
                    
                    }
                }

                    

            }
            catch (Exception ee)
            {
                // Any failure is logged and passed on to the caller, which shows it to the user.
                // Rows added before the failure stay in the table, and itemCount still matches them.
                LogUtility.WriteLog("HyperVEnumDelegator::Start failed reason = " + ee.Message);
                throw;
            }

            

        }

        /// <summary>
        /// A null backup clears the grid. Otherwise the method builds a two-column table, fills it
        /// from the host, and binds it to the grid.
        /// </summary>
        public void SetAffectedComGrid(SmBackup backobj)
        {
            
            try
            {
                if (backobj == null)
                {
                    this.AffectedComgrid.DataSource = null;
                    return;
                }
                DataTable dtb = new DataTable("AFtable");
                DataColumn colGroupName = new DataColumn("VM Name");
                colGroupName.Caption = "VM Name";
                colGroupName.ReadOnly = false;
                dtb.Columns.Add(colGroupName);

                DataColumn colOriginal = new DataColumn("GUID");
                colOriginal.Caption = "GUID";
                colOriginal.ReadOnly = true;
                dtb.Columns.Add(colOriginal);

                int gridWidth = AffectedComgrid.Width;
                // Columns are created from the empty table first so their widths can be set.
                // Integer division splits the grid width, so a width of 475 gives each column 237.
                this.affectedcomgridView.PopulateColumns(dtb);
                GridColumn gc = affectedcomgridView.Columns["VM Name"];
                gc.OptionsColumn.AllowEdit = false;
                gc.Width = (gridWidth / 2);

                GridColumn ec = affectedcomgridView.Columns["GUID"];
                ec.OptionsColumn.AllowEdit = true;
                ec.Width = (gridWidth / 2);

                SmMetadata backobjm = (SmMetadata)backobj.Metadata;

                GetAffectedComData(dtb);

                // The table is bound only after it is filled. If filling fails, the message box
                // shows the error and the grid keeps its previous source.
                this.AffectedComgrid.DataSource = dtb;
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
            }
        }

        private void OkBtn_Click_1(object sender, EventArgs e)
        {
            
        }

        private void PGDelelteCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            return;
        }
        /// <summary>
        /// The number of rows added by the last fill. It is 0 when no fill ran, for example when
        /// the backup was null.
        /// </summary>
        public int GetAfectedVMCount()
        {
            return itemCount;
        }
    }
}
