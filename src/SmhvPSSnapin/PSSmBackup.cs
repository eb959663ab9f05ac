/*
 * Holds one backup's details for PowerShell output: its name, id, time, retention type, dataset
 * name, backup type, file list and the objects it backed up. Every property reads and writes its
 * field directly, with no checks. The full constructor stores the two lists it is given by
 * reference, so a caller that later changes those lists changes this object too, and a null list
 * stays null.
 */
using System.Collections.Generic;
using System; 

namespace SmhvPSSnapin
{
    public class PSSmBackup  
    {
        protected string m_strBackupName = String.Empty ;
        protected List<string> m_FilesList = new List<string>() ;
        protected string m_strDatasetName = String.Empty ;
        protected string m_strRetentionType = String.Empty ;
        protected string m_Id = string.Empty;
        /// <summary>
        /// Evaluated when the object is built, so a backup made with the parameterless constructor
        /// reports its own creation time in local time until BackupTime is set.
        /// </summary>
        protected System.DateTime m_time = System.DateTime.Now;
        protected string backupType = String.Empty;
        protected List<PSSmObject> m_ListAppObjects = new List<PSSmObject>();

        public PSSmBackup()
        {
            
        }

        /// <summary>
        /// Some values are stored through their properties and some straight into fields; the
        /// effect is the same, because every setter is a plain assignment.
        /// </summary>
        public PSSmBackup(string strBackupName, 
                                    string strId, 
                                    System.DateTime timeBackup, 
                                    List<PSSmObject> appObjectList,
                                    string retentionType,
                                    string datasetName,
                                    string backupType,
                                    List<string> vhdFiles)
        {
            this.m_strBackupName = strBackupName;
            this.m_Id = strId;
            this.m_time = timeBackup;
            this.BackedupVMs = appObjectList;
            this.RetentionType = retentionType;
            this.DatasetName = datasetName;
            this.BackupType = backupType;
            // The caller's list is kept as is, not copied.
            this.m_FilesList = vhdFiles;
        }

        public string BackupName
        {
            get { return this.m_strBackupName; }
            set { this.m_strBackupName = value; }
        }

        public List<string> FilesList
        {
            get { return this.m_FilesList; }
            set { this.m_FilesList = value; }
        }

        public string RetentionType
        { 
            get { return m_strRetentionType; } 
            set { m_strRetentionType = value; }
        }

        public string DatasetName
        { 
            get { return m_strDatasetName; } 
            set { m_strDatasetName = value; }
        }

        public string BackupId
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public System.DateTime BackupTime
        {
            get { return m_time; }
            set { m_time = value; }
        }


        public string BackupType
        {
            get { return backupType; }
            set { backupType = value; }
        }

        public List<PSSmObject> BackedupVMs
        {
            get { return m_ListAppObjects; }
            set { m_ListAppObjects = value; }
        }
    }
}
