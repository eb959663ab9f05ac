using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using SnapMgrCoreResource;
using System.Management.Automation;
using GaldaLor.SnapManager;
using System.Linq.Expressions;
namespace SmhvPSSnapin
{
    /// <summary>
    /// 
    /// Utility class to add validations for Adding/Modifying policies and argument for server, VM and the datasets.
    /// 
    /// </summary>
    public class SMHVHelper
    {
        /// <summary>
        /// 
        /// Validate the string using regular experssion if the string contains any characters other than alpha numeric values.
        /// 
        /// Always return false if the string contains anything other than alpha numeric values.
        /// 
        /// </summary>
        /// <param name="strToCheck"></param>
        /// <returns></returns>
        private static bool CheckAlphaNumeric(string strToCheck)
        {
            // The class also lets hyphen and underscore through: "-" after "0-9" at the end of the
            // brackets is a literal, so "Daily_Policy-1" passes and "Daily Policy" fails. An empty
            // name matches nothing and passes; a null name makes IsMatch throw.
            Regex objAlphaNumericPattern = new Regex("[^A-Za-z0-9-_]");
            return !objAlphaNumericPattern.IsMatch(strToCheck);
        }
        /// <summary>
        /// 
        /// Validate the policy input for the schedule which is specified.
        /// 
        /// </summary>
        /// <param name="backupType"></param>
        /// <param name="inExcess"></param>
        /// <param name="olderThan"></param>
        /// <param name="allowDefaults"></param>
        /// <param name="retentionSpecified"></param>
        /// <param name="retenionType"></param>
        /// <param name="datetime"></param>
        /// <param name="hour"></param>
        /// <param name="minute"></param>
        /// <param name="daysinterval"></param>
        /// <param name="daysOfTheWeek"></param>
        /// <param name="daysoftheMonth"></param>
        /// <param name="monthofTheYear"></param>
        /// <param name="enableScheduler"></param>
        /// <param name="schedulerJobName"></param>
        /// <param name="credentails"></param>
        /// <param name="datasetName"></param>
        /// <param name="policyName"></param>
        public static void ValidatePolicyInputs(string backupType, string inExcess, string olderThan, bool allowDefaults, bool retentionSpecified, string retenionType, DateTime datetime, Int16 hour, Int16 minute, int daysinterval, string daysOfTheWeek, int[] daysoftheMonth, string monthofTheYear,
                        string enableScheduler, string schedulerJobName, PSCredential credentails, string datasetName, string policyName, bool modifyPolicy)
        {
            //check for alpha numeric value for the policy name.
            if (!CheckAlphaNumeric(policyName))
            {
                //rais an excpetion.
                string strError = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDPOLICY);
                throw new Exception(strError);
            }
            //validate the backup type.
            if (!string.IsNullOrEmpty(backupType) && backupType.Replace(" ", "").ToLower() != BackupTypes._appconsistent.Replace(" ", "").ToLower()
                    && backupType.Replace(" ", "").ToLower() != BackupTypes._crashconsistent.Replace(" ", "").ToLower())
            {
                throw new Exception(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_POLICYBACKUPTYPE));
            }
            //delete type can be either in excess or older than but not both.
            if (!string.IsNullOrEmpty(inExcess) && !string.IsNullOrEmpty(olderThan))
            {
                throw new Exception(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_POLICYDELETETYPE));
            }
            //In case of flagging retention, verify if it is specified with necessary arguments.
            if (!allowDefaults)
            {
                //if the retention is specified and the scheduler parameter is on.
                if (retentionSpecified && !string.IsNullOrEmpty(enableScheduler) && enableScheduler.ToLower() == "true")
                {
                    //validate for hourly based retention.
                    if (retenionType.ToLower() == "hourly" && datetime.Date == DateTime.MinValue)
                    {
                        throw new Exception(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_POLICYHOURLY));
                    }
                    //validation for daily retention.
                    if (retenionType.ToLower() == "daily")
                    {
                        //validate the arguments specific to daily retention.
                        if (hour == -1 || minute == -1 || daysinterval == -1)
                        {
                            throw new Exception(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_POLICYDAILY));
                        }
                    }
                    //validation for weekly retention.
                    if (retenionType.ToLower() == "weekly")
                    {
                        //validate the arguments specific to weekly retention.
                        if (hour == -1 || minute == -1 || string.IsNullOrEmpty(daysOfTheWeek))
                        {
                            throw new Exception(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_POLICYWEEKLY));
                        }
                    }
                    //validation for monthly retention.
                    if (retenionType.ToLower() == "monthly")
                    {
                        //validate the arguments specific to montly retention.
                        if (hour == -1 || minute == -1 || daysoftheMonth.Count() <= 0 || string.IsNullOrEmpty(monthofTheYear))
                        {
                            throw new Exception(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_POLICYMONTHLY));
                        }
                    }
                    //validation for the unlimited.
                    if (retenionType.ToLower() == "unlimited")
                    {
                        //validate the arguments specific to unlimited
                        if (hour == -1 || minute == -1)
                        {
                            throw new Exception(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_POLICYUNLIMITED));
                        }
                    }
                }
            }
            //check the schduler name is not empty.
            if (Convert.ToBoolean(enableScheduler) && string.IsNullOrEmpty(schedulerJobName))
            {
                throw new Exception(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_POLICYSCHEDULERNAME));
            }
            //check the Retention type validity.
            if (!string.IsNullOrEmpty(retenionType) && retenionType.ToLower() != "hourly" && retenionType.ToLower() != "daily" && retenionType.ToLower() != "weekly"
                    && retenionType.ToLower() != "monthly" && retenionType.ToLower() != "unlimited")
            {
                throw new Exception(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_POLICYRETENTION));
            }
            //Scheduler can not be on without crednetilas.
            if (Convert.ToBoolean(enableScheduler) && credentails == null)
            {
                throw new Exception(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_CREDENTIALS));
            }
            //Validate the Policy.
            if (Convert.ToBoolean(enableScheduler))
            {
                PolicyInfo.ValidatePolicy(schedulerJobName, datasetName, policyName, modifyPolicy);
            }
        }
        /// <summary>
        /// Get the selected policy from server.
        /// </summary>
        /// <param name="group"></param>
        /// <param name="spolicyName"></param>
        /// <returns></returns>
        public static SmPolicy GetSelectedPolicy(SmMgmtGroup group, string spolicyName)
        {
            //vlaidate the policy name.
            if (string.IsNullOrEmpty(spolicyName) || group.Policies == null)
            {
                return null;
            }
            SmPolicy policy = null;
            //Iterate the available policies to get the selected policy.
            foreach (SmPolicy policyobj in group.Policies)
            {
                // Names are matched without regard to case, and the first match in the order of
                // the group's policies wins.
                if (policyobj.Name.ToLower() == spolicyName.ToLower())
                {
                    policy = policyobj;
                    break;
                }
            }
            //check the policy object which we get from server.
            if (policy == null)
            {
                return null;
            }
            else
            {
                return policy;
            }

        }
        /// <summary>
        /// 
        /// Validate the Retention type for any duplication while adding or modifying policy.
        /// 
        /// </summary>
        /// <param name="group"></param>
        /// <param name="m_policy"></param>
        /// <param name="retenionType"></param>
        /// <param name="datasetName"></param>
        public static void ValidateRetentionType(SmMgmtGroup group, SmPolicy m_policy, string retenionType, string datasetName)
        {
            // Every policy in the group is compared, including the one being changed; it is left
            // out only by the name comparison below. A null list of policies makes this loop
            // throw.
            foreach (SmPolicy policy in group.Policies)
            {
                SmMetadata m_Data = new SmMetadata();
                // When a policy has no properties the new metadata keeps whatever its constructor
                // gives, and the count check below then reads that instead.
                if (policy.PolicyProperties != null)
                {
                    m_Data.Data = policy.PolicyProperties;
                }
                //Check the metadata is available.
                if (m_Data.Data.Data.Count != 0)
                {
                    //get the backup type.
                    SmKeyValue propertyValue1 = m_Data[GaldaLor.SnapManager.SmBackupOptionsTags._backupIdentificationTag];
                    //Compare with the Policy Retention type with other policy under same dataset.
                    if (!string.IsNullOrEmpty(retenionType) && retenionType.ToLower() == propertyValue1.Value.ToLower() && (policy.Name.ToLower() != m_policy.Name.ToLower()))
                    {
                        //The retention type is already used by another policy of the dataset, so throw an excpetion.
                        String strError = String.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDSCHEDULERNAME), retenionType, policy.Name, datasetName);
                        throw new Exception(strError);
                    }
                }
            }
        }
        /// <summary>
        /// Gives back the member name from a lambda such as () =&gt; obj.Prop, which yields "Prop".
        /// The body must be a member access; a method call or a boxed value type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        public static string GetPropertyName<TValue>(Expression<Func<TValue>> propertyId)
        {
            return ((MemberExpression)propertyId.Body).Member.Name;
        }   
    }
}
