/*
 * Hosts SMJobsCtrl in the result pane and reloads it on initialize, show, view refresh and node
 * refresh. OnInitialize must run first: it stores the control and subscribes to the node's event,
 * and OnShutdown removes that subscription. Refresh calls RefreshControl and then
 * InitializeControl, each in its own try, so a failure in one does not stop the other.
 */
namespace SmhvUISnapin
{
    using Microsoft.ManagementConsole;
    using SnapMgrHelper;
    using System;
    using System.Windows.Forms;

    public class SMJobsView : FormView
    {
        protected SMJobsCtrl m_ctrlRoot;

        public SMJobsView()
        {
        }

        /// <summary>
        /// Catching here keeps an exception from leaving the multicast call, which would stop the
        /// remaining subscribed views from refreshing.
        /// </summary>
        private void node_eventJobsRefresh()
        {
            try
            {
                this.Refresh();
            }
            catch (Exception)
            {
            }
        }

        protected void Refresh()
        {
            try
            {
                // The return exits the whole method, so a disposed control skips InitializeControl
                // as well.
                if (this.m_ctrlRoot.IsDisposed)
                {
                    return;
                }
                this.m_ctrlRoot.RefreshControl();
            }
            catch (Exception)
            {
            }
            try
            {
                this.m_ctrlRoot.InitializeControl();
            }
            catch (Exception)
            {
            }
        }

        protected override void OnInitialize(AsyncStatus status)
        {
            try
            {
                base.OnInitialize(status);
                // base.Control is created from the ControlType the node registered, so the cast
                // holds for views of SMJobsNode.
                this.m_ctrlRoot = (SMJobsCtrl)base.Control;
                this.m_ctrlRoot.Dock = DockStyle.Fill;
                SMJobsNode objectValue = base.ScopeNode as SMJobsNode;
                if (objectValue != null)
                {
                    objectValue.eventJobsRefresh += new SMJobsNode.JobsRefreshDelegate(this.node_eventJobsRefresh);
                }
                base.SelectionData.HelpTopic = HelpHelper.TopicPath(HelpAliases.HELP_ID_WINDOW_JOBS_SCHEDULED);
                this.Refresh();
            }
            catch (Exception)
            {
            }
        }

        protected override void OnShutdown(SyncStatus status)
        {
            SMJobsNode objectValue = base.ScopeNode as SMJobsNode;
            if (objectValue != null)
            {
                // A new delegate with the same target and method compares equal to the one added,
                // so this removes the subscription.
                objectValue.eventJobsRefresh -= new SMJobsNode.JobsRefreshDelegate(this.node_eventJobsRefresh);
            }
            base.OnShutdown(status);
        }

        protected override void OnRefresh(AsyncStatus status)
        {
            this.Refresh();
            base.OnRefresh(status);
        }

        protected override void OnSelectionAction(Microsoft.ManagementConsole.Action action, AsyncStatus status)
        {
        }

        protected override void OnShow()
        {
            base.OnShow();
            this.Refresh();
        }
    }
}
