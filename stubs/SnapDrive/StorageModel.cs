// Stand-in for the storage systems the storage service commands: a small model from StorageModel.xml, its changes saved in the stand-in data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SnapDrive.Nsf.Interfaces;

namespace SnapDrive.Proxy
{
    internal class StorageModel
    {
        private const int NoSettings = -2;
        private static readonly object Gate = new object();
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private XElement topology;
        private XElement state;
        private bool changed;

        private static string Folder
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("SNAPMANAGER_STUB_DATA");
                if (String.IsNullOrEmpty(dir))
                {
                    dir = Path.Combine(Path.GetDirectoryName(typeof(StorageModel).Assembly.Location), "stubdata");
                }
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        private static string StateFile
        {
            get { return Path.Combine(Folder, "StorageState.xml"); }
        }

        // Loads the model, runs one request on it and saves what the request changed.
        public static T Run<T>(Func<StorageModel, T> request)
        {
            // Each call reloads StorageModel.xml and the saved state, runs one request and writes
            // back any change before returning, all under one process-wide lock. State therefore
            // lasts between processes only through the data folder, and nothing is kept on a
            // storage system.
            lock (Gate)
            {
                StorageModel model = new StorageModel();
                string shipped = Path.Combine(Path.GetDirectoryName(typeof(StorageModel).Assembly.Location), "StorageModel.xml");
                model.topology = XElement.Load(shipped);
                model.state = File.Exists(StateFile) ? XElement.Load(StateFile) : model.topology.Element("State");
                T result = request(model);
                if (model.changed)
                {
                    string temp = StateFile + ".tmp";
                    model.state.Save(temp);
                    File.Copy(temp, StateFile, true);
                    File.Delete(temp);
                }
                return result;
            }
        }

        // The service answers on this machine only (an empty host name means this machine).
        public static void CheckHost(string host)
        {
            string name = (host ?? "").Trim().ToLowerInvariant();
            string self = Environment.MachineName.ToLowerInvariant();
            // Any host other than this machine is refused with the exception WCF raises when
            // nothing answers at an endpoint, whereas the service can be reached on other hosts.
            if (name != "" && name != "." && name != "localhost" && name != self && !name.StartsWith(self + "."))
            {
                throw new System.ServiceModel.EndpointNotFoundException(String.Format("No storage service listens on host {0}.", host));
            }
        }

        private static string A(XElement e, string name)
        {
            XAttribute a = e.Attribute(name);
            return a == null ? "" : a.Value;
        }

        private static bool Eq(string a, string b)
        {
            return String.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        private static SDMessage Ok(string text)
        {
            return new SDMessage { SDError = (int)SDAPIErrors.SDError_ERR_NONE, Message = text };
        }

        private static SDMessage Fail(SDAPIErrors error, string format, params object[] args)
        {
            return new SDMessage { SDError = (int)error, Message = String.Format(format, args) };
        }

        private static string SystemOf(XElement volume)
        {
            return A(volume.Parent, "name");
        }

        private static string Id(XElement volume)
        {
            return SystemOf(volume) + ":" + A(volume, "name");
        }

        private IEnumerable<XElement> Volumes
        {
            get { return topology.Elements("StorageSystem").Elements("Volume"); }
        }

        private XElement Volume(string system, string volume)
        {
            return Volumes.FirstOrDefault(v => Eq(SystemOf(v), system) && Eq(A(v, "name"), volume));
        }

        private static bool UnderShare(string name, string share)
        {
            string n = "\\" + name.TrimStart('\\');
            string s = "\\" + share.TrimStart('\\').TrimEnd('\\');
            return Eq(n, s) || n.StartsWith(s + "\\", StringComparison.OrdinalIgnoreCase);
        }

        // Finds the storage volume that holds a host path, volume GUID, share path, LUN path or volume name;
        // item is the LUN or share matched, or null when the name was the volume itself.
        private XElement Resolve(string name, out XElement item)
        {
            item = null;
            if (String.IsNullOrEmpty(name))
            {
                return null;
            }
            string n = name.Trim();
            string path = n.EndsWith(":") ? n + "\\" : n;
            foreach (XElement volume in Volumes)
            {
                foreach (XElement lun in volume.Elements("Lun"))
                {
                    if (Eq(n.TrimEnd('\\'), A(lun, "volumeGuid").TrimEnd('\\'))
                        || path.StartsWith(A(lun, "mount"), StringComparison.OrdinalIgnoreCase)
                        || Eq(n, A(lun, "path")) || Eq(n, SystemOf(volume) + ":" + A(lun, "path")))
                    {
                        item = lun;
                        return volume;
                    }
                }
                foreach (XElement share in volume.Elements("Share"))
                {
                    if (!n.StartsWith("\\\\?") && n.StartsWith("\\") && UnderShare(n, A(share, "path")))
                    {
                        item = share;
                        return volume;
                    }
                }
                string v = A(volume, "name");
                string s = SystemOf(volume);
                if (Eq(n, v) || Eq(n, "/vol/" + v) || Eq(n, s + ":" + v) || Eq(n, s + ":/vol/" + v))
                {
                    return volume;
                }
            }
            return null;
        }

        private XElement Resolve(string name)
        {
            XElement item;
            return Resolve(name, out item);
        }

        // The volume a locator names, by storage system and volume or else by its access point.
        private XElement Resolve(SnapshotLocator locator)
        {
            if (!String.IsNullOrEmpty(locator.StorageSystemName) && !String.IsNullOrEmpty(locator.StorageVolumeName))
            {
                return Volume(locator.StorageSystemName, locator.StorageVolumeName);
            }
            return locator.AccessPoint == null ? null : Resolve(locator.AccessPoint.ResourceName);
        }

        private IEnumerable<XElement> Snapshots(XElement volume)
        {
            return state.Elements("Snapshot").Where(s => Eq(A(s, "system"), SystemOf(volume)) && Eq(A(s, "volume"), A(volume, "name")));
        }

        private XElement Snapshot(XElement volume, string name)
        {
            return volume == null ? null : Snapshots(volume).FirstOrDefault(s => Eq(A(s, "name"), name));
        }

        private XElement AddSnapshot(XElement volume, string name, DateTime created, string label)
        {
            int id = state.Elements("Snapshot").Select(s => Int32.Parse(A(s, "id"))).DefaultIfEmpty(0).Max() + 1;
            XElement snap = new XElement("Snapshot",
                new XAttribute("system", SystemOf(volume)), new XAttribute("volume", A(volume, "name")),
                new XAttribute("name", name), new XAttribute("id", id), new XAttribute("uuid", Guid.NewGuid().ToString()),
                new XAttribute("created", created.ToString("o")), new XAttribute("label", label));
            state.Add(snap);
            changed = true;
            return snap;
        }

        private static SnapshotLocator Locator(XElement snap, SDStorageResource accessPoint)
        {
            return new SnapshotLocator
            {
                SnapshotName = A(snap, "name"),
                StorageSystemName = A(snap, "system"),
                StorageVolumeName = A(snap, "volume"),
                VersionUuid = A(snap, "uuid"),
                AccessPoint = accessPoint
            };
        }

        private static SDStorageSnapshot Described(XElement snap, SDStorageResource accessPoint)
        {
            DateTime created = DateTime.Parse(A(snap, "created"), null, System.Globalization.DateTimeStyles.RoundtripKind);
            return new SDStorageSnapshot
            {
                Snapshot = Locator(snap, accessPoint),
                CreationTime = (ulong)(created.ToUniversalTime() - Epoch).TotalSeconds,
                SnapshotUniqueId = A(snap, "id"),
                Message = Ok("")
            };
        }

        public SDSnapshotCreateResponse Create(SDSnapshotCreateRequest request)
        {
            SDSnapshotCreateResponse response = new SDSnapshotCreateResponse { SnapshotsCreated = new List<SnapshotLocator>() };
            SnapshotCreateParams p = request.SnapshotCreateParams;
            if (p == null || String.IsNullOrEmpty(p.SnapshotName) || p.StorageResources == null || p.StorageResources.Length == 0)
            {
                response.Message = Fail(SDAPIErrors.SDError_FAILURE, "A snapshot name and at least one storage resource are required.");
                return response;
            }
            List<XElement> volumes = new List<XElement>();
            foreach (SDStorageResource resource in p.StorageResources)
            {
                XElement volume = Resolve(resource.ResourceName);
                if (volume == null)
                {
                    response.Message = Fail(SDAPIErrors.SDError_FAILURE, "The resource {0} does not lie on any storage system.", resource.ResourceName);
                    return response;
                }
                if (Snapshot(volume, p.SnapshotName) != null)
                {
                    response.Message = Fail(SDAPIErrors.SDError_FAILURE, "Snapshot {0} already exists on volume {1}.", p.SnapshotName, Id(volume));
                    return response;
                }
                volumes.Add(volume);
            }
            DateTime now = DateTime.UtcNow;
            for (int i = 0; i < volumes.Count; i++)
            {
                XElement snap = Snapshot(volumes[i], p.SnapshotName) ?? AddSnapshot(volumes[i], p.SnapshotName, now, "");
                response.SnapshotsCreated.Add(Locator(snap, p.StorageResources[i]));
            }
            response.Message = Ok(String.Format("Snapshot {0} created on {1} volume(s).", p.SnapshotName, volumes.Distinct().Count()));
            return response;
        }

        public SDSnapshotsDeleteResponse Delete(SDSnapshotsDeleteRequest request)
        {
            List<SnapshotDeleteResult> results = new List<SnapshotDeleteResult>();
            foreach (SnapshotDeleteParam p in request.inParams ?? new SnapshotDeleteParam[0])
            {
                SnapshotDeleteResult result = new SnapshotDeleteResult { Snapshot = p.SnapshotLocator };
                XElement volume = Resolve(p.SnapshotLocator);
                XElement snap = Snapshot(volume, p.SnapshotLocator.SnapshotName);
                if (snap == null)
                {
                    result.Message = Fail(SDAPIErrors.SDError_FAILURE_BACKUP_NOT_PRESENT, "Snapshot {0} does not exist on {1}.",
                        p.SnapshotLocator.SnapshotName, volume == null ? "any storage volume" : Id(volume));
                }
                else
                {
                    result.Snapshot = Locator(snap, p.SnapshotLocator.AccessPoint);
                    snap.Remove();
                    changed = true;
                    result.Message = Ok("");
                }
                results.Add(result);
            }
            return new SDSnapshotsDeleteResponse { deleteResults = results.ToArray() };
        }

        public SDSnapshotsRenameResponse Rename(SDSnapshotsRenameRequest request)
        {
            List<SnapshotRenameResult> results = new List<SnapshotRenameResult>();
            foreach (SnapshotRenameParams p in request.inParams ?? new SnapshotRenameParams[0])
            {
                SnapshotRenameResult result = new SnapshotRenameResult { Snapshot = p.OldSnapshot };
                XElement volume = Resolve(p.OldSnapshot);
                XElement snap = Snapshot(volume, p.OldSnapshot.SnapshotName);
                if (snap == null)
                {
                    result.Message = Fail(SDAPIErrors.SDError_FAILURE, "Snapshot {0} does not exist.", p.OldSnapshot.SnapshotName);
                }
                else if (String.IsNullOrEmpty(p.NewSnapshotName) || Snapshot(volume, p.NewSnapshotName) != null)
                {
                    result.Message = Fail(SDAPIErrors.SDError_FAILURE, "Snapshot {0} on {1} cannot be renamed to '{2}'.", A(snap, "name"), Id(volume), p.NewSnapshotName);
                }
                else
                {
                    snap.SetAttributeValue("name", p.NewSnapshotName);
                    changed = true;
                    result.Snapshot = Locator(snap, p.OldSnapshot.AccessPoint);
                    result.Message = Ok("");
                }
                results.Add(result);
                if (request.bAbortOnError && result.Message.SDError != 0)
                {
                    break;
                }
            }
            return new SDSnapshotsRenameResponse { renameResults = results.ToArray() };
        }

        public SDSnapshotSetAttributesResponse SetAttributes(SDSnapshotSetAttributesRequest request)
        {
            List<SDSnapshotSetAttributesResult> results = new List<SDSnapshotSetAttributesResult>();
            foreach (SnapshotLocator locator in request.Snapshots ?? new SnapshotLocator[0])
            {
                SDSnapshotSetAttributesResult result = new SDSnapshotSetAttributesResult { Snapshot = locator };
                XElement snap = Snapshot(Resolve(locator), locator.SnapshotName);
                if (snap == null || (!String.IsNullOrEmpty(locator.VersionUuid) && !Eq(locator.VersionUuid, A(snap, "uuid"))))
                {
                    result.Message = Fail(SDAPIErrors.SDError_FAILURE, "Snapshot {0} does not exist.", locator.SnapshotName);
                }
                else
                {
                    snap.SetAttributeValue("label", request.Label ?? "");
                    changed = true;
                    result.Snapshot = Locator(snap, locator.AccessPoint);
                    result.Message = Ok("");
                }
                results.Add(result);
            }
            int failed = results.Count(r => r.Message.SDError != 0);
            return new SDSnapshotSetAttributesResponse
            {
                setSnapshotAttributesResults = results.ToArray(),
                Message = failed == 0 ? Ok(String.Format("Label '{0}' set on {1} snapshot(s).", request.Label, results.Count))
                    : Fail(SDAPIErrors.SDError_FAILURE, "{0} of {1} snapshot(s) were not labelled.", failed, results.Count)
            };
        }

        public SDDiscoverySnapshotListInfoResponse ListSnapshots(SDDiscoverySnapshotListInfoRequest request)
        {
            SDStorageResource resource = request.StorageResource;
            XElement volume = resource == null ? null : Resolve(resource.ResourceName);
            if (volume == null)
            {
                return new SDDiscoverySnapshotListInfoResponse
                {
                    Message = Fail(SDAPIErrors.SDError_FAILURE, "The resource {0} does not lie on any storage system.", resource == null ? null : resource.ResourceName)
                };
            }
            return new SDDiscoverySnapshotListInfoResponse
            {
                Message = Ok(""),
                Snapshots = Snapshots(volume).OrderBy(s => A(s, "created")).Select(s => Described(s, resource)).ToArray()
            };
        }

        public SDDiscoverSnapshotsResponse DiscoverSnapshots(SDDiscoverSnapshotsRequest request)
        {
            if (request.Snapshots == null || request.Snapshots.Length == 0)
            {
                return new SDDiscoverSnapshotsResponse { Message = Fail(SDAPIErrors.SDError_FAILURE, "Invallid snpahsot enumeration request: no snapshot named.") };
            }
            List<SDStorageSnapshot> found = new List<SDStorageSnapshot>();
            foreach (SnapshotLocator locator in request.Snapshots)
            {
                XElement snap = Snapshot(Resolve(locator), locator.SnapshotName);
                if (snap != null)
                {
                    found.Add(Described(snap, locator.AccessPoint));
                }
            }
            return new SDDiscoverSnapshotsResponse
            {
                Snapshots = found.ToArray(),
                Message = found.Count > 0 ? Ok("") : Fail(SDAPIErrors.SDError_FAILURE, "None of the {0} snapshot(s) named exists.", request.Snapshots.Length)
            };
        }

        public SDDiscoveryFileSystemListInfoResponse ListFileSystems(SDDiscoveryFileSystemListInfoRequest request)
        {
            List<SDFileSystem> found = new List<SDFileSystem>();
            List<string> missing = new List<string>();
            foreach (string name in request.FileSystemNames ?? new string[0])
            {
                XElement item;
                XElement volume = Resolve(name, out item);
                if (item == null)
                {
                    missing.Add(name);
                    continue;
                }
                bool share = item.Name == "Share";
                if (!share)
                {
                    Mount(volume, item, name);
                }
                // Clustered and bIsPathOnCSV are always false here, so callers never see a
                // clustered or CSV file system from this stub.
                found.Add(new SDFileSystem
                {
                    FileSystemIdentifier = share ? SystemOf(volume) + ":/vol/" + A(volume, "name") : "NTFS:" + SystemOf(volume) + ":" + A(volume, "name"),
                    MountPaths = new string[] { A(item, share ? "path" : "mount") },
                    Clustered = false,
                    bIsPathOnCSV = false,
                    bIsPathOnCSVSpecified = true,
                    parents = new SDStorageResource[]
                    {
                        new SDStorageResource { ResourceType = share ? ResourceType.SDSMBShare : ResourceType.SDLun, ResourceName = A(item, share ? "path" : "volumeGuid") }
                    }
                });
            }
            SDMessage message = Ok("");
            if (missing.Count > 0)
            {
                message = Fail(found.Count > 0 ? SDAPIErrors.SDError_WARN_PARTIAL_SUCCESS : SDAPIErrors.SDError_FAILURE,
                    "Not on storage: {0}", String.Join(", ", missing.ToArray()));
            }
            return new SDDiscoveryFileSystemListInfoResponse { Message = message, FileSystems = found.ToArray() };
        }

        // The LUN's files are kept in the data folder and its drive (E:\) is a link E: to them in the
        // working folder, where file streams under MONO_IOMAP take E:\x\y to be. Directory calls take
        // E:\x as one name there, so the path's first folder x gets a link E:\x to its place as well.
        private static void Mount(XElement volume, XElement lun, string path)
        {
            string drive = A(lun, "mount").TrimEnd('\\');
            if (!path.StartsWith(drive + "\\", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            string files = Path.Combine(Folder, "luns", SystemOf(volume), A(volume, "name"), Path.GetFileName(A(lun, "path")));
            string top = path.Substring(drive.Length + 1).Split('\\')[0];
            Directory.CreateDirectory(Path.Combine(files, top));
            SnapMgrAdaptor.Module1.Link(files, drive);
            if (top != "")
            {
                SnapMgrAdaptor.Module1.Link(Path.Combine(files, top), drive + "\\" + top);
            }
        }

        public SDGetActiveStoragesResponse ActiveStorages(SDGetActiveStoragesRequest request)
        {
            List<SDStorageObjectGraph> graphs = new List<SDStorageObjectGraph>();
            foreach (XElement volume in Volumes)
            {
                if (request.StorageSystems != null && request.StorageSystems.Count > 0 && !request.StorageSystems.Any(s => Eq(s, SystemOf(volume))))
                {
                    continue;
                }
                foreach (XElement share in volume.Elements("Share"))
                {
                    graphs.Add(new SDStorageObjectGraph { HostResource = new SDStorageResource { ResourceType = ResourceType.SDSMBShare, ResourceName = A(share, "path") } });
                }
                foreach (XElement lun in request.ExcludeSAN ? new XElement[0] : volume.Elements("Lun"))
                {
                    graphs.Add(new SDStorageObjectGraph { HostResource = new SDStorageResource { ResourceType = ResourceType.SDLun, ResourceName = A(lun, "mount") } });
                }
            }
            return new SDGetActiveStoragesResponse { Result = Ok(""), StorageObjectGraphs = graphs.ToArray() };
        }

        private IEnumerable<XElement> Mirrors(string end, string volumeId)
        {
            return state.Elements("Mirror").Where(m => Eq(A(m, end), volumeId));
        }

        private static StorageVolume Location(string volumeId)
        {
            string[] parts = volumeId.Split(':');
            return new StorageVolume { StorageSystemName = parts[0], StorageVolumeName = parts[1] };
        }

        public SDSnapmirrorGetStatusResponse MirrorStatus(SDSnapmirrorGetStatusRequest request)
        {
            List<StorageSystemVolumeSnapMirrorStatus> list = new List<StorageSystemVolumeSnapMirrorStatus>();
            List<string> unknown = new List<string>();
            foreach (StorageVolume v in request.StorageVolumes ?? new StorageVolume[0])
            {
                XElement volume = Volume(v.StorageSystemName, v.StorageVolumeName);
                if (volume == null)
                {
                    unknown.Add(v.StorageSystemName + ":" + v.StorageVolumeName);
                    continue;
                }
                List<XElement> mirrors = Mirrors("source", Id(volume)).Concat(Mirrors("destination", Id(volume))).ToList();
                list.Add(new StorageSystemVolumeSnapMirrorStatus
                {
                    StorageVolume = v,
                    bSnapMirrorOn = mirrors.Count > 0,
                    Message = Ok(""),
                    SnapMirrorRelationshipStatus = mirrors.Select(m => new SnapMirrorRelationshipStatus
                    {
                        SnapMirrorRelationship = new SnapMirrorRelationship { SourceStorageLocation = Location(A(m, "source")), DestinationStorageLocation = Location(A(m, "destination")) },
                        SnapMirrorStatus = (SnapMirrorStatus)Enum.Parse(typeof(SnapMirrorStatus), A(m, "status"), true),
                        SnapMirrorRelationshipType = A(m, "type")
                    }).ToArray()
                });
            }
            return new SDSnapmirrorGetStatusResponse
            {
                StorageVolumeSnapMirrorStatus = list.ToArray(),
                Message = unknown.Count == 0 ? Ok("") : Fail(SDAPIErrors.SDError_FAILURE, "Unknown storage volume(s): {0}", String.Join(", ", unknown.ToArray()))
            };
        }

        // A data protection mirror copies every snapshot of the source; a vault copies the one snapshot named.
        public SDSnapmirrorUpdateResponse MirrorUpdate(SDSnapmirrorUpdateRequest request)
        {
            XElement source = request.SDStorageResource == null ? null : Resolve(request.SDStorageResource.ResourceName);
            if (request.SnapMirrorRelationships != null && request.SnapMirrorRelationships.Length > 0 && request.SnapMirrorRelationships[0].SourceStorageLocation != null)
            {
                StorageVolume location = request.SnapMirrorRelationships[0].SourceStorageLocation;
                source = Volume(location.StorageSystemName, location.StorageVolumeName);
            }
            if (source == null)
            {
                return new SDSnapmirrorUpdateResponse { Message = Fail(SDAPIErrors.SDError_FAILURE, "The source of the update is not a storage volume.") };
            }
            bool vault = !String.IsNullOrEmpty(request.SourceSnapshotName);
            List<XElement> mirrors = Mirrors("source", Id(source)).Where(m => Eq(A(m, "type"), vault ? "vault" : "data_protection")).ToList();
            if (mirrors.Count == 0)
            {
                return new SDSnapmirrorUpdateResponse
                {
                    Message = Fail(SDAPIErrors.SDError_FAILURE, "Volume {0} has no {1} relationship.", Id(source), vault ? "vault" : "SnapMirror")
                };
            }
            XElement named = vault ? Snapshot(source, request.SourceSnapshotName) : null;
            if (vault && named == null)
            {
                return new SDSnapmirrorUpdateResponse { Message = Fail(SDAPIErrors.SDError_FAILURE, "Snapshot {0} does not exist on {1}.", request.SourceSnapshotName, Id(source)) };
            }
            int copied = 0;
            foreach (XElement mirror in mirrors)
            {
                StorageVolume dest = Location(A(mirror, "destination"));
                XElement destination = Volume(dest.StorageSystemName, dest.StorageVolumeName);
                if (!vault)
                {
                    Snapshots(destination).ToList().ForEach(s => s.Remove());
                }
                foreach (XElement snap in vault ? new XElement[] { named } : Snapshots(source).ToArray())
                {
                    string name = vault && !String.IsNullOrEmpty(request.DestinationSnapshotName) ? request.DestinationSnapshotName : A(snap, "name");
                    if (Snapshot(destination, name) == null)
                    {
                        AddSnapshot(destination, name, DateTime.Parse(A(snap, "created"), null, System.Globalization.DateTimeStyles.RoundtripKind), A(snap, "label"));
                        copied++;
                    }
                }
                mirror.SetAttributeValue("lastTransfer", DateTime.UtcNow.ToString("o"));
                mirror.SetAttributeValue("status", SnapMirrorStatus.Idle.ToString());
                changed = true;
            }
            return new SDSnapmirrorUpdateResponse { Message = Ok(String.Format("{0} snapshot(s) transferred from {1}.", copied, Id(source))) };
        }

        public SDIsServiceLicensedOnStorageSystemResponse IsLicensed(SDIsServiceLicensedOnStorageSystemRequest request)
        {
            string system = request.StorageSystemIdentity == null ? null : request.StorageSystemIdentity.StorageSystemName;
            if (!topology.Elements("StorageSystem").Any(s => Eq(A(s, "name"), system)))
            {
                return new SDIsServiceLicensedOnStorageSystemResponse { Message = Fail(SDAPIErrors.SDError_FAILURE, "Unknown storage system {0}.", system) };
            }
            // IsServiceLicensed is always false here, whatever service is named, whereas the
            // service reports the license the storage system actually holds.
            return new SDIsServiceLicensedOnStorageSystemResponse
            {
                IsServiceLicensed = false,
                Message = Ok(String.Format("Service {0} is not licensed on storage system {1}.", request.ServiceName, system))
            };
        }

        public SDAdminSendAutosupportResponse SendAutosupport(SDAdminSendAutosupportRequest request)
        {
            AutosupportMessage m = request.AutosupportMessage ?? new AutosupportMessage();
            if (!topology.Elements("StorageSystem").Any(s => Eq(A(s, "name"), request.StorageSystemName)))
            {
                return new SDAdminSendAutosupportResponse { Message = Fail(SDAPIErrors.SDError_FAILURE, "Unknown storage system {0}.", request.StorageSystemName) };
            }
            // The message is only appended as one tab-separated line to autosupport.log in the
            // data folder. Nothing is sent to the storage system, as the service would do.
            File.AppendAllText(Path.Combine(Folder, "autosupport.log"), String.Format("{0:o}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}{9}",
                DateTime.UtcNow, request.StorageSystemName, m.EventSource, m.EventID, m.Category, m.LogLevel, m.MessageGenerated, m.AppVersion, m.EventDesc, Environment.NewLine));
            return new SDAdminSendAutosupportResponse { Message = Ok(String.Format("AutoSupport message sent to {0}.", request.StorageSystemName)) };
        }

        private static SDConfigurationSettingResult Setting(XElement c, SDMessage result)
        {
            return new SDConfigurationSettingResult
            {
                Result = result,
                StorageConnectionSetting = new SDConfigurationStorageConnectionSetting
                {
                    Name = A(c, "name"),
                    UserName = A(c, "user"),
                    Password = A(c, "password"),
                    Protocol = (ConnectProtocol)Enum.Parse(typeof(ConnectProtocol), A(c, "protocol")),
                    Port = UInt16.Parse(A(c, "port")),
                    EncryptionType = Int32.Parse(A(c, "encryption")),
                    DefaultSetting = Boolean.Parse(A(c, "default"))
                }
            };
        }

        private XElement Connection(string name)
        {
            return state.Elements("Connection").FirstOrDefault(c => Eq(A(c, "name"), name));
        }

        public SDGetStorageConnectionResponse GetConnections(SDGetStorageConnectionRequest request)
        {
            List<XElement> all = state.Elements("Connection").ToList();
            if (all.Count == 0)
            {
                return new SDGetStorageConnectionResponse { Result = Fail((SDAPIErrors)NoSettings, "No storage connection settings are saved."), SettingsRetrieved = new SDConfigurationSettingResult[0] };
            }
            return new SDGetStorageConnectionResponse { Result = Ok(""), SettingsRetrieved = all.Select(c => Setting(c, Ok(""))).ToArray() };
        }

        public SDSetStorageConnectionResponse SetConnections(SDSetStorageConnectionRequest request)
        {
            List<SDConfigurationSettingResult> results = new List<SDConfigurationSettingResult>();
            foreach (SDConfigurationStorageConnectionSetting s in request.SettingsToSave ?? new SDConfigurationStorageConnectionSetting[0])
            {
                if (String.IsNullOrEmpty(s.Name))
                {
                    results.Add(new SDConfigurationSettingResult { StorageConnectionSetting = s, Result = Fail(SDAPIErrors.SDError_FAILURE, "A storage connection needs a name.") });
                    continue;
                }
                XElement c = Connection(s.Name);
                if (c == null)
                {
                    c = new XElement("Connection");
                    state.Add(c);
                }
                c.ReplaceAttributes(new XAttribute("name", s.Name), new XAttribute("user", s.UserName ?? ""), new XAttribute("password", s.Password ?? ""),
                    new XAttribute("protocol", s.Protocol), new XAttribute("port", s.Port), new XAttribute("encryption", s.EncryptionType),
                    new XAttribute("default", s.DefaultSetting));
                changed = true;
                results.Add(Setting(c, Ok("")));
            }
            int failed = results.Count(r => r.Result.SDError != 0);
            return new SDSetStorageConnectionResponse
            {
                SettingsSaved = results.ToArray(),
                Result = failed == 0 ? Ok("") : Fail(SDAPIErrors.SDError_FAILURE, "{0} of {1} setting(s) were not saved.", failed, results.Count)
            };
        }

        public SDRemoveStorageConnectionResponse RemoveConnections(SDRemoveStorageConnectionRequest request)
        {
            List<SDConfigurationSettingResult> results = new List<SDConfigurationSettingResult>();
            IEnumerable<string> names = request.removeAllSettings ? state.Elements("Connection").Select(c => A(c, "name")).ToList()
                : (request.settingsToRemove ?? new SDConfigurationStorageConnectionSetting[0]).Select(s => s.Name);
            foreach (string name in names)
            {
                XElement c = Connection(name);
                if (c == null)
                {
                    results.Add(new SDConfigurationSettingResult
                    {
                        StorageConnectionSetting = new SDConfigurationStorageConnectionSetting { Name = name },
                        Result = Fail(SDAPIErrors.SDError_FAILURE, "No storage connection named {0}.", name)
                    });
                    continue;
                }
                results.Add(Setting(c, Ok("")));
                c.Remove();
                changed = true;
            }
            return new SDRemoveStorageConnectionResponse { Result = Ok(""), SettingsRemoved = results.ToArray() };
        }
    }
}
