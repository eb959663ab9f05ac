// Stand-in for the DevExpress navigation bar and tabbed MDI types that the snap-in declares.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
    public class NavBarControl : Panel
    {
    }

    public class NavBarGroup : Component
    {
    }

    public class NavBarGroupControlContainer : Panel
    {
    }

    public class NavBarItem : Component
    {
    }
}

namespace DevExpress.XtraTabbedMdi
{
    public class XtraTabbedMdiManager : Component
    {
    }
}
