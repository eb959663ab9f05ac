/*
 * Response to policy creation; it adds no members beyond SmResponse.
 */
namespace GaldaLor.SnapManager
{
    #region using....
    using _SM = GaldaLor.SnapManager;
    #endregion
    
    public class SmCreatePolicyResponse : SmResponse
    {

    };
}
