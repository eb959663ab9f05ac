// Stand-in for the MMC 3.0 form view, its description, its control interface and its selection data.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.ManagementConsole
{
    public interface IFormViewControl
    {
        void Initialize(FormView view);
    }

    public class FormViewDescription
    {
        public string DisplayName { get; set; }

        public Type ViewType { get; set; }

        public Type ControlType { get; set; }
    }

    public class SelectionData
    {
        public ActionsPaneItemCollection ActionsPaneItems { get; } = new ActionsPaneItemCollection();

        public string DisplayName { get; set; }

        public string HelpTopic { get; set; }

        public StandardVerbs EnabledStandardVerbs { get; set; }

        public void Clear()
        {
            ActionsPaneItems.Clear();
            DisplayName = null;
            EnabledStandardVerbs = StandardVerbs.None;
        }

        /// <summary>
        /// Empty body: all four arguments are ignored, so nothing about the selection is recorded,
        /// unlike MMC, which takes this as the view's current selection.
        /// </summary>
        public void Update(object selectionObject, bool multiSelection, object nodeTypes, object sharedData)
        {
        }
    }

    public class FormView
    {
        public ScopeNode ScopeNode { get; private set; }

        public Control Control { get; private set; }

        public SelectionData SelectionData { get; } = new SelectionData();

        // Right-click menu of the selection's actions.
        public void ShowContextMenu(Point screenPoint, bool selectionOnly)
        {
            // selectionOnly is ignored, and the menu holds only the selection's actions, without
            // the standard verb items MMC adds.
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (Action action in SelectionData.ActionsPaneItems)
            {
                Action item = action;
                ToolStripItem menuItem = menu.Items.Add(item.DisplayName);
                menuItem.Enabled = item.Enabled;
                menuItem.Click += delegate { DoSelectionAction(item); };
            }
            menu.Show(screenPoint);
        }

        protected virtual void OnInitialize(AsyncStatus status)
        {
        }

        protected virtual void OnShow()
        {
        }

        protected virtual void OnRefresh(AsyncStatus status)
        {
        }

        protected virtual void OnSelectionAction(Action action, AsyncStatus status)
        {
        }

        protected virtual void OnShutdown(SyncStatus status)
        {
        }

        // What MMC does when a node's view opens: the view and its control are made from the
        // description, the control learns its view, then the view initializes and shows.
        internal static FormView Open(ScopeNode node, FormViewDescription description)
        {
            FormView view = (FormView)Activator.CreateInstance(description.ViewType);
            view.ScopeNode = node;
            view.Control = (Control)Activator.CreateInstance(description.ControlType);
            view.Control.Dock = DockStyle.Fill;
            ((IFormViewControl)view.Control).Initialize(view);
            view.OnInitialize(new AsyncStatus());
            return view;
        }

        internal void Show()
        {
            OnShow();
        }

        internal void Refresh()
        {
            OnRefresh(new AsyncStatus());
        }

        internal void Shutdown()
        {
            OnShutdown(new SyncStatus());
            Control.Dispose();
        }

        internal void DoSelectionAction(Action action)
        {
            if (!action.RaiseTriggered())
            {
                OnSelectionAction(action, new AsyncStatus());
            }
        }
    }
}
