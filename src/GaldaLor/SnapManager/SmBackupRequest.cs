/*
 * Carries one backup job's input: the objects to back up, an application instance, a key-value
 * data bag and snapshot locators, on top of the Id and Context that SmRequest supplies. Initialize
 * fills in a timestamp, operation id and job id where they are missing. InitializeReportSettings
 * then works out the protection group and policy names, builds a report file path on a share of
 * the chosen machine and records it in the context. The Is… methods read flags from the data bag
 * or from the first object, and GetDescription renders the whole request as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Globalization;
using SDServiceProxy;
using System.IO;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Known types let the contract serializer accept SmMgmtGroup, SmCluster and SmHost where a
    /// member is declared with a base type. InitializeReportSettings relies on the first AppObjects
    /// item arriving as SmMgmtGroup to read its policies.
    /// </summary>
    [DataContract]
    [KnownType(typeof(SmMgmtGroup))]
    [KnownType(typeof(SmCluster))]
    [KnownType(typeof(SmHost))]
    public class SmBackupRequest : SmRequest
    {
        public SmBackupRequest()
        {
        }

        /// <summary>
        /// The new request shares the source's AppObjects list, so adding or removing objects
        /// through either request shows in both. SnapshotLocatorObjects is not copied and starts
        /// empty. A null source leaves every member at its field default.
        /// </summary>
        public SmBackupRequest(SmBackupRequest request)
        {
            if (request == null)
            {
                return;
            }

            this.AppInstance = request.AppInstance;
            this.AppObjects = request.AppObjects;
            this.Context = request.Context;
            this.Data = request.Data;
            this.Id = request.Id;
        }

        [DataMember]
        public List<SmObject> AppObjects
        {
            get { return m_lstObjectsToBackup; }
            set { m_lstObjectsToBackup = value; }
        }

        [DataMember]
        public SmOperationData Data
        {
            get { return m_OperationData; }
            set { m_OperationData = value; }
        }
        [DataMember]
        public SmAppInstance AppInstance
        {
            get { return m_AppInstance; }
            set { m_AppInstance = value; }
        }

        /// <summary>
        /// A missing data bag, a missing BackupType entry and an empty value all fall back to
        /// BackupTypes._appconsistent.
        /// </summary>
        public string GetBackupType()
        {
            string strBackupType = string.Empty;
            if (this.Data != null && this.Data[SmBackupMetadata.BackupType] != null)
            {
                strBackupType = this.Data[SmBackupMetadata.BackupType].Value;
            }

            if (String.IsNullOrEmpty(strBackupType))
            {
                strBackupType = BackupTypes._appconsistent;
            }

            return strBackupType;
        }

        public bool IsCrashConsistentBackupRequest()
        {
            string strBackupType = GetBackupType();

            // Both sides are lowercased, so the stored type matches regardless of letter case.
            return strBackupType.ToLower().Equals(BackupTypes._crashconsistent.ToLower());
        }

        public bool IsPgBackupRequest()
        {
            // Only the first object decides: the request counts as a protection-group request when
            // its Type matches ignoring case. A null or empty list gives false.
            if (AppObjects != null && AppObjects.Count > 0
                && AppObjects[0] != null)
            {
                if (AppObjects[0].Type.ToLower() == ApplicationTypeConstants.PROTECTION_GROUP.ToLower())
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsInternalBackupRequest()
        {
            if (this.Data != null && this.Data[SmKeys._internal_req] != null)
            {
                // Convert.ToBoolean accepts "true" or "false" in any case and throws
                // FormatException on other text, so the entry must hold one of these.
                if (Convert.ToBoolean(this.Data[SmKeys._internal_req].Value) == true)
                    return true;
            }

            return false;
        }

        public void Initialize()
        {
            // Data must be non-null here. Each value is filled only when missing, so repeated
            // calls keep what is already set. The local time is formatted with en-US so the text
            // does not depend on the machine's culture.
            if (!Data.ContainsKey(SmBackupMetadata.time_stamp))
            {
                DateTime startTime = DateTime.Now;
                CultureInfo culture = new CultureInfo("en-US");
                string strTimeStamp = startTime.ToString(culture);
                Data[SmBackupMetadata.time_stamp] = new SmKeyValue(SmBackupMetadata.time_stamp, strTimeStamp, Types._datetime);
            }
            if (Id == null)
            {
                Id = new SmOperationId();
            }
            // Id must hold a GUID before job_id is written, because job_id copies Id.Id. A job_id
            // that already exists is kept even when it differs from Id.Id.
            if (String.IsNullOrEmpty(Id.Id))
            {
                Id.Id = System.Guid.NewGuid().ToString();
            }
            
            if (!Data.ContainsKey(SmBackupMetadata.job_id))
            {
                Data[SmBackupMetadata.job_id] = new SmKeyValue(SmBackupMetadata.job_id, Id.Id, Types._str);
            }
        }

        public void InitializeReportSettings(string strHost)
        {
            string strMachineName;

            if (String.IsNullOrEmpty(strHost))
            {
                strMachineName = Environment.MachineName;
            }
            else
            {
                strMachineName = strHost;
            }
            
            string strTimestamp = SmHelper.GetTimeStampString(Data);
            string strPgName = string.Empty;
            string strPgId = string.Empty;
            
            // A protection-group request takes its name and id from the first object. Any other
            // request must already carry pg_name and pg_id in the data bag.
            bool bPgBackupRequest = this.IsPgBackupRequest();
            if (bPgBackupRequest)
            {
                strPgName = AppObjects[0].Name;
                strPgId = AppObjects[0].Id;
            }
            else
            {
                strPgName = Data[SmBackupMetadata.pg_name].Value;
                strPgId = Data[SmBackupMetadata.pg_id].Value;
            }

            bool isOnDemand = true;
            // The request is scheduled only when the flag exists and reads "true" in any case. A
            // missing key keeps it on demand.
            if (Data.ContainsKey(SmKeys._scheduled_req) && Data[SmKeys._scheduled_req, Types._bool].ToLower() == "true")
            {
                isOnDemand = false;
            }

            string strPolicyName = CommonDef._OnDemand;
            // The name starts as the policy id. If the first object is an SmMgmtGroup with
            // policies, the matching policy's name replaces it (the last match wins) and is
            // written back to policy_name. With no match the name stays the id. Without policies
            // it is read from policy_name. An empty AppObjects list leaves the id in place.
            if (isOnDemand == false && Data.ContainsKey(SmBackupMetadata.policy_id))
            {
                string policyId = strPolicyName = Data[SmBackupMetadata.policy_id].Value;
                if (AppObjects != null && AppObjects.Count > 0)
                {
                    SmMgmtGroup sGroup = AppObjects[0] as SmMgmtGroup;
                    if (sGroup != null && sGroup.Policies != null && sGroup.Policies.Count > 0)
                    {
                        foreach (SmPolicy pl in sGroup.Policies)
                        {
                            if (pl.Id == policyId)
                            {
                                strPolicyName = pl.Name;
                            }
                        }
                        Data[SmBackupMetadata.policy_name, Types._str] = strPolicyName;
                    }
                    else
                    {
                        strPolicyName = Data[SmBackupMetadata.policy_name, Types._str];
                    }

                }
            }
            string strReportDir = string.Empty;
            string strReportFileNameOnly = string.Empty;
            try
            {
                // Reports go under \\machine\SMReports\Backup, which is created if missing. Errors
                // whose message contains the device-not-ready text are replaced by an exception
                // carrying the localized message; all others are rethrown.
                strReportDir = string.Format(@"\\{0}\SMReports\Backup", strMachineName);
                if (!Directory.Exists(strReportDir))
                {
                    Directory.CreateDirectory(strReportDir);
                }
            }
            catch (Exception ex)
            {
                string strException = string.Empty;
                if (ex.Message.Contains(LocalizedStrings.DeviceNotReady))
                {
                    strException = LocalizedStrings.DeviceNotReadyLocalized;
                    throw new Exception(strException);
                }
                throw ex;
            }
            string strFullPathToReportFile;
            // With pg "PG1", policy "Daily" and timestamp T, the file is
            // <dir>\PG1<sep>_Daily_T_Running.txt, where <sep> is the crash- or app-consistent
            // separator.
            if (IsCrashConsistentBackupRequest())
            {
                strFullPathToReportFile = String.Format(@"{0}\{1}{2}_{3}_{4}_Running.txt", strReportDir, strPgName, CommonDef._crash_consistent_backup_seperator, strPolicyName, strTimestamp);
            }

            else
            {
                strFullPathToReportFile = String.Format(@"{0}\{1}{2}_{3}_{4}_Running.txt", strReportDir, strPgName, CommonDef._app_consistent_backup_seperator, strPolicyName, strTimestamp);
            }
            // Keeps only the file name and swaps "Running.txt" for "*.txt", giving
            // PG1<sep>_Daily_T_*.txt. The search then finds a file for the same job whatever text
            // follows the timestamp.
            string strFullPathFromWildCardSearch = strFullPathToReportFile.Substring(strFullPathToReportFile.LastIndexOf("\\") + 1).Replace("Running.txt", "*.txt");
            // Runs only while the context has no report path, so later calls change nothing here.
            // The reportcreated flag turns "true" only when this call creates the file because no
            // match exists. When matches exist they are only logged and the flag stays "false".
            if (context[SmKeys._report, Types._str] == string.Empty)
            {

                context[SmKeys._report, Types._str] = strFullPathToReportFile;
                context[OpTempdata._reportcreated, Types._bool] = "false";
                if (Directory.GetFiles(strReportDir, strFullPathFromWildCardSearch).Count() == 0)
                {
                    LogUtility.WriteLog("No files found  for  " + strReportDir + "\\" + strFullPathFromWildCardSearch);
                    File.AppendAllText(strFullPathToReportFile, "Report file Created" + Environment.NewLine);
                    context[OpTempdata._reportcreated, Types._bool] = "true";
                }
                else
                {
                    string[] arrReportFiles = Directory.GetFiles(strReportDir, strFullPathFromWildCardSearch);

                    LogUtility.WriteLog("The number of  report files found : " + arrReportFiles.Count());
                    foreach (string strSuffix in arrReportFiles)
                    {
                        LogUtility.WriteLog("The number of files starting with c is {0}." + strSuffix);
                    }

                }
            }
        }

        /// <summary>
        /// Writes a header with the object count (no count for protection-group requests), one line
        /// per object, then one line per data entry when Data and its Dictionary are set. Any
        /// exception, such as AppObjects[0] failing on an empty list, yields an empty string.
        /// </summary>
        public string GetDescription()
        {
            string strRetVal;
            try
            {
                string strDesc;
                if (AppObjects[0].Type.ToLower() == ApplicationTypeConstants.PROTECTION_GROUP.ToLower())
                {
                    strDesc = "Objects to be backed up:" + Environment.NewLine;
                }
                else
                {
                    strDesc = String.Format("Objects to be backed up ({0}):", AppObjects.Count) + Environment.NewLine;
                }
                foreach (SmObject obj in AppObjects)
                {
                    strDesc = strDesc + obj.GetDescription() + Environment.NewLine;
                }
                if (Data == null || Data.Dictionary == null)
                {
                    strRetVal = strDesc;
                }
                else
                {
                    strDesc = strDesc + "Input Parameters:" + Environment.NewLine;
                    foreach (SmKeyValue kv in Data.Dictionary)
                    {
                        strDesc = strDesc + kv.GetDescription() + Environment.NewLine;
                    }
                    strRetVal = strDesc;
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
            return strRetVal;
        }

        /// <summary>
        /// The initializers give a constructed request empty, non-null containers. A
        /// DataContractSerializer does not run them, so members missing from the payload stay null.
        /// </summary>
        protected List<SmObject> m_lstObjectsToBackup = new List<SmObject>();
        protected SmOperationData m_OperationData = new SmOperationData();
        protected SmAppInstance m_AppInstance = new SmAppInstance();
        protected List<SnapshotLocator> listSnapshotLocator = new List<SnapshotLocator>();

        [DataMember]
        public List<SnapshotLocator> SnapshotLocatorObjects
        {
            get { return listSnapshotLocator; }
            set { listSnapshotLocator = value; }
        }
    }
}
