/*
 * Tracks one asynchronous WMI operation and builds the namespace paths and WQL text used for
 * cluster, volume, operating system and virtualization queries. A caller passes m_Listener to an
 * asynchronous System.Management call and then blocks in Wait. Progress events are logged as a
 * percentage under the label in m_strOp. The Completed handler stores the final ManagementStatus
 * in status and sets signal, which releases Wait. WmiQueries holds string.Format templates, plus
 * methods that escape names or strip object-path prefixes before building a query.
 */
using System;
using System.Management;
using System.Threading;
using SnapMgrHelper;

namespace GaldaLor.SnapManager
{
    public class SMWMIObserver
    {
        /// <summary>
        /// Final status of the operation. It is written only when Completed fires with non-null
        /// arguments, so before that it keeps its default value.
        /// </summary>
        public ManagementStatus status;
        /// <summary>
        /// Manual-reset and never reset in this class, so after the first completion every later
        /// Wait returns at once; one instance serves one operation.
        /// </summary>
        public ManualResetEvent signal ;
        /// <summary>
        /// Used only as a label in log messages.
        /// </summary>
        public string m_strOp;
        public ManagementOperationObserver m_Listener; 

        /// <summary>
        /// Does not call Initialize, so no handlers are attached and signal stays unset unless the
        /// caller calls Initialize; otherwise Wait blocks until something else sets signal.
        /// </summary>
        public SMWMIObserver()
        {
            signal = new ManualResetEvent(false);
            m_Listener = new ManagementOperationObserver();
            m_strOp = string.Empty;
        }

        public SMWMIObserver(string strOp)
        {
            signal = new ManualResetEvent(false);
            m_Listener = new ManagementOperationObserver();
            // Handlers read m_strOp only when events fire, so assigning it after Initialize still
            // labels every message.
            Initialize();
            m_strOp = strOp;
        }

        /// <summary>
        /// Each call adds another subscription, so calling it twice logs every progress and
        /// completion message twice.
        /// </summary>
        public void Initialize()
        {
            m_Listener.Completed += new CompletedEventHandler(m_Listener_Completed);
            m_Listener.ObjectPut += new ObjectPutEventHandler(m_Listener_ObjectPut);
            m_Listener.ObjectReady += new ObjectReadyEventHandler(m_Listener_ObjectReady);
            m_Listener.Progress += new ProgressEventHandler(m_Listener_Progress);
        }

        public void m_Listener_Progress(object sender, ProgressEventArgs e)
        {
            try
            {
                int i32Per = -1;
                try
                {
                    // The widening to long keeps Current*100 from overflowing int. Example:
                    // Current 3 and UpperBound 12 give 300/12 = 25%.
                    i32Per = (int)((long)e.Current * 100 / e.UpperBound);
                }
                catch(Exception)
                {
                    // An UpperBound of zero throws DivideByZeroException; -1 then suppresses the
                    // percentage line.
                    i32Per = -1;
                }
                string strMsg = string.Empty;

                if (-1 != i32Per)
                {
                    strMsg = string.Format("Operation: {0} [{1}% complete]", m_strOp, i32Per);
                    LogManager.Log(strMsg);
                }

                // The provider's message is logged even when no percentage could be worked out.
                if (false == string.IsNullOrEmpty(e.Message))
                    LogManager.Log(string.Format("{0} : {1} ", m_strOp, e.Message));
            }
            catch (Exception)
            {
            }
            catch
            {
            }
        }

        public void m_Listener_ObjectReady(object sender, ObjectReadyEventArgs e)
        {
        }
        
        public void m_Listener_ObjectPut(object sender, ObjectPutEventArgs e)
        {
        }

        /// <summary>
        /// Blocks with no timeout until m_Listener_Completed sets signal.
        /// </summary>
        public void Wait()
        {
            try
            {
                signal.WaitOne();
            }
            catch (Exception)
            {
            }
            catch
            {
            }
        }

        public void m_Listener_Completed(object sender, CompletedEventArgs e)
        {
            try
            {
                // With null arguments the previous status is kept and still reported below.
                if (e != null)
                    status = e.Status;
                // Set before logging, so the waiter is released even if building or writing the
                // log line throws.
                signal.Set();
                string strMsg = string.Empty;
                strMsg = string.Format("Operation: {0} completed (status: {1})]", m_strOp, status.ToString());
                LogManager.Log(strMsg);
            }
            catch (Exception exp)
            {
                LogManager.Log("SMWMIObserver::m_Listener_Completed-Exeception.Details:" + exp.Message);
            }
            catch
            {
                LogManager.Log("SMWMIObserver::m_Listener_Completed-Exeception.");
            }
        }
    }

    /// <summary>
    /// Query text and scope paths for System.Management calls; templates with {0}, {1} and {2} must
    /// be filled with string.Format.
    /// </summary>
    public class WmiQueries
    {
        /// <summary>
        /// Starts with a backslash, unlike the local path returned by _scope_cluster.
        /// </summary>
        public static string ClusterNamespace = "\\root\\MSCluster";
        /// <summary>
        /// Selects the class definition derived from MSCLUSTER_CLUSTER, so it returns a row only
        /// where the cluster classes are registered in the namespace.
        /// </summary>
        public static string _wql_cluster_namespace = "SELECT * FROM META_CLASS WHERE __this ISA \"MSCLUSTER_CLUSTER\"";
        public static string _wql_cluster           = "SELECT * FROM MSCLUSTER_CLUSTER";
        public static string _wql_cluster_nodes     = "SELECT * FROM MSCLUSTER_NODE";
        
        /// <summary>
        /// The network name is inserted without escaping, so a double quote in it ends the WQL
        /// string early.
        /// </summary>
        public static string _wql_net_resources = "SELECT * FROM MSCLUSTER_RESOURCE WHERE publicProperties.Name = \"{0}\" AND Type = \"Network Name\"";
        
        public static string _wql_get_all_resourcegroups = "SELECT * FROM MSCLUSTER_RESOURCEGROUP";

        public static string _wql_resgroupexist = "SELECT * FROM MSCLUSTER_RESOURCEGROUP WHERE Name = \"{0}\"";
        
        public static string _wql_res_name = "SELECT * FROM MSCLUSTER_RESOURCE WHERE Name = '{0}'";
        public static string _wql_res_name_type = "SELECT * FROM MSCLUSTER_RESOURCE WHERE Name = '{0}' AND Type = '{1}'";
        public static string _wql_res_type = "SELECT * FROM MSCLUSTER_RESOURCE WHERE Type = \"{0}\"";
        /// <summary>
        /// Quotes the property value, for string properties.
        /// </summary>
        public static string _wql_res_type_prop = "SELECT * FROM MSCLUSTER_RESOURCE WHERE publicProperties.{0} = \"{1}\" AND Type = \"{2}\"";
        /// <summary>
        /// Inserts the value unquoted, for numeric or boolean properties.
        /// </summary>
        public static string _wql_res_type_propex = "SELECT * FROM MSCLUSTER_RESOURCE WHERE publicProperties.{0} = {1} AND Type = \"{2}\"";
        public static string _wql_res_type_priv_prop = "SELECT * FROM MSCLUSTER_RESOURCE WHERE PrivateProperties.{0} = \"{1}\" AND Type = \"{2}\"";
        public static string _wql_res_all   = "SELECT * FROM MSCLUSTER_RESOURCE";

        public static string _wql_win32_computersystem_all = "SELECT * FROM Win32_ComputerSystem";
        public static string _wql_win32_volume_device_id = "select * from Win32_Volume Where DeviceID = '{0}'";
        public static string wql_win32_check_hypervinstallation = "select InstallLocation, Version from Win32_product where caption = '{0}'";
        public static string _wql_csv_name = "SELECT * FROM MSCluster_ClusterSharedVolume Where Name = '{0}'";

        public static string _wql_win32_operatingsystem = "SELECT * FROM Win32_OperatingSystem";

        /// <summary>
        /// An empty name gives the local path; "NODE1" gives \\NODE1\root\MSCluster.
        /// </summary>
        public static string _scope_cluster(string strMachine)
        {
            if (string.IsNullOrEmpty(strMachine))
                return "root\\MSCluster";
            else
                return "\\\\" + strMachine + "\\root\\MSCluster";
        }
        /// <summary>
        /// Always builds the remote form; an empty name is not treated as the local machine.
        /// </summary>
        public static string _scope_cluster_remote(string strMachine)
        {
            return "\\\\" + strMachine + "\\root\\MSCluster";
        }

        public static string _scope_virtualization(string strMachine)
        {
            if (string.IsNullOrEmpty(strMachine))
            {
                // The v2 namespace is chosen only when OSInfo.IsWindows2012R2OrLater returns true.
                return OSInfo.IsWindows2012R2OrLater() ? "root\\virtualization\\v2" : "root\\virtualization";
            }
            else
            {
                return OSInfo.IsWindows2012R2OrLater() ? "\\\\" + strMachine + "\\root\\virtualization\\v2" : "\\\\" + strMachine + "\\root\\virtualization";
            }
        }
        
        public static string _scope_cimv2(string strMachine)
        {
            if (string.IsNullOrEmpty(strMachine))
                return "root\\CIMV2";
            else
                return "\\\\" + strMachine + "\\root\\CIMV2";
        }
        
        public static string _wql_resgroup_assoc(string strRes)
        {
            if (string.IsNullOrEmpty(strRes))
                return string.Empty;

            // replace chars that may be there in names that break wmi queries.
            LogUtility.WriteLog("resGroup as is = " + strRes);
            // The name sits in an object path that is itself inside a WQL string, so each
            // backslash becomes four: a\b becomes a\\\\b.
            strRes = strRes.Replace("\\", "\\\\\\\\");
            LogUtility.WriteLog("resGroup after wmi escape sequence = " + strRes);
            // A double quote becomes \\" so it survives both quoting levels.
            strRes = strRes.Replace("\"", "\\\\\"");
            LogUtility.WriteLog("resGroup after wmi escape sequence 2 = " + strRes);

            string strWql = string.Format("SELECT * FROM MSCluster_ResourceGroupToResource WHERE PartComponent = 'MSCluster_Resource.Name=\"{0}\"'", strRes);
            LogUtility.WriteLog("modified wql = " + strWql);
            return strWql;
        }
        
        public static string _wql_group_owner(string strResGroup)
        {
            if (string.IsNullOrEmpty(strResGroup))
                return string.Empty;

            /**
                SELECT 
                    * 
                FROM MSCluster_NodeToActiveGroup
                WHERE 
                    PartComponent = 'MSCluster_ResourceGroup.Name="Storage Group 1"'
            */
            // replace chars that may be there in names that break wmi queries.
            LogUtility.WriteLog("resGroup as is = " + strResGroup);
            // Doubles each backslash once, so a\b becomes a\\b in this query.
            strResGroup = strResGroup.Replace("\\", "\\\\");
            LogUtility.WriteLog("resGroup after wmi escape sequence = " + strResGroup);
            strResGroup = strResGroup.Replace("\"", "\\\\\"");
            LogUtility.WriteLog("resGroup after wmi escape sequence 2 = " + strResGroup);

            string strWql = string.Format("SELECT * FROM MSCluster_NodeToActiveGroup WHERE PartComponent = 'MSCluster_ResourceGroup.Name=\"{0}\"'", strResGroup);
            LogUtility.WriteLog("modified wql = " + strWql);
            return strWql;
        }

        public static string _wql_res_owner(string strRes)
        {
            if (string.IsNullOrEmpty(strRes))
                return string.Empty;
            
            /**
                SELECT 
                    * 
                FROM MSCluster_NodeToActiveResource
                WHERE 
                    PartComponent = 'MSCluster_Resource.Name="Storage Group 1"'
            */
            // replace chars that may be there in names that break wmi queries.
            LogUtility.WriteLog("resGroup as is = " + strRes);
            // Two passes each double the backslashes, so a\b becomes a\\\\b, as in
            // _wql_resgroup_assoc.
            strRes = strRes.Replace("\\", "\\\\");
            strRes = strRes.Replace("\\", "\\\\");
            LogUtility.WriteLog("resGroup after wmi escape sequence = " + strRes);
            strRes = strRes.Replace("\"", "\\\\\"");
            LogUtility.WriteLog("resGroup after wmi escape sequence 2 = " + strRes);

            return string.Format("SELECT * FROM MSCluster_NodeToActiveResource WHERE PartComponent = 'MSCluster_Resource.Name=\"{0}\"'", strRes);
        }

        /// <summary>
        /// Query resources, given the dependent resource
        /// </summary>
        /// <param name="strRes">
        /// Resource
        /// </param>
        /// <returns>
        /// wql
        /// </returns>
        public static string _wql_dependent_res(string strRes)
        {
            if (string.IsNullOrEmpty(strRes))
                return string.Empty;

            /*
                SELECT * 
                FROM MSCluster_ResourceToDependentResource
                WHERE 
                    Antecedent = "MSCluster_Resource.Name=\"IP Address 1.1\"" 
            */
            // replace chars that may be there in names that break wmi queries.
            strRes = strRes.Replace("\\", "\\\\");
            // The Antecedent value is double-quoted in the query, so a quote becomes \" and the
            // name My"Res becomes My\"Res.
            strRes = strRes.Replace("\"", "\\\"");

            // Produces Antecedent = "MSCluster_Resource.Name=\"<name>\"" with the escaped name
            // inside.
            return string.Format("SELECT * FROM MSCluster_ResourceToDependentResource WHERE Antecedent = \"MSCluster_Resource.Name=\\\"{0}\\\"\"", strRes);
        }

        public static string _wql_resources(string strKey)
        {
            //SELECT * FROM MSCluster_Resource WHERE Name=\"SM-BACKUP\" AND Type=\"IP Address\"
            if (string.IsNullOrEmpty(strKey))
                return string.Empty;

            // Drops the first 19 characters without checking that they match the prefix.
            // MSCluster_Resource.Name="SM-BACKUP" becomes WHERE Name="SM-BACKUP" AND Type="IP
            // Address". A key shorter than 19 characters throws ArgumentOutOfRangeException.
            return "SELECT * FROM MSCluster_Resource WHERE " + strKey.Remove(0, "MSCluster_Resource.".Length) + " AND Type=\"IP Address\"";
        }
        
        public static string _wql_resources_ex(string strKey, string strType)
        {
            //SELECT * FROM MSCluster_Resource WHERE Name=\"SM-BACKUP\" AND Type=\"IP Address\"
            if (string.IsNullOrEmpty(strKey) || string.IsNullOrEmpty(strType))
                return string.Empty;

            // The key is joined into the format string itself, so it must not contain { or }, or
            // string.Format will parse them as format items.
            return string.Format("SELECT * FROM MSCluster_Resource WHERE " + strKey.Remove(0, "MSCluster_Resource.".Length) + " AND Type=\"{0}\"", strType);
        }
        
        public static string _wql_resources_ex_no_type_filter(string strKey)
        {
            //SELECT * FROM MSCluster_Resource WHERE Name=\"SM-BACKUP\"
            if (string.IsNullOrEmpty(strKey))
                return string.Empty;

            // Same prefix stripping as _wql_resources, with no Type condition added.
            return "SELECT * FROM MSCluster_Resource WHERE " + strKey.Remove(0, "MSCluster_Resource.".Length);
        }
        
        public static string _wql_resgroups(string strKey)
        {
            //SELECT * FROM MSCLUSTER_RESOURCEGROUP WHERE Name=\"SM-BACKUP\"
            if (string.IsNullOrEmpty(strKey))
                return string.Empty;

            // Strips the 24-character MSCluster_ResourceGroup. prefix, leaving a condition such as
            // Name="SM-BACKUP".
            return "SELECT * FROM MSCluster_ResourceGroup WHERE " + strKey.Remove(0, "MSCluster_ResourceGroup.".Length);
        }
        
        public static string _Trim_ResGroup(string strKey)
        {
            if (string.IsNullOrEmpty(strKey))
                return string.Empty;

            // MSCluster_ResourceGroup.Name="Cluster Group" becomes Cluster Group. Escape sequences
            // inside the name are left as they are.
            string strTrimmed = strKey.Remove(0, "MSCluster_ResourceGroup.Name=\"".Length);
            // Removes every trailing quote, so a name that itself ends in a quote loses it as
            // well.
            strTrimmed = strTrimmed.TrimEnd('\"');
            return strTrimmed;
        }

        public static string _Trim_OwnerNode(string strKey)
        {
            if (string.IsNullOrEmpty(strKey))
                return string.Empty;

            // MSCluster_Node.Name="NODE1" becomes NODE1. A key shorter than the prefix throws
            // ArgumentOutOfRangeException.
            string strTrimmed = strKey.Remove(0, "MSCluster_Node.Name=\"".Length);
            strTrimmed = strTrimmed.TrimEnd('\"');
            return strTrimmed;
        }
        /// <summary>
        /// The number is appended as is; for example 3 gives DriveType = 3.
        /// </summary>
        public static string _wql_logicaldisk(int driveType)
        {
            //SELECT * FROM Win32_LogicalDisk where DriveType = 3
            return "SELECT * FROM Win32_LogicalDisk where DriveType = " + driveType;
        }

        /// <summary>
        /// The folder is inserted verbatim between single quotes, so the caller must supply any WQL
        /// escaping.
        /// </summary>
        public static string _wql_subfolders(string folder)
        {
            if (string.IsNullOrEmpty(folder))
                return string.Empty;

            //Associators of {Win32_Directory.Name='C:\Temp'} Where AssocClass = Win32_Subdirectory ResultRole = PartComponent
            return "Associators of {Win32_Directory.Name='" + folder + "'} Where AssocClass = Win32_Subdirectory ResultRole = PartComponent";
        }

        /// <summary>
        /// Has no empty check; a null name formats as '' and matches only a system whose Name is
        /// empty.
        /// </summary>
        public static string _wql_getvm(string vm)
        {
            return string.Format("select * from Msvm_ComputerSystem Where Name = '{0}'", vm);
        }
    }
}
