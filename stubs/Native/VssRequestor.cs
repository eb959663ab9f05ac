// Stands in for the VSS requestor server and the Hyper-V VSS writer, answering from the host model's VMs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Xml.Linq;

namespace SnapMgrAdaptor
{
    static unsafe class VssRequestor
    {
        const string HyperVWriterId = "{66841cd4-6ded-4f4b-8f17-fd23f8ddc3de}";
        const int COMPONENT_NOT_FOUND = unchecked((int)0xc1010102);
        const int COMP_NOT_BACKED_UP = unchecked((int)0xc101010d);
        const int WRITER_PARTIAL_FAILURE = unchecked((int)0xc1010124);

        // The requestor's message table, for the codes this stand-in returns.
        public static readonly Dictionary<int, string> Messages = new Dictionary<int, string>
        {
            { COMPONENT_NOT_FOUND, "No VSS component directly underneath this logical volume is found or it is not writable." },
            { COMP_NOT_BACKED_UP, "This component was not backed up during the specified snapshot." },
            { WRITER_PARTIAL_FAILURE, "Some VSS writer failed during backup." }
        };

        class Vm
        {
            public string Guid;
            public string Name;
            public string ConfigPath;
            public bool Running;
            public List<string> Vhds = new List<string>();

            public string ComponentPath { get { return "\\" + Guid; } }
            public string Caption { get { return (Running ? "Online\\" : "Backup Using Saved State\\") + Name; } }

            public List<string> Volumes
            {
                get { return new[] { ConfigPath }.Concat(Vhds).Select(Module1.VolumeOf).Distinct(StringComparer.OrdinalIgnoreCase).ToList(); }
            }
        }

        // The Hyper-V writer reports the VMs the WMI stand-in's host model holds now.
        static List<ManagementBaseObject> Query(string wql)
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"root\virtualization\v2", wql))
                return searcher.Get().Cast<ManagementBaseObject>().ToList();
        }

        static List<Vm> LoadVms()
        {
            List<ManagementBaseObject> settings = Query("select * from Msvm_VirtualSystemSettingData where VirtualSystemType = 'Microsoft:Hyper-V:System:Realized'");
            List<ManagementBaseObject> disks = Query("select * from Msvm_StorageAllocationSettingData where ResourceSubType = 'Microsoft:Hyper-V:Virtual Hard Disk'");
            return Query("select * from Msvm_ComputerSystem where Caption = 'Virtual Machine'").Select(o => new Vm
            {
                Guid = (string)o["Name"],
                Name = (string)o["ElementName"],
                Running = Convert.ToInt32(o["EnabledState"]) == 2,
                ConfigPath = settings.Where(v => string.Equals((string)v["VirtualSystemIdentifier"], (string)o["Name"], StringComparison.OrdinalIgnoreCase))
                    .Select(v => (string)v["ConfigurationDataRoot"]).FirstOrDefault(),
                Vhds = disks.Where(d => ((string)d["InstanceID"]).StartsWith("Microsoft:" + o["Name"] + "\\", StringComparison.OrdinalIgnoreCase))
                    .SelectMany(d => (string[])d["HostResource"] ?? new string[0]).ToList()
            }).Where(v => v.ConfigPath != null).ToList();
        }

        static Vm Find(List<Vm> vms, string componentPath)
        {
            return vms.FirstOrDefault(v => string.Equals(v.Guid, componentPath.TrimStart('\\'), StringComparison.OrdinalIgnoreCase));
        }

        static List<string> Selected(_VSS_WRITER_COMPONENTS* p)
        {
            List<string> list = new List<string>();
            for (uint i = 0; p != null && i < p->cComponents; i++)
            {
                if (string.Equals(new string(p->pComponents[i].pwszWriterId), HyperVWriterId, StringComparison.OrdinalIgnoreCase))
                    list.Add(new string(p->pComponents[i].pwszComponentPathName));
            }
            return list;
        }

        static void Progress(_IElsatraVSSRequestorEvents* sink, string text)
        {
            if (sink == null)
                return;
            char* p = Module1.Str(text);
            sink->OnVssRequesterOpProgress(p);
            Module1.CoTaskMemFree((ulong)p);
        }

        // The VM's configuration folder is taken recursively, its disks one by one.
        static _VSS_FILE_INFO_EX* Files(List<string> paths, string recursivePath)
        {
            _VSS_FILE_INFO_EX* p = Module1.CoNew<_VSS_FILE_INFO_EX>();
            p->cFiles = (uint)paths.Count;
            p->ppwszFilePaths = (char**)Module1.CoNew<IntPtr>(Math.Max(1, paths.Count));
            p->pbRecursive = Module1.CoNew<int>(Math.Max(1, paths.Count));
            for (int i = 0; i < paths.Count; i++)
            {
                p->ppwszFilePaths[i] = Module1.Str(paths[i]);
                p->pbRecursive[i] = paths[i] == recursivePath ? 1 : 0;
            }
            return p;
        }

        public static int GetOfflineBackupComponents(_VSS_WRITER_COMPONENTS** ppComponents)
        {
            List<Vm> offline = LoadVms().Where(v => !v.Running).ToList();
            _VSS_WRITER_COMPONENTS* p = Module1.CoNew<_VSS_WRITER_COMPONENTS>();
            p->cComponents = (uint)offline.Count;
            p->pComponents = Module1.CoNew<_VSS_WRITER_COMPONENT>(Math.Max(1, offline.Count));
            for (int i = 0; i < offline.Count; i++)
            {
                p->pComponents[i].pwszWriterId = Module1.Str(HyperVWriterId);
                p->pComponents[i].pwszComponentPathName = Module1.Str(offline[i].ComponentPath);
            }
            *ppComponents = p;
            return 0;
        }

        public static int GetComponentMetadata(_VSS_WRITER_COMPONENTS* pSelected, _VSS_COMPONENT_LIST_EX** ppComponents)
        {
            List<Vm> vms = LoadVms();
            List<string> selected = Selected(pSelected);
            List<Vm> found = selected.Select(c => Find(vms, c)).Where(v => v != null).ToList();
            _VSS_COMPONENT_LIST_EX* p = Module1.CoNew<_VSS_COMPONENT_LIST_EX>();
            p->cComponents = (uint)found.Count;
            p->pComponents = Module1.CoNew<_VSS_COMPONENT_EX>(Math.Max(1, found.Count));
            for (int i = 0; i < found.Count; i++)
            {
                _VSS_COMPONENT_EX* c = &p->pComponents[i];
                c->pwszName = Module1.Str(found[i].Guid);
                c->pwszLogicalPath = Module1.Str("");
                c->pwszCaption = Module1.Str(found[i].Caption);
                c->pwszFullPath = Module1.Str(found[i].ComponentPath);
                c->pwszWriterClassId = Module1.Str(HyperVWriterId);
                c->pFiles = Files(new[] { found[i].ConfigPath }.Concat(found[i].Vhds).ToList(), found[i].ConfigPath);
                c->pDatabaseFiles = Files(new List<string>(), null);
                c->pLogFiles = Files(new List<string>(), null);
                c->pAffectedVolumes = Module1.StrList(found[i].Volumes);
            }
            *ppComponents = p;
            return found.Count == selected.Count ? 0 : COMPONENT_NOT_FOUND;
        }

        public static int BackupComponents(_IElsatraVSSRequestorEvents* sink, _VSS_WRITER_COMPONENTS* pSelected,
            _VSS_VOLUME_LIST* pVolumes, _VSS_BACKUP_INFO** ppBackupInfo, _VSS_METADATA** ppMetadata,
            _VSS_SMB_SHARE_MAP** ppShareMap, char** ppwszOfflineFailed)
        {
            List<Vm> vms = LoadVms();
            List<string> selected = Selected(pSelected);
            if (!selected.Any(c => Find(vms, c) != null))
                return COMPONENT_NOT_FOUND;

            Progress(sink, "Gathering writer metadata...");
            string setId = Guid.NewGuid().ToString("B");
            List<string> volumes = new List<string>();
            for (uint i = 0; pVolumes != null && i < pVolumes->cVolumes; i++)
                volumes.Add(new string(pVolumes->ppwszVolumes[i]));

            _VSS_COMPONENT_LIST* list = Module1.CoNew<_VSS_COMPONENT_LIST>();
            list->cComponents = (uint)selected.Count;
            list->pComponents = Module1.CoNew<_VSS_COMPONENT>(Math.Max(1, selected.Count));
            XNamespace ns = "x-schema:#VssComponentMetadata";
            XElement writer = new XElement(ns + "WRITER_COMPONENTS", new XAttribute("writerId", HyperVWriterId.Trim('{', '}')));
            for (int i = 0; i < selected.Count; i++)
            {
                Vm vm = Find(vms, selected[i]);
                _VSS_COMPONENT* c = &list->pComponents[i];
                c->pwszName = Module1.Str(selected[i].TrimStart('\\'));
                c->pwszLogicalPath = Module1.Str("");
                c->pwszFullPath = Module1.Str(selected[i]);
                c->pwszWriterClassId = Module1.Str(HyperVWriterId);
                c->bBackupFailed = vm == null ? 1 : 0;
                c->pDatabaseFiles = Module1.StrList(new List<string>());
                c->pLogFiles = Module1.StrList(new List<string>());
                if (vm == null)
                {
                    c->pwszCaption = Module1.Str("");
                    c->pFiles = Module1.StrList(new List<string>());
                    c->pAffectedVolumes = Module1.StrList(new List<string>());
                    continue;
                }
                if (!vm.Running && sink != null)
                {
                    char* path = Module1.Str(vm.ComponentPath);
                    sink->OnVssRequesterOfflineBackup(path);
                    Module1.CoTaskMemFree((ulong)path);
                }
                c->pwszCaption = Module1.Str(vm.Caption);
                c->pFiles = Module1.StrList(new[] { vm.ConfigPath }.Concat(vm.Vhds).ToList());
                c->pAffectedVolumes = Module1.StrList(vm.Volumes);
                volumes.AddRange(vm.Volumes);
                writer.Add(new XElement(ns + "COMPONENT", new XAttribute("logicalPath", ""),
                    new XAttribute("componentName", vm.Guid), new XAttribute("componentType", "file"),
                    new XAttribute("backupSucceeded", "yes")));
            }
            volumes = volumes.Distinct(StringComparer.OrdinalIgnoreCase).ToList();

            Progress(sink, "Creating the snapshot set " + setId + "...");
            // No shadow copy is made in this stub: the set id, snapshot ids and device names are
            // only generated for the reply, whereas VSS creates a shadow copy of each volume.
            _VSS_BACKUP_INFO* info = Module1.CoNew<_VSS_BACKUP_INFO>();
            info->pwszSnapshotSetId = Module1.Str(setId);
            info->cSnapshots = (uint)volumes.Count;
            info->pSnapshots = Module1.CoNew<_VSS_SNAPSHOT>(Math.Max(1, volumes.Count));
            info->pComponents = list;
            for (int i = 0; i < volumes.Count; i++)
            {
                _VSS_SNAPSHOT* s = &info->pSnapshots[i];
                s->pwszVolumePath = Module1.Str(volumes[i]);
                s->pwszSnapshotId = Module1.Str(Guid.NewGuid().ToString("B"));
                // Device names count from 1 within each set here, while VSS numbers shadow copy
                // devices system-wide.
                s->pwszSnapshotDeviceObject = Module1.Str(@"\\?\GLOBALROOT\Device\HarddiskVolumeShadowCopy" + (i + 1));
                s->pwszRemoteSnapshotId = Module1.Str("");
                s->pwszHostSnapshotSetId = Module1.Str(setId);
                s->pwszRemoteSnapshotSetId = Module1.Str("");
            }

            _VSS_METADATA* meta = Module1.CoNew<_VSS_METADATA>();
            meta->pwszReqMetadata = Module1.Str(new XElement(ns + "BACKUP_COMPONENTS", new XAttribute("snapshotSetId", setId), writer).ToString());
            meta->cWriters = 1;
            meta->pWriters = Module1.CoNew<_VSS_WRITER_METADATA>();
            meta->pWriters->pwszWriterId = Module1.Str(HyperVWriterId);
            // The writer metadata here is a bare root element with only the writer id and name,
            // while a real writer's metadata document also describes its components and files.
            meta->pWriters->pwszWriterMetadata = Module1.Str(new XElement(XNamespace.Get("x-schema:#VssWriterMetadataInfo") + "WRITER_METADATA",
                new XAttribute("writerId", HyperVWriterId.Trim('{', '}')), new XAttribute("friendlyName", "Microsoft Hyper-V VSS Writer")).ToString());

            List<string> shares = volumes.Where(v => v.StartsWith(@"\\")).ToList();
            _VSS_SMB_SHARE_MAP* map = Module1.CoNew<_VSS_SMB_SHARE_MAP>();
            map->cShares = (uint)shares.Count;
            map->pShares = Module1.CoNew<_VSS_SHARE_INFO>(Math.Max(1, shares.Count));
            for (int i = 0; i < shares.Count; i++)
            {
                map->pShares[i].pwszResolvedShareRoot = Module1.Str(shares[i]);
                map->pShares[i].pwszUserShareRoot = Module1.Str(shares[i]);
            }

            Progress(sink, "Snapshot set " + setId + " created.");
            *ppBackupInfo = info;
            *ppMetadata = meta;
            *ppShareMap = map;
            *ppwszOfflineFailed = Module1.Str("");
            return selected.All(c => Find(vms, c) != null) ? 0 : WRITER_PARTIAL_FAILURE;
        }

        public static int RestoreComponents(_IElsatraVSSRequestorEvents* sink, _VSS_WRITER_COMPONENTS* pSelected,
            _VSS_METADATA* pMetadata, _VSS_BACKUP_INFO* pBackupInfo)
        {
            if (pMetadata == null || pBackupInfo == null || pBackupInfo->pComponents == null)
                return COMP_NOT_BACKED_UP;
            _VSS_COMPONENT_LIST* list = pBackupInfo->pComponents;
            // Nothing is written back in this stub: each selected component is only checked
            // against the backup info before progress is reported, whereas a VSS restore returns
            // the component's files.
            foreach (string component in Selected(pSelected))
            {
                bool backedUp = false;
                for (uint i = 0; i < list->cComponents; i++)
                {
                    _VSS_COMPONENT* c = &list->pComponents[i];
                    backedUp |= c->bBackupFailed == 0 && string.Equals(new string(c->pwszFullPath), component, StringComparison.OrdinalIgnoreCase);
                }
                if (!backedUp)
                    return COMP_NOT_BACKED_UP;
                Progress(sink, "Restoring component " + component + "...");
            }
            Progress(sink, "Restore of the selected components completed.");
            return 0;
        }
    }
}
