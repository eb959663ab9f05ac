/*
 * Plans and supports Hyper-V backups. Pre-backup policies run through a PolicyEngine, and policy
 * data decides between a distributed and a local backup. Each requested VM is grouped into a
 * per-host backup request keyed by its owner node. The grouping path reads VM details from vmInfo
 * and lstVms, checks whether all of a VM's storage is on a cluster shared volume, and calls
 * IsDistributedBackup for each VM. HyperVBackupTask sends a request to one host's protection
 * service on its own thread: Execute starts it, and Wait joins it before status or smException is
 * read. LogBackupResult writes per-VM results as XML to the report, and HyperVClusterHelper finds
 * cluster resources for a VM by its VmID.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Management;
using System.IO;
using System.Xml.Serialization;
using System.Linq;

using SnapMgrHelper;
using SDServiceProxy;

namespace GaldaLor.SnapManager
{
    public partial class HyperVBackupRestoreEngine
    {
        #region Members
        /// <summary>
        /// Cluster name whose current owner node CreateClusterBackupRequests looks up; it is only
        /// consulted when bCluster is true and this string is not empty.
        /// </summary>
        protected string strClusterName = string.Empty;
        protected bool bCluster = false;
        protected List<string> lstNodes = new List<string>();
        protected string strSnapInfoOwner = string.Empty;
        /// <summary>
        /// When true, ProcessPrePolicies skips reading the saved-state option and
        /// IsDistributedBackup does not read the Distributed_Backup option.
        /// </summary>
        protected bool bCrashConsistentBackup = false;

        /// <summary>
        /// VM detail list passed to HvBackupHelper.GetVmData to build the per-VM data that
        /// CreateClusterBackupRequests matches against the requested objects.
        /// </summary>
        protected List<HyperVVMInfoDetail> vmInfo = null;
        /// <summary>
        /// VMs given to the policy engine as vm_data, searched by Id in CreateClusterBackupRequests
        /// to find each VM's cluster owner, and serialized into every per-owner request.
        /// </summary>
        protected List<SmHyperVVM> lstVms = new List<SmHyperVVM>();
        protected HvVMInfo hvVMInfo = new HvVMInfo();
        protected ISmBackupRepository repository = null;
        protected SmContext context = null;
        /// <summary>
        /// Keys are compared case-insensitively with the invariant culture, so keys differing only
        /// in letter case share one entry.
        /// </summary>
        protected Hashtable vmBackupStatus = new Hashtable(StringComparer.InvariantCultureIgnoreCase);
        protected static object objMutex = new object();
        /// <summary>
        /// Static, so it is shared by every engine instance; CreateClusterBackupRequests sets it to
        /// true when a VM qualifies for a distributed CSV backup, and no code here sets it back to
        /// false.
        /// </summary>
        static bool isDistBackupPossible = false;
        SmCreateSnapInfoBackupRequest sibackuprequest = new SmCreateSnapInfoBackupRequest();
        List<string> lstVMResourcesTakenOfflineForBackup = new List<string>();
        protected bool bNonVssErrors = false;
        /// <summary>
        /// Defaults to true; ProcessPrePolicies recomputes it from the saved-state option on
        /// non-crash-consistent backups, and it keeps its previous value on crash-consistent ones.
        /// </summary>
        protected bool bFailOnOfflineBackup = true;
        protected Dictionary<string, List<SmSnap>> BackupSnaps = null;
        #endregion Members
        #region Policy Handling

        /// <summary>
        /// Processes the pre policies settings.
        /// </summary>
        /// <param name="request">Backup Request</param>
        /// <returns>Policy Execution Status</returns>
        public SmPolicyExecutionStatus ProcessPrePolicies(SmBackupRequest request)
        {
            // Created before the try so the catch blocks can fill in the error and return it.
            SmPolicyExecutionStatus status = new SmPolicyExecutionStatus();

            try
            {
                LogManager.Log("HyperVBackupRestoreEngine::ProcessPrePolicies-Enter");

                // Only the script execution handler is registered, so the pre-policy run is
                // limited to what that handler does.
                PolicyEngine policyEngine = new PolicyEngine(request.Context);
                policyEngine.PolicyHandlers.Add(new ScriptExecutionHandler());

                // GetPolicyData works from request.Data, so an empty operation data object is
                // supplied when none is set.
                if (request.Data == null)
                    request.Data = new SmOperationData();

                SmPolicyInfo policyData = PolicyHelper.GetPolicyData(request);
                // The current VM list and the cluster flag go into the policy data so handlers can
                // see them during Execute.
                policyData[SmKeys.vm_data] = lstVms;
                policyData[SmKeys.cluster] = bCluster;

                SmOperationData tmpData = policyData[SmKeys.policy_data] as SmOperationData;
                // Marks this run as the pre-script phase before the engine is initialized with the
                // data.
                tmpData[SmKeys.process_pre_script, Types._str] = "true";

                if (!bCrashConsistentBackup)
                {
                    // Reset to the default first, so a missing or empty option means the backup
                    // fails when a VM cannot be backed up online.
                    bFailOnOfflineBackup = true;
                    if (tmpData != null && tmpData[SmBackupOptionsTags._allow_savedstate_backup] != null)
                    {
                        if (!string.IsNullOrEmpty(tmpData[SmBackupOptionsTags._allow_savedstate_backup].Value))
                        {
                            // Inverts the option: "true" (saved state allowed) gives false, and
                            // "False" gives true. Convert.ToBoolean throws FormatException for
                            // text other than true or false, which reaches the catch below and
                            // returns an error status.
                            bFailOnOfflineBackup = !Convert.ToBoolean(tmpData[SmBackupOptionsTags._allow_savedstate_backup].Value);
                        }
                    }
                    LogManager.LogReport(string.Format("Fail the backup if VM cannot be backed up online?: {0}", bFailOnOfflineBackup), request.Context);
                }

                // Initialize must come before Execute so the engine has the policy data; GetStatus
                // is read only after Execute finishes.
                policyEngine.Initialize(policyData);
                policyEngine.Execute();

                status = policyEngine.GetStatus();

                return status;
            }
            catch (Exception exception)
            {
                // Any failure, including one in Initialize or Execute, is logged to the report and
                // returned as an eError status instead of being thrown.
                LogManager.LogReport(@"An error occured while processing policy settings.", exception, request.Context);

                status.ex = new SmException(exception);
                status.status = SmStatus.eError;
                return status;
            }
            catch
            {
                LogManager.LogReport(@"An unknown error occured while processing policy settings.", request.Context);

                status.ex = new SmException("An unknown error occured while processing policy settings.");
                status.status = SmStatus.eError;
                return status;
            }
            finally
            {
                LogManager.Log("HyperVBackupRestoreEngine::ProcessPrePolicies-Exit");
            }
        }

        /// <summary>
        /// Whether distribution backup should be allowed/denied depending on the backup type, selected in SMHV GUI.
        /// </summary>
        /// <returns>Whteher distributed backup allowed</returns>
        public bool IsDistributedBackup(SmBackupRequest request)
        {
            // Defaults to true, so missing policy data or a missing option means distributed; this
            // is also the value the catch blocks return.
            bool distributed_backup = true;
            SmPolicyInfo policyData = null;
            try
            {
                LogManager.Log("HyperVBackupRestoreEngine::IsDistributedBackup-Enter");
                if (request.Data == null)
                    request.Data = new SmOperationData();

                policyData = PolicyHelper.GetPolicyData(request);
                if (policyData != null && policyData[SmKeys.policy_data] != null)
                {
                    SmOperationData tmpData = policyData[SmKeys.policy_data] as SmOperationData;
                    // Exact, case-sensitive match on the backup type text; a match returns false
                    // before any other option is read.
                    if (tmpData[SmBackupMetadata.BackupType, Types._str] == "Crash consistent")  // If  backup type is 'Crash Consistent' backup the backup will always be local
                    {
                        return false;
                    }
                    // When the engine's crash-consistent flag is set, the Distributed_Backup
                    // option is not read and the default of true stands.
                    if (!bCrashConsistentBackup)  // In crash consistent backup the backup will always be local even if cluster has been chosen
                    {
                        if (tmpData != null && tmpData[SmBackupMetadata.Distributed_Backup, Types._bool] != null)
                        {
                            // Case-insensitive compare: "True" or "TRUE" gives true, and any other
                            // text, such as "yes", gives false.
                            distributed_backup = tmpData[SmBackupMetadata.Distributed_Backup, Types._bool].ToLower().CompareTo("true") == 0 ? true : false;
                        }
                    }
                }
                LogManager.Log("IsDistributedBackup returns,  IsDistributedBackup = " + distributed_backup);
                return distributed_backup;
            }
            catch (Exception exception)
            {
                // Errors are reported but not thrown; the caller gets whatever value was set
                // before the failure.
                LogManager.LogReport(@"An error occured while finding whether distributed backup will be taken or not.", exception, request.Context);
                return distributed_backup;
            }
            catch
            {
                LogManager.LogReport(@"An error occured while finding whether distributed backup will be taken or not.", request.Context);
                return distributed_backup;
            }
            finally
            {
                LogManager.Log("HyperVBackupRestoreEngine::IsDistributedBackup-Exit");
            }
        }

        #endregion

        /// <summary>
        /// Static, so it works only on its arguments; it writes the per-VM outcome of a backup to
        /// the log and the report.
        /// </summary>
        public static void LogBackupResult(SmBackupRequest request, SmBackupResponse response)
        {
            try
            {
                LogManager.Log("HyperBackup::LogBackupResult-Enter");

                // An empty result list is treated as total failure, and one failed entry is added
                // for every requested object, using its Id and Name.
                if (response.VMReportStatus.VMReportStatus.Count == 0)
                {
                    LogManager.Log(eLogLevel.Error, "VM Report status list is empty. Marking failure for all VMs..");

                    SmVMReportStatus vmReportStatus;
                    foreach (SmObject vm in request.AppObjects)
                    {
                        vmReportStatus = new SmVMReportStatus();

                        vmReportStatus.VMId = vm.Id;
                        vmReportStatus.VMName = vm.Name;
                        vmReportStatus.ReportStatus = VMResults._failed;

                        response.VMReportStatus.VMReportStatus.Add(vmReportStatus);
                    }
                }

                LogManager.Log("Appending the VM report status  ");
                // Serializes the whole status list, including any entries just added, to XML text.
                XmlSerializer serializer = new XmlSerializer(typeof(SmVMReportStatusList));
                StringWriter sw = new StringWriter();
                serializer.Serialize(sw, response.VMReportStatus);
                sw.Flush();

                LogManager.Log("Appending the VM report " + sw.ToString());

                // The same XML goes to the general log above and to the request's report context
                // here.
                LogManager.LogReport(sw.ToString(), request.Context);
            }
            catch (Exception ex)
            {
                // Failures are logged only; nothing is rethrown to the caller.
                LogManager.Log("An error occured in HyperBackup::LogBackupResult", ex);
            }
            catch
            {
                LogManager.Log("An unknown error occured in HyperBackup::LogBackupResult");
            }
            finally
            {
                LogManager.Log("HyperBackup::LogBackupResult-Exit");
            }
        }

        /// <summary>
        /// Returns true only when the configuration location, the snapshot location and every disk
        /// that has VD info all report a CSV disk.
        /// </summary>
        bool IsVMRunningOnCSV(SmHyperVVM hypervVM)
        {
            // Starts true and can only be cleared, since the "&= true" branches leave it
            // unchanged.
            bool isCsv = true;
            if (null == hypervVM)
                return false;

            String Message = String.Format("IsVMRunningOnCSV called for vm Guid ={0} and vm Name ={1}", hypervVM.Id, hypervVM.Name);
            LogUtility.WriteLog(Message);

            try
            {
                // Missing VD info for the configuration or snapshot location counts as not being
                // on CSV.
                if (null != hypervVM.vminfoDetail.VDInfoOfVMConfigurationResource)
                {
                    if (hypervVM.vminfoDetail.VDInfoOfVMConfigurationResource.bCSVDisk)
                    {
                        LogManager.Log("VM configuration location is running on CSV");
                        isCsv &= true;
                    }
                    else
                        isCsv = false;
                }
                else
                {
                    isCsv = false;
                    LogManager.Log(eLogLevel.Error, "VD Info is null for VM configuration file.");
                }

                if (null != hypervVM.vminfoDetail.VDInfoOfVMSnapshotFile)
                {
                    if (hypervVM.vminfoDetail.VDInfoOfVMSnapshotFile.bCSVDisk)
                    {
                        LogManager.Log("VM Snapshot location is running on CSV");
                        isCsv &= true;
                    }
                    else
                        isCsv = false;
                }
                else
                {
                    isCsv = false;
                    LogManager.Log(eLogLevel.Error, "VD Info is null for VM snapshot file location.");
                }

                // Example: configuration and snapshot on CSV, disk A on CSV and disk B not on CSV
                // gives false. Disks with no VD info are skipped, so when every disk lacks it, the
                // result rests on the two locations alone.
                foreach (HyperVVMDisk vmDisk in hypervVM.vminfoDetail.vmDiskArray)
                {
                    if (null == vmDisk.VHD_VD_INFO)
                    {
                        LogManager.Log(eLogLevel.Error, "Skipping VHD {0}, disk ID {1} as VDInfo is NULL.", vmDisk.szVHDFullPath, vmDisk.diskID);
                        continue;
                    }
                    if (vmDisk.VHD_VD_INFO.bCSVDisk)
                    {
                        LogManager.Log("VM vhd is running on CSV");
                        isCsv &= true;
                    }
                    else
                        isCsv = false;
                }
            }
            catch (Exception e)
            {
                // Any exception, such as a null vminfoDetail or disk array, gives false.
                LogUtility.WriteLog("IsVMRunningOnCSV thrown an exception reason = " + e.Message);
                isCsv = false;
            }
            return isCsv;
        }

        /// <summary>
        /// Finds the first VM whose detail GUID equals strVmGUID, ignoring case; it returns null
        /// for an empty GUID, a null or empty list, or no match.
        /// </summary>
        SmHyperVVM GetVMData(List<SmHyperVVM> listHypervVMs, string strVmGUID)
        {
            if (String.IsNullOrEmpty(strVmGUID))
                return null;
            if (null == listHypervVMs || 0 == listHypervVMs.Count)
                return null;
            SmHyperVVM hypervVM = null;
            try
            {
                LogUtility.WriteLog("GetVMData called with GUID = " + strVmGUID);
                foreach (SmHyperVVM vm in listHypervVMs)
                {
                    // Entries with no detail or an empty GUID are passed over; both sides are
                    // lower-cased, so "ABC-1" matches "abc-1".
                    if (null != vm.vminfoDetail && !String.IsNullOrEmpty(vm.vminfoDetail.szGUID) && vm.vminfoDetail.szGUID.ToLower() == strVmGUID.ToLower())
                    {
                        hypervVM = vm;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged, and the method still returns any match found before it.
                LogUtility.WriteLog("GetVMData thrown an exception reason = " + ex.Message);
            }
            finally
            {
                LogUtility.WriteLog("GetVMData returned");
            }
            return hypervVM;
        }

        /// <summary>
        /// Splits the request's objects into per-host requests keyed by the lower-cased owner node
        /// name; each value is a copy of the original request with its own object list.
        /// </summary>
        Dictionary<string, SmBackupRequest> CreateClusterBackupRequests(SmBackupRequest request)
        {
            LogUtility.WriteLog("CreateClusterBackupRequests called");
            // Windows 2012 is one of the three conditions for distributing CSV VMs, and it is read
            // once for the whole loop.
            bool isWin2012 = SnapMgrHelper.OSInfo.IsWindows2012();
            Dictionary<string, SmBackupRequest> owners = new Dictionary<string, SmBackupRequest>();

            try
            {
                List<SmHyperVVM> listHypervVMs = HvBackupHelper.GetVmData(vmInfo, request.AppInstance, request.AppObjects);

                SMWMIClusterWrapper helper = new SMWMIClusterWrapper(request.AppInstance.Name);
                string clusVmOwner = string.Empty;
                // The cluster owner is only needed on the distributed CSV path; it stays empty for
                // a non-cluster engine or an empty cluster name.
                if (bCluster && (!String.IsNullOrEmpty(strClusterName)))
                {
                    // get cluster owner
                    clusVmOwner = helper.GetClusterNameOwner(strClusterName);
                    LogManager.LogReport(String.Format("Owner of the cluster [{0}] ", clusVmOwner), request.Context);
                }

                foreach (SmObject smObject in request.AppObjects)
                {
                    // Objects with no matching VM data are left out of every per-host request.
                    SmHyperVVM hypervVM = GetVMData(listHypervVMs, smObject.Id);

                    if (null == hypervVM)
                        continue;

                    // Holds the IsVMRunningOnCSV result, which is true only when all of the VM's
                    // storage is on CSV.
                    bool isCrashConsistentBackup = IsVMRunningOnCSV(hypervVM);


                    /*
                     *  get hyper-v resource information from the VM list
                     */
                    LogManager.LogReport(String.Format("Retrieving resource information for VM [{0}] ", smObject.Id), request.Context);

                    // The owner comes from lstVms, matched by Id; a VM that is not found there, is
                    // not clustered or has no owner is assigned to the local machine.
                    SmHyperVVM vmRes = lstVms.Find(vm => vm.Id == smObject.Id);

                    string szRefreshedClusterVmOwner = "";
                    if (null != vmRes
                        && vmRes.vminfoDetail.bClustered == true
                        && (!string.IsNullOrEmpty(vmRes.vminfoDetail.szClusterOwner)))
                    {
                        LogManager.LogReport(String.Format("Retrieval of resource information for VM [{0}] completed successfully.", smObject.Id), request.Context);

                        szRefreshedClusterVmOwner = vmRes.vminfoDetail.szClusterOwner;
                    }
                    else
                    {
                        LogManager.LogReport(String.Format("Retrieval of resource information for VM [{0}] failed. Setting local host as owner for processing the backup request.", smObject.Id), request.Context);

                        szRefreshedClusterVmOwner = Environment.MachineName;
                    }

                    LogManager.LogReport(String.Format("Owner of VM [{0}] ", szRefreshedClusterVmOwner), request.Context);


                    SmBackupRequest tmpRequest = null;
                    // Looks up an existing request for the VM's own owner; the lower-cased key
                    // makes node names match regardless of case.
                    bool bFound = owners.TryGetValue(szRefreshedClusterVmOwner.ToLower(), out tmpRequest);

                    // Re-read from the policy data for every VM.
                    bool isDistributedBackup = this.IsDistributedBackup(request);
                    // When the VM is on CSV, the OS is Windows 2012 and distribution is allowed,
                    // the VM joins the request under the first key the dictionary enumerates,
                    // whichever host that is, instead of its own owner's request.
                    if (isCrashConsistentBackup && isWin2012 != false && isDistributedBackup)
                    {
                        isDistBackupPossible = true;

                        // Example: VMs A then B, both on CSV, owned by node1 and node2, with
                        // cluster owner node3. A finds no entry and gets a new request stored
                        // under "node3", and B finds owners non-empty and is added to that
                        // request. If a non-CSV VM owned by node2 came first, A and B would join
                        // node2's request instead, so object order matters.
                        if (owners.Count > 0)
                        {
                            string firstVMOwner = owners.Keys.ElementAt(0);
                            bool getted = owners.TryGetValue(firstVMOwner.ToLower(), out tmpRequest);
                            if (getted)
                            {
                                if (tmpRequest.AppObjects == null)
                                    tmpRequest.AppObjects = new List<SmObject>();

                                tmpRequest.AppObjects.Add(smObject);
                                continue;
                            }
                        }
                    }

                    // bFound is false when no request exists yet for the VM's owner, which is
                    // always so for the first VM.
                    if (false == bFound || null == tmpRequest)
                    {
                        // The copy keeps the original request's Id, gets a fresh object list, and
                        // its context is flagged as redirected to an owner.
                        tmpRequest = new SmBackupRequest(request);
                        tmpRequest.Id.Id = request.Id.Id;
                        tmpRequest.AppObjects = new List<SmObject>();

                        tmpRequest.AppObjects.Add(smObject);

                        tmpRequest.Context[SmKeys._redirected_to_owner, Types._str] = "true";

                        // A new local HvVMInfo is built from the whole lstVms and serialized into
                        // the request context, so the target host receives the full VM list.
                        HvVMInfo hvVMInfo = new HvVMInfo(lstVms);
                        string strHvVMInfo = HvBackupHelper.GetVMInfo(hvVMInfo);

                        tmpRequest.Context[SmhvBackupMetadata.HyperVVMListInfo, Types._str] = strHvVMInfo;

                        // This key decides the target host: the cluster owner on the distributed
                        // CSV path, otherwise the VM's owner. A CSV VM can be stored under the
                        // cluster owner even though bFound was checked against its own owner.
                        if (isCrashConsistentBackup && isWin2012 != false && isDistributedBackup != false && !string.IsNullOrEmpty(clusVmOwner))
                        {
                            owners[clusVmOwner.ToLower()] = tmpRequest;
                        }
                        else
                        {
                            owners[szRefreshedClusterVmOwner.ToLower()] = tmpRequest;
                        }
                    }
                    else
                    {
                        // A later VM with the same owner is appended to the request already made
                        // for that owner.
                        if (tmpRequest.AppObjects == null)
                            tmpRequest.AppObjects = new List<SmObject>();

                        tmpRequest.AppObjects.Add(smObject);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown, so the caller gets no partial dictionary.
                LogUtility.WriteLog("CreateClusterBackupRequests thrown an exception reason = " + ex.Message);
                throw ex;
            }
            finally
            {
                LogUtility.WriteLog("CreateClusterBackupRequests finished");
            }
            return owners;
        }

        /// <summary>
        /// Reads the VM's basic details from the local machine by GUID and returns true at the
        /// first disk whose VD info marks a Hyper-V pass-through disk; disks with no VD info are
        /// ignored.
        /// </summary>
        private bool IsPassThroughDiskAttached(string VMGUID)
        {
            bool bPassThroughDiskAttached = false;
            HyperVVMInfoDetail vmInfo = HyperVWMIHelper.GetVMBasicDetails(Environment.MachineName, VMGUID);

            for (int i = 0; i < vmInfo.vmDiskArray.Count; i++)
            {
                if (vmInfo.vmDiskArray[i].VHD_VD_INFO != null)
                {
                    if (vmInfo.vmDiskArray[i].VHD_VD_INFO.bHyperVPassthrough == true)
                    {
                        bPassThroughDiskAttached = true;
                        break;
                    }
                }
            }
            LogManager.Log("bPassThroughDiskAttached = " + bPassThroughDiskAttached);
            return bPassThroughDiskAttached;
        }

        /// <summary>
        /// Returns true at the first non-null disk marked shared; a null detail, a null disk array
        /// or no shared disk gives false.
        /// </summary>
        private bool IsSharedDiskAttached(HyperVVMInfoDetail vmInfo)
        {
            bool bIsSharedDiskAttached = false;
            if (vmInfo != null)
            {
                if (vmInfo.vmDiskArray != null)
                {
                    for (int i = 0; i < vmInfo.vmDiskArray.Count; i++)
                    {
                        if (vmInfo.vmDiskArray[i] != null)
                        {
                            if (vmInfo.vmDiskArray[i].bShared == true)
                            {
                                bIsSharedDiskAttached = true;
                                break;
                            }
                        }
                    }
                }
            }
            LogManager.Log("bSharedDiskAttached = " + bIsSharedDiskAttached);
            return bIsSharedDiskAttached;
        }

        /// <summary>
        /// Serializes the snapshot locator together with the vault flag and label into one string;
        /// on a serialization error it logs and returns an empty string.
        /// </summary>
        private string GetSnapshotMetaData(SDStorageSnapshot storageSnapshot, string vaultEnabled, string vaultLabel)
        {
            string metadata = "";

            try
            {
                metadata = SmSerializer.Serialize<SnapshotLocatorEx>(new SnapshotLocatorEx
                {
                    SnapshotLocator = storageSnapshot.Snapshot,
                    IsSnapshotVaulted = vaultEnabled,
                    SnapVaultLabel = vaultLabel
                });
            }
            catch (Exception exCatch)
            {
                LogUtility.WriteLog("Exception ex-" + exCatch.ToString());
                return metadata;
            }
            finally
            {
            }
            return metadata;
        }

        /// <summary>
        /// Returns the raw text of the SnapVault option, not a parsed boolean, or "false" when the
        /// option is absent.
        /// </summary>
        private string IsSnapVaultEnabled(SmBackupRequest request)
        {
            string snapvaultEnabled = "false";

            SmPolicyInfo policyData = PolicyHelper.GetPolicyData(request);
            SmOperationData smOperationData = policyData[SmKeys.policy_data] as SmOperationData;

            SmKeyValue snapVaulEnabledValue = smOperationData[SmBackupOptionsTags._replication_snapvault];
            if (snapVaulEnabledValue != null)
                snapvaultEnabled = snapVaulEnabledValue.Value;

            LogManager.Log(string.Format("IsSnapVaultEnabled : SnapVault is {0}", snapvaultEnabled));
            return snapvaultEnabled;
        }

        /// <summary>
        /// Returns the SnapVault label from the policy data, or an empty string when it is not set.
        /// </summary>
        private string GetSnapVaultLabel(SmBackupRequest request)
        {
            string snapVaultLabel = "";
            SmPolicyInfo policyData = PolicyHelper.GetPolicyData(request);
            SmOperationData smOperationData = policyData[SmKeys.policy_data] as SmOperationData;

            SmKeyValue snapVaultLabelValue = smOperationData[SmBackupMetadata.snapvault_Label];
            if (snapVaultLabelValue != null)
                snapVaultLabel = snapVaultLabelValue.Value;
            LogManager.Log(string.Format("GetSnapVaultLabel : SnapVaultLabel is {0}", snapVaultLabel));

            return snapVaultLabel;
        }

    }


    /// <summary>
    /// Runs one backup request against one host's protection service on a separate thread. status
    /// moves from eIdle to eExecutionOn, then to eSuccess or eError, and on error smException holds
    /// the details.
    /// </summary>
    public class HyperVBackupTask
    {
        public SmStatus status = SmStatus.eIdle;
        public SmBackupRequest request = null;
        public SmBackupResponse response = null;
        public SmException smException = null;
        public System.Threading.Thread thread = null;
        /// <summary>
        /// Defaults to the local machine, so the parameterless constructor targets this host.
        /// </summary>
        public string strHost = Environment.MachineName;
        public SmContext context = null;

        public HyperVBackupTask()
        {
            LogManager.Log("HyperVBackupTask::HyperVBackupTask()-Enter-Exit");
        }

        /// <summary>
        /// Leaves context null; only the three-argument constructor sets it.
        /// </summary>
        public HyperVBackupTask(string strTargetHost, SmBackupRequest backupRequest)
        {
            LogManager.Log("HyperVBackupTask::HyperVBackupTask(string,string)-Enter");
            strHost = strTargetHost;
            request = backupRequest;
            LogManager.Log("HyperVBackupTask::HyperVBackupTask(string,string)-Exit");
        }
        public HyperVBackupTask(string strTargetHost, SmBackupRequest backupRequest, SmContext smContext)
        {
            LogManager.Log("HyperVBackupTask::HyperVBackupTask(string,string,context)-Enter");
            strHost = strTargetHost;
            request = backupRequest;
            context = smContext;
            LogManager.Log("HyperVBackupTask::HyperVBackupTask(string,string,context)-Exit");
        }

        /// <summary>
        /// The fields are written on the worker thread, so read status or smException only after
        /// Wait has returned.
        /// </summary>
        public void Execute()
        {
            LogManager.Log("HyperVBackupTask::Execute-Enter");
            thread = new System.Threading.Thread(new System.Threading.ThreadStart(Run));
            thread.Start();
            LogManager.Log("HyperVBackupTask::Execute-Exit");
        }

        /// <summary>
        /// Returns at once if Execute was never called; otherwise it blocks until Run ends.
        /// Replacing the thread through BackupThread changes which thread is joined.
        /// </summary>
        public void Wait()
        {
            try
            {
                LogManager.Log("HyperVBackupTask::Wait-Enter");
                if (null == thread)
                    return;
                thread.Join();
            }
            catch (Exception exception)
            {
                LogManager.LogReport(@"An error occured while waiting for backup task to complete.", exception, context);
            }
            catch
            {
                LogManager.LogReport(@"An unknown error occured while waiting for backup task to complete.", context);
            }
            finally
            {
                LogManager.Log("HyperVBackupTask::Wait-Exit");
            }
        }


        /// <summary>
        /// Runs on the worker thread; failures are caught and recorded in status and smException
        /// rather than passed to the caller.
        /// </summary>
        public void Run()
        {
            try
            {
                LogManager.Log("HyperVBackupTask::Run-Enter");


                status = SmStatus.eExecutionOn;

                LogManager.LogReport("Creating Protection service client.. ", context);

                // The port for the target host comes from PortHelper, so each host can use its own
                // port.
                SnapManagerServer server = new SnapManagerServer(strHost, PortHelper.GetPortHelper().GetPort(strHost));
                ProtectionServiceClient client = ProtectionServiceClientFactory.CreateInstanceEx(server);
                // The client is disposed when CreateBackup returns or throws.
                using (client)
                {
                    LogManager.LogReport("Creation of Protection service client completed successfully. ", context);

                    LogManager.LogReport("Invoking ProtectionService::CreateBackup.. ", context);

                    client.channel.CreateBackup(request);

                    LogManager.LogReport("Invocation of ProtectionService::CreateBackup completed.", context);
                    // Success only means CreateBackup returned without an exception; response is
                    // not set here.
                    status = SmStatus.eSuccess;
                }
            }
            catch (Exception ex)
            {
                status = SmStatus.eError;

                // The host name goes into the message so failures from parallel tasks can be told
                // apart.
                string szMessage = string.Format("An error occurred in the backup process.[Host: {0}]", strHost);
                smException = new SmException(ex, szMessage);
                LogManager.LogReport(smException, context);
            }
            catch
            {
                status = SmStatus.eError;

                string szMessage = string.Format("An unknown error occurred in the backup process.[Host: {0}]", strHost);
                smException = new SmException(szMessage);
                LogManager.LogReport(smException, context);
            }
            finally
            {
                LogManager.Log("HyperVBackupTask::Run-Exit");
            }
        }

        /// <summary>
        /// Returns an empty string if building the text fails, for example when request is null.
        /// </summary>
        public string GetDescription()
        {
            try
            {
                string description = String.Format("Backup Task [Host: {0}]\n\n Request: {1}",
                                        strHost,
                                        request.GetDescription());
                return description;
            }
            catch (Exception ex)
            {
                LogManager.Log("An error occured in HyperVBackupTask::GetDescription()");
                LogManager.Log(ex);
                return String.Empty;
            }
            catch
            {
                LogManager.Log("An unknown error occured in HyperVBackupTask::GetDescription()");
                return String.Empty;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Exposes the same field that Execute sets and Wait joins.
        /// </summary>
        public System.Threading.Thread BackupThread { get { return thread; } set { thread = value; } }
    }

    /// <summary>
    /// Looks up failover cluster resources for a VM by matching the VmID private property.
    /// </summary>
    public class HyperVClusterHelper
    {
        /// <summary>
        /// Cluster resource type names and private property names used by the lookups and property
        /// reads below.
        /// </summary>
        public static string _vm_resource_type = @"Virtual Machine";
        public static string _vm_config_resource_type = @"Virtual Machine Configuration";
        public static string _vm_id = @"VmID";
        public static string _vm_offline_action = @"OfflineAction";
        public static string _vm_shutdown_action = @"ShutdownAction";

        public static uint _vm_offline_action_save = 1;
        public static uint _vm_shutdown_action_offline = 0;

        /// <summary>
        /// resource is set to null first, so it stays null on every failure path; when several
        /// resources match, the first one is returned.
        /// </summary>
        public static void GetHyperVVMResourceInfo(string strHost, string strId, out SMClusterResource resource)
        {
            resource = null;
            try
            {
                LogManager.Log(@"HyperVClusterHelper::GetHyperVVMResourceInfo-Enter");

                if (string.IsNullOrEmpty(strId))
                {
                    // If ProcessSmError throws, the catch below logs the error and resource stays
                    // null.
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError(@"Error: Invalid input specified for retrieving Hyper-V Virtual machine information.");
                }

                ClusterResourceWrapper clusHelper = new ClusterResourceWrapper(strHost);
                List<SMClusterResource> resources = null;

                #region Get Hyper-V configuration information

                LogManager.Log("calling ClusterResourceWrapper::GetResourceData");

                clusHelper.GetResourceData(HyperVClusterHelper._vm_resource_type, HyperVClusterHelper._vm_id, strId, true, out resources);
                // A missing resource is logged as an error but not thrown, so callers must check
                // resource for null.
                if ((resources == null) || (resources.Count <= 0))
                {
                    string szMessage = string.Format("Error: Resource for Hyper-V VM [Id: {0}, Host: {1}] does not exist", strId, strHost);
                    LogManager.Log(eLogLevel.Error, szMessage);
                    return;
                }
                LogManager.Log("ClusterResourceWrapper::GetResourceData successful");
                resource = resources[0];

                #endregion
            }
            catch (Exception ex)
            {
                LogManager.LogEx(@"An error occured while retrieving Hyper-V virtual machine information", ex);
            }
            catch
            {
                LogManager.Log(eLogLevel.Error, @"An unknown error occured while retrieving Hyper-V virtual machine information.");
            }
            finally
            {
                LogManager.Log(@"HyperVClusterHelper::GetHyperVVMResourceInfo-Exit");
            }
        }

        public static void GetHyperVVMConfigResourceInfo(string strHost, string strId, string strGroup, out SMClusterResource resource)
        {
            resource = null;
            try
            {
                LogManager.Log(@"HyperVClusterHelper::GetHyperVVMConfigResourceInfo-Enter");

                if (string.IsNullOrEmpty(strId))
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError(@"Error: Invalid input specified for retrieving Hyper-V Virtual machine information.");
                }

                ClusterResourceWrapper clusHelper = new ClusterResourceWrapper(strHost);
                List<SMClusterResource> resources = null;

                #region Get Hyper-V configuration information

                LogManager.Log("calling ClusterResourceWrapper::GetResourceData");

                // With a group, the search is first limited to that group; if it finds nothing, or
                // no group is given, the search runs again without the group.
                if (!string.IsNullOrEmpty(strGroup))
                {
                    clusHelper.GetResourceData(HyperVClusterHelper._vm_config_resource_type, HyperVClusterHelper._vm_id, strId, strGroup, true, out resources);
                }
                if ((resources == null) || (resources.Count <= 0))
                {
                    clusHelper.GetResourceData(HyperVClusterHelper._vm_config_resource_type, HyperVClusterHelper._vm_id, strId, true, out resources);
                }
                if ((resources == null) || (resources.Count <= 0))
                {
                    string szMessage = string.Format("Error: Resource for Hyper-V VM Configuration [Id: {0}, Host: {1}] does not exist", strId, strHost);
                    LogManager.Log(eLogLevel.Error, szMessage);
                    return;
                }
                LogManager.Log("ClusterResourceWrapper::GetResourceData successful");
                resource = resources[0];
                #endregion
            }
            catch (Exception ex)
            {
                LogManager.LogEx(@"An error occured while retrieving Hyper-V virtual machine configuration information", ex);
            }
            catch
            {
                LogManager.Log(eLogLevel.Error, @"An error occured while retrieving Hyper-V virtual machine configuration information");
            }
            finally
            {
                LogManager.Log(@"HyperVClusterHelper::GetHyperVVMConfigResourceInfo-Exit");
            }
        }

        /// <summary>
        /// Returns the resource's ShutdownAction private property, or 2 when the resource is null
        /// or the property cannot be read.
        /// </summary>
        public static uint GetVMShutdownAction(SMClusterResource vmRes)
        {
            uint action = 2;

            if (vmRes != null)
            {
                try
                {
                    action = vmRes.GetPrivateProperty<uint>(_vm_shutdown_action);
                }
                catch (Exception)
                {
                    LogManager.Log(eLogLevel.Error, "Failed to get ShutdownAction property of resource {0}.", vmRes.strName);
                }
            }
            return action;
        }

        /// <summary>
        /// Checks the resource and reads its OfflineAction private property; errors are passed to
        /// ProcessSmError together with the caught exception.
        /// </summary>
        public static void SaveClusteredVM(SMClusterResource vmRes, string strHost)
        {
            try
            {
                LogManager.Log("HyperVClusterHelper::SaveClusteredVM-Enter");

                if (vmRes == null)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError(@"Error: Invalid input specified for saving VM.");
                }

                ClusterResourceWrapper clusHelper = new ClusterResourceWrapper(strHost);
                vmRes.GetPrivateProperty<uint>(_vm_offline_action);
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while saving the clustered VM.", ex);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while saving the clustered VM..");
            }
            finally
            {
                LogManager.Log("HyperVClusterHelper::SaveClusteredVM-Exit");
            }
        }
    }
}
