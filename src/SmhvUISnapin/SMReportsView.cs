/*
 * Provides the console form view that hosts the reports control. OnInitialize takes the
 * SMReportsCtrl built for the view, docks it to fill the view, enables Refresh, and subscribes to
 * the owning SMReportsNode's refresh event; OnShutdown removes that subscription. A refresh
 * started on the node and a refresh started on the view both go through Refresh, which calls
 * RefreshControl. OnShow tells the control its tab was shown. Every call into the control first
 * checks that the control exists and is not disposed.
 */
using System;
using Microsoft.ManagementConsole;
using System.Windows.Forms;
using SnapMgrCoreResource;
using SnapMgrHelper;
namespace SmhvUISnapin
{
    public class SMReportsView : FormView
    {

        /// <summary>
        /// Set in OnInitialize, so it is null until then; OnShow and Refresh check it before use.
        /// </summary>
        protected SMReportsCtrl m_ctrlRoot;
        protected override void OnShutdown(SyncStatus status)
        {
            SMReportsNode objNode = (this.ScopeNode) as SMReportsNode;
            if (objNode != null)
            {
                // Unsubscribing stops the node, which keeps a reference to this handler, from
                // calling into the view after it shuts down.
                objNode.eventReportsRefresh -= new SMReportsNode.ReportsRefreshDelegate(node_eventReportsRefresh);
            }
            base.OnShutdown(status);
        }
        protected override void OnInitialize(AsyncStatus status)
        {
            base.OnInitialize(status);
            // The node's FormViewDescription sets ControlType to SMReportsCtrl, so this cast
            // matches the control the console created.
            m_ctrlRoot = (SMReportsCtrl)this.Control;
            m_ctrlRoot.Dock = DockStyle.Fill;
            SMReportsNode objNode = (this.ScopeNode) as SMReportsNode;
            SelectionData.HelpTopic = HelpHelper.TopicPath(HelpAliases.HELP_ID_WINDOW_REPORTS_DATASETS);
            if (objNode != null)
            {
                objNode.eventReportsRefresh += new SMReportsNode.ReportsRefreshDelegate(node_eventReportsRefresh);    
            }
            SelectionData.EnabledStandardVerbs = StandardVerbs.Refresh;
        }

        /// <summary>
        /// SMReportsNode.OnRefresh calls this synchronously, and errors are caught here so they
        /// never reach the node's status handling.
        /// </summary>
        void node_eventReportsRefresh()
        {
            try
            {
                Refresh();
            }
            catch (Exception e)
            {

            }
        }

        protected override void OnShow()
        {
            base.OnShow();
            if (m_ctrlRoot == null)
            {
                return;
            }
            // A disposed control is skipped so that no call reaches a destroyed window.
            if (m_ctrlRoot.IsDisposed)
            {
                return;
            }
            if (m_ctrlRoot != null)
            {
                // This runs each time the view is shown, not only the first time, so the control
                // can update for the visible tab.
                m_ctrlRoot.ControlTabChanged();
            }
        }

        /// <summary>
        /// This is shared by the node's refresh event and this view's own OnRefresh, so both paths
        /// reload the control in the same way.
        /// </summary>
        protected void Refresh()
        {
            try
            {
                if (m_ctrlRoot == null)
                {
                    return;
                }
                if (m_ctrlRoot.IsDisposed)
                {
                    return;
                }
                if (m_ctrlRoot != null)
                {
                    m_ctrlRoot.RefreshControl();
                }
            }
            catch (Exception e)
            {

            }
        }

        protected override void OnSelectionAction(Microsoft.ManagementConsole.Action action, AsyncStatus status)
        {

        }

        protected override void OnRefresh(AsyncStatus status)
        {
            try
            {
                // The status stays open until Complete is called, with the same progress and
                // messages as SMReportsNode.OnRefresh.
                status.EnableManualCompletion();
                status.Title = "Status";
                status.ReportProgress(4, 10, "Loading SnapManager Reports ");
                Refresh();
                
                base.OnRefresh(status);
                status.Complete("Loaded SnapManager Reports ", true);
            }
            catch (Exception e)
            {
                status.Complete("Error loading SnapManager Reports ", false);
            }
        }
    }
}
