using System.Collections.Generic;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Input of RepositoryHelper.GetDeletionInfo: the objects whose backups are read from the repository.
    /// </summary>
    public class SmGetDelInfoRequest
    {
        public SmAppInstance appInstance;
        public List<SmObject> lstObjs = new List<SmObject>();
        public ISmBackupRepository repository;
        public SmContext context;
    }

    /// <summary>
    /// Input of RepositoryHelper.GetRetentionInfo: the dataset and the policy data of the backup run.
    /// </summary>
    public class SmGetRetentionInfoRequest : SmGetDelInfoRequest
    {
        public bool bCluster;
        public SmOperationData opData;
        public string strPgId = string.Empty;
        public string strPgName = string.Empty;
    }

    /// <summary>
    /// The backups one object has in the repository.
    /// </summary>
    public class SmObjBackupInfo
    {
        public SmAppInstance appInstance;
        public SmObject smObj;
        public List<SmBackup> allVmBackups = new List<SmBackup>();

        public bool HasBackup(string strBackupId)
        {
            return FindBackup(allVmBackups, strBackupId) != null;
        }

        public static SmBackup FindBackup(List<SmBackup> backups, string strBackupId)
        {
            if (backups != null)
            {
                foreach (SmBackup backup in backups)
                {
                    if (backup != null && backup.BackupId == strBackupId)
                    {
                        return backup;
                    }
                }
            }
            return null;
        }
    }

    /// <summary>
    /// One object's backups narrowed step by step: those of the dataset, those with the retention
    /// type, and those the retention settings let go.
    /// </summary>
    public class SmObjBackupRetentionInfo : SmObjBackupInfo
    {
        public string strPgId = string.Empty;
        public string strPgName = string.Empty;
        public RetentionInfo retentionInfo;
        public List<SmBackup> pgVmBackups = new List<SmBackup>();
        public List<SmBackup> retTagVmBackups = new List<SmBackup>();
        public List<SmBackup> qualifiedBackups = new List<SmBackup>();
    }

    /// <summary>
    /// Retention information per object id.
    /// </summary>
    public class SmBackupRetentionInfo
    {
        public Dictionary<string, SmObjBackupRetentionInfo> hashRetentionInfo = new Dictionary<string, SmObjBackupRetentionInfo>();

        public List<SmBackup> GetQualifiedBackups(SmObject obj)
        {
            SmObjBackupRetentionInfo info = GetInfo(obj);
            return (info == null || info.qualifiedBackups == null) ? new List<SmBackup>() : info.qualifiedBackups;
        }

        public List<SmBackup> GetPgBackups(SmObject obj)
        {
            SmObjBackupRetentionInfo info = GetInfo(obj);
            return (info == null || info.pgVmBackups == null) ? new List<SmBackup>() : info.pgVmBackups;
        }

        /// <summary>
        /// The objects of the group for which this backup qualifies for deletion.
        /// </summary>
        public List<SmObject> GetObjectsThatHaveTheBackup(SmVolumeGroupInfo volGroup, SmBackup backup)
        {
            List<SmObject> objects = new List<SmObject>();
            foreach (SmObjVolumeInfo objInfo in volGroup.objInfo)
            {
                if (SmObjBackupInfo.FindBackup(GetQualifiedBackups(objInfo.obj), backup.BackupId) != null)
                {
                    objects.Add(objInfo.obj);
                }
            }
            return objects;
        }

        /// <summary>
        /// The volumes of objInfo whose snapshot of this backup no other object of the group still
        /// keeps: every object on the volume that has the backup must have it qualified for deletion.
        /// </summary>
        public SmVolumes GetVolumesforSnapDeletion(SmBackup backup, SmVolumeGroupInfo volGroup, SmObjVolumeInfo objInfo)
        {
            SmVolumes vols = new SmVolumes();
            foreach (SmVolume vol in objInfo.vols.volumes)
            {
                bool bKept = false;
                foreach (SmObjVolumeInfo other in volGroup.objInfo)
                {
                    SmObjBackupRetentionInfo info = GetInfo(other.obj);
                    if (other.VolumeExists(vol.Volume) && info != null && info.HasBackup(backup.BackupId)
                        && SmObjBackupInfo.FindBackup(info.qualifiedBackups, backup.BackupId) == null)
                    {
                        bKept = true;
                    }
                }
                if (!bKept)
                {
                    vols.volumes.Add(vol);
                }
            }
            return vols;
        }

        private SmObjBackupRetentionInfo GetInfo(SmObject obj)
        {
            SmObjBackupRetentionInfo info = null;
            if (obj != null && obj.Id != null)
            {
                hashRetentionInfo.TryGetValue(obj.Id, out info);
            }
            return info;
        }
    }

    /// <summary>
    /// Backups per object id of the objects whose backups are deleted.
    /// </summary>
    public class SmBackupDelInfo
    {
        public Dictionary<string, SmObjBackupInfo> hashDelInfo = new Dictionary<string, SmObjBackupInfo>();

        /// <summary>
        /// A volume's snapshot of the backup may go when every object of the group on that volume
        /// that has the backup is deleted from it by this request. backupUpdated is the backup as
        /// the repository holds it (with its metadata), or the given one when none is found.
        /// </summary>
        public void GetVolumesforSnapDeletion(SmDeleteBackupsRequest delRequest, SmVolumeGroupInfo volGroup, SmBackup backup, out SmVolumes volQualified, out SmBackup backupUpdated)
        {
            volQualified = new SmVolumes();
            backupUpdated = backup;

            List<SmObject> deleted = new List<SmObject>();
            foreach (SmBackup reqBackup in delRequest.BackupList)
            {
                if (reqBackup.BackupId == backup.BackupId && reqBackup.AppObjectList != null)
                {
                    deleted.AddRange(reqBackup.AppObjectList);
                }
            }

            foreach (SmObjVolumeInfo objInfo in volGroup.objInfo)
            {
                SmObjBackupInfo info;
                if (objInfo.obj != null && hashDelInfo.TryGetValue(objInfo.obj.Id, out info))
                {
                    SmBackup found = SmObjBackupInfo.FindBackup(info.allVmBackups, backup.BackupId);
                    if (found != null && backupUpdated == backup)
                    {
                        backupUpdated = found;
                    }
                }
                if (!SmObject.Exists(deleted, objInfo.obj))
                {
                    continue;
                }
                foreach (SmVolume vol in objInfo.vols.volumes)
                {
                    bool bKept = false;
                    foreach (SmObjVolumeInfo other in volGroup.objInfo)
                    {
                        if (other.VolumeExists(vol.Volume) && !SmObject.Exists(deleted, other.obj)
                            && other.obj != null && hashDelInfo.TryGetValue(other.obj.Id, out info) && info.HasBackup(backup.BackupId))
                        {
                            bKept = true;
                        }
                    }
                    bool bListed = false;
                    foreach (SmVolume v in volQualified.volumes)
                    {
                        bListed = bListed || v.Volume == vol.Volume;
                    }
                    if (!bKept && !bListed)
                    {
                        volQualified.volumes.Add(vol);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Gathers the per-object backup lists of a dataset and gives each backup once.
    /// </summary>
    public class SmPgBackupInfoList
    {
        private List<SmBackup> backups = new List<SmBackup>();

        public void AddBackupList(SmBackupList backupList)
        {
            if (backupList == null || backupList.Backups == null)
            {
                return;
            }
            foreach (SmBackup backup in backupList.Backups)
            {
                SmBackup saved = SmObjBackupInfo.FindBackup(backups, backup.BackupId);
                if (saved == null)
                {
                    saved = backup;
                    backups.Add(saved);
                }
                if (saved.AppObjectList == null)
                {
                    saved.AppObjectList = new List<SmObject>();
                }
                if (backupList.AppObject != null && !SmObject.Exists(saved.AppObjectList, backupList.AppObject))
                {
                    saved.AppObjectList.Add(backupList.AppObject);
                }
            }
        }

        /// <summary>
        /// One backup list for the dataset, holding each backup with all the objects it covers.
        /// </summary>
        public SmGetBackupResponse GetPgBackups(SmMgmtGroup pg)
        {
            SmGetBackupResponse response = new SmGetBackupResponse();
            SmBackupList pgList = new SmBackupList();
            pgList.AppObject = pg;
            pgList.Backups = backups;
            response.BackupList.Add(pgList);
            return response;
        }
    }
}
