/*
 * One request/response call that imports from SCVMM, with failures returned as a typed SmFault.
 */
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    [ServiceContract(CallbackContract = typeof(IGenericEvent))]
    public interface ISmSCVMMIntegrationService : ISmServiceProvider
    {
        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmImportFromScvmmResponse ImportFromSCVMM(SmImportFromScvmmRequest request);
    }
}
