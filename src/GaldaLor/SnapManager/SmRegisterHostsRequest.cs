/*
 * Request contract carrying an SmHostInfo host list, which starts as a new empty instance.
 */
namespace GaldaLor.SnapManager
{
	using System.Runtime.Serialization;
	
	[DataContract(Namespace = SmGlobals.NS_SM)]
	public class SmRegisterHostsRequest : SmRequest
	{
		[DataMember]
		protected SmHostInfo m_hosts = new SmHostInfo();

		public SmHostInfo HostInfo
		{
			get
			{
				return m_hosts;
			}

			set
			{
				m_hosts = value;
			}
		}
    }
}
