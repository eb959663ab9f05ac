/*
 * Applies a count-based retention to SnapInfo snapshots on one volume: it discovers the volume's
 * snapshots through a SnapManagementService for the local machine, keeps only those whose name
 * carries this host's snapinfo pattern, and deletes the oldest ones beyond the configured
 * retention count. Initialize must run first, since it sets the volume GUID, log context and host
 * name that the other methods read. Execute drives the flow, passing each discovered volume's
 * snapshots to QualifyBackupsForRetention, which filters and sorts them oldest first through
 * FilterBackupsForRetention and picks the surplus for ApplyRetention to delete in one batch.
 * Errors are logged through LogManager rather than passed to Execute's caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapMgrHelper;
using SnapMgrAdaptor;
using SnapDrive.Proxy;
using SnapDrive.Nsf.Interfaces;

namespace GaldaLor.SnapManager
{
    public class SnapInfoRetentionHandler
    {
        /// <summary>
        /// Log context handed to every LogManager.LogReport call; it is set by Initialize.
        /// </summary>
        public SmContext context;

        /// <summary>
        /// GUID of the volume whose snapshots are discovered; Execute sends it as the only entry of
        /// the discovery request.
        /// </summary>
        public string SnapInfoVolume = string.Empty;

        /// <summary>
        /// Host name used for two things: lowercased, it builds the snapshot name pattern, and it
        /// keys the retention count read from SMConfigData.
        /// </summary>
        public string HostName = string.Empty;


        /// <summary>
        /// Does no setup, so Initialize has to be called before Execute.
        /// </summary>
        public SnapInfoRetentionHandler()
        {
        }

        /// <summary>
        /// Only stores the values; no validation or discovery happens here.
        /// </summary>
        public void Initialize(SmContext context, string volumeGUID, string hostName)
        {
            this.SnapInfoVolume = volumeGUID;
            this.context = context;
            HostName = hostName;
        }

        /// <summary>
        /// Executes the snapinfo backup retention
        /// </summary>
        public void Execute()
        {
            try
            {
                LogManager.Log("SnapInfoRetentionHandler::Execute-Enter");

                List<string> volumeGUIDs = new List<string>();
                volumeGUIDs.Add(this.SnapInfoVolume);
                SmDiscoverSnapsRequest request = new SmDiscoverSnapsRequest { VolumeGuids = volumeGUIDs };
                
                SnapManagementService snapManagementService = new SnapManagementService(Environment.MachineName);
                SmDiscoverSnapsResponse response = new SmDiscoverSnapsResponse();

                LogManager.LogReport("Enumerating Snapinfoshots for applying retention", context);

                // Discovery covers just the one volume GUID, but the response is still a
                // collection of per-volume snapshot sets.
                response = snapManagementService.DiscoverSnapshots(request);
                
                LogManager.Log("SnapInfoRetentionHandler::Execute- calling DiscoverSnapshots returned");

                // With nothing discovered there is nothing to retain, so the method exits before
                // any filtering or deletion.
                if (response == null || response.Snapshots == null || response.Snapshots.Count == 0)
                {
                    LogManager.LogReport("SnapInfo retention returned because snapshot enumeration returned empty/nullresults", this.context);
                    return;
                }
               
                SmSnapList snapList;

                // Retention is worked out separately for each returned set, so the retention count
                // applies per entry and not across all entries together.
                foreach (SmHostVolumeSnaps volumeSnaps in response.Snapshots)
                {
                    LogManager.Log("SnapInfoRetentionHandler::Execute- calling QualifyBackupsForRetention called");
                    snapList = QualifyBackupsForRetention(volumeSnaps.Snapshots);
                    LogManager.Log("SnapInfoRetentionHandler::Execute- calling QualifyBackupsForRetention returned");
                    // QualifyBackupsForRetention gives null when the count is within retention,
                    // and may give an empty list if an error occurred before any snapshot was
                    // chosen; both cases fall to the else branch and nothing is deleted.
                    if (snapList != null && snapList.snaps != null && snapList.snaps.Count > 0)
                    {
                        LogManager.Log("SnapInfoRetentionHandler::Execute- calling QualifyBackupsForRetention returned valid list calling ApplyRetention");

                        ApplyRetention(snapList);
                        LogManager.Log("SnapInfoRetentionHandler::Execute- calling QualifyBackupsForRetention returned valid list calling ApplyRetention returned");
                    }
                    else
                    {
                        LogManager.LogReport("Snapinfo retention returned since there was no backup available for retention", this.context);
                    }
                }
               
            }
            catch (Exception ex)
            {
                // Swallows the failure after logging, so a discovery or qualification error ends
                // this run without reaching the caller.
                LogManager.LogReport(string.Format("SnapInfoRetentionHandler::Execute- returned an error = {0}", ex.Message), this.context);
            }
            catch
            {
                LogManager.LogReport("SnapInfoRetentionHandler::Execute- returned an error", this.context);
            }
            finally
            {
                LogManager.Log("SnapInfoRetentionHandler::Execute-Exit");
            }
        }

        
        /// <summary>
        /// Builds the result in two passes: first it keeps the snapshots whose name contains this
        /// host's pattern, then it groups them by creation time in a sorted list and flattens the
        /// groups so the returned list runs from oldest to newest.
        /// </summary>
        public SmSnapList FilterBackupsForRetention(SmSnapList lstSnaps)
        {
            LogManager.Log("SnapInfoRetentionHandler::FilterBackupsForRetention-Enter");
           
            SmSnapList snaps = new SmSnapList();
          
            try
            {
                SmSnapList snapsVerified = new SmSnapList();

                LogManager.Log(string.Format( "Filtering SnapInfo backup for Retention on host {0}",Environment.MachineName ));              

                // The match is case sensitive on the snapshot side. For host "HV01" the pattern is
                // "smhv_snapinfo_hv01", so a snapshot named with uppercase host letters is not
                // matched. The pattern must not be followed by a host name character, so it does
                // not match "smhv_snapinfo_hv010".
                string snapName = string.Format("smhv_snapinfo_{0}", HostName.ToLower());

                // Each snapshot name is checked with MatchesHostPattern, which also rejects a
                // match that continues into a longer host name.
                foreach (SmSnap s in lstSnaps.snaps)
                {
                    if (MatchesHostPattern(s.Snap, snapName))
                    {
                        snapsVerified.AddSnap(s);
                    }
                }                

                // SortedList keeps its DateTime keys in ascending order, which is what makes the
                // flattened result oldest first; snapshots with an identical creation time share
                // one key and keep their discovery order.
                SortedList<DateTime, List<SmSnap>> snapList = new SortedList<DateTime, List<SmSnap>>();
                List<SmSnap> snapName_List;
                DateTime snapCreationTime;
                bool isSnapAdded;

                foreach (SmSnap snap in snapsVerified.snaps)
                {
                    //Use the snapCreationTime as key  to group same time backup
                    snapName_List = null;
                    snapCreationTime = SMNativeSystemAdaptor.GetDateTime(snap.CreationTime);
                    isSnapAdded = snapList.TryGetValue(snapCreationTime, out snapName_List);
                    // A missing key means this is the first snapshot at that time, so a new group
                    // is created; adding the key directly for a second snapshot would throw on the
                    // duplicate key.
                    if (isSnapAdded && snapName_List != null)
                    {
                        snapName_List.Add(snap);
                    }
                    else
                    {
                        snapName_List = new List<SmSnap>();
                        snapName_List.Add(snap);
                        snapList.Add(snapCreationTime, snapName_List);
                    }

                }//end of foreach


                //Now iterate through grouped list and create a new list to return 
                foreach (KeyValuePair<DateTime, List<SmSnap>> item in snapList)
                {
                    if (item.Value != null)
                    {
                        foreach (SmSnap snap in item.Value)
                        {
                            snaps.AddSnap(snap);
                        }
                    }
                }

                // The names are gathered one per line only for the log; this block does not change
                // the result.
                if (snaps != null && snaps.snaps != null && snaps.snaps.Count > 0)
                {
                    LogManager.Log(string.Format("SmSnapInfoBackupRepository::FilterBackupsForRetention returned a valid list with count = {0}", snaps.snaps.Count));
                    string snapShotNames = string.Empty;

                    foreach (SmSnap snap in snaps.snaps)
                    {
                        snapShotNames = snapShotNames + snap.Snap;
                        snapShotNames = snapShotNames + "\n";
                    }
                    LogManager.Log(string.Format("SmSnapInfoBackupRepository::FilterBackupsForRetention returned list  = {0}", snapShotNames));
                }

            }
            catch (Exception ex)
            {
                // On error the method still returns whatever had been added to the result so far,
                // which may be a partial or empty list.
                LogManager.LogReport(string.Format("An error occurred while processing the FilerBackupsForRetention {0}", ex.Message), this.context);
            }
            finally
            {
                LogManager.Log("SmSnapInfoBackupRepository::FilterBackupsForRetention-Exit");
            }

            return snaps;
        }

        
        /// <summary>
        /// Returns the oldest snapshots that exceed the retention count, or null when the count is
        /// within it. For example, with seven matching snapshots and a retention count of three,
        /// the four oldest are returned and the three newest are kept.
        /// </summary>
        public SmSnapList QualifyBackupsForRetention(SmSnapList lstSnaps)
        {

            LogManager.Log("SmSnapInfoBackupRepository::QualifyBackupsForRetention-Enter");

            SmSnapList snaps = new SmSnapList();
            // Read before the try block, so a failure here is not caught locally and goes up to
            // Execute's handler.
            int snapInfoRetention = SMConfigData.GetSnapInfoSnapRetentionCount(HostName);
            
            try
            {
                LogManager.LogReport(string.Format("Qualifying SnapInfo backup for Retention on host {0} SnapInfo retention count = {1} ", Environment.MachineName, snapInfoRetention), this.context);

                // The filtered list is ordered oldest first, which is why taking from the front
                // selects the snapshots to delete.
                lstSnaps = FilterBackupsForRetention(lstSnaps);

                //Check if the we have enough snapinfo backup
                if (lstSnaps.snaps.Count <= snapInfoRetention)
                {
                    LogManager.LogReport("No of backups available is less than or equal to the retention threshold for snapinfo backups", this.context);
                    LogManager.LogReport("No backups will be deleted for snapinfo backup.", this.context);
                   
                    // Null signals that nothing needs deleting; Execute treats it the same as an
                    // empty list.
                    return null;
                }


                //lstSnaps are sorted by ascending order (oldest first)
                //Calculate number of snaps to be deleted
                int snapsToBeDeleted = lstSnaps.snaps.Count - snapInfoRetention;

                // Counts the snapshots taken so far; the loop stops once it equals the surplus. In
                // the seven-and-three example it breaks after the fourth snapshot.
                int snapsToBeDeletedCount = 0;

                // If the surplus never equals the running count, as happens when the retention
                // count is negative, the loop ends at the end of the list and every snapshot is
                // taken.
                for (int i = 0; i < lstSnaps.snaps.Count; i++)
                {
                    snapsToBeDeletedCount = snapsToBeDeletedCount + 1;
                    snaps.AddSnap(lstSnaps.snaps[i]);

                    if (snapsToBeDeletedCount == snapsToBeDeleted)
                    {
                        break; //time to break out if we got all early snap we need to delete
                    }
                }

                if (snaps != null && snaps.snaps != null && snaps.snaps.Count > 0)
                {
                    LogManager.Log(string.Format("SmSnapInfoBackupRepository::QualifyBackupsForRetention returned a valid list with count = {0}", snaps.snaps.Count));
                    LogManager.LogReport("Backups qualifying for deletion:", this.context);

                    string snapShots = string.Empty;

                    foreach (SmSnap snap in snaps.snaps)
                    {
                        snapShots += snap.Snap;
                        snapShots += "\n";
                    }
                    LogManager.LogReport(snapShots, this.context);
                    LogManager.Log(string.Format("SmSnapInfoBackupRepository::QualifyBackupsForRetention returned list  = {0}", snapShots));

                }

            }
            catch (Exception ex)
            {
                LogManager.LogReport(string.Format("An error occurred while processing the QualifyBackupsForRetention {0}", ex.Message), this.context);
            }
            finally
            {
                LogManager.Log("SmSnapInfoBackupRepository::QualifyBackupsForRetention-Exit");
            }

            return snaps;
        }


        /// <summary>
        /// Turns each snapshot into a delete request, sends them all in one DeleteSnapshot call,
        /// and logs the outcome reported for each response.
        /// </summary>
        public void ApplyRetention(SmSnapList lstSnaps)
        {
            try
            {
                LogManager.Log("SnapInfoRetentionHandler::ApplyRetention-Enter");

                //Delete the snaps with the snapdrive
                if (lstSnaps == null || lstSnaps.snaps == null || lstSnaps.snaps.Count <= 0)
                {
                    LogManager.LogReport("No snapshots need to be deleted", this.context);
                    return;
                }

                LogManager.Log("Creating list of SDSnapshotDeleteRequest  - start ");

                //Create the snapshotdeleterequest list for deleting snapshots
                List<SmDeleteSnapRequest> requests = new List<SmDeleteSnapRequest>();
                
                SmDeleteSnapRequest smdeleteSnapRequest;
                
                foreach (SmSnap snap in lstSnaps.snaps)
                {
                    smdeleteSnapRequest = new SmDeleteSnapRequest(snap);
                    
                    SnapManagementService snapManagementService = new SnapManagementService(Environment.MachineName);                    
                    // The request is adjusted by the helper, passed by reference, using the
                    // snapshot name before it is queued.
                    SmSnapDriveHelper.ModifySmSnapDeleteSnapRequest(ref smdeleteSnapRequest, snap.Snap);
                    LogManager.LogReport(string.Format("Adding SnapInfo snapshot: [{0}] on host {1} in delete  snapshot list", snap.Snap,Environment.MachineName), this.context);
                    requests.Add(smdeleteSnapRequest);
                }
                
                LogManager.Log("Creating list of SDSnapshotDeleteRequest - completed");

                try
                {
                    SnapManagementService _snapDriveManagementService = new SnapManagementService(Environment.MachineName);
                    LogManager.Log("SnapManagementService::DeleteSnapshot-Enter");
                    // One batched call is made for the whole list, so a thrown error affects all
                    // requests together, while per-snapshot failures come back in the responses.
                    List<SmDeleteSnapResponse> deleteResp = _snapDriveManagementService.DeleteSnapshot(requests);
                    LogManager.Log("SnapManagementService::DeleteSnapshot-Completed");

                    //Process the response data back from snapdrive invoker
                    foreach (SmDeleteSnapResponse resp in deleteResp)
                    {
                        // A failed response is logged with its storage system, volume, error code
                        // and message; the loop goes on to the remaining responses.
                        if (resp == null || resp.Result.Failed())
                        {
                            LogManager.LogReport(("An error occurred while deleting snapshots  " + resp.SnapName), this.context);
                            LogManager.Log("Error:  deleting snapshots  failed , Snapshot name :  " + resp.SnapName + "  Storage System " + resp.StorageSystemName + "  Volume  " + resp.StorageVolumeName + "  Error code : " + resp.Result._errorCode + " Error Message  " + resp.Result._message);
                        }
                        else
                        {
                            LogManager.LogReport(string.Format("Deletion of snapshot: [{0}] completed successfully. ", resp.SnapName), this.context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The inner handlers keep a failed batch from skipping the final "Done" report
                    // below.
                    LogManager.LogReport("An error occurred while deleting snapshot. continuing with rest of the snapshots(if any)", ex, this.context);
                }
                catch
                {
                    LogManager.LogReport("An unknown error occurred while deleting snapshot. continuing with rest of the snapshots(if any)", this.context);
                }

                LogManager.LogReport("Processing deletion of backup snapshots-Done", this.context);

            }
            catch (Exception ex)
            {
                LogManager.LogReport(string.Format("An error occurred while applying the snapinfo retention reason {0}", ex.Message), this.context);
            }
            catch
            {
                LogManager.LogReport("Apply retention returned and error.", this.context);
            }
            finally
            {
                LogManager.Log("RetentionPolicyHandler::ApplyRetention-Exit");
            }
        }

        /// <summary>
        /// True when the pattern occurs in the name at a point where it is followed by the end of
        /// the name or by a character that is neither a letter, a digit nor a hyphen. The search is
        /// ordinal, so case must match exactly.
        /// </summary>
        private static bool MatchesHostPattern(string snap, string pattern)
        {
            int idx = snap.IndexOf(pattern, StringComparison.Ordinal);
            while (idx >= 0)
            {
                int end = idx + pattern.Length;
                // For the pattern "smhv_snapinfo_hv01", the name "smhv_snapinfo_hv01_x" matches
                // because of the underscore, while "smhv_snapinfo_hv01-2" does not.
                if (end == snap.Length || !(char.IsLetterOrDigit(snap[end]) || snap[end] == '-'))
                {
                    return true;
                }
                // The search resumes one character after the last hit, so a later valid occurrence
                // can still match even when an earlier one ran into a longer host name.
                idx = snap.IndexOf(pattern, idx + 1, StringComparison.Ordinal);
            }
            return false;
        }

    }
}
