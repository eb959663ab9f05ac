using SnapMgrHelper;
using System;
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// This is a WCF service with per-session instances and reentrant concurrency. It declares the
    /// policy contract and adds no members of its own.
    /// </summary>
    [Serializable]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class SmPolicyManagementService : SmServiceProvider, ISmPolicyManagementService
    {
    }
}
