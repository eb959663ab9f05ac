/*
 * Models a cluster as a host node that also holds a list of member names and a flag for whether
 * all of them are up. The values are exposed to the data contract serializer through the protected
 * fields and to XML serialization through the named element properties. The constructor replaces
 * the type tag set by the SmHost constructor. Clone builds a copy with its own member list and a
 * cloned child tree.
 */
namespace GaldaLor.SnapManager
{
	using System;
	using System.Collections.Generic;
	using System.Xml.Serialization;
    using System.Runtime.Serialization;

	[Serializable]
	[DataContract(Namespace = SmGlobals.NS_SM)]
	public class SmCluster : SmHost
	{
		/// <summary>
		/// Starts null. Clone handles that case and always gives the copy a list, which is empty at
		/// least.
		/// </summary>
		[XmlIgnore]
        [DataMember]
		protected System.Collections.Generic.List<string> m_Members;

        /// <summary>
        /// True for a new instance until a caller sets it.
        /// </summary>
        [XmlIgnore]
        [DataMember]
		protected bool m_AllHostsUp = true;

		public SmCluster()
		{
            // Runs after the SmHost constructor has set the host type, so the cluster type
            // overwrites it.
            this.m_strType = ApplicationTypeConstants.CLUSTER;
		}

        [XmlElement("members")]
		public System.Collections.Generic.List<string> Members
		{
			get
			{
				return (this.m_Members);
			}
			set
			{
				this.m_Members = value;
			}
		}

        [XmlElement("allhostsup")]
        public bool AllHostsUp
        {
            get
            {
                return this.m_AllHostsUp;
            }
            set
            {
                this.m_AllHostsUp = value;
            }
        }

		/// <summary>
		/// Return newly created cluster host
		/// </summary>
		public Object Clone()
		{
            SmCluster cluster = new SmCluster() 
			{
				
                Name        = this.Name, 
                Type        = this.Type, 
                Parent      = this.Parent,
                Host        = this.Name,
                Domain      = this.Domain,
                Version     = this.Version,
                SMCoreConfigured    = this.SMCoreConfigured,
                Port                = this.Port,
				ConfigurationMessageList = this.ConfigurationMessageList,
				Members = new List<string>(),
				AllHostsUp = this.AllHostsUp
			};

			// Member names are copied one by one into the copy's own list, so editing either list
			// leaves the other unchanged. ConfigurationMessageList, by contrast, is the same list
			// object in both.
			if (this.Members != null)
			{ 
				foreach (string Member in this.Members)
				{
					cluster.Members.Add(Member);
				}
			}

            // Each child is cloned in turn; a Clone result that is not an SmObject becomes null
            // through the as cast before it is added.
            foreach (SmObject smObj in this.Children)
            {
                cluster.Children.Add(smObj.Clone() as SmObject);
            }

            return cluster;
		}
	}
}
