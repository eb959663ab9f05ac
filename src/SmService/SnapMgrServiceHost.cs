/*
 * Windows service that, on start, writes registry values and a host registration file when they
 * are absent, then starts a fixed sequence of management services and two WCF hosts on one net.tcp
 * base address. All start steps run inside one try block, so an exception from any step skips
 * every later step, reports an error event, logs and rethrows. Each started service is kept in a
 * field so that OnStop can stop only the ones that are non-null. Order matters both ways: the host
 * cache is created after the protection group service at start and is stopped before any service
 * at stop.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.ServiceProcess;
using System.ComponentModel;
using System.Reflection;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Service head class
    /// </summary>
    public class SnapMgrServiceHost : ServiceBase
    {
        /// <summary>
        /// Each service field is set only when its step in OnStart is reached, so OnStop checks
        /// each for null and skips any that were never created.
        /// </summary>
        private HyperVManagementService hvService;
        private ProtectionService backupService;
        private SmRecoveryService smRecoveryService;
        private SmJobManagementService smJobManagementService;

        /// <summary>
        /// Both WCF hosts use the same base address. OnStop closes each with a five-second timeout,
        /// falls back to Abort if Close throws, and then clears the field.
        /// </summary>
        private ServiceHost snapmgrSubscriptionServiceHost;
        private ServiceHost snapmgrPublishServiceHost;
        //sm protection management service
        private SmProtectionManagementService pgMgmtService;
        //sm host registration management service
        private SmHostRegistrationMgmtService smHostRegistrationMgmtService;
        /// <summary>
        /// These fields have no access modifier and so are private, like the fields above them.
        /// </summary>
        SmAppManagementService sAppManagementService;
        SmBackupRepositoryService smRepositoryService;
        SmConfigurationService smConfigMgmtService;
        SmReportManagementService smReportManagementService;
        SmWindowsClusterMgmtService smWindowsClusterMgmtService;
        /// <summary>
        /// Container created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Costructor of SnapMgrServiceHost
        /// </summary>
        public SnapMgrServiceHost()
        {
            // Sets the service name to SMHV and turns off ServiceBase's automatic event logging.
            // OnStart and OnStop write their own start and stop events instead.
            InitializeComponent();
        }


        /// <summary>
        /// Start the service head
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            try
            {
                LogUtility.WriteLog("SnapMgrServiceHost OnStart called");
                // A new machine has neither the service's ImagePath nor SmHosts.xml beside it: write both.
                if (string.IsNullOrEmpty(RegistryManager.SMHVInstalledPath))
                {
                    // ImagePath is set to the running assembly's location, and then
                    // SMHVInstalledPath is refreshed. The InstallPath value and the hosts file
                    // path below both take the directory of SMHVInstalledPath, so this block must
                    // run before them.
                    RegistryManager.SetParametersValue(RegistryConstants.REG_KEY_SMHV_SERVICE, "ImagePath", Assembly.GetExecutingAssembly().Location);
                    RegistryManager.SMHVInstalledPath = RegistryManager.GetSMHVInstalledPath();
                }
                // Nor the product's Server key, under which the configuration keeps each host's settings,
                // with the version and folder the remote host wizard reads to see the product installed.
                if (string.IsNullOrEmpty(RegistryManager.SMRegistryPath))
                {
                    // Version here is the full four-part version of the assembly that contains
                    // RegistryManager. The start event reports a different form, with only three
                    // parts.
                    RegistryManager.SetParametersValue(RegistryConstants.REG_KEY_SNAPMANAGER_HYPER_V_GALDALOR_SVR, "Version", typeof(RegistryManager).Assembly.GetName().Version.ToString());
                    // InstallPath is the folder of the installed executable. For example, an
                    // installed path of C:\Svc\SmService.exe is stored as C:\Svc.
                    RegistryManager.SetParametersValue(RegistryConstants.REG_KEY_SNAPMANAGER_HYPER_V_GALDALOR_SVR, "InstallPath", Path.GetDirectoryName(RegistryManager.SMHVInstalledPath));
                    RegistryManager.SMRegistryPath = RegistryManager.GetSMServerRegistryPath(RegistryConstants.REG_KEY_SNAPMANAGER_HYPER_V);
                }
                // The hosts file sits in the same folder as the executable. When it is missing, a
                // default SmHostInfo is serialized to create it; an existing file is left
                // untouched.
                string hostsFile = Path.Combine(Path.GetDirectoryName(RegistryManager.SMHVInstalledPath), HostRegistrationData._host_reg_info);
                if (!File.Exists(hostsFile))
                {
                    SnapMgrHelper.SmSerializer.Serialize(new SmHostInfo(), hostsFile);
                }
                Uri baseAddress = new Uri(string.Format("net.tcp://{0}:{1}/SnapManager/HyperV", PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST)));
                LogUtility.WriteLog("starting WindowsClusterManagement service");
                // Services start one at a time in this order. If any Start throws, all later
                // services are skipped and control goes to the catch below.
                smWindowsClusterMgmtService = new SmWindowsClusterMgmtService();
                smWindowsClusterMgmtService.Start(null);
                LogUtility.WriteLog("SnapManager WindowsClusterManagement service started successfully");

                LogUtility.WriteLog("Starting HyperVManagementService");
                hvService = new HyperVManagementService();
                hvService.Start(null);

                LogUtility.WriteLog("Starting SnapMgrSubscriptionService");
                // ServiceHost is given the singleton object rather than a type, so every call to
                // this endpoint is served by that one instance.
                SnapMgrSubscriptionService subscriptionService = SnapMgrSubscriptionService.GetUniqueInstance();
                snapmgrSubscriptionServiceHost = new ServiceHost(subscriptionService, baseAddress);
                // The field is assigned before Open. If Open throws, the host is still set, and
                // OnStop will later try to close it.
                snapmgrSubscriptionServiceHost.Open();
                LogUtility.WriteLog("SnapMgrSubscriptionService is now listening");

                LogUtility.WriteLog("Starting SnapMgrPublishService");

                SnapMgrPublishService publishService = SnapMgrPublishService.GetUniqueInstance();
                snapmgrPublishServiceHost = new ServiceHost(publishService, baseAddress);
                snapmgrPublishServiceHost.Open();
                LogUtility.WriteLog("SnapMgrPublishService is now listening");

                LogUtility.WriteLog("starting SnapManager Backup service");
                backupService = new ProtectionService();
                backupService.Start(null);
                LogUtility.WriteLog("SnapManager Backup service started successfully");

                LogUtility.WriteLog("starting SnapManager Protection Group Management service");
                pgMgmtService = new SmProtectionManagementService();
                pgMgmtService.Start(null);
                LogUtility.WriteLog("SnapManager Protection Group Management service started successfully");

                LogUtility.WriteLog("calling hyper-v enumeration");
                // The cache is fetched here so that it exists before the application management
                // and host registration services start. OnStart does not use it beyond this call.
                HyperVCacheManager cacheMgr = HyperVCacheManager.GetUniqueInstance(SMCacheConstants.HyperVCacheManager);
                LogUtility.WriteLog("calling hyper-v enumeration done");

                LogUtility.WriteLog("starting SnapManager SmAppManagementService service");
                sAppManagementService = new SmAppManagementService();
                sAppManagementService.Start(null);
                LogUtility.WriteLog("SnapManager SmAppManagementService service started successfully");

                LogUtility.WriteLog("starting host registration management service");
                smHostRegistrationMgmtService = new SmHostRegistrationMgmtService();
                smHostRegistrationMgmtService.Start(null);
                LogUtility.WriteLog("starting host registration management service started successfully");

                // HostCacheManager must start after pgMgmtService, because it's GetHostEntry() will trigger pgCache, which also depends on the pgMgmtService..
                LogUtility.WriteLog("calling host cache manager");
                // OnStop looks up this same instance by the same key in order to stop its polling.
                HostCacheManager hostCacheMgr = HostCacheManager.GetUniqueInstance(SMCacheConstants.HostCacheManager);
                LogUtility.WriteLog("calling host cache manager done");

                LogUtility.WriteLog("starting recovery service");
                smRecoveryService = new SmRecoveryService();
                smRecoveryService.Start(null);
                LogUtility.WriteLog("SnapManager recovery service started successfully");

                LogUtility.WriteLog("starting repository service");
                smRepositoryService = new SmBackupRepositoryService();
                smRepositoryService.Start(null);
                LogUtility.WriteLog("SnapManager repository service started successfully");

                LogUtility.WriteLog("starting configmanagement service");
                smConfigMgmtService = new SmConfigurationService();
                smConfigMgmtService.Start(null);
                LogUtility.WriteLog("SnapManager configmanagement service started successfully");

                LogUtility.WriteLog("starting Jobmanagment service");
                smJobManagementService = new SmJobManagementService();
                smJobManagementService.Start(null);
                LogUtility.WriteLog("SnapManager Jobmanagment service started successfully");


                LogUtility.WriteLog("starting Reportmanagment service");
                smReportManagementService = new SmReportManagementService();
                smReportManagementService.Start(null);
                LogUtility.WriteLog("SnapManager Reportmanagment service started successfully");

                string version = string.Format("{0}.{1}.{2}", Assembly.GetExecutingAssembly().GetName().Version.Major, Assembly.GetExecutingAssembly().GetName().Version.Minor, Assembly.GetExecutingAssembly().GetName().Version.Build);
                // The success event is reported only after every service and both hosts have
                // started without an exception.
                EventLogManager.GetEventLogManager().ReportEvent(EventLogEntryType.Information, EventLogMsgConstants.CAT_SMHV_SVCEXECSTATUS, EventLogMsgConstants.MSG_SNAPMANAGER_SVCSTART, version);
            }
            catch (Exception e)
            {
                // A failure is written to both the event log and the log file, then rethrown so
                // that the service start fails.
                EventLogManager.GetEventLogManager().ReportEvent(EventLogEntryType.Error, EventLogMsgConstants.CAT_SMHV_SVCEXECSTATUS, EventLogMsgConstants.MSG_SNAPMANAGER_SVCSTART_FAIL, e.Message);
                LogUtility.WriteLog("OnStart failed " + e.Message);
                throw e;
            }
        }


        /// <summary>
        /// Stop the service head
        /// </summary>
        protected override void OnStop()
        {
            LogUtility.WriteLog("SnapManager Reportmanagment OnStop is invoked");
            // The stop event is reported before anything is actually stopped, so it appears even
            // if a later step hangs.
            EventLogManager.GetEventLogManager().ReportEvent(EventLogEntryType.Information, EventLogMsgConstants.CAT_SMHV_SVCEXECSTATUS, EventLogMsgConstants.MSG_SNAPMANAGER_SVCSTOP, "SnapManager Service Stopped");
            // The host cache is stopped first: its poll calls the host registration service, and under Mono a
            // call to a host already closed is never answered, which kept the process up.
            HostCacheManager hostCacheMgr = HostCacheManager.GetUniqueInstance(SMCacheConstants.HostCacheManager);
            // The cache is stopped before any service is stopped, using the same key as in
            // OnStart.
            hostCacheMgr.StopCache();
            if (hvService != null)
            {
                LogUtility.WriteLog("Stopping HyperVManagementService");
                // Every service gets the same five-second timeout, passed alongside null. The stop
                // order differs from the start order: cluster management started first but is
                // stopped last among the services.
                hvService.Stop(null, new TimeSpan(0, 0, 5));
            }

            if (backupService != null)
            {
                LogUtility.WriteLog("Stopping Backup service");
                backupService.Stop(null, new TimeSpan(0, 0, 5));
            }

            if (smRecoveryService != null)
            {
                LogUtility.WriteLog("Stopping recovery service");
                smRecoveryService.Stop(null, new TimeSpan(0, 0, 5));
            }

            if (smJobManagementService != null)
            {
                LogUtility.WriteLog("Stopping job management service");
                smJobManagementService.Stop(null, new TimeSpan(0, 0, 5));
            }

            if (pgMgmtService != null)
            {
                LogUtility.WriteLog("Stopping PG management service");
                pgMgmtService.Stop(null, new TimeSpan(0, 0, 5));
            }

            //Stop services: sm host registration mgmt service
            if (smHostRegistrationMgmtService != null)
            {
                LogUtility.WriteLog("Stopping Host registration management service");
                smHostRegistrationMgmtService.Stop(null, new TimeSpan(0, 0, 5));
            }
            if (sAppManagementService != null)
            {
                LogUtility.WriteLog("Stopping application management service");
                sAppManagementService.Stop(null, new TimeSpan(0, 0, 5));
            }
            if (smRepositoryService != null)
            {
                LogUtility.WriteLog("Stopping repository service");
                smRepositoryService.Stop(null, new TimeSpan(0, 0, 5));
            }
            if (smConfigMgmtService != null)
            {
                LogUtility.WriteLog("Stopping configuration management service");
                smConfigMgmtService.Stop(null, new TimeSpan(0, 0, 5));
            }

            if (smReportManagementService != null)
            {
                LogUtility.WriteLog("Stopping report management service");
                smReportManagementService.Stop(null, new TimeSpan(0, 0, 5));
            }
            if (smWindowsClusterMgmtService != null)
            {
                LogUtility.WriteLog("Stopping windows cluster management service");
                smWindowsClusterMgmtService.Stop(null, new TimeSpan(0, 0, 5));
            }

            // The WCF hosts are closed only after all the management services have been stopped.
            if (snapmgrSubscriptionServiceHost != null)
            {
                LogUtility.WriteLog("Stopping snapmgr subscription service");
                try
                { 
                    // Close waits up to five seconds. If it throws, Abort tears the host down. An
                    // Abort error is only logged, so the publish host below is still handled.
                    snapmgrSubscriptionServiceHost.Close(new TimeSpan(0,0,5));
                }
                catch (Exception e)
                {
                    LogManager.LogEx("Exception in ServiceHost.Close()", e);
                    try
                    {
                        snapmgrSubscriptionServiceHost.Abort();
                    }
                    catch (Exception e1)
                    {
                        LogManager.LogEx("Exception in ServiceHost.Abort()", e1);
                    }                                        
                }
                // The field is cleared even when both Close and Abort failed, so a later OnStop
                // skips this host.
                snapmgrSubscriptionServiceHost = null;
            }

            if (snapmgrPublishServiceHost != null)
            {
                LogUtility.WriteLog("Stopping snapmgr publish service");
                try
                {
                    // Uses the same close-then-abort handling as the subscription host above.
                    snapmgrPublishServiceHost.Close(new TimeSpan(0, 0, 5));
                }
                catch (Exception e)
                {
                    LogManager.LogEx("Exception in ServiceHost.Close()", e);
                    try
                    {
                        snapmgrPublishServiceHost.Abort();
                    }
                    catch (Exception e1)
                    {
                        LogManager.LogEx("Exception in ServiceHost.Abort()", e1);
                    }
                }
                snapmgrPublishServiceHost = null;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is non-null once InitializeComponent has run. It is released only on an
            // explicit dispose (disposing true), not when this runs from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize the components
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoLog = false;
            this.ServiceName = "SMHV";
        }
    }
}
