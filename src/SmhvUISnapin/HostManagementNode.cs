/*
 * Puts a protection-hosts node into the MMC console tree and attaches one form view to it,
 * HostManagementView showing a HostManagementCtrl. The node adds five action-pane items, and each
 * item opens a modal wizard. After some wizards close, the node raises events that the view
 * subscribes to in its OnInitialize and removes in its OnShutdown. The public Refresh, AddSMNode
 * and ExpandNode methods only raise those events, so they do nothing until a view has subscribed.
 * A static helper also asks the local SnapManager server for its protection groups.
 */
namespace SmhvUISnapin
{
    using SmhvUISnapin.Properties;
    using System;
    using System.Collections.Generic;
    using System.Management.Automation;
    using System.Management.Automation.Runspaces;
    using System.Text;
    using System.Windows.Forms;
    using Microsoft.ManagementConsole;
    using GaldaLor.SnapManager;
    using SnapMgrCoreClient;
    using SnapMgrCoreResource;
    using SnapMgrHelper;

    public class HostManagementNode : ScopeNode
    {
        /// <summary>
        /// Set by ExpandNode when the unprotected group is asked for.
        /// HostManagementView.OnInitialize reads it and then clears it, so a request made before
        /// the view exists is carried out once, when the view is built.
        /// </summary>
        public bool bShowUnProtectedNode = false;


        public HostManagementNode() : base(true)
        {
            this.ImageIndex = 1;
            this.SelectedImageIndex = 1;
            this.DisplayName = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_NODE_NAME);
            this.EnabledStandardVerbs = StandardVerbs.Refresh;
            this.HelpTopic = HelpHelper.TopicPath(HelpAliases.HELP_ID_WINDOW_PROTECTION_HOSTS);

            this.ActionsPaneHelpItems.Clear();
            FormViewDescription viewDescription = new FormViewDescription();
            viewDescription.DisplayName = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_NODE_NAME);
            viewDescription.ViewType = typeof(HostManagementView);
            viewDescription.ControlType = typeof(HostManagementCtrl);

            this.ViewDescriptions.Add(viewDescription);
            // With one description at index 0, selecting the node always opens HostManagementView,
            // and the view casts its Control to HostManagementCtrl.
            this.ViewDescriptions.DefaultIndex = 0;



            // Add Host Action item.
            Microsoft.ManagementConsole.Action actionItem = new Microsoft.ManagementConsole.Action(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_MANAGE_HOST),SnapMgrResourceAccessor.GetString(MessageConstants.IDS_MANAGE_HOST));
            actionItem.ImageIndex = ApplicationImageConstants.ID_ADD_HOST;
            this.ActionsPaneItems.Add(actionItem);
            // Each action's Triggered handler opens a modal wizard. Only some of these handlers
            // refresh the view afterwards.
            actionItem.Triggered += new Microsoft.ManagementConsole.Action.ActionEventHandler(actionItem_Triggered);


            // Create protection group Action item
            Microsoft.ManagementConsole.Action actionGroupItem = new Microsoft.ManagementConsole.Action(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CREATE_PROTECTION_GROUP), SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CREATE_PROTECTION_GROUP));
            actionGroupItem.ImageIndex = ApplicationImageConstants.ID_CREATE_PROTECTION_GROUP;
            this.ActionsPaneItems.Add(actionGroupItem);
            actionGroupItem.Triggered += new Microsoft.ManagementConsole.Action.ActionEventHandler(actionGroupItem_Triggered);

            // Backup dataset Action item
            Microsoft.ManagementConsole.Action actionBackupDataset = new Microsoft.ManagementConsole.Action("Backup Dataset", "Backup Dataset");
            // Unlike the other actions, this label is a literal string and not a resource lookup.
            actionBackupDataset.ImageIndex = ApplicationImageConstants.ID_BACKUP_PROTECTION_GROUP;
            this.ActionsPaneItems.Add(actionBackupDataset);
            actionBackupDataset.Triggered += new Microsoft.ManagementConsole.Action.ActionEventHandler(actionBackupDataset_Triggered);

            // Import/Export Action item.
            Microsoft.ManagementConsole.Action actionImExItem = new Microsoft.ManagementConsole.Action(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_IMPORT_EXPORT), SnapMgrResourceAccessor.GetString(MessageConstants.IDS_IMPORT_EXPORT));
            actionImExItem.ImageIndex = ApplicationImageConstants.ID_IMPORT_PROFILE;
            this.ActionsPaneItems.Add(actionImExItem);
            actionImExItem.Triggered += new Microsoft.ManagementConsole.Action.ActionEventHandler(actionImExItem_Triggered);

            // Remote SMHV install Action item
            Microsoft.ManagementConsole.Action actionremoteHostInstallItem = new Microsoft.ManagementConsole.Action(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEHOST_INSTALL), SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEHOST_INSTALL));
            actionremoteHostInstallItem.ImageIndex = ApplicationImageConstants.ID_MANAGE_HOST;
            this.ActionsPaneItems.Add(actionremoteHostInstallItem);
            actionremoteHostInstallItem.Triggered += new Microsoft.ManagementConsole.Action.ActionEventHandler(actionremoteHostInstallItem_Triggered);

            if (eventRefresh != null)
            {
                eventRefresh();
            }
        }

        
        // handle remote installation action item
        private void actionremoteHostInstallItem_Triggered(object sender, Microsoft.ManagementConsole.ActionEventArgs e)
        {
            // The remote install wizard's result is ignored, so no refresh follows it.
            RemoteHostMgmtWizard frmRemoteHostMgmt = new RemoteHostMgmtWizard();
            frmRemoteHostMgmt.ShowDialog();
        }



        /// <summary>
        /// This method is to handle dataset backup action item
        /// </summary>
        private void actionBackupDataset_Triggered(object sender, Microsoft.ManagementConsole.ActionEventArgs e)
        {
            // On OK, Refresh raises eventRefresh, and the view turns that into
            // RefreshControl(true).
            BackUpMgmtWizard frmBackUpWizard = new BackUpMgmtWizard(null);
            if (frmBackUpWizard.ShowDialog() == DialogResult.OK)
            {
                Refresh();
            }
        }

        //  This method enabled add host action item
        private void actionItem_Triggered(object sender, Microsoft.ManagementConsole.ActionEventArgs e)
        {
            // The wizard is opened in AddHost mode. Once it closes, its hostInstallStatus and
            // m_host fields are read to decide what happens next.
            RemoteHostMgmtWizard frmRemoteHostMgmt = new RemoteHostMgmtWizard(HostMode.AddHost);
            frmRemoteHostMgmt.ShowDialog();
            // None and Failed stop here. Any other status goes on to the
            // configuration offer.
            if (frmRemoteHostMgmt.hostInstallStatus == HostInstallStatus.None ||
                frmRemoteHostMgmt.hostInstallStatus == HostInstallStatus.Failed)
            {
                return;
            }
            
            try
            {
                // The configuration offer is made only when all three conditions hold: the host
                // object exists, the core is not yet configured, and the host is up. For example,
                // a host reporting any status other than eHostUp gets no prompt.
                if (frmRemoteHostMgmt.m_host != null && 
                    !frmRemoteHostMgmt.m_host.SMCoreConfigured &&
                     frmRemoteHostMgmt.m_host.HostStatus == SmHostStatus.eHostUp)
                {
                    string message = string.Format("The specified host '{0}' is not configured to use with SnapManager for Hyper-V, do you want to run the configuration wizard?", frmRemoteHostMgmt.m_host.Name);
                    DialogResult result = TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), message, "", "", eTaskDialogButtons.YesNo, eSysIcons.Question);
                    if (result == DialogResult.Yes)
                    {
                        SMConfigurationWizard ConfigurationWizard = new SMConfigurationWizard(frmRemoteHostMgmt.m_host);
                        ConfigurationWizard.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the prompt or from the configuration wizard are shown in a dialog
                // that names the host, so they do not reach MMC.
                string message = "Failed to configure the host '" + frmRemoteHostMgmt.m_host.Name + "'. Error :" + ex.Message;
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), message, "", "", eTaskDialogButtons.OK, eSysIcons.Error);
            }
        }

        /// <summary>
        /// Starts from the host's cached status and asks the local server, on the port PortHelper
        /// gives for localhost, to list all hosts. The cached status is returned when the command
        /// fails, when the list is null or empty, when no name matches, or when an exception is
        /// thrown.
        /// </summary>
        private SmHostStatus GetLatestHostStatus(SmHost host)
        {
            SmHostStatus latestHostStatus = host.HostStatus;
            try
            {
                
                SnapMgrCoreClient.SMHostEnumCommand objSMEnumCommand = new SMHostEnumCommand(new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST)));
                if (objSMEnumCommand.Execute())
                {
                    List<SmHost> lstHosts = objSMEnumCommand.Hosts;
                    if (lstHosts == null || lstHosts.Count == 0)
                    {
                        LogUtility.WriteLog("MMC could not get the host list information, returning");
                        return latestHostStatus;
                    }
                    foreach (SmHost h in lstHosts)
                    {
                        // Names are compared case-insensitively through ToLower, and the first
                        // match wins. For example, "HV01" matches "hv01".
                        if (h.Name.ToLower() == host.Name.ToLower())
                        {
                            latestHostStatus = h.HostStatus;
                            break;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("Error finding Host status  " + ex.Message);
            }
            LogUtility.WriteLog("Host " + host.Name + " ,   status " + host.HostStatus);
            return latestHostStatus;
        }


        /// <summary>
        /// Raises eventRefresh, which the view handles by refreshing its control. It does nothing
        /// while no view is subscribed.
        /// </summary>
        public void Refresh()
        {
            if (eventRefresh != null)
            {
                eventRefresh();
            }
        }


        /// <summary>
        /// eventRefresh asks for a full refresh. eventRefresh2 carries a group name, eventAddHost
        /// carries a host name, and eventExpandNode carries a render mode and a root node name.
        /// </summary>
        public delegate void RefreshDelegate();
        public event RefreshDelegate eventRefresh;

        public delegate void RefreshDelegate2(string Dataset);
        public event RefreshDelegate2 eventRefresh2;

        public delegate void AddHostRefreshDelegate(string shostname);
        public event AddHostRefreshDelegate eventAddHost;

        public delegate void ExpandNodeDelegate(RenderMode mode,string sRootNodeName);
        public event ExpandNodeDelegate eventExpandNode;

        /// <summary>
        /// Forwards the host name to eventAddHost subscribers, and the view then calls AddHost on
        /// its control. Any exception from a handler goes through SmExceptionHandler and is then
        /// shown in a dialog titled with the manage-host text.
        /// </summary>
        public void AddSMNode(string sNodeName, string sPort)
        {

            try
            {
                if (eventAddHost != null)
                {
                    eventAddHost(sNodeName);
                }
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessError(ex);
                TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_MANAGE_HOST), ex.Message);
            }

        }

        public void ExpandNode(RenderMode mode,string sNodeName)
        {

            try
            {
                // The second test runs only in UNPROTECTED mode. There a null sNodeName throws,
                // and the catch below reports it. The name is matched against the constant itself
                // in any letter case, the same constant the view later passes to the control.
                if ((mode == RenderMode.UNPROTECTED) && (sNodeName.ToLower() == MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP.ToLower()))
                {

                    bShowUnProtectedNode = true;
                }
                if (eventExpandNode != null)
                {
                    // The flag is set before the event is raised. If a view is already subscribed
                    // it expands at once, but the flag stays set until a view's OnInitialize
                    // clears it.
                    eventExpandNode(mode,sNodeName);
                }
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessError(ex);
                TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_MANAGE_HOST), ex.Message);
            }
        }

        /// <summary>
        /// Builds a protection-group client for the local server and returns the list from its
        /// response. On any exception it shows an error dialog with the fault message and stack
        /// trace, when a fault is available, and returns null. Callers must therefore handle a null
        /// result.
        /// </summary>
        public static List<SmMgmtGroup> GetProtectionGroups()
        {
            List<SmMgmtGroup> groups = null;
            try
            {
                // The response created here is replaced by the one the channel call returns.
                SmGetProtectionGroupsRequest request = new SmGetProtectionGroupsRequest(); SmGetProtectionGroupsResponse response = new SmGetProtectionGroupsResponse();

                SnapManagerServer server = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                ProtectionGroupManagementClient protectionGroupClient = ProtectionGroupManagementClientFactory.CreateInstance(server);
                response = protectionGroupClient.channel.GetProtectionGroups(request);
                groups = response.ProtectionGroups;
            }
            catch (Exception ex)
            {
                SmFault fault = SmExceptionHandler.ProcessError(ex);
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_GROUP), SnapMgrResourceAccessor.GetString(MessageConstants.IDS_GET_PROTECTION_GROUP_FAIL), fault != null ? fault.Message : "", fault != null ? fault.StackTrace : "", eTaskDialogButtons.OK, eSysIcons.Error);
            }
            return groups;

        }

        //  This method enabled create protection group action item
        private void actionGroupItem_Triggered(object sender, Microsoft.ManagementConsole.ActionEventArgs e)
        {
            ProtectionGroupMgmtWizard wizard = new ProtectionGroupMgmtWizard(null);
            // The name of the group the wizard produced is passed on, or "" when CurrentGroup is
            // null. The view hands it to RefreshControl(string) and then does a full refresh.
            if (wizard.ShowDialog() == DialogResult.OK && eventRefresh2 != null) eventRefresh2(null != wizard.CurrentGroup ? wizard.CurrentGroup.Name : "");
        }

        //  This method enabled Import/Export action item
        private void actionImExItem_Triggered(object sender, Microsoft.ManagementConsole.ActionEventArgs e)
        {
            ImportExportWizard wizard = new ImportExportWizard();
            // NeedRefresh is a static flag on the wizard class. A refresh happens only when the
            // dialog returns OK and that flag is also set.
            if (wizard.ShowDialog()== DialogResult.OK && ImportExportWizard.NeedRefresh)
            {
                Refresh();
            }
        }

        protected override void OnRefresh(AsyncStatus status)
        {
            try
            {
                // we are doing an aysnc operation so tell MMC
                status.EnableManualCompletion();

                // MMC will call the UI, as we are complete don't latter
                status.Complete(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_LOADING_PROTECTION_GROUP), true);
                if (eventRefresh != null)
                {
                    eventRefresh();
                }
                base.OnRefresh(status);
                 
            }
            catch (Exception ex)
            {
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_MANAGE_HOST), ex.Message);
            }
        }

        /// <summary>
        /// Follows the same manual-completion pattern as OnRefresh, but raises no event. The view
        /// reads the expanded state on its own initialization.
        /// </summary>
        protected override void OnExpand(AsyncStatus status)
        {
            try
            {
                // we are doing an aysnc operation so tell MMC
                status.EnableManualCompletion();

                // MMC will call the UI, as we are complete don't latter
                status.Complete(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_LOADING_PROTECTION_GROUP), true);
                base.OnExpand(status);

            }
            catch (Exception ex)
            {
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_NODE_NAME), ex.Message);
            }
        }
    }
}
