// Stand-in for the MMC 3.0 scope node, its child and view lists and its standard verbs.
using System;
using System.Collections.ObjectModel;

namespace Microsoft.ManagementConsole
{
    [Flags]
    public enum StandardVerbs
    {
        None = 0,
        Refresh = 1,
        Rename = 2,
        Print = 4
    }

    public class ScopeNode
    {
        internal SnapIn OwnerSnapIn;
        private bool expanded;

        public ScopeNode() : this(false)
        {
        }

        /// <summary>
        /// The hideExpandIcon argument is ignored in this stub, unlike MMC, where true hides the
        /// node's expand icon.
        /// </summary>
        public ScopeNode(bool hideExpandIcon)
        {
            Children = new ScopeNodeCollection(this);
        }

        public string DisplayName { get; set; }

        public int ImageIndex { get; set; }

        public int SelectedImageIndex { get; set; }

        public StandardVerbs EnabledStandardVerbs { get; set; }

        public string HelpTopic { get; set; }

        public ScopeNode Parent { get; internal set; }

        public ScopeNodeCollection Children { get; }

        public ActionsPaneItemCollection ActionsPaneItems { get; } = new ActionsPaneItemCollection();

        public ActionsPaneItemCollection ActionsPaneHelpItems { get; } = new ActionsPaneItemCollection();

        public ViewDescriptionCollection ViewDescriptions { get; } = new ViewDescriptionCollection();

        public SnapIn SnapIn
        {
            get { return Parent != null ? Parent.SnapIn : OwnerSnapIn; }
        }

        protected virtual void OnExpand(AsyncStatus status)
        {
        }

        protected virtual void OnRefresh(AsyncStatus status)
        {
        }

        protected virtual void OnAction(Action action, AsyncStatus status)
        {
        }

        // MMC expands a node once, the first time it is opened.
        internal void Expand()
        {
            if (!expanded)
            {
                expanded = true;
                OnExpand(new AsyncStatus());
            }
        }

        internal void Refresh()
        {
            OnRefresh(new AsyncStatus());
        }

        internal void DoAction(Action action)
        {
            if (!action.RaiseTriggered())
            {
                OnAction(action, new AsyncStatus());
            }
        }
    }

    public class ScopeNodeCollection : Collection<ScopeNode>
    {
        private readonly ScopeNode owner;

        internal ScopeNodeCollection(ScopeNode owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, ScopeNode item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }
    }

    public class ViewDescriptionCollection : Collection<FormViewDescription>
    {
        public int DefaultIndex { get; set; }
    }
}
