// Stand-in for the MMC 3.0 actions-pane action, its event and its list.
using System;
using System.Collections.ObjectModel;

namespace Microsoft.ManagementConsole
{
    public class ActionEventArgs : EventArgs
    {
    }

    public class Action
    {
        public delegate void ActionEventHandler(object sender, ActionEventArgs e);

        public Action(string displayName, string description)
        {
            DisplayName = displayName;
            Description = description;
            Enabled = true;
        }

        /// <summary>
        /// Internal and fixed at construction in this stub; MMC's Action exposes DisplayName and
        /// Description publicly and lets them be set.
        /// </summary>
        internal string DisplayName { get; }

        internal string Description { get; }

        public int ImageIndex { get; set; }

        public bool Enabled { get; set; }

        public object Tag { get; set; }

        public event ActionEventHandler Triggered;

        // False when nobody handles Triggered; the owner's OnAction or OnSelectionAction then runs.
        internal bool RaiseTriggered()
        {
            if (Triggered == null)
            {
                return false;
            }
            Triggered(this, new ActionEventArgs());
            return true;
        }
    }

    public class ActionsPaneItemCollection : Collection<Action>
    {
        internal event EventHandler Changed;

        protected override void InsertItem(int index, Action item)
        {
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnChanged();
        }

        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }
}
