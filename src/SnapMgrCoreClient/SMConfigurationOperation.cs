/*
 * Bundles a configuration change for one host: notification settings, report path, SnapInfo path,
 * SnapInfo volume GUID and storage type. The single constructor takes all of these plus the host,
 * and passes the host's Name to the base as the machine name. Every value is stored exactly as
 * given, with no checks on paths or GUID.
 */
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    public class SMConfigurationOperation : SMOperation
    {
        private SmNotifyInfo notifyinfo;
        private string szReportPath;
        private string szSnapInfoPath;
        /// <summary>
        /// The whole host object is kept alongside the name given to the base, so its other data
        /// stays reachable through ConfigurationHost.
        /// </summary>
        private SmHost configurationHost;
		private string szSnapInfoVolumeGuid;
        private SnapInfoStorageType storageType;

        /// <summary>
        /// Notification information property
        /// </summary>
        public SmNotifyInfo smNotifyInfo
        {
            get { return notifyinfo; }
            set { notifyinfo = value; }
        }

        /// <summary>
        /// Snapinfo information property
        /// </summary>
        public string SnapInfoPath
        {
            get { return szSnapInfoPath; }
            set { szSnapInfoPath = value; }
        }
		
		public string SnapInfoVolumeGuid
		{
			get { return szSnapInfoVolumeGuid; }
			set { szSnapInfoVolumeGuid = value; }
		}

        /// <summary>
        /// Reportpath information property
        /// </summary>
        public string ReportPath
        {
            get { return szReportPath; }
            set { szReportPath = value; }
        }

        /// <summary>
        /// Configuration host information property
        /// </summary>
        public SmHost ConfigurationHost
        {
            get { return configurationHost; }
            set { configurationHost = value; }
        }

        /// <summary>
        /// To get the location of the snapinfoo.
        /// </summary>
        public SnapInfoStorageType StorageType
        {
            get { return storageType; }
            set { storageType = value; }
        }


		/// <summary>
		/// ConfigurationHost.Name is read in the base call, so a null host throws
		/// NullReferenceException before any field is set.
		/// </summary>
		public SMConfigurationOperation(SmHost ConfigurationHost, SmNotifyInfo notify, string reportPath, string snapInfoPath, string snapInfoVolumeGuid, SnapInfoStorageType storageType)
            : base(SMOperationStatus.OperationStarted, ConfigurationHost.Name)
        {
            // Writes the field directly, which has the same effect as the smNotifyInfo setter
            // because that setter only stores the value.
            notifyinfo = notify;
            this.ReportPath = reportPath;
            this.SnapInfoPath = snapInfoPath;
            // The parameter has the same name as the property, so "this." is needed here; without
            // it the parameter would be assigned to itself and the property would stay null.
            this.ConfigurationHost = ConfigurationHost;
			this.SnapInfoVolumeGuid = snapInfoVolumeGuid;
            this.StorageType = storageType;
        }
    }
}
