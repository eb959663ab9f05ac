/*
 * Forwards a request for a CIFS share's shadow-copy EMS message to the SnapDrive service on a
 * given host, then maps the reply back to a SnapManager response. The host is the local machine
 * name unless the constructor is given another. Any error is passed to
 * SmExceptionHandler.ProcessSmError, and the response built so far is returned instead of an
 * exception.
 */
using System;
using System.ServiceModel;
using SnapDrive.Nsf.Interfaces;
using System.Management;
using SnapMgrHelper;

namespace GaldaLor.SnapManager
{
    public class CIFSShadowCopyManagementService : SmServiceProvider, ISmCIFSShadowCopyManagement
    {
        protected string m_strHost = System.Environment.MachineName;

        public CIFSShadowCopyManagementService() : base()
        {
        }

        public CIFSShadowCopyManagementService(string strHost)
        {
            this.m_strHost = strHost;
        }

        /// <summary>
        /// ShareName becomes CifsSharePath and SearchString becomes SearchPattern on the SnapDrive
        /// request. If anything fails before the reply is processed, the empty response created at
        /// the start is returned. The logging in finally runs on every path.
        /// </summary>
        public SmShadowCopyEMSResponse GetShadowCopyEmsMessage(SmShadowCopyEMSRequest request)
        {
            SmShadowCopyEMSResponse response = new SmShadowCopyEMSResponse();
            try
            {
                LogManager.Log("CIFSShadowCopyManagementService::GetShadowCopyEmsMessage-Enter");
                LogManager.Log("Creation of snap creation request-Done");
                LogManager.Log("Creation SD Snapshot management service client..");
                // The host field picks the machine to call, and the port comes from
                // SDServiceProxy.URIConstant.portno(). The using block disposes the channel
                // whether the call returns or throws.
                using (SnapDrive.Proxy.SdChannel<SnapDrive.Proxy.SDCIFSShadowCopyManagementChannel> sdsvclient = SnapDrive.Proxy.SdProxyFactory.GetShadowCopyManagementProxy(m_strHost, SDServiceProxy.URIConstant.portno()))
                {

                    LogManager.Log("Creation GetShadowCopyManagementProxy service client-Done");
                    LogManager.Log("Invoking GetCifsShadowCopyEmsMessage..");
                    GetCifsShadowCopyEmsMessageRequest sdRequest=new GetCifsShadowCopyEmsMessageRequest();
                    sdRequest.CifsSharePath = request.ShareName;
                    sdRequest.SearchPattern = request.SearchString;
                    GetCifsShadowCopyEmsMessageResponse sdResponse = sdsvclient.Proxy.GetCifsShadowCopyEmsMessage(sdRequest);
                    LogManager.Log("Invocation of GetCifsShadowCopyEmsMessage-Done");
                    response = SmSnapDriveHelper.ProcessShadowCopyEMSResponse(sdResponse);

                }

                return response;
            }
            catch (System.Exception ex)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while invoking GetShadowCopyEmsMessage.", ex);
                return response;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occured while invoking GetShadowCopyEmsMessage.");
                return response;
            }
            finally
            {
                LogManager.Log("SnapManagementService::GetShadowCopyEmsMessage-Exit");
            }
        }
    }
}
