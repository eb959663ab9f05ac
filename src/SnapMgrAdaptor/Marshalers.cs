/*
 * Converts between the managed VSS records and the native structures the requestor reads and
 * writes. Readers walk a count and its array in the native structure and build new managed lists,
 * returning null for a null top-level pointer. Writers allocate the structure and its array, then
 * fill each slot with native strings and nested lists. Nested data goes through the static
 * VSSVolumeListMarshler.Read and Write and VSSSnapshotInfoMarshler.Write, which work on raw
 * pointers, so one parent structure holds every block written beneath it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using GaldaLor.SnapManager;

namespace SnapMgrAdaptor
{
    // The halves the marshalers in Module1.cs lack. Native blocks are made in COM task memory and
    // released by each marshaler's CleanUpNativeData. Where no managed type reads the native data,
    // the pointer passes through as a boxed IntPtr, as VDInfoMarshaler does on the way in.

    #region SnapshotAdapters
    public partial class EnumSnapShotMarshaller
    {
        public virtual Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            // A null native pointer becomes null; any other pointer is returned boxed, so the
            // caller receives the native address, not a converted object.
            return pNativeData == IntPtr.Zero ? null : (Object)pNativeData;
        }
    }

    public partial class EnumSnapShot3Marshaller
    {
        public virtual Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            return pNativeData == IntPtr.Zero ? null : (Object)pNativeData;
        }
    }

    public partial class Snapsvc_stats2Marshaller
    {
        public virtual Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            return pNativeData == IntPtr.Zero ? null : (Object)pNativeData;
        }
    }

    public partial class CreateSnapShotMarshaller
    {
        public virtual IntPtr MarshalManagedToNative(Object managedObj)
        {
            if (managedObj == null)
                return IntPtr.Zero;
            // The managed object must already be a boxed IntPtr; any other type makes the unboxing
            // cast throw InvalidCastException.
            return (IntPtr)managedObj;
        }
    }
    #endregion

    #region VirtualDiskAdatpters
    public partial class VDInfo2Marshaler
    {
        public virtual Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            return pNativeData == IntPtr.Zero ? null : (Object)pNativeData;
        }
    }

    public partial class VDInfoMarshaler
    {
        public virtual Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            return pNativeData == IntPtr.Zero ? null : (Object)pNativeData;
        }
    }

    public partial class HyperVSystemDetailsMarshaler
    {
        public virtual Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            return pNativeData == IntPtr.Zero ? null : (Object)pNativeData;
        }
    }

    public partial class HyperVVMInfoDetailMarshaler
    {
        public virtual Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            return pNativeData == IntPtr.Zero ? null : (Object)pNativeData;
        }
    }

    public partial class HyperVVMDiskMarshaller
    {
        public virtual Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            return pNativeData == IntPtr.Zero ? null : (Object)pNativeData;
        }
    }
    #endregion

    #region VSSAdapter
    public partial class VSSVolumeListMarshler
    {
        public virtual unsafe IntPtr MarshalManagedToNative(Object managedObj)
        {
            // A null list gives IntPtr.Zero here, even though Write itself never returns null.
            return managedObj == null ? IntPtr.Zero : (IntPtr)Write((List<string>)managedObj);
        }

        /// <summary>
        /// Serves both top-level volume lists and the file and volume lists nested in each
        /// component, so a missing managed list still produces an empty native list with a count of
        /// 0.
        /// </summary>
        internal static unsafe _VSS_VOLUME_LIST* Write(List<string> list)
        {
            if (list == null)
                list = new List<string>();
            _VSS_VOLUME_LIST* p = Module1.CoNew<_VSS_VOLUME_LIST>();
            p->cVolumes = (uint)list.Count;
            // At least one slot is requested even for an empty list while cVolumes stays 0, so
            // readers never touch it. For example, 3 volumes give cVolumes 3 and three string
            // slots, and 0 volumes give cVolumes 0 and one unused slot.
            p->ppwszVolumes = (char**)Module1.CoNew<IntPtr>(Math.Max(1, list.Count));
            for (int i = 0; i < list.Count; i++)
                p->ppwszVolumes[i] = StringMarshaler.ManagedToNativeComString(list[i]);
            return p;
        }

        /// <summary>
        /// A null pointer reads as an empty list, not null, so component file and volume lists are
        /// never null after reading.
        /// </summary>
        internal static unsafe List<string> Read(_VSS_VOLUME_LIST* p)
        {
            List<string> list = new List<string>();
            // The null test sits in the loop condition, so p is never dereferenced when it is
            // null.
            for (uint i = 0; p != null && i < p->cVolumes; i++)
                list.Add(StringMarshaler.NativeToManagedString(p->ppwszVolumes[i]));
            return list;
        }
    }

    public partial class VSSWriterComponentsMarshler
    {
        public virtual unsafe Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            if (pNativeData == IntPtr.Zero)
                return null;
            _VSS_WRITER_COMPONENTS* p = (_VSS_WRITER_COMPONENTS*)pNativeData.ToPointer();
            List<VssWriterComponentInfo> list = new List<VssWriterComponentInfo>();
            // Each entry keeps only the writer id and component path name, in native array order.
            for (uint i = 0; i < p->cComponents; i++)
            {
                VssWriterComponentInfo info = new VssWriterComponentInfo();
                info.sWriterId = StringMarshaler.NativeToManagedString(p->pComponents[i].pwszWriterId);
                info.sComponentPathName = StringMarshaler.NativeToManagedString(p->pComponents[i].pwszComponentPathName);
                list.Add(info);
            }
            return list;
        }

        /// <summary>
        /// A null list gives IntPtr.Zero, so the native call gets a null pointer rather than an
        /// empty component list.
        /// </summary>
        public virtual unsafe IntPtr MarshalManagedToNative(Object managedObj)
        {
            if (managedObj == null)
                return IntPtr.Zero;
            List<VssWriterComponentInfo> list = (List<VssWriterComponentInfo>)managedObj;
            _VSS_WRITER_COMPONENTS* p = Module1.CoNew<_VSS_WRITER_COMPONENTS>();
            p->cComponents = (uint)list.Count;
            p->pComponents = Module1.CoNew<_VSS_WRITER_COMPONENT>(Math.Max(1, list.Count));
            for (int i = 0; i < list.Count; i++)
            {
                p->pComponents[i].pwszWriterId = StringMarshaler.ManagedToNativeComString(list[i].sWriterId);
                p->pComponents[i].pwszComponentPathName = StringMarshaler.ManagedToNativeComString(list[i].sComponentPathName);
            }
            return (IntPtr)p;
        }
    }

    public partial class VSSComponentInfoMarshler
    {
        public virtual unsafe Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            if (pNativeData == IntPtr.Zero)
                return null;
            _VSS_COMPONENT_LIST* p = (_VSS_COMPONENT_LIST*)pNativeData.ToPointer();
            List<VssComponentInfo> list = new List<VssComponentInfo>();
            for (uint i = 0; i < p->cComponents; i++)
            {
                // Takes the address of the array slot so the fields are read in place.
                _VSS_COMPONENT* c = &p->pComponents[i];
                VssComponentInfo info = new VssComponentInfo();
                info.sName = StringMarshaler.NativeToManagedString(c->pwszName);
                info.sLogicalPath = StringMarshaler.NativeToManagedString(c->pwszLogicalPath);
                info.sCaption = StringMarshaler.NativeToManagedString(c->pwszCaption);
                info.sFullPath = StringMarshaler.NativeToManagedString(c->pwszFullPath);
                info.sWriterClassId = StringMarshaler.NativeToManagedString(c->pwszWriterClassId);
                info.bBackupFailed = c->bBackupFailed != 0;
                // All four nested lists go through VSSVolumeListMarshler.Read, so a null nested
                // pointer becomes an empty list.
                info.FilesList = VSSVolumeListMarshler.Read(c->pFiles);
                info.DatabaseFilesList = VSSVolumeListMarshler.Read(c->pDatabaseFiles);
                info.LogFilesList = VSSVolumeListMarshler.Read(c->pLogFiles);
                info.AffectedVolumesList = VSSVolumeListMarshler.Read(c->pAffectedVolumes);
                list.Add(info);
            }
            return list;
        }

        public virtual unsafe IntPtr MarshalManagedToNative(Object managedObj)
        {
            if (managedObj == null)
                return IntPtr.Zero;
            List<VssComponentInfo> list = (List<VssComponentInfo>)managedObj;
            _VSS_COMPONENT_LIST* p = Module1.CoNew<_VSS_COMPONENT_LIST>();
            p->cComponents = (uint)list.Count;
            // For example, two components give cComponents 2 and a two-slot array, with each slot
            // pointing to five strings and four nested lists.
            p->pComponents = Module1.CoNew<_VSS_COMPONENT>(Math.Max(1, list.Count));
            for (int i = 0; i < list.Count; i++)
            {
                _VSS_COMPONENT* c = &p->pComponents[i];
                c->pwszName = StringMarshaler.ManagedToNativeComString(list[i].sName);
                c->pwszLogicalPath = StringMarshaler.ManagedToNativeComString(list[i].sLogicalPath);
                c->pwszCaption = StringMarshaler.ManagedToNativeComString(list[i].sCaption);
                c->pwszFullPath = StringMarshaler.ManagedToNativeComString(list[i].sFullPath);
                c->pwszWriterClassId = StringMarshaler.ManagedToNativeComString(list[i].sWriterClassId);
                c->bBackupFailed = list[i].bBackupFailed ? 1 : 0;
                // Write turns a null managed list into an empty native list, so every nested
                // pointer in a written component is set to a newly made list.
                c->pFiles = VSSVolumeListMarshler.Write(list[i].FilesList);
                c->pDatabaseFiles = VSSVolumeListMarshler.Write(list[i].DatabaseFilesList);
                c->pLogFiles = VSSVolumeListMarshler.Write(list[i].LogFilesList);
                c->pAffectedVolumes = VSSVolumeListMarshler.Write(list[i].AffectedVolumesList);
            }
            return (IntPtr)p;
        }
    }

    /// <summary>
    /// One snapshot entry; entries live in the array of a _VSS_BACKUP_INFO, which frees them.
    /// </summary>
    public partial class VSSSnapshotInfoMarshler
    {
        public virtual unsafe Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            if (pNativeData == IntPtr.Zero)
                return null;
            // Reads one _VSS_SNAPSHOT at the given address; VSSBackupInfoMarshler points this at
            // slots inside its own snapshot array.
            _VSS_SNAPSHOT* s = (_VSS_SNAPSHOT*)pNativeData.ToPointer();
            VssSnapshotInfo info = new VssSnapshotInfo();
            info.sVolumePath = StringMarshaler.NativeToManagedString(s->pwszVolumePath);
            info.sSnapshotId = StringMarshaler.NativeToManagedString(s->pwszSnapshotId);
            info.sSnapshotDeviceObj = StringMarshaler.NativeToManagedString(s->pwszSnapshotDeviceObject);
            info.sRemote_snapshot_id = StringMarshaler.NativeToManagedString(s->pwszRemoteSnapshotId);
            info.sHost_snapshot_set_id = StringMarshaler.NativeToManagedString(s->pwszHostSnapshotSetId);
            info.sRemote_snapshot_set_id = StringMarshaler.NativeToManagedString(s->pwszRemoteSnapshotSetId);
            return info;
        }

        /// <summary>
        /// A standalone snapshot gets its own block, unlike Write, which fills a slot allocated
        /// elsewhere.
        /// </summary>
        public virtual unsafe IntPtr MarshalManagedToNative(Object managedObj)
        {
            if (managedObj == null)
                return IntPtr.Zero;
            _VSS_SNAPSHOT* s = Module1.CoNew<_VSS_SNAPSHOT>();
            Write((VssSnapshotInfo)managedObj, s);
            return (IntPtr)s;
        }

        /// <summary>
        /// Fills an existing snapshot in place and allocates only its six strings, so it can write
        /// directly into an element of a backup info's snapshot array.
        /// </summary>
        internal static unsafe void Write(VssSnapshotInfo info, _VSS_SNAPSHOT* s)
        {
            s->pwszVolumePath = StringMarshaler.ManagedToNativeComString(info.sVolumePath);
            s->pwszSnapshotId = StringMarshaler.ManagedToNativeComString(info.sSnapshotId);
            s->pwszSnapshotDeviceObject = StringMarshaler.ManagedToNativeComString(info.sSnapshotDeviceObj);
            s->pwszRemoteSnapshotId = StringMarshaler.ManagedToNativeComString(info.sRemote_snapshot_id);
            s->pwszHostSnapshotSetId = StringMarshaler.ManagedToNativeComString(info.sHost_snapshot_set_id);
            s->pwszRemoteSnapshotSetId = StringMarshaler.ManagedToNativeComString(info.sRemote_snapshot_set_id);
        }
    }

    public partial class VSSBackupInfoMarshler
    {
        public virtual unsafe Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            if (pNativeData == IntPtr.Zero)
                return null;
            _VSS_BACKUP_INFO* p = (_VSS_BACKUP_INFO*)pNativeData.ToPointer();
            VssBackupInfo info = new VssBackupInfo();
            info.sSnapshotSetId = StringMarshaler.NativeToManagedString(p->pwszSnapshotSetId);
            info.VolumeSnapshotsList = new List<VssSnapshotInfo>();
            // Each snapshot is read from the address of its array element, with cSnapshots
            // bounding the walk; cSnapshots 2 reads pSnapshots[0] and pSnapshots[1].
            for (uint i = 0; i < p->cSnapshots; i++)
                info.VolumeSnapshotsList.Add((VssSnapshotInfo)VSSSnapshotInfoMarshler.GetInstance(null).MarshalNativeToManaged((IntPtr)(&p->pSnapshots[i])));
            // A null component pointer makes the component marshaler return null, which is
            // replaced by an empty list, so BackedUpComponentsList is never null.
            info.BackedUpComponentsList = (List<VssComponentInfo>)VSSComponentInfoMarshler.GetInstance(null).MarshalNativeToManaged((IntPtr)p->pComponents)
                ?? new List<VssComponentInfo>();
            return info;
        }

        public virtual unsafe IntPtr MarshalManagedToNative(Object managedObj)
        {
            if (managedObj == null)
                return IntPtr.Zero;
            VssBackupInfo info = (VssBackupInfo)managedObj;
            // A null snapshot list is written as a count of 0.
            List<VssSnapshotInfo> snapshots = info.VolumeSnapshotsList ?? new List<VssSnapshotInfo>();
            _VSS_BACKUP_INFO* p = Module1.CoNew<_VSS_BACKUP_INFO>();
            p->pwszSnapshotSetId = StringMarshaler.ManagedToNativeComString(info.sSnapshotSetId);
            p->cSnapshots = (uint)snapshots.Count;
            // At least one slot is requested, as with the other arrays, and each snapshot is then
            // written straight into its slot rather than as a separate block.
            p->pSnapshots = Module1.CoNew<_VSS_SNAPSHOT>(Math.Max(1, snapshots.Count));
            for (int i = 0; i < snapshots.Count; i++)
                VSSSnapshotInfoMarshler.Write(snapshots[i], &p->pSnapshots[i]);
            // A missing component list is sent as an empty list, so pComponents always receives a
            // written component list.
            p->pComponents = (_VSS_COMPONENT_LIST*)VSSComponentInfoMarshler.GetInstance(null)
                .MarshalManagedToNative(info.BackedUpComponentsList ?? new List<VssComponentInfo>()).ToPointer();
            return (IntPtr)p;
        }
    }

    public partial class AlternatePathListMarshaler
    {
        public virtual unsafe IntPtr MarshalManagedToNative(Object managedObj)
        {
            if (managedObj == null)
                return IntPtr.Zero;
            List<AlternatePath> list = (List<AlternatePath>)managedObj;
            _ALTERNATEPATH_LIST* p = Module1.CoNew<_ALTERNATEPATH_LIST>();
            p->cPaths = (uint)list.Count;
            p->pPaths = Module1.CoNew<_ALTERNATEPATH>(Math.Max(1, list.Count));
            for (int i = 0; i < list.Count; i++)
            {
                // A missing source or destination is replaced by a default Smpath, so its path and
                // type are read from that object instead of from null.
                Smpath source = list[i].SourcePath ?? new Smpath();
                Smpath destination = list[i].DestinationPath ?? new Smpath();
                p->pPaths[i].pwszSourcePath = StringMarshaler.ManagedToNativeComString(source.Path);
                p->pPaths[i].pwszSourceType = StringMarshaler.ManagedToNativeComString(source.Type);
                p->pPaths[i].pwszDestinationPath = StringMarshaler.ManagedToNativeComString(destination.Path);
                p->pPaths[i].pwszDestinationType = StringMarshaler.ManagedToNativeComString(destination.Type);
            }
            return (IntPtr)p;
        }
    }

    public partial class VSSMetadataMarshler
    {
        public virtual unsafe Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            if (pNativeData == IntPtr.Zero)
                return null;
            _VSS_METADATA* p = (_VSS_METADATA*)pNativeData.ToPointer();
            VssMetadata metadata = new VssMetadata();
            // The requestor metadata string is read first, then one entry per writer in native
            // array order.
            metadata.sReqMetadata = StringMarshaler.NativeToManagedString(p->pwszReqMetadata);
            metadata.writerMetadataList = new List<VssWriterMetadata>();
            for (uint i = 0; i < p->cWriters; i++)
            {
                VssWriterMetadata writer = new VssWriterMetadata();
                writer.sWriterId = StringMarshaler.NativeToManagedString(p->pWriters[i].pwszWriterId);
                writer.sWriterMetadata = StringMarshaler.NativeToManagedString(p->pWriters[i].pwszWriterMetadata);
                metadata.writerMetadataList.Add(writer);
            }
            return metadata;
        }

        public virtual unsafe IntPtr MarshalManagedToNative(Object managedObj)
        {
            if (managedObj == null)
                return IntPtr.Zero;
            VssMetadata metadata = (VssMetadata)managedObj;
            // A null writer list is written as a count of 0.
            List<VssWriterMetadata> writers = metadata.writerMetadataList ?? new List<VssWriterMetadata>();
            _VSS_METADATA* p = Module1.CoNew<_VSS_METADATA>();
            p->pwszReqMetadata = StringMarshaler.ManagedToNativeComString(metadata.sReqMetadata);
            p->cWriters = (uint)writers.Count;
            p->pWriters = Module1.CoNew<_VSS_WRITER_METADATA>(Math.Max(1, writers.Count));
            for (int i = 0; i < writers.Count; i++)
            {
                p->pWriters[i].pwszWriterId = StringMarshaler.ManagedToNativeComString(writers[i].sWriterId);
                p->pWriters[i].pwszWriterMetadata = StringMarshaler.ManagedToNativeComString(writers[i].sWriterMetadata);
            }
            return (IntPtr)p;
        }
    }

    public partial class VSSShareInfoMarshler
    {
        public virtual unsafe Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            if (pNativeData == IntPtr.Zero)
                return null;
            _VSS_SMB_SHARE_MAP* p = (_VSS_SMB_SHARE_MAP*)pNativeData.ToPointer();
            VssBackupShareMap map = new VssBackupShareMap();
            map.ShareInfoList = new List<ShareInfo>();
            for (uint i = 0; i < p->cShares; i++)
            {
                ShareInfo share = new ShareInfo();
                // Each share pairs its resolved root with its user share root, both read from the
                // same array entry.
                share.ResolvedShareRoot = StringMarshaler.NativeToManagedString(p->pShares[i].pwszResolvedShareRoot);
                share.UserShareRoot = StringMarshaler.NativeToManagedString(p->pShares[i].pwszUserShareRoot);
                map.ShareInfoList.Add(share);
            }
            return map;
        }
    }

    public partial class VSSComponentInfoExMarshler
    {
        public virtual unsafe Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            if (pNativeData == IntPtr.Zero)
                return null;
            _VSS_COMPONENT_LIST_EX* p = (_VSS_COMPONENT_LIST_EX*)pNativeData.ToPointer();
            // One file-list marshaler instance serves all three file lists of every component.
            ICustomMarshaler files = VSSFileInfoExMarshler.GetInstance(null);
            List<VssComponentInfoEx> list = new List<VssComponentInfoEx>();
            for (uint i = 0; i < p->cComponents; i++)
            {
                _VSS_COMPONENT_EX* c = &p->pComponents[i];
                VssComponentInfoEx info = new VssComponentInfoEx();
                info.sName = StringMarshaler.NativeToManagedString(c->pwszName);
                info.sLogicalPath = StringMarshaler.NativeToManagedString(c->pwszLogicalPath);
                info.sCaption = StringMarshaler.NativeToManagedString(c->pwszCaption);
                info.sFullPath = StringMarshaler.NativeToManagedString(c->pwszFullPath);
                info.sWriterClassId = StringMarshaler.NativeToManagedString(c->pwszWriterClassId);
                info.bBackupFailed = c->bBackupFailed != 0;
                // Unlike the plain component reader, file lists here carry a recursive flag per
                // path, and a null file-list pointer becomes an empty list; affected volumes still
                // use the plain string reader.
                info.FilesList = (List<VssFileInfoEx>)files.MarshalNativeToManaged((IntPtr)c->pFiles) ?? new List<VssFileInfoEx>();
                info.DatabaseFilesList = (List<VssFileInfoEx>)files.MarshalNativeToManaged((IntPtr)c->pDatabaseFiles) ?? new List<VssFileInfoEx>();
                info.LogFilesList = (List<VssFileInfoEx>)files.MarshalNativeToManaged((IntPtr)c->pLogFiles) ?? new List<VssFileInfoEx>();
                info.AffectedVolumesList = VSSVolumeListMarshler.Read(c->pAffectedVolumes);
                list.Add(info);
            }
            return list;
        }

        // Component metadata only comes from the requestor, never goes to it.
        public virtual IntPtr MarshalManagedToNative(Object managedObj)
        {
            return (IntPtr)0;
        }
    }

    public partial class VSSFileInfoExMarshler
    {
        public virtual unsafe Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            if (pNativeData == IntPtr.Zero)
                return null;
            // Paths and recursive flags are parallel arrays sharing cFiles, so entry i pairs
            // ppwszFilePaths[i] with pbRecursive[i], and any nonzero flag reads as recursive.
            _VSS_FILE_INFO_EX* p = (_VSS_FILE_INFO_EX*)pNativeData.ToPointer();
            List<VssFileInfoEx> list = new List<VssFileInfoEx>();
            for (uint i = 0; i < p->cFiles; i++)
            {
                VssFileInfoEx file = new VssFileInfoEx();
                file.filePath = StringMarshaler.NativeToManagedString(p->ppwszFilePaths[i]);
                file.isRecursive = p->pbRecursive[i] != 0;
                list.Add(file);
            }
            return list;
        }

        // File lists only come from the requestor, never go to it.
        public virtual IntPtr MarshalManagedToNative(Object managedObj)
        {
            return (IntPtr)0;
        }
    }
    #endregion
}
