/*
 * Describes resource enumeration within a named protection group on one machine, holding the group
 * name, a host name and a list of SmObject details. One constructor takes a caller-chosen status
 * and an existing child list. The other starts in OperationStarted and leaves the list null.
 * Neither constructor sets HostName.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    public class ProtectionGroupResourceEnumOperation : SMOperation
    {
        private List<SmObject> smobjectDetails;
        private string szProtectionGroupName;
        private string szHostName;

        public string ProtectionGroupName
        {
            get { return this.szProtectionGroupName; }
            set { this.szProtectionGroupName = value; }
        }

        public string HostName
        {
            get { return this.szHostName; }
            set { this.szHostName = value; }
        }

        public List<SmObject> SMObjectDetails
        {
            get
            {
                return smobjectDetails;
            }
            set
            {
                this.smobjectDetails = value;
            }
        }

        public ProtectionGroupResourceEnumOperation(SMOperationStatus status, string szMachineName, string szProtectionGroupName, List<SmObject> childobjects)
            : base(status, szMachineName)
        {
            this.szProtectionGroupName = szProtectionGroupName;
            // Stores the caller's list reference, so entries added later through SMObjectDetails
            // change the same list the caller holds.
            this.smobjectDetails = childobjects;
        }

        public ProtectionGroupResourceEnumOperation(string szMachineName, string szProtectionGroupName)
            : base(SMOperationStatus.OperationStarted, szMachineName)
        {
            this.szProtectionGroupName = szProtectionGroupName;
        }
    }
}
