/*
 * Callback contract for ISMSubscriptionService subscribers: operation progress, host updates and a
 * ping, all one-way, so the sender never waits for a reply.
 */
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    [ServiceContract]
    public interface ISMEvent
    {
        [OperationContract(IsOneWay = true)]
        void OperationProgressEvent(SmEventMessage evt);
        [OperationContract(IsOneWay = true)]
        void HostUpdateEvent(SmHost host);

        [OperationContract(IsOneWay = true)]
        void Ping();
    }
}
