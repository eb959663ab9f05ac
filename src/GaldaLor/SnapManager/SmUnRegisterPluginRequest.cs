/*
 * Data-contract request naming the plugin to unregister by id. The id starts empty, and the
 * serializer writes the marked field m_Id.
 */
namespace GaldaLor.SnapManager
{
    #region using....
    using System.Runtime.Serialization;
    using _SM = GaldaLor.SnapManager;
    #endregion

    [DataContract()]
    public class SmUnRegisterPluginRequest : SmRequest
    {
        [DataMember]
        protected string m_Id = string.Empty;
        public string PluginId
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public SmUnRegisterPluginRequest()
        {

        }
    }
}
