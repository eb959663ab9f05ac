/*
 * Holds a list of hosts and renders their names as one comma-separated string.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
	[Serializable]
	public class SmHostInfo
	{
		[XmlIgnore]
		[DataMember]
		protected List<SmHost> m_hosts = new List<SmHost>();

		[XmlElement("host")]
		public List<SmHost> Hosts {
			get
			{
				return m_hosts;
			}
			set
			{
				m_hosts = value;
			}
		}

		/// <summary>
		/// For hosts named A and B the loop yields "A,B,", and TrimEnd removes the trailing comma
		/// to give "A,B". A null or empty list gives an empty string, and any exception, such as
		/// one from a null entry, also returns empty.
		/// </summary>
		public string GetHostList()
		{
			string strHost = string.Empty;

			try
			{
				if (m_hosts == null)
				{
					return strHost;
				}

				foreach (SmHost h in m_hosts)
				{
					strHost += h.Name + ",";
				}

				strHost = strHost.TrimEnd(new char[] { ',' });
				return strHost;
			}
			catch (Exception)
			{
				return string.Empty;
			}
			catch
			{
				return string.Empty;
			}
		}
	}
}
