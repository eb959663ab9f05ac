/*
 * A tab control shows a dataset view on page 0 and a host view on page 1, each hosting its own
 * child control. The constructor loads the tab images and wires page changes to
 * Fire_SelectionPage. Fire_SelectionPage maps the selected page to a RenderMode, raises
 * ControlTabChanaged with it, then makes the active child raise its tree-selection event and take
 * focus. RefreshControl refreshes both children and then runs the same selection path again.
 */
namespace SnapMgrCoreClient
{
    public partial class ManagementGroupCtrl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Backing delegate for ControlTabChanaged; it stays null until a handler is added, so
        /// Fire_SelectionPage checks it before raising.
        /// </summary>
        event SelectedTabChanged fEventHandlerSelectedTabChanged;

        public event SelectedTabChanged ControlTabChanaged
        {
            add
            {
                fEventHandlerSelectedTabChanged += value;
            }
            remove
            {
                fEventHandlerSelectedTabChanged -= value;
            }
        }

        public ManagementGroupCtrl()
        {
            InitializeComponent();
            System.Drawing.Bitmap stripImage = SnapMgrCoreResource.SnapMgrResourceAccessor.GetBitmap("SnapInImageList");
            // The strip bitmap is cut into separate entries of the list that the tab control uses
            // as its Images source.
            SMHVImageList.Images.AddStrip(stripImage);
            ApplicationImageList.SetApplicationStripImages(SMHVImageList);
            ProtectionGroupViewTabPage.Image = ApplicationImageList.GetApplicationImage(ApplicationControlImages.DATASET);
            HostGroupViewTabPage.Image = ApplicationImageList.GetApplicationImage(ApplicationControlImages.CLUSTER);
            ManagementGroupTabCtrl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(ManagementGroupTabCtrl_SelectedPageChanged);
            // The Datasets page is selected from the start, so no page-change event fires for it;
            // raising the tree event here stands in for that first selection.
            protectionGroupCtrl2.Fire_TreeSelectionChangedEvent();
        }

        public DevExpress.XtraTab.XtraTabControl ManagementGroupTabControl
        {
            get { return ManagementGroupTabCtrl; }
        }

        void ManagementGroupTabCtrl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            Fire_SelectionPage();
        }

        /// <summary>
        /// Index 1 maps to HostView and any other index to GroupView. Subscribers receive the mode
        /// before the child control's tree event fires. Page 0 returns early; an index other than 0
        /// or 1 only raises the mode event.
        /// </summary>
        public void Fire_SelectionPage()
        {
            if (fEventHandlerSelectedTabChanged != null)
            {
                RenderMode mode = RenderMode.GroupView;
                if (ManagementGroupTabCtrl.SelectedTabPageIndex == 1)
                {
                    mode = RenderMode.HostView;
                }
                fEventHandlerSelectedTabChanged(mode);
            }
            if (ManagementGroupTabCtrl.SelectedTabPageIndex == 0)
            {
                this.ProtectionGroupCtrl.Fire_TreeSelectionChangedEvent();
                this.ProtectionGroupCtrl.Focus();
                return;
            }
            if (ManagementGroupTabCtrl.SelectedTabPageIndex == 1)
            {
                this.HostGroupCtrl.Fire_TreeSelectionChangedEvent();
                this.HostGroupCtrl.Focus();
            }
        }

        /// <summary>
        /// Only the dataset control is updated; the host control is left unchanged.
        /// </summary>
        public void UpdateControlData()
        {
            this.ProtectionGroupCtrl.UpdateControlData();
        }

        /// <summary>
        /// Uses the same index-to-mode mapping as Fire_SelectionPage but raises nothing.
        /// </summary>
        public RenderMode GetActiveViewMode()
        {
            RenderMode mode = RenderMode.GroupView;
            if (ManagementGroupTabCtrl.SelectedTabPageIndex == 1)
            {
                mode = RenderMode.HostView;
            }
            return mode;
        }

        public void RefreshControl(bool bRefreshHostStatus)
        {
            // Only the host control takes the status flag. Fire_SelectionPage runs after both
            // refreshes, so the re-raised tree event follows the refreshed data.
            hostGroupCtrl2.RefreshControl(bRefreshHostStatus);
            protectionGroupCtrl2.RefreshControl();
            Fire_SelectionPage();
        }

        public HostGroupCtrl HostGroupCtrl
        {
            get { return hostGroupCtrl2; }
        }

        public ProtectionGroupCtrl ProtectionGroupCtrl
        {
            get { return protectionGroupCtrl2; }
        }
    }
}
