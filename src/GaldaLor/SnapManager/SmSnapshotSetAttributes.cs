/*
 * Contracts for setting attributes on snapshots. The request names the snapshots by locator
 * together with a label, a host and volume GUIDs. The response returns an overall message plus one
 * result per snapshot, each pairing the snapshot's locator with its own message. Where DataMember
 * sits on a protected field, the data contract serializer writes that field even though it is not
 * public, and the public properties read and write the same fields.
 */
namespace GaldaLor.SnapManager
{
    using System.Collections.Generic;
    using System.Security.Cryptography;
    using System.Runtime.Serialization;
    using SDServiceProxy;
    using SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0;

    [DataContract]
    public class SmSnapshotSetAttributesRequest : SmRequest
    {
        /// <summary>
        /// All four fields start non-null, as an empty string or an empty list, so a request built
        /// with the parameterless constructor serializes empty values rather than nulls.
        /// </summary>
        [DataMember]
        protected string strLabel = string.Empty;
        [DataMember]
        protected string strHost = string.Empty;
        [DataMember]
        protected List<string> lstVolumeGuids = new List<string>();
        [DataMember]
        protected List<SnapshotLocator> lstSnapshot = new List<SnapshotLocator>();

        public string Host    // property
        {
            get
            {
                return strHost;
            }
            set
            {
                strHost = value;
            }
        }

        public List<string> VolumeGuids    // property
        {
            get
            {
                return lstVolumeGuids;
            }
            set
            {
                lstVolumeGuids = value;
            }
        }

        public string Label
        {
            get
            {
                return strLabel;
            }
            set
            {
                strLabel = value;
            }
        }

        public List<SnapshotLocator> SnapshotLocatorList
        {
            get
            {
                return lstSnapshot;
            }
            set
            {
                lstSnapshot = value;
            }
        }

        public SmSnapshotSetAttributesRequest()
        {
        }

        /// <summary>
        /// Stores the given list itself, not a copy, so later changes to the caller's list show in
        /// the request; Host and VolumeGuids keep their empty defaults.
        /// </summary>
        public SmSnapshotSetAttributesRequest(List<SnapshotLocator> Snapshots, string Label)
        {
            lstSnapshot = Snapshots;
            strLabel = Label;
        }
    };

    [DataContract]
    public class SmSnapshotSetAttributesResult
    {
        /// <summary>
        /// Each result pairs one snapshot locator with the message reported for it, and both start
        /// as new empty objects.
        /// </summary>
        [DataMember]
        protected SnapshotLocator snapshotField = new SnapshotLocator();

        [DataMember]
        protected SDMessage messageField = new SDMessage();
        public SmSnapshotSetAttributesResult()
        {

        }
        public SnapshotLocator Snapshot
        {
            get
            {
                return snapshotField;
            }
            set
            {
                snapshotField = value;
            }
        }
        public SDMessage Message
        {
            get
            {
                return messageField;
            }
            set
            {
                messageField = value;
            }
        }
    }

    [DataContract]
    public class SmSnapshotSetAttributesResponse : SmResponse
    {
        /// <summary>
        /// Overall message for the whole call, separate from the per-snapshot messages held in the
        /// result list.
        /// </summary>
        [DataMember]
        protected SDMessage sdMessage = new SDMessage();

        protected List<SmSnapshotSetAttributesResult> setSnapshotAttributesResults = new List<SmSnapshotSetAttributesResult>();
        public SmSnapshotSetAttributesResponse()
        {

        }
        public SDMessage Message
        {
            get
            {
                return sdMessage;
            }
            set
            {
                sdMessage = value;
            }
        }
        public List<SmSnapshotSetAttributesResult> SmSnapshotSetAttributesResultList
        {
            get
            {
                return setSnapshotAttributesResults;
            }
            set
            {
                setSnapshotAttributesResults = value;
            }
        }
        /// <summary>
        /// Stores both arguments by reference; passing null for either replaces its non-null
        /// default with null.
        /// </summary>
        public SmSnapshotSetAttributesResponse(SDMessage Message, List<SmSnapshotSetAttributesResult> setSnapshotAttributesResults)
        {
            this.sdMessage = Message;
            this.setSnapshotAttributesResults = setSnapshotAttributesResults;
        }
    }
}
