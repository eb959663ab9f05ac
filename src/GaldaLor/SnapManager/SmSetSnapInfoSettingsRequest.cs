/*
 * Request carrying a Snap-Info directory, the host it applies to, a volume GUID kept as a string,
 * and a SnapInfoStorageType. Each property reads and writes one protected [DataMember] field, and
 * the field name is its serialized member name.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmSetSnapInfoSettingsRequest : SmRequest
    {
        [DataMember] protected string m_strSnapInfoDir = string.Empty;
        [DataMember] protected string m_strHost = string.Empty;
        /// <summary>
        /// The GUID is plain text with no format check here. All three strings start empty on new
        /// instances.
        /// </summary>
        [DataMember] protected string m_strSnapInfoVolumeGuid = string.Empty;

        /// <summary>
        /// Has no initializer, so the storage type starts as the enum's zero value.
        /// </summary>
        [DataMember]
        protected SnapInfoStorageType storageType;

        /// <summary>
        /// The Path to which the Snap-Info is to be re-directed.
        /// </summary>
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


        public string SnapInfoVolumeGuid
        {
            get
            {
                return m_strSnapInfoVolumeGuid;
            }

            set
            {
                this.m_strSnapInfoVolumeGuid = value;
            }
        }

        /// <summary>
        /// The host on which this request is fired. Typically the local host.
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
        /// <summary>
        /// Get and set pass the value straight through with no checks.
        /// </summary>
        public SnapInfoStorageType StorageType
        {
            get{
                return storageType;
            }
            set{
                storageType = value;
            }
        }
    }

}
