/*
 * Hosts SMHVRestoreCtrl inside a Management Console form view and forwards refresh and show
 * notifications to it. OnInitialize subscribes to the owning SMHVRestoreNode's refresh event and
 * keeps a typed reference to the control, and OnShutdown removes that subscription. Refresh and
 * OnShow skip a missing or disposed control, and every handler logs an exception instead of
 * letting it reach the console.
 */
using System;
using System.Windows.Forms;

using Microsoft.ManagementConsole;

using GaldaLor.SnapManager;

namespace SmhvUISnapin
{
    [CLSCompliant(false)]
    public class SMHVRestoreView : FormView
    {
        protected SMHVRestoreCtrl m_ctrlRoot = null;
        public SMHVRestoreNode nodeRst;

        protected override void OnInitialize(AsyncStatus status)
        {
            try
            {
                // The cast returns null when the view sits under another node type, in which case
                // no refresh subscription is made.
                nodeRst = ScopeNode as SMHVRestoreNode;
                if (nodeRst != null)
                {
                    nodeRst.eventRestoreRefresh += new SMHVRestoreNode.RestoreRefreshDelegate(nodeRst_eventRestoreRefresh);
                }
                status.EnableManualCompletion();
                base.OnInitialize(status);
                status.Complete(string.Empty, true);

                // Read only after base.OnInitialize has run; until this assignment Refresh and
                // OnShow return early because the field is still null.
                m_ctrlRoot = (SMHVRestoreCtrl)this.Control;
                this.SelectionData.HelpTopic = SnapMgrHelper.HelpHelper.TopicPath(SnapMgrHelper.HelpAliases.HELP_ID_WINDOW_RECOVERY);
            }
            catch (Exception exp)
            {
                LogUtility.WriteLog("SMHVRestoreView  OnInitialize failed = " + exp.Message);
            }
        }

        protected override void OnShutdown(SyncStatus status)
        {
            if (nodeRst != null)
            {
                // A new delegate for the same target and method compares equal, so this removes
                // the handler added during initialization and keeps the node from calling into a
                // view that has been shut down.
                nodeRst.eventRestoreRefresh -= new SMHVRestoreNode.RestoreRefreshDelegate(nodeRst_eventRestoreRefresh);
            }
            base.OnShutdown(status);
        }

        void nodeRst_eventRestoreRefresh()
        {
            try
            {
                Refresh();
            }
            catch (Exception exp)
            {
                LogUtility.WriteLog("SMHVRestoreView  nodeRst_eventRestoreRefresh failed = " + exp.Message);
            }
        }

        public void Refresh()
        {
            try
            {
                if (m_ctrlRoot == null)
                {
                    return;
                }

                // A closed control can still be referenced here, so it is checked to avoid calling
                // methods on a disposed control.
                if (m_ctrlRoot.IsDisposed)
                {
                    return;
                }

                m_ctrlRoot.RefreshControl();
            }
            catch (Exception exp)
            {
                LogUtility.WriteLog(String.Format("SMHVRestoreView  Refresh failed = {0}", exp.Message));
            }
        }

        protected override void OnSelectionAction(Microsoft.ManagementConsole.Action action, AsyncStatus status)
        {
 
        }
        protected override void OnRefresh(AsyncStatus status)
        {
            try
            {
                status.EnableManualCompletion();
                status.Complete("Loading Restore data", true);
                Refresh();
                // let the base handle the refresh
                base.OnRefresh(status);

            }
            catch (Exception e)
            {
                LogUtility.WriteLog("SMHVRestoreView  OnRefresh failed = " + e.Message);
            }
        }

        protected override void OnShow()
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
                // Runs each time the view is shown again, letting the control update for the
                // restore view becoming visible.
                m_ctrlRoot.RestoreViewChanged();
            }
            catch (Exception exp)
            {
                LogUtility.WriteLog(String.Format("SMHVRestoreView  OnShow failed = {0}", exp.Message));
            }
        }


    }
}
