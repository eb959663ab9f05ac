// Stand-in for the DevExpress tab control and its pages, on the Windows Forms tab control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    /// <summary>
    /// Wraps the Windows Forms tab control so that its selection events carry both the previous and
    /// the new page. The previous page is whichever page was recorded at the last selection change
    /// or at EndInit.
    /// </summary>
    public class XtraTabPage : TabPage
    {
        private XtraTabControl hiddenFrom;
        private int hiddenIndex;

        public Image Image { get; set; }

        // A hidden page leaves the tab strip and comes back at its place.
        public bool PageVisible
        {
            get { return hiddenFrom == null; }
            // A hidden page is removed from TabPages in this stub, so counts and indexes leave it
            // out until it is shown again, whereas DevExpress keeps a hidden page in TabPages.
            set
            {
                XtraTabControl owner = Parent as XtraTabControl;
                if (!value && hiddenFrom == null && owner != null)
                {
                    hiddenFrom = owner;
                    hiddenIndex = owner.TabPages.IndexOf(this);
                    owner.TabPages.Remove(this);
                }
                else if (value && hiddenFrom != null)
                {
                    hiddenFrom.TabPages.Insert(Math.Min(hiddenIndex, hiddenFrom.TabPages.Count), this);
                    hiddenFrom = null;
                }
            }
        }
    }

    public class TabPageChangedEventArgs : EventArgs
    {
        internal TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangingEventArgs : CancelEventArgs
    {
        internal TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        private object images;
        private XtraTabPage current;

        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }

        // An image list or an image collection.
        public object Images
        {
            get { return images; }
            set
            {
                images = value;
                ImageCollection collection = value as ImageCollection;
                ImageList = collection != null ? collection.ImageList : value as ImageList;
            }
        }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }

        public int SelectedTabPageIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            TabPageChangingEventArgs args = new TabPageChangingEventArgs(current, e.TabPage as XtraTabPage);
            SelectedPageChanging?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            XtraTabPage prev = current;
            current = SelectedTabPage;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, current));
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            current = SelectedTabPage;
        }
    }
}
