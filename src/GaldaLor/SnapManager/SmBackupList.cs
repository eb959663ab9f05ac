/*
 * Data-contract container that pairs one application object with its backups and an operation
 * result; SmGetBackupResponse carries a list of these.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    [KnownType(typeof(SmMgmtGroup))]
    public class SmBackupList
    {
        [DataMember]
        protected SmObject smObject;

        /// <summary>
        /// Result starts as a new SMResult, while AppObject and Backups start null.
        /// SmGetBackupResponse.GetBackupsforAppObject reads AppObject.Id, so a null AppObject makes
        /// that lookup return null.
        /// </summary>
        [DataMember]
        protected SMResult smResult = new SMResult();

        [DataMember]
        protected List<SmBackup> smBackups;

        public SmBackupList()
        {
        }

        #region GetSet_Methods

        public SMResult Result
        {
            get
            {
                return this.smResult;
            }
            set
            {
                this.smResult = value;
            }
        }

        public SmObject AppObject
        {
            get
            {
                return this.smObject;
            }
            set
            {
                this.smObject = value;
            }
        }

        public List<SmBackup> Backups
        {
            get
            {
                return this.smBackups;
            }
            set
            {
                this.smBackups = value;
            }
        }

        #endregion
    }
}
