/*
 * Data-contract request naming one plugin by id. The id starts as an empty string, and the
 * serializer writes the marked field m_Id, not the PluginId property.
 */
namespace GaldaLor.SnapManager
{
    #region using....
    using System.Runtime.Serialization;
    using _SM = GaldaLor.SnapManager;
    #endregion

    [DataContract()]
    public class SmGetPluginInfoRequest : SmRequest
    {
        [DataMember]
        protected string m_Id = string.Empty;
        public string PluginId
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public SmGetPluginInfoRequest()
        {

        }
    }
}
