/*
 * Holds Hyper-V virtual machine details for one machine; the caller supplies the starting status,
 * and vmdetails stays null until filled.
 */
using System.Collections.Generic;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    public class HyperVEnumOperation : SMOperation
    {
        public List<GaldaLor.SnapManager.HyperVVMInfoDetail> vmdetails;
        public HyperVEnumOperation(SMOperationStatus status, string szMachineName)
            : base(status, szMachineName)
        {
        }
    }
}
