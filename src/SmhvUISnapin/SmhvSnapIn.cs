namespace SmhvUISnapin
{
    using System.Threading;
    using Microsoft.ManagementConsole;
    using SnapMgrCoreClient;
    using SnapMgrCoreResource;
    using SnapMgrHelper;

    /// <summary>
    /// The snap-in the console loads. Its root node shows the dashboard; protection, recovery, jobs
    /// and reports are its children.
    /// </summary>
    [SnapInSettings("{529832c9-2b1d-43b2-bd3e-acd67c201026}")]
    public class SmhvSnapIn : SnapIn
    {
        protected override void OnInitialize()
        {
            // HelpHelper.ShowHelp reaches the console through this reference.
            SnapInUtils.SetSnapIn(this);
            SplashScreen.ShowSplashScreen();
            // The splash draws on its own thread, and Mono's GDI+ lays out text on one thread at a time
            // (two at once break the process's fonts or crash it): the console waits for its close.
            while (SplashScreen.SplashForm == null) Thread.Sleep(50);
            while (SplashScreen.SplashForm != null) Thread.Sleep(50);

            SMScopeNode rootNode = new SMScopeNode();
            rootNode.DisplayName = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV);
            rootNode.HelpTopic = HelpHelper.TopicPath(HelpAliases.HELP_ID_WINDOW_DASHBOARD);

            FormViewDescription dashboard = new FormViewDescription();
            dashboard.DisplayName = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV);
            dashboard.ViewType = typeof(SMHVRootView);
            dashboard.ControlType = typeof(SMHVRootCtrl);
            rootNode.ViewDescriptions.Add(dashboard);
            rootNode.ViewDescriptions.DefaultIndex = 0;

            rootNode.Children.Add(new HostManagementNode());
            rootNode.Children.Add(new SMHVRestoreNode());
            rootNode.Children.Add(new SMJobsNode());
            rootNode.Children.Add(new SMReportsNode());

            this.RootNode = rootNode;
            // The SnapMgrCoreClient delegators show their progress forms through this node.
            ScopeNodeAccessor.RootNode = rootNode;
        }
    }
}
