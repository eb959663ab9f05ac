/*
 * Implements Get-SMHVPolicy, which lists backup policies from the SnapManager server on the local
 * host. When a dataset name is given, that one protection group is fetched, with the name sent as
 * both its id and its name. Otherwise every protection group is enumerated. In either case, each
 * group yields the policy picked by SMHVHelper.GetSelectedPolicy for PolicyName, or all of its
 * policies when no name is given. Each match is turned into a PolicyInfo and the collected list is
 * written once at the end of ProcessRecord. BeginProcessing prepares the shared log that
 * ProcessRecord writes to on failure.
 */
using System.Collections.Generic;
using System.Text;
using System.Management.Automation;
using SnapMgrCoreResource;
using System;

namespace SmhvPSSnapin
{
    [Cmdlet(VerbsCommon.Get, "SMHVPolicy", SupportsShouldProcess=true)]
    public class SMHVGetPolicy : PSCmdlet
    {
        private string policyName;
        private string datasetName;

        [Parameter(Mandatory = false,
                            ValueFromPipeline = false,
                            ValueFromPipelineByPropertyName = true,
                            HelpMessage = "PolicyName")]
        public string PolicyName
        {
            get { return policyName; }
            set { policyName = value; }
        }

        [Parameter(Mandatory = false,
                            ValueFromPipeline = false,
                            ValueFromPipelineByPropertyName = true,
                            HelpMessage = "DatasetName")]
        public string DatasetName
        {
            get { return datasetName; }
            set { datasetName = value; }
        }

        /// <summary>
        /// Builds lstPolicy across every group it looks at and writes it only after all lookups
        /// finish, so an exception part-way through leaves nothing written.
        /// </summary>
        protected override void ProcessRecord()
        {
            try
            {
                GaldaLor.SnapManager.SmPolicy policy = null;
                GaldaLor.SnapManager.SmMgmtGroup mgroup = null;
                List<PolicyInfo> lstPolicy = new List<PolicyInfo>();
                // A null or empty DatasetName both choose the branch that scans every group.
                if (!string.IsNullOrEmpty(datasetName))
                {
                    GaldaLor.SnapManager.SmGetProtectionGroupInfoRequest infoResquest = new GaldaLor.SnapManager.SmGetProtectionGroupInfoRequest();
                    // The one dataset string fills both the id and the name of the request, so the
                    // server can match on either.
                    infoResquest.ProtectionGroupId = DatasetName;
                    infoResquest.ProtectionGroupName = DatasetName;
                    
                    GaldaLor.SnapManager.SmGetProtectionGroupInfoResponse iresponse = new GaldaLor.SnapManager.SmGetProtectionGroupInfoResponse();

                    // The port comes from PortHelper for LOCALHOST, so the command always talks to
                    // the local server.
                    GaldaLor.SnapManager.SnapManagerServer smserver = new GaldaLor.SnapManager.SnapManagerServer(GaldaLor.SnapManager.PortConstants.LOCALHOST,  
                                                                            GaldaLor.SnapManager.PortHelper.GetPortHelper().GetPort(GaldaLor.SnapManager.PortConstants.LOCALHOST));

                    GaldaLor.SnapManager.ProtectionGroupManagementClient pgclient = GaldaLor.SnapManager.ProtectionGroupManagementClientFactory.CreateInstance(smserver);
                    // When no client or channel is created, mgroup stays null and the response
                    // object built above is never used.
                    if ((pgclient != null) && (pgclient.channel != null))
                    {
                        iresponse = pgclient.channel.GetProtectionGroupInfo(infoResquest);
                        mgroup = iresponse.ProtectionGroupInfo; 
                     }

                    // A named policy that GetSelectedPolicy does not return in this group adds
                    // nothing, and no error is raised.
                    if (!string.IsNullOrEmpty(policyName))
                    {
                        policy = SMHVHelper.GetSelectedPolicy(mgroup, policyName);
                        if (policy != null)
                        {
                            lstPolicy.Add(PolicyInfo.GetPolicyDetails(mgroup, policy));
                        }
                    }
                    else
                    {
                        // With no policy name, every policy of the group is reported, in the
                        // group's own order.
                        foreach (var p in mgroup.Policies)
                        {
                            lstPolicy.Add(PolicyInfo.GetPolicyDetails(mgroup, p));
                        }
                    }
                }
                else
                {
                    // Without a dataset name, the request carries no filter and the groups come
                    // back from GetProtectionGroups.
                    GaldaLor.SnapManager.SmGetProtectionGroupsRequest request = new GaldaLor.SnapManager.SmGetProtectionGroupsRequest();

                    GaldaLor.SnapManager.SnapManagerServer smserver = new GaldaLor.SnapManager.SnapManagerServer(GaldaLor.SnapManager.PortConstants.LOCALHOST, 
                                                                            GaldaLor.SnapManager.PortHelper.GetPortHelper().GetPort(GaldaLor.SnapManager.PortConstants.LOCALHOST));

                    GaldaLor.SnapManager.ProtectionGroupManagementClient pgclient = GaldaLor.SnapManager.ProtectionGroupManagementClientFactory.CreateInstance(smserver);
                    if ((pgclient != null) && (pgclient.channel != null))
                    {
                        GaldaLor.SnapManager.SmGetProtectionGroupsResponse iresponse = null;
                        iresponse = pgclient.channel.GetProtectionGroups(request);

                        // A null response leaves lstPolicy empty, and an empty list is still
                        // written.
                        if (iresponse != null)
                        {
                            List<GaldaLor.SnapManager.SmMgmtGroup> groups = iresponse.ProtectionGroups;
                            foreach (var g in groups)
                            {
                                // The policy name is checked again for each group, so the same
                                // name can match once per group. For example, a policy shared by
                                // two groups yields two entries.
                                if (!string.IsNullOrEmpty(policyName))
                                {
                                    policy = SMHVHelper.GetSelectedPolicy(g, policyName);
                                    if (policy != null)
                                    {
                                        lstPolicy.Add(PolicyInfo.GetPolicyDetails(g, policy));
                                    }
                                }
                                else
                                {
                                    foreach (var p in g.Policies)
                                    {
                                        lstPolicy.Add(PolicyInfo.GetPolicyDetails(g, p));
                                    }
                                }
                            }
                        }
                    }
                }
                // WriteObject with one argument does not enumerate the list, so the pipeline
                // receives a single List<PolicyInfo> rather than separate PolicyInfo items.
                WriteObject(lstPolicy);
            }
            catch (Exception exp)
            {
                GaldaLor.SnapManager.LogUtility.WriteLog("Get Policy failed reason = " + exp.Message);
                // Only the caught exception's message is carried into the error record, and the
                // localized OPERATION_FAILED string is used as its error id.
                ThrowTerminatingError(new ErrorRecord(new Exception(exp.Message), 
                                                SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.OPERATION_FAILED), 
                                                ErrorCategory.OpenError,
                                                this));
            }
        }

        /// <summary>
        /// Begin processing override. Turn ON logging.
        /// </summary>
        protected override void BeginProcessing()
        {
            // The format string has no placeholders, so the log name is the literal file name. The
            // log instance is fetched by that name and its level is raised to Verbose before the
            // begin message is written.
            string LOG_FILE = string.Format("SMHVPSSnapIn.log", new object[0]);
            GaldaLor.SnapManager.LogUtility.GetUniqueInstance(LOG_FILE);
            GaldaLor.SnapManager.LogUtility.GetUniqueInstance(LOG_FILE).ApplogLevel = System.Diagnostics.TraceLevel.Verbose;
            this.WriteDebug(string.Format("{0} begin processing", this.MyInvocation.MyCommand.Name));
            GaldaLor.SnapManager.LogUtility.WriteLog(string.Format("{0} begin processing", this.MyInvocation.MyCommand.Name));
            base.BeginProcessing();
        }

        /// <summary>
        /// End processing override.
        /// </summary>
        protected override void EndProcessing()
        {
            this.WriteDebug(string.Format("{0} begin processing", this.MyInvocation.MyCommand.Name));
            GaldaLor.SnapManager.LogUtility.WriteLog(string.Format("{0} begin processing", this.MyInvocation.MyCommand.Name));
            base.EndProcessing();
        }
    }
}
