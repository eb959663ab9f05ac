using System;
using Microsoft.ManagementConsole;
using GaldaLor.SnapManager;
using SnapMgrHelper;

namespace SmhvUISnapin
{
    /// <summary>
    /// Form view for the root node. It hosts the dashboard control SMHVRootCtrl and passes
    /// refreshes on to it.
    /// </summary>
    public class SMHVRootView : FormView
    {
        protected SMHVRootCtrl m_ctrlRoot;

        protected override void OnInitialize(AsyncStatus status)
        {
            base.OnInitialize(status);
            // The root node's view description sets ControlType to SMHVRootCtrl, so this cast
            // matches.
            m_ctrlRoot = (SMHVRootCtrl)this.Control;
            SelectionData.HelpTopic = HelpHelper.TopicPath(HelpAliases.HELP_ID_WINDOW_DASHBOARD);
            // Enables Refresh while this view holds the selection, which routes it to OnRefresh.
            SelectionData.EnabledStandardVerbs = StandardVerbs.Refresh;
        }

        protected override void OnRefresh(AsyncStatus status)
        {
            try
            {
                // A control that is missing or already disposed is left untouched.
                if (m_ctrlRoot != null && !m_ctrlRoot.IsDisposed)
                {
                    m_ctrlRoot.RefreshControl();
                }
                base.OnRefresh(status);
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("SMHVRootView OnRefresh failed = " + e.Message);
            }
        }

        protected override void OnSelectionAction(Microsoft.ManagementConsole.Action action, AsyncStatus status)
        {
        }
    }
}
