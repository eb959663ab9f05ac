/*
 * Single call returning a shadow-copy EMS message, layered on the storage-management and
 * service-provider contracts; it declares no SmFault.
 */
using System.ServiceModel;
using System.Xml.Serialization;

namespace GaldaLor.SnapManager
{
    [ServiceContract(CallbackContract = typeof(IGenericEvent))]
    public interface ISmCIFSShadowCopyManagement : ISmStorageManagement, ISmServiceProvider
	{
		[OperationContract]
		SmShadowCopyEMSResponse GetShadowCopyEmsMessage(SmShadowCopyEMSRequest request);
	}
}
