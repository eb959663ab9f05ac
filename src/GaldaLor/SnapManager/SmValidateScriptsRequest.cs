using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Checks a script path and its arguments without running the script.
    /// </summary>
    [DataContract]
    public class SmValidateScriptsRequest : SmRequest
    {
        [DataMember] protected string m_strScript = string.Empty;
        [DataMember] protected string m_strArguments = string.Empty;

        /// <summary>
        /// This is the absolute path of the script containing the script along with the command line arguments to be executed.
        /// </summary>
        public string Script
        {
            get
            {
                return m_strScript;
            }

            set
            {
                this.m_strScript = value;
            }
        }

        /// <summary>
        /// These are the command line parameters that are to be passed to the mentioned script.
        /// </summary>
        public string Arguments
        {
            get
            {
                return m_strArguments;
            }

            set
            {
                this.m_strArguments = value;
            }
        }
    }
}
