/*
 * Lists the Hyper-V virtual machines on HostName through WMI, builds VirtualMachine records with
 * their virtual disks and, if asked, finds out where each path lies on storage through the storage
 * service's discovery. All three public entry points go through Enumerate and differ only in the
 * VM filter, whether snapshots count and whether footprints are looked up. ToVirtualMachine reads
 * the VM's settings and collects each distinct VHD path across the current settings, or across
 * every snapshot's settings. It then sets the VM's storage type from the footprints it gathered.
 * Each footprint lookup opens and disposes its own discovery proxy to HostName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using SnapDrive.Nsf.Interfaces;
using SnapDrive.Nsf.Interfaces.Virtualization;
using SnapDrive.Proxy;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Enumerates the virtual machines of a Hyper-V host and their disks through WMI, and the storage
    /// footprint of each disk and folder through the storage service's discovery.
    /// </summary>
    public class NextGenVMEnumerator : IVMEnumerator
    {
        public NextGenVMEnumerator(string host)
        {
            HostName = host;
        }

        public String HostName { get; set; }

        public List<HyperVVMInfoDetail> EnumerateVirtualMachinesWithStorageFootprint(Boolean bGetVMSnapshots)
        {
            return Enumerate(null, bGetVMSnapshots, true);
        }

        public List<HyperVVMInfoDetail> EnumerateVirtualMachinesWithoutStorageFootprint(Boolean bGetVMSnapshots)
        {
            return Enumerate(null, bGetVMSnapshots, false);
        }

        public List<HyperVVMInfoDetail> GetVMInformation(List<string> vms)
        {
            // A null list becomes an empty one, which matches no VM, so the result is empty; the
            // two methods above pass null, which means every VM.
            return Enumerate(vms ?? new List<string>(), false, true);
        }

        /// <summary>
        /// The host's virtual machines, or those of the given GUIDs; with bGetVMSnapshots the disks
        /// of the VMs' snapshots count too.
        /// </summary>
        private List<HyperVVMInfoDetail> Enumerate(List<string> vmGuids, bool bGetVMSnapshots, bool bStorageFootprint)
        {
            LogUtility.WriteLog("NextGenVMEnumerator: enumerating the virtual machines of host " + HostName);
            ManagementScope scope = new ManagementScope(WmiQueries._scope_virtualization(HostName));
            List<HyperVVMInfoDetail> details = new List<HyperVVMInfoDetail>();
            // Msvm_ComputerSystem also lists the host itself, and the Caption filter keeps only
            // the guests.
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, new ObjectQuery("select * from Msvm_ComputerSystem where Caption = 'Virtual Machine'")))
            {
                foreach (ManagementObject vm in searcher.Get())
                {
                    string guid = (string)vm["Name"];
                    // The WMI Name is compared with the requested GUIDs without regard to case.
                    if (vmGuids != null && !vmGuids.Any(g => String.Equals(g, guid, StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }
                    details.Add(new HyperVVMInfoDetail(ToVirtualMachine(vm, bGetVMSnapshots, bStorageFootprint)));
                }
            }
            return details;
        }

        private VirtualMachine ToVirtualMachine(ManagementObject vm, bool bGetVMSnapshots, bool bStorageFootprint)
        {
            VirtualMachine machine = new VirtualMachine();
            machine.Name = (string)vm["ElementName"];
            machine.Guid = (string)vm["Name"];
            machine.State = Convert.ToInt32(vm["EnabledState"]);
            // Owner is always this enumerator's host, and HighlyAvailable is always false here.
            machine.Owner = HostName;
            machine.HighlyAvailable = false;
            machine.VirtualDisks = new List<VirtualDisk>();
            List<SDStorageFootprint> footprints = new List<SDStorageFootprint>();

            ManagementObject settings = HyperVWMIHelper.GetVirtualMachineSettings(vm);
            machine.ConfigurationAttributes = new SDVirtualResourceLocation { Location = (string)settings["ConfigurationDataRoot"] };
            machine.SnapShotAttributes = new SDVirtualResourceLocation { Location = (string)settings["SnapshotDataRoot"] };
            // Only the configuration footprint goes into the list used to classify storage; the
            // snapshot location's footprint is stored but not counted.
            if (bStorageFootprint)
            {
                machine.ConfigurationAttributes.StorageFootPrint = GetStorageFootprint(machine.ConfigurationAttributes.Location);
                machine.SnapShotAttributes.StorageFootPrint = GetStorageFootprint(machine.SnapShotAttributes.Location);
                footprints.Add(machine.ConfigurationAttributes.StorageFootPrint);
            }

            // With snapshots, every settings object from FixUpUtilities is scanned; otherwise only
            // the current settings are. A null resource in a using statement is allowed and is not
            // disposed.
            using (ManagementObjectCollection allSettings = bGetVMSnapshots ? FixUpUtilities.GetSnapshotSettings(vm) : null)
            {
                IEnumerable<ManagementObject> settingsList = allSettings == null ? new[] { settings } : allSettings.Cast<ManagementObject>();
                foreach (ManagementObject setting in settingsList)
                {
                    // A null result from the helper counts as a settings object with no disks.
                    foreach (ManagementObject vhd in HyperVWMIHelper.GetVhdSettingsFromVirtualMachineSettings(setting) ?? new ManagementObject[0])
                    {
                        // The first HostResource entry is taken as the disk's file path.
                        string path = ((string[])vhd["HostResource"])[0];
                        // A disk shared by several snapshots is added once, matched by path
                        // without regard to case, and the first occurrence is kept.
                        if (machine.VirtualDisks.Any(d => String.Equals(d.VirtualDiskAttributes.FullPath.ResourceName, path, StringComparison.OrdinalIgnoreCase)))
                        {
                            continue;
                        }
                        VirtualDisk disk = new VirtualDisk();
                        disk.VirtualDiskAttributes = new VirtualDiskAttributes
                        {
                            FullPath = new SDStorageResource { ResourceType = ResourceType.FileSpec, ResourceName = path },
                            Location = MountPointOf(path),
                            Shared = (bool?)vhd["PersistentReservationsSupported"]
                        };
                        // The first disk added is marked as the boot disk, so boot disk follows
                        // the order WMI returns the settings and disks in.
                        disk.BootDisk = machine.VirtualDisks.Count == 0;
                        if (bStorageFootprint)
                        {
                            disk.StorageFootPrint = GetStorageFootprint(path);
                            footprints.Add(disk.StorageFootPrint);
                        }
                        machine.VirtualDisks.Add(disk);
                    }
                }
            }

            // NAS when every footprint lies on a share, SAN when every one lies on a LUN.
            List<ResourceType> kinds = footprints.Select(f => f == null ? ResourceType.FileSpec : f.HostResource.ResourceType).Distinct().ToList();
            // A null footprint counts as FileSpec. A share and a LUN give {SDSMBShare, SDLun},
            // which is Mixed; only LUNs give SAN; all null gives {FileSpec}, which is Unknown; no
            // footprints at all (no lookup) leaves Unknown. A null footprint next to a LUN still
            // gives Mixed.
            ResourceStorageType storageType = ResourceStorageType.Unknown;
            if (kinds.Count > 1)
            {
                storageType = ResourceStorageType.Mixed;
            }
            else if (kinds.Count == 1 && kinds[0] != ResourceType.FileSpec)
            {
                storageType = kinds[0] == ResourceType.SDSMBShare ? ResourceStorageType.NAS : ResourceStorageType.SAN;
            }
            machine.StorageType = (int)storageType;
            return machine;
        }

        /// <summary>
        /// The volume root ("E:\") or share ("\\server\share") holding the path.
        /// </summary>
        private static string MountPointOf(string path)
        {
            // "\\srv\share\vm\a.vhdx" splits into srv, share, vm, a.vhdx and gives "\\srv\share";
            // "\\srv" has one part and comes back unchanged; "E:\VMs\a.vhdx" gives "E:\"; "E:"
            // gives "E:\". Any other path gives its first three characters.
            if (String.IsNullOrEmpty(path))
            {
                return String.Empty;
            }
            if (path.StartsWith("\\\\"))
            {
                string[] parts = path.Substring(2).Split('\\');
                return parts.Length < 2 ? path : "\\\\" + parts[0] + "\\" + parts[1];
            }
            return path.Length < 3 ? path + "\\" : path.Substring(0, 3);
        }

        /// <summary>
        /// Where the path lies on storage, by the storage service's discovery; null when the path is
        /// on no storage system.
        /// </summary>
        private SDStorageFootprint GetStorageFootprint(string path)
        {
            if (String.IsNullOrEmpty(path))
            {
                return null;
            }
            SDDiscoveryFileSystemListInfoResponse response;
            // Discovery is asked only about the path's mount point, so every disk on one volume or
            // share gets the same footprint.
            using (SDDiscovery_v10Proxy sdDiscoveryProxy = SdProxyFactory.GetSdDiscoveryProxy(HostName, SDServiceProxy.URIConstant.portno()))
            {
                SDDiscoveryFileSystemListInfoRequest request = new SDDiscoveryFileSystemListInfoRequest();
                request.FileSystemNames = new string[] { MountPointOf(path) };
                response = sdDiscoveryProxy.SDDiscoveryFileSystemListInfo(request);
            }
            // A missing response, an empty file system list or no parents is logged and gives
            // null, which the classification in ToVirtualMachine counts as FileSpec.
            if (response == null || response.FileSystems == null || response.FileSystems.Length == 0 || response.FileSystems[0].parents == null)
            {
                LogUtility.WriteLog(eLogLevel.Error, "NextGenVMEnumerator: no storage footprint for " + path);
                return null;
            }

            // The identifier is "NTFS:system:volume" for a LUN and "system:/vol/volume" for a share.
            SDFileSystem fileSystem = response.FileSystems[0];
            // A share identifier "system:/vol/volume" splits into "system" and "/vol/volume"; a
            // LUN identifier "NTFS:system:volume" splits into "NTFS", "system" and "volume".
            string[] pathOnDevice = fileSystem.FileSystemIdentifier.Split(':');
            // Only the first parent is used, and its resource type alone decides whether this is a
            // share or a LUN.
            SDStorageResource parent = fileSystem.parents[0];
            SDStorageFootprint footprint = new SDStorageFootprint();
            DAPISecurityStyle style;
            if (parent.ResourceType == ResourceType.SDSMBShare)
            {
                footprint.HostResource = new SDCIFSShare { ResourceType = ResourceType.SDSMBShare, ResourceName = parent.ResourceName, VServer = pathOnDevice[0] };
                footprint.StorageSystemResource = new SDStorageSystemDirectory
                {
                    ResourceName = pathOnDevice[1],
                    Volume = new SDStorageSystemVolume { FullPath = pathOnDevice[1] }
                };
            }
            else
            {
                footprint.HostResource = new SDFilesystem
                {
                    ResourceType = ResourceType.SDLun,
                    ResourceName = parent.ResourceName,
                    DiskIsShared = false,
                    CSVDisk = fileSystem.bIsPathOnCSV,
                    HyperVPassthrough = false,
                    CSVReparsePoint = fileSystem.CSVReparsePointPath,
                    Mount = (fileSystem.MountPaths ?? new string[0]).ToList()
                };
                footprint.StorageSystemResource = new SDStorageSystemLUN
                {
                    StorageSystemId = new SDNetworkResourceId { Name = pathOnDevice[1] },
                    LunPath = "/vol/" + pathOnDevice[2],
                    Volume = new SDStorageSystemVolume { FullPath = "/vol/" + pathOnDevice[2], VolumeSecurityStyle = Enum.TryParse(pathOnDevice[0], true, out style) ? (int?)style : null }
                };
            }
            return footprint;
        }
    }
}
