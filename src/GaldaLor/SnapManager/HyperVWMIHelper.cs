/*
 * Drives Hyper-V through WMI: it finds virtual machines by GUID, changes their power state with
 * retries, destroys them, reads their disk layout into HyperVVMInfoDetail, and removes and re-adds
 * pass-through disks and shared VHDs. Most operations follow one pattern: connect a
 * ManagementScope to the virtualization namespace, get the Msvm_VirtualSystemManagementService
 * instance, fill the method parameters, invoke, and then treat ReturnValue as immediate success,
 * as an asynchronous job to poll, or as a failure. Method and parameter names switch between the
 * v1 and v2 WMI APIs through OSInfo.IsWindows2012R2OrLater, which also picks the namespace stored
 * in strVirtualizationNamespace. Failures are reported through SmExceptionHandler.ProcessSmError
 * or thrown as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Xml;
using System.IO;
using System.Security.Cryptography;
using System.Globalization;
using System.Security;
using System.Threading;
using SnapMgrHelper;


namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Static helpers layered on WMIHelper, whose ConnectToNamespace, GetObject and Execute are
    /// used here. No instance state is kept, so the only shared state is the static fields below.
    /// </summary>
    public class HyperVWMIHelper : WMIHelper
    {
        
        /// <summary>
        /// Chosen once when the type is initialized. Hosts at 2012 R2 or later use the v2
        /// virtualization namespace and older ones use the v1 namespace, so methods using this
        /// field target the same API generation as the OSInfo checks inside them.
        /// </summary>
        protected static string strVirtualizationNamespace = SnapMgrHelper.OSInfo.IsWindows2012R2OrLater() ? "\\root\\virtualization\\v2" : "\\root\\virtualization";
        /// <summary>
        /// __Path is the WMI system property that holds an object's full path. GetDiskId reads it
        /// to check that the disk setting object is bound.
        /// </summary>
        private static string Path = "__Path";
        /// <summary>
        /// ResourceSubType values for virtual hard disks and physical (pass-through) disks. The
        /// plain forms match the v1 namespace and the _V2 forms match the v2 namespace, and
        /// FillVMDiskDetails accepts either form, ignoring case.
        /// </summary>
        private static string VHD = "Microsoft Virtual Hard Disk";
        private static string ResourceSubType = "ResourceSubType";
        private static string DiskPhysical = "Microsoft Physical Disk Drive";
        private static string DiskPhysical_V2 = "Microsoft:Hyper-V:Physical Disk Drive";
        private static string VHD_V2 = "Microsoft:Hyper-V:Virtual Hard Disk";

        /// <summary>
        /// This function restarts the VM
        /// </summary>
        /// <param name="strServerName">HyperV server name</param>
        /// <param name="strVMGuid">VM Guid</param>
        public static void StartVM(string strServerName, string strVMGuid)
        {
            // Asks for the Enabled state. For this request ChangeVMState retries only when a start
            // job fails with job error code 10.
            ChangeVMState(strServerName, strVMGuid, M_EHyperV_VM_State.eHyperV_VM_state_Enabled);
        }

        /// <summary>
        /// Powers off a virtual machine
        /// </summary>
        /// <param name="serverName">virtual machine's host name</param>
        /// <param name="vmGuid">VM Guid</param> 
        public static void TurnOffVM(string serverName, string vmGuid)
        {
            // Asks for the Disabled state. For this request ChangeVMState reads the VM's actual
            // state after each unsuccessful call and retries while it differs.
            ChangeVMState(serverName, vmGuid, M_EHyperV_VM_State.eHyperV_VM_state_Disabled);
        }

        /// <summary>
        /// Escapes a value so that it can be placed inside a quoted WQL string.
        /// </summary>
        /// <param name="value">value to escape</param>
        /// <returns>escaped value</returns>
        private static string EscapeWql(string value)
        {
            // Null passes through unchanged.
            if (value == null)
                return null;
            // Backslashes are doubled first, so the backslashes added in front of quotes are not
            // doubled again. Example: a\b'c becomes a\\b\'c. Double quotes are escaped too because
            // GetVmObject wraps values in double quotes rather than single ones.
            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"");
        }

        /// <summary>
        /// This function returns ManagementObject pointing to virtual machine.
        /// </summary>
        /// <param name="vmGUID">Virtual machine identifier</param>
        /// <returns>Management Object of virtual machine</returns>
        public static ManagementObject GetTargetComputer(string vmGUID, ManagementScope scope)
        {
            ManagementObject instance = null;
            LogUtility.WriteLog("GetTargetComputer called with Name = " + vmGUID);
            try
            {
                // The GUID is matched against Msvm_ComputerSystem.Name. GetVmObject matches
                // ElementName instead.
                string queryInfo = string.Format("select * from Msvm_ComputerSystem Where Name = '{0}'", EscapeWql(vmGUID));
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope,
                    new ObjectQuery(queryInfo));
                ManagementObjectCollection vms = searcher.Get();
                ManagementObject vmFound = null;

                // Only the first match is returned, and with no match vmFound stays null.
                foreach (ManagementObject vm in vms)
                {
                    vmFound = vm;
                    break;
                }
                return vmFound;
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so a caller gets null both for a VM that was
                // not found and for a failed query, and has to check for it.
                LogUtility.WriteLog("GetTargetComputer thrown an exception reason = " + e.Message);
            }
            finally
            {
                LogUtility.WriteLog("GetTargetComputer returned");
            }
            return instance;
        }


        /// <summary>
        /// Destroy virtual machien with the given virtual machine GUID obtained from destroy 
        /// request.
        /// </summary>
        /// <param name="VMGUID">Virtual machine identifier</param>
        /// <param name="host">Host machien name</param>
        public static void DestroyVirtualSystemEx(string VMGUID, string host)
        {
            LogUtility.WriteLog("DestroyVirtualSystemEx called with VM GUID = " + VMGUID);
            ManagementBaseObject inParams = null;
            ManagementBaseObject outParams = null;
            ManagementObject vmFound = null;
            ManagementObject svc = null;

            try
            {
                // The scope string comes from WmiQueries for the given host. The reattach methods
                // below always use the local machine name.
                string hyperVScope = WmiQueries._scope_virtualization(host);

                ManagementScope scope = new ManagementScope(hyperVScope, null);

                // The service object carries the destroy method; a null result is passed to
                // ProcessSmError.
                svc = GetServiceObject(scope, "Msvm_VirtualSystemManagementService");

                if (null == svc)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Could not retrieve the Msvm_VirtualSystemManagementService interface, cannot continue to delete the Virtual machine");
                }

                // v2 hosts expose DestroySystem with an AffectedSystem parameter, and older hosts
                // expose DestroyVirtualSystem with ComputerSystem. The method name and the
                // parameter name have to come from the same branch, which is why the same OS test
                // is repeated below.
                if (SnapMgrHelper.OSInfo.IsWindows2012R2OrLater())
                {
                    inParams = svc.GetMethodParameters("DestroySystem");
                }
                else
                {
                    inParams = svc.GetMethodParameters("DestroyVirtualSystem");
                }

                if (null == inParams)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Could not retrieve the DestroyVirtualSystem method parameters, cannot continue to delete the Virtual machine");
                }

                vmFound = GetTargetComputer(VMGUID, scope);

                // The destroy methods take the VM's WMI path string, so the VM object has to have
                // a non-empty path before it can be passed on.
                if (null == vmFound || null == vmFound.Path || string.IsNullOrEmpty(vmFound.Path.Path))
                {
                    string error = "Could not retrieve the Virtual machine instance for virtual machine name :" + VMGUID;
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError(error);
                }

                if (SnapMgrHelper.OSInfo.IsWindows2012R2OrLater())
                {
                    inParams["AffectedSystem"] = vmFound.Path.Path;
                    outParams = svc.InvokeMethod("DestroySystem", inParams, null);
                }
                else
                {
                    inParams["ComputerSystem"] = vmFound.Path.Path;
                    outParams = svc.InvokeMethod("DestroyVirtualSystem", inParams, null);
                }

                if (null == outParams)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("DestroyVirtualSystem failed to execute, please check the Hyper-V VMMS EventLog for more details about this error");
                
                }

                // ReturnValue is a uint32. A job result means the deletion continues in the
                // background, so JobCompleted polls the job until it leaves Starting or Running
                // before success is logged.
                if ((uint)outParams["ReturnValue"] == (uint)HyperVWMIReturnValue.ExecutedAsAJob)
                {
                    ushort jobErrorCode;
                    string sErrorMessage = string.Empty;
                    if (JobCompleted(outParams, scope, out jobErrorCode, out sErrorMessage))
                    {
                        LogUtility.WriteLog(string.Format("VM {0} was deleted successfully.", VMGUID));
                    }
                    else
                    {
                        string error = string.Format("VM {0} failed to delete, Reason {1}.", VMGUID, sErrorMessage);
                        SnapMgrHelper.SmExceptionHandler.ProcessSmError(error);
                    }
                }
                else if ((uint)outParams["ReturnValue"] == (uint)HyperVWMIReturnValue.CompletedSuccessfully)
                {
                    LogUtility.WriteLog(string.Format("VM {0} was deleted successfully.", VMGUID));
                }
                else
                {
                    string error = string.Format("VM {0} failed to delete, Reason {1}.", VMGUID, outParams["ReturnValue"]);
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError(error);
                }
            }
            catch (Exception e)
            {
                // The exception is logged and thrown again, so the caller still receives it after
                // the finally block logs the exit.
                LogUtility.WriteLog("DestroyVirtualSystemEx thrown an exception reason = " + e.Message);
                throw e;
            }
            finally
            {
                LogUtility.WriteLog("DestroyVirtualSystemEx returned");
            }

            // Releases the WMI objects obtained above; each one may still be null if an earlier
            // step produced nothing.
            if (null != inParams)
            {
                inParams.Dispose();

            }
            if (null != outParams)
            {
                outParams.Dispose();

            }
            if (null != vmFound)
            {
                vmFound.Dispose();

            }
            if (null != svc)
            {
                svc.Dispose();

            }
        }
        /// <summary>
        /// This function changes the state of the VM
        /// </summary>
        /// <param name="strServerName">HyperV server name</param>
        /// <param name="strVMGuid">VM Guid</param>
        protected static void ChangeVMState(string strServerName, string strVMGuid, M_EHyperV_VM_State requestedState)
        {
            // Used only as a label in logs and messages. Any requested state other than Disabled
            // is described as a restart.
            string operationName = (requestedState == M_EHyperV_VM_State.eHyperV_VM_state_Disabled) ? "stop" : "restart";
            LogManager.Log("HyperVWMIHelper::TryChangeVMState -Enter. Operation: " + operationName);
            try
            {
                // Unlike DestroyVirtualSystemEx, the scope here comes from
                // WMIHelper.ConnectToNamespace, using the namespace chosen in
                // strVirtualizationNamespace.
                ManagementScope scope = ConnectToNamespace(strServerName, strVirtualizationNamespace);
                string queryInfo = string.Format("select * from Msvm_ComputerSystem Where Name = '{0}'", EscapeWql(strVMGuid));
                ManagementObject VmObject = GetObject(scope, queryInfo);
                string strMethodName = "RequestStateChange";
                // RequestStateChange is invoked on the VM object itself, and the same inParams are
                // reused for every attempt.
                ManagementBaseObject inParams = VmObject.GetMethodParameters(strMethodName);
                inParams["RequestedState"] = (ushort)requestedState;
                ManagementBaseObject outParams = null;
                bool bRetry = true;
                bool bChangeStateFailed = false;
                // The upper bound on attempts comes from configuration. With a count of zero or
                // less the loop never runs, outParams stays null and the check after the loop
                // reports the failure.
                int VMRetryCount = SnapMgrHelper.SMConfigData.VMStateChangeRetryCount;
                LogManager.Log("ChangeVMState retry count " + VMRetryCount);
                // The loop runs while attempts remain and the previous attempt asked for a retry.
                // bRetry is cleared at the start of each pass, so an attempt keeps the loop going
                // only by setting it again.
                for (int iTryCount = 1; (iTryCount <= VMRetryCount) && (bRetry == true); iTryCount++)
                {
                    bRetry = false;
                    LogManager.Log("trying to " + operationName + " VM - " + iTryCount);
                    // Waits 15 seconds before each attempt except the first. With a retry count of
                    // 3 this adds at most 30 seconds of sleeping, plus any job waits.
                    if (iTryCount > 1)
                        Thread.Sleep(15000);
                    outParams = Execute(VmObject, strMethodName, inParams);
                    // A null result leaves bRetry false, so continue ends the loop and the null
                    // check after the loop reports the failure.
                    if (outParams == null)
                    {
                        continue;
                    }
                    uint retVal = (uint)outParams["ReturnValue"];
                    LogManager.Log("operation retVal : " + retVal);
                    // Return value 0 means the state changed synchronously. Any other value,
                    // including a job, is handled below according to the requested state.
                    if (retVal == (uint)HyperVWMIReturnValue.CompletedSuccessfully)
                    {
                        break;
                    }
                    else
                    {
                        ushort jobErrorCode = 0;
                        string errorMsg = "";
                        // For a stop the return value alone is not relied on. After waiting for
                        // any returned job, the code reads the current state through GetVMState,
                        // and success means the VM is now Disabled, whatever the job reported.
                        if (M_EHyperV_VM_State.eHyperV_VM_state_Disabled == requestedState)
                        {
                            if ((string)outParams["Job"] != null)
                                JobCompleted((string)outParams["Job"], scope, out jobErrorCode, out jobErrorCode);
                            M_EHyperV_VM_State currentVmState = GetVMState(strServerName, strVMGuid);
                            LogManager.Log("Current state  : " + currentVmState + ", Requested state " + requestedState);
                            // The VM is still not off, so another attempt is requested and a
                            // message naming the current state is kept in case this was the last
                            // attempt.
                            if (currentVmState != requestedState)
                            {
                                bRetry = true;
                                string status = HyperVStatus.GetHyperVStatus(currentVmState);
                                errorMsg = "Failed to turn off the VM. The VM is in  '" +
                                        status +
                                        "' state. Turn off the VM before the recovery operation";
                            }
                            else
                            {
                                break;
                            }
                        }

                        // For a start, only a job result is waited on. Any other nonzero return
                        // value is a final failure because bRetry stays false.
                        if (M_EHyperV_VM_State.eHyperV_VM_state_Enabled == requestedState)
                        {
                            // Trace with a retry count of 3: attempt 1 returns a job that ends
                            // with error code 10, so bRetry is set and, since 1 is not 3, the loop
                            // continues after 15 seconds. If attempt 3 fails the same way,
                            // iTryCount equals the count and the error is reported.
                            if (retVal == (uint)HyperVWMIReturnValue.ExecutedAsAJob)
                            {
                                bool status = JobCompleted((string)outParams["Job"], scope, out jobErrorCode, out jobErrorCode);
                                if (!status == true)
                                {
                                    errorMsg = "Failed to " + operationName + " VM. Job returned error " + jobErrorCode;
                                }
                                // Only job error code 10 triggers another attempt when starting;
                                // a successful job ends the loop and any other failure is
                                // reported below.
                                if (jobErrorCode == 10)
                                    bRetry = true;
                                else if (status)
                                    break;
                            }
                            else
                            {
                                errorMsg = "Failed to " + operationName + " VM. Error " + retVal;
                            }
                        }
                        LogManager.Log("errorMsg : " + errorMsg);
                        // The error is reported when no retry was requested or when the last
                        // allowed attempt has failed. Otherwise the loop moves on to the next
                        // attempt.
                        if (bRetry == false || ((bRetry == true) && (iTryCount == VMRetryCount)))
                        {
                            SnapMgrHelper.SmExceptionHandler.ProcessSmError(errorMsg);
                            break;
                        }

                    }
                }
                // Covers the case where no attempt produced output parameters, including a retry
                // count of zero.
                if (outParams == null)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Failed to change VM state. You may need to " + operationName + " the VM using Hyper-V Manager.");
                }
            }
            catch (Exception e)
            {
                // Any exception, such as a failed connection or a lookup failure in GetObject,
                // ends up as a state-change error carrying the exception message.
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("Failed to change VM state. You may need to " +
                    operationName + " the VM using Hyper-V Manager." + e.Message);
            }
            finally
            {
                LogManager.Log("HyperVWMIHelper::StartVM-Exit");
            }
        }



        /// <summary>
        /// CSVFS provides a unique name as short name for the mountpoints. 
        /// Convert the short name to a unique volume GUID
        /// </summary>
        /// <param name="csvRoot">Mount point manager name to path creator</param>
        /// <returns>Returns the uniue volume GUID for the CSV</returns>
        public static string GetCSVUniqueVolumeName(string csvRootPath)
        {
            string uniqueVolName = "";
            try
            {
                // Null or empty input returns the empty string without touching WMI.
                if (string.IsNullOrEmpty(csvRootPath))
                    return uniqueVolName;

                LogUtility.WriteLog("Finding VOlume GUID for mountpoint " + csvRootPath);
                // Queries the root\mscluster namespace on the machine running this code.
                ManagementScope scope = WMIHelper.ConnectToNamespace(System.Environment.MachineName, "\\root\\mscluster");

                // Remove any trailing backslashes
                csvRootPath = csvRootPath.TrimEnd(new[] { '\\' });
                // Need to escape for WQL by using two light slash chars
                csvRootPath = csvRootPath.Replace(@"\", @"\\"); 
                // Escape any apostrophes
                csvRootPath = csvRootPath.Replace("'", @"\'");

                // Trace: C:\ClusterStorage\Volume1\ is trimmed to C:\ClusterStorage\Volume1 and
                // escaped to C:\\ClusterStorage\\Volume1, then placed into the
                // WmiQueries._wql_csv_name template.
                var query = String.Format(WmiQueries._wql_csv_name, csvRootPath);

                LogUtility.WriteLog(eLogLevel.Verbose, "Executing query: {0}", query);
                ManagementObject vm = GetObject(scope, query);
                // A null VolumeName becomes empty. The result always gets a trailing backslash, so
                // a null value comes back as a single backslash.
                uniqueVolName = (string)vm.GetPropertyValue("VolumeName") ?? "";
                if (!uniqueVolName.EndsWith(@"\"))
                    uniqueVolName += @"\";
            }
            catch (Exception e)
            {
                // Failures are only logged. The caller gets the empty string, the same result as
                // for empty input.
                LogUtility.WriteLog("Failed to find unique volume name for the CSV. Error - " + e.Message);
            }


            return uniqueVolName;
        }


        /// <summary>
        /// This functioon returns the basic details of the VM required for post processing.
        /// </summary>
        /// <param name="hostName">hostname</param>
        /// <param name="VMGUID">VM Guid</param>
        /// <returns>VM details required for post processing like VHD file paths, VM resources for H/A etc</returns>
        public static HyperVVMInfoDetail GetVMBasicDetails(string hostName, string VMGUID)
        {
            LogManager.Log("HyperVWMIHelper:: GetVMBasicDetails start");
            ManagementObject VMSettings = null;
            HyperVVMInfoDetail vmDetails = null;
            try
            {
                // A null return means no VM matched in the host's virtualization namespace;
                // callers must tell this apart from a filled result.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(WmiQueries._scope_virtualization(hostName),
                    WmiQueries._wql_getvm(VMGUID));
                ManagementObjectCollection mgmtCollection = searcher.Get();
                if (mgmtCollection == null || mgmtCollection.Count <= 0)
                {
                    LogManager.Log(string.Format("No VM data found for VM: {0} in host : {1}", VMGUID, hostName));
                    return vmDetails;
                }

                // Only the first result is used when several match.
                ManagementObjectCollection.ManagementObjectEnumerator mgmtEnumerator = mgmtCollection.GetEnumerator();
                ManagementObject temp = null;
                if (mgmtEnumerator.MoveNext())
                {
                    temp = (ManagementObject)mgmtEnumerator.Current;
                }
                else
                {
                    LogManager.Log(string.Format("No VM data found for VM: {0} in host : {1}", VMGUID, hostName));
                    return vmDetails;
                }

                vmDetails = new HyperVVMInfoDetail();
                vmDetails.szName = Convert.ToString(temp["ElementName"]);
                // EnabledState is a uint16 and is mapped directly onto M_EHyperV_VM_State, so the
                // enum's numeric values must match the WMI values.
                vmDetails.eHyperV_VM_state = (M_EHyperV_VM_State)Enum.ToObject(typeof(M_EHyperV_VM_State),
                                                                        (Convert.ToUInt16(temp["EnabledState"])));
                // Both resource names start empty, so a VM with no cluster resources still carries
                // non-null names.
                vmDetails.szVMConfigurationResourceName = string.Empty;
                vmDetails.szVMResourceName = string.Empty;

                SMClusterResource objClusterResource = null;
                // Get the Hyper-V resource name
                HyperVClusterHelper.GetHyperVVMResourceInfo(hostName, VMGUID, out objClusterResource);
                // A null resource is only logged as a warning, and the details are still returned
                // with an empty resource name.
                if (null == objClusterResource)
                {
                    LogManager.Log(eLogLevel.Warning, "No cluster resource found for VM {0}.", VMGUID);
                }
                else
                {
                    vmDetails.szVMResourceName = objClusterResource.strName;
                }

                SMClusterResource objClusterConfigResource = null;
                //If the vm is HA VM then get resource information for virtual machine configuration disk 
                // for rollback operation. If destination volume does not has virtual machine configuration disk
                // then rollback will always fails for non vm protected LUNs
                HyperVClusterHelper.GetHyperVVMConfigResourceInfo(hostName, VMGUID, string.Empty, out objClusterConfigResource);
                if (null == objClusterConfigResource)
                {
                    LogManager.Log(eLogLevel.Warning, "No cluster resource found for configuration of VM {0}.", VMGUID);
                }
                else
                {
                    vmDetails.szVMConfigurationResourceName = objClusterConfigResource.strName;
                }

                // Follows Msvm_SettingsDefineState from the VM (ManagedElement role) to its
                // settings (SettingData role) and takes the first settings object. Without one,
                // the details are returned without any disks.
                ManagementObjectCollection vmVirtualSystemCollection = temp.GetRelated("Msvm_VirtualSystemSettingData", "Msvm_SettingsDefineState", null,
                    null, "SettingData", "ManagedElement", false, null);
                foreach (ManagementObject VMSetting in vmVirtualSystemCollection)
                {
                    VMSettings = VMSetting;
                    break;
                }

                if (VMSettings == null)
                {
                    LogManager.Log(string.Format("No Msvm_VirtualSystemSettingData data found for VM: {0} in host : {1}", VMGUID, hostName));
                    return vmDetails;
                }

                // Collects every resource allocation setting of the VM; FillVMDiskDetails filters
                // these down to virtual and physical disks.
                ManagementObjectCollection RSDCollection = VMSettings.GetRelated("Msvm_ResourceAllocationSettingData", "Msvm_VirtualSystemSettingDataComponent", null,
                    null, null, null, false, null);

                if (RSDCollection == null)
                {
                    LogManager.Log(string.Format("No Msvm_ResourceAllocationSettingData data found for VM: {0} in host : {1}", VMGUID, hostName));
                    return vmDetails;
                }


                FillVMDiskDetails(RSDCollection, vmDetails);
            }
            catch (Exception e)
            {
                // Any failure, including failures in the cluster helpers and the disk scan, is
                // wrapped with the original as the inner exception, and no partial result is
                // returned in that case.
                throw new Exception("HyperVWMIHelper:: Failed to retrive the VM basic data using WMI query." + e.Message, e);
            }
            LogManager.Log("HyperVWMIHelper :: GetVMBasicDetails end");
            return vmDetails;
        }


        /// <summary>
        /// This function returns the parameters from the virtual machine settings to build the 
        /// virtual machine details class.
        /// </summary>
        /// <param name="RSDCollection">virtual machine settings inolving each disks handles</param>
        /// <param name="vmDetails">vm disk details to be constructed</param>
        private static void FillVMDiskDetails(ManagementObjectCollection RSDCollection, HyperVVMInfoDetail vmDetails)
        {
            string[] tempStr;
            try
            {
                // Returns without touching vmDetails when either input is null.
                if (RSDCollection == null || vmDetails == null)
                {
                    LogManager.Log(string.Format("HyperVWMIHelper: input data for FillVMDetails"));
                    return;
                }

                // The list is built fresh and assigned at the end, so an earlier vmDiskArray is
                // replaced only after the whole collection has been scanned without error.
                List<HyperVVMDisk> objHyperVVMDisks = new List<HyperVVMDisk>();
                foreach (ManagementObject mgmtObject in RSDCollection)
                {
                    if (mgmtObject[ResourceSubType] == null)
                        continue;

                    // Matching ignores case and accepts both the v1 and v2 subtype strings, so one
                    // scan works on both host generations. Subtypes other than these disks are
                    // skipped.
                    if ((mgmtObject[ResourceSubType].ToString().ToLower() == VHD.ToLower()) ||
                        (mgmtObject[ResourceSubType].ToString().ToLower() == VHD_V2.ToLower()))
                    {
                        tempStr = null;
                        // Only the first element of Connection is kept as the VHD path, and an
                        // entry without Connection is skipped.
                        tempStr = mgmtObject["Connection"] as String[];
                        if (tempStr != null)
                        {
                            HyperVVMDisk objTempVMDisk = new HyperVVMDisk();
                            objTempVMDisk.szVHDFullPath = tempStr[0];
                            VDInfo vdiskInfo = new VDInfo();
                            vdiskInfo.bHyperVPassthrough = false;
                            objTempVMDisk.VHD_VD_INFO = vdiskInfo;
                            objHyperVVMDisks.Add(objTempVMDisk);
                        }
                    }
                    else if ((mgmtObject[ResourceSubType].ToString().ToLower() == DiskPhysical.ToLower()) ||
                             (mgmtObject[ResourceSubType].ToString().ToLower() == DiskPhysical_V2.ToLower()))
                    {
                        // Pass-through disks have no file path. They are identified by the host
                        // disk number that GetDiskId resolves, which is 0 when it cannot be
                        // resolved.
                        HyperVVMDisk objTempVMDisk = new HyperVVMDisk();
                        objTempVMDisk.diskID = GetDiskId(mgmtObject);
                        VDInfo vdiskInfo = new VDInfo();
                        vdiskInfo.bHyperVPassthrough = true;
                        objTempVMDisk.VHD_VD_INFO = vdiskInfo;
                        objHyperVVMDisks.Add(objTempVMDisk);
                    }
                }
                vmDetails.vmDiskArray = objHyperVVMDisks;

            }
            catch (Exception e)
            {
                throw new Exception("HyperVWMIHelper: Failed to retrieve the VM disk details. " + e.Message, e);
            }
        }


        /// <summary>
        /// This function returns the disk id associated wiht the disk object passed.
        /// </summary>
        /// <param name="diskInstance">hyper-v disk object as returned by the wmi query</param>
        /// <returns>The disk ID for the disk associated with the disk instance passed</returns>
        private static uint GetDiskId(ManagementObject diskInstance)
        {
            uint diskID = 0;
            try
            {
                string parent = null;
                string diskPath = string.Empty;

                // A setting without Parent or __Path gives disk ID 0 without any further lookup.
                if ((null == diskInstance) || (null == diskInstance["Parent"])
                        || (null == diskInstance[Path]))
                {
                    return diskID;
                }

                parent = diskInstance["Parent"] as string;
                diskPath = diskInstance[Path] as string;

                if (!string.IsNullOrEmpty(parent)
                    && !string.IsNullOrEmpty(diskPath))
                {
                    uint tempDiskId = 0;
                    // HostResource holds WMI paths of host objects. The first one is bound as a
                    // ManagementObject and its DriveNumber is read, which makes WMI fetch that
                    // host object.
                    string[] hostResources = diskInstance["HostResource"] as string[];

                    if (hostResources != null && hostResources.Count() > 0)
                    {
                        ManagementPath diskPathWmi = new ManagementPath(hostResources[0]);
                        if (diskPathWmi != null)
                        {
                            ManagementObject diskCPath = new ManagementObject(diskPathWmi);
                            if (diskCPath != null && diskCPath["DriveNumber"] != null)
                            {
                                // A DriveNumber that does not parse as uint leaves the ID at 0.
                                if (UInt32.TryParse(diskCPath["DriveNumber"].ToString(), out tempDiskId))
                                {
                                    diskID = tempDiskId;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("HyperVWMIHelper: Failed to retrieve the VM disk ID for pass through disk. " + e.Message, e);
            }
            return diskID;
        }


        /// <summary>
        /// This function destroys and recreates the pass through disks.
        /// </summary>
        /// <param name="VMGUID">VM guid</param>
        public static void ReattachAllPassThroughDisks(string VMGUID)                    
        {
            LogManager.Log("ReattachAllPassThroughDisks is called for VM : " + VMGUID);
            // Always works on the local machine's virtualization namespace, so the VM has to be on
            // the host running this code.
            ManagementScope scope = WMIHelper.ConnectToNamespace(System.Environment.MachineName, strVirtualizationNamespace);
            string queryInfo = string.Format("select * from Msvm_ComputerSystem Where Name = '{0}'", EscapeWql(VMGUID));
            ManagementObject vmFound = null;

            // A lookup exception and a null result get the same not-found report.
            try
            {
                vmFound = WMIHelper.GetObject(scope, queryInfo);
            }
            catch (Exception)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    string.Format("ReattachAllPassThroughDisks, could not find a virtual machine corresponding to the passed VM GUID: {0}", VMGUID));
            }

            if (vmFound == null)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    string.Format("ReattachAllPassThroughDisks, could not find a virtual machine corresponding to the passed VM GUID: {0}", VMGUID));
            }

            // GetVirtualSystemSettingData reports an error when the VM does not have exactly one
            // settings object.
            ManagementObject VMSetting = GetVirtualSystemSettingData(vmFound);

            ManagementObjectCollection RSDCollection = VMSetting.GetRelated("Msvm_ResourceAllocationSettingData",
                    "Msvm_VirtualSystemSettingDataComponent", null,
                    null, null, null, false, null);

            if (RSDCollection == null)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("ReattachAllPassThroughDisks cannot continue, ManagementRSDcollection data is null");
            }

            // First pass finds the synthetic SCSI controller, using the subtype string of the
            // host's API generation and ignoring case. If several controllers match, the last one
            // seen wins, and every pass-through disk is re-attached to it.
            string controllerRSDPath = null;
            foreach (ManagementObject instance in RSDCollection)
            {
                if (instance[HyperVWMIConstants.ResourceSubType] == null)
                    continue;

                string iDEDiskPath = SnapMgrHelper.OSInfo.IsWindows2012R2OrLater() ? "Microsoft:Hyper-V:Synthetic SCSI Controller" : "Microsoft Synthetic SCSI Controller";

                if ((instance[HyperVWMIConstants.ResourceSubType] == null) ||
                    ( String.Compare(instance[HyperVWMIConstants.ResourceSubType].ToString(), iDEDiskPath, true) == 0))
                {
                    if (instance[HyperVWMIConstants.Path] != null)
                    {
                        string IDEController = instance[HyperVWMIConstants.Path].ToString();
                        controllerRSDPath = IDEController;
                    }
                }
            }


            PassThroughDiskInfo passThroughDisk = null;
            // Second pass over the same collection: each physical disk is removed and then
            // attached again with its drive number, host path and address.
            foreach (ManagementObject instance in RSDCollection)
            {
                if (instance[HyperVWMIConstants.ResourceSubType] == null)
                    continue;

                if ((instance[HyperVWMIConstants.ResourceSubType].ToString().ToLower() == DiskPhysical.ToLower()) ||
                     string.Compare(instance[HyperVWMIConstants.ResourceSubType].ToString(), DiskPhysical_V2, true) == 0)
                {
                    //Remove and attach the disk again
                    passThroughDisk = GetDiskInfo(instance);
                    if (passThroughDisk == null)
                    {
                        SnapMgrHelper.SmExceptionHandler.ProcessSmError("ReattachAllPassThroughDisks, failed to retirive the disk information");
                    }

                    // The controller from the first pass is used in place of the disk's own
                    // Parent. It is null when no SCSI controller was found, and
                    // AttachPassThroughDisk rejects an empty controller path.
                    passThroughDisk.ControllerPath = controllerRSDPath;

                    LogManager.Log("Remove device is called for DiskID:" + passThroughDisk.DiskId);

                    // Removal happens before the attach. On v2 hosts, the setting object read
                    // before removal is what AttachPassThroughDisk serializes and adds back.
                    RemoveDevice(vmFound, instance);
                    AttachPassThroughDisk(vmFound, instance, System.Environment.MachineName, 
                        passThroughDisk.ControllerPath, passThroughDisk.ControllerLocation,
                        (int)passThroughDisk.DiskId, passThroughDisk.DiskPath);
                }
            }
        }

        /// <summary>
        /// This function returns the parameters to attach the pass through disk.
        /// </summary>
        /// <param name="diskInstance">Disk instance of hyper-v vm</param>
        /// <returns>Disk information such as the id, path , controller information for the disk</returns>
        private static PassThroughDiskInfo GetDiskInfo(ManagementObject diskInstance)
        {
            PassThroughDiskInfo disk = new PassThroughDiskInfo();
            try
            {
                string parent = null;
                string diskPath = string.Empty;

                // Returns null rather than an empty object when Parent or the path is missing, and
                // the caller reports that as an error.
                if ((null == diskInstance) || (null == diskInstance["Parent"])
                        || (null == diskInstance[HyperVWMIConstants.Path]))
                {
                    LogManager.Log("GetDiskInfo, diskInstance is not valid. Could not retreive pass through disk info.");
                    return null;
                }

                parent = diskInstance["Parent"] as string;
                diskPath = diskInstance[HyperVWMIConstants.Path] as string;

                // With an empty Parent or path, the object is returned with default DiskId,
                // DiskPath and ControllerLocation.
                if (!string.IsNullOrEmpty(parent)
                    && !string.IsNullOrEmpty(diskPath))
                {
                    uint tempDiskId = 0;
                    string[] hostResources = diskInstance["HostResource"] as string[];

                    if (hostResources != null && hostResources.Count() > 0)
                    {
                        ManagementPath diskPathWmi = new ManagementPath(hostResources[0]);
                        // DiskPath keeps the WMI path of the host disk, which the v1 attach puts
                        // into HostResource.
                        disk.DiskPath = hostResources[0];
                        if (diskPathWmi != null)
                        {
                            ManagementObject diskCPath = new ManagementObject(diskPathWmi);
                            if (diskCPath != null && diskCPath["DriveNumber"] != null)
                            {
                                if (UInt32.TryParse(diskCPath["DriveNumber"].ToString(), out tempDiskId))
                                {
                                    disk.DiskId = tempDiskId;
                                }
                            }
                        }
                    }

                    int controllerLocation = 0;
                    // A value in Address that does not parse as an int leaves ControllerLocation
                    // at its default.
                    if (diskInstance["Address"] != null)
                    {
                        string location = diskInstance["Address"].ToString();
                        if (int.TryParse(diskInstance["Address"].ToString(),
                                        out controllerLocation))
                        {
                            disk.ControllerLocation = controllerLocation;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("HyperVWMIHelper: Failed to retrieve the VM disk ID for pass through disk. " + e.Message, e);
            }
            return disk;
        }

        /// <summary>
        /// This function removes the disk from the virtual machine
        /// </summary>
        /// <param name="vmResource">hyvper-v vm resource</param>
        /// <param name="diskRSD">hyper-v pass through disk paths</param>
        private static void RemoveDevice(ManagementObject vmResource, ManagementObject diskRSD)
        {
            LogUtility.WriteLog("RemoveDevice Enter");
            // Null inputs are reported before any WMI work is done.
            if (diskRSD == null)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("RemoveDevice failed to locate the VM disk resource allocation setting to enable remove device");
            }

            if (vmResource == null)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("RemoveDevice failed to locate the VM resource to enable the remove device");
            }
            try
            {
                // The scope comes from WmiQueries with an empty host name, through
                // SmWmiConnection.Scope. The same scope is later used to poll any job.
                string hyperVScope = WmiQueries._scope_virtualization("");
                ManagementScope scope = SmWmiConnection.Scope(hyperVScope);

                ManagementObject svc = GetServiceObject(scope, "Msvm_VirtualSystemManagementService");

                if (svc == null)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("RemoveDevice failed to get the Msvm_VirtualSystemManagementService instance");
                }

                if (null == diskRSD.Path || null == diskRSD.Path.Path)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("RemoveDevice failed to get the Path for the VM disk resource allocation setting object");
                }

                if (null == vmResource.Path || string.IsNullOrEmpty(vmResource.Path.Path))
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("RemoveDevice failed to get the Path for the VM resource allocation setting object");
                }

                // The remove methods take an array of setting paths; here it has exactly one
                // element, the disk setting's WMI path.
                string[] resourcePath = { diskRSD.Path.Path };

                LogUtility.WriteLog("RemoveDevice disk path is " + diskRSD.Path.Path);

                ManagementBaseObject inParams = SnapMgrHelper.OSInfo.IsWindows2012R2OrLater() ? svc.GetMethodParameters("RemoveResourceSettings") : svc.GetMethodParameters("RemoveVirtualSystemResources");
                if (null == inParams)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("RemoveDevice InParams is null");
                }

                if (null == resourcePath || resourcePath.Count() == 0)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("RemoveDevice Failed to get the VM disk resource allocation setting object");
                }
                ManagementBaseObject outParams = null ;

                // v2 hosts only need the setting paths, while v1 hosts also need the VM path as
                // TargetSystem.
                if ( SnapMgrHelper.OSInfo.IsWindows2012R2OrLater())
                {
                    LogUtility.WriteLog("Executing RemoveResourceSettings");
                    inParams["ResourceSettings"] = resourcePath;
                    outParams = svc.InvokeMethod("RemoveResourceSettings", inParams, null);
                }
                else
                {
                    inParams["ResourcesettingData"] = resourcePath;
                    inParams["TargetSystem"] = vmResource.Path.Path;
                    LogUtility.WriteLog("Executing RemoveVirtualSystemResources");
                    outParams = svc.InvokeMethod("RemoveVirtualSystemResources", inParams, null);
                }

                if (null == outParams)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("RemoveDevice failed to execute WMI API.");
                }

                // Same three-way result handling as elsewhere: a job is polled to completion, 0
                // means success, and any other code is reported with its number.
                if ((uint)outParams["ReturnValue"] == (uint)HyperVWMIReturnValue.ExecutedAsAJob)
                {
                    LogUtility.WriteLog("RemoveDevice wait for completion...");
                    ushort jobErrorCode = 0;
                    string sErrorMessage = string.Empty;
                    if (JobCompleted(outParams, scope, out jobErrorCode, out sErrorMessage))
                    {
                        LogUtility.WriteLog("RemoveDevice Disk got removed successfully.");
                    }
                    else
                    {
                        SnapMgrHelper.SmExceptionHandler.ProcessSmError("RemoveDevice Disk failed to remove reason: " + sErrorMessage);
                    }
                }
                else if ((uint)outParams["ReturnValue"] == (uint)HyperVWMIReturnValue.CompletedSuccessfully)
                {
                    LogUtility.WriteLog("RemoveDevice Disk got removed successfully2.");
                }
                else
                {
                    String strReturnValue = Convert.ToString(outParams["ReturnValue"]);
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("RemoveDevice Jobfailed to complete Reason = " + strReturnValue);
                }
            }
            catch (Exception e)
            {
                // Errors are logged and then forwarded to ProcessSmError with the original
                // exception attached.
                LogUtility.WriteLog("RemoveDevice failed to execute reason = " + e.Message);
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("RemovePassthroughDisk Jobfailed to complete", e);
            }
            finally
            {
                LogUtility.WriteLog("RemoveDevice Exit");
            }
        }


        /// <summary>
        /// This function adds the hypper-v pass through disk to the hyper-v virtual machine
        /// </summary>
        /// <param name="vmFound">virtual machine instance of hyper-v</param>
        /// <param name="host_name">host name of the virtual machine</param>
        /// <param name="controllerRSDPath">Controller path of the controller for pass through disk</param>
        /// <param name="controllerLocation">Controller location 0 or 1</param>
        /// <param name="diskID">virtual machine disk id</param>
        /// <param name="diskPath">disk path</param>
        private static void AttachPassThroughDisk(ManagementObject vmFound, ManagementObject instance,
                                        string host_name, string controllerRSDPath, int controllerLocation,
                                        int diskID, string diskPath)
        {


            try
            {
                LogUtility.WriteLog("AttachPassThroughDisk Enter");
                if (vmFound == null)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Invalid input for AttachPassThroughDisk, VM passed is null.");
                }

                // Rejects an empty host, controller path or disk path, and a negative controller
                // location or disk ID.
                if (string.IsNullOrEmpty(host_name) ||
                    string.IsNullOrEmpty(controllerRSDPath) || controllerLocation < 0 ||
                    diskID < 0 || string.IsNullOrEmpty(diskPath))
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Invalid input passed for AttachPassThroughDisk.");
                }

                ManagementScope scope = WMIHelper.ConnectToNamespace(System.Environment.MachineName, strVirtualizationNamespace);
                ManagementObject svc = GetServiceObject(scope, "Msvm_VirtualSystemManagementService");

                if (svc == null)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("AttachPassThroughDisk failed to get the Msvm_VirtualSystemManagementService instance");
                }

                ManagementObject driveDefault = null;
                string[] resourceSetting;
                // v1 hosts build a new setting from the pool default for resource type 22 with the
                // v1 physical disk subtype, then point it at the controller (Parent), the slot
                // (Address) and the host disk (HostResource).
                if ( ! SnapMgrHelper.OSInfo.IsWindows2012R2OrLater())
                {
                    driveDefault = GetResourceAllocationsettingDataDefault(scope, 22, "Microsoft Physical Disk Drive", null);
                    if (driveDefault == null)
                    {
                        SnapMgrHelper.SmExceptionHandler.ProcessSmError("AttachPassThroughDisk failed to get the Default disk object");
                    }

                    driveDefault["Address"] = controllerLocation;
                    driveDefault["Parent"] = controllerRSDPath;

                    resourceSetting = new string[] { diskPath };
                    LogManager.Log("diskPath = " + diskPath);
                    driveDefault["HostResource"] = resourceSetting;
                }
                string[] resources = new string[1];
                ManagementBaseObject inParams = null ;
                // v2 hosts add back the existing setting object passed in as instance, so the disk
                // keeps the properties it had before removal.
                if (SnapMgrHelper.OSInfo.IsWindows2012R2OrLater())
                {
                    if (instance == null)
                    {
                        SnapMgrHelper.SmExceptionHandler.ProcessSmError("AttachPassThroughDisk failed. ResourceSettings is not valid for AddResourceSettings API.");
                    }

                    // Settings are passed to the add methods as embedded-instance text in CIM DTD
                    // 2.0 XML, not as paths.
                    resources[0] = instance.GetText(TextFormat.CimDtd20);
                    inParams = svc.GetMethodParameters("AddResourceSettings");
                }
                else
                {
                    resources[0] = driveDefault.GetText(TextFormat.CimDtd20);
                    inParams = svc.GetMethodParameters("AddVirtualSystemResources");
                }

                if (inParams == null)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("AttachPassThroughDisk failed to get the Input parameters for the AddVirtualSystemResources");
                }

                if (null == resources || resources.Count() == 0)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("AttachPassThroughDisk Failed to get the VM disk resource allocation setting object");
                }

                ManagementBaseObject outParams = null;

                if (SnapMgrHelper.OSInfo.IsWindows2012R2OrLater())
                {
                    // AffectedConfiguration is the VM's settings object returned by
                    // GetVirtualSystemSettingData.
                    ManagementObject settings = GetVirtualSystemSettingData(vmFound);
                    inParams["ResourceSettings"] = resources;
                    inParams["AffectedConfiguration"] = settings;
                    outParams = svc.InvokeMethod("AddResourceSettings", inParams, null);
                }
                else
                {
                    inParams["ResourcesettingData"] = resources;
                    inParams["TargetSystem"] = vmFound.Path.Path;

                    outParams = svc.InvokeMethod("AddVirtualSystemResources", inParams, null);
                }

                if (outParams == null)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("AttachPassThroughDisk failed to get the Output parameters for the WMI API.");
                }

                // A job is polled to completion, 0 means success, and any other code is reported
                // with its number.
                if ((uint)outParams["ReturnValue"] == (uint)HyperVWMIReturnValue.ExecutedAsAJob)
                {
                    LogManager.Log("inside Started");
                    ushort jobErrorCode = 0;
                    string sErrorMessage = string.Empty;
                    if (JobCompleted(outParams, scope, out jobErrorCode, out sErrorMessage))
                    {
                        LogUtility.WriteLog("AttachPassThroughDisk Disk was added successfully.");
                    }
                    else
                    {
                        SnapMgrHelper.SmExceptionHandler.ProcessSmError("AttachPassThroughDisk Jobfailed to complete reason: " + sErrorMessage);
                    }
                }
                else if ((uint)outParams["ReturnValue"] == (uint)HyperVWMIReturnValue.CompletedSuccessfully)
                {
                    LogUtility.WriteLog("AddRemoveSCSIDisk.AddDisk(): Disk was added successfully 2.");
                }
                else
                {
                    String strReturnValue = Convert.ToString(outParams["ReturnValue"]);
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("AttachPassThroughDisk Jobfailed to complete Reason = " + strReturnValue);
                }
            }
            catch (Exception e)
            {
                // Errors are logged and then forwarded with the original exception attached.
                LogUtility.WriteLog("AttachPassThroughDisk failed to execute reason = " + e.Message);
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("AttachPassThroughDisk Jobfailed to complete", e);
            }
        }

        /// <summary>
        /// This function removes and reattachs all the shared VHDS
        /// </summary>
        /// <param name="VMGUID">VM guid</param>
        public static void ReattachAllSharedVHDs(string VMGUID)
        {

            LogManager.Log("ReattachAllSharedVHDs is called for VM : " + VMGUID);
            // Works on the local machine like ReattachAllPassThroughDisks, but always uses the v2
            // method names RemoveResourceSettings and AddResourceSettings, with no OS check.
            ManagementScope scope = WMIHelper.ConnectToNamespace(System.Environment.MachineName, strVirtualizationNamespace);
            string queryInfo = string.Format("select * from Msvm_ComputerSystem Where Name = '{0}'", EscapeWql(VMGUID));
            ManagementObject vmFound = null;

            try
            {
                vmFound = WMIHelper.GetObject(scope, queryInfo);
            }
            catch (Exception)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    string.Format("ReattachAllSharedVHDs, could not find a virtual machine corresponding to the passed VM GUID: {0}", VMGUID));
            }

            if (vmFound == null)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    string.Format("ReattachAllSharedVHDs, could not find a virtual machine corresponding to the passed VM GUID: {0}", VMGUID));
            }

            ManagementObject svc = GetServiceObject(scope, "Msvm_VirtualSystemManagementService");

            if (null == svc)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("Could not retrieve the Msvm_VirtualSystemManagementService interface, cannot continue to delete the Virtual machine");
            }

            ManagementObject VMSetting = GetVirtualSystemSettingData(vmFound);

            // Keeps only storage settings whose ResourceType is the VHD value. Null means none
            // were found, and that is reported.
            ManagementObject[] vhdSettings = GetVhdSettingsFromVirtualMachineSettings(VMSetting);
            
            if (vhdSettings == null)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("ReattachAllSharedVHDs cannot continue, ManagementRSDcollection data is null");
            }

            foreach (ManagementObject instance in vhdSettings)
            {
                if (instance[HyperVWMIConstants.ResourceSubType] == null)
                    continue;

                // PersistentReservationsSupported marks a shared VHD. A missing or false value
                // leaves the disk untouched.
                System.Nullable<bool> isShared = instance["PersistentReservationsSupported"] as System.Nullable<bool>;

                if (isShared == true)
                {
                    //Remove and attach the disk again
                    if (null == instance.Path || null == instance.Path.Path)
                    {
                        SnapMgrHelper.SmExceptionHandler.ProcessSmError("ReattachAllSharedVHDs failed to get the Path for the VM disk resource allocation setting object");
                    }

                    // The setting text is captured before removal so that the same settings can be
                    // added back afterwards.
                    string diskSetting = instance.GetText(TextFormat.CimDtd20);
                    string[] resourcePath = { instance.Path.Path };

                    ManagementBaseObject inParams = svc.GetMethodParameters("RemoveResourceSettings");
                    if (null == inParams || null == resourcePath || resourcePath.Count() == 0)
                    {
                        SnapMgrHelper.SmExceptionHandler.ProcessSmError("ReattachAllSharedVHDs RemoveResourceSettings InParams is null");
                    }

                    inParams["ResourceSettings"] = resourcePath;

                    ManagementBaseObject outParams = svc.InvokeMethod("RemoveResourceSettings", inParams, null);

                    if (null == outParams)
                    {
                        SnapMgrHelper.SmExceptionHandler.ProcessSmError("ReattachAllSharedVHDs RemoveVirtualSystemResources failed to execute");
                    }

                    if ((uint)outParams["ReturnValue"] == (uint)HyperVWMIReturnValue.ExecutedAsAJob)
                    {
                        ushort jobErrorCode = 0;
                        string sErrorMessage = string.Empty;
                        if (JobCompleted(outParams, scope, out jobErrorCode, out sErrorMessage))
                        {

                        }
                        else
                        {
                            SnapMgrHelper.SmExceptionHandler.ProcessSmError("ReattachAllSharedVHDs Disk failed to remove, reason: " + sErrorMessage);
                        }
                    }
                    else if ((uint)outParams["ReturnValue"] == (uint)HyperVWMIReturnValue.CompletedSuccessfully)
                    {
                        LogUtility.WriteLog("Shared VHD was removed successfully");
                    }
                    else
                    {
                        SnapMgrHelper.SmExceptionHandler.ProcessSmError("Failed to remove the shared VHD");
                    }

                    inParams = svc.GetMethodParameters("AddResourceSettings");
                    if (null == inParams || null == resourcePath || resourcePath.Count() == 0)
                    {
                        SnapMgrHelper.SmExceptionHandler.ProcessSmError("ReattachAllSharedVHDs: AddResourceSettings InParams is null");
                    }

                    // The one-element array is reused: its path entry is replaced by the saved
                    // setting text, because the add method takes embedded instances rather than
                    // paths.
                    resourcePath[0] = diskSetting;

                    inParams["ResourceSettings"] = resourcePath;
                    // The disk is added back to the same VM settings object that was read before
                    // the loop.
                    inParams["AffectedConfiguration"] = VMSetting;

                    ManagementBaseObject outParams2 = svc.InvokeMethod("AddResourceSettings", inParams, null);

                    if (null == outParams2)
                    {
                        SnapMgrHelper.SmExceptionHandler.ProcessSmError("ReattachAllSharedVHDs RemoveVirtualSystemResources failed to execute");
                    }

                    if ((uint)outParams2["ReturnValue"] == (uint)HyperVWMIReturnValue.ExecutedAsAJob)
                    {
                        ushort jobErrorCode = 0;
                        string sErrorMessage = string.Empty;
                        if (JobCompleted(outParams2, scope, out jobErrorCode, out sErrorMessage))
                        {

                        }
                        else
                        {
                            SnapMgrHelper.SmExceptionHandler.ProcessSmError("ReattachAllSharedVHDs  failed to add disk, reason: " + sErrorMessage);
                        }
                    }
                    else if ((uint)outParams2["ReturnValue"] == (uint)HyperVWMIReturnValue.CompletedSuccessfully)
                    {
                        LogUtility.WriteLog("Shared VHD was removed successfully");
                    }
                    else
                    {
                        SnapMgrHelper.SmExceptionHandler.ProcessSmError("Failed to remove the shared VHD");
                    }
                }
                
            }
        }

        #region Taken from MSFT


        //
        // Prints the WMI job errors, if any
        //
        public static void PrintMsvmErrors(ManagementObject job)
        {
            // Calls GetErrorEx on the job and logs the ErrorSource and Message properties of each
            // returned error. A nonzero return from GetErrorEx throws ManagementException.
            string[] errors;
            using (ManagementBaseObject inParams =
                job.GetMethodParameters("GetErrorEx"))
            using (ManagementBaseObject outParams = job.InvokeMethod("GetErrorEx", inParams, null))
            {
                if ((uint)outParams["ReturnValue"] != 0)
                {
                    throw new ManagementException(string.Format(
                        CultureInfo.CurrentCulture,
                        "GetErrorEx() call on the job failed"));
                }
                errors = (string[])outParams["Errors"];
            }

            if (errors == null)
            {
                LogUtility.WriteLog("No errors found.");
                return;
            }

            // This header goes to the console, while the details below go to the log.
            Console.WriteLine("Detailed errors: \n");
            foreach (string strError in errors)
            {
                string errSource = string.Empty;
                string errMessage = string.Empty;
                int readType = 0;
                // Each error is CIM XML, and readType works as a small state machine. A PROPERTY
                // element whose first attribute is ErrorSource sets it to 1, and Message sets it
                // to 2. The next VALUE element's text is then read into the matching variable.
                XmlReader reader = XmlReader.Create(new StringReader(strError));
                while (reader.Read())
                {
                    if (reader.Name.Equals("PROPERTY", StringComparison.OrdinalIgnoreCase))
                    {
                        readType = 0;
                        if (reader.HasAttributes)
                        {
                            string attrName = reader.GetAttribute(0);
                            if (attrName.Equals("ErrorSource", StringComparison.OrdinalIgnoreCase))
                            {
                                readType = 1;
                            }
                            else if (attrName.Equals("Message", StringComparison.OrdinalIgnoreCase))
                            {
                                readType = 2;
                            }
                        }
                    }
                    else if (reader.Name.Equals("VALUE", StringComparison.OrdinalIgnoreCase))
                    {
                        if (readType == 1)
                        {
                            errSource = reader.ReadElementContentAsString();
                        }
                        else if (readType == 2)
                        {
                            errMessage = reader.ReadElementContentAsString();
                        }
                        // Reset after each VALUE so that a later VALUE is not taken for the same
                        // property.
                        readType = 0;
                    }
                    else
                    {
                        readType = 0;
                    }
                }
                // If a property appears more than once, the last value read is logged; a missing
                // one is logged as empty.
                LogUtility.WriteLog(string.Format("Error Message: {0}", errMessage));
                LogUtility.WriteLog(string.Format("Error Source:  {0}", errSource));
            }
        }

        //
        // Predefined service name
        // To query for an instance:
        //   "SELECT * FROM Msvm_VirtualSystemManagementService"
        //

        public static ManagementObject GetServiceObject(ManagementScope scope, String serviceName)
        {
            // Connects explicitly and then enumerates every instance of the class, keeping the
            // last one. With no instances the result is null.
            scope.Connect();
            ManagementPath wmiPath = new ManagementPath(serviceName);
            ManagementClass wmiClass = new ManagementClass(scope, wmiPath, null);

            ManagementObjectCollection instances = wmiClass.GetInstances();
            ManagementObject serviceFound = null;
            foreach (ManagementObject service in instances)
            {
                serviceFound = service;
            }
            return serviceFound;
        }

        public static bool JobCompleted(
        ManagementBaseObject outParams,
        ManagementScope scope,
        out ushort jobErrorCode,
        out string sErrorMessage)
        {
            bool success = true;

            jobErrorCode = 0;
            sErrorMessage = string.Empty;

            // outParams must carry a Job path. It is bound in the given scope, so the job is read
            // from the same host that ran the method.
            String strJobPath = (String)outParams["Job"];

            ManagementObject job = new ManagementObject(
                scope,
                new ManagementPath(strJobPath),
                null);

            if (job == null)
            {
                return false;
            }

            job.Get();

            // Polls once a second for as long as the job is Starting or Running, re-reading it
            // with Get each time.
            while ((ushort)job["JobState"] == ((ushort)(JobState.Starting)) ||
                ((ushort)job["JobState"] == ((ushort)(JobState.Running))))
            {
                LogUtility.WriteLog("HyperVWMIHelper.JobCompleted() In progress... " + job["PercentComplete"] + " completed.");
                Thread.Sleep(1000);
                job.Get();
            }

            ushort jobState = (ushort)job["JobState"];
            // Only Completed counts as success here. CompletedWithWarnings and every other final
            // state return false with the job's ErrorCode and ErrorDescription, whereas
            // ValidateOutput accepts CompletedWithWarnings.
            if (jobState != (ushort)JobState.Completed)
            {
                jobErrorCode = (ushort)job["ErrorCode"];
                sErrorMessage = (string)job["ErrorDescription"];

                LogUtility.WriteLog("HyperVWMIHelper.JobCompleted() Error Code: " + jobErrorCode);
                LogUtility.WriteLog("HyperVWMIHelper.JobCompleted() ErrorDescription: " + (string)job["ErrorDescription"]);
                success = false;
            }

            return success;
        }


       
        public static ManagementObject GetVirtualSystemSettingData(ManagementObject vm)
        {
            ManagementObject settings = null;
            // Follows Msvm_SettingsDefineState from the VM (ManagedElement role) to its settings
            // (SettingData role).
            ManagementObjectCollection virtualSystemSettingCollection =
                     vm.GetRelated("Msvm_VirtualSystemSettingData", "Msvm_SettingsDefineState", null,
                         null, "SettingData", "ManagedElement", false, null);
            // Any count other than one is reported. The first object is still returned if there is
            // one, and null if there is none.
            if (virtualSystemSettingCollection.Count != 1)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    string.Format("{0} instance of Msvm_VirtualSystemSettingData was found, it should be one.", virtualSystemSettingCollection.Count));
            }
            foreach (ManagementObject vmSetting in virtualSystemSettingCollection)
            {
                settings = vmSetting;
                break;
            }
            return settings;
        }

        public static ManagementObject GetResourceAllocationsettingDataDefault(ManagementScope scope, ushort resourceType, string resourceSubType, string otherResourceType)
        {
            ManagementObject instance = null;
            string query = string.Format("select * from Msvm_ResourcePool where ResourceType = '{0}' and ResourceSubType ='{1}' and OtherResourceType = '{2}'", resourceType, EscapeWql(resourceSubType), EscapeWql(otherResourceType));
            // The query actually run depends on resourceType: type 1 matches a null subtype and
            // the given OtherResourceType, and every other type matches the subtype with a null
            // OtherResourceType. Example: 22 with the v1 physical disk subtype selects that disk
            // pool.
            if (resourceType == 1)
            {
                query = string.Format("select * from Msvm_ResourcePool where ResourceType = '{0}' and ResourceSubType = null and OtherResourceType = {1}", resourceType, otherResourceType);
            }
            else
            {
                query = string.Format("select * from Msvm_ResourcePool where ResourceType = '{0}' and ResourceSubType ='{1}' and OtherResourceType = null", resourceType, EscapeWql(resourceSubType));
            }
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope,
                new ObjectQuery(query));

                ManagementObjectCollection resourceCollection = searcher.Get();
                // A pool is used only when exactly one matches; zero or several matches give null.
                if (resourceCollection.Count == 1)
                {
                    foreach (ManagementObject r1 in resourceCollection)
                    {
                        // Walks from the pool to its allocation capabilities and then to their
                        // Msvm_SettingsDefineCapabilities links. The link with ValueRole 0, the
                        // CIM default role, names the default setting in PartComponent, which is
                        // bound as a new ManagementObject. The break leaves only the innermost
                        // loop.
                        ManagementObjectCollection collection = r1.GetRelated("Msvm_AllocationCapabilities");
                        foreach (ManagementObject r2 in collection)
                        {
                            ManagementObjectCollection collect = r2.GetRelationships("Msvm_SettingsDefineCapabilities");
                            foreach (ManagementObject r3 in collect)
                            {
                                if (Convert.ToInt16(r3["ValueRole"]) == 0)
                                {
                                    instance = new ManagementObject(r3["PartComponent"].ToString());
                                    break;
                                }
                            }
                        }
                    }
                }
            
            return instance;
        }

        public static bool ValidateOutput(ManagementBaseObject outputParameters, ManagementScope scope)
        {
            // Short form that throws on failure and prints nothing.
            return ValidateOutput(outputParameters, scope, true, false);
        }

        public static bool ValidateOutput(ManagementBaseObject outputParameters, ManagementScope scope,
            bool throwIfFailed, bool printErrors)
        {
            bool success = true;
            string errorMsg = "The method call failed.";

            //Check to see if the job is started
            if ((uint)outputParameters["ReturnValue"] == (uint)HyperVWMIReturnValue.ExecutedAsAJob)
            {
                // The job is created from its path alone and then given the caller's scope, so it
                // is read from that scope's host.
                using (ManagementObject job = new ManagementObject(
                    (string)outputParameters["Job"]))
                {
                    job.Scope = scope;
                    // Waits one second between reads until IsJobComplete sees a final state.
                    while (!IsJobComplete((ushort)job["JobState"]))
                    {
                        System.Threading.Thread.Sleep(
                            TimeSpan.FromSeconds(1));

                        job.Get();
                    }

                    // Completed and CompletedWithWarnings count as success. Any other final state
                    // sets success to false and, when asked, throws with the job's
                    // ErrorDescription or the generic message.
                    if (!IsJobSuccessful((ushort)job["JobState"]))
                    {
                        success = false;
                        //If the job did not finish successfully, throw the exception if asked to
                        if (!String.IsNullOrEmpty((string)job["ErrorDescription"]))
                        {
                            errorMsg = (string)job["ErrorDescription"];
                        }

                        if (throwIfFailed)
                        {
                            throw new ManagementException(errorMsg);
                        }

                    }
                }
            }
            else if ((uint)outputParameters["ReturnValue"] != (uint)HyperVWMIReturnValue.CompletedSuccessfully)
            {
                // A nonzero return that is not a job counts as a failure with the generic message.
                success = false;
                if (throwIfFailed)
                {
                    throw new ManagementException(errorMsg);
                }
            }

            return success;
        }

        private static bool IsJobComplete(UInt16 jobStateObj)
        {

                // The final states are Completed, CompletedWithWarnings, Cancelled, Terminated and
                // Exception. Any other state, such as Starting or Running, means the caller keeps
                // waiting.
                if (jobStateObj == (ushort)JobState.Completed ||
                        jobStateObj == (ushort)JobState.CompletedWithWarnings ||
                        jobStateObj == (ushort)JobState.Cancelled ||
                        jobStateObj == (ushort)JobState.Terminated ||
                        jobStateObj == (ushort)JobState.Exception)
                    return true;
                else
                    return false;
            

        }

        private static bool IsJobSuccessful(UInt16 jobStateObj)
        {
            return (jobStateObj == (ushort)JobState.Completed ||
                    jobStateObj == (ushort)JobState.CompletedWithWarnings);

        }


        public static ManagementObject GetVirtualMachineSettings(ManagementObject virtualMachine)
        {
            // Unlike GetVirtualSystemSettingData, this follows the association without role names
            // and does not check the count. An empty result throws ArgumentException through
            // GetFirstObjectFromCollection.
            using (ManagementObjectCollection settingObjects =
                virtualMachine.GetRelated(
                    "Msvm_VirtualSystemSettingData", "Msvm_SettingsDefineState",
                    null, null, null, null, false, null))
            {
                return GetFirstObjectFromCollection(settingObjects);
            }
        }
        public static ManagementObject GetPlannedVirtualMachine(string name, ManagementScope scope)
        {
            // Looks the name up in Msvm_PlannedComputerSystem instead of Msvm_ComputerSystem.
            return GetVmObject(name, "Msvm_PlannedComputerSystem", scope);
        }
        private static ManagementObject GetVmObject(string name, string className, ManagementScope scope)
        {
            // Matches ElementName inside double quotes, which is why EscapeWql also escapes double
            // quotes. No match throws ManagementException, and with several matches the first is
            // returned.
            string query = string.Format(CultureInfo.InvariantCulture,
                "SELECT * FROM {0} WHERE ElementName=\"{1}\"", className, EscapeWql(name));
            SelectQuery selectQuery = new SelectQuery(query);
            using (ManagementObjectSearcher seacher = new ManagementObjectSearcher(scope, selectQuery))
            {
                using (ManagementObjectCollection computerSystems = seacher.Get())
                {
                    if (computerSystems.Count == 0)
                    {
                        var invalidVMMessgae = string.Format(CultureInfo.CurrentCulture,
                            "No {0} could be found with name \"{1}\"", className, name);

                        throw new ManagementException(invalidVMMessgae);
                    }

                    ManagementObject computerSystem =
                        GetFirstObjectFromCollection(computerSystems);

                    return computerSystem;
                }
            }
        }
        public static ManagementObject GetFirstObjectFromCollection(ManagementObjectCollection collection)
        {
            // An empty collection throws ArgumentException; otherwise the first enumerated object
            // is returned.
            if (collection.Count == 0)
            {
                throw new ArgumentException("The collection contains no objects", "collection");
            }

            foreach (ManagementObject ciminstance in collection)
            {
                return ciminstance;
            }
            return null;
        }
        public static ManagementObject[] GetVhdSettingsFromVirtualMachineSettings(ManagementObject virtualMachineSettings)
        {
            List<ManagementObject> vhdSettings = new List<ManagementObject>();

            using (ManagementObjectCollection resourceSettings =
                virtualMachineSettings.GetRelated(
                    "Msvm_StorageAllocationSettingData", "Msvm_VirtualSystemSettingDataComponent",
                    null, null, null, null, false, null))
            {
                // Keeps settings whose ResourceType equals WmiResourceType.VHD and disposes the
                // others at once, since only the kept objects are handed to the caller.
                foreach (ManagementObject resourceSetting in resourceSettings)
                {
                    //resourceType is an enum defined in the CIM standard
                    if ((ushort)resourceSetting["ResourceType"] == (ushort)WmiResourceType.VHD)
                    {
                        vhdSettings.Add(resourceSetting);
                    }
                    else
                    {
                        resourceSetting.Dispose();
                    }
                }
            }


            // Returns null rather than an empty array when no VHD is found, and
            // ReattachAllSharedVHDs checks for null.
            if (vhdSettings.Count == 0)
            {
                return null;
            }
            else
            {
                return vhdSettings.ToArray();
            }

        }


        #endregion
    }
}
