/*
 * Creates a backup policy for one named dataset and submits it through a local management service,
 * returning the policy details to the pipeline. ProcessRecord validates the parameter fields,
 * normalizes the backup type, then calls CreatePolicy. CreatePolicy looks up the group, builds an
 * SmPolicy, and fills retention and protection options into m_policyMetaData. It then wires a
 * PolicyMgmtOperation with credentials, scheduler flag and triggers. It starts the operation on a
 * delegator and blocks on manualEvent until the SetOperationStatus callback reports the operation
 * done or failed.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Security;
using System.Threading;
using GaldaLor.SnapManager;
using SnapMgrCore;
using SnapMgrCoreClient;
using SnapMgrCoreResource;

namespace SmhvPSSnapin
{
    [Cmdlet(VerbsCommon.Add, "SMHVPolicy", SupportsShouldProcess = true)]
    public class SMHVAddPolicy : PSCmdlet, INonQueueOperation
    {

       
        String m_policyName;
        String m_datasetName;
        String m_description;
        String m_inexcess;
        String m_olderThan;
        String m_enableScheduler;
        DateTime datetime;
        String m_updateSnapMirrorAfterbackup;
        String m_allowSavedStateVMBackup;
        String m_preHost;
        String m_schedulerJobName;
        /// <summary>
        /// Starts as the application-consistent constant, and SetbackupType may later replace a
        /// spelled-out value with a constant.
        /// </summary>
        String backupType = GaldaLor.SnapManager.BackupTypes._appconsistent;
        PSCredential m_credentials;
        /// <summary>
        /// Defaults to "Hourly". It is compared by exact, case-sensitive match against "Unlimited"
        /// in InitializeRetention and is also stored as the backup identification tag.
        /// </summary>
        String retentionType = "Hourly";
        SmPolicy m_policy = null;
        /// <summary>
        /// Collects every policy property written by InitializeNewPolicy, InitializeRetention and
        /// InitializeProtectionOptions before the policy is submitted.
        /// </summary>
        SmMetadata m_policyMetaData = new SmMetadata();
        SmMgmtGroup m_group;
        PolicyMgmtOperation operation = null;
        /// <summary>
        /// Holds at most one entry, under the key "localdomain", filled only when Credentials is
        /// supplied.
        /// </summary>
        Dictionary<String, SchedulerCredententials> credentialinfo = new Dictionary<String, SchedulerCredententials>();
        /// <summary>
        /// Created in CreatePolicy just before the operation starts. SetOperationStatus sets it
        /// from the callback, which releases the waiting cmdlet thread.
        /// </summary>
        ManualResetEvent manualEvent = null;
        Boolean m_allowDefaults = false;
        String m_preProgrampath;
        String m_preProgramargs;
        string m_postHost;
        String m_postProgrampath;
        String m_postProgramargs;
        /// <summary>
        /// Hour, minute and day interval start at -1 and keep it unless the caller supplies a
        /// value. Validation and trigger building both receive them as they stand.
        /// </summary>
        short hour = -1;
        short minute = -1;
        short daysinterval = -1;
        string daysOfTheWeek = null;
        string monthofTheYear = null;
        int[] daysoftheMonth = null;
        bool snapVaultEnabled = false;
        string snapVaultLabel = null;


        public delegate void CallbackMessageDelegate(SMOperation operation, string sMachineName, string sMessage);
        public delegate void SetOperationStatusDelegate(SMOperation operation);

        /// <summary>
        /// Also used as the policy's display name. Uniqueness is not checked here, and the policy
        /// gets a fresh GUID as its Id.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Policy Name ")]
        public String PolicyName
        {
            get { return m_policyName; }
            set { m_policyName = value; }
        }

        /// <summary>
        /// Used as both the id and the name in the group lookup request.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "DataSet Name")]
        public string DatasetName
        {
            get { return m_datasetName; }
            set { m_datasetName = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Description about the policy")]
        public String Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        /// <summary>
        /// "Unlimited" turns retention off; every other value turns it on, with any in-excess or
        /// older-than amount.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Retention type.  [default: Hourly ] [ Possible Values: Hourly, Daily,Weekly, Monthly, Unlimited]")]
        public String RetentionType
        {
            get { return retentionType; }
            set { retentionType = value; }
        }

        /// <summary>
        /// Free text. The spellings "applicationconsistent" and "crashconsistent", with or without
        /// a space and in any case, are mapped to constants by SetbackupType.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Type of backup.")]
        public String BackupType
        {
            get { return backupType; }
            set { backupType = value; }
        }

        /// <summary>
        /// Takes precedence over DeleteBackupOlderThan when both are given; the older-than key is
        /// then removed from the metadata.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Backup in inexcess of days.")]
        public String DeleteBackupInExcess
        {
            get { return m_inexcess; }
            set { m_inexcess = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Backup of older than days.")]
        public String DeleteBackupOlderThan
        {
            get { return m_olderThan; }
            set { m_olderThan = value; }
        }

        /// <summary>
        /// When empty, the metadata first receives the all-host tag, which CreatePolicy then
        /// rewrites to an empty string before submission.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "PreScriptServer")]
        public String PreScriptServer
        {
            get { return m_preHost; }
            set { m_preHost = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "PreScriptCommand")]
        public String PreScriptCommand
        {
            get { return m_preProgrampath; }
            set { m_preProgrampath = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "PreScriptArguments")]
        public String PreScriptArguments
        {
            get { return m_preProgramargs; }
            set { m_preProgramargs = value; }
        }

          [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "PostScriptServer")]
        public String PostScriptServer
        {
            get { return m_postHost; }
            set { m_postHost = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "PostScriptCommand")]
        public String PostScriptCommand
        {
            get { return m_postProgrampath; }
            set { m_postProgrampath = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "PostScriptArguments")]
        public String PostScriptArguments
        {
            get { return m_postProgramargs; }
            set { m_postProgramargs = value; }
        }

        /// <summary>
        /// When set, no schedule triggers are added to the operation, so the policy is created
        /// without AddTriggers being called.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Allow defaults")]
        public SwitchParameter AllowDefaults
        {
            get { return m_allowDefaults; }
            set { m_allowDefaults = value; }
        }

        /// <summary>
        /// Must be empty, "true" or "false" in any case; ValidateInput rejects anything else. A
        /// null value converts to false.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Enable Scheduler.")]
        public String EnableScheduler
        {
            get { return m_enableScheduler; }
            set { m_enableScheduler = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "SchedulerJobName")]
        public String SchedulerJobName
        {
            get { return m_schedulerJobName; }
            set { m_schedulerJobName = value; }
        }

        /// <summary>
        /// Keeps the default DateTime value when not supplied. It is passed unchanged to validation
        /// and trigger building.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Date time for the run once scheduler")]
        public DateTime DateTime
        {
            get { return datetime; }
            set { datetime = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Hour")]
        public short Hour
        {
            get { return hour; }
            set { hour = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Minute")]
        public short Minute
        {
            get { return minute; }
            set { minute = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "DaysInterval")]
        public short DaysInterval
        {
            get { return daysinterval; }
            set { daysinterval = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "DaysOfTheWeek")]
        public string DaysOfTheWeek
        {
            get { return daysOfTheWeek; }
            set { daysOfTheWeek = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "MonthofTheYear")]
        public string MonthofTheYear
        {
            get { return monthofTheYear; }
            set { monthofTheYear = value; }
        }

        /// <summary>
        /// Stays null unless supplied, and is passed as is to validation and AddTriggers.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "DaysoftheMonth")]
        public int[] DaysoftheMonth
        {
            get { return daysoftheMonth; }
            set { daysoftheMonth = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Credentails.")]
        [System.Management.Automation.CredentialAttribute()]
        public PSCredential Credentials
        {
            get { return m_credentials; }
            set { m_credentials = value; }
        }

        [Parameter(Mandatory = false)]
        public SwitchParameter SnapVaultEnabled
        {
            get { return snapVaultEnabled; }
            set { snapVaultEnabled = value; }
        }

        [Parameter(Mandatory = false)]
        public string SnapVaultLabel
        {
            get { return snapVaultLabel; }
            set { snapVaultLabel = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Update SnapMirror After backup.")]
        public String UpdateSnapMirrorAfterbackup
        {
            get { return m_updateSnapMirrorAfterbackup; }
            set { m_updateSnapMirrorAfterbackup = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Allow Saved State Backup.")]
        public String AllowSavedStateBackup
        {
            get { return m_allowSavedStateVMBackup; }
            set { m_allowSavedStateVMBackup = value; }
        }

        /// <summary>
        /// Validation runs on the raw backup type before SetbackupType maps it. Any exception from
        /// these steps, including a terminating error raised inside CreatePolicy, lands in the
        /// catch. There it is reissued as one terminating error carrying only the message text.
        /// </summary>
        protected override void ProcessRecord()
        {
            try
            {
                ValidateInput(true);
                SetbackupType();
                CreatePolicy();
             }
            catch (Exception ex )
            {
                LogUtility.WriteLog("Add Policy failed reason = " + ex.Message);
                ThrowTerminatingError(new ErrorRecord(new System.Exception(ex.Message), SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.OPERATION_FAILED), ErrorCategory.OpenError, this));
            }
        }

        /// <summary>
        /// Matching is case-insensitive. For example, "Crash Consistent" becomes the
        /// crash-consistent constant. Any other text, including the constants themselves, is left
        /// unchanged.
        /// </summary>
        private void SetbackupType()
        {
            if (backupType.ToLower() == "applicationconsistent" || backupType.ToLower() == "application consistent")
            {
                backupType = BackupTypes._appconsistent;
            }
            if (backupType.ToLower() == "crashconsistent" || backupType.ToLower() == "crash consistent")
            {
                backupType = BackupTypes._crashconsistent;
            }
        }
     
        /// <summary>
        /// Sets up the shared log instance at verbose level before any later WriteLog call in this
        /// cmdlet.
        /// </summary>
        protected override void BeginProcessing()
        {
            string sFilePath = string.Format(@"SMHVPSSnapIn.log");
            LogUtility logutil = LogUtility.GetUniqueInstance( sFilePath  );
            logutil.ApplogLevel = System.Diagnostics.TraceLevel.Verbose;
            WriteDebug(string.Format("{0} begin processing", this.MyInvocation.MyCommand.Name));
            LogUtility.WriteLog(string.Format("{0} begin processing", this.MyInvocation.MyCommand.Name));
            base.BeginProcessing();
        }
        
        protected override void EndProcessing()
        {
            WriteDebug(string.Format("{0} End processing", this.MyInvocation.MyCommand.Name));
            LogUtility.WriteLog(string.Format("{0} End processing", this.MyInvocation.MyCommand.Name));
            base.EndProcessing();
        }

        /// <summary>
        /// The order matters: the policy must exist before ValidateRetentionType receives it. The
        /// metadata must be filled before the host tags are rewritten. The event must exist before
        /// the delegator starts.
        /// </summary>
        void CreatePolicy()
        {
            LogUtility.WriteLog(string.Format("CreatePolicy Enter"));

            // The dataset name fills both the id and the name fields, so the lookup can match the
            // group by either.
            SmGetProtectionGroupInfoRequest getProtectionGroupInfoRequest = new SmGetProtectionGroupInfoRequest() { ProtectionGroupId = m_datasetName, ProtectionGroupName = m_datasetName };
            SmGetProtectionGroupInfoResponse getProtectionGroupInfoResponse = new SmGetProtectionGroupInfoResponse();
            // Connects to the service on localhost, at the port PortHelper reports for that host.
            SnapManagerServer snapManagerServer = new SnapManagerServer(GaldaLor.SnapManager.PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(GaldaLor.SnapManager.PortConstants.LOCALHOST));

            GaldaLor.SnapManager.ProtectionGroupManagementClient pgMgmt = GaldaLor.SnapManager.ProtectionGroupManagementClientFactory.CreateInstance(snapManagerServer);
            if (pgMgmt != null && pgMgmt.channel != null)
            {
                getProtectionGroupInfoResponse = pgMgmt.channel.GetProtectionGroupInfo(getProtectionGroupInfoRequest);
                m_group = getProtectionGroupInfoResponse.ProtectionGroupInfo;
                // A group with no children holds no virtual machines, so policy creation stops
                // here with a terminating error naming the group.
                if (m_group.Children.Count == 0)    // Not virtual machines
                {
                    string sError = string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_DATASET_NOVM), m_group.Name);
                    LogUtility.WriteLog(sError);
                    ThrowTerminatingError(new ErrorRecord(new System.Exception(sError), SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(MessageConstants.OPERATION_FAILED), ErrorCategory.OpenError, this));
                }
            }
            LogUtility.WriteLog(string.Format("Calling InitializeNewPolicy"));
            InitializeNewPolicy();
            // Runs after InitializeNewPolicy because it is handed the new m_policy together with
            // the group and retention type.
            SMHVHelper.ValidateRetentionType(m_group, m_policy, retentionType, m_datasetName);
            LogUtility.WriteLog(string.Format("Calling InitializeRetention"));
            InitializeRetention(m_policyMetaData);
            LogUtility.WriteLog(string.Format("Calling InitializeProtectionOptions"));
            InitializeProtectionOptions(m_policyMetaData);
            // The operation targets "localhost" and carries the looked-up group, whose policy list
            // now includes the new policy.
            operation = new PolicyMgmtOperation("localhost", m_group);
            operation.Policy = m_policy;
            // InitializeNewPolicy has already replaced a null or empty list with a new one, so
            // this add always has a list to go into.
            m_group.Policies.Add(m_policy);

            if (null != m_group)
            {
                if (null != m_credentials)
                {
                    // The secure password is turned into a string by PasswordEncyrptionHelper for
                    // the scheduler credential record.
                    SchedulerCredententials schedulerCredententials = new SchedulerCredententials(m_credentials.UserName.ToString(), PasswordEncyrptionHelper.SecureStringToString(m_credentials.Password));
                    string key = "localdomain";
                    credentialinfo[key] = schedulerCredententials;
                    operation.SchedulerCredentials = credentialinfo;
                }
                // Convert.ToBoolean maps null to false, so an omitted EnableScheduler submits the
                // operation with the scheduler off.
                operation.SchedulerEnabled = (System.Convert.ToBoolean(m_enableScheduler)) ? true : false;
                // InitializeProtectionOptions stores the all-host tag when no post-script server
                // was given. Here that tag is replaced by an empty string, so the submitted policy
                // carries an empty host instead.
                SmKeyValue item = m_policyMetaData[SmBackupOptionsTags._postScriptHost];
                if (item != null)
                {
                    if (item.Value == SmBackupOptionsTags._allHost)
                    {
                        item.Value = "";
                    }

                }

                // Same rewrite for the pre-script host: the all-host tag becomes an empty string.
                item = m_policyMetaData[SmBackupOptionsTags._preScriptHost];
                if (item != null)
                {
                    if (item.Value == SmBackupOptionsTags._allHost)
                    {
                        item.Value = "";
                    }
                }

                if (!m_allowDefaults)
                {
                    // The operation is passed by reference, so AddTriggers may replace it as well
                    // as add schedule triggers built from the retention type and the timing
                    // fields.
                    PolicyInfo.AddTriggers(retentionType, datetime, hour, minute, daysinterval, daysOfTheWeek, daysoftheMonth, monthofTheYear, ref operation);
                }

                PolicyMgmtDelegator policyMgmtDelegator = new PolicyMgmtDelegator(this, operation);
                // Created unsignalled before Start so the callback always finds an event to set,
                // even if the operation finishes at once.
                manualEvent = new ManualResetEvent(false);
                policyMgmtDelegator.Start();
                // WaitOne has no timeout, so it returns only after a Done or Failed status reaches
                // SetOperationStatus.
                manualEvent.WaitOne();
                // Runs for a failed operation too, since both statuses release the wait. It emits
                // the details of the policy as held in the group.
                WriteObject(PolicyInfo.GetPolicyDetails(m_group, m_policy));
            }
            LogUtility.WriteLog(string.Format("CreatePolicy Exit"));
        }

        /// <summary>
        /// The three string flags are checked case-insensitively against "true" and "false", and an
        /// empty or null value passes. Each failure is logged, then thrown with the property name
        /// placed before the invalid-input message. All remaining rules are left to
        /// SMHVHelper.ValidatePolicyInputs.
        /// </summary>
        private void ValidateInput(bool retentionSpecified)
        {
            if (!string.IsNullOrEmpty(EnableScheduler) && (EnableScheduler.ToLower() != "true") && (EnableScheduler.ToLower() != "false"))
            {
                LogUtility.WriteLog(string.Format("{0}" + SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDINPUT), SMHVHelper.GetPropertyName<String>(() => this.EnableScheduler)));
                throw new System.Exception(string.Format("{0}" + SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDINPUT), SMHVHelper.GetPropertyName<String>(() => this.EnableScheduler)));
            }
            if (!string.IsNullOrEmpty(m_updateSnapMirrorAfterbackup) && (m_updateSnapMirrorAfterbackup.ToLower() != "true") && (m_updateSnapMirrorAfterbackup.ToLower() != "false"))
            {
                LogUtility.WriteLog(string.Format("{0}" + SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDINPUT), SMHVHelper.GetPropertyName<String>(() => this.UpdateSnapMirrorAfterbackup)));
                throw new System.Exception(string.Format("{0}" + SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDINPUT), SMHVHelper.GetPropertyName<String>(() => this.UpdateSnapMirrorAfterbackup)));
            }
            if (!string.IsNullOrEmpty(m_allowSavedStateVMBackup) && (m_allowSavedStateVMBackup.ToLower() != "true") && (m_allowSavedStateVMBackup.ToLower() != "false"))
            {
                LogUtility.WriteLog(string.Format("{0}" + SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDINPUT), SMHVHelper.GetPropertyName<String>(() => this.AllowSavedStateBackup)));
                throw new System.Exception(string.Format("{0}" + SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDINPUT), SMHVHelper.GetPropertyName<String>(() => this.AllowSavedStateBackup)));
            }
            // SnapVault needs a label; a whitespace-only label passes this check but is trimmed to
            // empty when stored.
            if (this.snapVaultEnabled && string.IsNullOrEmpty(this.snapVaultLabel))
            {
                LogUtility.WriteLog(string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_DATASET_SNAPVAULTLABEL)));
                throw new System.Exception(string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_DATASET_SNAPVAULTLABEL)));
            }
            SMHVHelper.ValidatePolicyInputs(this.backupType, this.m_inexcess, this.m_olderThan, this.m_allowDefaults, retentionSpecified, this.retentionType,
                this.datetime, this.hour, this.minute, this.daysinterval, this.daysOfTheWeek, this.daysoftheMonth, this.monthofTheYear,
                this.m_enableScheduler, this.m_schedulerJobName, this.m_credentials, this.m_datasetName, this.m_policyName, false);
        }

        /// <summary>
        /// Each flag is written as the string "true" or "false", never left absent. Host keys
        /// default to the all-host tag. Script commands and arguments are written even when null.
        /// </summary>
        private void InitializeProtectionOptions(SmMetadata metadata)
        {
            if (System.Convert.ToBoolean(m_updateSnapMirrorAfterbackup))
            {
                LogUtility.WriteLog("UpdateSnapMirror after backup is true");
                //for new style policy
                metadata[SmBackupOptionsTags._replication, Types._str] = "true";

            }
            else
            {
                LogUtility.WriteLog("UpdateSnapMirror after backup is false");
                metadata[SmBackupOptionsTags._replication, Types._str] = "false";
            }
            if (System.Convert.ToBoolean(m_allowSavedStateVMBackup))
            {
                LogUtility.WriteLog("allow_savedstate_backup is true");
                metadata[SmBackupOptionsTags._allow_savedstate_backup, Types._str] = "true";

            }
            else
            {
                LogUtility.WriteLog("allow_savedstate_backup is false");
                metadata[SmBackupOptionsTags._allow_savedstate_backup, Types._str] = "false";
            }
            if (!string.IsNullOrEmpty(m_preHost))
            {
                LogUtility.WriteLog("PreScript Host = " + m_preHost);
                metadata[SmBackupOptionsTags._preScriptHost, Types._str] = m_preHost;
            }
            else
            {
                LogUtility.WriteLog("PreScript Host = " + SmBackupOptionsTags._allHost);
                metadata[SmBackupOptionsTags._preScriptHost, Types._str] = SmBackupOptionsTags._allHost;
            }
            if (!string.IsNullOrEmpty(m_postHost))
            {
                LogUtility.WriteLog("Post Script Host = " + m_postHost);
                metadata[SmBackupOptionsTags._postScriptHost, Types._str] = m_postHost;
            }
            else
            {
                LogUtility.WriteLog("Post Script Host = " + SmBackupOptionsTags._allHost);
                metadata[SmBackupOptionsTags._postScriptHost, Types._str] = SmBackupOptionsTags._allHost;
            }
            // Written unconditionally, so a policy without scripts still carries these keys with
            // null values.
            metadata[SmBackupOptionsTags._runPostCmd, Types._str] = m_postProgrampath;
            metadata[SmBackupOptionsTags._runPreCmd, Types._str] = m_preProgrampath;
            metadata[SmBackupOptionsTags._pre_args, Types._str] = m_preProgramargs;
            metadata[SmBackupOptionsTags._post_args, Types._str] = m_postProgramargs;
            if (this.snapVaultEnabled)
            {
                LogUtility.WriteLog("SnapVault after backup is true  ");
                metadata[SmBackupOptionsTags._replication_snapvault, Types._str] = "true";
            }
            else
            {
                LogUtility.WriteLog("SnapVault after backup is false");
                metadata[SmBackupOptionsTags._replication_snapvault, Types._str] = "false";
            }
            // The label key is written only when a label exists; SnapVault can be off while a
            // label is still stored.
            if (!string.IsNullOrEmpty(this.snapVaultLabel))
            {
                LogUtility.WriteLog("SnapVault lable =  " + this.snapVaultLabel.ToString().Trim());
                metadata[SmBackupMetadata.snapvault_Label, Types._str] = this.snapVaultLabel.ToString().Trim();
            }
        }

        /// <summary>
        /// Writes at most one retention amount. For example, with InExcess "5" and OlderThan "7",
        /// the in-excess key becomes "5" and any older-than key is removed. With "Unlimited",
        /// retention is switched off and neither amount is written.
        /// </summary>
        public void InitializeRetention(SmMetadata metadata)
        {
            String retentionAmount;
            if (retentionType != "Unlimited")
            {
                SmRetentionHelper.SetRetention(metadata, true);
                if (!string.IsNullOrEmpty(m_inexcess))
                {
                    retentionAmount = m_inexcess;
                    metadata[SmRetentionConstants._inexcess, GaldaLor.SnapManager.Types._str] = retentionAmount;
                    // Removing the opposite key keeps only one retention rule in the metadata,
                    // even if it was set before.
                    SmKeyValue keyValueOlderThan = metadata[SmRetentionConstants._olderthan];

                    if (keyValueOlderThan != null)
                    {
                        metadata.Data.Data.Remove(keyValueOlderThan);
                    }
                }
                else if (!string.IsNullOrEmpty(m_olderThan))
                {
                    retentionAmount = m_olderThan;
                    metadata[SmRetentionConstants._olderthan, GaldaLor.SnapManager.Types._str] = retentionAmount;
                    SmKeyValue keyValueInExcess = metadata[SmRetentionConstants._inexcess];
                    if (keyValueInExcess != null)
                    {
                        metadata.Data.Data.Remove(keyValueInExcess);
                    }
                }
            }
            else
            {
                SmRetentionHelper.SetRetention(metadata, false);
            }

            // The retention type itself, such as "Daily", is always stored as the backup
            // identification tag, whatever branch ran above.
            retentionAmount = retentionType;
            metadata[SmBackupOptionsTags._backupIdentificationTag, GaldaLor.SnapManager.Types._str] = retentionAmount;
        }

        /// <summary>
        /// Builds the policy from the cmdlet fields and takes its properties from
        /// m_policyMetaData.Data. It must run before InitializeRetention and
        /// InitializeProtectionOptions fill that metadata for submission.
        /// </summary>
        void InitializeNewPolicy()
        {
            if (m_group.Policies == null || m_group.Policies.Count == 0)
            {
                m_group.Policies = new List<SmPolicy>();
            }
            m_policy = new SmPolicy();
            m_policy.Schedule = new SmSchedule();
            m_policy.PolicyProperties = m_policyMetaData.Data;
            m_policy.Id = System.Guid.NewGuid().ToString();
            m_policy.Name = m_policyName;
            m_policy.Description = m_description;

            // The task name is set only when the scheduler is on and a job name was given;
            // otherwise the schedule keeps its default.
            if ((System.Convert.ToBoolean(m_enableScheduler) == true) && (!string.IsNullOrEmpty(m_schedulerJobName)))
            {
                m_policy.Schedule.TaskName = m_schedulerJobName;
            }
            // Wraps the metadata's key list to write the backup type, which SetbackupType has
            // already normalized by this point.
            SmOperationData o = new SmOperationData(m_policyMetaData.Data.Data);
            o[SmBackupMetadata.BackupType, Types._str] = backupType;
        }
        #region "Callbacks"
        /// <summary>
        /// Only a PolicyMgmtOperation reaching Done or Failed releases the wait in CreatePolicy.
        /// Every other status or operation type is ignored.
        /// </summary>
        public void SetOperationStatus(SMOperation operation)
        {
            if (operation is PolicyMgmtOperation)
            {
                switch (operation.OperationStatus)
                {
                    case SMOperationStatus.OperationFailed:
                    case SMOperationStatus.OperationDone:
                        manualEvent.Set();
                        return;
                }
            }
        }

        /// <summary>
        /// Structured event messages are not shown or logged by this cmdlet.
        /// </summary>
        public void CallbackMessage(SMOperation operation, SmEventMessage eventMessage)
        {
        }

        /// <summary>
        /// For script validation messages, the calling thread pauses one second; other operations
        /// pass straight through.
        /// </summary>
        public void CallbackMessage(SMOperation operation, string sMachineName, string sMessage)
        {
            if (operation is ScriptValidateOperation)
            {
                Thread.Sleep(1000);
            }
        }
        #endregion
        /// <summary>
        /// Progress nodes are not displayed by this cmdlet, so both hooks do nothing.
        /// </summary>
        public void RemoveProgressNode(SMOperation op)
        {
        }

        public void AddProgressNode(SMOperation op)
        {
        }
    }
}
