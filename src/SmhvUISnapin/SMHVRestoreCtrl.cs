/*
 * Runs a restore view inside a management console form view, where a recovery tree picks an object
 * and a grid lists its backups. A tree selection clears the state and starts a backup enumeration
 * on a worker; SetOperationStatus brings the result back to the UI thread, and
 * SetSelectionGridBackups fills the backups grid. Focusing a row sets m_selctedbackup, which
 * rebuilds both the actions pane and the right-click menu and refills the details grid. Restore,
 * retention change and delete all act on the shared m_selectedsmo and m_selctedbackup fields.
 * IFormViewControl.Initialize must run before any selection, because the action code writes into
 * the parent view's selection data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.ManagementConsole;
using DevExpress;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Skins;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.LookAndFeel;
using GaldaLor.SnapManager;
using System.Data;
using SnapMgrCoreClient;
using SnapMgrCoreResource;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using System.Drawing.Drawing2D;
using DevExpress.XtraEditors.Drawing;
using System.Security;
using SnapMgrHelper;
using Action = Microsoft.ManagementConsole.Action;


namespace SmhvUISnapin
{
    public partial class SMHVRestoreCtrl : UserControl, IFormViewControl, INonQueueOperation
    {
        public Microsoft.ManagementConsole.CustomStatus status = new CustomStatus();
        /// <summary>
        /// Set only by IFormViewControl.Initialize. AddActionItems dereferences it on every
        /// selection or row change, so those paths depend on Initialize having run first.
        /// </summary>
        public SMHVRestoreView m_parentView;

        /// <summary>
        /// The object behind the tree selection, taken from the node's Tag. When it is null,
        /// AddActionItems leaves only the Print verb and adds no actions.
        /// </summary>
        SmObject m_selectedsmo = null;
        /// <summary>
        /// Holds the Backups of the first list the enumeration returned. GetSelectedBackup searches
        /// it by name, and SetSelectionGrid nulls it whenever the grid is cleared or a new
        /// enumeration starts.
        /// </summary>
        List<SmBackup> m_smBackup_List = null;
        /// <summary>
        /// The backup behind the focused grid row. Restore, delete, retention change and the
        /// details grid all read it, so it has to stay paired with m_selectedsmo.
        /// </summary>
        SmBackup m_selctedbackup;
        /// <summary>
        /// Tag of the selected node's parent, reset on each selection and passed to
        /// BackupDeleteForm together with the object and the backup.
        /// </summary>
        SmObject m_Parentsmo = null;

        public delegate void AddActionItemsDelegate(SmObject selectionObject);
        /// <summary>
        /// Used by SetOperationStatus to re-enter itself on the UI thread when a worker thread
        /// reports a result.
        /// </summary>
        public delegate void SetOperationStatusDelegate(SMOperation operation);

        public SMHVRestoreCtrl() 
        {
            // InitializeComponent must run first, because every statement below touches controls
            // that the designer creates.
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            // The bitmap strip is split into the image list, and that list is then registered as
            // the application's strip images. Image indexes used later for actions and menu items
            // point into it.
            System.Drawing.Bitmap bm = SnapMgrResourceAccessor.GetBitmap("SnapInImageList");
            this.SMHVImageList.Images.AddStrip((Image)bm);
            ApplicationImageList.SetApplicationStripImages(this.SMHVImageList);
            this.layoutControl1.UseLocalBindingContext = true;
            // These settings replace the designer's options for the details grid: rows alternate
            // in colour and the focused row or cell gets no highlight.
            DetailsView.OptionsView.EnableAppearanceEvenRow = true;
            DetailsView.OptionsView.EnableAppearanceOddRow = true;

            DetailsView.OptionsSelection.EnableAppearanceHideSelection = false;
            DetailsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            DetailsView.OptionsSelection.EnableAppearanceFocusedRow = false;

            // Tree selection and node expansion are the two entry points that change m_selectedsmo
            // and start the asynchronous enumerations.
            this.RecoveryViewCtrl1.TreeSelectionChangedEvent += new TreeSelectionChanged(protectionGroupCrl_TreeSelectionChangedEvent);
            RecoveryViewCtrl1.TreeBeforeExpandEvent += new TreeBeforeExpand(ProtectionGroupCtrl_TreeBeforeExpandEvent);

            this.SelectionView.CustomDrawEmptyForeground+=new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.SelectionGridView_CustomDrawEmptyForeground);
            // Timestamp values are stored as strings, so their sort goes through
            // Column_Sort_Bytime and compares them as dates instead of as text.
            this.SelectionView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(Column_Sort_Bytime);
            
            //Control Manage
            this.ControlBarManager.ItemClick += new ItemClickEventHandler(ControlBarManager_ItemClick);
            // Replaces the designer's assignment of layoutControl1 as the bar manager's form, so
            // the manager and its popup belong to this control. Popup items draw their icons from
            // SMHVImageList.
            this.ControlBarManager.Form = this;
            this.ControlBarManager.Images = this.SMHVImageList;
            this.SelectionView.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(SelectionGridView_ShowGridMenu);
            
            // m_selectedsmo is still null at this point, so the call only clears the backups grid
            // and the backup list before any selection exists.
            SetSelectionGrid(m_selectedsmo);
        }
        #region ClusterEntry BASE 
        /// <summary>
        /// Both callback overloads have empty bodies, so messages sent to this control through them
        /// have no effect here.
        /// </summary>
        public void CallbackMessage(SMOperation operation, string sMachineName, string sMessage)
        {

        }
        public void CallbackMessage(SMOperation operation, SmEventMessage eventMessage)
        {

        }
        #endregion

        #region SELECTION Events
        private void  protectionGroupCrl_TreeSelectionChangedEvent(TreeListNode treeListNode)
        {
            ApplySelectionChange(treeListNode);
        }

        /// <summary>
        /// Delegates to the recovery tree. DeleteBackups calls it after the progress dialog closes
        /// so the tree is loaded again.
        /// </summary>
        public void RefreshControl()
        {
            RecoveryViewCtrl1.RefreshControl();
        }

        public void RestoreViewChanged()
        {
            RecoveryViewCtrl1.UpdateControlData();
        }

        /// <summary>
        /// Makes the node's SmObject the current object, starts its backup enumeration and rebuilds
        /// actions and details. A node whose Tag is not an SmObject clears the current object and
        /// is reported as an error.
        /// </summary>
        private void ApplySelectionChange(TreeListNode treeListNode)
        {
            try
            {
                // Reset first, so a node with no parent, or a parent without a tag, never keeps
                // the parent from an earlier selection.
                m_Parentsmo = null;
                if (treeListNode.Tag is SmObject)
                {
                    m_selectedsmo = (SmObject)treeListNode.Tag;
                    if (m_selectedsmo == null)
                    {
                        throw new Exception("not a valid smobject, no property to show");
                    }
                    if (treeListNode.ParentNode != null && (SmObject)treeListNode.ParentNode.Tag != null)
                    {
                        m_Parentsmo = (SmObject)treeListNode.ParentNode.Tag;
                    }
                    LogUtility.WriteLog("TreeSelectionChangedEvent reached type = " + (m_selectedsmo).Type.ToString());
                    // SetSelectionGrid nulls m_smBackup_List before it starts the asynchronous
                    // enumeration. Unless the result has already come back, the else branch runs,
                    // and the list is filled later when SetOperationStatus passes the result to
                    // SetSelectionGridBackups.
                    SetSelectionGrid(m_selectedsmo);
                    if (m_smBackup_List != null && m_smBackup_List.Count > 0)
                    {
                        // When a list is present, the first backup becomes the selection, so the
                        // details and actions show it without a row click.
                        m_selctedbackup = m_smBackup_List[0];
                        SetDetailsGrid(m_selctedbackup);
                        AddActionItems();
                    }
                    else
                    {
                        m_selctedbackup = null;
                        AddActionItems();
                        SetDetailsGrid(null);
                    }
                }
                else
                {
                    m_selectedsmo = null;
                    throw new Exception("not an smobject, no property to show");
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the cast checks and from SetSelectionGrid end up here. They are
                // logged and shown, and the actions are then rebuilt from whatever m_selectedsmo
                // now holds, which is null for a non-SmObject tag.
                LogUtility.WriteLog("Selection Change Event failed reason = " + ex.Message);
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), ex.Message);
                AddActionItems();
            }
        }

        /// <summary>
        /// Only protection group nodes are loaded again on expand. Their children are rebuilt from
        /// a fresh resource enumeration, whose result SetOperationStatus forwards to the recovery
        /// tree.
        /// </summary>
        private void ProtectionGroupCtrl_TreeBeforeExpandEvent(TreeListNode nodecur)
        {            
            if (nodecur == null)
            {
                return;
            }
            if (nodecur.Tag != null && nodecur.Tag is SmObject)
            {
                SmObject smobj = (SmObject)nodecur.Tag;
                if (smobj.Type == ApplicationTypeConstants.PROTECTION_GROUP)
                {
                    bool BackupNeeded = false;
                    // The unprotected group is matched by a case-insensitive name compare. For
                    // that group only, the enumeration is told to collect unprotected resources
                    // from backups.
                    if (smobj.Name.ToLower() == MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP.ToLower())
                    {
                        BackupNeeded = true;
                    }
                    // The enumeration gets a new group object that carries only the name and type,
                    // not the node's own SmObject.
                    SmMgmtGroup clusterobj = new SmMgmtGroup() { Name = smobj.Name, Type = smobj.Type };
                    // Existing children are removed before the asynchronous fill, so the result
                    // from SetOperationStatus is not added next to stale nodes.
                    nodecur.Nodes.Clear();                    
                    // Expanding a group also treats it as selected: it resets the parent, starts
                    // its backup enumeration and rebuilds the actions, even when it is not the
                    // tree's selected node.
                    ApplySelectionChange(nodecur);
                    ResourceEnumOperation op = new ResourceEnumOperation(clusterobj);
                    op.GetUnProtectedFromBackup = BackupNeeded;
                    ResourceEnumDelegator rscenumDelegate = new ResourceEnumDelegator(this, op);
                    rscenumDelegate.Start();
                }
            }
            // The current object follows the expanded node only when that node is the tree
            // selection, so it stays paired with the selected backup.
            if (nodecur != RecoveryViewCtrl1.SelectedNode)
            {
                return;
            }
            if (nodecur.Tag is SmObject)
            {
                m_selectedsmo = (SmObject)nodecur.Tag;
            }
            else
            {
                m_selectedsmo = null;
            }
        }

        #endregion
        #region PROTECTION GROUP HELPER Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
        #endregion

        /// <summary>
        /// The cast throws if the console passes a form view of any other type, so this control
        /// only works inside SMHVRestoreView.
        /// </summary>
        void IFormViewControl.Initialize(FormView parentSelectionFormView)
        {
            m_parentView = (SMHVRestoreView)parentSelectionFormView;
        }

        /// <summary>
        /// Rebuilds the console actions pane and the right-click popup from scratch on every call,
        /// so items from an earlier selection never remain. Each action added to the pane gets a
        /// popup item with the same caption, and ControlBarManager_ItemClick matches on that
        /// caption.
        /// </summary>
        private void AddActionItems()
        {
            this.ClearPopupMenu();
            m_parentView.SelectionData.ActionsPaneItems.Clear();
            m_parentView.SelectionData.Clear();
            // Print is the default verb. Any branch that adds actions switches standard verbs off,
            // and a protection group switches them off even when it has no backup.
            m_parentView.SelectionData.EnabledStandardVerbs = StandardVerbs.Print;
            if (m_selectedsmo == null)
            {
                return;
            }
            // Popup item ids count up from zero in the order the items are added, for example 0
            // restore, 1 retention, 2 delete for a host or virtual machine.
            int i = 0;
            bool enable = true;
            // Hosts and Hyper-V virtual machines get restore, retention change and delete.
            // Protection groups get only delete, and any other type keeps only the cleared state.
            if (string.Compare(m_selectedsmo.Type, ApplicationTypeConstants.HOST, true) == 0 ||
                string.Compare(m_selectedsmo.Type, ApplicationTypeConstants.HYPERV_VM, true) == 0)
            {
                if (m_selctedbackup != null)
                {
                    m_parentView.SelectionData.ActionsPaneItems.Clear();
                    // The display name joins object and backup with a colon, for example object
                    // "VM1" and backup "Daily_3" give "VM1:Daily_3".
                    m_parentView.SelectionData.DisplayName = m_selectedsmo.Name + ":" + m_selctedbackup.BackupName;
                    Action ActionRecovery = new Action(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_RESTORE_RECOVERY), SnapMgrResourceAccessor.GetString(MessageConstants.IDS_RESTORE_RECOVERY)) { ImageIndex = ApplicationImageConstants.ID_RESTORE_RECVOERY };
                    m_parentView.SelectionData.ActionsPaneItems.Add(ActionRecovery);
                    ActionRecovery.Triggered += new Action.ActionEventHandler(actionRestoreItem_Triggered);
                    AddMenuItem(i++, SnapMgrResourceAccessor.GetString(MessageConstants.IDS_RESTORE_RECOVERY), ApplicationImageConstants.ID_RESTORE_RECVOERY, enable);

                    Action ActionModifyRetentionType = new Action(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_MODFIY_RETENTION_TYPE_RECOVERY), SnapMgrResourceAccessor.GetString(MessageConstants.IDS_MODFIY_RETENTION_TYPE_RECOVERY)) { ImageIndex = ApplicationImageConstants.ID_MODFIYTYPE_RECOVERY };
                    m_parentView.SelectionData.ActionsPaneItems.Add(ActionModifyRetentionType);
                    ActionModifyRetentionType.Triggered += new Action.ActionEventHandler(actionModifyRetentionTypeItem_Triggered);
                    AddMenuItem(i++, SnapMgrResourceAccessor.GetString(MessageConstants.IDS_MODFIY_RETENTION_TYPE_RECOVERY), ApplicationImageConstants.ID_MODFIYTYPE_RECOVERY, enable);

                    Action ActionDeleteRecovery = new Action(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DELETE_RECOVERY), SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DELETE_RECOVERY)) { ImageIndex = ApplicationImageConstants.ID_DELETE_RECOVERY };
                    m_parentView.SelectionData.ActionsPaneItems.Add(ActionDeleteRecovery);
                    ActionDeleteRecovery.Triggered += new Action.ActionEventHandler(actionDeleteItem_Triggered);
                    AddMenuItem(i++, SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DELETE_RECOVERY), ApplicationImageConstants.ID_DELETE_RECOVERY, enable);
                    m_parentView.SelectionData.EnabledStandardVerbs = StandardVerbs.None;
                    // Sends the new display name to the console. The actions added above are
                    // already in ActionsPaneItems at this point.
                    m_parentView.SelectionData.Update(m_parentView.SelectionData.DisplayName, false, null, null);
                }
                else
                {
                    // With no backup selected, a host or virtual machine shows no actions and no
                    // display name.
                    m_parentView.SelectionData.Clear();
                }
            }
            else if (string.Compare(m_selectedsmo.Type, ApplicationTypeConstants.PROTECTION_GROUP, true) == 0)
            {
                m_parentView.SelectionData.ActionsPaneItems.Clear();
                m_parentView.SelectionData.EnabledStandardVerbs = StandardVerbs.None;
                if (m_selctedbackup != null)
                {
                    m_parentView.SelectionData.DisplayName = m_selectedsmo.Name + ":" + m_selctedbackup.BackupName;
                    Action ActionDeleteRecovery = new Action(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DELETE_RECOVERY), SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DELETE_RECOVERY)) { ImageIndex = ApplicationImageConstants.ID_DELETE_RECOVERY };
                    m_parentView.SelectionData.ActionsPaneItems.Add(ActionDeleteRecovery);
                    ActionDeleteRecovery.Triggered += new Action.ActionEventHandler(actionDeleteItem_Triggered);
                    m_parentView.SelectionData.Update(m_parentView.SelectionData.DisplayName, false, null, null);
                    AddMenuItem(i++, SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DELETE_RECOVERY), ApplicationImageConstants.ID_DELETE_RECOVERY, enable);
                }
            }
        }

        #region Control HelPER methods
      
        private void actionRestoreItem_Triggered(object sender, ActionEventArgs e)
        {
            RestoreBackup();
        }

        /// <summary>
        /// Starts a simulated recovery of the current backup on the local server. Its result comes
        /// back through SetOperationStatus to ProcessBackup, which decides whether to open the
        /// recovery wizard.
        /// </summary>
        private void RestoreBackup()
        {
            SMRSimulateRecoveryCommand smrSimRestorecommand = new SMRSimulateRecoveryCommand(new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST)));
            try
            {
                SMRSimulateRecoveryOperation recoveryOp = new SMRSimulateRecoveryOperation(PortConstants.LOCALHOST);
                recoveryOp.smb = m_selctedbackup;
                recoveryOp.smo = m_selectedsmo;

                // Start hands the operation to the delegator with this control as the target, so
                // the result reaches the UI thread through SetOperationStatus.
                SMRSimulateRecoveryDelegator recoveryOpDelegator = new SMRSimulateRecoveryDelegator(this,recoveryOp);
                recoveryOpDelegator.Start();
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("SMRSimulateRecoveryCommand Failed");
                // If the simulation cannot be started, the error becomes a fault message and the
                // user may still continue. No is the default button, and a Yes opens the wizard
                // for localhost without the DR flag.
                SmFault fault = SmExceptionHandler.ProcessError(ex);
                string message = fault.Message;
                message = message + Environment.NewLine + "Are you sure you want to proceed with restore operation?";
                var RestoreResult = XtraMessageBox.Show(message, "Restore ", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (RestoreResult == DialogResult.Yes)
                {
                    RecoveryMgmtWizard recoveryWiz = new RecoveryMgmtWizard(m_selectedsmo, m_selctedbackup, false);
                    recoveryWiz.RecoveryHost = "localhost";
                    LogManager.Log("Recover host is set to " + recoveryWiz.RecoveryHost);
                    recoveryWiz.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Decides how a finished simulated recovery goes on. A failure is shown and ends there, a
        /// verification message needs a Yes from the user, and no message at all goes straight to
        /// the wizard.
        /// </summary>
        private void ProcessBackup(SMRSimulateRecoveryOperation opd)
        {

            bool bProceedRestore = false;

            if (opd.OperationStatus == SMOperationStatus.OperationFailed)
            {
                LogUtility.WriteLog("SMRSimulateRecoveryCommand Failed");
                string message = opd.OperationResult.Message;
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), message);
                return;
            }
            else if (!string.IsNullOrEmpty(opd.VerificationMessage))
            {
                LogUtility.WriteLog("SMRSimulateRecoveryCommand returned success");

                string message = opd.VerificationMessage;
                message = message + Environment.NewLine + "Are you sure you want to proceed with restore operation?";
                DialogResult RestoreResult = TaskDialog.MessageBox("Restore", message, "", "", eTaskDialogButtons.YesNo, eSysIcons.Warning);
                if (RestoreResult == DialogResult.Yes)
                {
                    bProceedRestore = true;
                }
            }
            else
            {
                bProceedRestore = true;
            }

            if (bProceedRestore)
            {
                // The wizard takes the DR flag from the operation, so the same path serves both
                // RestoreBackup and DisasterRecoveryType.
                RecoveryMgmtWizard recoveryWiz = new RecoveryMgmtWizard(m_selectedsmo, m_selctedbackup, opd.bDRRestore);
                // An empty or null RestoreHost falls back to "localhost". Otherwise the host the
                // simulation returned is used.
                recoveryWiz.RecoveryHost = string.IsNullOrEmpty(opd.RestoreHost) ? "localhost" : opd.RestoreHost;
                LogManager.Log("Recover host is set to " + recoveryWiz.RecoveryHost);

                recoveryWiz.ShowDialog();
            }

        }

        private void actionMountVM_Triggered(object sender, ActionEventArgs e)
        {
            SFRWizard sfrWiz = new SFRWizard(m_selectedsmo, m_selctedbackup);
            // The wizard's second page is hidden before the dialog is shown, so the user never
            // reaches it.
            sfrWiz.GetWizard().Pages[1].Visible = false;
            sfrWiz.ShowDialog();
        }

        private void actionDeleteItem_Triggered(object sender, ActionEventArgs e)
        {
            DeleteBackup();
        }

        /// <summary>
        /// Nothing is deleted unless the dialog returns OK. The dialog's all-instances choice then
        /// decides which object the delete targets.
        /// </summary>
        private void DeleteBackup()
        {
            BackupDeleteForm fDeleteBackup = new BackupDeleteForm(m_selectedsmo, m_selctedbackup, m_Parentsmo);
            if (fDeleteBackup.ShowDialog() == DialogResult.OK)
            {
                DeleteBackups(fDeleteBackup.GetAllInstancesInDS());
            }
        }

        /// <summary>
        /// Deletes the current backup through a modal progress dialog and then reloads the tree.
        /// Any exception, including one from a null m_selctedbackup, is shown in a message box.
        /// </summary>
        private void DeleteBackups(bool bDeleteAllInstancesInDS)
        {
            try
            {
                SmObject VMObj = new SmObject();
                // With all instances chosen and a Hyper-V virtual machine selected in the tree,
                // VMObj becomes a protection group object built from the backup's metadata.
                if (bDeleteAllInstancesInDS)
                {
                    TreeListNode tNode = RecoveryViewCtrl1.SelectedNode;
                    if (tNode != null && tNode.Tag is SmObject)
                    {
                        SmObject SmObject = null;
                        SmObject = tNode.Tag as SmObject;
                        if (SmObject.Type == ApplicationTypeConstants.HYPERV_VM)
                        {
                            SetDatasetDetails(VMObj);
                        }
                    }
                }
                // The operation is addressed to the host named by the backup's application
                // instance, which is also set as its Host.
                DeleteBackupOperation deleteBKOp = new DeleteBackupOperation(m_selctedbackup.AppInstance.Name);
                deleteBKOp.AppObjects = new List<SmObject>();
                deleteBKOp.BackupID = m_selctedbackup.BackupId;
                deleteBKOp.BackupName = m_selctedbackup.BackupName;
 
                // The delete targets either the group object built above or only the backup's own
                // application object.
                if(bDeleteAllInstancesInDS)
                {
                    deleteBKOp.AppObjects.Add(VMObj);
                }
                else
                {
                    deleteBKOp.AppObjects.Add(m_selctedbackup.AppObject);
                }
                deleteBKOp.Host = m_selctedbackup.AppInstance.Name;
                OperationProgressForm progressFrm = new OperationProgressForm(deleteBKOp);
                progressFrm.ShowDialog();
                RefreshControl();
            }
            catch (Exception ex)
            {
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), ex.Message);
            }
        }
        /// <summary>
        /// To get the Dataset name and ID
        /// </summary>
        private void SetDatasetDetails(SmObject contextObject)
        {
            // Turns the passed object into a protection group whose name and id come from the
            // backup's metadata. Each value is read only when its string-typed tag is present.
            contextObject.Type = ApplicationTypeConstants.PROTECTION_GROUP;
            string name = "";
            if (m_selctedbackup.Metadata[SmBackupMetadata.pg_name, Types._str] != null)
            {
                name = m_selctedbackup.Metadata[SmBackupMetadata.pg_name].Value;
            }

            string id = "";
            if (m_selctedbackup.Metadata[SmBackupMetadata.pg_id, Types._str] != null)
            {

                id = m_selctedbackup.Metadata[SmBackupMetadata.pg_id].Value;
            }

            contextObject.Name = name;
            contextObject.Id = id;
        }

        private void actionRenameItem_Triggered(object sender, ActionEventArgs e)
        {
            
        }
        private void actionModifyRetentionTypeItem_Triggered(object sender, ActionEventArgs e)
        {
            ModifyRetentionType();
        }

        /// <summary>
        /// Changes the retention type only after the dialog returns OK. The new value is written
        /// into the backup's metadata before the modify command runs and is put back if the command
        /// reports failure or throws.
        /// </summary>
        private void ModifyRetentionType()
        {
            ModifyRetentionTypeForm modifyRetentionTypeForm = new ModifyRetentionTypeForm(m_selectedsmo,m_selctedbackup);
            if (modifyRetentionTypeForm.ShowDialog() == DialogResult.OK)
            {
                LogUtility.WriteLog("ModifyRetentionTypeForm type hanged: " + modifyRetentionTypeForm.RetentionTypeName);

                // The current retention type is captured before the metadata is changed so a
                // failed change can put it back. With no tag present, the fallback is the name of
                // SmRetentionType.None.
                string oldRetentionType = Enum.Format(typeof(SmRetentionType), (int)SmRetentionType.None, "G");
                if (m_selctedbackup.Metadata[SmBackupOptionsTags._backupIdentificationTag] != null)
                {
                    oldRetentionType = m_selctedbackup.Metadata[SmBackupOptionsTags._backupIdentificationTag].Value;
                }
                try
                {
                    // The command goes to the backup's own host on that host's port, not to the
                    // local server.
                    SMModifyBackupCommand smmBackupcmd = new SMModifyBackupCommand(new SnapManagerServer(m_selctedbackup.AppInstance.Name, PortHelper.GetPortHelper().GetPort(m_selctedbackup.AppInstance.Name)));
                    // The command sends the backup object itself, so the new value has to be in
                    // its metadata before Execute.
                    m_selctedbackup.Metadata[SmBackupOptionsTags._backupIdentificationTag, Types._str] = modifyRetentionTypeForm.RetentionTypeName;
                    smmBackupcmd.smb = m_selctedbackup;
                    smmBackupcmd.Host = m_selctedbackup.AppInstance.Name;
                    // A false result is logged and the tag is restored to the captured value. Only
                    // an exception shows a message to the user.
                    if (smmBackupcmd.Execute())
                    {
                        LogUtility.WriteLog("SMModifyBackupCommand completed");
                    }
                    else
                    {
                        LogUtility.WriteLog("SMModifyBackupCommand Failed in actionModifyRetentionTypeItem_Triggered");
                        m_selctedbackup.Metadata[SmBackupOptionsTags._backupIdentificationTag, Types._str] = oldRetentionType;
                    }  
                }
                catch (Exception ex)
                {
                    //setting  back to old retention type
                    m_selctedbackup.Metadata[SmBackupOptionsTags._backupIdentificationTag, Types._str] = oldRetentionType;

                    TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), ex.Message);
                }

            }
        }

        private void actionDRRestoreItem_Triggered(object sender, ActionEventArgs e)
        {
            DisasterRecoveryType();
        }

        /// <summary>
        /// Same flow as RestoreBackup with the DR flag set on the operation, so ProcessBackup opens
        /// the wizard in DR mode. If the start fails and the user answers Yes, the wizard opens for
        /// localhost in DR mode.
        /// </summary>
        private void DisasterRecoveryType()
        {
            SMRSimulateRecoveryCommand smrSimRestorecommand = new SMRSimulateRecoveryCommand(new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST)));
            LogUtility.WriteLog("IN DR DisasterRecoveryType ");
            try
            {
                SMRSimulateRecoveryOperation recoveryOp = new SMRSimulateRecoveryOperation(PortConstants.LOCALHOST);
                recoveryOp.smb = m_selctedbackup;
                recoveryOp.smo = m_selectedsmo;
                recoveryOp.bDRRestore = true;

                SMRSimulateRecoveryDelegator recoveryOpDelegator = new SMRSimulateRecoveryDelegator(this, recoveryOp);
                recoveryOpDelegator.Start();
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("DR SMRSimulateRecoveryCommand Failed");
                SmFault fault = SmExceptionHandler.ProcessError(ex);
                string message = fault.Message;
                message = message + Environment.NewLine + "Are you sure you want to proceed with DR restore operation on a secondary host?";
                var RestoreResult = XtraMessageBox.Show(message, "DR Restore ", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (RestoreResult == DialogResult.Yes)
                {
                    RecoveryMgmtWizard recoveryWiz = new RecoveryMgmtWizard(m_selectedsmo, m_selctedbackup, true);
                    recoveryWiz.RecoveryHost = "localhost";
                    LogManager.Log("Recover host is set to " + recoveryWiz.RecoveryHost);
                    recoveryWiz.ShowDialog();
                }
            }
        }


        #endregion
        #region Tree List Helper methods
        private void HostTreeList_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows one backup as key and value rows. A null backup empties the grid, which happens
        /// whenever no backup is selected.
        /// </summary>
        public void SetDetailsGrid(SmBackup backobj)
        {
            try
            {
                if (backobj == null)
                {
                    DetailsGrid.DataSource = null;
                    return;
                }
                DataTable data2 = new DataTable("Details2");
                DataColumn key = new DataColumn("Key");
                key.Caption = "Key";
                key.ReadOnly = true;
                data2.Columns.Add(key);
                DataColumn value = new DataColumn("Value");
                value.Caption = "Value";
                value.ReadOnly = false;
                data2.Columns.Add(value);
                int width = DetailsGrid.Width;
                // The columns are generated again on every call. The key gets a quarter of the
                // grid width and the value the rest, for example width 756 gives 189 and 567.
                DetailsView.PopulateColumns(data2);
                GridColumn gridKeyColumn = DetailsView.Columns["Key"];
                gridKeyColumn.OptionsColumn.AllowEdit = false;
                gridKeyColumn.Width = width / 4;
                GridColumn gridValueColumn = DetailsView.Columns["Value"];
                gridValueColumn.OptionsColumn.AllowEdit = true;
                gridValueColumn.Width = width * 3 / 4;

                SmMetadata data = (SmMetadata)backobj.Metadata;
                // Name and time rows are always added. The remaining rows are added only when the
                // backup has metadata.
                data2.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_BACKUPNAME_METADATA) + ":", backobj.BackupName });
                data2.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_TIMESTAMP_METADATA) + ":", backobj.BackupTime.ToString() });
                if (data != null)
                {
                    if (data[SmBackupMetadata.pg_name] != null && data[SmBackupMetadata.pg_name].Value != null)
                    {
                        data2.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_GROUP_NAME) + ":", data[SmBackupMetadata.pg_name].Value });
                    }
                    // An empty backup name or id adds a row filled from the metadata, so the name
                    // can appear twice: once empty and once from metadata.
                    if (backobj.BackupName.Length == 0)
                    {
                        data2.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_BACKUPNAME_METADATA) + ":", data[SmBackupMetadata.Name].Value});                    
                    }
                    if (backobj.BackupId.Length == 0)
                    {
                        data2.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ID_METADATA) + ":", data[SmBackupMetadata.Id].Value });
                    }
                    DateTime timestamp = backobj.BackupTime;
                    if (timestamp.ToString().Length==0)
                    {
                        data2.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_TIMESTAMP_METADATA) + ":", data[SmBackupMetadata.TimeStamp].Value});
                    }
                    // The object names are joined with commas and the trailing comma is trimmed,
                    // for example "VM1," and "VM2," give "VM1,VM2". Without a list, the single
                    // AppObject name is used.
                    string objectlist = string.Empty;
                    if (backobj.AppObjectList != null && backobj.AppObjectList.Count > 0)
                    {
                        foreach (SmObject item in backobj.AppObjectList)
                        {
                            objectlist = objectlist + item.Name + ",";
                        }
                        objectlist = objectlist.TrimEnd(',');
                    }
                    else
                    {                        
                        objectlist = backobj.AppObject.Name;
                    }
                  
                    data2.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OBJECT_METADATA) + ":", objectlist });
                    // Only a Hyper-V virtual machine selection adds the application row and the
                    // retention tag row. A missing retention tag shows as an empty value.
                    if (m_selectedsmo != null && string.Compare(m_selectedsmo.Type, ApplicationTypeConstants.HYPERV_VM, true) == 0)
                    {
                        data2.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_APP_METADATA) + ":", data[SmBackupMetadata.App].Value });
                        data2.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_BACKUP_IDENTIFICATION_TYPE)+ ":", data[SmBackupOptionsTags._backupIdentificationTag] != null ? data[SmBackupOptionsTags._backupIdentificationTag].Value : string.Empty});

                    }
                    data2.Rows.Add(new object[] { SnapMgrResourceAccessor.GetString(MessageConstants.IDS_BACKUP_TYPE)+ ":", backobj.BackupType });               
                }
                DetailsGrid.DataSource = data2;


            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }


        }

        #region Selection Helper Methods

        /// <summary>
        /// Clears the grid and the backup list and returns early for a null object, for the
        /// unprotected group (matched case-insensitively) and for a group without children. Any
        /// other object starts an asynchronous backup enumeration that SetSelectionGridBackups
        /// later shows.
        /// </summary>
        public void SetSelectionGrid(SmObject selectionObject)
        {
            if (selectionObject == null)
            {
                SelectionGrid.DataSource = null;
                m_smBackup_List = null;
                return;
            }
            if (selectionObject.Type == ApplicationTypeConstants.PROTECTION_GROUP && selectionObject.Name.ToLower() == MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP.ToLower())
            {
                SelectionGrid.DataSource = null;
                m_smBackup_List = null;
                return;
            }
            if (selectionObject.Type == ApplicationTypeConstants.PROTECTION_GROUP && selectionObject.Children.Count==0)
            {
                SelectionGrid.DataSource = null;
                m_smBackup_List = null;
                LogUtility.WriteLog(string.Format("The protection group named = {0} does not have any child members, so avoiding backup enumerations", selectionObject.Name));
                return;
            }
            try
            {
                // Cleared before the request goes out, so a row focus event that fires before the
                // result arrives finds no stale backup or list.
                m_selctedbackup = null;
                m_smBackup_List = null;
                SmObject smObj = new SmObject();
                bool bRegisteredHost = false;
                SmGetRegisteredHostsRequest gethostRequest = new SmGetRegisteredHostsRequest();
                SnapManagerServer snapmgrSvrObj = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                SmGetRegisteredHostsResponse gethostresponse = HostRegistrationMgmtServiceClientFactory.CreateInstance(snapmgrSvrObj).channel.GetRegisteredHosts(gethostRequest);
                if (gethostresponse != null)
                {
                    foreach (SmHost hostInfo in gethostresponse.HostInfo.Hosts)
                    {
                        // Host names are compared case-insensitively. If the selection's host is
                        // not among the hosts registered with the local server, it is replaced
                        // with this machine's name, which changes the caller's object.
                        if (hostInfo.Name.ToLower() == selectionObject.Host.ToLower())
                        {
                            bRegisteredHost = true;
                            break;
                        }
                    }
                }
                if (!bRegisteredHost)
                {
                    //Select the localhost as backupHost
                    selectionObject.Host = Environment.MachineName.ToString();
                }
                // The enumeration works on a fresh SmObject that takes type, id, name, data holder
                // and the parent and child links from the selection.
                smObj.Type = selectionObject.Type;
                smObj.Id = selectionObject.Id;
                smObj.Name = selectionObject.Name;
                smObj.Dataholder = selectionObject.Dataholder;
                smObj.ParentSmObject = selectionObject.ParentSmObject;
                smObj.ChildObjects = selectionObject.ChildObjects;
                smObj.Parent = selectionObject.Parent;
                smObj.Children = selectionObject.Children;
                // An empty host falls back to "localhost" as the address of the enumeration.
                BackupEnumOperation BackupEnumOp = new BackupEnumOperation(selectionObject.Host == "" ? "localhost" : selectionObject.Host);
                BackupEnumOp.SMObj = smObj;
                BackupEnumDelegator backupenumdelegate = new BackupEnumDelegator(this, BackupEnumOp);
                backupenumdelegate.Start();
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("SetSelectionGrid thrown an exception reason = " + ex.Message);
                // The exception is rethrown after logging, so ApplySelectionChange's catch shows
                // it to the user.
                throw (ex);
            }

        }
        #endregion
        /// <summary>
        /// Fills the backups grid from an enumeration result and then moves the selection to the
        /// focused row, which resets the actions and details.
        /// </summary>
        public void SetSelectionGridBackups(List<SmBackupList> smBackupList_List)
        {
            try
            {
                DataTable data2 = new DataTable("Selection");
                DataColumn ColumnName = new DataColumn("Backup Name");
                ColumnName.Caption = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_BACKUP_NAME);
                ColumnName.ReadOnly = false;
                data2.Columns.Add(ColumnName);
                DataColumn ColumnType = new DataColumn("Type");
                ColumnType.Caption = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_BACKUP_TYPE);
                ColumnType.ReadOnly = false;
                data2.Columns.Add(ColumnType);
                DataColumn ColumnTime = new DataColumn("Timestamp");
                ColumnTime.Caption = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_TIMESTAMP);
                ColumnTime.ReadOnly = false;
                data2.Columns.Add(ColumnTime);

                int width = SelectionGrid.Width;
                // Columns are only set up while the view's column count differs from the table's
                // three, normally on the first call. Widths split 2/5, 2/5 and 1/5, for example
                // 756 gives 302, 302 and 151.
                if (SelectionView.Columns.Count != data2.Columns.Count)
                {
                    SelectionView.PopulateColumns(data2);
                    GridColumn gridNameColumn = SelectionView.Columns["Backup Name"];
                    gridNameColumn.OptionsColumn.AllowEdit = false;
                    gridNameColumn.Width = width * 2 / 5;

                    GridColumn gridTimeStampColumn = SelectionView.Columns["Timestamp"];
                    gridTimeStampColumn.OptionsColumn.AllowEdit = false;
                    gridTimeStampColumn.Width = width * 2 / 5;

                    GridColumn gridTypeColumn = SelectionView.Columns["Type"];
                    gridTypeColumn.OptionsColumn.AllowEdit = false;
                    gridTypeColumn.Width = width / 5;

                    SelectionView.Columns["Timestamp"].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                    // Custom sort mode sends the timestamp comparison to Column_Sort_Bytime, and
                    // the descending order puts the newest backup first.
                    SelectionView.Columns["Timestamp"].SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
                    SelectionView.Columns["Timestamp"].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
                }
                if (smBackupList_List == null)
                {
                    SelectionGrid.DataSource = null;
                    // A null result still calls the focus handler, so the selected backup, the
                    // actions and the details are cleared along with the grid.
                    SelectionViewGrid_FocusRowChanged(null, null);
                    return;
                }
                foreach (SmBackupList backupList in smBackupList_List)
                {
                    // Only the first backup list is read because of the break below, and its
                    // Backups become the list that GetSelectedBackup searches.
                    m_smBackup_List = backupList.Backups;
                    foreach (SmBackup tab in m_smBackup_List)
                    {
                        DataRow dockerRow = data2.NewRow();
                        // When BackupName is empty, both name and timestamp come from the
                        // metadata, so the row text may differ from the backup's own fields.
                        dockerRow["Backup Name"] = tab.BackupName.Length!=0 ? tab.BackupName: tab.Metadata[SmBackupMetadata.Name].Value;
                        dockerRow["TimeStamp"] = tab.BackupName.Length != 0 ? tab.BackupTime.ToString() : tab.Metadata[SmBackupMetadata.TimeStamp].Value;
                        dockerRow["Type"] = tab.BackupType; 
                        data2.Rows.Add(dockerRow);
                    }
                    break;
                }
                // An empty table is not bound. The null source lets the empty foreground handler
                // draw the no-backups message.
                if (data2.Rows.Count > 0)
                {
                    SelectionGrid.DataSource = data2;
                }
                else
                {
                    SelectionGrid.DataSource = null;
                }
                // Called directly so the current backup follows the newly loaded grid's focused
                // row even if no focus event fires.
                SelectionViewGrid_FocusRowChanged(null, null);
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(e.Message);
            }

        }

        private void SelectionViewGrid_FocusedNodeChanged(object sender, DevExpress.XtraGrid.ViewFocusEventArgs e)
        {

        }

        /// <summary>
        /// Results come back from the delegators' worker threads and are handled on the UI
        /// thread: a simulated recovery goes to ProcessBackup, backups to the selection grid and
        /// enumerated resources to the tree.
        /// </summary>
        public void SetOperationStatus(SMOperation op)
        {
            // Invoke blocks the worker thread until this method has run again on the UI thread
            // with the same operation.
            if (this.InvokeRequired)
            {
                SetOperationStatusDelegate d = new SetOperationStatusDelegate(SetOperationStatus);
                object[] args = { op };
                this.Invoke(d, args);
                return;
            }
            // Resource enumeration results go to the recovery tree whatever their status, before
            // the finished-status check below.
            if (op is ResourceEnumOperation)
            {
                RecoveryViewCtrl1.SetOperationStatus(op);
                return;
            }
            // Only a finished operation carries a result.
            if (op.OperationStatus != SMOperationStatus.OperationDone && op.OperationStatus != SMOperationStatus.OperationFailed)
            {
                return;
            }
            if (op is SMRSimulateRecoveryOperation)
            {
                ProcessBackup(op as SMRSimulateRecoveryOperation);
            }
            else if (op is BackupEnumOperation)
            {
                // The grid is filled only for a finished, successful enumeration with a non-null
                // result. A failure is only logged.
                List<SmBackupList> backups = (op as BackupEnumOperation).Backup;
                if (op.OperationStatus == SMOperationStatus.OperationDone && backups != null)
                {
                    SetSelectionGridBackups(backups);
                }
                else if (op.OperationResult != null)
                {
                    LogUtility.WriteLog("BackupEnumOperation failed = " + op.OperationResult.Message);
                }
            }
        }

        public void RemoveProgressNode(SMOperation op)
        {
        }

        public void AddProgressNode(SMOperation op)
        {
        }

        #region Setting actions and detailsGrid

        /// <summary>
        /// Returns the first backup whose name matches the focused row's "Backup Name" cell,
        /// ignoring case, for example a cell "Daily_1" matches a backup named "daily_1". With no
        /// focused row, an empty cell or no match, it returns null.
        /// </summary>
        private SmBackup GetSelectedBackup()
        {
            SmBackup selectedRowBackup = null;
            object backupName = this.SelectionView.GetRowCellValue(this.SelectionView.FocusedRowHandle, this.SelectionView.Columns["Backup Name"]);
            if (backupName == null)
                return null;
            string _backupName = backupName as string;
            if (string.IsNullOrEmpty(_backupName))
                return null;
            foreach (SmBackup tab in m_smBackup_List)
            {
                if (tab.BackupName.ToLower() == _backupName.ToLower())
                {
                    selectedRowBackup = tab;
                    break;
                }
            }
            return selectedRowBackup;
        }
        /// <summary>
        /// Also called directly with null arguments after the grid is loaded. Actions are rebuilt
        /// before the details grid is filled, and both read the backup chosen here.
        /// </summary>
        private void SelectionViewGrid_FocusRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (m_smBackup_List != null)
            {
                m_selctedbackup = GetSelectedBackup();
            }
            else
            {
                m_selctedbackup = null;
            }
            AddActionItems();
            SetDetailsGrid(m_selctedbackup);
        }
        #endregion

        #endregion

        #region EmptyGrid Fill
        /// <summary>
        /// Draws the no-backups text in the empty grid area, 10 pixels from the left and 20 from
        /// the top of the bounds, and clears the details grid. It writes a log line on every paint.
        /// </summary>
        private void SelectionGridView_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            string noBackupsMessage = "The selected dataset or virtual machine has no backups.";
            LogUtility.WriteLog("TreeSelectionChangedEvent reached type = " + noBackupsMessage);
            try
            {
                string emptyMessage = "";
                DevExpress.XtraGrid.Views.Base.ColumnView gridView = sender as DevExpress.XtraGrid.Views.Base.ColumnView;
                // Any source other than a DataView counts as empty. If rows are present, an empty
                // string is drawn instead.
                DataView view = gridView.DataSource as DataView;
                if (view == null || view.Count==0)
                {
                    emptyMessage = noBackupsMessage;
                    SetDetailsGrid(null);
                }
                Font font = new Font("Tahoma", 8.25f, FontStyle.Regular);
                Rectangle r = new Rectangle(e.Bounds.Left + 10, e.Bounds.Top + 20, e.Bounds.Width - 5, e.Bounds.Height - 5);
                e.Graphics.DrawString(emptyMessage, font, Brushes.LightSlateGray, r);
            }
            catch (Exception ex)
            {
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), ex.Message);
            }

        }
        /// <summary>
        /// Parses both cell strings as dates and compares them. Setting Handled makes the grid use
        /// this result instead of its own text order.
        /// </summary>
        private void Column_Sort_Bytime(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
        {
            e.Handled = true;
            DateTime dt1 = DateTime.Parse(e.Value1.ToString());
            DateTime dt2 = DateTime.Parse(e.Value2.ToString());
            e.Result = dt1.CompareTo(dt2);
        }
        #endregion

        /// <summary>
        /// Adds a popup item whose image index points into SMHVImageList, the bar manager's image
        /// list. Clicks on the item reach ControlBarManager_ItemClick, not a handler on the item
        /// itself.
        /// </summary>
        private BarButtonItem AddMenuItem(int iMenuID, string szCaption, int iImageIndex,bool bEnable)
        {
            BarButtonItem menu = new BarButtonItem();
            menu.Caption = szCaption;
            menu.ImageIndex = iImageIndex;
            menu.Id = iMenuID;
            menu.Enabled = bEnable;
            this.ControlPopUpMenu.AddItem(menu);
            return menu;
        }
        /// <summary>
        /// Removes the manager's items as well as the popup's links, so items from earlier calls to
        /// AddActionItems do not pile up in the manager.
        /// </summary>
        private void ClearPopupMenu()
        {
            this.ControlBarManager.Items.Clear();
            this.ControlPopUpMenu.ClearLinks();

        }

        private void RecoveryViewCtrl_TreeMouseUp(object sender, MouseEventArgs e)
        {
            HandleTreeMouseUpEvent(sender, e);
        }
        /// <summary>
        /// Shows the popup only for a right click with no modifier keys on a focused tree in its
        /// regular state. A hit on a cell, column, customization form or state image first focuses
        /// the node under the pointer.
        /// </summary>
        private void HandleTreeMouseUpEvent(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            TreeList tl = sender as TreeList;
            if (!tl.Focused)
            {
                return;
            }
            if (e.Button == MouseButtons.Right && Control.ModifierKeys == Keys.None && tl.State == TreeListState.Regular)
            {
                Point p = tl.PointToClient(Control.MousePosition);
                TreeListHitInfo info = tl.CalcHitInfo(p);
                if ((info.HitInfoType == HitInfoType.Cell) ||
                       (info.HitInfoType == HitInfoType.Column) ||
                       (info.HitInfoType == HitInfoType.CustomizationForm) ||
                       (info.HitInfoType == HitInfoType.StateImage))
                {
                    tl.FocusedNode = info.Node;
                    this.ControlPopUpMenu.ShowPopup(Control.MousePosition);
                }
            }
        }
        /// <summary>
        /// Dispatches by comparing the item's caption with the same localized strings that
        /// AddActionItems used, so each caption must stay identical in both places.
        /// </summary>
        private void ControlBarManager_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (e.Item.Caption == SnapMgrResourceAccessor.GetString(MessageConstants.IDS_RESTORE_RECOVERY))
            {
                RestoreBackup();
            }
            else if (e.Item.Caption == SnapMgrResourceAccessor.GetString(MessageConstants.IDS_MODFIY_RETENTION_TYPE_RECOVERY))
            {
                ModifyRetentionType();
            }
            else if (e.Item.Caption == SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DELETE_RECOVERY))
            {
                DeleteBackup();
            }
        }
        /// <summary>
        /// Hides some of the grid's built-in menu items by their English captions. For a data row
        /// in the focused view it then focuses that row, which can raise the row-change handler and
        /// rebuild the actions, and shows this control's popup.
        /// </summary>
        private void SelectionGridView_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {
            if ((e == null || e.Menu == null || e.Menu.Items == null))
                return;
            foreach (DevExpress.Utils.Menu.DXMenuItem item in e.Menu.Items)
            {
                System.Diagnostics.Trace.WriteLine(item.Caption.ToString());
                if (item.Caption == "Column Chooser" ||item.Caption=="Group By This Column"||
                    item.Caption=="Group By Box" || item.Caption == "Clear Sorting" || item.Caption == "Clear Filter")
                {
                    item.Visible = false;
                }
            }
            GridView view = sender as GridView;
            if (view == null) 
                return;
            if (!view.IsFocusedView) 
                return;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = e.HitInfo;
            // Group rows and clicks outside a row get only the built-in menu, without the popup.
            if (!hitInfo.InRow || view.IsGroupRow(hitInfo.RowHandle)) 
                return;
            view.FocusedRowHandle = hitInfo.RowHandle;
            this.ControlPopUpMenu.ShowPopup(Control.MousePosition);
        }

       
    }
}
