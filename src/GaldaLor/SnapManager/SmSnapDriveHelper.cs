/*
 * Translates between SnapManager-side request and result objects (the Sm types) and SnapDrive
 * service contract objects (the SD types) for file system discovery, Snapshot creation, deletion,
 * rename and discovery, SnapMirror and SnapVault updates, AutoSupport and active storage listing.
 * Most operations come as a pair: a Get...Request method that checks the Sm input and builds the
 * SD request, and a Process...Response method that reads the SD reply back into Sm results. These
 * methods do not send requests themselves; only GetMountPoints reaches outside, through
 * DiskManagementService. The class keeps no fields, so every method is static and independent.
 * Most methods report failures through SmExceptionHandler.ProcessSmError and return null, an empty
 * object or a partly filled one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using SnapDrive.Nsf.Interfaces;
using SnapMgrHelper;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// A wrapper class to handle calls into SnapDrive
    /// </summary>
    public class SmSnapDriveHelper
    {
        #region Actual discovery

        /// <summary>
        /// Generate the SD discovery request
        /// </summary>
        /// <returns>SD discovery request object</returns>
        public static SDDiscoveryFileSystemListInfoRequest GetFileSystemDiscoveryRequest(string strHost, string strPath)
        {
            // The request is created before the try block so that both catch blocks can still
            // return it, possibly with FileSystemNames unset.
            SDDiscoveryFileSystemListInfoRequest sdReq = new SDDiscoveryFileSystemListInfoRequest();
            try
            {
                LogManager.Log("SmSnapDriveHelper::GetDiscoveryRequest-Enter");

                // strHost plays no part in the request; only strPath is placed in it.
                LogManager.Log("File system path: " + strPath);

                // Create array of file system names
                List<string> fileSystemNames = new List<string>();
                fileSystemNames.Add(strPath);
                // The request carries exactly one name. For strPath "C:\ClusterStorage\Volume1",
                // FileSystemNames becomes a one-element array holding that path.
                sdReq.FileSystemNames = fileSystemNames.ToArray();

                return sdReq;
            }
            catch (Exception ex)
            {
                // The typed catch handles ordinary exceptions. The bare catch after it only sees
                // throws that are not Exception-derived objects.
                SmExceptionHandler.ProcessSmError("An error occured while creating SDDiscoveryFileSystemListInfoRequest for discovery", ex);
                return sdReq;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while creating SDDiscoveryFileSystemListInfoRequest for discovery");
                return sdReq;
            }
            finally
            {
                // The finally block writes the exit line on every way out of the try, including
                // the early return in the body.
                LogManager.Log("SmSnapDriveHelper::GetDiscoveryRequest-Exit");
            }
        }

        /// <summary>
        /// Process the SD File System discovery response
        /// </summary>
        /// <returns></returns>
        public static DiskInfo ProcessFileSystemDiscoveryResponse(string strHost, SDDiscoveryFileSystemListInfoResponse response)
        {
            // diskInfo stays null until the FileSystems array has passed its check. An early
            // return or an exception before that point gives the caller null. An exception after
            // it gives the caller the partly filled DiskInfo.
            DiskInfo diskInfo = null;
            try
            {
                LogManager.Log("SmSnapDriveHelper::ProcessFileSystemDiscoveryResponse-Enter");

                // Validate the response
                if (response == null || response.Message == null)
                {
                    SmExceptionHandler.ProcessSmError("Error: Snapdrive SDDiscoveryFileSystemListInfo response is null");
                    return diskInfo;
                }

                // Check for any errors
                SDAPIErrors ierror = (SDAPIErrors)(response.Message.SDError);
                // SDError is cast to the SDAPIErrors enum. Any code other than ERR_NONE builds an
                // error text. Partial success is only logged as a warning, and every other code
                // goes to ProcessSmError. Neither branch returns, so when the handler returns
                // normally the reply is still parsed below.
                if (ierror != SDAPIErrors.SDError_ERR_NONE)
                {
                    string error = string.Format("Failed to process the file system discovery request: Error {0}: {1}", ierror, response.Message.Message);
                    if (ierror != SDAPIErrors.SDError_WARN_PARTIAL_SUCCESS)
                    {
                        SmExceptionHandler.ProcessSmError(error);
                    }
                    else // Just a warning
                    {
                        LogManager.Log(eLogLevel.Warning, "File system discovery was partially successful. Error: " + error);
                    }
                }

                //Validate the FileSystems array is non-null and supports 0 index
                if (response.FileSystems == null || response.FileSystems.Length <= 0)
                {
                    // An empty array is treated like a missing one, so index 0 can be read safely
                    // below.
                    SmExceptionHandler.ProcessSmError("Error: Snapdrive SDDiscoveryFileSystemListInfo response is null");
                    return diskInfo;
                }

                // Create local disk info object
                diskInfo = new DiskInfo();

                // Retrieve mount point / drive letter
                if (response.FileSystems[0].MountPaths != null)
                {
                    LogManager.Log("Retrieving mount point/ drive letter..");
                    // Only the first file system and its first mount path are used. A non-null but
                    // empty MountPaths array raises IndexOutOfRangeException, which the typed
                    // catch turns into a returned partial DiskInfo.
                    diskInfo.MountPoint = response.FileSystems[0].MountPaths[0];
                }
                else
                {
                    LogManager.Log("NULL mount paths in diskinfo!");
                }
                // When MountPaths is null, MountPoint keeps whatever the DiskInfo constructor gave
                // it. GetMountPoints treats a null or empty MountPoint as a failure.
                LogManager.Log("Mount point/ drive letter: " + diskInfo.MountPoint);

                // Check for cluster system / shared disk
                diskInfo.IsCluster = response.FileSystems[0].Clustered;
                // Clustered is copied as is. It decides whether the owner node is taken from the
                // reply or left as the calling host.
                LogManager.Log("Clustered: " + diskInfo.IsCluster.ToString());

                // Initialize owner node
                diskInfo.OwnerNode = strHost;

                // Retrieve owner node
                if (diskInfo.IsCluster)
                {
                    LogManager.Log("Retrieving owner node..");
                    // For a clustered disk, the host passed in is replaced by the group's current
                    // owner node. This needs ClusterAttributes and ClusterGroup to be present; if
                    // either is null the catch returns the partial object.
                    diskInfo.OwnerNode = response.FileSystems[0].ClusterAttributes.ClusterGroup.CurrentOwnerNode;
                    LogManager.Log("Owner node: " + diskInfo.OwnerNode);
                }

                // Retrieve  if Path on CSV or not
                if (response.FileSystems[0].bIsPathOnCSVSpecified)
                {
                    // The Specified flag follows the XML serialization pattern where a value
                    // counts only when its companion flag is set. When the flag is false,
                    // IsPathOnCSV keeps the value set by the DiskInfo constructor.
                    diskInfo.IsPathOnCSV = response.FileSystems[0].bIsPathOnCSV;
                }
                LogManager.Log("CSV: " + diskInfo.IsPathOnCSV.ToString());

                // If path is on CSV
                if (diskInfo.IsPathOnCSV)
                {
                    // The reparse point path is read only for CSV paths. For other paths
                    // CSVReparsePoint is left untouched.
                    diskInfo.CSVReparsePoint = response.FileSystems[0].CSVReparsePointPath;
                    LogManager.Log("CSV Reparse Point: " + diskInfo.CSVReparsePoint);
                }

                //IsPathOnCIFSShare
                if(response.FileSystems[0].parents[0].ResourceType.Equals(ResourceType.SDSMBShare))
                {
                    // The flag is only ever set to true here, never cleared. It depends on the
                    // first parent resource being an SMB share, and parents must hold at least one
                    // entry or the catch takes over.
                    diskInfo.IsPathOnCIFSShare = true;
                }

                // Retrieve volume GUID
                diskInfo.VolumeGuid = response.FileSystems[0].parents[0].ResourceName;
                // For a share, the first parent's ResourceName is a share path rather than a GUID,
                // which is why the log line labels it as either.
                LogManager.Log("Volume GUID / Share: " + diskInfo.VolumeGuid);

                // Return disk info object
                return diskInfo;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing SDDiscoveryFileSystemListInfoRequest response", ex);
                return diskInfo;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing SDDiscoveryFileSystemListInfoRequest response");
                return diskInfo;
            }
            finally
            {
                LogManager.Log("SmSnapDriveHelper::ProcessFileSystemDiscoveryResponse-Exit");
            }
        }

        /// <summary>
        /// Retrieves the unique mount points of the input files
        /// </summary>
        /// <param name="strHost"></param>
        /// <param name="strFiles"></param>
        /// <returns></returns>
        public static List<string> GetMountPoints(string strHost, List<string> strFiles)
        {
            // This method has only a finally block. An exception from DiskManagementService or a
            // null strFiles reaches the caller after the exit line is logged.
            try
            {
                LogManager.Log("SmSnapDriveHelper::GetMountPoints-Enter");

                List<string> list = new List<string>();
                // The dictionary is keyed by the lower-cased mount point, so case variants
                // collapse into one entry. The value keeps the last file seen for that mount point
                // but is never read. For "C:\a.vhdx" and "c:\b.vhdx" both on "C:\", a single key
                // "c:\" remains.
                Dictionary<string, string> uniqueMountPoints = new Dictionary<string, string>();

                // The service object is bound to strHost, but each lookup below names the local
                // machine.
                DiskManagementService diskManagementService = new DiskManagementService(strHost);

                foreach (string file in strFiles)
                {
                    SDServiceProxy.SDStorageResource resource = new SDServiceProxy.SDStorageResource();
                    DiskInfo diskInfo = null;

                    //Bug 615421 --We pass localhost because we want it to go to the local DiskManagementService.
                    diskManagementService.GetDiskInfo(Environment.MachineName,file, out diskInfo);
                    if (diskInfo == null || string.IsNullOrEmpty(diskInfo.MountPoint))
                    {
                        // One bad file ends the whole call with null, and any mount points already
                        // gathered are dropped. An empty strFiles skips the loop and returns an
                        // empty list.
                        SmExceptionHandler.ProcessSmError("Error: DiskManagementService::GetDiskInfo returned null information.");
                        return null;
                    }

                    //We might have dupes, don't add mountpoints already in the list to avoid dupes.
                    uniqueMountPoints[diskInfo.MountPoint.ToLower()] = file;
                }

                foreach (KeyValuePair<string,string> kvp in uniqueMountPoints)
                {
                    // Only the keys are returned, so the list holds lower-cased mount points in
                    // dictionary enumeration order rather than in input file order.
                    list.Add(kvp.Key);
                }

                return list;
            }
            finally
            {
                LogManager.Log("SmSnapDriveHelper::GetMountPoints-Exit");
            }
        }

        #endregion Actual discovery

        #region Actual Snapshot Creation Methods

        /// <summary>
        /// Translate send request to snapdrive
        /// </summary>
        /// <param name="smReq"></param>
        /// <returns></returns>
        public static SnapDrive.Nsf.Interfaces.SDSnapshotCreateRequest GetSnapCreateRequest(SmCreateSnapRequest smReq)
        {
            try
            {
                LogManager.Log("SmSnapDriveHelper::GetSnapCreateRequest-Enter");
                // A null request or an empty Snapshot name gives null with no request built.
                if (smReq == null || string.IsNullOrEmpty(smReq.SnapName))
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input specified for Snapshot creation request.");
                    return null;
                }

                // Validate the lists
                if ((smReq.Resources == null) || (smReq.Resources.Count <= 0))
                {
                    // At least one resource is required, because the SD request names the storage
                    // to snapshot only through these resources.
                    SmExceptionHandler.ProcessSmError("Error: File system input specified is not valid for the Snapshot creation request.");
                    return null;
                }

                SnapDrive.Nsf.Interfaces.SDSnapshotCreateRequest createReq = new SnapDrive.Nsf.Interfaces.SDSnapshotCreateRequest();
                createReq.SnapshotCreateParams = new SnapDrive.Nsf.Interfaces.SnapshotCreateParams();
                createReq.SnapshotCreateParams.SnapshotName = smReq.SnapName;
                
                // create list of SDStorageResource
                List<SDStorageResource> storageResourceList = new List<SDStorageResource>();
                foreach (SMStorageResource smSmStorageResource in smReq.Resources)
                {
                    // Each Sm resource becomes a new SD resource with the same name and type,
                    // keeping input order. No other resource field is carried over.
                    SDStorageResource newResource = new SDStorageResource();
                    newResource.ResourceName = smSmStorageResource.resourceName;
                    newResource.ResourceType = smSmStorageResource.resourceType;
                    storageResourceList.Add(newResource);
                }

                //Assign the created list of SDStorageResource to the object contained in NG request obj
                createReq.SnapshotCreateParams.StorageResources = storageResourceList.ToArray();

                return createReq;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing snapshot creation request.", ex);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing snapshot creation request.");
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapDriveHelper::GetSnapCreateRequest-Exit");
            }
        }

        /// <summary>
        /// Process shadow copy EMS response from snapdrive
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public static SmShadowCopyEMSResponse ProcessShadowCopyEMSResponse(SnapDrive.Nsf.Interfaces.GetCifsShadowCopyEmsMessageResponse response)
        {
            // The response object is built before the try and returned after the finally, so the
            // caller gets an object even when parsing fails.
            SmShadowCopyEMSResponse smResp = new SmShadowCopyEMSResponse();
            try
            {
                LogManager.Log("SmSnapDriveHelper::ProcessShadowCopyEMSResponse-Enter");
                // Validate response
                if (response == null || response.Result == null)
                {
                    // The check reports through ProcessSmError but does not return.
                    SmExceptionHandler.ProcessSmError("Error: Invalid snapdrive response for getshadowcopy ems request.");
                }

                //Get CIFS ShadowCopyEMS list and loop it
                if ((null != response.ShadowCopyEmsInfoList) && (response.ShadowCopyEmsInfoList.Count()) > 0)
                {
                    string shadowCopyErrorMessage;
                    // Each EMS entry's ToString text is appended followed by "\n". For two entries
                    // A and B the message becomes "A\nB\n". Appending to a null string treats it
                    // as empty.
                    foreach (SnapDrive.Nsf.Interfaces.ShadowCopyEmsInfo shadowCopyEMSinfo in response.ShadowCopyEmsInfoList)
                    {
                        shadowCopyErrorMessage = shadowCopyEMSinfo.ToString();
                        smResp.ShadowCopyErrorMessage += shadowCopyErrorMessage;
                        smResp.ShadowCopyErrorMessage += "\n";
                    }
                }
                else
                {
                    // An absent or empty list only writes a log line; ShadowCopyErrorMessage keeps
                    // its initial value.
                    LogManager.Log("SDW returned null / empty shadowcopy ems response array in response.");
                }

                string message;
                // Result is replaced only when SDError is not ERR_NONE; on success the
                // constructor's Result is kept. The SD message, when present, follows the fixed
                // text after Environment.NewLine, and the SD code is passed through unchanged.
                if (response.Result.SDError != (int)SDAPIErrors.SDError_ERR_NONE)
                {
                    message = "A snapdrive error occured while processing shadowcopy ems request.";
                    if (!String.IsNullOrEmpty(response.Result.Message))
                    {
                        message += Environment.NewLine + response.Result.Message;
                    }
                    smResp.Result = new SMResult(message, response.Result.SDError);
                }
            }
            catch (Exception ex)
            {
                // The catch writes only the message into the existing Result, so the error code
                // already held there stays as it was, and the exception text is appended directly
                // after the fixed sentence.
                smResp.Result._message = ("An error occured while processing shadowcopy ems response from SnapDrive." + ex.Message);
            }
            catch
            {
                smResp.Result._message = "An unknown error occured while processing shadowcopy ems response from snapdrive";
            }
            finally
            {
                LogManager.Log("SmSnapDriveHelper::ProcessSnapCreateResponse-Exit");
            }

            return smResp;
        }

        /// <summary>
        /// Process Snapshot creation response from snapdrive
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public static SmCreateSnapResponse ProcessSnapCreateResponse(SnapDrive.Nsf.Interfaces.SDSnapshotCreateResponse response)
        {
            // As in the EMS parser, the result object exists before the try and is returned after
            // the finally.
            SmCreateSnapResponse smResp = new SmCreateSnapResponse();
            try
            {
                LogManager.Log("SmSnapDriveHelper::ProcessSnapCreateResponse-Enter");
                // Validate response
                if (response == null || response.Message == null)
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid snapdrive response for Snapshot creation request.");
                }

                //Get the list of snapshot created and loop it
                if ((null != response.SnapshotsCreated) && (response.SnapshotsCreated.Count()) > 0)
                {
                    // One SmSnap is added per created Snapshot. The nested initializer "vol = {
                    // ... }" does not create a new object; it sets VolumeGuid on the vol object
                    // that the SmSnap constructor already made, using the access point's resource
                    // name. A null AccessPoint throws into the catch.
                    response.SnapshotsCreated.ForEach(snap => smResp.SnapsCreated.Add(new SmSnap(snap.StorageSystemName, snap.StorageVolumeName, snap.SnapshotName)
                    {
                        //Populate the volume guid of the snapshot created
                        vol = { VolumeGuid = snap.AccessPoint.ResourceName }
                    }));

                    // A second pass over the same list builds the locator list, so SnapsCreated
                    // and SnapshotLocatorObjects line up index by index. Name, storage system,
                    // volume and VersionUuid are copied; the access point is not.
                    smResp.SnapshotLocatorObjects = new List<SDServiceProxy.SnapshotLocator>();
                    foreach (SnapDrive.Nsf.Interfaces.SnapshotLocator locatorOrg in response.SnapshotsCreated)
                    {
                        SDServiceProxy.SnapshotLocator locator = new SDServiceProxy.SnapshotLocator();
                        locator.SnapshotName = locatorOrg.SnapshotName;
                        locator.StorageSystemName = locatorOrg.StorageSystemName;
                        locator.StorageVolumeName = locatorOrg.StorageVolumeName;
                        locator.VersionUuid = locatorOrg.VersionUuid;
                        smResp.SnapshotLocatorObjects.Add(locator);
                    }
                }
                else
                {
                    // With no created Snapshots, both lists keep their constructor values and only
                    // the error check below can change the result.
                    LogManager.Log("SDW returned null / empty SnapshotsCreated array in response.");
                }

                string message;
                // This error mapping matches the EMS parser: the fixed text, then
                // Environment.NewLine and the SD message when one is present, with the SD code
                // kept unchanged.
                if (response.Message.SDError != (int)SDAPIErrors.SDError_ERR_NONE)
                {
                    message = "A snapdrive error occured while processing snapshot creation request.";
                    if (!String.IsNullOrEmpty(response.Message.Message))
                    {
                        message += Environment.NewLine + response.Message.Message;
                    }
                    smResp.Result = new SMResult(message, response.Message.SDError);
                }
            }
            catch (Exception ex)
            {
                // As with the EMS parser, only the message is written into the existing Result on
                // an exception.
                smResp.Result._message = ("An error occured while processing snapshot creation response from SnapDrive." + ex.Message);
            }
            catch
            {
                smResp.Result._message = "An unknown error occured while processing creation response from SnapDrive.";
            }
            finally
            {
                LogManager.Log("SmSnapDriveHelper::ProcessSnapCreateResponse-Exit");
            }

            return smResp;
        }

        #endregion Actual Snapshot Creation Methods

        #region Actual Snapshot Deletion Methods

        /// <summary>
        /// Translate delete backup request to snapdrive
        /// </summary>
        /// <param name="smReqs"></param>
        /// <returns></returns>
        public static SDSnapshotsDeleteRequest GetSnapsDeleteRequest(List<SmDeleteSnapRequest> smReqs)
        {
            try
            {
                LogManager.Log("SmSnapDriveHelper::GetSnapDeleteRequest-Enter");
                // An empty or null list is reported, but no return follows here.
                if (smReqs == null || smReqs.Count <= 0)
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input specified for Snapshot delete request.");
                }

                // Construct the snapshot delete request
                SDSnapshotsDeleteRequest delRequest = new SDSnapshotsDeleteRequest();
                // The array has one slot per request, and slot i is filled from request i, so the
                // SD parameters keep input order.
                delRequest.inParams = new SnapshotDeleteParam[smReqs.Count];

                for (int i = 0; i < smReqs.Count; i++)
                {
                    if (string.IsNullOrEmpty(smReqs[i].SnapName)
                        || string.IsNullOrEmpty(smReqs[i].VolumeName) || string.IsNullOrEmpty(smReqs[i].FilerName)
                    )
                    {
                        // A missing Snapshot name, volume name or filer name is reported per
                        // entry. The entry is still built afterwards if the handler returns.
                        SmExceptionHandler.ProcessSmError("Error: Invalid input specified for Snapshot deletion request.");
                    }

                    delRequest.inParams[i] = new SnapshotDeleteParam();
                    delRequest.inParams[i].SnapshotLocator = new SnapshotLocator();
                    // Setting the Specified companion to true is what makes
                    // DeleteAssociatedSnapshots count in the serialized request; without it the
                    // true value below would be dropped.
                    delRequest.inParams[i].DeleteAssociatedSnapshotsSpecified = true;
                    delRequest.inParams[i].DeleteAssociatedSnapshots = true;
                    delRequest.inParams[i].SnapshotLocator.SnapshotName = smReqs[i].SnapName;
                    delRequest.inParams[i].SnapshotLocator.AccessPoint = new SDStorageResource();

                    //bug 637516 -
                    //If the source type is UNC always assume that the resource to delete was UNC.
                    //We already know the source of the snap to be deleted.
                    if (UNCHelper.PathIsUNC(smReqs[i].VolumeID) || !string.IsNullOrEmpty(smReqs[i].LunPath))
                    {
                        delRequest.inParams[i].SnapshotLocator.AccessPoint.ResourceName = smReqs[i].Resources[0].resourceName;
                        delRequest.inParams[i].SnapshotLocator.AccessPoint.ResourceType = smReqs[i].Resources[0].resourceType;
                        delRequest.inParams[i].SnapshotLocator.StorageSystemName = smReqs[i].FilerName;
                        delRequest.inParams[i].SnapshotLocator.StorageVolumeName = smReqs[i].VolumeName;
                    }
                    else // Lun
                    {
                        // In the other case the volume ID itself is sent as an SDLun resource
                        // name. No storage system or volume name is set on the locator in this
                        // branch.
                        delRequest.inParams[i].SnapshotLocator.AccessPoint.ResourceName = smReqs[i].VolumeID;
                        delRequest.inParams[i].SnapshotLocator.AccessPoint.ResourceType = ResourceType.SDLun;
                    }
                }

                return delRequest;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing snapshot deletion request.", ex);
                // Any exception while building, such as an empty Resources list, turns the whole
                // batch into null.
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing snapshot deletion request.");
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapDriveHelper::GetSnapDeleteRequest-Exit");
            }
        }

        /// <summary>
        /// Process snapshot deletion response from snapdrive
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public static List<SmDeleteSnapResponse> ProcessSnapsDeleteResponse(SDSnapshotsDeleteResponse response)
        {
            try
            {
                LogManager.Log("SmSnapDriveHelper::ProcessSnapsDeleteResponse-Enter");

                // Validate response
                if (response == null || response.deleteResults == null || response.deleteResults.Count() <= 0)
                {
                    // A reply with no results is treated as a failure of the whole call and yields
                    // null rather than an empty list.
                    SmExceptionHandler.ProcessSmError("Error: Invalid snapdrive response for Snapshot deletion request.");
                    return null;
                }

                // Create resuts for each backup deletion
                List<SmDeleteSnapResponse> results = new List<SmDeleteSnapResponse>();

                foreach (SnapshotDeleteResult result in response.deleteResults)
                {
                    SmDeleteSnapResponse smResp = new SmDeleteSnapResponse();
                    // Each result gets its own response, added before it is filled, so the output
                    // list matches the SD results one for one and in the same order.
                    results.Add(smResp);

                    // Validate result
                    int ierror = result.Message.SDError;
                    if (ierror == (int)SDAPIErrors.SDError_ERR_NONE)
                        
                    {
                        // A successful delete gets an empty message with the SD code. A failed one
                        // keeps the SD message trimmed of surrounding white space; a null message
                        // there throws into the catch.
                        smResp.Result = new SMResult("", result.Message.SDError);
                    }
                    else
                    {
                        smResp.Result = new SMResult(result.Message.Message.Trim(), result.Message.SDError);
                    }

                    // Retrieve locator and filer name
                    if (null != result.Snapshot)
                    {
                        smResp.SnapName = result.Snapshot.SnapshotName;
                        smResp.StorageVolumeName = result.Snapshot.StorageVolumeName;
                        smResp.StorageSystemName = result.Snapshot.StorageSystemName;
                    }
                    else
                    {
                        // A missing locator is not an error. The placeholder text goes into
                        // SnapName and the storage names are set to empty strings, so later
                        // logging still has something to print.
                        smResp.SnapName = "SDW returned SnapshotDeleteResult.Snapshot = null";
                        smResp.StorageVolumeName = "";
                        smResp.StorageSystemName = "";
                    }

                    // Log
                    if (ierror == (int)SDAPIErrors.SDError_ERR_NONE)
                    {
                        LogManager.Log("Snapshot deletion completed successfully. Snapshot: " + smResp.SnapName);
                    }
                    else if (result.Message.SDError == (int)SDAPIErrors.SDError_FAILURE_BACKUP_NOT_PRESENT)
                    {
                        // BACKUP_NOT_PRESENT is only logged. The result keeps the original code
                        // and the trimmed SD message set above.
                        LogManager.Log("The backup to be deleted does not exist." +
                                        "Snapshot: " + smResp.SnapName);
                    }
                    else
                    {
                        // Any other error code is replaced by the generic SDError_FAILURE, both in
                        // the SD result object itself and in the Sm result. The specific code is
                        // therefore lost to the caller: a code that is neither ERR_NONE nor
                        // BACKUP_NOT_PRESENT ends up as the FAILURE value.
                        result.Message.SDError = ((int)SDAPIErrors.SDError_FAILURE);
                        string message = "An error occurred while processing snapshot deletion request." +
                                        "Snapshot: " + smResp.SnapName;

                        if (!String.IsNullOrEmpty(result.Message.Message))
                            message += Environment.NewLine + result.Message.Message;
                        // The message set earlier in the constructor is replaced by one that names
                        // the Snapshot and appends the SD message after Environment.NewLine when
                        // one is present.
                        smResp.Result._errorCode = result.Message.SDError;
                        smResp.Result._message = message;

                        LogManager.Log(" backup deletion failed. Error: " + message);
                    }
                }
                return results;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occurred while processing snapshot deletion response from SnapDrive.", ex);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occurred while processing snapshot deletion response from SnapDrive.");
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapDriveHelper::ProcessSnapsDeleteResponse-Exit");
            }
        }

        #endregion Actual Snapshot Deletion Methods

        #region Actual Snapshot Rename Methods

        /// <summary>
        /// Translate rename backup request to snapdrive
        /// </summary>
        /// <param name="smReqs"></param>
        /// <returns></returns>
        public static SDSnapshotsRenameRequest GetSnapsRenameRequest(List<SmRenameSnapRequest> smReqs)
        {
            try
            {
                LogManager.Log("SmSnapDriveHelper::GetSnapsRenameRequest-Enter");
                // As in the delete builder, the empty-input report is not followed by a return.
                if (smReqs == null || smReqs.Count <= 0)
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input specified for Snapshot rename request.");
                }

                // Construct the snapshot rename request
                SDSnapshotsRenameRequest renReq = new SDSnapshotsRenameRequest();
                renReq.inParams = new SnapshotRenameParams[smReqs.Count];

                for (int i = 0; i < smReqs.Count; i++)
                {
                    if (string.IsNullOrEmpty(smReqs[i].SnapName)
                        || string.IsNullOrEmpty(smReqs[i].VolumeGuid)
                        || string.IsNullOrEmpty(smReqs[i].NewSnapName)
                    )
                    {
                        // A missing old name, volume GUID or new name is reported per entry.
                        SmExceptionHandler.ProcessSmError("Error: Invalid input specified for Snapshot rename request.");
                    }

                    // Fit the input params
                    renReq.inParams[i] = new SnapshotRenameParams();

                    // The name is kept in a local copy because the share branch lowers its case
                    // before it is stored in the locator. The LUN branch keeps the name as given.
                    string snap = smReqs[i].SnapName;
                    renReq.inParams[i].OldSnapshot = new SnapshotLocator();
                    renReq.inParams[i].OldSnapshot.AccessPoint = new SDStorageResource();

                    //If the source type is UNC always assume that the resource to rename was UNC. 
                    //We already know the source of the snap to be renamed.
                    if (UNCHelper.PathIsUNC(smReqs[i].VolumeGuid))
                    {
                        // A UNC volume GUID means the Snapshot belongs to an SMB share, and the
                        // GUID string itself is sent as the share resource name. For "\\srv\share"
                        // with Snapshot "Daily_A", the locator carries "daily_a".
                        LogManager.Log("RenameSnapshot will be called for resource SDSMBShare");
                        snap = snap.ToLower();
                        // GaldaLor share
                        renReq.inParams[i].OldSnapshot.AccessPoint.ResourceType = ResourceType.SDSMBShare;
                        renReq.inParams[i].OldSnapshot.AccessPoint.ResourceName = smReqs[i].VolumeGuid;
                    }
                    else // Lun
                    {
                        LogManager.Log("RenameSnapshot will be called for resource SDStorageLunPath");
                        // Otherwise the request's LunPath, not its volume GUID, is sent as an
                        // SDStorageLunPath resource.
                        renReq.inParams[i].OldSnapshot.AccessPoint.ResourceType = ResourceType.SDStorageLunPath;
                        renReq.inParams[i].OldSnapshot.AccessPoint.ResourceName = smReqs[i].LunPath;
                    }
                    renReq.inParams[i].OldSnapshot.SnapshotName = snap;
                    // Filer and volume names are copied in both branches without a check, so they
                    // may be null or empty.
                    renReq.inParams[i].OldSnapshot.StorageSystemName = smReqs[i].FilerName;
                    renReq.inParams[i].OldSnapshot.StorageVolumeName = smReqs[i].VolumeName;
                    renReq.inParams[i].NewSnapshotName = smReqs[i].NewSnapName;
                }

                // Abort-on-error and a concurrency level of 1 are set once for the whole batch,
                // after every entry is built.
                renReq.bAbortOnError = true;
                renReq.iConcurrencyLevel = 1;

                return renReq;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing snapshots rename request.", ex);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing snapshots rename request.");
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapDriveHelper::GetSnapsRenameRequest-Exit");
            }
        }

        /// <summary>
        /// Process snapshot rename response from snapdrive
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public static List<SmRenameSnapResponse> ProcessSnapsRenameResponse(SDSnapshotsRenameResponse response)
        {
            try
            {
                LogManager.Log("SmSnapDriveHelper::ProcessSnapsRenameResponse-Enter");

                // Validate response
                if ((response == null) || (response.renameResults == null) || (response.renameResults.Count() <= 0))
                {
                    // As with deletion, a reply with no results yields null rather than an empty
                    // list.
                    SmExceptionHandler.ProcessSmError("Error: Invalid snapdrive response for Snapshot rename request.");
                    return null;
                }

                // Create resuts for each backup rename
                List<SmRenameSnapResponse> results = new List<SmRenameSnapResponse>();

                foreach (SnapshotRenameResult result in response.renameResults)
                {
                    SmRenameSnapResponse smResp = new SmRenameSnapResponse();
                    results.Add(smResp);

                    // Validate result
                    int ierror = result.Message.SDError;
                    // On success only the error code is written into Result; its message keeps the
                    // constructor value. The new locator copies name, storage system and volume
                    // from result.Snapshot, and a null Snapshot throws into the catch.
                    if (ierror == (int)SDAPIErrors.SDError_ERR_NONE)
                    {
                        smResp.Result._errorCode = result.Message.SDError;
                        smResp.SnapshotLocatorName = new SDServiceProxy.SnapshotLocator();
                        smResp.SnapshotLocatorName.SnapshotName = result.Snapshot.SnapshotName;
                        // The access point is created empty; no resource name or type is copied
                        // into it.
                        smResp.SnapshotLocatorName.AccessPoint = new SDServiceProxy.SDStorageResource();
                       smResp.SnapshotLocatorName.StorageSystemName = result.Snapshot.StorageSystemName;
                        smResp.SnapshotLocatorName.StorageVolumeName = result.Snapshot.StorageVolumeName;
                    }
                    else
                    {
                        // On failure, no locator is created, so SnapshotLocatorName keeps its
                        // default. Only the failure code and the message are written into Result.
                        result.Message.SDError = ((int)SDAPIErrors.SDError_FAILURE);
                        // This mirrors the delete parser: the code becomes SDError_FAILURE in both
                        // the SD result and the Sm result, and the SD message follows the fixed
                        // text after Environment.NewLine.
                        string message = "A snapdrive error occured while processing snapshot rename request.";

                        if (!String.IsNullOrEmpty(result.Message.Message))
                            message += Environment.NewLine + result.Message.Message;
                        smResp.Result._errorCode = result.Message.SDError;
                        smResp.Result._message = message;
                    }
                }
                return results;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing snapshot rename response from SnapDrive.", ex);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing snapshot rename response from SnapDrive.");
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapDriveHelper::ProcessSnapRenameResponse-Exit");
            }
        }

        #endregion Actual Snapshot Rename Methods

        #region Snapmirror update

        /// <summary>
        /// Generate SD SnapManager specific update mirror request from/to input SM host resource update mirror request
        /// </summary>
        /// <param name="smRequest"></param>
        /// <returns></returns>
        public static List<SDSnapmirrorUpdateRequest> GetUpdateMirrorRequest(SmUpdateMirrorRequest smRequest)
        {
            // Invalid input returns this empty list, while an exception returns null, so callers
            // have to handle both an empty and a null result.
            List<SDSnapmirrorUpdateRequest> sdUpdateMirrorRequestList = new List<SDSnapmirrorUpdateRequest>();
            try
            {
                LogManager.Log("SmSnapDriveHelper::GetUpdateMirrorRequest-Enter");

                // Validate input
                if (smRequest == null || string.IsNullOrEmpty(smRequest.Host) || smRequest.VolumeGuids == null || smRequest.VolumeGuids.Count <= 0)
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input specified for Snapmirror update request.");
                    return sdUpdateMirrorRequestList;
                }

                // Get StorageInfo type
                SMConfigData.GetSnapInfoStorageType(smRequest.Host);
                SDSnapmirrorUpdateRequest sdUpdateMirrorRequest;
                foreach (string volGUID in smRequest.VolumeGuids)
                {
                    // Every volume GUID produces its own update request, in input order, and each
                    // request is built from scratch.
                    LogManager.Log("Processing volGUID " + volGUID);
                    sdUpdateMirrorRequest = new SDSnapmirrorUpdateRequest();
                    sdUpdateMirrorRequest.SDStorageResource = new SDStorageResource();
                    sdUpdateMirrorRequest.SDStorageResource.ResourceName = volGUID;
                    LogManager.Log("Setting SDStorageResource.ResourceName in SDSnapmirrorUpdateRequest  to " + volGUID);

                    // Check if this for vault update
                    // This condition should match from SmFileSystemHandler::DiscoverStorageResources
                    LogManager.Log("smRequest.SourceSnapshotName = " + smRequest.SourceSnapshotName);
                    // A non-blank source Snapshot name switches the request into vault form;
                    // whitespace-only names count as blank because of the Trim.
                    if ((smRequest.SourceSnapshotName != null) && (!smRequest.SourceSnapshotName.Trim().Equals("")))
                    {
                        // Vault update
                        LogManager.Log("Enter VAULT condition");

                        // The chained assignment gives the source and destination Snapshot names
                        // the same value.
                        sdUpdateMirrorRequest.SourceSnapshotName = sdUpdateMirrorRequest.DestinationSnapshotName = smRequest.SourceSnapshotName;
                        LogManager.Log("Setting SDSnapmirrorUpdateRequest.SourceSnapshotNamevk -  to " + sdUpdateMirrorRequest.SourceSnapshotName);

                        // The vault form carries exactly one relationship, whose source is the
                        // storage system and volume from the request's locator object.
                        sdUpdateMirrorRequest.SnapMirrorRelationships = new SnapMirrorRelationship[1];

                        LogManager.Log("Creating new snapmirrorRelation ");
                        sdUpdateMirrorRequest.SnapMirrorRelationships[0] = new SnapMirrorRelationship();

                        sdUpdateMirrorRequest.SnapMirrorRelationships[0].SourceStorageLocation = new StorageVolume();
                        // The vault branch reads SnapshotLocatorObject without a null check; a
                        // null locator throws into the catch and the whole list comes back as
                        // null.
                        sdUpdateMirrorRequest.SnapMirrorRelationships[0].SourceStorageLocation.StorageSystemName = smRequest.SnapshotLocatorObject.StorageSystemName;
                        LogManager.Log("Add snapmirrorRelation SnapMirrorRelationships[0].SourceStorageLocation.StorageSystemName - " + sdUpdateMirrorRequest.SnapMirrorRelationships[0].SourceStorageLocation.StorageSystemName);

                        sdUpdateMirrorRequest.SnapMirrorRelationships[0].SourceStorageLocation.StorageVolumeName = smRequest.SnapshotLocatorObject.StorageVolumeName;
                        LogManager.Log("Add snapmirrorRelation SnapMirrorRelationships[0].SourceStorageLocation.StorageVolumeName - " + sdUpdateMirrorRequest.SnapMirrorRelationships[0].SourceStorageLocation.StorageVolumeName);

                        LogManager.Log("Add snapmirrorRelation volume - " + sdUpdateMirrorRequest.SnapMirrorRelationships[0].SourceStorageLocation);
                    }

                    // Resource type is chosen by path form: a UNC path becomes SDSMBShare and
                    // anything else SDLun. For "\\srv\share" the type is SDSMBShare, and for a
                    // volume GUID path it is SDLun.
                    if (!UNCHelper.PathIsUNC(volGUID))
                    {
                        sdUpdateMirrorRequest.SDStorageResource.ResourceType = ResourceType.SDLun;
                    }
                    else
                    {
                        sdUpdateMirrorRequest.SDStorageResource.ResourceType = ResourceType.SDSMBShare;
                    }

                    sdUpdateMirrorRequestList.Add(sdUpdateMirrorRequest);
                }

                return sdUpdateMirrorRequestList;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while generating Snapmirror update request for Snapdrive.", ex);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknwon error occured while generating Snapmirror update request for Snapdrive.");
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapDriveHelper::GetUpdateMirrorRequest-Exit");
            }
        }

        /// <summary>
        /// Generate SD Snapmirror get status request from input SM get Snapmirror status request
        /// </summary>
        /// <param name="smRequest"></param>
        /// <returns></returns>
        public static SDSnapmirrorGetStatusRequest GetSnapMirrorStatusRequest(SmGetSnapMirrorStatusRequest smRequest)
        {
            SDSnapmirrorGetStatusRequest sdGetSnapMirrorStatusRequest = new SDSnapmirrorGetStatusRequest();
            try
            {
                LogManager.Log("SmSnapDriveHelper::GetSnapMirrorStatusRequest-Enter");

                // Validate input
                if (smRequest == null || smRequest.StorageVolumes == null || smRequest.StorageVolumes.Count <= 0)
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input specified for Snapmirror GetStatus request.");
                    // Unlike the mirror update builder, invalid input here gives null rather than
                    // the pre-built request.
                    return null;
                }

                // The storage volumes are passed through unchanged, only converted from list to
                // array.
                sdGetSnapMirrorStatusRequest.StorageVolumes = smRequest.StorageVolumes.ToArray();
                return sdGetSnapMirrorStatusRequest;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while generating Snapmirror GetStatus request for Snapdrive.", ex);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknwon error occured while generating Snapmirror GetStatus request for Snapdrive.");
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapDriveHelper::GetUpdateMirrorRequest-Exit");
            }
        }

        /// <summary>
        /// Generate SD SnapManager specific update mirror process response from/to input SD update mirror response
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public static SmUpdateMirrorStatus ProcessUpdateMirrorResponse(SDSnapmirrorUpdateResponse response)
        {
            SmUpdateMirrorStatus status = new SmUpdateMirrorStatus();
            try
            {
                LogManager.Log("SmSnapDriveHelper::ProcessUpdateMirrorResponse-Enter.");

                // A null reply or a reply without a message is not reported; the status keeps the
                // Result its constructor created.
                if (response != null && response.Message != null)
                {
                    // The SD message and code are wrapped in an SMResult as they stand, with no
                    // mapping of codes.
                    status.Result = new SMResult(response.Message.Message, response.Message.SDError);
                }
                return status;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing Snapmirror update response from Snapdrive.", ex);
                return status;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing Snapmirror update response from Snapdrive.");
                return status;
            }
            finally
            {
                LogManager.Log("SmSnapDriveHelper::ProcessUpdateMirrorResponse-Exit.");
            }
        }

        /// <summary>
        /// Generate SM update mirror response from the input list of SD Snapmirror status responses
        /// </summary>
        /// <param name="responses"></param>
        /// <returns></returns>
        public static SmUpdateMirrorResponse ProcessUpdateMirrorResponse(List<SDSnapmirrorGetStatusResponse> responses)
        {
            try
            {
                LogManager.Log("SmSnapDriveHelper::ProcessUpdateMirrorResponse-Enter");
                SmUpdateMirrorResponse smResp = new SmUpdateMirrorResponse();
                smResp.Status = new List<SmUpdateMirrorStatus>();
                // Each status response becomes one status entry in the same order, carrying the SD
                // message and code as they stand. A null list or a response with a null Message
                // throws, and the catch returns null.
                foreach (SDSnapmirrorGetStatusResponse statusResponse in responses)
                {
                    SmUpdateMirrorStatus updateMirrorStatus = new SmUpdateMirrorStatus();
                    updateMirrorStatus.Result = new SMResult(statusResponse.Message.Message, statusResponse.Message.SDError);
                    smResp.Status.Add(updateMirrorStatus);
                }

                return smResp;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing Snapmirror update response from Snapdrive.", ex);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing Snapmirror update response from Snapdrive.");
                return null;
            }
            finally
            {                
                LogManager.Log("SmSnapDriveHelper::ProcessUpdateMirrorResponse-Exit");
            }
        }
        #endregion Snapmirror update

        #region AutoSupport

        /// <summary>
        /// Generate SD SnapManager specific auto support request from/to input SM host resource auto support request
        /// </summary>
        /// <param name="smRequest"></param>
        /// <returns></returns>
        public static List<SDAdminSendAutosupportRequest> GetAutoSupportRequest(SmAutoSupportRequest smRequest)
        {
            // As in the mirror update builder, invalid input returns this empty list, while an
            // exception returns null.
            List<SDAdminSendAutosupportRequest> sdAutoSupportRequestList = new List<SDAdminSendAutosupportRequest>();
            try
            {
                LogManager.Log("SmSnapDriveHelper::GetAutoSupportRequest-Enter");

                // Validate input
                if (smRequest == null || smRequest.StorageSystems == null || smRequest.StorageSystems.Count <= 0)
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input specified for auto support request.");
                    return sdAutoSupportRequestList;
                }
                SDAdminSendAutosupportRequest sdAutoSupportRequest;
                // One request is built per storage system, and each one carries the same
                // AutoSupport message.
                foreach (string storageSystem in smRequest.StorageSystems)
                {
                    sdAutoSupportRequest = new SDAdminSendAutosupportRequest();
                    sdAutoSupportRequest.AutosupportMessage = smRequest.ASUPMessage;
                    sdAutoSupportRequest.StorageSystemName = storageSystem;
                    sdAutoSupportRequestList.Add(sdAutoSupportRequest);
                }
                return sdAutoSupportRequestList;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while generating Snapmirror update request for Snapdrive.", ex);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknwon error occured while generating Snapmirror update request for Snapdrive.");
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapDriveHelper::GetAutoSupportRequest-Exit");
            }
        }

        /// <summary>
        /// Generate SD SnapManager specific auto support response from input SD auto support response list
        /// </summary>
        /// <param name="responses"></param>
        /// <returns></returns>
        public static SmAutoSupportResponse ProcessAutoSupportResponse(List<SDAdminSendAutosupportResponse> responses)
        {
            try
            {
                LogManager.Log("SmSnapDriveHelper::ProcessAutoSupportResponse-Enter");
                SmAutoSupportResponse smResp = new SmAutoSupportResponse();
                smResp.Status = new List<SmAutoSupportStatus>();
                string strmessage = string.Empty;
                foreach (SDAdminSendAutosupportResponse response in responses)
                {
                    SmAutoSupportStatus status = new SmAutoSupportStatus();
                    // Every response becomes one status entry holding the SD message and code as
                    // they stand. The branches below only write log lines and do not change the
                    // status.
                    status.Result = new SMResult(response.Message.Message, response.Message.SDError);
                    if (response.Message != null && response.Message.SDError != (int)SDAPIErrors.SDError_ERR_NONE)
                    {
                        strmessage = string.Empty;
                        // A null or empty SD message is logged as an empty string.
                        strmessage = (String.IsNullOrEmpty(response.Message.Message) ? "" : response.Message.Message);
                        LogManager.Log("SmSnapDriveHelper::SendAutosupport failed with error nessage = " + strmessage);
                    }
                    else if (response.Message != null && response.Message.SDError == (int)SDAPIErrors.SDError_ERR_NONE)
                    {
                        LogManager.Log("SmSnapDriveHelper::SendAutosupport succeeded");
                    }
                    smResp.Status.Add(status);
                }
                return smResp;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing Snapmirror update response from Snapdrive.", ex);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing Snapmirror update response from Snapdrive.");
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapDriveHelper::ProcessAutoSupportResponse-Exit");
            }
        }
        #endregion AutoSupport

        #region Actual Snapshot discovery methods

        /// <summary>
        /// Generate the SD snapshot discovery request
        /// </summary>
        /// <returns>SD discovery request object</returns>
        public static List<SDDiscoverySnapshotListInfoRequest> GetSnapDiscoveryRequest(SmDiscoverSnapsRequest smReq)
        {
            try
            {
                // Invalid input returns null here, not this empty list.
                List<SDDiscoverySnapshotListInfoRequest> snapDiscoveryRequests = new List<SDDiscoverySnapshotListInfoRequest>();
                LogManager.Log("SmSnapDriveHelper::GetSnapDiscoveryRequest-Enter");

                // Validate input
                if (smReq == null || smReq.VolumeGuids == null || smReq.VolumeGuids.Count <= 0)
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input specified for Snapshot discovery request.");
                    return null;
                }

                SDDiscoverySnapshotListInfoRequest sdReq;
                foreach (string volumeEssence in smReq.VolumeGuids)
                {
                    // Create SD Request
                    sdReq = new SDDiscoverySnapshotListInfoRequest();
                    sdReq.StorageResource = new SDStorageResource();
                    sdReq.StorageResource.ResourceName = volumeEssence;
                    
                    //bug 637516 - Identify the resource to be discovered
                    SMConfigData.GetSnapInfoStorageType(Environment.MachineName);
                    // A UNC path is discovered as an SDSMBShare; any other value is sent as an
                    // SDStorageVolume. For example, "\\srv\share" gives a share request, and a
                    // volume GUID string gives a storage volume request.
                    if (UNCHelper.PathIsUNC(volumeEssence))
                    {
                        sdReq.StorageResource.ResourceType = ResourceType.SDSMBShare;
                    }
                    else
                    {
                        sdReq.StorageResource.ResourceType = ResourceType.SDStorageVolume; 
                    }
                    // Add to drive list
                    snapDiscoveryRequests.Add(sdReq);
                }

                return snapDiscoveryRequests;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing snapshot discovery request.", ex);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing snapshot discovery request.");
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapDriveHelper::GetSnapDiscoveryRequest-Exit");
            }
        }

        /// <summary>
        /// Process the SD Snapshot discovery response
        /// </summary>
        /// <returns>One entry per input volume guid, each holding the list of Snapshots of the response.</returns>
        public static List<SmHostVolumeSnaps> ProcessDiscoverSnapsResponse(SDDiscoverySnapshotListInfoResponse response, List<string> lstVolumeGuids)
        {
            // The list is created before the try, but both catch blocks return null rather than
            // any entries already built.
            List<SmHostVolumeSnaps> results = new List<SmHostVolumeSnaps>();
            try
            {
                LogManager.Log("SmSnapDriveHelper::ProcessDiscoverSnapsResponse-Enter");

                // One entry is built per input volume GUID, in input order. Each entry receives
                // every Snapshot in the single response, so two GUIDs and three Snapshots give two
                // entries of three SmSnaps each, each tagged with its own GUID.
                foreach (string volumeGuid in lstVolumeGuids)
                {
                    SmHostVolumeSnaps host = new SmHostVolumeSnaps();
                    results.Add(host);

                    // Only a negative SD code is copied into the entry's result; zero and positive
                    // codes leave it untouched. Snapshots are still gathered after an error.
                    if (response != null && response.Message != null && response.Message.SDError < 0)
                    {
                        host.Result._errorCode = response.Message.SDError;
                        host.Result._message = response.Message.Message;
                    }

                    host.VolumeGuid = volumeGuid;

                    host.Snapshots = new SmSnapList();

                    // Validate the Snapshots array is non-null and supports 0 index
                    if (response.Snapshots != null && response.Snapshots.Length > 0)
                    {
                        for (int locator = 0; locator < response.Snapshots.Length; locator++)
                        {
                            SDStorageSnapshot snapshotLocator = response.Snapshots[locator];
                            // Null slots in the Snapshots array are skipped, so an entry may hold
                            // fewer Snapshots than the array length.
                            if (null != snapshotLocator)
                            {
                                // The SmSnap takes the storage system, volume, Snapshot name, the
                                // input GUID, an empty string, false and the creation time, in
                                // that order.
                                SmSnap snap = new SmSnap(
                                                    snapshotLocator.Snapshot.StorageSystemName,
                                                    snapshotLocator.Snapshot.StorageVolumeName,
                                                    snapshotLocator.Snapshot.SnapshotName,
                                                    volumeGuid,
                                                    string.Empty,
                                                    false,
                                                    snapshotLocator.CreationTime
                                                    );
                                host.Snapshots.AddSnap(snap);
                            }
                        }
                    }
                }

                return results;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing Snapshot discovery response from Snapdrive.", ex);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing Snapshot discovery response from Snapdrive.");
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapDriveHelper::ProcessDiscoverSnapsResponse-Exit");
            }
        }

        #endregion Actual Snapshot discovery methods

        #region Not Implemented SdFileSystemHandler Methods

        /// <summary>
        /// Modify the SnapDrive Snapshot deletion object to support rename snapshot feature of SnapDrive to SnapManager for Hyper-V
        /// </summary>
        /// <param name="request"></param>
        /// <param name="snapname"></param>
        public static void ModifySmSnapDeleteSnapRequest(ref SmDeleteSnapRequest request, string snapname)
        {
            // Get StorageInfo type
            SMConfigData.GetSnapInfoStorageType(Environment.MachineName);

            // Any resources already on the request are replaced by a new list holding exactly one
            // resource. GetSnapsDeleteRequest reads that entry as Resources[0] in its UNC or LUN
            // path branch.
            request.Resources = new List<SMStorageResource>();
            SMStorageResource resource = new SMStorageResource();

            if (!UNCHelper.PathIsUNC(request.VolumeID))
            {
                // For a non-UNC volume ID, the LUN path is sent as an SDStorageLunPath resource.
                resource.resourceName = request.LunPath;
                resource.resourceType = ResourceType.SDStorageLunPath;
            }
            else
            {
                // Every doubled backslash is collapsed into a single one. For example,
                // "\\srv\share" becomes "\srv\share", and "\\srv\\share" becomes "\srv\share".
                string unc = request.VolumeID.Replace(@"\\", @"\");
                resource.resourceName = unc;
                resource.resourceType = ResourceType.SDSMBShare;
            }

            request.Resources.Add(resource);
        }

        #endregion Not Implemented SdFileSystemHandler Methods

        #region Active Storage Systems

        /// <summary>
        /// Process the SD Get Active Storage systems response
        /// </summary>
        /// <returns></returns>
        public static SmGetActiveStoragesResponse ProcessActiveStorageResponse(SnapDrive.Nsf.Interfaces.SDGetActiveStoragesResponse sdResponse)
        {
            try
            {
                LogManager.Log("SmSnapDriveHelper::ProcessActiveStorageResponse-Enter");

                List<SmStorageObjectGraph> objectGraphList = new List<SmStorageObjectGraph>();
                // Only the host resource of each graph is carried over, and each one becomes a
                // graph object of its own in the same order. A null response or graph list throws,
                // and the catch returns null.
                foreach (SnapDrive.Nsf.Interfaces.SDStorageObjectGraph graph in sdResponse.StorageObjectGraphs)
                {
                    SMStorageResource hostResource = new SMStorageResource();
                    hostResource.resourceName = graph.HostResource.ResourceName;
                    hostResource.resourceType = graph.HostResource.ResourceType;
                     
                    SmStorageObjectGraph storageObjGraph = new SmStorageObjectGraph(hostResource);
                    objectGraphList.Add(storageObjGraph);
                }
                return new SmGetActiveStoragesResponse(objectGraphList);
                
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing active storage systems response from Snapdrive.", ex);
                // This method has no bare catch, so a throw that is not an Exception-derived
                // object passes through after the exit log.
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapDriveHelper::ProcessActiveStorageResponse-Exit");
            }
        }
        #endregion

        #region VAULT Update

        /// <summary>
        /// Generate SD SnapManager specific update vault request
        /// </summary>
        /// <param name="smRequest"></param>
        /// <returns></returns>        
        public static SDSnapshotSetAttributesRequest GetUpdateVaultRequest(SmSnapshotSetAttributesRequest smRequest)
        {
            SDSnapshotSetAttributesRequest sdUpdateSnapAttributesRequest = new SDSnapshotSetAttributesRequest();
            try
            {
                LogManager.Log("SmSnapDriveHelper::GetUpdateVaultRequest-Enter");

                // Validate input
                if (smRequest == null || string.IsNullOrEmpty(smRequest.Host) || smRequest.SnapshotLocatorList == null || smRequest.SnapshotLocatorList.Count <= 0)
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input specified for SnapVault update request.");
                    // Invalid input returns the empty request built before the try, not null; an
                    // exception returns null.
                    return sdUpdateSnapAttributesRequest;
                }

                // Create the snapshot locator array
                int count = smRequest.SnapshotLocatorList.Count;
                // The array is sized to the list, and counter indexes both the array and the list.
                // The values are read from the list by index rather than through the foreach
                // variable, which gives the same item as long as the list is not changed during
                // the loop.
                sdUpdateSnapAttributesRequest.Snapshots = new SnapshotLocator[count];

                int counter = 0;
                foreach (SDServiceProxy.SnapshotLocator snapLocator in smRequest.SnapshotLocatorList)
                {
                    // The label is the same on every pass, so it is set once per Snapshot with an
                    // identical value. With an empty list the method returns early above, so the
                    // label is set whenever the loop runs.
                    sdUpdateSnapAttributesRequest.Label = smRequest.Label;
                    sdUpdateSnapAttributesRequest.Snapshots[counter] = new SnapshotLocator();
                    sdUpdateSnapAttributesRequest.Snapshots[counter].SnapshotName = smRequest.SnapshotLocatorList[counter].SnapshotName;
                    sdUpdateSnapAttributesRequest.Snapshots[counter].StorageSystemName = smRequest.SnapshotLocatorList[counter].StorageSystemName;
                    sdUpdateSnapAttributesRequest.Snapshots[counter].StorageVolumeName = smRequest.SnapshotLocatorList[counter].StorageVolumeName;
                    // VersionUuid is carried over along with the name and storage names; the
                    // access point is not copied into the SD locator.
                    sdUpdateSnapAttributesRequest.Snapshots[counter].VersionUuid = smRequest.SnapshotLocatorList[counter].VersionUuid;
                    counter++;
                }

                return sdUpdateSnapAttributesRequest;

            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("SmSnapDriveHelper::GetUpdateVaultRequest - An error occured while generating SnapVault update request for Snapdrive.", ex);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("SmSnapDriveHelper::GetUpdateVaultRequest - An unknwon error occured while generating SnapVault update request for Snapdrive.");
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapDriveHelper::GetUpdateVaultRequest-Exit");
            }
        }

        /// <summary>
        /// Generate SD SnapManager specific update vault response from input SD snapshot set attributes response
        /// </summary>
        /// <param name="responseNG"></param>
        /// <returns></returns>
        public static SmSnapshotSetAttributesResponse ProcessUpdateVaultResponse(SDSnapshotSetAttributesResponse responseNG)
        {
            try
            {
                LogManager.Log("SmSnapDriveHelper::ProcessUpdateVaultResponse-Enter");

                SmSnapshotSetAttributesResponse smUpdateSnapAttributeResp = new SmSnapshotSetAttributesResponse();
                smUpdateSnapAttributeResp.SmSnapshotSetAttributesResultList = new List<SmSnapshotSetAttributesResult>();
                // Each set-attributes result becomes one Sm result in order; a null response or
                // result list throws and the catch returns null.
                foreach (SDSnapshotSetAttributesResult resultNG in responseNG.setSnapshotAttributesResults)
                {
                    SmSnapshotSetAttributesResult smUpdateSnapAttributeResult = new SmSnapshotSetAttributesResult();
                    smUpdateSnapAttributeResult.Snapshot = new SDServiceProxy.SnapshotLocator();

                    smUpdateSnapAttributeResult.Snapshot.SnapshotName = resultNG.Snapshot.SnapshotName;
                    smUpdateSnapAttributeResult.Snapshot.StorageSystemName = resultNG.Snapshot.StorageSystemName;
                    smUpdateSnapAttributeResult.Snapshot.StorageVolumeName = resultNG.Snapshot.StorageVolumeName;
                    smUpdateSnapAttributeResult.Snapshot.VersionUuid = resultNG.Snapshot.VersionUuid;

                    // The access point is copied only if the freshly built locator already has
                    // one, which depends on the SnapshotLocator constructor and not on the SD
                    // result.
                    if (null != smUpdateSnapAttributeResult.Snapshot.AccessPoint)
                    {
                        smUpdateSnapAttributeResult.Snapshot.AccessPoint.ResourceName = resultNG.Snapshot.AccessPoint.ResourceName;
                        // The enum value is mapped by name between the two ResourceType enums. A
                        // name missing from the target enum makes Enum.Parse throw
                        // ArgumentException, which the catch turns into a null result.
                        smUpdateSnapAttributeResult.Snapshot.AccessPoint.ResourceType = (SDServiceProxy.ResourceType)Enum.Parse(typeof(SDServiceProxy.ResourceType), resultNG.Snapshot.AccessPoint.ResourceType.ToString());
                    }

                    smUpdateSnapAttributeResp.SmSnapshotSetAttributesResultList.Add(smUpdateSnapAttributeResult);
                }

                return smUpdateSnapAttributeResp;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing SnapVault update response from Snapdrive.", ex);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing SnapVault update response from Snapdrive.");
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapDriveHelper::ProcessUpdateVaultResponse-Exit");
            }
        }

        #endregion VAULT Update

        #region WFC shares

        /// <summary>
        /// Create SnapDrive SdDiscoverSnapshotsRequest object from input SnapshotLocator list
        /// </summary>
        /// <param name="smReq"></param>
        /// <returns></returns>
        public static SDDiscoverSnapshotsRequest GetSnapshotsDiscoverRequest(SmDiscoverSnapshotsRequest smReq)
        {
            try
            {
                // Create the discover snapshots request
                SDDiscoverSnapshotsRequest sdReq = new SDDiscoverSnapshotsRequest();

                LogManager.Log("SmSnapDriveHelper::GetSnapshotsDiscoverRequest-Enter");

                // Validate input
                if (smReq == null || smReq.Snapshot == null || smReq.Snapshot.Count <= 0)
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input specified for Snapshot discovery request.");
                    return null;
                }

                // The flag that asks for all Snapshots is set on every request this method builds.
                sdReq.IsGetAllSnapshots = true;

                int counter = 0;
                // Each input locator becomes one SD locator in the same slot. Name, storage system
                // and volume are copied, while VersionUuid and the access point are not.
                sdReq.Snapshots = new SnapshotLocator[smReq.Snapshot.Count];
                foreach (SDServiceProxy.SnapshotLocator snap in smReq.Snapshot)
                {
                    SnapshotLocator snapNG = new SnapshotLocator();
                    snapNG.SnapshotName = snap.SnapshotName;
                    snapNG.StorageSystemName = snap.StorageSystemName;
                    snapNG.StorageVolumeName = snap.StorageVolumeName;
                    sdReq.Snapshots[counter] = snapNG;
                    counter++;
                }

                return sdReq;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing GetSnapshotsDiscoverRequest.", ex);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing GetSnapshotsDiscoverRequest.");
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapDriveHelper::GetSnapshotsDiscoverRequest-Exit");
            }
        }

        /// <summary>
        /// Process the response from SDDiscoverSnapshots request   
        /// </summary>
        /// <param name="response"></param>
        /// <param name="sdStorageList"></param>
        /// <returns></returns>
        public static List<SDServiceProxy.SDStorageSnapshot> ProcessDiscoverSnapshotsResponse(SDDiscoverSnapshotsResponse response, List<SDStorageSnapshot> sdStorageList)
        {
            // The output is built from the caller's sdStorageList, not from Snapshots in the
            // reply; the reply is only checked for an error code.
            List<SDServiceProxy.SDStorageSnapshot> sdDiscoverSnapshotsResponse = new List<SDServiceProxy.SDStorageSnapshot>();
            try
            {
                LogManager.Log("SmSnapDriveHelper::ProcessDiscoverSnapshotsResponse-Enter");
                foreach (SDStorageSnapshot sdsnapLocator in sdStorageList)
                {
                    SDServiceProxy.SDStorageSnapshot sdSnap = new SDServiceProxy.SDStorageSnapshot();
                    sdDiscoverSnapshotsResponse.Add(sdSnap);
                    // A reply with a nonzero code makes the method return null on the first pass.
                    // The message copied into the first entry goes with it. An empty sdStorageList
                    // skips the check and returns an empty list even for a failed reply.
                    if (response != null && response.Message != null && response.Message.SDError != (int)SDAPIErrors.SDError_ERR_NONE)
                    {
                        sdSnap.Message.SDError = response.Message.SDError;
                        sdSnap.Message.Message = response.Message.Message;
                        sdSnap.Message.ID = response.Message.ID;
                        return null;
                    }
                    else
                    {
                        sdSnap.Snapshot = new SDServiceProxy.SnapshotLocator();
                        // Name, storage system, volume, unique ID and VersionUuid are copied from
                        // the caller's own entry. A null Snapshot there throws into the catch.
                        sdSnap.Snapshot.SnapshotName = sdsnapLocator.Snapshot.SnapshotName;
                        sdSnap.Snapshot.StorageSystemName = sdsnapLocator.Snapshot.StorageSystemName;
                        sdSnap.Snapshot.StorageVolumeName = sdsnapLocator.Snapshot.StorageVolumeName;
                        sdSnap.SnapshotUniqueId = sdsnapLocator.SnapshotUniqueId;
                        sdSnap.Snapshot.VersionUuid = sdsnapLocator.Snapshot.VersionUuid;
                    }
                }
                return sdDiscoverSnapshotsResponse;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing ProcessDiscoverSnapshotsResponse from Snapdrive.", ex);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing ProcessDiscoverSnapshotsResponse from Snapdrive.");
                return null;
            }
            finally
            {
                LogManager.Log("SmSnapDriveHelper::ProcessDiscoverSnapshotsResponse-Exit");
            }
        }

        #endregion WFC shares
    }
}
