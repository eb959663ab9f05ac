/*
 * Response carrying the Snap-Info directory, a platform string, and major and minor version
 * numbers.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmGetSnapInfoSettingsResponse : SmResponse
    {
        [DataMember] protected string m_strSnapInfoDir = string.Empty;

         public string SnapInfoDirectory
        {
            get
            {
                return m_strSnapInfoDir;
            }

            set
            {
                this.m_strSnapInfoDir = value;
            }
        }

        /// <summary>
        /// These auto-properties serialize under their property names. The integers read 0 and
        /// Platform reads null until they are set.
        /// </summary>
        [DataMember]
        public string Platform { get; set; }
        [DataMember]
        public int MajorVer { get; set; }
        [DataMember]
        public int MinorVer { get; set; }
    }
}
