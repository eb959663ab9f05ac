/*
 * Flattens a management group into a plain object for cmdlet output. The group's name, description
 * and id are copied, and a two-level walk over its children treats the first level as hosts and
 * their children as virtual machines, collecting only names. Policy names are gathered separately
 * from the group's policy list. IsAlphaNumeric checks a candidate dataset name and throws on
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using GaldaLor.SnapManager;
using SnapMgrCoreResource;

namespace SmhvPSSnapin
{
    /// <summary>
    /// Output shape for one dataset: its name, description, the virtual machines it protects per
    /// host, and its policies.
    /// </summary>
    public class DataSet
    {
        protected string m_strName = string.Empty;
        protected string m_strDescription = string.Empty;
        protected string m_Id = string.Empty;
        protected List<string> m_Hosts = new List<string>();
        protected List<string> m_VMs = new List<string>();
        protected List<string> m_Policies = new List<string>();

        public static DataSet CreateDataSet(SmMgmtGroup group)
        {
            DataSet dataSet = new DataSet();
            dataSet.Name = group.Name;
            dataSet.Description = group.Description;
            dataSet.Id = group.Id;
            // A null child list at either level counts as empty. VM names from every host go into
            // one flat list, so which host a VM sat under is not kept, and repeated names are kept
            // as they are.
            foreach (SmObject host in group.Children ?? new List<SmObject>())
            {
                dataSet.Hosts.Add(host.Name);
                foreach (SmObject vm in host.Children ?? new List<SmObject>())
                {
                    dataSet.VMs.Add(vm.Name);
                }
            }
            // A null policy list leaves Policies as the empty list set in its field initializer.
            if (group.Policies != null)
            {
                foreach (SmPolicy policy in group.Policies)
                {
                    dataSet.Policies.Add(policy.Name);
                }
            }
            return dataSet;
        }

        /// <summary>
        /// A dataset name may hold letters, digits, '-' and '_' only, as in the dataset wizard;
        /// any other name is refused with an exception.
        /// </summary>
        public static bool IsAlphaNumeric(string strToCheck)
        {
            Regex objAlphaNumericPattern = new Regex("[^A-Za-z0-9-_]");
            // One disallowed character anywhere in the string is enough to match. A string with no
            // characters can never match, so it passes.
            if (objAlphaNumericPattern.IsMatch(strToCheck))
            {
                throw new Exception(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_INVALIDDATASET));
            }
            // This is the only return, so the method never returns false; failure is always the
            // exception above.
            return true;
        }

        public string Name
        {
            get { return this.m_strName; }
            set { this.m_strName = value; }
        }

        public string Description
        {
            get { return this.m_strDescription; }
            set { this.m_strDescription = value; }
        }

        public string Id
        {
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }

        public List<string> Hosts
        {
            get { return this.m_Hosts; }
            set { this.m_Hosts = value; }
        }

        public List<string> VMs
        {
            get { return this.m_VMs; }
            set { this.m_VMs = value; }
        }

        public List<string> Policies
        {
            get { return this.m_Policies; }
            set { this.m_Policies = value; }
        }
    }
}
