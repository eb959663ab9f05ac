using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Response to get backup request(s)
    /// </summary>
    [DataContract]
    public class SmGetBackupResponse : SmResponse
    {
        // List of backups Lists
        [DataMember]
        protected List<SmBackupList> backuplists;

        /// <summary>
        /// Constructor
        /// </summary>
        public SmGetBackupResponse()
        {
            // The constructor starts with an empty list, but the setter can replace it with null.
            this.backuplists = new List<SmBackupList>();
        }

        #region GetSet_Methods

        /// <summary>
        /// List of backups for each app object.
        /// Most of the times, hyper-v or sql or exchange only returns
        /// list of backups on the root object. (pg object is dummy)
        /// In future, info about which backups belong to which app objects
        /// may be called on an app object basis
        /// </summary>
        public List<SmBackupList> BackupList
        {
            get
            {
                return this.backuplists;
            }
            set
            {
                this.backuplists = value;
            }
        }

        #endregion

        /// <summary>
        /// Iterate through the Backup list and get the backups for an appobject.
        /// </summary>
        /// <param name="obj">Application Object</param>
        /// <param name="lstBackups">List of Backup lists</param>
        /// <returns>List of Backups for the input Application Object</returns>

        public static SmBackupList GetBackupsforAppObject(SmObject obj, List<SmBackupList> lstBackups)
        {
            // Returns the first list whose AppObject Id matches case-insensitively, or null when
            // none matches.
            try
            {
                if (obj == null || lstBackups == null)
                {
                    return null;
                }

                foreach (SmBackupList bl in lstBackups)
                {
                    // A list with a null AppObject or Id throws, and the catch returns null,
                    // ending the search even if a later list would have matched.
                    if (bl != null && bl.AppObject.Id.ToLower() == obj.Id.ToLower())
                    {
                        return bl;
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                ex.ToString();
                return null;
            }
        }
    }
}
