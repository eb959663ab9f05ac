/*
 * Runs a PowerShell command that starts a backup of one resource group (dataset) on a SnapManager
 * server and reports its progress. BeginProcessing prepares the log and the host subscription
 * tracker. ProcessRecord then calls ValidateInput, which checks the parameters and fills the
 * shared fields SmMgmtGroup2find, selectedTask and WarningMsg; after a ShouldProcess confirmation
 * it calls InvokeNewBackup. InvokeNewBackup builds the operation metadata from those fields and
 * starts the backup and the progress processing. The operation calls back through CallbackMessage
 * and SetOperationStatus, which update pData and signal processdata. InvokeNewBackup's result is
 * read from pData.StatusOK, so ValidateInput must succeed before InvokeNewBackup runs.
 */
using System;
using System.Globalization;
using System.Management.Automation;
using System.Collections.Generic;
using GaldaLor.SnapManager;
using SnapMgrCoreClient;
using System.Diagnostics;
using System.Net;
using SnapMgrCoreResource;

namespace SmhvPSSnapin
{
    /// <summary>
    /// SupportsShouldProcess lets PowerShell offer -WhatIf and -Confirm for this cmdlet;
    /// ProcessRecord honours them through ShouldProcess before any backup is started.
    /// </summary>
    [System.Management.Automation.CmdletAttribute("New", "Backup", SupportsShouldProcess = true)]

    public class SMHVNewBackup : Cmdlet, IDisposable, INonQueueOperation
    {
        /// <summary>
        /// Set on each InvokeNewBackup call to "BackupCreateOperation" plus a new GUID, so every
        /// invocation gets its own operation name.
        /// </summary>
        string backupoperationname;
        /// <summary>
        /// Created in InvokeNewBackup just before the backup starts; the callbacks call SetEvent on
        /// it whenever pData changes.
        /// </summary>
        ProcessProgressData processdata;        
        #region input variables
        /// <summary>
        /// Starts empty; ValidateInput replaces an empty value with the local machine's DNS host
        /// name.
        /// </summary>
        string server = string.Empty;
        /// <summary>
        /// Matched case-insensitively against both the name and the Id of each protection group; an
        /// empty value is a validation error.
        /// </summary>
        string strDataset = string.Empty;
        /// <summary>
        /// When it names a policy of the found group, InvokeNewBackup sends only this id and skips
        /// every retention, script and backup-type option.
        /// </summary>
        string strPolicyId;
        bool bUpdateMirror;
        /// <summary>
        /// Left empty, ValidateInput sets it to "hourly" before checking it against the five
        /// allowed retention tags.
        /// </summary>
        string strRetentionType = "";
        /// <summary>
        /// Zero means not given; any other value must be between 1 and 127, and when it is positive
        /// it takes precedence over the day-based retention.
        /// </summary>
        int iRetainBackups;
        /// <summary>
        /// Zero means not given; ValidateInput rounds it to one decimal before the 1 to 254 check.
        /// </summary>
        double dblRetainBackupsDays;
        string strHost = "";
        /// <summary>
        /// When set, the scheduled task is located by this id, the request is marked as scheduled,
        /// and the id becomes the operation id.
        /// </summary>
        string strSchedulerJobid = "";

        /// DIY/DMP Scripts
        string strPreCommandServer = "";
        /// <summary>
        /// A pre-script server or pre-script arguments without this command make validation fail.
        /// </summary>
        string strPreCmd = "";
        string strPreCmdArguments = "";
        string strPostScriptServer = "";
        /// <summary>
        /// A post-script server or post-script arguments without this command make validation fail.
        /// </summary>
        string strPostCmd = "";
        string strPostCmdArguments = "";
        bool bAllowSavedStateBackup;
        /// <summary>
        /// When set, InvokeNewBackup appends a local-time suffix in the form _MM-dd-yyyy_HH.mm.ss
        /// to this name.
        /// </summary>
        string strBackupName = "";
        bool bCrashConsistentBackup;
        /// <summary>
        /// When true, Distributed_Backup is sent as "false"; validation rejects it together with a
        /// crash-consistent backup.
        /// </summary>
        bool disableDistributedbackup;
        bool snapVaultEnabled;
        /// <summary>
        /// Required when snapVaultEnabled is set; it is trimmed before it is added to the metadata.
        /// </summary>
        string snapVaultLabel;
        #endregion
        /// <summary>
        /// Only set by Dispose; once true, later Dispose calls return at once.
        /// </summary>
        protected bool bDisposed;

        /// <summary>
        /// The scheduled task found by ValidateInput; InvokeNewBackup reads its most recent run
        /// time as the backup time stamp when SchedulerJobid is given.
        /// </summary>
        TaskScheduler.Task selectedTask;
        /// <summary>
        /// Shared between the callbacks, which set Completed and StatusOK and add message entries,
        /// and InvokeNewBackup, which returns StatusOK.
        /// </summary>
        ProgressData pData = new ProgressData();
        /// <summary>
        /// Filled when a policy id makes the other options ignored; ProcessRecord appends it to the
        /// ShouldProcess target so the confirmation prompt shows the warning. ValidateInput clears
        /// it on each run.
        /// </summary>
        private string WarningMsg=string.Empty;

        #region Input Parameters
        /// <summary>
        /// Gets or sets the value for server. This can be a IP; the local host
        /// is the default value
        /// </summary>
        [Alias("svr")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        public string Server
        {
            get { return server; }
            set { server = value; }
        }
        /// <summary>
        /// Gets or sets the value for ds or the ResourceGroup Name for which a backup has to be made 
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [Alias("ds")]
        public string Dataset
        {
            get { return strDataset; }
            set { strDataset = value; }
        }

        /// <summary>
        /// Gets or sets the value for PolicyId .
        /// For auto backup(using datasets ) the Policy Id can be used instead of below specified parameters. 
        /// When both parameters are specified, below params are ignored. 
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [Alias("pid")]
        public string PolicyId
        {
            get { return strPolicyId; }
            set { strPolicyId = value; }
        }

        /// <summary>
        /// Gets or sets the value for updatemirror weather the mirrors to be updated .
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("updmir")]
        public SwitchParameter UpdateMirror
        {
            get { return bUpdateMirror; }
            set { bUpdateMirror = value; }
        }

        /// <summary>
        /// Gets or sets the value for retention type .
        /// Values could be hourly, daily, weekly, monthly or unlimited.
        /// default is hourly.
        /// </summary>
        [Alias("rt")]
        [Parameter(Mandatory = false)]
        public string RetentionType
        {
            get { return strRetentionType; }
            set { strRetentionType = value; }
        }

        /// <summary>
        /// Gets or sets the value for retain. 
        /// The number of backups to be retained. This value can be 1 to 127 
        /// </summary>
        [Alias("rtbackups")]
        [Parameter(Mandatory = false)]
        public int  RetainBackups
        {
            // A value of 0 is treated as "not specified" by both ValidateInput and
            // InvokeNewBackup.
            get { return iRetainBackups; }
            set { iRetainBackups = value; }
        }

        /// <summary>
        /// Gets or sets the value for retaindays. 
        /// Retention as pertained to days. This value can be 1 to 254. 
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("rtdays")]
        public double RetainDays
        {
            // ValidateInput writes the rounded value back through this setter.
            get { return dblRetainBackupsDays; }
            set { dblRetainBackupsDays = value; }
        }
        /// <summary>
        /// Gets or sets the value for host. 
        /// </summary>
        [Alias("h")]
        [Parameter(Mandatory = false)]
        public string Host
        {
            get { return strHost; }
            set { strHost = value; }
        }
        /// <summary>
        /// Gets or sets the value for schedulerjobid.
        /// Valid scheduler jobid parameter that is set while adding a new dataset through smhv-new-dataset is required.
        /// </summary>

        [Parameter(Mandatory = false)]
        [Alias("scid")]
        public string SchedulerJobid
        {
            get { return strSchedulerJobid; }
            set { strSchedulerJobid = value; }
        }
        #region DIY/DMP Scripts Section
        /// <summary>
        /// Gets or sets the value for host in which the script resides. This can be a IP there's no
        /// localhost as a default value
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("presvr")]
        public string PreScriptServer
        {
            get { return strPreCommandServer; }
            set { strPreCommandServer = value; }
        }

        /// <summary>
        /// Gets or sets the value for command. This can be path and the filename of the script which has to be
        /// performed before backup. 
        /// </summary>

        [Alias("precmd")]
        [Parameter(Mandatory = false)]
        public string PreScriptCommand
        {
            get { return strPreCmd; }
            set { strPreCmd = value; }
        }

        /// <summary>
        /// Gets or sets the value for command arguments. Command arguments for the command to be run,
        /// if any, before performing backup. 
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("preargs")]
        public string PreScriptArguments
        {
            get { return strPreCmdArguments; }
            set { strPreCmdArguments = value; }
        }

        /// <summary>
        /// Gets or sets the value for host in which the script resides. This can be a IP there's no
        /// localhost as a default value
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("possvr")]
        public string PostScriptServer
        {
            get { return strPostScriptServer; }
            set { strPostScriptServer = value; }
        }

        /// <summary>
        /// Gets or sets the value for command. This can be path and the filename of the script which has to be
        /// performed after backup. 
        /// </summary>

        [Alias("poscmd")]
        [Parameter(Mandatory = false)]
        public string PostScriptCommand
        {
            get { return strPostCmd; }
            set { strPostCmd = value; }
        }

        /// <summary>
        /// Gets or sets the value for command arguments. Command arguments for the command to be run,
        /// if any, after performing backup. 
        /// </summary>
        [Alias("posargs")]
        [Parameter(Mandatory = false)]
        public string PostScriptArguments
        {
            get { return strPostCmdArguments; }
            set { strPostCmdArguments = value; }
        }
        #endregion

        /// <summary>
        /// Gets or sets the value for BackupName.
        ///  Backup name. 
        /// </summary>
        /// 
        [Parameter(Mandatory = false)]
        [Alias("bk")]
        public string BackupName
        {
            get { return strBackupName; }
            set { strBackupName = value; }
        }

        /// <summary>
        /// Gets or sets the value for AllowSavedStateBackup. 
        /// </summary>
        [Alias("assb")]
        [Parameter(Mandatory = false)]
        public SwitchParameter AllowSavedStateBackup
        {
            get { return bAllowSavedStateBackup; }
            set { bAllowSavedStateBackup = value; }
        }

        /// <summary>
        /// Gets or sets the value for CrashConsistentBackup. 
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("ccb")]
        public SwitchParameter CrashConsistentBackup
        {
            get { return bCrashConsistentBackup; }
            set { bCrashConsistentBackup = value; }
        }

        /// <summary>
        /// Switch that turns off distributed backup; it cannot be combined with
        /// CrashConsistentBackup and is ignored when a valid PolicyId is given.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("ddb")]
        public SwitchParameter DisableDistributedBackup
        {
            get { return disableDistributedbackup; }
            set { disableDistributedbackup = value; }
        }

        /// <summary>
        /// Switch that sends the SnapVault replication flag as "true"; ValidateInput rejects it
        /// when SnapVaultLabel is empty.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("svu")]
        public SwitchParameter SnapVaultEnabled
        {
            get { return snapVaultEnabled; }
            set { snapVaultEnabled = value; }
        }

        /// <summary>
        /// Label sent as snapvault_Label after trimming; used only when no PolicyId is given.
        /// </summary>
        [Alias("svl")]
        [Parameter(Mandatory = false)]
        public string SnapVaultLabel
        {
            get { return snapVaultLabel; }
            set { snapVaultLabel = value; }
        }
        #endregion
        /// <summary>
        /// Destructor to Free resources not disposed.
        /// </summary>
        ~SMHVNewBackup()
        {
            // Dispose only sets the disposed flag, so the finalizer releases nothing else.
            this.Dispose();
        }

        /// <summary>
        /// The protection group matched in ValidateInput; InvokeNewBackup passes it as the only
        /// object of the backup operation.
        /// </summary>
        SmMgmtGroup SmMgmtGroup2find;
        #region  Cmdlet Methods
        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// CmdLet(Dataset) BeginProcessing method
        /// </summary>
        protected override void BeginProcessing()
        {
            try
            {
                // A bare file name, so the log location depends on how LogUtility resolves
                // relative paths.
                string LogFilePath = string.Format(@"SMHVPSSnapIn.log");
                GaldaLor.SnapManager.LogUtility.GetUniqueInstance(LogFilePath);

                // The same path returns the same log instance, so the verbose level set here
                // applies to the later static WriteLog calls.
                GaldaLor.SnapManager.LogUtility.GetUniqueInstance(LogFilePath).ApplogLevel = TraceLevel.Verbose;

                WriteVerbose("Starting Create new backup");
                GaldaLor.SnapManager.LogUtility.WriteLog("Starting Create new backup");                
                // Failures in setup are caught below and only logged, so ProcessRecord still runs
                // when initialization fails.
                HostSubscribeTracker.GetHostSubscribeTracker().Initialize();
            }
            catch (Exception ex)
            {
                // Written as debug output rather than as an error, so the pipeline continues.
                WriteDebug(" Create new backup: callback events setting error : " + ex.Message);
                GaldaLor.SnapManager.LogUtility.WriteLog(" Create new backup: callback events setting error : " + ex.Message);
            }
        }

        /// <summary>
        /// CmdLet(Dataset) ProcessRecord method, Implementing new-backup cmdlet
        /// </summary>
        protected override void ProcessRecord()
        {
            try
            {
                WriteVerbose("Processing Create new backup..");
                GaldaLor.SnapManager.LogUtility.WriteLog("Processing Create new backup..");
                /// Collecting Input
                List<string> inputList;
                // On failure inputList holds one message per rejected check; some checks return
                // early, so later problems may not be listed.
                bool brtnVal = ValidateInput(out inputList);
                /// processing the managed objects
                if (brtnVal == false)
                {
                    string cat = string.Empty;
                    // Joins the messages, each followed by a newline, into the text of the
                    // terminating error; for messages "A" and "B" the text ends with "A\nB\n".
                    foreach (string strcat in inputList)
                    {
                        cat += strcat;
                        cat += "\n";
                    }
                   
                    SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.INPUT_INVALID);
                    GaldaLor.SnapManager.LogUtility.WriteLog("Input Not Valid .." + SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.INPUT_INVALID));
                    // ThrowTerminatingError throws, so the return below is not normally reached.
                    ThrowTerminatingError(new ErrorRecord(new Exception("Input Not Valid, " + cat), SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.INPUT_INVALID),
                                                            ErrorCategory.InvalidArgument, this));
                    return;
                }

                #region Invoke create backup
                // The warning is attached to the target name because that name is what the
                // -Confirm and -WhatIf messages display.
                string servername = "";
                if (!string.IsNullOrEmpty(WarningMsg))
                {
                    servername = server + ". " + WarningMsg;
                }
                else {
                    servername = server;
                }

                WriteVerbose("The input parameters validation successful.");
                GaldaLor.SnapManager.LogUtility.WriteLog("The input parameters validation successful.");
                // Returns false for -WhatIf or when the user declines confirmation; the cmdlet
                // then stops with an OperationStopped error and no backup is started.
                if (!ShouldProcess(servername, "new-backup"))
                {
                    GaldaLor.SnapManager.LogUtility.WriteLog("The cmdlet was cancelled by the Administrator. Operation Cancelled.");
                    ThrowTerminatingError(new ErrorRecord(new Exception("The cmdlet was cancelled by the Administrator."),
                        "Operation Cancelled.", ErrorCategory.OperationStopped, this));

                    return;
                }
                WriteDebug("Proceeding with new-backup. ");
                WriteVerbose("Proceeding with new-backup .Confirmed the Input parameters.. ");
                GaldaLor.SnapManager.LogUtility.WriteLog("Proceeding with new-backup .Confirmed the Input parameters.. ");
                // Returns pData.StatusOK, which SetOperationStatus sets only when the operation
                // reports it is done.
                bool bstatus = InvokeNewBackup();
                if (!bstatus)
                {
                    GaldaLor.SnapManager.LogUtility.WriteLog("create backup  operation failed. " + SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.OPERATION_FAILED));
                    ThrowTerminatingError(new ErrorRecord(new Exception("create backup  operation failed."), SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.OPERATION_FAILED), ErrorCategory.OpenError, this));
                    return;
                }
                WriteVerbose("new-backup completed. ");
                WriteDebug("new-backup completed. ");
                GaldaLor.SnapManager.LogUtility.WriteLog("new-backup completed. ");
                #endregion
            }
            catch (Exception ex)
            {
                // Puts the original message and stack trace into the error text, because the
                // wrapped exception replaces the original.
                ThrowTerminatingError(new ErrorRecord(new Exception(string.Format("An Unexpected Error  while executing new-backup.\n Details: {0} \n Stack Trace : {1}", ex.Message, ex.StackTrace)), SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.OPERATION_FAILED), ErrorCategory.OpenError, this));
                GaldaLor.SnapManager.LogUtility.WriteLog(String.Format("An Unexpected Error  while executing new-backup.\n Details: {0} \n Stack Trace : {1}", ex.Message,ex.StackTrace));
            }
        }


        #region IDisposable Members

        /// <summary>
        /// IDisposable interface Dispose method
        /// </summary>
        /// 
        public void Dispose()
        {
            try
            {
                // Dispose releases no resources; it only records that it has been called.
                if (bDisposed) return;
            }
            catch (Exception )
            {
                // ignored
            }
            finally
            {
                bDisposed = true;
            }
        }
        /// <summary>
        /// CmdLet(Dataset) StopProcessing method
        /// </summary>
        protected override void StopProcessing()
        {
            try
            {
                // Runs when the pipeline is stopped, for example by Ctrl+C; the only other thing
                // it does is set the disposed flag.
                WriteVerbose("Ending  Create new backup");
            }
            catch (Exception )
            {
            }
            finally
            {
                Dispose();
            }

        }


        #endregion
        #endregion


        #region auto-methods
        /// <summary>
        /// Input Parameter validation routine
        /// </summary>
        /// <returns></returns>
        public bool ValidateInput(out List<string> strLog)
        {
            // Most failed checks set this to false and continue so that several messages can be
            // collected; an unknown group or an unknown policy returns false at once.
            bool bStatus = true;
            strLog = new List<string>();          
            try
            {
                WriteVerbose("The input parameters are being validated.");
                WriteVerbose("Validating the Input Parameters ....");
                // Only the empty string is defaulted to the local host name; the property starts
                // as an empty string.
                if (server == "")   // host name is not specified in the command so default it to local host
                {
                    server = Dns.GetHostName();
                    WriteVerbose(String.Format("Defaulting to Local server : {0} as no Server is specified.", server));
                    GaldaLor.SnapManager.LogUtility.WriteLog(String.Format("Defaulting to Local server : {0} as no Server is specified.", server));
                }

                if (strDataset == "")
                {
                    strLog.Add("Error: Invalid Input for ResourceGroup . Please specify one of these parameters.");
                    bStatus = false;
                }                
                // The port for the server comes from PortHelper; the same server name is used
                // later for the scheduled-task lookup and the backup operation.
                SnapManagerServer SnapManagerServer = new SnapManagerServer(server, PortHelper.GetPortHelper().GetPort(server));
                SnapMgrCoreClient.SMProtectionGroupEnumCommand EnumCommand = new SnapMgrCoreClient.SMProtectionGroupEnumCommand(SnapManagerServer);
                // Resets the shared state so that nothing found in an earlier record or call is
                // reused if this lookup fails.
                SmMgmtGroup2find = null;
                selectedTask = null;
                WarningMsg = string.Empty;
                // If the enumeration does not execute, no group is found and validation returns
                // false below.
                if (EnumCommand.Execute())
                {
                    foreach (SmMgmtGroup ProtectionGroupObj in EnumCommand.ProtectionGroups)
                    {
                        // Case-insensitive match on either Name or Id; the first match wins, so
                        // "Group1" matches a group named "group1".
                        if (ProtectionGroupObj.Name.ToLower() == strDataset.ToLower() ||(ProtectionGroupObj.Id.ToLower() == strDataset.ToLower()))
                        {
                            SmMgmtGroup2find = ProtectionGroupObj;
                            break;
                        }
                    }
                }

                if (SmMgmtGroup2find == null)
                {
                    strLog.Add(string.Format("Name: '{0}' is not found in the Dataset list", strDataset));
                    return false;
                }

                bool bPolicyExists = false;

                // Only the policies of the matched group are searched, by name or Id,
                // case-insensitively.
                if (!string.IsNullOrEmpty(PolicyId))
                {
                    foreach (SmPolicy poliycObj in SmMgmtGroup2find.Policies)
                    {
                        if (poliycObj.Name.ToLower() == PolicyId.ToLower()
                             || (poliycObj.Id.ToLower() == PolicyId.ToLower()))

                        {
                            bPolicyExists = true;
                            break;
                        }
                    }
                    if (!bPolicyExists)
                    {
                        strLog.Add(string.Format("Incorrect policy ID or Name "));
                        return false;
                    }
                }

                if (!string.IsNullOrEmpty(SchedulerJobid))
                {
                    // Opens the task scheduler of the target server through a UNC-style name; for
                    // server "host1" the path is "\\host1".
                    TaskScheduler.ScheduledTasks _localTasks = new TaskScheduler.ScheduledTasks("\\\\" + server);
                    // Get list of existing tasks
                    string[] taskNames = _localTasks.GetTaskNames();
                    if (taskNames == null || taskNames.Length <= 0)
                    {
                        bStatus = false;
                        strLog.Add("No scheduled jobs found.");
                    }

                    WriteDebug("Scheduler Id = " + SchedulerJobid);
                    // Picks the first task whose Parameters contain the job id as a substring,
                    // case-insensitively; id "12" would also match a task whose parameters contain
                    // "123".
                    for (int index = 0; index < taskNames.Length; ++index)
                    {
                        try
                        {
                            string taskName = taskNames[index];
                            TaskScheduler.Task task = _localTasks.OpenTask(taskName);
                            if (task.Parameters.ToLower().Contains(SchedulerJobid.ToLower()))
                            {
                                selectedTask = task;
                                break;
                            }
                        }
                        catch (Exception)
                        {
                            // Tasks that cannot be opened or read are skipped, and the search goes
                            // on with the next task name.
                            WriteDebug(string.Format("Specified scheduled job is not found."));
                        }
                    }

                    if (selectedTask == null)
                    {
                        bStatus = false;
                        strLog.Add("Specfied scheduled job is not found in the task list");
                    }
                }

                // With a valid policy the other options are ignored by InvokeNewBackup, but they
                // are still validated below and can still fail validation.
                if (bPolicyExists)
                {
                    if (AllowSavedStateBackup.IsPresent
                        || (CrashConsistentBackup.IsPresent || UpdateMirror.IsPresent 
                        || DisableDistributedBackup.IsPresent ||
                        !string.IsNullOrEmpty(RetentionType) ||
                        RetainDays > 0 || RetainBackups > 0 || !string.IsNullOrEmpty(PostScriptArguments) ||
                        !string.IsNullOrEmpty(PostScriptCommand) || !string.IsNullOrEmpty(PostScriptServer) ||
                        !string.IsNullOrEmpty(PreScriptArguments) || !string.IsNullOrEmpty(PreScriptServer) ||
                        !string.IsNullOrEmpty(PreScriptCommand)))
                    {
                        string strmsg = " A valid PolicyId is already specified, other parameters and switches will be ignored.";
                        WarningMsg += strmsg; //part of this msg is printed even for console but will be ignored.
                        WriteWarning(strmsg);
                    }
                }

                if (string.IsNullOrEmpty(RetentionType))
                {
                    // The default retention tag, so the allowed-value check below always has a
                    // value to compare.
                    strRetentionType = "hourly";
                }

                // A saved-state backup and a crash-consistent backup are mutually exclusive here.
                if (AllowSavedStateBackup.IsPresent)
                {
                    if (CrashConsistentBackup.IsPresent)
                    {
                        bStatus = false;
                        strLog.Add("AllowSavedStateBackup option cannot be used while creating a crash consistent backup.");
                    }
                }
                // Turning off distributed backup is rejected for crash-consistent backups.
                if (DisableDistributedBackup.IsPresent)
                {
                    if (CrashConsistentBackup.IsPresent)
                    {
                        bStatus = false;
                        strLog.Add("NonDistributedBackup option cannot be used while creating a crash consistent backup.");
                    }
                }

                // The value must equal one of the hourly, daily, weekly, monthly or unlimited
                // tags, ignoring case; "Daily" passes and "yearly" fails.
                if (!(strRetentionType.ToLower() == SmBackupIdentificationTags._hourly.ToLower()) &&
                    !(strRetentionType.ToLower() == SmBackupIdentificationTags._daily.ToLower()) &&
                    !(strRetentionType.ToLower() == SmBackupIdentificationTags._weekly.ToLower()) &&
                    !(strRetentionType.ToLower() == SmBackupIdentificationTags._monthly.ToLower()) &&
                    !(strRetentionType.ToLower() == SmBackupIdentificationTags._unlimited.ToLower()))
                {
                    bStatus = false;
                    strLog.Add(string.Format("Invalid Retention Type :  {0}", strRetentionType));
                }

                // Rounds to one decimal: 2.46 becomes 2.5, 0.96 becomes 1.0 and passes, and 0.04
                // becomes 0 and is then treated as not specified.
                RetainDays = Math.Round(RetainDays, 1);

                if (RetainDays != 0)
                {
                    // The bounds are inclusive after rounding; negative values such as -3 fail
                    // here.
                    if (RetainDays < 1 || RetainDays > 254)
                    {
                        bStatus = false;
                        strLog.Add(string.Format("Invalid  RetainDays"));
                    }
                }

                // The bounds are inclusive, so 127 passes and 128 fails; negative values also
                // fail.
                if (RetainBackups != 0)
                {
                    if (RetainBackups < 1 || RetainBackups > 127)
                    {
                        bStatus = false;
                        strLog.Add(string.Format("Invalid RetainBackups "));
                    }
                }

                // Arguments or a server without a post command cannot be used.
                if ((!string.IsNullOrEmpty(strPostCmdArguments) && string.IsNullOrEmpty(strPostCmd))
                    || (!string.IsNullOrEmpty(PostScriptServer) && string.IsNullOrEmpty(strPostCmd)))
                {
                    strLog.Add(string.Format("Invalid post command.  "));
                    bStatus = false;
                }
                // The same rule as above for the pre-script: arguments or a server need a command.
                if ((!string.IsNullOrEmpty(strPreCmdArguments) && string.IsNullOrEmpty(strPreCmd))
                    || (!string.IsNullOrEmpty(strPreCommandServer) && string.IsNullOrEmpty(strPreCmd)))
                {
                    bStatus = false;
                    strLog.Add(string.Format("Invalid pre-command.  "));
                }
                // Builds the script settings for validation; a command without a script server is
                // recorded with the host "All Hosts".
                SmMetadata scriptMetadata = new SmMetadata();
                if (!string.IsNullOrEmpty(PreScriptCommand))
                {
                    string strhstnme = string.IsNullOrEmpty(PreScriptServer) ? "All Hosts" : PreScriptServer;
                    AddData(scriptMetadata, SmBackupOptionsTags._preScriptHost, strhstnme);
                    AddData(scriptMetadata, SmBackupOptionsTags._runPreCmd, PreScriptCommand);
                }
                if (!string.IsNullOrEmpty(PostScriptCommand))
                {
                    string strhstnme = string.IsNullOrEmpty(PostScriptServer) ? "All Hosts" : PostScriptServer;
                    AddData(scriptMetadata, SmBackupOptionsTags._postScriptHost, strhstnme);
                    AddData(scriptMetadata, SmBackupOptionsTags._runPostCmd, PostScriptCommand);
                }
                if (!string.IsNullOrEmpty(PreScriptArguments))
                {
                    AddData(scriptMetadata, SmBackupOptionsTags._pre_args, PreScriptArguments);
                }
                if (!string.IsNullOrEmpty(PostScriptArguments))
                {
                    AddData(scriptMetadata, SmBackupOptionsTags._post_args, PostScriptArguments);
                }

                // The script validation operation is built with the same server, the found group
                // and the script metadata collected above.
                ScriptValidateOperation scriptOp = new ScriptValidateOperation(server, SmMgmtGroup2find, scriptMetadata);
                ScriptValidateDelegator scriptDgt = new ScriptValidateDelegator(this, scriptOp);
                // This exception is caught below, so a missing SnapVault label comes back as a
                // validation message and a false result rather than as a thrown error.
                if (snapVaultEnabled && string.IsNullOrEmpty(snapVaultLabel))
                {
                    throw new Exception(string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_DATASET_SNAPVAULTLABEL)));
                }

                if (bStatus == true)
                {
                    WriteVerbose("All the Input Parameters are valid.");
                }
            }
            catch (Exception ex)
            {
                // Any exception, including connection and task scheduler failures, is turned into
                // a validation message and a false result.
                strLog.Add(string.Format("An Exception occurred while validating Input. \n Details : {0} .", ex.Message));
                WriteDebug(string.Format("An Exception occurred while validating Input. \n Details : {0} .", ex.Message));
                bStatus = false;
            }

            return bStatus;
        }
        /// <summary>
        /// Stores the value as a string-typed entry under the given key, replacing any entry
        /// already stored under that key.
        /// </summary>
        private void AddData(SmMetadata mdatam, string type, string va)
        {
            SmKeyValue smkeyvalue = new SmKeyValue(type, va, Types._str);
            mdatam[type] = smkeyvalue;
        }
        /// <summary>
        /// Invokes New Backup with the parameters provided by the user.
        /// Call Backup Operation class, to invoke create backup task.
        /// </summary>
        /// <returns>Success/Failure</returns>
        private bool InvokeNewBackup()
        {
            bool bRetVal;
            try
            {
                WriteDebug("Invoking  New Backup");
            
                #region  Prepare SM obejcts
                
                // The group found by ValidateInput is the only object backed up, so ValidateInput
                // must have succeeded before this runs.
                List<SmObject> smObjList = new List<SmObject>();
                smObjList.Add(SmMgmtGroup2find);
               
                WriteDebug("Created data structures. Invoking  New Backup");

                

                #endregion
                #region prepare  metadata

                backupoperationname = "BackupCreateOperation" + Guid.NewGuid().ToString();

                SmOperationData backupOpData = new SmOperationData();
                // The policy name is always sent empty; a policy is identified only by policy_id
                // below.
                backupOpData[SmBackupMetadata.policy_name, Types._str] = "";
                if (!string.IsNullOrEmpty(strHost))
                {
                    backupOpData[SmKeys.host, Types._str] = strHost;
                }

                // Every call gets a new backup id, independent of the operation id set later.
                backupOpData[SmKeys.backup_id, Types._str] = Guid.NewGuid().ToString();
                // Defaults to an unscheduled request; it is switched to "true" below when a
                // scheduler job id is given.
                backupOpData[SmKeys._scheduled_req, Types._bool] = "false";

                if (!string.IsNullOrEmpty(BackupName))
                {
                    backupOpData[SmKeys.backup_name, Types._str] = string.Format("{0}_{1:MM-dd-yyyy_HH.mm.ss}", BackupName, DateTime.Now);
                }

                // A fixed en-US culture keeps the time stamp format the same whatever the culture
                // of the machine running the cmdlet.
                CultureInfo useCulture = new CultureInfo("en-US");

                if (string.IsNullOrEmpty(SchedulerJobid))
                {
                    // A manual backup is stamped with the current local time.
                    backupOpData[SmBackupMetadata.time_stamp, Types._str] = DateTime.Now.ToString(useCulture);
                }
                else
                {
                    backupOpData[SmKeys._scheduled_req, Types._bool] = "true";
                    // A scheduled backup is stamped with the task's most recent run time;
                    // selectedTask was set by ValidateInput for this same SchedulerJobid.
                    backupOpData[SmBackupMetadata.time_stamp, Types._str] = selectedTask.MostRecentRunTime.ToString(useCulture);                    
                }
                

                BackupCreateOperation backupOp = new BackupCreateOperation(server, smObjList, backupOpData);
                backupOp.PowerShell = true;
                backupOp.operationName = backupoperationname;

                // With a policy only its id is added, which is why ValidateInput warns that the
                // other parameters are ignored.
                if (!string.IsNullOrEmpty(PolicyId))
                {
                    backupOpData[SmBackupMetadata.policy_id, Types._str] = PolicyId;
                }
                else
                {
                    // The retention tag is sent in lower case, matching the case-insensitive check
                    // in ValidateInput.
                    backupOpData[SmBackupOptionsTags._backupIdentificationTag, Types._str] = RetentionType.ToLower();
                    // With unlimited retention no retention settings are added, so RetainBackups
                    // and RetainDays have no effect.
                    if (RetentionType.ToLower() != SmBackupIdentificationTags._unlimited.ToLower())
                    {
                        SmRetentionHelper.SetRetention(backupOpData, true);

                        // Count-based retention wins: with RetainBackups 5 and RetainDays 3.5,
                        // only "5" is sent as the in-excess value.
                        if (RetainBackups > 0)
                        {
                            backupOpData[SmRetentionConstants._inexcess, Types._str] = RetainBackups.ToString();
                        }
                        else if (RetainDays > 0)
                        {
                            // Reached only when RetainBackups is 0; the value has already been
                            // rounded to one decimal by ValidateInput.
                            backupOpData[SmRetentionConstants._olderthan, Types._str] = RetainDays.ToString();
                        }
                       
                    }

                    backupOpData[SmBackupOptionsTags._replication, Types._str] = UpdateMirror.ToString();

                    if (!string.IsNullOrEmpty(PreScriptServer))
                    {
                        backupOpData[SmBackupOptionsTags._preScriptHost, Types._str] = PreScriptServer;
                    }

                    if (!string.IsNullOrEmpty(PreScriptCommand))
                    {
                        backupOpData[SmBackupOptionsTags._runPreCmd, Types._str] = PreScriptCommand;
                    }

                    if (!string.IsNullOrEmpty(PreScriptArguments))
                    {
                        backupOpData[SmBackupOptionsTags._pre_args, Types._str] = PreScriptArguments;
                    }

                    if (!string.IsNullOrEmpty(PostScriptServer))
                    {
                        backupOpData[SmBackupOptionsTags._postScriptHost, Types._str] = PostScriptServer;
                    }

                    if (!string.IsNullOrEmpty(PostScriptCommand))
                    {
                        backupOpData[SmBackupOptionsTags._runPostCmd, Types._str] = PostScriptCommand;
                    }

                    if (!string.IsNullOrEmpty(PostScriptArguments))
                    {
                        backupOpData[SmBackupOptionsTags._post_args, Types._str] = PostScriptArguments;
                    }

                    // The saved-state flag is always written, as the string "true" or "false".
                    if (AllowSavedStateBackup == true)
                    {
                        backupOpData[SmBackupOptionsTags._allow_savedstate_backup, Types._str] = "true";
                    }
                    else
                    {
                        backupOpData[SmBackupOptionsTags._allow_savedstate_backup, Types._str] = "false";
                    }
                    // The backup is application-consistent unless the crash-consistent switch is
                    // present.
                    if (CrashConsistentBackup.IsPresent)
                    {
                        backupOpData[SmBackupMetadata.BackupType, Types._str] = BackupTypes._crashconsistent;
                    }
                    else
                    {
                        backupOpData[SmBackupMetadata.BackupType, Types._str] = BackupTypes._appconsistent;
                    }

                    // Distributed backup is on by default and is turned off only by the switch.
                    if (DisableDistributedBackup == true)
                    {
                        backupOpData[SmBackupMetadata.Distributed_Backup, Types._bool] = "false";
                    }
                    else
                    {
                        backupOpData[SmBackupMetadata.Distributed_Backup, Types._bool] = "true";
                    }

                    // The SnapVault flag is always written; ValidateInput has already ensured a
                    // label is present when it is "true".
                    if (snapVaultEnabled)
                    {
                        backupOpData[SmBackupOptionsTags._replication_snapvault,Types._str] = "true";
                    }
                    else
                    {
                        backupOpData[SmBackupOptionsTags._replication_snapvault,Types._str] = "false";
                    }

                    if (!string.IsNullOrEmpty(snapVaultLabel))
                    {
                        // The label is sent whenever it is non-empty, even when SnapVault is not
                        // enabled.
                        backupOpData[SmBackupMetadata.snapvault_Label,Types._str] = snapVaultLabel.ToString().Trim();
                    }
                }

                BackupCreateDelegator backupCreateObj = new BackupCreateDelegator(this, backupOp);
                // The operation id is the scheduler job id for scheduled runs, otherwise a new
                // GUID; CallbackMessage accepts events only for this id.
                backupOp.OperationId =  string.IsNullOrEmpty(SchedulerJobid) ? Guid.NewGuid().ToString() : SchedulerJobid;
                // Must be assigned before the backup starts, because the callbacks signal this
                // object as soon as events arrive.
                this.processdata = new ProcessProgressData(this, pData, backupOp);
                // The backup is started first, then the progress processing that consumes the
                // pData entries and events.
                backupCreateObj.Start();
                this.processdata.Start();

                #endregion
                // Reads the status that SetOperationStatus recorded from the operation's final
                // state.
                bRetVal = pData.StatusOK;
            }
            catch (Exception ex)
            {
                // Failures are reported only as verbose output here; ProcessRecord turns the false
                // result into a terminating error.
                WriteVerbose(String.Format("Error: An Exception occurred in 'New-Backup' - InvokeNewBackup routine failed. Details: {0}", ex.Message));
                bRetVal = false;
            }
            return bRetVal;
        }
        #endregion

        /// <summary>
        /// Records an event as "host:message" only when its id equals this operation's id, then
        /// wakes the progress processing.
        /// </summary>
        public void CallbackMessage(GaldaLor.SnapManager.SMOperation operation, GaldaLor.SnapManager.SmEventMessage eventMessage)
        {
            String message = eventMessage.Message;
            if (operation.OperationId == eventMessage.Id.Id)
            {
                pData.AddAnEntry(string.Format("{0}:{1}", eventMessage.Id.Host, message));
                this.processdata.SetEvent();
            }
        }
        /// <summary>
        /// This overload does not filter by operation id; every message is recorded as
        /// "machine:message".
        /// </summary>
        public void CallbackMessage(GaldaLor.SnapManager.SMOperation operation, string sMachineName, string sMessage)
        {
            pData.AddAnEntry(string.Format("{0}:{1}", sMachineName, sMessage));
            this.processdata.SetEvent();
        }
        /// <summary>
        /// Progress nodes are not used by this cmdlet.
        /// </summary>
        public void AddProgressNode(GaldaLor.SnapManager.SMOperation op)
        {
 
        }
        /// <summary>
        /// Progress nodes are not used by this cmdlet, so there is nothing to remove.
        /// </summary>
        public void RemoveProgressNode(GaldaLor.SnapManager.SMOperation op)
        {
           
        }
        /// <summary>
        /// On each operation which is performed, the status needs to be set properly by the cmdlet
        /// </summary>
        /// <param name="op"></param>
        public void SetOperationStatus(GaldaLor.SnapManager.SMOperation op)
        {
            // Done marks success; aborted or failed marks completion with failure; any other
            // status leaves pData unchanged but still signals the progress processing.
            if (op.OperationStatus == GaldaLor.SnapManager.SMOperationStatus.OperationDone)
            {
                pData.Completed = true;
                pData.StatusOK = true;
            }
            else if (op.OperationStatus == GaldaLor.SnapManager.SMOperationStatus.OperationAborted || op.OperationStatus == GaldaLor.SnapManager.SMOperationStatus.OperationFailed)
            {
                pData.Completed = true;
                pData.StatusOK = false;
            }
            this.processdata.SetEvent();
        }
    }
}
