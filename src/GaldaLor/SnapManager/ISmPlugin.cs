using System.ServiceModel;

namespace GaldaLor.SnapManager
{
	/// <summary>
	/// The interface used to manage su-plugins. Each sub-plugin needs to
	/// be registered with SnapMgr. The exposed interfaces help initialize,
	/// start and stop the sub-plugins - this interface provides the exact
	/// sequence.
	/// The whole healthcare information of the child plugin needs to be 
	/// provided in the plugindetails structure to visibly identify the smplugin
	/// on UI directly.
	/// </summary>
	public interface ISmPlugin
	{
		SmPluginInfo PluginDetails
		{
			get;set;
		}

		/// <summary>
		/// Each step takes one untyped parameter whose content is up to the implementation.
		/// </summary>
		void Initialize(object NamelessParameter);
		void Start(object NamelessParameter);
		void Stop(object NamelessParameter);
		void Pause(object NamelessParameter);
		/// <summary>
		/// Ping lets the host check whether the plugin is still responsive.
		/// </summary>
		void Ping();
	}
}
