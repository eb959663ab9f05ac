/*
 * Exposes policy operations as a WCF service by passing each request straight to a PolicyManager
 * and returning its result. Under PerSession instancing each client session gets its own service
 * object, and so its own PolicyManager, for the life of the session. No logging or exception
 * handling is done here, so any failure in PolicyManager reaches WCF unchanged.
 */
using SnapMgrHelper;
using System;
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    [Serializable]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class SmPolicyManagementService : SmServiceProvider, ISmPolicyManagementService
    {
        // Each call is handed to the PolicyManager.
        private PolicyManager policyManager = new PolicyManager();

        public SmCreatePolicyResponse CreatePolicy(SmCreatePolicyRequest request)
        {
            return policyManager.CreatePolicy(request);
        }

        public SmGetPolicyResponse GetPolicyInfo(SmGetPolicyRequest request)
        {
            return policyManager.GetPolicyInfo(request);
        }

        public SmModifyPolicyResponse CreatePolicy(SmModifyPolicyRequest request)
        {
            return policyManager.CreatePolicy(request);
        }

        public SmDeletePolicyResponse GetPolicyInfo(SmDeletePolicyRequest request)
        {
            return policyManager.GetPolicyInfo(request);
        }
    }
}
