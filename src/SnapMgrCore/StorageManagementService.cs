/*
 * Asks a host's storage-resolution service for its active storage, with SAN and storage footprint
 * excluded, and converts a successful answer into an SmGetActiveStoragesResponse.
 */
using System;
using System.Collections.Generic;
using GaldaLor.SnapManager;
using SnapMgrHelper;

namespace SnapMgrCore
{
	public class StorageManagementService : SmServiceProvider, ISmStorageSystemManagement, ISmStorageManagement
	{
		/// <summary>
		/// Defaults to the local machine name; the string constructor overrides it and it is used
		/// both to reach the service and as the queried host.
		/// </summary>
		protected string m_strHost = System.Environment.MachineName;

		public StorageManagementService()
			: base()
		{
		}

		public StorageManagementService(string strHost)
			: base()
		{
			this.m_strHost = strHost;
		}

		public SmGetActiveStoragesResponse GetCIFSharesforRegisteredStorageSystems()
		{
			List<SmStorageObjectGraph> softwareList = new List<SmStorageObjectGraph>();
			// Pre-built empty response. It is returned unchanged when the service response is
			// null, reports a nonzero SDError, or an exception occurs.
			SmGetActiveStoragesResponse info = new SmGetActiveStoragesResponse(softwareList);

			try
			{
				SnapDrive.Nsf.Interfaces.SDGetActiveStoragesRequest req = new SnapDrive.Nsf.Interfaces.SDGetActiveStoragesRequest();
				// The using block disposes the channel even when the call throws.
				using (SnapDrive.Proxy.SdChannel<SnapDrive.Proxy.SDStorageResolutionChannel> proxy = SnapDrive.Proxy.SdProxyFactory.GetStorageResolutionProxy(this.m_strHost, SDServiceProxy.URIConstant.portno()))
				{
					req.HostName = this.m_strHost;
					req.ExcludeStorageFootprint = true;
					req.StorageSystems = new List<string>(); 
					req.ExcludeSAN = true;

					SnapDrive.Nsf.Interfaces.SDGetActiveStoragesResponse response = proxy.Proxy.SDGetActiveStorages(req);

                    // The null check comes first so a null response is never dereferenced; a null
                    // Result would still throw into the catch.
                    if (response != null && response.Result.SDError == 0)
                    {
                        LogUtility.WriteLog(String.Format("{0}::{1}  success", "StorageManagementService", "GetCIFSharesforRegisteredStorageSystems"));
                        info = SmSnapDriveHelper.ProcessActiveStorageResponse(response);
                    }
                   
				}
				return info;
			}
			catch (Exception e)
			{
				SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while processing StorageManagementService::SmGetActiveStoragesResponse request", e);
				return info;
			}
			finally
			{
                // Runs on every path, including after the catch returns.
                LogUtility.WriteLog(String.Format("{0}::{1} exiting", "StorageManagementService", "SmGetActiveStoragesResponse"));
			}
		}
	}
}
