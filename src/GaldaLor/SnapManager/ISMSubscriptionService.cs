/*
 * Subscribe and Unsubscribe manage a client's ISMEvent callbacks on the duplex channel; the
 * ISmServiceProvider lifecycle members are inherited.
 */
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    [ServiceContract(CallbackContract = typeof(ISMEvent))]
    public interface ISMSubscriptionService : ISmServiceProvider
    {
        [OperationContract]
        void Subscribe();

        [OperationContract]
        void Unsubscribe();
    }
}
