using System.ServiceModel;

namespace GaldaLor.SnapManager
{
	/// <summary>
	/// Interface used to manage or configure external plugins.
	/// Any external plugins can manage display, format and security settings of the
	/// UI via the external plugins. This interface provides creating,
	/// updating, deleting and displaying of the external plugins.
	/// By default, each plugin under the sub=plugin needs to be registered with 
	/// SnapMgr during installation.
	/// </summary>

    [ServiceContract]
    public interface ISmPluginManagement : ISmServiceProvider
    {
        /// <summary>
        /// Not a duplex contract: it declares no callback, unlike most services here.
        /// </summary>
        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetPluginsResponse GetSmPlugins(SmGetPluginsRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetPluginInfoResponse GetSmPluginInfo(SmGetPluginInfoRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmRegisterPluginResponse RegisterSmPlugin(SmRegisterPluginRequest request);

        /// <summary>
        /// Unregistering takes an SmUnRegisterServiceRequest, not a plugin-specific request type.
        /// </summary>
        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmUnRegisterPluginResponse UnRegisterPlugin(SmUnRegisterServiceRequest request);
    }
}
