/*
 * Gathers what a backup deletion needs: the host and backup identity, the application objects and
 * backups involved, and a flag for host-level deletion. The constructor labels the operation
 * "Delete backup" through the base operationName field.
 */
using System.Collections.Generic;
using System;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    public class DeleteBackupOperation : SMOperation
    {
        public bool HostBackupDelete { get; set; }
        public string Host { get; set; }
        public string BackupID { get ; set; }
        public string BackupName { get; set; }
        public List<SmObject> AppObjects { get; set; }
        public List<SmBackup> backups { get; set; }

        public DeleteBackupOperation(String szMachineName)
            : base(SMOperationStatus.OperationStarted, szMachineName)
        {
            base.operationName = "Delete backup";
        }
    }
}
