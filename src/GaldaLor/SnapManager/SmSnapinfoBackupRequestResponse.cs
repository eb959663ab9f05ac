using System.Collections.Generic;
using System.Runtime.Serialization;
using SDServiceProxy;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Request to create a SnapInfo backup
    /// </summary>
    [DataContract]
    public class SmCreateSnapInfoBackupRequest : SmRequest
    {
        /// <summary>
        /// Holds application instance information (hyper-v, exch)
        /// </summary>
        [DataMember]
        protected SmAppInstance appInstance;

        /// <summary>
        /// Container for operation data
        /// </summary>
        [DataMember]
        protected SmOperationData m_OperationData = new SmOperationData();

        /// <summary>
        /// Hold list of Snapshot Locators , where each Locator holds Volume name + SnapshotName
        /// </summary>
        private List<SnapshotLocator> listSnapshotLocator = new List<SnapshotLocator>();

        /// <summary>
        /// Empty constructor
        /// </summary>
        public SmCreateSnapInfoBackupRequest() { }

        /// <summary>
        /// Gets or sets application instance
        /// </summary>
        public SmAppInstance AppInstance
        {
            // Null unless set.
            get { return this.appInstance; }
            set { this.appInstance = value; }
        }

        /// <summary>
        /// Get or sets container for operation data.
        /// </summary>
        public SmOperationData Data
        {
            // Starts as an empty SmOperationData; the setter may replace it with null.
            get { return this.m_OperationData; }
            set { this.m_OperationData = value; }
        }

        /// <summary>
        /// Get or sets Snapshot locator objects, containing SnapInfo volume name , created snapshot name.
        /// </summary>
        public List<SnapshotLocator> SnapshotLocatorObjects
        {
            // This backing field has no DataMember, so the locators are dropped in DataContract
            // serialization and a received request always has an empty list. The response type
            // below does mark its list.
            get { return this.listSnapshotLocator; }
            set { this.listSnapshotLocator = value; }
        }

    }

    /// <summary>
    /// Response to CreateSnapInfoBackup request
    /// </summary>
    [DataContract]
    public class SmCreateSnapInfoBackupResponse : SmResponse
    {
        /// <summary>
        /// SnapManager Snapshot name which holds the SnapInfo.        
        /// </summary>
        [DataMember]
        protected string m_SnapinfoSnapshotName = string.Empty;

        /// <summary>
        /// Holds Storage Operation performed by SD SDK
        /// a). Primary Volume Name and Created Snapshot
        /// b). Secondary Volume Name and Created Snapshot
        /// </summary>
        [DataMember]
        private List<SnapshotLocator> listSnapshotLocator = new List<SnapshotLocator>();

        /// <summary>
        /// Empty constructor
        /// </summary>
        public SmCreateSnapInfoBackupResponse()
        { }

        /// <summary>
        /// Gets or sets SnapInfo Snapshot name associated for this operation
        /// </summary>
        public string SnapInfoSnapshotName
        {
            // Starts empty, not null; the setter can still assign null.
            get { return this.m_SnapinfoSnapshotName; }
            set { this.m_SnapinfoSnapshotName = value; }
        }

        /// <summary>
        /// Gets or sets Snapshot locator objects, containing SnapInfo volume name , created snapshot name.
        /// </summary>
        public List<SnapshotLocator> SnapshotLocatorObjects
        {
            // Marked DataMember, unlike the request, so the primary and secondary locators reach
            // the caller.
            get { return this.listSnapshotLocator; }
            set { this.listSnapshotLocator = value; }
        }

    }
}
