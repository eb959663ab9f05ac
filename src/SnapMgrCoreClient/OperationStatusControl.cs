/*
 * Hosts a status tree and a marquee progress bar for one operation. InitializeTreeView passes this
 * control, the object and the operation to the tree and sets whether the bar shows; both
 * CallbackMessage overloads forward messages to the tree and return its result. CloseProgres hides
 * the bar from any thread, and OperationDone goes through it.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// Shows the messages of one running operation in an OperationStatusTreeView, with a marquee
    /// bar while the operation runs.
    /// </summary>
    public class OperationStatusControl : XtraUserControl
    {
        private OperationStatusTreeView statusTree;
        private MarqueeProgressBarControl progressBar;

        public OperationStatusControl()
        {
            this.statusTree = new OperationStatusTreeView();
            this.progressBar = new MarqueeProgressBarControl();
            this.SuspendLayout();
            this.statusTree.Dock = DockStyle.Fill;
            this.progressBar.Dock = DockStyle.Bottom;
            this.progressBar.Height = 16;
            this.progressBar.Visible = false;
            // The bar is added after the tree, so it is docked first at the bottom and the tree
            // fills only the space above it.
            this.Controls.Add(this.statusTree);
            this.Controls.Add(this.progressBar);
            this.Name = "OperationStatusControl";
            this.ResumeLayout(false);
        }

        public void InitializeTreeView(SmObject obj, SMOperation operation)
        {
            // Without the flag the bar stays hidden.
            InitializeTreeView(obj, operation, false);
        }

        public void InitializeTreeView(SmObject obj, SMOperation operation, bool bShowProgress)
        {
            this.statusTree.Initialize(this, obj, operation);
            this.progressBar.Visible = bShowProgress;
        }

        public bool CallbackMessage(SMOperation operation, string sMachineName, string sMessage)
        {
            return this.statusTree.CallbackMessage(operation, sMachineName, sMessage);
        }

        public bool CallbackMessage(SMOperation operation, SmEventMessage evt)
        {
            return this.statusTree.CallbackMessage(operation, evt);
        }

        /// <summary>
        /// Hides the marquee bar.
        /// </summary>
        public void CloseProgres()
        {
            // Calls from worker threads are re-run on the UI thread through a blocking Invoke,
            // then return so the bar is never touched off that thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(CloseProgres));
                return;
            }
            this.progressBar.Visible = false;
        }

        /// <summary>
        /// Called when the operation has ended: the bar goes and the last message stays in view.
        /// </summary>
        public void OperationDone()
        {
            CloseProgres();
        }

        public bool AnyEntryExists()
        {
            // Only top-level nodes are counted.
            return this.statusTree.Nodes.Count > 0;
        }
    }
}
