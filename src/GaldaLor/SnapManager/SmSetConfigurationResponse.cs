using Microsoft.Practices.EnterpriseLibrary.Caching;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Returns the host that the settings were applied to.
    /// </summary>
    [DataContract]
    public class SmSetConfigurationResponse : SmResponse
    {
        /// <summary>
        /// Serialized as a field, so this name is part of the contract.
        /// </summary>
        [DataMember]
        protected SmHost configuredHost;

        /// <summary>
        /// The details of the SnapManager that has been Configured with the setup information.
        /// </summary>
        public SmHost ConfiguredHost
        {
            get
            {
                return configuredHost;
            }
            set
            {
                configuredHost = value;
            }
        }
    }
}
