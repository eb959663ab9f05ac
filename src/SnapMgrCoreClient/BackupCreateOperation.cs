/*
 * Holds the inputs for creating a backup: the list of objects to protect, an SmOperationData bag,
 * a policy id, a mirror-update flag, retention settings and a PowerShell flag. The constructor
 * sets the OperationStarted status and stores only the list and the data. Every other setting
 * keeps its default until a caller assigns it, so the retention ints start at 0 and the flags
 * start false.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    public class BackupCreateOperation : SMOperation
    {
        private List<SmObject> pglist;
        private SmOperationData data;
        /// <summary>
        /// Exposed through PowerShell and starts false.
        /// </summary>
        private bool m_bPowerShell;

        public string policyId { get; set; }
        public bool updatemirror { get; set; }

        public string retentiontype { get; set; }
        public int retainbackups { get; set; }
        public int retainbackupdays { get; set; }

        public bool PowerShell
        {
            get { return m_bPowerShell; }
            set { m_bPowerShell = value; }
        }

        public SmOperationData Data
        {
            get { return this.data; }
            set { this.data = value; }
        }

        public List<SmObject> ProtectionGroupList
        {
            get { return this.pglist; }
            set { this.pglist = value; }
        }

        public BackupCreateOperation(string szMachineName, List<SmObject> list, SmOperationData data)
            : base(SMOperationStatus.OperationStarted, szMachineName)
        {
            this.pglist = list;
            this.Data = data;
        }

    }
}
