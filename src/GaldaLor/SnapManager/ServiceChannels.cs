/*
 * Combines each service contract with IClientChannel, so that a ChannelFactory of one of these
 * interfaces gives a proxy that calls the contract's operations and can also be opened, closed and
 * aborted like any channel. Each interface adds no members of its own. The contract it pairs with
 * decides which service it reaches, for example ISMEvent for the publish channel.
 */
namespace GaldaLor.SnapManager
{
    using System.ServiceModel;

    // The client channels the WCF clients open, one per service contract.
    public interface IHyperVManagementServiceChannel : IHyperVManagement, IClientChannel { }
    public interface ISmProtectionServiceChannel : ISmProtectionService, IClientChannel { }
    public interface IProtectionGroupManagementServiceChannel : ISmProtectionManagement, IClientChannel { }
    public interface IHostRegistrationManagementServiceChannel : ISmHostManagement, IClientChannel { }
    public interface IConfigManagementServiceChannel : ISmConfigManagement, IClientChannel { }
    public interface IBackupRepositoryServiceChannel : ISmBackupRepository, IClientChannel { }
    public interface IRecoveryServiceServiceChannel : ISmRecoveryService, IClientChannel { }
    public interface IJobsManagementServiceChannel : ISmJobManagementService, IClientChannel { }
    public interface IReportManagementServiceServiceChannel : ISmReportManagementService, IClientChannel { }
    public interface IApplicationMgmtServiceChannel : ISmAppManagementService, IClientChannel { }
    public interface IWindowsClusterManagementServiceChannel : ISmWindowsClusterManagementService, IClientChannel { }
    public interface ISnapMgrPublishServiceChannel : ISMEvent, IClientChannel { }
}
