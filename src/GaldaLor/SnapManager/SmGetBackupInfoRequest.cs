/*
 * Carries a request for information about one backup. The backup is identified by name, id, time
 * and app object within an application instance, and the server answers with an
 * SmGetBackupInfoResponse-style reply.
 */
using System;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmGetBackupInfoRequest : SmRequest
    {
        [DataMember]
        protected SmAppInstance appInstance;

        /// <summary>
        /// The name and id default to empty strings rather than null.
        /// </summary>
        [DataMember]
        protected string strBackupName=string.Empty;

        [DataMember]
        protected string strBackupId = string.Empty;

        /// <summary>
        /// Left unassigned, this is DateTime.MinValue, the default for a DateTime.
        /// </summary>
        [DataMember]
        protected DateTime timeStamp;

        /// <summary>
        /// Stays null unless set through AppObject.
        /// </summary>
        [DataMember]
        protected SmObject appObject;

        public SmAppInstance AppInstance
        {
            get
            {
                return appInstance;
            }
            set
            {
                appInstance = value;
            }
        }
        public string BackupName
        {
            get
            {
                return strBackupName;
            }
            set
            {
                strBackupName = value;
            }
        }
        public string BackupId
        {
            get
            {
                return strBackupId;
            }
            set
            {
                strBackupId = value;
            }
        }
        public SmObject AppObject
        {
            get
            {
                return appObject;
            }
            set
            {
                appObject = value;
            }
        }
        public DateTime BackupTime
        {
            get
            {
                return timeStamp;
            }
            set
            {
                timeStamp = value;
            }
        }


        public SmGetBackupInfoRequest()
        {
        }
    }//end of SmGetBackupInfoRequest

}
