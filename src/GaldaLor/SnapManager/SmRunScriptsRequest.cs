/*
 * Request naming a script, its arguments as one string, and whether to wait for the script to
 * finish.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmRunScriptsRequest : SmRequest
    {
        /// <summary>
        /// Has no initializer, so waiting is off unless WaitForScriptCompletion is set to true.
        /// </summary>
        [DataMember] protected bool bWaitforScriptToComplete;
        /// <summary>
        /// Script and arguments start empty on new instances, but a deserialized request lacking
        /// them holds null instead.
        /// </summary>
        [DataMember] protected string m_strScript = string.Empty;
        [DataMember] protected string m_strArgs = string.Empty;
       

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

        public string Arguments
        {
            get
            {
                return m_strArgs;
            }

            set
            {
                this.m_strArgs = value;
            }
        }

        public bool WaitForScriptCompletion
        {
            get
            {
                return bWaitforScriptToComplete;
            }

            set
            {
                this.bWaitforScriptToComplete = value;
            }
        }

       
    }
}
