/*
 * Gathers a summary of this host's Hyper-V setup and sends it as one AutoSupport message to every
 * storage system that holds the VMs' files. Execute runs in a fixed order: it loads live VM
 * details into liveVMList, checks cluster membership and stops on any node that is not the cluster
 * name owner, and loads all datasets into protectionGroups. It then builds the event text with
 * PrepareEMSData and the request with GetAutoSupportRequests. The counting helpers and the request
 * builder read those fields, so called before Execute fills them they give zero counts or no
 * storage systems. Each helper logs its own exceptions and returns what it has, and Execute logs
 * any exception that reaches it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using SnapMgrHelper;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// EMSHandler will call for data periodically once in 24hr.
    /// periodicity will be read from the registry.
    /// </summary>
    public class DataMiningEMSHandler : GaldaLor.SnapManager.AutoSupportHandler
    {
        //List of all the live VMs, listed under Cluster Shared Volumes.
        private List<SmHyperVVM> liveVMList = new List<SmHyperVVM>();
        /// <summary>
        /// Cluster node names, filled by IsClusterSystem; PrepareEMSData lists them in order,
        /// separated by commas.
        /// </summary>
        private List<String> nodeList = new List<String>();
        /// <summary>
        /// Set by IsClusterSystem. A non-empty value makes PrepareEMSData report cluster details
        /// instead of the local node name.
        /// </summary>
        private string strClusterName = string.Empty;
        /// <summary>
        /// Datasets from the protection group manager; GetSMHVProtectedVMCount walks them two
        /// levels down.
        /// </summary>
        private List<SmMgmtGroup> protectionGroups = new List<SmMgmtGroup>();

        public DataMiningEMSHandler()
        {
        }

        /// <summary>
        /// Adds nothing to the base initialization.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Execute()
        {
            try
            {
                // The live vm list do contain the VM name and corresponding hostname. The below API will return the live vm list
                liveVMList = GetVmLists();

                // Check if the current VM belongs to a cluster and if yes then if it is the cluster owner. If not then return
                // withoug logging of any of the EMS
                SMWMIClusterWrapper clusterWrapper = new SMWMIClusterWrapper(Environment.MachineName);
                // Returns whether this machine is in a cluster, and fills the cluster name and
                // node list through the out parameters.
                bool bIsCluster = clusterWrapper.IsClusterSystem(out strClusterName, out nodeList);

                if (bIsCluster)
                {
                    LogManager.Log("Retrieving cluster owner name..");
                    var clusterOwnerNode = clusterWrapper.GetClusterNameOwner(strClusterName);
                    // Only the node that owns the cluster name goes on, compared ignoring case, so
                    // the other nodes of a cluster send no report.
                    if (clusterOwnerNode.ToLower() != Environment.MachineName.ToLower())
                    {
                        LogUtility.WriteLog("DataMining returned from this host since it's not the cluster owner");
                        return;
                    }
                }
                SmProtectionGroupManager SmMgr = SmProtectionGroupManager.GetProtectionGroupMgr();
                SmGetProtectionGroupsRequest SmRequest = new SmGetProtectionGroupsRequest();
                // The request is sent with no fields set, and the returned groups feed
                // GetSMHVProtectedVMCount.
                SmGetProtectionGroupsResponse SmResp = SmMgr.GetProtectionGroups(SmRequest);
                protectionGroups = SmResp.ProtectionGroups;
                LogManager.Log("Retrieval of all Datatset completed");
                // Eventmessage is a base-class member. GetAutoSupportRequests copies it into
                // EventDesc, so it must be set before that call.
                Eventmessage = PrepareEMSData();
                
                SmAutoSupportRequest autoSupportRequest = GetAutoSupportRequests();

                // When no storage system is found there is no target, so nothing is sent.
                if (autoSupportRequest == null || autoSupportRequest.StorageSystems == null ||
                    autoSupportRequest.StorageSystems.Count == 0)
                {
                    return;
                }

                // The AutoSupport service is called on the local host.
                AutoSupportMgmtService autoSupportMgmtService = new AutoSupportMgmtService("localhost");
                autoSupportMgmtService.SendAutosupport(autoSupportRequest);
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("DataMiningEMSHandler::Execute thrown an exception reason = " + ex.Message);
            }
            finally
            {
                LogUtility.WriteLog("DataMiningEMSHandler::Execute returned");
            }
        }

        /// <summary>
        /// Runs the operating-system WMI query against the local machine's cimv2 namespace and
        /// returns the Caption of the first result. An empty result is turned into an SmException
        /// so it takes the same path as other errors. Any failure returns an empty string, which
        /// leaves only the "; " separator at the start of the EMS text.
        /// </summary>
        public string GetOSProductString()
        {
            string computerOS = string.Empty;
            try
            {
                LogUtility.WriteLog("GetOSProductString called");

                string wqlQuery = GaldaLor.SnapManager.WmiQueries._wql_win32_operatingsystem;

                //Create a scope (or connection) to the server the query is going to execute on
                ManagementObjectCollection qCollection = null;

                ManagementObjectSearcher searcher = SmWmiConnection.GetSearcher(WmiQueries._scope_cimv2(Environment.MachineName), wqlQuery);
                qCollection = searcher.Get();

                if (qCollection == null || qCollection.Count <= 0)
                {
                    throw new SmException
                    {
                        Message = string.Format("There are no data available with the specified query[Name: {0}]", wqlQuery)
                    };
                }

                //Fetch the first object of the query which has successfully returned with some value(eventhough there wil be only one object returned with the frame work, which has queried
                ManagementObject[] oArr = new ManagementObject[1];

                qCollection.CopyTo(oArr, 0);

                // The as cast gives null when Caption is not a string, and appending null to the
                // EMS text adds nothing.
                computerOS = oArr[0].Properties["Caption"].Value as string;
            }
            catch (SmException smEx)
            {
                LogUtility.WriteLog("GetOSProductString returned an exception = " + smEx.Message);
                computerOS = string.Empty;

            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("GetOSProductString returned an exception = " + ex.Message);
                computerOS = string.Empty;

            }
            finally
            {
                LogUtility.WriteLog("GetOSProductString returned");
            }

            return computerOS;
        }

        /// <summary>
        /// Counts distinct VM ids across all datasets. Each dataset's children are walked, and
        /// their children's ids become dictionary keys, so a VM in several datasets counts once.
        /// Example: one dataset holding v1 and v2 and another holding v2 and v3 give 3. Keys use
        /// the default comparer, so ids that differ only in case count separately. Any exception
        /// leaves the count at 0.
        /// </summary>
        private int GetSMHVProtectedVMCount()
        {
            LogUtility.WriteLog("GetSMHVProtectedVMCount called");
            List<String> vmlist = new List<string>();
            int count = 0;
            try
            {
                // Dataset can contain only GUIDs and host details hence construct a uniqueList using dictionary
                //lengthier approach just to make sure that unique list will be generated.
                Dictionary<string, string> uniquelist = new Dictionary<string, string>();

                // From all of the dataset pick all GUID's. Extract their corsesponding GUID's and add it to the unqique Dictionary.
                foreach (SmMgmtGroup mgmtGroup in protectionGroups)
                {
                    foreach (SmObject node in ((SmObject)mgmtGroup).Children)
                    {
                        foreach (SmObject datasetnode in node.Children)
                        {
                            uniquelist[datasetnode.Id] = datasetnode.Id;
                        }
                    }
                }

                foreach (var key in uniquelist)
                {
                    vmlist.Add(key.Key);
                }

                count = vmlist.Count;
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("GetSMHVProtectedVMCount thrown an exception reason = " + ex.Message);
            }
            finally
            {
                LogUtility.WriteLog("GetSMHVProtectedVMCount returned total count = " + count.ToString());
            }

            return count;
        }

        /// <summary>
        /// Counts distinct Cluster Shared Volumes that hold files of clustered live VMs. For each
        /// VM that has details and bClustered set, it gathers the CSV reparse points of the
        /// snapshot file location, the configuration resource and every CSV disk. Each point gets a
        /// trailing backslash and is lowercased before use as a key, so "C:\ClusterStorage\Volume1"
        /// and "c:\clusterstorage\volume1\" count as one. Any exception leaves the count at 0.
        /// </summary>
        private int GetNumberOfVMCSVs()
        {
            int count = 0;
            LogUtility.WriteLog("GetNumberOfVMCSVs called");
            List<String> csvlist = new List<string>();

            try
            {
                Dictionary<string, string> uniquecsvlist = new Dictionary<string, string>();

                foreach (SmHyperVVM vm in liveVMList)
                {
                    if (vm.vminfoDetail == null)
                    {
                        continue;
                    }

                    HyperVVMInfoDetail vminfodetail = vm.vminfoDetail;

                    if (!vminfodetail.bClustered)
                    {
                        continue;
                    }

                    string szCSVName = string.Empty;
                    
                    if (vminfodetail.VDInfoOfVMSnapshotFile != null && vminfodetail.VDInfoOfVMSnapshotFile.bCSVDisk)
                    {
                        szCSVName = vminfodetail.VDInfoOfVMSnapshotFile.szCSVReparsePoint.EndsWith("\\") ? vminfodetail.VDInfoOfVMSnapshotFile.szCSVReparsePoint : vminfodetail.VDInfoOfVMSnapshotFile.szCSVReparsePoint + "\\";
                        uniquecsvlist[szCSVName.ToLower()] = szCSVName.ToLower();
                    }

                    if (vminfodetail.VDInfoOfVMConfigurationResource != null && vminfodetail.VDInfoOfVMConfigurationResource.bCSVDisk)
                    {
                        szCSVName = vminfodetail.VDInfoOfVMConfigurationResource.szCSVReparsePoint.EndsWith("\\") ? vminfodetail.VDInfoOfVMConfigurationResource.szCSVReparsePoint : vminfodetail.VDInfoOfVMConfigurationResource.szCSVReparsePoint + "\\";
                        uniquecsvlist[szCSVName.ToLower()] = szCSVName.ToLower();
                    }

                    List<HyperVVMDisk> vmDiskArray = vminfodetail.vmDiskArray;

                    if (vmDiskArray != null && vmDiskArray.Count > 0)
                    {
                        foreach (HyperVVMDisk vmDisk in vmDiskArray)
                        {
                            if (vmDisk.bCSVDisk)
                            {
                                szCSVName = vmDisk.szCSVReparsePoint.EndsWith("\\") ? vmDisk.szCSVReparsePoint : vmDisk.szCSVReparsePoint + "\\";
                                uniquecsvlist[szCSVName.ToLower()] = szCSVName.ToLower();
                            }
                        }
                    }
                }

                foreach (var key in uniquecsvlist)
                {
                    csvlist.Add(key.Key);
                }

                count = csvlist.Count;
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("GetNumberOfVMCSVs thrown an exception reason = " + ex.Message);
            }
            finally
            {
                LogUtility.WriteLog("GetNumberOfVMCSVs returned total count = " + count.ToString());
            }

            return count;
        }

        /// <summary>
        /// Counts distinct volume names for VMs whose storage type is NAS. Names come from the
        /// snapshot file location, the configuration resource and each disk's VHD info, and empty
        /// names are skipped. Names are not lowercased, so the same volume written in two cases
        /// counts twice. Any exception leaves the count at 0.
        /// </summary>
        private int GetNumberOfVMSMBShares()
        {
            int count = 0;
            LogUtility.WriteLog("GetNumberOfVMSMBShares called");
            List<String> smblist = new List<string>();

            try
            {
                Dictionary<string, string> uniquesmblist = new Dictionary<string, string>();

                foreach (SmHyperVVM vm in liveVMList)
                {
                    if (vm.vminfoDetail == null)
                    {
                        continue;
                    }

                    HyperVVMInfoDetail vminfodetail = vm.vminfoDetail;

                    if (vminfodetail.StorageType != ResourceStorageType.NAS)
                    {
                        continue;
                    }

                    if (vminfodetail.VDInfoOfVMSnapshotFile != null && !string.IsNullOrEmpty(vminfodetail.VDInfoOfVMSnapshotFile.szVolumeName))
                    {
                        uniquesmblist[vminfodetail.VDInfoOfVMSnapshotFile.szVolumeName] = vminfodetail.VDInfoOfVMSnapshotFile.szVolumeName;
                    }

                    if (vminfodetail.VDInfoOfVMConfigurationResource != null && !string.IsNullOrEmpty(vminfodetail.VDInfoOfVMConfigurationResource.szVolumeName))
                    {
                        uniquesmblist[vminfodetail.VDInfoOfVMConfigurationResource.szVolumeName] = vminfodetail.VDInfoOfVMConfigurationResource.szVolumeName;
                    }

                    List<HyperVVMDisk> vmDiskArray = vminfodetail.vmDiskArray;

                    if (vmDiskArray != null && vmDiskArray.Count > 0)
                    {
                        foreach (HyperVVMDisk vmDisk in vmDiskArray)
                        {
                            if (vmDisk.VHD_VD_INFO != null && !string.IsNullOrEmpty(vmDisk.VHD_VD_INFO.szVolumeName))
                            {
                                uniquesmblist[vmDisk.VHD_VD_INFO.szVolumeName] = vmDisk.VHD_VD_INFO.szVolumeName;
                            }
                        }
                    }
                }

                foreach (var key in uniquesmblist)
                {
                    smblist.Add(key.Key);
                }

                count = smblist.Count;

            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("GetNumberOfVMSMBShares thrown an exception reason = " + ex.Message);
            }
            finally
            {
                LogUtility.WriteLog("GetNumberOfVMSMBShares returned total count = " + count.ToString());
            }

            return count;
        }

        /// <summary>
        /// Builds the EMS text in a fixed order, each part ending in "; ". The order is: the OS
        /// caption without a label, the live VM count, the CSV count, the protected VM count, then
        /// either the cluster name, node count and node names or the local node name, and last the
        /// NAS volume count. If a step throws, the text built so far is returned.
        /// </summary>
        private String PrepareEMSData()
        {
            string eventMessage = string.Empty;
            LogManager.Log("PrepareEMSData called");
            
            try
            {
                eventMessage += GetOSProductString();
                 
                eventMessage += "; ";
                // Counts every VM returned, clustered or not.
                eventMessage += "Total Number of VMs Reported: " + liveVMList.Count.ToString();
                eventMessage += "; ";
                int numberofvmcsvs = GetNumberOfVMCSVs();
                eventMessage += "Total Number of CSVs (containing VMs) Reported: " + numberofvmcsvs.ToString();
                eventMessage += "; ";
                int vmProtectedBySMHV = GetSMHVProtectedVMCount();
                eventMessage += "Total Number of VMs Protected by SMHV: " + vmProtectedBySMHV.ToString();
                eventMessage += "; ";

                if (!string.IsNullOrEmpty(strClusterName))
                {
                    eventMessage += "Cluster Node Name: " + strClusterName.ToString();
                    eventMessage += "; ";
                    eventMessage += "Number of Cluster Nodes: " + nodeList.Count().ToString();
                    eventMessage += "; ";
                    string clusternodenames = string.Empty;

                    // Joins the node names with commas and no spaces; for example, nodes N1 and N2
                    // give "N1,N2".
                    for (int i = 0; i < nodeList.Count; i++)
                    {
                        clusternodenames += nodeList[i];
                        if (i < nodeList.Count - 1)
                        {
                            clusternodenames += ",";
                        }
                    }

                    eventMessage += "Cluster Node Names : " + clusternodenames.ToString();
                    eventMessage += "; ";
                }
                else
                {
                    eventMessage += "Node Name : " + Environment.MachineName;
                    eventMessage += "; ";
                }

                int numberofSmbVm = GetNumberOfVMSMBShares();
                eventMessage += "Total Number of SMB 3.0 Shares (containing VMs) Reported: " + numberofSmbVm.ToString();
                eventMessage += "; ";
            }
            catch (Exception ex)
            {
                LogManager.Log("PrepareEMSData thrown an exception reason = " + ex.Message);
            }
            finally
            {
                LogManager.Log("PrepareEMSData finished execution final message =  " + eventMessage);
            }

            return eventMessage;
        }

        /// <summary>
        /// Gets Storage names for which autosupport is to sent.
        /// </summary>
        /// <returns></returns>
        public override SmAutoSupportRequest GetAutoSupportRequests()
        {
            SmAutoSupportRequest autoSupportRequest = new SmAutoSupportRequest();

            LogManager.Log("GetAutoSupportRequests called");
            try
            {
                autoSupportRequest.Host = "localhost";

                List<string> storageSystemNameList = new List<string>();

                foreach (SmHyperVVM VM in this.liveVMList)
                {
                    GetVMStorageSystemNameList(VM, storageSystemNameList);
                }

                autoSupportRequest.StorageSystems = new List<string>();
                //populate the messages..
                autoSupportRequest.ASUPMessage = new SnapDrive.Nsf.Interfaces.AutosupportMessage();
                
                autoSupportRequest.ASUPMessage.AppVersion = "SMHV version: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                autoSupportRequest.ASUPMessage.EventSource = SMEventName.EventSource;
                autoSupportRequest.ASUPMessage.EventID = 100;
                autoSupportRequest.ASUPMessage.EventDesc = this.Eventmessage;
                autoSupportRequest.ASUPMessage.Category = "Generic Event"; // eventCategory (Hard coded by seeing the SnapDrive Code)
                autoSupportRequest.ASUPMessage.MessageGenerated = false;
                autoSupportRequest.ASUPMessage.LogLevel = SMAutoSupportConstants.Info;
                
                //initialize the SMEx storagelist from the obtained nameslist.
                foreach (string item in storageSystemNameList)
                {
                    autoSupportRequest.StorageSystems.Add(item);
                }

                return autoSupportRequest;
            }
            catch (Exception e)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while getting the GetAutoSupportRequests.", e, context);
                return autoSupportRequest;
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occured while getting the GetAutoSupportRequests.", context);
                return autoSupportRequest;
            }

            finally
            {
                LogManager.Log("GetAutoSupportRequests finished");
            }
        }

        /// <summary>
        /// Asks the local SnapManager server, on the port from PortHelper, for details of all
        /// Hyper-V VMs, and wraps each with its cluster owner name. There is no catch here, so a
        /// failed call ends Execute before any report is built.
        /// </summary>
        private List<SmHyperVVM> GetVmLists()
        {
            List<SmHyperVVM> liveVMList = new List<SmHyperVVM>();
            SnapManagerServer SMServer = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
            SmhvGetHyperVVMDetailsRequest hyperVVMDetailReq = new SmhvGetHyperVVMDetailsRequest();
            SmhvGetHyperVVMDetailsRespone hyperVVMDetailResp = HyperVManagementClientFactory.CreateInstance(SMServer).channel.
            GetHyperVVMDetails(hyperVVMDetailReq);

            foreach (HyperVVMInfoDetail vm in hyperVVMDetailResp.vmdetails)
            {
                SmHyperVVM newVM = new SmHyperVVM(vm.szClusterOwner, vm);
                liveVMList.Add(newVM);                
            }

            return liveVMList;
        }

        /// <summary>
        /// Adds the storage system names of a VM's disks, configuration resource and snapshot file
        /// to the shared list. Names are lowercased before the Contains check, so "FilerA" and
        /// "filera" become one entry, "filera"; empty names are skipped. A VM without details adds
        /// nothing. Because one list is passed for all VMs, duplicates are removed across VMs too.
        /// </summary>
        private static void GetVMStorageSystemNameList(SmHyperVVM vmName, List<String> storagesystemlist)
        {
            LogManager.Log("GetVMStorageSystemNameList called");

            if (vmName.vminfoDetail == null)
            { 
                return;
            }

            if (vmName.vminfoDetail.vmDiskArray != null && vmName.vminfoDetail.vmDiskArray.Count > 0)
            {
                foreach (HyperVVMDisk oVMDisk in vmName.vminfoDetail.vmDiskArray)
                {
                    if (oVMDisk.VHD_VD_INFO != null && (!string.IsNullOrEmpty(oVMDisk.VHD_VD_INFO.szFilerName)) && (!storagesystemlist.Contains(oVMDisk.VHD_VD_INFO.szFilerName.ToLower())))
                    {
                        storagesystemlist.Add(oVMDisk.VHD_VD_INFO.szFilerName.ToLower());
                        LogManager.Log(String.Format("Adding storage system name {0}", oVMDisk.VHD_VD_INFO.szFilerName));
                    }
                }
            }
            else
            {
                LogManager.Log(eLogLevel.Warning, "VM disk array is null or empty.");
            }

            if(vmName.vminfoDetail.VDInfoOfVMConfigurationResource != null && (!string.IsNullOrEmpty(vmName.vminfoDetail.VDInfoOfVMConfigurationResource.szFilerName)) && (!storagesystemlist.Contains(vmName.vminfoDetail.VDInfoOfVMConfigurationResource.szFilerName.ToLower())))
            {
                storagesystemlist.Add(vmName.vminfoDetail.VDInfoOfVMConfigurationResource.szFilerName.ToLower());
                LogManager.Log(String.Format("Adding storage system name {0}", vmName.vminfoDetail.VDInfoOfVMConfigurationResource.szFilerName));
            }

            if (vmName.vminfoDetail.VDInfoOfVMSnapshotFile != null && (!string.IsNullOrEmpty(vmName.vminfoDetail.VDInfoOfVMSnapshotFile.szFilerName)) && (!storagesystemlist.Contains(vmName.vminfoDetail.VDInfoOfVMSnapshotFile.szFilerName.ToLower())))
            {
                storagesystemlist.Add(vmName.vminfoDetail.VDInfoOfVMSnapshotFile.szFilerName.ToLower());
                LogManager.Log(String.Format("Adding storage system name {0}", vmName.vminfoDetail.VDInfoOfVMSnapshotFile.szFilerName));
            }

            LogManager.Log(eLogLevel.Verbose, String.Format("GetVMStorageSystemNameList Finished, storage system count = {0}", storagesystemlist.Count));
        }
    }
}
