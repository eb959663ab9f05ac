/*
 * Describes one backup: name, id, type, time, vault data and label, plus metadata, the application
 * object or object list it covers, and its application instance. Every member is a read-write
 * property, so implementations only carry data and this interface enforces no rules.
 */
using System;
using System.ServiceModel;
using System.Collections.Generic;

namespace GaldaLor.SnapManager
{
    public interface ISmBackup
    {
        string BackupName
        {
            get;
            set;
        }
        string BackupId
        {
            get;
            set;
        }

        string BackupType
        {
            get;
            set;
        }
        string SnapVault_Data
        {
            get;
            set;
        }
        string SnapVaultLabel
        {
            get;
            set;
        }

        DateTime BackupTime
        {
            get;
            set;
        }

        ISmMetadata Metadata
        {
            get;
            set;
        }
        /// <summary>
        /// AppObject holds a single object and AppObjectList holds several; nothing here keeps the
        /// two consistent.
        /// </summary>
        SmObject AppObject
        {
            get;
            set;
        }

        SmAppInstance AppInstance
        {
            get;
            set;
        }
        List<SmObject> AppObjectList
        {
            get;
            set;
        }
    }
}
