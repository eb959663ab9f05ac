/*
 * Carries a refresh-requested flag and a list of SmHost entries for a host status refresh on one
 * machine.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    public class HostStatusRefreshOperation : SMOperation
    {
        /// <summary>
        /// Defaults to false until RefreshHostStatus is set.
        /// </summary>
        private bool bRefreshHostStatus;
        /// <summary>
        /// Starts as an empty list rather than null, so HostList can be enumerated without a null
        /// check unless a caller assigns null through the setter.
        /// </summary>
        private List<SmHost> hostlist = new List<SmHost>();
       
        public HostStatusRefreshOperation(string szMachineName)
            : base(SMOperationStatus.OperationStarted, szMachineName)
        {
        }

        public bool RefreshHostStatus
        {
            get
            {
                return this.bRefreshHostStatus;
            }
            set
            {
                this.bRefreshHostStatus = value;
            }
        }

        public List<SmHost> HostList
        {
            get
            {
                return this.hostlist;
            }
            set
            {
                this.hostlist = value;
            }
        }
    }
}
