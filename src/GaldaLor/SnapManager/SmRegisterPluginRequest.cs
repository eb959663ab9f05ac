/*
 * Data-contract request carrying the SmPluginInfo to register. Only the marked field m_PluginInfo
 * is serialized, and it starts as a new SmPluginInfo rather than null.
 */
namespace GaldaLor.SnapManager
{
    #region using....
    using System.Runtime.Serialization;
    using _SM = GaldaLor.SnapManager;
    #endregion

    [DataContract()]
    public class SmRegisterPluginRequest : SmRequest
    {
        [DataMember]
        protected SmPluginInfo m_PluginInfo = new SmPluginInfo();
        public SmPluginInfo PluginInfo
        {
            get { return m_PluginInfo; }
            set { m_PluginInfo = value; }
        }

        public SmRegisterPluginRequest()
        {

        }
    }
}
