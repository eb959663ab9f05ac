/*
 * Lists the virtual machines held in backups on a SnapManager server as a PowerShell cmdlet.
 * BeginProcessing sets up verbose logging. ProcessRecord then validates input, checks
 * ShouldProcess and calls InvokeVMEnumFromBackups, which queries the server and writes one object
 * per distinct VM id to the pipeline. Every failure is logged and raised as a terminating error.
 * The server field is shared state: ValidateInput trims it and may replace it before
 * InvokeVMEnumFromBackups uses it as both the connection target and the command host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Management.Automation;
using GaldaLor.SnapManager;
using SnapMgrCoreClient;
using System.Net;
using System.Security.Principal;
using System.Diagnostics;
using System.Collections;
using System.Data;
using SnapMgrCoreResource;

namespace SmhvPSSnapin
{
    /// <summary>
    /// SupportsShouldProcess lets -WhatIf and -Confirm reach the ShouldProcess check in
    /// ProcessRecord.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "VMsFromBackup", SupportsShouldProcess = true)]
    public class SMHVGetVMsFromBackup : Cmdlet, IDisposable
    {
        private ProcessProgressData processdata;
        private ProgressData pData = new ProgressData();
        private string backupoperationname = "GetVMsfromBackup";

        /// <summary>
        /// Starts empty, so omitting -Server makes ValidateInput fall back to the local host name.
        /// </summary>
        private string server = string.Empty;
        [Alias("svr")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        public string Server
        {
            get { return server; }
            set { server = value; }
        }

        protected bool bDisposed = false;

        /// <summary>
        /// Dispose holds nothing to release, so the finalizer only ends up setting bDisposed.
        /// </summary>
        ~SMHVGetVMsFromBackup()
        {
            Dispose();
        }

        protected override void BeginProcessing()
        {
            string logFileName = string.Format("SMHVPSSnapIn.log");
            // Fetches the shared log instance for this file name before its level is raised to
            // Verbose, so every WriteLog call in this cmdlet is recorded.
            GaldaLor.SnapManager.LogUtility.GetUniqueInstance(logFileName);
            GaldaLor.SnapManager.LogUtility.GetUniqueInstance(logFileName).ApplogLevel = TraceLevel.Verbose;
            this.WriteVerbose("Starting Get-VMsFromBackup");
            GaldaLor.SnapManager.LogUtility.WriteLog("Starting Get-VMsFromBackup");
        }

        protected override void ProcessRecord()
        {
            try
            {
                this.WriteVerbose("Processing Get-VMsFromBackup..");
                List<string> strLog = null;

                //Validating the Input.
                bool bValidInput = ValidateInput(out strLog);

                // ValidateInput returns false only when it caught an exception; an empty server is
                // not an error, because it is replaced rather than rejected.
                if (!bValidInput)
                {
                    SnapMgrResourceAccessor.GetString(MessageConstants.INPUT_INVALID);
                    GaldaLor.SnapManager.LogUtility.WriteLog(SnapMgrResourceAccessor.GetString(MessageConstants.INPUT_INVALID));
                    ErrorRecord er = new ErrorRecord(new System.Exception("Input Not Valid"), SnapMgrResourceAccessor.GetString(MessageConstants.INPUT_INVALID), ErrorCategory.InvalidArgument, this);
                    ThrowTerminatingError(er);
                    return;
                }

                //Log Verbose message about all input parameters are validated.
                this.WriteVerbose("The input parameters validation successful.");
                GaldaLor.SnapManager.LogUtility.WriteLog("The input parameters validation successful.");

                //WhatIFProcessing
                if (!ShouldProcess(this.server, "Get-VMsFromBackup"))
                {
                    // ShouldProcess returns false under -WhatIf or when the user declines
                    // confirmation, and both cases end the cmdlet with a terminating error instead
                    // of a quiet return.
                    GaldaLor.SnapManager.LogUtility.WriteLog("The cmdlet was cancelled by the user.");
                    ErrorRecord er = new ErrorRecord(new System.Exception("The cmdlet was cancelled by the user."), SnapMgrResourceAccessor.GetString(MessageConstants.USER_CANCELLED), ErrorCategory.OperationStopped, this);
                    ThrowTerminatingError(er);
                    return;
                }
                this.WriteDebug("Proceeding with Get-VMsFromBackup. ");
                this.WriteVerbose("Proceeding with Get-VMsFromBackup .The user confirmed the Input parameters. ");
                GaldaLor.SnapManager.LogUtility.WriteLog("Proceeding with Get-VMsFromBackup .The user confirmed the Input parameters. ");

                string strError = String.Empty;
                // On false, strError holds either the command's ErrStr or an exception message,
                // and it is folded into the logged reason.
                if (!InvokeVMEnumFromBackups(out strError))
                {
                    string strLogErrorMessage = string.Format("Failed to retrieve the list of VMs from backup, Reason: {0} ", strError);
                    GaldaLor.SnapManager.LogUtility.WriteLog(strLogErrorMessage);
                    ErrorRecord er = new ErrorRecord(new System.Exception(strLogErrorMessage), SnapMgrResourceAccessor.GetString(MessageConstants.OPERATION_FAILED), ErrorCategory.OpenError, this);
                    ThrowTerminatingError(er);
                    return;
                }


                this.WriteVerbose("Get-VMsFromBackup completed. ");
                this.WriteDebug("Get-VMsFromBackup completed. ");
                GaldaLor.SnapManager.LogUtility.WriteLog("Get-VMsFromBackup completed. ");

            }
            catch (System.Exception ex)
            {
                // Any exception thrown in the steps above is logged with its message and stack
                // trace, then reraised as a terminating OPERATION_FAILED error.
                GaldaLor.SnapManager.LogUtility.WriteLog("An unexpected Error occurred while executing Get-VMsFromBackup.\n Details: " + ex.Message + " \n Stack Trace : " + ex.StackTrace);
                
                ErrorRecord er = new ErrorRecord(new System.Exception("An unexpected Error occurred while executing Get-VMsFromBackup.\n Details: " + ex.Message + " \n Stack Trace : " + ex.StackTrace), SnapMgrResourceAccessor.GetString(MessageConstants.OPERATION_FAILED), ErrorCategory.OpenError, this);
                
                ThrowTerminatingError(er);
            }
        }

        /// <summary>
        /// Writes results straight to the pipeline while it enumerates. It reports failure through
        /// its return value and sErrorMessage rather than by throwing, because its own exceptions
        /// are caught below.
        /// </summary>
        public bool InvokeVMEnumFromBackups(out string sErrorMessage)
        {
            bool bSuccess = true;
            sErrorMessage = String.Empty;
            GaldaLor.SnapManager.LogUtility.WriteLog("InvokeBackupEnum called:");

            try
            {
                // The port is looked up per server name, so a different -Server may connect on a
                // different port.
                string port = PortHelper.GetPortHelper().GetPort(server);
                SnapManagerServer clientInfo = new SnapManagerServer(server, port);
                
                SMGetVMsFromBackupCommand command = new SMGetVMsFromBackupCommand(clientInfo);
                // The host given to the command is the same server name used for the connection.
                command.Host = server;

                this.WriteDebug("Invoking the command...");

                    // VMs are read only when Execute reports success; otherwise the command's
                    // ErrStr explains the failure.
                    if(command.Execute())
                    {
                        List<string> lstTempVMs = new List<string>();
                        
                        foreach (SmObject VMins in command.VMs)
                        {
                            // Each VM is returned only once, compared by id regardless of case
                            if (!lstTempVMs.Contains(VMins.Id.ToLower()))
                            {
                                lstTempVMs.Add(VMins.Id.ToLower());

                                // Name and Id come from the first occurrence, with Id in its
                                // original case. Example: ids "VM1" then "vm1" give one object,
                                // carrying Id "VM1".
                                PSSmObject pssmobj = new PSSmObject(VMins.Name, VMins.Id);

                                this.WriteObject(pssmobj);
                            }
                        }
                    }
                    else
                    {
                        this.WriteDebug("Command Failed, Result " + command.ErrStr);
                        GaldaLor.SnapManager.LogUtility.WriteLog("Command Failed, Result " + command.ErrStr);
                        // Handing ErrStr back lets ProcessRecord include it in the "Failed to
                        // retrieve" reason.
                        sErrorMessage = command.ErrStr;
                        bSuccess = false;
                    }

                GaldaLor.SnapManager.LogUtility.WriteLog("InvokeBackupEnum finished");

            }
            catch (Exception ex)
            {
                // The exception is turned into a false result, so ProcessRecord reports it as a
                // retrieval failure with ErrorCategory.OpenError.
                sErrorMessage = ex.Message;
                bSuccess = false;
                GaldaLor.SnapManager.LogUtility.WriteLog("InvokeBackupEnum command failed reason = "+ex.Message);
                this.WriteDebug("Command Failed, Result " + ex.ToString());
            }

            return bSuccess;
        }

        public SMHVGetVMsFromBackup()
        {

        }

        /// <summary>
        /// Releases no resources; it only marks the instance disposed, and it is reached from both
        /// the finalizer and StopProcessing.
        /// </summary>
        public void Dispose()
        {
            try
            {
            }
            finally
            {
                 bDisposed = true;                
            }
        }

        /// <summary>
        /// PowerShell calls this when the pipeline is stopped, for example by Ctrl+C; here it marks
        /// the cmdlet disposed and logs completion.
        /// </summary>
        protected override void StopProcessing()
        {
            Dispose();
            this.WriteVerbose("Completed Get-VMsFromBackup");
            this.WriteDebug("Completed Get-VMsFromBackup");
            GaldaLor.SnapManager.LogUtility.WriteLog("Completed Get-VMsFromBackup");
        }

        /// <summary>
        /// Method to validate parameters for Get-VMsFromBackup
        /// </summary>
        public bool ValidateInput(out List<string> strLog)
        {
            strLog = new List<string>();
            try
            {
                // Trimming comes before the emptiness check, so a whitespace-only server counts as
                // empty. Any exception in this block makes the method return false, which
                // ProcessRecord reports as invalid input.
                server = server.Trim();
                //Check for input parameters.
                this.WriteVerbose("The input parameters are being validated.");
                GaldaLor.SnapManager.LogUtility.WriteLog("The input parameters are being validated.");

                #region server

                if (String.IsNullOrEmpty(server))
                {
                    // Example: a -Server value of "  " trims to "" and is replaced by the local
                    // machine's DNS host name, which the rest of the run then uses.
                    server = Dns.GetHostName();
                    this.WriteVerbose(string.Format("Defaulting to Local server : {0} as no Server is specified.", server));
                    GaldaLor.SnapManager.LogUtility.WriteLog(string.Format("Defaulting to Local server : {0} as no Server is specified.", server));
                }             

                #endregion

                //Log verbose message that all the input parameters are valid.
                this.WriteVerbose("All the Input Parameters are valid.");
                GaldaLor.SnapManager.LogUtility.WriteLog("All the Input Parameters are valid.");

                return true;
            }
            catch (System.Exception ex)
            {
                this.WriteDebug("An Exception occurred while validating Input. \n Details : " + ex.Message + " .");
                GaldaLor.SnapManager.LogUtility.WriteLog("An Exception occurred while validating Input. \n Details : " + ex.Message + " .");
                return false;
            }
        }

        #region IDisplayProgress Members

        /// <summary>
        /// Adding and removing progress nodes does nothing here; only SetOperationStatus changes
        /// progress state.
        /// </summary>
        public void AddProgressNode(SMOperation op)
        {

        }

        public void RemoveProgressNode(SMOperation op)
        {

        }

        /// <summary>
        /// Done sets Completed with StatusOK true, while Failed or Aborted set Completed with
        /// StatusOK false. Any other status leaves pData unchanged, yet SetEvent on processdata is
        /// still called.
        /// </summary>
        public void SetOperationStatus(SMOperation op)
        {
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
        #endregion
    }
}
