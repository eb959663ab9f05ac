using System;
using System.Management;
using GaldaLor.SnapManager;

namespace SnapMgrHelper
{
    /// <summary>WMI connections, queries and method calls on a host.</summary>
    public class WMIHelper
    {
        /// <summary>ReturnValue of a WMI method call.</summary>
        public enum HyperVWMIReturnValue : uint
        {
            CompletedSuccessfully = 0,
            ExecutedAsAJob = 4096
        }

        /// <summary>JobState of a WMI job (Cancelled is the CIM state Killed).</summary>
        public enum JobState : ushort
        {
            Starting = 3,
            Running = 4,
            Completed = 7,
            Terminated = 8,
            Cancelled = 9,
            Exception = 10,
            CompletedWithWarnings = 32768
        }

        /// <summary>CIM ResourceType of a resource setting.</summary>
        public enum WmiResourceType : ushort
        {
            VHD = 31
        }

        /// <summary>Scope path of the namespace (e.g. "\root\CIMV2") on the host.</summary>
        private static string ScopePath(string strHost, string strNamespace)
        {
            string ns = (strNamespace ?? string.Empty).TrimStart('\\');
            string host = string.IsNullOrEmpty(strHost) ? "." : strHost;
            return "\\\\" + host + "\\" + ns;
        }

        /// <summary>Connects to the namespace on the host as the current user.</summary>
        public static ManagementScope ConnectToNamespace(string strHost, string strNamespace)
        {
            ManagementScope scope = new ManagementScope(ScopePath(strHost, strNamespace));
            scope.Connect();
            return scope;
        }

        /// <summary>Connects to the namespace on the host as the given user.</summary>
        public static ManagementScope ConnectToNamespaceWithCredentals(string strHost, string strNamespace, string strUser, string strPassword)
        {
            ConnectionOptions options = new ConnectionOptions();
            options.Username = strUser;
            options.Password = strPassword;
            ManagementScope scope = new ManagementScope(ScopePath(strHost, strNamespace), options);
            scope.Connect();
            return scope;
        }

        /// <summary>The first object the query returns, or null.</summary>
        public static ManagementObject GetObject(ManagementScope scope, string strQuery)
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, new ObjectQuery(strQuery));
            foreach (ManagementObject obj in searcher.Get())
            {
                return obj;
            }
            return null;
        }

        /// <summary>The EnabledState of the VM on the host; Unknown when the VM is not found.</summary>
        public static M_EHyperV_VM_State GetVMState(string strHost, string strVMGuid)
        {
            ManagementScope scope = SmWmiConnection.Scope(WmiQueries._scope_virtualization(strHost));
            ManagementObject vm = GetObject(scope, WmiQueries._wql_getvm(strVMGuid));
            if (vm == null || vm["EnabledState"] == null)
            {
                return M_EHyperV_VM_State.eHyperV_VM_state_Unknown;
            }
            return (M_EHyperV_VM_State)Convert.ToInt32(vm["EnabledState"]);
        }

        /// <summary>
        /// Waits for the job at the path to end; true when it completed (with or without warnings).
        /// jobErrorCode is set before jobState.
        /// </summary>
        public static bool JobCompleted(string strJobPath, ManagementScope scope, out ushort jobErrorCode, out ushort jobState)
        {
            jobErrorCode = 0;
            jobState = 0;
            ManagementObject job = new ManagementObject(scope, new ManagementPath(strJobPath), null);
            job.Get();
            while ((ushort)job["JobState"] == (ushort)JobState.Starting || (ushort)job["JobState"] == (ushort)JobState.Running)
            {
                System.Threading.Thread.Sleep(1000);
                job.Get();
            }
            ushort state = (ushort)job["JobState"];
            if (state != (ushort)JobState.Completed && state != (ushort)JobState.CompletedWithWarnings)
            {
                jobErrorCode = Convert.ToUInt16(job["ErrorCode"]);
            }
            jobState = state;
            return state == (ushort)JobState.Completed || state == (ushort)JobState.CompletedWithWarnings;
        }

        /// <summary>Invokes the method; null when the call throws.</summary>
        public static ManagementBaseObject Execute(ManagementObject obj, string strMethod, ManagementBaseObject inParams)
        {
            try
            {
                return obj.InvokeMethod(strMethod, inParams, null);
            }
            catch (Exception ex)
            {
                LogManager.Log(string.Format("WMIHelper::Execute {0} failed: {1}", strMethod, ex.Message));
                return null;
            }
        }
    }
}
