/*
 * Request carrying one SmPolicy to create; the policy stays null until set, because the
 * constructor leaves it unassigned.
 */
namespace GaldaLor.SnapManager
{
    #region using....
    using _SM = GaldaLor.SnapManager;
    #endregion
    
    public class SmCreatePolicyRequest : SmRequest
    {
        protected SmPolicy m_Policy;

        public SmPolicy Policy
        {
            get { return m_Policy; }
            set { m_Policy = value; }
        }

        public SmCreatePolicyRequest()
        {

        }
    }
}
