/*
 * Exposes the Hyper-V management service: it answers VM detail queries from the shared Hyper-V
 * cache, applies cache updates sent by peer nodes and gathers VSS metadata for a set of VMs.
 * GetHyperVVMDetails serves from the named cache when it holds anything, and otherwise enumerates
 * the requested host and fills the cache. UpdateHyperVVMCache is the receiving end of cache
 * replication: a Refresh re-enumerates through the singleton cache manager, Add and Modify write
 * entries, and any other operation removes them. Initialize creates the service host for this
 * class and Start opens it, while the timed Stop falls back to Abort when Close fails.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using SnapMgrCore;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using SnapMgrHelper;
using SnapMgrAdaptor;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Contains the Service Provider Implementation Details for HyperVManagement 
    /// related operations
    /// </summary>
    [System.ServiceModel.ServiceBehaviorAttribute(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Reentrant)]
    [Serializable()]
    public class HyperVManagementService : IHyperVManagement, ISmServiceProvider
    {
        /// <summary>
        /// Created by Initialize, opened by Start and cleared by the timed Stop; both Stop
        /// overloads do nothing while it is null.
        /// </summary>
        private ServiceHost hyperVServiceHost;

        #region IHyperVManagement Members

        /// <summary>
        /// GetHyperVVMDetails return the current Hyper-V Virtual Machine configuration's details 
        /// </summary>
        /// <param name="request">Request that identifies the host to enumerate</param>
        /// <returns>Detail of all Hyper-V Virtual machines configured and Cluster details.</returns>
        public SmhvGetHyperVVMDetailsRespone GetHyperVVMDetails(SmhvGetHyperVVMDetailsRequest request)
        {
            LogUtility.WriteLog("GetHyperVVMDetails called");

            SmhvGetHyperVVMDetailsRespone resp = new SmhvGetHyperVVMDetailsRespone();
            try
            {
                // Uses the same cache name that UpdateHyperVVMCache passes to
                // HyperVCacheManager.GetUniqueInstance.
                ICacheManager cacheManager = CacheFactory.GetCacheManager(SMCacheConstants.HyperVCacheManager);

                resp.vmdetails = CacheIterator.GetDataListFromCache<HyperVVMInfoDetail>(cacheManager);

                // A cache with at least one entry is returned as it is; only an empty or null
                // result leads to a live enumeration.
                if (resp.vmdetails != null && resp.vmdetails.Count > 0)
                {
                    LogUtility.WriteLog("Found virtual machines from the cache, so avoiding enumeration");
                }
                else
                {
                    LogUtility.WriteLog("could not find any items in the hyperv cache,lets try to query it");
                    NextGenVMEnumerator vmEnum = new NextGenVMEnumerator(request.Id.Host);

                    resp.vmdetails = vmEnum.EnumerateVirtualMachinesWithStorageFootprint(false);

                    // Enumeration results are written back so the next call can be served from the
                    // cache; an exception leaves resp with whatever vmdetails was last assigned.
                    foreach (HyperVVMInfoDetail detail in resp.vmdetails)
                    {
                        cacheManager.Add(detail.szGUID, detail);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("GetHyperVVMDetails failed reason " + ex.Message);
            }

            return resp;
        }

        public SmhvUpdateHyperVVMCacheResponse UpdateHyperVVMCache(SmhvUpdateHyperVVMCacheRequest request)
        {
            LogUtility.WriteLog("UpdateHyperVVMCache called");

            SmhvUpdateHyperVVMCacheResponse resp = new SmhvUpdateHyperVVMCacheResponse();

            if (request == null)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("Invalid Input: UpdateHyperVVMCache request is null.");
            }

            try
            {
                ICacheManager cacheManager = CacheFactory.GetCacheManager(SMCacheConstants.HyperVCacheManager);

                // Refresh ignores VMDetails and rebuilds the whole local cache through the
                // singleton, which on first use also starts its background enumeration thread.
                if (request.CacheUpdateOperation == SmCacheUpdateOperation.Refresh)
                {
                    HyperVCacheManager hvCacheManager = HyperVCacheManager.GetUniqueInstance(SMCacheConstants.HyperVCacheManager);
                    if (hvCacheManager != null)
                    {
                        hvCacheManager.RefreshCache();
                    }
                }
                else
                {
                    if (request.VMDetails == null || request.VMDetails.Count == 0)
                    {
                        SnapMgrHelper.SmExceptionHandler.ProcessSmError("Invalid Input: UpdateHyperVVMCache request is not valid.");
                    }


                    // Add and Modify both write by GUID and replace any existing entry, while
                    // every other operation, Remove included, removes each listed GUID.
                    if (request.CacheUpdateOperation == SmCacheUpdateOperation.Add ||
                        request.CacheUpdateOperation == SmCacheUpdateOperation.Modify)
                    {
                        foreach (HyperVVMInfoDetail detail in request.VMDetails)
                        {
                            cacheManager.Add(detail.szGUID, detail);
                        }
                    }
                    else
                    {
                        foreach (HyperVVMInfoDetail detail in request.VMDetails)
                        {
                            cacheManager.Remove(detail.szGUID);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("UpdateHyperVVMCache failed reason " + ex.Message);
            }

            return resp;
        }

        public SmGetHyperVVMFilesResponse GetHyperVVMFiles(SmGetHyperVVMFilesRequest request)
        {
            LogManager.Log("GetHyperVVMFiles called");

            SmGetHyperVVMFilesResponse response = null;
            try
            {
                // A missing or empty VM list returns null, not an empty response.
                if (request == null || request.VMs == null || request.VMs.Count <= 0)
                {
                    return response;
                }

                List<VssComponentInfoEx> vssComponents = null;
                // The VMs are mapped to the VSS writer components whose metadata is requested, and
                // vssComponents is filled by reference.
                List<VssWriterComponentInfo> vssComponentsToRequest = HyperVVssHelper.GetVSSWriterComponents(request.VMs);

                response = new SmGetHyperVVMFilesResponse();

                CElsatraVSSRequestorAdaptor vss = new CElsatraVSSRequestorAdaptor(Environment.MachineName);

                SMResult result = vss.GetComponentMetadata(vssComponentsToRequest, ref vssComponents);
                // A failed call that still returned some components is treated as partial: the
                // result is kept on the response and processing continues with what came back.
                if (result.Failed())
                {
                    LogManager.Log(eLogLevel.Error, "Vss Requestor - GetComponentMetadata failed with error {0}", result._errorCode);
                    response.Result = result;
                    if (vssComponents == null || vssComponents.Count <= 0)
                    {
                        SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occurred while retriving VSS component metadata.", result, request.Context);
                    }
                }

                if (vssComponents == null || vssComponents.Count <= 0)
                {
                    response.Result = new SMResult("No metadata information was received from VSS.");
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("No metadata information was received from VSS.", request.Context);
                }

                foreach (VssComponentInfoEx vmComponent in vssComponents)
                {
                    HyperVVMFileData vmData = new HyperVVMFileData(vmComponent);

                    string vmGuid = HyperVVssHelper.GetVMGuidFromVSSComponentName(vmComponent.sFullPath);
                    // Entries are keyed by the lower-cased VM GUID taken from each component's
                    // path, so lookups in VMFileData must also use lower case.
                    response.VMFileData.Add(vmGuid.ToLower(), vmData);
                }

                // A partial failure is raised only after the components that did arrive have been
                // stored on the response.
                if (result.Failed())
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occurred while retrieving VSS component metadata for a subset of VMs.", result, request.Context);
                }

            }
            catch (Exception ex)
            {
                //in case of exception fill result only if its not filled and return
                if (!response.Result.Failed())
                    response.Result._message = ex.Message;
            }

            return response;
        }

        #endregion

        #region ISmServiceProvider Members

        #region ISmServiceProvider Members

        /// <summary>
        /// Each call makes a new ServiceHost for this service type, and Start calls it, so every
        /// Start replaces the host held in the field.
        /// </summary>
        public void Initialize(SmContext NamelessParameter)
        {
            hyperVServiceHost = new ServiceHost(GetType());
        }

        /// <summary>
        /// Starts the service host.  
        /// </summary>
        public void Start(SmContext NamelessParameter)
        {
            Initialize(NamelessParameter);
            if (hyperVServiceHost != null)
            {
                hyperVServiceHost.Open();
            }
        }

        /// <summary>
        /// Stops the service host.  
        /// </summary>
        public void Stop(SmContext NamelessParameter)
        {
            if (hyperVServiceHost != null)
            {
                hyperVServiceHost.Close();
            }
        }

        /// <summary>
        /// Passes the timeout to Close and aborts the host if Close throws; the field is cleared in
        /// every case.
        /// </summary>
        public void Stop(SmContext context, TimeSpan timeout)
        {
            if (hyperVServiceHost != null)
            {
                try
                {
                    hyperVServiceHost.Close(timeout);
                }
                catch (Exception e)
                {
                    LogManager.LogEx("Exception in ServiceHost.Close()", e);

                    try
                    {
                        hyperVServiceHost.Abort();
                    }
                    catch (Exception e2)
                    {
                        LogManager.LogEx("Exception in ServiceHost.Abort()", e2);
                    }
                }
            }

            hyperVServiceHost = null;
        }

        public void Pause(SmContext NamelessParameter)
        {
        }

        public void Ping()
        {
        }

        /// <summary>
        /// Gets or sets the service info.
        /// </summary>
        /// <value>The service info.</value>
        public SmServiceInfo ServiceInfo
        { get; set; }
        #endregion

        #endregion //ISmServiceProvider Members
    }
}
