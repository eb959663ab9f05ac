using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// represents the basic SM Backup object. The backup may reside on one or more appObjects 
    /// </summary>
    [DataContract]
    [KnownType(typeof(SmMetadata))]
    public class SmBackup:ISmBackup
    {
        /// <summary>
        /// name of this backup instance
        /// </summary>
        [DataMember]
        protected string m_strBackupName    = string.Empty;

        /// <summary>
        /// ID of the this backup instance
        /// </summary>
        [DataMember]
        protected string m_Id               = string.Empty;
        

        /// <summary>
        /// Type of backup based on consistency Crash-Consistent, File-System Consistent or Application-Consistent
        /// </summary>
        [DataMember]
        protected string m_BackupType = string.Empty;

        /// <summary>
        /// timestamp of the backup instance
        /// </summary>
        [DataMember]
        protected DateTime m_time = DateTime.Now;

        /// <summary>
        /// additional metadata gthering of the backup instance
        /// </summary>
        [DataMember]
        protected ISmMetadata m_Metadata   = new SmMetadata();

        /// <summary>
        /// information about the object that triggered this backup 
        /// </summary>
        [DataMember]
        protected SmObject m_AppObject     = new SmObject();

        /// <summary>
        /// Information about the application
        /// </summary>
        [DataMember]
        protected SmAppInstance m_AppInstance = new SmAppInstance();

        /// <summary>
        /// list of all the app objects that are included in this backup
        /// </summary>
        [DataMember]
        protected List<SmObject> m_ListAppObjects = new List<SmObject>();

        /// <summary>
        /// SnapVault Snapshot data (SnapVault Baseline Transfer Output)
        /// </summary>
        [DataMember]
        protected string m_svSnapshot_Data = string.Empty;

        /// <summary>
        /// SnapVault label
        /// </summary>
        protected string m_sVaultLabel = string.Empty;

        /// <summary>
        /// default constructor
        /// </summary>
        public SmBackup()
        {
        }

        /// <summary>
        /// create an SM Backup object using the supplied parameters
        /// </summary>
        /// <param name="strBackupName">name of the backup</param>
        /// <param name="strId">Id of the object in this backup</param>
        /// <param name="timeBackup">timestamp</param>
        public SmBackup(string strBackupName, string strId, DateTime timeBackup, SmObject smObject)
        {
            m_strBackupName = strBackupName;
            m_Id = strId;
            m_time = timeBackup;
            m_AppObject = smObject;
        }


        /// <summary>
        /// create an SM Backup object using the SMMetadata
        /// </summary>
        /// <param name="smMetadata"></param>
        public SmBackup(SmMetadata smMetadata)
        {
            Metadata = smMetadata;
            RetrieveBasicMetadata();
        }



        /// <summary>
        /// Name of the backup
        /// </summary>
        public virtual string BackupName
        {
            set
            {
                m_strBackupName = value;
            }
            get
            {
                return m_strBackupName;
            }
        }

        /// <summary>
        /// Get the id of the 'element' in this backup set
        /// </summary>
        public virtual string BackupId
        {
            set
            {
                m_Id = value;
            }
            get
            {
                return m_Id;
            }
        }
        /// <summary>
        /// Type of the backup based on consistency
        /// </summary>
        public virtual string BackupType
        {
            set
            {
                m_BackupType = value;
            }
            get
            {
                return m_BackupType;
            }
        }

        /// <summary>
        /// time of the backup set
        /// </summary>
        public virtual DateTime BackupTime
        {
            set
            {
                m_time = value;
            }
            get
            {
                return m_time;
            }
        }

        /// <summary>
        /// object that triggered this backup set
        /// </summary>
        public virtual SmObject AppObject
        {
            set
            {
                m_AppObject = value;
            }
            get
            {
                return m_AppObject;
            }
        }

        /// <summary>
        /// list of all the app objects that are included in this backup set
        /// </summary>
        public virtual List<SmObject> AppObjectList
        {
            set
            {
                m_ListAppObjects = value;
            }
            get
            {
                return m_ListAppObjects;
            }
        }

        /// <summary>
        /// metadata ralted to this backup set
        /// </summary>
        public virtual SmAppInstance AppInstance
        {
            set
            {
                m_AppInstance = value;
            }
            get
            {
                return m_AppInstance;
            }
        }



        /// <summary>
        /// metadata ralted to this backup set
        /// </summary>
        public virtual ISmMetadata Metadata
        {
            set
            {
                m_Metadata = value;
            }
            get
            {
                return m_Metadata;
            }
        }

        /// <summary>
        /// SnapVault Snapshot Data
        /// </summary>
        public virtual string SnapVault_Data
        {
            set
            {
                m_svSnapshot_Data = value;
            }
            get
            {
                return m_svSnapshot_Data;
            }
        }

        public virtual string SnapVaultLabel
        {
            set
            {
                m_sVaultLabel = value;
            }
            get
            {
                return m_sVaultLabel;
            }
        }

        /// <summary>
        /// creates the recommended metadata track
        /// 
        ///
        /// </summary>
        public void InitializeBasicMetadata()
        {
            try
            {
                Metadata[SmBackupMetadata.Name, Types._str] = BackupName;
                Metadata[SmBackupMetadata.Id, Types._str] = BackupId;
                Metadata[SmBackupMetadata.BackupType, Types._str] = BackupType;
                System.Globalization.CultureInfo usEnglish = new System.Globalization.CultureInfo("en-US");
                Metadata[SmBackupMetadata.TimeStamp, Types._datetime] = BackupTime.ToString(usEnglish);
                Metadata[SmBackupMetadata.App, Types._str] = AppInstance.Name;
                Metadata[SmBackupMetadata.AppType, Types._str] = AppInstance.Type;
                Metadata[SmBackupMetadata.Object, Types._str] = AppObject.Name;
                Metadata[SmBackupMetadata.ObjectType, Types._str] = AppObject.Type;
                Metadata[SmBackupMetadata.ObjectId, Types._str] = AppObject.Id;
                Metadata[SmBackupMetadata.snapvault_Label, Types._str] = SnapVaultLabel ?? string.Empty;
                Metadata[SmBackupMetadata.snapvault_snapshot_data, Types._str] = SnapVault_Data;
            }
            catch (Exception)
            {
            }
            catch
            {
            }
        }

        /// <summary>
        /// retrieves the basic backup information from metadata, could be used to create
        /// a new instanceof SMBackup for comparison purposes; redundant to make call this method 
        /// after InitializeBasicMetadata
        /// </summary>
        public void RetrieveBasicMetadata()
        {
            try
            {
                BackupName = SmKeyValue.GetValue(Metadata[SmBackupMetadata.Name]);
                BackupId = SmKeyValue.GetValue(Metadata[SmBackupMetadata.Id]);
                if (Metadata[SmBackupMetadata.BackupType] != null)
                    BackupType = SmKeyValue.GetValue(Metadata[SmBackupMetadata.BackupType]);
                else
                    BackupType = BackupTypes._appconsistent;
                System.Globalization.CultureInfo usEnglish = new System.Globalization.CultureInfo("en-US");
                BackupTime = System.Convert.ToDateTime(SmKeyValue.GetValue(Metadata[SmBackupMetadata.TimeStamp]), usEnglish);
                AppInstance.Name = SmKeyValue.GetValue(Metadata[SmBackupMetadata.App]);
                AppInstance.Type = SmKeyValue.GetValue(Metadata[SmBackupMetadata.AppType]);
                AppObject.Name = SmKeyValue.GetValue(Metadata[SmBackupMetadata.Object]);
                AppObject.Type = SmKeyValue.GetValue(Metadata[SmBackupMetadata.ObjectType]);
                AppObject.Id = SmKeyValue.GetValue(Metadata[SmBackupMetadata.ObjectId]);
                SnapVault_Data = SmKeyValue.GetValue(Metadata[SmBackupMetadata.snapvault_snapshot_data]);
                SnapVaultLabel = SmKeyValue.GetValue(Metadata[SmBackupMetadata.snapvault_Label]);
            }
            catch (Exception)
            {
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gives "type backup name[id] created at time".
        /// </summary>
        public string GetDescription()
        {
            try
            {
                return String.Format("{0} backup {1}[{2}] created at {3}", m_BackupType, m_strBackupName, m_Id, m_time.ToString());
            }
            catch (Exception)
            {
                return String.Empty;
            }
            catch
            {
                return String.Empty;
            }
        }
    }

    /// <summary>
    /// Tag object information
    /// </summary>
    [DataContract]
    public class SmBackupTag : ISmTag
    {
        /// <summary>
        /// category of the tag
        /// </summary>
        [DataMember]
        protected string m_strCategory;

        /// <summary>
        /// Name of the tag
        /// </summary>
        [DataMember]
        protected string m_strName;

        /// <summary>
        /// Description of the tag
        /// </summary>
        [DataMember]
        protected string m_strDescription;

        /// <summary>
        /// constructor
        /// </summary>
        public SmBackupTag()
        {
            m_strCategory = string.Empty;
            m_strName = string.Empty;
            m_strDescription = string.Empty;
        }


        /// <summary>
        /// tag category
        /// </summary>
        public virtual string Category
        {
            set
            {
                m_strCategory = value;
            }
            get
            {
                return m_strCategory;
            }
        }

        /// <summary>
        /// name of the tag
        /// </summary>
        public virtual string Name
        {
            set
            {
                m_strName = value;
            }
            get
            {
                return m_strName;
            }
        }

        /// <summary>
        /// description about the tag
        /// </summary>
        public virtual string Description
        {
            set
            {
                m_strDescription = value;
            }
            get
            {
                return m_strDescription;
            }
        }
    }
}



//
//  =====================================================================================================
//

namespace GaldaLor.SnapManager
{


    /// <summary>
    /// filter object
    /// </summary>
    [DataContract]
    public class SmFilter:ISmFilter
    {
        /// <summary>
        /// operation parameters that could be used to filter
        /// </summary>
        [DataMember]
        public SmOperationData data = new SmOperationData();
        /// <summary>
        /// default ctor
        /// </summary>
        public SmFilter()
        {
        }

        public SmOperationData Data
        {
            set
            {
                data = value;
            }
            get
            {
                return data;
            }
        }

    }
}
