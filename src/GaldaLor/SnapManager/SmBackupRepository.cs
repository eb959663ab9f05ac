/*
 * Carries a request for backup names from the repository. The request is scoped by an
 * SmAppInstance, and the response type adds nothing to SmResponse.
 */
using System.Linq;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// To get the backup names from the repository
    /// </summary>
    [DataContract]
    public class SmBackupRepositoryRequest : SmRequest
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used and no value is assigned
        /// afterwards.
        /// </summary>
        [DataMember]
        protected SmAppInstance appInstance;

        public SmBackupRepositoryRequest()
        {
        }

        public SmBackupRepositoryRequest(SmAppInstance smAppInstance)
        {
            appInstance = smAppInstance;
        }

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
    }

    /// <summary>
    /// Declares no members of its own, so all of its data comes from SmResponse.
    /// </summary>
    [DataContract]
    public class SmBackupRepositoryResponse:SmResponse
    {
    }
}
