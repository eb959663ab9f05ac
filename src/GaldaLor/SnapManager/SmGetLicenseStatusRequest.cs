/*
 * Declares the request and response contracts for reading and setting license status and for
 * validating a snap info path, a report path and a host configuration. Each contract keeps its
 * data in protected fields marked as data members, with public properties over them. LicenseStatus
 * groups one module's name, status and key. It is carried as a list in the status response and as
 * a single entry in the set request.
 */
namespace GaldaLor.SnapManager
{
	using System.Collections.Generic;
    using System.Runtime.Serialization;

	public class LicenseStatus
	{
		[DataMember]
		protected ModuleName m_Name;

		[DataMember]
		protected ModuleLicenseStatus m_LicenseStatus;

		[DataMember]
		protected string m_strLicenseKey = string.Empty;

		public ModuleName Name
		{
			get
			{
				return this.m_Name;
			}

			set
			{
				this.m_Name = value;
			}
		}

		public ModuleLicenseStatus Status
		{
			get
			{
				return this.m_LicenseStatus;
			}

			set
			{
				this.m_LicenseStatus = value;
			}
		}

		public string LicenseKey
		{
			get
			{
				return this.m_strLicenseKey;
			}

			set
			{
				this.m_strLicenseKey = value;
			}
		}
	}
	
	[DataContract(Namespace = SmGlobals.NS_SM_CFG)]
    public class SmGetLicenseStatusResponse : SmResponse
    {
        /// <summary>
        /// Starts null, so a response that never sets Status carries no list rather than an empty
        /// one.
        /// </summary>
        [DataMember]
        protected List<LicenseStatus> m_bLicenseStatus = null;

        public System.Collections.Generic.List<LicenseStatus> Status
        {
            get
            {
                return m_bLicenseStatus;
            }

            set
            {
                m_bLicenseStatus = value;
            }
        }
    }
    
    /// <summary>
    /// Declares the get license status request
    /// </summary>
    [DataContract(Namespace = SmGlobals.NS_SM_CFG)]
    public class SmGetLicenseStatusRequest : SmResponse
    {
    }

	/// <summary>
	/// Declares the set license status response
	/// </summary>
	[DataContract(Namespace = SmGlobals.NS_SM_CFG)]
	public class SmSetLicenseStatusResponse : SmResponse
	{

    }

	/// <summary>
	/// Declares the set license status request
	/// </summary>
	[DataContract(Namespace = SmGlobals.NS_SM_CFG)]
	public class SmSetLicenseStatusRequest : SmResponse
	{
		/// <summary>
		/// Null until set; holds the single module entry that the request carries.
		/// </summary>
		[DataMember]
		protected LicenseStatus m_bLicenseStatus = null;

		public LicenseStatus Status
		{
			get
			{
				return this.m_bLicenseStatus;
			}

			set
			{
				this.m_bLicenseStatus = value;
			}
		}
	}

	/// <summary>
	/// Carries no data of its own beyond what SmResponse provides.
	/// </summary>
	[DataContract(Namespace = SmGlobals.NS_SM_CFG)]
	public class SmValidateScriptsResponse : SmResponse
	{
	}

	/// <summary>
	/// Carries a path and a host name, both empty strings by default.
	/// </summary>
	[DataContract(Namespace = SmGlobals.NS_SM_SMHV)]
	public class SmValidateSnapInfoPathRequest : SmRequest
	{
		[DataMember]
		protected string m_strPath = string.Empty;

		[DataMember]
		protected string m_strHostName = string.Empty;

		public string SnapInfoPath
		{
			get
			{
				return this.m_strPath;
			}

			set
			{
				this.m_strPath = value;
			}
		}

		public string HostName
		{
			get
			{
				return this.m_strHostName;
			}

			set
			{
				this.m_strHostName = value;
			}
		}
	}

	[DataContract(Namespace = SmGlobals.NS_SM_SMHV)]
	public class SmValidateSnapInfoPathResponse : SmResponse
	{
		[DataMember]
		protected string m_strSnapInfoVolumeGuid = string.Empty;

		/// <summary>
		/// Not initialized, so it holds the enum's zero value until set.
		/// </summary>
		[DataMember]
		protected SnapInfoStorageType storageType;

		public string SnapInfoVolumeGuid
		{
			get
			{
				return this.m_strSnapInfoVolumeGuid;
			}

			set
			{
				this.m_strSnapInfoVolumeGuid = value;
			}
		}

		public SnapInfoStorageType StorageType 
		{
			get
			{
				return this.storageType;
			}
			set
			{
				this.storageType = value;
			}
		}
	}
    
    [DataContract(Namespace = SmGlobals.NS_SM)]
    public class SmValidateReportPathRequest : SmRequest
    {
		[DataMember]
		protected string m_strPath = string.Empty;

		/// <summary>
		/// Null unless set. Because SmHost declares SmCluster as a known type, a cluster object can
		/// be sent here too.
		/// </summary>
		[DataMember]
		protected SmHost m_ReportOwnerNode = null;

		public SmHost SmReportOwnerNode
		{
			get
			{
				return this.m_ReportOwnerNode;
			}

			set
			{
				this.m_ReportOwnerNode = value;
			}
		}

		public string ReportPath
		{
			get
			{
				return this.m_strPath;
			}

			set
			{
				this.m_strPath = value;
			}
		}
	}

	[DataContract(Namespace = SmGlobals.NS_SM)]
	public class SmValidateReportPathResponse : SmResponse
    {
    }

	[DataContract(Namespace = SmGlobals.NS_SM_SMHV)]
	public class SmValidateHostConfigResponse : SmResponse
	{
		/// <summary>
		/// False unless the responder sets it.
		/// </summary>
		[DataMember]
		protected bool m_bSnapDriveInstalled = false;

		public bool SnapDriveInstalled
		{
			get
			{
				return this.m_bSnapDriveInstalled;
			}

			set
			{
				this.m_bSnapDriveInstalled = value;
			}
		}
	}

	/// <summary>
	/// Carries no data of its own beyond what SmRequest provides.
	/// </summary>
	[DataContract(Namespace = SmGlobals.NS_SM_SMHV)]
	public class SmValidateHostConfigRequest : SmRequest
	{

	}
}
