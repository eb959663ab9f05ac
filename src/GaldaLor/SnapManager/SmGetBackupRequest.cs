using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// SnapManager GetBackup Request Object
    /// </summary>
    [DataContract]
    [KnownType(typeof(SmHost))]
    [KnownType(typeof(SmMgmtGroup))]
    [KnownType(typeof(SmCluster))]
    public class SmGetBackupRequest : SmRequest
    {
        // Application instance object
        [DataMember]
        protected SmAppInstance appInstance;

        // List of app objects to get backups for
        [DataMember]
        protected List<SmObject> appObjects;

        // Container for key-value pair arrays
        [DataMember]
        protected SmFilter filter;

        // Container for tags
        [DataMember]
        protected List<SmBackupTag> tags;

        // Operation data
        [DataMember]
        protected SmOperationData data;

        /// <summary>
        /// Empty Constructor
        /// </summary>
        public SmGetBackupRequest()
        {
        }

        /// <summary>
        /// Returns true if the request is for getting
        /// PG backups.
        /// </summary>
        /// <returns>Returns true if PG GetBackup, else false.</returns>
        public bool IsPgGetBackupsRequest()
        {
            // A request counts as a protection-group request only when its first app object has
            // type "Group"; later objects are never inspected.
            try
            {
                if (this.AppObjects == null ||
                   this.AppObjects.Count <= 0 ||
                   this.AppObjects[0] == null)
                {
                    return false;
                }
                else
                {
                    // A null Type throws; the catch turns that into false.
                    if (this.AppObjects[0].Type.ToLower() == ApplicationTypeConstants.PROTECTION_GROUP.ToLower())
                    {
                        return true;
                    }

                    return false;
                }
            }
            catch (Exception exc)
            {
                exc.ToString();
                return false;
            }
        }
        #region Get/Set Methods

        /// <summary>
        /// Filter criteria for backups
        /// </summary>
        public SmFilter Filter
        {
            get
            {
                return this.filter;
            }
            set
            {
                this.filter = value;
            }
        }

        /// <summary>
        /// Application Instance
        /// </summary>
        public SmAppInstance AppInstance
        {
            get
            {
                return this.appInstance;
            }
            set
            {
                this.appInstance = value;
            }
        }

        /// <summary>
        /// Application object list
        /// </summary>
        public List<SmObject> AppObjects
        {
            get
            {
                return this.appObjects;
            }
            set
            {
                this.appObjects = value;
            }
        }

        /// <summary>
        /// Container for tags
        /// </summary>
        public List<SmBackupTag> Tags
        {
            get
            {
                return this.tags;
            }
            set
            {
                this.tags = value;
            }
        }

        /// <summary>
        /// Container for operation data
        /// </summary>
        public SmOperationData OpData
        {
            get
            {
                return this.data;
            }
            set
            {
                this.data = value;
            }
        }

        #endregion
    }
}
