using System;
using GaldaLor.SnapManager;

namespace SnapMgrAdaptor
{
    public partial class CElsatraVSSRequestorAdaptor : IElsatraVSSRequestorEvents
    {
        #region Member Variables
        // Bug 552324 Created new native Requestor object for every getInstance().
        static CElsatraVSSRequestorAdaptor pRequestor = null;

        private CVSSRequestorConnection _conn;

        /// <summary>
        /// Remote machine name.
        /// </summary>
        String szRemoteServerName;
        private OnVssRequesterOfflineBackup offlineBackupEvent;

        /// <summary>
        /// Progress Event for Callback
        /// </summary>
        private OnVssRequesterOpProgress progressevent;

        #endregion


        /// <summary>
        /// Raise progress event.
        /// </summary>
        /// <param name="progress"></param>
        public virtual void RaiseVssRequesterOpProgressEvent(string progress)
        {
            // With no subscribers the progress text is simply dropped.
            if (progressevent != null)
            {
                progressevent(progress);
            }
        }


        /// <summary>
        /// Invokes on off-lile backup event
        /// </summary>
        /// <param name="componentPath"></param>
        public virtual void RaiseVssRequesterOfflineBackupEvent(string componentPath)
        {
            // With no subscribers the offline-backup notice for the component path is simply
            // dropped.
            if (offlineBackupEvent != null)
            {
                offlineBackupEvent(componentPath);
            }
        }


        /// <summary>
        /// Progress event delegate
        /// </summary>
        public virtual event OnVssRequesterOpProgress OnVssRequesterOpProgressEvent
        {
            // Subscribers are stored in a private delegate so the public raise methods can invoke
            // them.
            add { progressevent += value; }
            remove { progressevent -= value; }
            
        }
        /// <summary>
        /// Offline backup event delegate
        /// </summary>
        public virtual event OnVssRequesterOfflineBackup OnVssRequesterOfflineBackupEvent
        {
            add { offlineBackupEvent += value; }
            remove{ offlineBackupEvent -= value;}
        }

        /// <summary>
        /// Get unique object
        /// </summary>
        /// <returns></returns>
        public static CElsatraVSSRequestorAdaptor GetUniqueInstance()
        {
            // The null check is not locked, so two threads arriving together can each build a
            // native connection, and the last assignment wins.
            if (pRequestor == null)
            {
                pRequestor = new CElsatraVSSRequestorAdaptor();
            }
            return pRequestor;

        }

        #region Constructor
        /// <summary>
        /// Each instance opens its own native requester connection to the named server; this path
        /// does not touch or replace the shared instance.
        /// </summary>
        public CElsatraVSSRequestorAdaptor(string serverName)
        {
            szRemoteServerName = serverName;
            LogUtility.WriteLog("CElsatraVSSRequestorAdaptor  For server : " + serverName);
            _conn = new CVSSRequestorConnection(szRemoteServerName);
            // The connection keeps a reference back to this adaptor so it can raise progress and
            // offline-backup events through it.
            _conn.pAdapter = this;
        }

        // Bug 552324 Created new native Requestor object for every getInstance().
        private CElsatraVSSRequestorAdaptor()
        {

            // The shared instance always uses an empty server name rather than any remote server.
            szRemoteServerName = "";
            _conn = new CVSSRequestorConnection(szRemoteServerName);
            _conn.pAdapter = this;
        }
        #endregion
    }
}
