/*
 * Holds the inputs for restoring a virtual machine: the object and backup to restore, a recovery
 * host, alternate paths, an SmOperationData bag, and the restartvm and verifySnap flags. The
 * constructor sets only the starting status and machine name, and everything else stays null or
 * false until assigned.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    public class RestoreVMOperation : SMOperation
    {
        private SmOperationData m_Data;
        public RestoreVMOperation(string szMachineName)
            : base(SMOperationStatus.OperationStarted, szMachineName)
        {
        }
        public bool restartvm { get; set; }
        public bool verifySnap { get; set; }
        public SmObject AppObject { get; set; }
        public SmBackup BackupObject { get; set; }
        public string RecoveryHost { get; set; }
        public List<AlternatePath> AlternatePathList { get; set; }

        public SmOperationData Data
        {
            get
            {
                return m_Data;
            }
            set
            {
                m_Data = value;
            }
        }
    }
}
