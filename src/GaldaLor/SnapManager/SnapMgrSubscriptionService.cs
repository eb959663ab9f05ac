/*
 * Serves the SubscriptionManager<ISMEvent> subscriber list as a single-instance WCF service, with
 * GetUniqueInstance creating an instance lazily when none is stored.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;

namespace GaldaLor.SnapManager
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class SnapMgrSubscriptionService : SubscriptionManager<ISMEvent>, ISMSubscriptionService, ISmServiceProvider
    {
        private static SnapMgrSubscriptionService uniqueInstance;
        public static SnapMgrSubscriptionService GetUniqueInstance()
        {
            if (uniqueInstance == null)
            {
                //if you are here that means somebody forgot to call constructor explicitly
                uniqueInstance = new SnapMgrSubscriptionService();
            }
            return uniqueInstance;
        }
    }
}
