using System;
using System.Net;
using System.Collections.Generic;
using System.Management.Automation;
using GaldaLor.SnapManager;

namespace SmhvPSSnapin
{
    /// <summary>
    /// <para type="synopsis">Lists the latest backups of a dataset or a virtual machine in descending order of created date-time</para>
    /// <para type="description">The Get-Backup cmdlets lists the latest backups of a dataset or a virtual machine based on the input parameters.
    ///                          Atleast one out of following parameters is required 
    ///                          - DatasetName 
    ///                          - ResourceId 
    ///                          - ResourceName
    ///                          </para>
    /// <para type="link">Set-Dataset</para>
    /// <para type="link">Export-VmFromBackup</para>
    /// <para type="link">Restore-Backup</para>
    /// </summary>
    /// 
    /// <para type="inputType">
    ///     <item>
    ///       <description>Get-Backup accepts only String values for input parameters.</description>
    ///     </item>
    /// </para>
    /// <para type="returnValue">System.Management.Automation.PSObject</para>
    /// <para type="displayName">Get-Backup</para>
    [Cmdlet(VerbsCommon.Get, "Backup", SupportsShouldProcess = true)]
    public class SMHVGetBackup : Cmdlet, IDisposable, INonQueueOperation
    {
        /// <summary>
        /// <para type="description">
        /// The Storage Management Server of which the inventory needs to be read.
        /// Uses Local Server as a default value when the parameter is not specified.
        /// </para>
        /// </summary>
        /// <value>Server Name as a string</value>
        [Alias("svr")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        public string Server
        {
            get
            {
                return server;
            }

            set
            {
                server = value;
            }
        }

        /// <summary>
        ///  <para type="description">
        ///                               The name of the dataset in which backups are created
        ///                           </para>
        /// </summary>
        /// <value>dataset name as a string</value>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [Alias("ds")]
        public string dataset
        {
            get
            {
                return strDataset;
            }

            set
            {
                strDataset = value;
            }
        }

        /// <summary>
        ///                              <para type="description">
        ///                               The ID of the virtual machine whose backups are required.
        ///                              The resourceID should be a 32-character long string with no spaces
        ///                              in between. Please look at the usage examples for more detail.</para>
        /// </summary>
        /// <value>resourceId as a string</value>
        [Alias("resid")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        public string ResourceId
        {
            get
            {
                return strResourceId;
            }

            set
            {
                strResourceId = value;
            }
        }

        /// <summary>
        ///                           <para type="description">
        ///                               The name of the virtual machine whose backups are required
        ///                           </para>
        /// </summary>
        /// <value>resourceName as a string</value>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [Alias("resname")]
        public string ResourceName
        {
            get
            {
                return strResourceName;
            }

            set
            {
                strResourceName = value;
            }
        }

        /// <summary>
        ///                           <para type="description">
        ///                               The number of recent backups to be retrieved
        ///                           </para>
        /// </summary>
        /// <value>latestbackup as integer</value>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [Alias("lb")]
        public int LatestBackup
        {
            get
            {
                return ilatestbackup;
            }

            set
            {
                ilatestbackup = value;
            }
        }

        //Data member need to be initialized and set at the start.
        private ProgressData pData = new ProgressData();
        private ProcessProgressData processdata;
        protected bool bDisposed = false;
        private string backupoperationname = "GetBackupoperation";
        private string server = string.Empty; // Specifies the server on which the operation has to be performed.
        private string strDataset = string.Empty;
        private string strResourceId = string.Empty;
        private string strResourceName = string.Empty;
        private int ilatestbackup = int.MaxValue;
        private SmMgmtGroup SmMgmtGroup2find;
        /// <summary>
        /// Dispose Destructor
        /// </summary>
        ~SMHVGetBackup()
        {
            this.Dispose();
        }

        /// <summary>
        /// Initializes the processdata and Input Parameters
        /// </summary>
        protected override void BeginProcessing()
        {
            string sAppLog = String.Format("SMHVPSSnapIn.log", string.Empty);
            LogUtility.GetUniqueInstance(sAppLog);
            LogUtility.GetUniqueInstance(sAppLog).ApplogLevel = System.Diagnostics.TraceLevel.Verbose;
            this.WriteVerbose("Starting get-backup");
            LogUtility.WriteLog("Starting get-backup");
        }

        /// <summary>
        /// Processes the input and makes the necessary data available
        /// in the output pipeline
        ///    calls native/private methods for list functionality internally
        ///    and writes the output to pipeline stream
        ///    throws a terminating error on exception
        ///    performs input validation
        ///    takes care of user confirmation.
        /// </summary>
        protected override void ProcessRecord()
        {
            try
            {
                this.WriteVerbose("Processing get-backup..");
                LogUtility.WriteLog("Processing get-backup..");

                //Performing the InputValidation Part
                System.Collections.Generic.List<string> strLog;
                // Validation has to run before InvokeBackupEnum. It replaces an empty server with
                // the local host name, sets SmMgmtGroup2find, and overwrites the resource name and
                // id with the values the server holds. The query reads all of these.
                bool bInValid = ValidateInput(out strLog);
                if (bInValid == false)
                {
                    string tmp = string.Empty;
                    foreach (string h in strLog) // Simply transfering the errors 
                    {
                        tmp += h;
                        tmp += "\n";
                    }

                    LogUtility.WriteLog("Failed ValidateInput for SMHVGetBackup dataset.." + tmp);

                    string str = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.INPUT_INVALID);
                    this.ThrowTerminatingError(new ErrorRecord(
                        new Exception("Input Not Valid, " + tmp), SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.INPUT_INVALID), ErrorCategory.InvalidArgument, this));
                    return;
                }
                this.WriteVerbose("The input parameters validation successful.");
                LogUtility.WriteLog("The input parameters validation successful.");

                // With -WhatIf, or when -Confirm is declined, ShouldProcess returns false and the
                // cmdlet ends with a terminating error instead of querying the server.
                if (!this.ShouldProcess(server, "get-backup"))
                {
                    LogUtility.WriteLog("The cmdlet was cancelled by the user.");
                    this.ThrowTerminatingError(new ErrorRecord(
                        new Exception("The cmdlet was cancelled by the user."), SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(
                            SnapMgrCoreResource.MessageConstants.USER_CANCELLED), ErrorCategory.OperationStopped, this));
                    return;
                }
                WriteDebug("Proceeding with get-backup. ");
                LogUtility.WriteLog("Proceeding with get-backup. ");

                this.WriteVerbose(
                    "Proceeding with get-backup .The user confirmed the Input parameters. ");

                string strerr = string.Empty;
                if (!InvokeBackupEnum(out strerr))
                {
                    string str = string.Format("Failed to retrieve the list of backups, Reason: {0} ", strerr);
                    LogUtility.WriteLog(str);
                    this.ThrowTerminatingError(new ErrorRecord(
                         new Exception(str), SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(
                 SnapMgrCoreResource.MessageConstants.OPERATION_FAILED), ErrorCategory.OpenError, this));
                    return;
                }

                this.WriteVerbose("get-backup completed. ");
                this.WriteDebug("get-backup completed. ");
                LogUtility.WriteLog("get-backup completed. ");
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("An unexpected Error occurred while executing get-backup.\n Details: " + ex.Message + " \n Stack Trace : " + ex.StackTrace);
                ThrowTerminatingError(new ErrorRecord(
                    new Exception("An unexpected Error occurred while executing get-backup.\n Details: " + ex.Message + " \n Stack Trace : " + ex.StackTrace), SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(
                SnapMgrCoreResource.MessageConstants.OPERATION_FAILED), ErrorCategory.OpenError, this));
            }
        }

        /// <summary>
        /// Calls the Get-Backup command with proper parameters.
        /// Iterates through the result list and writes the output to pipeline stream.
        /// </summary>
        /// <param name="sErrorMessage">Error Message returned as an out parameter, if the method returns false.</param>
        /// <returns>Execution Status of the command. Is set to True, if Get-Backup command completes successfully.
        /// Is set to False, if Get-Backup command fails.</returns>
        public bool InvokeBackupEnum(out string sErrorMessage)
        {
            sErrorMessage = string.Empty;
            LogUtility.WriteLog("InvokeBackupEnum - Enter  ");

            try
            {
                // The port is looked up by server name, so the server must already hold the host
                // name that ValidateInput defaults to.
                SnapManagerServer snapManagerServer = new SnapManagerServer(server, PortHelper.GetPortHelper().GetPort(server));
                SnapMgrCoreClient.SMBackupEnumCommand command = new SnapMgrCoreClient.SMBackupEnumCommand(snapManagerServer);
                SmObject smObj = new SmObject();
                // When a dataset is given, the query is built from the whole protection group and
                // the resource name and id are not used, even though they were validated. Only
                // without a dataset is a Hyper-V VM object built from the resource fields.
                if (!String.IsNullOrEmpty(strDataset))
                {
                    // SmMgmtGroup2find is set only by ValidateInput. It is non-null here because
                    // validation fails when a given dataset is not found.
                    smObj = SmMgmtGroup2find;
                }
                else
                {
                    smObj.Type = ApplicationTypeConstants.HYPERV_VM;
                    // After validation both fields hold the matched VM's values, so normally both
                    // Id and Name are set, even if the caller supplied only one of them.
                    if (!String.IsNullOrEmpty(strResourceId))
                    {
                        smObj.Id = strResourceId;
                    }
                    if (!String.IsNullOrEmpty(strResourceName))
                    {
                        smObj.Name = strResourceName;
                    }
                }
                command.SmObj = smObj; //optional:  all object if not specified
                command.Host = server;
                this.WriteDebug("Invoking the command...");
                LogUtility.WriteLog("Invoking the command...");
                if (command.Execute())
                {
                    // The lists are sorted newest first before the loop, because the LatestBackup
                    // position is counted against this order. Without the sort, the position would
                    // follow whatever order the server returned.
                    SortBackupList(command.Backup);
                    this.WriteDebug("Number of Backup lists:  " + command.Backup.Count);
                    LogUtility.WriteLog("Number of Backup lists:  " + command.Backup.Count);
                    foreach (SmBackupList smBackupList in command.Backup)
                    {
                        List<SmBackup> smBackup_List = smBackupList.Backups;
                        this.WriteDebug("Items in a list:  " + smBackup_List.Count);
                        LogUtility.WriteLog("Items in a list:  " + smBackup_List.Count);

                        // The loop stops once n reaches LatestBackup, so the default of
                        // int.MaxValue walks every backup in each list, while a set value never
                        // reads past that position.
                        for (int n = 0; n < smBackup_List.Count && n < ilatestbackup; n++)
                        {
                            // With the default, every backup is written. With an explicit
                            // LatestBackup the newest backups up to that count are written.
                            // For example, LatestBackup = 3 writes indexes 0 to 2 from each list,
                            // or all backups of a list holding fewer than three.
                            if (ilatestbackup != int.MaxValue)
                            {
                                if (n < ilatestbackup)
                                {
                                    this.WriteDebug("Adding Backup in output result:  " + smBackup_List[n].BackupName);
                                    LogUtility.WriteLog("Adding Backup in output result:  " + smBackup_List[n].BackupName);
                                    printaBackup(smBackup_List[n]);
                                }
                            }
                            else
                            {
                                this.WriteDebug("Adding Backup in output result:  " + smBackup_List[n].BackupName);
                                LogUtility.WriteLog("Adding Backup in output result:  " + smBackup_List[n].BackupName);
                                printaBackup(smBackup_List[n]);
                            }

                        }

                    }

                    return true;
                }
                // Reached only when Execute returns false. The caller reports ErrStr as the
                // reason.
                sErrorMessage = command.ErrStr;
                this.WriteDebug("Command Failed, Error: " + command.ErrStr);
                LogUtility.WriteLog("Command Failed, Error: " + command.ErrStr);
                return false;
            }
            catch (System.Exception ex)
            {
                sErrorMessage = ex.Message;
                this.WriteDebug("Command Failed, Result " + ex.ToString());
                LogUtility.WriteLog("Command Failed, Result " + ex.ToString());
                return false;
            }
            finally
            {
                LogUtility.WriteLog("InvokeBackupEnum - Exit");
            }
        }

        /// <summary>
        /// Internal method used to copy the information from SmBackup to PSBackup object.
        /// Populates each element and writes the object to output pipeline stream
        /// </summary>
        /// <param name="sm">SmBackup object</param>
        /// <returns></returns>
        private void printaBackup(SmBackup sm)
        {
            List<PSSmObject> r = new List<PSSmObject>();
            LogUtility.WriteLog("printaBackup Enter");
            // When the backup has no object list, its single AppObject is used instead, so
            // AppObject is expected to be non-null in that case.
            if (sm.AppObjectList != null && sm.AppObjectList.Count > 0)
            {
                foreach (SmObject s in sm.AppObjectList)
                {
                    PSSmObject u = new PSSmObject(s.Name, s.Id); // copying each SmObject to PSSmObject
                    r.Add(u);
                    LogUtility.WriteLog("Id- " + u.Id + " Name -  " + u.Name);
                }
            }
            else
            {
                PSSmObject u = new PSSmObject(sm.AppObject.Name, sm.AppObject.Id);
                LogUtility.WriteLog("Id- " + u.Id + " Name -  " + u.Name);
                r.Add(u);
            }
            // When the caller gave a dataset, that text is output exactly as typed and
            // BackupIdentification stays empty. Only without a dataset are both read from the
            // backup's metadata.
            string tempdataset = dataset;
            string BackupIdentification = string.Empty;
            if (string.IsNullOrEmpty(dataset))
            {
                if (sm.Metadata[SmBackupOptionsTags._backupIdentificationTag, Types._str] != null)
                {
                    BackupIdentification = sm.Metadata[SmBackupOptionsTags._backupIdentificationTag].Value;
                }
                // If the metadata has no dataset name, the output dataset stays empty.
                if (sm.Metadata[SmBackupMetadata.pg_name, Types._str] != null)
                {
                    tempdataset = sm.Metadata[SmBackupMetadata.pg_name].Value;

                }
                // else take what user has entered
            }
            String backuptype = sm.BackupType;
            // A backup with no recorded type is reported as application consistent.
            if (string.IsNullOrEmpty(backuptype))
            {
                backuptype = BackupTypes._appconsistent;
            }

            List<String> filespath = AlternatePathHelper.GetFilesListFromBackup(sm);
            PSSmBackup pssm = new PSSmBackup(sm.BackupName, sm.BackupId, sm.BackupTime, r, BackupIdentification, tempdataset, backuptype, filespath);
            this.WriteObject(pssm);
            LogUtility.WriteLog("printaBackup Exit");
        }
        /// <summary>
        /// Method used to compare two backup instances based on time of creation
        /// </summary>
        /// <param name="x1">First Smbackup Instance</param>
        /// <param name="x2">Second SmBackup Instance</param>
        /// <returns>integer value.</returns>
        private static int CompareBackupByTime(SmBackup x1, SmBackup x2)
        {
            // The arguments are compared in reverse (x2 against x1), which gives descending order.
            // A backup created at 10:00 sorts ahead of one created at 09:00, so index 0 is the
            // newest.
            return x2.BackupTime.CompareTo(x1.BackupTime);

        }

        /// <summary>
        /// Method used to sort the list of backups using user defined comparer function.
        /// </summary>
        /// <param name="smBackupList_List">List to be sorted</param>
        private void SortBackupList(List<SmBackupList> smBackupList_List)
        {
            foreach (SmBackupList x in smBackupList_List)
            {
                List<SmBackup> backup = x.Backups;
                // The sort is done in place on each list's Backups, so command.Backup itself comes
                // back reordered.
                backup.Sort(CompareBackupByTime);
            }
        }
        /// <summary>
        /// Dispose Method.
        /// </summary>
        public void Dispose()
        {
            try
            {

            }
            finally
            {
                // Dispose only sets the flag. There are no held resources to release, so calling
                // it again, from the finalizer or StopProcessing, has no further effect.
                bDisposed = true;
            }
        }


        /// <summary>
        /// flushes the command pipeline during termination
        /// to give control back to the commandline shell. Also
        /// disposes the server objects.
        /// </summary>
        protected override void StopProcessing()
        {
            Dispose();
            this.WriteVerbose("Completed get-backup");
            this.WriteDebug("Completed get-backup");
            LogUtility.WriteLog("Completed get-backup");
        }

        /// <summary>
        /// Method used to validate the input parameters.
        /// </summary>
        /// <param name="strLog">List of errors as an out parameter.</param>
        ///<remarks>Please have a look at the user manual.</remarks>
        /// <returns> A boolean value.
        ///           False - If input validation fails.
        ///           True - If all input parameters are validated.
        ///</returns>
        public bool ValidateInput(out List<string> strLog)
        {
            strLog = new List<string>();

            try
            {
                this.WriteVerbose("The input parameters are being validated.");
                LogUtility.WriteLog("The input parameters are being validated.");

                // Only an empty string triggers the default to the local host name, and the
                // replacement is kept for the rest of the run.
                if (server == "")
                {
                    server = Dns.GetHostName();
                    this.WriteVerbose(String.Format("Defaulting to Local server : {0} as no Server is specified.", server));
                    LogUtility.WriteLog(String.Format("Defaulting to Local server : {0} as no Server is specified.", server));
                }

                //At-least one among Dataset (or) Resource ID or Resource Name 
                if (string.IsNullOrEmpty(strDataset) && (string.IsNullOrEmpty(strResourceId)) && (string.IsNullOrEmpty(strResourceName)))
                {
                    strLog.Add("Error: Invalid Input for Dataset, ResourceID and ResourceName. Please specify one of these parameters.");
                    return false;
                }

                // Zero and negative values are rejected. The default int.MaxValue passes and means
                // no limit.
                if (ilatestbackup < 1)
                {
                    strLog.Add("Error: Invalid Input for LatestBackup parameter.  Please specify  a integer > 0");
                    return false;
                }

                //Vaidating whether dataset is present or not
                SnapManagerServer snapManagerServer = new SnapManagerServer(server, PortHelper.GetPortHelper().GetPort(server));
                SmMgmtGroup2find = null;
                if (!String.IsNullOrEmpty(strDataset))
                {
                    SnapMgrCoreClient.SMProtectionGroupEnumCommand pgEnumCommand = new SnapMgrCoreClient.SMProtectionGroupEnumCommand(snapManagerServer);

                    if (pgEnumCommand.Execute())
                    {
                        foreach (SmMgmtGroup pg in pgEnumCommand.ProtectionGroups)
                        {
                            // Names and ids are matched without regard to case, either against the
                            // name or the id. The first matching group wins.
                            if ((pg.Name.ToLower() == strDataset.ToLower()) || (pg.Id.ToLower() == strDataset.ToLower()))
                            {
                                SmMgmtGroup2find = pg;
                                break;
                            }
                        }
                    }
                    // If the enumeration command fails, the loop never runs and SmMgmtGroup2find
                    // stays null, so a server failure is reported as the dataset not being found.
                    if (SmMgmtGroup2find == null)
                    {
                        strLog.Add(string.Format("Name: '{0}' is not found in the Dataset list", strDataset));
                        return false;
                    }

                }
                // Resources are checked even when a dataset is also given, so a resource that
                // cannot be found fails validation in that case too.
                if ((!string.IsNullOrEmpty(strResourceName)) || (!string.IsNullOrEmpty(strResourceId)))
                {
                    bool found = false;
                    this.WriteVerbose("Validating the Input VM ");
                    LogUtility.WriteLog("Validating the Input VM ");
                    SnapMgrCoreClient.SMProtectionGroupEnumCommand pgEnumCommand = new SnapMgrCoreClient.SMProtectionGroupEnumCommand(snapManagerServer);
                    if (pgEnumCommand.Execute())
                    {
                        foreach (SmMgmtGroup smMgmt in pgEnumCommand.ProtectionGroups)
                        {
                            foreach (SmObject pgchild1 in smMgmt.Children)
                            {
                                // Only objects exactly two levels below a protection group are
                                // compared against the resource name and id.
                                foreach (SmObject pgchild2 in pgchild1.Children)
                                {
                                    // A match on either the name or the id is enough. If the two
                                    // parameters name different VMs, the first object met that
                                    // matches either one is taken, and both fields are overwritten
                                    // from it.
                                    if ((!String.IsNullOrEmpty(strResourceName) && (pgchild2.Name.ToLower() == strResourceName.ToLower()))
                                        || ((!String.IsNullOrEmpty(strResourceId)) && (pgchild2.Id.ToLower() == strResourceId.ToLower())))
                                    {
                                        strResourceName = pgchild2.Name;
                                        strResourceId = pgchild2.Id;
                                        found = true;
                                        break;
                                    }

                                }
                                // The inner break leaves only one loop, so the found flag is
                                // checked at each level to stop the outer loops as well.
                                if (found)
                                {
                                    break;
                                }
                            }
                            if (found)
                            {
                                break;
                            }
                        }

                    }
                    // Resources not found under any protection group are looked for among the VMs
                    // that appear in backups, so VMs that are no longer protected can still be
                    // listed.
                    if (!found)
                    {
                        this.WriteVerbose("Looking the unprotected resources");
                        LogUtility.WriteLog("Looking the unprotected resources");
                        SnapMgrCoreClient.SMGetVMsFromBackupCommand getVMsCommand = new SnapMgrCoreClient.SMGetVMsFromBackupCommand(snapManagerServer);
                        getVMsCommand.Host = server;
                        WriteDebug("Invoking the command to get VMs from backup...");
                        LogUtility.WriteLog("Invoking the command to get VMs from backup...");
                        if (getVMsCommand.Execute())
                        {
                            WriteDebug("Number of VMs:  " + getVMsCommand.VMs.Count);
                            LogUtility.WriteLog("Number of VMs:  " + getVMsCommand.VMs.Count);
                            foreach (SmObject vmElement in getVMsCommand.VMs)
                            {
                                if ((!String.IsNullOrEmpty(strResourceName) && (vmElement.Name.ToLower() == strResourceName.ToLower()))
                                    || ((!String.IsNullOrEmpty(strResourceId)) && (vmElement.Id.ToLower() == strResourceId.ToLower())))
                                {
                                    strResourceName = vmElement.Name;
                                    strResourceId = vmElement.Id;
                                    found = true;
                                    break;
                                }
                            }

                        }
                        else
                        {
                            WriteDebug("Command Failed, Result " + getVMsCommand.ErrStr);
                            LogUtility.WriteLog("Command Failed, Result " + getVMsCommand.ErrStr);
                        }
                    }

                    if (!found)
                    {
                        strLog.Add(String.Format("Invalid ResourceID or Resourcename"));
                        return false;
                    }
                }
                this.WriteVerbose("All the Input Parameters are valid.");
                LogUtility.WriteLog("All the Input Parameters are valid.");
                return true;
            }
            catch (Exception ex)
            {
                strLog.Add(String.Format("An Exception occurred while validating Input. \n Details : {0} .", ex.Message));
                this.WriteDebug("An Exception occurred while validating Input. \n Details : " + ex.Message + " .");
                LogUtility.WriteLog("An Exception occurred while validating Input. \n Details : " + ex.Message + " .");
                return false;
            }
        }

        /// <summary>
        /// Implementation of INonQueueOperation's callback Message. Decorates the message with IPAddress and Time Stamp.
        /// </summary>
        /// <param name="operation">SMOperation instance received as a part of the callback from the server.</param>
        /// <param name="message">Event Message received as a part of the callback from the server.</param>
        /// <returns>Nothing</returns>
        public void CallbackMessage(SMOperation operation, SmEventMessage eventMessage)
        {
            string message = eventMessage.Message;
            // Only messages for the operation named in backupoperationname are added to the
            // progress data. Any others are just logged.
            if (operation.operationName == backupoperationname)
            {
                // There is no machine name in this overload, so entries are formed as ":" followed
                // by the message.
                pData.AddAnEntry(String.Format("{0}:{1}", "", message));
            }
            else
            {
                WriteDebug(String.Format("Unknown Message:sMachineName =  {0} Message: {1}", "", message));
                LogUtility.WriteLog(String.Format("Unknown Message:sMachineName =  {0} Message: {1}", "", message));
            }
            processdata.SetEvent();
        }

        /// <summary>
        /// Implementation of INonQueueOperation's callback Message. Decorates the message with IPAddress and Time Stamp.
        /// </summary>
        /// <param name="operation">SMOperation instance received as a part of the callback from the server.</param>
        /// <param name="message">Event Message received as a part of the callback from the server.</param>
        /// <returns>Nothing</returns>
        public void CallbackMessage(SMOperation operation, string sMachineName, string sMessage)

        {
            if (operation.operationName == backupoperationname)
            {
                pData.AddAnEntry(String.Format("{0}:{1}", sMachineName, sMessage));
            }
            else
            {
                WriteDebug(String.Format("Unknown Message:sMachineName =  {0} Message: {1}", sMachineName, sMessage));
                LogUtility.WriteLog(String.Format("Unknown Message:sMachineName =  {0} Message: {1}", sMachineName, sMessage));
            }
            processdata.SetEvent();
        }

        /// <summary>
        /// Implementation of INonQueueOperation's AddProgressNode Method. 
        /// Not used as there is no visual output.
        /// </summary>
        /// <param name="op">SMOperation instance received as a part of the callback from the server.</param>
        /// <returns>Nothing</returns>
        public void AddProgressNode(SMOperation op)
        {
        }

        /// <summary>
        /// Implementation of INonQueueOperation's AddProgressNode Method. 
        /// Not used as there is no visual output.
        /// </summary>
        /// <param name="op">SMOperation instance received as a part of the callback from the server.</param>
        /// <returns>Nothing</returns>
        public void RemoveProgressNode(SMOperation op)
        {

        }

        /// <summary>
        /// Implementation of INonQueueOperation's SetOperationStatus. Sets the Process State
        /// </summary>
        /// <param name="op">SMOperation instance received as a part of the callback from the server.</param>
        /// <returns>Nothing</returns>
        public void SetOperationStatus(SMOperation op)
        {
            // Complete, failed and canceled all mark the progress as finished, and only complete
            // counts as OK. Any other state leaves pData unchanged.
            if (op.OperationStatus == SMOperationStatus.OperationDone)
            {
                pData.Completed = true;
                pData.StatusOK = true;
            }
            else if (op.OperationStatus == SMOperationStatus.OperationFailed || op.OperationStatus == SMOperationStatus.OperationAborted)
            {
                pData.Completed = true;
                pData.StatusOK = false;
            }
            processdata.SetEvent();

        }

    }
}
