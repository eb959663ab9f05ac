/*
 * Shows backup, restore or configuration reports in a DevExpress print preview control, building
 * the preview document through an SMReportLayout from a list of per-host SmReport entries.
 * Initialize picks that list, builds the first document and merges bookmarks that share a name
 * into one document-map entry. In live mode a background thread rereads every host's report file
 * every ten seconds, pushes the text to the layout and rebuilds the document; both calls marshal
 * themselves onto the UI thread with Invoke. The static helpers resolve a report path, falling
 * back from a _Running.txt name to its _OK and then _Failed names, and read the file while other
 * processes may still be writing it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Control;
using DevExpress.XtraPrinting.Control.Native;
using DevExpress.XtraPrinting.Native.WinControls;
using GaldaLor.SnapManager;
using SnapMgrCore;
using SnapMgrCoreResource;


namespace SnapMgrCoreClient
{
    public partial class SMReportForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Chooses the window title, where the host list comes from (a single SmReport for
        /// configuration reports, the SmPgReportInfo host list otherwise) and which folder marker
        /// GetReportDirectory looks for.
        /// </summary>
        private ReportEnum reportEnum;
        private DevExpress.XtraPrinting.Preview.PrintBarManager barManager;
        /// <summary>
        /// Set only by the SmPgReportInfo constructors; it stays null for a configuration report,
        /// whose data lives in hostConfigReportInfo instead.
        /// </summary>
        private SmPgReportInfo reportInfo;
        private SmReport hostConfigReportInfo;
        /// <summary>
        /// Only the three-argument constructor sets this; the other constructors leave it false, so
        /// they get the plain title and no polling thread.
        /// </summary>
        private bool m_bLiveMode;
        /// <summary>
        /// Owns the PrintingSystem shown in printControl2, and is the object that receives each
        /// host's report text.
        /// </summary>
        private SMReportLayout m_reportCtrl;
        /// <summary>
        /// Set by the FormClosing handler on the UI thread; the polling thread reads it once per
        /// pass to stop its loop.
        /// </summary>
        private bool m_bFormClose;
        /// <summary>
        /// Shared between Initialize, which fills it, and the polling thread, which walks it; for a
        /// configuration report it holds exactly one entry.
        /// </summary>
        private List<SmReport> m_smReportList;
        private System.Threading.Thread m_PollingThread;

        #region public constructor

        public bool LiveMode
        {
            get { return m_bLiveMode; }
        }

        /// <summary>
        /// PrintReportObj runs before InitializeComponent; it touches only reportInfo, so it does
        /// not need the controls to exist yet.
        /// </summary>
        public SMReportForm(ReportEnum reportenum, SmPgReportInfo reportInfo)
        {
            this.reportInfo = reportInfo;
            this.reportEnum = reportenum;
            PrintReportObj();
            InitializeComponent();
            Initialize();
        }

        public SMReportForm(ReportEnum reportenum, SmReport reportInfo)
        {
            this.hostConfigReportInfo = reportInfo;
            this.reportEnum = reportenum;
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// The polling thread starts only after Initialize, because PollReportForAllHosts walks
        /// m_smReportList, which Initialize assigns.
        /// </summary>
        public SMReportForm(ReportEnum reportenum, SmPgReportInfo reportInfo, bool bLiveMode)
        {
            this.reportInfo = reportInfo;
            this.reportEnum = reportenum;
            this.m_bLiveMode = bLiveMode;
            PrintReportObj();
            InitializeComponent();
            Initialize();
            StartPollingThread();
        }

        public void StartPollingThread()
        {
            LogManager.Log("SMReportForm::StartPollingThread-Enter");
            // A plain foreground thread; it ends only when the loop sees m_bFormClose or when an
            // exception escapes the pass.
            m_PollingThread = new Thread(PollReportForAllHosts);
            m_PollingThread.Start();
            LogManager.Log("SMReportForm::StartPollingThread-Exit");
        }

        public void PollReportForAllHosts()
        {

            LogManager.Log("SMReportForm::PollReportForAllHosts-start");

            try
            {
                // The closing flag is checked only between passes, so after the form closes the
                // thread can still finish the current pass and its sleep of up to ten seconds.
                while (!m_bFormClose)
                {
                    foreach (SmReport SmReportInfo in m_smReportList)
                    {
                        string reportText = string.Empty;
                        // ReadReportFile returns null when the file can't be found or read, after
                        // showing a message box; that host is skipped for this pass and tried
                        // again on the next one.
                        byte[] b = ReadReportFile(SmReportInfo.Path);
                        if (b != null && b.GetLength(0) > 0)
                        {
                            // Decodes with the system's default ANSI code page; a file written in
                            // another encoding will show mis-decoded characters.
                            reportText = System.Text.Encoding.Default.GetString(b);
                            UpdateReportText(SmReportInfo.Host, reportText);
                        }

                    }

                    // One rebuild per pass, after all hosts are updated, rather than one per host.
                    CreateDocument();

                    Thread.Sleep(10000);
                }
            }
            catch (System.Exception exception)
            {
                // Any exception, including a null m_smReportList when Initialize failed, ends
                // polling for good; live updates stop without telling the user.
                LogManager.Log("SMReportForm::PollReportForAllHosts-failed reason = " + exception.Message);
            }
            LogManager.Log("SMReportForm::PollReportForAllHosts-Finish");
        }

        private void Initialize()
        {
            try
            {
                if (reportEnum == ReportEnum.BackupReport)
                {
                    this.Text = "Backup Report";
                    if (m_bLiveMode)
                    {
                        this.Text = "Live Backup Report";

                    }
                }
                else if (reportEnum == ReportEnum.RestoreReport)
                {
                    this.Text = "Restore Report";
                    if (m_bLiveMode)
                    {
                        this.Text = "Live Restore Report";
                    }
                }
                else if (reportEnum == ReportEnum.ConfigurationReport)
                {
                    this.Text = "Configure Report";
                }

                // A fresh bar manager is created on every call, so the Items.Clear below acts on
                // this new instance.
                barManager = new DevExpress.XtraPrinting.Preview.PrintBarManager();

                if (printControl2.PrintingSystem != null)
                {
                    printControl2.PrintingSystem.ClearContent();
                    if (barManager != null)
                    {
                        barManager.Items.Clear();
                    }
                }

                string reportname = string.Empty;

                //create report obj
                if (reportEnum == ReportEnum.ConfigurationReport)
                {
                    // A configuration report wraps its single SmReport in a one-item list, so the
                    // layout and the poller can treat every report kind the same way.
                    m_smReportList = new List<SmReport>();
                    reportname = hostConfigReportInfo.ReportName;
                    m_smReportList.Add(hostConfigReportInfo);

                }
                else
                {
                    reportname = reportInfo.Report;
                    m_smReportList = reportInfo.HostReports;
                }

                // Passing this lets the layout refer back to the form that hosts it.
                m_reportCtrl = new SMReportLayout(reportEnum, reportname, m_smReportList, this);

                printControl2.PrintingSystem = m_reportCtrl.PrintingSystem;
                // The first document is built synchronously on the constructor's thread, before
                // the form is shown.
                m_reportCtrl.CreateDocument();

                CreateDocumentMap();
                printControl2.PrintingSystem = m_reportCtrl.PrintingSystem;
                // Hiding ClosePreview keeps the preview toolbar from offering a close command
                // inside this form.
                if (printControl2.PrintingSystem.GetCommandVisibility(PrintingSystemCommand.ClosePreview) !=
                    DevExpress.XtraPrinting.CommandVisibility.None)
                {
                    printControl2.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.ClosePreview,
                                                               DevExpress.XtraPrinting.CommandVisibility.None);
                }
                barManager.Form = printControl2;
                barManager.Initialize(printControl2);

                // Hooked last, so if an earlier step throws, the handler is never attached and
                // m_bFormClose is never set by closing.
                this.FormClosing += new FormClosingEventHandler(SMReportForm_FormClosing);

            }
            catch (System.Exception exception)
            {
                // Any failure is shown to the user and the remaining setup steps are skipped; the
                // constructor still returns a form.
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), exception.Message);
            }
        }

        private void SMReportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_bFormClose = true;
        }

        /// <summary>
        /// Keeps the bookmark the user moved to in view.
        /// </summary>
        private void btv_AfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            ((DevExpress.XtraTreeList.TreeList)sender).MakeNodeVisible(e.Node);
        }


        /// <summary>
        /// Lowercases the path and cuts it right after the last \backup\ (or \restore\) folder. For
        /// example, C:\Reports\Backup\x.txt becomes c:\reports\backup\ (the match index is 10,
        /// giving c:\reports plus \backup\). The result is empty for configuration reports or when
        /// there is no match, and a null path throws.
        /// </summary>
        private string GetReportDirectory(string reportPath)
        {
            reportPath = reportPath.ToLower();
            string reportDirectory = string.Empty;

            if (this.reportEnum == ReportEnum.BackupReport)
            {
                // Because the path was already lowercased, the case-insensitive comparison matters
                // only for the marker itself.
                int index = reportPath.LastIndexOf(@"\backup\", StringComparison.CurrentCultureIgnoreCase);
                if (index != -1)
                {
                    reportDirectory = reportPath.Substring(0, index);
                    reportDirectory = reportDirectory + @"\backup\";

                }
            }
            else if (this.reportEnum == ReportEnum.RestoreReport)
            {
                int index = reportPath.LastIndexOf(@"\restore\", StringComparison.CurrentCultureIgnoreCase);
                if (index != -1)
                {
                    reportDirectory = reportPath.Substring(0, index);
                    reportDirectory = reportDirectory + @"\restore\";

                }
            }

            return reportDirectory;
        }

        /// <summary>
        /// Merges top-level bookmarks that share the same text into one node, so the document map
        /// shows each name once with all its children. The first pass keeps, for each text, the
        /// node on the lowest page index; on equal pages the first one seen wins, because the test
        /// is a strict greater-than.
        /// </summary>
        private void CreateDocumentMap()
        {
            LogUtility.WriteLog("CreateDocumentMap finished");

            BookMarkList bk = null;
            ArrayList bookmarklist = new ArrayList();

            // Example: nodes A(page 2), B(page 0), A(page 0). A is recorded with page 2, then B,
            // then the third node replaces A's entry because 0 < 2.
            for (int i = 0; i < this.m_reportCtrl.PrintingSystem.Document.BookmarkNodes.Count; i++)
            {
                int index = IsNodeIncluded(bookmarklist, this.m_reportCtrl.PrintingSystem.Document.BookmarkNodes[i]);
                if (index == -1)
                {
                    bk = new BookMarkList(this.m_reportCtrl.PrintingSystem.Document.BookmarkNodes[i], this.m_reportCtrl.PrintingSystem.Document.BookmarkNodes[i].Page.Index, this.m_reportCtrl.PrintingSystem.Document.BookmarkNodes[i].Text);
                    bookmarklist.Add(bk);
                }
                else
                {
                    // Only a strictly earlier page replaces the kept node.
                    if (((BookMarkList)bookmarklist[index]).Page > this.m_reportCtrl.PrintingSystem.Document.BookmarkNodes[i].Page.Index)
                    {
                        ((BookMarkList)bookmarklist[index]).Node = this.m_reportCtrl.PrintingSystem.Document.BookmarkNodes[i];
                        ((BookMarkList)bookmarklist[index]).Page = this.m_reportCtrl.PrintingSystem.Document.BookmarkNodes[i].Page.Index;
                        ((BookMarkList)bookmarklist[index]).Name = this.m_reportCtrl.PrintingSystem.Document.BookmarkNodes[i].Text;
                    }
                }
            }

            // Second pass, continuing the example: at i=0, A(page 2) is not the kept node, so its
            // children move to A(page 0) and it is removed; a later A still exists, so the entry
            // stays. B and A(page 0) are then kept, and each entry is dropped once no later node
            // carries its name.
            for (int i = 0; i < this.m_reportCtrl.PrintingSystem.Document.BookmarkNodes.Count; i++)
            {
                int index = IsNodeIncluded(bookmarklist, this.m_reportCtrl.PrintingSystem.Document.BookmarkNodes[i]);
                if (bookmarklist.Count == 0 || ((BookMarkList)bookmarklist[index]).Node != this.m_reportCtrl.PrintingSystem.Document.BookmarkNodes[i])
                {
                    //add the subnodes to the bookmaklist
                    for (int j = 0; j < this.m_reportCtrl.PrintingSystem.Document.BookmarkNodes[i].Nodes.Count; j++)
                    {
                        ((BookMarkList)bookmarklist[index]).Node.Nodes.Add(this.m_reportCtrl.PrintingSystem.Document.BookmarkNodes[i].Nodes[j]);

                    }

                    // Clearing the duplicate's children after copying them keeps each child under
                    // only the surviving node.
                    this.m_reportCtrl.PrintingSystem.Document.BookmarkNodes[i].Nodes.Clear();
                    this.m_reportCtrl.PrintingSystem.Document.BookmarkNodes.RemoveAt(i);
                    // Steps back one place so that the node which slid into slot i after RemoveAt
                    // is not skipped.
                    i--;
                }

                // When the node was removed, k starts at the slot the next node now occupies, so
                // the duplicate search still covers every remaining node.
                bool laterDuplicate = false;
                for (int k = i + 1; k < this.m_reportCtrl.PrintingSystem.Document.BookmarkNodes.Count; k++)
                {
                    if (this.m_reportCtrl.PrintingSystem.Document.BookmarkNodes[k].Text == ((BookMarkList)bookmarklist[index]).Name)
                    {
                        laterDuplicate = true;
                        break;
                    }
                }

                // Dropping an entry once its name has no later occurrence keeps the list small and
                // means IsNodeIncluded only finds names that are still pending.
                if (bookmarklist.Count > 0 && !laterDuplicate)
                {
                    bookmarklist.RemoveAt(index);
                }
            }

            LogUtility.WriteLog("CreateDocumentMap finished");
        }

        /// <summary>
        /// Load handler for a PrintPreviewFormEx; a sender of any other type throws
        /// InvalidCastException at the cast.
        /// </summary>
        private void PreviewFormEx_Load(object sender, EventArgs e)
        {

            DevExpress.XtraPrinting.Preview.PrintPreviewFormEx pf = ((DevExpress.XtraPrinting.Preview.PrintPreviewFormEx)sender);

            if (reportEnum == ReportEnum.BackupReport)
            {
                pf.Text = "Backup Report";

            }
            else if (reportEnum == ReportEnum.RestoreReport)
            {
                pf.Text = "Restore Report";
            }

            pf.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Linear search by bookmark text, using an ordinal, case-sensitive == comparison; returns
        /// the entry's position in the ArrayList, or -1 when no entry has that name.
        /// </summary>
        private int IsNodeIncluded(ArrayList bookmarklist, BookmarkNode bookmarkNode)
        {
            foreach (BookMarkList bmlist in bookmarklist)
            {
                if (bmlist.Name == bookmarkNode.Text)
                {
                    return bookmarklist.IndexOf(bmlist);
                }
            }

            return -1;
        }

        private delegate void UpdateReportTextDelegate(string hostname, string reportTxt);

        /// <summary>
        /// Can be called from the polling thread or from the UI thread; the first branch re-enters
        /// this same method on the UI thread so that the layout is touched only there.
        /// </summary>
        public void UpdateReportText(string hostname, string reportTxt)
        {
            LogUtility.WriteLog("UpdateReportText started");
            try
            {
                if (InvokeRequired)
                {
                    Delegate method = new UpdateReportTextDelegate(UpdateReportText);
                    object[] parameters = new object[] { hostname, reportTxt };
                    if (method != null && parameters != null)
                    {
                        // Invoke blocks the polling thread until the UI thread has applied the
                        // text, so updates for different hosts never overlap.
                        Invoke(method, parameters);
                        return;
                    }

                }

                # region Variables Declarations

                // A form that is already disposed can still be reached by the polling thread
                // during its final pass; this early return avoids touching its controls.
                if (IsDisposed)
                    return;

                #endregion

                #region Lock And Perform Operation

                m_reportCtrl.UpdateReportText(hostname, reportTxt);

                #endregion

            }
            catch (Exception e)
            {
                // Exceptions are logged but not rethrown, so one bad update does not stop the
                // polling loop.
                LogUtility.WriteLog(string.Format("UpdateReportText thrown an exception reason = {0}", e.Message));
            }
            finally
            {
                LogUtility.WriteLog("UpdateReportText finished");
            }
        }

        private delegate void CreateDocumentDelegate();

        /// <summary>
        /// Rebuilds the preview and then puts the document-map focus back on the bookmark the user
        /// had selected, so the ten-second refresh does not move the user's place.
        /// </summary>
        public void CreateDocument()
        {
            LogUtility.WriteLog("CreateDocument started");
            try
            {

                if (InvokeRequired)
                {
                    Delegate method = new CreateDocumentDelegate(CreateDocument);
                    if (method != null)
                    {
                        Invoke(method, (object[])null);
                        return;
                    }
                }

                #region Variables Declarations

                if (IsDisposed)
                    return;

                #endregion

                #region Lock And Perform Operation

                // Reads the PrintControl's private navigationController field by reflection. If
                // the library renames that field, GetField returns null and the next call throws,
                // which the catch below only logs.
                NavigationController controller = printControl2.GetType().GetField("navigationController", System.Reflection.BindingFlags.
                                                Instance | System.Reflection.BindingFlags.NonPublic).GetValue(printControl2) as NavigationController;

                // The bookmark tree is taken as the first child of the first child of the dock
                // panel; a different control tree gives null here, and the next access throws.
                BookmarkTreeView btv = (controller.DockPanel.Controls[0].Controls[0] as BookmarkTreeView);

                string focusedNodename = string.Empty;
                // Only an XtraListNode focus is remembered; otherwise the name stays empty and the
                // lookup after the rebuild uses an empty value.
                if (btv.FocusedNode is DevExpress.XtraTreeList.Native.XtraListNode)
                {
                    focusedNodename = btv.FocusedNode.GetDisplayText(0);
                }

                m_reportCtrl.CreateDocument();

                CreateDocumentMap();

                // The controller and tree view are looked up again after the rebuild instead of
                // reusing btv.
                NavigationController controller1 = printControl2.GetType().GetField("navigationController", System.Reflection.BindingFlags.
                                                Instance | System.Reflection.BindingFlags.NonPublic).GetValue(printControl2) as NavigationController;

                BookmarkTreeView btv1 = (controller1.DockPanel.Controls[0].Controls[0] as BookmarkTreeView);
                // This handler is attached on every rebuild.
                btv1.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(btv_AfterFocusNode);
                btv1.SetFocusedNode(btv1.FindNodeByFieldValue("", focusedNodename));

                #endregion
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(string.Format("CreateDocument thrown an exception reason = {0}", e.Message));
            }
            finally
            {
                LogUtility.WriteLog("CreateDocument finished");
            }
        }

        #endregion

        #region Public Static functions

        /// <summary>
        /// Returns true when the given path exists, or for a *_Running.txt path, when its OK or
        /// Failed twin exists; newfilepath receives the last candidate tried. Example:
        /// job_Running.txt becomes job_OK.txt, then job_Failed.txt.
        /// </summary>
        public static bool ReadReportFileFileWithRetry(string filepath, out string newfilepath)
        {
            bool fileexits = File.Exists(filepath);
            newfilepath = filepath;

            if (!fileexits)
            {
                // EndsWith here uses the default culture-sensitive comparison and is
                // case-sensitive for ASCII text.
                if (filepath.EndsWith("_Running.txt"))
                {
                    // string.Replace changes every occurrence of "Running" in the whole path,
                    // including any occurrence in folder names, not only the suffix.
                    newfilepath = filepath.Replace("Running", "OK");
                    fileexits = File.Exists(newfilepath);

                    if (!fileexits)
                    {
                        // This again replaces every "OK" in the path, which also affects folder
                        // names that contain those letters.
                        newfilepath = newfilepath.Replace("OK", "Failed");
                        fileexits = File.Exists(newfilepath);
                    }
                }
            }

            return fileexits;
        }

        /// <summary>
        /// Turns every failure (a missing file, an open error or a read error) into a message box
        /// and a null return; callers only need to check for null.
        /// </summary>
        public static byte[] ReadReportFile(string filePath)
        {
            try
            {
                LogUtility.WriteLog(String.Format("ReadFile called with path = {0}", filePath));

                string newFilePath = string.Empty;
                bool Result = SMReportForm.ReadReportFileFileWithRetry(filePath, out newFilePath);

                if (!Result)
                {
                    LogUtility.WriteLog("ReadFileWithRetry returned false, so returning");

                    // The message names the original path, not the OK or Failed fallback names
                    // that were also tried.
                    Exception ex = new Exception(String.Format("SMHV could not find the file = {0} in the report directory", filePath));
                    throw ex;
                }

                if (string.IsNullOrEmpty(newFilePath))
                {
                    LogUtility.WriteLog("ReadFileWithRetry returned false, so returning");
                    Exception ex = new Exception(String.Format("SMHV could not find the file = {0} in the report directory", filePath));
                    throw ex;
                }

                // ReadFile's FileStream constructor sits outside its own try, so an open failure
                // propagates to the catch below.
                return SMReportForm.ReadFile(newFilePath);


            }
            catch (System.Exception ex)
            {
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Reads the whole file into one array sized from its length at open time. Bytes that are
        /// appended later are ignored, and if the file shrinks, the tail of the array stays zero.
        /// </summary>
        public static byte[] ReadFile(string newFilePath)
        {
            byte[] myBytes = null;

            using (FileStream fs =
                 new FileStream(newFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                try
                {
                    // The unchecked cast wraps for files larger than int.MaxValue bytes; a
                    // negative size then fails at the array allocation, which the catch reports.
                    int byteCount = (int)fs.Length;
                    myBytes = new byte[byteCount];
                    int read;
                    int offset = 0;
                    // The loop ends when Read returns 0, either at end of file or once offset
                    // reaches byteCount and zero bytes are requested.
                    while ((read = fs.Read(myBytes, offset, byteCount - offset)) > 0)
                        offset += read;

                    fs.Close();
                }
                catch (System.Exception ex)
                {
                    // A read failure shows a message box and returns the partly filled array
                    // rather than null.
                    TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), ex.Message);
                }
            }

            return myBytes;
        }

        #endregion

        #region private function

        #region logging

        /// <summary>
        /// Writes the protection group, job, status, per-host and per-VM details of reportInfo to
        /// the log; null or empty strings are logged as blanks. It does nothing for a configuration
        /// report, where reportInfo is null.
        /// </summary>
        private void PrintReportObj()
        {
            if (reportInfo != null)
            {
                LogManager.Log("Report PG Group " + (!string.IsNullOrEmpty(reportInfo.ProtectionGroup) ? reportInfo.ProtectionGroup : ""));
                LogManager.Log("Report PG ID " + (!string.IsNullOrEmpty(reportInfo.ProtectionGroupId) ? reportInfo.ProtectionGroupId : ""));
                LogManager.Log("Report Job  " + (!string.IsNullOrEmpty(reportInfo.JobId) ? reportInfo.JobId : ""));
                // Status is logged without a null check.
                LogManager.Log("Report Status " + reportInfo.Status.ToString());

                if (reportInfo.HostReports == null)
                {
                    LogManager.Log("HostReport list  is NULL");
                }
                else
                {
                    foreach (SmReport HostReport in reportInfo.HostReports)
                    {
                        LogManager.Log(" HOst Report, Host: " + HostReport.Host +
                                       " Path: " + HostReport.Path + " ReportName: " +
                                       HostReport.ReportName +
                                       " Status: " + HostReport.Status);
                        if (HostReport.VMReportStatus != null)
                        {
                            foreach (SmVMReportStatus vmReportStatus in HostReport.VMReportStatus)
                            {
                                LogManager.Log("VMReportStatus  ReportStatus: " + vmReportStatus.ReportStatus +
                                               " VMId: " + vmReportStatus.VMId +
                                               " VMName:" + vmReportStatus.VMName);
                            }
                        }
                    }
                }

                if (reportInfo.Report == null)
                {
                    LogManager.Log("Report is NULL");
                }
                else
                {
                    LogManager.Log(" Report Name " + reportInfo.Report);
                }
            }
        }

        #endregion
        #endregion

        #region framework functions
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private IContainer components;
        private PrintControl printControl2;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.printControl2 = new DevExpress.XtraPrinting.Control.PrintControl();
            this.SuspendLayout();
            // 
            // printControl2
            // 
            this.printControl2.BackColor = Color.Empty;
            this.printControl2.Dock = DockStyle.Fill;
            this.printControl2.ForeColor = Color.Empty;
            this.printControl2.IsMetric = false;
            this.printControl2.Location = new Point(0, 0);
            this.printControl2.Name = "printControl2";
            this.printControl2.Size = new Size(702, 497);
            this.printControl2.TabIndex = 21;
            // 
            // SMReportForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(702, 497);
            this.Controls.Add(this.printControl2);
            this.Name = "SMReportForm";
            this.Text = "Backup SMReportLayout";
            this.WindowState = FormWindowState.Maximized;
            this.ResumeLayout(false);

        }
        #endregion

    }

    /// <summary>
    /// One entry per distinct bookmark text while CreateDocumentMap runs: the node that survives
    /// the merge, its page index used to pick the earliest occurrence, and the text used as the
    /// lookup key.
    /// </summary>
    public class BookMarkList
    {
        private BookmarkNode node;
        private int page;
        private string name;
        public BookmarkNode Node
        {
            get { return this.node; }
            set { this.node = value; }
        }
        public int Page
        {
            get { return this.page; }
            set { this.page = value; }
        }
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        public BookMarkList(BookmarkNode node, int page, string name)
        {
            this.node = node;
            this.page = page;
            this.name = name;
        }
    }
}
