/*
 * Implements a PowerShell cmdlet that unregisters one named host, or every registered host when no
 * name is given, from the SnapManager server on the local machine. BeginProcessing opens the
 * shared log at verbose level before any record is handled. ProcessRecord asks for confirmation
 * through ShouldProcess and, once approved, calls RemoveHost, which resolves the name, queries the
 * host registration service on localhost and hands each host it finds to ExecuteRemoveHost to run
 * a remove command. Any exception on this path is logged and rethrown as a terminating error.
 */
namespace SmhvPSSnapin
{
    using System;
    using System.Collections.Generic;
    using System.Management.Automation;
    using System.Diagnostics;
    using System.Linq;
    using System.Net.Sockets;

    using GaldaLor.SnapManager;
    using SnapMgrCoreClient;
    using SnapMgrCoreResource;

    /// <summary>
    /// PS Cmdlets for deleting a host.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "SMHVHost", SupportsTransactions = false, ConfirmImpact = ConfirmImpact.High, SupportsShouldProcess = true)]
    public class SMHVRemoveHost : PSCmdlet
    {
        /// <summary>
        /// Name of the computer/host that should be deleted.
        /// </summary>
        private string hostName;

        /// <summary>
        /// Flag to indicate whether delete all SMHV backups or not.
        /// </summary>
        private bool deleteAllBackups;

        /// <summary>
        /// Gets or sets the host name.
        /// </summary>
        /// <value>The host name.</value>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Name of the computer or host to delete.")]
        public string HostName
        {
            // RemoveHost overwrites the backing field with the resolved host name, so reading this
            // after processing returns the resolved form rather than the value that was passed in.
            get { return this.hostName; }
            set { this.hostName = value; }
        }

        /// <summary>
        /// Gets or sets the delete all backups.
        /// </summary>
        /// <value>The delete all backups.</value>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Delete all the SnapManager for Hyper-V backups on the host.")]
        public SwitchParameter DeleteAllBackups
        {
            // SwitchParameter converts implicitly to bool here, so the field is true only when
            // -DeleteAllBackups is present or set to true.
            get { return this.deleteAllBackups; }
            set { this.deleteAllBackups = value; }
        }

        /// <summary>
        /// overriden method ProcessRecord to process the records.
        /// </summary>
        protected override void ProcessRecord()
        {
            try
            {
                // The cmdlet name serves as the ShouldProcess caption and appears in the log
                // lines.
                string cmdletName = this.MyInvocation.MyCommand.Name;
                this.WriteDebug(string.Format("Proceeding with {0} before deletion", cmdletName));
                LogUtility.WriteLog(string.Format("Proceeding with {0} before deletion", cmdletName));
                ShouldProcessReason reason;

                string message = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_HOST_REMOVE);
                // ConfirmImpact is High, so with the default $ConfirmPreference the user is
                // prompted. -WhatIf or a declined prompt returns without removing anything. Only
                // the warning text is null-coalesced; the description argument is passed through
                // as it is.
                if (!this.ShouldProcess(message, message ?? string.Empty, cmdletName, out reason))
                {
                    this.WriteDebug(String.Format("Should process returned false for reason: {0}", reason));
                    LogUtility.WriteLog(String.Format("Should process returned false for reason: {0}", reason));
                    return;
                }
                else
                {
                    this.WriteDebug(String.Format("Done with {0} deletion", cmdletName));
                    LogUtility.WriteLog(String.Format("Done with {0} deletion", cmdletName));
                    this.RemoveHost();
                }
            }
            catch (Exception ex)
            {
                // The new Exception keeps only the original message, so the inner exception and
                // its stack trace are not carried into the ErrorRecord.
                LogUtility.WriteLog(String.Concat("Remove Host failed reason = ", ex.Message));
                ErrorRecord er = new ErrorRecord(new Exception(ex.Message), SnapMgrResourceAccessor.GetString(MessageConstants.OPERATION_FAILED), ErrorCategory.OpenError, this);
                // A terminating error stops the whole pipeline, so any input records still waiting
                // are not processed.
                this.ThrowTerminatingError(er);
            }
        }

        /// <summary>
        /// Sets up the log file and the log level.
        /// </summary>
        protected override void BeginProcessing()
        {
            // The format string has no placeholders, so the log name is this fixed file name.
            string name = string.Format("SMHVPSSnapIn.log");
            
            LogUtility.GetUniqueInstance(name);
            // Sets the log level to Verbose on the instance returned for this file name.
            LogUtility.GetUniqueInstance(name).ApplogLevel = TraceLevel.Verbose;
            
            this.WriteDebug(string.Format("{0} begin processing", this.MyInvocation.MyCommand.Name));
            LogUtility.WriteLog(string.Format("{0} begin processing", this.MyInvocation.MyCommand.Name));

            base.BeginProcessing();
        }

        /// <summary>
        /// Does the final operations at the end of the cmdlet.
        /// </summary>
        protected override void EndProcessing()
        {
            // Runs once, after every pipeline record has been processed.
            this.WriteDebug(string.Format("{0} end processing", this.MyInvocation.MyCommand.Name));
            LogUtility.WriteLog(string.Format("{0} end processing", this.MyInvocation.MyCommand.Name));

            base.EndProcessing();
        }
        
        /// <summary>
        /// Removes the host and the culborating backups from hyperv
        /// </summary>
        private void RemoveHost()
        {
            SnapManagerServer snapManagerServerObj = null;
            // A null or empty name selects the else branch, which removes every host the server
            // reports as registered.
            if (!string.IsNullOrEmpty(this.hostName))
            {
                string errorMessage = string.Empty;
                SocketError socketError = SocketError.Success;

                // Only errorMessage is checked after the call; socketError is filled in but never
                // inspected, so a non-empty message alone aborts the removal.
                string hostNamePersisted = RemoteHostMgmtHelper.GetHostName(this.hostName, ref errorMessage, ref socketError);

                if (!string.IsNullOrEmpty(errorMessage))
                {
                    throw new Exception(errorMessage);
                }

                // The resolved name replaces the input so that the lookup request uses the same
                // name the server stores.
                this.hostName = hostNamePersisted;
                SmGetHostInfoRequest request = new SmGetHostInfoRequest();
                request.Host = this.hostName;
                snapManagerServerObj = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                SmGetHostInfoResponse response = HostRegistrationMgmtServiceClientFactory.CreateInstance(snapManagerServerObj).channel.GetHostInfo(request);
                // If the server has no information for this host, nothing is removed and no error
                // is written.
                if (response.HostInfo != null)
                {
                    SmHost smhost = response.HostInfo;
                    this.ExecuteRemoveHost(smhost);
                }
            }
            else
            {
                SmGetRegisteredHostsRequest request = new SmGetRegisteredHostsRequest();
                snapManagerServerObj = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                SmGetRegisteredHostsResponse response = HostRegistrationMgmtServiceClientFactory.CreateInstance(snapManagerServerObj).channel.GetRegisteredHosts(request);
                // Guards against a null response, null host info or an empty host list. In any of
                // these cases the cmdlet ends quietly.
                if (response != null && response.HostInfo != null && response.HostInfo.Hosts.Count() > 0)
                {
                    foreach (SmHost smhost in response.HostInfo.Hosts)
                    {
                        this.ExecuteRemoveHost(smhost);
                    }
                }
            }
        }

        /// <summary>
        /// Executes the remove host.
        /// </summary>
        /// <param name="smhost">The SMHOST.</param>
        private void ExecuteRemoveHost(SmHost smhost)
        {
            if (this.deleteAllBackups)
            {
                DeleteBackupOperation dbOperation = new DeleteBackupOperation(smhost.Name);
                dbOperation.HostBackupDelete = true;
                dbOperation.Host = smhost.Name;
            }

            // Each call builds its own localhost server object with a freshly looked-up port; the
            // one created in RemoveHost is not passed in.
            SnapManagerServer snapManagerServerObj = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
            SMHostRemoveCommand hostRemoveCommand = new SMHostRemoveCommand(snapManagerServerObj);
            hostRemoveCommand.Host = smhost;
            CommandDelegator cmdDelegator = hostRemoveCommand;
            // The remove command is run through its CommandDelegator base type.
            cmdDelegator.Execute();
        }
    }
}
