// Stand-in for the DevExpress bar manager and popup menu that the client controls (SnapMgrCoreClient) and the snap-in (SmhvUISnapin) use for context menus.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarItem : Component
    {
        public string Caption { get; set; }
        public bool Enabled { get; set; } = true;
        public int Id { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object Tag { get; set; }

        public event ItemClickEventHandler ItemClick;

        internal void RaiseItemClick(ItemClickEventArgs e)
        {
            ItemClick?.Invoke(this, e);
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class ItemClickEventArgs : EventArgs
    {
        internal ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarDockControl : Control
    {
    }

    public class BarManager : Component, ISupportInitialize
    {
        private List<BarItem> items = new List<BarItem>();
        private List<BarDockControl> dockControls = new List<BarDockControl>();

        public BarManager()
        {
        }

        public BarManager(IContainer container)
        {
            container.Add(this);
        }

        public Control Form { get; set; }
        public object Images { get; set; }
        public int MaxItemId { get; set; }
        public List<BarItem> Items { get { return items; } }
        public List<BarDockControl> DockControls { get { return dockControls; } }

        public event ItemClickEventHandler ItemClick;

        internal void RaiseItemClick(BarItem item)
        {
            ItemClickEventArgs e = new ItemClickEventArgs(item);
            item.RaiseItemClick(e);
            ItemClick?.Invoke(this, e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    // Shows its items as a context menu; a click raises ItemClick on the item and its manager.
    public class PopupMenu : Component, ISupportInitialize
    {
        private List<BarItem> links = new List<BarItem>();

        public PopupMenu()
        {
        }

        public PopupMenu(IContainer container)
        {
            container.Add(this);
        }

        public BarManager Manager { get; set; }
        public string Name { get; set; }

        public void AddItem(BarItem item)
        {
            links.Add(item);
        }

        public void ClearLinks()
        {
            links.Clear();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Each call builds a new strip of captions only: item images from ImageIndex and the
        /// manager's Images are not shown, unlike DevExpress.
        /// </summary>
        public void ShowPopup(Point screenPoint)
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            foreach (BarItem item in links)
            {
                BarItem target = item;
                ToolStripItem entry = strip.Items.Add(item.Caption, null, delegate
                {
                    if (Manager != null)
                    {
                        Manager.RaiseItemClick(target);
                    }
                    else
                    {
                        target.RaiseItemClick(new ItemClickEventArgs(target));
                    }
                });
                entry.Enabled = item.Enabled;
            }
            strip.Show(screenPoint);
        }
    }
}
