/*
 * WCF contract for policies. CreatePolicy and GetPolicyInfo are each declared twice: once with the
 * create and get request types, and once with the modify and delete request types. The request
 * type passed therefore selects the overload.
 */
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    [ServiceContract(CallbackContract = typeof(IGenericEvent))]
    public interface ISmPolicyManagementService : ISmServiceProvider
    {
        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmCreatePolicyResponse CreatePolicy(SmCreatePolicyRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetPolicyResponse GetPolicyInfo(SmGetPolicyRequest request);

        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmModifyPolicyResponse CreatePolicy(SmModifyPolicyRequest request);

        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmDeletePolicyResponse GetPolicyInfo(SmDeletePolicyRequest request);
    }
}
