namespace GaldaLor.SnapManager
{
	using System;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using System.Runtime.Serialization;
	
	/// <summary>
	/// SmCluster derives from this class, so it must be listed here for both serializers.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(SmCluster))]
	[DataContract(Namespace = SmGlobals.NS_SM)]
	[KnownType(typeof(SmCluster))]
	public class SmHost : SmObject
	{
		[DataMember]
		[XmlIgnore]
		protected bool m_bSMCoreConfigured = false;

		[DataMember]
		protected List<String> m_ConfigurationMessagelist = null;

		[DataMember]
		protected SmHostStatus smHostStatus;

		[XmlIgnore]
		[DataMember]
		protected string m_IP = string.Empty;

		[XmlIgnore]
		[DataMember]
		protected string m_username = string.Empty;

		/// <summary>
		/// Excluded from XML storage but sent over WCF as a data member.
		/// </summary>
		[DataMember]
		[XmlIgnore]
		protected string m_password = string.Empty;

		[DataMember]
		[XmlIgnore]
		protected string m_strDomain = string.Empty;

		[DataMember]
		[XmlIgnore]
		protected string m_strVersion = string.Empty;

		[XmlIgnore]
		[DataMember]
		protected string m_strPort = string.Empty;


        /// <summary>
        /// Initializes the object with the host type.
        /// </summary>
		public SmHost()
		{
            m_strType = ApplicationTypeConstants.HOST;
		}

        /// <summary>
        /// Primary IP of this Host
        /// </summary>
		[XmlElement("IP")]
		public string IP
		{
			get
			{
				return m_IP;
			}
			set
			{
				m_IP = value;
			}
		}

		/// <summary>
		/// UserName Property to be used to Connect to a Host.
		/// </summary>
		[XmlElement("UserName")]
		public string UserName
		{
			get
			{
				return m_username;
			}
			set
			{
				m_username = value;
			}
		}

		/// <summary>
		/// Password to be used to Connect to a Host.
		/// </summary>
		[XmlElement("Password")]
		[XmlIgnore]
		public string Password
		{
			get
			{
				return m_password;
			}
			set
			{
				m_password = value;
			}
		}

        /// <summary>
        /// Windows Domain that this Host belongs to.
        /// </summary>
		[XmlElement("domain")]
		public string Domain
		{
			get
			{
				return m_strDomain;
			}
			set
			{
				m_strDomain = value;
			}
		}

        /// <summary>
        /// Version of this Host.
        /// </summary>
		[XmlElement("version")]
		public string Version
		{
			get
			{
				return m_strVersion;
			}
			set
			{
				m_strVersion = value;
			}
		}
		
		/// <summary>
        /// Port of this Host.
        /// </summary>
		[XmlElement("Port")]
		public string Port
		{
			get
			{
				return m_strPort;
			}
			set
			{
				m_strPort = value;                
			}
		}

        /// <summary>
        /// Flag to Indicate SMHV Core is Configured in this Host
        /// </summary>
		[XmlElement("configured")]
		public bool SMCoreConfigured
		{
			get
			{
				return m_bSMCoreConfigured;
			}
			set
			{
				m_bSMCoreConfigured = value;
			}

		}

        /// <summary>
        /// The SMHV Host Status - Connectiivty, Role
        /// </summary>
		[XmlElement("hoststatus")]
		public SmHostStatus HostStatus
		{
			get
			{
				return smHostStatus;
			}
			set
			{
				smHostStatus = value;
			}
		}

		/// <summary>
		/// First checkHost, registerHost, Config Host API call, response 
		/// can contains messages that the Host is not reachable.
		/// </summary>
		public List<String> ConfigurationMessageList
		{
			get
			{
				return m_ConfigurationMessagelist;
			}
			set
			{
				m_ConfigurationMessagelist = value;
			}
		}

		/// <summary>
		/// Return newly created copy of this host
		/// </summary>
		public object Clone()
		{
            // Host is set from Name, not from this.Host. IP, UserName, Password and HostStatus are
            // not copied, and ConfigurationMessageList is shared by reference, not copied.
            SmHost host = new SmHost() 
			{
                Name        = this.Name, 
                Type        = this.Type, 
                Parent      = this.Parent,
                Host        = this.Name,
                Domain      = this.Domain,
                Version     = this.Version,
                SMCoreConfigured    = this.SMCoreConfigured,
                Port                = this.Port,
				ConfigurationMessageList = this.ConfigurationMessageList
            };

            // Children are cloned deeply, each one through its own Clone.
            foreach (SmObject smObj in this.Children)
            {
                host.Children.Add(smObj.Clone() as SmObject);
            }

            return host;
		}
	}
}
