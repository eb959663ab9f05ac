using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
namespace GaldaLor.SnapManager
{
    using System;
    using System.Collections.Generic;
    using SMWMIWrapper = GaldaLor.SnapManager.SMWMIClusterWrapper;
    public class SmSnapInfoManager
    {
        protected SmContext context;
        protected SmSnapInfoPath snapInfoApp = new SmSnapInfoPath();
        protected Dictionary<SmObject, SmSnapInfoPath> snapInfoAppObjects = new Dictionary<SmObject, SmSnapInfoPath>();
        private Dictionary<string, SmMetadata> metadataCache = new Dictionary<string, SmMetadata>();

        public SmSnapInfoManager()
        {
        }

        /// <summary>
        /// Determines the cluster node which owns the SnapInfo disk of the given host
        /// </summary>
        /// <param name="appInstance">appInstance object containing host information</param>
        /// <param name="strOwnerNode">name of the node owning the SnapInfo disk</param>
        /// <remarks>
        /// The exception should be handled by the caller
        /// </remarks>        
        public void GetSnapInfoDiskOwner(SmAppInstance appInstance, out string strOwnerNode)
        {
            LogManager.Log("SmSnapInfoManager::GetSnapInfoDiskOwner-Enter");
            strOwnerNode = string.Empty;
            try
            {
                /* Step1 : Validate the input */
                if (appInstance == null || string.IsNullOrEmpty(appInstance.Name))
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: Invalid Input specified for GetSnapInfoDiskOwner");
                }

                /* Step2 : Retrieve the SnapInfo path */
                SmSnapInfoPath snapInfoPath = GetSnapInfoforApp(appInstance);
                if (snapInfoPath == null || string.IsNullOrEmpty(snapInfoPath.SnapInfo))
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: SnapInfo path cannot be found for host " + appInstance.Name + ".");
                }

                /*Step3 :Get Owner node with Wmi query for snaapinfo disk */
                SnapInfoStorageType snapInfoStorageType = SnapMgrHelper.SMConfigData.GetSnapInfoStorageType(appInstance.Name);
                // A record folder on a CIFS share has no cluster disk owner, so the local machine
                // is reported as the owner. The cluster lookups below are not run in this case.
                if (snapInfoStorageType.Equals(SnapInfoStorageType.CIFSShare))
                {
                    strOwnerNode = System.Environment.MachineName;
                    LogManager.Log(eLogLevel.Info, "SnapInfo path is on CIFS share. Owner node is local host {0}.", strOwnerNode);
                    return;
                }
                string snapInfoVolumeGuid = string.Empty;
                // The cached volume GUID and cluster query come first. Any failure here falls
                // through to the slower disk query instead of aborting.
                try
                {
                    LogManager.Log(" Host name for GetSnapInfoVolumeGuid is " + appInstance.Name);
                    snapInfoVolumeGuid = SnapMgrHelper.SMConfigData.GetSnapInfoVolumeGuid(appInstance.Name);
                    if (!string.IsNullOrEmpty(snapInfoVolumeGuid))
                    {
                        strOwnerNode = SMWMIClusterWrapper.GetPhysicalDiskResourceOwner(appInstance.Name, snapInfoVolumeGuid);
                    }
                    // An empty owner also falls through, for example when no GUID is stored or the
                    // cluster returns no owner.
                    if (!string.IsNullOrEmpty(strOwnerNode))
                    {
                        return;
                    }
                }
                catch (System.Exception ex1)
                {
                    LogManager.Log("Failed to retrieve SnapInfo owner using WMI. Exception: ", ex1);
                }

                /* Step4 :use sdapi disk management service api to find the SnapInfo disk */
                LogManager.Log(eLogLevel.Error, "Error in retrieving SnapInfo guid. Will use SDAPI to find disk owner.");
                DiskManagementService diskManagementService = new DiskManagementService(appInstance.Name);
                DiskInfo diskInfo = null;
                // The disk query is run against the host's record folder path, not against a GUID.
                diskManagementService.GetDiskInfo(appInstance.Name, snapInfoPath.SnapInfo, out diskInfo );

                if (diskInfo == null)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: DiskManagementService::GetDiskInfo returned null.");
                }
                
                    strOwnerNode = diskInfo.OwnerNode;
                
                if (string.IsNullOrEmpty(strOwnerNode))
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: Disk owner node is null / empty.");
                }

                // Storing the GUID found here lets the next call resolve the owner through the
                // faster WMI step. A failure to store it is only logged, so the owner found is
                // still returned.
                if (!string.IsNullOrEmpty(diskInfo.VolumeGuid))
                {
                    LogManager.Log(string.Format("Updating SnapInfo Volume GUID in registry as {0}.", diskInfo.VolumeGuid ));
                    try
                    {
                        SnapMgrHelper.SMConfigData.UpdateSnapInfoVolumeGuid(appInstance.Name, diskInfo.VolumeGuid );
                    }
                    catch (System.Exception ex)
                    {
                        LogManager.Log("Failed to update the SnapInfo volume GUID in registry", ex);

                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors raised by ProcessSmError inside the try are caught here and raised again
                // with this general message.
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while determining the snapinfo disk owner.", ex);
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while determining the snapinfo disk owner.");
            }
            finally
            {
                LogManager.Log("SmSnapInfoManager::GetSnapInfoDiskOwner-Exit");
            }

        }

        /// <summary>
        /// Gets a SnapInfo path based on the input appInstance 
        /// </summary>
        /// <param name="appInstance">appInstance object containing host information</param>
        /// <remarks>
        /// The exception should be handled by the caller
        /// </remarks>        
        public SmSnapInfoPath GetSnapInfoforApp(SmAppInstance appInstance)
        {
            SmSnapInfoPath smSnapInfoPath = null;

            try
            {
                LogManager.Log(eLogLevel.Verbose, "SmSnapInfoManager::GetSnapInfoforApp-Enter");
                // After ProcessSmError, control returns null. Callers that dereference the result
                // depend on ProcessSmError throwing.
                if (appInstance == null)
                {
                    //Inavlid input specified
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: Invalid input specified for GetSnapInfoforApp. The appInstance specified is null");
                    return smSnapInfoPath;
                }
                LogManager.Log("Retrieving SnapInfo directory path..");
                string snapInfoDirectory = SnapMgrHelper.SMConfigData.GetSnapInfoDirectoryPath(appInstance.Name);
                if (string.IsNullOrEmpty(snapInfoDirectory))
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: The Snapinfo directory path is null/empty.");
                    return smSnapInfoPath;
                }
                LogManager.Log(string.Format("SnapInfo: {0}", snapInfoDirectory));
                smSnapInfoPath = new SmSnapInfoPath(snapInfoDirectory);
                return smSnapInfoPath;
            }
            catch (System.Exception exception)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while retrieving SnapInfo information for Application.", exception);
                return smSnapInfoPath;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while retrieving SnapInfo information for Application.");
                return smSnapInfoPath;
            }
            finally
            {
                LogManager.Log(eLogLevel.Verbose, "SmSnapInfoManager::GetSnapInfoforApp-Exit");
            }
        }

        /// <summary>
        /// Gets a SnapInfo path based on the input appInstance and an AppObject
        /// </summary>
        /// <param name="appInstance">appInstance object containing host information</param>
        /// <param name="smObject">smObject object containing the object information</param>
        /// <remarks>
        /// The exception should be handled by the caller
        /// </remarks>        
        public SmSnapInfoPath GetSnapInfoforAppObject(SmAppInstance appInstance, SmObject smObject)
        {
            if (appInstance == null || smObject == null)
            {
                return null;
            }

            SmSnapInfoPath snapInfoForApp = GetSnapInfoforApp(appInstance);
            // Dereferences the result without a null check, so a failed path lookup surfaces as an
            // exception unless ProcessSmError has already thrown.
            string snapInfoApp = snapInfoForApp.SnapInfo;

            return GetSnapInfoforAppObject(snapInfoApp, smObject);
        }

        /// <summary>
        /// Gets a SnapInfo path based on the input SnapInfo for appInstance and an AppObject
        /// </summary>
        /// <param name="snapInfoForAppInstance">appInstance object containing host information</param>
        /// <param name="smObject">smObject object containing the object information</param>
        /// <remarks>
        /// The exception should be handled by the caller
        /// </remarks>        
        public SmSnapInfoPath GetSnapInfoforAppObject(string snapInfoForAppInstance, SmObject smObject)
        {
            if (snapInfoForAppInstance == null || smObject == null)
            {
                return null;
            }

            string objName = smObject.Name;
            string objType = smObject.Type;


            // Object folders are named "{Type}__{Id}". smObject.Name is read but plays no part in
            // the path.
            string snapInfoAppObject = System.IO.Path.Combine(snapInfoForAppInstance, objType + "__" + smObject.Id);
            LogManager.Log(string.Format("snapinfo path = {0}", snapInfoAppObject));
            return new SmSnapInfoPath(snapInfoAppObject);
        }

        /// <summary>
        /// Gets a SnapInfo path for AppObjects based on the input appInstance 
        /// </summary>
        /// <param name="appInstance">appInstance object containing host information</param>
        /// <remarks>
        /// The exception should be handled by the caller
        /// </remarks>        
        public SmSnapInfoPath GetSnapInfoforAppObject(SmAppInstance appInstance)
        {
            if (appInstance == null)
            {
                return null;
            }

            SmSnapInfoPath snapInfoApp = GetSnapInfoforApp(appInstance);
            string snapInfoPath = snapInfoApp.SnapInfo;

            // The object records sit directly under the host folder, so this returns the host path
            // itself.
            string folderName = snapInfoPath;
            return new SmSnapInfoPath(folderName);

        }

        /// <summary>
        /// Gets a SnapInfo path for a Backup based on the input appInstance and an AppObject
        /// </summary>
        /// <param name="appInstance">appInstance object containing host information</param>
        /// <param name="smObject">smObject object containing the object information</param>
        /// <param name="backup">backup object containing Backup specific information</param>
        /// <remarks>
        /// The exception should be handled by the caller
        /// </remarks>        
        public SmSnapInfoPath GetSnapInfoforBackup(SmAppInstance appInstance, SmObject smObject, SmBackup backup)
        {
            if (appInstance == null || smObject == null || backup == null)
            {
                return null;
            }

            SmSnapInfoPath snapInfoForAppObject = GetSnapInfoforAppObject(appInstance, smObject);
            // SnapInfo folder {time} will be: MM-dd-yyyy_HH.mm.ss
            string snapInfoTimeStamp = backup.BackupTime.ToString("MM-dd-yyyy_HH.mm.ss");

            string snapInfoForBackup = System.IO.Path.Combine(snapInfoForAppObject.SnapInfo, snapInfoTimeStamp);

            return new SmSnapInfoPath(snapInfoForBackup);
        }

        /// <summary>
        /// Gets a SnapInfo path for a Backup based on the input appInstance and an AppObject
        /// </summary>
        /// <param name="snapInfoForAppInstance">snapInfoForAppInstance object containing smhost snapinfo information</param>
        /// <param name="smObject">smObject object containing the object information</param>
        /// <param name="backup">backup object containing Backup specific information</param>
        /// <remarks>
        /// The exception should be handled by the caller
        /// </remarks>        
        public SmSnapInfoPath GetSnapInfoforBackup(string snapInfoForAppInstance, SmObject smObject, SmBackup backup)
        {
            if (string.IsNullOrEmpty(snapInfoForAppInstance) || smObject == null || backup == null)
            {
                return null;
            }

            SmSnapInfoPath snapInfoForAppObject = GetSnapInfoforAppObject(snapInfoForAppInstance, smObject);
            // SnapInfo folder {time} will be: MM-dd-yyyy_HH.mm.ss
            string snapInfoTimeStamp = backup.BackupTime.ToString("MM-dd-yyyy_HH.mm.ss");

            string snapInfoForBackup = System.IO.Path.Combine(snapInfoForAppObject.SnapInfo, snapInfoTimeStamp);

            return new SmSnapInfoPath(snapInfoForBackup);
        }

        /// <summary>
        /// Gets a SnapInfo path for a Backup based on the input appInstance and an AppObject
        /// </summary>
        /// <param name="appInstance">appInstance object containing host information</param>
        /// <param name="smObject">smObject object containing the object information</param>
        /// <param name="timeStamp">timeStamp object containing timestamp</param>
        /// <remarks>
        /// The exception should be handled by the caller
        /// </remarks>        
        public SmSnapInfoPath GetSnapInfoforBackup(SmAppInstance appInstance, SmObject smObject, DateTime timeStamp)
        {
            if (appInstance == null || smObject == null)
            {
                return null;
            }

            SmSnapInfoPath snapInfoForAppObject = GetSnapInfoforAppObject(appInstance, smObject);

            // SnapInfo folder {time} will be: MM-dd-yyyy_HH.mm.ss
            string snapInfoTimeStamp = timeStamp.ToString("MM-dd-yyyy_HH.mm.ss");

            string snapInfoForBackup = System.IO.Path.Combine(snapInfoForAppObject.SnapInfo, snapInfoTimeStamp);

            return new SmSnapInfoPath(snapInfoForBackup);
        }

        /// <summary>
        /// Gets a SnapInfo path for a Backup based on the input appInstance and an AppObject
        /// </summary>
        /// <param name="appInstance">appInstance object containing host information</param>
        /// <param name="smObject">smObject object containing the object information</param>
        /// <param name="strBackupId">strBackupId object containing backup Id</param>
        /// <remarks>
        /// The exception should be handled by the caller
        /// </remarks>        
        public SmSnapInfoPath GetSnapInfoforBackup(SmAppInstance appInstance, SmObject smObject, string strBackupId)
        {
            if (appInstance == null || smObject == null)
            {
                return null;
            }

            // This reads and deserializes every record of the object just to resolve one id.
            List<SmBackup> backupList = this.GetBackups(appInstance, smObject);
            LogManager.Log(String.Format("No. of backups = {0}, object = {1}", backupList.Count, smObject.GetDescription()));
            // The id is looked up among the backups found on disk. The folder path comes from that
            // backup's own time, not from the id.
            SmBackup backup = RepositoryHelper.IsBackupInList(backupList, strBackupId);

            if (backup == null)
            {
                return null;
            }

            SmSnapInfoPath snapInfoForAppObject = this.GetSnapInfoforAppObject(appInstance, smObject);

            // SnapInfo folder {time} will be: MM-dd-yyyy_HH.mm.ss
            string snapInfoTimeStamp = backup.BackupTime.ToString("MM-dd-yyyy_HH.mm.ss");

            string snapInfoForBackup = System.IO.Path.Combine(snapInfoForAppObject.SnapInfo, snapInfoTimeStamp);

            return new SmSnapInfoPath(snapInfoForBackup);
        }

        /// <summary>
        /// Returns the full path of the VSS requestor metadata of the backup
        /// </summary>
        /// <remarks>
        /// The exception should be handled by the caller
        /// </remarks>
        public string GetVssRequestorMetadataPath(SmAppInstance appInstance, SmObject smObject, SmBackup backup)
        {
            if (appInstance == null || smObject == null || backup == null)
            {
                return null;
            }
            //Get the path of the snapinfo directory for the backup
            SmSnapInfoPath smSnapInfo = this.GetSnapInfoforBackup(appInstance, smObject, backup);
            // The metadata file name is the VSS snapshot set id stored in the backup's metadata.
            // If that key is absent, the indexer's behaviour decides what happens.
            return Path.Combine(smSnapInfo.SnapInfo, backup.Metadata[SmBackupMetadata.VssSnapshotSetId].Value);
           
        }

        /// <summary>
        /// Initializes the SnapInfo path (to local host / MCHyperv Cache) for Application
        /// </summary>
        /// <param name="appInstance">appInstance object containing host information</param>
        /// <remarks>
        /// The exception should be handled by the caller
        /// </remarks>        
        public void InitializeSnapInfoforApp(SmAppInstance appInstance)
        {
            SmSnapInfoPath snapInfoApp = GetSnapInfoforApp(appInstance);
            this.snapInfoApp = snapInfoApp;
        }

        /// <summary>
        /// Initializes the SnapInfo path (to local host / MCHyperv Cache) for App Object
        /// </summary>
        /// <param name="appInstance">appInstance object containing host information</param>
        /// <param name="smObject">smObject object containing the object information</param>
        /// <remarks>
        /// The exception should be handled by the caller
        /// </remarks>        
        public void InitializeSnapInfoforAppObject(SmAppInstance appInstance, SmObject smObject)
        {
            SmSnapInfoPath snapInfoAppObject = GetSnapInfoforAppObject(appInstance, smObject);
            this[smObject] = snapInfoAppObject;
        }

        /// <summary>
        /// SnapInfo path (to local host / MCHyperv Cache) for Application
        /// </summary>
        public SmSnapInfoPath AppSnapInfo
        {
            get { return snapInfoApp; }
            set { snapInfoApp = value; }
        }

        /// <summary>
        /// SnapInfo path (to local host / MCHyperv Cache) for App Objects
        /// Can be configured
        /// </summary>
        public SmSnapInfoPath this[SmObject smObject]
        {
            get
            {
                if (smObject == null)
                {
                    return null;
                }
                // A null dictionary is recreated on read, and the lookup then reports no entry.
                if (snapInfoAppObjects == null)
                {
                    snapInfoAppObjects = new Dictionary<SmObject, SmSnapInfoPath>();
                    return null;
                }

                foreach (KeyValuePair<SmObject, SmSnapInfoPath> kvp in snapInfoAppObjects)
                {
                    // Keys are matched by Type and Id without regard to case, not by SmObject
                    // equality. This lets a different instance describing the same object find its
                    // entry.
                    if (kvp.Key.Type.ToLower() == smObject.Type.ToLower() && kvp.Key.Id.ToLower() == smObject.Id.ToLower())
                    {
                        return kvp.Value;
                    }
                }
                return null;
            }
            set
            {
                if (smObject == null)
                {
                    return;
                }
                if (snapInfoAppObjects == null)
                {
                    snapInfoAppObjects = new Dictionary<SmObject, SmSnapInfoPath>();
                }

                foreach (KeyValuePair<SmObject, SmSnapInfoPath> kvp in snapInfoAppObjects)
                {
                    // Updates the value under the existing key, so objects differing only in case
                    // never add a second entry. Changing an entry while enumerating is allowed
                    // here only because the loop returns at once.
                    if (kvp.Key.Type.ToLower() == smObject.Type.ToLower() && kvp.Key.Id.ToLower() == smObject.Id.ToLower())
                    {
                        snapInfoAppObjects[kvp.Key] = value;
                        return;
                    }
                }
                snapInfoAppObjects[smObject] = value;
            }
        }

        /// <summary>
        /// Saves Backup information in the backup specific SnapInfo file
        /// </summary>
        /// <param name="backup">The backup which has to be registered</param>
        /// <remarks>
        /// SnapinfoManager will register the backup in the path relative to smhost
        /// SnapManager should register the backup in a path relative to user
        /// </remarks>        
        public void RegisterBackup(SmBackup backup)
        {
            this.RegisterBackup(backup, string.Empty);
        }

        /// <summary>
        /// Saves Backup information in the backup specific SnapInfo file
        /// </summary>
        /// <param name="backup">The backup which has to be registered</param>
        /// <param name="snapInfoForBackup">The snapinfo path for the backup to be regtistred</param>
        /// <remarks>
        /// SnapinfoManager will register the backup in the path relative to smhost
        /// SnapManager should register the backup in a path relative to user
        /// </remarks>        
        public void RegisterBackup(SmBackup backup, string snapInfoForBackup)
        {
            if (backup == null)
            {
                LogManager.Log("backup is null.");
                return;
            }

            // SnapInfo information is {snapinfoForBackupdir}/SmSnapInfoConstants._snapinfo_tag + {time} + SmSnapInfoConstants._snapinfo_ext


            // time will be: MM-dd-yyyy_HH.mm.ss
            string backupTime = backup.BackupTime.ToString("MM-dd-yyyy_HH.mm.ss");


            // With no path given, the folder is derived from the host, object and backup time. An
            // explicit path is used as given, for example when exporting backups to another
            // location.
            if (string.IsNullOrEmpty(snapInfoForBackup))
            {
                SmSnapInfoPath snapInfoApp = GetSnapInfoforBackup(backup.AppInstance, backup.AppObject, backup);
                if (snapInfoApp == null)
                {
                    // Registration failure here is only logged and the method returns normally, so
                    // RegisterBackups does not count this object as failed.
                    LogManager.Log(eLogLevel.Error, "Failed to get SnapInfo path for backup of object {0}.", backup.AppObject.Id);
                    return;
                }
                snapInfoForBackup = snapInfoApp.SnapInfo;
            }


            // Create the backup folder if it does not exist
            if (!System.IO.Directory.Exists(snapInfoForBackup))
            {
                // Intermediate host and object folders are created as well when they are missing,
                // so the first backup of an object needs no earlier setup.
                System.IO.Directory.CreateDirectory(snapInfoForBackup);
            }


            // The file name is the record tag, then the backup time, then the record extension.
            // GetBackups finds the file again by its ".snapinfo" extension, not by this full name.
            string fileName = System.IO.Path.Combine(snapInfoForBackup, SmSnapInfoConstants._snapinfo_tag + backupTime + SmSnapInfoConstants._snapinfo_ext);

            //We need to save backup Metadata
            SmMetadata metaData = backup.Metadata as SmMetadata;

            // Any existing record file with this name is replaced. This means re-registering a
            // backup with the same time overwrites the previous record.
            SnapMgrHelper.SmSerializer.Serialize<SmMetadata>(metaData, fileName);
        }

        /// <summary>
        /// Saves Backups information in the backup specific SnapInfo file
        /// This API is typically for backup exports
        /// </summary>
        /// <param name="backupInfos">List of Backups to be registered</param>
        /// <returns>List of objects for which backup registration failed</returns>
        /// <remarks>
        /// SnapinfoManager will register the backup in the path relative to smhost
        /// SnapManager should register the backup in a path relative to user
        /// </remarks>        
        public List<SmObject> RegisterBackups(List<SmBackupRegistrationInfo> backupInfos)
        {
            List<SmObject> failedObjects = new List<SmObject>();

            if (backupInfos == null || backupInfos.Count <= 0)
            {
                LogManager.Log(eLogLevel.Error, "Backup registration information array is NULL / empty.");
                return failedObjects;
            }

            foreach (SmBackupRegistrationInfo info in backupInfos)
            {
                try
                {
                    // Each backup is registered on its own, so one failure does not stop the rest
                    // of the list. If info.Backup is null, RegisterBackup returns early without
                    // raising.
                    this.RegisterBackup(info.Backup, info.SnapInfoForBackup);
                }
                catch (System.Exception ex)
                {
                    // If info or info.Backup is null, building this log line throws from inside
                    // the catch, and the loop stops at that point.
                    LogManager.Log(eLogLevel.Error, "Failed to register backup for object [{0}] at location {1}. Error: {2}",
                                    info.Backup.AppObject.GetDescription(), info.SnapInfoForBackup, ex.Message);
                    failedObjects.Add(info.Backup.AppObject);
                }
            }

            return failedObjects;
        }

        /// <summary>
        /// Performs a aggregation of backup metadata for a Application Object
        /// </summary>
        /// <param name="appInstance">appInstance object containing host information</param>
        /// <param name="appObject">appObject object containing appObject information</param> 
        /// <returns>
        /// Returns a list of Backup Objects in the given AppObject's SnapInfo directory 
        /// in descending order of the Backup snapinfo file names
        /// </returns>
        /// <remarks>
        /// The exception should be handled by the caller
        /// </remarks>        
        public List<SmBackup> GetBackups(SmAppInstance appInstance, SmObject appObject)
        {
            return this.GetBackups(appInstance, appObject, string.Empty);
        }

        public SmCreateSnapInfoBackupResponse CreateSnapInfoBackup(SmCreateSnapInfoBackupRequest snapInfoSnaprequest)
        {
            SmCreateSnapInfoBackupResponse response = null;
            LogManager.Log("SnapInfoManager::CreateSnapInfoBackup - Enter");
            try
            {
                if (snapInfoSnaprequest == null || snapInfoSnaprequest.AppInstance == null
                    || string.IsNullOrEmpty(snapInfoSnaprequest.AppInstance.Name) || snapInfoSnaprequest.Data == null)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: The snapinfo backup create request is not valid.");
                    return response;
                }

                response = new SmCreateSnapInfoBackupResponse();
                string snapInfoVolumeGuid = SnapMgrHelper.SMConfigData.GetSnapInfoVolumeGuid(snapInfoSnaprequest.AppInstance.Name);
                // The snapshot is taken of the volume named by this stored GUID. Without it there
                // is nothing to snapshot.
                if (string.IsNullOrEmpty(snapInfoVolumeGuid))
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: The Snapinfo directory path is null/empty.");
                    return response;
                }

                LogManager.Log(String.Format("The snapinfo volume guid is identified as {0}", snapInfoVolumeGuid));
                SnapManagementService snapManagementService = new SnapManagementService(System.Environment.MachineName);
                // The name is "smhv_snapinfo_{host}_{time}.{ms}.{thread}". The milliseconds and
                // thread id keep names apart when two snapshots start within the same timestamp.
                // For example, host "HV1" at millisecond 42 on thread 7 gives
                // "smhv_snapinfo_hv1_{time}.42.7".
                string snapInfoBackupName = String.Format("smhv_snapinfo_{0}_{1}.{2}.{3}",
                    snapInfoSnaprequest.AppInstance.Name.ToLower(),
                    BackupHelper.GetTimeStampString(snapInfoSnaprequest.Data),
                    DateTime.Now.Millisecond % 1000,
                    System.Threading.Thread.CurrentThread.ManagedThreadId);

                SmCreateSnapRequest snapInfoCreateSnapReq = new SmCreateSnapRequest();
                snapInfoCreateSnapReq.Resources = new List<SMStorageResource>();
                snapInfoCreateSnapReq.SnapName = snapInfoBackupName;
                SMStorageResource snapInfoStorageResource = new SMStorageResource();

                SnapInfoStorageType snapInfoStorageType = SnapMgrHelper.SMConfigData.GetSnapInfoStorageType(snapInfoSnaprequest.AppInstance.Name);
                snapInfoStorageResource.resourceName = snapInfoVolumeGuid;
                // A UNC value means the records are on a CIFS share. Anything else is treated as a
                // SAN volume.
                if (UNCHelper.PathIsUNC(snapInfoVolumeGuid))
                {
                    snapInfoStorageResource.resourceType = SnapDrive.Nsf.Interfaces.ResourceType.CIFS;
                }
                else
                {
                    snapInfoStorageResource.resourceType = SnapDrive.Nsf.Interfaces.ResourceType.SAN;
                }
                snapInfoCreateSnapReq.Resources.Add(snapInfoStorageResource);
                LogManager.LogReport("Creating SnapInfo Snapshot", snapInfoSnaprequest.Context);
                LogManager.Log(String.Format("The snapinfo snapshot name {0}", snapInfoBackupName));
                SmCreateSnapResponse snapInfoCreateSnapResponse = snapManagementService.CreateSnapshot(snapInfoCreateSnapReq);

                // Both the failure flag and the exact success code are checked, so any non-success
                // code is treated as a failure.
                if (snapInfoCreateSnapResponse.Result.Failed() || snapInfoCreateSnapResponse.Result._errorCode != (int)SmStatus.eSuccess)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError(snapInfoCreateSnapResponse.Result._message, snapInfoSnaprequest.Context);
                }
                else
                {
                    LogManager.LogReport("Adding SnapshotLocator Objects to SmCreateSnapInfoBackupResponse", snapInfoSnaprequest.Context);
                    response.SnapshotLocatorObjects = new List<SDServiceProxy.SnapshotLocator>();
                    if (snapInfoCreateSnapResponse.SnapshotLocatorObjects.Count > 0)
                    {
                        response.SnapshotLocatorObjects.AddRange(snapInfoCreateSnapResponse.SnapshotLocatorObjects);
                    }
                }
                // The name is set on the response even when the snapshot failed and ProcessSmError
                // did not throw.
                response.SnapInfoSnapshotName = snapInfoCreateSnapReq.SnapName;
                LogManager.LogReport("Creating SnapInfo Snapshot finished successfully", snapInfoSnaprequest.Context);
                LogManager.LogReport("Starting the retention policy for the SnapInfo Snapshots", snapInfoSnaprequest.Context);

                // A retention failure is only logged, so it never fails a snapshot that was
                // already created.
                try
                {
                    ApplyRetentionforSnapInfoSnaps(snapInfoSnaprequest);
                    LogManager.LogReport("SnapInfo Snapshot retention done", snapInfoSnaprequest.Context);
                }
                catch (System.Exception exception3)
                {
                    // This catch only reports. ApplyRetentionforSnapInfoSnaps already swallows its
                    // own errors.
                    var fault = SnapMgrHelper.SmExceptionHandler.ProcessError(exception3);

                    LogManager.LogReport(string.Format("An error occurred while applying SnapInfo snapshot retention. {0}", fault.Message), snapInfoSnaprequest.Context);
                }
            }
            catch (System.Exception exception)
            {
                var fault = SnapMgrHelper.SmExceptionHandler.ProcessError(exception);

                LogManager.LogReport(string.Format("An error occurred while backing up the SnapInfo. {0}", fault.Message), snapInfoSnaprequest.Context);
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(exception);
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occured while backing up the SnapInfo.", snapInfoSnaprequest.Context);
            }
            finally
            {
                LogManager.Log("SnapInfoManager::CreateSnapInfoBackup - Finished");
            }
            return response;
        }

        public void ApplyRetentionforSnapInfoSnaps(SmCreateSnapInfoBackupRequest snapInfoSnaprequest)
        {
            LogManager.Log("SnapInfoManager::ApplyRetentionforSnapInfoSnaps - Enter");

            try
            {
                SnapInfoRetentionHandler snapInfoRetentionHandler = new SnapInfoRetentionHandler();

                string snapInfoVolumeGuid = SnapMgrHelper.SMConfigData.GetSnapInfoVolumeGuid(snapInfoSnaprequest.AppInstance.Name);
                // When no GUID is stored, ProcessSmError is expected to throw. That exception is
                // caught and logged below, so retention is skipped without failing the caller.
                if (string.IsNullOrEmpty(snapInfoVolumeGuid))
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: The Snapinfo directory path is null/empty.");
                }

                LogManager.Log(String.Format("SnapInfoManager::ApplyRetentionforSnapInfoSnaps SnapInfoVolumeGuid = {0}", snapInfoVolumeGuid));
                snapInfoRetentionHandler.Initialize(snapInfoSnaprequest.Context, snapInfoVolumeGuid, snapInfoSnaprequest.AppInstance.Name);
                snapInfoRetentionHandler.Execute();
                LogManager.Log("SnapInfoManager::ApplyRetentionforSnapInfoSnaps returned successfully");

            }
            catch (System.Exception exception)
            {
                var fault = SnapMgrHelper.SmExceptionHandler.ProcessError(exception);

                LogManager.LogReport(string.Format("An error occurred while processing the ApplyRetentionforSnapInfoSnaps reason : {0}", fault.Message), snapInfoSnaprequest.Context);
            }
            catch
            {
                LogManager.LogReport("An error occurred while processing the ApplyRetentionforSnapInfoSnaps", snapInfoSnaprequest.Context);
            }
            finally
            {
                LogManager.Log("SnapInfoManager::ApplyRetentionforSnapInfoSnaps - Exit");
            }
        }

        /// <summary>
        /// Performs a aggregation of backup metadata for a Application Object
        /// </summary>
        /// <param name="appInstance">appInstance object containing host information</param>
        /// <param name="appObject">appObject object containing appObject information</param> 
        /// <param name="strPgId">pg_id object containing protection group id</param> 
        /// <returns>
        /// Returns a list of Backup Objects in the given AppObject's SnapInfo directory 
        /// in descending order of the Backup snapinfo file names
        /// </returns>
        /// <remarks>
        /// The exception should be handled by the caller
        /// </remarks>        
        public List<SmBackup> GetBackups(SmAppInstance appInstance, SmObject appObject, string strPgId)
        {
            List<SmBackup> backupObjList = new List<SmBackup>();
            if (appInstance == null || appObject == null)
            {
                LogManager.Log("AppInstance / AppObject is null");
                return backupObjList;
            }

            SmSnapInfoPath snapInfoForApp = GetSnapInfoforApp(appInstance);
            if (snapInfoForApp == null)
            {
                return backupObjList;
            }

            return GetBackups(snapInfoForApp.SnapInfo, appObject, strPgId);
        }

        /// <summary>
        /// Performs a aggregation of backup metadata for a Application Object
        /// </summary>
        /// <param name="snapInfoForAppInstance">snapInfoForAppInstance string object containing host snapinfo information</param>
        /// <param name="appObject">appObject object containing appObject information</param> 
        /// <param name="strPgId">pg_id object containing protection group id</param> 
        /// <returns>
        /// Returns a list of Backup Objects in the given AppObject's SnapInfo directory 
        /// in descending order of the Backup snapinfo file names
        /// </returns>
        /// <remarks>
        /// The exception should be handled by the caller
        /// </remarks>        
        public List<SmBackup> GetBackups(string snapInfoForAppInstance, SmObject appObject, string strPgId)
        {
            List<SmBackup> backupObjList = new List<SmBackup>();
            if (snapInfoForAppInstance == null || appObject == null)
            {
                LogManager.Log("AppInstance / AppObject is null");
                return backupObjList;
            }

            SmSnapInfoPath snapInfoForApp = GetSnapInfoforAppObject(snapInfoForAppInstance, appObject);
            if (snapInfoForApp == null)
            {
                return backupObjList;
            }
            // Obtain all the backup folders for this application and the given object
            // SnapInfo folder {time} will be: MM-dd-yyyy_HH.mm.ss

            string[] dirNames = null;
            try
            {
                // Every subfolder of the object folder is treated as a backup. Folders with no
                // record file are skipped below.
                dirNames = System.IO.Directory.GetDirectories(snapInfoForApp.SnapInfo);
                if (dirNames == null || dirNames.Length <= 0)
                {
                    // No backup(s) exist for this Application.Object
                    return backupObjList;
                }
            }
            catch (Exception ex)
            {
                // dirNames is still null after an exception, so any failure to list the folder
                // returns an empty list.
                LogManager.Log(String.Format("An error occurred while trying to get backups from path {0}. Error: {1}", snapInfoForApp.SnapInfo, ex.Message));
                if (dirNames == null || dirNames.Length <= 0)
                {
                    // No backup(s) exist for this Application.Object
                    return backupObjList;
                }
            }

            foreach (string backupTimeFolderName in dirNames)
            {
                string[] snapinfoFilePath = null;
                try
                {
                    // The pattern "*.snapinfo" must match the extension that RegisterBackup writes
                    // with. Otherwise registered backups are never listed again.
                    snapinfoFilePath = System.IO.Directory.GetFiles(backupTimeFolderName, "*.snapinfo");
                    if (snapinfoFilePath == null || snapinfoFilePath.Length <= 0)
                    {
                        // No snapinfo is present for the backup
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Log(String.Format("An error occurred while trying to get backups from path {0}. {1}", backupTimeFolderName, ex.Message));
                    continue;
                }

                // Only the first ".snapinfo" file in a backup folder is read. Any further record
                // files in that folder are ignored.
                string fileName = snapinfoFilePath[0];

                // Deserialize the backup metadata
                SmMetadata metadata = SnapMgrHelper.SmSerializer.DeSerialize<SmMetadata>(fileName);

                // Records that fail to deserialize are silently left out of the result.
                if (metadata != null)
                {
                    if (String.IsNullOrEmpty(strPgId))
                    {
                        SmBackup backup = new SmBackup(metadata);
                        backupObjList.Add(backup);
                    }
                    else
                    {
                        // When a protection group id is given, records without a pg_id are
                        // excluded. The comparison ignores case.
                        if (metadata[SmBackupMetadata.pg_id] != null)
                        {
                            if (metadata[SmBackupMetadata.pg_id].Value.ToLower() == strPgId.ToLower())
                            {
                                SmBackup backup = new SmBackup(metadata);
                                backupObjList.Add(backup);
                            }
                        }
                    }
                }
            }
            return backupObjList;
        }

        /// <summary>
        /// Performs a aggregation of backup metadata for a Application Object by caching the file Metadata Objects
        /// </summary>
        /// <param name="snapInfoForAppInstance">snapInfoForAppInstance string object containing host snapinfo information</param>
        /// <param name="appObject">appObject object containing appObject information</param> 
        /// <param name="strPgId">pg_id object containing protection group id</param> 
        /// <returns>
        /// Returns a list of Backup Objects in the given AppObject's SnapInfo directory 
        /// in descending order of the Backup snapinfo file names
        /// </returns>
        public List<SmBackup> GetBackupsWithCacheEnabled(string snapInfoForAppInstance, SmObject appObject, string strPgId)
        {
            List<SmBackup> backupObjList = new List<SmBackup>();
            if (snapInfoForAppInstance == null || appObject == null)
            {
                LogManager.Log("AppInstance / AppObject is null");
                return backupObjList;
            }

            SmSnapInfoPath snapInfoForApp = GetSnapInfoforAppObject(snapInfoForAppInstance, appObject);
            if (snapInfoForApp == null)
            {
                return backupObjList;
            }
            string[] dirNames = null;
            try
            {
                dirNames = System.IO.Directory.GetDirectories(snapInfoForApp.SnapInfo);
                if (dirNames == null || dirNames.Length <= 0)
                {
                    // No backup(s) exist for this Application.Object
                    return backupObjList;
                }
            }
            catch (Exception)
            {
                LogManager.Log(String.Format("An error occurred while trying to get backups from path {0}", snapInfoForApp.SnapInfo));
                if (dirNames == null || dirNames.Length <= 0)
                {
                    // No backup(s) exist for this Application.Object
                    return backupObjList;
                }
            }

            foreach (string backupTimeFolderName in dirNames)
            {
                string[] snapinfoFilePath = null;
                try
                {
                    snapinfoFilePath = System.IO.Directory.GetFiles(backupTimeFolderName, "*.snapinfo");
                    if (snapinfoFilePath == null || snapinfoFilePath.Length <= 0)
                    {
                        // No snapinfo is present for the backup
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Log(String.Format("An error occurred while trying to get backups from path {0}. {1}", backupTimeFolderName, ex.Message));
                    continue;
                }

                string fileName = snapinfoFilePath[0];

                // The cache key joins the object folder and the record file path, so the same
                // record file read through two object folders is cached twice. Entries are never
                // refreshed: a record rewritten on disk keeps its old cached value until
                // ClearMetadataCache runs.
                string cacheKey = String.Format("{0}_{1}", snapInfoForApp.SnapInfo, fileName);
                // Deserialize the backup metadata
                SmMetadata metadata;
                // Lookups are keyed by path only. A backup folder deleted and recreated under the
                // same name returns the cached metadata.
                if (!metadataCache.ContainsKey(cacheKey))
                {
                    metadata = SnapMgrHelper.SmSerializer.DeSerialize<SmMetadata>(fileName);
                    // A null deserialization result is cached too, so an unreadable record file
                    // stays skipped until the cache is cleared. The dictionary is not locked, so
                    // concurrent callers on one instance may race on Add.
                    metadataCache.Add(cacheKey, metadata);
                }
                else
                {
                    metadata = metadataCache[cacheKey];
                }


                if (metadata != null)
                {
                    if (String.IsNullOrEmpty(strPgId))
                    {
                        SmBackup backup = new SmBackup(metadata);
                        backupObjList.Add(backup);
                    }
                    else
                    {
                        if (metadata[SmBackupMetadata.pg_id] != null)
                        {
                            if (metadata[SmBackupMetadata.pg_id].Value.ToLower() == strPgId.ToLower())
                            {
                                SmBackup backup = new SmBackup(metadata);
                                backupObjList.Add(backup);
                            }
                        }
                    }
                }
            }
            return backupObjList;
        }

        /// <summary>
        /// Performs a aggregation of metadata for all the Application Objects in a given Application
        /// </summary>
        /// <param name="appInstance">appInstance object containing host information</param>
        /// <returns>
        /// Returns a list of Backup Objects in the given Application's SnapInfo directory for all objects
        /// in descending order of the Backup snapinfo file names
        /// </returns>
        /// <remarks>
        /// The exception should be handled by the caller
        /// </remarks>        
        public List<SmBackup> GetBackups(SmAppInstance appInstance)
        {
            List<SmBackup> backupObjList = new List<SmBackup>();

            SmSnapInfoPath snapInfoForApp = GetSnapInfoforAppObject(appInstance);
            if (snapInfoForApp == null)
            {
                return backupObjList;
            }

            // Obtain all the backup folders for this application and the given object
            // SnapInfo folder {time} will be: MM-dd-yyyy_HH.mm.ss

            string[] dirNames = null;
            try
            {
                // Only object folders whose names start with the Hyper-V VM type prefix are
                // scanned.
                dirNames = System.IO.Directory.GetDirectories(snapInfoForApp.SnapInfo, ApplicationTypeConstants.HYPERV_VM + "*");
                // Get all the SnapInfo app object folders
                if (dirNames == null || dirNames.Length <= 0)
                {
                    // No backup(s) exist for this Application.Object
                    return backupObjList;
                }
            }
            catch (Exception)
            {
                if (dirNames == null || dirNames.Length <= 0)
                {
                    // No backup(s) exist for this Application.Object
                    return backupObjList;
                }
            }

            foreach (string appObjFolderName in dirNames)
            {
                string[] backupTimeFolderNames = null;
                try
                {
                    backupTimeFolderNames = System.IO.Directory.GetDirectories(appObjFolderName);
                    if (backupTimeFolderNames == null || backupTimeFolderNames.Length <= 0)
                    {
                        string msg = string.Format("SmSnapInfoManager::GetBackups skipped path = {0} since GetDirectories returned no results", appObjFolderName);
                        LogManager.Log(msg);
                        continue;
                    }
                }
                catch (Exception)
                {
                    if (backupTimeFolderNames == null || backupTimeFolderNames.Length <= 0)
                    {
                        string msg = string.Format("SmSnapInfoManager::GetBackups skipped path = {0} since GetDirectories returned no results", appObjFolderName);
                        LogManager.Log(msg);
                        continue;
                    }
                }

                foreach (string backupTimeFolderName in backupTimeFolderNames)
                {
                    // Unlike the per-object listing, a failure to list files here is not caught
                    // and ends the whole call.
                    string[] snapinfoFilePath = System.IO.Directory.GetFiles(backupTimeFolderName, "*.snapinfo");
                    if (snapinfoFilePath != null && snapinfoFilePath.Length > 0)
                    {
                        string fileName = snapinfoFilePath[0];

                        // Deserialize the backup metadata
                        SmMetadata metadata = SnapMgrHelper.SmSerializer.DeSerialize<SmMetadata>(fileName);

                        if (metadata != null)
                        {
                            SmBackup backup = new SmBackup(metadata);
                            backupObjList.Add(backup);
                        }
                    }
                }
            }
            return backupObjList;
        }

        /// <summary>
        /// Deletes backup of an application object
        /// </summary>
        /// <param name="appInstance">appInstance object containing host information</param>
        /// <param name="obj">Application object</param>
        /// <param name="strBackupId">strBackupId object containing backup Id</param>
        public void DeleteBackup(SmAppInstance appInstance, SmObject obj, string strBackupId)
        {
            try
            {
                SmSnapInfoPath snapInfoForBackup = GetSnapInfoforBackup(appInstance, obj, strBackupId);
                if (snapInfoForBackup == null)
                {
                    // context is never assigned in this class, so it is null unless a derived
                    // class sets it.
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: Backup deletion failed.The Snapinfo path is null/empty.", context);
                    return;
                }
                // Removes the whole backup folder, including the record file and any VSS metadata
                // stored next to it.
                Directory.Delete(snapInfoForBackup.SnapInfo, true);
            }
            catch (System.Exception exception)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while deleting backup (based on backupid).", exception, context);
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occured while deleting backup (based on backupid).", context);
            }
        }

        /// <summary>
        /// Deletes backup of an application object
        /// </summary>
        /// <param name="appInstance">appInstance object containing host information</param>
        /// <param name="obj">Application object</param>
        /// <param name="timeStamp">time stamp object containing the time stamp information</param>
        public void DeleteBackup(SmAppInstance appInstance, SmObject obj, DateTime timeStamp)
        {
            try
            {
                SmSnapInfoPath snapInfoForBackup = GetSnapInfoforBackup(appInstance, obj, timeStamp);
                if (snapInfoForBackup == null)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: Backup deletion failed.The Snapinfo path is null/empty.", context);
                    return;
                }
                Directory.Delete(snapInfoForBackup.SnapInfo, true);
            }
            catch (System.Exception exception)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while deleting backup (based on timestamp).", exception, context);
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occured while deleting backup (based on timestamp).", context);
            }
        }

        /// <summary>
        /// Deletes backup of a timestamp.
        /// </summary>
        /// <param name="appInstance">Application instance to which the backup belongs.</param>
        /// <param name="lstObjs">Application objects for which the backup belongs</param>
        /// <param name="timeStamp">Timestamp to be deleted.</param>
        /// <remarks>Not raising exception if this operation fails since there is no significance to user visible  restore related API's, since it is called internal</remarks>        

        public void DeleteBackup(SmAppInstance appInstance, List<SmObject> lstObjs, DateTime timeStamp)
        {
            try
            {
                // Each object is deleted on its own, so one failure does not stop the others. A
                // null list is caught by the outer handler.
                foreach (SmObject obj in lstObjs)
                {
                    try
                    {
                        DeleteBackup(appInstance, obj, timeStamp);
                    }
                    catch (System.Exception exception)
                    {
                        LogManager.LogReport(string.Format("An error occured while deleting backup for [{0}] ", obj.GetDescription()), exception, context);
                    }
                    catch
                    {
                        LogManager.LogReport(string.Format("An unknown error occured while deleting backup for [{0}] ", obj.GetDescription()), context);
                    }
                }
            }
            catch (System.Exception exception)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while deleting backup (based on timestamp).", exception, context);
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occured while deleting backup (based on timestamp).", context);
            }
        }

        /// <summary>
        /// Deletes backup of a backupid.
        /// </summary>
        /// <param name="appInstance">Application instance to which the backup belongs.</param>
        /// <param name="lstObjs">Application objects for which the backup belongs</param>
        /// <param name="strBackupId">Backup id to be deleted.</param>
        /// <remarks>Not raising exception if this operation fails since there is no significance to user visible  restore related API's, since it is called internal</remarks>        
        public void DeleteBackup(SmAppInstance appInstance, List<SmObject> lstObjs, string strBackupId)
        {
            try
            {
                foreach (SmObject obj in lstObjs)
                {
                    try
                    {
                        DeleteBackup(appInstance, obj, strBackupId);
                    }
                    catch (System.Exception exception)
                    {
                        LogManager.LogReport(string.Format("An error occured while deleting backup for [{0}] ", obj.GetDescription()), exception, context);
                    }
                    catch
                    {
                        LogManager.LogReport(string.Format("An unknown error occured while deleting backup for [{0}] ", obj.GetDescription()), context);
                    }
                }
            }
            catch (System.Exception exception)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while deleting backup (based on backup id).", exception, context);
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occured while deleting backup (based on backup id).", context);
            }
        }

        /// <summary>
        /// This is the only way to drop cached metadata. Call it after records change on disk so
        /// GetBackupsWithCacheEnabled reads them again.
        /// </summary>
        public void ClearMetadataCache()
        {
            this.metadataCache.Clear();
        }
    }
}
