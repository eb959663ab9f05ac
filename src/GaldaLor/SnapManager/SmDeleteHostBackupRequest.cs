/*
 * Carries a request to delete the backups of one host. The host is given as an SmObject within an
 * application instance.
 */
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmDeleteHostBackupRequest : SmRequest
    {
        public SmDeleteHostBackupRequest()
        {
        }
        
        /// <summary>
        /// Like appInstance, this stays null until assigned through its property.
        /// </summary>
        [DataMember]
        protected SmObject hostObject;
        [DataMember]
        protected SmAppInstance appInstance;
        public SmAppInstance AppInstance
        {
            set
            {
                appInstance = value;
            }
            get
            {
                return appInstance;
            }
        }

       

        public SmObject HostObject
        {
            set
            {
                hostObject = value;
            }
            get
            {
                return hostObject;
            }
        }
       

    }//end of SmDeleteHostBackupRequest class
}
