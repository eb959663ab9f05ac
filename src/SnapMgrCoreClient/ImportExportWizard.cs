/*
 * Runs a five-page wizard (welcome, import-or-export choice, file location, summary, status) that
 * picks a host and dataset configuration file and then imports from it or exports to it. The radio
 * buttons decide the mode; the page-change handler rewrites page texts for that mode, and the
 * location page's validation checks the typed path before the wizard moves on. The path lives in
 * hostDatasetConfigPath, which the browse button, the location page and validation write and the
 * summary and status pages read. Showing the status page builds an ImportExportOperation for
 * "localhost" and starts it through an ImportExportDelegator. Progress comes back through
 * SetOperationStatus and CallbackMessage, which move to the UI thread and feed opStatusImExport.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraWizard;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using SnapMgrCoreResource;
using GaldaLor.SnapManager;
using System.IO;
using System.Reflection;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;

namespace SnapMgrCoreClient
{
    public partial class ImportExportWizard : DevExpress.XtraEditors.XtraForm, INonQueueOperation
    {
        /// <summary>
        /// Folder of the executing assembly; it is the file dialog's starting folder and the base
        /// of the default export path.
        /// </summary>
        string hostDatasetConfigDefault;
        /// <summary>
        /// Chosen file path, kept trimmed; the location page's validation sets it from the text box
        /// just before Next, so the summary and status pages read the checked value.
        /// </summary>
        string hostDatasetConfigPath;
        /// <summary>
        /// Static, so one value is shared by every instance of the wizard; it is only read and
        /// written through NeedRefresh.
        /// </summary>
        static bool needRefresh = false;
        /// <summary>
        /// Handed to the status control's InitializeTreeView when the operation reports that it has
        /// started.
        /// </summary>
        SmImExFilePath smImportExport;

        /// <summary>
        /// InitializeComponent has to run first, because the tooltip and the image assignments
        /// below use controls it creates.
        /// </summary>
        public ImportExportWizard()
        {
            InitializeComponent();
            LoadToolTips();            
            this.ShowIcon = false;
           
            //Default file path is the folder of the executing assembly
            String path = System.Reflection.Assembly.GetExecutingAssembly().Location;

            this.hostDatasetConfigDefault = Path.GetDirectoryName(path);

            // These images replace the ones the designer loaded from the form's resources.
            this.SMWizardControlImExport.HeaderImage = (Image)SnapMgrResourceAccessor.GetImage("WizardImage48x48");
            this.pictureEdit1.EditValue = (Image)SnapMgrResourceAccessor.GetImage("WizardImageCenter");
        }
        
        public static bool NeedRefresh
        {
            get
            {
                return needRefresh;
            }
            set
            {
                needRefresh = value;
            }
        }
        /// <summary>
        /// Whatever GetFileLocation returns overwrites the text box, even after the dialog is
        /// cancelled.
        /// </summary>
        private void browseButtonFileLocation_Click(object sender, System.EventArgs e)
        {
            FileLocationTextEdit.Text = GetFileLocation();
            hostDatasetConfigPath = FileLocationTextEdit.Text.Trim();
        }

        /// <summary>
        /// Returns the picked file on OK; on cancel it returns the mode's default name in the
        /// default folder, and on an exception it logs and returns an empty string.
        /// </summary>
        private String GetFileLocation()
        {
            String result=string.Empty;
            try
            {
                OpenFileDialog dlgFiles = new OpenFileDialog();
                dlgFiles.InitialDirectory = hostDatasetConfigDefault;
                dlgFiles.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
                dlgFiles.FilterIndex = 0;
                dlgFiles.FileName = radioButtonImport.Checked ? "import-filename.xml" : SmImportExportManager.SMHVConfig;
                dlgFiles.Title = radioButtonImport.Checked ? SnapMgrResourceAccessor.GetString(MessageConstants.IDS_IMPORT_FILE_PATH) : SnapMgrResourceAccessor.GetString(MessageConstants.IDS_EXPORT_FILE_PATH);
                dlgFiles.Multiselect = false;
                // Only import demands an existing file, since an export may write a new one; the
                // folder must exist in both modes.
                dlgFiles.CheckFileExists = radioButtonImport.Checked;
                dlgFiles.CheckPathExists = true;

                DialogResult dlgResult = dlgFiles.ShowDialog();
                if (dlgResult == DialogResult.OK)
                {
                    result = dlgFiles.FileName;
                }
                else
                {
                    // For example, cancelling in export mode yields hostDatasetConfigDefault
                    // joined with SmImportExportManager.SMHVConfig.
                    result = Path.Combine(dlgFiles.InitialDirectory,radioButtonImport.Checked ? "import-filename.xml" : SmImportExportManager.SMHVConfig);
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("GetFileLocation thrown an exception message = " + ex.Message);
            }
            return result;
        }
        
        /// <summary>
        /// The summary page sets the Next button to "Finish", so leaving it forward puts the
        /// caption back.
        /// </summary>
        private void SMWizardControlImExport_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            if ((e.PrevPage == SummaryWizardPage) && (e.Direction == Direction.Forward))
            {
                this.SMWizardControlImExport.NextText = "&Next >";
            }
        }

        private void SMWizardControlImExport_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            if (e.Page == wizardPageWelcome)
            {
                this.SMWizardControlImExport.ResetLinks();
            }
            else if (e.Page == WizardPageLocation)
            {
                // Each arrival on this page resets the text box, so going Back from the summary
                // replaces what the user typed: export gets the default path, import gets an empty
                // box.
                if (radioButtonExport.Checked==true)
                {
                    WizardPageLocation.DescriptionText = "Where do you want to export your host and dataset configuration?";
                    labelControlFileLocation.Text = "Specify the full path to the file you want to export to";
                    string fileName = SmImportExportManager.SMHVConfig;
                    this.hostDatasetConfigPath = Path.Combine( this.hostDatasetConfigDefault , fileName);
                    FileLocationTextEdit.Text = hostDatasetConfigPath;
                }
                else if(radioButtonImport.Checked==true)
                {
                    WizardPageLocation.DescriptionText = "Where do you want to import your host and dataset configuration?";
                    labelControlFileLocation.Text = "Specify the full path to the file you want to import from";
                    hostDatasetConfigPath = "";
                    FileLocationTextEdit.Text = hostDatasetConfigPath;
                }
            }
            else if (e.Page == SummaryWizardPage)
            {
                // The next forward step opens the status page, which starts the operation at once.
                this.SMWizardControlImExport.NextText = "&Finish";
                if (radioButtonExport.Checked == true)
                {
                    SummaryWizardPage.DescriptionText = "This page shows the selected file path for exporting host and dataset configuration information.";
                    labelControlSummary.Text = "You have completed the Import and Export wizard, To begin the operation click the Finish button. You can view the progress of operation in the status window.";
                    labelControlWarning.Text = string.Empty; 
                }
                else if (radioButtonImport.Checked == true)
                {
                    SummaryWizardPage.DescriptionText = "This page shows the selected file path for importing host and dataset configuration information.";
                    labelControlSummary.Text = "You have completed the Import and Export wizard, To begin the operation click the Finish button. You can view the progress of operation in the status window.";
                    labelControlWarning.Text = "Warning: your existing configuration may be overwritten if they contain files with the same file name as the configuration to be imported.";
                }
                labelControlFilePath.Text = hostDatasetConfigPath;
            }
            else if (e.Page == StatusWizardPage)
            {
                // Back and Cancel are turned off here, so the status page is reached only once and
                // the operation starts only once.
                this.SMWizardControlImExport.NextText = "&Close";
                this.SMWizardControlImExport.ResetLinks();
                this.SMWizardControlImExport.ItemsVisible =ItemsVisibility.Disabled;

                StatusWizardPage.AllowBack = false;
                StatusWizardPage.AllowCancel = false;

                if (radioButtonExport.Checked == true)
                {
                    StatusWizardPage.DescriptionText = "This page shows the status of the export operation.";
                    labelControlStatus.Text = "This page displays the status of the operation. The Close button is enabled after all commands are completed.";
                }
                else if (radioButtonImport.Checked == true)
                {
                    StatusWizardPage.DescriptionText = "This page shows the status of the import operation.";
                    labelControlStatus.Text = "This page displays the status of the operation. The Close button is enabled after all commands are completed.";
                    
                }
                
                SmImExFilePath smPath = new SmImExFilePath();
                smPath.FilePath = hostDatasetConfigPath;
                
                // The export radio decides the operation kind; if it is not checked, an import
                // runs.
                ImportExportOperation operation = new ImportExportOperation(radioButtonExport.Checked == true ? enumImportExportOperation.ExportOperation : enumImportExportOperation.ImportOperation, smPath, "localhost");

                // The delegator gets this form with the operation, and the form's callback methods
                // below show its progress.
                ImportExportDelegator sd = new ImportExportDelegator(this, operation);
                sd.Start();
            }
            else
            {
                this.SMWizardControlImExport.NextText = "&Next >";
            }
        }
        /// <summary>
        /// Runs when Next is pressed on the location page; setting e.Valid to false keeps the
        /// wizard on the page and shows the error beside the text box.
        /// </summary>
        private void WizardPageLocation_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            hostDatasetConfigPath = FileLocationTextEdit.Text.Trim();

            if (radioButtonExport.Checked)
            {
                // For "C:\cfg\hv.xml" this checks "C:\cfg"; an empty box gives null and a bare
                // "hv.xml" gives "", and Directory.Exists returns false for both, so validation
                // fails.
                string path = string.IsNullOrEmpty(hostDatasetConfigPath) ? null : Path.GetDirectoryName(hostDatasetConfigPath);
                if (!Directory.Exists(path))
                {
                    ErrorProvider.SetError(FileLocationTextEdit, string.Format("Directory {0} does not exist.", path));
                    e.Valid = false;
                }
                else
                {
                    ErrorProvider.Clear();
                    e.Valid = true;
                }
            }
            else if (radioButtonImport.Checked)
            {
                // Import accepts only a file that exists now; a bare folder or an empty box fails.
                if (!File.Exists(hostDatasetConfigPath))
                {
                    ErrorProvider.SetError(FileLocationTextEdit, string.Format("File {0} does not exist.", hostDatasetConfigPath));
                    e.Valid = false;
                }
                else
                {
                    ErrorProvider.Clear();
                    e.Valid = true;                    
                }                
            }
        }

        public void LoadToolTips()
        {
            OnlineHelp.SetTextEditSuperToolTip(FileLocationTextEdit);
        }


        #region CallbackMessage delegate
        /// <summary>
        /// Same signature as CallbackMessage, so that method can re-invoke itself on the UI thread.
        /// </summary>
        public delegate void CallbackMessageDelegate(SMOperation operation, string sMachineName, string sMessage);
        #endregion CallbackMessage delegate

        #region SetOperationStatus delegate
        /// <summary>
        /// Same signature as SetOperationStatus, for the same UI-thread re-invoke.
        /// </summary>
        public delegate void SetOperationStatusDelegate(SMOperation operation);
        #endregion SetOperationStatus delegate

        /// <summary>
        /// When called from a worker thread it calls itself on the UI thread through Invoke, which
        /// blocks until done, and then returns.
        /// </summary>
        public void SetOperationStatus(SMOperation operation)
        {
            if (InvokeRequired)
            {
                object[] pList = { operation };
                Invoke(new SetOperationStatusDelegate(SetOperationStatus), pList);
                return;
            }

            // Only an ImportExportOperation in the started state builds the status tree; any other
            // status update is ignored here.
            if (operation is ImportExportOperation && operation.OperationStatus == SMOperationStatus.OperationStarted)
            {
                ImportExportOperation importExportOperation = (ImportExportOperation)operation;

                opStatusImExport.InitializeTreeView(smImportExport, importExportOperation);
            }        
            
        }
        /// <summary>
        /// Does nothing; the status tree built in SetOperationStatus and the messages from
        /// CallbackMessage show the progress.
        /// </summary>
        public void RemoveProgressNode(SMOperation op)
        {
        }

        public void AddProgressNode(SMOperation op)
        {
        }
        
        /// <summary>
        /// Called off the UI thread, it re-enters through Invoke and then passes the message to the
        /// status control unchanged.
        /// </summary>
        public void CallbackMessage(SMOperation operation, string sMachineName, string sMessage)
        {
            if (InvokeRequired)
            {
                object[] pList = { operation, sMachineName, sMessage };
                Invoke(new CallbackMessageDelegate(CallbackMessage), pList);
                return;
            }
            opStatusImExport.CallbackMessage(operation, sMachineName, sMessage);            
        }
        /// <summary>
        /// This overload does nothing, so event-message updates do not reach the status page.
        /// </summary>
        public void CallbackMessage(SMOperation operation, SmEventMessage eventMessage)
        {
        }
    }

}
