/*
 * Returns one SmBackup in answer to a backup information request.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmGetBackupInfoResponse : SmResponse
    {
        /// <summary>
        /// Null until the responder assigns it.
        /// </summary>
        [DataMember]
        protected SmBackup backup;

        public SmBackup Backup
        {
            set
            {
                backup = value;
            }
            get
            {
                return backup;
            }
        }

    }//end of SmGetBackupInfoResponse

}
