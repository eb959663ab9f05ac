using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// SnapManager RegisterBackup Request Object
    /// </summary>
    [DataContract]
    public class SmRegisterBackupRequest : SmRequest
    {
        /// <summary>
        /// Backup object being registered
        /// </summary>
        [DataMember]
        protected SmBackup backup;

        /// <summary>
        /// Constructor
        /// </summary>
        public SmRegisterBackupRequest()
        {

        }

        #region Get/Set Methods

        /// <summary>
        /// Backup
        /// </summary>
        public SmBackup Backup
        {
            get
            {
                // Null until set; nothing here validates it.
                return this.backup;
            }
            set
            {
                this.backup = value;
            }
        }

        #endregion
    }
}
