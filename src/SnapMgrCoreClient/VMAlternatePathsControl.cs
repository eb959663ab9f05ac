/*
 * Lets the user map each file of a Hyper-V VM backup to an alternate restore location in a grid,
 * then derives and checks the full destination paths. InitializeGridControl, with bRefresh true,
 * stores the VM and backup and fills dtFilesList with configuration, snapshot and virtual-disk
 * rows; it must run before the other members, which read smVirtualMachine and the table. The
 * Browse button writes a chosen folder into a row. ConstructPaths, run by Preview Paths, turns
 * each chosen root into a full destination path and validates it. Validation records the config
 * and snapshot destinations in static fields and the disk mappings in the static
 * listParentVHDsHash, and ValdiateAllPathsEntries and the parameterless ValidatePaths then check
 * what was stored.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using GaldaLor.SnapManager;
using System.Collections;
using System.Linq;
using System.Resources;
using SnapMgrCoreResource;
using System.IO;

using SnapMgrCoreClient;

 

namespace SnapMgrCoreClient
{
    public partial class VMAlternatePathsControl : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// The backup being restored; it is replaced on each refresh and passed to the final
        /// completeness check in ValdiateAllPathsEntries.
        /// </summary>
        public SmBackup SelBackup { get; set; }

      

        /// <summary>
        /// Bound to the grid as its data source. Each refresh replaces it with a new table, so a
        /// caller holding the old reference will not see later rows.
        /// </summary>
        public DataTable dtFilesList = new DataTable();

        /// <summary>
        /// Every file path read from the selected backup; PopulateDataSource also passes this whole
        /// list to the helper when it derives config and snapshot paths.
        /// </summary>
        List<string> VMFilesList = new List<string>();

        Hashtable htCheckStatus = new Hashtable();
        /// <summary>
        /// True after ConstructPaths unless some row's validation produced error text or a chosen
        /// destination was rejected.
        /// </summary>
        public bool bValidatedPass = true;
        /// <summary>
        /// Keeps the grid to one snapshot row however many backup files lie under a Snapshots
        /// folder; it is reset on each refresh.
        /// </summary>
        private bool bSnapshotAdded;
        /// <summary>
        /// Static, so every instance of this control shares it. Each entry is a Hashtable keyed
        /// "SourceFilePath" and "DestinationFilePath" (not the grid's "DestFilePath"), and it holds
        /// one entry per distinct source disk path.
        /// </summary>
        public static List<Hashtable> listParentVHDsHash = new List<Hashtable>();


        /// <summary>
        /// Static and shared across instances; only a successful "vmconfig" validation sets it, so
        /// it keeps the last accepted value until the next one.
        /// </summary>
        private static string VMConfigPath = "";

        /// <summary>
        /// Static and shared across instances; only a successful "snapshot" validation sets it.
        /// </summary>
        private static string VMSnapshotPath = "";

        public static string GetVMConfigPath
        {
            get { return VMConfigPath; }
           
        }

        public static string GetSnapshotPath
        {
            get { return VMSnapshotPath; }

        }

        RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private SmHyperVVM smVirtualMachine;

        public VMAlternatePathsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With bRefresh false only the VM reference is updated, and the existing rows and backup
        /// stay as they are. A null smvm leaves every field unchanged.
        /// </summary>
        public void InitializeGridControl(SmBackup smb, SmHyperVVM smvm,bool bRefresh)
        {
            try
            {
                if (smvm == null)
                {
                    LogManager.Log("VMAlternatePathsControl::InitializeGridControl-SmHyperVVM is null , return");
                    return;
                }
                smVirtualMachine = smvm;
                LogManager.Log("VMAlternatePathsControl::InitializeGridControl-enter");

                if (!bRefresh)
                    return;
                this.SelBackup = smb;

                // Must be reset before the rows are rebuilt, or a snapshot row from an earlier
                // backup would stop this backup's snapshot row from being added.
                bSnapshotAdded = false;
                LoadControls();
                LogManager.Log("VMAlternatePathsControl::InitializeGridControl-finished loading controls");

                VMFilesList = AlternatePathHelper.GetFilesListFromBackup(smb);
                dtFilesList = CreateNewDataTable("FilesList");

                if (VMFilesList.Count > 0)
                {
                    foreach (string sFile in VMFilesList)
                    {
                        PopulateDataSource(sFile);
                    }
                }
                LogManager.Log("VMAlternatePathsControl::InitializeGridControl-finished populating grid with fileslist");
                // The column lookups below rely on the grid having built its columns from the
                // table's four columns when the data source is set; a missing name would throw,
                // and the catch would log it.
                gridControl1.DataSource = dtFilesList;
                gridView1.Columns["FileType"].OptionsColumn.ReadOnly = true;
                gridView1.Columns["FileType"].OptionsColumn.AllowEdit = false;
                gridView1.Columns["SourceFilePath"].OptionsColumn.ReadOnly = true;
                gridView1.Columns["SourceFilePath"].OptionsColumn.AllowEdit = false;



                gridView1.Columns["FileType"].OptionsColumn.FixedWidth = true;
                gridView1.Columns["SourceFilePath"].OptionsColumn.FixedWidth = true;
                gridView1.Columns["DestFilePath"].OptionsColumn.FixedWidth = true;
                gridView1.Columns["Browse"].OptionsColumn.FixedWidth = true;


                gridView1.Columns["FileType"].Width = 50;
                gridView1.Columns["SourceFilePath"].Width = 100;
                gridView1.Columns["DestFilePath"].Width = 100;
                gridView1.Columns["Browse"].Width = 20;

                
                // Puts the browse button editor created in LoadControls into the Browse column, so
                // each row shows a button that opens ShowFolderBrowseDialog.
                gridView1.Columns["Browse"].ColumnEdit = repositoryItemButtonEdit1;
                gridView1.RefreshData();


            }
            catch (Exception exp)
            {
                LogManager.Log("VMAlternatePathsControl::InitializeGridControl-exception" + exp.ToString());
               
            }
            finally
            {
                LogManager.Log("VMAlternatePathsControl::InitializeGridControl-exit");
            }
        }

        /// <summary>
        /// Each call creates a new button editor and subscribes the grid's validation and
        /// cell-change handlers.
        /// </summary>
        public void LoadControls()
        {
            gridView1.OptionsView.EnableAppearanceEvenRow = false;
            gridView1.OptionsView.EnableAppearanceOddRow = true;
            gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
           
            
            
            
            
            gridControl1.ForceInitialize();

            repositoryItemImageEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            repositoryItemImageEdit1.SizeMode = PictureSizeMode.Squeeze;

            repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            repositoryItemButtonEdit1.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Close;
            repositoryItemButtonEdit1.Buttons[0].Caption = "Browse Destination Path";
            repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // ShowAlways makes the browse button visible in every row without the cell first
            // entering edit mode.
            gridView1.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            repositoryItemButtonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(ShowFolderBrowseDialog);
            gridView1.ValidatingEditor += new BaseContainerValidateEditorEventHandler(gridView1_ValidatingEditor);
            gridView1.InvalidValueException += new InvalidValueExceptionEventHandler(gridView1_InvalidValueException);
            gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(gridView1_CellValueChanged);

        }


        /// <summary>
        /// Validates the active editor after each change so the edited value is checked at once.
        /// </summary>
        void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            gridView1.ValidateEditor();
        }


        void gridView1_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            GridView view = (GridView)sender;
            GridColumn col = (GridColumn)view.Columns["DestFilePath"];

        }

        /// <summary>
        /// NoAction stops the grid from taking its default action, such as showing an error
        /// message, when an editor value is rejected.
        /// </summary>
        void gridView1_InvalidValueException(object sender, InvalidValueExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.NoAction;
        }



        /// <summary>
        /// Displays the Browse path dialog
        /// </summary>
        protected void ShowFolderBrowseDialog(object o, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs ba)
        {
            try
            {
                LogManager.Log("VMAlternatePathsControl::ShowFolderBrowseDialog-enter");
                DataRow dtRow = gridView1.GetFocusedDataRow();
                string sFolderName = "";
                // The folder browser is always opened against the local machine, whatever host the
                // VM came from.
                SmHost smh = new SmHost();
                smh.Name = "localhost";


                /*
                 * If Storage type is LUN create folder view as windows type else create folder 
                 * view as CIFS filer type
                */

                ResourceStorageType  strgType = smVirtualMachine.vminfoDetail.StorageType;
                // Any storage type other than NAS is browsed as SAN.
                StorageType st = (strgType == ResourceStorageType.NAS)?StorageType.NAS:StorageType.SAN;

                /*
                * If LUN Source Path contains volumeguid  source path then don't allow user to modify the 
                * alternate path location.
                */
                if (strgType == ResourceStorageType.SAN &&  dtRow["SourceFilePath"].ToString().ToLower().Contains("volumeguid"))
                {
                    // Returns before the dialog opens, so such a row cannot get a new destination
                    // through the browse button.
                    return;
                }


                using (FolderBrowserForm folderBrosr = new FolderBrowserForm(smh, true,st))
                {
                    DialogResult dresult = folderBrosr.ShowDialog();
                    if (dresult == DialogResult.OK)
                    {
                        sFolderName = folderBrosr.SelectedFolder;
                    }
                }
                // A cancelled dialog leaves sFolderName empty, so the row keeps its previous
                // destination.
                if (!sFolderName.Equals(""))
                {
                    // Only the chosen root folder is stored here; ConstructPaths later appends the
                    // rest of the source path to it.
                    dtRow["DestFilePath"] = sFolderName;
                }
                LogManager.Log("VMAlternatePathsControl::ShowFolderBrowseDialog - Destination Path selected -" + sFolderName );
            }
            catch (Exception ex)
            {
                LogManager.Log("VMAlternatePathsControl::ShowFolderBrowseDialog - exception -" + ex.ToString());
            }

        }

        /// <summary>
        /// The type is matched without regard to case against the FileType values the grid rows use
        /// ("VMConfig", "Snapshot", "VHD"). Any other type leaves the result true and the error
        /// empty. If an exception is thrown, it is logged and the method returns whatever
        /// bReturnVal held at that point.
        /// </summary>
        public bool ValidatePaths(string sourcePath, string destPath,string type, out string sErrorString)
        {
            sErrorString = "";
            bool bReturnVal = true;
            try
            {
                LogManager.Log("VMAlternatePathsControl::ValidatePaths - enter");
                switch ( type.ToLower() )
                {
                    case "vmconfig":
                        bReturnVal = AlternatePathHelper.ValidatPaths("", sourcePath, "", destPath, out sErrorString, AlternatePathHelper.PathType.VIRTUAL_MACHINE);
                        if (bReturnVal == false)
                            break;
                        // Stored only after the helper accepts the pair, so a rejected path never
                        // replaces an earlier accepted one.
                        VMConfigPath = destPath; 
                        break;
                    case "snapshot":
                        bReturnVal = AlternatePathHelper.ValidatPaths("", sourcePath, "", destPath, out sErrorString, AlternatePathHelper.PathType.SNAPSHOT);
                         if (bReturnVal == false)
                            break;
                        VMSnapshotPath = destPath; 
                        break;
                    case "vhd":
                        bReturnVal = AlternatePathHelper.ValidatPaths("", sourcePath, "", destPath, out sErrorString,AlternatePathHelper.PathType.VHD);
                        if (bReturnVal)
                        {
                             // A disk pair accepted by the helper is then recorded in the shared
                             // mapping list, and the result becomes false only if that recording
                             // throws.
                             bReturnVal = ProcessParentVHD(sourcePath, destPath);
                        }
                        break;
                }

            }
            catch (Exception exp)
            {
                LogManager.Log("VMAlternatePathsControl::ValidatePaths - exception -" + exp.ToString());
               
            }
            finally
            {
                LogManager.Log("VMAlternatePathsControl::ValidatePaths - exit");
            }
            return bReturnVal;
        }

        /// <summary>
        /// Inserts or updates the mapping for sourcePath. Matching uses string.Equals, which
        /// compares exactly and is case-sensitive, so the same disk written with different case
        /// gets a second entry. Returns false only if an exception occurs.
        /// </summary>
        private bool ProcessParentVHD( string sourcePath, string destPath)
        {
            LogManager.Log("VMAlternatePathsControl::ProcessParentVHD - enter ");
            try
            {
                bool bFound = false;

                foreach (Hashtable hsh in VMAlternatePathsControl.listParentVHDsHash)
                {
                    if (hsh.ContainsKey("SourceFilePath"))
                    {
                        string path = hsh["SourceFilePath"].ToString();
                        if (path.Equals(sourcePath))
                        {

                            bFound = true;
                            hsh["DestinationFilePath"] = destPath;
                            // Source paths are unique in the list, so the search can stop at the
                            // first match.
                            break;
                        }
                    }
                }

                if (bFound == false)
                {
                    Hashtable hash = new Hashtable();
                    hash.Add("SourceFilePath", sourcePath);
                    hash.Add("DestinationFilePath", destPath);
                    VMAlternatePathsControl.listParentVHDsHash.Add(hash);
                }
            }
            catch (Exception exp)
            {
                LogManager.Log("VMAlternatePathsControl::ProcessParentVHD - exception- " + exp.ToString());
                return false;
            }
            finally
            {
                LogManager.Log("VMAlternatePathsControl::ProcessParentVHD - successfully processed paths : source - " + sourcePath + " , dest - " + destPath );
            }

            return true;
        }

        /// <summary>
        /// Builds the four grid columns in display order. The positional Rows.Add calls in
        /// PopulateDataSource depend on this order and leave the fourth column, Browse, null.
        /// </summary>
        private DataTable CreateNewDataTable(string sTableName)
        {
            LogManager.Log("VMAlternatePathsControl::CreateNewDataTable - enter ");
            DataTable dtNew = new DataTable(sTableName);
            try
            {
                DataColumn dcType = new DataColumn("FileType");
                dcType.Caption = "FileType";

                dtNew.Columns.Add(dcType);

                DataColumn dcSourcePath = new DataColumn("SourceFilePath");
                dcSourcePath.Caption = "SourceFilePath";
                dtNew.Columns.Add(dcSourcePath);


                DataColumn dcDestPath = new DataColumn("DestFilePath");
                dcDestPath.Caption = "DestFilePath";
                dtNew.Columns.Add(dcDestPath);

                // Browse holds no data of its own; it exists as a column for the button editor.
                DataColumn dc = new DataColumn();
                dc.ColumnName = "Browse";
                dc.Caption = "...";
                dc.DataType = System.Type.GetType("System.String");
                dtNew.Columns.Add(dc);

            }
            catch (Exception exp)
            {
                LogManager.Log("VMAlternatePathsControl::CreateNewDataTable - exception " + exp.ToString());
                
            }
            finally
            {
                LogManager.Log("VMAlternatePathsControl::CreateNewDataTable - exit");
            }
            return dtNew;

        }

        private void PopulateDataSource(string sourceFile)
        {
            try
            {
                string sDestinationFile = "";

                // A file gets a row only when its name ends in "xml" (case-sensitive), ".vhd" or
                // ".vhdx" (any case). It is then classed in this order: "Virtual Machines" in the path
                // gives a config row, "Snapshots" gives the single snapshot row, and anything else
                // gives a disk row.
                if (sourceFile.EndsWith("xml") || sourceFile.ToLower().EndsWith(".vhd") || sourceFile.ToLower().EndsWith(".vhdx"))
                {
                    // For a config or snapshot row, the source column gets the path the helper
                    // derives from the whole file list, not this file's own path.
                    if (sourceFile.Contains("Virtual Machines"))
                    {

                        sDestinationFile = AlternatePathHelper.GetSingleFileTypePathFromMetaData(VMFilesList, AlternatePathHelper.PathType.VIRTUAL_MACHINE);
                        dtFilesList.Rows.Add(new object[] { "VMConfig", sDestinationFile, "" });
                    }
                    else if (sourceFile.Contains("Snapshots"))
                    {
                        sDestinationFile = AlternatePathHelper.GetSingleFileTypePathFromMetaData(VMFilesList, AlternatePathHelper.PathType.SNAPSHOT);
                        if (bSnapshotAdded == false)
                        {
                            dtFilesList.Rows.Add(new object[] { "Snapshot", sDestinationFile, "" });
                            bSnapshotAdded = true;
                        }
                    }
                    else if(sourceFile.ToLower().EndsWith(".vhd") || sourceFile.ToLower().EndsWith(".vhdx"))
                    {
                        // A disk row keeps the disk file's full path as its source, which
                        // GetDestinationPath later uses to rebuild the destination.
                        dtFilesList.Rows.Add(new object[] { "VHD", sourceFile, "" });
                    }
                }
            }
            catch (Exception exp)
            {
                LogManager.Log("VMAlternatePathsControl::PopulateDataSource - exception" + exp.ToString());
            }

        }

        /// <summary>
        /// Reports on the values earlier validations stored in the static fields, so it passes only
        /// the number of disk mappings and not the grid rows themselves.
        /// </summary>
        public bool ValdiateAllPathsEntries(out string sErrorMsg)
        {
            sErrorMsg = "";
            return AlternatePathHelper.AllDRPathEntriesExist(VMConfigPath, VMSnapshotPath, listParentVHDsHash.Count, out sErrorMsg, SelBackup);
        }

        private void simpleButtonConstructPaths_Click(object sender, EventArgs e)
        {
            ConstructPaths();
        }

        /// <summary>
        /// Row by row, it rewrites each destination and validates it, and a failure is signalled by
        /// a non-empty error string, not by the boolean result. A row whose destination cannot be
        /// built stops the loop, so later rows are not validated. Example: a row still without a
        /// destination splits into one segment, fails the root check, and ends the loop with
        /// bValidatedPass false.
        /// </summary>
        public void ConstructPaths()
        {
            bValidatedPass = true;
            string sErrorString = "";

            string sDestPath, sSourcePath;
            foreach (DataRow dtRow in dtFilesList.Rows)
            {
                sDestPath = "";
                sSourcePath = dtRow["SourceFilePath"].ToString();
                sDestPath = GetDestinationPath(sSourcePath, dtRow["DestFilePath"].ToString());

                if (sDestPath.Equals(""))
                {
                    bValidatedPass = false;
                    break;
                }

                ValidatePaths(sSourcePath, sDestPath, dtRow["FileType"].ToString(), out sErrorString);

                if(!sErrorString.Equals(""))
                {
                    sErrorString += sErrorString + Environment.NewLine;
                    bValidatedPass = false;
                }
                // The derived path replaces the row's value even when validation reported an
                // error, so the user sees the path that was checked.
                dtRow["DestFilePath"] = sDestPath;
            }
            // Redraws the grid so it shows the rewritten destinations.
            this.gridControl1.Refresh();
        }

        /// <summary>
        /// Keeps the tail of the source path and swaps its leading segments for the user's root:
        /// three segments for SAN, four for NAS, where the leading "\\" adds two empty ones. Later
        /// segments of the chosen destination are ignored, and empty ones are skipped. Returns an
        /// empty string, after showing a message, when the destination is too short.
        /// </summary>
        private string GetDestinationPath(string srcPath, string specifiedDest)
        {
            string destinationPath = "";

            ResourceStorageType  strgType = smVirtualMachine.vminfoDetail.StorageType;

            if(strgType == ResourceStorageType.NAS)
                destinationPath = "\\\\";

            string[] srcArray = srcPath.Split('\\');

            string[] destArray = specifiedDest.Split('\\');

            int j = 0;

            if (( destArray.Count() < 4 && strgType == ResourceStorageType.NAS) || destArray.Count() < 3 && strgType == ResourceStorageType.SAN )
            {
                MessageBox.Show(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_DR_ROOT_LUN_SHARE_MESSAGE));
                return "";
            }

            foreach (string s in srcArray)
            {

                // Example for SAN: source C:\ClusterStorage\Volume1\VMs\disk.vhd with destination
                // E:\Alt\Dir gives E:\Alt\Dir\VMs\disk.vhd. For NAS: source \\filer\share\vm\a.vhd
                // with destination \\filer2\share2 gives \\filer2\share2\vm\a.vhd, because the two
                // empty leading segments are skipped and the prefix was added above.
                if ((j >= 3 &&  strgType == ResourceStorageType.SAN) || 
                    (j >= 4 &&  strgType == ResourceStorageType.NAS)
                    )
                {
                    destinationPath += s + "\\" ;
                }
                else
                {
                    if (!destArray[j].ToString().Trim().Equals(""))
                    {
                        destinationPath += destArray[j].ToString() + "\\";
                    }
                    // j advances only while leading segments are being replaced, and once the
                    // threshold is reached every remaining source segment is copied as it is.
                    j++;
                }
            }
            // Removes the separator added after the last segment.
            return destinationPath.TrimEnd('\\');
        }

        private void simpleBtnValidate_Click(object sender, EventArgs e)
        {
            gridView1.ValidateEditor();
        }

        /// <summary>
        /// ToolTip to show the tooltip for the grid entries
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolTipController1_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // On a cell, the row handle and column name identify the tooltip and the cell's
            // display text is shown. On a column header, the text shown is fixed.
            if (e.SelectedControl == gridControl1)
            {
                GridView view = gridControl1.FocusedView as GridView;
                GridHitInfo gvHitInfo = view.CalcHitInfo(e.ControlMousePosition);
                string caption, hint, info;
                if (gvHitInfo.InRowCell)
                {
                    caption = view.GetRowCellDisplayText(gvHitInfo.RowHandle, gvHitInfo.Column);
                    int i = gvHitInfo.RowHandle;
                    info = i.ToString() + " - " + gvHitInfo.Column.ToString();
                    e.Info = new ToolTipControlInfo(info, caption);
                }
                if (gvHitInfo.InColumn)
                {
                    string text = gvHitInfo.RowHandle.ToString() + " - " + gvHitInfo.Column.ToString();
                    e.Info = new ToolTipControlInfo(text, "Any text");
                }
            }
        }



        /// <summary>
        /// Runs the per-row validation again, which refreshes the stored config, snapshot and disk
        /// paths, but builds its message only from directory existence. An empty string means every
        /// checked directory exists; an empty table also returns an empty string.
        /// </summary>
        public string ValidatePaths()
        {
            string sErrorMsg = "";
            string sErrorString;
            if (dtFilesList.Rows.Count > 0)
            {
                foreach (DataRow dtRow in dtFilesList.Rows)
                {
                    sErrorString = "";
                     ValidatePaths(dtRow["SourceFilePath"].ToString(), dtRow["DestFilePath"].ToString(), dtRow["FileType"].ToString(),out sErrorString);
                     string sDir = "";
                    if (dtRow["FileType"].ToString().Equals("VHD"))
                    {
                        //remove vhd file name and just check for directory

                        int index = dtRow["DestFilePath"].ToString().LastIndexOf('\\');
                        // Example: E:\Alt\Dir\VMs\disk.vhd is checked as E:\Alt\Dir\VMs. A path
                        // with no backslash past its first character leaves sDir empty, and
                        // Directory.Exists then returns false, so an error line is added.
                        if (index > 0)
                        {
                            sDir = dtRow["DestFilePath"].ToString().Substring(0, index);
                        }



                    }
                    else
                    {
                        sDir = dtRow["DestFilePath"].ToString();
                    }

                     if(!Directory.Exists(sDir))
                     {
                        sErrorMsg += "Path "+ sDir + "for " + dtRow["FileType"].ToString() + " does not exist"+Environment.NewLine;
                     }

                    
                }

                // The closing instruction is added only when at least one directory is missing.
                if(sErrorMsg.Length > 0)
                {
                    sErrorMsg += "Please correct the alternate paths before proceeding to restore" + Environment.NewLine;
                }

            }

            return sErrorMsg;
        }

        private void Validate_Click(object sender, EventArgs e)
        {

        }
    }


}
