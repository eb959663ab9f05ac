/*
 * Carries the filters and results of one report listing through the operation machinery, starting
 * in the started status for the given machine. It only holds values. Other code sets and reads the
 * filter properties and the object list, and nothing here checks or combines them.
 */
using System.Collections.Generic;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// Report listing, filtered by type, result, days and a virtual machine, group or host; days
    /// starts at zero.
    /// </summary>
    public class ReportsEnumOperation : SMOperation
    {
        private List<SmObject> smobjectDetails;
        private string szProtectionGroupName;
		private string szVMName;

        public SmReportInfo reportInfo { get; set; }
        public string reportType { get; set; }
        public string resultType { get; set; }
        public int days { get; set; }
        public string VmId { get; set; }
        public string Host { get; set; }
        public string PGId { get; set; }
		public string PGName { get; set; }

        public string ProtectionGroupName
        {
            get { return this.szProtectionGroupName; }
            set { this.szProtectionGroupName = value; }
        }
		
		public string VMName
        {
            get { return this.szVMName; }
            set { this.szVMName = value; }
        }

        /// <summary>
        /// The getter hands out the stored list itself, so changes made through it are seen by
        /// every holder.
        /// </summary>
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


        public ReportsEnumOperation(string szMachineName)
            : base(SMOperationStatus.OperationStarted, szMachineName)
        {
        }
    }
}
