namespace GaldaLor.SnapManager
{
    #region using....
    using System.Collections.Generic;
    using _SM = GaldaLor.SnapManager;
    #endregion

    /// <summary>
    /// Holds Policy Configuration data
    /// </summary>
    public class SmPolicyInfo
    {
        //Example entries
        //policy name = "XXX"
        //retention count = x[: custom value supported by plugin]
        //backup methods = "Local, Dedicated, MultiRestore"
        //Comma seperated tags. Any value supported opr recognized by plugins
        //is fine here.Only Create/update Policy UI methods supported by plugin
        //would understand these tags.
        //VSS = "Full | Copy | dump | off | auto"
        //Other plugins.
        public Dictionary<string, object> info = new Dictionary<string, object>();

        public SmPolicyInfo()
        {

        }

        /// <summary>
        /// Reading with a null or empty key, or after info has been set to null, gives null.
        /// Reading a key that is not present also gives null, so a missing key and a stored null
        /// look the same.
        /// </summary>
        public virtual object this[string key]
        {
            get
            {

                if (string.IsNullOrEmpty(key) || info == null)
                {
                    return null;
                }
                object obj = null;

                info.TryGetValue(key, out obj);

                return obj;
            }
            set
            {
                // Writes with a null or empty key are silently dropped. Any other key is added or
                // overwritten, and a null value is stored as is.
                if (string.IsNullOrEmpty(key))
                {
                    return;
                }

                info[key] = value;

            }
        }
    }

    // Information about result of execution of a policy
    // Holds status of successfull policy execution
    // and list of objects backed up on for this policy
    // or any error information.if it is failed
    public class SmPolicyExecutionStatus
    {
        /// <summary>
        /// Outcome of running one policy. The status stays eUnknown until set, and ex is null
        /// unless the run failed.
        /// </summary>
        public string strPolicy = string.Empty;
        public SmStatus status = SmStatus.eUnknown;
        public SMResult smResult = new SMResult();
        public SmException ex;
        private List<SmPolicyExecutionStatus> lstStatus;
    };
}
