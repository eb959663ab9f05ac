/*
 * Fetches backups from repositories, picks which of them a policy's retention rules mark for
 * deletion, and builds, fans out and merges delete and get-backup requests for datasets spread
 * over several hosts. For retention, GetRetentionInfo reads a chunk size, splits the objects, and
 * fetches backups chunk by chunk. It then narrows each object's backups in stages: by dataset id
 * (GetPgSpecificBackups), by retention tag (GetBackupsForRetentionTag), and by age or excess count
 * (QualifyBackupsForRetention, which uses GetRetentionTimeThreshold). ProcessPgBackupDeletion and
 * ProcessGetPgBackupsRequest both resolve the dataset through the protection group manager and
 * walk its host to app type to objects topology, sending one request per host to a server reached
 * by host name and port. Most methods catch their own exceptions, report them through
 * SmExceptionHandler or the log, and return null, an empty result or false rather than throwing,
 * so callers must check what comes back.
 */
using System;
using System.Collections.Generic;
using SnapMgrHelper;
using System.Diagnostics;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Holds only static methods and no fields, so it keeps no state between calls; every input
    /// arrives as a parameter or request object and every outcome leaves as a return value or
    /// through the logging and error-reporting services.
    /// </summary>
    public class RepositoryHelper
    {
        /// <summary>
        /// Read VM get backup chunk from registry
        /// </summary>
        /// <returns>VM Chunk size</returns>
        public static int ReadVMChunkSize()
        {
            // Fallback chunk size, kept when the registry has no value (the read returns the null
            // default) or when reading or converting the value throws.
            int nVmChunkSize = 100;

            try
            {
                LogManager.Log("ReadVMChunkSize-Enter");

                // The value is unboxed straight to int, so a registry value stored as any other
                // type makes the cast throw; the catch below logs that and leaves the fallback of
                // 100 in place.
                object objVmChunkSize = RegistryManager.ReadParametersValue(SMConfigData.SMConfigRegistryKey, SMConfigData.KEY_VM_GET_BACKUP_CHUNK, null);
                if (objVmChunkSize != null)
                {
                    // Any stored int is accepted as is, including zero or a negative number;
                    // SplitIntoChunks rejects those with ArgumentException, which the catch in
                    // GetRetentionInfo reports before returning null.
                    nVmChunkSize = (int)objVmChunkSize;
                }
            }
            catch (Exception ex) 
            {
                LogManager.Log(string.Format("ReadVMChunkSize thrown an exception reason = {0}", ex.Message));
            }
            finally
            {
                // Runs on both the success and the failure path, so the size actually returned is
                // always logged, including when the fallback was used.
                string logMessage = string.Format("VM Chunk Size size for backup retrieval = {0}", nVmChunkSize);
                LogManager.Log(logMessage);
            }
            return nVmChunkSize;
        }

        /// <summary>
        /// Splits a list into multiple list of given chunk size
        /// </summary>
        /// <typeparam name="T">Any object whose list needs to be priovided</typeparam>
        /// <param name="list">List of objects</param>
        /// <param name="chunkSize">Chunk size</param>
        /// <returns>List of array of objects</returns>
        public static List<List<T>> SplitIntoChunks<T>(List<T> list, int chunkSize)
        {
            // A non-positive size is refused here, since the loop below advances by chunkSize; a
            // null list is not checked and would throw NullReferenceException at list.Count.
            if (chunkSize <= 0)
            {
                throw new ArgumentException("chunkSize must be greater than 0.");
            }

            // An empty input list skips the loop and yields an empty outer list, never null.
            List<List<T>> listOfLists = new List<List<T>>();

            for (int i = 0; i < list.Count; i += chunkSize)
            {
                // The last chunk takes whatever is left: for 250 items and size 100, i runs 0,
                // 100, 200 with counts 100, 100 and 50, giving three lists; GetRange builds new
                // lists that share the same item references.
                int count = (list.Count - i) > chunkSize ? chunkSize : (list.Count - i);
                listOfLists.Add(list.GetRange(i, count));
            }
            return listOfLists;
        }

        /// <summary>
        /// Gets the appobjects along with their respective backup and retention information.
        /// </summary>
        /// <param name="request">The get retention info request.</param>
        /// <returns><see cref="SmBackupRetentionInfo"/></returns>
        public static SmBackupRetentionInfo GetRetentionInfo(SmGetRetentionInfoRequest request)
        {
            try
            {
                LogManager.Log("RepositoryHelper::GetRetentionInfo-Enter");
                // A null request returns null before any work is done; the finally block still
                // logs the exit.
                if (null == request)
                {
                    return null;
                }

                SmBackupRetentionInfo backupRetInfo = new SmBackupRetentionInfo();

                // The policy is looked up once by dataset name, id and operation data and reused
                // for every object below; if it is missing, the error is reported with the request
                // context and null is returned.
                SmOperationData policyInfo = PolicyHelper.GetPolicyData(request.strPgName, request.strPgId, request.opData);
                if (null == policyInfo)
                {
                    SmExceptionHandler.ProcessSmError("Error: The policy information retrieved is null.", request.context);
                    return null;
                }

                // Read VM Chunk size from registry
                int nVmChunkSize = RepositoryHelper.ReadVMChunkSize();

                LogManager.LogReport(string.Format("Chunking AppObjects... Array Chunk size = {0}", nVmChunkSize), request.context);

                // Chunk App Objects for get Backup 
                List<List<SmObject>> chunkAppObjectList = RepositoryHelper.SplitIntoChunks<SmObject>(request.lstObjs, nVmChunkSize);
                // SplitIntoChunks never returns null here, so this branch is taken when
                // request.lstObjs is empty; in that case an empty SmBackupRetentionInfo is
                // returned, not null.
                if (null == chunkAppObjectList || chunkAppObjectList.Count == 0)
                {
                    SmExceptionHandler.ProcessSmError("Error: Could not retrieve Chunk App objects for GetBackup processing", request.context);
                    return backupRetInfo;
                }

                // Gathers the backup lists of every chunk, so the per-object lookup further down
                // searches the results of all chunks together.
                SmGetBackupResponse getBackupsResponse = new SmGetBackupResponse();

                LogManager.LogReport(string.Format("Total number of Chunk(s) retrieved is {0}", chunkAppObjectList.Count), request.context);

                // Get NMC Vm (App Objects) Backups
                foreach (List<SmObject> chunkAppObjects in chunkAppObjectList)
                {
                    SmGetBackupRequest smGetBackupsRequest = new SmGetBackupRequest();
                    smGetBackupsRequest.AppInstance = request.appInstance;
                    smGetBackupsRequest.AppObjects = chunkAppObjects;
                    smGetBackupsRequest.Context = request.context;
                    // Each chunk gets a fresh filter whose data carries the dataset id under the
                    // pgidfilter key as a string value.
                    smGetBackupsRequest.Filter = new SmFilter();

                    // smRequestBackup is only a second reference to the same request object, so
                    // setting the filter through it changes smGetBackupsRequest as well.
                    SmGetBackupRequest smRequestBackup = smGetBackupsRequest;
                    smRequestBackup.Filter.Data[SmKeys.pgidfilter, Types._str] = request.strPgId;

                    LogManager.LogReport("Retrieving backups from the repository for Chunks..", request.context);
                    SmGetBackupResponse smGetBackupsResponse = request.repository.GetBackups(smRequestBackup);
                    // A null response for any chunk ends the method at once with the retention
                    // info still empty, because per-object entries are only created after all
                    // chunks have been fetched.
                    if (null == smGetBackupsResponse)
                    {
                        SmExceptionHandler.ProcessSmError("Error: The Repository returned null response for the get backups request.", request.context);
                        return backupRetInfo;
                    }

                    // Keep adding the backups for each chunk to all the backups fetched during the VM backup retrieval
                    getBackupsResponse.BackupList.AddRange(smGetBackupsResponse.BackupList);
                }
                
                LogManager.LogReport("Retrieval of backups from the repository completed.", request.context);

                // Every requested object gets an entry keyed by its Id before any filtering, so
                // objects that drop out at a later stage still appear with only the instance,
                // object, dataset and retention fields set.
                foreach (SmObject smObject in request.lstObjs)
                {
                    SmObjBackupRetentionInfo objBackupRetInfo = new SmObjBackupRetentionInfo();

                    backupRetInfo.hashRetentionInfo[smObject.Id] = objBackupRetInfo;

                    objBackupRetInfo.appInstance = request.appInstance;
                    objBackupRetInfo.smObj = smObject;
                    objBackupRetInfo.strPgId = request.strPgId;
                    objBackupRetInfo.strPgName = request.strPgName;
                    // The same policy data is turned into retention info once per object, so each
                    // entry holds its own result.
                    objBackupRetInfo.retentionInfo = PolicyHelper.GetRetentionInfo(policyInfo);

                    LogManager.LogReport(string.Format("Retrieving backups for [{0}].", smObject.GetDescription()), request.context);

                    //get the vm backups
                    SmBackupList vmBackups = SmGetBackupResponse.GetBackupsforAppObject(smObject, getBackupsResponse.BackupList);
                    // The stages below fill allVmBackups, pgVmBackups, retTagVmBackups and
                    // qualifiedBackups in that order, and the first empty stage moves on to the
                    // next object, leaving the later fields unset.
                    if (null == vmBackups || null == vmBackups.Backups || vmBackups.Backups.Count <= 0)
                    {
                        LogManager.LogReport(string.Format("[{0}] does not have any backups.\n Continuing with the rest of the components.", smObject.GetDescription()), request.context);
                        continue;
                    }
                    else
                    {
                        LogManager.LogReport(string.Format("Retrieval of backups for [{0}] completed successfully.", smObject.GetDescription()), request.context);
                    }
                    objBackupRetInfo.allVmBackups = vmBackups.Backups;

                    LogManager.LogReport(string.Format("Filtering backups based on scope of dataset [{0}].", request.strPgId), request.context);
                    // For an object with 10 backups, of which 6 carry this dataset id and 4 of
                    // those carry the policy's retention tag, pgVmBackups ends with 6 entries,
                    // retTagVmBackups with 4, and only those 4 are weighed for deletion.
                    objBackupRetInfo.pgVmBackups = RepositoryHelper.GetPgSpecificBackups(vmBackups.Backups, request.strPgId);
                    if (null == objBackupRetInfo.pgVmBackups || objBackupRetInfo.pgVmBackups.Count <= 0)
                    {
                        LogManager.LogReport(string.Format("[{0}] does not have any backups in the scope of dataset [{1}].\n Continuing with the rest of the components.", smObject.GetDescription(), request.strPgName), request.context);
                        continue;
                    }
                    else
                    {
                        LogManager.LogReport(string.Format("Filtering of backups based on scope of dataset [{0}] completed successfully.", request.strPgId), request.context);
                    }

                    LogManager.LogReport(string.Format("Filtering backups based on the retention type [{0}].", objBackupRetInfo.retentionInfo.retentionType), request.context);
                    // Only backups whose identification tag maps to the policy's retention type go
                    // on to qualification.
                    objBackupRetInfo.retTagVmBackups = RepositoryHelper.GetBackupsForRetentionTag(objBackupRetInfo.pgVmBackups, objBackupRetInfo.retentionInfo.retentionType);
                    if (null == objBackupRetInfo.retTagVmBackups || objBackupRetInfo.retTagVmBackups.Count <= 0)
                    {
                        LogManager.LogReport(string.Format("[{0}] does not have any backups in the scope of dataset [{1}] with retention type [{2}].\n Continuing with the rest of the components.", smObject.GetDescription(), request.strPgName, objBackupRetInfo.retentionInfo.retentionType.ToString()), request.context);
                        continue;
                    }
                    else
                    {
                        LogManager.LogReport(string.Format("Filtering backups based on the retention type [{0}] completed successfully.", objBackupRetInfo.retentionInfo.retentionType), request.context);
                    }

                    LogManager.LogReport(string.Format("Qualifying the backups for retention.."), request.context);
                    // A null result (raised by an exception inside QualifyBackupsForRetention) is
                    // treated the same as an empty list: the object simply has nothing to delete.
                    objBackupRetInfo.qualifiedBackups = RepositoryHelper.QualifyBackupsForRetention(request.appInstance, smObject, objBackupRetInfo.retTagVmBackups, objBackupRetInfo.retentionInfo, request.context);
                    if (null == objBackupRetInfo.qualifiedBackups || objBackupRetInfo.qualifiedBackups.Count <= 0)
                    {
                        LogManager.LogReport(string.Format("[{0}] does not have any backups in the scope of dataset [{1}] with retention type [{2}] that qualify for deletion.\n Continuing with the rest of the components.", smObject.GetDescription(), request.strPgName, objBackupRetInfo.retentionInfo.retentionType.ToString()), request.context);
                        continue;
                    }
                    else
                    {
                        LogManager.LogReport(string.Format("Qualification of backups for retention completed successfully."), request.context);
                    }
                }
                // Returned even when no object has qualified backups; callers must look at
                // qualifiedBackups per entry to know what to delete.
                return backupRetInfo;
            }
            catch (Exception ex)
            {
                // Any exception, including ArgumentException from a non-positive chunk size, is
                // reported with the request context and yields null, unlike the repository
                // failures above that return an empty object.
                SmExceptionHandler.ProcessSmError("An error occured while retrieving retention information.", ex, request.context);
                return null;
            }
            finally
            {
                LogManager.Log("RepositoryHelper::GetRetentionInfo-Exit");
            }
        }

        /// <summary>
        /// Works like GetRetentionInfo but sends a single unchunked, unfiltered request through the
        /// cache-enabled call, and only fills allVmBackups for each object.
        /// </summary>
        public static SmBackupDelInfo GetDeletionInfo(SmGetDelInfoRequest request)
        {
            try
            {
                LogManager.Log("RepositoryHelper::GetDeletionInfo-Enter");
                if (null == request)
                {
                    return null;
                }

                SmBackupDelInfo backupDelInfo = new SmBackupDelInfo();

                SmGetBackupRequest smGetBackupsRequest = new SmGetBackupRequest();
                smGetBackupsRequest.AppInstance = request.appInstance;
                smGetBackupsRequest.AppObjects = request.lstObjs;
                smGetBackupsRequest.Context = request.context;

                // All objects go in one request, with no dataset filter, so each object's list
                // below holds every backup the repository returns for it.
                SmGetBackupResponse smGetBackupsResponse = request.repository.GetBackupsWithCacheEnabled(smGetBackupsRequest);
                if (null == smGetBackupsResponse)
                {
                    SmExceptionHandler.ProcessSmError("Error: The Repository returned null response for the get backups request.", request.context);
                    return backupDelInfo;
                }

                // Objects without backups still get an entry holding only the app instance and
                // object, with allVmBackups left unset.
                foreach (SmObject smObject in request.lstObjs)
                {
                    SmObjBackupInfo objBackupInfo = new SmObjBackupInfo();

                    backupDelInfo.hashDelInfo[smObject.Id] = objBackupInfo;

                    objBackupInfo.appInstance = request.appInstance;
                    objBackupInfo.smObj = smObject;

                    //get the vm backups
                    SmBackupList vmBackups = SmGetBackupResponse.GetBackupsforAppObject(smObject, smGetBackupsResponse.BackupList);
                    if (null == vmBackups || null == vmBackups.Backups || vmBackups.Backups.Count <= 0)
                    {
                        LogManager.LogReport(string.Format("[{0}] does not have any backups.\n Continuing with the rest of the backups.", smObject.GetDescription()), request.context);
                        continue;
                    }
                    objBackupInfo.allVmBackups = vmBackups.Backups;
                }
                return backupDelInfo;
            }
            catch (System.Exception ex)
            {
                // Unlike the retention path, the error is reported without the request context.
                SmExceptionHandler.ProcessSmError("An error occured while retrieving retention information.", ex);
                return null;
            }
            finally
            {
                LogManager.Log("RepositoryHelper::GetDeletionInfo-Exit");
            }
        }

        /// <summary>
        /// Keeps backups whose pg_id metadata equals strPgId ignoring case, and returns new
        /// SmBackup objects built from their metadata rather than the original instances; null or
        /// empty input gives an empty list, and an exception gives null.
        /// </summary>
        public static List<SmBackup> GetPgSpecificBackups(List<SmBackup> backups,string strPgId)
        {
            try
            {
                LogManager.Log("RepositoryHelper::GetPgSpecificBackups-Enter");
                List<SmBackup> filteredBackups = new List<SmBackup>();

                if (null == backups || backups.Count <= 0)
                {
                    return filteredBackups;
                }

                foreach (SmBackup backup in backups)
                {
                    // For example pg_id "ABC-1" matches strPgId "abc-1"; a null strPgId throws in
                    // ToLower, and the catch below turns that into a null result.
                    if (null != backup.Metadata[SmBackupMetadata.pg_id]
                        && backup.Metadata[SmBackupMetadata.pg_id].Value.ToLower() == strPgId.ToLower())
                    {
                        // A matching backup whose Metadata is not an SmMetadata is skipped, since
                        // a new SmBackup can only be built from that type.
                        SmMetadata metadata = backup.Metadata as SmMetadata;
                        if (null != metadata)
                        {
                            SmBackup filteredBackup = new SmBackup(metadata);
                            filteredBackups.Add(filteredBackup);
                        }
                    }
                }
                return filteredBackups;
            }
            catch (System.Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while filtering backups based on the dataset.", ex);
                return null;
            }
            finally
            {
                LogManager.Log("RepositoryHelper::GetPgSpecificBackups-Exit");
            }
        }

        /// <summary>
        /// Keeps backups whose identification tag, converted by RetentionInfo.GetRetentionType,
        /// equals the requested retention type; untagged backups are skipped, and the results are
        /// new SmBackup objects built from the metadata.
        /// </summary>
        public static List<SmBackup> GetBackupsForRetentionTag(List<SmBackup> backups, SmRetentionType retention)
        {
            try
            {
                LogManager.Log("RepositoryHelper::GetBackupsForRetentionTag-Enter");
                List<SmBackup> filteredBackups = new List<SmBackup>();

                if (null == backups || backups.Count <= 0)
                {
                    return filteredBackups;
                }

                foreach (SmBackup backup in backups)
                {
                    if (null != backup.Metadata[SmBackupOptionsTags._backupIdentificationTag])
                    {
                        SmRetentionType enRetentionType = RetentionInfo.GetRetentionType(backup.Metadata[SmBackupOptionsTags._backupIdentificationTag].Value);
                        if (enRetentionType == retention)
                        {
                            SmMetadata metadata = backup.Metadata as SmMetadata;
                            if (null != metadata)
                            {
                                SmBackup filteredBackup = new SmBackup(metadata);
                                filteredBackups.Add(filteredBackup);
                            }
                        }
                    }
                }
                return filteredBackups;
            }
            catch (System.Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving backups based on retention tag.", ex);
                return null;
            }
            finally
            {
                LogManager.Log("RepositoryHelper::GetBackupsForRetentionTag-Exit");
            }
        }

        /// <summary>
        /// Picks which backups to delete, oldest first, either by age (older than nDays) or by
        /// count (all beyond the newest nSnap); returns an empty list when deletion is off or
        /// nothing qualifies, and null on an exception.
        /// </summary>
        public static List<SmBackup> QualifyBackupsForRetention(SmAppInstance appInstance, SmObject obj, List<SmBackup> backups,RetentionInfo retentionInfo, SmContext context)
        {
            try
            {
                LogManager.Log("RepositoryHelper::QualifyBackupsForRetention-Enter");
                List<SmBackup> qualifiedBackups = new List<SmBackup>();

                if (null == backups || backups.Count <= 0)
                {
                    // An empty input is reported as an error but still returns an empty list
                    // rather than null.
                    SmExceptionHandler.ProcessSmError(string.Format("No backups exist for [{0}]", obj.GetDescription()),context);
                    return qualifiedBackups;
                }

                LogManager.LogReport("The following Backups that will be further filtered for retention:" + Environment.NewLine, context);

                // The sorted dictionary orders backups by BackupTime, oldest first, which both
                // branches below depend on; two backups with the same time keep only the later one
                // in input order, so dictBackups.Count can be lower than backups.Count.
                SortedDictionary<DateTime, SmBackup> dictBackups = new SortedDictionary<DateTime, SmBackup>();
                foreach (SmBackup backup in backups)
                {
                    dictBackups[backup.BackupTime] = backup;
                    // Every input backup is listed in the report, including any that a same-time
                    // entry later replaced in the dictionary.
                    LogManager.LogReport(backup.BackupId, context);
                }

                LogManager.Log(string.Format("No of backups that require qualification: {0}",dictBackups.Count));

                // The delete flag is checked only after the backups are listed, so the report
                // shows the candidates even when nothing will be deleted.
                if (false == retentionInfo.bDelete)
                {
                    LogManager.LogReport("Local retention has not been selected. No deletion need not be performed.", context);
                    return qualifiedBackups;
                }

                // Day-based retention wins when both flags are set; when neither is set, no branch
                // runs and the empty list is returned.
                if (true == retentionInfo.bDInExcessOfDays)
                {
                    LogManager.LogReport("Day based retention", context);
                    LogManager.LogReport(string.Format("Older than Days: {0}", retentionInfo.nDays), context);
                    LogManager.LogReport("Backups qualifying for deletion:", context);

                    LogManager.LogReport("Determining backup retention threshold time.", context);
                    DateTime timeThreshold = GetRetentionTimeThreshold(retentionInfo.nDays);

                    LogManager.LogReport(string.Format("Backup retention threshold time: {0}", timeThreshold), context);
                    LogManager.LogReport(string.Format("Backups older than time [{0}] in the scope of the concerned dataset and specified retention type will be deleted.", timeThreshold), context);

                    foreach (KeyValuePair<DateTime, SmBackup> valuePair in dictBackups)
                    {
                        // The comparison is strict, so a backup taken exactly at the threshold is
                        // kept.
                        if (valuePair.Key < timeThreshold)
                        {
                            qualifiedBackups.Add(valuePair.Value);

                            LogManager.LogReport(valuePair.Value.BackupId, context);
                        }
                    }
                }
                else if (true == retentionInfo.bDInExcessOfSnaps)
                {
                    LogManager.LogReport("Backup count based retention", context);
                    LogManager.LogReport(string.Format("Inexcess of backup count: {0}", retentionInfo.nSnap), context);
                    // With 5 backups and nSnap 5 nothing qualifies; with 7 backups and nSnap 5,
                    // count is 2 and the loop takes the two oldest, then stops.
                    if (dictBackups.Count <= retentionInfo.nSnap)
                    {
                        LogManager.LogReport(string.Format("No of backups available is less than or equal to the retention threshold."), context);
                        LogManager.LogReport(string.Format("No backups will be deleted."), context);
                        return qualifiedBackups;
                    }
                    LogManager.LogReport("Backups qualifying for deletion:", context);

                    // If nSnap were negative, count would exceed the number of entries, the break
                    // would never be reached and every backup would qualify.
                    int count = dictBackups.Count - retentionInfo.nSnap;
                    int counter = 0;
                    foreach (KeyValuePair<DateTime, SmBackup> valuePair in dictBackups)
                    {
                        counter += 1;
                        qualifiedBackups.Add(valuePair.Value);
                        LogManager.LogReport(valuePair.Value.BackupId, context);
                        if (counter == count)
                        {
                            break;
                        }
                    }
                }
                return qualifiedBackups;
            }
            catch (System.Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while determining backups that qualify for retention.", ex);
                // Null here, as against the empty list above, marks a failure; GetRetentionInfo
                // treats both as nothing to delete.
                return null;
            }
            finally
            {
                LogManager.Log("RepositoryHelper::QualifyBackupsForRetention-Exit");
            }
        }

        /// <summary>
        /// Turns a number of days, possibly fractional, into whole hours, minutes and seconds and
        /// subtracts that span from the local current time; sub-second parts are dropped.
        /// </summary>
        public static DateTime GetRetentionTimeThreshold(double days)
        {
            try
            {
                LogManager.Log("RepositoryHelper::GetRetentionTimeThreshold-Enter");
                // Zero days makes the threshold the present moment, so every backup taken before
                // now counts as older than the threshold.
                if (0 == days)
                {
                    return DateTime.Now;
                }

                // Split the fractional days into hours, minutes and seconds.
                int nhours = (int)(days * 24);
                double nhoursfrac = ((days * 24) - nhours);
                int nminutes = (int)(nhoursfrac * 60);
                double nminutesfrac = (nhoursfrac * 60) - nminutes;
                int nseconds = (int)(nminutesfrac * 60);

                TimeSpan ts = new TimeSpan(nhours, nminutes, nseconds);

                // If building the span or subtracting it throws, for example when the span reaches
                // back past DateTime.MinValue, the catch reports it and returns the current time.
                return (DateTime.Now - ts);
            }
            catch (System.Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured retrieving the backup retention threshold time.", ex);
                return DateTime.Now;
            }
            finally
            {
                LogManager.Log("RepositoryHelper::GetRetentionTimeThreshold-Exit");
            }
        }

        /// <summary>
        /// A backup counts as present when an element matches on BackupId and BackupName ignoring
        /// case and on BackupTime exactly; the first match ends the search, and a null id or name
        /// anywhere raises an exception that the catch turns into false.
        /// </summary>
        public static bool IsBackupInList(List<SmBackup> lstBackups, SmBackup backup)
        {
            try
            {
                LogManager.Log(eLogLevel.Verbose,"RepositoryHelper::IsBackupInList(List<SmBackup> lstBackups, SmBackup backup)-Enter");
                if ((null == lstBackups )|| (null == backup))
                {
                    LogManager.Log("BackupInList-(lstBackups == null || backup == null)-False");
                    return false;
                }

                foreach (SmBackup tempBackup in lstBackups)
                {
                    if ((tempBackup.BackupId.ToLower() == backup.BackupId.ToLower()) &&
                        (tempBackup.BackupTime == backup.BackupTime) &&
                        (tempBackup.BackupName.ToLower() == backup.BackupName.ToLower()))
                    {
                        LogManager.Log(eLogLevel.Verbose,"BackupInList-True");
                        return true;
                    }
                }
            
                LogManager.Log("BackupInList-False");
                return false;
            }
            catch (System.Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while determining if the backup is in the list of backups.", ex);
                return false;
            }
            finally
            {
                LogManager.Log(eLogLevel.Verbose,"RepositoryHelper::IsBackupInList(List<SmBackup> lstBackups, SmBackup backup)-Exit");
            }
        }

        /// <summary>
        /// Overload that matches on BackupId alone, ignoring case, and returns the first matching
        /// backup instead of a flag; a null id throws in ToLower, and the catch below turns that
        /// into null.
        /// </summary>
        public static SmBackup IsBackupInList(List<SmBackup> lstBackups, String strBackupId)
        {
            try
            {
                LogManager.Log(eLogLevel.Verbose, string.Format("RepositoryHelper::IsBackupInList(List<SmBackup> lstBackups, string strBackupId)-Enter for backupid {0}", strBackupId));
                if (null == lstBackups)
                {
                    LogManager.Log("NULL backup list");
                    return null;
                }

                foreach (SmBackup tempBackup in lstBackups)
                {
                    if (tempBackup.BackupId.ToLower() == strBackupId.ToLower())
                    {
                        LogManager.Log(eLogLevel.Verbose, "Found backup");
                        return tempBackup;
                    }
                }
                return null;
            }
            catch (System.Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while determining if the backup is in the list of backups.", ex);
                return null;
            }
            finally
            {
                LogManager.Log(eLogLevel.Verbose,"eLogLevel.Verbose,RepositoryHelper::IsBackupInList(List<SmBackup> lstBackups, string strBackupId)-Exit");
            }
        }

        #region DATASET

        /// <summary>
        /// Only the first entry of request.BackupList is used: its first app object names the
        /// dataset, and its backup id and name are sent to every host in the dataset's topology;
        /// the per-host results are merged into one response.
        /// </summary>
        public static SmDeleteBackupsResponse ProcessPgBackupDeletion(SmDeleteBackupsRequest request)
        {
            SmDeleteBackupsResponse response = new SmDeleteBackupsResponse();

            try
            {
                LogManager.Log("RepositoryHelper::ProcessPgBackupDeletion-Enter");
                // The checks short-circuit in order, so the [0] indexes are only reached after the
                // counts are known to be positive; a null BackupList is not tested and ends in the
                // outer catch.
                if ((null == request) || (0 >= request.BackupList.Count) || (null == request.BackupList[0].AppObjectList) || (0 >= request.BackupList[0].AppObjectList.Count)
                    || (null == request.BackupList[0].AppObjectList[0]))
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input for dataset backup deletion request.");
                    return response;
                }

                // The dataset is looked up by the first app object's Id and Name; a missing
                // dataset or topology returns the empty response after reporting the error.
                SmProtectionGroupManager pgMgr = SmProtectionGroupManager.GetProtectionGroupMgr();

                SmGetProtectionGroupInfoRequest getPgRequest = new SmGetProtectionGroupInfoRequest();
                getPgRequest.ProtectionGroupId = request.BackupList[0].AppObjectList[0].Id;
                getPgRequest.ProtectionGroupName = request.BackupList[0].AppObjectList[0].Name;

                SmGetProtectionGroupInfoResponse getPgResponse = pgMgr.GetProtectionGroupInfo(getPgRequest);
                if ((null == getPgResponse) || (null == getPgResponse.ProtectionGroupInfo))
                {
                    SmExceptionHandler.ProcessSmError("An error occured while processing dataset backup deletion request." +
                        "The dataset information retrieved is null.\nPlease check if the dataset exists.");
                    return response;
                }

                SmProtectionGroupTopology pgTopology = ProtectionGroupBackupService.GetProtectionGroupTopology(getPgResponse.ProtectionGroupInfo);
                if (null == pgTopology)
                {
                    SmExceptionHandler.ProcessSmError("Error: The dataset topology information is null/empty.", request.Context);
                    return response;
                }

                List<SmDeleteBackupsResponse> deleteBackupsResponse = new List<SmDeleteBackupsResponse>();
                List<SmDeleteBackupsRequest> deleteBackupsRequests = new List<SmDeleteBackupsRequest>();
                string strBackupId = request.BackupList[0].BackupId;
                string strBackupName = request.BackupList[0].BackupName;
                LogManager.Log("Backup name :" + strBackupName + " backupid " + strBackupId);
                // The topology maps each host to a map of app type to objects; one delete request
                // is built per host, and its AppInstance is set again for each app type, so it
                // ends with the last type's instance while BackupList gathers entries from every
                // type.
                foreach (KeyValuePair<string, Dictionary<string, List<SmObject>>> kvHost in pgTopology.Topology)
                {
                    try
                    {
                        string strHost = kvHost.Key;
                        SmDeleteBackupsRequest smDeleteBackupsRequest = new SmDeleteBackupsRequest();
                        foreach (KeyValuePair<string, List<SmObject>> kvAppObject in kvHost.Value)
                        {
                            string strAppType = kvAppObject.Key;
                            List<SmObject> lstAppObjects = kvAppObject.Value;

                            String clusterName = string.Empty;
                            // The cluster query runs once for each app type of the host, with the
                            // host name as its target.
                            SMWMIClusterWrapper clusterWrapper = new SMWMIClusterWrapper(strHost);
                            List<string> lstClusterNodes = null;

                            LogManager.Log(eLogLevel.Info, "Checking if {0} is a cluster system...", strHost);
                            bool bIsClusterSystem = clusterWrapper.IsClusterSystem(out clusterName, out lstClusterNodes);

                            // When the host name equals the cluster name ignoring case, each VM
                            // gets its own backup entry: 3 VMs on a cluster give 3 entries with
                            // the same id and name, while 3 VMs on another host give 1 entry
                            // listing all 3.
                            if (bIsClusterSystem && clusterName.ToLower() == strHost.ToLower())
                            { //This is the case of a cluster or a cluster node is selected.
                                LogManager.Log(eLogLevel.Info, "Deleting backup for one or more VMs on a cluster. Creating per VM backup delete request...");
                                foreach (SmObject appObject in lstAppObjects)
                                {
                                    SmBackup smBackup = new SmBackup();
                                    smDeleteBackupsRequest.AppInstance = new SmAppInstance(strHost, ConfigManager.GetAppType(lstAppObjects));
                                    LogManager.Log("Appinstance added - " + smDeleteBackupsRequest.AppInstance.GetDescription());

                                    smBackup.AppObjectList = new List<SmObject>();
                                    smBackup.AppObjectList.Add(appObject);
                                    smBackup.BackupId = strBackupId;
                                    smBackup.BackupName = strBackupName;

                                    smDeleteBackupsRequest.BackupList.Add(smBackup);
                                }
                            }
                            else
                            {
                                SmBackup smBackup = new SmBackup();
                                smDeleteBackupsRequest.AppInstance = new SmAppInstance(kvHost.Key, ConfigManager.GetAppType(lstAppObjects));
                                LogManager.Log("Appinstance added : " + smDeleteBackupsRequest.AppInstance.GetDescription());
                                smBackup.AppObjectList = lstAppObjects;
                                smBackup.BackupId = strBackupId;
                                smBackup.BackupName = strBackupName;

                                smDeleteBackupsRequest.BackupList.Add(smBackup);
                            }
                        }
                        deleteBackupsRequests.Add(smDeleteBackupsRequest);
                        
                    }
                    catch (System.Exception ex)
                    {
                        // A failure while building one host's request is logged and that host is
                        // left out; the remaining hosts are still processed.
                        LogManager.LogReport("An error occured while creating backup deletion request.", ex, request.Context);
                    }
                }
                
                LogDeleteRequestsInfo(deleteBackupsRequests);
                
                foreach (SmDeleteBackupsRequest smDeleteBackupsRequest in deleteBackupsRequests)
                {
                    SmDeleteBackupsResponse deleteBackupResponse = new SmDeleteBackupsResponse();
                    try
                    {
                        foreach (SmBackup backup in smDeleteBackupsRequest.BackupList)
                        {
                            string strAppObjList = string.Empty;
                            foreach (SmObject appObj in backup.AppObjectList)
                            {
                                strAppObjList += appObj.Name + ", ";
                            }
                            // Trims the trailing ", " so "vm1, vm2, " becomes "vm1, vm2"; an entry
                            // with no objects would make Remove throw, and the outer per-request
                            // catch records that as a failure.
                            strAppObjList = strAppObjList.Remove(strAppObjList.Length - 2);
                            LogManager.NotifyEvent(request.Id.Id, string.Format("Deleting backup on host {0} for {1}", smDeleteBackupsRequest.AppInstance.Name, strAppObjList));
                        }
                        try
                        {
                            // The server is reached by the instance's host name and the port
                            // PortHelper gives for that host.
                            SnapManagerServer snapServer = new SnapManagerServer(smDeleteBackupsRequest.AppInstance.Name, PortHelper.GetPortHelper().GetPort(smDeleteBackupsRequest.AppInstance.Name));

                            deleteBackupResponse = BackupRepositoryClientFactory.CreateInstance(snapServer).channel.DeleteBackups(smDeleteBackupsRequest);

                            if (null == deleteBackupResponse)
                            {
                                LogManager.LogReport("An error occured while deleting backups.The delete backup response is null.", request.Context);                            
                            }

                            deleteBackupsResponse.Add(deleteBackupResponse);
                        }
                        catch (Exception ex)
                        {
                            String msg = String.Format("DeleteBackups thrown an exception for host name = {0} and exception = {1}", smDeleteBackupsRequest.AppInstance.Name, ex.Message);
                            LogUtility.WriteLog(msg);

                            // Failures of the remote call are logged and recorded as a failed
                            // response for that host, so they make the overall result fail.
                            deleteBackupResponse = new SmDeleteBackupsResponse();
                            deleteBackupResponse.Result._message = msg;
                            deleteBackupResponse.Result._errorCode = -1;
                            deleteBackupsResponse.Add(deleteBackupResponse);
                            continue;
                        }
                       
                    }
                    catch (System.Exception ex)
                    {
                        // Any other failure for this request, such as building the event text, is
                        // logged, sent as an event, and recorded with error code -1 and the
                        // exception message.
                        LogManager.LogReport("An error occured while deleting backups.", ex, request.Context);
                        LogManager.NotifyEvent(request.Id.Id,"An error occurred while deleting backups. Error: " + ex.Message);
                        deleteBackupResponse.Result._message = ex.Message;
                        deleteBackupResponse.Result._errorCode = -1;
                        deleteBackupsResponse.Add(deleteBackupResponse);
                    }
                }

                // Merging starts from a zero result; each failed host overwrites the error code,
                // so the last failure's code wins, and appends its message and a newline, so
                // failures "A" then "B" add "A", newline, "B", newline.
                response.Result = new SMResult(0);
                foreach( SmDeleteBackupsResponse perHostdelResponse in deleteBackupsResponse)
                {
                    LogManager.Log("Consolidating Backup delete errors.");
                    if (perHostdelResponse.Result.Failed())
                    {
                        LogManager.Log("A vm failed to get delete.");
                        response.Result._errorCode = perHostdelResponse.Result._errorCode;
                        response.Result._message = (response.Result._message+ perHostdelResponse.Result._message + Environment.NewLine);
                    }
                }
                // A failure in any host is reported with the request context, and the merged
                // response is still returned to the caller.
                if (response.Result.Failed())
                {
                    LogManager.Log("Throwing Consolidating Backup delete errors.");
                    SmExceptionHandler.ProcessSmError("An error occurred while deleting dataset backups: " + response.Result._message, request.Context);
                }

                return response;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occurred while deleting dataset backups.", ex, request.Context);
                return response;
            }
            finally
            {
                LogManager.Log("RepositoryHelper::ProcessPgBackupDeletion-Exit");
            }
        }

        /// <summary>
        /// Builds one string holding each request's description on its own line and logs it in a
        /// single entry; an empty list logs only the prefix.
        /// </summary>
        public static void LogDeleteRequestsInfo(List<SmDeleteBackupsRequest> delrequests)
        {
            string loglist = "";
            foreach (SmDeleteBackupsRequest smrequest in delrequests)
            {
                loglist = loglist + smrequest.GetDescription() + Environment.NewLine;
            }
            LogManager.Log("List of items in backup request " + loglist);
        }

        /// <summary>
        /// Adds each distinct VM found among the app instance's backups to resourceList; only
        /// request.AppInstance is read, and a null backup list leaves the list unchanged.
        /// </summary>
        public static void PopulateVMResourceFromDatasetsBackups(SmSnapInfoManager manager, System.Collections.Generic.List<SmObject> resourceList, SmGetVMResourcesBackupsRequest request)
        {
            LogManager.Log("PopulateVMResourceFromDatasetsBackups::GetBackups-Enter");
            List<SmBackup> backups = manager.GetBackups(request.AppInstance);
            if (null != backups)
            {
                foreach (SmBackup backup in backups)
                {
                    RepositoryHelper.PopulateVMResourceFromBackup(resourceList, backup);
                }
            }
        }

        /// <summary>
        /// This methoed deletes all the backups
        /// </summary>
        /// <param name="manager">Snap Manager Infor Manager</param>
        /// <param name="request">Delete HOSt Backup Repository</param>
        public static void DeleteHostsBackups(SmSnapInfoManager manager, SmDeleteHostBackupRequest request)
        {
            // Deletes every backup the manager holds for the app instance with a single server
            // call; the result is reported through log and events, and nothing is returned or
            // rethrown.
            LogManager.Log("RepositoryHelper::DeleteHostsBackups-Enter");
            List<SmBackup> backups = manager.GetBackups(request.AppInstance);
            if (null != backups && backups.Count > 0)
            {
                SmDeleteBackupsRequest smDeleteBackupsRequest = new SmDeleteBackupsRequest();
                smDeleteBackupsRequest.AppInstance = request.AppInstance;
                smDeleteBackupsRequest.Id = request.Id;
                SmDeleteBackupsResponse deleteBackupsResponse = null;

                try
                {
                    // Prepare backups for deletion
                    foreach (SmBackup backup in backups)
                    {
                        LogManager.Log(string.Format("Adding backup in delete list for backup name '{0}' ", backup.BackupName));
                        LogManager.NotifyEvent(request.Id.Id, string.Format("Deleting backup {0} ", backup.BackupName) ,request.Context);

                        List<SmObject> lstObjects = new List<SmObject>();
                        lstObjects.Add(backup.AppObject);

                        // Each entry carries only the backup's name, id and its single app object;
                        // other fields of the stored backup are not copied into the request.
                        SmBackup backupToBeDeleted = new SmBackup();
                        backupToBeDeleted.AppObjectList = lstObjects;


                        backupToBeDeleted.BackupName = backup.BackupName;
                        backupToBeDeleted.BackupId = backup.BackupId;

                        smDeleteBackupsRequest.BackupList.Add(backupToBeDeleted);

                    }

                    // The delete goes to the server for the instance's host and the port
                    // PortHelper gives for that host.
                    SnapManagerServer snapServer = new SnapManagerServer(request.AppInstance.Name, PortHelper.GetPortHelper().GetPort(request.AppInstance.Name));

                    //Fire a single server request delete call.
                    deleteBackupsResponse = BackupRepositoryClientFactory.CreateInstance(snapServer).channel.DeleteBackups(smDeleteBackupsRequest);

                    LogManager.LogReport(string.Format("Backup deletion results {0}",deleteBackupsResponse.GetDescription()), request.Context);
                    LogManager.Log(string.Format("RepositoryHelper::Deleting backup for backup name '{0}' completed", smDeleteBackupsRequest.GetDescription()));
                }
                catch (Exception ex)
                {
                    // Any error while building the request or calling the server is turned into an
                    // SmFault and sent as an error event with its message instead of being
                    // rethrown.
                    SmFault smFault = SmExceptionHandler.ProcessError(ex);
                    LogManager.Log(string.Format("RepositoryHelper::Deleting backup for backup name '{0}' retuned a failure {1}", smDeleteBackupsRequest.GetDescription(), smFault.Message));
                    LogManager.NotifyEvent(request.Id.Id, string.Format("Deleting backup {0} returned an error : {1}", smDeleteBackupsRequest.GetDescription(), smFault.Message), request.Context, SmStatus.eError);
                }
            }
            else
            {
                LogManager.NotifyEvent(request.Id.Id, "There are no backups available to delete", request.Context);
            }
        }

        /// <summary>
        /// Function to populatre VM resource frm backup object
        /// </summary>
        /// <param name="list">List of VMs objects to be populated</param>
        /// <param name="backup">The backup object</param>
        public static void PopulateVMResourceFromBackup(List<SmObject> list, SmBackup backup)
        {
            // Adds the backup's VM to the list unless an entry already matches it on name, id and
            // host (the backup's app instance name), all ignoring case; a null list or backup
            // leaves the list untouched.
            if ((null == list) || (null == backup))
            {
                return;
            }

            bool bExists = false;

            LogManager.Log(eLogLevel.Verbose,"Considering object {0} from host {1} for addition to the list", backup.AppObject.Id, backup.AppInstance.Name.ToLower());

            // check if an object is available it does not add it to the list
            foreach (SmObject smObj in list)
            {
                // For example, an entry for vm1 on "HostA" matches a backup of vm1 from "hosta",
                // while a backup of vm1 from "hostB" is added as a new entry.
                if ((smObj.Name.ToLower() == backup.AppObject.Name.ToLower()) &&
                    (smObj.Id.ToLower() == backup.AppObject.Id.ToLower()) &&
                    (smObj.Host.ToLower() == backup.AppInstance.Name.ToLower()) 
                    )
                {
                    bExists = true;
                    break;
                }
            }

            //add the VM as the input host
            if (false == bExists)
            {
                // A clone is stored with Host set to the instance name, so the list never holds
                // the backup's own object.
                SmObject addObj = (SmObject)backup.AppObject.Clone();
                addObj.Host = backup.AppInstance.Name;
                list.Add(addObj);
                LogManager.Log("Adding VM to the resource list - " + addObj.Id);
            }
        }

        /// <summary>
        /// Resolves the dataset named by the first app object, builds one get-backup request per
        /// host and app type from its topology, sends each to its host, and merges the answers into
        /// a dataset-level response.
        /// </summary>
        public static SmGetBackupResponse ProcessGetPgBackupsRequest(SmGetBackupRequest request)
        {
            SmGetBackupResponse response = new SmGetBackupResponse();

            try
            {
                LogManager.Log("RepositoryHelper::ProcessGetPgBackupsRequest-Enter");
                if ((null == request) || (null == request.AppObjects) || (0 >= request.AppObjects.Count) || (null == request.AppObjects[0]))
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input for get dataset backups request.");
                    return response;
                }

                SmProtectionGroupManager pgMgr = SmProtectionGroupManager.GetProtectionGroupMgr();

                SmGetProtectionGroupInfoRequest getPgRequest = new SmGetProtectionGroupInfoRequest();
                getPgRequest.ProtectionGroupId = request.AppObjects[0].Id;
                getPgRequest.ProtectionGroupName = request.AppObjects[0].Name;

                SmGetProtectionGroupInfoResponse getPgResponse = pgMgr.GetProtectionGroupInfo(getPgRequest);
                if ((null == getPgResponse) || (null == getPgResponse.ProtectionGroupInfo))
                {
                    SmExceptionHandler.ProcessSmError("An error occured while processing get dataset backups request." +
                        "The dataset information retrieved is null.\nPlease check if the dataset exists.");
                    return response;
                }

                SmProtectionGroupTopology pgTopology = ProtectionGroupBackupService.GetProtectionGroupTopology(getPgResponse.ProtectionGroupInfo);
                if (null == pgTopology)
                {
                    SmExceptionHandler.ProcessSmError("Error: The dataset topology information is null/empty.", request.Context);
                    return response;
                }

                List<SmGetBackupRequest> lstBackupRequests = new List<SmGetBackupRequest>();
                List<SmGetBackupResponse> lstBackupResponses = new List<SmGetBackupResponse>();
                foreach (KeyValuePair<string, Dictionary<string, List<SmObject>>> kvHost in pgTopology.Topology)
                {
                    try
                    {
                        string strHost = kvHost.Key;
                        foreach (KeyValuePair<string, List<SmObject>> kvAppObject in kvHost.Value)
                        {
                            string strAppType = kvAppObject.Key;
                            List<SmObject> lstAppObjects = kvAppObject.Value;
                            // GetBackupRequestList gives at most one request; an empty list, from
                            // no objects or an error inside it, is logged and skipped.
                            List<SmGetBackupRequest> lstRequests = GetBackupRequestList(request, lstAppObjects, strHost);
                            if ((null == lstRequests) || (0 >= lstRequests.Count))
                            {
                                LogManager.LogReport(string.Format("There are no backup requests for type: {0}", kvAppObject.Key), request.Context);
                                continue;
                            }
                            lstBackupRequests.AddRange(lstRequests);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        LogManager.LogReport("An error occured while creating get backup requests.", ex, request.Context);
                    }
                }

                // Each host is asked on its own; a null answer or an exception skips only that
                // host, so the merged result may cover fewer hosts than the topology.
                foreach (SmGetBackupRequest backupRequest in lstBackupRequests)
                {
                    try
                    {
                        SnapManagerServer snapServer = new SnapManagerServer(backupRequest.AppInstance.Name, PortHelper.GetPortHelper().GetPort(backupRequest.AppInstance.Name));

                        SmGetBackupResponse backupResponse = BackupRepositoryClientFactory.CreateInstance(snapServer).channel.GetBackups(backupRequest);
                        if (null == backupResponse)
                        {
                            LogManager.LogReport("An error occured while retrieving backups.The get backups response is null.", request.Context);
                            continue;
                        }

                        lstBackupResponses.Add(backupResponse);
                    }
                    catch (System.Exception ex)
                    {
                        LogManager.LogReport("An error occurred while processing get backups.", ex, request.Context);
                    }
                    catch
                    {
                        LogManager.LogReport("An error occurred while processing get backups.", request.Context);
                    }
                }

                // The result can be null when merging fails, since GetPgBackups returns null from
                // its error path.
                response = GetPgBackups(lstBackupResponses, getPgResponse.ProtectionGroupInfo);

                return response;
            }
            catch (System.Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occurred while processing get backups request.", ex, request.Context);
                return response;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occurred while processing get backups request.", request.Context);
                return response;
            }
            finally
            {
                LogManager.Log("RepositoryHelper::ProcessGetPgBackupsRequest-Exit");
            }
        }

        /// <summary>
        /// Flattens every host response's backup lists into one SmPgBackupInfoList and asks it for
        /// the backups of the given dataset; returns null if anything throws.
        /// </summary>
        private static SmGetBackupResponse GetPgBackups(List<SmGetBackupResponse> responses, SmMgmtGroup pg)
        {
            SmGetBackupResponse pgBackupResponse = null;
            try
            {
                LogManager.Log("RepositoryHelper::GetPgBackups-Enter");
                SmPgBackupInfoList pgBackupInfoList = new SmPgBackupInfoList();
                foreach (SmGetBackupResponse tempResponse in responses)
                {
                    foreach (SmBackupList tempBackupList in tempResponse.BackupList)
                    {
                        pgBackupInfoList.AddBackupList(tempBackupList);
                    }
                }

                pgBackupResponse = pgBackupInfoList.GetPgBackups(pg);

                return pgBackupResponse;
            }
            catch (System.Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving dataset backups.", ex);
                return pgBackupResponse;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while retrieving dataset backups.");
                return pgBackupResponse;
            }
            finally
            {
                LogManager.Log("RepositoryHelper::GetPgBackups-Exit");
            }
        }


        /// <summary>
        /// Builds a single get-backup request for one host and app type; the app type comes from
        /// the objects and the filter's pgidfilter value is the dataset id from the original
        /// request's first app object.
        /// </summary>
        private static List<SmGetBackupRequest> GetBackupRequestList(SmGetBackupRequest pgBackupRequest, List<SmObject> lstObjects, string strHost)
        {
            List<SmGetBackupRequest> lstBackupRequests = new List<SmGetBackupRequest>();
            try
            {
                LogManager.Log("RepositoryHelper::GetBackupRequestList-Enter");
                // Null or empty input returns the empty list, which the caller logs as having no
                // backup requests for that type.
                if ((null == pgBackupRequest) || (null == lstObjects) || (0 >= lstObjects.Count))
                {
                    return lstBackupRequests;
                }

                string strAppType = ConfigManager.GetAppType(lstObjects);
                SmAppInstance appInstance = new SmAppInstance(strHost, strAppType);

                SmGetBackupRequest getBackupRequest = new SmGetBackupRequest();
                getBackupRequest.AppInstance = appInstance;
                getBackupRequest.AppObjects = lstObjects;

                getBackupRequest.Filter = new SmFilter();
                getBackupRequest.Filter.Data[SmKeys.pgidfilter, Types._str] = pgBackupRequest.AppObjects[0].Id;

                lstBackupRequests.Add(getBackupRequest);

                return lstBackupRequests;
            }
            catch (System.Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while creating list of backup requests.", ex);
                return lstBackupRequests;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while creating list of backup requests.");
                return lstBackupRequests;
            }
            finally
            {
                LogManager.Log("RepositoryHelper::GetBackupRequestList-Exit");
            }
        }

        /// <summary>
        /// Returns true only when every name in lstSnaps is found on every volume in lstVolumes;
        /// snapshot names are lowercased before each lookup, and the first missing snapshot or
        /// volume ends the check with false.
        /// </summary>
        public static bool IsSnapAvailable(string strHost, List<string> lstVolumes, List<string> lstSnaps, SmContext context)
        {
            try
            {
                LogManager.Log("RepositoryHelper::IsSnapAvailable-Enter");
                if (string.IsNullOrEmpty(strHost) || (null == lstVolumes) || (0 >= lstVolumes.Count) || (null == lstSnaps) || (0 >= lstSnaps.Count))
                {
                    LogManager.Log("RepositoryHelper::IsSnapAvailable-Error: Invalid input");
                    return false;
                }

                SmDiscoverSnapsRequest request = new SmDiscoverSnapsRequest();
                request.VolumeGuids = lstVolumes;

                // One snapshot discovery call covers all the listed volumes on the host, and the
                // per-volume results are read from its response.
                SnapManagementService service = new SnapManagementService(strHost);

                SmDiscoverSnapsResponse response = service.DiscoverSnapshots(request);

                if (null == response)
                {
                    LogManager.Log("Error: DiscoverSnapshots returned null response");
                    return false;
                }

                // Both the Failed() check and a nonzero error code count as failure.
                if (response.Result.Failed() || (0 != response.Result._errorCode))
                {
                    LogManager.Log("Error: DiscoverSnapshots failed.");
                    return false;
                }

                foreach (string lstVol in lstVolumes)
                {
                    SmHostVolumeSnaps hostVolSnaps = response.GetHostVolumeSnaps(lstVol);

                    if (null == hostVolSnaps || null == hostVolSnaps.Snapshots || null == hostVolSnaps.Snapshots.snaps || hostVolSnaps.Snapshots.snaps.Count <= 0)
                    {
                        LogManager.LogReport(string.Format("Error: No snapshots exist for volume: {0}", lstVol), context);
                        return false;
                    }

                    // For volumes V1 and V2 and snapshots s1 and s2 there are four checks; if V2
                    // lacks s2, that is reported with the context and false is returned.
                    foreach (string lstSnap4Vol in lstSnaps)
                    {
                        bool bIsSnapAvail = hostVolSnaps.IsSnapAvailable(lstSnap4Vol.ToLower());
                        if (false == bIsSnapAvail)
                        {
                            LogManager.LogReport(string.Format("Error: snapshot {0} does not exist for volume: {1}", lstSnap4Vol, lstVol), context);
                            return false;
                        }
                        else
                        {
                            LogManager.Log(string.Format("Snapshot {0} exists for volume: {1}", lstSnap4Vol, lstVol));
                            continue;
                        }
                    }
                    LogManager.Log(string.Format("All the snapshots exist for volume {0}.", lstVol));
                }
                LogManager.Log(string.Format("All snapshots exist for all the specified volumes."));
                return true;
            }
            catch (System.Exception exception)
            {
                LogManager.Log("RepositoryHelper::IsSnapAvailable - An execption was thrown", exception);
                return false;
            }
            catch
            {
                LogManager.Log("RepositoryHelper::IsSnapAvailable - An unknown error occurred.");
                return false;
            }
            finally
            {
                LogManager.Log("RepositoryHelper::IsSnapAvailable-Exit");
            }
        }

        #endregion DATASET

        #region Logging Data Members

        /// <summary>
        /// Logs only entry and exit; the parameter is not read.
        /// </summary>
        public static void LogSmBackupRetentionInfo(SmBackupRetentionInfo delInfo)
        {
            try
            {
                LogManager.Log("RepositoryHelper::LogSmBackupRetentionInfo-Enter");
                return;
            }
            catch (System.Exception exception)
            {
                LogManager.Log("An error occured in RepositoryHelper::LogSmBackupRetentionInfo", exception);
            }
            catch
            {
                LogManager.Log("An unknown error occured in RepositoryHelper::LogSmBackupRetentionInfo");
            }
            finally
            {
                LogManager.Log("RepositoryHelper::LogSmBackupRetentionInfo-Exit");
            }
        }

        /// <summary>
        /// Logs only entry and exit at verbose level; the parameter is not read.
        /// </summary>
        public static void LogSmObjBackupRetentionInfo(SmObjBackupRetentionInfo info)
        {
            try
            {
                LogManager.Log(eLogLevel.Verbose, "RepositoryHelper::LogSmObjBackupRetentionInfo-Enter");
                return;
            }
            catch (System.Exception exception)
            {
                LogManager.Log("An error occured in RepositoryHelper::LogSmObjBackupRetentionInfo", exception);
            }
            catch
            {
                LogManager.Log("An unknown error occured in RepositoryHelper::LogSmObjBackupRetentionInfo");
            }
            finally
            {
                LogManager.Log(eLogLevel.Verbose, "RepositoryHelper::LogSmObjBackupRetentionInfo-Exit");
            }
        }

        public static void LogVolGroupInfo(SmVolumeGroupInfo volGroupInfo)
        {
            try
            {
                LogManager.Log("RepositoryHelper::LogVolGroupInfo-Enter");
                // A null volGroupInfo throws here, and the catch below logs that instead of
                // passing it on.
                LogManager.Log(eLogLevel.Verbose, volGroupInfo.GetDescription());
                return;
            }
            catch (System.Exception exception)
            {
                LogManager.Log("An error occured in RepositoryHelper::LogVolGroupInfo", exception);
            }
            catch
            {
                LogManager.Log("An unknown error occured in RepositoryHelper::LogVolGroupInfo");
            }
            finally
            {
                LogManager.Log("RepositoryHelper::LogVolGroupInfo-Exit");
            }
        }

        /// <summary>
        /// Logs only entry and exit; the parameter is not read.
        /// </summary>
        public static void LogSmBackupDelInfo(SmBackupDelInfo delInfo)
        {
            try
            {
                LogManager.Log("RepositoryHelper::LogSmBackupDelInfo-Enter");
                return;
            }
            catch (System.Exception exception)
            {
                LogManager.Log("An error occured in RepositoryHelper::LogSmBackupDelInfo", exception);
            }
            catch
            {
                LogManager.Log("An unknown error occured in RepositoryHelper::LogSmBackupDelInfo");
            }
            finally
            {
                LogManager.Log("RepositoryHelper::RepositoryHelper-Exit");
            }
        }

        /// <summary>
        /// Logs only entry and exit; the parameter is not read.
        /// </summary>
        public static void LogSmObjBackupInfo(SmObjBackupInfo info)
        {
            try
            {
                LogManager.Log("RepositoryHelper::LogSmObjBackupInfo-Enter");
                return;
            }
            catch (System.Exception exception)
            {
                LogManager.Log("An error occured in RepositoryHelper::LogSmObjBackupInfo", exception);
            }
            catch
            {
                LogManager.Log("An unknown error occured in RepositoryHelper::LogSmObjBackupInfo");
            }
            finally
            {
                LogManager.Log("RepositoryHelper::LogSmObjBackupInfo-Exit");
            }
        }

        #endregion Logging Data Members
    }
}
