using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// The wizard control of every wizard here: the pages, with a list of their titles down the
    /// left side. The wizards reach its Next, Back and Finish buttons through the non-public
    /// fields btnNext, btnPrev and btnFinish it inherits.
    /// </summary>
    public class SMWizardControl : WizardControl
    {
        private const int NavBarWidth = 150;
        private PanelControl navBar = new PanelControl();
        private ItemsVisibility itemsVisible = ItemsVisibility.Enabled;

        /// <summary>
        /// Set while a wizard adds or removes pages, so that those changes are not taken for the
        /// user's moves.
        /// </summary>
        public bool bDisablePageRemoveEvent;

        public SMWizardControl()
        {
            Controls.Add(navBar);
            SelectedPageChanged += delegate { ResetLinks(); };
        }

        /// <summary>
        /// The panel down the left side that holds the page list.
        /// </summary>
        public PanelControl NavBarControl
        {
            get { return navBar; }
        }

        /// <summary>
        /// Whether the page list shows, and whether it shows as enabled.
        /// </summary>
        public ItemsVisibility ItemsVisible
        {
            get { return itemsVisible; }
            set
            {
                itemsVisible = value;
                ResetLinks();
            }
        }

        /// <summary>
        /// Rebuilds the page list from the pages the wizard has now; the selected page is bold.
        /// </summary>
        public void ResetLinks()
        {
            navBar.Controls.Clear();
            navBar.Visible = itemsVisible != ItemsVisibility.Hidden;
            int top = 8;
            foreach (BaseWizardPage page in Pages)
            {
                LabelControl link = new LabelControl();
                link.Text = page.Text;
                link.Enabled = itemsVisible == ItemsVisibility.Enabled;
                link.Font = new Font(Font, page == SelectedPage ? FontStyle.Bold : FontStyle.Regular);
                link.SetBounds(8, top, NavBarWidth - 16, 20);
                navBar.Controls.Add(link);
                top += 24;
            }
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            BaseWizardPage page = SelectedPage;
            if (page == null || !navBar.Visible)
            {
                return;
            }
            navBar.Bounds = new Rectangle(0, page.Top, NavBarWidth, page.Height);
            page.Bounds = new Rectangle(NavBarWidth, page.Top, page.Width - NavBarWidth, page.Height);
        }
    }
}
