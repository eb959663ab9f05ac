/*
 * Carries the outcome of a backup deletion: an overall SMResult plus one BackupResult per backup.
 * GetDescription reports text only when the overall result failed. It then lists the message and
 * each failed backup's name with its own message.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmDeleteBackupsResponse : SmResponse
    {
        [DataMember]
        protected SMResult smResult=new SMResult();

        [DataMember]
        protected List<BackupResult> backupResult=new List<BackupResult>();

        public List<BackupResult> BackupResult
        {
            set 
            {
                backupResult = value;
            }
            get 
            { 
                return backupResult;
            }
        }

        public SMResult Result
        {
            set
            {
                smResult = value;
            }
            get
            {
                return smResult;
            }
        }

        /// <summary>
        /// Returns an empty string when the overall result did not fail. Otherwise it returns the
        /// overall message followed by the description of each non-null entry. Entries that
        /// succeeded contribute an empty line.
        /// </summary>
        public string GetDescription()
        {
            string strDescr = "";
            if (Result.Failed())
            {
                strDescr = Result._message + Environment.NewLine;
                foreach (BackupResult result in BackupResult)
                {
                    if (result != null)
                    {
                        strDescr += result.GetDescription() + Environment.NewLine;
                    }
                }
            }
            return strDescr;
        }

    }//end of class SmDeleteBackupsResponse

    /// <summary>
    /// Pairs one SmBackup with its own deletion result.
    /// </summary>
    [DataContract]
    public class BackupResult : SmResponse
    {
        [DataMember]
        protected SMResult smResult=new SMResult();

        [DataMember]
        protected SmBackup backup;

        public SMResult Result
        {
            set
            {
                smResult = value;
            }
            get
            {
                return smResult;
            }
        }
        public SmBackup Backup
        {
            get
            {
                return backup;
            }
            set
            {
                backup= value;
            }
        }
        /// <summary>
        /// Backup must be set whenever Result reports failure, since its name is read without a
        /// null check. A successful result returns an empty string without touching Backup.
        /// </summary>
        public string GetDescription()
        {
            if (Result.Failed())
            {
                return Backup.BackupName + ":  " + Result._message;
            }
            return String.Empty;
        }
    }
}
