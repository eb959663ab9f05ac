/*
 * Request listing the ids of policies to fetch. Unlike the delete request, the list stays null
 * until a caller assigns one.
 */
namespace GaldaLor.SnapManager
{
    #region using....
    using System.Collections.Generic;
    using _SM = GaldaLor.SnapManager;
    #endregion

    public class SmGetPolicyRequest : SmRequest
    {
        protected List<string> m_PolicyIds;
        public List<string> PolicyIds
        {
            get { return m_PolicyIds; }
            set { m_PolicyIds = value; }
        }

        public SmGetPolicyRequest()
        {

        }
    }
}
