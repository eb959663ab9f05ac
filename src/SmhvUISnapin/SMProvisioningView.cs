/*
 * Hosts the provisioning form view for an SMProvisioningNode and keeps it in step with the node's
 * events. OnInitialize subscribes to eventRefresh and eventExpandNode, takes the hosted
 * SMProvisioningCtrl and acts on any pending unprotected-group request the node left. OnShutdown
 * removes the same handlers. Expand requests reach the control only once it has been assigned.
 */
using Microsoft.ManagementConsole;
using SnapMgrCoreResource;
using SnapMgrCoreClient;
using System.Windows.Forms;
using System;
using SnapMgrHelper;


namespace SmhvUISnapin
{
    public class SMProvisioningView: Microsoft.ManagementConsole.FormView 
    {


        /// <summary>
        /// Assigned in OnInitialize from Control and null until then, which the handlers check.
        /// </summary>
        protected SMProvisioningCtrl m_ctrlRoot;
        /// <summary>
        /// Null when the scope node is not an SMProvisioningNode, in which case no handlers are
        /// attached.
        /// </summary>
        public SMProvisioningNode nodeManagement;
       
        /// <summary>
        /// Initializes the provisioning view.
        /// </summary>
        protected override void OnInitialize(
            Microsoft.ManagementConsole.AsyncStatus status)
        {
            try
            {

                nodeManagement = ScopeNode as SMProvisioningNode;
                if (nodeManagement != null)
                {
                    // Handlers are added on every initialize and removed in OnShutdown, so a
                    // discarded view does not stay subscribed to the node.
                    nodeManagement.eventRefresh += new SMProvisioningNode.RefreshDelegate(nodeManagement_eventRefresh);
                    nodeManagement.eventExpandNode += new SMProvisioningNode.ExpandNodeDelegate(nodeManagement_eventExpandNode);
                }

                status.EnableManualCompletion();
                base.OnInitialize(status);
                status.Complete("Loading Backup data", true);

                // The cast succeeds because the node registered SMProvisioningCtrl as this view's
                // control type.
                m_ctrlRoot = (SMProvisioningCtrl)Control;
                SelectionData.HelpTopic = HelpHelper.TopicPath(HelpAliases.HELP_ID_WINDOW_PROTECTION_DATASETS);

                try
                {
                    // Consumes the flag set by the node's ExpandNode. It expands the unprotected
                    // group in the control and then clears the flag, so the expansion is not
                    // repeated on the next initialize.
                    if (nodeManagement.bShowUnProtectedNode)
                    {
                        m_ctrlRoot.ExpandNode(RenderMode.Protection, MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP);
                        nodeManagement.bShowUnProtectedNode = false;
                    }
                }
                catch (System.Exception)
                {
                    return;
                }
            }
            catch (System.Exception)
            {
            }

        }

        /// <summary>
        /// The handlers are subscribed before m_ctrlRoot is assigned, so an event raised in between
        /// finds it null and is ignored.
        /// </summary>
        void nodeManagement_eventExpandNode(RenderMode mode, string sRootNodeName)
        {
            if (m_ctrlRoot != null)
            {
                m_ctrlRoot.ExpandNode(mode, sRootNodeName);
            }
        } 

        void nodeManagement_eventAddHost(string shostname)
        {
            if (m_ctrlRoot != null)
            {
                m_ctrlRoot.AddHost(shostname);
            }
        }

        protected override void OnShow()
        {
            base.OnShow();
            if(m_ctrlRoot!=null)
            {
                m_ctrlRoot.ControlTabChanged();
            }
        }

        /// <summary>
        /// Delegate equality compares target and method, so the new delegate instances created here
        /// remove the handlers added in OnInitialize.
        /// </summary>
        protected override void OnShutdown(SyncStatus status)
        {
            if (nodeManagement != null)
            {
                nodeManagement.eventRefresh -= new SMProvisioningNode.RefreshDelegate(nodeManagement_eventRefresh);
                nodeManagement.eventExpandNode -= new SMProvisioningNode.ExpandNodeDelegate(nodeManagement_eventExpandNode);
            }
            base.OnShutdown(status);
        }

        void nodeManagement_eventRefresh()
        {
            try
            {
                if (m_ctrlRoot.IsDisposed)
                {
                    return;
                }

                if (m_ctrlRoot == null)
                {
                    return;
                }
            }
            catch (System.Exception)
            {
              
            }               

             try
            {
                Refresh();
            }
             catch (System.Exception)
             {
                 
             }    
        }

 
        protected void Refresh()
        {

        }
 

        protected override void OnSelectionAction(Microsoft.ManagementConsole.Action e, AsyncStatus status)
        {

        }

        /// <summary>
        /// Completes the status before refreshing, and any exception is swallowed so the console is
        /// not interrupted.
        /// </summary>
        protected override void OnRefresh(AsyncStatus status)
        {
            try
            {
                status.EnableManualCompletion();   
                status.Complete("Loading Backup data", true);

                Refresh();

                base.OnRefresh(status);
            }
            catch (System.Exception)
            {
           
            }
        }
    }
}
