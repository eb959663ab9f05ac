/*
 * Holds the WMI class and property names used when querying Hyper-V objects, plus resource subtype
 * values for physical disk drives and synthetic SCSI controllers in two naming forms.
 */
using System.Management;
using GaldaLor.SnapManager;

namespace GaldaLor.SnapManager
{
    public static class HyperVWMIConstants
    {
        public static string Msvm_ResourceAllocationSettingData = "Msvm_ResourceAllocationSettingData";
        public static string Msvm_VirtualSystemSettingDataComponent = "Msvm_VirtualSystemSettingDataComponent";

        //Property names
        public static string Address = "Address";
        /// <summary>
        /// Each device subtype comes in a spaced form and a colon-separated V2 form; as const
        /// members, these can be used in switch case labels.
        /// </summary>
        public const string DiskPhysical = "Microsoft Physical Disk Drive";
        public const string DiskPhysical_V2 = "Microsoft:Hyper-V:Physical Disk Drive";
        public static string ElementName = "ElementName";
        public static string InstanceID = "InstanceID";
        public const string ParallelSCSIHBA = "Microsoft Synthetic SCSI Controller";
        public const string ParallelSCSIHBA_V2 = "Microsoft:Hyper-V:Synthetic SCSI Controller";
        public static string ResourceSubType = "ResourceSubType";
        public static string VirtualSystemIdentifiers = "VirtualSystemIdentifiers";
        public static string Path = "__Path";
    }
}
