// Stands in for the global functions of the adaptor's lost C++ half (clean-ups, COM, cluster, share, picker, licence keys).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SnapMgrAdaptor
{
    /// <summary>
    /// Allocates zeroed blocks in COM task memory for the adaptor's native structures, and frees
    /// each structure together with every string and array its pointers reach. COM setup, cluster
    /// and licence calls return fixed results, a share becomes a symbolic link, and a small dialog
    /// asks for a computer name. Each block built by CoNew, Str or StrList must be freed through
    /// the matching CleanUp, Release or CoTaskMemFree.
    /// </summary>
    public static unsafe class Module1
    {
        #region memory

        public static T* CoNew<T>(int count = 1) where T : unmanaged
        {
            int size = sizeof(T) * count;
            byte* p = (byte*)Marshal.AllocCoTaskMem(size);
            for (int i = 0; i < size; i++)
                p[i] = 0;
            return (T*)p;
        }

        public static char* Str(string s)
        {
            return s == null ? null : (char*)Marshal.StringToCoTaskMemUni(s);
        }

        public static _VSS_VOLUME_LIST* StrList(IList<string> list)
        {
            _VSS_VOLUME_LIST* p = CoNew<_VSS_VOLUME_LIST>();
            p->cVolumes = (uint)list.Count;
            p->ppwszVolumes = (char**)CoNew<IntPtr>(Math.Max(1, list.Count));
            for (int i = 0; i < list.Count; i++)
                p->ppwszVolumes[i] = Str(list[i]);
            return p;
        }

        static void Free(void* p)
        {
            if (p != null)
                Marshal.FreeCoTaskMem((IntPtr)p);
        }

        public static void CoTaskMemFree(ulong p)
        {
            Free((void*)p);
        }

        static void FreeStrings(char** pp, uint count)
        {
            if (pp == null)
                return;
            for (uint i = 0; i < count; i++)
                Free(pp[i]);
            Free(pp);
        }

        #endregion

        #region clean-ups: each frees the block it is given and all it points to

        public static void CleanUp(_VSS_VOLUME_LIST* p)
        {
            if (p == null)
                return;
            FreeStrings(p->ppwszVolumes, p->cVolumes);
            Free(p);
        }

        public static void CleanUp(_VSS_WRITER_COMPONENTS* p)
        {
            if (p == null)
                return;
            for (uint i = 0; i < p->cComponents; i++)
            {
                Free(p->pComponents[i].pwszWriterId);
                Free(p->pComponents[i].pwszComponentPathName);
            }
            Free(p->pComponents);
            Free(p);
        }

        public static void CleanUp(_VSS_METADATA* p)
        {
            if (p == null)
                return;
            Free(p->pwszReqMetadata);
            for (uint i = 0; i < p->cWriters; i++)
            {
                Free(p->pWriters[i].pwszWriterId);
                Free(p->pWriters[i].pwszWriterMetadata);
            }
            Free(p->pWriters);
            Free(p);
        }

        public static void CleanUp(_VSS_SMB_SHARE_MAP* p)
        {
            if (p == null)
                return;
            for (uint i = 0; i < p->cShares; i++)
            {
                Free(p->pShares[i].pwszResolvedShareRoot);
                Free(p->pShares[i].pwszUserShareRoot);
            }
            Free(p->pShares);
            Free(p);
        }

        public static void CleanUp(_ALTERNATEPATH_LIST* p)
        {
            if (p == null)
                return;
            for (uint i = 0; i < p->cPaths; i++)
            {
                Free(p->pPaths[i].pwszSourcePath);
                Free(p->pPaths[i].pwszSourceType);
                Free(p->pPaths[i].pwszDestinationPath);
                Free(p->pPaths[i].pwszDestinationType);
            }
            Free(p->pPaths);
            Free(p);
        }

        public static void CleanUp(_SNAPLIST3* p)
        {
            if (p == null)
                return;
            FreeStrings(p->ppwszSnapNames, p->cSnaps);
            Free(p);
        }

        public static void CleanUp(_SNAPSHOT_DRIVE_INPUT* p)
        {
            if (p == null)
                return;
            Free(p->pwszSnapshotName);
            CleanUp(p->pDrives);
            Free(p);
        }

        public static void CleanUp(_HYPERV_VM_INFO_DETAIL_2* p)
        {
            if (p == null)
                return;
            Free(p->pwszGuid);
            Free(p->pwszName);
            Free(p);
        }

        public static void CleanUp(_HYPERV_VM_INFO_DETAIL_ARRAY_2* p)
        {
            if (p == null)
                return;
            for (uint i = 0; i < p->cVMs; i++)
            {
                Free(p->pVMs[i].pwszGuid);
                Free(p->pVMs[i].pwszName);
            }
            Free(p->pVMs);
            Free(p);
        }

        public static void CleanUp(_HYPERV_VM_DISK_ARRAY_2* p)
        {
            if (p == null)
                return;
            CleanUpVirtualDiskInfo2(p->pDisks, (int)p->cDisks);
            Free(p);
        }

        public static void CleanUpVirtualDiskInfo(_VD_INFO* p, int count)
        {
            if (p == null)
                return;
            for (int i = 0; i < count; i++)
            {
                Free(p[i].pwszPath);
                Free(p[i].pwszParentPath);
            }
            Free(p);
        }

        public static void CleanUpVirtualDiskInfo2(_VD_INFO_2* p, int count)
        {
            if (p == null)
                return;
            for (int i = 0; i < count; i++)
            {
                Free(p[i].pwszPath);
                Free(p[i].pwszParentPath);
            }
            Free(p);
        }

        static void CleanUpComponent(_VSS_COMPONENT* c)
        {
            Free(c->pwszName);
            Free(c->pwszLogicalPath);
            Free(c->pwszCaption);
            Free(c->pwszFullPath);
            Free(c->pwszWriterClassId);
            CleanUp(c->pFiles);
            CleanUp(c->pDatabaseFiles);
            CleanUp(c->pLogFiles);
            CleanUp(c->pAffectedVolumes);
        }

        // _VSS_COMPONENT_LIST
        public static void dpk(_VSS_COMPONENT_LIST* p)
        {
            if (p == null)
                return;
            for (uint i = 0; i < p->cComponents; i++)
                CleanUpComponent(&p->pComponents[i]);
            Free(p->pComponents);
            Free(p);
        }

        // _VSS_BACKUP_INFO
        public static void dpl(_VSS_BACKUP_INFO* p)
        {
            if (p == null)
                return;
            Free(p->pwszSnapshotSetId);
            for (uint i = 0; i < p->cSnapshots; i++)
            {
                _VSS_SNAPSHOT* s = &p->pSnapshots[i];
                Free(s->pwszVolumePath);
                Free(s->pwszSnapshotId);
                Free(s->pwszSnapshotDeviceObject);
                Free(s->pwszRemoteSnapshotId);
                Free(s->pwszHostSnapshotSetId);
                Free(s->pwszRemoteSnapshotSetId);
            }
            Free(p->pSnapshots);
            dpk(p->pComponents);
            Free(p);
        }

        // _VSS_FILE_INFO_EX
        public static void dpm(_VSS_FILE_INFO_EX* p)
        {
            if (p == null)
                return;
            FreeStrings(p->ppwszFilePaths, p->cFiles);
            Free(p->pbRecursive);
            Free(p);
        }

        // _VSS_COMPONENT_LIST_EX
        public static void dpn(_VSS_COMPONENT_LIST_EX* p)
        {
            if (p == null)
                return;
            for (uint i = 0; i < p->cComponents; i++)
            {
                _VSS_COMPONENT_EX* c = &p->pComponents[i];
                Free(c->pwszName);
                Free(c->pwszLogicalPath);
                Free(c->pwszCaption);
                Free(c->pwszFullPath);
                Free(c->pwszWriterClassId);
                dpm(c->pFiles);
                dpm(c->pDatabaseFiles);
                dpm(c->pLogFiles);
                CleanUp(c->pAffectedVolumes);
            }
            Free(p->pComponents);
            Free(p);
        }

        #endregion

        #region COM

        // This host runs no DCOM: process security is accepted as set.
        public static int CoInitializeSecurity()
        {
            // Windows' CoInitializeSecurity takes the process's security settings as arguments and
            // applies them; this one takes none, sets nothing and always returns 0 (S_OK).
            return 0;
        }

        /// <summary>
        /// COM's CoCreateInstance activates a class on the named server; this one only allocates a
        /// zeroed block, copies the server name into it and returns 0.
        /// </summary>
        public static int CoCreateInstance(char* pwszServer, IElsatraVSSRequestor** ppv)
        {
            *ppv = CoNew<IElsatraVSSRequestor>();
            (*ppv)->pwszServer = Str(new string(pwszServer));
            return 0;
        }

        /// <summary>
        /// The server argument is ignored. The interface is zeroed memory and the call always
        /// returns 0, where COM would activate an object or return a failure HRESULT.
        /// </summary>
        public static int CoCreateInstance(char* pwszServer, ISnapShot** ppv)
        {
            *ppv = CoNew<ISnapShot>();
            return 0;
        }

        public static int CoCreateInstance(char* pwszServer, IHyperVSupport** ppv)
        {
            *ppv = CoNew<IHyperVSupport>();
            return 0;
        }

        // The message text of an HRESULT from the requestor's table, or null.
        public static string FormatMessage(int hr)
        {
            string text;
            return VssRequestor.Messages.TryGetValue(hr, out text) ? text : null;
        }

        public static void Release(void* p)
        {
            Free(p);
        }

        public static void Release(IElsatraVSSRequestor* p)
        {
            if (p != null)
                Free(p->pwszServer);
            Free(p);
        }

        public static _CLSElsatraVSSRequestorAdaptorEvents_SinkClass* CreateVSSRequestorEventsSink(
            Action<string> onOpProgress, Action<string> onOfflineBackup)
        {
            _CLSElsatraVSSRequestorAdaptorEvents_SinkClass* p = CoNew<_CLSElsatraVSSRequestorAdaptorEvents_SinkClass>();
            p->events.hOpProgress = GCHandle.ToIntPtr(GCHandle.Alloc(onOpProgress));
            p->events.hOfflineBackup = GCHandle.ToIntPtr(GCHandle.Alloc(onOfflineBackup));
            return p;
        }

        public static void Release(_CLSElsatraVSSRequestorAdaptorEvents_SinkClass* p)
        {
            if (p == null)
                return;
            GCHandle.FromIntPtr(p->events.hOpProgress).Free();
            GCHandle.FromIntPtr(p->events.hOfflineBackup).Free();
            Free(p);
        }

        #endregion

        #region cluster: this host is in no cluster

        public static int ClusterIsPathOnSharedVolume(char* pwszPath)
        {
            // Windows' ClusterIsPathOnSharedVolume returns TRUE for a path on a cluster shared
            // volume; this one always returns 0 (FALSE) and never reads the path.
            return 0;
        }

        // A drive path lies on its drive root, a UNC path on its share root; null for neither.
        public static string VolumeOf(string path)
        {
            string[] parts = path.Split('\\');
            if (path.StartsWith(@"\\") && parts.Length > 3)
                return string.Format(@"\\{0}\{1}\", parts[2], parts[3]);
            return path.Length > 1 && path[1] == ':' ? path.Substring(0, 2) + "\\" : null;
        }

        // Returns the volume root that holds the path, in COM task memory.
        public static int ClusterGetVolumePathName(char* pwszPath, char** ppwszVolume)
        {
            string root = pwszPath == null ? null : VolumeOf(new string(pwszPath));
            if (root == null)
                return unchecked((int)0x80070057); // E_INVALIDARG
            *ppwszVolume = Str(root);
            return 0;
        }

        #endregion

        #region system

        [DllImport("libc", SetLastError = true)]
        static extern int symlink(string target, string linkpath);

        [DllImport("libc")]
        static extern int readlink(string path, byte[] buffer, int size);

        [DllImport("libc")]
        static extern int unlink(string path);

        // Where a link points; null when the path is no link.
        static string ReadLink(string link)
        {
            byte[] buffer = new byte[4096];
            int length = readlink(link, buffer, buffer.Length);
            return length < 0 ? null : System.Text.Encoding.UTF8.GetString(buffer, 0, length);
        }

        // Links the path to the target; a link there that points elsewhere, or nowhere, is replaced.
        internal static bool Link(string target, string link)
        {
            string current = ReadLink(link);
            if (current == target)
                return true;
            if (current != null)
                unlink(link);
            return symlink(target, link) == 0;
        }

        // A share \\server\name is a link /server/name to the folder, which is where this host's
        // file APIs look for that UNC path. Returns a Win32 error code.
        public static int NetShareAdd(char* pwszServer, char* pwszShareName, char* pwszPath, char* pwszRemark)
        {
            // The Win32 NetShareAdd takes an info level and a buffer and creates an SMB share.
            // This one takes the fields directly and ignores the remark. On Unix it links
            // /server/name to the folder; on Windows it returns 0 without creating anything.
            string path = new string(pwszPath);
            if (!Directory.Exists(path))
                return 3; // ERROR_PATH_NOT_FOUND
            string dir = Path.DirectorySeparatorChar + new string(pwszServer);
            string link = Path.Combine(dir, new string(pwszShareName));
            string current = ReadLink(link);
            if (Directory.Exists(link) && (current == null || current == Path.GetFullPath(path)))
                return 2118; // NERR_DuplicateShare
            if (Path.DirectorySeparatorChar == '\\')
                return 0;
            Directory.CreateDirectory(dir);
            return Link(Path.GetFullPath(path), link) ? 0 : 5; // ERROR_ACCESS_DENIED
        }

        // A plain prompt for a computer name stands in for the directory's computer picker.
        public static string PickComputer(IntPtr hwndOwner)
        {
            using (Form form = new Form())
            using (TextBox name = new TextBox())
            using (Button ok = new Button())
            using (Button cancel = new Button())
            {
                form.Text = "Select Computer";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.ClientSize = new System.Drawing.Size(300, 70);
                name.SetBounds(10, 10, 280, 20);
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.SetBounds(130, 40, 75, 23);
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.SetBounds(215, 40, 75, 23);
                form.Controls.AddRange(new Control[] { name, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                Control owner = Control.FromHandle(hwndOwner);
                DialogResult result = owner == null ? form.ShowDialog() : form.ShowDialog(owner);
                return result == DialogResult.OK && name.Text.Trim().Length > 0 ? name.Text.Trim() : null;
            }
        }

        // Licence keys: no key decodes as licensed here. Status 0 is "not licensed".
        public static int DecodeLicenseKey(char* pwszKey, char* pwszProduct, int* pStatus)
        {
            *pStatus = 0;
            return 0;
        }

        #endregion
    }
}
