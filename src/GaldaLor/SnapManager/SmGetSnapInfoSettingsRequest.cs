using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Asks for the SnapInfo directory of a host; the host defaults to empty.
    /// </summary>
    [DataContract]
    public class SmGetSnapInfoSettingsRequest : SmRequest
    {
        [DataMember] protected string m_strHost = string.Empty;

        /// <summary>
        /// The host on which the request was fired. Typically the local host.
        /// </summary>
        public string Host
        {
            get
            {
                return m_strHost;
            }

            set
            {
                this.m_strHost = value;
            }
        }
    }
}
