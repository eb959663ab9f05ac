/*
 * Data-contract response to plugin registration; it adds no members beyond SmResponse.
 */
namespace GaldaLor.SnapManager
{
    #region using....
    using System.Runtime.Serialization;
    using _SM = GaldaLor.SnapManager;
    #endregion

    [DataContract()]
    public class SmRegisterPluginResponse : SmResponse
    {

    }
}
