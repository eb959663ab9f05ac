/*
 * An MMC form view that hosts HostManagementCtrl for a HostManagementNode and turns the node's
 * events into calls on that control. OnInitialize subscribes to all four node events and carries
 * out any expansion the node left pending. OnShutdown removes the same subscriptions. The handlers
 * check whether the control exists and has not been disposed, and most of them swallow or only log
 * exceptions, so a failed refresh never reaches MMC.
 */
namespace SmhvUISnapin
{
    using System;
    using System.Windows.Forms;
    using Microsoft.ManagementConsole;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using System.Drawing.Drawing2D;
    using DevExpress.Utils.Menu;
    using System.ServiceProcess;
    using SnapMgrCoreClient;
    
    using System.Diagnostics;
    
    using GaldaLor.SnapManager;
    using SnapMgrCoreResource;
    using SnapMgrHelper;
    using System.Xml.Serialization;

    public class HostManagementView : FormView
    {
        protected HostManagementCtrl m_ctrlRoot;
        public HostManagementNode nodeManagement;



        protected override void OnInitialize(AsyncStatus status)
        {
            // Note: The async status is enabled for use as an extra
            // step. This allows the control an opportunity to get
            // delegates set up without being impacted by the
            // time it takes to fill with data.
            try
            {
                // The cast leaves nodeManagement null if the view is attached to another node
                // type. Then no events are wired, and the inner check further down throws, which
                // is caught and ends initialization early.
                nodeManagement = this.ScopeNode as HostManagementNode;

                if (nodeManagement != null)
                {
                    nodeManagement.eventRefresh += new HostManagementNode.RefreshDelegate(nodeManagement_eventRefresh);
                    nodeManagement.eventRefresh2 += new HostManagementNode.RefreshDelegate2(nodeManagement_eventRefresh2);
                    nodeManagement.eventAddHost += new HostManagementNode.AddHostRefreshDelegate(nodeManagement_eventAddHost);
                    nodeManagement.eventExpandNode += new HostManagementNode.ExpandNodeDelegate(nodeManagement_eventExpandNode);
                }

                // we are doing an aysnc operation so tell MMC
                status.EnableManualCompletion();
                base.OnInitialize(status);

                // MMC will call the UI, as we are complete don't latter
                status.Complete("Loading Backup data", true);
                // The control only exists once base.OnInitialize has created it, which is why this
                // cast comes after that call.
                m_ctrlRoot = (HostManagementCtrl)this.Control;

                this.SelectionData.HelpTopic = HelpHelper.TopicPath(HelpAliases.HELP_ID_WINDOW_PROTECTION_HOSTS);
                try
                {
                    if (nodeManagement.bShowUnProtectedNode)
                    {
                        m_ctrlRoot.ExpandNode(RenderMode.UNPROTECTED, MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP);
                        // Clearing the flag makes the pending unprotected expansion run only once,
                        // for the first view built after the request.
                        nodeManagement.bShowUnProtectedNode = false;
                    }
                }
                catch (Exception ex)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                Debug.Write(ex.Message);
            }
        }

        /// <summary>
        /// Refreshes the control for the named group first and then does a full Refresh. Each step
        /// has its own try, so a failure in the first step does not stop the second.
        /// </summary>
        void nodeManagement_eventRefresh2(string Dataset)
        {
            try
            {
                if (m_ctrlRoot.IsDisposed)
                    return;
                if (m_ctrlRoot != null)
                {
                    m_ctrlRoot.RefreshControl(Dataset);
                }
            }
            catch (Exception ex)
            {

            }
            try
            {
                Refresh();
            }
            catch (Exception ex)
            {
            }

        }


        void nodeManagement_eventExpandNode(RenderMode mode, string sRootNodeName)
        {
            // Event calls are forwarded only once OnInitialize has set the control. Earlier calls
            // are dropped, apart from the flag the node keeps for the unprotected case.
            if (m_ctrlRoot != null)
            {
                m_ctrlRoot.ExpandNode(mode,sRootNodeName);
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
            if (m_ctrlRoot != null)
            {
                // Runs every time MMC shows the view, not only the first time.
                m_ctrlRoot.ControlTabChanged();
            }
        }

        protected override void OnShutdown(SyncStatus status)
        {
            if (nodeManagement != null)
            {
                // Delegates that are equal in target and method remove the matching subscriptions.
                // Without this, the node would keep a reference to a shut-down view and keep
                // calling into its disposed control.
                nodeManagement.eventRefresh -= new HostManagementNode.RefreshDelegate(nodeManagement_eventRefresh);
                nodeManagement.eventRefresh2 -= new HostManagementNode.RefreshDelegate2(nodeManagement_eventRefresh2);
                nodeManagement.eventAddHost -= new HostManagementNode.AddHostRefreshDelegate(nodeManagement_eventAddHost);
                nodeManagement.eventExpandNode -= new HostManagementNode.ExpandNodeDelegate(nodeManagement_eventExpandNode);
            }
            base.OnShutdown(status);
        }

        void nodeManagement_eventRefresh()
        {
            try
            {
                Refresh();
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(string.Format("HostManagement view refresh thrown an exception reason = {0}",ex.Message));
            }
        }

        /// <summary>
        /// Returns early when the control is missing or disposed, and otherwise asks it for a full
        /// refresh with RefreshControl(true). Exceptions are swallowed.
        /// </summary>
        protected void Refresh()
        {
            try
            {
                if (m_ctrlRoot == null)
                    return;
                if (m_ctrlRoot.IsDisposed)
                    return;
                if (m_ctrlRoot != null)
                {
                    m_ctrlRoot.RefreshControl(true);
                }
            }
            catch (Exception ex)
            {

            }
        }
    
        protected override void OnSelectionAction(Microsoft.ManagementConsole.Action e, AsyncStatus status)
        {
        }

        /// <summary>
        /// Completes the status first and then refreshes the control synchronously. Errors are only
        /// written to debug output.
        /// </summary>
        protected override void OnRefresh(AsyncStatus status)
        {
            try
            {
                // we are doing an aysnc operation so tell MMC
                status.EnableManualCompletion();

                // MMC will call the UI, as we are complete don't latter
                status.Complete("Loading Backup data", true);
                Refresh();
                base.OnRefresh(status);
            }
            catch (Exception ex)
            {
                Debug.Write(ex.Message);
            }

        }
    }
}
