/*
 * Wraps each SnapManager service call in a small command object. The caller sets the input
 * properties, calls Execute, and on true reads the result properties, which stay null until a run
 * succeeds. Each subclass does its work in Run: it builds a request, opens a fresh client for the
 * given server through the matching factory, and stores what comes back. Execute is the single
 * place errors are caught, so Run may simply throw. Any exception, including one caused by a
 * missing input, ends up as ErrorMessage and a log line. Nothing is queued or threaded here, so
 * the call blocks until the service answers.
 */
using System;
using System.Collections.Generic;
using GaldaLor.SnapManager;
using SnapMgrHelper;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// A service call run on the caller's thread: set the inputs, call Execute, read the result.
    /// Execute returns false when the call fails and keeps the reason in ErrorMessage.
    /// </summary>
    public abstract class CommandDelegator
    {
        /// <summary>
        /// The server every Run connects to. Each call makes a new client for it rather than
        /// keeping one.
        /// </summary>
        protected SnapManagerServer server;

        protected CommandDelegator(SnapManagerServer server)
        {
            this.server = server;
        }

        public string ErrorMessage { get; protected set; }

        /// <summary>
        /// Runs the command once and turns every exception from Run into false plus an
        /// ErrorMessage. ErrorMessage is written only on failure, so the return value is what tells
        /// success.
        /// </summary>
        public bool Execute()
        {
            try
            {
                Run();
                return true;
            }
            catch (Exception ex)
            {
                // The fault the handler derives is preferred, with the raw exception text as the
                // fallback when no fault comes back. The log line starts with the concrete type,
                // as in "SMHostEnumCommand failed reason = ...".
                SmFault fault = SmExceptionHandler.ProcessError(ex);
                ErrorMessage = fault != null ? fault.Message : ex.Message;
                LogUtility.WriteLog(GetType().Name + " failed reason = " + ErrorMessage);
                return false;
            }
        }

        protected abstract void Run();
    }

    public class SMHostEnumCommand : CommandDelegator
    {
        public SMHostEnumCommand(SnapManagerServer server) : base(server) { }

        public List<SmHost> Hosts { get; private set; }

        /// <summary>
        /// Returns every host registered with the server, with no filter.
        /// </summary>
        protected override void Run()
        {
            Hosts = HostRegistrationMgmtServiceClientFactory.CreateInstance(server).channel.GetRegisteredHosts(new SmGetRegisteredHostsRequest()).HostInfo.Hosts;
        }
    }

    public class SMHostRemoveCommand : CommandDelegator
    {
        public SMHostRemoveCommand(SnapManagerServer server) : base(server) { }

        public SmHost Host { get; set; }

        /// <summary>
        /// Unregisters the single host set in Host, so one run removes one host.
        /// </summary>
        protected override void Run()
        {
            SmUnRegisterHostsRequest request = new SmUnRegisterHostsRequest();
            request.HostInfo.Hosts.Add(Host);
            HostRegistrationMgmtServiceClientFactory.CreateInstance(server).channel.UnRegisterHosts(request);
        }
    }

    public class SMProtectionGroupEnumCommand : CommandDelegator
    {
        public SMProtectionGroupEnumCommand(SnapManagerServer server) : base(server) { }

        public List<SmMgmtGroup> ProtectionGroups { get; private set; }

        protected override void Run()
        {
            ProtectionGroups = ProtectionGroupManagementClientFactory.CreateInstance(server).channel.GetProtectionGroups(new SmGetProtectionGroupsRequest()).ProtectionGroups;
        }
    }

    public class SMProtectionGroupModifyCommand : CommandDelegator
    {
        public SMProtectionGroupModifyCommand(SnapManagerServer server) : base(server) { }

        public SmMgmtGroup ProtectionGroup { get; set; }

        /// <summary>
        /// Sends the whole group as given, so every change must already be made on that object
        /// before Execute.
        /// </summary>
        protected override void Run()
        {
            SmModifyProtectionGroupRequest request = new SmModifyProtectionGroupRequest();
            request.ProtectionGroup = ProtectionGroup;
            ProtectionGroupManagementClientFactory.CreateInstance(server).channel.ModifyProtectionGroup(request);
        }
    }

    public class SMProtectionGroupDeleteCommand : CommandDelegator
    {
        public SMProtectionGroupDeleteCommand(SnapManagerServer server) : base(server) { }

        public SmMgmtGroup ProtectionGroup { get; set; }

        protected override void Run()
        {
            SmDeleteProtectionGroupRequest request = new SmDeleteProtectionGroupRequest();
            request.ProtectionGroup = ProtectionGroup;
            ProtectionGroupManagementClientFactory.CreateInstance(server).channel.DeleteProtectionGroup(request);
        }
    }

    /// <summary>
    /// Takes the named policy out of the dataset: its scheduled job goes from every host of the
    /// dataset, then the dataset is saved without it.
    /// </summary>
    public class SMPolicyDeleteCommand : CommandDelegator
    {
        public SMPolicyDeleteCommand(SnapManagerServer server) : base(server) { }

        public SmMgmtGroup ProtectionGroup { get; set; }
        public SmPolicy Policy { get; set; }

        protected override void Run()
        {
            // The name match ignores case, so a policy named "Daily" is found for "daily". From
            // here on the code uses the matched object from the group's own list, not the one
            // passed in, so Remove below finds it by reference.
            SmPolicy policy = ProtectionGroup.Policies.Find(p => string.Compare(p.Name, Policy.Name, true) == 0);
            if (policy == null)
            {
                // A missing policy throws, and Execute turns that into ErrorMessage with nothing
                // changed on the server or the hosts.
                throw new Exception(string.Format("Policy {0} is not in dataset {1}", Policy.Name, ProtectionGroup.Name));
            }
            // Only a policy with a scheduled task has jobs to remove. Each child of the group is
            // taken as a host and asked, one at a time, to drop the job. If one deletion throws,
            // the remaining hosts are skipped and the policy is neither removed nor saved.
            if (policy.Schedule != null && !string.IsNullOrEmpty(policy.Schedule.TaskName))
            {
                foreach (SmObject host in ProtectionGroup.Children)
                {
                    SmDeleteScheduleJobRequest request = new SmDeleteScheduleJobRequest();
                    request.Host = host;
                    request.Schedule = policy.Schedule;
                    new SmScheduleJobManager().DeleteJob(request);
                }
            }
            // Remove alters the caller's group object itself. If the save below throws, that
            // object already lacks the policy even though the save did not go through.
            ProtectionGroup.Policies.Remove(policy);
            SmModifyProtectionGroupRequest modify = new SmModifyProtectionGroupRequest();
            modify.ProtectionGroup = ProtectionGroup;
            ProtectionGroupManagementClientFactory.CreateInstance(server).channel.ModifyProtectionGroup(modify);
        }
    }

    public class SMBackupEnumCommand : CommandDelegator
    {
        public SMBackupEnumCommand(SnapManagerServer server) : base(server) { }

        public string Host { get; set; }
        public SmObject SmObj { get; set; }
        public List<SmBackupList> Backup { get; private set; }
        public string ErrStr { get { return ErrorMessage; } }

        protected override void Run()
        {
            // Asks for the backups of the SMHV instance on Host. With SmObj null, the object list
            // is sent empty rather than null.
            SmGetBackupRequest request = new SmGetBackupRequest();
            request.AppInstance = new SmAppInstance(Host, ApplicationTypeConstants.APPLICATION_SMHV);
            request.AppObjects = new List<SmObject>();
            if (SmObj != null)
            {
                request.AppObjects.Add(SmObj);
            }
            Backup = BackupRepositoryClientFactory.CreateInstance(server).channel.GetBackups(request).BackupList;
        }
    }

    public class SMDeleteBackupCommand : CommandDelegator
    {
        private List<SmObject> appObjects = new List<SmObject>();

        public SMDeleteBackupCommand(SnapManagerServer server) : base(server) { }

        public string Host { get; set; }
        public string BackupID { get; set; }
        /// <summary>
        /// The same list is returned every time, so callers add objects to AppObjects before
        /// Execute. It starts empty.
        /// </summary>
        public List<SmObject> AppObjects { get { return appObjects; } }
        public string Errormsg { get { return ErrorMessage; } }

        protected override void Run()
        {
            // Deletes one backup, named by BackupID, for the objects in AppObjects on the SMHV
            // instance of Host.
            SmDeleteBackupsRequest request = new SmDeleteBackupsRequest();
            SmBackup backup = new SmBackup();
            backup.BackupId = BackupID;
            backup.AppObjectList = AppObjects;
            request.BackupList.Add(backup);
            request.AppInstance = new SmAppInstance(Host, ApplicationTypeConstants.APPLICATION_SMHV);
            BackupRepositoryClientFactory.CreateInstance(server).channel.DeleteBackups(request);
        }
    }

    public class SMGetVMsFromBackupCommand : CommandDelegator
    {
        public SMGetVMsFromBackupCommand(SnapManagerServer server) : base(server) { }

        public string Host { get; set; }
        public List<SmObject> VMs { get; private set; }
        public string ErrStr { get { return ErrorMessage; } }

        protected override void Run()
        {
            // Lists the VMs covered by the backups of the SMHV instance on Host.
            SmGetVMResourcesBackupsRequest request = new SmGetVMResourcesBackupsRequest();
            request.AppInstance = new SmAppInstance(Host, ApplicationTypeConstants.APPLICATION_SMHV);
            VMs = BackupRepositoryClientFactory.CreateInstance(server).channel.GetVMResourcesFromBackup(request).ResourceList;
        }
    }

    public class SMModifyBackupCommand : CommandDelegator
    {
        public SMModifyBackupCommand(SnapManagerServer server) : base(server) { }

        public string Host { get; set; }
        public SmBackup smb { get; set; }

        protected override void Run()
        {
            SmModifyBackupsRequest request = new SmModifyBackupsRequest();
            request.Backup = smb;
            BackupRepositoryClientFactory.CreateInstance(server).channel.ModifyBackups(request);
        }
    }

    public class SMRSimulateRecoveryCommand : CommandDelegator
    {
        public SMRSimulateRecoveryCommand(SnapManagerServer server) : base(server) { }

        public SmBackup smb { get; set; }
        public SmObject smo { get; set; }
        public SmSimulateRecoveryResponse Response { get; private set; }

        protected override void Run()
        {
            SmSimulateRecoveryRequest request = new SmSimulateRecoveryRequest();
            request.Backup = smb;
            request.AppObject = smo;
            // The instance comes from the backup itself, so smb must be set. A null smb throws
            // here, and Execute reports it as a failure.
            request.AppInstance = smb.AppInstance;
            Response = RecoveryServiceClientFactory.CreateInstance(server).channel.SimulateRecovery(request);
        }
    }

    /// <summary>
    /// Reports narrowed by the filters set, as ReportsEnumDelegator asks for them.
    /// </summary>
    public class SMReportsEnumCommand : CommandDelegator
    {
        public SMReportsEnumCommand(SnapManagerServer server) : base(server) { }

        public string reportType { get; set; }
        public string resultType { get; set; }
        public int days { get; set; }
        public string PGId { get; set; }
        public string PGName { get; set; }
        public string VmId { get; set; }
        public string Host { get; set; }
        public bool bDetailedReport { get; set; }
        public SmReportInfo reportInfo { get; private set; }

        protected override void Run()
        {
            // Each filter is added only when it carries a value, so an empty string, null or a
            // non-positive day count means no narrowing on that field. For example, days = 7 is
            // sent as the text "7" typed as int, while days = 0 leaves the filter out.
            SmGetReportsRequest request = new SmGetReportsRequest();
            if (!string.IsNullOrEmpty(reportType))
            {
                request.Filter[SmKeys._op_type, Types._str] = reportType;
            }
            if (!string.IsNullOrEmpty(resultType))
            {
                request.Filter[OpTempdata._repornamefilter, Types._str] = resultType;
            }
            if (days > 0)
            {
                request.Filter[OpTempdata._repordaysfilter, Types._int] = days.ToString();
            }
            if (!string.IsNullOrEmpty(PGId))
            {
                request.Filter[SmBackupMetadata.pg_id, Types._str] = PGId;
            }
            if (!string.IsNullOrEmpty(PGName))
            {
                request.Filter[SmBackupMetadata.pg_name, Types._str] = PGName;
            }
            if (!string.IsNullOrEmpty(VmId))
            {
                request.Filter[SmKeys._vm_id, Types._str] = VmId;
            }
            if (!string.IsNullOrEmpty(Host))
            {
                request.Filter[SmKeys._host_name, Types._str] = Host;
            }
            // Only true is ever sent; false is expressed by leaving the key out.
            if (bDetailedReport)
            {
                request.Filter[OpTempdata._repordetailed, Types._bool] = "true";
            }
            reportInfo = ReportManagementServiceClientFactory.CreateInstance(server).channel.GetReports(request).ReportInfo;
        }
    }

    public class SMGetAllJobsStatusCommand : CommandDelegator
    {
        public SMGetAllJobsStatusCommand(SnapManagerServer server) : base(server) { }

        public List<SmJobInfo> Jobs { get; private set; }

        protected override void Run()
        {
            // Returns the status of every job the server knows of, with no filter.
            Jobs = JobsManagementClientFactory.CreateInstance(server).channel.GetAllJobStatus(new SmGetAllJobStatusRequest()).Jobs;
        }
    }

    /// <summary>
    /// The scheduled jobs of one dataset.
    /// </summary>
    public class SMJobsEnumCommand : CommandDelegator
    {
        public SMJobsEnumCommand(SnapManagerServer server) : base(server) { }

        public string Host { get; set; }
        public string DatasetId { get; set; }
        public string DatasetName { get; set; }
        public List<SmJobInfo> Jobs { get; private set; }

        protected override void Run()
        {
            SmGetJobInfoRequest request = new SmGetJobInfoRequest();
            // Unlike the report filters, both keys are set even when DatasetId or DatasetName is
            // null or empty.
            request.Filter[SmBackupMetadata.pg_id, Types._str] = DatasetId;
            request.Filter[SmBackupMetadata.pg_name, Types._str] = DatasetName;
            Jobs = JobsManagementClientFactory.CreateInstance(server).channel.GetJobInfo(request).Jobs;
        }
    }

    public class SMApplicationsSupportedCommand : CommandDelegator
    {
        public SMApplicationsSupportedCommand(SnapManagerServer server) : base(server) { }

        public SmGetApplicationsResponse SMApplicationsResponse { get; private set; }

        protected override void Run()
        {
            // Keeps the whole response rather than a single field of it.
            SMApplicationsResponse = AppMgmtServiceClientFactory.CreateInstance(server).channel.GetApplicationsSupported(new SmGetApplicationsRequest());
        }
    }

    /// <summary>
    /// Checks that the server's report folder is set and reachable; ValidateResult says why not.
    /// </summary>
    public class ValidateReportSettings : CommandDelegator
    {
        public ValidateReportSettings(SnapManagerServer server) : base(server) { }

        public string ValidateResult { get { return ErrorMessage; } }

        protected override void Run()
        {
            // One client serves both calls: first it reads the stored settings, then it checks the
            // folder they name.
            ConfigMgmtServiceClient client = ConfigMgmtServiceClientFactory.CreateInstance(server);
            SmGetReportSettingsResponse settings = client.channel.GetReportSettings(new SmGetReportSettingsRequest());
            // An unset folder fails before any path check, and this message becomes
            // ValidateResult.
            if (string.IsNullOrEmpty(settings.ReportDirectory))
            {
                throw new Exception("The report folder is not set.");
            }
            SmValidateReportPathRequest request = new SmValidateReportPathRequest();
            request.ReportPath = settings.ReportDirectory;
            // The node that owns the report is this machine, using the port PortHelper gives for
            // its name. A rejected path makes ValidateReportPath throw, and Execute reports that
            // through ValidateResult. ValidateResult is null after a passing run on an instance
            // that has not failed before.
            request.SmReportOwnerNode = new SmHost { Name = Environment.MachineName, Port = PortHelper.GetPortHelper().GetPort(Environment.MachineName) };
            client.channel.ValidateReportPath(request);
        }
    }
}
