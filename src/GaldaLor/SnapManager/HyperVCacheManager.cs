/*
 * Keeps a process-wide cache of Hyper-V virtual machine details keyed by VM GUID, fills it from a
 * local enumeration and keeps it in step with the other cluster nodes. The single instance is made
 * on first request and at once starts a background thread. That thread enumerates the VMs, sends
 * one refresh to peer nodes if any VM is clustered, and then starts data mining. Readers and
 * writers share the inherited objMutex lock, so lookups, full enumerations, per-VM updates and
 * removals never interleave on the cache. When one VM changes, GetVMDetails re-reads it with
 * retries, writes it through UpdateCache, replicates it to the rest of its cluster and reports
 * whether it moved between dedicated and shared. Failures are logged and swallowed, and
 * enumeration failures are also written to the event log.
 */
using Microsoft.Practices.EnterpriseLibrary.Caching;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Threading;
using GaldaLor.SnapManager.HyperV;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Singleton cache of VM details; it is built only through GetUniqueInstance, which supplies
    /// the name used to look up the underlying cache manager.
    /// </summary>
    public class HyperVCacheManager : SMCacheManager
    {
        /// <summary>
        /// Fixed category and event id for every enumeration-failure entry that the LogEnumError
        /// overloads write to the event log.
        /// </summary>
        private const uint SystemEventCategory = 2;
        private const uint SdUtilityFailedEventId = 122;

        /// <summary>
        /// Holds the one instance made by GetUniqueInstance; later calls return it and ignore their
        /// name argument.
        /// </summary>
        private static HyperVCacheManager uniqueInstance = null;
        private StateNotificationManager stateNotificationManager = null;

        /// <summary>
        /// Underlying cache holding HyperVVMInfoDetail values keyed by VM GUID; the Cachemanager
        /// property reads and writes this same field.
        /// </summary>
        protected ICacheManager m_cachemanager = null;
        protected string m_strName;
        /// <summary>
        /// Set to true only after an enumeration that returned a list, even an empty one; a failed
        /// enumeration leaves it as it was.
        /// </summary>
        protected bool m_bInitialized = false;

        private HyperVCacheManager(string strName)
        {
            LogUtility.WriteLog("HyperVCacheManager called with name = " + strName);
            this.m_strName = strName;
            // The cache is bound before the thread starts, because Run reads it straight away.
            this.m_cachemanager = CacheFactory.GetCacheManager(strName);

            stateNotificationManager = StateNotificationManager.GetUniqueInstance();

            // Run starts from the constructor, so the first enumeration happens asynchronously and
            // a caller that has just received the instance may still see an empty cache.
            Thread RunThreadHandler = new Thread(new ThreadStart(Run));
            // Background, so a call of this thread still waiting on a stopped service keeps no process alive.
            RunThreadHandler.IsBackground = true;
            RunThreadHandler.Start();
        }

        /// <summary>
        /// Creates the instance lazily; szName has an effect only on the first call.
        /// </summary>
        public static HyperVCacheManager GetUniqueInstance(string szName)
        {
            if (uniqueInstance == null)
            {
                uniqueInstance = new HyperVCacheManager(szName);
            }

            return uniqueInstance;
        }

        /// <summary>
        /// Only logs removals; items dropped for any other reason are not reloaded here.
        /// </summary>
        public override void Refresh(string key, Object expiredValue, CacheItemRemovedReason removalReason)
        {
            if (removalReason == CacheItemRemovedReason.Removed)
            {
                LogUtility.WriteLog("Refresh called after the key = " + key + " was removed from the cache");
            }
        }

        /// <summary>
        /// Runs once on the constructor's thread: it fills the cache, pushes a Refresh to peer
        /// nodes through the first clustered VM it finds, and then starts data mining.
        /// </summary>
        public override void Run()
        {
            // first enumerate the vms
            EnumerateVirtualMachines();

            LogUtility.WriteLog("Intial EnumerateVirtualMachines completed, Update other node if it is a cluster system ");

            // GetDataListFromCache returns a new list even on failure, so the loop below always
            // gets at least an empty list.
            List<HyperVVMInfoDetail> list = GetDataListFromCache();
            if (list != null)
                LogUtility.WriteLog(" VM  count : " + list.Count);

            foreach (HyperVVMInfoDetail detail in list)
            {
                LogUtility.WriteLog("trying VM " + detail.szGUID);
                // One clustered VM is enough, because a Refresh sent to a peer makes it rebuild
                // its whole cache through RefreshCache; that is why the loop stops after the first
                // match.
                if (detail.bClustered)
                {
                    LogUtility.WriteLog("Updating cach on other nodes");
                    ReplicateCache(detail, SmCacheUpdateOperation.Refresh);
                    break;
                }
            }

            // start the data mining
            DataMiningManager dmm = DataMiningManager.GetUniqueInstance();
            // Mining starts only after the cache has been filled and the refresh sent.
            dmm.StartMining();
        }

        #region Properties
        protected override ICacheManager Cachemanager
        {
            get
            {
                return this.m_cachemanager;
            }

            set
            {
                this.m_cachemanager = value;
            }
        }

        protected override String Name
        {
            get
            {
                return this.m_strName;
            }

            set
            {
                this.m_strName = value;
            }
        }

        protected override bool Initialized
        {
            get
            {
                return m_bInitialized;
            }

            set
            {
                m_bInitialized = value;
            }
        }

        #endregion Properties

        #region Utility Functions

        /// <summary>
        /// Removes every key the cache reports and returns false if any step throws, in which case
        /// keys after the failing one stay in place.
        /// </summary>
        protected bool InvalidateCache()
        {
            bool bResult = true;

            try
            {
                List<string> list = getCacheDictionaryKeys();
                foreach (string key in list)
                {
                    this.m_cachemanager.Remove(key);
                }
            }
            catch
            {
                bResult = false;
            }

            return bResult;
        }
        #endregion

        /// <summary>
        /// Rebuilds the whole cache from a fresh local enumeration; a Refresh request from another
        /// node ends up here.
        /// </summary>
        public void RefreshCache()
        {
            EnumerateVirtualMachines();
        }

        /// <summary>
        /// Copies every cached value into a new list under objMutex; on an error the items read so
        /// far are returned, and the caller never sees an exception.
        /// </summary>
        public List<HyperVVMInfoDetail> GetDataListFromCache()
        {
            LogUtility.WriteLog("GetDataListFromCache called waiting to acquire the lock");
            lock (objMutex)
            {
                List<HyperVVMInfoDetail> result = new List<HyperVVMInfoDetail>();
                try
                {
                    List<string> list = CacheIterator.getCacheDictionaryKeys(this.Cachemanager);
                    foreach (string key in list)
                    {
                        HyperVVMInfoDetail detail = (HyperVVMInfoDetail)(this.Cachemanager.GetData(key));

                        result.Add(detail);

                    }
                }
                catch (Exception e)
                {
                    LogUtility.WriteLog("GetDataListFromCache returned an exception reason = " + e.Message);
                }
                finally
                {
                    LogUtility.WriteLog("GetDataListFromCache returned with list size = " + result.Count);
                }
                return result;
            }
        }

        /// <summary>
        /// Compares lower-cased GUID and key, so "ABC" finds an entry stored under "abc"; it
        /// returns null when nothing matches, and also when sVMGUID is null, because that throws
        /// inside the try.
        /// </summary>
        public HyperVVMInfoDetail GetVMDataFromCache(string sVMGUID)
        {
            LogUtility.WriteLog("GetVMDataFromCache called waiting to acquire the lock");
            HyperVVMInfoDetail vmDetail = null;
            lock (objMutex)
            {
                try
                {
                    List<string> list = CacheIterator.getCacheDictionaryKeys(this.Cachemanager);
                    foreach (string key in list)
                    {
                        if (sVMGUID.ToLower() == key.ToLower())
                        {
                            LogUtility.WriteLog("GetVMDataFromCache found the vm in the cache");
                            vmDetail = (HyperVVMInfoDetail)this.Cachemanager.GetData(key);
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    LogUtility.WriteLog("GetVMDataFromCache returned an exception reason = " + e.Message);
                }
                finally
                {
                    LogUtility.WriteLog("GetVMDataFromCache returned");
                }
                return vmDetail;
            }
        }

        /// <summary>
        /// Holds objMutex for the whole rebuild, so readers never see a half-filled cache.
        /// </summary>
        private void EnumerateVirtualMachines()
        {
            LogUtility.WriteLog("EnumerateVirtualMachines called");
            lock (objMutex)
            {
                try
                {
                    // The cache is cleared first, so if the enumeration then fails the cache stays
                    // empty and m_bInitialized keeps its earlier value.
                    InvalidateCache();

                    List<HyperVVMInfoDetail> vmDetails = null;
                    try
                    {
                        NextGenVMEnumerator vmEnumarator = new NextGenVMEnumerator("localhost");
                        vmDetails = vmEnumarator.EnumerateVirtualMachinesWithStorageFootprint(false);
                    }
                    catch (Exception e)
                    {
                        LogEnumError(e.Message);
                    }

                    if (vmDetails != null)
                    {
                        foreach (var vm in vmDetails)
                        {
                            // Entries without a GUID are skipped because the GUID is the cache
                            // key.
                            if (string.IsNullOrEmpty(vm.szGUID))
                            {
                                LogUtility.WriteLog("A VM without GUID in the list and the VM is ignored.");
                            }
                            else
                            {
                                this.m_cachemanager.Add(vm.szGUID, vm);
                            }
                        }
                        this.m_bInitialized = true;
                    }
                }
                catch (Exception e)
                {
                    LogUtility.WriteLog("Enumeratevirtualmachines returned an error = " + e.Message);
                }
                finally
                {
                    LogUtility.WriteLog("EnumerateVirtualMachines finished");
                }
            }
        }

        /// <summary>
        /// Refreshes one VM's cache entry from a fresh query and sets bHVChange when the VM moved
        /// between dedicated and shared. It returns false only when an exception escapes the inner
        /// steps. A VM that is not found leaves the cache unchanged, so bHVChange stays false and
        /// the result is true.
        /// </summary>
        public bool GetVMDetails(string szVMGUID, bool bNewVM, out bool bHVChange)
        {
            bHVChange = false;
            bool bResult = true;
            LogUtility.WriteLog(eLogLevel.Info, "GetVMDetails called for vmname = {0}, New VM flag = {1}", szVMGUID, bNewVM);

            // The state before the refresh comes from the cache, and a VM missing from the cache
            // counts as dedicated.
            VMHVState stateprevious = VMHVState.VM_Dedicated;
            try
            {
                HyperVVMInfoDetail detail = GetVMDataFromCache(szVMGUID);
                if (detail != null && detail.bClustered)
                {
                    LogUtility.WriteLog("Setting the shared previous flag for vm guid = " + szVMGUID);
                    stateprevious = VMHVState.VM_Shared;
                }
                else
                {
                    LogUtility.WriteLog("Setting the dedicated previous flag for vm guid = " + szVMGUID);
                }

                // A configured count of zero still gives one attempt, while a negative count gives
                // none.
                int retrycount = SnapMgrHelper.SMConfigData.VMEnumRetryCount;
                if (retrycount == 0)
                {
                    retrycount += 1;
                }

                // For a new VM that stays invisible with retrycount 3, the loop queries three
                // times with a 500 ms sleep after each, about 1.5 s in all; a VM that is not new
                // gets a single query.
                for (int i = 0; i < retrycount; i++)
                {
                    LogManager.Log("calling GetVMInformation" + " retry = " + i);

                    // Call get VM information to get the updated information about the VM.
                    HyperVVMInfoDetail vmDetails = null;
                    try
                    {
                        List<string> guidList = new List<string>();
                        guidList.Add(szVMGUID);
                        NextGenVMEnumerator vmEnum = new NextGenVMEnumerator("localhost");
                        List<HyperVVMInfoDetail> details = vmEnum.GetVMInformation(guidList);
                        if (details != null && details.Count > 0)
                        {
                            vmDetails = details[0];
                        }
                    }
                    catch (Exception e)
                    {
                        LogEnumError(e.Message);
                    }

                    LogManager.Log("calling GetVMInformation done");

                    if (vmDetails != null)
                    {
                        //Match Found for the VM, break from the loop.
                        if (vmDetails.bClustered)
                        {
                            LogUtility.WriteLog("GetVMInformation done and found that clustered is the VM = " + szVMGUID);
                        }
                        else
                        {
                            LogUtility.WriteLog("GetVMInformation done and found that dedicated is the VM = " + szVMGUID);
                        }

                        // Update the Cache
                        List<HyperVVMInfoDetail> listDetails = new List<HyperVVMInfoDetail>();
                        listDetails.Add(vmDetails);
                        LogManager.Log("calling UpdateCache");
                        // UpdateCache writes the entry and replicates it, as Add for a new VM and
                        // as Modify otherwise.
                        UpdateCache(szVMGUID, listDetails, bNewVM);
                        LogManager.Log("calling UpdateCache done");
                        break;
                    }
                    else
                    {
                        //If it is a new VM, the enumeration may not have completed wait for a small amount of time and continue the loop.
                        if (bNewVM)
                        {
                            LogManager.Log("Will sleep for next enumeration");
                            Thread.Sleep(500);
                        }
                        else
                        {
                            LogManager.Log("breaking the loop, not a new VM");
                            break;
                        }
                    }
                }
                // The current state is read back from the cache, not from vmDetails, so when no
                // update happened the old entry is compared with itself.
                VMHVState stateCurrent = VMHVState.VM_Dedicated;
                HyperVVMInfoDetail nowdetail = GetVMDataFromCache(szVMGUID);
                if (nowdetail != null && nowdetail.bClustered)
                {
                    LogUtility.WriteLog("Setting the shared current flag for vm guid = " + szVMGUID);
                    stateCurrent = VMHVState.VM_Shared;
                }
                else
                {
                    LogUtility.WriteLog("Setting the dedicated current flag for vm guid = " + szVMGUID);
                }

                if (stateCurrent != stateprevious)
                {
                    LogUtility.WriteLog("Dedicated=>cluster or cluster=>dedicated happened for vm guid = " + szVMGUID);

                    string szLog = string.Format("Current state = {0} previous state = {1}", stateCurrent.ToString(), stateprevious.ToString());
                    bHVChange = true;
                }
                else
                {
                    LogUtility.WriteLog("No Cluster/dedicated change happened, some other modify event happened vm guid = " + szVMGUID);
                }
            }
            catch (Exception e)
            {
                bResult = false;
                LogUtility.WriteLog("GetVMDetails finished for reason = " + e.Message);
            }
            finally
            {
                LogUtility.WriteLog("GetVMDetails done for for vmname = " + szVMGUID + " and hvchange = " + bHVChange);
            }
            return bResult;
        }

        /// <summary>
        /// Writes each entry that has both a GUID and a name under objMutex, then replicates the
        /// entry matching szVMGUID after the lock is released, so the calls to other nodes are made
        /// without holding objMutex.
        /// </summary>
        private void UpdateCache(string szVMGUID, List<HyperVVMInfoDetail> vmdetails, bool bNewVM)
        {
            HyperVVMInfoDetail detail = null;
            LogUtility.WriteLog("UpdateCache called");
            try
            {
                lock (objMutex)
                {
                    foreach (var vm in vmdetails)
                    {
                        // Both GUID and name are required; adding under an existing GUID replaces
                        // the cached value, and that is how modifications take effect.
                        if (string.IsNullOrEmpty(vm.szGUID) || string.IsNullOrEmpty(vm.szName))
                        {
                            LogUtility.WriteLog("A VM with no GUID or name in the list and the VM is ignored.");
                        }
                        else
                        {
                            LogUtility.WriteLog(string.Format("Modifying the vmdetails for vm = {0} and vmguid = {1}", vm.szName, vm.szGUID));

                            this.m_cachemanager.Add(vm.szGUID, vm);
                            // Lower-casing both sides lets a caller's GUID in any case pick out
                            // the entry to replicate.
                            if (szVMGUID.ToLower() == vm.szGUID.ToLower())
                            {
                                //store it till we are out of lock
                                detail = vm;
                            }
                        }
                    }
                }

                //because detail can be null and will be a problem for other nodes, replicate cache function will care of that as well.
                ReplicateCache(detail, (bNewVM) ? SmCacheUpdateOperation.Add : SmCacheUpdateOperation.Modify);

            }
            catch (Exception e)
            {
                LogUtility.WriteLog(string.Format("UpdateCache thrown an exception reason = {0}", e.Message));
            }
            finally
            {
                LogUtility.WriteLog("UpdateCache returned");
            }
        }

        /// <summary>
        /// Sends one VM's change to every other node of the local cluster where the service is
        /// available, and only when that VM is clustered. A null detail, such as when the updated
        /// VM was not in the list, makes it return at once.
        /// </summary>
        private void ReplicateCache(HyperVVMInfoDetail detail, SmCacheUpdateOperation operation)
        {
            if (detail == null)
            {
                return;
            }

            LogUtility.WriteLog("ReplicateCache called");
            try
            {
                LogUtility.WriteLog(string.Format("ReplicateCache called with vm name = {0}", detail.szName));

                if (detail.bClustered)
                {
                    LogUtility.WriteLog(string.Format("ReplicateCache found that vm name = {0} is clustered", detail.szName));
                    List<string> localhostIP = new List<string>();
                    CIMV2Wrapper cimWrap = new CIMV2Wrapper(Environment.MachineName);
                    SMWMIClusterWrapper smWMICluster = new SMWMIClusterWrapper(Environment.MachineName);
                    string sClusterName = string.Empty;

                    // When the host is not a cluster this returns false and nothing is sent;
                    // otherwise localhostIP holds the node names that the loop below compares with
                    // the machine name.
                    bool bResult = smWMICluster.IsClusterSystem(out sClusterName, out localhostIP);
                    if (bResult)
                    {
                        foreach (var hostName in localhostIP)
                        {
                            LogUtility.WriteLog(string.Format("ReplicateCache called with vm name = {0} for server name = {1}", detail.szName, hostName));
                            // The local node is skipped by a case-insensitive name match, because
                            // its own cache was already updated.
                            if (hostName.ToLower() == Environment.MachineName.ToLower())
                            {
                                LogUtility.WriteLog(string.Format("ReplicateCache called with vm name = {0} for server name = {1} skipped`", detail.szName, hostName));
                            }
                            else
                            {
                                //check if smhv is available on remote node before updating the cache
                                if (SmHostRegistrationManager.CheckSMHVAvailable(hostName) == false)
                                {
                                    LogUtility.WriteLog("ReplicateCache::CheckSMHVAvailable returned false for hostName = " + hostName);
                                }
                                else
                                {
                                    // Each node is handled on its own; a failure inside the
                                    // three-argument overload is logged there and does not stop
                                    // the remaining nodes.
                                    ReplicateCache(detail, operation, hostName);
                                    LogUtility.WriteLog(string.Format("ReplicateCache done for vm name = {0} for server name = {1}", detail.szName, hostName));
                                }
                            }
                        }
                    }
                }
                else
                {
                    LogUtility.WriteLog(string.Format("ReplicateCache called with vm name = {0} is not clustered, so no replication", detail.szName));
                }
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("ReplicateCache thrown an exception reason = " + e.Message);
            }
            finally
            {
                LogUtility.WriteLog("ReplicateCache returned");
            }
        }

        /// <summary>
        /// Builds a one-item update request carrying the operation and calls UpdateHyperVVMCache on
        /// the remote node through a management client made for that host and its port; any failure
        /// is only logged.
        /// </summary>
        private void ReplicateCache(HyperVVMInfoDetail detail, SmCacheUpdateOperation operation, string hostName)
        {
            LogUtility.WriteLog(string.Format("ReplicateCache called for server = {0}, operation =   {1} ", hostName, operation.ToString("G")));

            try
            {
                SnapManagerServer server = new SnapManagerServer(hostName, PortHelper.GetPortHelper().GetPort(hostName));

                SmhvUpdateHyperVVMCacheRequest request = new SmhvUpdateHyperVVMCacheRequest();
                request.CacheUpdateOperation = operation;
                request.VMDetails = new System.Collections.Generic.List<HyperVVMInfoDetail>();
                request.VMDetails.Add(detail);

                var clientFactory = HyperVManagementClientFactory.CreateInstance(server);
                SmhvUpdateHyperVVMCacheResponse response = ((IHyperVManagement)clientFactory.channel).UpdateHyperVVMCache(request);
            }
            catch (Exception e)
            {
                LogUtility.WriteLog(string.Format("ReplicateCache thrown an exception reason = {0}", e.Message));
            }
            finally
            {
                LogUtility.WriteLog("ReplicateCache returned");
            }
        }

        /// <summary>
        /// Returns the event's TargetInstance value as a ManagementBaseObject, or null when that
        /// value is of another type.
        /// </summary>
        private ManagementBaseObject ProcessEvent(EventArrivedEventArgs e)
        {
            PropertyData pd;

            if ((pd = e.NewEvent.Properties["TargetInstance"]) != null)
            {
                return pd.Value as ManagementBaseObject;
            }

            return null;
        }

        #region LogError
        /// <summary>
        /// SMResult overload: logs the result's message and writes the same error entry to the
        /// event log as the string overload does.
        /// </summary>
        private void LogEnumError(GaldaLor.SnapManager.SMResult smr)
        {
            LogManager.Log("Snapdrive VM enumeration failed.");
            var msg = "Snapdrive VM enumeration failed. Error : " + smr._message;
            LogManager.Log(msg);
            EventLogManager.GetEventLogManager().ReportEvent(EventLogEntryType.Error, SystemEventCategory, SdUtilityFailedEventId, msg);
        }

        /// <summary>
        /// Every enumeration failure caught in this class passes through here and is written to
        /// both the log and the event log under the fixed category and event id.
        /// </summary>
        private void LogEnumError(string message)
        {
            var msg = "VM enumeration failed. Error : " + message;
            LogManager.Log(msg);
            EventLogManager.GetEventLogManager().ReportEvent(EventLogEntryType.Error, SystemEventCategory, SdUtilityFailedEventId, msg);
        }

        #endregion

        /// <summary>
        /// Removes a VM only after a fresh enumeration shows it is gone, and sends the removal to
        /// peer nodes before dropping the VM locally. It returns false only if an exception
        /// escapes; an empty GUID does nothing and returns true.
        /// </summary>
        public bool RemoveVMFromCache(string vmguid)
        {
            LogUtility.WriteLog("RemoveVMFromCache called for vmname");
            bool bResult = true;
            try
            {
                // The whole check-and-remove runs under objMutex; GetVMDataFromCache takes the
                // same lock again, which C# lock allows on the same thread.
                lock (objMutex)
                {

                    if (vmguid != String.Empty)
                    {
                        bool bStillRunning = false;
                        //It is possible that source VM delete and re-add can happen between two enumeration periods
                        //Let us go and enumerate the VMs once again to see if the VM is really deleted.
                        List<HyperVVMInfoDetail> vmDetails = null;
                        try
                        {
                            NextGenVMEnumerator vmEnumarator = new NextGenVMEnumerator("localhost");
                            vmDetails = vmEnumarator.EnumerateVirtualMachinesWithoutStorageFootprint(false);
                        }
                        catch (Exception e)
                        {
                            LogEnumError(e.Message);
                        }

                        // If the enumeration fails or returns nothing, the VM is treated as
                        // deleted.
                        if (vmDetails != null && vmDetails.Count > 0)
                        {
                            foreach (var vm in vmDetails)
                            {
                                if (vm.szGUID.ToLower().Equals(vmguid.ToLower()))
                                {
                                    bStillRunning = true;
                                    LogManager.Log(eLogLevel.Warning, string.Format("Got a delete event from VM {0}, but it is still running on other node.", vmguid));
                                    break;
                                }
                            }
                        }

                        if (!bStillRunning)
                        {
                            // replicate the cache first
                            HyperVVMInfoDetail detail = GetVMDataFromCache(vmguid);
                            // Replication comes before local removal; ReplicateCache sends nothing
                            // when detail is null or the VM is not clustered.
                            ReplicateCache(detail, SmCacheUpdateOperation.Remove);
                            // The cached entry's own GUID spelling is used when one is found, so a
                            // GUID passed in a different case still removes the entry.
                            this.Cachemanager.Remove(detail != null ? detail.szGUID : vmguid);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                bResult = false;
                LogUtility.WriteLog("RemoveVMFromCache thrown an exception reason = " + e.Message);
            }
            finally
            {
                LogUtility.WriteLog("RemoveVMFromCache finished");
            }
            return bResult;
        }
    }

}
