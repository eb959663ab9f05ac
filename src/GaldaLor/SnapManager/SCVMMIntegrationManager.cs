/*
 * Exposes the SCVMM import operation of the integration service contract, but the operation always
 * throws NotSupportedException and never returns a response.
 */
using System.Xml.Serialization;
using System.ServiceModel;


namespace GaldaLor.SnapManager
{
    public class SCVMMIntegrationManager : SmServiceProvider, ISmSCVMMIntegrationService, ISmServiceProvider
    {
        /// <summary>
        /// No client or service in the tree calls this import.
        /// </summary>
        public SmImportFromScvmmResponse ImportFromSCVMM(SmImportFromScvmmRequest request)
        {
            throw new System.NotSupportedException();
        }
    }
}
