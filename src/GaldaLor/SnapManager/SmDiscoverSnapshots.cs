/*
 * Request and response shapes for snapshot discovery: the request carries the locators of the
 * snapshots to look up, and the response carries the storage snapshots found, each exposed through
 * a property named Snapshot over a protected list.
 */
namespace GaldaLor.SnapManager
{
    using System.Collections.Generic;
    using System.Security.Cryptography;
    using System.Runtime.Serialization;
    using SDServiceProxy;
    using SDStorageSnapshot = SDServiceProxy.SDStorageSnapshot;

    [DataContract]
    public class SmDiscoverSnapshotsRequest : SmRequest
    {
        public SmDiscoverSnapshotsRequest()
        {
        }

        /// <summary>
        /// Starts as an empty list, so callers can add locators without assigning a list first; the
        /// setter replaces the whole list by reference.
        /// </summary>
        protected List<SnapshotLocator> lstSnapshot = new List<SnapshotLocator>();
        public List<SnapshotLocator> Snapshot    // property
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
    }

    public class SmDiscoverSnapshotsResponse : SmRequest
    {
        protected List<SDStorageSnapshot> snapshots;

        public SmDiscoverSnapshotsResponse()
        {
        }

        public List<SDStorageSnapshot> Snapshot
        {
            get
            {
                return snapshots;
            }

            set
            {
                snapshots = value;
            }
        }
    };
}
