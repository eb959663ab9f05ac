using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GaldaLor.SnapManager;
using SnapDrive.Nsf.Interfaces;
using Xunit;
using static SnapManager.Tests.DatasetPolicyTests;

namespace SnapManager.Tests
{
    /// <summary>
    /// Backup, the backup list and restore from their cmdlet lines (PsHost processes, as
    /// DatasetPolicyTests runs them). No licence is stored: a backup or restore ends at the
    /// product's licence check. Backups to list are registered as another node's engine would.
    /// </summary>
    [Collection("service")]
    public class BackupRestoreTests : IDisposable
    {
        private const string NotLicensed = "SnapManager for Hyper-V is not licensed on the host or in the Storage System";
        private const string NotLicensedRestore = "License check failed. SnapManager for Hyper-V should be licensed on the Host or in the Storage System";
        private static readonly string Host = Environment.MachineName;
        private readonly ServiceFixture service;
        private readonly string policyId;

        /// <summary>This host with SnapInfo on the stand-in's LUN E:, dataset bkds of vm1 and its policy.</summary>
        public BackupRestoreTests(ServiceFixture service)
        {
            this.service = service;
            Run("Add-SMHVHost -HostName " + Host);
            Run("Invoke-SMHVConfigureHost -HostName " + Host + @" -SnapInfoDirectoryPath E:\SnapInfo -ReportDirectoryPath C:\SMReports");
            Run("Add-SMHVDataSet -DataSetName bkds -Description d -VMs @{Host='" + Host + "'; Names='vm1'}");
            policyId = Regex.Match(Run("Add-SMHVPolicy -PolicyName bkp -DatasetName bkds -RetentionType Daily"), @"PolicyId +: (\S+)").Groups[1].Value;
        }

        public void Dispose()
        {
            Run("Remove-SMHVDataSet -DataSetName bkds");
            Run("Remove-SMHVHost -HostName " + Host + " -Confirm:$false");
            Directory.Delete("E:/SnapInfo", true);
        }

        /// <summary>The report files the report service lists for one kind of operation, in the host's report share.</summary>
        private string[] Reports(string operation, string folder)
        {
            SmGetReportsRequest request = new SmGetReportsRequest();
            request.Filter[SmKeys._op_type, Types._str] = operation;
            return ReportManagementServiceClientFactory.CreateInstance(service.Server).channel.GetReports(request).ReportInfo.Reports.Select(r => string.Format(@"\\{0}\SMReports\{1}\{2}", Host, folder, r.Report)).ToArray();
        }

        /// <summary>
        /// New-Backup reaches the engine's licence check and is refused with its message; the
        /// cmdlet writes the progress it received, the report is finalised as failed and the
        /// job no longer runs. A dataset that does not exist is refused by the cmdlet.
        /// </summary>
        [Fact]
        public void OnDemandBackupIsRefusedByTheLicenceCheckAndReported()
        {
            string[] before = Reports(SmOpTypes._backup, "Backup");
            string written = Run("New-Backup -Server " + Host + " -Dataset bkds -PolicyId " + policyId + " -BackupName b -Verbose");
            Assert.Contains("VERBOSE: " + Host + ":Validating backup request", written);
            Assert.Contains(NotLicensed, written);
            Assert.Contains("create backup  operation failed", written);

            string report = Assert.Single(Reports(SmOpTypes._backup, "Backup").Except(before));
            Assert.EndsWith("_Failed.txt", report);
            Assert.Contains(NotLicensed, File.ReadAllText(report));
            File.Delete(report);
            Assert.Empty(RunningJobManager.GetRunningJobManager().GetRunningJobsList());

            Assert.Contains("'nods' is not found in the Dataset list", Run("New-Backup -Server " + Host + " -Dataset nods -PolicyId " + policyId));
        }

        /// <summary>
        /// The console's backup wizard (MmcHost), opened on dataset bkds in the Protection view,
        /// runs the backup to the licence check and ends: its status shows the engine's failure,
        /// and the backup's report the licence refusal. A second console, run after the first has
        /// ended, shows its backup's failure as well.
        /// </summary>
        [Fact]
        public void BackupWizardEndsAtTheLicenceCheck()
        {
            string[] before = Reports(SmOpTypes._backup, "Backup");
            string node = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_PROTECTION_NODE_NAME);
            string backup = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_BACKUP_PROTECTION_GROUP);
            for (int console = 0; console < 2; console++)
            {
                ViewsAndEventsTests.Console(node, "Datasets/bkds", backup, null, "Next >", "Next >", "Next >", "Next >", "Finish", "An error occured while creating the hyper-V backup.", "Close Wizard");
            }
            string[] reports = Reports(SmOpTypes._backup, "Backup").Except(before).ToArray();
            Assert.Equal(2, reports.Length);
            foreach (string report in reports)
            {
                Assert.Contains(NotLicensed, File.ReadAllText(report));
                File.Delete(report);
            }
        }

        /// <summary>
        /// Registers a backup of vm1 in dataset bkds through the repository service, as another
        /// node's engine registers what it made, with its snapshot on vm1's LUN.
        /// </summary>
        internal static SmBackup Register(SnapManagerServer server, string name, DateTime time)
        {
            SmBackup backup = Record(name, time, "vm1");
            SmCreateSnapRequest create = new SmCreateSnapRequest();
            create.SnapName = backup.Metadata[SmBackupMetadata.snapname, Types._str];
            create.Resources = new List<SMStorageResource> { new SMStorageResource() };
            create.Resources[0].resourceName = SnapMgrHelper.SMConfigData.GetSnapInfoVolumeGuid(Host);
            create.Resources[0].resourceType = ResourceType.SAN;
            Assert.False(new SnapManagementService(Host).CreateSnapshot(create).Result.Failed());
            Assert.Empty(RegisterBackups(server, backup).FailedVMs);
            return backup;
        }

        private static SmRegisterBackupsResponse RegisterBackups(SnapManagerServer server, params SmBackup[] backups)
        {
            SmRegisterBackupsRequest register = new SmRegisterBackupsRequest();
            register.BackupInfos = backups.Select(b => new SmBackupRegistrationInfo { Backup = b }).ToList();
            return BackupRepositoryClientFactory.CreateInstance(server).channel.RegisterBackups(register);
        }

        /// <summary>A backup record of a VM of the host model in dataset bkds, as the engine writes it.</summary>
        private static SmBackup Record(string name, DateTime time, string vmName, List<HyperVVMInfoDetail> vmList = null)
        {
            HyperVVMInfoDetail vm = new NextGenVMEnumerator(Host).EnumerateVirtualMachinesWithStorageFootprint(false).Single(v => v.szName == vmName);
            SmBackup backup = new SmBackup();
            backup.AppInstance = new SmAppInstance(Host, "smhv");
            backup.AppObject = new SmObject();
            backup.AppObject.Id = vm.szGUID;
            backup.AppObject.Name = vm.szName;
            backup.AppObject.Type = ApplicationTypeConstants.HYPERV_VM;
            backup.BackupId = Guid.NewGuid().ToString();
            backup.BackupName = name;
            backup.BackupTime = time;
            backup.BackupType = BackupTypes._appconsistent;
            backup.InitializeBasicMetadata();
            backup.Metadata[SmBackupMetadata.pg_name, Types._str] = "bkds";
            backup.Metadata[SmBackupMetadata.pg_id, Types._str] = SmProtectionGroupManager.GetProtectionGroupMgr().GetProtectionGroups(new SmGetProtectionGroupsRequest()).ProtectionGroups.Single(g => g.Name == "bkds").Id;
            backup.Metadata[SmhvBackupMetadata.HyperVVMInfo, Types._str] = SnapMgrHelper.SmSerializer.Serialize<HyperVVMInfoDetail>(vm);
            backup.Metadata[SmBackupMetadata.has_compressed_data, Types._bool] = "true";
            backup.Metadata[SmhvBackupMetadata.HyperVVMListInfo, Types._str] = HvBackupHelper.GetVMInfo(new HvVMInfo(vmList ?? new List<HyperVVMInfoDetail> { vm }));
            backup.Metadata[SmBackupMetadata.snapname, Types._str] = "bkds_" + name + "_backup";
            VssBackupInfo vss = new VssBackupInfo();
            vss.BackedUpComponentsList = new List<VssComponentInfo> { new VssComponentInfo() };
            vss.BackedUpComponentsList[0].sFullPath = HyperVVssHelper.GetVSSComponentName(vm.szGUID);
            vss.BackedUpComponentsList[0].sWriterClassId = HyperVVssHelper.strHyperVWriterId;
            vss.BackedUpComponentsList[0].AffectedVolumesList = new List<string> { @"E:\" };
            backup.Metadata[SmBackupMetadata.Vss_Metadata, Types._str] = SnapMgrHelper.SmSerializer.Serialize<VssBackupInfo>(vss);
            backup.Metadata[SmBackupOptionsTags._backupIdentificationTag, Types._str] = "Daily";
            return backup;
        }

        /// <summary>
        /// One backup of vm2 (on F:), vm1 (on E: and the share) and vm3 (on the share and F:), made
        /// with a snapshot on each volume. Deleting it for vm1 alone removes the snapshot on E:,
        /// and keeps the share's, which vm3's backup still holds.
        /// </summary>
        [Fact]
        public void DeletingOneVmsBackupKeepsTheSnapshotAnotherVmStillHolds()
        {
            List<HyperVVMInfoDetail> vms = new NextGenVMEnumerator(Host).EnumerateVirtualMachinesWithStorageFootprint(false).ToList();
            HyperVVMInfoDetail vm1 = vms.Single(v => v.szName == "vm1"), vm2 = vms.Single(v => v.szName == "vm2"), vm3 = vms.Single(v => v.szName == "vm3");
            vm1.vmDiskArray.AddRange(vm3.vmDiskArray.ToList());
            vm3.vmDiskArray.AddRange(vm2.vmDiskArray);
            List<HyperVVMInfoDetail> vmList = new List<HyperVVMInfoDetail> { vm2, vm1, vm3 };
            SmBackup[] backups = new[] { "vm1", "vm2", "vm3" }.Select(n => Record("shared", new DateTime(2026, 12, 5, 2, 0, 0), n, vmList)).ToArray();
            foreach (SmBackup b in backups)
            {
                b.BackupId = backups[0].BackupId;
                b.Metadata[SmBackupMetadata.Id, Types._str] = b.BackupId;
            }
            string snap = backups[0].Metadata[SmBackupMetadata.snapname, Types._str];
            SmCreateSnapRequest create = new SmCreateSnapRequest();
            create.SnapName = snap;
            create.Resources = new[] { @"E:\", @"F:\", @"\\storage1\hvshare" }.Select(r => new SMStorageResource { resourceName = r, resourceType = ResourceType.SAN }).ToList();
            Assert.False(new SnapManagementService(Host).CreateSnapshot(create).Result.Failed());
            Assert.Empty(RegisterBackups(service.Server, backups).FailedVMs);

            Run("Delete-Backup -Server " + Host + " -ResourceName vm1 -backup shared");
            Func<string, bool> on = volume => System.Xml.Linq.XDocument.Parse(Snapshots()).Descendants("Snapshot").Any(s => (string)s.Attribute("volume") == volume && (string)s.Attribute("name") == snap);
            Assert.False(on("hv_vol1"));
            Assert.True(on("hv_cifs"));
            Assert.True(on("hv_vol2"));
            Assert.DoesNotContain("shared", Run("Get-Backup -Server " + Host + " -ResourceName vm1"));
            Assert.Contains("shared", Run("Get-Backup -Server " + Host + " -ResourceName vm3"));
            Run("Delete-Backup -Server " + Host + " -dataset bkds -backup shared");
        }

        internal static string Snapshots()
        {
            return File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("SNAPMANAGER_STUB_DATA"), "StorageState.xml"));
        }

        /// <summary>
        /// With no backup, Get-Backup and Get-VMsFromBackup write nothing and Delete-Backup does
        /// not find it. Registered backups are listed (the latest alone with -LatestBackup 1, both with 2),
        /// their VM is listed, and Delete-Backup removes one with its snapshot.
        /// </summary>
        [Fact]
        public void RegisteredBackupsAreListedAndDeletedWithTheirSnapshots()
        {
            Assert.Equal(string.Empty, Run("Get-Backup -Server " + Host + " -dataset bkds").Trim());
            Assert.Equal(string.Empty, Run("Get-VMsFromBackup -Server " + Host).Trim());
            Assert.Contains("Could not find the specified backup", Run("Delete-Backup -Server " + Host + " -dataset bkds -backup older"));

            string older = Register(service.Server, "older", new DateTime(2026, 12, 1, 2, 0, 0)).Metadata[SmBackupMetadata.snapname, Types._str];
            string newer = Register(service.Server, "newer", new DateTime(2026, 12, 2, 2, 0, 0)).Metadata[SmBackupMetadata.snapname, Types._str];
            Assert.Contains(older, Snapshots());
            string listed = Run("Get-Backup -Server " + Host + " -dataset bkds");
            Assert.Matches("BackupName +: older", listed);
            Assert.Matches("BackupName +: newer", listed);
            string latest = Run("Get-Backup -Server " + Host + " -ResourceName vm1 -LatestBackup 1");
            Assert.Matches("BackupName +: newer", latest);
            Assert.DoesNotContain("older", latest);
            string latestTwo = Run("Get-Backup -Server " + Host + " -ResourceName vm1 -LatestBackup 2");
            Assert.Matches("BackupName +: newer", latestTwo);
            Assert.Matches("BackupName +: older", latestTwo);
            Assert.Contains("vm1", Run("Get-VMsFromBackup -Server " + Host));

            Run("Delete-Backup -Server " + Host + " -dataset bkds -backup older");
            Assert.DoesNotContain("older", Run("Get-Backup -Server " + Host + " -dataset bkds"));
            Assert.DoesNotContain(older, Snapshots());
            Assert.Contains(newer, Snapshots());
            Run("Delete-Backup -Server " + Host + " -dataset bkds -backup newer");
            Assert.DoesNotContain(newer, Snapshots());
        }

        /// <summary>
        /// The restore check of a registered backup answers from the host model (restore here, the
        /// VM's configuration agrees); Restore-Backup is refused by the licence check, its report
        /// finalised as failed, and the backup stays.
        /// </summary>
        [Fact]
        public void RestoreIsRefusedByTheLicenceCheckAfterTheRestoreCheck()
        {
            SmBackup backup = Register(service.Server, "restorable", new DateTime(2026, 12, 3, 2, 0, 0));
            SmSimulateRecoveryRequest check = new SmSimulateRecoveryRequest();
            check.AppInstance = new SmAppInstance(Host, ApplicationTypeConstants.APPLICATION_SMHV);
            check.Backup = backup;
            check.AppObject = backup.AppObject;
            check.Data = new SmOperationData();
            check.Data[OperationDataConstants.START_VM] = new SmKeyValue(OperationDataConstants.START_VM, "true", Types._bool);
            check.Data[OperationDataConstants.VERIFY_VM_CONFIG] = new SmKeyValue(OperationDataConstants.VERIFY_VM_CONFIG, "true", Types._bool);
            SmSimulateRecoveryResponse answer = RecoveryServiceClientFactory.CreateInstance(service.Server).channel.SimulateRecovery(check);
            Assert.Equal(Host, answer.RestoreHost);
            Assert.Empty(answer.ConfigVerificationMsg);

            string[] before = Reports(SmOpTypes._restore, "Restore");
            Assert.Contains("Failed to invoke the restore operation.", Run("Restore-Backup -Server " + Host + " -ResourceName vm1 -BackupName restorable -Verbose"));
            string report = Assert.Single(Reports(SmOpTypes._restore, "Restore").Except(before));
            Assert.EndsWith("_Failed.txt", report);
            Assert.Contains(NotLicensedRestore, File.ReadAllText(report));
            File.Delete(report);
            Assert.Contains("restorable", Run("Get-Backup -Server " + Host + " -ResourceName vm1"));
            Run("Delete-Backup -Server " + Host + " -dataset bkds -backup restorable");
            Assert.DoesNotContain(backup.Metadata[SmBackupMetadata.snapname, Types._str], Snapshots());
        }

        /// <summary>
        /// A registration batch in which one record cannot be stored (its SnapInfo folder is taken
        /// by a file) stores the others and names the VM that failed.
        /// </summary>
        [Fact]
        public void RegistrationNamesTheVmWhoseRecordCannotBeStored()
        {
            SmBackup blocked = Record("blocked", new DateTime(2026, 12, 4, 2, 0, 0), "vm2");
            File.WriteAllText("E:/SnapInfo/" + ApplicationTypeConstants.HYPERV_VM + "__" + blocked.AppObject.Id, string.Empty);
            Assert.Equal("vm2", Assert.Single(RegisterBackups(service.Server, Record("stored", new DateTime(2026, 12, 4, 2, 0, 0), "vm1"), blocked).FailedVMs).Name);
            Assert.Matches("BackupName +: stored", Run("Get-Backup -Server " + Host + " -ResourceName vm1"));
        }
    }
}
