/*
 * Implements a PowerShell cmdlet that changes an existing backup policy of a dataset through the
 * SnapManager service on the local machine. ProcessRecord validates the raw parameters, normalizes
 * the backup type and then calls ModifyPolicy. ModifyPolicy fetches the protection group, picks
 * the policy by name and overlays only the supplied parameters onto the policy's stored
 * properties, so omitted parameters keep their stored values. InitializePolicy must run first
 * because it points m_policyMetaData at the policy's properties, which the retention and
 * protection-option steps then write into. The edited policy is sent as a PolicyMgmtOperation on a
 * PolicyMgmtDelegator, and the cmdlet blocks on manualEvent until SetOperationStatus reports a
 * terminal status, then writes the policy details.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Management.Automation;
using GaldaLor.SnapManager;
using System.Diagnostics;
using System.Threading;
using SnapMgrCoreResource;
using SnapMgrCore;
using SnapMgrCoreClient;

namespace SmhvPSSnapin
{
    /// <summary>
    /// Besides being a cmdlet, the class is the callback target handed to PolicyMgmtDelegator,
    /// which reports status and messages through the INonQueueOperation methods at the end of the
    /// class.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "SMHVPolicy", SupportsShouldProcess = true)]
    public class SMHVModifyPolicy : PSCmdlet, INonQueueOperation
    {
        #region command_params
        private string policyName;
        private string datasetName;
        private string description;
        private string backupType;
        private string retentionType;
        private string inExcess;
        private string olderThan;
        /// <summary>
        /// Kept as a string so three cases can be told apart: omitted or empty (keep the stored
        /// schedule), or "true"/"false" in any case, which ValidateInput enforces.
        /// </summary>
        private string enableScheduler;
        /// <summary>
        /// Holds default(DateTime), that is DateTime.MinValue, when the parameter is not supplied;
        /// it is passed to validation and trigger building as is.
        /// </summary>
        private DateTime datetime;
        /// <summary>
        /// After InitializePolicy its Data is the policy's PolicyProperties, and every later
        /// retention and option write goes through this wrapper.
        /// </summary>
        private SmMetadata m_policyMetaData = new SmMetadata();
        /// <summary>
        /// Same three-state string convention as enableScheduler: empty keeps the stored
        /// replication value.
        /// </summary>
        private string updateSnapMirrorAfterbackup;
        private string allowSavedStateVMBackup;
        private string preHost;
        /// <summary>
        /// Keyed by host; ModifyPolicy only ever writes one entry, under the fixed key
        /// "localdomain".
        /// </summary>
        private Dictionary<string, SchedulerCredententials> credentialinfo = new Dictionary<string, SchedulerCredententials>();
        private PSCredential credentials;

        private SmPolicy m_policy;
        SmMgmtGroup m_group;
        PolicyMgmtOperation operation;
        /// <summary>
        /// Created anew in each ModifyPolicy call before the delegator starts, and set from
        /// SetOperationStatus when the operation ends.
        /// </summary>
        ManualResetEvent manualEvent;
        bool allowDefaults;

        private string preProgrampath;
        private string preProgramargs;
        private bool disablePreProgramScript;
        private bool disablePostProgramScript;
        private string postHost;
        private string postProgrampath;
        private string postProgramargs;
        private string daysOfTheWeek;
        private string monthofTheYear;
        private int[] daysoftheMonth;

        /// <summary>
        /// -1 is the value of hour, minute and daysinterval when their parameters are not supplied;
        /// these values go unchanged to ValidatePolicyInputs and PolicyInfo.AddTriggers.
        /// </summary>
        short hour = -1;
        short minute = -1;
        short daysinterval = -1;

        bool snapVaultEnabled;
        private string schedulerJobName;
        string snapVaultLabel;

        [Parameter(Mandatory = true, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Policy Name ")]
        public string PolicyName
        {
            get { return policyName; }
            set { policyName = value; }
        }
        [Parameter(Mandatory = true, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "DataSet Name")]
        public string DatasetName
        {
            get { return datasetName; }
            set { datasetName = value; }
        }
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Description about the policy")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// An empty value keeps the stored type; only the exact, case-sensitive "Unlimited"
        /// switches retention off in InitializeRetention, and any other value is first checked by
        /// SMHVHelper.ValidateRetentionType.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Retention type.  [default: Hourly ] [ Possible Values: Hourly, Daily,Weekly, Monthly, Unlimited]")]
        public string RetentionType
        {
            get { return retentionType; }
            set { retentionType = value; }
        }
        /// <summary>
        /// Free text here; SetbackupType maps the two spellings of each consistency type onto the
        /// BackupTypes constants before it is stored.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Type of backup.")]
        public string BackupType
        {
            get { return backupType; }
            set { backupType = value; }
        }
        /// <summary>
        /// When both this and DeleteBackupOlderThan are given, this one wins and the stored
        /// older-than limit is removed.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Backup in inexcess of days.")]
        public string DeleteBackupInExcess
        {
            get { return inExcess; }
            set { inExcess = value; }
        }
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Backup of older than days.")]
        public string DeleteBackupOlderThan
        {
            get { return olderThan; }
            set { olderThan = value; }
        }
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "PreScriptServer")]
        public string PreScriptServer
        {
            get { return preHost; }
            set { preHost = value; }
        }
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "PreScriptCommand")]
        public string PreScriptCommand
        {
            get { return preProgrampath; }
            set { preProgrampath = value; }
        }
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "PreScriptArguments")]
        public string PreScriptArguments
        {
            get { return preProgramargs; }
            set { preProgramargs = value; }
        }
        /// <summary>
        /// Only takes effect when PreScriptServer is empty; it stores the all-hosts tag, which
        /// ModifyPolicy then blanks.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "DisablePreProgramScript")]
        public SwitchParameter DisablePreProgramScript
        {
            get { return disablePreProgramScript; }
            set { disablePreProgramScript = value; }
        }
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "DisablePostProgramScript")]
        public SwitchParameter DisablePostProgramScript
        {
            get { return disablePostProgramScript; }
            set { disablePostProgramScript = value; }
        }
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "PostScriptServer")]
        public string PostScriptServer
        {
            get { return postHost; }
            set { postHost = value; }
        }
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "PostScriptCommand")]
        public string PostScriptCommand
        {
            get { return postProgrampath; }
            set { postProgrampath = value; }
        }
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "PostScriptArguments")]
        public string PostScriptArguments
        {
            get { return postProgramargs; }
            set { postProgramargs = value; }
        }
        /// <summary>
        /// When set, PolicyInfo.AddTriggers is skipped even if EnableScheduler is "true".
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Allow defaults")]
        public SwitchParameter AllowDefaults
        {
            get { return allowDefaults; }
            set { allowDefaults = value; }
        }
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "EnableScheduler.")]
        public string EnableScheduler
        {
            get { return enableScheduler; }
            set { enableScheduler = value; }
        }
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "SchedulerJobName")]
        public string SchedulerJobName
        {
            get { return schedulerJobName; }
            set { schedulerJobName = value; }
        }
        /// <summary>
        /// Consumed only by validation and PolicyInfo.AddTriggers; see datetime for the unset
        /// value.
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
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "DaysoftheMonth")]
        public int[] DaysoftheMonth
        {
            get { return daysoftheMonth; }
            set { daysoftheMonth = value; }
        }

        /// <summary>
        /// The password is turned back into a plain string and handed to the operation as scheduler
        /// credentials.
        /// </summary>
        [Credential()]
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Credentails.")]
        public PSCredential Credentials
        {
            get { return credentials; }
            set { credentials = value; }
        }
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Enable Update SnapMirror After backup.")]
        public string UpdateSnapMirrorAfterbackup
        {
            get { return updateSnapMirrorAfterbackup; }
            set { updateSnapMirrorAfterbackup = value; }
        }
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Enable Allow Saved State Backup.")]
        public string AllowSavedStateBackup
        {
            get { return allowSavedStateVMBackup; }
            set { allowSavedStateVMBackup = value; }
        }
        /// <summary>
        /// Requires SnapVaultLabel; ValidateInput rejects the switch without a label.
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter SnapVaultEnabled
        {
            get { return snapVaultEnabled; }
            set { snapVaultEnabled = value; }
        }
        /// <summary>
        /// Trimmed before it is stored in the policy metadata.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string SnapVaultLabel
        {
            get { return snapVaultLabel; }
            set { snapVaultLabel = value; }
        }
        #endregion

        /// <summary>
        /// Any exception from validation or from the modification is logged and re-raised as a
        /// terminating error carrying only its message.
        /// </summary>
        protected override void ProcessRecord()
        {
            try
            {
                // The flag tells ValidatePolicyInputs whether RetentionType was supplied at all,
                // as opposed to left null or empty.
                ValidateInput(!string.IsNullOrEmpty(retentionType));
                SetbackupType();
                ModifyPolicy();
            }
            catch (Exception exc)
            {
                LogUtility.WriteLog("Modify Policy failed reason = " + exc.Message);
                ThrowTerminatingError(new ErrorRecord(new Exception(exc.Message),
                       SnapMgrResourceAccessor.GetString(MessageConstants.OPERATION_FAILED), ErrorCategory.InvalidOperation, this));
            }
        }

        /// <summary>
        /// Sets up the shared log at verbose level before any other LogUtility.WriteLog call in
        /// this cmdlet runs.
        /// </summary>
        protected override void BeginProcessing()
        {
            string logfilename = string.Format("SMHVPSSnapIn.log");
            LogUtility util = LogUtility.GetUniqueInstance(logfilename);
            util.ApplogLevel = TraceLevel.Verbose;
            LogUtility.WriteLog(string.Format("{0} begin processing", MyInvocation.MyCommand.Name));
            WriteDebug(string.Format("{0} begin processing", MyInvocation.MyCommand.Name));
            base.BeginProcessing();
        }
        protected override void EndProcessing()
        {
            WriteDebug(string.Format("{0} begin processing", MyInvocation.MyCommand.Name));
            LogUtility.WriteLog(string.Format("{0} begin processing", MyInvocation.MyCommand.Name));
            base.EndProcessing();
        }

        /// <summary>
        /// Maps the user-facing names onto the stored constants, ignoring case. For example
        /// "Application Consistent" becomes BackupTypes._appconsistent and "CRASHCONSISTENT"
        /// becomes BackupTypes._crashconsistent; any other value, or null, passes through
        /// unchanged.
        /// </summary>
        private void SetbackupType()
        {
            if (backupType != null)
            {
                if (backupType.ToLower() == "applicationconsistent" || backupType.ToLower() == "application consistent")
                {
                    backupType = BackupTypes._appconsistent;
                }
            }
            if (backupType != null)
            {
                if (backupType.ToLower() == "crashconsistent" || backupType.ToLower() == "crash consistent")
                {
                    backupType = BackupTypes._crashconsistent;
                }
            }
        }

        /// <summary>
        /// Loads the group and its policy, applies the parameters, queues the old scheduled jobs
        /// for deletion, and then runs the modification synchronously by waiting on manualEvent.
        /// </summary>
        private void ModifyPolicy()
        {
            SmGetProtectionGroupInfoRequest protectionGroupInfoRequest = new SmGetProtectionGroupInfoRequest();
            SmGetProtectionGroupInfoResponse protectionGroupInfoResponse = new SmGetProtectionGroupInfoResponse();
            // The lookup request carries the dataset name in both the id and the name field.
            protectionGroupInfoRequest.ProtectionGroupId = datasetName;
            protectionGroupInfoRequest.ProtectionGroupName = datasetName;

            // Connects to the SnapManager service on localhost, at the port that PortHelper
            // reports for it.
            SnapManagerServer server = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
            ProtectionGroupManagementClient client = ProtectionGroupManagementClientFactory.CreateInstance(server);

            if (client != null && client.channel != null)
            {
                protectionGroupInfoResponse = client.channel.GetProtectionGroupInfo(protectionGroupInfoRequest);
                m_group = protectionGroupInfoResponse.ProtectionGroupInfo;
                // A dataset with no child objects is rejected before any policy is touched.
                if (m_group.Children.Count == 0)
                {
                    string msg = string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_DATASET_NOVM), m_group.Name);
                    LogUtility.WriteLog(msg);
                    ThrowTerminatingError(new ErrorRecord(new Exception(msg),
                        SnapMgrResourceAccessor.GetString(MessageConstants.OPERATION_FAILED), ErrorCategory.InvalidOperation, this));
                }

                // The policy is selected from the group's policies by name; when none matches, the
                // cmdlet ends with the no-policy message.
                m_policy = SMHVHelper.GetSelectedPolicy(m_group, policyName);

                if (m_policy == null)
                {
                    string msg = string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_DATASET_NOPOLICY), policyName, datasetName);
                    LogUtility.WriteLog(msg);
                    ThrowTerminatingError(new ErrorRecord(new Exception(msg),
                        SnapMgrResourceAccessor.GetString(MessageConstants.OPERATION_FAILED), ErrorCategory.InvalidOperation, this));
                }
            }

            // The retention type is checked against the group and policy only when one was
            // supplied.
            if (!string.IsNullOrEmpty(retentionType))
            {
                SMHVHelper.ValidateRetentionType(m_group, m_policy, retentionType, datasetName);
            }
            // Order matters: InitializePolicy binds m_policyMetaData to the policy's properties,
            // and the two calls after it write into that binding.
            InitializePolicy();
            InitializeRetention(m_policyMetaData);
            InitializeProtectionOptions(m_policyMetaData);

            operation = new PolicyMgmtOperation("localhost", m_group);    
            operation.Policy = m_policy;

            if (m_group != null)
            {
                // Without credentials the operation keeps whatever scheduler credentials it
                // already has.
                if (credentials != null)
                {
                    SchedulerCredententials scheduleobj = new SchedulerCredententials(credentials.UserName.ToString(), PasswordEncyrptionHelper.SecureStringToString(credentials.Password));
                    string host = "localdomain";
                    credentialinfo[host] = scheduleobj;
                    operation.SchedulerCredentials = credentialinfo;
                }

                // The scheduler is turned on in two cases: EnableScheduler omitted while the
                // policy already has a scheduled task name, or EnableScheduler parsed as true. For
                // example, "false" never sets it, and omitting the parameter on a policy without a
                // task leaves it off.
                if ((string.IsNullOrEmpty(enableScheduler) && m_policy != null && m_policy.Schedule != null && !String.IsNullOrEmpty(m_policy.Schedule.TaskName)) || Convert.ToBoolean(enableScheduler))
                {
                    operation.SchedulerEnabled = true;
                }

                // InitializeProtectionOptions stores the all-hosts tag when a disable switch is
                // used; it is replaced here by an empty host before the operation is sent, so the
                // script host is cleared.
                SmKeyValue ScriptMachinePostMetadata = m_policyMetaData[SmBackupOptionsTags._postScriptHost];
                if (ScriptMachinePostMetadata != null)
                {
                    if (ScriptMachinePostMetadata.Value == SmBackupOptionsTags._allHost)
                    {
                        ScriptMachinePostMetadata.Value = "";
                    }
                }
                SmKeyValue ScriptMachinePreMetadata = m_policyMetaData[SmBackupOptionsTags._preScriptHost];
                if (ScriptMachinePreMetadata != null)
                {
                    if (ScriptMachinePreMetadata.Value == SmBackupOptionsTags._allHost)
                    {
                        ScriptMachinePreMetadata.Value = "";
                    }
                }

                // Triggers are rebuilt from the time parameters only when EnableScheduler is true
                // and AllowDefaults is not set; otherwise the operation keeps the policy's
                // existing triggers.
                if (Convert.ToBoolean(enableScheduler) && !this.allowDefaults)
                {
                    PolicyInfo.AddTriggers(retentionType,datetime,hour,minute,daysinterval,daysOfTheWeek,daysoftheMonth,monthofTheYear,ref operation);
                }

                operation.OperationMode = enumProtectionGroupOperation.PolicyModifyOperation;
                // The delegator gets this cmdlet so that it can call SetOperationStatus and the
                // message callbacks.
                PolicyMgmtDelegator policyThread = new PolicyMgmtDelegator(this, operation);
                // The event must exist before policyThread.Start, because SetOperationStatus sets
                // it from the delegator's side.
                manualEvent = new ManualResetEvent(false);

                //Delete the old sceduled job.
                if (!string.IsNullOrEmpty(enableScheduler) && enableScheduler.ToLower() == "true")
                {
                    // Each child of the group that has a host name gets a delete request for the
                    // policy's current scheduled task, before the modified policy is applied.
                    foreach (SmObject host in m_group.Children)
                    {
                        SmDeleteScheduleJobRequest deletejobrequest = new SmDeleteScheduleJobRequest();
                        deletejobrequest.Host = host;
                        deletejobrequest.Schedule = m_policy.Schedule;
                        if (deletejobrequest.Schedule != null && !String.IsNullOrEmpty(deletejobrequest.Schedule.TaskName) && !String.IsNullOrEmpty(deletejobrequest.Host.Name))
                        {
                            SmScheduleJobManager job = new SmScheduleJobManager();  
                            job.DeleteJob(deletejobrequest);
                        }
                    }
                }

                policyThread.Start();
                // Blocks until SetOperationStatus sees the policy operation done, aborted or failed.
                manualEvent.WaitOne();

                // Written after the wait whatever the final status was (done, aborted or failed),
                // from the in-memory group and policy.
                WriteObject(PolicyInfo.GetPolicyDetails(m_group, m_policy));

            }
        }

        /// <summary>
        /// Checks the string flags and the SnapVault pair locally, then passes every scheduling and
        /// retention parameter to SMHVHelper.ValidatePolicyInputs.
        /// </summary>
        private void ValidateInput(bool retentionSpecified)
        {
            // An empty flag means keep the stored value, so only a non-empty value other than
            // "true" or "false" (any case) is rejected, and the message ends with the property
            // name.
            if (!string.IsNullOrEmpty(enableScheduler) && enableScheduler.ToLower() != "true" && enableScheduler.ToLower() != "false")
            {
                throw new Exception(string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDINPUT) + "{0}", SMHVHelper.GetPropertyName(() => EnableScheduler)));
            }

            if (!string.IsNullOrEmpty(updateSnapMirrorAfterbackup) && updateSnapMirrorAfterbackup.ToLower() != "true" && updateSnapMirrorAfterbackup.ToLower() != "false")
            {
                throw new Exception(string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDINPUT) + "{0}", SMHVHelper.GetPropertyName(() => UpdateSnapMirrorAfterbackup)));
            }

            if (!string.IsNullOrEmpty(allowSavedStateVMBackup) && allowSavedStateVMBackup.ToLower() != "true" && allowSavedStateVMBackup.ToLower() != "false")
            {
                throw new Exception(string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDINPUT) + "{0}", SMHVHelper.GetPropertyName(() => AllowSavedStateBackup)));
            }

            if (snapVaultEnabled && string.IsNullOrEmpty(snapVaultLabel))
            {
                throw new Exception(string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_DATASET_SNAPVAULTLABEL)));
            }

            SMHVHelper.ValidatePolicyInputs(backupType,
                     inExcess,
                     olderThan,
                     allowDefaults,
                     retentionSpecified,
                     retentionType,
                     datetime,
                     hour,
                     minute,
                     daysinterval,
                     daysOfTheWeek,
                     daysoftheMonth, 
                     monthofTheYear,
                     enableScheduler,
                     schedulerJobName,
                     credentials,
                     datasetName,
                     policyName,
                     true);
        }

        /// <summary>
        /// Merges the protection options into the metadata. A flag left empty is read from the
        /// metadata and written back, so the stored value survives and the field then holds it.
        /// </summary>
        public void InitializeProtectionOptions(SmMetadata metadata)
        {
            if (string.IsNullOrEmpty(updateSnapMirrorAfterbackup))
            {
                updateSnapMirrorAfterbackup = metadata[SmBackupOptionsTags._replication, Types._str];
            }
            metadata[SmBackupOptionsTags._replication, Types._str] = updateSnapMirrorAfterbackup;

            if (string.IsNullOrEmpty(allowSavedStateVMBackup))
            {
                allowSavedStateVMBackup = metadata[SmBackupOptionsTags._allow_savedstate_backup, Types._str];
            }
            metadata[SmBackupOptionsTags._allow_savedstate_backup, Types._str] = allowSavedStateVMBackup;

            // An explicit script server takes precedence over the disable switch. For example,
            // PreScriptServer "" with DisablePreProgramScript stores the all-hosts tag, which
            // ModifyPolicy later blanks.
            if (!string.IsNullOrEmpty(preHost))
            {
                metadata[SmBackupOptionsTags._preScriptHost, Types._str] = preHost;
            }
            else if (disablePreProgramScript)
            {
                metadata[SmBackupOptionsTags._preScriptHost, Types._str] = SmBackupOptionsTags._allHost;
            }

            if (!string.IsNullOrEmpty(postHost))
            {
                metadata[SmBackupOptionsTags._postScriptHost, Types._str] = postHost;
            }
            else if (disablePostProgramScript)
            {
                metadata[SmBackupOptionsTags._postScriptHost, Types._str] = SmBackupOptionsTags._allHost;
            }
            // Commands and arguments are written only when non-empty, so an empty string never
            // overwrites a stored command or argument.
            if (!string.IsNullOrEmpty(postProgrampath))
            {
                metadata[SmBackupOptionsTags._runPostCmd, Types._str] = postProgrampath;
            }

            if (!string.IsNullOrEmpty(preProgrampath))
            {
                metadata[SmBackupOptionsTags._runPreCmd, Types._str] = preProgrampath;
            }

            if (!string.IsNullOrEmpty(preProgramargs))
            {
                metadata[SmBackupOptionsTags._pre_args, Types._str] = preProgramargs;
            }

            if (!string.IsNullOrEmpty(postProgramargs))
            {
                metadata[SmBackupOptionsTags._post_args, Types._str] = postProgramargs;
            }
            // Omitting the switch leaves any stored SnapVault setting and label as they are.
            if (snapVaultEnabled)
            {
                metadata[SmBackupOptionsTags._replication_snapvault, Types._str] = "true";
                metadata[SmBackupMetadata.snapvault_Label, Types._str] = snapVaultLabel.Trim();
            }
        }

        /// <summary>
        /// Updates the retention settings in the metadata. Retention is turned on, a single limit
        /// is kept, and the retention type is written as the identification tag.
        /// </summary>
        public void InitializeRetention(SmMetadata metadata)
        {
            string val;
            // Anything other than the exact, case-sensitive "Unlimited" turns retention on; an
            // omitted RetentionType does so only when a retention limit is given.
            if (retentionType != "Unlimited")
            {
                // For example, with no RetentionType and DeleteBackupOlderThan "30", retention is
                // switched on, the older-than limit becomes 30 and any stored in-excess limit is
                // removed.
                if (!string.IsNullOrEmpty(retentionType) || !string.IsNullOrEmpty(inExcess) || !string.IsNullOrEmpty(olderThan))
                {
                    SmRetentionHelper.SetRetention(metadata, true);
                }
                // In-excess wins over older-than; the other key is removed so that only one limit
                // is stored. With both "7" and "30" given, in-excess becomes 7 and 30 is ignored.
                if (!string.IsNullOrEmpty(inExcess))
                {
                    val = inExcess;
                    LogUtility.WriteLog("Retention in excess - value " + val);
                    metadata[SmRetentionConstants._inexcess, Types._str] = val;
                    SmKeyValue attr = metadata[SmRetentionConstants._olderthan];
                    if (attr != null)
                    {
                        metadata.Data.Data.Remove(attr);
                    }
                }
                else if (!string.IsNullOrEmpty(olderThan))
                {
                    val = olderThan;
                    LogUtility.WriteLog("Retention older than - value " + val);
                    metadata[SmRetentionConstants._olderthan, Types._str] = val;
                    SmKeyValue attr = metadata[SmRetentionConstants._inexcess];
                    if (attr != null)
                    {
                        metadata.Data.Data.Remove(attr);
                    }
                }
            }
            else
            {
                // Switching retention off leaves any stored in-excess or older-than values in
                // place.
                SmRetentionHelper.SetRetention(metadata, false);
            }
            // Written for any supplied type, "Unlimited" included.
            if (!string.IsNullOrEmpty(retentionType))
            {
                val = retentionType;
                LogUtility.WriteLog("Retention Type - value " + val);
                metadata[SmBackupOptionsTags._backupIdentificationTag, Types._str] = val;
            }
        }
       
        /// <summary>
        /// Makes sure the group has a policy list, applies the description, binds the metadata
        /// wrapper to the policy's properties, and stores the backup type.
        /// </summary>
        private void InitializePolicy()
        {
            if (m_group.Policies == null || m_group.Policies.Count == 0)
            {
                m_group.Policies = new List<SmPolicy>();
            }

            // A null or empty description leaves the stored description unchanged.
            if (!string.IsNullOrEmpty(description))
            {
                m_policy.Description = description;
            }

            m_policyMetaData.Data = m_policy.PolicyProperties;
            if (!string.IsNullOrEmpty(backupType))
            {
                // The backup type is written through a second wrapper over the same Data.Data
                // collection that m_policyMetaData uses.
                SmOperationData op = new SmOperationData(m_policyMetaData.Data.Data);
                op[SmBackupMetadata.BackupType, Types._str] = backupType;
            }
        }

        public delegate void SetOperationStatusDelegate(SMOperation operation);

        /// <summary>
        /// Only a PolicyMgmtOperation that has reached done, aborted or failed releases the wait in
        /// ModifyPolicy; every other status update is ignored.
        /// </summary>
        public void SetOperationStatus(SMOperation operation)
        {
            if (operation is PolicyMgmtOperation)
            {
                if (operation.OperationStatus == SMOperationStatus.OperationDone
                    || operation.OperationStatus == SMOperationStatus.OperationAborted
                    || operation.OperationStatus == SMOperationStatus.OperationFailed)
                {
                    manualEvent.Set();
                }
            }
        }

        public delegate void CallbackMessageDelegate(SMOperation operation, string sMachineName, string sMessage);

        /// <summary>
        /// Callback Message Event Handler Method
        /// </summary>
        /// <param name="operation"></param>
        public void CallbackMessage(SMOperation operation, SmEventMessage eventMessage)
        {
        }

        /// <summary>
        /// Text messages are not shown to the user; for a script validation operation the callback
        /// only pauses for one second.
        /// </summary>
        public void CallbackMessage(SMOperation operation, string sMachineName, string sMessage)
        {
            if (operation is ScriptValidateOperation)
            {
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// No progress display is kept, so progress node requests from the delegator are ignored.
        /// </summary>
        public void RemoveProgressNode(SMOperation op)
        {
        }

        public void AddProgressNode(SMOperation op)
        {
        }
    }
}
