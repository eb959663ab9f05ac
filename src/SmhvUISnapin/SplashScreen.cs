/*
 * Shows a borderless, topmost splash window with the assembly version on a background STA thread
 * of its own, and closes it on a timer or on request. ShowSplashScreen starts that thread, where
 * ShowForm creates the single form kept in a static field and runs it modally. Callers on other
 * threads must therefore marshal to the form. SetProgressText and CloseSplash do this with
 * BeginInvoke, and objMutex serializes them and CloseForm over the shared static fields.
 * AutoCloseTimer ticks every second, steps the form's opacity and closes it through CloseForm on
 * the third tick; CloseSplash closes the form only once that tick count is reached.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using GaldaLor.SnapManager;


namespace SmhvUISnapin
{
    public class SplashScreen : System.Windows.Forms.Form
    {
        /// <summary>
        /// ShowForm sets this on the splash thread, and CloseSplash or CloseForm clear it;
        /// ShowSplashScreen returns early while it is non-null.
        /// </summary>
        private static SplashScreen ms_frmSplash = null;
        private static Thread ms_oThread = null;
        private static Thread messageThread = null;
        /// <summary>
        /// This is static, so one count is shared by all instances; only AutoCloseTimer_Tick
        /// changes it.
        /// </summary>
        private static int iTimerCnt = 0;
        /// <summary>
        /// With the 1000 ms interval set in InitializeComponent, the count reaches 3 about three
        /// seconds after the timer starts.
        /// </summary>
        private const int MAX_TIMER_INTERVAL = 3;
        /// <summary>
        /// This lock object guards ms_frmSplash, ms_oThread and the close logic against calls
        /// arriving from several threads.
        /// </summary>
        private static object objMutex = new object();

        private System.Windows.Forms.Timer AutoCloseTimer;
        private DevExpress.XtraEditors.LabelControl VersionLabel;
        private System.ComponentModel.IContainer components;

        public SplashScreen()
        {
            InitializeComponent();
            // The timer is a Windows Forms timer, so its ticks run on the splash thread once
            // ShowDialog starts that thread's message loop.
            this.AutoCloseTimer.Start();
            // The client area is sized to exactly match the background image.
            this.ClientSize = this.BackgroundImage.Size;
            VersionLabel.Text = GetVersionString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// This Method sets all values for the Splash Screen
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreen));
            this.AutoCloseTimer = new System.Windows.Forms.Timer(this.components);
            this.VersionLabel = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // AutoCloseTimer
            // 
            this.AutoCloseTimer.Interval = 1000;
            this.AutoCloseTimer.Tick += new System.EventHandler(this.AutoCloseTimer_Tick);
            // 
            // versionLabel
            // 
            this.VersionLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VersionLabel.Appearance.ForeColor = System.Drawing.Color.Transparent;
            this.VersionLabel.Appearance.Options.UseFont = true;
            this.VersionLabel.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.VersionLabel, "VersionLabel");
            this.VersionLabel.Name = "VersionLabel";
            // 
            // SplashScreen
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.VersionLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashScreen";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Public_Static_Methods
        public static string GetVersionString()
        {
            // This fallback is returned when reading the assembly version throws; the error is
            // logged first.
            string szVersion = "6.0.0.0";
            try
            {
                // Determine the assembly version.
                Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
                AssemblyName aName = a.GetName();
                System.Version v = aName.Version;
                szVersion = v.Major.ToString() + "." + v.Minor.ToString() + "." + v.Build.ToString() + "." + v.MinorRevision.ToString();
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("GetExecutingAssembly method returned an Error, Reason = " + e.Message);
            }

            return szVersion;
        }
        /// <summary>
        /// CloseSplash uses this delegate to post itself to the splash thread.
        /// </summary>
        public delegate void CloseSplashDelegate();
        /// <summary>
        /// A static method to show the splash screen, call this from the main form.
        /// </summary>
        public static void ShowSplashScreen()
        {
            if (ms_frmSplash != null)
                return;
            ms_oThread = new Thread(new ThreadStart(ShowForm));
            // A background thread does not keep the process alive, and STA is the apartment
            // Windows Forms UI threads need.
            ms_oThread.IsBackground = true;
            ms_oThread.SetApartmentState(ApartmentState.STA);
            LogUtility.WriteLog("SplashScreen::ShowForm Thread started");
            ms_oThread.Start();

            // MessageThread only sleeps, 4,600 ms in all (2 × 800 plus 6 × 500), and it is a
            // foreground thread.
            messageThread = new Thread(new ThreadStart(MessageThread));
            messageThread.Start();
           
        }

        /// <summary>
        /// Gets the splash screen instance held in the static variable
        /// </summary>
        public static SplashScreen SplashForm
        {
            get
            {
                return ms_frmSplash;
            }
        }
        #endregion Public_Static_Methods
        #region Private_Static_Methods
        /// <summary>
        /// A private entry point for the thread.
        /// </summary>
        private static void ShowForm()
        {
            // Creating the form on this thread makes the thread own its handle. ShowDialog then
            // runs the message loop here and blocks until the form closes.
            ms_frmSplash = new SplashScreen();
            LogUtility.WriteLog("SplashScreen::ShowForm called");
            ms_frmSplash.ShowDialog();
        }

        private static void MessageThread()
        {
            
            Thread.Sleep(800);
            
            Thread.Sleep(800);
            
            Thread.Sleep(500);
            
            Thread.Sleep(500);
            
            Thread.Sleep(500);
           
            Thread.Sleep(500);
           
            Thread.Sleep(500);
            
            Thread.Sleep(500);
           
        }

        /// <summary>
        /// SetProgressText uses this delegate to post itself, with its text, to the splash thread.
        /// </summary>
        public delegate void SetProgressTextDelegate(string szText);
        /// <summary>
        /// A static method to set the progress text on the splash screen.
        /// </summary>
        /// <param name="szText"></param>
        public static void SetProgressText(string szText)
        {
            try
            {
                lock (objMutex)
                {
                    LogUtility.WriteLog("SplashScreen::SetProgressText is called from MMC with message = " + szText);
                    // Make sure it is still valid.
                    if (ms_frmSplash == null)
                    {
                        LogUtility.WriteLog("SetProgressText called with message returned because splash is already closed");     
                        return;
                    }
                    // We need to use a delegate because the controls on the splash
                    // screen were created on a different thread.
                    if (ms_frmSplash.InvokeRequired)
                    {
                        // The same method is queued on the splash thread with the same text; there
                        // InvokeRequired is false, so the text is logged and the form is
                        // repainted.
                        SetProgressTextDelegate oDel = new SetProgressTextDelegate(SetProgressText);
                        object[] arrObj = new object[1];
                        arrObj[0] = szText;
                        if (oDel != null && arrObj != null)
                        {
                            // BeginInvoke returns without waiting, so this caller releases
                            // objMutex before the posted call takes it. A blocking Invoke here
                            // would wait on a thread that needs the same lock.
                            ms_frmSplash.BeginInvoke(oDel, arrObj);
                        }
                    }
                    else
                    {
                        // We are on the correct thread so just refresh the splash screen.
                        if (ms_frmSplash == null || ms_frmSplash.IsDisposed)
                        {
                            return;
                        }
                        ms_frmSplash.Refresh();
                    }
                }
            }
            catch (Exception e)
            {
            }
            finally
            {
                // This runs on every path, including the early returns and the posted call.
                LogUtility.WriteLog("SplashScreen::SetProgressText called from MMC returned");
            }            
        }
        /// <summary>
        /// A static method to close the splash screen.
        /// </summary>
        public static void CloseSplash()
        {
            lock (objMutex)
            {
                LogUtility.WriteLog("SplashScreen::CloseSplash is called from MMC");
                try
                {
                    
                        if (ms_frmSplash == null)
                        {
                            LogUtility.WriteLog("SplashScreen::CloseSplash returned because splash is already closed");
                            return;
                        }
                        if (ms_frmSplash.InvokeRequired)
                        {
                            CloseSplashDelegate del = new CloseSplashDelegate(CloseSplash);
                            if (del != null)
                            {
                                // The posted call re-enters CloseSplash on the splash thread and
                                // runs the checks below there.
                                ms_frmSplash.BeginInvoke(del, null);
                                return;
                            }
                        }
                        
                            // For example, if this is called after two ticks, iTimerCnt is 2, so
                            // the form stays open and the third tick closes it through CloseForm.
                            if (iTimerCnt != MAX_TIMER_INTERVAL)
                            {
                                LogUtility.WriteLog("SplashScreen::CloseSplash don't close the splash, because timer is not hit");
                                return;
                            }
                            if (ms_frmSplash == null || ms_frmSplash.IsDisposed)
                            {
                                return;
                            }
                            ms_frmSplash.Close();
                            ms_frmSplash.Dispose();
                            // Clearing both static fields lets a later ShowSplashScreen call pass
                            // its null check and start a new splash.
                            ms_oThread = null;
                            ms_frmSplash = null;
                       
                    }
                
                catch (Exception e)
                {
                }
                finally
                {
                    LogUtility.WriteLog("SplashScreen::CloseSplash called from MMC returned");
                }
            }
        }

        /// <summary>
        /// Unlike CloseSplash, this closes without checking InvokeRequired or the tick count. Its
        /// caller here, AutoCloseTimer_Tick, already runs on the splash thread.
        /// </summary>
        public static void CloseForm()
        {
            lock (objMutex)
            {
                try
                {
                    LogUtility.WriteLog("SplashScreen::CloseForm called");
                   
                            if (ms_frmSplash == null || ms_frmSplash.IsDisposed)
                            {
                                return;
                            }
                            ms_frmSplash.Close();
                            // Disposing the form also disposes components, which holds
                            // AutoCloseTimer, so no further ticks are raised.
                            ms_frmSplash.Dispose();
                            ms_oThread = null;
                            ms_frmSplash = null;
                   
                }
               
                catch (Exception e)
                {
                }
                finally
                {
                    LogUtility.WriteLog("SplashScreen::CloseForm done");
                }
            }
        }

        /// <summary>
        /// Runs once per second on the splash thread. The third tick closes the form, and every
        /// tick moves Opacity by 0.03 in the current direction.
        /// </summary>
        private void AutoCloseTimer_Tick(object sender, EventArgs e)
        {
            iTimerCnt++;
            if (iTimerCnt == MAX_TIMER_INTERVAL)
            {
                LogUtility.WriteLog("AutoCloseTimer_Tick reached the maximum, so closing");
                CloseForm();
                LogUtility.WriteLog("AutoCloseTimer_Tick done");
            }
            // Form.Opacity is clamped to the range 0 to 1. Starting from 1.0, the first tick
            // leaves it at 1 and sets increase to false, and later ticks lower it to 0.97, 0.94
            // and so on.
            if (increase)
                this.Opacity += 0.03;
            else
                this.Opacity -= 0.03;

            if (this.Opacity == 1)
                increase = false;
            if (this.Opacity == 0)
                this.Close();
        }

        /// <summary>
        /// This is the fade direction read by AutoCloseTimer_Tick; it starts by raising the
        /// opacity.
        /// </summary>
        bool increase = true;

        private void ProgressLabel_Click(object sender, EventArgs e)
        {

        }
        #endregion Private_Static_Methods

    }
}
