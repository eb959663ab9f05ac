/*
 * Pairs a name with an id. Name starts empty, while Id is null unless the two-argument constructor
 * or the setter gives it a value.
 */
using System;

namespace SmhvPSSnapin
{
    public class PSSmObject
    {
        protected string m_strName = String.Empty;
        /// <summary>
        /// Has no initializer, unlike m_strName, so it reads null after the parameterless
        /// constructor.
        /// </summary>
        protected string m_Id;

        public PSSmObject()
        {
            this.m_strName = String.Empty;
        }

        public PSSmObject(string strName, string id) 
        { 
            this.m_strName = strName;
            this.m_Id = id;
        }

        public string Name
        {
            get { return this.m_strName; }
            set { this.m_strName = value; }
        }

        public string Id
        {
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }
    }
}
