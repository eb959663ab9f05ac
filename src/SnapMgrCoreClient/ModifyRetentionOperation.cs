/*
 * Represents a retention change on one machine and adds no fields beyond the base operation.
 */
using System;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    public class ModifyRetentionOperation : SMOperation
    {
        public ModifyRetentionOperation(String szMachineName)
            : base(SMOperationStatus.OperationStarted, szMachineName)
        {
        }
    }
}
