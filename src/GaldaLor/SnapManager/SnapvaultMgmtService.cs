/*
 * Asks the SnapDrive snapshot service on a configured host to set snapshot attributes for a vault
 * update, converting the SnapManager request and response through SmSnapDriveHelper.
 */
using System;

namespace GaldaLor.SnapManager
{
    internal class SnapVaultMgmtService:SmServiceProvider ,ISmVaultReplciationManagement,ISmStorageManagement,ISmServiceProvider
    {
        /// <summary>
        /// Host whose SnapDrive snapshot proxy is opened on each call; it stays empty when the
        /// parameterless constructor is used.
        /// </summary>
        protected string m_strHost = string.Empty;

        public SnapVaultMgmtService()
        {
        }
        public SnapVaultMgmtService(string strHost)
        {
            m_strHost = strHost;
        }


        //changes made for snapvault integration
        public SmSnapshotSetAttributesResponse SetSnapshotLabelForVault(SmSnapshotSetAttributesRequest request)
        {
            // Returned unchanged, with no converted result, when the request cannot be converted
            // or an exception is caught before conversion.
            SmSnapshotSetAttributesResponse response = new SmSnapshotSetAttributesResponse();
            
            try
            {
              LogManager.Log("SnapVaultMgmtService::UpdateVault -Enter");
              SnapDrive.Nsf.Interfaces.SDSnapshotSetAttributesRequest snapDriveRequest = SmSnapDriveHelper.GetUpdateVaultRequest(request);
              SnapDrive.Nsf.Interfaces.SDSnapshotSetAttributesResponse snapResponse = new SnapDrive.Nsf.Interfaces.SDSnapshotSetAttributesResponse();

              // The proxy is opened before the request null check, and the using block disposes it
              // on every return path, including the early one.
              using (SnapDrive.Proxy.SDSnapshot_v1_1Proxy objtemp = SnapDrive.Proxy.SdProxyFactory.GetSdSnapshotProxy(m_strHost,SDServiceProxy.URIConstant.portno()))
              {
                  // A null conversion result means nothing is sent to SnapDrive.
                  if (snapDriveRequest == null)
                  {
                      return response;
                  }

                  snapResponse = objtemp.SDSnapshotSetAttributes(snapDriveRequest);
                  // The response is converted before the error check, so the caller gets the
                  // converted result whether SDError is zero or not.
                  response = SmSnapDriveHelper.ProcessUpdateVaultResponse(snapResponse);
                  // An SDError of 0 counts as success; any other value is only logged here,
                  // together with the message text.
                  if (snapResponse.Message.SDError == 0)
                  {
                      LogManager.Log("SnapVaultMgmtService::UpdateVault -Sucessfully invoked the SDSnapshotSetAttributes API");
                  }
                  else
                  {
                      LogManager.Log("SnapVaultMgmtService::UpdateVault -Error  invoking the SDSnapshotSetAttributes API - " +snapResponse.Message.ToString());
                      snapResponse = null;
                  }
              }
              return response;
            }
            
            catch (Exception ex)
            {
                // Exceptions go to the shared error handler, and the caller still receives a
                // response object instead of an exception.
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while invoking SnapDrive for initiating snapvault update.", ex);
                return response;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occured while invoking SnapDrive for initiating snapvault update.");
                return response;
            }
            finally
            {
                LogManager.Log("SnapVaultMgmtService::UpdateVault-Exit");
            }
        }
    }
}
