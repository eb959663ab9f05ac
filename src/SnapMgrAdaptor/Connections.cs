using System;
using System.Runtime.InteropServices;
using GaldaLor.SnapManager;

namespace SnapMgrAdaptor
{
    /// <summary>
    /// Raised when the requestor backs a component up offline (saved state); the argument is the
    /// component path.
    /// </summary>
    public delegate void OnVssRequesterOfflineBackup(string componentPath);

    /// <summary>
    /// Raised with each progress line of a requestor operation.
    /// </summary>
    public delegate void OnVssRequesterOpProgress(string progress);

    public interface IElsatraVSSRequestorEvents
    {
        void RaiseVssRequesterOpProgressEvent(string progress);
        void RaiseVssRequesterOfflineBackupEvent(string componentPath);
        event OnVssRequesterOpProgress OnVssRequesterOpProgressEvent;
        event OnVssRequesterOfflineBackup OnVssRequesterOfflineBackupEvent;
    }

    /// <summary>
    /// Holds the snapshot server connection; it raises no events of its own here.
    /// </summary>
    public class CSnapShotAdaptor
    {
        private CSnapShotConnection _conn;

        public CSnapShotAdaptor(string serverName)
        {
            LogUtility.WriteLog("CSnapShotAdaptor For server : " + serverName);
            _conn = new CSnapShotConnection(serverName);
            _conn.pAdapter = this;
        }
    }

    public partial class CSnapShotConnection
    {
        /// <summary>
        /// Creates the snapshot server on _serverName, takes its later interfaces and advises the
        /// event sink on its connection point.
        /// </summary>
        unsafe void Connect()
        {
            ISnapShot* p = null;
            IConnectionPoint* cp = null;
            uint cookie = 0;
            using (AutoManagedNativeString server = new AutoManagedNativeString(_serverName))
            {
                COMError.CHECK_HRESULT(Module1.CoCreateInstance(server.wszString, &p));
            }
            snapshot = p;

            ISnapShot2* p2 = null;
            ISnapShot4* p4 = null;
            ISnapShot5* p5 = null;
            ISnapShot6* p6 = null;
            ISnapShot7* p7 = null;
            ISnapShot8* p8 = null;
            COMError.CHECK_HRESULT(snapshot->QueryInterface(&p2));
            COMError.CHECK_HRESULT(snapshot->QueryInterface(&p4));
            COMError.CHECK_HRESULT(snapshot->QueryInterface(&p5));
            COMError.CHECK_HRESULT(snapshot->QueryInterface(&p6));
            COMError.CHECK_HRESULT(snapshot->QueryInterface(&p7));
            COMError.CHECK_HRESULT(snapshot->QueryInterface(&p8));
            snapshot2 = p2;
            snapshot4 = p4;
            snapshot5 = p5;
            snapshot6 = p6;
            snapshot7 = p7;
            snapshot8 = p8;

            _sdEventSinkObj = Module1.CoNew<_CLSSnapShotAdaptorEvents_SinkClass>();
            _sdEventSink = &_sdEventSinkObj->events;
            COMError.CHECK_HRESULT(snapshot->FindConnectionPoint(&cp));
            _pCP = cp;
            COMError.CHECK_HRESULT(_pCP->Advise(_sdEventSink, &cookie));
            _adviseCookie = cookie;
        }

        unsafe void Disconnect()
        {
            if (_pCP != null)
            {
                _pCP->Unadvise(_adviseCookie);
                _pCP = null;
            }
            Module1.Release(_sdEventSinkObj);
            Module1.Release(snapshot2);
            Module1.Release(snapshot4);
            Module1.Release(snapshot5);
            Module1.Release(snapshot6);
            Module1.Release(snapshot7);
            Module1.Release(snapshot8);
            Module1.Release(snapshot);
            _sdEventSinkObj = null;
            _sdEventSink = null;
            snapshot = null;
            snapshot2 = null;
            snapshot4 = null;
            snapshot5 = null;
            snapshot6 = null;
            snapshot7 = null;
            snapshot8 = null;
        }
    }

    public partial class CHyperVManagementConnection
    {
        unsafe void Connect()
        {
            IHyperVSupport* p = null;
            using (AutoManagedNativeString server = new AutoManagedNativeString(_serverName))
            {
                COMError.CHECK_HRESULT(Module1.CoCreateInstance(server.wszString, &p));
            }
            hypervSupport = p;
        }

        unsafe void Disconnect()
        {
            Module1.Release(hypervSupport);
            hypervSupport = null;
        }
    }

    public partial class CVSSRequestorConnection
    {
        /// <summary>
        /// Creates the requestor on _serverName and advises a sink that forwards its events to
        /// pAdapter, which is read when an event arrives, so it may be set after construction.
        /// </summary>
        unsafe void Connect()
        {
            IElsatraVSSRequestor* p = null;
            IConnectionPoint* cp = null;
            uint cookie = 0;
            using (AutoManagedNativeString server = new AutoManagedNativeString(_serverName))
            {
                COMError.CHECK_HRESULT(Module1.CoCreateInstance(server.wszString, &p));
            }
            vssRequestor = p;

            _sdEventSinkObj = Module1.CreateVSSRequestorEventsSink(
                delegate(string progress)
                {
                    if (pAdapter != null)
                        pAdapter.RaiseVssRequesterOpProgressEvent(progress);
                },
                delegate(string componentPath)
                {
                    if (pAdapter != null)
                        pAdapter.RaiseVssRequesterOfflineBackupEvent(componentPath);
                });
            _sdEventSink = &_sdEventSinkObj->events;
            COMError.CHECK_HRESULT(vssRequestor->FindConnectionPoint(&cp));
            _pCP = cp;
            COMError.CHECK_HRESULT(_pCP->Advise(_sdEventSink, &cookie));
            _adviseCookie = cookie;
        }

        unsafe void Disconnect()
        {
            if (_pCP != null)
            {
                _pCP->Unadvise(_adviseCookie);
                _pCP = null;
            }
            Module1.Release(_sdEventSinkObj);
            Module1.Release(vssRequestor);
            _sdEventSinkObj = null;
            _sdEventSink = null;
            vssRequestor = null;
        }
    }

    public partial class COMError
    {
        /// <summary>
        /// The requestor's or the system's text for the code, or a plain line naming the code when
        /// there is none.
        /// </summary>
        public static string GetComErrorDescription(int errorCode)
        {
            string text = Module1.FormatMessage(errorCode);
            if (text != null)
                return text;
            Exception ex = Marshal.GetExceptionForHR(errorCode);
            if (ex == null || string.IsNullOrEmpty(ex.Message))
                return string.Format("Unknown error 0x{0:X8}", errorCode);
            return ex.Message;
        }
    }

    public class COMSecurity
    {
        /// <summary>
        /// Sets the process-wide COM security; throws a COMException when it fails.
        /// </summary>
        public static void InitializeSecurity()
        {
            COMError.CHECK_HRESULT(Module1.CoInitializeSecurity());
        }
    }
}
