/*
 * Request naming the policies to delete by id. The list starts empty rather than null, but the
 * setter may replace it with anything, null included.
 */
namespace GaldaLor.SnapManager
{
    #region using....
    using System.Collections.Generic;
    using _SM = GaldaLor.SnapManager;
    #endregion
    public class SmDeletePolicyRequest : SmRequest
    {
        protected List<string> m_lstPolicyIds = new List<string>();
        public List<string> PolicyIds
        {
            get { return m_lstPolicyIds; }
            set { m_lstPolicyIds = value; }
        }

        public SmDeletePolicyRequest()
        {

        }
    }
}
