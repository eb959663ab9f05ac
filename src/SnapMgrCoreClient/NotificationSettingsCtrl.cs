/*
 * Loads a host's notification settings from its configuration service into the editors, checks
 * what the user typed, copies it back into one shared settings object, and sends that object back
 * to the host, either as a normal save or as a test email. InitializeControls has to run first,
 * because it stores the host that SetNotificationData later uses to reach the server. CommitData
 * then fills the settings object from the editors, and SetNotificationData sends it. Three check
 * boxes form a chain: the syslog box gates Auto Support, and Auto Support gates "On Failure only".
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTreeList;
using GaldaLor.SnapManager;
using SnapMgrHelper;
using SnapMgrCoreResource;
using System.Management.Automation;

namespace SnapMgrCoreClient
{
    public partial class NotificationSettingsCtrl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// The single settings object for this control: replaced by the server's reply in
        /// InitializeControls, passed by reference to the Advanced dialog, overwritten by
        /// CommitData and sent by SetNotificationData.
        /// </summary>
        SmNotifyInfo notifyInfo;
        public SmNotifyInfo SMNotifyInfo
        {
            get
            {
                return notifyInfo;
            }
            set
            {
                notifyInfo = value;
            }
        }

        SmHost configurationHost;
        public SmHost ConfigurationHost
        {
            get { return configurationHost; }
            set { configurationHost = value; }
        }

        /// <summary>
        /// Checking the email box here fires EnableEmailCheckEdit_CheckedChanged when its state
        /// changes, so the email editors start out enabled before any server data is loaded.
        /// </summary>
        public NotificationSettingsCtrl()
        {
            InitializeComponent();
            LoadToolTips();
            EMSCheckEdit.Checked = true;
            EnableEmailCheckEdit.Checked = true;
            AdvancedButton.Enabled = true;
        }

        /// <summary>
        /// If the service client or its channel is missing, resData stays null and the earlier
        /// notifyInfo is kept. If that is also null, the editors keep their defaults, with Subject
        /// set to "Message". A failed call is logged and rethrown as a plain Exception that carries
        /// only the processed fault message.
        /// </summary>
        public void InitializeControls(SmHost host)
        {
            SmGetNotificationRequest reqData = new SmGetNotificationRequest();
            SmGetNotificationResponse resData = null;
            configurationHost = host;
            SubjectTextEdit.Text = "Message";
            Cursor current = Cursor.Current;
            try
            {

                reqData = new SmGetNotificationRequest();
                SnapManagerServer server = new SnapManagerServer(ConfigurationHost.Name, PortHelper.GetPortHelper().GetPort(ConfigurationHost.Name));
                ConfigMgmtServiceClient client = ConfigMgmtServiceClientFactory.CreateInstance(server);
                if (client != null && client.channel != null)
                    resData = client.channel.GetNotificationSettings(reqData);
            }
            catch (Exception ex)
            {
                SmFault sFault = SmExceptionHandler.ProcessError(ex);
                LogUtility.WriteLog(string.Format("Exception caught in NotificationSettingsCtrl.InitializeControls {0}", sFault.Message));
                Exception e = new Exception(sFault.Message);
                throw e;
            }
            Cursor.Current = current;

            if (resData != null)
            {
                notifyInfo = resData.NotifyInfo;
            }

            if (notifyInfo == null)
                return;

            // Text fields are written only when the server value is non-empty, so an empty server
            // value leaves whatever the editor already holds.
            if (notifyInfo.FromAddress != null && notifyInfo.FromAddress != string.Empty)
                FromTextEdit.Text = notifyInfo.FromAddress;

            if (notifyInfo.SmtpServer != null && notifyInfo.SmtpServer != string.Empty)
                SMTPServerTextEdit.Text = notifyInfo.SmtpServer;

            if (notifyInfo.Subject != null && notifyInfo.Subject != string.Empty)
                SubjectTextEdit.Text = notifyInfo.Subject;

            if (notifyInfo.ToAddress != null && notifyInfo.ToAddress != string.Empty)
                ToTextEdit.Text = notifyInfo.ToAddress;

            // Order matters here. Setting EMSCheckEdit fires EMS_CheckChanged whenever its state
            // changes, and that handler clears Auto Support and "On Failure only". Auto Support is
            // therefore assigned after it, and FailureOnly after Auto Support, whose own handler
            // also clears FailureOnly. Example: EnableEMS, EnableAsup and EnableAsupOnFail all
            // true ends with all three boxes checked. With EnableEMS false, the server's Auto
            // Support values are ignored.
            EnableEmailCheckEdit.Checked = notifyInfo.EnableSMTP;

            EMSCheckEdit.Checked = notifyInfo.EnableEMS;
            if (EMSCheckEdit.Checked == true)
            {
                AutoSupportCheckEdit.Checked = notifyInfo.EnableAsup;
                if (AutoSupportCheckEdit.Checked == true)
                {
                    FailureOnlyCheckEdit.Checked = notifyInfo.EnableAsupOnFail;
                }
            }
        }

        private void EnableEmailCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls(this.EnableEmailCheckEdit.Checked);
        }

        /// <summary>
        /// Besides switching the email editors and both buttons, this clears every email error
        /// icon, so an earlier validation error does not stay on an editor the user can no longer
        /// change.
        /// </summary>
        private void EnableControls(bool bEnable)
        {
            SMTPServerTextEdit.Enabled = bEnable;
            FromTextEdit.Enabled = bEnable;
            ToTextEdit.Enabled = bEnable;
            SubjectTextEdit.Enabled = bEnable;
            SendEmailButton.Enabled = bEnable;
            AdvancedButton.Enabled = bEnable;
            ErrorProvider.SetError(SMTPServerTextEdit, "");
            ErrorProvider.SetError(SubjectTextEdit, "");
            ErrorProvider.SetError(FromTextEdit, "");
            ErrorProvider.SetError(ToTextEdit, "");   
        }

        private void AdvancedButton_Click(object sender, EventArgs e)
        {
            // The dialog gets the same notifyInfo reference, which can still be null if
            // InitializeControls found no settings.
            NotificationSettingAdvForm dlg = new NotificationSettingAdvForm(notifyInfo);
            dlg.ShowDialog();
        }

        /// <summary>
        /// An empty server name is reported by throwing and catching locally. The catch puts a
        /// critical error icon on the editor, returns false and moves focus there.
        /// </summary>
        private bool ValidateSMTPServerName()
        {
            bool ret = true;

            try
            {
                if (SMTPServerTextEdit.Text.Length == 0)
                {
                    SMTPServerTextEdit.Focus();
                    throw new Exception(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_ERR_NOTIFY_SMTP));
                }
                ErrorProvider.SetError(SMTPServerTextEdit, "");
            }
            catch (Exception ex)
            {
                ErrorProvider.SetError(SMTPServerTextEdit, ex.Message, ErrorType.Critical);
                ret = false;
                SMTPServerTextEdit.Focus();
            }

            return ret;
        }

        /// <summary>
        /// Works the same way as ValidateSMTPServerName, but checks the subject editor.
        /// </summary>
        private bool ValidateSubject()
        {
            bool ret = true;

            try
            {
                if (SubjectTextEdit.Text.Length == 0)
                {
                    SubjectTextEdit.Focus();
                    throw new Exception(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_ERR_NOTIFY_SUBJECT));
                }
                ErrorProvider.SetError(SubjectTextEdit, "");
            }
            catch (Exception ex)
            {
                ErrorProvider.SetError(SubjectTextEdit, ex.Message, ErrorType.Critical);
                ret = false;
                SubjectTextEdit.Focus();
            }

            return ret;
        }

        private bool ValidEmailAddress(string emailAddress, out string errorMessage)
        {
            
            if ( emailAddress.Length == 0 )
            {
                errorMessage = "e-mail address is required.";
                return false;
            }
            
            if (emailAddress.IndexOf("@") > -1)
			{
				if (emailAddress.IndexOf(".", emailAddress.IndexOf("@")) > emailAddress.IndexOf("@"))  
				{
					errorMessage = "";
					return true;
				}
			}
			
            errorMessage = "e-mail address must be valid e-mail address format.\nFor example 'someone@example.com' ";
            return false;
        }

        /// <summary>
        /// Always returns true when email is disabled. Otherwise it checks SMTP server, From, To
        /// and Subject in that order and stops at the first failure, so at most one editor gets a
        /// new error icon per call. From and To errors use the provider's default error type, not
        /// Critical.
        /// </summary>
        public bool ValidateNotificationControls()
        {
            bool ret = true;

            try
            {
                if (this.EnableEmailCheckEdit.Checked == false)
                    return true;

                if (ValidateSMTPServerName() == false)
                {
                    return false;
                }

                string errorMessage;

                if (ValidEmailAddress(FromTextEdit.Text, out errorMessage) == false)
                {
                    FromTextEdit.Focus();
                    ErrorProvider.SetError(FromTextEdit, errorMessage);
                    return false;
                }

                if (ValidEmailAddress(ToTextEdit.Text, out errorMessage) == false)
                {
                    ToTextEdit.Focus();
                    ErrorProvider.SetError(ToTextEdit, errorMessage);
                    return false;
                }

                if (ValidateSubject() == false)
                {
                    SubjectTextEdit.Focus();
                    return false;
                }

            }
            catch (Exception)
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Copies the editors into notifyInfo only after validation succeeds; nothing is sent from
        /// here. When notifyInfo is null, nothing is copied, yet the method still returns true.
        /// Exceptions are shown to the user and turn into false, and the finally block restores the
        /// cursor on every path.
        /// </summary>
        public bool CommitData()
        {
            bool ret = true;
            Cursor current = Cursor.Current;
            try
            {
                if (ValidateNotificationControls() == false)
                    return false;
                if (notifyInfo != null)
                {
                    notifyInfo.FromAddress = FromTextEdit.Text;
                    notifyInfo.SmtpServer = SMTPServerTextEdit.Text;
                    notifyInfo.Subject = SubjectTextEdit.Text;
                    notifyInfo.ToAddress = ToTextEdit.Text;
                    notifyInfo.EnableSMTP = EnableEmailCheckEdit.Checked;
                    notifyInfo.EnableEMS = EMSCheckEdit.Checked;
                    notifyInfo.EnableAsup = AutoSupportCheckEdit.Checked;
                    notifyInfo.EnableAsupOnFail = FailureOnlyCheckEdit.Checked;
                }
            }
            catch (Exception ex)
            {
                SmFault sFault = SmExceptionHandler.ProcessError(ex);
                LogUtility.WriteLog(string.Format("Exception caught in NotificationSettingsCtrl.CommitData {0}", sFault.Message));
                TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), sFault.Message);
                ret = false;
            }
            finally
            {
                Cursor.Current = current;
            }
            return ret;
        }

        /// <summary>
        /// Sends notifyInfo to the configured host; bTest marks the request as a test email. Errors
        /// are logged, shown in a message box and returned as false instead of being thrown.
        /// </summary>
        public bool SetNotificationData(bool bTest)
        {
            bool ret = true; Cursor current = Cursor.Current;
            try
            {
                SmSetNotificationRequest reqData = new SmSetNotificationRequest();
                reqData.TestEmail = bTest;
                reqData.NotifyInfo = notifyInfo;
                Cursor.Current = Cursors.WaitCursor;
                // The owner node sent in the request is a clone, so changing its Children does not
                // touch the host held by this control. A cluster is cloned through its SmCluster
                // Clone, and a plain host through its SmHost Clone.
                if (ConfigurationHost is SmCluster)
                {
                    SmCluster clus = ConfigurationHost as SmCluster;
                    reqData.OwnerNode = (SmHost)((clus).Clone() as SmCluster);
                    reqData.OwnerNode.Children.Clear();
                }
                else if (ConfigurationHost != null)
                {
                    SmHost host = (SmHost)ConfigurationHost;
                    reqData.OwnerNode = host.Clone() as SmHost;
                    reqData.OwnerNode.Children.Clear();
                }
                // The request carries only the node itself, with no child nodes.
                reqData.OwnerNode.Children = null;
                SnapManagerServer server = new SnapManagerServer(ConfigurationHost.Name, PortHelper.GetPortHelper().GetPort(ConfigurationHost.Name));
                ConfigMgmtServiceClient client = ConfigMgmtServiceClientFactory.CreateInstance(server);
                if (client != null && client.channel != null)
                    client.channel.SetNotificationSettings(reqData);
            }
            catch (Exception ex)
            {
                SmFault sFault = SmExceptionHandler.ProcessError(ex);
                LogUtility.WriteLog(string.Format("Exception caught in NotificationSettingsCtrl.SetNotificationData {0}", sFault.Message));
                TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), sFault.Message);
                ret = false;
            }
            finally
            { Cursor.Current = current; }
            return ret;
        }

        private void SendEmailButton_Click(object sender, EventArgs e)
        {
            // Commits first so the test request carries the values currently in the editors. A
            // validation or commit failure skips sending entirely.
            if (CommitData() == true)
            {
                // set the data 
                if (SetNotificationData(true) == true)
                    // Show message "Mail was sent successfully"
                    TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV),
                        SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_TESTMAIL_OK), "", "", eTaskDialogButtons.OK, eSysIcons.Information);                    
            }
        }

        /// <summary>
        /// In both cases Auto Support ends up unchecked, and it stays enabled only while syslog
        /// logging is on. "On Failure only" is always cleared and disabled here; only checking Auto
        /// Support enables it again.
        /// </summary>
        private void EMS_CheckChanged(object sender, EventArgs e)
        {
            if (EMSCheckEdit.Checked == true)
            {
                AutoSupportCheckEdit.Checked = false;
                AutoSupportCheckEdit.Enabled = true;
            }
            else
            {
                AutoSupportCheckEdit.Checked = false;
                AutoSupportCheckEdit.Enabled = false;
            }

            FailureOnlyCheckEdit.Checked = false;
            FailureOnlyCheckEdit.Enabled = false;

        }

        /// <summary>
        /// Each change of Auto Support clears "On Failure only", which is enabled only while Auto
        /// Support is checked.
        /// </summary>
        private void AutoSupport_CheckChanged(object sender, EventArgs e)
        {
            if (AutoSupportCheckEdit.Checked == true)
            {
                FailureOnlyCheckEdit.Checked = false;
                FailureOnlyCheckEdit.Enabled = true;
            }
            else
            {
                FailureOnlyCheckEdit.Checked = false;
                FailureOnlyCheckEdit.Enabled = false;
            }
        }

        /// <summary>
        /// Attaches help tooltips to the four email text editors; the constructor calls this right
        /// after InitializeComponent.
        /// </summary>
        public void LoadToolTips()
        {
            OnlineHelp.SetTextEditSuperToolTip(this.SMTPServerTextEdit);
            OnlineHelp.SetTextEditSuperToolTip(this.FromTextEdit);
            OnlineHelp.SetTextEditSuperToolTip(this.ToTextEdit);
            OnlineHelp.SetTextEditSuperToolTip(this.SubjectTextEdit);
        }
    }
}
