using System;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// SnapManager application instance
    /// Represents a part (instance) of an application. 
    /// This might be a VM in Hyper-v (if fault tolerent clusters supported)
    /// or a VM instance on a cluster. etc.
    /// </summary>
    [DataContract]
    public class SmAppInstance : ISmAppInstance
    {
        /// <summary>
        /// Application instance name
        /// </summary>
        [DataMember]
        protected string m_strName;

        /// <summary>
        /// Application instance type
        /// </summary>
        [DataMember]
        protected string m_strType;

        /// <summary>
        /// Constructor
        /// </summary>
        public SmAppInstance()
        {
            // The parameterless path starts with empty strings, not null, so GetDescription yields
            // "[]".
            m_strName = string.Empty;
            m_strType = string.Empty;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="strName">Application instance name</param>
        /// <param name="strType">Application instance type</param>
        public SmAppInstance(string strName, string strType)
        {
            // Stored as given; null is allowed.
            this.m_strName = strName;
            this.m_strType = strType;
        }

        #region ISmAppInstance

        /// <summary>
        /// Application instance name
        /// </summary>
        public virtual string Name
        {
            // Virtual so platform-specific instance types can supply their own name.
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
            }
        }

        /// <summary>
        /// Application instance type
        /// </summary>
        public virtual string Type
        {
            get
            {
                return m_strType;
            }
            set
            {
                m_strType = value;
            }
        }

        #endregion ISmAppInstance

        #region Methods

        /// <summary>
        /// Returns a unique string descriptor of the object
        /// </summary>
        /// <returns>Unique string descriptor of the object</returns>        
        public string GetDescription()
        {
            // Null name or type renders as empty, for example "[hyperv]".
            return string.Format("{0}[{1}]", this.m_strName, this.m_strType);
        }

        #endregion Methods
    }
}
