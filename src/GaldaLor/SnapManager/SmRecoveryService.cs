using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// WCF service class that hands each restore call to the recovery manager.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class SmRecoveryService : SmServiceProvider, ISmRecoveryService
    {
        public SmRecoveryResponse RecoverAppObject(SmRecoveryRequest request)
        {
            // The restore gets its job id and writes its report on this host, as RecoveryService expects.
            request.Initialize();
            request.InitializeReportSettings(System.Environment.MachineName);
            ReportHelper.Report(request);
            return SmRecoveryManager.GetRecoveryMgr().RecoverAppObject(request);
        }

        public SmCancelRecoveryResponse CancelRecovery(SmCancelRecoveryRequest id)
        {
            return SmRecoveryManager.GetRecoveryMgr().CancelRecovery(id);
        }

        public SmGetRecoverySatusResponse GetRecoveryStatus(SmGetRecoverySatusRequest id)
        {
            return SmRecoveryManager.GetRecoveryMgr().GetRecoveryStatus(id);
        }

        public SmSimulateRecoveryResponse SimulateRecovery(SmSimulateRecoveryRequest request)
        {
            return SmRecoveryManager.GetRecoveryMgr().SimulateRecovery(request);
        }
    }
}
