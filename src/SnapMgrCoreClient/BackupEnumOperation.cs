/*
 * Carries one backup listing through the operation machinery. SMObj names the object whose backups
 * are wanted and Backup receives the list; each is set by whoever runs or reads the operation.
 */
using System.Collections.Generic;
using System;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// Lists the backups of one object; both members are null until assigned.
    /// </summary>
    public class BackupEnumOperation : SMOperation
    {
        SmObject smo;
        private List<SmBackupList> smblist;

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

        /// <summary>
        /// Every instance begins in OperationStarted, passing that status and the given machine
        /// name to SMOperation.
        /// </summary>
        public BackupEnumOperation(String szMachineName)
            : base(SMOperationStatus.OperationStarted, szMachineName)
        {
        }
    }
}
