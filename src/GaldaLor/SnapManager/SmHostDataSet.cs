/*
 * Groups a host list and a list of management groups into one dataset node of the SmObject tree.
 * The known-type and XML-include attributes let both the data contract serializer and the XML
 * serializer accept SmHost, SmCluster and SmMgmtGroup instances.
 */
namespace GaldaLor.SnapManager
{
	using System;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using System.Runtime.Serialization;

	[Serializable]
	[XmlInclude(typeof(SmHost))]
	[XmlInclude(typeof(SmCluster))]
	[XmlInclude(typeof(SmMgmtGroup))]
	[DataContract(Namespace = SmGlobals.NS_SM)]
	[KnownType(typeof(SmHost))]
	[KnownType(typeof(SmCluster))]
	[KnownType(typeof(SmMgmtGroup))]
    public class SmHostDataset : SmObject
    {
		/// <summary>
		/// Null by default, so readers must check it before use.
		/// </summary>
		[XmlIgnore]
		[DataMember]
		protected SmHostInfo dsHostInfo = null;

		/// <summary>
		/// Also starts null; no list is created here.
		/// </summary>
		[XmlIgnore]
		[DataMember]
		protected System.Collections.Generic.List<SmMgmtGroup> dsGroups = null;

		/// <summary>
		/// Host Dataset includes 
		/// Hosts and Management Groups
		/// </summary>

		[XmlElement("dshost")]
		public SmHostInfo DsHostInfo
		{
			get
			{
				return dsHostInfo;
			}

			set
			{
				dsHostInfo = value;
			}
		}

		[XmlElement("dsgroups")]
		public System.Collections.Generic.List<SmMgmtGroup> DsGroups
		{
			get
			{
				return dsGroups;
			}

			set
			{
				dsGroups = value;
			}
		}
    }
}
