/*
 * Holds the inputs and a verification message for a simulated recovery on one machine, with an
 * SmObject in smo, an SmBackup in smb and a restore host. The constructor sets the base operation
 * name and sets bDRRestore to false.
 */
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    public class SMRSimulateRecoveryOperation : SMOperation
    {
        public SmObject smo { get; set; }
        public SmBackup smb { get; set; }
        public string RestoreHost { get; set; }
        public string VerificationMessage { get; set; }
        public bool bDRRestore { get; set; }

        public SMRSimulateRecoveryOperation(string szMachineName)
            : base(SMOperationStatus.OperationStarted, szMachineName)
        {
            base.operationName = "Simulatedelete backup";
            bDRRestore = false;
        }
    }
}
