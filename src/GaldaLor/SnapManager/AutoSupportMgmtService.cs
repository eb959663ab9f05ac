/*
 * Sends one autosupport request through SnapDrive's admin service and returns a single combined
 * response. SendAutosupport turns the request into a collection of SnapDrive requests, sends each
 * one through a proxy opened against request.Host, keeps the non-null replies, and passes them to
 * SmSnapDriveHelper.ProcessAutoSupportResponse to build the result. Any exception is passed to
 * SmExceptionHandler, and the caller then gets null.
 */
using System;
using System.Collections.Generic;
using SnapDrive.Nsf.Interfaces;
using SnapDrive.Proxy;
using GaldaLor.SnapManager;
using SDServiceProxy;
using SDAdminSendAutosupportResponse = SnapDrive.Nsf.Interfaces.SDAdminSendAutosupportResponse;
using SnapMgrHelper;

/*
 * The AutoSupport Management Service asks SnapDrive to send autosupport notifications
 * to the storage systems given in the request.
 */
namespace GaldaLor.SnapManager
{
    /// <summary>
    /// This class will provide interface's of SmAutoSupportManagement
    /// </summary>
    public class AutoSupportMgmtService : SmServiceProvider, ISmAutoSupportManagement
    {
        protected string m_strHost = string.Empty;

        public AutoSupportMgmtService()
        {

        }

        public AutoSupportMgmtService(string strHost)
        {
            m_strHost = strHost;
        }
        #region ISmAutoSupportManagement Members

        /// <summary>
        /// This method will invoke the SnapDrive SDAdmin API to trigger the AutoSupport
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SmAutoSupportResponse SendAutosupport(SmAutoSupportRequest request)
        {
            // This stays null until the replies are processed, so every catch path returns null.
            SmAutoSupportResponse response = null;

            try
            {
                LogManager.Log("SmAutoSupportManagement::SendAutosupport-Enter");

                // The result is enumerated below, and each element is sent in a separate
                // SDAdminSendAutosupport call.
                var autoSupportRequest = SmSnapDriveHelper.GetAutoSupportRequest(request);

                List<SDAdminSendAutosupportResponse> responseList = new List<SDAdminSendAutosupportResponse>();

                // One proxy serves the whole batch, and the using block disposes it even when a
                // call in the loop throws.
                using (var proxy = SdProxyFactory.GetSDAdminProxy(request.Host, SDServiceProxy.URIConstant.portno()))
                {
                    foreach (var autosupport in autoSupportRequest)
                    {
                        LogManager.Log("SmAutoSupportManagement::SendAutosupport-SDAdminSendAutosupport called");

                        var res = proxy.SDAdminSendAutosupport(autosupport);

                        // Null replies are dropped, so the response processor sees only replies
                        // that came back.
                        if (res != null)
                            responseList.Add(res);

                        LogManager.Log("SmAutoSupportManagement::SendAutosupport-SDAdminSendAutosupport finished");

                    }
                }

                response = SmSnapDriveHelper.ProcessAutoSupportResponse(responseList);
                return response;
            }
            catch (System.Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while invoking SnapDrive for initiating SendAutosupport.", ex);
                return response;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while invoking SnapDrive for initiating SendAutosupport.");
                return response;
            }
            finally
            {
                LogManager.Log("AutoSupportMgmtService::SendAutosupport-Exit");

            }
        }

        #endregion
    }
}
