/*
 * Serves backup-metadata requests (register, list, modify, delete, look up) against the SnapInfo
 * store, either handling them locally through a SnapInfo manager or forwarding them to another
 * host. Before touching local data, several handlers check a redirect flag kept in the request's
 * Context. If that flag is not set and the local machine is a cluster node that does not own the
 * SnapInfo disk, the request is marked redirected and sent over a repository client channel to the
 * owning host, which then processes it locally instead of forwarding it again. Requests not yet
 * flagged internal fan out from here to one or all registered hosts, and they are flagged internal
 * first so the receiving host treats them as direct SnapInfo work. Full deletions pass through an
 * existence filter and then a retention policy handler that is given this repository to call back
 * into.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.IO;

using Microsoft.Win32;
using SnapMgrHelper;
using Microsoft.Practices.EnterpriseLibrary.Caching;


namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Most request handlers share one pattern: the work runs inside try, failures are reported
    /// through SmExceptionHandler.ProcessSmError, an exception that escapes the body makes the
    /// method return null from the catch block, and the finally block writes an exit log entry.
    /// </summary>
    public class SmSnapInfoBackupRepository : ISmBackupRepository, ISmServiceProvider
    {
        /// <summary>
        /// Each repository instance creates its own manager, and all local reads and writes of
        /// SnapInfo backup data go through this one object, including the metadata cache cleared by
        /// ClearMetadataCache.
        /// </summary>
        protected SmSnapInfoManager m_snapInfoManager = new SmSnapInfoManager();
        protected SmServiceInfo m_serviceInfo;

        /// <summary>
        /// Decides where a request must run. It returns a client channel to another host only when
        /// appInstance names a cluster system and the SnapInfo disk owner differs from this
        /// machine. It returns null when this host should process the request itself, either
        /// because it is the owner or because it is not a cluster. bCluster becomes true for any
        /// cluster system, whether or not the request is forwarded, so callers can mark the request
        /// as redirected before it moves on.
        /// </summary>
        protected ISmBackupRepository GetSnapInfoRepository(SmAppInstance appInstance, out bool bCluster)
        {
            // Set before any check so that every non-cluster path reports false.
            bCluster = false;

            // IsClusterSystem asks the cluster wrapper about this host name; on a stand-alone host
            // the method ends with bCluster false and a null repository.
            if (IsClusterSystem(appInstance.Name))
            {
                bCluster = true;

                // The manager fills this in with the host that owns the SnapInfo disk.
                string strSnapInfoCoreHostName = string.Empty;

                // Let's find owner HostName for this SnapInfo
                m_snapInfoManager.GetSnapInfoDiskOwner(appInstance, out strSnapInfoCoreHostName);

                // Host names are compared case-insensitively by lowering both sides, so an owner
                // reported as "NODE2" matches a machine named "node2".
                if (!strSnapInfoCoreHostName.ToLower().Equals(Environment.MachineName.ToLower()))
                {
                    LogUtility.WriteLog(eLogLevel.Verbose, "Local host {0} is not SnapInfo owner. Redirecting request to snapinfo owner {1}", Environment.MachineName, strSnapInfoCoreHostName);

                    // Create new repository instance out of snapinfo owner host
                    BackupRepositoryClient repClient;
                    // PortHelper looks up the port per host, so the channel targets the service on
                    // the owner node.
                    SnapManagerServer server = new SnapManagerServer(strSnapInfoCoreHostName, PortHelper.GetPortHelper().GetPort(strSnapInfoCoreHostName));

                    repClient = BackupRepositoryClientFactory.CreateInstance(server);

                    // The returned channel implements ISmBackupRepository, so callers invoke the
                    // same method on it and hand back the owner's response unchanged.
                    return repClient.channel;
                }
                else
                {
                    LogUtility.WriteLog(eLogLevel.Verbose, "Local host {0} is the SnapInfo owner. Will process the request locally..", Environment.MachineName);
                }

                // This machine is SnapInfo owner
                return null;
            }

            return null;
        }

        #region ISmBackupRepository Members

        /// <summary>
        /// Stores a single backup record through the SnapInfo manager without any cluster
        /// redirection; the response object carries no data and serves only as an acknowledgement.
        /// </summary>
        public SmRegisterBackupResponse RegisterBackup(SmRegisterBackupRequest request)
        {
            try
            {
                LogManager.Log("SmSnapInfoBackupRepository::RegisterBackup-Enter");

                // Check imput validity
                if (request == null || request.Backup == null)
                {
                    // A validation failure is reported before any registration is attempted.
                    SmExceptionHandler.ProcessSmError("Error: The backup registration request is not valid.");
                }

                SmRegisterBackupResponse response = new SmRegisterBackupResponse();

                // Register Backup
                m_snapInfoManager.RegisterBackup(request.Backup);

                return response;
            }
            catch (System.Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing the backup registration request.", e);
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapInfoBackupRepository::RegisterBackup-Exit");
            }
         }

        /// <summary>
        /// Batch variant of RegisterBackup. It hands all BackupInfos to the manager in one call and
        /// returns whatever list of failed VMs the manager reports, so a partial failure shows up
        /// in FailedVMs rather than as an error.
        /// </summary>
        public SmRegisterBackupsResponse RegisterBackups(SmRegisterBackupsRequest request)
        {
            try
            {
                LogManager.Log("SmSnapInfoBackupRepository::RegisterBackups-Enter");

                // Check imput validity
                if (request == null || request.BackupInfos == null)
                {
                    SmExceptionHandler.ProcessSmError("Error: The backup registration request is not valid.");
                }

                SmRegisterBackupsResponse response = new SmRegisterBackupsResponse();

                // Register Backup
                response.FailedVMs = m_snapInfoManager.RegisterBackups(request.BackupInfos);

                return response;
            }
            catch (System.Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing the batch backup registration request.", e);
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapInfoBackupRepository::RegisterBackups-Exit");
            }
        }

        /// <summary>
        /// Collects VM resources found in backups. An external request is sent to one host, or to
        /// every registered host when AppInstance is null, after being flagged internal. An
        /// internal request is either forwarded to the SnapInfo owner or answered from local
        /// dataset backups.
        /// </summary>
        public SmGetVMResourcesBackupsResponse GetVMResourcesFromBackup(SmGetVMResourcesBackupsRequest request)
        {
            // The response and its list are created before the try block, so every early return,
            // including the unavailable-host path, yields an empty list instead of a null one.
            SmGetVMResourcesBackupsResponse response = new SmGetVMResourcesBackupsResponse();
            response.ResourceList = new List<SmObject>();
            try
            {
                LogManager.Log("GetVMResourcesFromBackup::GetBackups-Enter");

                // Check imput validity
                if (request == null)
                {
                    SmExceptionHandler.ProcessSmError("Error: The get backups request is not valid.");
                }

                // First check, if this is not old internal request 
                bool bInternal = SmWebServiceRequestHelper.IsInternalRequest(request);

                // REQUEST FROM TASK - SEND TO ALL HOSTS
                if (bInternal == false)
                {
                    LogManager.Log("GetVMResourcesFromBackup::GetBackups-Enter internal false");
                    // AppInstance is NULL - broadcast to all hosts from the scheduler
                    if (request.AppInstance == null)
                    {
                        // Find all registered hosts
                        SmGetRegisteredHostsResponse resp = new SmGetRegisteredHostsResponse();
                        SmGetRegisteredHostsRequest host_request = new SmGetRegisteredHostsRequest();
                        // The host list comes from the registration manager, so only registered
                        // hosts are asked; a registered host for which CheckSMHVAvailable returns
                        // false is skipped below.
                        resp = SmHostRegistrationManager.GetHostRegistrationMgr().GetRegisteredHosts(host_request);

                        // Prepare internal request, so it will written to Snapinfo directly
                        SmWebServiceRequestHelper.SetInternalRequest(request, true);

                        // Results from all hosts are appended to one list; for example, hosts
                        // returning 2, 0 and 3 resources give a response with 5 entries.
                        foreach (SmHost host in resp.HostInfo.Hosts)
                        {
                            // Each host runs in its own try block, so an error on one host is
                            // logged and the loop moves on to the next host.
                            try
                            {
                                // Safety check if the service is available on this host
                                if (!SmHostRegistrationManager.CheckSMHVAvailable(host.Name))
                                {
                                    LogUtility.WriteLog("CheckSMHVAvailable returned false for hostName = " + host.Name +
                                        " GetVMResourcesFromBackup is continued for next host");

                                    continue;
                                }

                                // Get hosts repository SmSnapInfoBackupRepository
                                SnapManagerServer server = new SnapManagerServer(host.Name, PortHelper.GetPortHelper().GetPort(host.Name));
                                // The remote host receives its own name as the app instance, which
                                // its internal path uses to locate SnapInfo and decide ownership.
                                request.AppInstance= new SmAppInstance(host.Name, ApplicationTypeConstants.APPLICATION_SMHV);
                                BackupRepositoryClient repClient = BackupRepositoryClientFactory.CreateInstance(server);

                                SmGetVMResourcesBackupsResponse retResp = repClient.channel.GetVMResourcesFromBackup(request);

                                // Set this on New Client instance
                                request.Context[SmKeys._redirected_to_snapinfo_owner, Types._str] = "false";

                                // Copy from received responses
                                if (retResp != null && retResp.ResourceList != null && retResp.ResourceList.Count > 0)
                                {
                                    response.ResourceList.AddRange(retResp.ResourceList);
                                }
                            }
                            catch (Exception exp)
                            {
                                // record error and continue with next host
                                LogUtility.WriteLog("Error finding VM resources on " + host.Name + ", GetVMResourcesFromBackup is continued for next host.Error " + exp.Message); 
                            }
                        }
                        // The broadcast path returns here with whatever results arrived; failures
                        // on individual hosts leave no trace in the response.
                        return response;
                    }
                    else
                    {
                        // Safety check if the service is available on this host
                        if (!SmHostRegistrationManager.CheckSMHVAvailable(request.AppInstance.Name))
                        {
                            LogUtility.WriteLog("CheckSMHVAvailable returned false for hostName = " + request.AppInstance.Name);
                            // An unavailable target host yields the empty response, not an error.
                            return response;
                        }

                        // Prepare internal request, so it will written to Snapinfo directly
                        SmWebServiceRequestHelper.SetInternalRequest(request, true);

                        // Get hosts repository SmSnapInfoBackupRepository
                        SnapManagerServer server = new SnapManagerServer(request.AppInstance.Name, PortHelper.GetPortHelper().GetPort(request.AppInstance.Name));
                        BackupRepositoryClient repClient = BackupRepositoryClientFactory.CreateInstance(server);

                        // Only the single named host is queried here, and AppInstance is passed as
                        // given, so that host resolves its own SnapInfo.
                        SmGetVMResourcesBackupsResponse retResp = repClient.channel.GetVMResourcesFromBackup(request);

                        // Set this on New Client instance
                        request.Context[SmKeys._redirected_to_snapinfo_owner, Types._str] = "false";

                        // Copy from received responses
                        if (retResp != null && retResp.ResourceList != null && retResp.ResourceList.Count > 0)
                        {
                            response.ResourceList.AddRange(retResp.ResourceList);
                        }
                    }
                }
                else
                {
                    LogManager.Log("GetVMResourcesFromBackup::GetBackups-Enter internal true");
                    // INTERNAL - FIND BACKUPS
                    if (request.AppInstance == null)
                    {
                        // An internal request must carry the app instance, because the ownership
                        // lookup and dataset resolution depend on it.
                        SmExceptionHandler.ProcessSmError("Internal GetVMResourcesFromBackup request is invalid.");
                    }

                    // A request already marked as redirected is processed here without another
                    // ownership check, which stops it bouncing between nodes.
                    if(!IsRedirected(request))
                    {
                        // Already GetVMResourcesFromBackup sent to SnapinfoOwner, but some reason this is not SnapinfoOwner
                        // Now redirect to correct owner node
                        bool bCluster = false;
                        ISmBackupRepository repository = GetSnapInfoRepository(request.AppInstance, out bCluster);

                        // The flag is set before forwarding so that the owner node, seeing it,
                        // processes the request locally.
                        if (bCluster == true)
                        {
                            // Register that this request was already redirected
                            request.Context[SmKeys._redirected_to_snapinfo_owner, Types._str] = "true";
                        }

                        if (repository != null)
                        {
                            return repository.GetVMResourcesFromBackup(request);
                        }
                    }

                    // In the local case this fills response.ResourceList from the dataset backups
                    // recorded in this host's SnapInfo.
                    RepositoryHelper.PopulateVMResourceFromDatasetsBackups(m_snapInfoManager, response.ResourceList, request);
                    LogManager.Log("GetVMResourcesFromBackup::GetBackups-Enter internal true finised");
                }

                return response;
            }
            catch (System.Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing the get backups request.", e);
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapInfoBackupRepository::GetBackups-Exit");
            }
        }

        /// <summary>
        /// Returns, for each object in request.AppObjects, the list of its backups from the app
        /// instance's SnapInfo. Protection-group requests go to a separate helper before any
        /// redirection; other requests may be forwarded to the cluster's SnapInfo owner.
        /// </summary>
        public SmGetBackupResponse GetBackups(SmGetBackupRequest request)
        {
            try
            {
                LogManager.Log("SmSnapInfoBackupRepository::GetBackups-Enter");

                // Check imput validity
                if (request == null || request.AppObjects == null)
                {
                    SmExceptionHandler.ProcessSmError("Error: The get backups request is not valid.");
                }

                SmGetBackupResponse response = new SmGetBackupResponse();

                // If this is storage virtualization PG, then further call needs to be directed 
                // to new function that takes care of PG case.
                bool pgfilter = request.IsPgGetBackupsRequest();
                if (pgfilter) 
                { 
                    // The helper builds the whole response, so none of the ownership or SnapInfo
                    // steps below run in this case.
                    response = RepositoryHelper.ProcessGetPgBackupsRequest(request);
                    return response;
                }

                bool bCluster = false;
                // Only an unflagged request is checked for ownership. Once the owner receives the
                // request with the flag set, it skips this block and falls through to the local
                // lookup.
                if (IsRedirected(request) == false)
                {
                    ISmBackupRepository repository = GetSnapInfoRepository(request.AppInstance, out bCluster);

                    if (bCluster == true)
                    {
                        // Register that this request was already redirected
                        request.Context[SmKeys._redirected_to_snapinfo_owner,Types._str] = "true";                        
                    }

                    if (repository != null)
                    {
                        // The owner's response is returned unchanged, and nothing below runs on
                        // this host.
                        return repository.GetBackups(request);
                    }
                }

                // When the filter lacks the key, an empty pgid is passed on, so the manager
                // receives no protection-group restriction.
                string pgid = String.Empty;
                if (request.Filter != null && request.Filter.Data.ContainsKey(SmKeys.pgidfilter))
                { 
                    pgid = request.Filter.Data[SmKeys.pgidfilter, Types._str]; 
                }

                // Call all the get backups process
                SmSnapInfoPath snapinfo = m_snapInfoManager.GetSnapInfoforApp(request.AppInstance);

                // With no SnapInfo location the method logs and returns an empty BackupList rather
                // than failing.
                if (snapinfo == null)
                {
                    LogManager.Log(eLogLevel.Error, "SnapInfo path for app instance is null / empty.");

                    return response;
                }

                // One BackupList entry is produced per requested object, in request order, even
                // when an object has no backups; for example, three AppObjects yield three
                // entries.
                foreach (SmObject appObject in request.AppObjects)
                {
                    SmBackupList backupList = new SmBackupList();

                    backupList.AppObject = appObject;

                    // pgid narrows the per-object lookup when the filter supplied one.
                    List<SmBackup> backups = m_snapInfoManager.GetBackups(snapinfo.SnapInfo, appObject, pgid);

                    backupList.Backups = backups;

                    response.BackupList.Add(backupList);
                }

                return response;
            }
            catch (System.Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing the get backups request.", e);
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapInfoBackupRepository::GetBackups-Exit");
            }
        }

        /// <summary>
        /// Follows the same flow as GetBackups, but both the forwarded call and the local
        /// per-object lookup use the manager's cache-enabled variant, so results depend on the
        /// metadata cache that ClearMetadataCache empties.
        /// </summary>
        public SmGetBackupResponse GetBackupsWithCacheEnabled(SmGetBackupRequest request)
        {
            try
            {
                LogManager.Log("SmSnapInfoBackupRepository::GetBackupsWithCacheEnabled-Enter");

                // Check imput validity
                if (request == null || request.AppObjects == null)
                {
                    SmExceptionHandler.ProcessSmError("Error: The get backups request is not valid.");
                }

                SmGetBackupResponse response = new SmGetBackupResponse();

                // If this is storage virtualization PG, then further call needs to be directed 
                // to new function that takes care of PG case.
                bool pgfilter = request.IsPgGetBackupsRequest();
                if (pgfilter)
                {
                    response = RepositoryHelper.ProcessGetPgBackupsRequest(request);
                    return response;
                }

                bool bCluster = false;
                if (IsRedirected(request) == false)
                {
                    ISmBackupRepository repository = GetSnapInfoRepository(request.AppInstance, out bCluster);

                    if (bCluster == true)
                    {
                        // Register that this request was already redirected
                        request.Context[SmKeys._redirected_to_snapinfo_owner, Types._str] = "true";
                    }

                    if (repository != null)
                    {
                        // Forwarding keeps the cache-enabled method, so the owner node also uses
                        // its cache-enabled lookup.
                        return repository.GetBackupsWithCacheEnabled(request);
                    }
                }

                string pgid = String.Empty;
                if (request.Filter != null && request.Filter.Data.ContainsKey(SmKeys.pgidfilter))
                {
                    pgid = request.Filter.Data[SmKeys.pgidfilter, Types._str];
                }

                // Call all the get backups process
                SmSnapInfoPath snapinfo = m_snapInfoManager.GetSnapInfoforApp(request.AppInstance);

                if (snapinfo == null)
                {
                    LogManager.Log(eLogLevel.Error, "SnapInfo path for app instance is null / empty.");

                    return response;
                }

                foreach (SmObject appObject in request.AppObjects)
                {
                    SmBackupList backupList = new SmBackupList();

                    backupList.AppObject = appObject;

                    List<SmBackup> backups = m_snapInfoManager.GetBackupsWithCacheEnabled(snapinfo.SnapInfo, appObject, pgid);

                    backupList.Backups = backups;

                    response.BackupList.Add(backupList);
                }

                return response;
            }
            catch (System.Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing the get backups request.", e);
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapInfoBackupRepository::GetBackupsWithCacheEnabled-Exit");
            }
        }

        /// <summary>
        /// Deletes the backups recorded for one host. An external request is forwarded to the
        /// registered host whose name matches HostObject.Name. An internal one is forwarded to the
        /// SnapInfo owner if needed and otherwise handled locally by
        /// RepositoryHelper.DeleteHostsBackups.
        /// </summary>
        public SmDeleteHostBackupRespone DeleteHostBackups(SmDeleteHostBackupRequest request)
        {
            // Created up front, so both the unavailable-host return and the case where no
            // registered host matches give an empty response instead of null.
            SmDeleteHostBackupRespone response = new SmDeleteHostBackupRespone();
            try
            {
                LogManager.Log("SmSnapInfoBackupRepository::DeleteHostBackups-Enter");

                // Check imput validity
                if (request == null || request.HostObject == null || String.IsNullOrEmpty(request.HostObject.Name))
                {
                    SmExceptionHandler.ProcessSmError("Error: DeleteHostBackups request is not valid.");
                }

                // First check, if this is not old internal request 
                bool bInternal = SmWebServiceRequestHelper.IsInternalRequest(request);

                // REQUEST FROM TASK - SEND TO ALL HOSTS
                if (bInternal == false)
                {
                    LogManager.Log("SmSnapInfoBackupRepository::DeleteHostBackups-Enter internal false");                                        

                    // Find all registered hosts
                    SmGetRegisteredHostsResponse resp = new SmGetRegisteredHostsResponse();
                    SmGetRegisteredHostsRequest host_request = new SmGetRegisteredHostsRequest();
                    // Uses the same registration lookup as the broadcast in
                    // GetVMResourcesFromBackup, but only one matching host is contacted.
                    resp = SmHostRegistrationManager.GetHostRegistrationMgr().GetRegisteredHosts(host_request);
                    // Prepare internal request, so it will written to Snapinfo directly
                    SmWebServiceRequestHelper.SetInternalRequest(request, true);

                    foreach (SmHost host in resp.HostInfo.Hosts)
                    {
                        // Names match case-insensitively, and only the first matching host is
                        // used, since the loop breaks after forwarding.
                        if (host.Name.ToLower() == request.HostObject.Name.ToLower())
                        {
                            // Safety check if the service is available on this host
                            if (!SmHostRegistrationManager.CheckSMHVAvailable(host.Name))
                            {
                                LogUtility.WriteLog("CheckSMHVAvailable returned false for hostName = " + host.Name);

                                return response;
                            }

                            // Get hosts repository SmSnapInfoBackupRepository
                            SnapManagerServer server = new SnapManagerServer(host.Name, PortHelper.GetPortHelper().GetPort(host.Name));
                            // The target host is told to act on itself as the app instance, which
                            // its internal path then uses for the ownership check.
                            request.AppInstance = new SmAppInstance(host.Name, ApplicationTypeConstants.APPLICATION_SMHV);

                            BackupRepositoryClient repClient = BackupRepositoryClientFactory.CreateInstance(server);

                            // The remote host's response replaces the local one and is returned as
                            // is.
                            response = repClient.channel.DeleteHostBackups(request);

                            // Set this on New Client instance
                            request.Context[SmKeys._redirected_to_snapinfo_owner, Types._str] = "false";

                            break;
                        }
                    }
                }
                else
                {
                    LogManager.Log("SmSnapInfoBackupRepository::DeleteHostBackups-Enter internal true");                    
                    // INTERNAL - FIND BACKUPS
                    if (request.AppInstance == null)
                    {
                        // The ownership lookup below needs the app instance, so an internal
                        // request without one is rejected.
                        SmExceptionHandler.ProcessSmError("Internal DeleteHostBackups request is invalid.");
                    }

                    if (IsRedirected(request) == false)
                    {
                        // Already GetHostBackups sent to SnapinfoOwner, but some reason this is not SnapinfoOwner
                        // Now redirect to correct owner node
                        bool bCluster = false;
                        ISmBackupRepository repository = GetSnapInfoRepository(request.AppInstance, out bCluster);

                        if (bCluster == true)
                        {
                            // Register that this request was already redirected
                            request.Context[SmKeys._redirected_to_snapinfo_owner, Types._str] = "true";
                        }

                        if (repository != null)
                        {
                            return repository.DeleteHostBackups(request);
                        }
                    }
                    // Get all hosts backups
                    RepositoryHelper.DeleteHostsBackups(m_snapInfoManager, request);
                    LogManager.Log("SmSnapInfoBackupRepository::DeleteHostBackups-Enter internal true finised");
                }

                // On the local path the response stays the empty one created at the start; the
                // deletion result is not carried back in it.
                return response;
            }
            catch (System.Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing the delete host backups request.", e);
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapInfoBackupRepository::DeleteHostBackups-Exit");
            }
        }

        /// <summary>
        /// Applies changes to a stored backup. Ownership is decided from
        /// request.Backup.AppInstance, not from a request-level instance. The owner writes the
        /// updated record through the same RegisterBackup call used for new backups.
        /// </summary>
        public SmModifyBackupsResponse ModifyBackups(SmModifyBackupsRequest request)
        {
            SmModifyBackupsResponse response = null;

            try
            {
                LogManager.Log("SmSnapInfoBackupRepository::ModifyBackups-Enter");

                response = new SmModifyBackupsResponse();

                // Check imput validity
                if (request == null || request.Backup == null)
                {
                    SmExceptionHandler.ProcessSmError("Error: The backup modification request is not valid.");
                }

                if (IsRedirected(request) == false)
                {
                    bool bCluster = false;
                    ISmBackupRepository repository = GetSnapInfoRepository(request.Backup.AppInstance, out bCluster);

                    if (bCluster == true)
                    {
                        // Register that this request was already redirected
                        request.Context[SmKeys._redirected_to_snapinfo_owner, Types._str] = "true";
                    }

                    if (repository != null)
                    {
                        // The owner's response is returned directly, and the local write below is
                        // skipped.
                        return repository.ModifyBackups(request);
                    }
                }

                // Register Backup
                m_snapInfoManager.RegisterBackup(request.Backup);

                // The response carries no data; reaching this line means the local write returned
                // without an exception.
                return response;
            }
            catch (System.Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing the backup modification request.", e);
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapInfoBackupRepository::ModifyBackups-Exit");
            }
        }

        /// <summary>
        /// Tells whether the deletion filter asks for metadata only. The delete_metadata_only value
        /// must equal "true" ignoring case, so "True" or "TRUE" qualify, while a missing filter, a
        /// missing key or any other value gives false. If reading the filter throws, the method
        /// returns true, which sends DeleteBackups down the metadata-only path.
        /// </summary>
        protected bool IsMetaDataDeletionOnly(SmDeleteBackupsRequest request)
        {
            const String META_DATA_DELETION_FILTER_VALUE = "true";

            try
            {
                LogManager.Log("SmSnapInfoBackupRepository::IsMetaDataDeletionOnly-Enter");

                if ((request.Filter != null) && (request.Filter.Data != null))
                {
                    SmKeyValue keyValue = request.Filter.Data[SmKeys.delete_metadata_only];
                    // The null check on keyValue covers the key being absent from the filter data.
                    if ((keyValue != null) && (keyValue.Value.ToLower() == META_DATA_DELETION_FILTER_VALUE.ToLower()))
                    {
                        return true;
                    }
                }
                return false;  
            }
            catch (System.Exception e)
            {
                e.ToString();
                return true;
            }
            finally
            {
                LogManager.Log("SmSnapInfoBackupRepository::IsMetaDataDeletionOnly-Exit");
            }
        }

        /// <summary>
        /// Entry point for backup deletion. Protection-group deletions go to a separate helper, and
        /// other requests may be forwarded to the SnapInfo owner. After that, either only the
        /// metadata is removed, or the backup list is filtered to objects that really hold the
        /// backup and passed to the retention policy handler.
        /// </summary>
        public SmDeleteBackupsResponse DeleteBackups(SmDeleteBackupsRequest request)
        {
            SmDeleteBackupsResponse response = null;

            try
            {
                LogManager.Log(eLogLevel.Info, "SmSnapInfoBackupRepository::DeleteBackups-Enter");

                response = new SmDeleteBackupsResponse();

                // Check imput validity
                if (request == null)
                {
                    SmExceptionHandler.ProcessSmError("Error: The backup deletion request is null.");
                    // A null request is answered with an empty response after the error is
                    // reported.
                    return response;
                }

                // If the deletion request is for backups of storage virtualization PG, call further function that 
                // is able to handle the request.
                bool pgfilter = request.IsPgBackupDeletion();
                if (pgfilter)
                {
                    // The helper builds the whole deletion response for protection groups.
                    response = RepositoryHelper.ProcessPgBackupDeletion(request);
                    return response;
                }

                // If the request is not coming from non-owner node, redirect it to the owner node
                bool bCluster = false;
                if (IsRedirected(request) == false)
                {
                    // Forwarding is considered only when the request names at least one backup;
                    // with an empty BackupList the request stays on this host.
                    if (request.BackupList.Count > 0)
                    {
                        ISmBackupRepository repository = GetSnapInfoRepository(request.AppInstance, out bCluster);

                        if (bCluster == true)
                        {
                            // Register that this request was already redirected
                            request.Context[SmKeys._redirected_to_snapinfo_owner, Types._str] = "true";
                        }

                        if (repository != null)
                        {
                            return repository.DeleteBackups(request);
                        }
                    }
                }

                // Check if this is only a metadata deletion
                bool bMetaDataDeletion = IsMetaDataDeletionOnly(request);
                // Metadata-only deletion goes straight to DeleteBackupMetadataComponent, skipping
                // the existence filter and the policy handler.
                if (bMetaDataDeletion)
                {
                    // Do only a metadata deletion
                    response = DeleteBackupMetadataComponent(request);
                    return response;
                }

                // Filter to remove VMs with non existent requested backups
                FilterAppObjectsWithBackup(request);

                // After filtering, an empty list means none of the requested objects holds the
                // requested backup.
                if (request.BackupList.Count <= 0)
                {
                    SmExceptionHandler.ProcessSmError("The specified backup does not exist for some of the objects in the dataset.");
                }

                // Call all the get backups process
                SmPolicyExecutionStatus status = ProcessBackupDeletionRequest(request);
                // A failed status from the policy handler is reported with its own message
                // appended to the error text.
                if (status.smResult.Failed())
                {
                    SmExceptionHandler.ProcessSmError("An error occurred while processing the delete backups request." + status.smResult._message);
                }
                return response;
            }
            catch (System.Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occurred while processing the delete backups request.", e);
                return null;
            }
            finally
            {
                LogManager.Log(eLogLevel.Info, "SmSnapInfoBackupRepository::DeleteBackups-Exit");
            }
        }     

        /// <summary>
        /// Passes the request straight to the SnapInfo manager with no validation or cluster
        /// redirection; any exception is reported and turned into a null response.
        /// </summary>
        public SmCreateSnapInfoBackupResponse CreateSnapInfoBackup(SmCreateSnapInfoBackupRequest request)
        {
            try
            {
                return m_snapInfoManager.CreateSnapInfoBackup(request);
            }
            catch (System.Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occurred while processing the snapinfo create backup request.", e);
                return null;
            }
            finally
            {
                LogManager.Log(eLogLevel.Info, "SmSnapInfoBackupRepository::DeleteBackups-Exit");
            }
        }

        /// <summary>
        /// Removes backup metadata from the app instance's SnapInfo for each backup in the request.
        /// A backup is identified by BackupId when that is non-empty, otherwise by BackupTime when
        /// it is not the default DateTime. A backup with neither is skipped without error.
        /// </summary>
        public SmDeleteBackupsResponse DeleteBackupMetadataComponent(SmDeleteBackupsRequest request)
        {
            SmDeleteBackupsResponse response = null;

            try
            {
                LogManager.Log("SmSnapInfoBackupRepository::DeleteBackupMetadataComponent-Enter");

                response = new SmDeleteBackupsResponse();

                // Check imput validity
                if (request == null || request.AppInstance == null)
                {
                    SmExceptionHandler.ProcessSmError("Error: The delete backup request is invalid.");                    
                    return response;
                }

                foreach( SmBackup backup in request.BackupList )
                {
                    // An entry without objects stops the loop and returns at once; deletions
                    // already made for earlier entries in the list are not undone.
                    if (backup.AppObjectList == null || backup.AppObjectList.Count <= 0)
                    {
                        SmExceptionHandler.ProcessSmError("Error: The delete backup request is invalid.");                    
                        return response;
                    }

                    if (!String.IsNullOrEmpty(backup.BackupId))
                    {
                        m_snapInfoManager.DeleteBackup(request.AppInstance, backup.AppObjectList, backup.BackupId);
                    }
                    else
                    {
                        // default(DateTime) marks an unset time, so only a backup with a real
                        // timestamp is deleted by time.
                        if (backup.BackupTime != default(DateTime))
                        {
                            m_snapInfoManager.DeleteBackup(request.AppInstance, backup.AppObjectList, backup.BackupTime);
                        }
                    }
                }

                return response;
            }
            catch (System.Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing the delete backup metadata component request.", e);
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapInfoBackupRepository::DeleteBackupMetadataComponent-Exit");
            }
        }       

        /// <summary>
        /// Runs the retention policy handler over the request's backups. The handler is chosen from
        /// the first backup's object list and receives policy data built from the request, and then
        /// Initialize, Execute and GetStatus are called in that order. An empty BackupList skips
        /// the handler and returns a null status, though both progress events are still sent.
        /// </summary>
        public SmPolicyExecutionStatus ProcessBackupDeletionRequest(SmDeleteBackupsRequest request)
        {
            SmPolicyExecutionStatus status = null;

            try
            {
                LogManager.Log("SmSnapInfoBackupRepository::ProcessBackupDeletionRequest-Enter");

                // Logging
                LogManager.NotifyEvent(request.Id.Id, "Preparing for backup deletion...");
                if (request.BackupList.Count > 0)
                {
                    // Every backup in the request is handled by this one handler, chosen from the
                    // first entry's objects.
                    RetentionPolicyHandler policyHandler = ConfigManager.GetRetentionPolicyHandler(request.BackupList[0].AppObjectList);
                    SmPolicyInfo policyInfo = PolicyHelper.GetPolicyData(request);
                    // The handler is given this repository in the policy data so that it can call
                    // back into it while executing.
                    policyInfo[SmKeys.repository] = this;

                    policyHandler.Initialize(policyInfo);                    

                    policyHandler.Execute();
                    status = policyHandler.GetStatus();
                }

                // Logging
                LogManager.NotifyEvent(request.Id.Id, "Backup deletion completed.");

                return status;
            }
            catch (System.Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing backup deletion request.", e);
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapInfoBackupRepository::ProcessBackupDeletionRequest-Exit");
            }
        }

        /// <summary>
        /// Affects the results of later cache-enabled lookups made through the same manager.
        /// </summary>
        public void ClearMetadataCache()
        {
            // Clear out the metadata cache
            m_snapInfoManager.ClearMetadataCache();
        }

        // Removes from the request the objects that do not have the requested backup
        protected void FilterAppObjectsWithBackup(SmDeleteBackupsRequest request)
        {
            // Works in place: each backup's AppObjectList is replaced by the objects that have
            // that backup, and request.BackupList is replaced by the backups that keep at least
            // one object. For example, a backup B with objects X and Y, where only X lists B,
            // keeps just X; if neither lists B, B is dropped.
            List<SmBackup> backupList = new List<SmBackup>();
            foreach (SmBackup backup in request.BackupList)
            {
                List<SmObject> appObjects = new List<SmObject>();

                foreach (SmObject appObject in backup.AppObjectList)
                {
                    List<SmBackup> backups = m_snapInfoManager.GetBackups(request.AppInstance, appObject);

                    SmBackup b = RepositoryHelper.IsBackupInList(backups, backup.BackupId);
                    if (b == null)
                    {
                        // Removed objects are written to the request's report log, so the caller
                        // can see which objects were left out of the deletion.
                        LogManager.LogReport(
                            String.Format("Backup {0} does not exist for object {1}. This object will be removed from backup delete request.", backup.BackupId, appObject.GetDescription()),  request.Context);
                    }
                    else
                    {
                        LogManager.Log(eLogLevel.Info, "Backup {0} exists for object {1}.", backup.BackupId, appObject.GetDescription());
                        appObjects.Add(appObject);
                    }
                }

                // Reset the AppObject collections to those that are not filtered out...
                backup.AppObjectList = appObjects;

                // Only if we still have object to delete from, we will continue
                if (appObjects.Count > 0)
                {
                    // Only backups with objects left are kept for deletion.
                    backupList.Add(backup);
                }
            }

            request.BackupList = backupList;    
        }

        /// <summary>
        /// Reads the redirect flag from the request Context. A missing or empty value means not
        /// redirected; otherwise the value is parsed with bool.Parse. That accepts "true" or
        /// "false" in any letter case and throws FormatException for anything else, which the
        /// calling handler's catch block then reports.
        /// </summary>
        private bool IsRedirected(SmRequest request)
        {
            string str_value = request.Context[SmKeys._redirected_to_snapinfo_owner, Types._str];
            if (string.IsNullOrEmpty(str_value)==false)
            {
                if(bool.Parse(str_value))
                {
                    return true;
                }
                else
                {
                    return false;
                }    
            }
            return false;
        }

        /// <summary>
        /// Asks the cluster wrapper about strHost and returns true only when the host is in a
        /// cluster and the node name the wrapper reports equals strHost, ignoring case. A cluster
        /// that reports a different node name counts as not a cluster here.
        /// </summary>
        private bool IsClusterSystem(string strHost)
        {
            string strNodeName = string.Empty;
            SMWMIClusterWrapper cluster_wrapper = new SMWMIClusterWrapper(strHost);
            // Only the node name from the wrapper is used; the volume list it returns is not
            // consulted.
            List<string> smVolumes = null;
            
            LogManager.Log(eLogLevel.Verbose, "Checking if {0} is a cluster system...", strHost);
            
            bool bCluster = cluster_wrapper.IsClusterSystem(out strNodeName, out smVolumes);

            if (bCluster && strNodeName.ToLower() == strHost.ToLower())
            {
                return true;
            }

            return false;
        }

        #endregion

        #region ISmServiceProvider Members

        public SmServiceInfo ServiceInfo
        {
            get { return m_serviceInfo; }            
            set { m_serviceInfo = null; }
        }

        /// <summary>
        /// The lifecycle members are empty because the repository keeps no running state to set up
        /// or tear down; Ping returning without error is its whole answer.
        /// </summary>
        public void Initialize(SmContext context)
        {}

        public void Start(SmContext context)
        {}

        public void Stop(SmContext context)
        {}

        public void Stop(SmContext context, TimeSpan timeout)
        {}

        public void Pause(SmContext context)
        {}

        public void Ping()
        {}
        #endregion


        /// <summary>
        /// Looks up a single backup of one object by BackupId in the app instance's SnapInfo,
        /// without cluster redirection. A missing backup raises an error event for the request, is
        /// reported as an error, and yields null.
        /// </summary>
        public SmGetBackupInfoResponse GetBackupInfo(SmGetBackupInfoRequest request)
        {
            SmGetBackupInfoResponse response = null;

            try
            {
                LogManager.Log("SmSnapInfoBackupRepository::GetBackupInfo-Enter");

                // Request, AppObject and AppInstance are all needed: the lookup uses the instance
                // and the object, and the error message uses the object's name.
                if (request == null || request.AppObject == null || request.AppInstance == null)
                {
                    SmExceptionHandler.ProcessSmError("Error: The get backup info request is not valid.");                    
                    return response;
                }

                response = new SmGetBackupInfoResponse();

                List<SmBackup> backups = m_snapInfoManager.GetBackups(request.AppInstance, request.AppObject);

                SmBackup backup = RepositoryHelper.IsBackupInList(backups, request.BackupId);

                if (backup == null)
                {
                    LogManager.NotifyEvent(request.Id.Id, "Error: The backup specified " + request.BackupId + " does not exist for VM " + request.AppObject.Name, request.Context, SmStatus.eError);
                    SmExceptionHandler.ProcessSmError(String.Format("Error: The backup specified does not exist."));
                    return null;
                }

                response.Backup = backup;

                return response;
            }
            catch (System.Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing the get backup info request.", e);
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapInfoBackupRepository::GetBackupInfo-Exit");
            }
        }


        #region ISmBackupRepository Members


        /// <summary>
        /// Always throws NotSupportedException; this repository does not hand out repository
        /// instances through this call.
        /// </summary>
        public SmBackupRepositoryResponse BackupRepositoryInstance(SmBackupRepositoryRequest request)
        {
            throw new NotSupportedException();
        }

        #endregion
    }

    //Snapinfo Path Class
    public class SmSnapInfoPath
    {
        /// <summary>
        /// Defaults to an empty string, so SnapInfo is not null for an object made with the
        /// parameterless constructor unless null is assigned later.
        /// </summary>
        protected String m_strSnapInfo = string.Empty;

        public SmSnapInfoPath()
        {            
        }

        public SmSnapInfoPath(String strSnapInfo)
        {
            m_strSnapInfo = strSnapInfo;
        }

        public String SnapInfo
        {
            get { return m_strSnapInfo; }
            set { m_strSnapInfo = value; }
        }
    }

    /// <summary>
    /// Static strings shared by other code; because they are static fields rather than constants,
    /// they are read at run time and can be reassigned.
    /// </summary>
    public class SmSnapInfoConstants
    {
        public static String _snapinfo = "__SnapInfo";
        public static String _snapinfo_tag = "SnapInfo__";
        public static String _snapinfo_ext = ".snapinfo";
    }
}
