/*
 * Carries a host registration through the operation machinery. It starts in the started status for
 * the given machine name and holds an object and its backup lists for other code to fill.
 */
using System.Collections.Generic;
using System;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// Holds the same object and backup list shape as BackupEnumOperation; both stay null until
    /// assigned.
    /// </summary>
    public class RegisterHostOperation : SMOperation
    {
        SmObject smo;
        private List<SmBackupList> smblist;

        /// <summary>
        /// The getter returns the stored list itself, not a copy, so every holder sees changes made
        /// through it.
        /// </summary>
        public List<SmBackupList> Backup
        {
            get 
            {
                return this.smblist;
            }
            set
            {
                this.smblist = value;
            }
        }

        public SmObject SMObj
        {
            get
            {
                return this.smo;
            }
            set
            {
                this.smo = value;
            }
        }

        public RegisterHostOperation(String szMachineName)
            : base(SMOperationStatus.OperationStarted, szMachineName)
        {
        }
    }
}
