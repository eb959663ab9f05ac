/*
 * Supports the policy cmdlets in three ways. GetPolicyDetails flattens a policy and its owning
 * group into an output object, reading the retention and backup types from the policy's property
 * metadata. AddTriggers turns cmdlet schedule parameters into at most one trigger, stored in the
 * operation's Triggers under a key chosen by retention type. ValidatePolicy fetches every
 * protection group from the local server and throws if a scheduler job name is already taken. All
 * name comparisons go through Same, so case never matters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using GaldaLor.SnapManager;
using SnapMgrCoreClient;
using SnapMgrCoreResource;
using TaskScheduler;

namespace SmhvPSSnapin
{
    /// <summary>
    /// Output shape for one policy of a dataset, and the schedule helpers of the policy cmdlets.
    /// </summary>
    public class PolicyInfo
    {
        protected string m_strPolicyName = string.Empty;
        protected string m_strDatasetName = string.Empty;
        protected string m_strDescription = string.Empty;
        protected string m_strRetentionType = string.Empty;
        protected string m_strBackupType = string.Empty;
        protected string m_strSchedulerJobName = string.Empty;
        protected string m_Id = string.Empty;

        public static PolicyInfo GetPolicyDetails(SmMgmtGroup group, SmPolicy policy)
        {
            // Wraps the raw policy properties so values can be read by tag and type.
            SmMetadata metadata = new SmMetadata() { Data = policy.PolicyProperties };
            PolicyInfo info = new PolicyInfo();
            info.PolicyName = policy.Name;
            info.DatasetName = group.Name;
            info.Description = policy.Description;
            info.RetentionType = metadata[SmBackupOptionsTags._backupIdentificationTag, Types._str];
            info.BackupType = metadata[SmBackupMetadata.BackupType, Types._str];
            // A policy without a schedule reports an empty job name, not null.
            info.SchedulerJobName = policy.Schedule != null ? policy.Schedule.TaskName : string.Empty;
            info.PolicyId = policy.Id;
            return info;
        }

        /// <summary>
        /// Adds the trigger of the retention type under the key the schedule job manager reads.
        /// A -1 hour or minute (or no run-once time) means not given: no trigger is added and the
        /// job manager uses its default.
        /// </summary>
        public static void AddTriggers(string retentionType, DateTime datetime, short hour, short minute, short daysinterval, string daysOfTheWeek, int[] daysoftheMonth, string monthofTheYear, ref PolicyMgmtOperation operation)
        {
            // Hourly uses only the run-once time and ignores hour, minute and the other
            // parameters, returning whether or not a trigger was added.
            if (Same(retentionType, SmBackupIdentificationTags._hourly))
            {
                if (datetime != DateTime.MinValue)
                {
                    operation.Triggers[SMHVPSSnapinConstant.RunOnceTrigger] = new RunOnceTrigger(datetime);
                }
                return;
            }
            // Checked after the hourly branch, so -1 values only stop the daily, weekly and
            // monthly triggers.
            if (hour == -1 || minute == -1)
            {
                return;
            }
            // A daily policy with an interval of zero or less gets no trigger, and no error is
            // raised.
            if (Same(retentionType, SmBackupIdentificationTags._daily) && daysinterval > 0)
            {
                operation.Triggers[SMHVPSSnapinConstant.DailyTrigger] = new DailyTrigger(hour, minute, daysinterval);
            }
            else if (Same(retentionType, SmBackupIdentificationTags._weekly) && !string.IsNullOrEmpty(daysOfTheWeek))
            {
                DaysOfTheWeek days = 0;
                foreach (string day in daysOfTheWeek.Split(','))
                {
                    // Each name is parsed case-insensitively as a DayOfWeek and turned into a bit.
                    // For example, "monday, Friday" gives 1<<1 | 1<<5 = 34. An unknown name makes
                    // Enum.Parse throw.
                    days |= (DaysOfTheWeek)(1 << (int)Enum.Parse(typeof(DayOfWeek), day.Trim(), true));
                }
                operation.Triggers[SMHVPSSnapinConstant.WeeklyTrigger] = new WeeklyTrigger(hour, minute, days);
            }
            else if ((Same(retentionType, SmBackupIdentificationTags._monthly) || Same(retentionType, SmBackupIdentificationTags._unlimited))
                && daysoftheMonth != null && daysoftheMonth.Length > 0 && !string.IsNullOrEmpty(monthofTheYear))
            {
                MonthsOfTheYear months = 0;
                foreach (string month in monthofTheYear.Split(','))
                {
                    // Matches only full invariant-culture month names, ignoring case, so "Jan" is
                    // not found. For example, "January, March" gives indexes 0 and 2, so months =
                    // 1 | 4 = 5.
                    int index = Array.FindIndex(CultureInfo.InvariantCulture.DateTimeFormat.MonthNames, m => m.Equals(month.Trim(), StringComparison.OrdinalIgnoreCase));
                    if (index < 0)
                    {
                        throw new Exception(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_POLICYMONTHLY));
                    }
                    months |= (MonthsOfTheYear)(1 << index);
                }
                // Monthly and unlimited build the same trigger type but are stored under different
                // keys.
                string key = Same(retentionType, SmBackupIdentificationTags._monthly) ? SMHVPSSnapinConstant.MonthlyTrigger : SMHVPSSnapinConstant.UnlimitedTrigger;
                operation.Triggers[key] = new MonthlyTrigger(hour, minute, daysoftheMonth, months);
            }
        }

        /// <summary>
        /// A scheduler job name may belong to one policy only: it is refused when another policy
        /// of any dataset already uses it (when modifying, the policy itself does not count).
        /// </summary>
        public static void ValidatePolicy(string schedulerJobName, string datasetName, string policyName, bool modifyPolicy)
        {
            // Connects to the local server on the port that PortHelper returns for it.
            SnapManagerServer server = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
            // All groups are fetched on every call, so the check covers every dataset, not just
            // the one named.
            SmGetProtectionGroupsResponse response = ProtectionGroupManagementClientFactory.CreateInstance(server).channel.GetProtectionGroups(new SmGetProtectionGroupsRequest());
            foreach (SmMgmtGroup group in response.ProtectionGroups ?? new List<SmMgmtGroup>())
            {
                foreach (SmPolicy policy in group.Policies ?? new List<SmPolicy>())
                {
                    // Policies without a schedule can never clash. Because the comparison ignores
                    // case, "Job1" and "job1" count as the same job.
                    if (policy.Schedule == null || !Same(policy.Schedule.TaskName, schedulerJobName))
                    {
                        continue;
                    }
                    // When modifying, the policy's own existing use of the name is skipped. That
                    // policy is identified by dataset name and policy name together.
                    if (modifyPolicy && Same(group.Name, datasetName) && Same(policy.Name, policyName))
                    {
                        continue;
                    }
                    // The first clash ends the check. If none is found, the method simply returns.
                    throw new Exception(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_JOB_ALREADY_EXIST_ON_SERVER));
                }
            }
        }

        /// <summary>
        /// Ordinal and case-insensitive. Two nulls count as equal, while null against any string
        /// does not.
        /// </summary>
        private static bool Same(string value, string other)
        {
            return string.Equals(value, other, StringComparison.OrdinalIgnoreCase);
        }

        public string PolicyName
        {
            get { return this.m_strPolicyName; }
            set { this.m_strPolicyName = value; }
        }

        public string DatasetName
        {
            get { return this.m_strDatasetName; }
            set { this.m_strDatasetName = value; }
        }

        public string Description
        {
            get { return this.m_strDescription; }
            set { this.m_strDescription = value; }
        }

        public string RetentionType
        {
            get { return this.m_strRetentionType; }
            set { this.m_strRetentionType = value; }
        }

        public string BackupType
        {
            get { return this.m_strBackupType; }
            set { this.m_strBackupType = value; }
        }

        public string SchedulerJobName
        {
            get { return this.m_strSchedulerJobName; }
            set { this.m_strSchedulerJobName = value; }
        }

        public string PolicyId
        {
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }
    }
}
