/*
 * Handles the console's action-pane commands for hosts and datasets (protection groups). Each
 * Triggered handler passes control to a method that reads the selected node of either the host
 * tree or the dataset tree, checks the type of the node's Tag, opens a modal wizard or form, and
 * on OK usually calls RefreshControl and reselects the node by its text. AddActionItems resets the
 * actions pane and popup menu whenever the selection changes, then branches on the object's Type
 * string. All four host settings methods first check that the host answers through
 * SmHostRegistrationManager.CheckSMHVAvailable. Commands sent to the server go to a
 * SnapManagerServer bound to localhost on the port that PortHelper gives.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraCharts;
using DevExpress.Utils;
using DevExpress.XtraEditors;

using Microsoft.ManagementConsole;
using DevExpress.XtraGrid;

using GaldaLor.SnapManager;

using SnapMgrCoreClient;
using SnapMgrHelper;

namespace SmhvUISnapin
{
  public partial class HostManagementCtrl : UserControl, IFormViewControl, INonQueueOperation
  {
    /// <summary>
    /// Opens the policy wizard for a new policy on the dataset selected in the protection group
    /// tree. It returns silently unless the node's Tag is an SmMgmtGroup. It shows a warning and
    /// stops if the group has no children or fails UIHelper.ValidatStorageType. The node text is
    /// saved before the wizard runs, so the same dataset can be reselected afterwards.
    /// </summary>
    private void AddProtectionGroupPolicy()
    {
      TreeListNode selectedNode = managementGroupCtrlProtection.ProtectionGroupCtrl.SelectedNode;
      string protectionGroup = managementGroupCtrlProtection.ProtectionGroupCtrl.SelectedNodeText;
      SmObject selectionObject = null;

      // The is-test is false for a null Tag as well as for a Tag of another type, so both cases
      // return here without a message.
      if (!(selectedNode.Tag is SmObject))
      {
        return;
      }

      selectionObject = selectedNode.Tag as SmObject;

      // A Tag that is an SmObject but not an SmMgmtGroup gives null here, for example a VM node,
      // and the next check returns on it.
      SmMgmtGroup smMgmtGroup = selectionObject as SmMgmtGroup;

      if (null == smMgmtGroup)
      {
        return;
      }

      // The empty-dataset check runs before the storage-type check, so a dataset with no members
      // always gets the missing-VM warning.
      if (smMgmtGroup.Children.Count == 0)
      {
        string message = string.Format("Dataset '{0}' does not contain any member VMs. Please modify the dataset and add at least one VM and then run this operation again.", smMgmtGroup.Name);
        TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), message, "", "", eTaskDialogButtons.OK, eSysIcons.Warning);
        return;
      }

      // Per its warning text, this check rejects a dataset that mixes SAN and NAS virtual
      // machines. The wizard only opens for a group that passes.
      if (!UIHelper.ValidatStorageType(smMgmtGroup))
      {
        string message = string.Format("Dataset '{0}' contains both SAN and NAS virtual machine. Please modify the dataset and select either SAN or NAS virtual machine and then run this operation again.", smMgmtGroup.Name);
        TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), message, "", "", eTaskDialogButtons.OK, eSysIcons.Warning);
        return;
      }

      // The second argument is null here, where ModifyProtectionGroupPolicy passes the selected
      // policy's name, so the wizard receives no existing policy.
      PolicyMgmtWizard frm = new PolicyMgmtWizard(smMgmtGroup, null);

      if (DialogResult.OK == frm.ShowDialog())
      {
        // After RefreshControl(false) reloads the view, the dataset is reselected by the name
        // saved before the wizard opened.
        RefreshControl(false);
        managementGroupCtrlProtection.ProtectionGroupCtrl.SelectNode(protectionGroup);
      }
    }

    /// <summary>
    /// Called by AddActionItems for a VM selection. The body is empty, so a VM selection keeps the
    /// actions pane and popup menu cleared, with no items added.
    /// </summary>
    private void AddVMResourceActionItems(TreeListNode treeListNode)
    {
    }

    /// <summary>
    /// Builds the actions-pane title as "&lt;type label&gt;- &lt;name&gt;". Type is compared
    /// case-insensitively against four constants. For example, Type "host" with Name "hv01" gives
    /// "&lt;IDS_HOST text&gt;- hv01". A type that matches none of them keeps the empty label and
    /// gives "- hv01". A null selection gives "".
    /// </summary>
    private string GetActionStr(SmObject selectionObject)
    {
      if (selectionObject == null) return "";
      string objectTypeStr = "";
      if (string.Compare(selectionObject.Type, ApplicationTypeConstants.HOST, true) == 0) objectTypeStr = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_HOST);
      if (string.Compare(selectionObject.Type, ApplicationTypeConstants.CLUSTER, true) == 0) objectTypeStr = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_CLUSTER);
      if (string.Compare(selectionObject.Type, ApplicationTypeConstants.PROTECTION_GROUP, true) == 0) objectTypeStr = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_DATASET);
      // A VM selection gets the same IDS_DATASET label as a dataset selection.
      if (string.Compare(selectionObject.Type, ApplicationTypeConstants.HYPERV_VM, true) == 0) objectTypeStr = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_DATASET);
      return string.Format("{0}- {1}", objectTypeStr, selectionObject.Name);
    }

    /// <summary>
    /// Handles action items
    /// </summary>
    private void AddActionItems(SmObject selectionObject, TreeListNode treeListNode)
    {
      // The pane is cleared and retitled before the null check, so a null selection leaves an
      // empty pane with an empty title.
      m_parentView.SelectionData.ActionsPaneItems.Clear();
      m_parentView.SelectionData.DisplayName = GetActionStr(selectionObject);
      // Update sends the new display name to the console, so the pane header matches the
      // selection.
      m_parentView.SelectionData.Update(m_parentView.SelectionData.DisplayName, false, null, null);

      // Standard verbs are turned off for every selection. Only the custom items that the branches
      // below add stay available.
      m_parentView.SelectionData.EnabledStandardVerbs = Microsoft.ManagementConsole.StandardVerbs.None;

      // The popup menu is cleared before the branch on type, so items from the previous selection
      // don't carry over to the new one, including when the Type matches no branch.
      ClearPopupMenu();

      if (selectionObject == null)
      {
        return;
      }

      // Hosts and clusters share one set of actions. The third argument true makes each comparison
      // ignore case, unlike the == comparisons in the settings methods below.
      if (string.Compare(selectionObject.Type, ApplicationTypeConstants.HOST, true) == 0 || 
            string.Compare(selectionObject.Type, ApplicationTypeConstants.CLUSTER, true) == 0)
      {
        AddHostActionItems();
      }
      else if (string.Compare(selectionObject.Type, ApplicationTypeConstants.PROTECTION_GROUP, true) == 0)
      {
        AddProtectionGroupActionItems(selectionObject);
      }
      else if (string.Compare(selectionObject.Type, ApplicationTypeConstants.HYPERV_VM, true) == 0)
      {
        AddVMResourceActionItems(treeListNode);
      }
    }

    #region Configuration


    private void actionConfigurationWizard_Triggered(object sender, ActionEventArgs e)
    {
      ModifyConfigurations();
    }

    /// <summary>
    /// Opens the configuration wizard for a host or cluster selected in the host tree. The name
    /// used to reach the host is the node's display text from TextNode, not SmObject.Name. Nodes
    /// whose Type is HOST or CLUSTER but whose Tag is not an SmHost return silently. Any exception
    /// is shown as a warning with its message only.
    /// </summary>
    private void ModifyConfigurations()
    {
      try
      {
        if (null == managementGroupCtrlProtection.HostGroupCtrl ||
               null == managementGroupCtrlProtection.HostGroupCtrl.SelectedNode)
        {
          GaldaLor.SnapManager.LogUtility.WriteLog("Either host group control or the selected node is null, returning");
          return;
        }

        string hostName = "";
        TreeListNode selectedNode = managementGroupCtrlProtection.HostGroupCtrl.SelectedNode;

        if (selectedNode.Tag is GaldaLor.SnapManager.SmObject)
        {
          GaldaLor.SnapManager.SmObject smhsobject = selectedNode.Tag as GaldaLor.SnapManager.SmObject;
          if (null == smhsobject)
          {
            return;
          }

          // This == comparison is case-sensitive, unlike the string.Compare tests in
          // AddActionItems. A Type differing only in case returns at the else branch.
          if ((smhsobject.Type == GaldaLor.SnapManager.ApplicationTypeConstants.HOST) ||
            (smhsobject.Type == GaldaLor.SnapManager.ApplicationTypeConstants.CLUSTER))
          {
            // The tree's display text is used both for the reachability check and for reselecting
            // the node after the wizard.
            hostName = managementGroupCtrlProtection.HostGroupCtrl.TextNode(selectedNode);
          }
          else
          {
            return;
          } 

          if (String.IsNullOrEmpty(hostName))
          {
            return;
          }

          SmHost host = null;

          if (smhsobject is GaldaLor.SnapManager.SmHost)
          {
            host = smhsobject as GaldaLor.SnapManager.SmHost;
          }
          else
          {
            return;
          }

          if (host != null)
          {
            // The host is probed before the wizard is built. On failure the warning names
            // host.Name, while the log records the tree text hostName.
            if(!SmHostRegistrationManager.CheckSMHVAvailable(hostName))
            {
              string strMsg = string.Format("Could not establish the connection to the host {0}, this could be because the target host is down or SnapManager for Hyper-V webservice is not started on the target host. Please make sure that target host is up and running and the SnapManager for Hyper-V webservice is started as well.", host.Name);
              TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), strMsg, "", "", eTaskDialogButtons.OK, eSysIcons.Warning);
              GaldaLor.SnapManager.LogUtility.WriteLog("CheckSMHVAvailable returned false for hostName = " + hostName);
              return;
            }

            SMConfigurationWizard wizardForm = new SMConfigurationWizard(host);
            // On OK the node is only reselected. This path does not call RefreshControl, unlike
            // the other settings forms below.
            if (DialogResult.OK == wizardForm.ShowDialog())
            {
              managementGroupCtrlProtection.HostGroupCtrl.SelectNode(hostName);
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Any exception from the checks, the probe or the wizard ends up here and is shown as a
        // warning with ex.Message only.
        TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), ex.Message, "", "", eTaskDialogButtons.OK, eSysIcons.Warning);
      }
    }

    private void actionSnapInfoSettings_Triggered(object sender, ActionEventArgs e)
    {
      ModifySnapInfoSettings();
    }

    /// <summary>
    /// Opens the SnapInfo settings form for the selected host or cluster. The order differs from
    /// ModifyConfigurations: the availability probe runs before the SmHost type check, and the
    /// warning names the tree text hostName. After OK the view is refreshed and the node
    /// reselected.
    /// </summary>
    private void ModifySnapInfoSettings()
    {
      try
      {
        if (null == managementGroupCtrlProtection.HostGroupCtrl ||
               null == managementGroupCtrlProtection.HostGroupCtrl.SelectedNode)
        {
          GaldaLor.SnapManager.LogUtility.WriteLog("Either host group control or the selected node is null, returning");
          return;
        }

        string hostName = "";
        TreeListNode selectedNode = managementGroupCtrlProtection.HostGroupCtrl.SelectedNode;

        if (selectedNode.Tag is GaldaLor.SnapManager.SmObject)
        {
          GaldaLor.SnapManager.SmObject smhsobject = selectedNode.Tag as GaldaLor.SnapManager.SmObject;
          if (null == smhsobject)
          {
            return;
          }

          if ((smhsobject.Type == GaldaLor.SnapManager.ApplicationTypeConstants.HOST) ||
            (smhsobject.Type == GaldaLor.SnapManager.ApplicationTypeConstants.CLUSTER))
          {
            hostName = managementGroupCtrlProtection.HostGroupCtrl.TextNode(selectedNode);
          }
          else
          {
            return;
          }

          if (String.IsNullOrEmpty(hostName))
          {
            return;
          }

          // A non-SmHost node still gets probed here before it is turned away at the type check
          // below.
          if (!SmHostRegistrationManager.CheckSMHVAvailable(hostName))
          {
            string strMsg = string.Format("Could not establish the connection to the host {0}, this could be because the target host is down or SnapManager for Hyper-V webservice is not started on the target host. Please make sure that target host is up and running and the SnapManager for Hyper-V webservice is started as well.", hostName);
            TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), strMsg, "", "", eTaskDialogButtons.OK, eSysIcons.Warning);
            GaldaLor.SnapManager.LogUtility.WriteLog("CheckSMHVAvailable returned false for hostName = " + hostName);
            return;
          }

          SmHost host = null;

          if (smhsobject is GaldaLor.SnapManager.SmHost)
          {
            host = smhsobject as GaldaLor.SnapManager.SmHost;
          }
          else
          {
            return;
          }

          // The form receives the host object itself. host is non-null here because a non-SmHost
          // Tag already returned above.
          SnapInfoSettingsForm frmSnapInfo = new SnapInfoSettingsForm(host);

          if (DialogResult.OK == frmSnapInfo.ShowDialog())
          {
            RefreshControl(false);
            managementGroupCtrlProtection.HostGroupCtrl.SelectNode(hostName);
          }
        }
      }
      catch (Exception ex)
      {
        TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), ex.Message, "", "", eTaskDialogButtons.OK, eSysIcons.Warning);
      }
    }

    private void actionReportDirectorySettings_Triggered(object sender, ActionEventArgs e)
    {
      ModifyReportSettings();
    }

    /// <summary>
    /// Same flow as ModifyConfigurations: null guards, a Type of HOST or CLUSTER, non-empty text,
    /// SmHost Tag, then the availability probe. It opens the report settings form, and on OK it
    /// calls RefreshControl(false) and reselects the host by its text.
    /// </summary>
    private void ModifyReportSettings()
    {
      try
      {
        if (null == managementGroupCtrlProtection.HostGroupCtrl ||
               null == managementGroupCtrlProtection.HostGroupCtrl.SelectedNode)
        {
          GaldaLor.SnapManager.LogUtility.WriteLog("Either host group control or the selected node is null, returning");
          return;
        }

        string hostName = "";
        TreeListNode selectedNode = managementGroupCtrlProtection.HostGroupCtrl.SelectedNode;

        if (selectedNode.Tag is GaldaLor.SnapManager.SmObject)
        {
          GaldaLor.SnapManager.SmObject smhsobject = selectedNode.Tag as GaldaLor.SnapManager.SmObject;
          if (null == smhsobject)
          {
            return;
          }

          if ((smhsobject.Type == GaldaLor.SnapManager.ApplicationTypeConstants.HOST) ||
            (smhsobject.Type == GaldaLor.SnapManager.ApplicationTypeConstants.CLUSTER))
          {
            hostName = managementGroupCtrlProtection.HostGroupCtrl.TextNode(selectedNode);
          }
          else
          {
            return;
          } 

          if (String.IsNullOrEmpty(hostName))
          {
            return;
          }

          SmHost host = null;

          if (smhsobject is GaldaLor.SnapManager.SmHost)
          {
            host = smhsobject as GaldaLor.SnapManager.SmHost;
          }
          else
          {
            return;
          }

          if (host != null)
          {
            if(!SmHostRegistrationManager.CheckSMHVAvailable(hostName))
            {
              string strMsg = string.Format("Could not establish the connection to the host {0}, this could be because the target host is down or SnapManager for Hyper-V webservice is not started on the target host. Please make sure that target host is up and running and the SnapManager for Hyper-V webservice is started as well.", host.Name);
              TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), strMsg, "", "", eTaskDialogButtons.OK, eSysIcons.Warning);
              GaldaLor.SnapManager.LogUtility.WriteLog("CheckSMHVAvailable returned false for hostName = " + hostName);
              return;
            }

            ReportSettingsForm frmReportSettings = new ReportSettingsForm(host);

            if (DialogResult.OK == frmReportSettings.ShowDialog())
            {
              // The refresh comes before the reselect, so SelectNode searches the reloaded tree
              // for the saved host text.
              RefreshControl(false);
              managementGroupCtrlProtection.HostGroupCtrl.SelectNode(hostName);
            }
          }
        }
      }
      catch (Exception ex)
      {
        TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), ex.Message, "", "", eTaskDialogButtons.OK, eSysIcons.Warning);
      }
    }

    private void actionNotificationSettings_Triggered(object sender, ActionEventArgs e)
    {
      ModifyNotificationSettings();
    }

    /// <summary>
    /// Opens the notification settings form for the selected host or cluster. It uses the same
    /// Type, text and SmHost checks as ModifyReportSettings, and exceptions are shown as a warning.
    /// </summary>
    private void ModifyNotificationSettings()
    {
      try
      {
        string hostName = "";
        TreeListNode selectedNode = managementGroupCtrlProtection.HostGroupCtrl.SelectedNode;

        if (selectedNode.Tag is GaldaLor.SnapManager.SmObject)
        {
          GaldaLor.SnapManager.SmObject smhsobject = selectedNode.Tag as GaldaLor.SnapManager.SmObject;
          if (null == smhsobject)
          {
            return;
          }

          if ((smhsobject.Type == GaldaLor.SnapManager.ApplicationTypeConstants.HOST) ||
            (smhsobject.Type == GaldaLor.SnapManager.ApplicationTypeConstants.CLUSTER))
          {
            hostName = managementGroupCtrlProtection.HostGroupCtrl.TextNode(selectedNode);
          }
          else
          {
            return;
          }

          if (String.IsNullOrEmpty(hostName))
          {
            return;
          }

          SmHost host = null;

          if (smhsobject is GaldaLor.SnapManager.SmHost)
          {
            host = smhsobject as GaldaLor.SnapManager.SmHost;
          }
          else
          {
            return;
          }

          if (host != null)
          {
            // When the host does not answer, the method returns here, so the form below only opens
            // for a reachable host.
            if(!SmHostRegistrationManager.CheckSMHVAvailable(hostName))
            {
              string strMsg = string.Format("Could not establish the connection to the host {0}, this could be because the target host is down or SnapManager for Hyper-V webservice is not started on the target host. Please make sure that target host is up and running and the SnapManager for Hyper-V webservice is started as well.", host.Name);
              TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), strMsg, "", "", eTaskDialogButtons.OK, eSysIcons.Warning);
              GaldaLor.SnapManager.LogUtility.WriteLog("CheckSMHVAvailable returned false for hostName = " + hostName);
              return;
            }
          }

          // The form is built outside the host != null block. host is still non-null here because
          // a non-SmHost Tag returned earlier.
          NotificationSettingsForm frmNotificationSettings = new NotificationSettingsForm(host);

          if (DialogResult.OK == frmNotificationSettings.ShowDialog())
          {
            RefreshControl(false);
            managementGroupCtrlProtection.HostGroupCtrl.SelectNode(hostName);
          }
        }
      }
      catch (Exception ex)
      {
        TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), ex.Message, "", "", eTaskDialogButtons.OK, eSysIcons.Warning);
      }
    }

    #endregion

    #region Protection Group Commands

    private void actionModifyProtectionGroupPolicy_Triggered(object sender, ActionEventArgs e)
    {
      ModifyProtectionGroupPolicy();
    }

    /// <summary>
    /// Edits an existing policy of a dataset. The selection can be the dataset node or a VM node
    /// under it. A VM node is resolved to its parent node's SmMgmtGroup. The method needs a policy
    /// from GetSelectedPolicy, a non-empty dataset and a single storage type, and returns at the
    /// first check that fails.
    /// </summary>
    private void ModifyProtectionGroupPolicy()
    {
      TreeListNode selectedNode = managementGroupCtrlProtection.ProtectionGroupCtrl.SelectedNode;

      if (null == selectedNode)
      {
        return;
      }

      string protectionGroup = managementGroupCtrlProtection.ProtectionGroupCtrl.SelectedNodeText;
      
      // Empty node text returns at once, because that text is what identifies the node to reselect
      // after the wizard.
      if (string.IsNullOrEmpty(protectionGroup))
      {
        return;
      }

      if (!(selectedNode.Tag is SmObject))
      {
        return;
      }

      SmMgmtGroup mgmtGroup = null;

      if (selectedNode.Tag is SmMgmtGroup)
      {
        mgmtGroup = selectedNode.Tag as SmMgmtGroup;
      }
      else if (selectedNode.Tag is SmHyperVVM)
      {
        // For a VM node the dataset comes from the parent node. With no parent, mgmtGroup stays
        // null and the method returns at the check below.
        TreeListNode parentNode = managementGroupCtrlProtection.ProtectionGroupCtrl.SelectedNode.ParentNode;

        if (null != parentNode)
        {
          if (!(parentNode.Tag is SmObject))
          {
            return;
          }

          // A parent whose Tag is some other SmObject gives null here through the as cast, which
          // is then handled by the null check below.
          mgmtGroup = parentNode.Tag as SmMgmtGroup;
        }
      }

      if (null == mgmtGroup)
      {
        return;
      }
            
      // The policy is checked before the dataset's contents. With no policy selected the method
      // returns without any message.
      SmPolicy policy = GetSelectedPolicy();

      if (null == policy)
      {
        return;
      }

      if (mgmtGroup.Children.Count == 0)
      {
        string message = string.Format("Dataset '{0}' does not contain any member VMs. Please modify the dataset and add at least one VM and then run this operation again.", mgmtGroup.Name);
        TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), message, "", "", eTaskDialogButtons.OK, eSysIcons.Warning);
        return;
      }

      if (!UIHelper.ValidatStorageType(mgmtGroup))
      {
        string message = string.Format("Dataset '{0}' contains both SAN and NAS virtual machine. Please modify the dataset and select either SAN or NAS virtual machine and then run this operation again.", mgmtGroup.Name);
        TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), message, "", "", eTaskDialogButtons.OK, eSysIcons.Warning);
        return;
      }

      // Passing policy.Name makes the wizard work on that existing policy.
      // AddProtectionGroupPolicy passes null instead.
      PolicyMgmtWizard frm = new PolicyMgmtWizard(mgmtGroup, policy.Name);

      if (DialogResult.OK == frm.ShowDialog())
      {
        RefreshControl(false);
        managementGroupCtrlProtection.ProtectionGroupCtrl.SelectNode(protectionGroup);
      }
    }

    private void actionModifyProtectionGroup_Triggered(object sender, ActionEventArgs e)
    {
      ModifyProtectionGroup();
    }

    /// <summary>
    /// Opens the dataset wizard for the selected node's object cast to SmMgmtGroup. On OK it
    /// refreshes the view and reselects by the saved text. Unlike the policy and backup paths, it
    /// checks neither member count nor storage type.
    /// </summary>
    private void ModifyProtectionGroup()
    {
      TreeListNode selectedNode = managementGroupCtrlProtection.ProtectionGroupCtrl.SelectedNode;
      string protectionGroup = managementGroupCtrlProtection.ProtectionGroupCtrl.SelectedNodeText;

      SmObject selectionObject = null;

      if (!(selectedNode.Tag is SmObject))
      {
        return;
      }

      selectionObject = selectedNode.Tag as SmObject;

      SmMgmtGroup mgmtGroup = selectionObject as SmMgmtGroup;
      ProtectionGroupMgmtWizard frm = new ProtectionGroupMgmtWizard(mgmtGroup);

      if (DialogResult.OK == frm.ShowDialog())
      {
        RefreshControl(false);
        managementGroupCtrlProtection.ProtectionGroupCtrl.SelectNode(protectionGroup);
      }
    }

    private void actionBackupProtectionGroup_Triggered(object sender, ActionEventArgs e)
    {
      BackupProtectionGroup();
    }

    /// <summary>
    /// Starts a backup of the selected dataset. It does not use the tree's object directly. Instead
    /// it lists the datasets from the local server and takes the first one whose name matches,
    /// ignoring case, so the checks and the backup wizard run on the group the server returns.
    /// Exceptions are shown with SmExceptionHandler.FormatEx detail.
    /// </summary>
    private void BackupProtectionGroup()
    {
      try
      {
        TreeListNode selectedNode = managementGroupCtrlProtection.ProtectionGroupCtrl.SelectedNode;

        SmObject selectionObject = null;

        if (!(selectedNode.Tag is SmObject))
        {
          return;
        }

        selectionObject = selectedNode.Tag as SmObject;

        SnapManagerServer smServer = new SnapManagerServer(GaldaLor.SnapManager.PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(GaldaLor.SnapManager.PortConstants.LOCALHOST));
        SMProtectionGroupEnumCommand smProtectionGroupEnumCommand = new SMProtectionGroupEnumCommand(smServer);
        SmMgmtGroup mgmtGroup = null;

        // If Execute returns false, the loop is skipped and mgmtGroup keeps its null value.
        if (smProtectionGroupEnumCommand.Execute())
        {
          foreach (SmMgmtGroup tmpMgmtGroup in smProtectionGroupEnumCommand.ProtectionGroups)
          {
            // Both names are lowercased before comparing. For example, the tree name "Sales"
            // matches the server name "SALES", and break keeps the first match.
            if (tmpMgmtGroup.Name.ToLower() == selectionObject.Name.ToLower())
            {
              mgmtGroup = tmpMgmtGroup;
              break;
            }
          }
        }

        if (mgmtGroup.Children.Count == 0)
        {
          string message = string.Format("Dataset '{0}' does not contain any member VMs. Please modify the dataset and add at least one VM and then run this operation again.", mgmtGroup.Name);
          TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), message, "", "", eTaskDialogButtons.OK, eSysIcons.Warning);
          return;
        }

        if (!UIHelper.ValidatStorageType(mgmtGroup))
        {
          string message = string.Format("Dataset '{0}' contains both SAN and NAS virtual machine. Please modify the dataset and select either SAN or NAS virtual machine and then run this operation again.", mgmtGroup.Name);
          TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), message, "", "", eTaskDialogButtons.OK, eSysIcons.Warning);
          return;
        }

        BackUpMgmtWizard frm = new BackUpMgmtWizard(mgmtGroup);

        if (DialogResult.OK == frm.ShowDialog())
        {
          // After a successful backup wizard the view is refreshed, but no node is reselected.
          RefreshControl(false);
        }
      }
      catch (Exception ex)
      {
        TaskDialog.MessageBox(ex.Message, SmExceptionHandler.FormatEx(ex));
      }
    }

    private void actionRemoveHost_Triggered(object sender, ActionEventArgs e)
    {
      RemoveHost();
    }

    /// <summary>
    /// Removes a host or cluster after a confirmation dialog that also asks whether to delete its
    /// backups. When the user agrees, a DeleteBackupOperation for smHostObject.Name runs in a modal
    /// progress form before the remove command is sent. On success the view is refreshed with
    /// RefreshControl(true).
    /// </summary>
    private void RemoveHost()
    {
      try
      {
        TreeListNode selectedNode = managementGroupCtrlProtection.HostGroupCtrl.SelectedNode;

        if (selectedNode.Tag is SmObject)
        {
          SmObject smHostObject = selectedNode.Tag as SmObject;

          // Type is compared case-sensitively, so other node types fall through without a dialog.
          if ((smHostObject.Type == ApplicationTypeConstants.HOST) || (smHostObject.Type == ApplicationTypeConstants.CLUSTER))
          {
            // The confirmation shows the tree's display text, while the delete and remove
            // operations below use smHostObject.Name.
            string host = managementGroupCtrlProtection.HostGroupCtrl.TextNode(selectedNode);

            RemoveHostConfirm confirm = new RemoveHostConfirm(host);
            DialogResult result = confirm.ShowDialog();

            if (result == DialogResult.Yes)
            {
              if (confirm.DeleteBackups)
              {
                DeleteBackupOperation dboper = new DeleteBackupOperation(smHostObject.Name);

                // HostBackupDelete and Host are set so that the operation targets this host's
                // backups. The operation object already got the same name through its constructor.
                dboper.HostBackupDelete = true;
                dboper.Host = smHostObject.Name;
                OperationProgressForm progFrm = new OperationProgressForm(dboper);
                // ShowDialog is modal, so the host removal below starts only after the deletion
                // progress form closes.
                progFrm.ShowDialog();
              }

              SnapManagerServer smserver = new SnapManagerServer(GaldaLor.SnapManager.PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(GaldaLor.SnapManager.PortConstants.LOCALHOST));
              SMHostRemoveCommand hostRemoveCommand = null;

              hostRemoveCommand = new SMHostRemoveCommand(smserver);
              // The Tag is passed with an as cast to SmHost, the type the remove command expects.
              hostRemoveCommand.Host = smHostObject as SmHost;

              if (hostRemoveCommand.Execute())
              {
                // This call passes true, while the dataset and settings paths pass false.
                RefreshControl(true);
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        TaskDialog.MessageBox(ex.Message, SmExceptionHandler.FormatEx(ex));
      }
    }

    /// <summary>
    /// Removes the selected VM from its parent dataset. Only nodes whose Type is HYPERV_VM are
    /// handled, and other selections do nothing. The dataset name is the parent node's text. After
    /// a Yes answer the changed group is sent with SMProtectionGroupModifyCommand, and on success
    /// the parent dataset is reselected.
    /// </summary>
    private void actionRemoveFromProtectionGroup_Triggered(object sender, ActionEventArgs e)
    {
      TreeListNode selectedNode = managementGroupCtrlProtection.ProtectionGroupCtrl.SelectedNode;

      if (selectedNode.Tag is SmObject)
      {
        SmObject smObject = selectedNode.Tag as SmObject;
        if (smObject.Type == ApplicationTypeConstants.HYPERV_VM)
        {
          TreeListNode parentNode = selectedNode.ParentNode;
          string mgmtGroup = managementGroupCtrlProtection.ProtectionGroupCtrl.TextNode(parentNode);

          // The dialog title is a resource format string filled with the VM's name.
          string messageTitle = string.Format(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOVE_PROTECTION_GROUP_TITLE), smObject.Name);
          DialogResult diaResult = TaskDialog.MessageBox(messageTitle, SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOVE_FROM_PROTECTION_GROUP_CONFIRM), "", "", eTaskDialogButtons.YesNo, eSysIcons.Question);

          if (diaResult == DialogResult.Yes)
          {
            SMProtectionGroupModifyCommand protectionGroupModifyCmd = null;
            SnapManagerServer smServer = new SnapManagerServer(GaldaLor.SnapManager.PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(GaldaLor.SnapManager.PortConstants.LOCALHOST));

            SmMgmtGroup protectionGroup = null;
            SmHyperVVM vm = smObject as SmHyperVVM;
            // The protection group manager returns the dataset with this VM removed, and that
            // group is what the modify command sends to the server.
            protectionGroup = SmProtectionGroupManager.GetProtectionGroupMgr().RemoveProtectionGroupMember(mgmtGroup, vm);

            protectionGroupModifyCmd = new SMProtectionGroupModifyCommand(smServer);
            protectionGroupModifyCmd.ProtectionGroup = protectionGroup;

            if (protectionGroupModifyCmd.Execute())
            {
              // Reselection uses the parent dataset's name, not the VM that was just removed.
              RefreshControl(false);
              managementGroupCtrlProtection.ProtectionGroupCtrl.SelectNode(mgmtGroup);
            }
          }
        }
      }
    }

    private void actionRemoveProtectionGroup_Triggered(object sender, ActionEventArgs e)
    {
      RemoveProtectionGroup();
    }



    #endregion

  }
}
