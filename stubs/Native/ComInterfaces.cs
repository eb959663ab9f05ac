// Stands in for the COM servers (snapshot, Hyper-V support, VSS requestor), their event sinks and connection points.
using System;
using System.Runtime.InteropServices;

namespace SnapMgrAdaptor
{
    public unsafe struct IConnectionPoint
    {
        public void* pSink;
        public uint dwCookie;

        /// <summary>
        /// Only one sink is held here, so a second Advise replaces the first and its cookie no
        /// longer unadvises; a COM connection point may hold several connections at once.
        /// </summary>
        public int Advise(void* sink, uint* pdwCookie)
        {
            pSink = sink;
            *pdwCookie = ++dwCookie;
            return 0;
        }

        public int Unadvise(uint cookie)
        {
            if (cookie != dwCookie || pSink == null)
                return unchecked((int)0x80040200); // CONNECT_E_NOCONNECTION
            pSink = null;
            return 0;
        }
    }

    public struct _ISnapShotEvents
    {
        public int reserved;
    }

    public struct _CLSSnapShotAdaptorEvents_SinkClass
    {
        public _ISnapShotEvents events;
    }

    // The sink holds GC handles of the managed callbacks it forwards to.
    public unsafe struct _IElsatraVSSRequestorEvents
    {
        public IntPtr hOpProgress;
        public IntPtr hOfflineBackup;

        public void OnVssRequesterOpProgress(char* pwszProgress)
        {
            Raise(hOpProgress, pwszProgress);
        }

        public void OnVssRequesterOfflineBackup(char* pwszComponentPath)
        {
            Raise(hOfflineBackup, pwszComponentPath);
        }

        static void Raise(IntPtr handle, char* text)
        {
            if (handle != IntPtr.Zero)
                ((Action<string>)GCHandle.FromIntPtr(handle).Target)(new string(text));
        }
    }

    public struct _CLSElsatraVSSRequestorAdaptorEvents_SinkClass
    {
        public _IElsatraVSSRequestorEvents events;
    }

    public unsafe struct ISnapShot
    {
        public IConnectionPoint cp;

        public int FindConnectionPoint(IConnectionPoint** ppCP)
        {
            fixed (IConnectionPoint* p = &cp)
                *ppCP = p;
            return 0;
        }

        /// <summary>
        /// Any interface is granted here with S_OK, as a new block from Module1.CoNew, whereas
        /// COM's QueryInterface returns an interface on the same object or E_NOINTERFACE.
        /// </summary>
        public int QueryInterface<T>(T** ppv) where T : unmanaged
        {
            *ppv = Module1.CoNew<T>();
            return 0;
        }
    }

    public struct ISnapShot2 { public int reserved; }
    public struct ISnapShot4 { public int reserved; }
    public struct ISnapShot5 { public int reserved; }
    public struct ISnapShot6 { public int reserved; }
    public struct ISnapShot7 { public int reserved; }
    public struct ISnapShot8 { public int reserved; }
    public struct IHyperVSupport { public int reserved; }

    public unsafe struct IElsatraVSSRequestor
    {
        public char* pwszServer;
        public IConnectionPoint cp;

        public int FindConnectionPoint(IConnectionPoint** ppCP)
        {
            fixed (IConnectionPoint* p = &cp)
                *ppCP = p;
            return 0;
        }

        public int GetOfflineBackupComponents(_VSS_WRITER_COMPONENTS** ppComponents)
        {
            return VssRequestor.GetOfflineBackupComponents(ppComponents);
        }

        public int GetComponentMetadata(_VSS_WRITER_COMPONENTS* pSelected, _VSS_COMPONENT_LIST_EX** ppComponents)
        {
            return VssRequestor.GetComponentMetadata(pSelected, ppComponents);
        }

        public int BackupComponents(_VSS_WRITER_COMPONENTS* pSelected, _VSS_VOLUME_LIST* pVolumes, uint options,
            _VSS_BACKUP_INFO** ppBackupInfo, _VSS_METADATA** ppMetadata, _VSS_SMB_SHARE_MAP** ppShareMap,
            char** ppwszOfflineFailed)
        {
            return VssRequestor.BackupComponents((_IElsatraVSSRequestorEvents*)cp.pSink, pSelected, pVolumes,
                ppBackupInfo, ppMetadata, ppShareMap, ppwszOfflineFailed);
        }

        public int RestoreComponents(_VSS_WRITER_COMPONENTS* pSelected, _VSS_VOLUME_LIST* pVolumes,
            _VSS_SMB_SHARE_MAP* pShareMap, char* pwszSnapshotName, int bRestore, int bGenerateNewSignature,
            _VSS_METADATA* pMetadata, _VSS_BACKUP_INFO* pBackupInfo, int bAlternateHost, _ALTERNATEPATH_LIST* pPaths)
        {
            return VssRequestor.RestoreComponents((_IElsatraVSSRequestorEvents*)cp.pSink, pSelected, pMetadata, pBackupInfo);
        }
    }
}
