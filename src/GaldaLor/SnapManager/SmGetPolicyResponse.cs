/*
 * Response holding the fetched SmPolicy list. The list stays null until set, because nothing here
 * creates it.
 */
namespace GaldaLor.SnapManager
{
    #region using....
    using System.Collections.Generic;
    using _SM = GaldaLor.SnapManager;
    #endregion
    
    public class SmGetPolicyResponse : SmResponse
    {
        protected List<SmPolicy> m_PolicyInfo;
        public List<SmPolicy> PolicyInfo
        {
            get { return m_PolicyInfo; }
            set { m_PolicyInfo = value; }
        }

    };
}
