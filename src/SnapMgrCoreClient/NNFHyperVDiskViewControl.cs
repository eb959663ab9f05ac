/*
 * Hyper-V VM disk objects are turned into display records. NestedRecords builds one NestedRecord
 * per disk, titled by CSV reparse point, pass-through disk ID or VHD path. Each record's child
 * list is a HyperVVMDiskKeyValuePairs of label/value rows. A disk that is neither CSV nor carries
 * VHD_VD_INFO is only logged and gets no record.
 */
using System.Windows.Forms;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// bISCSIDisk is set when VHD_VD_INFO reports NAS storage. Such a disk shows Share instead of
    /// Disk ID and leaves out Serial Number and Volume Name. Example: a NAS disk with a VHD path
    /// yields System Disk, Shared Disk, Share, VHD Full Path, Storage System Path and Storage
    /// System Name, which is six rows.
    /// </summary>
    public class HyperVVMDiskKeyValuePairs : System.Collections.ArrayList
    {
        public HyperVVMDiskKeyValuePairs(GaldaLor.SnapManager.HyperVVMDisk disk)
        {
            bool bISCSIDisk = false;
            if (disk.VHD_VD_INFO != null && disk.VHD_VD_INFO.StorageType.Equals(GaldaLor.SnapManager.ResourceStorageType.NAS))
                bISCSIDisk = true;
            Add(new SnapMgrCoreClient.KeyValuePair("System Disk: ", disk.bHypervBootDisk.ToString()));
            Add(new SnapMgrCoreClient.KeyValuePair("Shared Disk: ", disk.bShared.ToString()));
            if (!bISCSIDisk)
            {
                Add(new SnapMgrCoreClient.KeyValuePair("Disk ID: ", disk.diskID.ToString()));
            }
            // The location row is picked by precedence: the NAS share first, then the CSV reparse
            // point, then a non-empty mount point. If none of these applies, no row is added.
            if (bISCSIDisk)
            {
                Add(new SnapMgrCoreClient.KeyValuePair("Share: ", disk.szMountPoint));
            }
            else
            if (disk.bCSVDisk)
            {
                Add(new SnapMgrCoreClient.KeyValuePair("Mount Point: ", disk.szCSVReparsePoint));
            }
            else
            if (!string.IsNullOrEmpty(disk.szMountPoint))
            {
                Add(new SnapMgrCoreClient.KeyValuePair("Mount Point: ", disk.szMountPoint));
            }
            if (!string.IsNullOrEmpty(disk.szVHDFullPath))
            {
                Add(new SnapMgrCoreClient.KeyValuePair("VHD Full Path: ", disk.szVHDFullPath));
            }
            // Storage rows need VHD_VD_INFO. Their values are passed through unchecked, so a row
            // may carry a null value.
            if(disk.VHD_VD_INFO != null)
            {
                Add(new SnapMgrCoreClient.KeyValuePair("Storage System Path: ", disk.VHD_VD_INFO.szFilerDiskPath));
                Add(new SnapMgrCoreClient.KeyValuePair("Storage System Name: ", disk.VHD_VD_INFO.szFilerName));
                if (!bISCSIDisk)
                {
                    Add(new SnapMgrCoreClient.KeyValuePair("Serial Number: ", disk.VHD_VD_INFO.szDiskSerialNum));
                    Add(new SnapMgrCoreClient.KeyValuePair("Volume Name: ", disk.VHD_VD_INFO.szVolumeName));
                }
            }
        }
    }
    
    /// <summary>
    /// Both constructor arguments are stored as given, nulls included; Property exposes the key.
    /// </summary>
    public class KeyValuePair
    {
        private string szKey;
        private string szValue;
        public string Property
        {
            get { return szKey; }
            set {szKey = value;}
        }
        public string Value
        {
            get { return szValue; }
            set { szValue = value; }
        }
        public KeyValuePair(string key, string value)
        {
            szKey = key;
            szValue = value;
        }
    }
    public class NestedRecords : System.Collections.ArrayList
    {
        public NestedRecords(System.Collections.Generic.List<GaldaLor.SnapManager.HyperVVMDisk> list)
        {
        
            // The list must be non-null; the foreach dereferences it.
            foreach (var disk in list)
            {
                // The CSV test comes first, so a CSV disk is titled by its reparse point even when
                // VHD_VD_INFO is set or marks it as pass-through.
                if (disk.bCSVDisk)
                {
                    Add(new NestedRecord("VHD Disk:  " + disk.szCSVReparsePoint, new HyperVVMDiskKeyValuePairs(disk)));
                }
                else if (disk.VHD_VD_INFO != null)
                {   GaldaLor.SnapManager.LogUtility.WriteLog("disk.VHD_VD_INFO!=null");
                    if (disk.VHD_VD_INFO.bHyperVPassthrough)
                    {
                        string name = string.Format("Pass through Disk Id:  {0}", disk.diskID.ToString());
                        GaldaLor.SnapManager.LogUtility.WriteLog(string.Format("disk.VHD_VD_INFO!=null and passthrough {0}",name));
                        Add(new NestedRecord(name, new HyperVVMDiskKeyValuePairs(disk)));
                    }
                    else
                    {
                        // With no VHD path, the title becomes just the "VHD Disk:  " prefix.
                        string name = string.IsNullOrEmpty(disk.szVHDFullPath) ? string.Empty : disk.szVHDFullPath;
                        GaldaLor.SnapManager.LogUtility.WriteLog(string.Format("disk.VHD_VD_INFO!=null and VHD = {0}",name));
                        Add(new NestedRecord("VHD Disk:  " + name, new HyperVVMDiskKeyValuePairs(disk)));                        
                    }
                }
                else
                {
                    // No record is added for this disk, so the record count can be lower than the
                    // disk count.
                    GaldaLor.SnapManager.LogUtility.WriteLog("disk.VHD_VD_INFO == null final else");                    
                }
            }
        }
        /// <summary>
        /// The result is cast back to NestedRecord, so an entry of any other type added through the
        /// base ArrayList throws InvalidCastException here.
        /// </summary>
        virtual public NestedRecord this[int index]
        {
            get { return (NestedRecord)(base[index]); }
        }
    }
    /// <summary>
    /// Pairs a display title with a child row list. The list reference is stored as given and is
    /// not copied.
    /// </summary>
    public class NestedRecord
    {
        private string fName;
        private System.Collections.ArrayList fChildList;
        public NestedRecord(string name, System.Collections.ArrayList childList)
        {
            fName = name;
            fChildList = childList;
        }
        public string Name
        {
            get { return fName; }
            set { fName = value; }
        }
        public System.Collections.ArrayList ChildList
        {
            get { return fChildList; }
            set { fChildList = value; }
        }
    }
}
