/*
 * Collects VM change notifications into a keyed queue and drains them in batches on a background
 * thread to bring the Hyper-V VM cache up to date. AddEvent keys each StateNotification by its
 * lowercased EventSource, merges repeat notifications for the same key, and starts the worker
 * thread when none is alive. The worker sleeps for the configured delay, detaches the whole queue
 * through GetProcessedList, applies each entry through UpdateCache, and loops until the queue is
 * empty. A failed batch is fed back through AddEvents, so it is retried later and merged with
 * anything queued meanwhile. Queue access and the lazy singleton creation share one static lock.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Threading;
using SnapMgrHelper;
using Microsoft.Practices.EnterpriseLibrary.Caching;


namespace GaldaLor.SnapManager.HyperV
{
    /// <summary>
    /// The numeric values are fixed. UpdateCache acts on vmadded, vmmodified and vmdeleted, so
    /// vmlistupdated entries are dequeued without touching the cache.
    /// </summary>
    public enum EventType
    {
        vmadded = 0,
        vmmodified = 1,
        vmdeleted = 2,
        vmlistupdated = 3
    }

    /// <summary>
    /// The handler keys a queued notification by EventSource rather than Resourceid. Two
    /// notifications with the same source therefore merge even when their resource ids differ.
    /// </summary>
    public class StateNotification
    {
        /// <summary>
        /// resource id which has changed
        /// </summary>
        private string resourceId;
        /// <summary>
        /// event for which change is received ( to add, modify or delete)
        /// </summary>
        private EventType eventType;
        /// <summary>
        /// flag to indicate that it has been processed
        /// </summary>
        private bool bProcessed;
        /// <summary>
        /// Starts as an empty string, so a fresh notification's GetId does not call ToLower on
        /// null.
        /// </summary>
        private string eventsource = "";
        /// <summary>
        /// Constructor for notification
        /// </summary>
        /// <param name="id">id of the resource which has changed</param>
        /// <param name="eType">reason for update</param>
        public StateNotification(string id, EventType eType)
        {
            resourceId = id;
            eventType = eType;
            this.Processed = false;
        }
        /// <summary>
        /// What resource has changed
        /// </summary>
        public string Resourceid
        {
            get { return resourceId; }
            set { resourceId = value; }
        }
        /// <summary>
        /// what is the event on this resource
        /// </summary>
        public EventType Event
        {
            get { return eventType; }
            set { eventType = value; }
        }
        /// <summary>
        /// has it been processed?
        /// </summary>
        public bool Processed
        {
            get { return bProcessed; }
            set { bProcessed = value; }
        }
        /// <summary>
        /// This one sould be same as resource ID unless resource ID is some garbadge ,
        /// in case of no cluster event source is the same as resource ID
        /// </summary>
        public string EventSource
        {
            get { return eventsource; }
            set { eventsource = value; }
        }

        /// <summary>
        /// Builds the queue key from EventSource in lower case, so sources that differ only in
        /// letter case share one slot. For example, "VM-A" and "vm-a" both map to "vm-a". Throws if
        /// EventSource has been set to null.
        /// </summary>
        public string GetId()
        {
            string id = this.EventSource;
            LogManager.Log(" StateNotification object id = " + id.ToLower());
            return id.ToLower();
        }
    }

    public class StateNotificationHandler
    {
        /// <summary>
        /// Starts as a count of seconds. The first Instance access may replace it from the registry
        /// and then multiplies it by 1000. After that, Run passes it to Thread.Sleep as
        /// milliseconds, so the default 6 becomes 6000.
        /// </summary>
        public static int waitduration = 6;   // seonds
        /// <summary>
        /// Pending notifications keyed by GetId. They are touched only under stateListlock, and
        /// GetProcessedList replaces the whole dictionary rather than clearing it.
        /// </summary>
        private Dictionary<string, StateNotification> stateList = new Dictionary<string, StateNotification>();
        /// <summary>
        /// The single drain thread. AddEvent replaces it when it is null or has finished running.
        /// </summary>
        public static Thread workerThread = null;
        private static string url = "";
        /// <summary>
        /// Guards both the pending queue and the one-time construction of the singleton.
        /// </summary>
        private readonly static object stateListlock = new object();
        private static StateNotificationHandler instance = null;
        /// <summary>
        /// Registry value name that is read once to override the default delay.
        /// </summary>
        private static string waitTime = "eventsdelay"; 
        private StateNotificationHandler()
        {
        }

        /// <summary>
        /// Drain loop run on the worker thread. It always sleeps before the first batch, so
        /// notifications arriving within the delay can merge. It exits only after a pass that
        /// leaves the queue empty, so a failed batch that was re-queued, or new entries added
        /// during a pass, keep it running.
        /// </summary>
        public void Run()
        {
            do
            {
                Thread.Sleep (waitduration);
                this.SendEvents ();
            } while (!AllProcessed());
                
        }

        /// <summary>
        /// Reads the queue size under the lock, so the count is consistent with concurrent AddEvent
        /// inserts.
        /// </summary>
        private bool AllProcessed()
        {
            bool bISAllProcessed = false;
            lock (stateListlock)
            {
                bISAllProcessed = (stateList.Count == 0);
            }

            return bISAllProcessed;
        }


        /// <summary>
        /// Instance for statenotification
        /// </summary>
        public static StateNotificationHandler Instance
        {
            get
            {
                // Double-checked creation. The outer test skips the lock once the instance exists.
                // The inner test keeps two racing first callers from both reading the registry and
                // multiplying the delay by 1000 twice.
                if (instance == null)
                {
                    lock (stateListlock)
                    {
                        if (instance == null)
                        {
                            Object ob = RegistryManager.ReadParametersValue(RegistryConstants.REG_KEY_PARAMETERS, StateNotificationHandler.waitTime, null);
                            // Convert.ToInt32 turns a null result into 0, so a null, zero or
                            // negative value keeps the default of 6 seconds. A stored 10 gives 10
                            // seconds.
                            if (Convert.ToInt32(ob) > 0)
                            {
                                waitduration = Convert.ToInt32(ob);
                            }
                            LogManager.Log("Events time duration  in seconds :" + waitduration);
                            // The conversion to milliseconds happens exactly once, here; for
                            // example, 10 becomes 10000.
                            waitduration = waitduration * 1000; // seconds
                            instance = new StateNotificationHandler();
                        }
                    }
                }

                return instance;
            }

        }

        /// <summary>
        /// Merges a stored event with a new one for the same key. An incoming vmmodified never
        /// overrides; any other incoming type wins. Examples: stored vmadded plus new vmmodified
        /// stays vmadded, stored vmmodified plus new vmdeleted becomes vmdeleted, and stored
        /// vmdeleted plus new vmadded becomes vmadded.
        /// </summary>
        private EventType GetNewOperationType(EventType eExisting, EventType eNew)
        {
            EventType eResult = eExisting;
            if (eNew == EventType.vmmodified)
            {
                eResult = eExisting;
            }
            else
            {
                eResult = eNew;
            }

            LogManager.Log("Operation type, Existing : " + eExisting.ToString("G") + " New : " + eNew.ToString("G") + " Result OPtype :    " + eResult.ToString("G"));

            return eResult;
 
        }
        /// <summary>
        /// Add all events
        /// </summary>
        /// <param name="stateNotificationList"></param>
        /// 
        public void AddEvents(List<StateNotification> stateNotificationList)
        {
            LogManager.Log("in AddEvents ");
            // Each notification goes through AddEvent, so a re-queued batch merges with whatever
            // has been queued since it was taken out.
            foreach (StateNotification sn in stateNotificationList)
            {
                //This function was added to resolve the Race condition
                //modified events are generated frequent, this function ignores any modified 
                //event that was added already.. These events will be processed by the processing thread 
                AddEvent(sn);
            }
        }

        /// <summary>
        /// Add a state notification for processing
        /// </summary>
        /// <param name="stateNotification">object describing what has changed</param>
        /// 
        public void AddEvent(StateNotification stateNotification)
        {
            EventType evetType;
            try
            {
                // Both the insert and the worker check run under the queue lock, so concurrent
                // AddEvent calls cannot both start a thread.
                lock (stateListlock)
                {
                    // GetNewOperationType is called as (stored, incoming). The stored entry is
                    // replaced whole by the incoming notification only when the merged type
                    // differs from the stored type.
                    if (stateList.ContainsKey(stateNotification.GetId()))
                    {
                        evetType  = GetNewOperationType(stateList[stateNotification.GetId()].Event,stateNotification.Event);
                        if (stateList[stateNotification.GetId()].Event != evetType)
                        {
                            stateList[stateNotification.GetId()] = stateNotification;
                        }
                        LogManager.Log("Notification event already exists. Object "+ stateNotification.Resourceid +" New Event Type   " + stateList[stateNotification.GetId()].Event);
                        // An existing key skips the worker check, because that entry is already
                        // waiting in the queue for a drain.
                        return;
                    }
                    stateList[stateNotification.GetId()] = stateNotification;

                    LogManager.Log("adding event " + stateNotification.Resourceid + " Event Type   " + stateNotification.Event);
                    // A worker whose loop has finished is not reused. A fresh thread is started,
                    // and it sleeps the full delay before its first pass.
                    if (workerThread == null || !(workerThread.IsAlive))
                    {
                        LogManager.Log("Creating thread for firing the event");
                        workerThread = new Thread(this.Run);
                        workerThread.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed insert drops that notification
                // without informing the caller.
                LogManager.Log("An error occured in AddEvent.", ex);
            }
        }



        /// <summary>
        /// Grt all the HyperVVM's info on system.
        /// </summary>
        /// <returns></returns>
        public List<HyperVVMInfoDetail> GetHyperVInfo()
        {
            // Asks the management service for every VM's details. Returns null, not an empty list,
            // when the response or its list is null or the list count is zero.
            LogUtility.WriteLog("before GetHyperVInfo");
            List<HyperVVMInfoDetail> vmList = null;
            //Create an instance of HyperVManagementService()
            IHyperVManagement hvm = new HyperVManagementService();
            //Create an instance of SmhvGetHyperVVMDetailsRequest
            SmhvGetHyperVVMDetailsRequest vmReq = new SmhvGetHyperVVMDetailsRequest();
            //Call HypervVM and get response in SmhvGetHyperVVMDetailsRespone
            SmhvGetHyperVVMDetailsRespone vmResp = hvm.GetHyperVVMDetails(vmReq);
            if (null == vmResp || null == vmResp.VMDetails || 0 >= vmResp.VMDetails.Count)
            {
                return vmList;
            }
            vmList = vmResp.VMDetails;

            LogUtility.WriteLog("done GetHyperVInfo");
            return vmList;

        }

        /// <summary>
        /// Looks up one VM by exact, case-sensitive GUID comparison and returns its clustered flag.
        /// A null VM list or no match both give false.
        /// </summary>
        private bool VMShared(string VMGuid)
        {
            bool bRetVal = false;
            List<HyperVVMInfoDetail> vmList = GetHyperVInfo();
            if (null == vmList)
            {
                LogUtility.WriteLog("GetHyperVInfo returned empty/null VM enumeration results, so returning false from VMShared");
                return bRetVal;
            }
            foreach (HyperVVMInfoDetail info in vmList)
            {
                if (info.szGUID == VMGuid)
                {
                    LogManager.Log("Staqte notification change VM " + VMGuid + " Clusstered : " + info.bClustered);
                    return info.bClustered;
                }
            }
            return bRetVal;
        }

        /// <summary>
        /// update all the cahce based on the notification
        /// </summary>
        private List<StateNotification> GetProcessedList()
        {
            //create a state notificatio list to process
            List<StateNotification> stateListProcessed = new List<StateNotification>();
            Dictionary<string, StateNotification> stateListNew;
            lock (stateListlock)
            {
                // Entries that arrive after the swap go into the new dictionary and wait for the
                // next pass. The returned list belongs to the worker alone.
                stateListNew = new Dictionary<string, StateNotification>();
                //for now just move all the processed status notifications for processing
                //
                foreach (KeyValuePair<string, StateNotification> stateItem in stateList)
                {
                    stateListProcessed.Add(stateItem.Value);
                    LogManager.Log(" item : " + stateItem.Key + " is processed  adding to final Notification list");
                }

                stateList = stateListNew;
            }
            return stateListProcessed;
        }
        /// <summary>
        /// This method updates the cache based on notifications
        /// </summary>
        private bool UpdateCache(List<StateNotification> stateListProcessed)
        {
            // Starts as true, so a batch containing only deletes, skipped modifications or no
            // entries counts as success.
            bool status = true;
            // notification tloc let us update the cache first
            HyperVCacheManager hyperVCacheManager = HyperVCacheManager.GetUniqueInstance(SMCacheConstants.HyperVCacheManager);
            try
            {
                bool bCacheUpdated;
                bool bNewDisk;
                foreach (StateNotification sn in stateListProcessed)
                {
                    bCacheUpdated = false;
                    bNewDisk = false;

                    // vmadded always refreshes that VM with the new-disk flag set. vmmodified
                    // refreshes it only when HyperVCacheUpdateRequired reports a difference, and
                    // then with the flag clear.
                    if (sn.Event == EventType.vmadded || sn.Event == EventType.vmmodified)
                    {
                        if (sn.Event == EventType.vmadded)
                        {
                            bNewDisk = true;
                        }
                        if (sn.Event == EventType.vmadded || HyperVCacheUpdateRequired(sn.EventSource))
                        {
                            LogManager.Log("Invoking updatecache VM  " + sn.EventSource + " newflag = " + bNewDisk);
                            // Each call overwrites status, so the returned result reflects the
                            // last refresh in the batch. For example, a failed first refresh
                            // followed by a successful second one yields true.
                            status = hyperVCacheManager.GetVMDetails(sn.EventSource, bNewDisk, out bCacheUpdated);
                        }
                    }
                    else if (sn.Event == EventType.vmdeleted)
                    {
                        LogManager.Log("Invoking  removing from cache " + sn.EventSource);
                        // Removes the cache entry keyed by EventSource; this call does not change
                        // status.
                        hyperVCacheManager.RemoveVMFromCache(sn.EventSource);
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception abandons the remaining entries and reports failure. SendEvents
                // then re-queues the whole batch, including entries that were already applied.
                LogManager.Log("An error occured in UpdateCache.", ex);
                status = false;
            }
            LogManager.Log("UpdateCache returned ");
            return status;
        }


        /// <summary>
        /// This method compares current HyperVVm information with cached data 
        /// and decide whether cache referesh required or not
        /// </summary>
        /// <param name="vmGuid"></param>
        /// <returns></returns>
        private static bool HyperVCacheUpdateRequired(string vmGuid)
        {
            // Compares the cached VM record with a fresh WMI read from the local host. It returns
            // true, meaning a full refresh is needed, when either record or disk list is null, the
            // disk counts differ, the cluster resource names differ, or any current disk has no
            // cached match. Name and state differences alone are patched into the cached record
            // and return false. Any exception also returns true.
            HyperVVMInfoDetail hyperVVMInfoFromCache = null;
            HyperVVMInfoDetail hyperVVMInfoFromHyperVMgmtServices = null;
            ICacheManager cacheManager;
            Int32 idx;
            bool bvhdInfoFound;
            try
            {
                LogManager.Log("StateNotificationHandler :: HyperVCacheUpdateRequired start");
                //Varify if HyperVVmcache is created or not?
                HyperVCacheManager cacheMgr = HyperVCacheManager.GetUniqueInstance(SMCacheConstants.HyperVCacheManager);
                //Get Cached info
                hyperVVMInfoFromCache = cacheMgr.GetVMDataFromCache(vmGuid);
                //Get current system state VM info
                hyperVVMInfoFromHyperVMgmtServices = HyperVWMIHelper.GetVMBasicDetails("localhost", vmGuid);

                //Verify both information not null and for current VM 
                if ((null == hyperVVMInfoFromCache) || (null == hyperVVMInfoFromHyperVMgmtServices)                    
                    || hyperVVMInfoFromHyperVMgmtServices.vmDiskArray == null 
                    || hyperVVMInfoFromCache.vmDiskArray == null 
                    || hyperVVMInfoFromCache.vmDiskArray.Count != hyperVVMInfoFromHyperVMgmtServices.vmDiskArray.Count)
                {
                    LogManager.Log(eLogLevel.Info, "Not have enough inforamtion to compare the cached and current VM details");
                    return true;
                }

                //check disk count
                // count consistancy is checked before enumeration of each disk so no check needed here


                //Check cluster information
                if (((string.Compare(hyperVVMInfoFromCache.szVMResourceName, hyperVVMInfoFromHyperVMgmtServices.szVMResourceName,
                    StringComparison.CurrentCultureIgnoreCase)) != 0)
                    ||
                    ((string.Compare(hyperVVMInfoFromCache.szVMConfigurationResourceName, hyperVVMInfoFromHyperVMgmtServices.szVMConfigurationResourceName,
                    StringComparison.CurrentCultureIgnoreCase)) != 0))
                {
                    LogManager.Log(eLogLevel.Warning, "Change in cluster information detected for VM {0}", vmGuid);
                    return true;
                }

                //check for each disk
                for (idx = 0; idx < hyperVVMInfoFromHyperVMgmtServices.vmDiskArray.Count; ++idx)
                {
                    bvhdInfoFound = false;
                    // Only the cached disk at the same index is checked for null here. Either side
                    // missing its VHD info forces a refresh.
                    if (null == hyperVVMInfoFromHyperVMgmtServices.vmDiskArray[idx].VHD_VD_INFO ||
                        null == hyperVVMInfoFromCache.vmDiskArray[idx].VHD_VD_INFO)
                    {
                        LogManager.Log(eLogLevel.Info,
                            "Could not find the VHD VD Info for VM: "
                            + (hyperVVMInfoFromHyperVMgmtServices.vmDiskArray[idx].VHD_VD_INFO == null ?
                                hyperVVMInfoFromHyperVMgmtServices.szName : hyperVVMInfoFromCache.szName));
                        return true;
                    }
                    //If it is passthrough then match by disk id
                    if (hyperVVMInfoFromHyperVMgmtServices.vmDiskArray[idx].VHD_VD_INFO.bHyperVPassthrough == true)
                    {
                        for (int subIdx = 0; subIdx < hyperVVMInfoFromCache.vmDiskArray.Count; ++subIdx)
                        {
                            if (hyperVVMInfoFromHyperVMgmtServices.vmDiskArray[idx].diskID == hyperVVMInfoFromCache.vmDiskArray[subIdx].diskID &&
                                hyperVVMInfoFromCache.vmDiskArray[subIdx].VHD_VD_INFO.bHyperVPassthrough == true)
                            {
                                bvhdInfoFound = true;
                                break;
                            }
                        }
                    }
                        //else match by VHD path
                    else
                    {
                        for (int subIdx = 0; subIdx < hyperVVMInfoFromCache.vmDiskArray.Count; ++subIdx)
                        {
                            // VHD paths are compared after ToLower, so "C:\VMs\A.vhdx" matches
                            // "c:\vms\a.vhdx".
                            if (hyperVVMInfoFromHyperVMgmtServices.vmDiskArray[idx].szVHDFullPath.ToLower() == hyperVVMInfoFromCache.vmDiskArray[subIdx].szVHDFullPath.ToLower()
                                && hyperVVMInfoFromCache.vmDiskArray[subIdx].VHD_VD_INFO.bHyperVPassthrough == false)
                            {
                                bvhdInfoFound = true;
                                break;
                            }
                        }
                    }

                    if (false == bvhdInfoFound)
                    {
                        LogManager.Log(string.Format("Could not find the matching disk info in the cache for VM: {0}", hyperVVMInfoFromHyperVMgmtServices.szName));
                        return true;
                    }
                }

                // A name-only change is written into the cached object, which is re-added under
                // its GUID, so no full refresh is needed.
                if (hyperVVMInfoFromCache.szName.ToLower() != hyperVVMInfoFromHyperVMgmtServices.szName.ToLower())
                {
                    LogManager.Log(string.Format("Current VM's name : {0} is different from cached VM Name: {1}", hyperVVMInfoFromHyperVMgmtServices.szName, hyperVVMInfoFromCache.szName));
                    cacheManager = CacheFactory.GetCacheManager(SMCacheConstants.HyperVCacheManager);
                    hyperVVMInfoFromCache.szName = hyperVVMInfoFromHyperVMgmtServices.szName;
                    cacheManager.Add(hyperVVMInfoFromCache.szGUID, hyperVVMInfoFromCache);
                }

                // Power state gets the same treatment: the cached copy takes the current state and
                // the method still returns false.
                if (hyperVVMInfoFromCache.eHyperV_VM_state != hyperVVMInfoFromHyperVMgmtServices.eHyperV_VM_state)
                {
                    LogManager.Log(string.Format("Current VM's state : {0} is different from cached VM state: {1}", hyperVVMInfoFromHyperVMgmtServices.eHyperV_VM_state, hyperVVMInfoFromCache.eHyperV_VM_state));
                    cacheManager = CacheFactory.GetCacheManager(SMCacheConstants.HyperVCacheManager);
                    hyperVVMInfoFromCache.eHyperV_VM_state = hyperVVMInfoFromHyperVMgmtServices.eHyperV_VM_state;
                    cacheManager.Add(hyperVVMInfoFromCache.szGUID, hyperVVMInfoFromCache);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogEx("PerformHyperVCacheRefersh: Failed to find if hyper V cache update is required or not. It will perform full cache referesh.", ex);
                // A failure in either lookup or in the comparison leads to a full refresh.
                return true;
            }
            finally
            {
                LogManager.Log("StateNotificationHandler :: HyperVCacheUpdateRequired end");
            }
            // Reached only when both records, every disk and the cluster names match.
            return false;
        }

        /// <summary>
        /// One worker pass: detach the queue, apply it to the cache, and on failure put it back.
        /// The queue lock is not held during the cache calls here, so AddEvent is not blocked by
        /// them.
        /// </summary>
        public void SendEvents()
        {
            try
            {
                List<StateNotification> stateListProcessed = GetProcessedList();
                bool status = UpdateCache(stateListProcessed);
                if (!status)
                {
                    LogManager.Log("Failed to Update cache Adding the Events again to process later.");
                    // Re-queued entries merge through AddEvent with newer notifications for the
                    // same key and are retried after the next delay.
                    AddEvents(stateListProcessed);
                    return;
                }
                // Only empties the local copy; the queue itself was already replaced in
                // GetProcessedList.
                stateListProcessed.Clear();
            }
            catch (Exception ex)
            {
                LogManager.Log("An error occured in UpdateProcessStatus.", ex);
            }
        }
    }
}
