using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Takes no request and covers all registered storage systems.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IGenericEvent))]
    public interface ISmStorageSystemManagement : ISmStorageManagement, ISmServiceProvider
    {
        // Get the list of host cifs share names
        [OperationContract]
        SmGetActiveStoragesResponse GetCIFSharesforRegisteredStorageSystems();
    }
}
