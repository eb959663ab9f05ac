/*
 * Carries the inputs for a policy management action on a management group: the policy, the mode,
 * scheduler triggers and credentials, and flags for enabling the scheduler and replacing an
 * existing scheduled job. Both constructors start the operation in the OperationStarted status.
 * The shorter one leaves the mode at PolicyCreateOperation, and the longer one sets it from its
 * argument. Triggers start as an empty dictionary, while SchedulerCredentials and Policy stay null
 * until assigned.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GaldaLor.SnapManager;
using TaskScheduler;
using SnapMgrCore;

namespace SnapMgrCoreClient
{
    public class PolicyMgmtOperation : SMOperation
    {
        private SmMgmtGroup m_group;
        /// <summary>
        /// Keyed by string and created empty, so callers can add triggers without first assigning a
        /// dictionary.
        /// </summary>
        private Dictionary<String, Trigger> triggers = new Dictionary<string, Trigger>();
        private SmPolicy m_policy;
        enumProtectionGroupOperation operationMode = enumProtectionGroupOperation.PolicyCreateOperation;
        /// <summary>
        /// No initializer, so a dictionary must be assigned through SchedulerCredentials before
        /// entries can be added.
        /// </summary>
        private Dictionary<String, SchedulerCredententials> schedulerCredentials;
        private bool m_bSchedulerEnabled;
        /// <summary>
        /// Defaults to false and is exposed as ReplaceScheduleJob.
        /// </summary>
        private bool m_bReplaceScheduleJobIfExists;

        public Dictionary<String, Trigger> Triggers
        {
            get { return this.triggers; }
            set { this.triggers = value; }
        }

        public bool ReplaceScheduleJob
        {
            get { return this.m_bReplaceScheduleJobIfExists; }
            set { this.m_bReplaceScheduleJobIfExists = value; }
        }

        public SmPolicy Policy
        {
            get { return this.m_policy; }
            set { this.m_policy = value; }
        }
        
        public enumProtectionGroupOperation OperationMode
        {
            get { return this.operationMode; }
            set { this.operationMode = value; }
        }

        public bool SchedulerEnabled
        {
            get { return this.m_bSchedulerEnabled; }
            set { this.m_bSchedulerEnabled = value; }
        }

        public Dictionary<String, SchedulerCredententials> SchedulerCredentials
        {
            get { return this.schedulerCredentials; }
            set { this.schedulerCredentials = value; }
        }

        public SmMgmtGroup smMgmtGroup
        {
            get { return this.m_group; }
            set { this.m_group = value; }
        }

        public PolicyMgmtOperation(string szMachineName, SmMgmtGroup group)
            : base(SMOperationStatus.OperationStarted, szMachineName)
        {
            this.m_group = group;
        }

        public PolicyMgmtOperation(string szMachineName, SmMgmtGroup group, enumProtectionGroupOperation operationMode)
            : base(SMOperationStatus.OperationStarted, szMachineName)
        {
            this.m_group = group;
            this.OperationMode = operationMode;
        }
    }
}
