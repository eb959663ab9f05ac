/*
 * Data-contract response carrying a list of SmPluginInfo. Only the marked field m_lstPlugins is
 * serialized, and it starts as an empty list, so callers can add without a null check.
 */
namespace GaldaLor.SnapManager
{
    #region using....
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using _SM = GaldaLor.SnapManager;
    #endregion

    [DataContract()]
    public class SmGetPluginsResponse : SmResponse
    {
        [DataMember]
        protected List<SmPluginInfo> m_lstPlugins = new List<SmPluginInfo>();
        public List<SmPluginInfo> Plugins
        {
            get { return m_lstPlugins; }
            set { m_lstPlugins = value; }
        }

        public SmGetPluginsResponse()
        {

        }
    }
}
