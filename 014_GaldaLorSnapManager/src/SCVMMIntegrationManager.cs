using System.Xml.Serialization;
using System.ServiceModel;


namespace GaldaLor.SnapManager
{
    public class SCVMMIntegrationManager : ISmSCVMMIntegrationService, ISmServiceProvider
    {
    }
}
