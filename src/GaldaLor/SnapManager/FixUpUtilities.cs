using System;
using System.Management;
using System.ServiceModel;
using System.Collections.Generic;

namespace GaldaLor.SnapManager 
{
   /// <summary>
   /// Static helpers that repoint virtual disk paths in the settings of a planned virtual machine
   /// and its snapshots, working through the Hyper-V v2 WMI namespace.
   /// </summary>
   public static class FixUpUtilities
   {
       /// <summary>
       /// Get the settings list of the specified virtual machine
       /// </summary>
       /// <param name="virtualMachine"></param>
       /// <returns></returns>
       public static ManagementObjectCollection GetSnapshotSettings(ManagementObject virtualMachine)
       {
           // Follows the Msvm_ElementSettingData association to every
           // Msvm_VirtualSystemSettingData tied to the machine; the caller owns and disposes the
           // returned collection.
           return virtualMachine.GetRelated(
               "Msvm_VirtualSystemSettingData",
               "Msvm_ElementSettingData",
               null,
               null,
               null,
               null,
               false,
               null);
       }

       /// <summary>
       /// Sets the new vhd path for the passed vm name.
       /// </summary>
       /// <param name="pvmName"></param>
       /// <param name="vhdCompleteOldPath"></param>
       /// <param name="vhdCompleteNewPath"></param>
       internal static void FixVMVhdPaths(string pvmName, string vhdCompleteOldPath, string vhdCompleteNewPath)
       {
           LogUtility.WriteLog("FixVMVhdPaths called");
           ManagementScope scopeVirtualFSV2 =
              new ManagementScope(@"root\virtualization\v2");
           try
           {
               // The machine is looked up as a planned virtual machine, so this only applies while
               // the machine is held in its planned state.
               using (ManagementObject vm = HyperVWMIHelper.GetPlannedVirtualMachine(pvmName, scopeVirtualFSV2))
               using (ManagementObject settingData = HyperVWMIHelper.GetVirtualMachineSettings(vm))
               {
                   // Any disk whose first host resource differs from the old path stays untouched,
                   // so calling this when nothing matches changes nothing.
                   FixVhdPaths(settingData, vhdCompleteOldPath, vhdCompleteNewPath);
               }

           }
           catch (System.Exception ex)
           {
               LogUtility.WriteLog("FixVMVhdPaths thrown an exception = " + ex.Message);
               // Rethrowing with "throw ex" resets the stack trace to this frame; the log line
               // above keeps the original message.
               throw ex;
           }
           finally
           {
               LogUtility.WriteLog("FixVMVhdPaths returned");
           }
       }

       /// <summary>
       /// Sets the new vhd path for the vm snaphot list passed.
       /// </summary>
       /// <param name="pvmName"></param>
       /// <param name="vhdCompleteOldPath"></param>
       /// <param name="vhdCompleteNewPath"></param>
       /// <param name="SnapshotLists"></param>
       internal static void FixVhdPathsInSnapshots(string pvmName, string vhdCompleteOldPath, string vhdCompleteNewPath, IList<ManagementObject> SnapshotLists)
       {
           LogUtility.WriteLog("FixVhdPathsInSnapshots Called");
           ManagementScope scopeVirtualFSV2 =
              new ManagementScope(@"root\virtualization\v2");
           try
           {
               // The machine object is fetched and disposed but not otherwise used; the lookup
               // still throws when no planned machine of that name exists.
               using (ManagementObject vm = HyperVWMIHelper.GetPlannedVirtualMachine(pvmName, scopeVirtualFSV2))
               {
                   // Each snapshot object is disposed once processed, so the caller's list holds
                   // disposed objects afterwards and must not reuse them.
                   foreach (ManagementObject Snapshot in SnapshotLists)
                       using (Snapshot)
                       {
                           FixVhdPaths(Snapshot, vhdCompleteOldPath, vhdCompleteNewPath);
                       }
               }
           }
           catch (System.Exception ex)
           {
               LogUtility.WriteLog("FixVhdPathsInSnapshots thrown an exception = " + ex.Message);
               throw ex;
           }
           finally
           {
               // The exit log reuses the entry text, so both entry and exit lines read "Called".
               LogUtility.WriteLog("FixVhdPathsInSnapshots Called");
           }
       }

       /// <summary>
       /// Sets the new vhd path for the passed SettingData.
       /// </summary>
       /// <param name="settingData"></param>
       /// <param name="vhdCompleteOldPath">
       /// The vhd path on the exported storage system share
       /// </param>
       /// <param name="vhdCompleteNewPath">
       /// The vhd path using the fully qualified dns name of the storage system
       /// </param>
       internal static void FixVhdPaths(ManagementObject settingData, string vhdCompleteOldPath, string vhdCompleteNewPath)
       {
           LogUtility.WriteLog("FixVhdPaths Called");
           ManagementScope scopeVirtualFSV2 =
                   new ManagementScope(@"root\virtualization\v2");
           try
           {
               // A null result means the settings have no disk resources and the method returns
               // quietly.
               ManagementObject[] resourceSettings = HyperVWMIHelper.GetVhdSettingsFromVirtualMachineSettings(settingData);
               if (resourceSettings != null)
               {
                   foreach (ManagementObject resourceSetting in resourceSettings)
                       using (resourceSetting)
                       {
                           // HostResource[] is an array propety. HyperV allows multiple recource allocation
                           // and these happen to be in the form of an array.  The first entry is the 
                           // resource we are trying to make missing as we took the snapshot from the 
                           // production VM and this impacted only the resource in the fist slot
                           string vhdPathHV = ((string[])resourceSetting["HostResource"])[0];
                           // The comparison ignores case, so a path written in different case
                           // still counts as a match.
                           if (vhdPathHV.ToLower() == vhdCompleteOldPath.ToLower())
                           {
                               //Transferring vhdCompleteOldPath to VHDPathHV
                               string[] vhd = { vhdCompleteNewPath };

                               // Only the local copy changes here; the host sees the new path only
                               // after ModifyResourceSettings below succeeds.
                               resourceSetting["HostResource"] = vhd;

                               using (ManagementObject vsms =
                                  HyperVWMIHelper.GetServiceObject(scopeVirtualFSV2, "Msvm_VirtualSystemManagementService"))
                               using (ManagementBaseObject methodParameters = vsms.GetMethodParameters("ModifyResourceSettings"))
                               {
                                   // ModifyResourceSettings takes embedded instances as CIM DTD
                                   // 2.0 text, so the changed setting is serialized rather than
                                   // passed as an object.
                                   vhd = new string[] { resourceSetting.GetText(TextFormat.CimDtd20) };

                                   methodParameters["ResourceSettings"] = vhd;
                                   using (ManagementBaseObject result =
                                      vsms.InvokeMethod(
                                      "ModifyResourceSettings",
                                      methodParameters,
                                      null))
                                   {
                                       // Each matching disk is committed on its own; if a later
                                       // disk fails, the earlier ones stay changed.
                                       HyperVWMIHelper.ValidateOutput(result, scopeVirtualFSV2);
                                   }
                               }
                           }
                       }
               }
           }
           catch (System.Exception ex)
           {
               LogUtility.WriteLog("FixVhdPaths thrown an exception reason = " + ex.Message);
               throw ex;
           }
           finally
           {
               LogUtility.WriteLog("FixVhdPaths returned");
           }
       }
       
   }
}
