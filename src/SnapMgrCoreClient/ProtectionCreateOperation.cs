/*
 * Carries the inputs for creating or changing protection of a management group: the current group,
 * an optional previous group, the policy, the scheduler task and credentials, and flags for
 * forcing a policy update or marking scheduler changes. The current group is fixed at construction
 * because CurrentGroup has no setter, while every other value can be set afterward. Both
 * constructors start in the OperationStarted status, and only the second sets the mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GaldaLor.SnapManager;
using TaskScheduler;


namespace SnapMgrCoreClient
{
    public class ProtectionCreateOperation : SMOperation
    {
        private SmMgmtGroup m_currentgroup;
        private SmPolicy m_policy;
        /// <summary>
        /// Set through SchedulerTask and null until assigned.
        /// </summary>
        private Task task;
        /// <summary>
        /// No initializer, so with the two-argument constructor the mode holds the enum member
        /// whose underlying value is zero.
        /// </summary>
        enumProtectionGroupOperation operationMode;
        private Dictionary<String, SchedulerCredententials> schedulerCredentials;
        /// <summary>
        /// Stays null unless a caller assigns PreviousGroup.
        /// </summary>
        private SmMgmtGroup m_prevoiusgroup;
        /// <summary>
        /// All three flags default to false until their properties are set.
        /// </summary>
        private bool m_bForceUpdatePolicy;
        private bool m_bSchedulerAltered;
        private bool m_bSchedulerEnabled;

        public bool ForceUpdatePolicy
        {
            get { return this.m_bForceUpdatePolicy; }
            set { this.m_bForceUpdatePolicy = value; }
        }

        public SmMgmtGroup CurrentGroup
        {
            // Read-only, so the group passed to the constructor cannot be swapped later, though
            // the object itself can still be modified.
            get { return this.m_currentgroup; }
        }

        public SmMgmtGroup PreviousGroup
        {
            get { return this.m_prevoiusgroup; }
            set { this.m_prevoiusgroup = value; }
        }

        public bool SchedulerAltered
        {
            get { return this.m_bSchedulerAltered; }
            set { this.m_bSchedulerAltered = value; }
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
        /// <summary>
        /// The task that is created in setting up protection.
        /// </summary>
        public TaskScheduler.Task SchedulerTask
        {
            get { return this.task; }
            set { this.task = value; }
        }

        public ProtectionCreateOperation(string szMachineName, SmMgmtGroup group)
            : base(SMOperationStatus.OperationStarted, szMachineName)
        {
            m_currentgroup = group;
        }

        public ProtectionCreateOperation(string szMachineName, SmMgmtGroup group, enumProtectionGroupOperation operationMode)
            : base(SMOperationStatus.OperationStarted, szMachineName)
        {
            m_currentgroup = group;
            this.OperationMode = operationMode;
        }
    }
}
