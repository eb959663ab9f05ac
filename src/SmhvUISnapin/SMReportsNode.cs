/*
 * Defines the reports scope node of the management console snap-in. The constructor sets its icon,
 * name and help topic, enables the Refresh verb, and registers one form view that pairs
 * SMReportsView with an SMReportsCtrl control. When the console refreshes the node, OnRefresh
 * reports progress and raises eventReportsRefresh. Each SMReportsView subscribed to that event
 * then reloads its control before the status is completed.
 */
using System;
using System.Text;
using Microsoft.ManagementConsole;
using System.Data;
using System.Windows.Forms;
using SnapMgrCoreResource;
using SnapMgrHelper;
namespace SmhvUISnapin
{
    public class SMReportsNode : ScopeNode
    {
        public delegate void ReportsRefreshDelegate();

        public SMReportsNode() : base(true)
        {
            this.ImageIndex = 5; ;
            this.SelectedImageIndex = 5;
            this.DisplayName = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REPORT_NODE_NAME);
            this.HelpTopic = HelpHelper.TopicPath(HelpAliases.HELP_ID_WINDOW_REPORTS_DATASETS);
            this.EnabledStandardVerbs = StandardVerbs.Refresh;
            FormViewDescription FormView1 = new FormViewDescription();
            FormView1.DisplayName = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REPORT_NODE_NAME);
            FormView1.ViewType = typeof(SMReportsView);
            FormView1.ControlType = typeof(SMReportsCtrl);
            // This is the only view description added, so index 0 makes it the view shown when the
            // node is selected.
            this.ViewDescriptions.Add(FormView1);
            this.ViewDescriptions.DefaultIndex = 0;
        }

        /// <summary>
        /// SMReportsView adds its handler in OnInitialize and removes it in OnShutdown, so this
        /// event holds handlers only for views that are currently open.
        /// </summary>
        public event ReportsRefreshDelegate eventReportsRefresh;

        protected override void OnRefresh(AsyncStatus status)
        {
            try
            {
                // Manual completion keeps the status open until one of the Complete calls below
                // runs, on success or on failure.
                status.EnableManualCompletion();
                status.Title = "Status : ";
                // Shows the progress as step 4 of 10 while the subscribers reload.
                status.ReportProgress(4, 10, "Loading SnapManager Reports ");
                // With no view open the event is null, so the refresh only calls the base class
                // and completes.
                if (eventReportsRefresh != null)
                {
                    this.eventReportsRefresh();
                }

                base.OnRefresh(status);
                status.Complete("Loaded SnapManager Reports ", true);
            }
            catch (Exception e)
            {
                // An exception from a subscriber or from the base refresh ends the status with the
                // failure flag false rather than propagating.
                status.Complete("Error loading SnapManager Reports ", false);
            }
        }

        protected override void OnExpand(AsyncStatus status)
        {
            try
            {
                foreach (Microsoft.ManagementConsole.Action action in this.Parent.ActionsPaneItems)
                {
                }
            }
            catch (Exception e)
            {
            }
            base.OnExpand(status);
        }
    }
}
