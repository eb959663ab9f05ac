/*
 * Supplies the Hyper-V specific data that the retention policy base needs: the VM list, volume
 * groups derived from VMs, and the snapshots of a backup per volume. Initialize stores the VM
 * list, and Execute runs the base retention logic. The two GetVolumeGroupInfo overloads differ
 * only in where the VMs come from: the live policy info, or the VM metadata saved with an existing
 * backup, tagged with a host the caller passes in. Each overridden method sends failures to
 * ProcessSmError, and those that return a value hand back whatever was built before the failure.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace GaldaLor.SnapManager
{
    public class HvRetentionPolicyHandler : RetentionPolicyHandler
    {
        //Stores the Live VMs info (this is the only data needed for the policy - 
        //no need to get into each VM object.
        public List<SmHyperVVM> lstVms = new List<SmHyperVVM>();

        public HvRetentionPolicyHandler()
            : base()
        {
            LogManager.Log("->HvRetentionPolicyHandler::HvRetentionPolicyHandler->");
        }

        /// <summary>
        /// Initializes the handler with the VM list of the policy.
        /// </summary>
        public override void Initialize(SmPolicyInfo info)
        {
            try
            {
                LogManager.Log("HvRetentionPolicyHandler::Initialize-Enter");
                base.Initialize(info);
                //Update the VM List.
                lstVms = info[SmKeys.vm_data] as List<SmHyperVVM>;
            }
            catch (System.Exception ex)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    "An error occured while initializing SnapManager Retention policy handler", ex, context);
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    "An unknown error occured while initializing SnapManager Retention policy handler", context);
            }
            finally
            {
                LogManager.Log("HvRetentionPolicyHandler::Initialize-Exit");
            }
        }

        public override void Execute()
        {
            try
            {
                LogManager.Log("HvRetentionPolicyHandler::Execute-Enter");

                LogManager.Log("Invoking RetentionPolicyHandler::Execute");
                // Invoke the base class method.
                base.Execute();
                LogManager.Log("Invocation of RetentionPolicyHandler::Execute completed.");
            }
            catch (System.Exception ex)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    "An error occured while processing SnapManager retention policy.", ex, context);
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    "An unknown error occured while processing SnapManager retention policy.", context);
            }
            finally
            {
                LogManager.Log("HvRetentionPolicyHandler::Execute-Exit");
            }
        }

        public override List<SmVolumeGroupInfo> GetVolumeGroupInfo()
        {
            List<SmVolumeGroupInfo> groups = null;
            try
            {
                LogManager.Log("HvRetentionPolicyHandler::GetVolumeGroupInfo()-Enter");
                // Get the vm Hyperv list
                List<SmHyperVVM> lstVms = policyInfo[SmKeys.vm_data] as List<SmHyperVVM>;
                // Get the volume groups.
                groups = HvHelper.GetVolumeGroups(lstVms);
                return groups;
            }
            catch (System.Exception ex)
            {
                // If GetVolumeGroups throws, groups is still null, so this path returns null
                // rather than an empty list.
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    "An error occured while evaluating the volume group information.", ex, context);
                return groups;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    "An unknown error occured while evaluating the volume group information.", context);
                return groups;
            }
            finally
            {
                LogManager.Log("HvRetentionPolicyHandler::GetVolumeGroupInfo()-Exit");
            }
        }

        public override List<SmVolumeGroupInfo> GetVolumeGroupInfo(SmBackup backup, string strHost)
        {
            List<SmVolumeGroupInfo> groups = null;
            try
            {
                LogManager.Log("HvRetentionPolicyHandler::GetVolumeGroupInfo(SmBackup backup,string strHost )-Enter");
                // Get the VM Info from the metadata
                LogManager.Log("Retrieving VM List info..");
                // The VMs come from the metadata stored with the backup, not from the current host
                // state.
                HvVMInfo vmInfo = HvBackupHelper.GetVmListInfo(backup);
                LogManager.Log("Retrieval of VM List info-Done");
                // Convert the vm Info to SmHyperVVM type
                List<SmHyperVVM> vms = new List<SmHyperVVM>();
                foreach (HyperVVMInfoDetail vm in vmInfo.vmInfo)
                {
                    //Added the servier name (host name . Not sure how to get host name from metadata)
                    SmHyperVVM hvVM = new SmHyperVVM(strHost, vm);
                    vms.Add(hvVM);
                }
                // Get the volume groups.
                LogManager.Log("Retrieving Volume Groups..");
                groups = HvHelper.GetVolumeGroups(vms);
                LogManager.Log("Retrieval of Volume Groups-Done");
                return groups;
            }
            catch (System.Exception ex)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    "An error occured while evaluating the volume group information from backup metadata information.", ex, context);
                return groups;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    "An unknown error occured while evaluating the volume group information from backup metadata information.", context);
                return groups;
            }
            finally
            {
                LogManager.Log("HvRetentionPolicyHandler::GetVolumeGroupInfo(SmBackup backup,string strHost )-Exit");
            }
        }

        /// <summary>
        /// Gets the snaps corresponding to each volume in the backup
        /// </summary>
        /// <param name="volInfo"></param>
        /// <param name="backup"></param>
        /// <returns></returns>
        public override SmSnapList GetVolSnaps(SmVolumes volInfo, SmBackup backup)
        {
            // The list is created before the try block, so every return path, including the error
            // paths, hands back a non-null list.
            SmSnapList volSnaps = new SmSnapList();
            // Add the backup snap name to all of them
            try
            {
                LogManager.Log("HvRetentionPolicyHandler::GetVolSnaps(SmVolumes volInfo, SmBackup backup)-Enter");
                // A null volume set, null volume list or null backup gives an empty list.
                if (volInfo == null || volInfo.volumes == null || backup == null) return volSnaps;

                bool bCrashConsistent = HvBackupHelper.IsBackupCrashConsistent(backup);

                // The backup has one snapshot name that is paired with every volume. For example,
                // 3 volumes give 3 SmSnap entries with the same name.
                string snapName = BackupHelper.GetBackupSnap(backup);
                foreach (SmVolume vol in volInfo.volumes)
                {
                    SmSnap snap = new SmSnap(snapName, vol);
                    volSnaps.AddSnap(snap);
                }
                return volSnaps;
            }
            catch (System.Exception ex)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    "An error occured while determining the snapshot components of the specified backup.", ex, context);
                return volSnaps;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    "An unknown error occured while determining the snapshot components of the specified backup.", context);
                return volSnaps;
            }
            finally
            {
                LogManager.Log("HvRetentionPolicyHandler::GetVolSnaps(SmVolumes volInfo, SmBackup backup)-Exit");
            }
        }
    }
}
