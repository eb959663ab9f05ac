using System;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Same members as SmRecoveryRequest, without alternate paths, KnownType entries or the
    /// initialize helpers. Both derive from SmRequest separately, so a change to one is not picked
    /// up by the other.
    /// </summary>
    [DataContract]
    /// <summary>
    /// Class that mimics a request to simulate a recovery request
    /// </summary>
    public class SmSimulateRecoveryRequest : SmRequest
    {
        //Object to restore, this can be a database or resource group instance or a sqlserver instance
        protected SmObject m_ObjectToRestore;
        //Information regarding backup to be used to restore tha AppObject
        protected SmBackup m_BackupToRestore;
        //All input metadata is stored in this class
        protected SmOperationData m_OperationData;
        //It is usually a SMSQl server instance or SharePoint Farm instance
        protected SmAppInstance m_AppInstance;

        [DataMember]
        /// <summary>
        /// Gets and sets the object to be restored
        /// </summary>
        public SmObject AppObject
        {
            get { return m_ObjectToRestore; }
            set { m_ObjectToRestore = value; }
        }


        [DataMember]
        /// <summary>
        /// Gets and sets the Backup to be used for restore
        /// </summary>
        public SmBackup Backup
        {
            get { return m_BackupToRestore; }
            set { m_BackupToRestore = value; }
        }

        [DataMember]
        /// <summary>
        /// Gets and sets the data to be used for restore
        /// </summary>
        public SmOperationData Data
        {
            get { return m_OperationData; }
            set { m_OperationData = value; }
        }

        [DataMember]

        /// <summary>
        /// Gets and sets the app instance
        /// </summary>
        public SmAppInstance AppInstance
        {
            get { return m_AppInstance; }
            set { m_AppInstance = value; }
        }
    }

    [DataContract]
    /// <summary>
    /// Class that mimics the response of a simulate backup request
    /// </summary>
    public class SmSimulateRecoveryResponse : SmResponse
    {
        /// <summary>
        /// The DataMember is on the protected field, so the field, not the property, is serialized.
        /// Field initializers do not run during data-contract deserialization, so an absent value
        /// arrives as null rather than empty.
        /// </summary>
        [DataMember]
        protected string m_strRestoreHost = string.Empty;
        /// <summary>
        /// Gets and sets the restore host
        /// </summary>
        public string RestoreHost
        {
            get { return m_strRestoreHost;}
            set { m_strRestoreHost = value;}
        }

        /// <summary>
        /// Same serialization rule as the restore host field.
        /// </summary>
        [DataMember]
        protected string m_strConfigVerificationMsg = string.Empty;
        /// <summary>
        /// Gets and sets the configuration verification message
        /// </summary>
        public string ConfigVerificationMsg
        {
            get { return m_strConfigVerificationMsg; }
            set { m_strConfigVerificationMsg = value; }
        }
    }

}
