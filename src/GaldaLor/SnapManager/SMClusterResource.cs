namespace GaldaLor.SnapManager
{
    #region Imports

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management;
    using System.ComponentModel;
    using Microsoft.Win32;
    using System.Reflection;
    using System.Security.Principal;
    using System.Security.AccessControl;
    using Microsoft.ManagementConsole;
    using System.Windows.Forms;
    using SnapMgrHelper;

    #endregion
    /// <summary>
    /// Class to represent a cluster resource. 
    /// </summary>
    public class SMClusterResource
    {
        #region Fields

        /// <summary>
        /// Machine on which the cluster resource is present. 
        /// </summary>
        protected string m_strMachine;

        /// <summary>
        /// WMI scope required to connect to cluster. 
        /// </summary>
        protected string _scope_cluster;

        /// <summary>
        /// Represents the name of the cluster resource. 
        /// Read from MSCluster_Resource.Name property class. 
        /// </summary>
        public string strName;

        /// <summary>
        /// Represents the type of the cluster resource. 
        /// Read from MSCluster_Resource.Type property class. 
        /// </summary>
        public string strType;

        /// <summary>
        /// Represents the current state of cluster resource. 
        /// Read from MSCluster_Resource.State property class. 
        /// </summary>
        public SMClusterResourceState state = SMClusterResourceState.ClusterResourceStateUnknown;

        /// <summary>
        /// Represents the current owner node of the cluster resource. 
        /// Read from MSCluster_ResourceToOwnerNode.GroupComponent property class. 
        /// </summary>
        public string strOwner;

        /// <summary>
        /// Represents the resource group to which the cluster resource belongs. 
        /// Read from MSCluster_ResourceGroup.GroupComponent property class. 
        /// </summary>
        public string strResGroup;

        /// <summary>
        /// Represents the current status of cluster resource. 
        /// Read from MSCluster_Resource.Status property class. 
        /// </summary>
        public string strStatus;

        /// <summary>
        /// Dictionary of all the accessible/readable properties for the cluster resource.
        /// </summary>
        public Dictionary<string, SMCIMProperty> _props;

        /// <summary>
        /// Dictionary of all the accessible/readable 'PrivateProperties' for the cluster resource.
        /// </summary>
        public Dictionary<string, SMCIMProperty> _priv_props;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor to initiate the object
        /// </summary>
        public SMClusterResource()
        {
            LogManager.Log(MethodBase.GetCurrentMethod().Name + " - Begin");
            this.Init();

            // m_strMachine has not been assigned at this point, so the scope is built from its
            // default value.
            this._scope_cluster = WmiQueries._scope_cluster(this.m_strMachine);
            LogManager.Log(MethodBase.GetCurrentMethod().Name + " - End");
        }

        /// <summary>
        /// Constructor to initiate the object
        /// </summary>
        public SMClusterResource(string strMachine)
        {
            try
            {
                LogManager.Log(MethodBase.GetCurrentMethod().Name + " - Begin");
                this.Init();

                // The machine must be set before the scope is built, because _scope_cluster reads
                // it.
                this.m_strMachine = strMachine;
                this._scope_cluster = WmiQueries._scope_cluster(this.m_strMachine);
            }
            finally
            {
                LogManager.Log(MethodBase.GetCurrentMethod().Name + " - End");
            }
        }

        #endregion

        #region Methods

        #region Initialization

        /// <summary>
        /// Function to initialize the fields
        /// </summary>
        public void Init()
        {
            try
            {
                LogManager.Log(MethodBase.GetCurrentMethod().Name + " - Begin");
                this.strName = string.Empty;
                this.strType = string.Empty;
                this.state = SMClusterResourceState.ClusterResourceStateUnknown;
                this.strOwner = string.Empty;
                this.strResGroup = string.Empty;
                this.strStatus = string.Empty;
                // Both dictionaries compare keys without regard to case, so property names from
                // WMI can be looked up in any casing.
                this._props = new Dictionary<string, SMCIMProperty>(StringComparer.OrdinalIgnoreCase);
                this._priv_props = new Dictionary<string, SMCIMProperty>(StringComparer.OrdinalIgnoreCase);
            }
            finally
            {
                LogManager.Log(MethodBase.GetCurrentMethod().Name + " - End");
            }
        }

        #endregion

        #region Property Access

        /// <summary>
        /// Function to return the requested property value.
        /// </summary>
        /// <typeparam name="T">Expected Type of the Property </typeparam>
        /// <param name="strProperty">Name of the property whose value has to be returned</param>
        /// <param name="bPrivate">true = if the requested property is of PrivateProperties, false = if the requested property is a standard property</param>
        /// <returns>Value of the property with the specified type</returns>
        public T GetResProperty<T>(string strProperty, bool bPrivate)
        {
            try
            {
                LogManager.Log(MethodBase.GetCurrentMethod().Name + " - Begin");
                // This check relies on ProcessSmError to stop execution. If it returned,
                // TryGetValue would throw ArgumentNullException on a null name.
                if (string.IsNullOrEmpty(strProperty))
                {
                    LogManager.Log("Invalid Input: Property Name is null/empty.");
                    SmExceptionHandler.ProcessSmError("Invalid Input: Property Name is null/empty.");
                }
                SMCIMProperty value = null;

                bool ret = false;
                if (bPrivate)
                    ret = this._priv_props.TryGetValue(strProperty, out value);
                else
                    ret = this._props.TryGetValue(strProperty, out value);

                // A missing key, a null entry and a null value all lead to the same error path. A
                // caller therefore cannot tell an absent property from one that is present but
                // unset.
                if (ret == false || value == null || value.Value == null)
                {
                    LogManager.Log("Property look up failed: [" + strProperty + "].The property/property value could be null/empty.");
                    SmExceptionHandler.ProcessSmError(string.Format("Failed to lookup property {0}", strProperty));
                }
                try
                {
                    // The value is cast as boxed, so T must match the stored CLR type exactly. For
                    // example, a UInt32 property read as int fails the cast, and this method then
                    // returns default(T), which is 0, instead of throwing.
                    return (T)value.Value;
                }
                catch(Exception)
                {
                    LogManager.Log("Error: Failed to cast the property value to the specified type");
                    return default(T);
                }
            }
            finally
            {
                LogManager.Log(MethodBase.GetCurrentMethod().Name + " - End");
            }
        }

        /// <summary>
        /// Function to return the requested property value.
        /// </summary>
        /// <typeparam name="T">Expected Type of the Property </typeparam>
        /// <param name="strProperty">Name of the property whose value has to be returned</param>
        /// <returns>Value of the property with the specified type</returns>
        public T GetProperty<T>(string strProperty)
        {
            try
            {
                LogManager.Log(MethodBase.GetCurrentMethod().Name + " - Begin");
                return this.GetResProperty<T>(strProperty, false);
            }
            finally
            {
                LogManager.Log(MethodBase.GetCurrentMethod().Name + " - End");
            }
        }

        /// <summary>
        /// Function to return the requested PrivateProperties value.
        /// </summary>
        /// <typeparam name="T">Expected Type of the 'PrivateProperties' property</typeparam>
        /// <param name="strProperty">Name of the 'PrivateProperties' property whose value has to be returned</param>
        /// <returns>Value of the 'PrivateProperties' property with the specified type</returns>
        public T GetPrivateProperty<T>(string strProperty)
        {
            try
            {
                LogManager.Log(MethodBase.GetCurrentMethod().Name + " - Begin");
                return this.GetResProperty<T>(strProperty, true);
            }
            finally
            {
                LogManager.Log(MethodBase.GetCurrentMethod().Name + " - End");
            }
        }

        #endregion

        #region Utility Methods

        /// <summary>
        /// Function to get the cluster resource data for diagnostics
        /// </summary>
        /// <returns>Cluster Resource data as string</returns>
        public string Description()
        {
            string strDescription = string.Empty;

            try
            {
                // Empty fields are printed with blank values so the bracketed layout stays the
                // same. Status is included only when it is present.
                if (string.IsNullOrEmpty(this.strName))
                    strDescription += "[Name: " + string.Empty + ",";
                else
                    strDescription += "[Name: " + this.strName + ",";

                if (string.IsNullOrEmpty(this.strType))
                    strDescription += "Type: " + string.Empty + ",";
                else
                    strDescription += "Type: " + this.strType + ",";

                if (string.IsNullOrEmpty(this.strOwner))
                    strDescription += "Owner: " + string.Empty + ",";
                else
                    strDescription += "Owner: " + this.strOwner + ",";

                strDescription += "State: " + this.state.ToString() + ",";

                if (!string.IsNullOrEmpty(this.strStatus))
                    strDescription += "Status: " + this.strStatus + ",";

                strDescription += "]";
                return strDescription;
            }
            catch (Exception)
            {
                return strDescription;
            }
            catch
            {
                return strDescription;
            }
            finally
            {
            }
        }
        #endregion

        #region Class Specific Methods

        /// <summary>
        /// Escapes a value for use inside a double-quoted WQL string literal.
        /// </summary>
        private static string EscapeWql(object value)
        {
            if (value == null)
                return string.Empty;
            // Backslashes are doubled first and quotes escaped second. Doing it in the other order
            // would double the backslash added for each quote. For example, a"b becomes a\"b, and
            // C:\x becomes C:\\x. A null value gives an empty literal "".
            return value.ToString().Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        /// <summary>
        /// Function to generate the private properties based WQL clause
        /// </summary>
        /// <returns>WQL query checking the existence of the resource</returns>
        public static string _wql_checkexistence(SMClusterResource res, List<string> lstProps)
        {
            string strWql = string.Empty;
            try
            {
                LogManager.Log(MethodBase.GetCurrentMethod().Name + " - Begin");
                //Querying with the MSCLUSTER_RESOURCE property - retrieving only the resource that is created
                strWql = string.Format("SELECT * FROM MSCLUSTER_RESOURCE WHERE Name = \"{0}\" AND Type = \"{1}\"",
                                            EscapeWql(res.strName), EscapeWql(res.strType)); 

                // A null or empty list is not an error. The query then matches on Name and Type
                // only.
                if (lstProps == null || lstProps.Count <= 0)
                {
                    LogManager.Log("Properties for the WMI Query 'WHERE' clause is not specified.");
                    return strWql;
                }

                //Building the WMI query with the requested set of properties
                LogManager.Log("Generating the WMI Query based on the input properties.");
                foreach (string props in lstProps)
                {
                    SMCIMProperty cProp = null;

                    // Only names found in _priv_props are used, so names not present are skipped
                    // quietly. The lookup ignores case, but the clause uses cProp.Name as stored.
                    bool ret = res._priv_props.TryGetValue(props, out cProp);

                    if (ret == false)
                        continue;

                    // String values are quoted and escaped. Unsigned integer values are written
                    // bare, without quotes. Any other CIM type is logged and left out, so the
                    // query can match more broadly than the caller asked for.
                    if (cProp.CIMType == CimType.String)
                    {
                        string strClause = string.Format(" AND PrivateProperties.{0} = \"{1}\"", cProp.Name, EscapeWql(cProp.Value));
                        strWql += strClause;
                    }
                    else if (cProp.CIMType == CimType.UInt32 ||
                        cProp.CIMType == CimType.UInt16 ||
                        cProp.CIMType == CimType.UInt64 ||
                        cProp.CIMType == CimType.UInt8)
                    {
                        // The value is inserted with its default ToString. This is valid WQL for
                        // unsigned integers, for example "AND PrivateProperties.X = 5".
                        string strClause = string.Format(" AND PrivateProperties.{0} = {1}", cProp.Name, cProp.Value);
                        strWql += strClause;
                    }
                    else
                    {
                        LogManager.Log("Error: Unsupported Property specified for WQL formation.WQL: " + strWql);
                    }
                }

                return strWql;
            }
            finally
            {
                // The query as built so far is logged even when an exception ends the method
                // early.
                LogManager.Log(strWql);
                LogManager.Log(MethodBase.GetCurrentMethod().Name + " - End");
            }
        }

        /// <summary>
        /// Function to populate the collection of properties of Cluster Resource
        /// </summary>
        /// <param name="listProps">Collection of Management Properties</param>
        public void InitProperties(PropertyDataCollection listProps)
        {
            try
            {
                LogManager.Log(MethodBase.GetCurrentMethod().Name + " - Begin");

                if (listProps == null)
                {
                    LogManager.Log("Input PropertyDataCollection is null/empty.");
                    return;
                }

                object objPrivate = null;

                //Generic properties
                foreach (PropertyData prop in listProps)
                {
                    PropertyData cManProp = prop;

                    SMCIMProperty cCIMProp = new SMCIMProperty(cManProp.Name, cManProp.Value, cManProp.Type);

                    // Add throws on a repeated name. The dictionary ignores case, so names
                    // differing only in case also collide.
                    this._props.Add(cManProp.Name, cCIMProp);

                    // The PrivateProperties value is kept so its embedded object can be flattened
                    // into _priv_props below. It is also stored whole in _props.
                    if (cManProp.Name.ToLower() == "PrivateProperties".ToLower())
                    {
                        objPrivate = cManProp.Value;
                    }
                }

                // A missing or null PrivateProperties value is only logged. _props stays filled
                // and _priv_props stays empty, so later private lookups report lookup failures.
                if (objPrivate == null)
                {
                    LogManager.Log("Error: Could not find the 'PrivateProperties' property of the Cluster Resource.");
                    return;
                }

                ManagementBaseObject objPriv = objPrivate as ManagementBaseObject;

                if (objPriv == null)
                {
                    LogManager.Log("Error: Failed to cast 'PrivateProperties' property to 'ManagementBaseObject' type.");
                    return;
                }

                PropertyDataCollection ListPriv = objPriv.Properties;
                if (ListPriv == null || ListPriv.Count <= 0)
                {
                    LogManager.Log("Cluster Resource's 'PrivateProperties' is null/empty.");
                    return;
                }

                foreach (PropertyData prop in ListPriv)
                {
                    PropertyData cManProp = prop;

                    SMCIMProperty cCIMProp = new SMCIMProperty(cManProp.Name, cManProp.Value, cManProp.Type);

                    this._priv_props.Add(cManProp.Name, cCIMProp);
                }
            }
            finally
            {
                LogManager.Log(MethodBase.GetCurrentMethod().Name + " - End");
            }
        }

        /// <summary>
        /// Function to initialize this existing cluster resource.
        /// </summary>
        /// <param name="pMObj">Cluster Resource object from Cluster</param>
        /// <param name="bInitGroup">true = initialize the resource's ResourceGroup</param>
        /// <param name="bInitOwner">true = initialize the resource's OwnerNode</param>
        public void Initialize(ManagementObject pMObj, bool bInitGroup, bool bInitOwner)
        {
            try
            {
                LogManager.Log(MethodBase.GetCurrentMethod().Name + " - Begin");
                if (pMObj == null)
                {
                    SmExceptionHandler.ProcessSmError("The Management Object passed for initialization is null/empty.");
                }

                // Reads the WMI system property "__CLASS" so the object can be checked as
                // MSCluster_Resource before any of its properties are used.
                string strClassName = pMObj.Properties["__CLASS"].Value as string;
                if (string.IsNullOrEmpty(strClassName))
                {
                    SmExceptionHandler.ProcessSmError("The Management Object passed for initialization is not valid.");
                }

                if (strClassName.ToLower() != "MSCluster_Resource".ToLower())
                {   
                    SmExceptionHandler.ProcessSmError("The Management Object passed for initialization is not of Class: MSCluster_Resource.");
                }

                LogManager.Log("Initializing the Resource information: [Processing]");
                this.strName = pMObj.Properties["Name"].Value as string;
                this.strType = pMObj.Properties["Type"].Value as string;
                // The WMI State value arrives boxed as uint, so it has to be unboxed as uint first
                // and then converted to int. A direct (int) cast on the boxed value would throw
                // InvalidCastException.
                this.state = (SMClusterResourceState)(int)(uint)pMObj.Properties["State"].Value;
                this.strStatus = pMObj.Properties["Status"].Value as string;
                if (this.strStatus == null)
                    this.strStatus = string.Empty;
                LogManager.Log("Name=" + this.strName + "; Type=" + this.strType);
                // This runs once for each Initialize call and adds to _props and _priv_props with
                // Add, so a second Initialize on the same object throws ArgumentException on the
                // first duplicate name. Call Init first to clear both dictionaries.
                this.InitProperties(pMObj.Properties);
                LogManager.Log("Initializing the Resource information: [Completed]");

                ManagementObjectCollection ListObj = null;
                ManagementObject[] LstObjects = null;

                if (bInitGroup)
                {
                    LogManager.Log("Initializing the Resource Group information for the resource: [Processing]");

                    string strWqlGroup = WmiQueries._wql_resgroup_assoc(strName);

                    ManagementObjectSearcher GroupMgt = SmWmiConnection.GetSearcher(_scope_cluster, strWqlGroup);
                    ListObj = GroupMgt.Get();
                    // Only the first association returned is kept. CopyTo into a one-element array
                    // throws ArgumentException when the query returns more than one row. When it
                    // returns none, LstObjects[0] stays null and reading it throws
                    // NullReferenceException, which is wrapped by the outer catch.
                    LstObjects = new ManagementObject[1];
                    ListObj.CopyTo(LstObjects, 0);

                    //Resource group
                    string strWMIPath = LstObjects[0].Properties["GroupComponent"].Value as string;
                    this.strResGroup = WmiQueries._Trim_ResGroup(strWMIPath);
                    LogManager.Log("Initializing the Resource Group[" + strWMIPath + "] information for the resource: [Completed]");
                }

                if (bInitOwner)
                {
                    // A failure to resolve the owner node is swallowed here. strOwner is left
                    // empty, so callers must treat an empty owner as "unknown" instead of
                    // expecting an exception.
                    try
                    {
                        LogManager.Log("Initializing the Owner Node information for the resource: [Processing]");
                        string strWqlOwner = WmiQueries._wql_res_owner(strName);

                        ManagementObjectSearcher NodeMgt = SmWmiConnection.GetSearcher(_scope_cluster, strWqlOwner);
                        ListObj = NodeMgt.Get();
                        // The same one-element CopyTo rule applies as for the group lookup. More
                        // than one owner row or no owner row both throw, and this try block
                        // catches either one.
                        LstObjects = new ManagementObject[1];
                        ListObj.CopyTo(LstObjects, 0);

                        //Owner node
                        string strWMIPath = LstObjects[0].Properties["GroupComponent"].Value as string;
                        this.strOwner = WmiQueries._Trim_OwnerNode(strWMIPath);
                        LogManager.Log("OwnerKey = " + strWMIPath + "; Owner = " + this.strOwner);
                    }
                    catch(Exception e)
                    {
                        this.strOwner = string.Empty;
                        LogManager.Log("An Unexpected error occurred while retrieving the owner of the Resource: " + this.strName +",Resource Group: "+ this.strResGroup);
                        LogManager.Log("Error Details:" + e.Message);
                    }
                    finally
                    {
                        LogManager.Log("Initializing the Owner Node information for the resource: [Completed]");
                    }
                }
            }
            catch (Exception e)
            { 
                // SmException is rethrown unchanged, so errors raised through ProcessSmError reach
                // the caller as they are. Every other exception is rethrown too, keeping its
                // original stack trace.
                if (e is SmException)
                    throw;

                SmException sme = new SmException(e, "An Unexpected error occurred while initializing the resource object with CIM Object."); 
                throw;
            }
            finally
            {
                LogManager.Log(MethodBase.GetCurrentMethod().Name + " - End");
            }
        }

        /// <summary>
        /// Function to initialize this existing cluster resource.
        /// </summary>
        /// <param name="pMObj">Cluster Resource object from Cluster</param>
        public void Initialize(ManagementObject pMObj)
        {
            LogManager.Log(MethodBase.GetCurrentMethod().Name + " - Begin");
            this.Initialize(pMObj, true, true);
            LogManager.Log(MethodBase.GetCurrentMethod().Name + " - End");
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// This is the resource type name for cluster disks. It can be compared with strType or passed
    /// into _wql_checkexistence through the resource's Type.
    /// </summary>
    public static class ResourceTypes
    {
        public static string _disk = "Physical Disk";
    }
}
