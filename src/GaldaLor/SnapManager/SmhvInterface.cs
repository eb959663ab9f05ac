//======================================================================
//  Interface & classes for HyperV Service
//====================================================================== 

#region "Using"
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Security.Principal;
using SnapDrive.Nsf.Interfaces;
using SnapDrive.Nsf.Interfaces.Clusters;
using SnapDrive.Nsf.Interfaces.Virtualization;
using System.Xml.Serialization;
using System.Resources;
using System.Xml;
#endregion

#region Hyperv Classes - Data Structures

/** <summary>
 * Hyper V VM Object: This class represents the object of type Hyper V VM in the system.
 * </summary>
 * <remarks>
 * SmHyperVVM class extends from the SmObject and holds the Hyper V related information.
 * </remarks>
 */
namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Places a Hyper-V VM in the SmObject tree by wrapping one HyperVVMInfoDetail. The class is
    /// marked for both data-contract and binary serialization, and in this class only the detail
    /// record is a DataMember.
    /// </summary>
    [DataContract, Serializable()]
    public class SmHyperVVM : SmObject
    {
        /// <summary>
        /// Holds a shared reference: both the two-argument constructor and CloneVM store the
        /// caller's object here rather than a copy of it.
        /// </summary>
        [DataMember]
        public HyperVVMInfoDetail vminfoDetail; /**< VM's detail information> */

        /** <summary>
       * Default constructor for SmHVVM class
       * </summary>
      */
        public SmHyperVVM()
        {
        }

        /** <summary>
       * Constructor with parameters
       * </summary>
       *<param name="vmInfo">
       * Object containing VM details
       * </param>
      */
        public SmHyperVVM(String strHost, HyperVVMInfoDetail vmInfo)
        {
            // vmInfo must be non-null, because szGUID is read from it on the next line. The VM
            // GUID becomes Id, the VM name becomes Name, and Type is always HYPERV_VM.
            vminfoDetail  = vmInfo;
            Host    = strHost;
            Id      = vminfoDetail.szGUID;
            Name    = vminfoDetail.szName;
            Type    = ApplicationTypeConstants.HYPERV_VM;
        }

        #region " Interface Implementation "

        /**
       * <summary>
       * Clones the object
       * </summary> 
       *<returns>
       * returns the cloned object
       *</returns>        
      */
        public Object CloneVM()
        {
            // Copies the identity fields into a fresh node. m_Parent, Dataholder and vminfoDetail
            // are assigned by reference, so the clone and the original share one parent, one data
            // holder and one detail record.
            SmHyperVVM newNode = new SmHyperVVM();
            try
            {
                newNode.Name    = this.Name;
                newNode.Type    = this.Type;
                newNode.Id      = this.Id;
                newNode.m_Parent= this.m_Parent;
                newNode.Host    = this.Host;
                newNode.Dataholder = this.Dataholder;
                newNode.vminfoDetail = this.vminfoDetail;
                // Children are copied recursively through Clone(), and each result is cast with
                // as. Any child whose Clone does not return an SmHyperVVM is added as null.
                if (m_ChildObjects != null)
                {
                    foreach (SmHyperVVM child in m_ChildObjects)
                    {
                        newNode.m_ChildObjects.Add(child.Clone() as SmHyperVVM);
                    }
                }
            }
            catch (System.Exception)
            {

            }
            catch
            {

            }
            // The node is returned even when an exception stopped the copy part-way, because both
            // catch blocks swallow it. Fields copied after the failing step then keep their
            // defaults.
            return newNode;
        }
        #endregion
    }
    /// <summary>
    /// Describes one virtual disk of a VM, built from a storage-layer VirtualDisk. Two disks are
    /// equal when their VHD paths match ignoring case and their VDInfo volume name and filer disk
    /// path also match, or when both have no VDInfo at all.
    /// </summary>
    [DataContract, Serializable()]
    public class HyperVVMDisk : IEquatable<HyperVVMDisk>
    {
        [DataMember]
        public String szMountPoint;        /**< VM's disk's mounpoint */
        [DataMember]
        public String szVHDFullPath;       /**< VM's disk's path */
        /// <summary>
        /// Neither constructor sets this field, so it stays 0 unless it is assigned directly.
        /// </summary>
        [DataMember]
        public uint diskID;
        [DataMember]
        public bool bHypervBootDisk;
        [DataMember]
        public bool bCSVDisk;
        [DataMember]
        public String szCSVReparsePoint;   /**< VM's disk's CSV reparsepoint */
        [DataMember]
        public String szCSVVolumeName;     /**< VM's disk's CSV volumename */
        [DataMember]
        public String szCSVCoordinatingNode;   /**< VM's disk's CSV coordinating node */
        /// <summary>
        /// Stays null when the source disk has no storage footprint. Equals and GetHashCode both
        /// allow for that case.
        /// </summary>
        [DataMember]
        public VDInfo VHD_VD_INFO;             /**< VM's disk's volume details */
        [DataMember]
        public String SnapShotGuid;
        /// <summary>
        /// Starts as false and becomes true only when the source disk reports Shared with a value
        /// of true.
        /// </summary>
        [DataMember]
        public Boolean bShared = false;

        /**
       * <summary>
       * Default constructor for HyperVVMDisk class
       * </summary>
      */
        public HyperVVMDisk()
        {
        }
        /**
       * <summary>
       * Constructor with parameters
       * </summary>
       *<param name="vhd">
       * Object containing VM disk details
       * </param>
      */
        public HyperVVMDisk(VirtualDisk vhd)
        {
            // A null disk leaves every field at its default: null strings, false flags, a null
            // VDInfo and a diskID of 0.
            if (vhd == null)
            {
                return;
            }
            // The three attribute groups are read independently. When a group is missing, an error
            // is logged, its fields keep their defaults and the constructor goes on to the next
            // group.
            if (vhd.VirtualDiskAttributes != null)
            {
                // FullPath is dereferenced without a null check, so it must be present whenever
                // VirtualDiskAttributes is.
                this.szVHDFullPath  = vhd.VirtualDiskAttributes.FullPath.ResourceName;
                this.szMountPoint   = vhd.VirtualDiskAttributes.Location;
                this.SnapShotGuid   = vhd.VirtualDiskAttributes.SnapShotGuid;
                this.bShared        = false;
                if (vhd.VirtualDiskAttributes.Shared != null)
                {
                    this.bShared = vhd.VirtualDiskAttributes.Shared.Value;
                }
            }
            else
            {
                LogUtility.WriteLog(eLogLevel.Error,
                    "VirtualDiskAttributes is null in VirtualDisk.");
            }
            if (vhd.CSVAttributes != null)
            {
                // bCSVDisk is set only here, so it is true exactly when CSV attributes were
                // supplied. A disk that is not on a CSV still logs the error in the else branch.
                this.bCSVDisk = true;
                this.szCSVCoordinatingNode  = vhd.CSVAttributes.CoordinatingNode;
                this.szCSVReparsePoint      = vhd.CSVAttributes.ReparsePoint;
                this.szCSVVolumeName        = vhd.CSVAttributes.VolumeName;
            }
            else
            {
                LogUtility.WriteLog(eLogLevel.Error,
                    "CSVAttributes is null in VirtualDisk.");
            }
            if (vhd.StorageFootPrint != null)
            {
                this.VHD_VD_INFO = new VDInfo(vhd.StorageFootPrint);
            }
            else
            {
                LogUtility.WriteLog(eLogLevel.Error,
                    "StorageFootPrint is null in VirtualDisk.");
            }
            // BootDisk is copied even when every attribute group was missing.
            this.bHypervBootDisk = vhd.BootDisk;
        }
        /**
         * <summary>
         * IEquatable.Equals override 
         * </summary>
         *<param name="other">
         * Object to be compared with
         * </param>
         * <returns>
         * true if two objects are same, else false
         * </returns>
        */
        public bool Equals(HyperVVMDisk other)
        {
            // Compares by value. A null argument is never equal, and the same instance is always
            // equal.
            if (Object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (Object.ReferenceEquals(this, other))
            {
                return true;
            }

            // Both szVHDFullPath values must be non-null, because ToLower is called on them. For
            // example, C:\VMs\a.vhd and c:\vms\A.VHD compare as equal paths.
            bool bRetVal = false;
            if (other.szVHDFullPath.ToLower().Equals(this.szVHDFullPath.ToLower()))
            {
                bRetVal = true;
            }
            // This branch also covers both VDInfo values being null. The result then rests on the
            // path comparison alone, so the two example paths above with no VDInfo give true.
            if (Object.ReferenceEquals(this.VHD_VD_INFO, other.VHD_VD_INFO))
            {
                return bRetVal;
            }
            // When both VDInfo values are present, the volume name, the filer disk path and the
            // VHD path must all match, ignoring case. When only one is present, the disks are
            // never equal.
            if ((this.VHD_VD_INFO != null) && (other.VHD_VD_INFO != null))
            {
                if (other.VHD_VD_INFO.szVolumeName.ToLower().Equals(this.VHD_VD_INFO.szVolumeName.ToLower())
                    && other.VHD_VD_INFO.szFilerDiskPath.ToLower().Equals(this.VHD_VD_INFO.szFilerDiskPath.ToLower()))
                {
                    // Returns bRetVal in effect: true only if the paths matched earlier.
                    if(true == bRetVal)
                    {
                        return true;
                    }
                    return false;
                }

                return false;
            }
            return false;
        }
        /**
         * <summary>
         * Object.GetHashCode override. Its compulsory to override this method
         * while overriding IEquatable.Equals method.
         * </summary>
         *<returns>
         * Hash code of this object
         * </returns>
        */
        public override int GetHashCode()
        {
            // Hashes the same lower-cased strings that Equals compares, so disks that Equals
            // treats as equal get equal hashes. A missing VDInfo or a null string contributes 0.
            // XOR also cancels identical values, so a volume name equal to the filer disk path
            // adds nothing.
            int hash1 = (this.szVHDFullPath == null) ? 0 : this.szVHDFullPath.ToLower().GetHashCode();
            int hash2 = 0;
            int hash3 = 0;
            if (this.VHD_VD_INFO != null)
            {
                hash2 = (this.VHD_VD_INFO.szVolumeName == null) ? 0 : this.VHD_VD_INFO.szVolumeName.ToLower().GetHashCode();
                hash3 = (this.VHD_VD_INFO.szFilerDiskPath == null) ? 0 : this.VHD_VD_INFO.szFilerDiskPath.ToLower().GetHashCode();
            }
            return hash1 ^ hash2 ^ hash3;
        }
    }

    /** <summary>
     * Hyper V VM details: name, state, cluster, configuration, snapshot and disk information
     * </summary>
     */
    [DataContract, Serializable()]
    public class HyperVVMInfoDetail
    {
        /// <summary>
        /// Describes one VM flattened from a storage-layer VirtualMachine, and is what the
        /// enumeration, cache update and backup metadata types carry.
        /// </summary>
        [DataMember]
        public String szName;                           /**< VM's name */
        [DataMember]
        public String szGUID;                           /**< VM's GUID */
        [DataMember]
        public M_EHyperV_VM_State eHyperV_VM_state;     /**< VM's state */
        [DataMember]
        public String szClusterOwner;                   /**< VM's cluster owner node */
        /// <summary>
        /// Copied from the VM's HighlyAvailable flag.
        /// </summary>
        [DataMember]
        public bool bClustered;
        [DataMember]
        public String szVMConfigFileLocation;           /**< VM's configuration file location */
        [DataMember]
        public String szVMSnapshotFileLocation;         /**< VM's snapshot file location */
        /// <summary>
        /// Null when the VM has no snapshot attributes or when those attributes carry no storage
        /// footprint.
        /// </summary>
        [DataMember]
        public VDInfo VDInfoOfVMSnapshotFile;
        [DataMember]
        public String szVMResourceName;
        [DataMember]
        public String szVMConfigurationResourceName;
        [DataMember]
        public VDInfo VDInfoOfVMConfigurationResource;
        [DataMember]
        public List<HyperVVMDisk> vmDiskArray;          /**< VM's virtual disks */
        /// <summary>
        /// Together with the resource names and dwShutDownActionState, this is filled only for VMs
        /// with HA attributes; otherwise it keeps its enum default of 0.
        /// </summary>
        [DataMember]
        public SMClusterResourceState eCluster_Resource_state;
        [DataMember]
        public int dwShutDownActionState;
        [DataMember]
        public ResourceStorageType StorageType;

        /**
       * <summary>
       * Default constructor for HyperVVMInfoDetail class
       * </summary>
      */
        public HyperVVMInfoDetail()
        {
        }

        /**
       * <summary>
       * Constructor with parameters
       * </summary>
       *<param name="vm">
       * Enumerated virtual machine
       * </param>
      */
        public HyperVVMInfoDetail(VirtualMachine vm)
        {
            // A null VM leaves every field at its default, including a null vmDiskArray.
            if (vm == null)
            {
                return;
            }
            LogUtility.WriteLog(eLogLevel.Info,
                "Converting snap drive VM enumeration data to SMHV type");
            // The name is read through the SDVirtualResource view of vm, both for this log line
            // and for szName below.
            LogUtility.WriteLog(eLogLevel.Info,
                String.Format("Name: {0}, Guid: {1}, Owner: {2}, IsClustered: {3}",
                    ((SDVirtualResource)vm).Name, vm.Guid, vm.Owner, vm.HighlyAvailable));

            this.szName             = ((SDVirtualResource)vm).Name;
            this.szGUID             = vm.Guid;
            // The enum cast keeps the numeric state value, so M_EHyperV_VM_State must number its
            // members the same way as vm.State, or the meaning shifts.
            this.eHyperV_VM_state   = (M_EHyperV_VM_State)vm.State;
            this.szClusterOwner     = vm.Owner;
            this.bClustered         = vm.HighlyAvailable;
            this.StorageType        = (ResourceStorageType)vm.StorageType.Value;

            // The cluster fields are filled only when HA attributes are present; a non-clustered
            // VM leaves both resource names null.
            if (vm.HAAttributes != null)
            {
                this.szVMResourceName               = vm.HAAttributes.ResourceName;
                this.szVMConfigurationResourceName  = vm.HAAttributes.ConfigResourceName;
                this.eCluster_Resource_state        = (SMClusterResourceState)vm.HAAttributes.ResourceState;
                this.dwShutDownActionState          = (int)vm.HAAttributes.ShutdownActionState;
            }
            if (vm.SnapShotAttributes != null)
            {
                LogUtility.WriteLog(eLogLevel.Info,
                    String.Format("VM Snapshot file location: {0}", vm.SnapShotAttributes.Location));
                this.szVMSnapshotFileLocation = vm.SnapShotAttributes.Location;
                // Reset to null first, so the field ends up null whenever the footprint is
                // missing, and that case is logged as an error.
                this.VDInfoOfVMSnapshotFile = null;
                if (vm.SnapShotAttributes.StorageFootPrint != null)
                {
                    LogUtility.WriteLog(eLogLevel.Info,
                        "Converting VM snapshot's storage footprint to the VDInfo");
                    this.VDInfoOfVMSnapshotFile = new VDInfo(vm.SnapShotAttributes.StorageFootPrint);
                }
                else
                {
                    LogUtility.WriteLog(eLogLevel.Error,
                        "VDInfo is null for VM snapshot location.");
                }
            }
            if (vm.ConfigurationAttributes != null)
            {
                this.szVMConfigFileLocation = vm.ConfigurationAttributes.Location;
                // Follows the same pattern as the snapshot location: the configuration location is
                // always copied, but its VDInfo is set only when a storage footprint exists.
                this.VDInfoOfVMConfigurationResource = null;
                if (vm.ConfigurationAttributes.StorageFootPrint != null)
                {
                    LogUtility.WriteLog(eLogLevel.Info,
                        "Converting VM configuration's storage footprint to the VDInfo");
                    this.VDInfoOfVMConfigurationResource = new VDInfo(vm.ConfigurationAttributes.StorageFootPrint);
                }
                else
                {
                    LogUtility.WriteLog(eLogLevel.Error,
                        "VDInfo is null for VM configuration location.");
                }
            }
            // A VM with no disks leaves vmDiskArray null rather than empty, so readers must check
            // for null. Otherwise each VirtualDisk is converted in order, and a null entry becomes
            // a HyperVVMDisk with all-default fields.
            if (vm.VirtualDisks != null && vm.VirtualDisks.Count > 0)
            {
                this.vmDiskArray = new List<HyperVVMDisk>();
                LogUtility.WriteLog(eLogLevel.Info,
                    "Converting VM's virtual disks to HyperVVMDisk");
                vm.VirtualDisks.ForEach((vhd) =>
                {
                    vmDiskArray.Add(new HyperVVMDisk(vhd));
                }
                );
            }
            else
            {
                LogUtility.WriteLog(eLogLevel.Error,
                    "VirtualDisks array is null or empty.");
            }
        }
    }
}

namespace GaldaLor.SnapManager
{
    /** <summary>
    * A static class to get the Hyper V's VM state
    * </summary>
    * <remarks>
    * </remarks>
    */
    public static class HyperVStatus
    {
        /// <summary>
        /// Turns a VM state into the text shown for it through a chain of equality checks. Some
        /// labels differ from the enum names: Enabled gives Running, Disabled gives Off, Suspended
        /// gives Saved and Snapshotting gives Creating Snapshot. Any value not listed returns an
        /// empty string.
        /// </summary>
        public static string GetHyperVStatus(M_EHyperV_VM_State eHyperV_VM_state)
        {
            string strHyperVD_VM_Status = "";
            if( eHyperV_VM_state == M_EHyperV_VM_State.eHyperV_VM_state_Unknown )
            {
                strHyperVD_VM_Status = "Unknown";
            }
            else if(eHyperV_VM_state == M_EHyperV_VM_State.eHyperV_VM_state_Other )
            {
                strHyperVD_VM_Status = "Other";
            }
            else if(eHyperV_VM_state == M_EHyperV_VM_State.eHyperV_VM_state_Enabled )
            {
                strHyperVD_VM_Status = "Running";
            }
            else if(eHyperV_VM_state == M_EHyperV_VM_State.eHyperV_VM_state_Disabled )
            {
                strHyperVD_VM_Status = "Off";
            }
            else if(eHyperV_VM_state == M_EHyperV_VM_State.eHyperV_VM_state_Paused )
            {
                strHyperVD_VM_Status = "Paused";
            }
            else if(eHyperV_VM_state == M_EHyperV_VM_State.eHyperV_VM_state_Suspended )
            {
                strHyperVD_VM_Status = "Saved";
            }
            else if(eHyperV_VM_state == M_EHyperV_VM_State.eHyperV_VM_state_Starting )
            {
                strHyperVD_VM_Status = "Starting";
            }
            else if(eHyperV_VM_state == M_EHyperV_VM_State.eHyperV_VM_state_Snapshotting )
            {
                strHyperVD_VM_Status = "Creating Snapshot";
            }
            else if(eHyperV_VM_state == M_EHyperV_VM_State.eHyperV_VM_state_Migrating )
            {
                strHyperVD_VM_Status = "Migrating";
            }
            else if(eHyperV_VM_state == M_EHyperV_VM_State.eHyperV_VM_state_Saving )
            {
                strHyperVD_VM_Status = "Saving";
            }
            else if(eHyperV_VM_state == M_EHyperV_VM_State.eHyperV_VM_state_Stopping )
            {
                strHyperVD_VM_Status = "Stopping";
            }
            else if(eHyperV_VM_state == M_EHyperV_VM_State.eHyperV_VM_state_Deleted )
            {
                strHyperVD_VM_Status = "Deleted";
            }
            else if(eHyperV_VM_state == M_EHyperV_VM_State.eHyperV_VM_state_Pausing )
            {
                strHyperVD_VM_Status = "Pausing";
            }
            return strHyperVD_VM_Status;
        }
    }

    /// <summary>
    /// Holds three string keys as static fields. They are neither const nor readonly, so any code
    /// can reassign them at run time.
    /// </summary>
    public static class SmhvBackupMetadata
    {
        public static string HyperVVMInfo = "vm_info";
        public static string HyperVVMListInfo = "vm_list_info";
        public static string VMGroup = "vm_group";
    }

    /// <summary>
    /// Wraps a list of VM detail records for XML serialization. The field initializer gives a
    /// default-constructed instance an empty list rather than null.
    /// </summary>
    [Serializable()]
    public class HvVMInfo
    {
        /// <summary>
        /// XmlElement on a list makes XmlSerializer write each record as a repeated vmInfo element
        /// directly under the parent, with no wrapping array element.
        /// </summary>
        [XmlElement()]
        public List<HyperVVMInfoDetail> vmInfo = new List<HyperVVMInfoDetail>();

        public HvVMInfo()
        {

        }

        public HvVMInfo(List<HyperVVMInfoDetail> lstInfo)
        {
            // Keeps the caller's list itself. Passing null replaces the initialized empty list
            // with null.
            vmInfo = lstInfo;
        }

        public HvVMInfo(List<SmHyperVVM> lstInfo)
        {
            // A null or empty input keeps the default empty list.
            if (lstInfo == null || lstInfo.Count <= 0)
            {
                return;
            }
            foreach(SmHyperVVM child in lstInfo)
            {
                // Nodes that are null or have no detail record are skipped. The remaining detail
                // records are added by reference, in input order.
                if (child != null && child.vminfoDetail != null)
                {
                    vmInfo.Add(child.vminfoDetail);
                }
            }
        }
    }
}
/** <summary>
 * Interface for Hyper V - declaring the overridden methods of the base class
 * </summary>
 * <remarks>
 * </remarks>
 */
namespace GaldaLor.SnapManager
{
    /**
     * <summary>
     * WCF Service Overrideen Methods - Hyper V Service
     * </summary>
     * <remarks>
     * The WCF service callback contract is IGenericEvent. Through this callback
     * mechanism - the SM/HV UI will get notified of progress of the async operations
     * (if any)
     * </remarks>
    */
    [ServiceContract(CallbackContract = typeof(IGenericEvent))]
    public interface IHyperVManagement : ISmServiceProvider
    {
        /// <summary>
        /// Each of the three operations declares SmFault as a fault contract, so a WCF client
        /// receives service errors as FaultException&lt;SmFault&gt;.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        /* Get HyperV VMs info */
        SmhvGetHyperVVMDetailsRespone GetHyperVVMDetails(SmhvGetHyperVVMDetailsRequest request);
        /* Update HyperV VMs info */
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmhvUpdateHyperVVMCacheResponse UpdateHyperVVMCache(SmhvUpdateHyperVVMCacheRequest request);
        /* Get HyperV VMs files */
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmGetHyperVVMFilesResponse GetHyperVVMFiles(SmGetHyperVVMFilesRequest request);
    } // IHyperVManagement interface definition ends here
}
#endregion

#region " HyperV VM Enumerate & GetVMInformation - Request, Response implementation "
namespace GaldaLor.SnapManager
{
    /** <summary>
     * Request for HyperV VMs Info.
     * </summary>
     * <remarks>
     */
    [DataContract]
    public class SmhvGetHyperVVMDetailsRequest : SmRequest
    {
        /* Just enumerate the VMs to be managed by SMHV.  These VMs can be local or clustered. */

        public SmhvGetHyperVVMDetailsRequest()
        {

        }
    } // SmhvGetHyperVVMDetailsRequest class definition ends here

    /** <summary>
     * Response for HyperV VMs Info - populated during scanning for backup
                                    also used during VM restore for fetching updated information
     * </summary>
     * <remarks>
     */

    [DataContract]
    public class SmhvGetHyperVVMDetailsRespone : SmResponse
    {
        /// <summary>
        /// Exposes vmdetails as a property. Only the field is a DataMember, so it travels under the
        /// name vmdetails and the property is not serialized separately.
        /// </summary>
        public List<HyperVVMInfoDetail> VMDetails
        {
            get
            {
                return vmdetails;
            }
            set
            {
                vmdetails = value;
            }
        }
        /// <summary>
        /// Null until it is assigned; the constructor does not create a list.
        /// </summary>
        [DataMember]
        public List<HyperVVMInfoDetail> vmdetails;    // Hyper-V VM information
        public SmhvGetHyperVVMDetailsRespone()
        {

        }
    } // SmhvGetHyperVVMDetailsResponse class definition ends here

    /** <summary>
     * Request for HyperV VMs Info.
     * </summary>
     * <remarks>
     */
    [DataContract]
    public class SmhvUpdateHyperVVMCacheRequest : SmRequest
    {
        /* Update the details of the given VMs to the cache.  These VMs can be local or clustered. */
        public List<HyperVVMInfoDetail> VMDetails
        {
            get
            {
                return vmdetails;
            }
            set
            {
                vmdetails = value;
            }
        }
        [DataMember]
        public List<HyperVVMInfoDetail> vmdetails;    // Hyper-V VM information

        /// <summary>
        /// Selects what the service does with VMDetails. An unset field reads as Add, the enum
        /// member whose value is 0.
        /// </summary>
        public SmCacheUpdateOperation CacheUpdateOperation
        {
            get
            {
                return cacheUpdateOperation;
            }
            set
            {
                cacheUpdateOperation = value;
            }
        }
        /// <summary>
        /// Public and marked DataMember, so it is serialized directly, while the property above
        /// only forwards to it.
        /// </summary>
        [DataMember]
        public SmCacheUpdateOperation cacheUpdateOperation;

        public SmhvUpdateHyperVVMCacheRequest()
        {

        }
    } // SmhvUpdateHyperVVMCacheRequest class definition ends here

    /** <summary>
     * Operation to be applied to the VM cache
     * </summary>
     */
    public enum SmCacheUpdateOperation
    {
        /// <summary>
        /// The explicit numbers fix each member's value, which is why Add is what an unassigned
        /// SmCacheUpdateOperation holds.
        /// </summary>
        Add = 0,
        Modify = 1,
        Remove = 2,
        Refresh = 3,
    }

    /** <summary>
 * Response for updating HyperV VMs cache
 * </summary>
 * <remarks>
 */

    [DataContract]
    public class SmhvUpdateHyperVVMCacheResponse : SmResponse
    {
        public SmhvUpdateHyperVVMCacheResponse()
        {

        }
    } // SmhvUpdateHyperVVMCacheResponse class definition ends here

    /// <summary>
    /// Carries a list of VM name strings. The backing list is private but marked DataMember, so the
    /// data contract serializer still sends it, and it is null until VMs is assigned.
    /// </summary>
    [DataContract]
    public class SmGetHyperVVMFilesRequest : SmRequest
    {
        public List<string> VMs { get { return this.lstVMs; } set { this.lstVMs = value; } }

        [DataMember]
        List<string> lstVMs;    // Hyper-V VM Names
        public SmGetHyperVVMFilesRequest()
        {
        }
    }
    /// <summary>
    /// Splits a VM's file paths into plain files, paths to restore recursively, and root paths or
    /// volumes. All three are private data members that the properties below expose.
    /// </summary>
    [DataContract]
    public class HyperVVMFileData
    {
        [DataMember]
        List<string> lstFiles;    // files
        [DataMember]
        List<string> lstRecursiveFilePaths;    // files and paths to be restored recursively
        [DataMember]
        List<string> lstRootPathsOrVolumes;    // VM root paths or volumes
        public HyperVVMFileData()
        {

        }
        /// <summary>
        /// A null component leaves all three lists null. Otherwise the database, log and plain file
        /// lists are routed one by one through AddFiles, and the affected volumes are appended
        /// after them. AffectedVolumesList must not be null, because AddRange throws
        /// ArgumentNullException on null.
        /// </summary>
        public HyperVVMFileData(VssComponentInfoEx compInfo)
        {
            if (compInfo == null)
            {
                return;
            }
            lstFiles = new List<string>();
            lstRecursiveFilePaths = new List<string>();
            lstRootPathsOrVolumes = new List<string>();

            this.AddFiles(compInfo.DatabaseFilesList);
            this.AddFiles(compInfo.LogFilesList);
            this.AddFiles(compInfo.FilesList);
            lstRootPathsOrVolumes.AddRange(compInfo.AffectedVolumesList);
        }

        /// <summary>
        /// A null files list returns before anything is created, so even a supplied
        /// RootPathsOrVolumes is dropped. Otherwise RootPathsOrVolumes must not be null, for the
        /// same AddRange reason.
        /// </summary>
        public HyperVVMFileData(List<VssFileInfoEx> files, List<string> RootPathsOrVolumes)
        {
            if (files == null)
            {
                return;
            }
            lstFiles = new List<string>();
            lstRecursiveFilePaths = new List<string>();
            lstRootPathsOrVolumes = new List<string>();

            this.AddFiles(files);
            lstRootPathsOrVolumes.AddRange(RootPathsOrVolumes);
        }
        public List<string> Files { get { return this.lstFiles; } set { this.lstFiles = value; } }
        public List<string> RecursiveFilePaths { get { return this.lstRecursiveFilePaths; } set { this.lstRecursiveFilePaths = value; } }
        public List<string> RootPathsOrVolumes { get { return this.lstRootPathsOrVolumes; } set { this.lstRootPathsOrVolumes = value; } }

        /// <summary>
        /// Creates the two file lists on demand, so it also works on a default-constructed
        /// instance, but it never creates the root list. Each entry is routed by isRecursive: an
        /// entry with isRecursive true and path D:\VMs\x goes to RecursiveFilePaths, otherwise to
        /// Files. Order is kept, and duplicates are not removed.
        /// </summary>
        public void AddFiles(List<VssFileInfoEx> files)
        {
            if (files == null)
            {
                return;
            }
            if (lstRecursiveFilePaths == null)
            {
                lstRecursiveFilePaths = new List<string>();
            }
            if (lstFiles == null)
            {
                lstFiles = new List<string>();
            }
            files.ForEach((fileInfo) =>
            {
                if (fileInfo.isRecursive)
                {
                    lstRecursiveFilePaths.Add(fileInfo.filePath);
                }
                else
                {
                    lstFiles.Add(fileInfo.filePath);
                }
            }
            );
        }
    }

    /// <summary>
    /// Maps each requested VM to its file data. Callers fill the map through the read-only
    /// VMFileData property, because there is no setter.
    /// </summary>
    [DataContract]
    public class SmGetHyperVVMFilesResponse : SmResponse
    {
        /// <summary>
        /// VM vs. Files mapping
        /// </summary>
        public Dictionary<string, HyperVVMFileData> VMFileData
        {
            get
            {
                return this.lstVMFileData;
            }
        }

        [DataMember]
        Dictionary<string, HyperVVMFileData> lstVMFileData = new Dictionary<string, HyperVVMFileData>(StringComparer.InvariantCultureIgnoreCase); // Hyper-V VM vs. files-path mapping

        public SmGetHyperVVMFilesResponse()
        {
        }
    }
}
#endregion
