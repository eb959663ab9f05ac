/*
 * Describes a request to delete backups. It holds the list of SmBackup objects to remove, together
 * with an optional filter and the owning application instance. IsPgBackupDeletion inspects the
 * list to detect protection-group backups. GetDescription renders the instance and each backup as
 * text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    [KnownType(typeof(SmMgmtGroup))]
    public class SmDeleteBackupsRequest : SmRequest
    {
       
        [DataMember]
        protected SmFilter filter;

        [DataMember]
        protected SmAppInstance appInstance;

        /// <summary>
        /// Created non-empty-capable and non-null, and kept non-null by the BackupList setter.
        /// </summary>
        [DataMember]
        protected List<SmBackup> lstSmBackups = new List<SmBackup>();

        public List<SmBackup> BackupList
        {
            get { return lstSmBackups; }
            // Assigning null clears the list currently held instead of replacing it, so BackupList
            // never returns null. Any other holder of that same list object sees it emptied.
            set 
            {
                if (value == null)
                {
                    lstSmBackups.Clear();
                    LogUtility.WriteLog("Backup list need not to be null. Clearing the list.");
                }
                else
                {
                    lstSmBackups = value;
                }
            }
        }

        public SmDeleteBackupsRequest()
        {
        }

      /// <summary>
      /// Returns true as soon as any backup's first app object has a type equal to
      /// ApplicationTypeConstants.PROTECTION_GROUP, ignoring case. Later app objects of each backup
      /// are not examined. A null backup or a null Type raises an exception that is caught, and the
      /// method then returns false.
      /// </summary>
      public bool IsPgBackupDeletion()
        {
            try
            {
                foreach (SmBackup backup in lstSmBackups)
                {
                    if (backup.AppObjectList != null && backup.AppObjectList.Count > 0 && backup.AppObjectList[0] != null && backup.AppObjectList[0].Type.ToLower() == ApplicationTypeConstants.PROTECTION_GROUP.ToLower())
                        {
                            return true;
                        }
                    }
                    return false;
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Produces a header line for the instance, then one line per non-null backup. For example,
        /// with instance "db1" and a null Type, the header is "AppInstance Name: db1 Type: 'null'".
        /// A null appInstance throws and yields an empty string.
        /// </summary>
        public string GetDescription()
        {
            try
            {
                string strDesc = "AppInstance Name: " + (appInstance.Name ?? "'null'") + " Type: " + (appInstance.Type ?? "'null'") + Environment.NewLine;
                foreach (SmBackup backup in lstSmBackups)
                {
                    if (backup != null)
                    {
                        strDesc += backup.GetDescription() + Environment.NewLine;
                    }
                }
                return strDesc;
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                return String.Empty;
            }
        }

        public SmAppInstance AppInstance
        {
            set
            {
                appInstance = value;
            }
            get
            {
                return appInstance;
            }
        }

        public SmFilter Filter
        {
            get 
            { 
                return filter;
            }
            set 
            {
                filter = value;
            }
        }

    }//class SmDeleteBackupsRequest
} //namespace GaldaLor.SnapManager
