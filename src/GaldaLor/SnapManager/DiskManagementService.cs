/*
 * Resolves file paths to the disk facts behind them through a discovery service proxy. GetDiskInfo
 * does one remote lookup per path. GetMountPoints, GetVolumeGuids and DiscoverVolumeRootInfo call
 * it for every file under the local machine name. They collapse the results case-insensitively
 * into distinct mount points, distinct volume GUIDs, or volume GUIDs paired with their distinct
 * files. Bad input or an unresolved file is passed to SmExceptionHandler.ProcessSmError and
 * followed by a null return. Caught exceptions are passed there too, after which the partly built
 * result is returned, and every method logs its exit in finally.
 */
using System;
using System.Collections.Generic;
using GaldaLor.SnapManager;
using SnapMgrHelper;
using SnapDrive.Nsf.Interfaces;

namespace GaldaLor.SnapManager
{
    public class DiskManagementService: SmServiceProvider, ISmDiskManagement
    {
    
        #region Data Members
        /// <summary>
        /// The host name
        /// </summary>
        protected string m_strHost = string.Empty;
        #endregion


        #region public APIs

        public DiskManagementService()
        {
        }

        public DiskManagementService(string strHost)
        {
            m_strHost = strHost;
        }


     
        /// <summary>
        /// Example: "C:\db\a.mdf" and "c:\db\b.ldf" on mount point "C:\" give the single entry
        /// "c:\", because keys are lowercased and case variants of a mount point merge.
        /// </summary>
        public List<string> GetMountPoints(string strHost, List<string> lstFiles)
        {
            List<String> lstMountPoints = new List<string>();
            try
            {
                LogManager.Log("DiskManagementService::GetMountPoints-Enter");
                // A null or empty list is treated as invalid input rather than producing an empty
                // result.
                if (lstFiles == null || lstFiles.Count <= 0)
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input specified for DiskManagementService::GetMountPoints.\n The list of files specified is null/empty.");
                    return null;
                }
                Dictionary<String,String> file2MountPointDic= new Dictionary<string,string>();
               
                foreach (String file in lstFiles)
                {
                    SDStorageResource storageResource= new SDStorageResource();
                    DiskInfo diskInfo = null;
                    // The lookup uses the local machine name, so the results describe this host.
                    GetDiskInfo(System.Environment.MachineName, file, out diskInfo);
                    // GetDiskInfo can hand back an empty DiskInfo after an internal failure, so
                    // emptiness is checked as well as null. One unresolved file aborts the whole
                    // call.
                    if (diskInfo == null || String.IsNullOrEmpty(diskInfo.MountPoint))
                    {
                        SmExceptionHandler.ProcessSmError("Error: DiskManagementService::GetDiskInfo returned null information.");
                        return null;
                    }
                    // Only the keys are used; the value keeps the last file seen for that mount
                    // point.
                    file2MountPointDic[diskInfo.MountPoint.ToLower()] = file;
                }
                foreach (KeyValuePair<String, String> pair in file2MountPointDic)
                {
                    lstMountPoints.Add(pair.Key);
                }
                return lstMountPoints;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing GetDiskInfo request", ex);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing GetDiskInfo request");
            }
            finally
            {
                LogManager.Log("DiskManagementService::GetMountPoints-Exit");
            }
            // Reached only after a caught exception. The list is filled only once every file has
            // resolved, so it is normally empty here.
            return lstMountPoints;
        }

        /// <summary>
        /// Same flow as GetMountPoints but keyed on the lowercased volume GUID, so all files on one
        /// volume collapse to a single GUID.
        /// </summary>
        public List<string> GetVolumeGuids(string strHost, List<string> lstFiles)
        {
            List<String> lstVolumeGuids = new List<string>();

            try
            {
                LogManager.Log("DiskManagementService::GetVolumeGuids-Enter");
                if (lstFiles == null || lstFiles.Count <= 0)
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input specified for DiskManagementService::GetVolumeGuids.\n The list of files specified is null/empty.");
                    return null;
                }

              
                Dictionary<String, String> file2VolGuidDic = new Dictionary<string, string>();

                foreach (String file in lstFiles)
                {
                    SDStorageResource storageResource = new SDStorageResource();
                    DiskInfo diskInfo = null;
                    GetDiskInfo(System.Environment.MachineName, file, out diskInfo);
                    // An empty VolumeGuid covers the empty DiskInfo that GetDiskInfo leaves after
                    // an internal failure.
                    if (diskInfo == null || String.IsNullOrEmpty(diskInfo.VolumeGuid))
                    {
                        SmExceptionHandler.ProcessSmError("Error: DiskManagementService::GetDiskInfo returned null information.");
                        return null;
                    }
                    file2VolGuidDic[diskInfo.VolumeGuid.ToLower()] = file;
                }
                foreach (KeyValuePair<String, String> pair in file2VolGuidDic)
                {
                    lstVolumeGuids.Add(pair.Key);
                }
                return lstVolumeGuids;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing GetDiskInfo request", ex);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing GetDiskInfo request");
            }
            finally
            {
                LogManager.Log("DiskManagementService::GetVolumeGuids-Exit");
            }
            // Reached only after a caught exception, with the list normally still empty.
            return lstVolumeGuids;

        }

        /// <summary>
        /// Failures are reported through ProcessSmError rather than returned. diskInfo stays null
        /// on bad input, and is an empty DiskInfo if building the request or the remote call fails,
        /// so callers check the field they need.
        /// </summary>
        public void GetDiskInfo(string strHost, string strFileSystemPath, out DiskInfo diskInfo)
        {
            LogManager.Log("DiskManagementService::GetDiskInfo-Enter");
            // Assigned first so that early exits, and exceptions raised before the next
            // assignment, leave the out parameter null.
            diskInfo = null; 
            try
            {
                if (String.IsNullOrEmpty(strHost) || String.IsNullOrEmpty(strFileSystemPath))
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input specified for DiskManagementService::GetDiskInfo");
                    return;
                }
                // From here on, a failure leaves this empty object in diskInfo rather than null.
                diskInfo = new DiskInfo();
                LogManager.Log("Instantiating Discovery service proxy..");
                // The using block disposes the proxy even when building the request fails and the
                // method returns early.
                using (SnapDrive.Proxy.SDDiscovery_v10Proxy discoveryProxy = SnapDrive.Proxy.SdProxyFactory.GetSdDiscoveryProxy(strHost, SDServiceProxy.URIConstant.portno()))
                {

                    LogManager.Log("Instantiation of Discovery service proxy-Done");
                    LogManager.Log("Invoking SmSnapDriveHelper.GetFileSystemDiscoveryRequest..");

                    LogManager.Log(String.Format("strHost is {0} and strFileSystemPath path is {1}", strHost, strFileSystemPath));

                    // Builds the request from host and path; a null result aborts the lookup.
                    SDDiscoveryFileSystemListInfoRequest discoveryRequest = SmSnapDriveHelper.GetFileSystemDiscoveryRequest(strHost, strFileSystemPath);
                    if (discoveryRequest == null)
                    {
                        SmExceptionHandler.ProcessSmError("Error: Failed to construct SDDiscoveryFileSystemListInfo request.\nSmSnapDriveHelper.GetFileSystemDiscoveryRequest returned null");
                        return;
                    }
                    LogManager.Log("Invocation of SmSnapDriveHelper.GetFileSystemDiscoveryRequest-Done");


                    LogManager.Log("Invoking SDDiscoveryFileSystemListInfo..");


                    SDDiscoveryFileSystemListInfoResponse discoveryResponse = discoveryProxy.SDDiscoveryFileSystemListInfo(discoveryRequest);
                    LogManager.Log("Invocation SDDiscoveryFileSystemListInfo-Done");

                    LogManager.Log("Invoking SmSnapDriveHelper.ProcessFileSystemDiscoveryResponse..");

                    // The helper's result replaces the empty DiskInfo and is what callers receive.
                    diskInfo = SmSnapDriveHelper.ProcessFileSystemDiscoveryResponse(strHost, discoveryResponse);
                    LogManager.Log("Invocation of SmSnapDriveHelper.ProcessFileSystemDiscoveryResponse-Done");

                }
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing GetDiskInfo request", ex);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing GetDiskInfo request");
            }
            finally
            {
                LogManager.Log("DiskManagementService::GetDiskInfo-Exit");
            }
            
        }


        /// <summary>
        /// Groups request.Files by lowercased volume GUID and keeps each lowercased path once
        /// within a volume. Example: "E:\A.mdf", "e:\a.mdf" and "E:\b.ldf" on one volume give one
        /// VolumeRootInfo with files "e:\a.mdf" and "e:\b.ldf".
        /// </summary>
        public SmDiscoverVolumeRootInfoResponse DiscoverVolumeRootInfo(SmDiscoverVolumeRootInfoRequest request)
        {
            SmDiscoverVolumeRootInfoResponse response = null;

            List<String> lstVolumeGuids = new List<string>();

            try
            {
                // Created before validation, yet invalid input returns null rather than this empty
                // response.
                response = new SmDiscoverVolumeRootInfoResponse();
                LogManager.Log("DiskManagementService::DiscoverVolumeRootInfo-Enter");
                if (request == null || request.Files == null || request.Files.Count <= 0)
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input specified for DiskManagementService::DiscoverVolumeRootInfo.\n The list of files specified is null/empty.");
                    return null;
                }

                //key -> VolumeGuid and value --> list of files.
                //This is the mapping of volumeGuid2{fileslist}
                Dictionary<String, Dictionary<String, String>> volumeGuid2FilesDictionary = new Dictionary<string, Dictionary<String, String>>();

                foreach (String file in request.Files)
                {
                    SDStorageResource storageResource = new SDStorageResource();
                    DiskInfo diskInfo = null;
                    GetDiskInfo(System.Environment.MachineName, file, out diskInfo);
                    if (diskInfo == null || String.IsNullOrEmpty(diskInfo.VolumeGuid))
                    {
                        SmExceptionHandler.ProcessSmError("Error: DiskManagementService::GetDiskInfo returned null information.");
                        return null;
                    }
                    Dictionary<String, String> files = null;
                    // Creates the inner dictionary the first time a GUID is seen, or when a null
                    // one is stored.
                    bool bVolFound = volumeGuid2FilesDictionary.TryGetValue(diskInfo.VolumeGuid.ToLower(),out files);
                    if (!bVolFound || files == null)
                    {
                        files = new Dictionary<string, string>();
                        volumeGuid2FilesDictionary[diskInfo.VolumeGuid.ToLower()] = files;
                    }
                    String found = String.Empty;
                    // The path is added only when TryGetValue reports it absent, so duplicates and
                    // case variants are kept once.
                    bool bFileNotFound = files.TryGetValue(file.ToLower(), out found);
                    if (!bFileNotFound)
                        files[file.ToLower()] = file;
                }
                foreach (KeyValuePair<String, Dictionary<String, String>> pair in volumeGuid2FilesDictionary)
                {
                    VolumeRootInfo volumeRootInfo = new VolumeRootInfo();
                    volumeRootInfo.VolumeGuid= pair.Key;
                    // Only volumes holding at least one file are added to the response.
                    if (pair.Value != null && pair.Value.Count > 0)
                    {
                        foreach (KeyValuePair<String, String> pair1 in pair.Value)
                        {
                            // Outputs the lowercased key, not the caller's original spelling.
                            volumeRootInfo.Files.Add(pair1.Key);
                        }
                        response.VolumeRootInfo.Add(volumeRootInfo);
                    }
                }
                return response;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing GetDiskInfo request", ex);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing GetDiskInfo request");
            }
            finally
            {
                LogManager.Log("DiskManagementService::DiscoverVolumeRootInfo-Exit");
            }
            // Reached only after a caught exception. Volumes are added only once every file has
            // resolved, so this call has normally added none.
            return response;

        }

        #endregion
    }
}
