/*
 * Handles the host management pane's actions to remove a protection group or a policy, move a
 * virtual machine into another group and open storage connection settings, and fills its details
 * and policy grids. Each action reads the current selection from the protection-group or
 * host-group tree, asks for confirmation or input in a dialog, and sends a command to a server
 * object for the local host whose port comes from the shared port helper. When the command or
 * dialog succeeds, the action calls RefreshControl(false) and in some paths reselects the node by
 * its saved text. SetHostDetails, ListPolicy and ShowPolicy each build a new DataTable, let the
 * DevExpress grid view generate columns from it with PopulateColumns, set which columns are
 * editable, and then bind the table as the grid's DataSource. ListPolicy and ShowPolicy throw a
 * local "Nothing to display" exception for empty input, and their catch blocks log it and clear
 * the grid, so an empty input shows an empty grid.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using GaldaLor.SnapManager;
using DevExpress.XtraEditors;
using Microsoft.ManagementConsole;
using SnapMgrCoreClient;
using SnapMgrCoreResource;
using DevExpress.XtraGrid;

namespace SmhvUISnapin
{
    /// <summary>
    /// Node view displaying informaiton about the selected SMHYPERV object(s).
    /// </summary>
    public partial class HostManagementCtrl : System.Windows.Forms.UserControl, IFormViewControl, GaldaLor.SnapManager.INonQueueOperation
    {
        /// <summary>
        /// Called when a context menu action's trigger a delete protection group action.
        /// </summary>
        private void RemoveProtectionGroup()
        {

            // The selection comes from the protection-group tree. The method returns without
            // showing a dialog when no node is selected or when the node's Tag is not a management
            // group.
            DevExpress.XtraTreeList.Nodes.TreeListNode ProtectionGroupNode = managementGroupCtrlProtection.ProtectionGroupCtrl.SelectedNode;

            if (ProtectionGroupNode == null)
            {
                return;
            }

            if (!(ProtectionGroupNode.Tag is SmMgmtGroup))
            {
                return;
            }

            // The group name in the title is the node's displayed text in the tree, not a property
            // of the tagged group object.
            string groupName = managementGroupCtrlProtection.ProtectionGroupCtrl.TextNode(ProtectionGroupNode);

            string title = string.Format(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOVE_PROTECTION_GROUP_TITLE), groupName);
            DialogResult result = TaskDialog.MessageBox(
                title,
                SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOVE_PROTECTION_GROUP_CONFIRM),
                "Dataset will be removed from all the member hosts of the dataset. The backups of the dataset will not be deleted when the dataset is removed. You can view the existing virtual machine backups from the Unprotected resource node in the Recovery view.",
                string.Empty,
                eTaskDialogButtons.OKCancel,
                eSysIcons.Warning);
            // The delete command is sent only when the dialog returns OK, and the pane is
            // refreshed only when the command reports success.
            if (result == DialogResult.OK)
            {
                // A new server object for the local host is built for each command, and the port
                // is looked up through the port helper each time.
                SMProtectionGroupDeleteCommand delCmd = new SMProtectionGroupDeleteCommand(new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST)));
                // The command carries the group object from the node's Tag, which the checks above
                // have already confirmed to be an SmMgmtGroup.
                delCmd.ProtectionGroup = ProtectionGroupNode.Tag as SmMgmtGroup;
                if (delCmd.Execute())
                {
                    // After a group is removed, the pane is only refreshed and nothing is
                    // reselected. Removing a policy, by contrast, reselects its group by name.
                    this.RefreshControl(false);
                }
            }
        }
        /// <summary>
        /// Called when a context menu action's trigger a remove protection group policy action.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Command Args</param>
        private void actionRemoveProtectionGroupPolicy_Triggered(object sender, Microsoft.ManagementConsole.ActionEventArgs e)
        {
            // The MMC action handler only forwards to RemoveProtectionGroupPolicy, which holds the
            // confirmation and delete steps.
            this.RemoveProtectionGroupPolicy();
        }
        /// <summary>
        /// Action method to remove protection group policy from the Host Management pane while the user selects "Remove > Remove Policy" menu
        /// option in the Actions pane or right clicks in the detail pane and select the Remove Policy option.
        /// </summary>
        private void RemoveProtectionGroupPolicy()
        {
            // When GetSelectedPolicy returns null, the action ends before any dialog is shown.
            SmPolicy selectedPolicy = GetSelectedPolicy();
            if (selectedPolicy == null)
            {
                return;
            }
            string policyName = (selectedPolicy as SmObject).Name;
            string title = string.Format(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOVE_POLICY_TITLE), policyName);
            DialogResult result = TaskDialog.MessageBox(
                title,
                SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOVE_POLICY_CONFIRM),
                string.Empty,
                string.Empty,
                eTaskDialogButtons.OKCancel,
                eSysIcons.Warning);
            if (result == DialogResult.OK)
            {
                // The group node and its text are captured before the delete. The saved text is
                // used afterwards to reselect the same group once RefreshControl has reloaded the
                // tree.
                DevExpress.XtraTreeList.Nodes.TreeListNode selectedProtectionGroupNode = this.managementGroupCtrlProtection.ProtectionGroupCtrl.SelectedNode;
                string selectedProtectionGroupName = this.managementGroupCtrlProtection.ProtectionGroupCtrl.SelectedNodeText;
                // The delete command needs both the owning group, taken from the tree node's Tag,
                // and the policy. If the selected node is not a management group, nothing is sent
                // even though the user pressed OK.
                if (selectedProtectionGroupNode.Tag is SmMgmtGroup)
                {
                    SMPolicyDeleteCommand delPolicyCmd = new SMPolicyDeleteCommand(new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST)));
                    delPolicyCmd.ProtectionGroup = selectedProtectionGroupNode.Tag as SmMgmtGroup;
                    delPolicyCmd.Policy = selectedPolicy;
                    if (delPolicyCmd.Execute())
                    {
                        // Reselection runs after the refresh, so it acts on the reloaded tree by
                        // name. It is skipped when the delete command reports failure.
                        this.RefreshControl(false);
                        this.managementGroupCtrlProtection.ProtectionGroupCtrl.SelectNode(selectedProtectionGroupName);
                    }
                }
            }
        }
        /// <summary>
        /// Called when a context menu action's trigger to add a new protection group action.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Command Args</param>
        private void actionAddtoProtectionGroup_Triggered(object sender, Microsoft.ManagementConsole.ActionEventArgs e)
        {
            // The node's Tag holds the domain object. Only nodes whose SmObject type is HYPERV_VM
            // continue, and all other selections end silently.
            DevExpress.XtraTreeList.Nodes.TreeListNode hostGroupNode = this.managementGroupCtrlProtection.ProtectionGroupCtrl.SelectedNode;
            if (hostGroupNode.Tag is SmObject)
            {
                SmObject selectedNode = hostGroupNode.Tag as SmObject;
                if (selectedNode.Type == ApplicationTypeConstants.HYPERV_VM)
                {
                    // The virtual machine's current group is its parent node in the tree, and that
                    // node's displayed text is taken as the current group name.
                    DevExpress.XtraTreeList.Nodes.TreeListNode ProtectionGroupNode = hostGroupNode.ParentNode;
                    string ProtectionGroupName = this.managementGroupCtrlProtection.ProtectionGroupCtrl.TextNode(ProtectionGroupNode);
                    bool isModify = false;
                    // The names are compared case-insensitively against
                    // IDS_UN_PROTECTED_PROTECTION_GROUP. A match sets isModify, which later skips
                    // the removal step, so a virtual machine listed under that node is only added
                    // to the chosen group.
                    if (ProtectionGroupName.ToLower() == MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP.ToLower())
                    {
                        isModify = true;
                    }

                    SmHyperVVM selectedVM = selectedNode as SmHyperVVM;
                    // The form is opened with the current group name, and the target group is read
                    // back from its ProtectionGroupName property after OK.
                    ModifyPGResourceForm modifyPG = new ModifyPGResourceForm(ProtectionGroupName);
                    if (modifyPG.ShowDialog() == DialogResult.OK)
                    {
                        SmMgmtGroup smGrp = null;
                        SMProtectionGroupModifyCommand smpgModifyCmd = null;
                        // A single server object for the local host is shared by the removal
                        // command and the add command.
                        SnapManagerServer serverSM = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                        if (!isModify)
                        {
                            // Removal from the old group is sent first, and its Execute result is
                            // not checked. The add command below runs whatever the removal
                            // reports.
                            smGrp = SmProtectionGroupManager.GetProtectionGroupMgr().RemoveProtectionGroupMember(ProtectionGroupName, selectedVM);
                            smpgModifyCmd = new SMProtectionGroupModifyCommand(serverSM);
                            smpgModifyCmd.ProtectionGroup = smGrp;
                            smpgModifyCmd.Execute();
                        }
                        // The manager returns the target group with the virtual machine added, and
                        // that group is the second command's payload. Only this command's success
                        // triggers the refresh.
                        smGrp = SmProtectionGroupManager.GetProtectionGroupMgr().AddProtectionGroupMember(modifyPG.ProtectionGroupName, selectedVM);
                        smpgModifyCmd = new SMProtectionGroupModifyCommand(serverSM);
                        smpgModifyCmd.ProtectionGroup = smGrp;
                        if (smpgModifyCmd.Execute())
                        {
                            this.RefreshControl(false);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Called when the action Settings for Storage Connection is triggered.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void actionSetStorageConnectionSettings_Triggered(object sender, Microsoft.ManagementConsole.ActionEventArgs e)
        {
            // The MMC action handler only forwards to ModifyStorageConnectionSettings, which does
            // all checks and error reporting.
            this.ModifyStorageConnectionSettings();
        }
        /// <summary>
        /// Modify storage connection settings for host(s) selected.
        /// </summary>
        private void ModifyStorageConnectionSettings()
        {
            try
            {
                //Check if there's a selected item in the tree.
                if (managementGroupCtrlProtection.HostGroupCtrl == null || managementGroupCtrlProtection.HostGroupCtrl.SelectedNode == null)
                {
                    // When the control or its selection is missing, the action is logged and
                    // returns without a dialog.
                    LogUtility.WriteLog("Either host group control or the selected node is null, returning");
                    return;
                }
                // hostName stays empty unless the selected object is a host or a cluster, and an
                // empty name ends the action below.
                string hostName = "";
                DevExpress.XtraTreeList.Nodes.TreeListNode node = this.managementGroupCtrlProtection.HostGroupCtrl.SelectedNode;
                if (node.Tag is SmObject)
                {
                    SmObject selectedNode = node.Tag as SmObject;
                    //if the null, we return
                    if (selectedNode == null)
                    {
                        return;
                    }
                    //If it is neither a host nor a cluster node, we return.
                    if (selectedNode.Type == ApplicationTypeConstants.HOST || selectedNode.Type == ApplicationTypeConstants.CLUSTER)
                    {
                        // The host name is the node's displayed text. The same string is used for
                        // the availability check and to reselect the node after the refresh.
                        hostName = this.managementGroupCtrlProtection.HostGroupCtrl.TextNode(node);
                    }
                    else
                    {
                        return;
                    }

                    if (String.IsNullOrEmpty(hostName))
                    {
                        return;
                    }

                    // Check if SnapManager host service is available in the host of interest
                    if (!SmHostRegistrationManager.CheckSMHVAvailable(hostName))
                    {
                        // The message is built with the host name in place and shown as an error
                        // dialog. The failure is then logged and the action stops before the
                        // settings form opens.
                        string check_message = String.Format("Could not establish the connection to the host {0}, this could be because the target host is down or SnapManager for Hyper-V webservice is not started on the target host. Please make sure that target host is up and running and the SnapManager for Hyper-V webservice is started as well.", hostName);
                        TaskDialog.MessageBox(
                            SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV),
                            check_message,
                            String.Empty,
                            String.Empty,
                            eTaskDialogButtons.OK,
                            eSysIcons.Error);
                        LogUtility.WriteLog("CheckSMHVAvailable returned false for hostName = " + hostName);
                        return;
                    }

                    SmHost storedHost = null;

                    // A cluster node passes the type check above but goes on only if its tagged
                    // object is an SmHost instance; otherwise the action ends silently.
                    if (selectedNode is SmHost) // Intentional designed to select typed node instead of using an explicit cast of node.Tag
                    {
                        storedHost = selectedNode as SmHost;
                    }
                    else
                    {
                        return;
                    }                    
                    // The settings form works on the stored host object. Refresh and reselection
                    // by hostName happen only when the form returns OK.
                    StorageConnectionSettingsForm storageConnectionSettings = new StorageConnectionSettingsForm(storedHost);
                    if (storageConnectionSettings.ShowDialog() == DialogResult.OK)
                    {
                        this.RefreshControl(false);
                        this.managementGroupCtrlProtection.HostGroupCtrl.SelectNode(hostName);
                    }
                }
            }
            catch (Exception exep)
            {
                // Any exception raised by the availability check, the form or the refresh is
                // caught here and shown with its message in an error dialog instead of leaving the
                // action handler.
                TaskDialog.MessageBox(
                     SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV),
                     exep.Message,
                     String.Empty, 
                     String.Empty, 
                     eTaskDialogButtons.OK, 
                     eSysIcons.Error);
            }
        }

        #region System Logic

        /// <summary>
        /// base.OnLoad raises the Load event. Any exception it throws is caught and discarded, so
        /// loading the control does not pass it on to the caller.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region IFormViewControl methods

        /// <summary>
        /// Method used by the framework to Initialize the child view asscociated with this form view.  It provides
        /// the child this the parrent selection form view.  
        /// </summary>
        /// <param name="parentSelectionFormView"></param>
        void IFormViewControl.Initialize(Microsoft.ManagementConsole.FormView parentSelectionFormView)
        {
            // The framework's parent view is cast to HostManagementView and stored in
            // m_parentView. A FormView of any other type makes this cast throw.
            this.m_parentView = (HostManagementView)parentSelectionFormView;
        }

        /// <summary>
        /// Builds a Key/Value table describing a host or cluster and binds it to DetailsGrid. Only
        /// the Value column can be edited.
        /// </summary>
        public void SetHostDetails(SmHost smHost)
        {
            try
            {
                DataTable dt = new DataTable("Details");
                DataColumn dc = new DataColumn("Key");
                dc.Caption = "Key";
                dc.ReadOnly = true;
                dt.Columns.Add(dc);

                dc = new DataColumn("Value");
                dc.Caption = "Value";
                // The Value column is left writable in the table, matching the grid column's
                // AllowEdit = true set below.
                dc.ReadOnly = false;
                dt.Columns.Add(dc);

                // The grid's width is split one quarter to Key and three quarters to Value using
                // integer division. For example, a width of 801 gives 200 and 600.
                int width = DetailsGrid.Width;

                // PopulateColumns creates the grid columns from the table, and the "Key" and
                // "Value" lookups that follow depend on that.
                DetailsView.PopulateColumns(dt);

                DevExpress.XtraGrid.Columns.GridColumn kcol = DetailsView.Columns["Key"];
                kcol.OptionsColumn.AllowEdit = false;
                kcol.Width = width / 4;

                DevExpress.XtraGrid.Columns.GridColumn vcol = DetailsView.Columns["Value"];
                vcol.OptionsColumn.AllowEdit = true;
                vcol.Width = width * 3 / 4;

                string name = "Name";
                
                bool isCluster = false;
                // For a cluster, the first row's label becomes "Cluster Name", and member rows are
                // added after the domain row.
                if (smHost is SmCluster)
                {
                    isCluster = true;
                    name = "Cluster Name";
                }

                // The first two rows are always the name and the domain, each with a label ending
                // in a colon.
                dt.Rows.Add(string.Format("{0}:", name), smHost.Name);
                dt.Rows.Add(string.Format("Domain:"), smHost.Domain);

                if (isCluster)
                {
                    SmCluster sCluster = smHost as SmCluster;
                    // A header row with an empty value comes before the members and uses the
                    // plural label when there is more than one member. For example, 1 member gives
                    // "Cluster Member:" and 3 members give "Cluster Member(s):".
                    if (sCluster.Members != null && sCluster.Members.Count > 0)
                    {
                        dt.Rows.Add(string.Format("{0}:", sCluster.Members.Count > 1 ? "Cluster Member(s)" : "Cluster Member"), "");
                    }
                    foreach (string member in sCluster.Members)
                    {
                        // Each member name gets its own row with an empty key, so the names appear
                        // under the header row.
                        dt.Rows.Add(string.Format("{0}", ""), member);
                    }
                }
                                
                if (smHost.ConfigurationMessageList != null && smHost.ConfigurationMessageList.Count > 0)
                {
                    // Only the first message carries the "Configuration Messages:" label. For
                    // example, messages A and B produce ("Configuration Messages:", A) and ("",
                    // B).
                    int i = 0;
                    foreach (string configMessage in smHost.ConfigurationMessageList)
                    {
                        if (i == 0)
                        {                            
                            dt.Rows.Add("Configuration Messages:", configMessage);
                        }
                        else
                        {
                            dt.Rows.Add("", configMessage);
                        }
                        i++;
                    }
                }
                // The table is bound only after every row has been added. If an exception occurs
                // earlier, the grid keeps its previous data source.
                this.DetailsGrid.DataSource = dt;                
            }
            catch (Exception e)
            {
                // Unlike ListPolicy and ShowPolicy, this method reports an error in a message box
                // and does not clear the grid.
                XtraMessageBox.Show(e.Message);
            }
        }
        /// <summary>
        ///  Function that lists the policies of the group in the grid
        /// </summary>
        /// <param name="group"></param>
        private void ListPolicy(SmMgmtGroup group)
        {
            // Builds a three-column, read-only policy list for a group and binds it to
            // PolicyListGrid.
            try
            {
                DataTable dt = new DataTable("Details");
                DataColumn dc = new DataColumn("PolicyName");
                dc.Caption = "Policy Name";
                dc.ReadOnly = true;
                dt.Columns.Add(dc);

                // This column's name contains a space, and the Columns lookup below must use
                // exactly the same string.
                dc = new DataColumn("Scheduler Enabled");
                dc.Caption = "Scheduler Enabled";
                dc.ReadOnly = true;
                dt.Columns.Add(dc);

                dc = new DataColumn("Description");
                dc.Caption = "Description";
                dc.ReadOnly = true;
                dt.Columns.Add(dc);

                PolicyListGridView.PopulateColumns(dt);

                DevExpress.XtraGrid.Columns.GridColumn pol_Name_Col = PolicyListGridView.Columns["PolicyName"];
                pol_Name_Col.OptionsColumn.AllowEdit = false;

                DevExpress.XtraGrid.Columns.GridColumn pol_Desc_Col = PolicyListGridView.Columns["Description"];
                pol_Desc_Col.OptionsColumn.AllowEdit = false;
                
                DevExpress.XtraGrid.Columns.GridColumn pol_sch_enabled_col = PolicyListGridView.Columns["Scheduler Enabled"];
                pol_sch_enabled_col.OptionsColumn.AllowEdit = false;

                SmMetadata propertyStore = new SmMetadata();
                // A null group, a null policy list or an empty policy list throws an exception
                // that the catch below logs, and the policy grid is cleared.
                if (group == null || group.Policies == null || group.Policies.Count == 0)
                {
                    throw new Exception("Nothing to display");
                }
                
                if (group.Policies[0].PolicyProperties != null)
                {
                    propertyStore.Data = group.Policies[0].PolicyProperties;
                }

                foreach (SmPolicy policy in group.Policies)
                {
                    string policyName = policy.Name;
                    // Policies with a null or empty name get no row, so the bound rows line up
                    // with group.Policies by index only when every policy has a name.
                    if (!String.IsNullOrEmpty(policyName))
                    {
                        bool is_schedule_enabled = false;
                        // A policy counts as scheduled only when it has a Schedule with a
                        // non-empty TaskName, which is shown as "Yes"; otherwise the cell shows
                        // "No".
                        if (policy.Schedule != null && !String.IsNullOrEmpty(policy.Schedule.TaskName))
                        {
                            is_schedule_enabled = true;
                        }
                        dt.Rows.Add(policy.Name, is_schedule_enabled == true ? "Yes" : "No", policy.Description);

                    }
                }
                PolicyListGrid.DataSource = dt;
                // The grid's Tag holds the group's full policy list next to the bound rows.
                PolicyListGrid.Tag = group.Policies;
                // SetPolicyListView(false) is reached only after a successful bind. The exception
                // path skips it and only clears the data source.
                this.SetPolicyListView(false);
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("ListPolicy returned an exception = " + e.Message);
                // The exception message is logged, and the policy list grid is emptied rather than
                // left showing the previous group.
                PolicyListGrid.DataSource = null;
            }
        }


        /// <summary>
        ///  Function that shows the details of a policy in the grid
        /// </summary>
        /// <param name="policy"></param>
        private void ShowPolicy(SmPolicy policy)
        {
            // Builds a read-only Key/Value table of a policy's settings, with rows in a fixed
            // order, and binds it to DetailsGrid.
            try
            {
                DataTable dt = new DataTable("Details");
                DataColumn dc = new DataColumn("Key");
                dc.Caption = "Key";
                dc.ReadOnly = true;
                dt.Columns.Add(dc);

                dc = new DataColumn("Value");
                dc.Caption = "Value";
                dc.ReadOnly = true;
                dt.Columns.Add(dc);

                DetailsView.PopulateColumns(dt);
                DevExpress.XtraGrid.Columns.GridColumn kcol = DetailsView.Columns["Key"];
                kcol.OptionsColumn.AllowEdit = false;
                DevExpress.XtraGrid.Columns.GridColumn vcol = DetailsView.Columns["Value"];
                // Both columns are made uneditable here, unlike SetHostDetails, which reuses the
                // same DetailsView with an editable Value column.
                vcol.OptionsColumn.AllowEdit = false;

                SmMetadata propertyStore = new SmMetadata();
                // A null policy throws an exception that the catch below turns into a logged
                // message and an empty details grid.
                if (policy == null)
                {
                    throw new Exception("Nothing to display");
                }
                
                if (policy.PolicyProperties != null)
                {
                    propertyStore.Data = policy.PolicyProperties;
                }

                // A property store with no entries throws the same "Nothing to display" exception,
                // so the details grid is cleared.
                if (propertyStore.Data.Data.Count == 0)
                {
                    throw new Exception("Nothing to display");
                }
                
                // This one-cell row works as a heading for the retention rows, and its Value cell
                // is left empty.
                dt.Rows.Add(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_RETENTION_POLICY));
                bool retentionEnabled = SmRetentionHelper.IsRetentionEnabled(propertyStore);

                SmKeyValue olderThanValue = propertyStore[SmRetentionConstants._olderthan];
                SmKeyValue inExcessValue = propertyStore[SmRetentionConstants._inexcess];
                // When retention is enabled, the older-than value takes precedence. If both keys
                // exist, only the days row is shown; for example, "7" is shown as "7 Days". If
                // neither key exists, no retention detail row is added.
                if (retentionEnabled)
                {
                    if (olderThanValue != null)
                    {
                        dt.Rows.Add(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OLDER_THAN_DAYS) + ":", olderThanValue.Value + " Days");
                    }
                    else if (inExcessValue != null)
                    {
                        dt.Rows.Add(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_IN_EXCESS_OF) + ":", inExcessValue.Value);
                    }
                }
                else
                {
                    // When retention is off, a one-cell row puts the "not selected" text in the
                    // Key column.
                    dt.Rows.Add(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPTION_NOT_SELECTED));
                }

                SmKeyValue backupOptionValue = propertyStore[SmBackupOptionsTags._backupIdentificationTag];
                // A missing key, a null value or an empty value all show the "not selected" text
                // for backup identification.
                if (backupOptionValue != null && backupOptionValue.Value != null && !string.IsNullOrEmpty(backupOptionValue.Value))
                {
                    dt.Rows.Add(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_BACKUP_IDENTIFICATION_TYPE) + ":", backupOptionValue.Value);
                }
                else
                {
                    dt.Rows.Add(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_BACKUP_IDENTIFICATION_TYPE) + ":", SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPTION_NOT_SELECTED));
                }

                // A schedule with a task name shows that name. Otherwise, a scheduling-policy row
                // shows "not selected".
                if (policy.Schedule != null && !string.IsNullOrEmpty(policy.Schedule.TaskName))
                {
                    dt.Rows.Add("Task Scheduler Name:", policy.Schedule.TaskName);
                }
                else
                {
                    dt.Rows.Add(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SCHEDULING_POLICY) + ":", SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPTION_NOT_SELECTED));
                }

                SmKeyValue preCmdValue = propertyStore[SmBackupOptionsTags._runPreCmd];
                // The pre-command and post-command rows treat a missing key and an empty value
                // alike, and both show "not selected".
                if (preCmdValue != null)
                {
                    string preCmd = String.IsNullOrEmpty(preCmdValue.Value) ? SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPTION_NOT_SELECTED) : preCmdValue.Value;
                    dt.Rows.Add(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_RUN_CMD_BEFORE_BACKUP) + ":", preCmd);
                }
                else
                {
                    dt.Rows.Add(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_RUN_CMD_BEFORE_BACKUP) + ":", SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPTION_NOT_SELECTED));
                }

                SmKeyValue postCmdValue = propertyStore[SmBackupOptionsTags._runPostCmd];
                if (postCmdValue != null)
                {
                    string postCmd = String.IsNullOrEmpty(postCmdValue.Value) ? SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPTION_NOT_SELECTED) : postCmdValue.Value;
                    dt.Rows.Add(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_RUN_CMD_AFTER_BACKUP) + ":", postCmd);
                }

                else
                {
                    dt.Rows.Add(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_RUN_CMD_AFTER_BACKUP) + ":", SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPTION_NOT_SELECTED));
                }

                SmKeyValue replicationValue = propertyStore[SmBackupOptionsTags._replication];
                if (replicationValue != null)
                {
                    string replication = replicationValue.Value;
                    // Replication shows "Enabled" only for the value "true" in any letter case,
                    // and any other value shows "Disabled". These two labels are fixed English
                    // strings, unlike the resource strings used for SnapVault.
                    if (replication.ToLower() == "true")
                    {
                        replication = "Enabled";
                    }
                    else
                    {
                        replication = "Disabled";
                    }                    

                    dt.Rows.Add(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REPLICATION_OPTION) + ":", replication);
                }
                else
                {
                    dt.Rows.Add(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REPLICATION_OPTION) + ":", SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPTION_NOT_SELECTED));
                }

                SmKeyValue snapVaultValue = propertyStore[SmBackupOptionsTags._replication_snapvault];
                if (snapVaultValue != null)
                {
                    string snapVaultValueString = snapVaultValue.Value;
                    // The SnapVault update row uses the same case-insensitive "true" test, but its
                    // labels come from the resource strings.
                    if (snapVaultValueString.ToLower() == "true")
                    {
                        snapVaultValueString = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ENABLED);
                    }
                    else
                    {
                        snapVaultValueString = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DISABLED);
                    }

                    dt.Rows.Add(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPVAULT_UPDATE) + ":", snapVaultValueString);
                }
                else
                {
                    dt.Rows.Add(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPVAULT_UPDATE) + ":", SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPTION_NOT_SELECTED));
                }

                SmKeyValue snapVaultLabel = propertyStore[SmBackupMetadata.snapvault_Label];
                
                if (snapVaultLabel != null)
                {
                    string snapVaultLabelValue = snapVaultLabel.Value;
                    // An empty label shows the "none" resource text, and a missing label key shows
                    // that same text.
                    if (snapVaultLabelValue.Equals(""))
                    {
                        dt.Rows.Add(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPVAULT_LABEL) + ":", SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPVAULT_LABEL_NONE));
                    }
                    else
                    {


                        dt.Rows.Add(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPVAULT_LABEL) + ":", snapVaultLabelValue);
                    }
                }
                else
                {
                    dt.Rows.Add(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPVAULT_LABEL) + ":", SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPVAULT_LABEL_NONE));
                }

                SmKeyValue allowOfflineVmBackupValue = propertyStore[SmBackupOptionsTags._allow_savedstate_backup];
                
                if (allowOfflineVmBackupValue != null)
                {
                    string allowOfflineVmBackup = allowOfflineVmBackupValue.Value;
                    // The saved-state option follows the same case-insensitive "true" rule. Its
                    // row label is a fixed English string.
                    if (allowOfflineVmBackup.ToLower() == "true")
                    {
                        allowOfflineVmBackup = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ENABLED);
                    }
                    else
                    {
                        allowOfflineVmBackup = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DISABLED);
                    }

                    dt.Rows.Add("Allow saved state VM backup:", allowOfflineVmBackup);
                }
                else
                {
                    dt.Rows.Add("Allow saved state VM backup:", SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_OPTION_NOT_SELECTED));
                }
                // A policy with no stored backup type is displayed as BackupTypes._appconsistent
                // through the null-coalescing default.
                dt.Rows.Add(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_BACKUP_TYPE) + ":", propertyStore[SmBackupMetadata.BackupType, Types._str] ?? BackupTypes._appconsistent);

                SmKeyValue distributed_backup_value = propertyStore[SmBackupOptionsTags._distributed_backup];
                // The distributed-backup row appears only when the distributed flag exists and the
                // stored backup type equals _appconsistent, compared case-insensitively. A policy
                // with no stored type therefore shows the defaulted type above but no distributed
                // row.
                if (propertyStore[SmBackupMetadata.Distributed_Backup, Types._bool] != null
                    && (propertyStore[SmBackupMetadata.BackupType, Types._str] != null)
                    && (string.Compare(propertyStore[SmBackupMetadata.BackupType, Types._str], BackupTypes._appconsistent, true) == 0))
                {
                    // The flag is lowercased and compared with "true" to choose between the
                    // Enabled and Disabled resource strings.
                    string distributedBackup = ((propertyStore[SmBackupMetadata.Distributed_Backup, Types._bool]).ToLower().CompareTo("true") == 0) ? SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ENABLED) : SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DISABLED);
                    dt.Rows.Add(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.IDS_DISTRIBUTED_BACKUP) + ":", distributedBackup);
                }
                // The details grid is bound only after every row has been added, so a partly built
                // table is never shown.
                DetailsGrid.DataSource = dt;
            }
            catch (Exception e)
            {
                // Any failure while reading properties is logged, and the details grid is cleared
                // instead of keeping the previous policy's data.
                LogUtility.WriteLog("Showpolicy returned an exception = " + e.Message);
                DetailsGrid.DataSource = null;
            }
        }
        #endregion
    }
}
