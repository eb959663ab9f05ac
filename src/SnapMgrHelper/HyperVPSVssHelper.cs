using System.Collections.Generic;
using GaldaLor.SnapManager;

namespace SnapMgrHelper
{
    internal class HyperVPSVssHelper
    {
        // VSS Writer Id for Hyper-V Windows Writer
        public static string strHyperVWriterId = "{66841cd4-6ded-4f4b-8f17-fd23f8ddc3de}";
        // VSS Writer Id for CSV Windows Writer
        public static string strCSVWriterId = "{1072ae1c-e5a7-4ea1-9e4a-6f7964656570}";
        // CSV component name pattern. Pattern is <CSV><HyperWriterInstanceId>\<VmId>
        public static string strCSVComponentTag = "<CSV>";
        public static string strCSVHyperVInstanceIDTag = "<HyperVWriterInstanceID>";

        public static string strComponentNameAttribute = "componentName";

        public static string strVSSRequesterMetadataNamespace = @"x-schema:#VssComponentMetadata";
        public static string strVSSWriterMetadataNamespace = @"x-schema:#VssWriterMetadataInfo";

        //
        // HyperV component is of in the format
        // \{vm guid}
        // Return the component name from the guid
        // Input: vm guid
        // Output: \{vm guid}
        //
        public static string GetVSSComponentName(string strVMGuid)
        {
            try
            {
                LogManager.Log("HyperVPSVssHelper::GetVSSComponentName-Enter");
                // A Hyper-V writer component name is the VM GUID with a leading backslash, for
                // example "{guid}" becomes "\{guid}".
                return @"\" + strVMGuid;
            }
            finally
            {
                LogManager.Log("HyperVPSVssHelper::GetVSSComponentName-Exit");
            }
        }

        // Looks for a VM component in the component collection of the backup of the Hyper-V writer.
        // Input: backup info and vm guid
        // Output: the component that matches the vm
        public static VssComponentInfo GetBackedUpVM(VssBackupInfo backupInfo, string strVMGuid)
        {
            try
            {
                LogManager.Log("HyperVPSVssHelper::GetBackedUpVM-Enter");
                string strBackedUpComponentName = GetVSSComponentName(strVMGuid);
                return VssHelper.GetBackedUpComponent(backupInfo, strBackedUpComponentName, strHyperVWriterId);
            }
            finally
            {
                LogManager.Log("HyperVPSVssHelper::GetBackedUpVM-Exit");
            }
        }

        // Looks for a specific VM in the list of VM and their file metdata
        // Input: vm file data and vm guid
        // Output: vmfiledata that matches the vm
        public static HyperVVMFileData GetBackedUpVM(Dictionary<string, HyperVVMFileData> vmFileData, string strVMGuid)
        {
            try
            {
                LogManager.Log("HyperVPSVssHelper::GetBackedUpVM-Enter");
                HyperVVMFileData vmFileDataRetVal = null;
                // Keys are looked up in lower case, so the dictionary must be filled with
                // lower-case GUIDs. A missing entry or a null entry returns null after logging an
                // error.
                if ((false == vmFileData.TryGetValue(strVMGuid.ToLower(), out vmFileDataRetVal)) ||
                    (null == vmFileDataRetVal))
                {
                    LogManager.Log(eLogLevel.Error, "VM {0} is not present in the backup metadata.", strVMGuid);
                }
                return vmFileDataRetVal;
            }
            finally
            {
                LogManager.Log("HyperVPSVssHelper::GetBackedUpVM-Exit");
            }
        }
    }
}
