/*
 * Dialog that starts an operation when first shown and logs its progress. The constructor picks a
 * delegator by operation type, and the Shown handler starts it. Callbacks that come from other
 * threads are moved onto the UI thread, where they append messages and enable Close at the end.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GaldaLor.SnapManager;
using SnapMgrCoreClient;

namespace SmhvUISnapin
{
    /// <summary>
    /// Runs one operation through its delegator when shown and lists the messages it reports.
    /// Close is enabled once the operation has ended.
    /// </summary>
    public class OperationProgressForm : XtraForm, INonQueueOperation
    {
        private SMOperation m_operation;
        private ThreadDelegator m_delegator;
        private ListBox MessageListBox;
        private SimpleButton CloseButton;

        delegate void SetOperationStatusDelegate(SMOperation op);
        delegate void CallbackMessageDelegate(SMOperation operation, string sMachineName, string sMessage);

        public OperationProgressForm(SMOperation operation)
        {
            m_operation = operation;
            InitializeComponent();
            // Only a DeleteBackupOperation gets a delegator; for any other operation m_delegator
            // stays null.
            if (operation is DeleteBackupOperation)
            {
                m_delegator = new DeleteBackupDelegator(this, operation as DeleteBackupOperation);
            }
        }

        private void InitializeComponent()
        {
            this.MessageListBox = new ListBox();
            this.CloseButton = new SimpleButton();
            this.SuspendLayout();
            this.MessageListBox.Location = new Point(12, 12);
            this.MessageListBox.Size = new Size(460, 200);
            this.MessageListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.CloseButton.Text = "Close";
            this.CloseButton.Location = new Point(397, 222);
            this.CloseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.CloseButton.Enabled = false;
            this.CloseButton.DialogResult = DialogResult.OK;
            this.ClientSize = new Size(484, 257);
            this.Controls.Add(this.MessageListBox);
            this.Controls.Add(this.CloseButton);
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Operation progress";
            this.Shown += new EventHandler(this.OperationProgressForm_Shown);
            this.ResumeLayout(false);
        }

        private void OperationProgressForm_Shown(object sender, EventArgs e)
        {
            // With ControlBox off, Close is the only way out, so it is enabled at once when there
            // is nothing to run or Start returns false.
            if (m_delegator == null || !m_delegator.Start())
            {
                this.CloseButton.Enabled = true;
            }
        }

        public void SetOperationStatus(SMOperation op)
        {
            // Invoke blocks the calling thread until the UI thread has run the update.
            if (this.InvokeRequired)
            {
                this.Invoke(new SetOperationStatusDelegate(SetOperationStatus), new object[] { op });
                return;
            }
            // Any of the three end states enables Close; an aborted operation is logged as Failed.
            if (op.OperationStatus == SMOperationStatus.OperationDone || op.OperationStatus == SMOperationStatus.OperationFailed
                || op.OperationStatus == SMOperationStatus.OperationAborted)
            {
                this.MessageListBox.Items.Add(op.OperationStatus == SMOperationStatus.OperationDone ? "Completed" : "Failed");
                this.CloseButton.Enabled = true;
            }
        }

        public void RemoveProgressNode(SMOperation op)
        {
        }

        public void AddProgressNode(SMOperation op)
        {
        }

        public void CallbackMessage(SMOperation operation, string sMachineName, string sMessage)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CallbackMessageDelegate(CallbackMessage), new object[] { operation, sMachineName, sMessage });
                return;
            }
            // A message from machine "HV1" reads "HV1: text"; with no machine name the text stands
            // alone.
            this.MessageListBox.Items.Add(string.IsNullOrEmpty(sMachineName) ? sMessage : sMachineName + ": " + sMessage);
        }

        public void CallbackMessage(SMOperation operation, SmEventMessage eventMessage)
        {
            CallbackMessage(operation, "", eventMessage.Message);
        }
    }
}
