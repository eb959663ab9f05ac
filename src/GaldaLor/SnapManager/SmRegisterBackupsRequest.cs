using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Class that contains Backup and snapshotinfo name that need to saved in local repository DB.
    /// </summary>
    [DataContractAttribute]
    public class SmBackupRegistrationInfo
    {
        ///Backup object being registered
        [DataMember]
        protected SmBackup backup;

        ///Snapshot info name use to nameof the Snapshot info database
        [DataMember]
        protected string snapInfoForBackup;

        #region GetSet_Methods

        /// <summary>
        /// The backup and the name of the snapshot info it is stored under travel as one pair.
        /// </summary>
        public SmBackup Backup
        {
            get
            {
                return this.backup;
            }
            set
            {
                this.backup = value;
            }
        }

        /// <summary>
        /// Free-form string; no format is enforced here.
        /// </summary>
        public String SnapInfoForBackup
        {
            get
            {
                return this.snapInfoForBackup;
            }
            set
            {
                this.snapInfoForBackup = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// SnapManager RegisterBackup Request Object
    /// </summary>
    [DataContractAttribute]
    public class SmRegisterBackupsRequest : SmRequest
    {
        ///Backup objects being registered
        [DataMember]
        protected List<SmBackupRegistrationInfo> backupsInfos;

        #region GetSet_Methods

        /// <summary>
        /// BackupInfos
        /// </summary>
        public List<SmBackupRegistrationInfo> BackupInfos
        {
            get
            {
                return this.backupsInfos;
            }
            set
            {
                this.backupsInfos = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Response to RegisterBackup request
    /// </summary>
    [DataContractAttribute]
    public class SmRegisterBackupsResponse : SmResponse
    {
        /// <summary>
        /// Null unless set; it lists the objects whose registration failed.
        /// </summary>
        [DataMember]
        protected List<SmObject> failedVMs;

        #region getsetmethods
        public List<SmObject> FailedVMs
        {
            get
            {
                return this.failedVMs;
            }
            set
            {
                this.failedVMs = value;
            }
        }
        #endregion
    }
}
