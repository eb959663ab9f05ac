/*
 * Maps host names to the port of their management web service. PortHelper is one shared instance
 * holding an upper-cased host-to-port dictionary, which its constructor seeds with localhost and
 * this machine, using the registry Port value or the default. When GetPort misses, the dictionary
 * is cleared and rebuilt. UpdateLocalPort adds the local names and, through a cluster wrapper type
 * loaded by reflection from the install folder, the local cluster name and its nodes.
 * UpdateHostPorts adds every host in the registration XML file along with its cluster nodes. Every
 * insertion keeps the first port seen for a name.
 */
namespace GaldaLor.SnapManager
{
    #region using...
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.IO;
    using System.Xml.Serialization;
    #endregion

    public class PortConstants
    {

        static public string LOCALHOST = "localhost";
        /// <summary>
        /// Used when the registry has no Port value, and as GetPort's last resort.
        /// </summary>
        static public string DEFAULTPORT = "808";
    }
    /// <summary>
    /// This class implements the port lookup mechanism for the given host. It maintain a Dictionary 
    /// with list of all the port number for the host registered. By default when it is 
    /// initialized with localhost and local hostname.
    /// </summary>
    public class PortHelper
    {
        /// <summary>
        /// Created on the first GetPortHelper call and then shared.
        /// </summary>
        static PortHelper m_porthelper = null;

        /// <summary>
        /// Keys are upper-cased on insert and on lookup, so "node1" and "NODE1" share one entry;
        /// values are port strings.
        /// </summary>
        private Dictionary<string, string> m_hpList = new Dictionary<string, string>();
        /// <summary>
        /// Guards every read and write of m_hpList.
        /// </summary>
        private object locker = new object();

        /// <summary>
        /// Seeds only the local names; cluster and registered hosts are added on the first GetPort
        /// miss. The registry value is read as an object, so a DWORD 8080 becomes "8080"; a missing
        /// key or value leaves the default.
        /// </summary>
        private PortHelper()
        {
            LogUtility.WriteLog("PortHelper  Created");
            //add the localhost and local machine by default
            string localhostname = PortConstants.LOCALHOST;
            string port = PortConstants.DEFAULTPORT;

            //Read host port from registry
            object objPort = RegistryManager.ReadParametersValue(RegistryConstants.REG_KEY_PARAMETERS, RegistryConstants.REG_VALUE_WEBSERVICE_PORT, null);

            if (objPort != null)
            {
                port = objPort.ToString();
            }

            LogUtility.WriteLog(eLogLevel.Verbose, "localhost  port is set to " + port);
            
                lock (locker)
                {
                    if (!m_hpList.ContainsKey(localhostname.ToUpper()))
                    {
                        m_hpList.Add(localhostname.ToUpper(), port);
                    }

                    // The machine name gets the same port, so a lookup by Environment.MachineName
                    // hits without a refresh.
                    string localmachine = Environment.MachineName;

                    if (!m_hpList.ContainsKey(localmachine.ToUpper()))
                    {
                        m_hpList.Add(localmachine.ToUpper(), port);
                    }
                }
        }

        // for testing purpose
        public void AddPort(string host, string port)
        {
            // Adds host only when it is absent, so a second call for the same name keeps the first
            // port.
            lock (locker)
            {
                if (!m_hpList.ContainsKey(host.ToUpper()))
                {
                    m_hpList.Add(host.ToUpper(), port);
                }
            }
        }
        
        // Update the localhost port
        public void UpdateLocalPort()
        {
            // Rereads the registry port on every call. Because entries are added only when absent,
            // a changed port replaces an old one only after the map has been cleared, as GetPort
            // does before calling this.
            LogUtility.WriteLog("Updating localhost  port");
            //add the localhost and local machine by default
            string localhostname = PortConstants.LOCALHOST;
            string port = PortConstants.DEFAULTPORT;

            //Read host port from registry
            object objPort = RegistryManager.ReadParametersValue(RegistryConstants.REG_KEY_PARAMETERS, RegistryConstants.REG_VALUE_WEBSERVICE_PORT, null);

            if (objPort != null)
            {
                port = objPort.ToString();
            }

            LogUtility.WriteLog(eLogLevel.Verbose, "localhost  port is set to " + port);

            lock (locker)
            {
                if (!m_hpList.ContainsKey(localhostname.ToUpper()))
                {
                    m_hpList.Add(localhostname.ToUpper(), port);
                }

                string localmachine = Environment.MachineName;

                if (!m_hpList.ContainsKey(localmachine.ToUpper()))
                {
                    m_hpList.Add(localmachine.ToUpper(), port);
                }
            }

            string strClusterName = string.Empty;
            List<string> lstNodes = new List<string>();

            // An empty host means the wrapper is built with no constructor arguments.
            bool bcls = IsClusterSystemUsingReflection(string.Empty, out strClusterName, out lstNodes);

            // The cluster name and each node receive the same local port read above.
            if (bcls)
            {
                lock (locker)
                {
                    if (!m_hpList.ContainsKey(strClusterName.ToUpper()))
                    {
                        LogUtility.WriteLog("Cluster Name added " + strClusterName.ToUpper() + " Port " + port);
                        m_hpList.Add(strClusterName.ToUpper(), port);
                    }
                }

                LogUtility.WriteLog(" Local system  is a clustered system. Adding nodes..");
                foreach (string strAll in lstNodes)
                {
                    lock (locker)
                    {
                        if (!m_hpList.ContainsKey(strAll.ToUpper()))
                        {
                            LogUtility.WriteLog("Node added " + strAll.ToUpper() + " Port " + port);
                            m_hpList.Add(strAll.ToUpper(), port);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false, an empty cluster name and an empty list when loading the assembly,
        /// finding the type or making the call fails; a failure is only logged.
        /// </summary>
        bool IsClusterSystemUsingReflection(string hostToCheck, out string clusterName, out List<string> lstNodes)
        {
            bool bClustered = false;
            clusterName = string.Empty;
            lstNodes = new List<string>();
            try
            {
                // Notes: UpdateLocalPort calls this function. And UpdateLocalPort is called by SnapManager.dll, which cannot have COM dependency.
                // So we are invokeing this function using reflection.
                string strimagePath = RegistryManager.SMHVInstalledPath;
                // SMHVInstalledPath ends with a backslash, so C:\App\ gives C:\App here and the
                // assembly path becomes C:\App\SnapManager.dll. An empty install path makes these
                // steps throw, which ends in the catch.
                strimagePath = Path.GetDirectoryName(strimagePath);
                string strdllName = "SnapManager.dll";
                strimagePath = Path.Combine(strimagePath, strdllName);

                Assembly assembly = Assembly.LoadFrom(strimagePath);

                Type type = assembly.GetType("GaldaLor.SnapManager.SMWMIClusterWrapper");

                object[] inputParams = null;
                // A host name selects the wrapper's constructor taking one argument; without one,
                // inputParams stays null and the constructor with no arguments is used.
                if (!string.IsNullOrEmpty(hostToCheck))
                {
                    inputParams = new object[1];
                    inputParams[0] = hostToCheck;
                }

                object SMClusObj = type.InvokeMember("", 
                                                     BindingFlags.Instance | BindingFlags.Public | BindingFlags.CreateInstance,
                                                     Type.DefaultBinder,
                                                     null,
                                                     inputParams
                                                    );

                object ret;

                // Two empty slots for IsClusterSystem's out parameters. Reflection writes the out
                // values back into this array after the call, which is how the cluster name and
                // node list are read below.
                inputParams = new object[2];

                ret = type.InvokeMember("IsClusterSystem",
                                                           BindingFlags.Instance | 
                                                           BindingFlags.Static | 
                                                           BindingFlags.Public | 
                                                           BindingFlags.InvokeMethod,
                                                           Type.DefaultBinder,
                                                           SMClusObj,
                                                           inputParams
                                                          );

                // The return value is converted before the casts, so if a cast fails, the catch
                // still returns it while the out values may keep their initial values.
                bClustered = Convert.ToBoolean(ret);
                if (inputParams != null && inputParams.Length == 2)
                {
                    clusterName = (string)inputParams[0];
                    lstNodes = (List<string>)inputParams[1];
                }
                else
                {
                    LogUtility.WriteLog(eLogLevel.Error, "Incorrect out paramemeters.");
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("Failed to invoke IsClusterSystem using reflection. " + ex.Message);
            }

            return bClustered;
        }

        // Update the remote host port by scanning through the registered host list in the xml
        private void UpdateHostPorts()
        {
            List<string> lstHosts = new List<string>();

            // Read the Regsitered Host information from the file
            List<SmHost> lhosts = GetHostObjectsList();

            // Each registered host is stored with its own port from the file, then GetHostList
            // expands a cluster name into its nodes, which take that same port. A missing file
            // makes GetHostObjectsList throw SmException before any host is added.
            foreach (SmHost sm in lhosts)
            {
                LogUtility.WriteLog("Add Host:  " + sm.Name + ", updating the port list, port: " + sm.Port);

                lock (locker)
                {
                    if (!m_hpList.ContainsKey(sm.Name.ToUpper()))
                    {
                        m_hpList.Add(sm.Name.ToUpper(), sm.Port);
                    }
                }

                List<string> lstAll = new List<string>();

                        GetHostList(sm.Name, lstAll);

                foreach (string strall in lstAll)
                {
                    LogUtility.WriteLog("Add Host:  " + strall + ", updating the port list, port: " + sm.Port);

                lock (locker)
                {
                    if (!m_hpList.ContainsKey(strall.ToUpper()))
                    {
                            m_hpList.Add(strall.ToUpper(), sm.Port);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns "" for a null or empty host. A known host returns its port at once. On a miss,
        /// the whole map is cleared and rebuilt from the registry, the cluster and the registration
        /// file (passed over while it does not exist yet) before a second lookup. If that also
        /// misses, the result is DEFAULTPORT.
        /// </summary>
        public string GetPort(string host)
        {
            // Return Port number for host if it is available in port list 
            lock (locker)
            {
                if (string.IsNullOrEmpty(host))
                {
                    LogUtility.WriteLog("GetPort: Get port for:  host name is empty or null");
                    return "";
                }

                // Lookups use the upper-cased name, matching how entries are stored.
                if (m_hpList.ContainsKey(host.ToUpper()))
                {
                    return m_hpList[host.ToUpper()];
                }

                // clear the host and port list and start the loop again with latest values.
                m_hpList.Clear();
            }

            LogUtility.WriteLog(eLogLevel.Verbose, "Refreshing port list because item  " + host + " not found");
            // The map was cleared above, so these calls rebuild it from scratch and pick up a
            // changed registry port or host file.
            UpdateLocalPort();
            // Only SmException is caught here; other errors from reading the host file, such as
            // malformed XML, leave GetPort as exceptions.
            try
            {
                UpdateHostPorts();
            }
            catch (SmException ex)
            {
                // No host registration file yet: only the local entries are known.
                LogUtility.WriteLog("Failed to read the registered hosts' ports. " + ex.Message);
            }
            LogUtility.WriteLog(eLogLevel.Verbose, "Port list updated ");

            // Search again and return if found
            lock (locker)
            {
                if (m_hpList.ContainsKey(host.ToUpper()))
                {
                    return m_hpList[host.ToUpper()];
                }
            }

            // If no value is still not found then return the defualt port as last resort
            LogUtility.WriteLog("ERROR:  Even after updating the host list failed to get port for host: " + host + " returned default port  " + PortConstants.DEFAULTPORT);
            return PortConstants.DEFAULTPORT;
        }

        /// <summary>
        /// Creates the instance on the first call; its constructor reads the registry, so that
        /// first call includes a registry read.
        /// </summary>
        public static PortHelper GetPortHelper()
        {
            if (m_porthelper == null)
            {
                m_porthelper = new PortHelper();
            }

            return m_porthelper;
        }
        
        /// <summary>
        /// Reads the host registration XML, named by HostRegistrationData._host_reg_info, from the
        /// install folder and returns its Hosts list. A missing file raises SmException; other
        /// failures are rethrown unchanged after the exit log line.
        /// </summary>
        public static List<SmHost> GetHostObjectsList()
        {
            List<SmHost> lstSmHost = new List<SmHost>();

            try
            {
                LogUtility.WriteLog(eLogLevel.Verbose, @"PortHelper::GetHostObjectsList-Enter");

                string strimagePath = RegistryManager.SMHVInstalledPath;
                // GetDirectoryName drops the trailing backslash of the install path, which gives
                // the folder itself.
                strimagePath = Path.GetDirectoryName(strimagePath);

                string strXmlName = HostRegistrationData._host_reg_info;
                strimagePath = Path.Combine(strimagePath, strXmlName);

                LogUtility.WriteLog(eLogLevel.Verbose, "Checking if the host registration file exists ...");
                if (!File.Exists(strimagePath))
                {
                    throw new SmException("Error: The host registration information xml does not exist.");
                }

                LogUtility.WriteLog(eLogLevel.Verbose, "DeSerializing the host registration information ");
                SmHostInfo objHosts = DeSerialize<SmHostInfo>(strimagePath);

                lstSmHost = objHosts.Hosts;

                return lstSmHost;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, @"PortHelper::GetHostObjectsList-Exit");
            }
        }

        /// <summary>
        /// Deserializes one T from the XML file at strPath, opened read-only; errors propagate to
        /// the caller.
        /// </summary>
        private static T DeSerialize<T>(string strPath)
        {
            try
            {
                FileStream fs = new FileStream(strPath, FileMode.Open, FileAccess.Read);
                XmlSerializer objXSerializer = new XmlSerializer(typeof(T));
                T objDataObject = (T)objXSerializer.Deserialize(fs);

                fs.Close();
                fs.Dispose();

                return objDataObject;
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        /// <summary>
        /// Adds strHost itself when it is not a cluster name, and adds its nodes in its place when
        /// it is. Example: for CLUS1 reported as cluster "clus1" with nodes N1 and N2, the names
        /// match when case is ignored, so N1 and N2 are added; when the reported cluster name
        /// differs from the host, only the host is added.
        /// </summary>
        private void GetHostList(string strHost, List<string> lstHosts)
        {
            string vCluster;
            List<string> vNodes = null;

            bool vIsClusterSetupUsingReflection = IsClusterSystemUsingReflection(strHost, out vCluster, out vNodes);

            if (!vIsClusterSetupUsingReflection || vCluster.ToLower() != strHost.ToLower())
            {
                LogUtility.WriteLog(eLogLevel.Warning, "Either the system {0} is not clustered or it is not same as the cluster name {1}.", strHost, vCluster);
                lstHosts.Add(strHost);
                return;
            }

            foreach (string node in vNodes)
            {
                // Skips nodes already in lstHosts. This check is case-sensitive, while m_hpList
                // later upper-cases the names anyway.
                if (!lstHosts.Contains(node))
                {
                    lstHosts.Add(node);
                }
            }

        }
    }
}
