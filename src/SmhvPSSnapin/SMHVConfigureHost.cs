/*
 * Implements the Invoke-SMHVConfigureHost cmdlet, which applies SnapInfo directory, report
 * directory and notification settings to a host that is already registered with the local service.
 * ProcessRecord turns on verbose logging, then runs Validate and then ConfigureHost. Validate
 * resolves the host name and finds the host in the local registered-host list. It fills an omitted
 * SnapInfo path from the host's current settings, has the target host's service check the paths,
 * and merges the notification parameters with the server's stored values. ConfigureHost passes the
 * result to an SMConfigurationOperation and waits on a ManualResetEvent until SetOperationStatus
 * reports that the operation has finished. The two steps share instance fields such as m_host,
 * stType, szSnapInfoVolumeGuid, smnotifyInfo and manualEvent, so Validate must complete before
 * ConfigureHost runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Management.Automation;
using System.Text;
using System.Threading;
using GaldaLor.SnapManager;
using SnapMgrCoreClient;
using SnapMgrCoreResource;
using SnapMgrHelper;
using System.Net.Sockets;

namespace SmhvPSSnapin
{
    [Cmdlet(VerbsLifecycle.Invoke, "SMHVConfigureHost", SupportsShouldProcess = true)]
    public class SMHVConfigureHost : Cmdlet, INonQueueOperation
    {
        #region Private members
        private String hostName = null;
        private UInt16? port = 808;
        private String snapInfoDirectoryPath = null;
        private String reportDirectoryPath = null;
        private SmRegisterHostsResponse smRegisterHostsResponse = new SmRegisterHostsResponse();
        private String remoteServer;
       
        private String enableEmailNotifications = null;
        private String sMTPServer = null;
        private String from = null;
        private String to = null;
        private String subject = null;
        private String includeOperationReport = null;
        private String sendNotificationOnOperationFail = null;
        private String logEventstoStorageSysLog = null;
        private String sendAutoSupportNotification = null;
        private String onFailureOnly = null;
        /// <summary>
        /// Filled and returned by GetNotifyValues; if the server sends no notification response,
        /// this default-constructed object is what gets returned.
        /// </summary>
        private SmNotifyInfo notifyInfo = new SmNotifyInfo();
        /// <summary>
        /// Volume GUID of the SnapInfo path as reported by the target host's ValidateSnapInfoPath
        /// call; it is handed to the configuration operation.
        /// </summary>
        String szSnapInfoVolumeGuid = string.Empty;
        /// <summary>
        /// Shared by every instance because it is static; it is changed only through the lock-free
        /// accessors of HostAddEvent.
        /// </summary>
        private static HostAddDelegate _HostAdd;
        private String snStorageType = string.Empty;
        /// <summary>
        /// Storage type passed to the configuration operation; its final value comes from
        /// ValidateSnapInfoDirectoryPath.
        /// </summary>
        private SnapInfoStorageType stType;
        /// <summary>
        /// Created fresh in each ConfigureHost run before the operation starts, and signalled by
        /// SetOperationStatus.
        /// </summary>
        private ManualResetEvent manualEvent;
        /// <summary>
        /// Merged notification settings built by GetNotifyValues at the end of Validate and passed
        /// to the configuration operation.
        /// </summary>
        private SmNotifyInfo smnotifyInfo;
        #endregion

        #region Public delegates
        public delegate void SetOperationStatusDelegate(SMOperation operation);
        public delegate void HostAddDelegate(SmHost host);
        public delegate void CallbackMessageDelegate(SMOperation operation, String sMachineName, String sMessage);
        public delegate void ProcessBookDelegate(ProgressRecord pg);
        #endregion

        #region Public events
        /// <summary>
        /// Subscribers are stored in the static _HostAdd, so a handler added here is seen by every
        /// instance.
        /// </summary>
        public static event HostAddDelegate HostAddEvent
        {
            add
            {
                // Adds a handler without a lock: the new delegate list is built from a snapshot,
                // and CompareExchange installs it only if _HostAdd still equals that snapshot.
                // Otherwise the returned current value becomes the next snapshot and the loop
                // tries again.
                HostAddDelegate oldEvent,
                                newEvent = _HostAdd;
                do
                {
                    oldEvent = newEvent;
                    HostAddDelegate newDelegatedInstance = (HostAddDelegate)Delegate.Combine(oldEvent, value);
                    newEvent = Interlocked.CompareExchange<HostAddDelegate>(ref _HostAdd, newDelegatedInstance, oldEvent);
                }
                while (newEvent != oldEvent);
            }
            remove
            {
                // Same compare-and-retry loop as add, using Delegate.Remove; removing a handler
                // that is not subscribed leaves the list unchanged.
                HostAddDelegate oldEvent,
                                newEvent = _HostAdd;
                do
                {
                    oldEvent = newEvent;
                    HostAddDelegate newDelegatedInstance = (HostAddDelegate)Delegate.Remove(oldEvent, value);
                    newEvent = Interlocked.CompareExchange<HostAddDelegate>(ref _HostAdd, newDelegatedInstance, oldEvent);
                }
                while (newEvent != oldEvent);
            }
        }
        #endregion
        #region Constructor
        public SMHVConfigureHost()
        {

        }
        #endregion
        /// <summary>
        /// Replaced in Validate by the name RemoteHostMgmtHelper.GetHostName resolves; that name is
        /// then matched case-insensitively against the registered hosts.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true,
            HelpMessage = "Name of the computer or host to add.")]
        public String HostName
        {
            get { return hostName; }
            set { hostName = value; }
        }

        /// <summary>
        /// Optional; when left empty, Validate uses the SnapInfo directory stored on the server,
        /// and fails if that is empty too.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true,
            HelpMessage = "Snap Info directory path.")]
        public String SnapInfoDirectoryPath
        {
            get { return snapInfoDirectoryPath; }
            set { snapInfoDirectoryPath = value; }
        }

        /// <summary>
        /// Optional; when given, it must be a non-empty, non-UNC path, and it replaces the report
        /// directory the host currently reports.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true,
            HelpMessage = "Report directory path.")]
        public String ReportDirectoryPath
        {
            get { return reportDirectoryPath; }
            set { reportDirectoryPath = value; }
        }

        /// <summary>
        /// Compared after ToUpper against the SAN and NAS names of the StorageType enum, so "nas"
        /// matches NAS; any other text is not matched.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true,
            HelpMessage = "Storage Type. [SAN or NAS]")]
        public string StorageType
        {
            get { return snStorageType; }
            set { snStorageType = value; }
        }

        #region notification ConfigureHost parameters
        /// <summary>
        /// Each notification switch is a string rather than a bool, so an omitted value (null or
        /// empty) can mean "keep the server's setting". Given values are read with
        /// Convert.ToBoolean, which accepts "true"/"false" in any case and throws FormatException
        /// for other text.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true,
           HelpMessage = "Enabel Email notification")]
        public String EnableEmailNotifications
        {
            get { return enableEmailNotifications; }
            set { enableEmailNotifications = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true,
            HelpMessage = "SMTP Server")]
        public String SMTPServer
        {
            get { return sMTPServer; }
            set { sMTPServer = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true,
            HelpMessage = "From address")]
        public String From
        {
            get { return from; }
            set { from = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true,
            HelpMessage = "TO address")]
        public String To
        {
            get { return to; }
            set { to = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true,
            HelpMessage = "Subject")]
        public String Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true,
            HelpMessage = "Include operation report")]
        public String IncludeOperationReport
        {
            get { return includeOperationReport; }
            set { includeOperationReport = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true,
            HelpMessage = "Send notification on fail")]
        public String SendNotificationOnOperationFail
        {
            get { return sendNotificationOnOperationFail; }
            set { sendNotificationOnOperationFail = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true,
            HelpMessage = "Log events to storage system log")]
        public String LogEventstoStorageSysLog
        {
            get { return logEventstoStorageSysLog; }
            set { logEventstoStorageSysLog = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true,
            HelpMessage = "Send autoSupport notification")]
        public String SendAutoSupportNotification
        {
            get { return sendAutoSupportNotification; }
            set { sendAutoSupportNotification = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true,
            HelpMessage = "on failure only")]
        public String OnFailureOnly
        {
            get { return onFailureOnly; }
            set { onFailureOnly = value; }
        }
        #endregion
        #region Cmdlet overrides
        /// <summary>
        /// Validate must finish first, because ConfigureHost relies on the host, paths, storage
        /// type and notification info it stores in fields.
        /// </summary>
        protected override void ProcessRecord()
        {
            try
            {
                String logFileName = String.Format("SMHVPSSnapIn.log");
                LogUtility.GetUniqueInstance(logFileName);
                // Sets the shared log instance to Verbose, so every WriteLog call below is
                // recorded.
                LogUtility.GetUniqueInstance(logFileName).ApplogLevel = System.Diagnostics.TraceLevel.Verbose;
                Validate();
                ConfigureHost();
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("Configure Host failed reason = " + ex.Message);
                // Every failure, from validation or from the operation, becomes a terminating
                // error; only the message of the original exception is carried into the
                // ErrorRecord.
                Exception ex1 = new Exception(ex.Message);
                this.ThrowTerminatingError(
                                    new ErrorRecord(ex1,
                                                   SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.OPERATION_FAILED),
                                                    ErrorCategory.OpenError, this)
                                                  );
            }
        }
        #endregion
        #region private methods
        /// <summary>
        /// Resolves and validates all inputs against the local service and the target host, leaving
        /// m_host, snapInfoDirectoryPath, stType, szSnapInfoVolumeGuid and smnotifyInfo ready for
        /// ConfigureHost. Any failed check throws.
        /// </summary>
        private void Validate()
        {
            String remarks = String.Empty;
            SocketError sockErr = SocketError.Success;

            // GetHostName reports problems through the remarks text rather than by throwing, so
            // any non-empty remarks value aborts the cmdlet with that text.
            var hostName = RemoteHostMgmtHelper.GetHostName(this.hostName, ref remarks, ref sockErr);
            if (!string.IsNullOrEmpty(remarks))
            {
                LogUtility.WriteLog("SMHV Configure Host Validate error message " + remarks);
                throw new Exception(remarks);
            }
            this.hostName = hostName;

            SmGetRegisteredHostsRequest smGetRegisteredHostsRequest = new SmGetRegisteredHostsRequest();
            // The registered-host list and stored settings are read from the service on the local
            // machine, using the port PortHelper gives for PortConstants.LOCALHOST.
            SnapManagerServer server = new SnapManagerServer(PortConstants.LOCALHOST,
                PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
            var proxy = HostRegistrationMgmtServiceClientFactory.CreateInstance(server);
            SmGetRegisteredHostsResponse getRegisteredHostsResponse =
                (proxy.channel as ISmHostManagement).GetRegisteredHosts(smGetRegisteredHostsRequest);

            if (null != getRegisteredHostsResponse)
            {
                foreach (SmHost host in getRegisteredHostsResponse.HostInfo.Hosts)
                {
                    // Both sides are lowercased, so "HV01" matches a registered "hv01"; the first
                    // match found is kept in m_host.
                    if (host.Name.ToLower() == this.hostName.ToLower())
                    {
                        m_host = host;
                        hostFound = true;
                        break;
                    }
                }
            }
            // A host that is not registered stops the cmdlet before any settings are read or
            // changed.
            if (!hostFound)
            {
                LogUtility.WriteLog(string.Format(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_CMDLET_SNAPINFODIRECTORY), this.hostName));
                throw new Exception(string.Format(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_CMDLET_SNAPINFODIRECTORY), this.hostName));
            }

            SmGetSnapInfoSettingsRequest snapInfoSettingsRequest = new SmGetSnapInfoSettingsRequest();
            snapInfoSettingsRequest.Host = this.hostName;

            ConfigMgmtServiceClient configMgmtProxy = ConfigMgmtServiceClientFactory.CreateInstance(server);
            SmGetSnapInfoSettingsResponse snapInfoSettingsResponse;
            if (null != configMgmtProxy && null != configMgmtProxy.channel)
            {
                snapInfoSettingsResponse = (configMgmtProxy.channel as ISmConfigManagement).GetSnapInfoSettings(snapInfoSettingsRequest);
                if (null != getRegisteredHostsResponse)
                {
                    // Fails only when neither the server nor the caller supplies a SnapInfo
                    // directory; a path given by the caller takes precedence over the stored one.
                    if (String.IsNullOrEmpty(snapInfoSettingsResponse.SnapInfoDirectory) && String.IsNullOrEmpty(this.snapInfoDirectoryPath))
                    {
                        LogUtility.WriteLog(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_CMDLET_SNAPINFODIRECTORY));
                        throw new Exception(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_CMDLET_SNAPINFODIRECTORY));
                    }
                    if (String.IsNullOrEmpty(this.snapInfoDirectoryPath))
                    {
                        this.snapInfoDirectoryPath = snapInfoSettingsResponse.SnapInfoDirectory;
                    }
                }
            }

            // This value is later replaced, because ValidateSnapInfoDirectoryPath writes stType
            // through its out parameter from the service reply.
            if (!string.IsNullOrEmpty(this.snStorageType))
            {
                if (this.snStorageType.ToUpper() == SmhvPSSnapin.StorageType.SAN.ToString())
                {
                    stType = SnapInfoStorageType.Legacy;
                    LogUtility.WriteLog("Storage Type is Legacy");
                }
                else if (this.snStorageType.ToUpper() == SmhvPSSnapin.StorageType.NAS.ToString())
                {
                    stType = SnapInfoStorageType.CIFSShare;
                    LogUtility.WriteLog("Storage Type is CIFS/SMB");
                }
            }
            else
            {
                // With no StorageType given, the type comes from the host's stored configuration
                // data.
                stType = SnapMgrHelper.SMConfigData.GetSnapInfoStorageType(this.hostName);
            }

            // Email and switch checks run only when EnableEmailNotifications is given, and they
            // run before GetNotifyValues fills empty fields from the server. So when it is "true",
            // SMTPServer, From, To and Subject must be supplied in this call.
            if (!String.IsNullOrEmpty(this.enableEmailNotifications))
            {
                ValidateEmailNotification();
            }

            // The return value is not used; a failed check surfaces as the rethrown exception.
            this.ValidateSnapInfoDirectoryPath(out this.szSnapInfoVolumeGuid, out this.stType);

            if (!String.IsNullOrEmpty(this.reportDirectoryPath))
            {
                this.ValidateReportDirectoryPath();
            }

            // A new config-management proxy is created here rather than reusing the earlier one.
            SmGetNotificationRequest smGetNotificationRequest = new SmGetNotificationRequest();
            configMgmtProxy = ConfigMgmtServiceClientFactory.CreateInstance(server);
            
            SmGetNotificationResponse smGetNotificationResponse = null;
            if (null != configMgmtProxy && null != configMgmtProxy.channel)
            {   
                smGetNotificationResponse = (configMgmtProxy.channel as ISmConfigManagement).GetNotificationSettings(smGetNotificationRequest);
            }
            // Runs after the checks above, so values taken from the server are merged in without
            // being validated here.
            smnotifyInfo = GetNotifyValues(smGetNotificationResponse);
        }
        /// <summary>
        /// Checks that the notification switches are "true" or "false", that the dependencies
        /// between the storage-log, auto-support and failure-only switches hold, and that the email
        /// fields are present when email is enabled.
        /// </summary>
        private void ValidateEmailNotification()
        {
            try
            {
                if (!string.IsNullOrEmpty(includeOperationReport))
                {
                    if (includeOperationReport.ToLower() != "true" && includeOperationReport.ToLower() != "false")
                    {
                        LogUtility.WriteLog(string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDINPUT) + "{0}", SMHVHelper.GetPropertyName(() => this.IncludeOperationReport)));
                        new Exception(string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDINPUT) + "{0}", SMHVHelper.GetPropertyName(() => this.IncludeOperationReport)));
                    }
                }
                if (!string.IsNullOrEmpty(sendNotificationOnOperationFail))
                {
                    if (sendNotificationOnOperationFail.ToLower() != "true" && sendNotificationOnOperationFail.ToLower() != "false")
                    {
                        LogUtility.WriteLog(string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDINPUT) + "{0}", SMHVHelper.GetPropertyName(() => this.SendNotificationOnOperationFail)));
                        new Exception(string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDINPUT) + "{0}",SMHVHelper.GetPropertyName(() => this.SendNotificationOnOperationFail)));
                    }
                }
                if (!string.IsNullOrEmpty(onFailureOnly))
                {
                    if (onFailureOnly.ToLower() != "true" && onFailureOnly.ToLower() != "false")
                    {
                        LogUtility.WriteLog(string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDINPUT) + "{0}",  SMHVHelper.GetPropertyName(() => this.OnFailureOnly)));
                        new Exception(string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDINPUT) +"{0}", SMHVHelper.GetPropertyName(() => this.OnFailureOnly)));
                    }
                }
                if (!string.IsNullOrEmpty(sendAutoSupportNotification))
                {
                    if (sendAutoSupportNotification.ToLower() != "true" && sendAutoSupportNotification.ToLower() != "false")
                    {
                        LogUtility.WriteLog(string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDINPUT) + "{0}",  SMHVHelper.GetPropertyName(() => this.SendAutoSupportNotification)));
                        new Exception(string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDINPUT) + "{0}", SMHVHelper.GetPropertyName(() => this.SendAutoSupportNotification)));
                    }
                }
                if (!string.IsNullOrEmpty(logEventstoStorageSysLog))
                {
                    if (logEventstoStorageSysLog.ToLower() != "true" && logEventstoStorageSysLog.ToLower() != "false")
                    {
                        LogUtility.WriteLog(string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDINPUT) + "{0}", SMHVHelper.GetPropertyName(() => this.LogEventstoStorageSysLog)));
                        new Exception(string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDINPUT) + "{0}", SMHVHelper.GetPropertyName(() => this.LogEventstoStorageSysLog)));
                    }
                }
                if (!string.IsNullOrEmpty(enableEmailNotifications))
                {
                    if (enableEmailNotifications.ToLower() != "true" && enableEmailNotifications.ToLower() != "false")
                    {
                        LogUtility.WriteLog(string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDINPUT) + "{0}", SMHVHelper.GetPropertyName(() => this.EnableEmailNotifications)));
                        new Exception(string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDINPUT) + "{0}", SMHVHelper.GetPropertyName(() => this.EnableEmailNotifications)));
                    }
                }

                // Convert.ToBoolean(null) is false, so OnFailureOnly="True" with
                // SendAutoSupportNotification omitted fails here; OnFailureOnly therefore requires
                // SendAutoSupportNotification to be true.
                if (Convert.ToBoolean(this.onFailureOnly) == true && Convert.ToBoolean(this.sendAutoSupportNotification) == false)
                {
                    LogUtility.WriteLog(string.Format("{0} " + SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_SWITCHSPECIFY), SMHVHelper.GetPropertyName(() => this.SendAutoSupportNotification)));
                    throw new Exception(string.Format("{0} " + SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_SWITCHSPECIFY), SMHVHelper.GetPropertyName(() => this.SendAutoSupportNotification)));

                }

                // Likewise, SendAutoSupportNotification set to true requires
                // LogEventstoStorageSysLog to be true as well.
                if (Convert.ToBoolean(this.sendAutoSupportNotification) == true && Convert.ToBoolean(this.logEventstoStorageSysLog) == false)
                {
                    LogUtility.WriteLog(string.Format("{0} " + SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_SWITCHSPECIFY), SMHVHelper.GetPropertyName(() => this.LogEventstoStorageSysLog)));
                    throw new Exception(string.Format("{0} " + SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_SWITCHSPECIFY), SMHVHelper.GetPropertyName(() => this.LogEventstoStorageSysLog)));

                }
                if (Convert.ToBoolean(this.logEventstoStorageSysLog) == true && Convert.ToBoolean(this.onFailureOnly) == false)
                {
                    LogUtility.WriteLog(string.Format("{0} " + SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_SWITCHSPECIFY), SMHVHelper.GetPropertyName(() => this.OnFailureOnly)));
                    new Exception(string.Format("{0} " + SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_SWITCHSPECIFY), SMHVHelper.GetPropertyName(() => this.OnFailureOnly)));
                }
                // When email is enabled, the SMTP server, sender, recipient and subject are all
                // required in this call.
                if (Convert.ToBoolean(this.enableEmailNotifications) == true)
                {
                    if (string.IsNullOrEmpty(sMTPServer))
                    {
                        LogUtility.WriteLog(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ERR_NOTIFY_SMTP));
                        throw new Exception(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ERR_NOTIFY_SMTP));
                    }
                    // The address must contain "@"; an omitted one is refused like an invalid
                    // one. The dot test after it has no effect on the outcome.
                    if (from != null && from.IndexOf("@") > -1)
                    {
                        if ((from.IndexOf(".", from.IndexOf("@")) > from.IndexOf("@"))) {
                            // Do nothing..
                        }
                    }
                    else
                    {
                        LogUtility.WriteLog(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDEMAIL));
                        throw new Exception(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDEMAIL));
                    }
                    if (to != null && to.IndexOf("@") > -1)
                    {
                        if ((to.IndexOf(".", to.IndexOf("@")) > to.IndexOf("@")))
                        {
                            // Do nothing..
                        }
                    }
                    else
                    {
                        LogUtility.WriteLog(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDEMAIL));
                        throw new Exception(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDEMAIL));
                    }
                    if (string.IsNullOrEmpty(subject))
                    {
                        LogUtility.WriteLog(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ERR_NOTIFY_SUBJECT));
                        throw new Exception(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ERR_NOTIFY_SUBJECT));
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged with its full details, then rethrown unchanged to
                // Validate.
                LogUtility.WriteLog("ValidateEmailNotification exception  " + e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Set by Validate when the resolved name is found in the registered-host list.
        /// </summary>
        private Boolean hostFound = false;
        
        /// <summary>
        /// Registered host entry matched in Validate. ValidateReportDirectoryPath uses its name to
        /// pick the server to call, and it is passed to the configuration operation, so it must be
        /// set before either runs.
        /// </summary>
        private SmHost m_host = null;

        /// <summary>
        /// First checks the path shape locally, then asks the target host's service to validate the
        /// path. The service supplies the volume GUID and storage type that are written back
        /// through the out parameters.
        /// </summary>
        private bool ValidateSnapInfoDirectoryPath(out string strSnapInfoVolumeGuid, out SnapInfoStorageType storageType)
        {
            strSnapInfoVolumeGuid = string.Empty;
            storageType = SnapInfoStorageType.Legacy;
            bool isValid = true;
            try 
            { 
                // A path passes only if it has at least two characters and either has ":" at index
                // 1 or starts with two backslashes. So "C:\SnapInfo" and "\\srv\share" pass, while
                // "SnapInfo" and "C" are rejected.
                if (snapInfoDirectoryPath.Length < 2 || 
                    (snapInfoDirectoryPath.IndexOf(":") != 1 && !snapInfoDirectoryPath.StartsWith(@"\\")))
                {
                    LogUtility.WriteLog(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_CMDLET_SNAPINFODIRECTORY));
                    throw new Exception(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_CMDLET_SNAPINFODIRECTORY));
                }

                SmValidateSnapInfoPathRequest request = new SmValidateSnapInfoPathRequest();
                request.SnapInfoPath = snapInfoDirectoryPath;
                request.HostName = hostName;
                // Unlike the registered-host lookup, this request goes to the target host, on the
                // port PortHelper gives for that host name.
                SnapManagerServer server = new SnapManagerServer(hostName, PortHelper.GetPortHelper().GetPort(hostName));

                ConfigMgmtServiceClient proxy = ConfigMgmtServiceClientFactory.CreateInstance(server);

                SmValidateSnapInfoPathResponse response =
                     (proxy.channel as ISmConfigManagement).ValidateSnapInfoPath(request);

                strSnapInfoVolumeGuid = response.SnapInfoVolumeGuid;
                storageType = response.StorageType;
            }
            catch (Exception e)
            {
                // The exception is rethrown after logging, so a false result is never actually
                // returned.
                LogUtility.WriteLog("ValidateSnapInfoDirectoryPath exception - " + e.ToString());
                isValid = false;
                throw;
            }
            return isValid;
        }

        /// <summary>
        /// Accepts only a non-empty local path; UNC paths starting with two backslashes are
        /// rejected. The remaining check is done by the service on m_host's own machine.
        /// </summary>
        public bool ValidateReportDirectoryPath()
        {
            bool isValid = true;
            try
            {
                string reportPath = reportDirectoryPath;
                if (reportPath.Length == 0)
                {
                    LogUtility.WriteLog(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_ERR_REPORT_DIRECTORY));
                    throw new Exception(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_ERR_REPORT_DIRECTORY));
                }
                if (reportPath.StartsWith(@"\\"))
                {
                    LogUtility.WriteLog(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_CMDLET_INVALIDREPORTDIRECTORYPATH));
                    throw new Exception(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_CMDLET_INVALIDREPORTDIRECTORYPATH));
                }
                SmValidateReportPathRequest request = new SmValidateReportPathRequest();
                request.ReportPath = reportPath;
                SmCluster smCluster;
                SmHost smHost;
                // The owner node sent with the request is a clone of m_host with its children
                // removed, so only the host or cluster itself is described and m_host is not
                // modified.
                if (m_host is SmCluster)
                {
                    smCluster = m_host as SmCluster;
                    request.SmReportOwnerNode = smCluster.Clone() as SmCluster;
                    request.SmReportOwnerNode.Children.Clear();
                }
                else if (m_host != null)
                {
                    smHost = m_host;
                    request.SmReportOwnerNode = smHost.Clone() as SmHost;
                    request.SmReportOwnerNode.Children.Clear();
                }
                // m_host.Name is dereferenced here, so this method assumes Validate has already
                // found the host.
                SnapManagerServer server = new SnapManagerServer(m_host.Name, PortHelper.GetPortHelper().GetPort(m_host.Name));
                ConfigMgmtServiceClient proxy = ConfigMgmtServiceClientFactory.CreateInstance(server);
                (proxy.channel as ISmConfigManagement).ValidateReportPath(request);
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("ValidateReportDirectoryPath exception - " + e.ToString());    
                throw;
            }

            return isValid;
        }
        /// <summary>
        /// Returns the report directory to configure: the ReportDirectoryPath parameter if given,
        /// otherwise the directory the target host currently reports. Returns an empty string when
        /// no proxy channel could be created.
        /// </summary>
        private string GetReportSettings()
        {
            SmGetReportSettingsResponse reportSettingsResponse = new SmGetReportSettingsResponse();
            SmGetReportSettingsRequest reportsettingsRequest = new SmGetReportSettingsRequest();

            try
            {
                SnapManagerServer server = new SnapManagerServer(hostName, PortHelper.GetPortHelper().GetPort(hostName));
                ConfigMgmtServiceClient proxy = ConfigMgmtServiceClientFactory.CreateInstance(server);
                if (null != proxy && null != proxy.channel)
                {
                    reportSettingsResponse = (proxy.channel as ISmConfigManagement).GetReportSettings(reportsettingsRequest);
                    if (null != reportSettingsResponse && !String.IsNullOrEmpty(this.reportDirectoryPath))
                    {
                        // Only the returned value changes; the response object is not sent back to
                        // the server.
                        reportSettingsResponse.ReportDirectory = this.reportDirectoryPath;
                    }
                    return reportSettingsResponse.ReportDirectory;
                }
            }
            catch (Exception ex)
            {
                // Service errors are reduced to the fault message from SmExceptionHandler before
                // being thrown on.
                SmFault smFault = SmExceptionHandler.ProcessError(ex);
                Exception smEx = new Exception(smFault.Message);
                LogUtility.WriteLog("GetReportSettings exception " + ex.ToString());
                throw smEx;
            }
            return String.Empty;
        }
        /// <summary>
        /// configuration 
        /// </summary>
        private void ConfigureHost()
        {
            try
            {
                // reportDirectoryPath is replaced by the effective directory, so an omitted
                // parameter keeps the host's current report directory.
                reportDirectoryPath = GetReportSettings();

                SMConfigurationOperation operation = new SMConfigurationOperation(m_host, smnotifyInfo, reportDirectoryPath, snapInfoDirectoryPath,
                    szSnapInfoVolumeGuid, stType);

                // The event must exist before the delegator starts, because SetOperationStatus
                // calls Set on it.
                manualEvent = new ManualResetEvent(false);

                // The cmdlet passes itself as the INonQueueOperation, which is how status reports
                // reach SetOperationStatus below.
                SMConfigurationDelegator delegator = new SMConfigurationDelegator(this, operation);

                delegator.Start();
                // Blocks the pipeline thread until SetOperationStatus sets the event, when the
                // configuration operation is done or has failed; a failure ends the cmdlet with
                // its message, so the host details below are written only after a successful run.
                manualEvent.WaitOne();
                if (operation.OperationStatus == SMOperationStatus.OperationFailed)
                {
                    throw new Exception(operation.OperationResult.Message);
                }
                WriteObject(HostInfo.GetHostInfo(operation.ConfigurationHost));
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("SMConfigurationDelegator failed reason = " + e.Message);
                // The same exception object goes on to ProcessRecord, which turns its message into
                // the terminating error.
                throw e;
            }
        }
        /// <summary>
        /// Merges caller input with the server's current notification settings: each parameter that
        /// was given wins, and each omitted one keeps the server value. The merged values are
        /// written into the response's NotifyInfo, which is stored and returned.
        /// </summary>
        private SmNotifyInfo GetNotifyValues(SmGetNotificationResponse response)
        {
            if (response != null)
            {
                // These conversions run before the empty checks below, so a switch value other
                // than "true"/"false" throws FormatException here. An omitted switch converts to
                // false but is then replaced by the server value.
                bool eventstoStorageSysLog = Convert.ToBoolean(this.logEventstoStorageSysLog);
                bool sendautoSupportnotification = Convert.ToBoolean(this.sendAutoSupportNotification);
                bool onfailureOnly = Convert.ToBoolean(this.onFailureOnly);
                bool enableEmailNotifications = Convert.ToBoolean(this.enableEmailNotifications);
                bool includeOperationReport = Convert.ToBoolean(this.includeOperationReport);
                bool sendNotificationOnFail = Convert.ToBoolean(this.sendNotificationOnOperationFail);

                // The string fields are overwritten on the instance itself, so after this call
                // they hold the effective values rather than only what the caller passed.
                if (string.IsNullOrEmpty(sMTPServer))
                {
                    this.sMTPServer = response.NotifyInfo.SmtpServer;
                }
                if (string.IsNullOrEmpty(this.from))
                {
                    this.from = response.NotifyInfo.FromAddress;
                }
                if (string.IsNullOrEmpty(this.to))
                {
                    this.to = response.NotifyInfo.ToAddress;
                }
                if (string.IsNullOrEmpty(this.subject))
                {
                    this.subject = response.NotifyInfo.Subject;
                }
                // For example, with EnableEmailNotifications omitted and the server's EnableSMTP
                // true, the merged value stays true; with "False" passed, it becomes false.
                if (string.IsNullOrEmpty(this.enableEmailNotifications))
                {
                    enableEmailNotifications = response.NotifyInfo.EnableSMTP;                     
                }
                if (string.IsNullOrEmpty(this.logEventstoStorageSysLog))
                {
                    eventstoStorageSysLog = response.NotifyInfo.EnableEMS;
                }
                if (string.IsNullOrEmpty(this.sendAutoSupportNotification))
                {
                    sendautoSupportnotification = response.NotifyInfo.EnableAsup;
                }
                if (string.IsNullOrEmpty(this.onFailureOnly))
                {
                    onfailureOnly = response.NotifyInfo.EnableAsupOnFail;
                }
                if (string.IsNullOrEmpty(this.includeOperationReport))
                {
                    includeOperationReport = response.NotifyInfo.OperationReportAttached;
                }
                if (string.IsNullOrEmpty(this.sendNotificationOnOperationFail))
                {
                    sendNotificationOnFail = response.NotifyInfo.NotificationOnlyWhenOPFails;
                }

                response.NotifyInfo.SmtpServer = this.sMTPServer;
                response.NotifyInfo.Subject = this.subject;
                response.NotifyInfo.FromAddress = this.from;
                response.NotifyInfo.ToAddress = this.to;
                response.NotifyInfo.EnableSMTP = enableEmailNotifications;
                response.NotifyInfo.EnableEMS = eventstoStorageSysLog;
                response.NotifyInfo.EnableAsup = sendautoSupportnotification;
                response.NotifyInfo.EnableAsupOnFail = onfailureOnly;
                response.NotifyInfo.OperationReportAttached = includeOperationReport;
                response.NotifyInfo.NotificationOnlyWhenOPFails = sendNotificationOnFail;



                // The server's response object is the one reused, so fields the cmdlet does not
                // expose keep their stored values.
                this.notifyInfo = response.NotifyInfo;
            }
            return this.notifyInfo;
        }
        #endregion

        #region INonQueueOperation
        public void SetOperationStatus(SMOperation operation)
        {
            // Status reports for any other operation type are ignored, and for this type the done
            // or failed status releases the waiting ConfigureHost.
            if (operation is SMConfigurationOperation)
            {
                if (operation.OperationStatus == SMOperationStatus.OperationDone || operation.OperationStatus == SMOperationStatus.OperationFailed)
                {
                    manualEvent.Set();
                }
            }
        }
        /// <summary>
        /// Event messages, machine messages and progress nodes from the operation are ignored; the
        /// cmdlet writes only the final host details.
        /// </summary>
        public void CallbackMessage(SMOperation operation, SmEventMessage eventMessage)
        {
        }

        public void CallbackMessage(SMOperation operation, string sMachineName, string sMessage)
        {
        }

        public void RemoveProgressNode(SMOperation op)
        {
        }

        public void AddProgressNode(SMOperation op)
        {
        }
         
        #endregion
    }
}
