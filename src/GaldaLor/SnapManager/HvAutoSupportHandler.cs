/*
 * Builds the AutoSupport request for a SnapManager operation on Hyper-V virtual machines.
 * GetAutoSupportRequests asks the local SnapManager service for details of every Hyper-V VM it
 * reports and keeps those whose GUID matches the Id of an entry in the inherited SmObjects list.
 * It gathers storage system names from each kept VM's disks, configuration resource and snapshot
 * file. It then decides from configuration and the operation outcome whether a message is
 * generated, and fills the message from inherited members (EventID, Eventmessage, Category, bFail,
 * OperationFail). Initialize and Execute only pass through to the base class, so the inherited
 * values come from there.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ServiceModel;
using System.Reflection;

namespace GaldaLor.SnapManager
{
   public class HvAutoSupportHandler : AutoSupportHandler
    {
       public HvAutoSupportHandler()
            : base()
        {
            
        }

       /// <summary>
       /// All arguments go to the base unchanged; this class adds nothing to Initialize.
       /// </summary>
       public override void Initialize(List<SmObject> SmObjects, SmStatus status, SmContext context, string eventmessage, string category,uint eventid,bool bFail)
       {
           base.Initialize(SmObjects,status, context, eventmessage, category, eventid, bFail);
       }
       
       public override void Execute()
       {
           base.Execute();
       }

       // Helper function and get all the vm list from the hyperv server using IHyperVManagement interface
       // Gets all the VM which are part of the hvss and return the list. 
       private List<SmHyperVVM> GetVmLists()
       {
           List<SmHyperVVM> VmLists = new List<SmHyperVVM>();

           // The service is reached on the local machine at the port that PortHelper reports for
           // localhost, and is queried through the IHyperVManagement channel.
           SnapManagerServer server = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
           SmhvGetHyperVVMDetailsRequest request = new SmhvGetHyperVVMDetailsRequest();
           IHyperVManagement client = HyperVManagementClientFactory.CreateInstance(server).channel;

           SmhvGetHyperVVMDetailsRespone respone;
           respone = client.GetHyperVVMDetails(request);
           // The nested loop compares each reported VM against each SmObject with exact string
           // equality of Id and szGUID. A VM matching two objects is added twice, and objects with
           // no reported VM are dropped. For example, 10 reported VMs and 3 objects give 30
           // comparisons.
           foreach ( HyperVVMInfoDetail hvvm in respone.vmdetails)
           {
               foreach (SmObject obj in SmObjects)
               {
                   if (obj.Id == hvvm.szGUID)
                   {
                       // Host comes from the matching SmObject; disk and storage details come from
                       // the service reply.
                       SmHyperVVM VM = new SmHyperVVM(obj.Host, hvvm);
                       VmLists.Add(VM);
                   }
               }
           }
           return VmLists;
       }


       /// <summary>
       /// Creates the AutoSupportRequest object
       /// </summary>
       /// <returns></returns>
       public override SmAutoSupportRequest GetAutoSupportRequests()
       {
           LogManager.Log("GetAutoSupportRequests called");
            SmAutoSupportRequest asrequest = new SmAutoSupportRequest();
            try
            {
               // Default Host name should be local host. 
               asrequest.Host = "localhost";
               // Get the all VM list passed in for the hyperv service using the hyperv service interface
               List<SmHyperVVM> Vmlists = GetVmLists();
               
               // Get all the storage system which are part of the backup vsa
               List<string> storagesystemlists = new List<string>();
               // The same list goes into every call, so names are deduplicated across all VMs, not
               // just within one VM.
               foreach (SmHyperVVM SMVm in Vmlists)
               {
                   GetVMStorageSystemNameList(SMVm, storagesystemlists);
               }

               bool bMessageGenerated = false;
               LogManager.Log(string.Format("EnableAutoSupport = {0} EnableAsupOnFail = {1} OerationFailure = {2}", 
                   SnapMgrHelper.SMConfigData.EnableAutoSupport, SnapMgrHelper.SMConfigData.EnableAsupOnFail, OperationFail));
               // Outcomes: AutoSupport disabled gives false. Enabled with EnableAsupOnFail off
               // gives true. Enabled with it on gives OperationFail, so only a failed operation
               // generates a message.
               if (SnapMgrHelper.SMConfigData.EnableAutoSupport)
               {
                   bMessageGenerated = true;
                       if (SnapMgrHelper.SMConfigData.EnableAsupOnFail)
                           bMessageGenerated = OperationFail;
               }

               LogManager.Log(string.Format("bMessageGenerated = {0}", bMessageGenerated));
               asrequest.StorageSystems = new List<string>();
               asrequest.ASUPMessage = new SnapDrive.Nsf.Interfaces.AutosupportMessage();
               // The version string is taken from the assembly that contains this code.
               asrequest.ASUPMessage.AppVersion = "SMHV version: " +  Assembly.GetExecutingAssembly().GetName().Version.ToString();
               asrequest.ASUPMessage.EventSource = SMEventName.EventSource;
               asrequest.ASUPMessage.EventID = (int)EventID;
               asrequest.ASUPMessage.EventDesc = Eventmessage;
               asrequest.ASUPMessage.Category = Category;
               asrequest.ASUPMessage.MessageGenerated = bMessageGenerated;
               // bFail picks the log level independently of MessageGenerated, so a failure is
               // tagged Error even when no message is generated.
               asrequest.ASUPMessage.LogLevel = bFail ? SMAutoSupportConstants.Error : SMAutoSupportConstants.Info;
               //Add storage systems list to the Autosupport request
               foreach (string str in storagesystemlists)
               {
                   // Names arrive already lowercased and unique from GetVMStorageSystemNameList.
                   asrequest.StorageSystems.Add(str);

               }
            }
            catch(System.Exception ex)
            {
                // If ProcessSmError returns, the request is still returned below with whatever
                // fields were set before the failure.
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    "An error occured while getting the Snapmirror update requests.", ex, context);
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError(
                    "An unknown error occured while getting the Snapmirror update requests.", context);
            }
            finally
            {
                LogManager.Log("GetAutoSupportRequests finised");
            }
            return asrequest;
       }

       // Gets the required storage system name which we needed for the Autosupport message from the Hyperv server list. 
       private static void GetVMStorageSystemNameList(SmHyperVVM vmName, List<string> storagesystemlist)
       {
           LogManager.Log("GetVMStorageSystemNameList called");
           // A VM without detail adds nothing and leaves the list unchanged.
           if (vmName.vminfoDetail == null)
           {
               return;
           }

           if ((vmName.vminfoDetail.vmDiskArray != null) && (vmName.vminfoDetail.vmDiskArray.Count > 0))
           {
               foreach (HyperVVMDisk VM_Vd in vmName.vminfoDetail.vmDiskArray)
               {
                   // Disks with no VHD info or an empty storage system name are skipped, not
                   // treated as errors.
                   if (VM_Vd.VHD_VD_INFO == null || string.IsNullOrEmpty(VM_Vd.VHD_VD_INFO.szFilerName))
                       continue;
                   
                   // The name is lowercased for both the Contains check and the Add, so "FilerA"
                   // and "filera" count once. The log line keeps the original case.
                   if (!storagesystemlist.Contains(VM_Vd.VHD_VD_INFO.szFilerName.ToLower()))
                   {
                       storagesystemlist.Add(VM_Vd.VHD_VD_INFO.szFilerName.ToLower());
                       LogManager.Log(string.Format("Adding storage system name {0}", VM_Vd.VHD_VD_INFO.szFilerName));
                   }
               }                   
           }
           else
           {
               LogManager.Log(eLogLevel.Verbose, "VM disk array is null or empty."); 
           }

           // The storage system holding the VM configuration is added under the same
           // lowercase-and-dedupe rule as the disks.
           if (vmName.vminfoDetail.VDInfoOfVMConfigurationResource != null && !string.IsNullOrEmpty(vmName.vminfoDetail.VDInfoOfVMConfigurationResource.szFilerName))
           {
               if (!storagesystemlist.Contains(vmName.vminfoDetail.VDInfoOfVMConfigurationResource.szFilerName.ToLower()))
               {
                   storagesystemlist.Add(vmName.vminfoDetail.VDInfoOfVMConfigurationResource.szFilerName.ToLower());
                   LogManager.Log(string.Format("Adding storage system name {0}", vmName.vminfoDetail.VDInfoOfVMConfigurationResource.szFilerName));
               }
           }

           // The same rule applies to the storage system of the VM snapshot file.
           if (vmName.vminfoDetail.VDInfoOfVMSnapshotFile != null && !string.IsNullOrEmpty(vmName.vminfoDetail.VDInfoOfVMSnapshotFile.szFilerName))
           {
               if (!storagesystemlist.Contains(vmName.vminfoDetail.VDInfoOfVMSnapshotFile.szFilerName.ToLower()))
               {
                   storagesystemlist.Add(vmName.vminfoDetail.VDInfoOfVMSnapshotFile.szFilerName.ToLower());
                   LogManager.Log(string.Format("Adding storage system name {0}", vmName.vminfoDetail.VDInfoOfVMSnapshotFile.szFilerName));
               }
           }
           // The count is the running total for the shared list across all VMs processed so far,
           // not just this VM.
           LogManager.Log(string.Format("GetVMStorageSystemNameList Finished, storage system count = {0}", storagesystemlist.Count));
       }
    }    
}
