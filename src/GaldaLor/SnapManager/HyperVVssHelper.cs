using System;
using System.Collections.Generic;
using GaldaLor.SnapManager;

using System.Xml.Linq;
using System.Runtime.InteropServices;
using System.Linq;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// This is a helper class to provide VSS functionality using HyperV VSS writer
    /// </summary>
    public class HyperVVssHelper
    {
        #region Member variables

        /// <summary>
        /// Identifiers of the Hyper-V writer and the clustered shared volume (CSV) writer, in
        /// braced form. The XML merges below match the bare GUID text with Contains, so they find
        /// writerId values with or without braces.
        /// </summary>
        public static string strHyperVWriterId = "{66841cd4-6ded-4f4b-8f17-fd23f8ddc3de}";
        public static string strCSVWriterId = "{1072ae1c-e5a7-4ea1-9e4a-6f7964656570}";

        /// <summary>
        /// Tags embedded in CSV component names. The text from the first &lt;CSV&gt; onward is
        /// stripped to recover the plain Hyper-V component name.
        /// </summary>
        public static string strCSVComponentTag = "<CSV>";
        public static string strCSVHyperVInstanceIDTag = "<HyperVWriterInstanceID>";

        //tags to be used while reading/updating HyperV writer metadata
        public static string strComponentNameAttribute = "componentName";
        /// <summary>
        /// Namespaces of the requester (component) metadata and the writer metadata documents.
        /// Element lookups only match when the namespace is exactly this.
        /// </summary>
        public static string strVSSRequesterMetadataNamespace = "x-schema:#VssComponentMetadata";
        public static string strVSSWriterMetadataNamespace = "x-schema:#VssWriterMetadataInfo";

        #endregion

        #region VSS Methods

        /// <summary>
        /// Builds the Hyper-V writer component path for a VM by prefixing a backslash, for example
        /// "abc" gives "\abc". Lookups in IsVMBackedUp and GetBackedUpVM depend on this exact form.
        /// </summary>
        public static string GetVSSComponentName(string strVMGuid)
        {
            try
            {
                LogManager.Log("HyperVVssHelper::GetVSSComponentName-Enter");
                return @"\" + strVMGuid;
            }
            finally
            {
                LogManager.Log("HyperVVssHelper::GetVSSComponentName-Exit");
            }
        }

        public static string GetCSVVSSComponentName(string strVMGuid, string strOwnerName)
        {
            try
            {
                // Produces "\" + guid + "<CSV>" + writer GUID + ":" + "<HyperVWriterInstanceID>" +
                // owner + "</CSV>". GetVSSComponentName2 cuts this back to "\" + guid.
                string strCSVVmGuid = string.Format("{0}<CSV>66841cd4-6ded-4f4b-8f17-fd23f8ddc3de:{1}{2}</CSV>", strVMGuid, strCSVHyperVInstanceIDTag, strOwnerName);
                LogManager.Log("HyperVVssHelper::GetVSSComponentName-Enter");
                return @"\" + strCSVVmGuid;
            }
            finally
            {
                LogManager.Log("HyperVVssHelper::GetVSSComponentName-Exit");
            }
        }

        /// <summary>
        /// remove CSV label from component name to get original HyperV component name
        /// </summary>
        /// <param name="componentName"></param>
        /// <returns></returns>
        public static string GetVSSComponentName2(string componentName)
        {
            // Null or empty input gives an empty string rather than an exception.
            if (string.IsNullOrEmpty(componentName))
            {
                return string.Empty;
            }

            LogManager.Log("HyperVVssHelper::GetCSVVSSComponentName-called with componenet name = " + componentName);
            try 
            {
                if (componentName.Contains(strCSVComponentTag))
                {
                    int CSVIndex = componentName.IndexOf(strCSVComponentTag, 0);
                    // Only a tag after the first character is stripped. A name that starts with
                    // <CSV> is returned unchanged, for example "\g<CSV>x</CSV>" gives "\g".
                    if (CSVIndex > 0)
                    {
                        componentName = componentName.Substring(0, CSVIndex);
                    }
                }
            }
            finally
            {
                LogManager.Log("HyperVVssHelper::GetCSVVSSComponentName-Exit");
            }
           
            return componentName;
        }

        /// <summary>
        /// Builds one Hyper-V writer component entry per VM GUID, in list order. Null or empty
        /// input gives an empty list, never null. Duplicate GUIDs give duplicate entries.
        /// </summary>
        public static List<VssWriterComponentInfo> GetVSSWriterComponents(List<string> lstVMs)
        {
            LogManager.Log("HyperVVssHelper::GetVSSWriterComponents-Enter");
            List<VssWriterComponentInfo> lstVssWrtCompInfo = new List<VssWriterComponentInfo>();
            try
            {
                if (lstVMs == null || lstVMs.Count <= 0)
                {
                    LogManager.Log("No VMs to processs. Returning empty list.");
                    return lstVssWrtCompInfo;
                }

                VssWriterComponentInfo writerInfo;
                foreach (string vmGuid in lstVMs)
                {
                    writerInfo = new VssWriterComponentInfo();
                    writerInfo.sWriterId = strHyperVWriterId;
                    writerInfo.sComponentPathName = GetVSSComponentName(vmGuid);
                    lstVssWrtCompInfo.Add(writerInfo);
                }
            }
            finally
            {
                LogManager.Log("HyperVVssHelper::GetVSSWriterComponents-Exit");
            }

            return lstVssWrtCompInfo;
        }

        /// <summary>
        /// Checks whether a VM was backed up as a part of backup
        /// </summary>
        /// <param name="backupInfo"></param>
        /// <param name="strVMGuid"></param>
        /// <returns></returns>
        public static bool IsVMBackedUp(VssBackupInfo backupInfo, string strVMGuid)
        {
            try
            {
                LogManager.Log("HyperVVssHelper::IsVMBackedUp-Enter");
                string strVMPathName = GetVSSComponentName(strVMGuid);
                return VssHelper.IsComponentBackedUp(backupInfo, strVMPathName, strHyperVWriterId);
            }
            finally
            {
                LogManager.Log("HyperVVssHelper::IsVMBackedUp-Exit");
            }
        }

        /// <summary>
        /// Checks whether a VM was backed up as a part of backup
        /// </summary>
        /// <param name="vmFileData"></param>
        /// <param name="strVMGuid"></param>
        /// <returns></returns>
        public static bool IsVMBackedUp(Dictionary<string, HyperVVMFileData> vmFileData, string strVMGuid)
        {
            try
            {
                LogManager.Log("HyperVVssHelper::IsVMBackedUp-Enter");
                // Keys are matched in lower case, so the dictionary must be built with lower-case
                // GUIDs. A null GUID throws here.
                return vmFileData.ContainsKey(strVMGuid.ToLower());
            }
            finally
            {
                LogManager.Log("HyperVVssHelper::IsVMBackedUp-Exit");
            }
        }

        /// <summary>
        /// Gets the VM Data from the backup info from the backup xml
        /// </summary>
        /// <param name="backupInfo"></param>
        /// <param name="strVMGuid"></param>
        /// <returns></returns>
        public static VssComponentInfo GetBackedUpVM(VssBackupInfo backupInfo, string strVMGuid)
        {
            try
            {
                LogManager.Log("HyperVVssHelper::GetBackedUpVM-Enter");
                string strVMPathName = GetVSSComponentName(strVMGuid);
                return VssHelper.GetBackedUpComponent(backupInfo, strVMPathName, strHyperVWriterId);
            }
            finally
            {
                LogManager.Log("HyperVVssHelper::GetBackedUpVM-Exit");
            }
        }

        /// <summary>
        /// Gets the VM Data from the backup info from the backup xml
        /// </summary>
        /// <param name="vmFileData"></param>
        /// <param name="strVMGuid"></param>
        /// <returns></returns>
        public static HyperVVMFileData GetBackedUpVM(Dictionary<string, HyperVVMFileData> vmFileData, string strVMGuid)
        {
            try
            {
                LogManager.Log("HyperVVssHelper::GetBackedUpVM-Enter");

                HyperVVMFileData vmData = null;
                // A missing key and a null value stored under the key both return null. Callers
                // must check for null.
                if (!vmFileData.TryGetValue(strVMGuid.ToLower(), out vmData) || vmData == null)
                {
                    LogManager.Log(eLogLevel.Verbose, "VM {0} is not present in the backup metadata.", strVMGuid);
                }

                return vmData;
            }
            finally
            {
                LogManager.Log("HyperVVssHelper::GetBackedUpVM-Exit");
            }
        }

        /// <summary>
        /// Gets VM GUID from VSS component full path
        /// </summary>
        /// <param name="vssCompFullPath"></param>
        /// <returns></returns>
        public static string GetVMGuidFromVSSComponentName(string vssCompFullPath)
        {
            try
            {
                LogManager.Log("HyperVVssHelper::GetVMGuidFromVSSComponentName-Enter");
                // TrimStart removes every leading backslash, not just one, reversing
                // GetVSSComponentName.
                return vssCompFullPath.TrimStart('\\');
            }
            finally
            {
                LogManager.Log("HyperVVssHelper::GetVMGuidFromVSSComponentName-Exit");
            }
        }

        /// <summary>
        /// Gets the name of the metadata file for Vss Requestor (Hyper-V in our case)
        /// </summary>
        /// <param name="strBackupTimeStamp"></param>
        /// <returns></returns>
        public static string GetVssMetadataFile(string strBackupTimeStamp)
        {
            try
            {
                LogManager.Log("HyperVVssHelper::GetVssMetadataFile-Enter");
                // For example, timestamp "T" gives "Vss__T.xml".
                return string.Format("Vss__{0}.xml", strBackupTimeStamp);
            }
            finally
            {
                LogManager.Log("HyperVVssHelper::GetVssMetadataFile-Exit");
            }
        }

        /// <summary>
        /// This will be used to get name of writer metadata file
        /// </summary>
        /// <param name="strBackupTimeStamp">Time stamp on which backup was created on the client side</param>
        /// <param name="strWriterId">The id of the HyperV writer as a string format (ex:{66841cd4-6ded-4f4b-8f17-fd23f8ddc3de})</param>
        /// <returns>The name of theh writer metadata file created in the iso</returns>
        public static string GetVssWriterMetadataFile(string strBackupTimeStamp, string strWriterId)
        {
            try
            {
                LogManager.Log("HyperVVssHelper::GetVssWriterMetadataFile-Enter");
                // For example, timestamp "T" and writer "{id}" give "Vss__T_{id}.xml". The id is
                // inserted as passed, braces included.
                return string.Format("Vss__{0}_{1}.xml", strBackupTimeStamp, strWriterId);
            }
            finally
            {
                LogManager.Log("HyperVVssHelper::GetVssWriterMetadataFile-Exit");
            }
        }

        /// <summary>
        /// This method updates CSV component name to hyperV writer as metadata and removes CSV writer component from metadata.
        /// </summary>
        /// <param name="requesterMetadata">Original metadata received from system writer containing CSV and HyperV components.</param>
        /// <returns>updated metadata with proper component names</returns>
        public static string UpdateCSVComponentName(string requesterMetadata)
        {
            if (string.IsNullOrEmpty(requesterMetadata))
            {
                throw new Exception("Invalid metadata.HyperV writer metadata is empty");
            }

            // Throws if the text is not well-formed XML.
            XElement xEleVssComponentMetadata = XElement.Parse(requesterMetadata);

            // Selects WRITER_COMPONENTS elements whose writerId contains the CSV writer GUID. A
            // writer element without a writerId throws at enumeration, because the cast gives
            // null.
            var hypervWriter = from el in xEleVssComponentMetadata.Elements(XName.Get("WRITER_COMPONENTS", "x-schema:#VssComponentMetadata")) where ((String)el.Attribute(XName.Get("writerId", ""))).Contains("1072ae1c-e5a7-4ea1-9e4a-6f7964656570") select el;

            // Selects WRITER_COMPONENTS elements whose writerId contains the Hyper-V writer GUID.
            var csvWriter = from el in xEleVssComponentMetadata.Elements(XName.Get("WRITER_COMPONENTS", "x-schema:#VssComponentMetadata")) where ((String)el.Attribute(XName.Get("writerId", ""))).Contains("66841cd4-6ded-4f4b-8f17-fd23f8ddc3de") select el;

            // These LINQ queries are deferred. Every Count or foreach re-runs them against the
            // current tree, so the counts taken after the edits reflect the moved and removed
            // elements.
            var csvComponents = from el in hypervWriter.Elements(XName.Get("COMPONENT", strVSSRequesterMetadataNamespace)) select el;

            int beforeUpdateCSVCompCount = csvComponents.Count();
            int beforeUpdateHyperVCompCount = csvWriter.Descendants(XName.Get("COMPONENT", strVSSRequesterMetadataNamespace)).Count();
            LogManager.Log(string.Format("original HyperV writer components count = {0}, original CSV writer components count = {1}", beforeUpdateHyperVCompCount, beforeUpdateCSVCompCount));

            //update csv component names. remove CSV tag
            var csvComponents2 = new List<XElement>();
            foreach (var csvComponent in csvComponents)
            {
                XElement element = csvComponent;
                var updatedComponentName = (string)element.Attribute(XName.Get(strComponentNameAttribute, ""));
                // A component with no componentName attribute throws here.
                int indexOfCSV = updatedComponentName.IndexOf(strCSVComponentTag, 0);
                if (indexOfCSV > 0)
                {
                    updatedComponentName = updatedComponentName.Substring(0, indexOfCSV);
                }
                element.SetAttributeValue(XName.Get(strComponentNameAttribute, ""), updatedComponentName);
                csvComponents2.Add(element);
            }

            //if hyperv writer is missing. use csv writer as hyperv writer
            if (csvWriter.Count() == 0)
            {
                //substitute hyperV writer id in place of CSV writer id
                foreach (var hypervWr in hypervWriter)
                {
                    XElement element = hypervWr;
                    element.SetAttributeValue(XName.Get("writerId", ""), "66841cd4-6ded-4f4b-8f17-fd23f8ddc3de");
                    break;
                }
            }
            else
            {
                // Only the first matching section is used. Because the stripped elements still
                // have a parent, Add places copies of them under the Hyper-V writer. The original
                // CSV section is then removed.
                foreach (var writer in csvWriter)
                {
                    XElement element = writer;
                    element.Add(csvComponents2);
                    break;
                }

                foreach (var writer in hypervWriter)
                {
                    XElement element = writer;
                    element.Remove();
                    break;
                }
            }

            int afterUpdateHyperVCompCount = csvWriter.Descendants(XName.Get("COMPONENT", strVSSRequesterMetadataNamespace)).Count();
            int afterUpdateCSVCompCount = hypervWriter.Descendants(XName.Get("COMPONENT", strVSSRequesterMetadataNamespace)).Count();
            LogManager.Log(string.Format("updated HyperV writer components count = {0}, updated CSV writer components count = {1}", afterUpdateHyperVCompCount, afterUpdateCSVCompCount));

            // Components must neither be lost nor duplicated by the move. Any difference in the
            // total aborts the merge.
            if (beforeUpdateHyperVCompCount + beforeUpdateCSVCompCount != afterUpdateHyperVCompCount + afterUpdateCSVCompCount)
            {
                LogManager.Log(string.Format("Components Count:: original HyperV = {0}, original CSV = {1}, updated HyperV = {2}, updated CSV = {3}", beforeUpdateHyperVCompCount, beforeUpdateCSVCompCount, afterUpdateHyperVCompCount, afterUpdateCSVCompCount));
                throw new Exception("CSV component name update failed. No of writer components before and after updation are different.");
            }

            return xEleVssComponentMetadata.ToString();
        }

        /// <summary>
        /// This method merges csv and hyperV writer metadata.
        /// </summary>
        /// <param name="csvMetadata">Metadata of CSV writer</param>
        /// <param name="hypervMetadata">Metadata of HyperV VSS writer</param>
        /// <returns>merged metadata of csv and hyperV writer</returns>
        public static string MergeCSVHyperVMetadata(string csvMetadata, string hypervMetadata)
        {
            // Empty CSV metadata means a non-clustered host, so the Hyper-V metadata is returned
            // unparsed. Only both inputs being empty is an error.
            if (string.IsNullOrEmpty(hypervMetadata) && string.IsNullOrEmpty(csvMetadata))
            {
                throw new Exception("Invalid metadata.HyperV and CSV writer metadata both are empty.");
            }

            //If no csv component present in system either this instance is believe is not clustered instance
            //then we need to return hyper-v metadata as is.
            if (string.IsNullOrEmpty(csvMetadata))
            {
                LogManager.Log("CSV writer metadata is empty, so no merge is required for csv and hyperv metadata");
                return hypervMetadata;
            }

            XElement xEleVssWriterMetadataCSV = XElement.Parse(csvMetadata);

            // Throws NullReferenceException if the CSV document has no BACKUP_LOCATIONS element.
            // Only FILE_GROUP entries whose componentName contains <CSV> are taken.
            var CSVComponents = from el in xEleVssWriterMetadataCSV.Element(XName.Get("BACKUP_LOCATIONS", strVSSWriterMetadataNamespace)).Elements(XName.Get("FILE_GROUP", strVSSWriterMetadataNamespace)) where ((String)el.Attribute(XName.Get(strComponentNameAttribute, ""))).Contains(strCSVComponentTag) select el;

            //update csv component names. remove CSV tag
            var updatedCSVCompElements = new List<XElement>();
            foreach (var csvComponent in CSVComponents)
            {
                var updatedComponentName = (string)csvComponent.Attribute(XName.Get(strComponentNameAttribute, ""));
                int indexOfCSV = updatedComponentName.IndexOf(strCSVComponentTag, 0);
                if (indexOfCSV > 0)
                {
                    updatedComponentName = updatedComponentName.Substring(0, indexOfCSV);
                }
                csvComponent.SetAttributeValue(XName.Get(strComponentNameAttribute, ""), updatedComponentName);
                updatedCSVCompElements.Add(csvComponent);
            }

            string mergedMetadata;

            //if hyperv metadata is empty. user cluster missing metadata and add modify existing tags.
            if (string.IsNullOrEmpty(hypervMetadata))
            {
                /*
                * In user managed cluster metadata is not present and because of which UUID and derived name for clustered volume is
                * different and cluster name is different.
                * to handle this scenario update following tages.
                * a. IDENTIFICATION <writerId> and <friendlyName>
                * b. RESTORE_METHOD <method>, <writerRestore> and <rebootRequired>
                */

                var identification = xEleVssWriterMetadataCSV.Element(XName.Get("IDENTIFICATION", strVSSWriterMetadataNamespace));
                // The writer id is written without braces, and the IDENTIFICATION and
                // RESTORE_METHOD elements must exist, or these calls throw.
                identification.SetAttributeValue(XName.Get("writerId",""), "66841cd4-6ded-4f4b-8f17-fd23f8ddc3de");
                identification.SetAttributeValue(XName.Get("friendlyName", ""), "Microsoft Hyper-V VSS Writer");

                var retoreMethod = xEleVssWriterMetadataCSV.Element(XName.Get("RESTORE_METHOD", strVSSWriterMetadataNamespace));
                retoreMethod.SetAttributeValue(XName.Get("method", ""), "RESTORE_IF_CAN_BE_REPLACED");
                retoreMethod.SetAttributeValue(XName.Get("writerRestore", ""), "always");
                retoreMethod.SetAttributeValue(XName.Get("rebootRequired", ""), "no");

                mergedMetadata = xEleVssWriterMetadataCSV.ToString();
            }
            else
            {
                XElement xEleVssWriterMetadataHyperV = XElement.Parse(hypervMetadata);

                var backupLocations = xEleVssWriterMetadataHyperV.Element(XName.Get("BACKUP_LOCATIONS", strVSSWriterMetadataNamespace));
                // The stripped elements still belong to the CSV document, so Add appends copies of
                // them to the Hyper-V backup locations.
                backupLocations.Add(updatedCSVCompElements);

                mergedMetadata = xEleVssWriterMetadataHyperV.ToString();
            }

            return mergedMetadata;
        }

        #endregion
    }
}
