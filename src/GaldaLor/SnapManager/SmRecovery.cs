using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Linq;
using System.IO;
#pragma warning disable 1591
namespace GaldaLor.SnapManager
{
	using System;
	using System.Collections.Generic;
	using System.IO;
    using System.Linq;
	using System.Runtime.Serialization;
	using System.ServiceModel;
	using System.Xml.Serialization;

    /// <summary>
    /// Source and destination path pair for a restore to another location.
    /// </summary>
    public class AlternatePath
    {
        protected Smpath sourcePath;
        protected Smpath destinationPath;

        [DataMember]
		public Smpath SourcePath
        {
            get { return sourcePath; }
            set { sourcePath = value; }
        }

        [DataMember]
		public Smpath DestinationPath
        {
            get { return destinationPath; }
            set { destinationPath = value; }
        }
    }

	public class Smpath
    {
        protected string path;
        protected string type;

        [DataMember]
		public string Path
        {
            get { return path; }
            set { path = value; }
        }

        [DataMember]
		public string Type
        {
            get { return type; }
            set { type = value; }
        }
    }

	/// <summary>
	/// KnownType lets SmCluster and SmHost be received where this request declares a base type.
	/// </summary>
	[KnownType(typeof(SmCluster))]
	[KnownType(typeof(SmHost))]
    [DataContract]
    /// <summary>
    /// Class that mimics a request to perform Recovery operation
    /// </summary>
    public class SmRecoveryRequest : SmRequest
    {
        //Object to restore, this can be a database or resource group instance or a sqlserver instance
        protected SmObject m_ObjectToRestore;
        //Information regarding backup to be used to restore tha AppObject
        protected SmBackup m_BackupToRestore;
        //All input metadata is stored in this class
        protected SmOperationData m_OperationData;
        //It is usually a SMSQl server instance or Sharepoint Farm instance
        protected SmAppInstance m_AppInstance;

        //Source and destination mount point we will have to store lun wildcards as destination mount points

        protected List<AlternatePath> alternatePath = new List<AlternatePath>();
        
        /// <summary>
        /// Starts as an empty list.
        /// </summary>
        [DataMember]
        public List<AlternatePath> AlternatePaths
        {
            get { return alternatePath; }
            set { alternatePath = value; }
        }

        [DataMember]
        /// <summary>
        /// Gets and sets the object to be restored
        /// </summary>
        public SmObject AppObject
        {
            get { return m_ObjectToRestore; }
            set { m_ObjectToRestore = value; }
        }


        [DataMember]
        /// <summary>
        /// Gets and sets the Backup to be used for restore
        /// </summary>
        public SmBackup Backup
        {
            get { return m_BackupToRestore; }
            set { m_BackupToRestore = value; }
        }

        [DataMember]
        /// <summary>
        /// Gets and sets the data to be used for restore
        /// </summary>
        public SmOperationData Data
        {
            get { return m_OperationData; }
            set { m_OperationData = value; }
        }

        [DataMember]

        /// <summary>
        /// Gets and sets the app instance
        /// </summary>
        public SmAppInstance AppInstance
        {
            get { return m_AppInstance; }
            set { m_AppInstance = value; }
        }

        /// <summary>
        /// Initialized the recovery operation
        /// </summary>
        public void Initialize()
        {
            // Fills in only the values that are missing, so earlier settings survive. Data must
            // not be null. The time stamp is written with en-US formatting because
            // SmHelper.GetTimeStamp parses it with en-US.
            if (!Data.ContainsKey(SmBackupMetadata.time_stamp))
            {
                DateTime dt = DateTime.Now;
                System.Globalization.CultureInfo newCulture = new System.Globalization.CultureInfo("en-US");
                String sDt = dt.ToString(newCulture);
                Data[SmBackupMetadata.time_stamp] = new SmKeyValue(SmBackupMetadata.time_stamp, sDt, Types._datetime);
            }

            // Id comes from SmRequest. A missing object or an empty id string gets a new GUID.
            if (this.Id == null)
            {
                this.Id = new SmOperationId();
            }
            if (string.IsNullOrEmpty(this.Id.Id))
            {
                this.Id.Id = Guid.NewGuid().ToString();
            }

            // The job id copies the operation id, so it must run after the id is assigned.
            if (!Data.ContainsKey(SmBackupMetadata.job_id))
            {
                Data[SmBackupMetadata.job_id] = new SmKeyValue(SmBackupMetadata.job_id, this.Id.Id, Types._str);
            }
        }

        /// <summary>
        /// Initializes the report settings for the recovery operation
        /// </summary>
        /// <param name="strHost">Host on which the operation is being perfromed</param>
        public void InitializeReportSettings(string strHost)
        {
            // The stored time stamp becomes part of the file name in MM-dd-yyyy_HH.mm.ss form. If
            // Data has no time stamp, the current time is used, so call Initialize first to keep
            // the name stable.
            String strAppObjId = SmHelper.GetTimeStampString(Data);
            // The report folder is a UNC share on the given host, e.g. host "srv1" gives
            // \\srv1\SMReports\Restore. It is created when absent.
            string RestoreReport = string.Format(@"\\{0}\SMReports\Restore", strHost);

            // AppObject must not be null here.
            string FolderFilter = AppObject.Name + CommonDef._seperator;

            LogUtility.WriteLog("AppObjId: " + FolderFilter);

            //modify the VM name
            FolderFilter = SMReportUtility.ModifiyVMNameForReport(FolderFilter);

            LogUtility.WriteLog("Modified AppObjId: " + FolderFilter);

            if (!Directory.Exists(RestoreReport))
            {
                Directory.CreateDirectory(RestoreReport);
            }

            string strFile = string.Format(@"{0}\{1}_{2}_Running.txt", RestoreReport, FolderFilter, strAppObjId);

            string strFilePattern = strFile.Substring(strFile.LastIndexOf("\\") + 1);

            // Replaces the status suffix with a wildcard. For example, "X_T_Running.txt" becomes
            // "X_T_*.txt", which matches that object and time stamp whatever status a file
            // carries.
            strFilePattern = strFilePattern.Replace("Running.txt", "*.txt");

            // context comes from SmRequest. It records the report path for later steps.
            context[SmKeys._report, Types._str] = strFile;

            LogUtility.WriteLog("Pattern: " + strFilePattern + ", RestoreReport: " + RestoreReport);

            // Starts false and becomes true only when this call creates the file.
            context[OpTempdata._reportcreated, Types._bool] = "false";

            //Check if there are any previous report files for this client in the report directory
            int count=Directory.GetFiles(RestoreReport, strFilePattern).Count();
            // A new file is written only when no matching file exists. Existing files are left
            // untouched and only logged.
            if (0== count)
            {
                LogUtility.WriteLog("No files found  for  "+ RestoreReport+"\\" +strFilePattern);
                //Create a basic Report and set flag that a report was create
                File.AppendAllText(strFile, "Recovery Report file Created" + Environment.NewLine);
                context[OpTempdata._reportcreated, Types._bool] = "true";
            }
            else
            {
                //Display how many report files were found
                string [] lines = Directory.GetFiles(RestoreReport, strFilePattern);
                LogUtility.WriteLog("The number of  report files found : " + lines.Count());

                foreach(string line in lines)
                {
                    LogUtility.WriteLog("The number of files starting with c is {0}." +line) ;
                }
            }



        }

        /// <summary>
        /// Gets the description of the current object
        /// </summary>
        /// <returns>Returns the description of the current object</returns>
        public string GetDescription()
        {
            // AppObject and Backup must be set. If either is null, the exception is caught and an
            // empty string is returned. The input-parameter section is left out when Data or its
            // list is null.
            try
            {
                StringBuilder sb = new StringBuilder();

                sb.Append("Object to be restored:");
                sb.Append(Environment.NewLine);
                sb.Append(this.AppObject.GetDescription());
                sb.Append(Environment.NewLine);
                sb.Append(Environment.NewLine);

                sb.Append("Backup to be used for restore:");
                sb.Append(Environment.NewLine);
                sb.Append(Backup.GetDescription());
                sb.Append(Environment.NewLine);
                sb.Append(Environment.NewLine);

                if (null == this.Data || null == this.Data.Dictionary)
                {
                    return sb.ToString();
                }

                sb.Append("Input Parameters:");
                sb.Append(Environment.NewLine);
                foreach (SmKeyValue op in this.Data.Dictionary)
                {
                    sb.Append(op.GetDescription());
                    sb.Append(Environment.NewLine);
                }



                return sb.ToString();
            }
            catch (System.Exception)
            {
                return string.Empty;
            }
            catch //exception
            {
                return string.Empty;
            }

        }

    }

    [DataContract]
    /// <summary>
    /// Class that mimics the response of Recovery request
    /// </summary>
    public class SmRecoveryResponse : SmResponse
    {

    }

    [DataContract]
    /// <summary>
    /// Class that mimics a request to cancel a recovery operation
    /// </summary>
    public class SmCancelRecoveryRequest : SmRequest
    {
    }

    [DataContract]
    /// <summary>
    /// Class that mimics the response of the CancelRecovery request
    /// </summary>
    public class SmCancelRecoveryResponse : SmResponse
    {
    }

    [DataContract]
    /// <summary>
    /// Class that mimics the request to get recovery status request
    /// </summary>
    public class SmGetRecoverySatusRequest : SmRequest
    {
    }

    [DataContract]
    /// <summary>
    /// Class that mimics the response of get recovery status request
    /// </summary>
    public class SmGetRecoverySatusResponse : SmResponse
    {
    }

}
