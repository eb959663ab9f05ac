/*
 * Deletes backup policies from protection groups on the local SnapManager server after the user
 * confirms. BeginProcessing prepares file logging at verbose level. ProcessRecord, run for each
 * input record, then takes one of three paths: remove one named policy from the named dataset,
 * remove every policy of the named dataset, or, with no dataset name, remove every policy of every
 * protection group the server reports. Each path reads group data through a protection group
 * management client and drives one reusable delete command, setting its group and policy before
 * each Execute. Any exception is logged and rethrown as a terminating error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Management.Automation;
using GaldaLor.SnapManager;
using SnapMgrCoreClient;
using SnapMgrCoreResource;

namespace SmhvPSSnapin
{ 
    /// <summary>
    /// High confirm impact with ShouldProcess support makes PowerShell prompt by default and honour
    /// -WhatIf and -Confirm, which ProcessRecord checks before any server call.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "SMHVPolicy", SupportsShouldProcess = true, ConfirmImpact = ConfirmImpact.High, SupportsTransactions = false)]
    public class SMHVRemovePolicy : PSCmdlet
    {
        string policyName;
        string datasetName;

        /// <summary>
        /// Set only by the dataset lookup in ProcessRecord; as a field it keeps its value across
        /// records piped into the same invocation.
        /// </summary>
        SmMgmtGroup group;

        /// <summary>
        /// Neither parameter is mandatory, and binding by property name lets piped objects with
        /// matching property names fill them.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "PolicyName")]
        public string PolicyName
        {
            get { return policyName; }
            set { policyName = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "DatasetName")]
        public string DatasetName
        {
            get { return datasetName; }
            set { datasetName = value; }
        }

        protected override void ProcessRecord()
        {
            try
            {
                string commandName = MyInvocation.MyCommand.Name;
                WriteDebug(String.Format("Proceeding with {0} after input validation",
                    commandName));
                LogUtility.WriteLog(String.Format("Proceeding with {0} after input validation",
                    commandName));

                ShouldProcessReason reason = ShouldProcessReason.None;
                string message = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOVE_POLICY_CONFIRM);

                // Returns false when the user declines or -WhatIf is given, with the reason saying
                // which; returning here skips every lookup and deletion.
                if (!this.ShouldProcess(message, message, commandName, out reason))
                {
                    WriteDebug(String.Format("Should process returned false for reason: {0}",
                        reason));
                    LogUtility.WriteLog(String.Format("Should process returned false for reason: {0}",
                        reason));
                    return;
                }
                WriteDebug(String.Format("Proceeding with {0} after confirmation",
                    commandName));
                LogUtility.WriteLog(String.Format("Proceeding with {0} after confirmation",
                    commandName));

                // A null or empty dataset name selects the branch below that clears the policies
                // of every protection group.
                if (!String.IsNullOrEmpty(datasetName))
                {
                    // The dataset name fills both the ID and the name, so the server lookup can
                    // match the group by either.
                    SmGetProtectionGroupInfoRequest request = new SmGetProtectionGroupInfoRequest() { ProtectionGroupId = DatasetName, ProtectionGroupName = DatasetName };
                    SmGetProtectionGroupInfoResponse response = new SmGetProtectionGroupInfoResponse();
                    // Connects to the local server on the port the port helper resolves for
                    // localhost.
                    SnapManagerServer nlServer = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                    ProtectionGroupManagementClient clientGetPolicy = ProtectionGroupManagementClientFactory.CreateInstance(nlServer);
                    if (clientGetPolicy != null && clientGetPolicy.channel != null)
                    {
                        response = clientGetPolicy.channel.GetProtectionGroupInfo(request);
                        group = response.ProtectionGroupInfo;
                    }

                    // The delete command gets its own server object and is reused, with its group
                    // and policy reassigned before each Execute.
                    SMPolicyDeleteCommand cmd = new SMPolicyDeleteCommand(new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST)));
                    cmd.ProtectionGroup = group;
                    if (!String.IsNullOrEmpty(policyName))
                    {
                        // Only the name is set, so the policy is identified by name within the
                        // group given to the command.
                        SmPolicy policy = new SmPolicy();
                        policy.Name = policyName;
                        cmd.Policy = policy;
                        cmd.Execute();
                    }
                    else
                    {
                        int count = group.Policies.Count();
                        // Post-decrement walks indices from last to first: with three policies the
                        // test sees 3, 2, 1 and the loop deletes indices 2, 1, 0.
                        while (count-- > 0)
                        {
                            cmd.Policy = group.Policies[count];
                            cmd.Execute();
                        }
                    }
                }
                else
                {
                    SmGetProtectionGroupsRequest request = new SmGetProtectionGroupsRequest();
                    SnapManagerServer nlServer = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                    ProtectionGroupManagementClient clientGetPolicy = ProtectionGroupManagementClientFactory.CreateInstance(nlServer);
                    if (clientGetPolicy != null && clientGetPolicy.channel != null)
                    {
                        SmGetProtectionGroupsResponse response = clientGetPolicy.channel.GetProtectionGroups(request);
                        SMPolicyDeleteCommand cmd = new SMPolicyDeleteCommand(new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST)));
                        // A null response ends the command without deleting anything or raising an
                        // error.
                        if (response != null)
                        {
                            List<SmMgmtGroup> groups = response.ProtectionGroups;
                            foreach (SmMgmtGroup localGroup in groups)
                            {
                                cmd.ProtectionGroup = localGroup;
                                // Each group is handled with the same last-to-first loop used for
                                // a single dataset.
                                int count = localGroup.Policies.Count();
                                while (count-- > 0)
                                {
                                    cmd.Policy = localGroup.Policies[count];
                                    cmd.Execute();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("Remove Policy failed reason = " + ex.Message);

                // Only the message of the caught exception is carried into the new exception, and
                // the terminating error stops the pipeline.
                base.ThrowTerminatingError(new ErrorRecord(new Exception(ex.Message), SnapMgrResourceAccessor.GetString(MessageConstants.OPERATION_FAILED), ErrorCategory.InvalidOperation, this));
            }
        }


        protected override void BeginProcessing()
        {
            string logFile = String.Format("SMHVPSSnapIn.log");
            // The logger is obtained for the fixed file name and set to Verbose before this
            // cmdlet's first WriteLog call.
            LogUtility.GetUniqueInstance(logFile);
            LogUtility.GetUniqueInstance(logFile).ApplogLevel = System.Diagnostics.TraceLevel.Verbose;

            WriteDebug(String.Format("{0} begin processing",
                MyInvocation.MyCommand.Name));

            LogUtility.WriteLog(String.Format("{0} begin processing",
                MyInvocation.MyCommand.Name));
            base.BeginProcessing();
            
        }

        /// <summary>
        /// Runs once after all records, writing to the same debug and file log channels as
        /// BeginProcessing.
        /// </summary>
        protected override void EndProcessing()
        {
            WriteDebug(String.Format("{0} begin processing",
                MyInvocation.MyCommand.Name));

            LogUtility.WriteLog(String.Format("{0} begin processing",
                MyInvocation.MyCommand.Name));

            base.EndProcessing();
        }

    }
}
