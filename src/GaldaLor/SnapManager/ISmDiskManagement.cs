/*
 * Disk queries against a named host: disk info for one file-system path, mount points and volume
 * GUIDs for a list of files, and volume-root discovery.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml.Serialization;

namespace GaldaLor.SnapManager
{
    [ServiceContract(CallbackContract = typeof(IGenericEvent))]
    public interface ISmDiskManagement : ISmStorageManagement, ISmServiceProvider
	{
		/// <summary>
		/// Returns void; the result reaches the caller only through the out parameter, which WCF
		/// carries back in the reply.
		/// </summary>
		[OperationContract]
		void GetDiskInfo(String strHost,
			String strFileSystemPath,
            	out DiskInfo diskInfo);	

            	[OperationContract]
		List<String> GetMountPoints(
            	String strHost, 
            	List<String> strFiles);

            	[OperationContract]
		List<String> GetVolumeGuids(
            	String strHost, 
            	List<String> strFiles);

		[OperationContract]
		SmDiscoverVolumeRootInfoResponse DiscoverVolumeRootInfo(SmDiscoverVolumeRootInfoRequest request);
	}
}
