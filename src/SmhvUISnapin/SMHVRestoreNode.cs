/*
 * Represents the restore item in a Microsoft Management Console tree and attaches a form view that
 * shows SMHVRestoreView with an SMHVRestoreCtrl control. When the console refreshes the node,
 * OnRefresh marks the status complete and then raises eventRestoreRefresh, which each open
 * SMHVRestoreView handles by refreshing its control. The second constructor also records an
 * archive server, an SIF string and two flags in public fields.
 */
using System;
using System.Text;
using System.Windows.Forms;

using Microsoft.ManagementConsole;



using GaldaLor.SnapManager;
using SnapMgrCoreResource;

using SnapMgrHelper;
using SnapMgrCoreClient;

namespace SmhvUISnapin
{
    /// <summary>
    /// Initial set up for Restore View
    /// </summary>
    public class SMHVRestoreNode : ScopeNode
    {

        public SMHVRestoreNode()
:
 base(true)
{
 ImageIndex = 28;
            SelectedImageIndex = 28;

            DisplayName = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_RECOVERY_NODE_NAME);

            EnabledStandardVerbs = StandardVerbs.Refresh;
            HelpTopic = SnapMgrHelper.HelpHelper.TopicPath(SnapMgrHelper.HelpAliases.HELP_ID_WINDOW_RECOVERY);

            FormViewDescription singleView;
            singleView = new FormViewDescription();
            singleView.DisplayName = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_RECOVERY_NODE_NAME);
            singleView.ViewType = typeof(SMHVRestoreView);
            singleView.ControlType = typeof(SMHVRestoreCtrl);
            ViewDescriptions.Add(singleView);
            ViewDescriptions.DefaultIndex = 0;

            return;
        }

        /// <summary>
        /// Builds a node for an archive: it keeps the given server, SIF string and flags, uses
        /// image 37 instead of 28, and titles its view with the job-management string rather than
        /// the recovery one.
        /// </summary>
        public SMHVRestoreNode(bool bArchive,string szServer,string szSIF, bool bDiffServer)
        {
            
            m_bArchive = bArchive;
            m_strArchiveServer = szServer;
            m_strArchiveSIF = szSIF;
            m_bDiffDServer = bDiffServer;

            ImageIndex = 37;
            SelectedImageIndex = 37;
            
            EnabledStandardVerbs = StandardVerbs.Refresh;

            FormViewDescription singleView;
            singleView = new FormViewDescription();
            singleView.DisplayName = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_JOB_MANAGEMENT_NODE_NAME);
            singleView.ViewType = typeof(SMHVRestoreView);
            singleView.ControlType = typeof(SMHVRestoreCtrl);
            ViewDescriptions.Add(singleView);
            ViewDescriptions.DefaultIndex = 0;

            // The same text is passed as the action's display name and description.
            Microsoft.ManagementConsole.Action action = new Microsoft.ManagementConsole.Action("Remove", "Remove");
            action.ImageIndex = ApplicationImageConstants.ID_DELETE_RECOVERY;
            ActionsPaneItems.Add(action);
        }


        public void RestoreWizard_handler(object sender, ActionEventArgs e)
        {
        }
        
        public delegate void RestoreRefreshDelegate();
        /// <summary>
        /// Raised synchronously from OnRefresh; subscribers are views that attach in their
        /// OnInitialize and detach in their OnShutdown.
        /// </summary>
        public event RestoreRefreshDelegate eventRestoreRefresh;
        /// <summary>
        /// These keep their defaults (false and empty) when the parameterless constructor is used.
        /// </summary>
        public bool m_bArchive = false;
        public string m_strArchiveServer = string.Empty;
        public string m_strArchiveSIF = string.Empty;

        public bool m_bDiffDServer;

        protected override void OnRefresh(AsyncStatus status)
        {
            try
            {
                // The status is completed before the event is raised, so the console stops showing
                // progress before subscribers reload their data; any exception from a subscriber
                // or the base call is discarded here.
                status.EnableManualCompletion();
                status.Complete("Loading Restore data", true);
                if (eventRestoreRefresh != null)
                {
                    eventRestoreRefresh();
                }
                // let the base handle the refresh
                base.OnRefresh(status);
            }
            catch (Exception)
            {
            }
        }

        public void Refresh()
        {
        }

        protected override void OnExpand(AsyncStatus status)
        {
            base.OnExpand(status);
        }
    }
}
