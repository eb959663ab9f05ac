/*
 * Queries Windows hosts and failover clusters for drives, folders, domain, cluster name, nodes and
 * resource owners. CIMV2Wrapper runs WQL against the root\CIMV2 scope of one machine, chosen at
 * construction. SMWMIClusterWrapper has two kinds of methods. Some call a remote
 * cluster-management service on the machine after a reachability check. Others query the cluster
 * WMI namespace directly, and one falls back to the Get-ClusterNode PowerShell cmdlet. Service
 * failures go through SmExceptionHandler.ProcessSmError, while most WMI-path failures are logged
 * and turned into false or an empty result.
 */
using System;
using System.Web;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections.Generic;
using System.Management;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Reflection;
using System.Web.Configuration;
using System.Runtime.Serialization.Json;

namespace GaldaLor.SnapManager
{
    using SnapMgrHelper;
    #region CIMV2Wrapper
    /// <summary>
    /// Binds to one machine's CIMV2 scope when constructed. Every later query in this class runs
    /// against that stored scope string.
    /// </summary>
    public class CIMV2Wrapper
    {
        protected string m_strMachine = string.Empty;
        /// <summary>
        /// Built once by WmiQueries._scope_cimv2 from m_strMachine. Both constructors set it, so it
        /// always matches the machine name.
        /// </summary>
        protected string m_scope_cimv2 = string.Empty;
        /// <summary>
        /// Drive-type code handed to WmiQueries._wql_logicaldisk, so GetAllDrives lists only that
        /// type of logical disk.
        /// </summary>
        const int FIXEDDRIVE = 3;

        /// <summary>
        /// Targets the local machine, using Environment.MachineName as the host for the scope.
        /// </summary>
        public CIMV2Wrapper()
        {
            LogManager.Log(MethodBase.GetCurrentMethod().Name);
            m_strMachine = System.Environment.MachineName;
            m_scope_cimv2 = WmiQueries._scope_cimv2(m_strMachine);
        }

        /// <summary>
        /// Targets the named machine. The name is not checked here, so a bad host shows up only
        /// when a query runs.
        /// </summary>
        public CIMV2Wrapper(string strMachine)
        {
            LogManager.Log(MethodBase.GetCurrentMethod().Name);
            m_strMachine = strMachine;
            m_scope_cimv2 = WmiQueries._scope_cimv2(m_strMachine);
        }

        /// <summary>
        /// Fills smHost.Domain from the host's Win32_ComputerSystem data, connecting to root\CIMV2
        /// with the host's own address and credentials instead of the stored scope.
        /// </summary>
        public void GetHostData(SmHost smHost)
        {
            try
            {
                ManagementScope objManagementScopeAdapter = null;
                // With a null argument a fresh SmHost is queried, but the caller holds no
                // reference to it, so the domain found is not returned.
                if (smHost == null)
                {
                    smHost = new SmHost();
                }

                LogManager.Log(MethodBase.GetCurrentMethod().Name);
                // Connection tries three things in order: IP with credentials, host name with
                // credentials, then host name without credentials. An exception from the last one
                // falls to the outer handler.
                try
                {
                    objManagementScopeAdapter = WMIHelper.ConnectToNamespaceWithCredentals(smHost.IP, "\\root\\CIMV2", smHost.UserName, smHost.Password);
                }
                catch(Exception ex)
                {
                    LogManager.Log("WMIHelper.ConnectToNamespaceWithCredentals failed with IP");
                    try
                    {
                        objManagementScopeAdapter = WMIHelper.ConnectToNamespaceWithCredentals(smHost.Name, "\\root\\CIMV2", smHost.UserName, smHost.Password);
                    }
                    catch (Exception excmn)
                    {
                        LogManager.Log("WMIHelper.ConnectToNamespaceWithCredentals failed with HostName");
                        objManagementScopeAdapter = WMIHelper.ConnectToNamespace(smHost.Name, "\\root\\CIMV2");
                    }
             }
                // Reads one Win32_ComputerSystem object. If none comes back, Domain is left as it
                // was.
                ManagementObject mNode = WMIHelper.GetObject(objManagementScopeAdapter, WmiQueries._wql_win32_computersystem_all);
                if (mNode != null)
                {
                    smHost.Domain = mNode["Domain"].ToString();
                }
            }
            catch (SmException exSmUnhandled)
            {
                // SmException is passed up as it is, so that only other exception types get the
                // generic GetHostData wrapper below.
                throw exSmUnhandled;
            }
            catch (Exception ex)
            {
                // Wraps every other failure, including connection and WMI errors, in an
                // SmException that keeps the original as its inner cause.
                SmException objSMExp = new SmException(ex, "An Error occurred while retrieving the GetHostData data.");
                throw objSMExp;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns the DeviceID of each logical disk matched by the FIXEDDRIVE query, in WMI
        /// enumeration order. With no matches it returns an empty list.
        /// </summary>
        public List<string> GetAllDrives()
        {
            try
            {
                List<string> driveList = new List<string>();

                //get the collection drive object
                ManagementObjectSearcher collection = new ManagementObjectSearcher(m_scope_cimv2,
                                                                                     WmiQueries._wql_logicaldisk(FIXEDDRIVE));
                // Each ManagementObject comes from a live WMI query. Get() runs the query at this
                // point, so connection errors surface here and reach the catch.
                foreach (ManagementObject diskInfo in collection.Get())
                {
                    // Entries without a DeviceID are skipped rather than added as nulls.
                    if ((diskInfo == null) || diskInfo["DeviceID"] == null)
                    {
                        continue;
                    }
                    driveList.Add(diskInfo["DeviceID"].ToString());
                }

                return driveList;
            }
            catch (Exception ex)
            {
                // The error is logged and then rethrown unchanged, so callers still see the
                // original exception.
                LogUtility.WriteLog("Error occured while finding drives :" + ex.Message ?? "");
                throw;
            }
        }

        /// <summary>
        /// Lists the direct subfolder names of a folder through the WQL built by
        /// WmiQueries._wql_subfolders, returning only the last path segment of each.
        /// </summary>
        public List<string> GetSubFolders(string folder)
        {
            try
            {
                List<string> folderList = new List<string>();

                // A null or empty folder returns an empty list without touching WMI.
                if (String.IsNullOrEmpty(folder))
                    return folderList;

                //get the collection drive object
                ManagementObjectSearcher collection = new ManagementObjectSearcher(m_scope_cimv2,
                                                                                     WmiQueries._wql_subfolders(folder));
                foreach (ManagementObject diskInfo in collection.Get())
                {
                    if ((diskInfo == null) || diskInfo["Name"] == null)
                    {
                        continue;
                    }
                    string fullPath = diskInfo["Name"].ToString();
                    // Example: "c:\data\logs" has its last backslash at index 7 and length 12, so
                    // Substring(8, 4) yields "logs".
                    int index = fullPath.LastIndexOf("\\");
                    // A name with no backslash, or with one only at index 0, is added unchanged.
                    if (index > 0 && fullPath.Length > 0)
                    {
                        fullPath = fullPath.Substring(index + 1, fullPath.Length - 1 - index);
                    }
                    folderList.Add(fullPath);
                }

                return folderList;
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("Error occured while finding subfolders :" + ex.Message ?? "");
                throw;
            }
        }

    } // End of Class CIMV2Wrapper

    #endregion
    #region SmWMIClusterWrapper

    /// <summary>
    /// Answers cluster questions for one machine or cluster name. The remote-service methods check
    /// reachability first; the *UsingWMI methods query the cluster namespace scope built at
    /// construction.
    /// </summary>
    public class SMWMIClusterWrapper
    {
        protected string m_strMachine = string.Empty;
        /// <summary>
        /// Cluster WMI scope for m_strMachine, used only by the methods that go through
        /// SmWmiConnection.GetSearcher.
        /// </summary>
        protected string _scope_cluster = string.Empty;

        public SMWMIClusterWrapper()
        {
            m_strMachine = System.Environment.MachineName;
            _scope_cluster = WmiQueries._scope_cluster(m_strMachine);
        }

        public SMWMIClusterWrapper(string strMachine)
        {
            m_strMachine = strMachine;
            _scope_cluster = WmiQueries._scope_cluster(m_strMachine);
        }

        #region IsClusterSystem
        /// <summary>
        /// Same as the three-argument overload with bListActiveNodes false, so all nodes are
        /// requested.
        /// </summary>
        public bool IsClusterSystem(out string strClusterName, out List<string> lstNodes)
        {
            strClusterName = string.Empty;
            lstNodes = new List<string>();
            // An unreachable machine is logged and reported as not a cluster, leaving the outputs
            // empty, and no service call is made.
            if (!HostSubscribeTracker.CheckSMHVAvailable(m_strMachine))
            {
                LogManager.Log(eLogLevel.Error, @"IsClusterSystem: Cluster information cannot be retrieved as machine {0} is not reachable.", m_strMachine);
                return false;
            }
            return IsClusterSystemUsingClusAPI(out strClusterName, out lstNodes, false);
        }

        /// <summary>
        /// bListActiveNodes is passed to the service as GetOnlyActiveNodeInfo, which limits the
        /// returned node list.
        /// </summary>
        public bool IsClusterSystem(out string strClusterName, out List<string> lstNodes, bool bListActiveNodes)
        {
            strClusterName = string.Empty;
            lstNodes = new List<string>();
            if (!HostSubscribeTracker.CheckSMHVAvailable(m_strMachine))
            {
                LogManager.Log(eLogLevel.Error, @"IsClusterSystem: Cluster information cannot be retrieved as machine {0} is not reachable.", m_strMachine);
                return false;
            }
            return IsClusterSystemUsingClusAPI(out strClusterName, out lstNodes, bListActiveNodes);
        }

        /// <summary>
        /// Asks the cluster-management service on m_strMachine whether it is a cluster. The outputs
        /// take the service's name and node list, and any exception is logged and returns false.
        /// </summary>
        protected bool IsClusterSystemUsingClusAPI(out string strClusterName, out List<string> lstNodes,bool bListActiveNodes)
        {
            strClusterName = string.Empty;
            lstNodes = new List<string>();

            LogManager.Log(eLogLevel.Info, @"IsClusterSystemUsingClusAPI - Begin");
            try
            {
                SmGetWindowsClusterInfoRequest request = new SmGetWindowsClusterInfoRequest();
                // Set on the request before the call, so the service decides which nodes come
                // back.
                request.GetOnlyActiveNodeInfo = bListActiveNodes;
                SmGetWindowsClusterInfoResponse response = new SmGetWindowsClusterInfoResponse();
                // The endpoint is the machine name plus the port PortHelper reports for it.
                SnapManagerServer smServerMachineInfo = new SnapManagerServer(m_strMachine, PortHelper.GetPortHelper().GetPort(m_strMachine));
                LogManager.Log(eLogLevel.Info, "Invoking SmWindowsClusterMgmtService::GetWindowsClusterInfo.. ");
                // A client is created for each call and its channel is cast to the service
                // interface. Network errors from here land in the catch and return false.
                response = ((ISmWindowsClusterManagementService)WindowsClusterMgmtServiceClientFactory.CreateInstance(smServerMachineInfo).channel).GetWindowsClusterInfo(request);
                LogManager.Log(eLogLevel.Info, "Invocation of SmWindowsClusterMgmtService::GetWindowsClusterInfo completed.");
                // Checks for a null response or a missing result and a failed result, in that
                // order, and reports each through ProcessSmError.
                if (response == null || response.Result == null)
                {
                    SmExceptionHandler.ProcessSmError("Failed to get cluster information. Invalid response.");
                }
                if (response.Result.Failed())
                {
                    SmExceptionHandler.ProcessSmError("Failed to get cluster information.", response.Result);
                }
                // The outputs are replaced by what the service sent, so lstNodes can end up null
                // if the response's node list is null.
                strClusterName = response.ClusterName;
                lstNodes = response.Nodes;
                // Logs the node count and a comma-separated node list only when the service says
                // it is a cluster.
                if (response.IsCluster)
                {
                    LogManager.Log(eLogLevel.Warning, "{0} cluster nodes found. {1}", lstNodes.Count, lstNodes.AsDelimitedString(", "));
                }
                // The return value is the service's IsCluster flag. The name and nodes are still
                // copied when that flag is false.
                return response.IsCluster;
            }
            catch (Exception ex)
            {
                // Every failure, including those from ProcessSmError, is logged and yields false
                // with whatever outputs were set before the failure.
                LogManager.Log("Error in IsClusterSystem.", ex);
                return false;
            }
            finally
            {
                LogManager.Log(eLogLevel.Info, @"IsClusterSystemUsingClusAPI - End");
            }
        }

        /// <summary>
        /// Detects a cluster by querying the cluster WMI namespace on a host, connecting with
        /// explicit credentials. It returns the cluster name and node names.
        /// </summary>
        public bool IsClusterSystemUsingWMIAndCredentails(string hostIP, string hostName, string domainUser, string password, out string strClusterName, out List<string> lstNodes, out bool ClusterLocal)
        {
            strClusterName = string.Empty;
            lstNodes = new List<string>();

            ManagementObjectCollection objManagementObjectCollection = null;
            ManagementObjectSearcher objManagementObjectSearcher = null;
            ManagementScope objManagementScopeAdapter = null;
            // ClusterLocal becomes true only when the connection by IP fails and a fallback path
            // continues to the queries.
            ClusterLocal = false;
            try
            {
                // Exceptions are caught at this level and logged, and the method returns false.
                // The finally block logs the End line on every exit.
                try
                {
                    LogManager.Log("IsClusterSystemUsingWMI - Begin");
                    lstNodes = new List<string>();
                    try
                    {
                        // First attempt: IP address with the supplied domain credentials.
                        objManagementScopeAdapter = WMIHelper.ConnectToNamespaceWithCredentals(hostIP, WmiQueries.ClusterNamespace, domainUser, password);
                    }
                    catch (Exception ex)
                    {
                        LogManager.Log(@" Error : WMIHelper.ConnectToNamespaceWithCredentals with HosTIP." + ex.Message);

                        try
                        {
                            // Second attempt: host name with the same credentials.
                            objManagementScopeAdapter = WMIHelper.ConnectToNamespaceWithCredentals(hostName, WmiQueries.ClusterNamespace, domainUser, password);
                        }
                        catch (Exception exh)
                        {
                            LogManager.Log(@" WMIHelper.ConnectToNamespaceWithCredentals with HostName." + exh.Message);
                            try
                            {
                                // Third attempt: host name without explicit credentials, as the
                                // current user.
                                objManagementScopeAdapter = WMIHelper.ConnectToNamespace(hostName, WmiQueries.ClusterNamespace);
                            }
                            catch (Exception ex1)
                            {
                                LogManager.Log("GetClusterUsingCommand" + hostIP);
                                // Last resort, if the credential-free connection also fails: the
                                // Get-ClusterNode cmdlet run against the IP. Any nodes it returns
                                // count as a cluster named after hostName.
                                lstNodes = GetClusterUsingCommand(hostIP);
                                // With an empty result, execution continues to the WMI queries
                                // without a connected scope.
                                if (lstNodes.Count() > 0)
                                {
                                    strClusterName = hostName;
                                    return true;
                                }
                            }
                            
                        }

                     
                        // Reached after any fallback once the IP connection has failed, so this
                        // flag reports whether the IP connection failed, not which fallback
                        // succeeded.
                        ClusterLocal = true;
                    }
                    LogManager.Log(WmiQueries._wql_cluster);
                    // The cluster query runs first. An exception or an empty result from it is
                    // treated as "not a cluster" rather than as an error.
                    objManagementObjectSearcher = new ManagementObjectSearcher(objManagementScopeAdapter, new ObjectQuery(WmiQueries._wql_cluster));

                    try
                    {
                        // Get() runs the query. Failing here means the namespace or class is not
                        // available, which returns false.
                        objManagementObjectCollection = objManagementObjectSearcher.Get();
                    }
                    catch (Exception ex)
                    {
                        LogManager.Log(WmiQueries._wql_cluster + " threw an exception.Not a cluster.");
                        LogManager.Log(ex);
                        return false;
                    }

                    if (null == objManagementObjectCollection || objManagementObjectCollection.Count <= 0)
                    {
                        LogManager.Log(WmiQueries._wql_cluster + " returned empty.Not a cluster.");
                        return false;
                    }
                    // Only the first cluster object is read, by copying into a one-element array.
                    var arr = new ManagementObject[1];
                    objManagementObjectCollection.CopyTo(arr, 0);
                    ManagementObject objCluster = arr[0];

                    if (objCluster == null)
                    {
                        LogManager.Log("Wmi query returned null/empty list of objects");
                        return false;
                    }
                    // The name comes from the Name property. A value that is not a string gives a
                    // null name here.
                    strClusterName = objCluster.Properties["Name"].Value as string;
                    // Get the nodes
                    LogManager.Log("Retrieving the cluster Nodes: [Processing]");

                    LogManager.Log(WmiQueries._wql_cluster_nodes);
                    // A second query on the same scope collects the node names. Errors from this
                    // one go to the outer catch and return false.
                    objManagementObjectSearcher = new ManagementObjectSearcher(objManagementScopeAdapter, new ObjectQuery(WmiQueries._wql_cluster_nodes));
                    objManagementObjectCollection = objManagementObjectSearcher.Get();

                    foreach (ManagementObject objClusterNode in objManagementObjectCollection)
                    {
                        // Node names are added in WMI order. A value that is not a string is added
                        // as null.
                        lstNodes.Add(objClusterNode.Properties["Name"].Value as string);
                    }

                    LogManager.Log("Retrieving the cluster Nodes: [Completed]");
                    return true;
                }
                catch (Exception ex)
                {
                    // Any exception after connection, including node-query errors, is logged with
                    // its message and returns false, discarding the cluster name.
                    LogManager.Log(string.Format("An error occured while checking if it is a cluster system reason = {0}", ex.Message));
                    return false;
                }
                catch
                {
                    LogManager.Log("An error occured while checking if it is a cluster system");
                    return false;
                }
            }
            finally
            {
                LogManager.Log("IsClusterSystemUsingWMI - End");
            }
        }

        /// <summary>
        /// Same two-query detection as the credentialed version, but against the scope built at
        /// construction and through SmWmiConnection.GetSearcher, with no connection fallback.
        /// </summary>
        public bool IsClusterSystemUsingWMI(out string strClusterName, out List<string> lstNodes)
        {
            strClusterName = string.Empty;
            lstNodes = new List<string>();
            try
            {
                LogManager.Log("IsClusterSystemUsingWMI - Begin");
                lstNodes = new List<string>();

                ManagementObjectCollection objCol = null;
                ManagementObjectSearcher objSearcher = null;

                LogManager.Log(WmiQueries._wql_cluster);
                // GetSearcher gets the stored cluster scope string, so the target machine is fixed
                // when the wrapper is constructed.
                objSearcher = SmWmiConnection.GetSearcher(_scope_cluster, WmiQueries._wql_cluster);
                try
                {
                    // A query exception is logged with its details and read as "not a cluster",
                    // returning false.
                    objCol = objSearcher.Get();

                }
                catch (Exception ex)
                {
                    LogManager.Log(WmiQueries._wql_cluster + " threw an exception.Not a cluster.");
                    LogManager.Log(ex);
                    return false;
                }
                
                if (null == objCol || objCol.Count <= 0)
                {
                    LogManager.Log(WmiQueries._wql_cluster + " returned empty.Not a cluster.");
                    return false;
                }
                // Takes only the first object in the collection as the cluster.
                var arr = new ManagementObject[1];
                objCol.CopyTo(arr, 0);
                ManagementObject objCluster = arr[0];

                if (objCluster == null)
                {
                    LogManager.Log("Wmi query returned null/empty list of objects");
                    return false;
                }
                // The outputs are set before the node query, but any exception after this point
                // still returns false.
                strClusterName = objCluster.Properties["Name"].Value as string;
                // Get the nodes
                LogManager.Log("Retrieving the cluster Nodes: [Processing]");

                LogManager.Log(WmiQueries._wql_cluster_nodes);
                // Node names come from the second query. Nulls from non-string values are kept in
                // the list.
                objSearcher = SmWmiConnection.GetSearcher(_scope_cluster, WmiQueries._wql_cluster_nodes);
                objCol = objSearcher.Get();

                foreach (ManagementObject objClusterNode in objCol)
                {
                    lstNodes.Add(objClusterNode.Properties["Name"].Value as string);
                }

                LogManager.Log("Retrieving the cluster Nodes: [Completed]");
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Log(string.Format("An error occured while checking if it is a cluster system reason = {0}", ex.Message));
                return false;
            }
            catch
            {
                LogManager.Log("An error occured while checking if it is a cluster system");
                return false;
            }
            finally
            {
                LogManager.Log("IsClusterSystemUsingWMI - End");
            }
        }
        #endregion IsClusterSystem

        /// <summary>
        /// Gets from the cluster-management service the node that currently owns the cluster name,
        /// and returns an empty string after any reported error.
        /// </summary>
        public string GetClusterNameOwner(string strClusterName)
        {
            LogManager.Log("GetClusterNameOwner - Begin");
            try
            {
                // Unlike IsClusterSystem, an unreachable host is reported through ProcessSmError
                // instead of just being logged.
                if (!HostSubscribeTracker.CheckSMHVAvailable(strClusterName))
                {
                    SmExceptionHandler.ProcessSmError(String.Format(@"Cluster information cannot be retrieved as machine {0} is not reachable.", strClusterName));
                }
                SmGetClusterNameOwnerRequest request = new SmGetClusterNameOwnerRequest();
                request.ClusterName = strClusterName;
                SmGetClusterNameOwnerResponse response = new SmGetClusterNameOwnerResponse();
                // Both the endpoint and the request use strClusterName, not m_strMachine.
                SnapManagerServer smServerMachineInfo = new SnapManagerServer(strClusterName, PortHelper.GetPortHelper().GetPort(strClusterName));
                LogManager.Log(eLogLevel.Warning, "Invoking SmWindowsClusterMgmtService::GetClusterNameOwner for cluster name {0}... ", strClusterName);
                // A new service client is created for each call, as in the other service methods.
                response = ((ISmWindowsClusterManagementService)WindowsClusterMgmtServiceClientFactory.CreateInstance(smServerMachineInfo).channel).GetClusterNameOwner(request);
                LogManager.Log("Invocation of SmWindowsClusterMgmtService::GetClusterNameOwner completed.");
                if (response == null || response.Result == null)
                {
                    SmExceptionHandler.ProcessSmError("Failed to get cluster name owner. Invalid response.");
                }
                if (response.Result.Failed())
                {
                    SmExceptionHandler.ProcessSmError("Failed to get cluster name owner.", response.Result);
                }
                // The owner is logged and returned exactly as the service sent it.
                LogManager.Log("Cluster name owner is:" + response.ClusterNameOwner);
                return response.ClusterNameOwner;
            }
            catch (Exception ex)
            {
                // All exceptions, including those raised through ProcessSmError above, reach
                // ProcessSmError once more. The empty string is returned only if that call comes
                // back.
                SmExceptionHandler.ProcessSmError("Error in finding cluster name owner.", ex);
                return string.Empty;
            }
            finally
            {
                LogManager.Log("GetClusterNameOwner - End");
            }
        }
        /// <summary>
        /// Runs Get-ClusterNode -Cluster hostIp in a new local runspace and returns each result's
        /// base object as a string. Errors are logged, and an empty or partial list is returned.
        /// </summary>
        private List<string> GetClusterUsingCommand(string hostIp)
        { 
            List<string> items = new List<string>();
            // The runspace is opened before the try, so a failure opening it propagates to the
            // caller instead of being logged here.
            Runspace runspace = RunspaceFactory.CreateRunspace();
            runspace.Open();
            Pipeline pipeline = runspace.CreatePipeline();
            try
            {
                Command cm = new Command("Get-ClusterNode");
                // The IP is passed as the cmdlet's Cluster parameter, so the name of each node
                // comes from the cmdlet output.
                cm.Parameters.Add("Cluster",hostIp);
                pipeline.Commands.Add(cm);

                Collection<PSObject> p = new Collection<PSObject>();

                // Invoke runs synchronously and returns the output objects. Cmdlet errors that
                // throw go to the catch.
                p = pipeline.Invoke();
                if (p != null && p.Count() > 0)
                {
                    foreach (PSObject temp in p)
                    {
                        // ImmediateBaseObject unwraps the PSObject, and ToString of the cluster
                        // node object is taken as the node name.
                        items.Add(temp.ImmediateBaseObject.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Log("GetClusterUsingCommand -" + ex.Message);

            }
            finally
            {
                // Only the pipeline is disposed here.
                pipeline.Dispose();
            }

            return items;
        }
        /// <summary>
        /// Finds the owner of the cluster name by looking up the "Network Name" resource whose
        /// DnsName equals strClusterName, through ClusterResourceWrapper.
        /// </summary>
        internal string GetClusterNameOwnerUsingWMI(string strClusterName)
        {
            ClusterResourceWrapper res = new ClusterResourceWrapper(strClusterName);
            List<SMClusterResource> resources = null;
            // The boolean argument and the property filter are handled inside GetResourceData.
            // Matches come back through the out list.
            res.GetResourceData("Network Name", "DnsName", strClusterName, true, out resources);
            if (resources == null || resources.Count <= 0)
            {
                SmExceptionHandler.ProcessSmError(string.Format(@"Could not find Network name resource with DNS name {0}.", strClusterName));
            }
            // The first matching resource is taken, and its owner node is returned.
            SMClusterResource sr = resources[0];
            return sr.strOwner;

        }

        /// <summary>
        /// Asks the cluster-management service on strHost which node owns the physical disk that
        /// holds the given volume. The volume is identified by GUID.
        /// </summary>
        public static string GetPhysicalDiskResourceOwner(string strHost, string strVolumeGuid)
        {
            LogManager.Log("GetPhysicalDiskResourceOwner - Begin");
            try
            {
                if (!HostSubscribeTracker.CheckSMHVAvailable(strHost))
                {
                    SmExceptionHandler.ProcessSmError(String.Format(@"Cluster information cannot be retrieved as machine {0} is not reachable.", strHost));
                }
                SmGetPhysicalDiskOwnerRequest request = new SmGetPhysicalDiskOwnerRequest();
                // The service takes a unique volume name, so the GUID is converted first by
                // SMConfigData.
                request.UniqueVolumeName = SMConfigData.GetUniqueVolumeNameFromVolumeGuid(strVolumeGuid);
                SmGetPhysicalDiskOwnerResponse response = new SmGetPhysicalDiskOwnerResponse();
                SnapManagerServer smServerMachineInfo = new SnapManagerServer(strHost, PortHelper.GetPortHelper().GetPort(strHost));
                LogManager.Log(eLogLevel.Warning, "Invoking SmWindowsClusterMgmtService::GetPhysicalDiskOwner for volume {0}", request.UniqueVolumeName);
                response = ((ISmWindowsClusterManagementService)WindowsClusterMgmtServiceClientFactory.CreateInstance(smServerMachineInfo).channel).GetPhysicalDiskOwner(request);
                LogManager.Log("Invocation of SmWindowsClusterMgmtService::GetPhysicalDiskOwner completed.");
                if (response == null || response.Result == null)
                {
                    SmExceptionHandler.ProcessSmError("Failed to get physical disk resource owner. Invalid response.");
                }
                if (response.Result.Failed())
                {
                    SmExceptionHandler.ProcessSmError("Failed to get physical disk resource owner.", response.Result);
                }
                // The owner is returned as the service sent it. Errors go through ProcessSmError,
                // and an empty string follows if that call returns.
                return response.DiskOwner;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("Error in finding disk resource owner.", ex);
                return string.Empty;
            }
            finally
            {
                LogManager.Log("GetPhysicalDiskResourceOwner - End");
            }
        }

        /// <summary>
        /// Finds the physical disk resource owner through WMI. Each disk resource's DiskVolumeInfo
        /// bytes are scanned for a GUID equal to the input.
        /// </summary>
        internal static string GetPhysicalDiskResourceOwnerUsingWMI(string strHost, string strVolumeGuid)
        {
            try
            {
                LogManager.Log("ClusterHelper::GetPhysicalDiskResourceOwnerUsingWMI-Enter");

                // An empty GUID is reported through ProcessSmError before any WMI work.
                if (String.IsNullOrEmpty(strVolumeGuid))
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input specified for retrieving physical disk resource information.");
                }

                LogManager.Log(eLogLevel.Warning, "Input volume GUID: {0}", strVolumeGuid);
                ClusterResourceWrapper res = new ClusterResourceWrapper(strHost);
                List<SMClusterResource> resources = null;
                LogManager.Log("calling ClusterResourceWrapper::GetResourceData");
                // Fetches every resource of the disk type defined by ResourceTypes._disk on
                // strHost.
                res.GetResourceData(ResourceTypes._disk, out resources);
                if (resources == null || resources.Count <= 0)
                {
                    SmExceptionHandler.ProcessSmError("No resources for physical disk exist.");
                }
                LogManager.Log("ClusterResourceWrapper::GetResourceData successful");

                // Resources are checked in order, and the first with a matching GUID wins.
                foreach (SMClusterResource physicalDiskResource in resources)
                {
                    // DiskVolumeInfo is read as a raw byte array from the resource's private
                    // properties.
                    byte[] arrDiskVolumeInfo = physicalDiskResource.GetPrivateProperty<byte[]>("DiskVolumeInfo");

                    // Resources with an empty byte array are logged and skipped.
                    if (arrDiskVolumeInfo.Count() <= 0)
                    {
                        LogManager.Log(eLogLevel.Error, "Skipping physical disk resource {0} as the DiskVolumeInfo property is empty.",
                            physicalDiskResource.strName);
                        continue;
                    }

                    // Copies the 16 bytes that start at offset 32 of the array, so the array must
                    // be at least 48 bytes long or Array.Copy throws into the catch.
                    byte[] arrGuidBytes = new byte[16];
                    Array.Copy(arrDiskVolumeInfo, 32, arrGuidBytes, 0, 16);
                    // The Guid(byte[]) constructor reads the first three groups little-endian, so
                    // bytes 32–35 appear reversed in the first group of the text.
                    Guid volumeGuid = new Guid(arrGuidBytes);

                    // Guid.ToString gives lowercase hyphenated text without braces, so the input
                    // must use that form in any case to match.
                    if (volumeGuid.ToString().ToLower().Equals(strVolumeGuid.ToLower()))
                    {
                        return physicalDiskResource.strOwner;
                    }
                }

                // No match returns an empty string rather than an error.
                return string.Empty;
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving physical disk resource information", ex);
                return string.Empty;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving physical disk resource information");
                return string.Empty;
            }
            finally
            {
                LogManager.Log("ClusterHelper::GetPhysicalDiskResourceOwnerUsingWMI-Exit");
            }

        }

        /// <summary>
        /// Asks the cluster-management service for the state of each node of the cluster named by
        /// m_strMachine. Nothing is thrown to the caller.
        /// </summary>
        public void GetClusterMembers(out List<SmHost> lstNodes)
        {
            LogManager.Log("GetClusterMembers - Begin");
            lstNodes = new List<SmHost>();

            // An unreachable machine is logged, and lstNodes stays an empty list.
            if (!HostSubscribeTracker.CheckSMHVAvailable(m_strMachine))
            {
                LogManager.Log(eLogLevel.Error, @"IsClusterSystem: Cluster information cannot be retrieved as machine {0} is not reachable.", m_strMachine);
               
            }
            else
            {
                try 
                {
                    SmGetClusterNodesStateRequest request = new SmGetClusterNodesStateRequest();
                    // The request carries the cluster name, and the same name picks the service
                    // endpoint.
                    request.ClusterName = m_strMachine;
                    SmGetClusterNodesStateResponse response = new SmGetClusterNodesStateResponse();
                    SnapManagerServer smServerMachineInfo = new SnapManagerServer(m_strMachine, PortHelper.GetPortHelper().GetPort(m_strMachine));
                    LogManager.Log(eLogLevel.Warning, "Invoking SmWindowsClusterMgmtService::GetClusterNodesState for cluster name {0}...", m_strMachine);
                    response = ((ISmWindowsClusterManagementService)WindowsClusterMgmtServiceClientFactory.CreateInstance(smServerMachineInfo).channel).GetClusterNodesState(request);
                    LogManager.Log("Invocation of SmWindowsClusterMgmtService::GetClusterNodesState completed.");
                    if (response == null || response.Result == null)
                    {
                        SmExceptionHandler.ProcessSmError("Failed to get cluster nodes state. Invalid response.");
                    }
                    if (response.Result.Failed())
                    {
                        SmExceptionHandler.ProcessSmError("Failed to get cluster nodes state.", response.Result);
                    }
                    // The service's list replaces the empty one, so it can be null if the response
                    // holds none.
                    lstNodes = response.Nodes;
                }
                catch (Exception ex)
                {
                    // Errors are logged only, and lstNodes keeps whatever it held before the
                    // failure.
                    LogManager.Log("Error in GetClusterMembers.", ex);
                    
                }
                finally
                {
                    LogManager.Log("GetClusterMembers - End");
                }
            }

            
        }
        /// <summary>
        /// Lists cluster nodes from the cluster WMI scope and maps each node's numeric State to an
        /// SmHostStatus. Errors are logged, and the nodes gathered so far are kept.
        /// </summary>
        internal void GetClusterMembersUsingWMI(out List<SmHost> lstNodes)
        {
            lstNodes = new List<SmHost>();
            try
            {
                LogManager.Log("GetClusterMembersUsingWMI - Begin");
                lstNodes = new List<SmHost>();

                ManagementObjectCollection objCol = null;
                ManagementObjectSearcher objSearcher = null;

                
                // Get the nodes
                LogManager.Log("Retrieving the cluster Nodes: [Processing]");

                LogManager.Log(WmiQueries._wql_cluster_nodes);
                // Only the node query is run. This method does not first check that the machine is
                // a cluster.
                objSearcher = SmWmiConnection.GetSearcher(_scope_cluster, WmiQueries._wql_cluster_nodes);
                objCol = objSearcher.Get();
                foreach (ManagementObject objClusterNode in objCol)
                {
                    string szNodeName = string.Empty;
                    // -1 means no state could be read. It stays that way when State is null or
                    // cannot be converted.
                    int nodeState = -1;
                    // A node with no Properties or no Name entry is still added, with an empty
                    // name and an unknown state.
                    if (objClusterNode.Properties != null && objClusterNode.Properties["Name"] != null)
                    {
                        szNodeName = objClusterNode.Properties["Name"].Value as string;
                        // Nodes whose name is present but empty are skipped entirely.
                        if (string.IsNullOrEmpty(szNodeName))
                        {
                            string szMsgText = string.Format(@"Cluster name returned as null or empty, continue with the next node");
                            LogUtility.WriteLog(szMsgText);
                            continue;
                        }
                        // Reading "State" assumes the property exists. A missing one throws into
                        // the outer catch and ends the loop.
                        object nodeStateObject = objClusterNode.Properties["State"].Value;
                        if (nodeStateObject != null)
                        {
                            try
                            {
                                // Convert.ToInt32 accepts integral and numeric-string values. A
                                // failure is logged, and nodeState stays -1.
                                nodeState = Convert.ToInt32(nodeStateObject);
                            }
                            catch (Exception ex)
                            {
                                string szMsgText = string.Format(@"Cluster node {0} state check thrown an exception reason {1}", szNodeName, ex.Message);
                                LogUtility.WriteLog(szMsgText);
                            }
                        }
            
                    }

                    SmHost smHost = new SmHost();
                    smHost.Name = szNodeName;

                    // Mapping: -1 gives unknown, 0 up, 1 down. Any other value leaves HostStatus
                    // as SmHost set it when constructed.
                    if (nodeState == -1)
                    {
                        smHost.HostStatus = SmHostStatus.eHostStatusUnknown;
                    }
                    else if (nodeState == 0)
                    {
                        smHost.HostStatus = SmHostStatus.eHostUp;
                    }
                    else if (nodeState == 1)
                    {
                        smHost.HostStatus = SmHostStatus.eHostDown;
                    }

                    string szMsgTxt = string.Format(@"Cluster node {0} state is {1}", szNodeName, smHost.HostStatus.ToString());
                    LogUtility.WriteLog(szMsgTxt);
                    // Nodes are appended in WMI order, after their state is logged.
                    lstNodes.Add(smHost);
                }

                LogManager.Log("Retrieving the cluster Nodes: [Completed]");
            }
            catch (Exception ex)
            {
                LogManager.Log(string.Format("An error occured while calling the GetClusterMembers reason = {0}", ex.Message));
                
            }
            catch
            {
                LogManager.Log("An error occured while calling the GetClusterMembers");
                
            }
            finally
            {
                LogManager.Log("GetClusterMembersUsingWMI - End");
            }
        }
    } // End of Class
    #endregion
}
