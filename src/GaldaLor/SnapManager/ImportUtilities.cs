using System;
using System.Collections.Generic;
using System.Management;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Static helpers that import a virtual machine from its definition file as a planned virtual
    /// machine, repoint it, and realize or remove it, working through the Hyper-V v2 WMI namespace.
    /// </summary>
    public static class ImportUtilities
    {
        /// <summary>
        /// Imports the definition file as a planned virtual machine.
        /// </summary>
        /// <param name="configPath">the virtual machine's definition file</param>
        /// <param name="snapshotPath">the folder of its snapshots</param>
        /// <param name="generateNewId">whether the machine gets a new identifier</param>
        /// <returns>the planned virtual machine</returns>
        public static ManagementObject ImportVm(string configPath, string snapshotPath, bool generateNewId)
        {
            LogUtility.WriteLog("ImportVm called with " + configPath);
            ManagementScope scopeVirtualFSV2 = new ManagementScope(@"root\virtualization\v2");
            using (ManagementObject vsms = HyperVWMIHelper.GetServiceObject(scopeVirtualFSV2, "Msvm_VirtualSystemManagementService"))
            using (ManagementBaseObject methodParameters = vsms.GetMethodParameters("ImportSystemDefinition"))
            {
                methodParameters["SystemDefinitionFile"] = configPath;
                methodParameters["SnapshotFolder"] = snapshotPath;
                methodParameters["GenerateNewSystemIdentifier"] = generateNewId;
                using (ManagementBaseObject result = vsms.InvokeMethod("ImportSystemDefinition", methodParameters, null))
                {
                    HyperVWMIHelper.ValidateOutput(result, scopeVirtualFSV2);
                    return new ManagementObject(scopeVirtualFSV2, new ManagementPath((string)result["ImportedSystem"]), null);
                }
            }
        }

        /// <summary>
        /// Imports the snapshot definitions of the planned virtual machine of the given name.
        /// </summary>
        /// <param name="pvmName">name of the planned virtual machine</param>
        /// <param name="snapshotPath">the folder of its snapshots</param>
        /// <returns>the settings of the imported snapshots</returns>
        public static IList<ManagementObject> ImportSnaphotDefinitions(string pvmName, string snapshotPath)
        {
            LogUtility.WriteLog("ImportSnaphotDefinitions called with " + snapshotPath);
            ManagementScope scopeVirtualFSV2 = new ManagementScope(@"root\virtualization\v2");
            List<ManagementObject> snapshots = new List<ManagementObject>();
            using (ManagementObject pvm = HyperVWMIHelper.GetPlannedVirtualMachine(pvmName, scopeVirtualFSV2))
            using (ManagementObject vsms = HyperVWMIHelper.GetServiceObject(scopeVirtualFSV2, "Msvm_VirtualSystemManagementService"))
            using (ManagementBaseObject methodParameters = vsms.GetMethodParameters("ImportSnapshotDefinitions"))
            {
                methodParameters["PlannedSystem"] = pvm.Path.Path;
                methodParameters["SnapshotFolder"] = snapshotPath;
                using (ManagementBaseObject result = vsms.InvokeMethod("ImportSnapshotDefinitions", methodParameters, null))
                {
                    HyperVWMIHelper.ValidateOutput(result, scopeVirtualFSV2);
                    foreach (string snapshot in (string[])result["ImportedSnapshots"] ?? new string[0])
                    {
                        snapshots.Add(new ManagementObject(scopeVirtualFSV2, new ManagementPath(snapshot), null));
                    }
                }
            }
            return snapshots;
        }

        /// <summary>
        /// Points the planned virtual machine's configuration and snapshot folders at the given paths.
        /// </summary>
        /// <param name="pvm">the planned virtual machine</param>
        /// <param name="configRoot">its new configuration folder</param>
        /// <param name="snapshotPath">its new snapshot folder</param>
        /// <param name="host">the Hyper-V host</param>
        public static void ModifyVM(ManagementObject pvm, string configRoot, string snapshotPath, string host)
        {
            LogUtility.WriteLog("ModifyVM called with " + configRoot);
            ManagementScope scopeVirtualFSV2 = new ManagementScope(@"\\" + host + @"\root\virtualization\v2");
            using (ManagementObject settingData = HyperVWMIHelper.GetVirtualMachineSettings(pvm))
            using (ManagementObject vsms = HyperVWMIHelper.GetServiceObject(scopeVirtualFSV2, "Msvm_VirtualSystemManagementService"))
            using (ManagementBaseObject methodParameters = vsms.GetMethodParameters("ModifySystemSettings"))
            {
                settingData["ConfigurationDataRoot"] = configRoot;
                settingData["SnapshotDataRoot"] = snapshotPath;
                methodParameters["SystemSettings"] = settingData.GetText(TextFormat.CimDtd20);
                using (ManagementBaseObject result = vsms.InvokeMethod("ModifySystemSettings", methodParameters, null))
                {
                    HyperVWMIHelper.ValidateOutput(result, scopeVirtualFSV2);
                }
            }
        }

        /// <summary>
        /// Realizes the planned virtual machine of the given name, registering it with the host.
        /// </summary>
        /// <param name="pvmName">name of the planned virtual machine</param>
        public static void RealizePvm(string pvmName)
        {
            LogUtility.WriteLog("RealizePvm called with " + pvmName);
            ManagementScope scopeVirtualFSV2 = new ManagementScope(@"root\virtualization\v2");
            using (ManagementObject pvm = HyperVWMIHelper.GetPlannedVirtualMachine(pvmName, scopeVirtualFSV2))
            using (ManagementObject vsms = HyperVWMIHelper.GetServiceObject(scopeVirtualFSV2, "Msvm_VirtualSystemManagementService"))
            using (ManagementBaseObject methodParameters = vsms.GetMethodParameters("RealizePlannedSystem"))
            {
                methodParameters["PlannedSystem"] = pvm.Path.Path;
                using (ManagementBaseObject result = vsms.InvokeMethod("RealizePlannedSystem", methodParameters, null))
                {
                    HyperVWMIHelper.ValidateOutput(result, scopeVirtualFSV2);
                }
            }
        }

        /// <summary>
        /// Removes the planned virtual machine of the given name; a failure is logged, not thrown.
        /// </summary>
        /// <param name="pvmName">name of the planned virtual machine</param>
        public static void RemovePvm(string pvmName)
        {
            LogUtility.WriteLog("RemovePvm called with " + pvmName);
            ManagementScope scopeVirtualFSV2 = new ManagementScope(@"root\virtualization\v2");
            try
            {
                using (ManagementObject pvm = HyperVWMIHelper.GetPlannedVirtualMachine(pvmName, scopeVirtualFSV2))
                using (ManagementObject vsms = HyperVWMIHelper.GetServiceObject(scopeVirtualFSV2, "Msvm_VirtualSystemManagementService"))
                using (ManagementBaseObject methodParameters = vsms.GetMethodParameters("DestroySystem"))
                {
                    methodParameters["AffectedSystem"] = pvm.Path.Path;
                    using (ManagementBaseObject result = vsms.InvokeMethod("DestroySystem", methodParameters, null))
                    {
                        HyperVWMIHelper.ValidateOutput(result, scopeVirtualFSV2);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("RemovePvm thrown an exception = " + ex.Message);
            }
        }
    }
}
