using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    #region " ModifyBackups Request / Response "

    /// <summary>
    /// Request to Modify Backup
    /// </summary>
    [DataContractAttribute]
    public class SmModifyBackupsRequest : SmRequest
    {
        #region " Data Members "

        /// <summary>
        /// Backup object being modified
        /// </summary>
        [DataMember]
        protected SmBackup backup;
        #endregion " Data Members "

        #region " GetSet_Methods "
        /// <summary>
        /// Backup
        /// </summary>
        public SmBackup Backup
        {
            get
            {
                // Null until set.
                return this.backup;
            }
            set
            {
                this.backup = value;
            }
        }
        #endregion " GetSet_Methods "
    }

    /// <summary>
    /// Response to ModifyBackups request
    /// </summary>
    [DataContractAttribute]
    public class SmModifyBackupsResponse : SmResponse
    {
    }

    #endregion " ModifyBackups Request / Response "

    #region " GetVMResources Request / Response "

    /// <summary>
    /// Request to get the resources of VM backups
    /// </summary>
    [DataContractAttribute]
    public class SmGetVMResourcesBackupsRequest : SmRequest
    {
        /// <summary>
        /// Name of server instance
        /// </summary>
        [DataMember]
        protected SmAppInstance appInstance;

        /// <summary>
        /// Getter/Setter for AppInstance
        /// </summary>
        public SmAppInstance AppInstance
        {
            get
            {
                // Null until set; the request carries only this and the base context.
                return this.appInstance;
            }
            set
            {
                this.appInstance = value;
            }
        }
    }

    /// <summary>
    /// Response to GetVMResourcesBackups request
    /// </summary>
    [DataContractAttribute]
    public class SmGetVMResourcesBackupsResponse : SmResponse
    {
        /// <summary>
        /// Null unless set; check before iterating.
        /// </summary>
        [DataMember]
        protected List<SmObject> resourceList;

        public List<SmObject> ResourceList
        {
            get
            {
                return this.resourceList;
            }
            set
            {
                this.resourceList = value;
            }
        }
    }

    #endregion " GetVMResources Request / Response "
}
