/*
 * Defines the data-contract message classes that carry snapshot work between caller and service:
 * rename, delete, create and discovery of snapshots, SnapMirror status and update, shadow copy,
 * volume root lookups, autosupport and active storages. Request classes derive from SmRequest and
 * response classes from SmResponse, and each wraps protected or private fields in get and set
 * properties. Only fields or properties marked DataMember travel on the wire, and the data
 * contract serializer does not run field initializers when it builds an object, so a member
 * missing from an incoming message arrives as null rather than as its declared default. A few
 * responses add lookups over their received lists (IsSnapAvailable, GetHostVolumeSnaps, GetFiles,
 * GetVolumeRootInfo), which match GUIDs or names without regard to case.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Runtime.Serialization;
using SnapDrive.Nsf.Interfaces;
using SDServiceProxy;
using SnapshotLocator = SDServiceProxy.SnapshotLocator;
using SDStorageResource = SDServiceProxy.SDStorageResource;
using ResourceType = SnapDrive.Nsf.Interfaces.ResourceType;
using StorageVolume = SnapDrive.Nsf.Interfaces.StorageVolume;
using StorageSystemVolumeSnapMirrorStatus = SnapDrive.Nsf.Interfaces.StorageSystemVolumeSnapMirrorStatus;
using AutosupportMessage = SnapDrive.Nsf.Interfaces.AutosupportMessage;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Both the old and the new name travel in the data contract; the storage system, volume, host,
    /// GUID and LUN path fields identify the target.
    /// </summary>
    [DataContract]
    public class SmRenameSnapRequest : SmRequest
    {
        /// <summary>
        /// With no Order set on DataMember, the serializer writes members in alphabetical order of
        /// their names, so moving declarations around leaves the wire format unchanged, but
        /// renaming a field changes it, because the field name is the member name.
        /// </summary>
        [DataMember]
        protected string strNewSnap = string.Empty;
        [DataMember]
        protected string strSnap = string.Empty;

        /// <summary>
        /// When the request is built locally both names start as empty strings, so a caller that
        /// sets only one of them sends the other as empty, not null.
        /// </summary>
        public string NewSnapName
        {
            get { return strNewSnap; }
            set { strNewSnap = value; }
        }

        public string SnapName
        {
            get { return strSnap; }
            set { strSnap = value; }
        }
        /// <summary>
        /// These identity fields are declared after the name properties but are data members just
        /// the same; declaration order has no effect on what is sent.
        /// </summary>
        [DataMember]
        protected string strStorageSystem = string.Empty;
        [DataMember]
        protected string strVolume = string.Empty;
        [DataMember]
        protected string strHost = string.Empty;
        [DataMember]
        protected string strVolumeGuid = string.Empty;
        [DataMember]
        protected string strLunPath = string.Empty;

        /// <summary>
        /// The property names differ from the field names, and only the field names appear in the
        /// serialized message.
        /// </summary>
        public string FilerName
        {
            get { return strStorageSystem; }
            set { strStorageSystem = value; }
        }
        public string VolumeName
        {
            get { return strVolume; }
            set { strVolume = value; }
        }
        public string Host
        {
            get { return strHost; }
            set { strHost = value; }
        }
        public string VolumeGuid
        {
            get { return strVolumeGuid; }
            set { strVolumeGuid = value; }
        }
        public string LunPath
        {
            get { return strLunPath; }
            set { strLunPath = value; }
        }
    }

    [DataContract]
    public class SmRenameSnapResponse : SmResponse
    {
        /// <summary>
        /// Built locally, the locator starts as a fresh SnapshotLocator, so reading
        /// SnapshotLocatorName right away gives an object, not null.
        /// </summary>
        [DataMember]
        protected SnapshotLocator sLocator = new SnapshotLocator();

        public SnapshotLocator SnapshotLocatorName
        {
            get { return sLocator; }
            set { sLocator = value; }
        }
    }

    [DataContract]
    public class SmDeleteSnapRequest : SmRequest
    {
        /// <summary>
        /// Resources is not filled by either constructor; callers add to it or replace it through
        /// the property.
        /// </summary>
        [DataMember]
        protected List<SMStorageResource> resources = new List<SMStorageResource>();

        [DataMember]
        protected string strSnap = string.Empty;
        [DataMember]
        protected string strStorageSystem = string.Empty;
        [DataMember]
        protected string strVolume = string.Empty;
        [DataMember]
        protected string strVolumeID = string.Empty;
        [DataMember]
        protected string strLunPath = string.Empty;

        /// <summary>
        /// Leaves every string empty and the resource list empty, ready for callers to fill through
        /// the properties.
        /// </summary>
        public SmDeleteSnapRequest()
        {
        }

        /// <summary>
        /// The mount point is preferred as the volume ID and the GUID is used only when the mount
        /// point is empty. A null snap throws.
        /// </summary>
        public SmDeleteSnapRequest(SmSnap snap)
        {
            // Copies values straight from snap with no checks, so empty or null values in snap
            // pass through unchanged.
            strSnap            = snap.Snap;
            strStorageSystem   = snap.StorageSystem;
            strVolume          = snap.Volume;
            // For example, MountPoint "M:\" with VolumeGuid "g1" gives VolumeID "M:\", while an
            // empty MountPoint with the same GUID gives VolumeID "g1".
            if (!string.IsNullOrEmpty(snap.MountPoint))
            {
                strVolumeID = snap.MountPoint;
            }
            else
            {
                strVolumeID = snap.VolumeGuid;
            }
            // The LUN path is copied whether or not it is empty, so the request carries whatever
            // snap holds.
            strLunPath         = snap.LunPath;
        }

        public string SnapName
        {
            get { return strSnap; }
            set { strSnap = value; }
        }

        public string FilerName
        {
            get { return strStorageSystem; }
            set { strStorageSystem = value; }
        }
        public string VolumeName
        {
            get { return strVolume; }
            set { strVolume = value; }
        }
        public string VolumeID
        {
            get { return strVolumeID; }
            set { strVolumeID = value; }
        }
        public string LunPath
        {
            get { return strLunPath; }
            set { strLunPath = value; }
        }

     


        /// <summary>
        /// The setter replaces the list reference itself and accepts null, so code that reads
        /// Resources afterwards must allow for that.
        /// </summary>
        public List<SMStorageResource> Resources
        {
            get { return resources; }
            set { resources = value; }
        }

        /// <summary>
        /// Formatting null arguments gives empty text, so the catch is reached only in unusual
        /// cases.
        /// </summary>
        public string Description
        {
            get
            {
                try
                {
                    // For snap "s1", volume ID "g1", storage system "f1", volume "v1" and an empty
                    // LUN path this gives "Snapshot: s1,VolumeID: g1,Storage system: f1,Volume:
                    // v1,LunPath: ", with no space after each comma.
                    return string.Format("Snapshot: {0},VolumeID: {1},Storage system: {2},Volume: {3},LunPath: {4}", strSnap, strVolumeID, strStorageSystem, strVolume, strLunPath);
                }
                catch (Exception)
                {
                    return string.Empty;
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

    }

    [DataContract]
    public class SmDeleteSnapResponse : SmResponse
    {
        /// <summary>
        /// The snapshot, storage system and volume names are set by whoever fills the response;
        /// nothing in this class links them to a request.
        /// </summary>
        [DataMember]
        protected string strSnap = string.Empty;
        [DataMember]
        protected string storageSystemName = string.Empty;
        [DataMember]
        protected string storageVolumeName = string.Empty;

        public string SnapName
        {
            get { return strSnap; }
            set { strSnap = value; }
        }
        public string StorageVolumeName
        {
            get { return storageVolumeName; }
            set { storageVolumeName = value; }
        }

        public string StorageSystemName
        {
            get { return storageSystemName; }
            set { storageSystemName = value; }
        }


    }
    [DataContract]
    public class SmCreateSnapRequest : SmRequest
    {
        [DataMember]
        protected string strSnap = string.Empty;
        [DataMember]
        protected List<SMStorageResource> resources = new List<SMStorageResource>();
        /// <summary>
        /// The field is private, but DataMember still makes the serializer read and write it, so it
        /// travels like the protected members.
        /// </summary>
        [DataMember]
        private List<SnapshotLocator> listSnapshotLocator = new List<SnapshotLocator>();
        public string SnapName
        {
            get { return strSnap; }
            set { strSnap = value; }
        }

        public List<SMStorageResource> Resources
        {
            get { return resources; }
            set { resources = value; }
        }
        public List<SnapshotLocator> SnapshotLocatorObjects
        {
            get { return listSnapshotLocator; }
            set { listSnapshotLocator = value; }
        }
    }
    /// <summary>
    /// SnapsCreated has no setter, so it is never replaced as a whole; callers add to the list
    /// instead.
    /// </summary>
    [DataContract]
    public class SmCreateSnapResponse : SmResponse
    {
        /// <summary>
        /// The field is protected, so a subclass can still replace the list even though
        /// SnapsCreated has no setter.
        /// </summary>
        [DataMember]
        protected List<SmSnap> lstSnapsCreated = new List<SmSnap>();
        /// <summary>
        /// Private but serialized; SnapshotLocatorObjects reads and replaces it.
        /// </summary>
        [DataMember]
        private List<SnapshotLocator> listSnapshotLocator = new List<SnapshotLocator>();
        public List<SmSnap> SnapsCreated
        {
            get { return lstSnapsCreated; }
        }
        public List<SnapshotLocator> SnapshotLocatorObjects
        {
            get { return listSnapshotLocator; }
            set { listSnapshotLocator = value; }
        }
    }
    /// <summary>
    /// strShareName has no DataMember attribute, so ShareName is not sent over the wire and is
    /// empty on the receiving side.
    /// </summary>
    [DataContract]
    public class SmShadowCopyEMSRequest : SmRequest
    {
        /// <summary>
        /// SearchString is the only string this request sends; it starts empty.
        /// </summary>
        [DataMember]
        protected string strSearchString = string.Empty;
        protected string strShareName = string.Empty;

        public string SearchString
        {
            get { return strSearchString; }
            set { strSearchString = value; }
        }

        public string ShareName
        {
            get { return strShareName; }
            set { strShareName = value; }
        }
    }

    [DataContract]
    public class SmShadowCopyEMSResponse : SmResponse
    {
        /// <summary>
        /// Holds the error text through ShadowCopyErrorMessage and starts empty when built locally.
        /// </summary>
        [DataMember]
        protected string message = string.Empty;

        public string ShadowCopyErrorMessage
        {
            get { return message; }
            set { message = value; }
        }
    }

    [DataContract]
    public class SMStorageResource
    {
        /// <summary>
        /// Has no initializer, so until set it holds the enum's zero value, whichever member that
        /// is.
        /// </summary>
        [DataMember]
        protected ResourceType resType;

        public ResourceType resourceType
        {
            get { return resType; }
            set { resType = value; }
        }
        /// <summary>
        /// resName is both public and a data member, so it can be changed directly or through
        /// resourceName.
        /// </summary>
        [DataMember]
        public string resName = string.Empty;

        public string resourceName
        {
            get { return resName; }
            set { resName = value; }
        }
    }

    [DataContract]
    public class SmDiscoverSnapsRequest : SmRequest
    {
        /// <summary>
        /// The setter replaces the list as a whole, and a null list is sent as null.
        /// </summary>
        [DataMember]
        protected List<string> lstVolumeGuids = new List<string>();

        public List<string> VolumeGuids
        {
            get { return lstVolumeGuids; }
            set { lstVolumeGuids = value; }
        }
    }

    /// <summary>
    /// A response that holds one volume's snapshots; several of them make up
    /// SmDiscoverSnapsResponse.
    /// </summary>
    [DataContract]
    public class SmHostVolumeSnaps : SmResponse
    {
        /// <summary>
        /// This GUID is the key that GetHostVolumeSnaps in SmDiscoverSnapsResponse compares
        /// against.
        /// </summary>
        [DataMember]
        protected string strVolumeGuid = string.Empty;
        /// <summary>
        /// Starts as an empty SmSnapList, but Snapshots can replace it, including with null.
        /// </summary>
        [DataMember]
        protected SmSnapList lstSnaps = new SmSnapList();

        /// <summary>
        /// Matches snapshot names without regard to case. A null name in the list throws, and the
        /// catch then returns false for the whole search.
        /// </summary>
        public bool IsSnapAvailable(string strSnap)
        {
            try
            {
                if (string.IsNullOrEmpty(strSnap))
                {
                    return false;
                }
                // A null Snapshots, a null snaps list or an empty one all give false before the
                // loop starts.
                if ((null == Snapshots) || (null == Snapshots.snaps) || (Snapshots.snaps.Count <= 0))
                {
                    return false;
                }
                foreach (SmSnap s in Snapshots.snaps)
                {
                    // ToLower uses the current culture, so the match follows that culture's casing
                    // rules; for example "Daily_1" and "daily_1" match and give true.
                    if (s.Snap.ToLower() == strSnap.ToLower())
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            catch
            {
                return false;
            }
        }

        public string VolumeGuid
        {
            get { return strVolumeGuid; }
            set { strVolumeGuid = value; }
        }

        public SmSnapList Snapshots
        {
            get { return lstSnaps; }
            set { lstSnaps = value; }
        }

    }

    [DataContract]
    public class SmDiscoverSnapsResponse : SmResponse
    {
        /// <summary>
        /// The list can hold null entries and entries with no GUID; GetHostVolumeSnaps skips both.
        /// </summary>
        [DataMember]
        protected List<SmHostVolumeSnaps> lstHostVolSnaps = new List<SmHostVolumeSnaps>();

        /// <summary>
        /// Returns the first entry whose VolumeGuid matches strVol without regard to case, or null.
        /// A null strVol throws inside ToLower and the catch also returns null.
        /// </summary>
        public SmHostVolumeSnaps GetHostVolumeSnaps(string strVol)
        {
            try
            {
                // If Snapshots has been set to null, the foreach throws and the catch turns that
                // into a null result.
                foreach (SmHostVolumeSnaps snaps in Snapshots)
                {
                    if ((null != snaps) && (!string.IsNullOrEmpty(snaps.VolumeGuid)))
                    {
                        // For entries with GUIDs "ABC" and "def", strVol "abc" returns the first
                        // entry and "xyz" runs past both and returns null.
                        if (snaps.VolumeGuid.ToLower() == strVol.ToLower())
                        {
                            return snaps;
                        }
                    }
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
            catch
            {
                return null;
            }
        }

        public List<SmHostVolumeSnaps> Snapshots
        {
            get { return lstHostVolSnaps; }
            set { lstHostVolSnaps = value; }
        }
    }

    [DataContract]
    public class SmGetSnapMirrorStatusRequest : SmRequest
    {
        /// <summary>
        /// The setter accepts any list, including null, and the list is sent as it stands.
        /// </summary>
        [DataMember]
        protected List<StorageVolume> lstStorageVolume = new List<StorageVolume>();
        [DataMember]
        protected string strHost = string.Empty;

        public string Host
        {
            get { return strHost; }
            set { strHost = value; }
        }
        public List<StorageVolume> StorageVolumes
        {
            get
            {
                return lstStorageVolume;
            }
            set { lstStorageVolume = value; }
        }
    };

    [DataContract]
    public class SmGetSnapMirrorStatusResponse : SmResponse
    {
        /// <summary>
        /// One status entry per volume is expected by readers, but nothing here enforces a count or
        /// order.
        /// </summary>
        [DataMember]
        protected List<StorageSystemVolumeSnapMirrorStatus> status = new List<StorageSystemVolumeSnapMirrorStatus>();

        public List<StorageSystemVolumeSnapMirrorStatus> Status
        {
            get { return status; }
            set { status = value; }
        }
    };

    [DataContract]
    public class SmUpdateMirrorRequest : SmRequest
    {
        /// <summary>
        /// Starts as a new SnapshotLocator when built locally, so SnapshotLocatorObject is not null
        /// until a caller sets it so.
        /// </summary>
        [DataMember]
        protected SnapshotLocator SnapshotLoc = new SnapshotLocator();
        [DataMember]
        protected string strHost = string.Empty;
        /// <summary>
        /// The host, GUID list and two snapshot names are independent members; nothing checks that
        /// they agree with each other or with the locator.
        /// </summary>
        [DataMember]
        protected List<string> lstVolumeGuids = new List<string>();
        [DataMember]
        protected string sSourceSnapshotName = string.Empty;
        [DataMember]
        protected string sDestSnapshotName = string.Empty;

        /// <summary>
        /// Also starts as a new instance; the SDStorageResource property reads and replaces it.
        /// </summary>
        [DataMember]
        protected SDStorageResource sdStorageResource = new SDStorageResource();


        public string Host
        {
            get { return strHost; }
            set { strHost = value; }
        }
        public List<string> VolumeGuids
        {
            get { return lstVolumeGuids; }
            set { lstVolumeGuids = value; }
        }
        public string SourceSnapshotName
        {
            get { return sSourceSnapshotName; }
            set { sSourceSnapshotName = value; }
        }
        public string DestinationSnapshotName
        {
            get { return sDestSnapshotName; }
            set { sDestSnapshotName = value; }
        }

        public SDStorageResource SDStorageResource
        {
            get
            {
                return sdStorageResource;
            }
            set
            {
                sdStorageResource = value;
            }
        }
        public SnapshotLocator SnapshotLocatorObject
        {
            get
            {
                return SnapshotLoc;
            }
            set
            {
                SnapshotLoc = value;
            }
        }

    }

    [DataContract]
    public class SmUpdateMirrorStatus
    {
        [DataMember]
        protected string strHost = string.Empty;
        [DataMember]
        protected string strVolumeGuid = string.Empty;
        /// <summary>
        /// Has no initializer, so it holds the default value of SMResult until Result is set.
        /// </summary>
        [DataMember]
        protected SMResult result;

        public string Host
        {
            get { return strHost; }
            set { strHost = value; }
        }
        public string VolumeGuid
        {
            get { return strVolumeGuid; }
            set { strVolumeGuid = value; }
        }
        public SMResult Result
        {
            get { return result; }
            set { result = value; }
        }
    };

    [DataContract]
    public class SmUpdateMirrorResponse : SmResponse
    {
        /// <summary>
        /// Each SmUpdateMirrorStatus pairs a host and volume GUID with its own result, so one
        /// response can report mixed outcomes.
        /// </summary>
        [DataMember]
        protected List<SmUpdateMirrorStatus> status = new List<SmUpdateMirrorStatus>();

        public List<SmUpdateMirrorStatus> Status
        {
            get { return status; }
            set { status = value; }
        }
    };

    [DataContract]
    public class DiskInfo : SmResponse
    {
        /// <summary>
        /// Every field in DiskInfo is a data member, and each property is a plain wrapper with no
        /// checks.
        /// </summary>
        [DataMember]
        protected string m_strMountPoint = string.Empty;
        [DataMember]
        protected string m_strVolumeGuid = string.Empty;
        [DataMember]
        protected bool m_bClustered = false;
        [DataMember]
        protected string m_strOwner = string.Empty;
        /// <summary>
        /// Nothing ties IsPathOnCSV to CSVReparsePoint; setting one leaves the other unchanged.
        /// </summary>
        [DataMember]
        protected bool m_bIsPathOnCSV = false;
        [DataMember]
        protected string m_CSVReparsePoint = string.Empty;
        /// <summary>
        /// Starts false when built locally; the cluster and owner fields are likewise independent
        /// of it.
        /// </summary>
        [DataMember]
        protected bool m_bIsPathOnCIFSShare = false;

        public string MountPoint
        {
            get
            {
                return m_strMountPoint;
            }
            set
            {
                m_strMountPoint = value;
            }
        }
        public string VolumeGuid
        {
            get
            {
                return m_strVolumeGuid;
            }
            set
            {
                m_strVolumeGuid = value;
            }
        }
        public bool IsPathOnCSV
        {
            get
            {
                return m_bIsPathOnCSV;
            }
            set
            {
                m_bIsPathOnCSV = value;
            }
        }
        public bool IsCluster
        {
            get
            {
                return m_bClustered;
            }
            set
            {
                m_bClustered = value;
            }
        }
        public string OwnerNode
        {
            get
            {
                return m_strOwner;
            }
            set
            {
                m_strOwner = value;
            }
        }

        public string CSVReparsePoint
        {
            get
            {
                return m_CSVReparsePoint;
            }
            set
            {
                m_CSVReparsePoint = value;
            }
        }

        public bool IsPathOnCIFSShare
        {
            get
            {
                return m_bIsPathOnCIFSShare;
            }
            set
            {
                m_bIsPathOnCIFSShare = value;
            }
        }
    }

    [DataContract]
    public class SmDiscoverVolumeRootInfoRequest : SmRequest
    {
        [DataMember]
        protected string strHost = string.Empty;
        /// <summary>
        /// The setter replaces the whole list; the request sends whatever list is in place, empty
        /// by default.
        /// </summary>
        [DataMember]
        protected List<string> lstFiles = new List<string>();


        public string Host
        {
            get { return strHost; }
            set { strHost = value; }
        }
        public List<string> Files
        {
            get { return lstFiles; }
            set { lstFiles = value; }
        }

    }

    [DataContract]
    public class VolumeRootInfo
    {
        [DataMember]
        protected string strVolumeGuid = string.Empty;
        /// <summary>
        /// The file list for one volume GUID; GetFiles in the response hands out this list object
        /// itself.
        /// </summary>
        [DataMember]
        protected List<string> lstFiles = new List<string>();


        public string VolumeGuid
        {
            get { return strVolumeGuid; }
            set { strVolumeGuid = value; }
        }

        public List<string> Files
        {
            get { return lstFiles; }
            set { lstFiles = value; }
        }
    }

    [DataContract]
    public class SmDiscoverVolumeRootInfoResponse : SmResponse
    {

        /// <summary>
        /// Each entry pairs one volume GUID with its files; GetFiles and GetVolumeRootInfo search
        /// it in order.
        /// </summary>
        [DataMember]
        protected List<VolumeRootInfo> lstVolumeRootInfo = new List<VolumeRootInfo>();

        public List<VolumeRootInfo> VolumeRootInfo
        {
            get { return lstVolumeRootInfo; }
            set { lstVolumeRootInfo = value; }
        }

        /// <summary>
        /// Returns the list object itself, not a copy, or null when no GUID matches. Unlike
        /// GetHostVolumeSnaps, a null argument or a null entry GUID throws here.
        /// </summary>
        public List<string> GetFiles(string strVolumeGuid)
        {
            // If the list itself is null, as after deserialization of a message without it, the
            // foreach throws, since this method has no catch.
            foreach (VolumeRootInfo f in lstVolumeRootInfo)
            {
                // The first match wins, so with two entries for "G1" and "g1", a search for "g1"
                // returns the first one.
                if (f.VolumeGuid.ToLower() == strVolumeGuid.ToLower())
                {
                    return f.Files;
                }
            }
            return null;
        }

        /// <summary>
        /// Same matching rule as GetFiles and the same exceptions on null.
        /// </summary>
        public VolumeRootInfo GetVolumeRootInfo(string strVolumeGuid)
        {
            // Gives the whole entry, so callers get both the GUID and the same Files list object
            // GetFiles would return.
            foreach (VolumeRootInfo f in lstVolumeRootInfo)
            {
                if (f.VolumeGuid.ToLower() == strVolumeGuid.ToLower())
                {
                    return f;
                }
            }
            return null;
        }

    }

    [DataContract]
    public class SmAutoSupportRequest : SmRequest
    {
        [DataMember]
        protected string strHost = string.Empty;
        /// <summary>
        /// Despite the prefix this is a list; StorageSystems reads and replaces it.
        /// </summary>
        [DataMember]
        protected List<string> strStorageSystem = new List<string>();
        /// <summary>
        /// Starts as a new AutosupportMessage, so ASUPMessage is not null until a caller sets it
        /// so.
        /// </summary>
        [DataMember]
        protected AutosupportMessage autosupport = new AutosupportMessage();

        public string Host
        {
            get { return strHost; }
            set { strHost = value; }
        }
        public List<string> StorageSystems
        {
            get { return strStorageSystem; }
            set { strStorageSystem = value; }
        }
        public AutosupportMessage ASUPMessage
        {
            get { return autosupport; }
            set { autosupport = value; }
        }
    }

    [DataContract]
    public class SmAutoSupportResponse : SmResponse
    {
        /// <summary>
        /// Each SmAutoSupportStatus pairs a host with its own result.
        /// </summary>
        [DataMember]
        protected List<SmAutoSupportStatus> status = new List<SmAutoSupportStatus>();

        public List<SmAutoSupportStatus> Status
        {
            get { return status; }
            set { status = value; }
        }
    };

    [DataContract]
    public class SmAutoSupportStatus
    {
        [DataMember]
        protected string strHost = string.Empty;
        /// <summary>
        /// Has no initializer, so it holds the default value of SMResult until Result is set.
        /// </summary>
        [DataMember]
        protected SMResult result;

        public string Host
        {
            get { return strHost; }
            set { strHost = value; }
        }
        public SMResult Result
        {
            get { return result; }
            set { result = value; }
        }
    };

    /// <summary>
    /// There is no parameterless constructor, so the data contract serializer builds this object
    /// without running any constructor. The graphs initializer is not run then, which is why the
    /// constructor checks for null.
    /// </summary>
    [DataContract]
    public class SmGetActiveStoragesResponse : SmResponse
    {
        /// <summary>
        /// DataMember sits on the property, so the serializer reads and writes it through its get
        /// and set accessors.
        /// </summary>
        [DataMember]
        public SMResult Result { get; set; }

        /// <summary>
        /// Private and without a setter, so deserialization and the constructor are the only ways
        /// the list gets its contents.
        /// </summary>
        [DataMember]
        private List<SmStorageObjectGraph> graphs = new List<SmStorageObjectGraph>();

        /// <summary>
        /// Returns the list object itself typed as a sequence, so callers can read it but the
        /// property type offers no Add.
        /// </summary>
        public IEnumerable<SmStorageObjectGraph> StorageObjectGraphs
        {
            get { return graphs; }
        }
        
        /// <summary>
        /// A null sequence leaves the list empty, and the items are copied, so later changes to the
        /// source do not reach this object.
        /// </summary>
        public SmGetActiveStoragesResponse(IEnumerable<SmStorageObjectGraph> storageObjectGraphs) {
            if (storageObjectGraphs != null) {
                if (graphs == null) graphs = new List<SmStorageObjectGraph>();
                // AddRange walks the sequence once here, so a lazy sequence is evaluated at
                // construction; passing two graphs gives a list of two.
                graphs.AddRange(storageObjectGraphs);
            }
        }
    }
}
