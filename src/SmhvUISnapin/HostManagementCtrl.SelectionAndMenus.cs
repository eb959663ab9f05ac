/*
 * Handles tree selections in the protection view, fills the details grid and tabs for the selected
 * object, and builds the context actions for hosts and datasets. A selection travels from the tree
 * events through ApplySelectionChange or ApplyPolicySelectionChange into SetSelectionDetails. That
 * method first resets the detail tabs through ChangeDetailTabPageProperties, then hands off by
 * object kind to a policy, host, dataset or VM renderer. Each action builder clears the popup menu
 * and then adds every action twice: once to the console's actions pane and once as a popup item,
 * with ids counted up from zero. The viewmode field decides which tree events are acted on, which
 * layout is shown and whether host actions are enabled.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Microsoft.ManagementConsole;


using SnapMgrCoreClient;
using SnapMgrCoreResource;

using DevExpress.XtraCharts;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTab;
using GaldaLor.SnapManager;
using SnapMgrHelper;
using DevExpress.XtraBars;
using System.Text;
using Microsoft.Win32;

using DevExpress.XtraGrid;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Customization;
using System.Drawing;
using System.ServiceProcess;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Data;


namespace SmhvUISnapin
{
    /// <summary>
    /// Implmentation of user control used to render list of host registered.
    /// </summary>
    public partial class HostManagementCtrl : UserControl, IFormViewControl, INonQueueOperation
    {        
        #region HostView
        #region ProtectionView
        /// <summary>
        /// Handles a change of policy selection by rebuilding the actions for the selected policy
        /// and then filling the details area for it. GetSelectedPolicy is called once for each
        /// step, so each step reads the selection as it is at that moment. Any exception is written
        /// to the log and shown in a message box, so a failure part way through leaves whatever was
        /// already updated in place.
        /// </summary>
        private void ApplyPolicySelectionChange()
        {
            try 
            {
                AddPolicyActionItems(this.GetSelectedPolicy());
                SetSelectionDetails(this.GetSelectedPolicy());
            }
            catch (Exception e)
            {

                LogUtility.WriteLog("Selection Change Event failed reason = " + e.Message);
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV),
                                           e.Message);
            }
        }
        /// <summary>
        /// Selection handler for the protection group tree. It acts only in group view, so
        /// selections raised while the control shows hosts are ignored here.
        /// </summary>
        private void protectionGroupCrl2_TreeSelectionChangedEvent(TreeListNode treeListNode)
        {
            if (viewmode == RenderMode.GroupView)
            {
                // ApplySelectionChange receives the node itself rather than its tagged object.
                this.ApplySelectionChange(treeListNode);
            }
        }

        /// <summary>
        /// A mouse press is routed through the selection handler, so it takes the same path,
        /// including the group view check, as a selection change.
        /// </summary>
        private void protectionGroupCrl2_TreeMouseDownEvent(TreeListNode treeListNode)
        {
            this.protectionGroupCrl2_TreeSelectionChangedEvent(treeListNode);
        }

        public void ExpandNode(RenderMode mode, string sHostName)
        {
           
            TreeListNode selectedNode = null;
            
            // SelectNode searches the protection group tree by name and returns the matching node,
            // or null when there is none.
            selectedNode = this.managementGroupCtrlProtection.ProtectionGroupCtrl.SelectNode(sHostName);

            if(selectedNode != null)
            {
                // ExpandAll opens every descendant of the found node, not only its direct
                // children.
                selectedNode.ExpandAll();
            }
                    
        }

        /// <summary>
        /// Reflects a newly added host by refreshing the whole control with host status refresh
        /// turned on.
        /// </summary>
        public void AddHost(string shostname)
        {
            this.RefreshControl(true);    
        }

        /// <summary>
        /// Refreshes the management group control, optionally re-reading host status, and then
        /// gives it focus so keyboard input goes to the tree area.
        /// </summary>
        public void RefreshControl(bool bRefreshHostStatus)
        {
            this.managementGroupCtrlProtection.RefreshControl(bRefreshHostStatus);

            this.managementGroupCtrlProtection.Focus();
        }

        /// <summary>
        /// Refreshes without re-reading host status and then selects the dataset node by name in
        /// the protection group tree. The selection comes after the refresh, so it is made against
        /// the tree as the refresh leaves it.
        /// </summary>
        public void RefreshControl(string szDatasetName)
        {
            this.managementGroupCtrlProtection.RefreshControl(false);
            this.managementGroupCtrlProtection.ProtectionGroupCtrl.SelectNode(szDatasetName);
        }

        /// <summary>
        /// Switches the layout and help context to match the current view mode. In group view, the
        /// dataset help topic is set, the policy group and second splitter are brought back, and
        /// both splitters move to saved points. In host view, the host help topic is set and the
        /// policy group and second splitter are hidden.
        /// </summary>
        private void ProcessDatasetTabChange()
        {
            if (viewmode == RenderMode.GroupView)
            {
                // Help topics are set only when the parent view, its selection data and its scope
                // node all exist, so a call made before the view is wired up changes the layout
                // alone.
                if (m_parentView != null && m_parentView.SelectionData != null && m_parentView.ScopeNode != null)
                {
                    m_parentView.SelectionData.HelpTopic = HelpHelper.TopicPath(HelpAliases.HELP_ID_WINDOW_PROTECTION_DATASETS);
                    m_parentView.ScopeNode.HelpTopic = HelpHelper.TopicPath(HelpAliases.HELP_ID_WINDOW_PROTECTION_DATASETS);
                }
                // The drag controller describes where the restored policy group goes: directly
                // after splitterItem1, stacked vertically.
                LayoutItemDragController controller = new LayoutItemDragController(PolicyGroup, splitterItem1,
                                                                                    InsertLocation.After,
                                                                                    LayoutType.Vertical);
                
                this.splitterItem2.Visibility = LayoutVisibility.Always;
                PolicyGroup.RestoreFromCustomization(controller);
                
                // Splitter locations are assigned after the restore, so the saved points are the
                // last values applied to the layout.
                this.splitterItem2.Location = splitterDetailsPoint;
                this.splitterItem1.Location = splitterPolicyGroupPoint; 

            }
            else
            {
                if (this.m_parentView != null && m_parentView.SelectionData != null && m_parentView.ScopeNode != null)
                {
                    m_parentView.SelectionData.HelpTopic = HelpHelper.TopicPath(HelpAliases.HELP_ID_WINDOW_PROTECTION_HOSTS);
                    m_parentView.ScopeNode.HelpTopic = HelpHelper.TopicPath(HelpAliases.HELP_ID_WINDOW_PROTECTION_HOSTS);
                }

                this.splitterItem2.Visibility = LayoutVisibility.Never;

                // Hiding to customization takes the policy group out of the visible layout while
                // keeping it available to RestoreFromCustomization when group view returns.
                PolicyGroup.HideToCustomization();
         

            }
        }


        /// <summary>
        /// this routine will receive a selection object which could have selected either SmHost
        /// or SmMgmtGroup object. depending on the type of the object received it will fill up the
        /// details grid for the selected object
        /// </summary>
        /// <param name="selectionObject"></param>
        public void SetSelectionDetails(SmObject selectionObject)
        {
            // Tabs are reset and relabelled first, so every branch below, including the null case,
            // starts from the same tab state.
            ChangeDetailTabPageProperties(selectionObject);

            // An empty table is bound before any check, which clears the previous details. For
            // null, or for an object that matches no branch below, the grid stays empty.
            DataTable table = new DataTable("Details");
            
            DetailsGrid.DataSource = table;            

            // The policy list view is switched off here. Only the dataset branches below go on to
            // ListPolicy.
            SetPolicyListView(false);

            if (null == selectionObject)
                return;

            // A policy is tested by its runtime class before any Type check, so a policy is never
            // routed by its Type value.
            if (selectionObject as SmPolicy != null)
            {
                ShowPolicy(selectionObject as SmPolicy);
                return;
            }

            // Hosts and clusters share one renderer. The cast yields null when the object is not
            // an SmHost, and SetHostDetails then receives that null.
            if (selectionObject.Type == ApplicationTypeConstants.HOST || selectionObject.Type == ApplicationTypeConstants.CLUSTER)
            {
                SetHostDetails(selectionObject as SmHost);
                return;
            }

            if (selectionObject.Type == ApplicationTypeConstants.PROTECTION_GROUP)
            {
                // The unprotected group gets no dataset details. The recursive call with null
                // repeats the reset above and returns at the null check, so only that group's
                // policy list is shown.
                if (selectionObject.Name == MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP)
                {
                    SetSelectionDetails(null);
                    ListPolicy(selectionObject as SmMgmtGroup);
                    return;
                }
                SetGroupDetails(selectionObject);
                ListPolicy(selectionObject as SmMgmtGroup);
                return;
            }

            // For a VM, its detail record is passed on. If the object is not an SmHyperVVM, null
            // is passed instead, and SetVMDetails then only unbinds the VHD grid.
            if(selectionObject.Type == ApplicationTypeConstants.HYPERV_VM)
            {
                SmHyperVVM vm = selectionObject as SmHyperVVM;
                SetVMDetails(vm != null ? vm.vminfoDetail : null);
                return;
            }
        }

        /// <summary>
        /// Resets the detail tabs to their defaults, then relabels the details tab for the selected
        /// object. The defaults are: VHD and policy tabs hidden, and the details tab visible with
        /// the generic resource caption and detail image. Null returns right after the defaults. A
        /// policy is matched by runtime class before Type is consulted, and an object matching no
        /// branch keeps the defaults.
        /// </summary>
        private void ChangeDetailTabPageProperties(SmObject selectionObject)
        {
            VHDDetailsViewTabPage.PageVisible = false;
            ProtectionPolicyTabPage.PageVisible = false;

            DetailsViewTabPage.PageVisible = true;
            // When the first tab is the selected one, the details tab is made the selected page.
            // Any other selected index is left as it is.
            if (0 == this.DetailsGroupTabCtrl.SelectedTabPageIndex)
            {
                this.DetailsGroupTabCtrl.SelectedTabPage = this.DetailsViewTabPage;
            }

            this.DetailsViewTabPage.Text = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DETAIL_TAB_TEXT);
            this.DetailsViewTabPage.Image = ApplicationImageList.GetApplicationImage(ApplicationControlImages.DETAIL);
            
            if (null == selectionObject)
                return;

            if (selectionObject as SmPolicy != null)
            {
                this.DetailsViewTabPage.Text = "Policy";
                this.DetailsViewTabPage.Image = ApplicationImageList.GetApplicationImage(ApplicationControlImages.POLICY);
                return;
            }

            // A VM is the only case that shows the VHD tab. Both the VM tab and the VHD tab get
            // their captions from resources and their own images.
            if(selectionObject.Type == ApplicationTypeConstants.HYPERV_VM)
            {
                VHDDetailsViewTabPage.PageVisible = true;
                DetailsViewTabPage.Text = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_VM_DETAIL_TAB_TEXT);
                DetailsViewTabPage.Image = ApplicationImageList.GetApplicationImage(ApplicationControlImages.VM);
                VHDDetailsViewTabPage.Text = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_VHD_DETAIL_TAB_TEXT);
                VHDDetailsViewTabPage.Image = ApplicationImageList.GetApplicationImage(ApplicationControlImages.VHD);            
                return;
            }
              
            if (selectionObject.Type == ApplicationTypeConstants.PROTECTION_GROUP)
            {
                this.DetailsViewTabPage.Text = "Dataset";
                this.DetailsViewTabPage.Image = ApplicationImageList.GetApplicationImage(ApplicationControlImages.DATASET);
                return;
            }

            if (selectionObject.Type == ApplicationTypeConstants.HOST || selectionObject.Type == ApplicationTypeConstants.CLUSTER)
            {
                this.DetailsViewTabPage.Text = "Host";
                this.DetailsViewTabPage.Image = ApplicationImageList.GetApplicationImage(ApplicationControlImages.HOSTS);
                return;
            }
        }    
        
        /// <summary>
        /// Fills the details grid with the VM's name, GUID and state, and hands the VM's disks to
        /// the VHD grid. A null detail only unbinds the VHD grid and returns, leaving the details
        /// grid as the caller set it.
        /// </summary>
        public void SetVMDetails(HyperVVMInfoDetail detail)
        {               
            if (null == detail)
            {
                VHDDetailsGridCtrl.DataSource = null;
                return;
            }
            try
            {
                // The table has a read-only Key column and an editable Value column. The matching
                // grid columns are given the same edit permission separately below.
                DataTable table = new DataTable("Details");
                DataColumn tableColumn = new DataColumn("Key");
                tableColumn.Caption = "Key";
                tableColumn.ReadOnly = true;
                table.Columns.Add(tableColumn);
                DataColumn tableColumn1 = new DataColumn("Value");
                tableColumn1.Caption = "Value";
                tableColumn1.ReadOnly = false;
                table.Columns.Add(tableColumn1);
                // Widths are split from the current grid width into a quarter and three quarters
                // using integer division. For example, a width of 801 gives 200 for Key and 2403 /
                // 4 = 600 for Value, so a pixel can be lost to rounding.
                int nameWidth = DetailsGrid.Width;
                // PopulateColumns builds the Key and Value grid columns from the table before any
                // rows exist, so the lookups by name just below find them and can size them.
                DetailsView.PopulateColumns(table);
                GridColumn nameColumn = DetailsView.Columns["Key"];
                nameColumn.OptionsColumn.AllowEdit = false;
                nameColumn.Width = nameWidth / 4;
                GridColumn valueColumn = DetailsView.Columns["Value"];
                valueColumn.OptionsColumn.AllowEdit = true;
                valueColumn.Width = nameWidth * 3 / 4;
                // Rows are added in this order, so Name, GUID and State appear top to bottom.
                // State is turned into display text by HyperVStatus.
                table.Rows.Add("Name:", detail.szName);
                table.Rows.Add("GUID:", detail.szGUID);
                table.Rows.Add("State:", HyperVStatus.GetHyperVStatus(detail.eHyperV_VM_state));

                // The disks are passed through the VHD grid's Tag, which is set before
                // SetVHDDetails is called without arguments. With no disks, the Tag and the VHD
                // grid keep whatever they held before.
                if(detail.vmDiskArray != null && detail.vmDiskArray.Count > 0)
                {
                    VHDDetailsGridCtrl.Tag = detail.vmDiskArray;
                    SetVHDDetails();
                }
                
                // The table is bound last, once all rows are in. When called from
                // SetSelectionDetails, it replaces the empty table bound there. If anything above
                // throws, the message is shown and that empty table stays bound.
                DetailsGrid.DataSource = table;
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(e.Message);
            }
        }
        #endregion
        
        #endregion
        #region PopupmenuActions

        /// <summary>
        /// Builds seven host actions, each added both to the console's actions pane and as a popup
        /// menu item. In group view all seven are created disabled. The popup menu is cleared
        /// first, so menu ids restart at zero and run from 0 to 6 in the order added.
        /// </summary>
        private void AddHostActionItems()
        {
            bool bEnable = true;


            if (viewmode == RenderMode.GroupView)
            {
                bEnable = false;
            }
            ClearPopupMenu();

            int menuid = 0;
            // Only Refresh is left enabled among the console's standard verbs for this selection.
            m_parentView.SelectionData.EnabledStandardVerbs = StandardVerbs.Refresh;
        
            //License Settings
            string buttonText = "License Settings";
            Microsoft.ManagementConsole.Action actionLicenseSettings = new Microsoft.ManagementConsole.Action(buttonText, buttonText);
            actionLicenseSettings.ImageIndex = ApplicationImageConstants.ID_LICENSE_SETTINGS;
            m_parentView.SelectionData.ActionsPaneItems.Add(actionLicenseSettings);
            // The handler is attached after the action joins the pane. Every action below follows
            // the same create, add, attach, enable, menu item sequence.
            actionLicenseSettings.Triggered += new Microsoft.ManagementConsole.Action.ActionEventHandler(actionLicenseSettings_Triggered);
            actionLicenseSettings.Enabled = bEnable;
            AddMenuItem(menuid++, buttonText, ApplicationImageConstants.ID_CONFIG_WIZARD_SETTINGS, bEnable);
        
            
            //Configuration Wizard
            buttonText = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CONFIGURATION_SETTINGS);
            Microsoft.ManagementConsole.Action actionConfigurationWizard = new Microsoft.ManagementConsole.Action(buttonText, buttonText);
            actionConfigurationWizard.ImageIndex = ApplicationImageConstants.ID_CONFIG_WIZARD_SETTINGS;
            m_parentView.SelectionData.ActionsPaneItems.Add(actionConfigurationWizard);
            actionConfigurationWizard.Triggered += new Microsoft.ManagementConsole.Action.ActionEventHandler(actionConfigurationWizard_Triggered);
            actionConfigurationWizard.Enabled = bEnable;
            AddMenuItem(menuid++, buttonText, ApplicationImageConstants.ID_CONFIG_WIZARD_SETTINGS, bEnable);
            
            
            // Report Directory Settings
            buttonText = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REPORT_DIRECTORY_SETTINGS);
            Microsoft.ManagementConsole.Action actionReportDirectorySettings = new Microsoft.ManagementConsole.Action(
                                                                         buttonText, buttonText);
                                                                        
            actionReportDirectorySettings.ImageIndex = ApplicationImageConstants.ID_REPORT_SETTINGS;
            m_parentView.SelectionData.ActionsPaneItems.Add(actionReportDirectorySettings);
            actionReportDirectorySettings.Triggered += new Microsoft.ManagementConsole.Action.ActionEventHandler(actionReportDirectorySettings_Triggered);
            actionReportDirectorySettings.Enabled = bEnable;
            AddMenuItem(menuid++, buttonText, ApplicationImageConstants.ID_REPORT_SETTINGS, bEnable);


            // Notification Settings
            buttonText = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_NOTIFICATION_SETTINGS);
            Microsoft.ManagementConsole.Action actionNotificationSettings = new Microsoft.ManagementConsole.Action(
                                                                         buttonText,
                                                                         buttonText);

            actionNotificationSettings.ImageIndex = ApplicationImageConstants.ID_NOTIFICATION_SETTINGS;
            m_parentView.SelectionData.ActionsPaneItems.Add(actionNotificationSettings);
            actionNotificationSettings.Triggered += new Microsoft.ManagementConsole.Action.ActionEventHandler(actionNotificationSettings_Triggered);
            actionNotificationSettings.Enabled = bEnable;
            AddMenuItem(menuid++, buttonText, ApplicationImageConstants.ID_NOTIFICATION_SETTINGS, bEnable);

            // SnapInfo Directory Settings
            buttonText = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPINFO_DIRECTORY_SETTINGS);
            Microsoft.ManagementConsole.Action actionSnapInfoSettings = new Microsoft.ManagementConsole.Action(
                                                                         buttonText,
                                                                         buttonText);

            actionSnapInfoSettings.ImageIndex = ApplicationImageConstants.ID_SNAPINFO_SETTINGS;
            m_parentView.SelectionData.ActionsPaneItems.Add(actionSnapInfoSettings);
            actionSnapInfoSettings.Triggered += new Microsoft.ManagementConsole.Action.ActionEventHandler(actionSnapInfoSettings_Triggered);
            actionSnapInfoSettings.Enabled = bEnable;
            AddMenuItem(menuid++, buttonText, ApplicationImageConstants.ID_SNAPINFO_SETTINGS, bEnable);


            // Set Storage Connection settings
            buttonText = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_MANAGE_CONNECTION_SETTINGS);
            Microsoft.ManagementConsole.Action actionSetStorageConnectionSettings = new Microsoft.ManagementConsole.Action(
                                                                         buttonText, SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPINFO_DIRECTORY_SETTINGS));
            actionSetStorageConnectionSettings.ImageIndex = ApplicationImageConstants.ID_ADD_HOST;
            m_parentView.SelectionData.ActionsPaneItems.Add(actionSetStorageConnectionSettings);
            actionSetStorageConnectionSettings.Triggered += new Microsoft.ManagementConsole.Action.ActionEventHandler(actionSetStorageConnectionSettings_Triggered);
            actionSetStorageConnectionSettings.Enabled = bEnable;
            AddMenuItem(menuid++, buttonText, ApplicationImageConstants.ID_ADD_HOST, bEnable);

            
            
            

            // Unmanage Host
            buttonText = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_UNMANAGE_HOST);
            Microsoft.ManagementConsole.Action actionRemoveHost = new Microsoft.ManagementConsole.Action(buttonText, 
                                                                                                          buttonText);
            actionRemoveHost.ImageIndex = ApplicationImageConstants.ID_UNMANAGE_HOST;
            m_parentView.SelectionData.ActionsPaneItems.Add(actionRemoveHost);
            actionRemoveHost.Triggered += new Microsoft.ManagementConsole.Action.ActionEventHandler(actionRemoveHost_Triggered);
            actionRemoveHost.Enabled = bEnable;
            AddMenuItem(menuid ++, buttonText, ApplicationImageConstants.ID_UNMANAGE_HOST, bEnable);
            

        }
        #region  Dataset popupmenu actions
        /// <summary>
        /// Builds four dataset actions (backup, modify, add policy and delete) with menu ids 0 to
        /// 3, all enabled. Both early returns, for the unprotected group compared ignoring case and
        /// for host view, come before ClearPopupMenu, so the previous menu and verbs are left
        /// untouched.
        /// </summary>
        private void AddProtectionGroupActionItems(SmObject selectionObject)
        {
            if (string.Compare(selectionObject.Name, MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP, true) == 0)
            {
                return;
            }

            bool bEnable = true;
            
            if(viewmode == RenderMode.HostView)
            {
                return;
            }

            ClearPopupMenu();
            m_parentView.SelectionData.EnabledStandardVerbs = StandardVerbs.Refresh;


            //Backup Dataset
            Microsoft.ManagementConsole.Action actionBackupProtectionGroup = new Microsoft.ManagementConsole.Action(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_BACKUP_PROTECTION_GROUP),
                                                                               SnapMgrResourceAccessor.GetString(MessageConstants.IDS_BACKUP_PROTECTION_GROUP));
            actionBackupProtectionGroup.ImageIndex = ApplicationImageConstants.ID_BACKUP_PROTECTION_GROUP;
            m_parentView.SelectionData.ActionsPaneItems.Add(actionBackupProtectionGroup);
            actionBackupProtectionGroup.Triggered += new Microsoft.ManagementConsole.Action.ActionEventHandler(actionBackupProtectionGroup_Triggered);
            actionBackupProtectionGroup.Enabled = bEnable;
            int menuid = 0;
            AddMenuItem(menuid++, SnapMgrResourceAccessor.GetString(MessageConstants.IDS_BACKUP_PROTECTION_GROUP), ApplicationImageConstants.ID_BACKUP_PROTECTION_GROUP, bEnable);

            
            // Modify Protection group
            Microsoft.ManagementConsole.Action actionModifyProtectionGroup = 
                        new Microsoft.ManagementConsole.Action(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_MODIFY_PROTECTION_GROUP),
                                                                   SnapMgrResourceAccessor.GetString(MessageConstants.IDS_MODIFY_PROTECTION_GROUP)); 

            actionModifyProtectionGroup.ImageIndex = ApplicationImageConstants.ID_MODIFY_PROTECTION_GROUP;
            m_parentView.SelectionData.ActionsPaneItems.Add(actionModifyProtectionGroup);
            actionModifyProtectionGroup.Triggered += new Microsoft.ManagementConsole.Action.ActionEventHandler(actionModifyProtectionGroup_Triggered);
            actionModifyProtectionGroup.Enabled = bEnable;
            // AddMenuItem returns the item it created. Here that item carries the selected dataset
            // in its Tag, and it is the only dataset menu item given one.
            BarButtonItem actionItem = AddMenuItem(menuid++, SnapMgrResourceAccessor.GetString(MessageConstants.IDS_MODIFY_PROTECTION_GROUP), ApplicationImageConstants.ID_MODIFY_PROTECTION_GROUP, bEnable);
            if (null != actionItem)
            {
                actionItem.Tag = selectionObject ;
            }

            // add PolicyGroup
            Microsoft.ManagementConsole.Action actionAddProtectionGroupPolicy = new Microsoft.ManagementConsole.Action(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ADD_PROTECTION_GROUP_POLICY),
                                                                               SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ADD_PROTECTION_GROUP_POLICY));
            actionAddProtectionGroupPolicy.ImageIndex = ApplicationImageConstants.ID_ADD_PROTECTION_GROUP_POLICY;
            m_parentView.SelectionData.ActionsPaneItems.Add(actionAddProtectionGroupPolicy);
            actionAddProtectionGroupPolicy.Triggered += new Microsoft.ManagementConsole.Action.ActionEventHandler(actionAddProtectionGroupPolicy_Triggered);
            actionAddProtectionGroupPolicy.Enabled = bEnable;
            AddMenuItem(menuid++, SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ADD_PROTECTION_GROUP_POLICY), ApplicationImageConstants.ID_ADD_PROTECTION_GROUP_POLICY, bEnable);

            
            Microsoft.ManagementConsole.Action actionRemoveProtectionGroup = new Microsoft.ManagementConsole.Action(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DELETE_PROTECTION_GROUP),
                                                                                SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DELETE_PROTECTION_GROUP));
            actionRemoveProtectionGroup.ImageIndex = ApplicationImageConstants.ID_DELETE_PROTECTION_GROUP;
            m_parentView.SelectionData.ActionsPaneItems.Add(actionRemoveProtectionGroup);
            actionRemoveProtectionGroup.Triggered += new Microsoft.ManagementConsole.Action.ActionEventHandler(actionRemoveProtectionGroup_Triggered);
            actionRemoveProtectionGroup.Enabled = bEnable;
            AddMenuItem(menuid++, SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DELETE_PROTECTION_GROUP), 
                                  ApplicationImageConstants.ID_DELETE_PROTECTION_GROUP, bEnable);
        }

        /// <summary>
        /// Action pane trigger for adding a policy to the dataset. It passes straight to
        /// AddProtectionGroupPolicy with no arguments.
        /// </summary>
        void actionAddProtectionGroupPolicy_Triggered(object sender, ActionEventArgs e)
        {
            AddProtectionGroupPolicy();        
        }    

        /// <summary>
        /// Creates a popup button with the given caption, image index, id and enabled state,
        /// appends it to ControlPopUpMenu, and returns it so the caller can attach data such as a
        /// Tag. Ids are whatever the caller passes; the builders count them up from zero after a
        /// clear.
        /// </summary>
        private BarButtonItem AddMenuItem(int iMenuID, string szCaption, int iImageIndex, bool bEnable)
        {
            BarButtonItem barItem = new BarButtonItem();
            barItem.Caption = szCaption;
            barItem.ImageIndex = iImageIndex;
            barItem.Id = iMenuID;
            barItem.Enabled = bEnable;

            ControlPopUpMenu.AddItem(barItem);

            return barItem;
        }

        /// <summary>
        /// Clear all the menu object. used when we change selection in the control tree.
        /// </summary>
        private void ClearPopupMenu()
        {
            // Both the bar manager's items and the popup's links are cleared, so neither old
            // buttons nor their links carry over into the next menu.
            this.ControlBarManager.Items.Clear();
            this.ControlPopUpMenu.ClearLinks(); 
        }
        #endregion
        // License Settings clicked
        void actionLicenseSettings_Triggered(object sender, ActionEventArgs e)
        {
            // License action pane trigger. All of the work, including error handling, happens in
            // ModifyLicenseSettings.
            ModifyLicenseSettings();
        }

        /// <summary>
        /// modify license settings
        /// </summary>
        private void ModifyLicenseSettings()
        {
            // The host is taken from the host tree, not the protection tree. A missing control or
            // selection is logged and ends the call. A node whose Tag is not a host or cluster
            // object ends the call without a message.
            try
            {
                string hostName = "";
                
                if (this.managementGroupCtrlProtection.HostGroupCtrl == null || this.managementGroupCtrlProtection.HostGroupCtrl.SelectedNode == null)
                {
                    LogUtility.WriteLog("Either host group control or the selected node is null, returning");
                    return;
                }

                TreeListNode nodeSelected = this.managementGroupCtrlProtection.HostGroupCtrl.SelectedNode;

                if(nodeSelected.Tag is SmObject)
                {
                    SmObject selectionObject = nodeSelected.Tag as SmObject;
                    if (selectionObject == null)
                    {
                        return;
                    }
                    if (selectionObject.Type == ApplicationTypeConstants.HOST || selectionObject.Type == ApplicationTypeConstants.CLUSTER)
                    {
                        // The host name is the node's text as returned by TextNode. A null or
                        // empty name ends the call.
                        hostName = this.managementGroupCtrlProtection.HostGroupCtrl.TextNode(nodeSelected);
                    }
                    else
                    {
                        return;
                    }
                    if (string.IsNullOrEmpty(hostName))
                    {
                        return;

                    }

                    String sMessage;
                    
                    // Check if SMHV webservice is available on the host.
                    if (!SmHostRegistrationManager.CheckSMHVAvailable(hostName))
                    {
                        // An unreachable host gets an error dialog and a log entry, and the
                        // license form is not opened.
                        sMessage = String.Format("Could not establish the connection to the host {0}, this could be because the target host is down or " +
                                                 "SnapManager for Hyper-V webservice is not started on the target host. Please make sure that target host is up " +
                                                 "and running and the SnapManager for Hyper-V webservice is started as well.", hostName);

                        TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV),
                                              sMessage,
                                              "",
                                              "",
                                              eTaskDialogButtons.OK,
                                              eSysIcons.Error);

                        LogUtility.WriteLog("CheckSMHVAvailable returned false for hostName = " + hostName);
                        
                        return;
                    }

                    // The license form is shown modally for the chosen host. Only an OK result
                    // leads to the refresh.
                    var dialogResult = new SMLicenseForm(hostName);
                                        
                    if (dialogResult.ShowDialog() == DialogResult.OK)
                    {
                        // The refresh skips re-reading host status. The host is then selected
                        // again by name in the host tree, so the view returns to it.
                        this.RefreshControl(false);
                        this.managementGroupCtrlProtection.HostGroupCtrl.SelectNode(hostName);
                    }
                }
            }
            catch(Exception e)
            {
                // Any exception from the checks, the form or the refresh is shown in an error
                // dialog. It is not logged or rethrown.
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV),
                                              e.Message,
                                              "",
                                              "",
                                              eTaskDialogButtons.OK,
                                              eSysIcons.Error);

                
            }
        }
        #endregion
    }
}
