/*
 * Forwards SnapMirror requests to a remote SnapDrive service through a proxy bound to the host
 * given at construction. UpdateMirrors converts the incoming request into a list of SnapDrive
 * update requests, sends them one at a time over a single proxy, and turns each reply back into a
 * status entry. GetSnapMirrorStatus makes a single round trip and copies the returned volume
 * statuses. Both methods build their response before the call so the failure paths can still
 * return it, pass errors to SmExceptionHandler, and log entry and exit around the work.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using SnapDrive;
using System.Xml.Serialization;
using GaldaLor.SnapManager;
using System.Linq;

using SDServiceProxy;




using SnapDrive.Nsf.Interfaces;
using SnapDrive.Proxy;
using SnapMgrHelper;


namespace GaldaLor.SnapManager
{
    public class ReplicationMgmtService : SmServiceProvider, ISmReplicationManagement
    {
        /// <summary>
        /// Passed to the proxy factory on every call; it stays empty when the parameterless
        /// constructor is used.
        /// </summary>
        protected string m_strHost = String.Empty;

        public ReplicationMgmtService()
        {
        }

        public ReplicationMgmtService(string strHost)
        {
            m_strHost = strHost;

        }

        /// <summary>
        ///  This method initiates snapmirror update operation on specified volumes.
        /// </summary>
        /// <param name="request">request contains source volume, destination volumes.</param>
        /// <returns>SmUpdateMirrorResponse</returns>
        public SmUpdateMirrorResponse UpdateMirrors(SmUpdateMirrorRequest request)
        {
            // Created before the try so each catch can return it; after a failure it carries only
            // the statuses gathered before the failing call.
            SmUpdateMirrorResponse response = new SmUpdateMirrorResponse();
            response.Status = new List<SmUpdateMirrorStatus>();
            try
            {
                LogManager.Log("SmUpdateMirrorService::UpdateMirrors-Enter");
                List<SnapDrive.Nsf.Interfaces.SDSnapmirrorUpdateRequest> updreqs = SmSnapDriveHelper.GetUpdateMirrorRequest(request);
                // One proxy serves every update in the loop, and the using block disposes it even
                // when a call throws.
                using (SDSnapRemote_v1_3Proxy sdSnapRemote = SdProxyFactory.GetSdSnapRemoteProxy(m_strHost, SDServiceProxy.URIConstant.portno()))
                {
                    foreach (SnapDrive.Nsf.Interfaces.SDSnapmirrorUpdateRequest updreq in updreqs)
                    {
                        // Null entries from the conversion are skipped and add no status, so
                        // Status can hold fewer items than the converted list.
                        if (updreq != null)
                        {
                            // Get converted NS2 snapshot update responses
                            SnapDrive.Nsf.Interfaces.SDSnapmirrorUpdateResponse updResp = null;
                            // Calls run one after another; if one throws, the remaining requests
                            // are not sent and the catch returns the partial response.
                            updResp = sdSnapRemote.SDSnapmirrorUpdate(updreq);

                            //Call SmSnapDriveHelper to convert snapmirroUpdateresponse from NS2 proxy to NS1 object. 
                            SmUpdateMirrorStatus updateStatus = SmSnapDriveHelper.ProcessUpdateMirrorResponse(updResp);

                            // Assigning users circuit name to NS2 circuit name from input.
                            // Not able to send NS2 circuitname at method input.
                            if (updreq.SDStorageResource!=null && updreq.SDStorageResource.ResourceName!=null )
                            {
                                // VolumeGuid on the converted status is replaced only when the
                                // request named a resource; otherwise it keeps whatever the
                                // conversion set.
                                updateStatus.VolumeGuid = updreq.SDStorageResource.ResourceName;
                            }
                            response.Status.Add(updateStatus);
                        }
                    }
                }
                return response;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while invoking SnapDrive for initiating snapmirror update.", ex);
                return response;
            }
            catch
            {
                // Reached only by non-CLS exceptions, which the runtime by default wraps in
                // RuntimeWrappedException and so sends to the clause above.
                SmExceptionHandler.ProcessSmError("An unknown error occured while invoking SnapDrive for initiating snapmirror update.");
                return response;

            }
            finally
            {
                LogManager.Log("SmUpdateMirrorService::UpdateMirrors-Exit");
            }
        }

        /// <summary>
        /// This method is to retrive snapmirror status through SnapDrive
        /// </summary>
        /// <param name="request">request contains circuits name and snapmirror host).</param>
        /// <returns>SmGetSnapMirrorStatusResponse</returns>
        public SmGetSnapMirrorStatusResponse GetSnapMirrorStatus(SmGetSnapMirrorStatusRequest request)
        {
            SmGetSnapMirrorStatusResponse response = new SmGetSnapMirrorStatusResponse();

            try
            {
                LogManager.Log("SmUpdateMirrorService::GetSnapMirrorStatus-Enter");
                SnapDrive.Nsf.Interfaces.SDSnapmirrorGetStatusRequest getStatusRequest = SmSnapDriveHelper.GetSnapMirrorStatusRequest(request);

                using (SDSnapRemote_v1_3Proxy sdSnapRemote = SdProxyFactory.GetSdSnapRemoteProxy(m_strHost, SDServiceProxy.URIConstant.portno()))
                {
                    SnapDrive.Nsf.Interfaces.SDSnapmirrorGetStatusResponse getStatusResponse = sdSnapRemote.SDSnapmirrorGetStatus(getStatusRequest);

                    // A null reply is not treated as an error; Status keeps the value the response
                    // was constructed with.
                    if (getStatusResponse != null)
                    {
                        // If the reply carries no status array, ToList throws and the catch below
                        // returns the response with Status still as constructed.
                        response.Status = getStatusResponse.StorageVolumeSnapMirrorStatus.ToList();
                    }
                }
                return response;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while invoking SnapDrive for initiating snapmirror GetStatus request.", ex);
                return response;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while invoking SnapDrive for initiating snapmirror GetStatus request.");
                return response;

            }
            finally
            {
                LogManager.Log("SmUpdateMirrorService::GetSnapMirrorStatus-Exit");
            }
        }
    }
}
