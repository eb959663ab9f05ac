using System.Xml.Serialization;
using System.ServiceModel;

using SnapManager.EventService;

namespace GaldaLor.SnapManager
{
    public class SCVMMIntegrationManager : ISmSCVMMIntegrationService, ISmServiceProvider
    {
    }
}
