/*
 * Bare subscribe and unsubscribe contract, with no callback contract and no service lifecycle
 * members.
 */
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    [ServiceContract]
    public interface ISubscriptionService
    {
        [OperationContract]
        void Subscribe();

        [OperationContract]
        void Unsubscribe();
    }
}
