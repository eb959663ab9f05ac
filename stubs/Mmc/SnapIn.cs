// Stand-in for the MMC 3.0 snap-in base class, its settings attribute and its console dialog host.
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

[assembly: InternalsVisibleTo("MmcHost")]
[assembly: InternalsVisibleTo("SnapManager.Tests")]

namespace Microsoft.ManagementConsole
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SnapInSettingsAttribute : Attribute
    {
        /// <summary>
        /// The id is ignored in this stub, while MMC's attribute keeps it as the snap-in's
        /// identifier.
        /// </summary>
        public SnapInSettingsAttribute(string id)
        {
        }
    }

    public class SnapIn
    {
        private ScopeNode rootNode;

        public SnapInConsole Console { get; } = new SnapInConsole();

        public ScopeNode RootNode
        {
            get { return rootNode; }
            set
            {
                rootNode = value;
                rootNode.OwnerSnapIn = this;
            }
        }

        // Calls from other threads run on the console window's thread.
        public bool InvokeRequired
        {
            get { return Console.Window != null && Console.Window.InvokeRequired; }
        }

        public object Invoke(Delegate method, object[] args)
        {
            return Console.Window.Invoke(method, args);
        }

        public IAsyncResult BeginInvoke(Delegate method, object[] args)
        {
            return Console.Window.BeginInvoke(method, args);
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
        // The console window, set by the host.
        internal Form Window;

        public DialogResult ShowDialog(Form form)
        {
            return form.ShowDialog(Window);
        }

        public void Show(Form form)
        {
            form.Show(Window);
        }
    }
}
