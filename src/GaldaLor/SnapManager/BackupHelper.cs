/*
 * Static helpers for the backup flow. They read values out of SmOperationData, such as host,
 * retention, timestamp, ids and pg name, and fall back to empty strings, the current time, a new
 * GUID or daily retention when a key is missing or cannot be parsed. They also build snapshot
 * names in the MM-dd-yyyy_HH.mm.ss form and rename each volume's VSS snapshot to a pg-based
 * "_backup" name through SnapManagementService. RenameSnaps returns SnapshotLocators that carry
 * volume GUIDs, and these can be passed to DiscoverSnapshots. Most methods catch every exception
 * and return their fallback instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Xml.Schema;
using System.Security.Cryptography;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Globalization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using SnapDrive.Nsf;
using SnapDrive.Nsf.Interfaces;
using SnapDrive.Proxy;
using System.Management;
using SDServiceProxy;
using SnapshotLocator = SDServiceProxy.SnapshotLocator;
using SDStorageSnapshot = SDServiceProxy.SDStorageSnapshot;
using SnapMgrHelper;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// The class holds no state, and every member is static.
    /// </summary>
    public class BackupHelper
    {
        /// <summary>
        /// Despite its name, this returns the host string rather than a bool. An empty string means
        /// the data is null, the host key is missing or empty, or the lookup threw.
        /// </summary>
        public static string IsHostOnlyBackup(SmOperationData data)
        {
            try
            {
                if (data == null)
                {
                    return string.Empty;
                }

                SmKeyValue kv = data[SmKeys.host];

                // An empty value is handled the same way as a missing key.
                if (kv == null || string.IsNullOrEmpty(kv.Value))
                {
                    return string.Empty;
                }

                return kv.Value;


            }
            catch (System.Exception ex)
            {
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Binds Retention type from smbackup request
        /// </summary>
        public static SmRetentionType GetRetentionType(SmBackupRequest request)
        {
            // Daily is the answer whenever the policy or its retention tag cannot be read.
            SmRetentionType type = SmRetentionType.daily;

            try
            {
                SmPolicyInfo policyInfo = PolicyHelper.GetPolicyData(request);

                if (policyInfo == null)
                {
                    LogManager.Log("Failed to get Policy info from backup request");
                    return type;
                }
                // If the entry is not an SmOperationData, the as cast yields null; indexing null
                // in the overload below then throws, and that overload returns daily.
                SmOperationData policyOptions = policyInfo[SmKeys.policy_data] as SmOperationData;
                return GetRetentionType(policyOptions);

            }
            catch (System.Exception ex)
            {
                return type;
            }
            catch
            {
                return type;
            }           
        }

        /// <summary>
        /// Binds Retention type from SmOperationData
        /// </summary>
        public static SmRetentionType GetRetentionType(SmOperationData data)
        {
            SmRetentionType type = SmRetentionType.daily;

            try
            {
                SmKeyValue kvr = data[SmBackupOptionsTags._backupIdentificationTag];

                if (kvr != null)
                {
                    // The tag is lowercased before mapping, so "Daily" and "DAILY" both reach
                    // RetentionInfo as "daily".
                    type = RetentionInfo.GetRetentionType(kvr.Value.ToLower());
                }
                return type;
            }
            catch (System.Exception ex)
            {
                return type;
            }
            catch
            {
                return type;
            }
        }

        /// <summary>
        /// Converts date time string to SM Snapshot naming supported format
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string Format(String val)
        {
            try
            {
                // The en-US culture makes parsing month-first, whatever the machine's own culture
                // is.
                System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-US");
                DateTime time = System.Convert.ToDateTime(val, provider);
                // The output has no slashes, colons or spaces; for example, a time of 14:05:09
                // becomes "MM-dd-yyyy_14.05.09" with the date filled in.
                return time.ToString("MM-dd-yyyy_HH.mm.ss");
            }
            catch (System.Exception ex)
            {
                // When the string cannot be parsed, the current local time is formatted instead,
                // and the result does not show that parsing failed.
                DateTime time = DateTime.Now;
               return  time.ToString("MM-dd-yyyy_HH.mm.ss");
            }
            catch
            {
                return DateTime.Now.ToString("MM-dd-yyyy_HH.mm.ss");
            }
        }

        /// <summary>
        /// Converts date time to SM Snapshot naming supported format
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static string Format(DateTime time)
        {
            try
            {
                return time.ToString("MM-dd-yyyy_HH.mm.ss");
            }
            catch (System.Exception ex)
            {
                DateTime temp = DateTime.Now;
                return temp.ToString("MM-dd-yyyy_HH.mm.ss");
            }
            catch
            {
                return DateTime.Now.ToString("MM-dd-yyyy_HH.mm.ss");
            }

        }
        /// <summary>
        /// Get primary snapname from smbackup
        /// </summary>
        /// <param name="backup"></param>
        /// <returns></returns>
        public static string GetBackupSnap(SmBackup backup)
        {
            try
            {
                LogManager.Log("BackupHelper::GetBackupSnap-Enter");

                // A null backup or Metadata throws here, and the catch turns that into an empty
                // string.
                return backup.Metadata[SmBackupMetadata.snapname, Types._str];

            }
            catch (System.Exception ex)
            {
                LogManager.Log("An error occured while processing BackupHelper::GetBackupSnap", ex);
                return string.Empty;
            }
            catch
            {
                LogManager.Log("An unknown error occured while processing BackupHelper::GetBackupSnap");
                return string.Empty;
            }
            finally
            {
                LogManager.Log("BackupHelper::GetBackupSnap-Exit");
            }
        }
        /// <summary>
        /// Get Auto recoverable snapname from smbackup
        /// </summary>
        /// <param name="backup"></param>
        /// <returns></returns>
        public static string GetBackupAutoRecSnap(SmBackup backup)
        {
            try
            {
                LogManager.Log("BackupHelper::GetBackupAutoRecSnap-Enter");

                string strname = GetBackupSnap(backup);

                // Names that already end in "_backup" are returned as they are, so the suffix is
                // not added twice. "pg_x" becomes "pg_x_backup", and an empty name stays empty
                // because GetAutoSnap returns empty.
                if (!strname.EndsWith("_backup"))
                    return GetAutoSnap(strname);

                return strname;

            }
            catch (System.Exception ex)
            {
                LogManager.Log("An error occured while processing BackupHelper::GetBackupAutoRecSnap", ex);
                return string.Empty;
            }
            catch
            {
                LogManager.Log("An unknown error occured while processing BackupHelper::GetBackupAutoRecSnap");
                return string.Empty;
            }
            finally
            {
                LogManager.Log("BackupHelper::GetBackupAutoRecSnap-Exit");
            }
        }

        /// <summary>
        /// Get time stamp from smbackup data
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static DateTime GetTimeStamp(SmOperationData data)
        {
            // The time is taken once on entry, so every fallback path returns the moment of the
            // call.
            DateTime dt = DateTime.Now;

            try
            {
                if (data == null)
                {
                    return dt;
                }

                SmKeyValue kv = data[SmBackupMetadata.time_stamp];

                if (kv == null || String.IsNullOrEmpty(kv.Value))
                {
                    return dt;
                }

                System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-US");
                // A value that does not parse throws FormatException, and the catch returns the
                // entry time. Names built from the timestamp then use the current time.
                return System.Convert.ToDateTime(kv.Value, provider);
            }
            catch (System.Exception ex)
            {   
                return dt;
            }
            catch
            {
                return dt;
            }
        }

        /// <summary>
        /// Get backup request id from smbackup data
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GetBackupRequestId(SmOperationData data)
        {
            // A new GUID is made on every call, so two calls on data with no backup_id give
            // different ids.
            string requestId = Guid.NewGuid().ToString();

            try
            {
                if (data == null)
                {
                    return requestId;
                }

                SmKeyValue kv = data[SmKeys.backup_id];

                if (kv == null 
                    || String.IsNullOrEmpty(kv.Value))
                {
                     return requestId;
                }

                return kv.Value;

            }
            catch (System.Exception ex)
            {
                return requestId;
            }
            catch
            {
                return requestId;
            }
        }

        /// <summary>
        /// Gets pg name from SmBackup data
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GetPgName(SmOperationData data)
        {
            // With no pg_name, each call returns a different random GUID, and that GUID appears in
            // the names built by GetBackupId and GetPgSnapName.
            string pgname = Guid.NewGuid().ToString();

            try
            {
                if (data == null)
                {
                    return pgname;
                }

                SmKeyValue kv = data[SmBackupMetadata.pg_name];

                if (kv == null || string.IsNullOrEmpty(kv.Value))
                {
                    return pgname;
                }

                return kv.Value;


            }
            catch (System.Exception ex)
            {
                return pgname;
            }
            catch
            {
                return pgname;
            }
        }

        /// <summary>
        /// Gets pg id from smbackup data
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GetPgId(SmOperationData data)
        {
            // The variable holds the pg_id fallback; as in GetPgName, a missing key gives a fresh
            // GUID on each call.
            string pgname = Guid.NewGuid().ToString();

            try
            {
                if (data == null)
                {
                    return pgname;
                }

                SmKeyValue kv = data[SmBackupMetadata.pg_id];

                if (kv == null || string.IsNullOrEmpty(kv.Value))
                {
                    return pgname;
                }

                return kv.Value;


            }
            catch (System.Exception ex)
            {
                return pgname;
            }
            catch
            {
                return pgname;
            }
        }

        // gets backup name
        public static string GetBackupName(SmOperationData data, string strDefault)
        {
            // strDefault is returned for null data, a missing or empty key, or an error. It may
            // therefore be null if the caller passes null.
            string backupName = strDefault; 

            try
            {
                if (data == null)
                {
                    return backupName;
                }

                SmKeyValue kv = data[SmKeys.backup_name];

                if (kv == null || String.IsNullOrEmpty(kv.Value))
                {
                    return backupName;
                }

                return kv.Value;

            }
            catch (System.Exception ex)
            {
                return backupName;
            }
            catch
            {
                return backupName;
            }
        }

        /// <summary>
        /// Get Backup Id from SMbackup data
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GetBackupId(SmOperationData data)
        {
            string backupId = Guid.NewGuid().ToString();

            try
            {
                if (data == null)
                {
                    return backupId;
                }

                string pgname = GetPgName(data);
                string timestamp = GetTimeStampString(data);

                // The id has the form "{pgname}_{timestamp}", for example
                // "nightly_MM-dd-yyyy_14.05.09". When both keys are missing it becomes a random
                // GUID plus the current time and differs on each call.
                backupId = String.Format("{0}_{1}", pgname, timestamp);

                return backupId;
            }
            catch (System.Exception ex)
            {
                return backupId;
            }
            catch
            {
                return backupId;
            }
        }


        /// <summary>
        /// Get SmRenameSnap requests
        /// </summary>
        /// <param name="vols"></param>
        /// <param name="backupRequest"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static List<SmRenameSnapRequest> GetRenameRequests(SmVolumes vols, 
                                                                  VssBackupInfo vssBackupInfo,
                                                                  SmBackupRequest backupRequest, SmContext context, VssBackupShareMap vssBackupShareMap)
        {
            List<SmRenameSnapRequest> requests = new List<SmRenameSnapRequest>();

            try
            {
                // With no volumes, an empty list is returned and nothing is renamed.
                if (vols == null || vols.volumes == null || vols.volumes.Count <= 0)
                {
                    return requests;
                }

                // Every request shares this target name: the pg snapshot name plus "_backup".
                string newSnapName = GetAutoSnap(GetPgSnapName(backupRequest));
                // This is the VSS snapshot set id with "_backup" appended. It is computed once and
                // used for every non-UNC volume; a UNC volume below uses its own name instead.
                string snapName = GetAutoSnap(GetSnapshot(vssBackupInfo));



                foreach (SmVolume vol in vols.volumes)
                {
                    // A UNC volume gets its snapshot name from the per-volume VSS snapshot list.
                    // Every other volume uses the set-id name.
                    string volSnapName = snapName;
                    if (UNCHelper.PathIsUNC(vol.strVolumeGuid))
                    {
                        // GetSnapshotName returns an empty string when no VSS entry matches, and
                        // the request then carries an empty SnapName.
                        volSnapName = GetSnapshotName(vssBackupInfo, vol, vssBackupShareMap);
                    }

                    SmRenameSnapRequest renameRequest = new SmRenameSnapRequest();

                    // RenameSnaps later copies this GUID onto the returned SnapshotLocator.
                    renameRequest.VolumeGuid = vol.VolumeGuid;
                    renameRequest.NewSnapName = newSnapName;
                    renameRequest.SnapName = volSnapName;
                    renameRequest.VolumeName = vol.strVolume;
                    renameRequest.FilerName = vol.strFiler;
                    
                    // LunPath is filled only for non-UNC volumes, and UNC requests keep its
                    // default value.
                    if (!UNCHelper.PathIsUNC(vol.strVolumeGuid))
                    {
                        renameRequest.LunPath = vol.strLUNPath;

                        LogUtility.WriteLog("renameRequest.LunPath = " + renameRequest.LunPath);
                    }

                    

                    LogManager.LogReport(String.Format("Renaming snapshot {0} to {1}  for volume {2}",
                          renameRequest.SnapName, renameRequest.NewSnapName, renameRequest.VolumeGuid), context);

                    requests.Add(renameRequest);
                }

                return requests;
            }
            catch (System.Exception ex)
            {
                // Because the exception is caught, the caller receives whatever requests were
                // added before the failure.
                SmExceptionHandler.ProcessSmError("An error occured while creating snapshot rename requests.",
                          ex, backupRequest.Context);
                return requests;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while creating snapshot rename requests.",
                           backupRequest.Context);
                return requests;
            }
        }

        //returns the root share name after resolving, for nested shares eg. \\MaShareComputer\a\b\c this function will return \\MaShareComputer\a
        public static string GetResolvedRootShare(string path, VssBackupShareMap vssBackupShareMap)
        {

            LogUtility.WriteLog("GetResolvedRootShare called");

            string unresolvedShareName = string.Empty;
            string resolvedShareName = string.Empty;
            // Splitting "\\srv\share\dir" on backslashes gives "", "", "srv", "share", "dir".
            // Index 2 is the host and index 3 the share, so fewer than four parts means there is
            // no share component.
            string[] splitPath = path.Split('\\');

            //verify the path is in the format of "\\MaShareComputer\a"
            if (splitPath.Count() < 4)
            {
                LogUtility.WriteLog("GetResolvedRootShare called path is not in correct format, continuing");
                return resolvedShareName;
            }

            // The path is rebuilt as "\\srv\share" without deeper folders, which is the form
            // compared with UserShareRoot below.
            unresolvedShareName = "\\\\" + splitPath[2] + "\\" + splitPath[3];

            LogUtility.WriteLog("unresolvedShareName = " + unresolvedShareName);

            if (String.IsNullOrEmpty(unresolvedShareName))
                return string.Empty;

            //vssBackupShareMap might be null
            if (vssBackupShareMap == null)
                return resolvedShareName;

            // The comparison is case-insensitive and the first match wins. With no match, the
            // result stays empty.
            foreach (ShareInfo share in vssBackupShareMap.ShareInfoList)
            {
                LogUtility.WriteLog("share.UserShareRoot = " + share.UserShareRoot);

                if (share.UserShareRoot.ToLower() == unresolvedShareName.ToLower())
                {
                    LogUtility.WriteLog("GetResolvedRootShare found the match");
                    resolvedShareName = share.ResolvedShareRoot;
                    break;
                }

            }

            LogUtility.WriteLog("GetResolvedRootShare returned value = " + resolvedShareName);

            return resolvedShareName; 
        }

        //retrieve the snapshot name for the corresponding vda sent
        public static String GetSnapshotName(VssBackupInfo vssBackupInfo , SmVolume volume , VssBackupShareMap vssBackupShareMap)
        {
            string snapshotName = string.Empty;

            // An empty name is returned when there is no VSS info or no per-volume snapshot list.
            if (vssBackupInfo == null || vssBackupInfo.VolumeSnapshotsList == null)
            {
                return snapshotName; 
            }

            foreach (VssSnapshotInfo volumeSnapshot in vssBackupInfo.VolumeSnapshotsList)
            {
                String vhdVolume = volume.strVolumeGuid;

                //fix the share for the UNC path
                if (UNCHelper.PathIsUNC(vhdVolume))
                {
                    string resolvedRootShare = GetResolvedRootShare(vhdVolume, vssBackupShareMap);

                    // When the error call returns, vhdVolume becomes empty and can match only an
                    // entry whose sVolumePath is empty.
                    if (String.IsNullOrEmpty(resolvedRootShare))
                    {
                        SmExceptionHandler.ProcessSmError("An error occured while retrieving the root share of the VHD Path, root share is returned as empty string, cannot continue for path = " + vhdVolume);
                        LogUtility.WriteLog("ResolvedRootShare returned null or empty string, cannot proceed");
                    }

                    vhdVolume = resolvedRootShare;

                }

                // On a case-insensitive match, the remote snapshot set id becomes this volume's
                // current snapshot name in GetRenameRequests.
                if (volumeSnapshot.sVolumePath.ToLower() == vhdVolume.ToLower())
                {
                    snapshotName = volumeSnapshot.sRemote_snapshot_set_id;

                    break;
                }
            }

            LogUtility.WriteLog("GetSnapshotName returned with value = " + snapshotName);

            return snapshotName; 
        
        }

        /// <summary>
        /// Converts primary snapname to_backup secondary name
        /// </summary>
        /// <param name="strSnap"></param>
        /// <returns></returns>
        public static string GetAutoSnap(String strSnap)
        {
            try
            {
                LogManager.Log("BackupHelper::GetAutoSnap-Enter");

                if (string.IsNullOrEmpty(strSnap))
                {
                    return string.Empty;
                }

                // "abc" becomes "abc_backup". A null or empty input gives an empty string, so a
                // request built from a missing name carries an empty name.
                return strSnap + "_backup";
            }
            catch (System.Exception ex)
            {
                LogManager.Log("An error occured while processing BackupHelper::GetAutoSnap", ex);
                return string.Empty;
            }
            catch
            {
                LogManager.Log("An unknown error occured while processing BackupHelper::GetAutoSnap");
                return string.Empty;
            }
            finally
            {
                LogManager.Log("BackupHelper::GetAutoSnap-Exit");
            }
        }

        /// <summary>
        /// Rename snaps after backup
        /// </summary>
        /// <param name="vols"></param>
        /// <param name="backupRequest"></param>
        /// <returns></returns>
        public static List<SnapshotLocator> RenameSnaps(SmVolumes vols, 
                                                        VssBackupInfo vssBackupInfo,
                                                        SmBackupRequest backupRequest, VssBackupShareMap vssBackupShareMap)
        {
            List<SmRenameSnapRequest> requests = new List<SmRenameSnapRequest>();
            List<SnapshotLocator> snapshotLocatorList = new List<SnapshotLocator>();

            try
            {
                requests = GetRenameRequests(vols, vssBackupInfo, backupRequest, backupRequest.Context, vssBackupShareMap);

                foreach (SmRenameSnapRequest renameRequest in requests)
                {
                    // Each request is sent in its own call with a new service and a one-element
                    // list, so one failed rename does not stop the others.
                    SnapManagementService mgr = new SnapManagementService();
                    List<SmRenameSnapRequest> renames = new List<SmRenameSnapRequest>();

                    renames.Add(renameRequest);

                    List<SmRenameSnapResponse> responses = mgr.RenameSnapshot(renames);

                    // After the error is reported, the foreach below still runs. If responses is
                    // null, it throws and the outer catch makes the method return null.
                    if (responses == null || responses.Count <= 0)
                    {
                        SmExceptionHandler.ProcessSmError("Error: Invalid response for Snapshot rename request.");
                    }

                    foreach (SmRenameSnapResponse response in responses)
                    {
                        if (response.Result.Failed())
                        {
                            SmExceptionHandler.ProcessSmError("An error occured while renaming snapshots after backup operation.",
                                backupRequest.Context);
                        }
                        else
                        {
                            // renames[0] is the request just sent, because the list holds exactly
                            // one entry.
                            LogUtility.WriteLog("Renamed snapshot old name = " + renames[0].SnapName +
                                                " to New Snapshot name " + response.SnapshotLocatorName.SnapshotName);

                            LogUtility.WriteLog("Adding snapshot Locator Name = " + response.SnapshotLocatorName.SnapshotName +
                                                "to SnapshotLocator List ");

                            // Stamping the volume GUID lets each locator name the volume it was
                            // renamed on when it is later passed to DiscoverSnapshots.
                            response.SnapshotLocatorName.volumeGUID = renameRequest.VolumeGuid; 

                            snapshotLocatorList.Add(response.SnapshotLocatorName);
                        }
                    }
                }

                // Only successful renames appear in the list. The catch paths return null instead,
                // so callers get either a list or null.
                return snapshotLocatorList;
            }
            catch (System.Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing snap rename operation.", ex,
                    backupRequest.Context);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while snap rename operation.",
                    backupRequest.Context);
                return null;
            }
        }

        /// <summary>
        /// Get SmBackup supported string representation of time stamp
        /// </summary>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        public static string GetTimeStampString(DateTime timestamp)
        {
            try
            {
                return timestamp.ToString("MM-dd-yyyy_HH.mm.ss");

            }
            catch (System.Exception ex)
            {
                DateTime temp = DateTime.Now;
                return temp.ToString("MM-dd-yyyy_HH.mm.ss");
            }
            catch
            {
                return DateTime.Now.ToString("MM-dd-yyyy_HH.mm.ss");
            }
        }

        /// <summary>
        /// Get buackup time stamp string
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GetTimeStampString(SmOperationData data)
        {
            try
            {
                // This uses GetTimeStamp, so a missing or unparseable time_stamp gives the current
                // time.
                DateTime timestamp = GetTimeStamp(data);
                return timestamp.ToString("MM-dd-yyyy_HH.mm.ss");

            }
            catch (System.Exception ex)
            {
                DateTime temp = DateTime.Now;
                return temp.ToString("MM-dd-yyyy_HH.mm.ss");
            }
            catch
            {
                return DateTime.Now.ToString("MM-dd-yyyy_HH.mm.ss");
            }
        }

        /// <summary>
        /// Create backup snap name
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static string GetPgSnapName(SmBackupRequest request)
        {
            // An empty name is returned when the request, AppInstance or Data is null. Context is
            // read below without a null check.
            if (request == null 
                || request.AppInstance == null 
                || request.Data == null)
                
            {
                return string.Empty;
            }

            SmAppInstance ss = request.AppInstance;

            string strInstanceName = ss.Name;
            string strSnap = String.Empty;

            string strDate = GetTimeStampString(request.Data);
            string strPgName = GetPgName(request.Data);
            // A non-empty value under _redirected_to_owner selects the shared-VM name form.
            string isSharedVM = request.Context[SmKeys._redirected_to_owner, Types._str];

            // If the redirected-to-owner key is present in the request context, then it is indicating that the VM is a shared one.
            // In such case the snapshot name also contains the owner name: {pgname}_{vmname}_{ownername}_{timestamp}
            if (!string.IsNullOrEmpty(isSharedVM))
            {
                LogManager.Log("The request is for a shared VM. Will add owner name in the snapshot name.");
                // The owner part is the local machine name. For example, pg "pg1", instance "vm1"
                // and machine "HOSTA" give "pg1_vm1_HOSTA_MM-dd-yyyy_HH.mm.ss".
                strSnap = String.Format("{0}_{1}_{2}_{3}", strPgName, strInstanceName
                                                       , System.Environment.MachineName, strDate);
            }
            else
            {
                // Same inputs without the owner part: "pg1_vm1_MM-dd-yyyy_HH.mm.ss".
                strSnap = String.Format("{0}_{1}_{2}", strPgName, strInstanceName, strDate);
            }

            return strSnap;
        }

        /// <summary>
        /// Get dependent objects as serialized string
        /// </summary>
        /// <param name="lstObjects"></param>
        /// <returns></returns>
        public static string GetBackupComponentGroup(List<SmObject> lstObjects)
        {
            try
            {
                string serialized = string.Empty;

                if (lstObjects == null)
                {
                    // A null list gives an empty string, while an empty list is still wrapped and
                    // serialized.
                    return serialized;
                }

                SmObjectCollection col = new SmObjectCollection(lstObjects);
                serialized = SnapMgrHelper.SmSerializer.Serialize<SmObjectCollection>(col);

                return serialized;
            }
            catch (System.Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving dependent backup components",
                            ex);
                return string.Empty;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving dependent backup components");
                return string.Empty;
            }
        }

        /// <summary>
        /// Get snapset id
        /// </summary>
        /// <param name="vssBackupInfo"></param>
        /// <returns></returns>
        public static string GetSnapshot(VssBackupInfo vssBackupInfo)
        {
            try
            {
                string snapshotSetId = string.Empty;

                if (vssBackupInfo == null)
                {
                    return snapshotSetId;
                }

                // The set id is returned as stored and may be null; GetAutoSnap turns null into an
                // empty name.
                return vssBackupInfo.sSnapshotSetId;
            }
            catch (System.Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving the backup snapshot name.",
                         ex);
                return string.Empty;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving the backup snapshot name.");
                return string.Empty;
            }
        }

        /// <summary>
        /// Function to discover snapshot based on  SnapLocator
        /// </summary>
        /// <param name="listSnapshotLocator"></param>
        /// <returns></returns>
        public static List<SDStorageSnapshot> DiscoverSnapshots(List<SnapshotLocator> listSnapshotLocator )
        {
            List<SDStorageSnapshot> storageSnapshotList = new List<SDStorageSnapshot>();
            List<SmDiscoverSnapshotsRequest> requests = new List<SmDiscoverSnapshotsRequest>();
            

            try
            {
                LogUtility.WriteLog("BackupHelper: DiscoverSnapshots: - Enter ");
 
                requests = GetDiscoverSnapshotRequests(listSnapshotLocator);


                // GetDiscoverSnapshotRequests returns at most one request, so this loop calls the
                // service at most once.
                foreach (SmDiscoverSnapshotsRequest discoverSnapshotsRequest in requests)
                {
                    
                    SnapManagementService mgr = new SnapManagementService();
                    SmDiscoverSnapshotsResponse response = mgr.DiscoverSnapshotsBySnapshotLocator(discoverSnapshotsRequest);


                    // Null or empty responses are logged and skipped. The method never returns
                    // null, only a list that may be empty.
                    if (response == null)
                    {
                        LogUtility.WriteLog("Error: Invalid response for Snapshot Discovery request.");                        
                        continue;
                    }

                    if (response.Snapshot == null || response.Snapshot.Count <= 0)
                    {
                        LogUtility.WriteLog("An error occured while discovering snapshots after backup operation.");
                        continue;
                    }
                    else
                    {
                        LogUtility.WriteLog( "Discovered count of snapshots = " + response.Snapshot.Count.ToString());                       
                        storageSnapshotList.AddRange(response.Snapshot);
                    }
                               
                }
                   
                return storageSnapshotList;
            }
            catch (System.Exception ex)
            {
                LogUtility.WriteLog("An error occured while processing snapshot discovery operation." + ex.ToString());                 
                return storageSnapshotList;
            }
            catch
            {
                LogUtility.WriteLog( "An unknown error occured while snap rename operation."); 
                return storageSnapshotList;
            }
            finally
            {
                LogUtility.WriteLog("BackupHelper: DiscoverSnapshots: - Exit ");
            }
        }

        
        /// <summary>
        /// Get SmDiscoverSnapshotsRequest requests
        /// </summary>
        /// <param name="listSnapshotLocator">SnapshotLocator</param>
        /// <returns>list of SmDiscoverSnapshotsRequest request</returns>
        public static List<SmDiscoverSnapshotsRequest> GetDiscoverSnapshotRequests( List<SnapshotLocator> listSnapshotLocator)
        {
            List<SmDiscoverSnapshotsRequest> requests = new List<SmDiscoverSnapshotsRequest>();

            try
            {
               LogUtility.WriteLog("BackupHelper: GetDiscoverSnapshotRequests: - Enter ");

                // A null or empty locator list gives no requests, so DiscoverSnapshots returns an
                // empty list without calling the service.
                if (listSnapshotLocator == null || listSnapshotLocator.Count <= 0)
                {
                    return requests;
                }

                SmDiscoverSnapshotsRequest request = new SmDiscoverSnapshotsRequest();
                // All locators go into a single discovery request.
                request.Snapshot.AddRange(listSnapshotLocator);

                LogUtility.WriteLog(String.Format("Return Requests for Discovering snapshot "));
                requests.Add(request);
               
                 return requests;
            }
            catch (System.Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while creating snapshot rename requests." + 
                    ex.ToString());
                return requests;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while creating snapshot rename requests.");
                return requests;
            }
            finally
            {
                LogUtility.WriteLog("BackupHelper: GetDiscoverSnapshotRequests: - Exit");
            }
        }
       
        /// <summary>
        /// Function to get a snapshotlocator object based on SmSnap
        /// </summary>
        /// <param name="ss"></param>
        /// <returns></returns>
        public static SnapshotLocator GetSnapshotLocator(SmSnap ss)
        {
            // The locator is created before the try, so the caught path returns it partly filled.
            // A null ss throws on the first assignment and returns an empty locator.
            SnapshotLocator sl = new SnapshotLocator();

            try
            {
                
                // Only the name, storage system and volume are set; volumeGUID is left at its
                // default, unlike the locators from RenameSnaps.
                sl.SnapshotName = ss.Snap;
                sl.StorageSystemName = ss.StorageSystem;
                sl.StorageVolumeName = ss.Volume;
            }
            catch (System.Exception ex)
            {
                LogUtility.WriteLog("Exception in  " + ex.ToString());
                return sl;
            }
            return sl;
           
        }

    }
}
