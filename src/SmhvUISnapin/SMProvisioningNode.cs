/*
 * Defines the console scope node for provisioning, which offers a single form view and relays
 * refresh and expand requests to any views subscribed to its two events. ExpandNode records a
 * pending request for the unprotected protection group in bShowUnProtectedNode before raising
 * eventExpandNode, so a view that initializes later can still act on it. OnRefresh raises
 * eventRefresh, and actionGroupItem_Triggered raises it when its wizard closes with OK.
 * GetProtectionGroups is a static helper that asks the local SnapManager service for protection
 * groups and reports failures in a dialog instead of throwing.
 */
using System.Collections.Generic;
using Microsoft.ManagementConsole;
using GaldaLor.SnapManager;
using SnapMgrHelper;
using SnapMgrCoreClient;
using SnapMgrCoreResource;
using System.Windows.Forms;

namespace SmhvUISnapin
{

    public class SMProvisioningNode : Microsoft.ManagementConsole.ScopeNode
    {
        /// <summary>
        /// Backing fields for the custom event accessors below. The node raises its events by
        /// invoking these directly, and null means nobody is subscribed.
        /// </summary>
        private RefreshDelegate eventRefresh0;
        private ExpandNodeDelegate eventExpandNode0;
        
        public delegate void AddHostRefreshDelegate(string shostname);
        public delegate void RefreshDelegate();
        public delegate void ExpandNodeDelegate(RenderMode mode, string sRootNodeName); 
        /// <summary>
        /// Set by ExpandNode when the unprotected group is requested. The view clears it after
        /// expanding that group during its initialization.
        /// </summary>
        public bool bShowUnProtectedNode;

        public SMProvisioningNode() : base(true)
        {
            this.ImageIndex = 3;
            this.SelectedImageIndex = 3;

            DisplayName = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROVISIONING_NODE_NAME);

            // Only Refresh is enabled as a standard verb, and choosing it leads the console to
            // call OnRefresh.
            this.EnabledStandardVerbs =
                (StandardVerbs.Refresh);

            // remove default help items, since we provide our own help
            this.ActionsPaneHelpItems.Clear();

            //Define view for form node  
            FormViewDescription fvd = new FormViewDescription();

            //Display name is shown to user when user chooses to change views (either in control bar button, or via menu->view->customize)
            fvd.DisplayName = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROVISIONING_NODE_NAME);
            // The view type and its hosted WinForms control must stay in step, because the view
            // casts its Control to SMProvisioningCtrl.
            fvd.ViewType = typeof(SMProvisioningView);
            fvd.ControlType = typeof(SMProvisioningCtrl);

            //Add the newly defined view to list of defined views for Mainform
            this.ViewDescriptions.Add(fvd);
            this.ViewDescriptions.DefaultIndex = 0;

            if (eventRefresh0 != null)
                eventRefresh0();
            
        }

        public void ExpandNode(SnapMgrCoreClient.RenderMode mode, string sNodeName)
        {

            try
            {
                // Only a Protection-mode request whose name matches the unprotected group,
                // compared case-insensitively through ToLower, sets the pending flag. Every other
                // request is only forwarded.
                if ((SnapMgrCoreClient.RenderMode)mode == RenderMode.Protection)
                {
                    if (sNodeName.ToLower() == MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP.ToLower())
                    {
                        bShowUnProtectedNode = true;
                    }
                }

                // With no subscribed view, the request goes nowhere except for the flag set above.
                if (eventExpandNode0 != null)
                {
                    eventExpandNode0(mode, sNodeName);
                }
            }
            catch (System.Exception e)
            {
                // Errors are processed and shown to the user, and they are not rethrown to the
                // caller.
                SmExceptionHandler.ProcessError(e);
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_MANAGE_HOST), e.Message);
            }
        }

        public static List<SmMgmtGroup> GetProtectionGroups()
        {
            // Stays null when the request fails, so callers must check for null.
            List<SmMgmtGroup> protectionGroups = null;
            try
            {
                SmGetProtectionGroupsRequest smGetProtectionGroupsRequest = new SmGetProtectionGroupsRequest();
                SmGetProtectionGroupsResponse smGetProtectionGroupsResponse = new SmGetProtectionGroupsResponse();
                // Always targets the service on the local host, using the port that PortHelper
                // returns for that host.
                SnapManagerServer server = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                ProtectionGroupManagementClient pmClient = ProtectionGroupManagementClientFactory.CreateInstance(server);
                smGetProtectionGroupsResponse = pmClient.channel.GetProtectionGroups(smGetProtectionGroupsRequest);
                protectionGroups = smGetProtectionGroupsResponse.ProtectionGroups;
            }
            catch (System.Exception ex)
            {
                // ProcessError may return null, and then the dialog shows an empty message and an
                // empty stack trace.
                SmFault ft = SmExceptionHandler.ProcessError(ex);
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_GROUP),
                                        SnapMgrResourceAccessor.GetString(MessageConstants.IDS_GET_PROTECTION_GROUP_FAIL),
                                        ft != null ? ft.Message : "", ft != null ? ft.StackTrace : "",
                                        eTaskDialogButtons.OK,
                                        eSysIcons.Error);
            }
            return protectionGroups;
        }

        /// <summary>
        /// Opens the protection group wizard with a null argument and raises eventRefresh only when
        /// it closes with OK, so cancelling leaves views unchanged.
        /// </summary>
        private void actionGroupItem_Triggered(object sender, ActionEventArgs e)
        {
            ProtectionGroupMgmtWizard createPGWizard = new ProtectionGroupMgmtWizard(null);
            if (createPGWizard.ShowDialog() == DialogResult.OK)
            {
                if (eventRefresh0 != null)
                    eventRefresh0();
            }
        }

        #region Inherited
        /// <summary>
        /// Lock-free add and remove. Each accessor snapshots the field and builds a combined or
        /// reduced delegate, and CompareExchange stores it only if the field still holds the
        /// snapshot. If another thread changed the field in the meantime, the newer value it
        /// returns becomes the snapshot and the loop retries. For example, if B's add lands between
        /// A's read and A's swap, A's swap fails and A then combines onto the list that already
        /// holds B.
        /// </summary>
        public event SMProvisioningNode.RefreshDelegate eventRefresh
        {
            add
            {
                SMProvisioningNode.RefreshDelegate refresh0 =eventRefresh0;
                SMProvisioningNode.RefreshDelegate refresh1;
                do
                {
                    refresh1 = refresh0;
                    SMProvisioningNode.RefreshDelegate refresh2 = (SMProvisioningNode.RefreshDelegate)System.Delegate.Combine(refresh1, value);
                    refresh0 = System.Threading.Interlocked.CompareExchange<SMProvisioningNode.RefreshDelegate>(ref eventRefresh0, refresh2, refresh1);
                }
                while (refresh0 != refresh1);
            }
            remove
            {
                SMProvisioningNode.RefreshDelegate refresh0 = eventRefresh0;
                SMProvisioningNode.RefreshDelegate refresh1;
                do
                {
                    refresh1 = refresh0;
                    SMProvisioningNode.RefreshDelegate refresh2 = (SMProvisioningNode.RefreshDelegate)System.Delegate.Remove(refresh1, value);
                    refresh0 = System.Threading.Interlocked.CompareExchange<SMProvisioningNode.RefreshDelegate>(ref eventRefresh0, refresh2, refresh1);
                }
                while (refresh0 != refresh1);
            }
        }

        /// <summary>
        /// Uses the same compare-and-swap loop as eventRefresh, applied to eventExpandNode0.
        /// </summary>
        public event SMProvisioningNode.ExpandNodeDelegate eventExpandNode
        {
            add
            {
                SMProvisioningNode.ExpandNodeDelegate refresh0 = eventExpandNode0;
                SMProvisioningNode.ExpandNodeDelegate refresh1;
                do
                {
                    refresh1 = refresh0;
                    SMProvisioningNode.ExpandNodeDelegate refresh2 = (SMProvisioningNode.ExpandNodeDelegate)System.Delegate.Combine(refresh1, value);
                    refresh0 = System.Threading.Interlocked.CompareExchange<SMProvisioningNode.ExpandNodeDelegate>(ref eventExpandNode0, refresh2, refresh1);
                }
                while (refresh0 != refresh1);
            }
            remove
            {
                SMProvisioningNode.ExpandNodeDelegate refresh0 = eventExpandNode0;
                SMProvisioningNode.ExpandNodeDelegate refresh1;
                do
                {
                    refresh1 = refresh0;
                    SMProvisioningNode.ExpandNodeDelegate refresh2 = (SMProvisioningNode.ExpandNodeDelegate)System.Delegate.Remove(refresh1, value);
                    refresh0 = System.Threading.Interlocked.CompareExchange<SMProvisioningNode.ExpandNodeDelegate>(ref eventExpandNode0, refresh2, refresh1);
                }
                while (refresh0 != refresh1);
            }
        }

        /// <summary>
        /// Marks the async status complete with the loading message before raising eventRefresh, so
        /// subscribed views refresh afterwards. Exceptions are shown in a dialog instead of
        /// reaching the console.
        /// </summary>
        protected override void OnRefresh(AsyncStatus status)
        {
            try
            {
                status.EnableManualCompletion();
                status.Complete(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_LOADING_PROTECTION_GROUP), true);
                if (eventRefresh0 != null)
                    eventRefresh0();
                base.OnRefresh(status);
            }
            catch (System.Exception ex)
            {
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_MANAGE_HOST), ex.Message);
            }
        }


        /// <summary>
        /// Completes the status without raising any event, since expansion toward a specific group
        /// goes through ExpandNode instead.
        /// </summary>
        protected override void OnExpand(AsyncStatus status)
        {
            try
            {
                
                status.EnableManualCompletion();
                status.Complete(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_LOADING_PROTECTION_GROUP), true);
                base.OnExpand(status);
            }
            catch (System.Exception ex)
            {
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_NODE_NAME), ex.Message);
            }
        }
        #endregion
    }
}
