/*
 * Describes a plugin: its name, description and id, the application it protects, and the assembly
 * and type names that implement it. SmAppType names an application and lists the object types it
 * exposes. SmAppObjectType forms a tree through ChildTypes, each node saying whether objects of
 * that type can be backed up. SmTypeInfo pairs an assembly name with a type name. None of these
 * classes validate or load anything; they only carry data.
 */
namespace GaldaLor.SnapManager
{
    #region using....
    using System;
    using System.Collections.Generic;
    using _SM = GaldaLor.SnapManager;
    #endregion 

    // Application type 
    public class SmAppObjectType
    {
        /// <summary>
        /// Type name of this node; empty by default.
        /// </summary>
        protected string m_strType;
        protected bool m_bCanBackup;
        /// <summary>
        /// Starts as an empty list created for this node, so a tree is built by adding to
        /// ChildTypes.
        /// </summary>
        protected List<SmAppObjectType> m_lstChildren;

        public SmAppObjectType()
        {
            m_strType = string.Empty;
            // Backup is allowed unless a caller turns it off.
            m_bCanBackup = true;
            m_lstChildren = new List<SmAppObjectType>();
        }
        public string Type
        {
            get { return m_strType; }
            set { m_strType = value; }
        }

        public bool CanBackup
        {
            get { return m_bCanBackup; }
            set { m_bCanBackup = value; }
        }

        public List<SmAppObjectType> ChildTypes
        {
            get { return m_lstChildren; }
            set { m_lstChildren = value; }
        }
    };

    // an Application type. type of applications like SQL, Exchange,  Oracle and Vmware
    public class SmAppType
    {
        protected string m_strName;
        //List of types contained in this object
        protected List<SmAppObjectType> m_lstAppObjTypes;

        public SmAppType()
        {
            m_strName = string.Empty;
            m_lstAppObjTypes = new List<SmAppObjectType>();
        }
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public List<SmAppObjectType> AppObjectTypes
        {
            get { return m_lstAppObjTypes; }
            set { m_lstAppObjTypes = value; }
        }

    };
        
    //Info about type of dll/assembly..
    public class SmTypeInfo
    {
        /// <summary>
        /// Both names start empty rather than null.
        /// </summary>
        protected string m_strAssembly = string.Empty;
        protected string m_strType = string.Empty;

        public string Assembly
        {
            get { return m_strAssembly; }
            set { m_strAssembly = value; }
        }

        public string Type
        {
            get { return m_strType; }
            set { m_strType = value; }
        }
    }
 
    /// <summary>
    /// Class to hold plug-in configuration data.
    /// </summary>
    public class SmPluginInfo
    {
        protected string m_strName;
        protected string m_strDescription;
        protected SmAppType m_AppType;
        /// <summary>
        /// These three stay null until set, because the constructor does not create them, unlike
        /// m_AppType.
        /// </summary>
        protected SmTypeInfo m_TypePlugin;
        protected SmTypeInfo m_TypeProtectionService;
        protected SmTypeInfo m_TypeRecoveryService;
        /// <summary>
        /// Free-form plugin data of any type; null by default.
        /// </summary>
        protected object m_pluginDetails;
        protected string m_Id = string.Empty;

        public SmPluginInfo()
        {
            m_strName = string.Empty;
            m_strDescription = string.Empty;
            m_AppType = new SmAppType();
            m_pluginDetails = null;
        }

        public SmTypeInfo PlugInType
        {
            get { return m_TypePlugin; }
            set { m_TypePlugin = value; }
        }

        public SmTypeInfo ProtectionServiceType
        {
            get { return m_TypeProtectionService; }
            set { m_TypeProtectionService = value; }
        }

        public SmTypeInfo RecoveryServiceType
        {
            get { return m_TypeRecoveryService; }
            set { m_TypeRecoveryService = value; }
        }
        public SmAppType ApplicationType
        {
            get { return m_AppType; }
            set { m_AppType = value; }
        }
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }

        public object Details
        {
            get { return m_pluginDetails; }
            set { m_pluginDetails = value; }
        }

        public string PluginId
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

    }
}
