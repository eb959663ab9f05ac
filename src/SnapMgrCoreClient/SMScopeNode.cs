/*
 * Provides a base MMC scope node whose helpers show message boxes, a modal wait window and forms
 * on the snap-in thread, re-dispatching calls made on other threads through SnapIn.Invoke or
 * BeginInvoke. ShowProgressForm signals ProgressWaitEvt on the snap-in thread just before opening
 * its modal wait form, and CloseProgressForm waits on that event before closing, so a close
 * request cannot run ahead of the first show. SMScopeNodeView sets and clears the node's
 * m_bviewClosed flag as its view shuts down and initializes. Each helper logs and swallows
 * exceptions, returning DialogResult.None where a result is expected.
 */
using System;
using System.Text;

using Microsoft.ManagementConsole;
using System.Windows.Forms;
using System.Threading;
using System.Security.Principal;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices;

using System.Security.AccessControl;
using System.Security.Permissions;
using System.Runtime.Remoting;

using System.Drawing;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Management;

namespace SnapMgrCoreClient
{
    public class SMScopeNode : ScopeNode
    {
        //
        // SMScopeNode - implements the ScopeNode class. This class is the base for all the 
        //               major sections (Alert reports, Utilities, Restore and Config and Status)
        //
        //               class also provides utility functions to show a messagebox, progress window
        //               and dialog box of a Form, marshalling the call to the snap-in thread when needed.
        //
        public delegate DialogResult ShowMessageBoxDelegate(string szMessage, string szCaption, eTaskDialogButtons button, eSysIcons icon);
        /// <summary>
        /// These delegates let each helper pass itself back to the snap-in thread with the same
        /// arguments when called from another thread.
        /// </summary>
        public delegate void ShowProgressFormDelegate(string szMessage, string szCaption, Size size);

        public delegate void CloseProgressFormDelegate();
        public delegate DialogResult ShowDialogDelegate(System.Windows.Forms.Form form);
        public delegate void ShowDelegate(System.Windows.Forms.Form form);

        /// <summary>
        /// Set to true by SMScopeNodeView.OnShutdown and back to false by its OnInitialize.
        /// </summary>
        public bool m_bviewClosed;
        public bool m_busy;

        /// <summary>
        /// The current wait form; ShowProgressForm replaces it on each call and CloseProgressForm
        /// closes it.
        /// </summary>
        public SnapMgrCoreClient.SMWaitProgressForm progressWaitForm = null;

        /// <summary>
        /// Starts unsignalled, so a CloseProgressForm call made before any ShowProgressForm has
        /// reached the snap-in thread blocks in WaitOne.
        /// </summary>
        public ManualResetEvent ProgressWaitEvt = new ManualResetEvent(false);

        public SMScopeNode() : base() { }
        public SMScopeNode(Boolean hideExpandIcon) : base(hideExpandIcon) { }

        public DialogResult ShowMessageBox(string szMessage, string szCaption, eTaskDialogButtons button, eSysIcons icon)
        {
            try
            {
                if (SnapIn.InvokeRequired)
                {
                    // Invoke is synchronous, so the worker thread receives the button the user
                    // chose.
                    return (DialogResult)SnapIn.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), new object[] { szMessage, szCaption, button, icon });
                }
                else
                {
                    // The dialog title comes from a resource string rather than from szCaption.
                    DialogResult result = TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV),
                                       szMessage, "", "",
                                       button, icon);
                    return result;
                }
            }
            catch (Exception ex)
            {
                GaldaLor.SnapManager.LogUtility.WriteLog("ShowMessageBox failed reason = " + ex.Message);
            }
            // Reached only when showing the box threw.
            return DialogResult.None;
        }

        public void ShowProgressForm(string szMessage, string szCaption, Size size)
        {
            try
            {
                if (SnapIn.InvokeRequired)
                {
                    ShowProgressFormDelegate pfDelegate = new ShowProgressFormDelegate(ShowProgressForm);
                    object[] parameters = { szMessage, szCaption, size};
                    // BeginInvoke is used because ShowDialog below is modal; a synchronous Invoke
                    // would hold the worker thread until the wait form closed.
                    if (pfDelegate != null && parameters != null)
                        SnapIn.BeginInvoke(pfDelegate, parameters);
                }
                else
                {
                    GaldaLor.SnapManager.LogUtility.WriteLog("Before calling ProgressWaitEvt.Set");

                    // The event must be signalled before ShowDialog, which does not return until
                    // the form closes; otherwise a waiting CloseProgressForm would never be
                    // released.
                    ProgressWaitEvt.Reset();
                    ProgressWaitEvt.Set();

                    GaldaLor.SnapManager.LogUtility.WriteLog("ProgressWaitEvt.Set Finished");

                    // A previous form that was never disposed is disposed before the reference is
                    // overwritten.
                    if (progressWaitForm != null && progressWaitForm.IsDisposed == false)
                    {
                        GaldaLor.SnapManager.LogUtility.WriteLog("ProgressForm is not disposed, disposing.");
                        progressWaitForm.Dispose();
                    }
                    progressWaitForm = new SMWaitProgressForm(szMessage, szCaption, size);
                    // Runs a modal message loop on the snap-in thread until CloseProgressForm
                    // calls Close.
                    progressWaitForm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                GaldaLor.SnapManager.LogUtility.WriteLog("ShowProgressForm failed reason = " + ex.Message);
            }
        }

        public void CloseProgressForm()
        {
            try
            {
                GaldaLor.SnapManager.LogUtility.WriteLog("Waiting for WaitOne..");
                // Blocks until ShowProgressForm has signalled on the snap-in thread; after the
                // first signal the event stays set, so later calls pass straight through.
                ProgressWaitEvt.WaitOne();
                GaldaLor.SnapManager.LogUtility.WriteLog("WaitOne.. released");
                // The wait happens before this check, so a call re-dispatched to the snap-in
                // thread waits again, but by then the event is already set.
                if (SnapIn.InvokeRequired)
                {
                    GaldaLor.SnapManager.LogUtility.WriteLog("CloseProgressForm called from different thread");

                    Delegate progressFormCaller = new CloseProgressFormDelegate(CloseProgressForm);
                    if (progressFormCaller != null)
                        SnapIn.Invoke(progressFormCaller, null);
                }
                else
                {
     
                    GaldaLor.SnapManager.LogUtility.WriteLog("CloseProgressForm method called on main thread");

                    // A disposed form cannot be closed again, so the method returns without
                    // touching it.
                    if (progressWaitForm != null && progressWaitForm.IsDisposed)
                    {
                        GaldaLor.SnapManager.LogUtility.WriteLog("CloseProgressForm::Control already disposed");
                        return;
                    }

                    // Closing the visible form ends the ShowDialog loop started in
                    // ShowProgressForm.
                    if ((progressWaitForm != null) && (progressWaitForm.Visible))
                    {
                        GaldaLor.SnapManager.LogUtility.WriteLog("Is visible, so let's close it");

                        progressWaitForm.Close();
                        GaldaLor.SnapManager.LogUtility.WriteLog("Closed");
                    }
                }
            }
            catch (Exception ex)
            {
                GaldaLor.SnapManager.LogUtility.WriteLog("CloseProgressForm failed reason = " + ex.Message);
            }
        }

        public DialogResult ShowDialog(System.Windows.Forms.Form form)
        {
            try
            {
                if (SnapIn.InvokeRequired)
                {
                    return (DialogResult)SnapIn.Invoke(new ShowDialogDelegate(ShowDialog), new object[] { form });
                }
                else
                {
                    // The form is shown modally through the MMC console, and its result is handed
                    // back through Invoke when re-dispatched.
                    return SnapIn.Console.ShowDialog(form);
                }
            }
            catch (Exception ex)
            {
                GaldaLor.SnapManager.LogUtility.WriteLog("ShowDialog failed reason = " + ex.Message);
            }
            return DialogResult.None;

        }

        public void Show(System.Windows.Forms.Form form)
        {
            try
            {
                if (SnapIn.InvokeRequired)
                {
                    SnapIn.Invoke(new ShowDelegate(Show), new object[] { form });
                }
                else
                {
                    // Non-modal; control returns once the console has displayed the form.
                    SnapIn.Console.Show((Form)form);
                }
            }
            catch (Exception ex)
            {
                GaldaLor.SnapManager.LogUtility.WriteLog("ShowDialog failed reason = " + ex.Message);
            }

        }

        /// <summary>
        /// Overridable hook; the base implementation does nothing and does not change m_busy.
        /// </summary>
        public virtual void SetBusy(Boolean busy)
        {


        }

        public virtual bool IsBusy()
        {
            // Returns m_busy as stored, which starts false.
            return m_busy;
        }

        /// <summary>
        /// Overridable hooks with empty base implementations for derived nodes to fill in.
        /// </summary>
        public virtual void ManageActionItemState()
        {

        }
        
        public virtual void Refresh()
        {

        }
    }

    // The Basic scopeNodeView Defintion without actein trackign 'Busy'
    public class SMScopeNodeView : FormView
    {
        /// <summary>
        /// Marks the owning node's view as closed before the base shutdown runs.
        /// </summary>
        protected override void OnShutdown(SyncStatus status)
        {
            // This is for marking the view as closed.

            SMScopeNode sm = (SMScopeNode)ScopeNode;
            if (sm != null)
            {
                sm.m_bviewClosed = true;
            }
            base.OnShutdown(status);
            // Logs the managed thread id alongside the node name when the view shuts down.
            GaldaLor.SnapManager.LogUtility.WriteLog("OnShutdown called for "+  ScopeNode.DisplayName + " and thread id  = " +  Thread.CurrentThread.ManagedThreadId);
        }

        protected override void OnInitialize(AsyncStatus status)
        {
            
            // The flag is cleared after base initialization, so a reopened view reports as open
            // again.
            base.OnInitialize(status);
            SMScopeNode sm = (SMScopeNode)ScopeNode;
            if (sm != null)
            {
                sm.m_bviewClosed = false;
            }
        }
    }
}
