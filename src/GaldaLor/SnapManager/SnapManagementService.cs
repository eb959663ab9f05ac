/*
 * Runs snapshot create, rename and delete, plus two kinds of discovery, against one host's storage
 * agent. Each call converts the incoming request with SmSnapDriveHelper, sends it through a proxy
 * on the port from SDServiceProxy.URIConstant and converts the reply back with the same helper.
 * The host, set at construction, is the only field declared here, so calls need no set order.
 * Failure results differ by method: create and rename usually give null, delete an empty list,
 * volume discovery a response whose Result holds the last error, and locator discovery an empty
 * response or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapMgrAdaptor;
using SnapMgrHelper;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Wraps storage agent proxy calls for create, rename, delete and discovery against one host.
    /// Every call opens its own proxy in a using block, so no connection outlives a call.
    /// </summary>
    public class SnapManagementService : SmServiceProvider, ISmSnapManagement, ISmStorageManagement
    {
        #region Fields

        /// <summary>
        /// Defaults to the local machine. The string constructor replaces it.
        /// </summary>
        protected string m_strHost = Environment.MachineName;

        #endregion

        #region ISmSnapshotAndStorage Methods

        /// <summary>
        /// Leaves m_strHost at its field default, the local machine name, so every call goes to
        /// this computer's agent.
        /// </summary>
        public SnapManagementService()
        {
        }


        public SnapManagementService(string strHost)
        {
            // Stored without checks and passed unchanged to SdProxyFactory on each call.
            m_strHost = strHost;
        }


        #endregion

        /// <summary>
        /// Returns null if building the request, calling the agent or processing the response
        /// fails. Errors go through ProcessSmError.
        /// </summary>
        public SmCreateSnapResponse CreateSnapshot(SmCreateSnapRequest request)
        {
            // Stays null unless ProcessSnapCreateResponse assigns it, and this is what the catch
            // blocks return.
            SmCreateSnapResponse response = null;
            
            try
            {
                LogManager.Log("SnapManagementService::CreateSnapshot-Enter");

                LogManager.Log("Creating snap creation request..");
                // The request is converted before any proxy is opened, so a conversion error is
                // reported without contacting the agent.
                SnapDrive.Nsf.Interfaces.SDSnapshotCreateRequest snapCreationRequest = SmSnapDriveHelper.GetSnapCreateRequest(request);
                LogManager.Log("Creation of snap creation request-Done");

                LogManager.Log("Creation SD Snapshot management service client..");
                // The proxy is disposed when the block exits, including when the call throws.
                using (SnapDrive.Proxy.SDSnapshot_v1_1Proxy sdSnapshotManagementClient = SnapDrive.Proxy.SdProxyFactory.GetSdSnapshotProxy(m_strHost, SDServiceProxy.URIConstant.portno()))
                {                                            
                    LogManager.Log("Creation SD Snapshot management service client-Done");

                    LogManager.Log("Invoking SDSnapshotCreate..");
                    SnapDrive.Nsf.Interfaces.SDSnapshotCreateResponse snapCreateResponse = sdSnapshotManagementClient.SDSnapshotCreate(snapCreationRequest);
                    LogManager.Log("Invocation of SDSnapshotCreate-Done");

                    LogManager.Log("Processing snapshot creation response..");
                    // If logging or disposing the proxy throws after this assignment, the catch
                    // returns this processed response rather than null.
                    response = SmSnapDriveHelper.ProcessSnapCreateResponse(snapCreateResponse);
                    LogManager.Log("Processing snapshot creation response-Done");
                }

                return response;
            }
            catch (Exception ex)
            {
                
                // If ProcessSmError returns normally, the next line returns the response as it
                // stands, which is null unless processing had already finished.
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while invoking SnapDrive for processing snapshot creation.", ex);
                return response;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occured while invoking SnapDrive for processing snapshot creation.");
                return response;
            }
            finally
            {
                LogManager.Log("SnapManagementService::CreateSnapshot-Exit");
            }
        }

        /// <summary>
        /// Returns null on any failure. Callers must handle null, unlike DeleteSnapshot, which
        /// returns an empty list.
        /// </summary>
        public List<SmRenameSnapResponse> RenameSnapshot(List<SmRenameSnapRequest> requests)
        {
            // Null until the helper converts the agent reply, so any earlier failure makes the
            // catch blocks return null.
            List<SmRenameSnapResponse> responseList = null;

            try
            {
                LogManager.Log("SnapManagementService::RenameSnapshot-Enter");

                LogManager.Log("Creating snap rename request..");
                // Every rename request is merged into one agent request, so the whole batch is a
                // single round trip.
                SnapDrive.Nsf.Interfaces.SDSnapshotsRenameRequest snapRenameRequest = SmSnapDriveHelper.GetSnapsRenameRequest(requests);
                LogManager.Log("Creation of snap rename request-Done");

                LogManager.Log("Creation SD Snapshot management service client..");
                using (SnapDrive.Proxy.SDSnapshot_v1_1Proxy sdSnapshotManagementClient = SnapDrive.Proxy.SdProxyFactory.GetSdSnapshotProxy(m_strHost, SDServiceProxy.URIConstant.portno()))
                {
                    LogManager.Log("Creation SD Snapshot management service client-Done");

                    LogManager.Log("Invoking SDSnapshotRename..");

                    // The raw reply is kept so its snapshot names can be corrected before it is
                    // converted below.
                    SnapDrive.Nsf.Interfaces.SDSnapshotsRenameResponse snapRenameResponse = sdSnapshotManagementClient.SDSnapshotsRename(snapRenameRequest);

                    //SnapDrive5 object model modifies the snapshotName only for filesystem renames, so checking for the SDFileSpec and modifies the snapshot names
                    foreach (SnapDrive.Nsf.Interfaces.SnapshotRenameParams oRenameParams in snapRenameRequest.inParams)
                    {
                        // A null OldSnapshot or AccessPoint throws here, and the whole rename then
                        // returns null through the catch.
                        SnapDrive.Nsf.Interfaces.ResourceType resourceType = oRenameParams.OldSnapshot.AccessPoint.ResourceType;
                        if (resourceType == SnapDrive.Nsf.Interfaces.ResourceType.FileSpec)
                        {
                            foreach (SnapDrive.Nsf.Interfaces.SnapshotRenameResult snapResult in snapRenameResponse.renameResults)
                            {
                                // Equals compares ordinally and case-sensitively, and the break
                                // stops at the first match. For two params A to X and A to Y with
                                // two results named A, the first pass renames result one to X and
                                // the second pass, no longer matching it, renames result two to Y.
                                if (snapResult.Snapshot.SnapshotName.Equals(oRenameParams.OldSnapshot.SnapshotName))
                                {
                                    snapResult.Snapshot.SnapshotName = oRenameParams.NewSnapshotName;
                                    break;
                                }

                            }
                        }

                    }  

                    LogManager.Log("Invocation of SDSnapshotRename-Done");

                    LogManager.Log("Processing snapshot rename response..");
                    // Runs after the patching loop so the converted responses carry the new names
                    // for FileSpec renames.
                    responseList = SmSnapDriveHelper.ProcessSnapsRenameResponse(snapRenameResponse);
                    LogManager.Log("Processing snapshot rename response-Done");
                }

                return responseList;
            }
            catch (Exception ex)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while invoking SnapDrive for processing snapshot rename.", ex);
                return responseList;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occured while invoking SnapDrive for processing snapshot rename.");
                return responseList;
            }
            finally
            {
                LogManager.Log("SnapManagementService::RenameSnapshot-Exit");
            }
        }

        /// <summary>
        /// Returns an empty list, never null, when a failure happens before responses are
        /// processed. Callers can iterate the result without a null check.
        /// </summary>
        public List<SmDeleteSnapResponse> DeleteSnapshot(List<SmDeleteSnapRequest> requests)
        {
            // Created up front so the catch blocks return an empty list. If a failure happens
            // after the helper's list is assigned, that list is returned instead.
            List<SmDeleteSnapResponse> responseList = new List<SmDeleteSnapResponse>();
            try
            {
                LogManager.Log("SnapManagementService::DeleteSnapshot-Enter");

                LogManager.Log("Creating snap deletion request..");
                // One agent request carries every deletion, so the agent receives the whole batch
                // in a single call.
                SnapDrive.Nsf.Interfaces.SDSnapshotsDeleteRequest snapDeleteRequest = SmSnapDriveHelper.GetSnapsDeleteRequest(requests);
                LogManager.Log("Creation of snap deletion request-Done");

                LogManager.Log("Creation SD Snapshot management service client..");
                using (SnapDrive.Proxy.SDSnapshot_v1_1Proxy sdSnapshotManagementClient = SnapDrive.Proxy.SdProxyFactory.GetSdSnapshotProxy(m_strHost, SDServiceProxy.URIConstant.portno()))
                {
                    LogManager.Log("Creation SD Snapshot management service client-Done");

                    LogManager.Log("Invoking SDSnapshotDelete..");
                    // Per-snapshot outcomes come back inside this one response and are split into
                    // separate entries by ProcessSnapsDeleteResponse.
                    SnapDrive.Nsf.Interfaces.SDSnapshotsDeleteResponse snapDeleteResponse = sdSnapshotManagementClient.SDSnapshotsDelete(snapDeleteRequest);
                    LogManager.Log("Invocation of SDSnapshotDelete-Done");

                    LogManager.Log("Processing snapshot deletion response..");
                    responseList = SmSnapDriveHelper.ProcessSnapsDeleteResponse(snapDeleteResponse);
                    LogManager.Log("Processing snapshot deletion response-Done");
                }

                return responseList;
            }
            catch (Exception ex)
            {
                // A throw from building or sending the batch leaves the list empty, so the caller
                // sees no entry for any snapshot, neither success nor failure.
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while invoking SnapDrive for processing snapshot deletion.", ex);
                return responseList;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occured while invoking SnapDrive for processing snapshot deletion.");
                return responseList;
            }
            finally
            {
                LogManager.Log("SnapManagementService::DeleteSnapshot-Exit");
            }
        }


        /// <summary>
        /// Discovers snapshots per generated request. A failing volume sets Result to -1 with a
        /// message and does not stop the others, so the response can hold partial snapshots
        /// together with an error.
        /// </summary>
        public SmDiscoverSnapsResponse DiscoverSnapshots(SmDiscoverSnapsRequest request)
        {
            // Built before the try so every exit path, the outer catches included, returns an
            // object rather than null.
            SmDiscoverSnapsResponse response = new SmDiscoverSnapsResponse();

            try
            {
                LogManager.Log("SnapManagementService::DiscoverSnapshots-Enter");

                List<SnapDrive.Nsf.Interfaces.SDDiscoverySnapshotListInfoRequest> snapDiscoveryRequestList = null;
                // The helper expands the one incoming request into a list of agent requests, and
                // each one is handled in its own loop pass below.
                snapDiscoveryRequestList = SmSnapDriveHelper.GetSnapDiscoveryRequest(request);
                // If ProcessSmError does not throw, the null list makes the foreach below throw.
                // The outer catch then returns the empty response.
                if (snapDiscoveryRequestList == null)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("No snapshot discovery requests were generated.");
                }

                // Each pass either appends snapshots or overwrites Result. The inner try keeps a
                // failing volume from ending the loop.
                foreach (SnapDrive.Nsf.Interfaces.SDDiscoverySnapshotListInfoRequest snapDiscoveryRequest in snapDiscoveryRequestList)
                {
                    SnapDrive.Nsf.Interfaces.SDDiscoverySnapshotListInfoResponse snapDiscoveryResponse = null;
                    try
                    {
                        // A new proxy is created for each volume, so one broken connection affects
                        // only that volume's entry.
                        using (SnapDrive.Proxy.SDDiscovery_v10Proxy sdDiscoveryClient = SnapDrive.Proxy.SdProxyFactory.GetSdDiscoveryProxy(m_strHost, SDServiceProxy.URIConstant.portno()))
                        {
                            LogManager.Log(string.Format("Calling SDDiscoverySnapshotListInfo for volume {0}", snapDiscoveryRequest.StorageResource.ResourceName));
                            snapDiscoveryResponse = sdDiscoveryClient.SDDiscoverySnapshotListInfo(snapDiscoveryRequest);

                            // Checked first because the next branches read Message.SDError. A
                            // reply whose Message is null throws on that read and is recorded by
                            // the inner catch as this volume's error.
                            if (snapDiscoveryResponse == null)
                            {
                                // Result keeps only the last error. An earlier volume's message is
                                // overwritten by a later failure.
                                response.Result._errorCode = -1;
                                response.Result._message = "Error: The snapshot discovery returned null/empty response.";
                                LogManager.Log(response.Result._message);
                            }
                            else if (snapDiscoveryResponse.Message.SDError != 0)
                            {
                                response.Result._errorCode = -1;
                                string errMessage = "A snapdrive error occured while processing snapshot discovery request.";
                                // The agent text is appended on a new line when present, so a
                                // message "X" yields the fixed sentence, a line break, then "X".
                                if (!string.IsNullOrEmpty(snapDiscoveryResponse.Message.Message))
                                {
                                    errMessage = errMessage + System.Environment.NewLine
                                        + snapDiscoveryResponse.Message.Message;
                                }
                                response.Result._message = errMessage;
                                LogManager.Log(response.Result._message);

                            }
                            else if (snapDiscoveryResponse.Message.SDError == 0)
                            {
                                // Reached whenever SDError is zero, the only case left after the
                                // two branches above.
                                List<string> backedUpEntryNames = new List<string>();
                                // The helper is passed the requested resource name so the returned
                                // snapshots are tied to that volume.
                                backedUpEntryNames.Add(snapDiscoveryRequest.StorageResource.ResourceName);
                                List<SmHostVolumeSnaps> snaps = SmSnapDriveHelper.ProcessDiscoverSnapsResponse(snapDiscoveryResponse, backedUpEntryNames);
                                // Snapshots from successful volumes accumulate in the order the
                                // requests were generated.
                                response.Snapshots.AddRange(snaps);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception from proxy creation, the agent call or response conversion
                        // is recorded like an agent error, and the loop moves on to the next
                        // volume.
                        response.Result._errorCode = -1;
                        response.Result._message = string.Format("Error: An error occured while processing snapshot discovery.\nDetails: {0}", SnapMgrHelper.SmExceptionHandler.FormatEx(ex));
                        LogManager.Log(response.Result._message);
                    }
                    catch
                    {
                        response.Result._errorCode = -1;
                        response.Result._message = "Error: An unknown error occured while processing snapshot discovery.";
                        LogManager.Log(response.Result._message);
                    }
                }

                // Returned even when every volume failed, so callers must check Result as well as
                // Snapshots, since an empty list alone does not show a failure.
                return response;
            }
            catch (Exception ex)
            {
                // Reached only by failures outside the per-volume try, such as the request helper
                // throwing or iterating a null request list.
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while invoking SnapDrive for processing snapshot discovery.", ex);
                return response;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occured while invoking SnapDrive for processing snapshot discovery.");
                return response;
            }
            finally
            {
                LogManager.Log("SnapManagementService::DiscoverSnapshots-Exit");
            }
        }

        /// <summary>
        /// Logs through LogUtility rather than ProcessSmError. It returns an empty response on
        /// failure and null only for the specific enumeration-request error message.
        /// </summary>
        public SmDiscoverSnapshotsResponse DiscoverSnapshotsBySnapshotLocator(SmDiscoverSnapshotsRequest request)
        {
            // Created before the try so both catch levels can return it.
            SmDiscoverSnapshotsResponse response = new SmDiscoverSnapshotsResponse();

            try
            {
                LogManager.Log("SnapManagementService::DiscoverSnapshots-Enter");

                SnapDrive.Nsf.Interfaces.SDDiscoverSnapshotsRequest snapDiscoveryRequest = null;
                // Unlike DiscoverSnapshots, this builds one agent request holding a list of
                // snapshot locators rather than one request per volume.
                snapDiscoveryRequest = SmSnapDriveHelper.GetSnapshotsDiscoverRequest(request);

                if (snapDiscoveryRequest == null)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("No snapshot discovery request was generated.");
                }
                SnapDrive.Nsf.Interfaces.SDDiscoverSnapshotsResponse snapDiscoveryResponse = null;

                try
                {
                    // A single proxy serves the whole locator list, so a connection failure
                    // affects every snapshot in the request.
                    using (SnapDrive.Proxy.SDDiscovery_v10Proxy sdDiscoveryClient = SnapDrive.Proxy.SdProxyFactory.GetSdDiscoveryProxy(m_strHost, SDServiceProxy.URIConstant.portno()))
                    {
                        // The log text starts with a dashed separator, and each locator then adds
                        // one line with its snapshot, system and volume names.
                        string snapinfoDetails = "--------";
                        // If the request is null and ProcessSmError returned normally, this loop
                        // throws. The inner catch logs it and the empty response is returned.
                        foreach (SnapDrive.Nsf.Interfaces.SnapshotLocator snapLocator in snapDiscoveryRequest.Snapshots)
                        {
                            snapinfoDetails += string.Format("Snapshot Name : {0} | StorageSystemName : {1}  | StorageVolumeName  : {2} \r\n", snapLocator.SnapshotName, snapLocator.StorageSystemName, snapLocator.StorageVolumeName);
                        }
                        LogManager.Log("Calling SDDiscoverSnapshots for following snapshotLocators ");
                        LogManager.Log(snapinfoDetails);
                        snapDiscoveryResponse = sdDiscoveryClient.SDDiscoverSnapshots(snapDiscoveryRequest);

                        if (snapDiscoveryResponse == null)
                        {
                            // A null reply is only logged, and the method goes on to return the
                            // empty response with Snapshot unset.
                            LogManager.Log("Response from SDDiscoverSnapshots is null");
                        }
                        else if (snapDiscoveryResponse.Message.SDError != 0)
                        {
                            // The agent's error code is overwritten with -1 on the response
                            // object, but that object is not returned to the caller.
                            snapDiscoveryResponse.Message.SDError = -1;
                            string errMessage = "A snapdrive error occured while processing snapshot discovery request.";
                            if (!string.IsNullOrEmpty(snapDiscoveryResponse.Message.Message))
                            {
                                errMessage = errMessage + System.Environment.NewLine
                                    + snapDiscoveryResponse.Message.Message;
                            }
                            // The message is rewritten on the agent's response object, which is
                            // used only for the log lines that follow.
                            snapDiscoveryResponse.Message.Message = errMessage;
                            // This matches the agent's message text exactly, spelling included, so
                            // any change to that text stops the null return.
                            if (errMessage.ToLower().Contains("invallid snpahsot enumeration request"))
                            {
                                LogUtility.WriteLog(snapDiscoveryResponse.Message.Message);
                                // This null differs from the empty response every other failure
                                // path returns, so a caller can tell this agent error apart.
                                return null;
                            }
                            LogUtility.WriteLog(snapDiscoveryResponse.Message.Message);
                        }
                        else if (snapDiscoveryResponse.Message.SDError == 0)
                        {
                            // The snapshots are copied into a new list before conversion. A null
                            // Snapshots collection throws here and is logged by the inner catch.
                            List<SnapDrive.Nsf.Interfaces.SDStorageSnapshot> respSnaps = new List<SnapDrive.Nsf.Interfaces.SDStorageSnapshot>();
                            foreach (SnapDrive.Nsf.Interfaces.SDStorageSnapshot s in snapDiscoveryResponse.Snapshots)
                            {
                                respSnaps.Add(s);
                            }
                            // The helper receives both the agent reply and the copied list, and
                            // its result is used only when not null.
                            List<SDServiceProxy.SDStorageSnapshot> sdStorageSnapshotSDK = SmSnapDriveHelper.ProcessDiscoverSnapshotsResponse(snapDiscoveryResponse, respSnaps);
                            if (sdStorageSnapshotSDK != null)
                            {
                                // Snapshot stays unset unless discovery succeeds and the helper
                                // returns a list, so callers must handle a null Snapshot.
                                response.Snapshot = new List<SDServiceProxy.SDStorageSnapshot>();
                                response.Snapshot.AddRange(sdStorageSnapshotSDK);
                                LogManager.Log("SDDiscoverSnapshots : completed adding sdstorageSnapshot objects to SmDiscoverSnapshotsResponse");
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the full exception text through ToString and then falls through,
                    // returning the response with Snapshot unset.
                    LogUtility.WriteLog(string.Format("Error: An error occured while processing snapshot discovery.\nDetails: {0}", ex.ToString()));
                }
                catch
                {
                    LogUtility.WriteLog("Error: An unknown error occured while processing snapshot discovery.");
                }

                return response;
            }
            catch (Exception ex)
            {
                // Reached for failures outside the inner try, such as building the request or a
                // throw from ProcessSmError.
                LogUtility.WriteLog("An error occured while invoking SnapDrive for processing snapshot discovery." + ex.ToString());
                return response;
            }
            catch
            {
                LogUtility.WriteLog("An unknown error occured while invoking SnapDrive for processing snapshot discovery.");
                return response;
            }
            finally
            {
                // Written through LogUtility, while the entry line at the start of this method
                // goes through LogManager.
                LogUtility.WriteLog("SnapManagementService::DiscoverSnapshots-Exit");
            }
        }

    }
}
