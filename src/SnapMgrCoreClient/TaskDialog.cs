/*
 * Builds a standard Windows message box from task-dialog style arguments. The extra texts are
 * folded into the message body, and the button and icon choices are mapped to MessageBox values.
 */
using System.Windows.Forms;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// Message boxes of the console: a title, the main text, an optional further text and footer,
    /// the buttons and the icon.
    /// </summary>
    public static class TaskDialog
    {
        public static DialogResult MessageBox(string title, string mainInstruction)
        {
            return MessageBox(title, mainInstruction, string.Empty, string.Empty, eTaskDialogButtons.OK, eSysIcons.Information);
        }

        public static DialogResult MessageBox(string title, string mainInstruction, string content, string footer, eTaskDialogButtons buttons, eSysIcons icon)
        {
            string text = mainInstruction;
            // Each non-empty extra text is added after a blank line: main M, content C and an
            // empty footer give M, a blank line, then C.
            foreach (string more in new string[] { content, footer })
            {
                if (!string.IsNullOrEmpty(more))
                {
                    text += "\n\n" + more;
                }
            }
            // Any button value not handled below falls back to a single OK button.
            MessageBoxButtons boxButtons = MessageBoxButtons.OK;
            switch (buttons)
            {
                case eTaskDialogButtons.YesNo:
                    boxButtons = MessageBoxButtons.YesNo;
                    break;
                case eTaskDialogButtons.YesNoCancel:
                    boxButtons = MessageBoxButtons.YesNoCancel;
                    break;
                case eTaskDialogButtons.OKCancel:
                    boxButtons = MessageBoxButtons.OKCancel;
                    break;
            }
            // Any icon value not handled below, Information included, shows the information icon.
            MessageBoxIcon boxIcon = MessageBoxIcon.Information;
            switch (icon)
            {
                case eSysIcons.Question:
                    boxIcon = MessageBoxIcon.Question;
                    break;
                case eSysIcons.Warning:
                    boxIcon = MessageBoxIcon.Warning;
                    break;
                case eSysIcons.Error:
                    boxIcon = MessageBoxIcon.Error;
                    break;
            }
            return System.Windows.Forms.MessageBox.Show(text, title, boxButtons, boxIcon);
        }
    }
}
