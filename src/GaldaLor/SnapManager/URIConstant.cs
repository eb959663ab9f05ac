namespace GaldaLor.SnapManager
{
    /// <summary>
    /// contains URI constants for the webservice
    /// </summary>
    public sealed class URIConstant
    {
        /// <summary>
        /// Represents the base address for web services.
        /// </summary>
        public const string SMHVServiceBaseAddress = "net.tcp://{0}:{1}/SnapManager/HyperV";
        /// <summary>
        /// This address ends in the version segment "v_10" like the per-service addresses below,
        /// while the base address above has none.
        /// </summary>
        public const string HyperVManagementServiceBaseAddress = "net.tcp://{0}:{1}/SnapManager/HyperV/HyperVManagementService/v_10";

        /// <summary>
        /// Represents the subscription service for web services.
        /// snapmanager/hyperv/SnapMgrSubscriptionService/v_10
        /// </summary>
        public const string SnapMgrSubscriptionServiceBaseAddress = "net.tcp://{0}:{1}/SnapManager/HyperV/SnapMgrSubscriptionService/v_10";

        /// <summary>
        /// Uses the same {0} host and {1} port placeholders as the other addresses.
        /// </summary>
        public const string SnapMgrPublishServiceBaseAddress = "net.tcp://{0}:{1}/SnapManager/HyperV/SnapMgrPublishService/v_10";

        /// <summary>
        /// Represents the Protection service for web services.
        /// snapmanager/hyperv/HyperVProtectionService/v_10
        /// </summary>
        public const string ProtectionServiceBaseAddress = "net.tcp://{0}:{1}/SnapManager/HyperV/HyperVProtectionService/v_10";
        /// <summary>
        /// Represents the application management service for web services.
        /// snapmanager/hyperv/AppManagementService/v_10
        /// </summary>
        public const string ApplicationManagementServiceBaseAddress = "net.tcp://{0}:{1}/SnapManager/HyperV/AppManagementService/v_10";

        /// <summary>
        /// Represents the protection group management service for web services.
        /// snapmanager/hyperv/ProtectionGroupManagementService/v_10.
        /// </summary>
        public const string ProtectionGroupManagementServiceBaseAddress = "net.tcp://{0}:{1}/SnapManager/HyperV/ProtectionGroupManagementService/v_10";

        /// <summary>
        /// Represents the client management service for web services.
        /// snapmanager/hyperv/HostRegistrationMgmtService/v_10
        /// </summary>
        public const string HostRegistrationMgmtServiceBaseAddress = "net.tcp://{0}:{1}/SnapManager/HyperV/HostRegistrationMgmtService/v_10";

        /// <summary>
        /// Represents the backup configuration service for web services.
        /// snapmanager/hyperv/BackupRepositoryService/v_10.
        /// </summary>
        public const string BackupRepositoryServiceBaseAddress = "net.tcp://{0}:{1}/SnapManager/HyperV/BackupRepositoryService/v_10";

        /// <summary>
        /// Represents the recovery service for web services.
        /// snapmanager/hyperv/HyperVRecoveryService/v_10.
        /// </summary>
        public const string RecoveryServiceBaseAddress = "net.tcp://{0}:{1}/SnapManager/HyperV/HyperVRecoveryService/v_10";

        /// <summary>
        /// Represents the management service for web services.
        /// snapmanager/hyperv/ConfigMgmtService/v_10
        /// </summary>
        public const string ConfigMgmtServiceBaseAddress = "net.tcp://{0}:{1}/SnapManager/HyperV/ConfigMgmtService/v_10";

        /// <summary>
        /// Represents the job management service for web services.
        /// snapmanager/hyperv/JobManagementService/v_10
        /// </summary>
        public const string JobManagementServiceBaseAddress = "net.tcp://{0}:{1}/SnapManager/HyperV/JobManagementService/v_10";

        /// <summary>
        /// Represents the report management service for web services.
        /// snapmanager/hyperv/ReportManagementService/v_10
        /// </summary>
        public const string ReportManagementServiceBaseAddress = "net.tcp://{0}:{1}/SnapManager/HyperV/ReportManagementService/v_10";

        /// <summary>
        /// Represents the provisioning service for web services.
        /// snapmanager/hyperv/ProvisioningService/v_10
        /// </summary>
        public const string ProvisioningServiceBaseAddress = "net.tcp://{0}:{1}/SnapManager/HyperV/ProvisioningService/v_10";

        public const string WindowsClusterManagementServiceBaseAddress = "net.tcp://{0}:{1}/SnapManager/HyperV/WindowsClusterManagementService/v_10";
    }
}
