// Stand-in for the MMC 3.0 snap-in base class, its settings attribute and its console dialog host.
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

[assembly: InternalsVisibleTo("MmcHost")]

namespace Microsoft.ManagementConsole
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SnapInSettingsAttribute : Attribute
    {
        public SnapInSettingsAttribute(string id)
        {
            Id = id;
        }

        public string Id { get; }

        public string DisplayName { get; set; }
    }

    public class SnapIn
    {
        private readonly Control invoker = new Control();
        private ScopeNode rootNode;

        public SnapIn()
        {
            // The handle ties Invoke and BeginInvoke to the thread that created the snap-in.
            IntPtr handle = invoker.Handle;
            Console = new SnapInConsole();
        }

        public SnapInConsole Console { get; }

        public ScopeNode RootNode
        {
            get { return rootNode; }
            set
            {
                rootNode = value;
                rootNode.OwnerSnapIn = this;
            }
        }

        public bool InvokeRequired
        {
            get { return invoker.InvokeRequired; }
        }

        public object Invoke(Delegate method, object[] args)
        {
            return invoker.Invoke(method, args);
        }

        public IAsyncResult BeginInvoke(Delegate method, object[] args)
        {
            return invoker.BeginInvoke(method, args);
        }

        public void ShowHelpTopic(string topic)
        {
            System.Console.WriteLine("Help topic: " + topic);
        }

        protected virtual void OnInitialize()
        {
        }

        internal void Initialize()
        {
            OnInitialize();
        }
    }

    public class SnapInConsole
    {
        internal IWin32Window Owner;

        public DialogResult ShowDialog(Form form)
        {
            return form.ShowDialog(Owner);
        }

        public void Show(Form form)
        {
            form.Show(Owner);
        }
    }
}
