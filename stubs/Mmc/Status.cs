// Stand-in for the MMC 3.0 status objects handed to node and view callbacks.
using System;

namespace Microsoft.ManagementConsole
{
    public class AsyncStatus
    {
        // The host shows each status text it is given.
        internal static System.Action<string> Shown;

        public string Title { get; set; }

        public void EnableManualCompletion()
        {
        }

        public void ReportProgress(int workProcessed, int totalWork, string statusText)
        {
            Show(statusText + " (" + workProcessed + "/" + totalWork + ")");
        }

        public void Complete(string statusText, bool succeeded)
        {
            Show(statusText);
        }

        private void Show(string text)
        {
            if (Shown != null)
            {
                Shown((Title ?? "") + text);
            }
        }
    }

    public class SyncStatus
    {
    }

    public class CustomStatus
    {
    }
}
