/*
 * Supplies the job management entry in the console tree, showing a single form view that pairs
 * SMJobsView with SMJobsCtrl. Refreshing the node raises eventJobsRefresh, which each open
 * SMJobsView subscribes to, so the views reload their controls.
 */
namespace SmhvUISnapin
{
    using Microsoft.ManagementConsole;
    using SnapMgrCoreResource;
    using SnapMgrHelper;
    using System;

    public class SMJobsNode : ScopeNode
    {
        /// <summary>
        /// Views attach here in their OnInitialize and detach in OnShutdown, so it holds one
        /// handler per open view.
        /// </summary>
        public event JobsRefreshDelegate eventJobsRefresh;

        public SMJobsNode() : base(true)
        {
            base.ImageIndex = 4;
            base.SelectedImageIndex = 4;
            base.DisplayName = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_JOB_MANAGEMENT_NODE_NAME);
            base.HelpTopic = HelpHelper.TopicPath(HelpAliases.HELP_ID_WINDOW_JOBS_SCHEDULED);
            base.EnabledStandardVerbs = StandardVerbs.Refresh;
            FormViewDescription description1 = new FormViewDescription();
            description1.DisplayName = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_JOB_MANAGEMENT_NODE_NAME);
            description1.ViewType = typeof(SMJobsView);
            description1.ControlType = typeof(SMJobsCtrl);
            base.ViewDescriptions.Add(description1);
            // Index 0 is the only description added, so the job form is the default view.
            base.ViewDescriptions.DefaultIndex = 0;
        }

        protected override void OnExpand(AsyncStatus status)
        {
            base.OnExpand(status);
        }

        protected override void OnRefresh(AsyncStatus status)
        {
            try
            {
                // With manual completion the status stays open until Complete is called, which the
                // finally block does even when a handler throws.
                status.EnableManualCompletion();
                status.ReportProgress(4, 10, SnapMgrResourceAccessor.GetString(MessageConstants.IDS_LOADING_SCHEDULED_JOBS));
                // The event is null when no view has subscribed.
                if (this.eventJobsRefresh != null)
                {
                    this.eventJobsRefresh();
                }
                base.OnRefresh(status);
            }
            catch (Exception)
            {
            }
            finally
            {
                status.Complete("Loaded SnapManager Scheduled Jobs", true);
            }
        }

        public void Refresh()
        {
        }

        public delegate void JobsRefreshDelegate();
    }
}
