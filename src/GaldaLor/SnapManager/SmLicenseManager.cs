/*
 * Decides whether an operation on Hyper-V objects is licensed by combining a host license query
 * with per-storage-system license queries. The instance IsProductLicensed first asks
 * SmConfigurationManager for the host license. When that is not enough, it collects the distinct
 * storage system names used by the VMs' disks, configuration and snapshot files, and checks each
 * one through a local SnapDrive admin proxy in IsFilerLicensed. The names come either from one
 * HyperVVMInfoDetail given to the constructor or from VM details fetched for the SmObjects list.
 * The static overload performs the host query alone.
 */
using System;
using System.Collections.Generic;
using SnapMgrHelper;

namespace GaldaLor.SnapManager
{
    public class SmLicenseManager
    {
        /// <summary>
        /// Shared with the caller when set through the list constructor, SmObjects or Initialize;
        /// GetVmLists matches its Id values against VM GUIDs.
        /// </summary>
        protected List<SmObject> lstofObjects = new List<SmObject>();
        
        //This is used only to check for the Restore operation
        protected HyperVVMInfoDetail hyperVVMInfoDetail;

        /// <summary>
        /// Stores the caller's list itself, not a copy.
        /// </summary>
        public SmLicenseManager(List<SmObject> lstObjects)
        {
            lstofObjects = lstObjects;
        }
        public SmLicenseManager(SmObject smobject)
        {
            lstofObjects = new List<SmObject>();
            lstofObjects.Add(smobject);
        }
        
        /// <summary>
        /// The object list keeps its empty initial value here; IsProductLicensed uses this detail
        /// instead of querying VM details.
        /// </summary>
        public SmLicenseManager(HyperVVMInfoDetail hyperVVMInfoDetail)
        {
            this.hyperVVMInfoDetail = hyperVVMInfoDetail;
        }

        /// <summary>
        /// Returns true when the host has a demo or permanent license and no restore check is asked
        /// for; otherwise every storage system found for the VMs must pass IsFilerLicensed.
        /// Example: host unlicensed, bCheckRestoreLicense false, filers f1 and f2. Each filer is
        /// asked for the smhv license and the first failure returns false, so an unlicensed host
        /// can still pass on filer licenses. When no storage system is found, the host result is
        /// returned unchanged.
        /// </summary>
        public bool IsProductLicensed(bool bCheckRestoreLicense)
        {
            bool bIsLicensed = false;
            LogUtility.WriteLog("SmConfigurationManager::IsProductLicensed entered");

            try
            {
                SmGetLicenseStatusResponse objResponse = new SmGetLicenseStatusResponse();
                SmGetLicenseStatusRequest objRequest = new SmGetLicenseStatusRequest();

                // A failing query is logged and not rethrown; objResponse then keeps the instance
                // constructed above, and the filer checks still run.
                try
                {
                    objResponse = SmConfigurationManager.GetConfigurationManager().GetLicenseStatus(objRequest);
                }
                catch (Exception e)
                {
                    SmFault sfp = SmExceptionHandler.ProcessError(e);
                    LogUtility.WriteLog(String.Format("GetLicenseStatus returned an error = {0} when called from IsProductLicensed API", sfp.Message));
                }

                // Only the first status entry counts; a null response or an empty status list
                // leaves the host unlicensed.
                if ((objResponse != null) && (objResponse.Status != null) &&
                        (objResponse.Status.Count > 0))
                {
                    LicenseStatus status = objResponse.Status[0];

                    if ((status.Status == ModuleLicenseStatus.eModuleHasDemoLicense) ||
                        (status.Status == ModuleLicenseStatus.eModuleHasPermanentLicense))
                    {
                        bIsLicensed = true;
                    }

                }

                if (bIsLicensed)
                {
                    LogUtility.WriteLog(String.Format("SmConfigurationManager::IsProductLicensed host side license check returned values = {0}", bIsLicensed.ToString()));
                    // if we found that it's licensed and if the license check is not for Restore.
                    //  if restore bool is sent we need to continue for filer license check.
                    if (!bCheckRestoreLicense)
                        return bIsLicensed;
                }

                //host side license check is returned true and if license checked is for Restore
                //  need to do license check on filer and snaprestore license.
                List<string> listStorageSystems = new List<string>();

                LogUtility.WriteLog(String.Format("SmConfigurationManager::IsProductLicensed returned values = {0} from host side license check, so now we need to check induvidual app object to verify it's storage has license", bIsLicensed.ToString()));
                // A detail given to the constructor takes precedence; otherwise details are
                // fetched for the SmObjects list, which costs a call to the local server.
                if (hyperVVMInfoDetail != null)
                {
                    GetVMStorageSystemNameList(hyperVVMInfoDetail, listStorageSystems);
                }
                else
                {
                    List<SmHyperVVM> smHyperVVMList = GetVmLists();
                    foreach (SmHyperVVM smHyperVVM in smHyperVVMList)
                    {
                        GetVMStorageSystemNameList(smHyperVVM, listStorageSystems);
                    }
                }

                // The host result is fixed here because bIsLicensed is overwritten per filer
                // below; it decides whether each filer must also hold the smhv license.
                bool bIsHostLicensed = bIsLicensed;
                string filerLicenseStatus;
                foreach (string vmDiskFilerName in listStorageSystems)
                {
                    filerLicenseStatus = String.Format("Checking whether filer name = {0} has license", vmDiskFilerName);
                    LogUtility.WriteLog(filerLicenseStatus);

                    // With the host licensed, the filer is only asked for snaprestore, since the
                    // early return above leaves only the restore case. With the host unlicensed,
                    // smhv is asked for too.
                    bIsLicensed = IsFilerLicensed(vmDiskFilerName, !bIsHostLicensed, bCheckRestoreLicense);

                    filerLicenseStatus = String.Format("For filer name = {0} license status returned is {1}", vmDiskFilerName, bIsLicensed);
                    LogUtility.WriteLog(filerLicenseStatus);

                    if (!bIsLicensed)
                    {
                        // A restore failure on a name ending in "-mc" is tolerated and the loop
                        // goes on; any other failure returns false at once, skipping the remaining
                        // filers.
                        if(bCheckRestoreLicense && vmDiskFilerName.EndsWith("-mc"))
                        {
                            LogUtility.WriteLog("Ignoring filer restore license failure since this could be a restore attempt from the MCC switchover backup, SDW restore will perform the license check with correct filer name");
                            bIsLicensed = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception sfe)
            {
                // If this returns instead of throwing, the method returns whatever bIsLicensed
                // held when the exception occurred.
                SmFault.GenerateFaultException(sfe);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the GetLicenseStatus request.");
            }
            finally
            {
                // Runs on the early returns too, so the logged value is the one returned.
                LogUtility.WriteLog(String.Format("SmConfigurationManager::IsProductLicensed returned values = {0}",
                    bIsLicensed));
            }

            // Reached after the loop. The value is that of the last filer checked, or the host
            // result when the list is empty.
            return bIsLicensed;
        }

        /// <summary>
        /// Returns true only when every requested license is present. With bCheckBackupLicense the
        /// filer must report the smhv license, and with bCheckRestoreLicense it must also report
        /// the snaprestore license. When both flags are false it returns true without sending a
        /// query.
        /// </summary>
        private bool IsFilerLicensed(string FilerName, bool bCheckBackupLicense, bool bCheckRestoreLicense)
        {
            bool bIsLicensed = false;
            LogUtility.WriteLog(String.Format("SmConfigurationManager::IsFilerLicensed called with filer = {0}", FilerName));

            try
            {
                SnapDrive.Nsf.Interfaces.SDIsServiceLicensedOnStorageSystemResponse objResponse = new SnapDrive.Nsf.Interfaces.SDIsServiceLicensedOnStorageSystemResponse();
                SnapDrive.Nsf.Interfaces.SDIsServiceLicensedOnStorageSystemRequest objRequest = new SnapDrive.Nsf.Interfaces.SDIsServiceLicensedOnStorageSystemRequest();

                // The proxy talks to the SnapDrive admin service on the local host at the port
                // from SDServiceProxy.URIConstant, and is disposed when the checks finish.
                using (SnapDrive.Proxy.SDAdmin_v1_0Proxy objServiceProxy = SnapDrive.Proxy.SdProxyFactory.GetSDAdminProxy("localhost", SDServiceProxy.URIConstant.portno()))
                {
                    SnapDrive.Nsf.Interfaces.StorageSystemIdentity objFiler = new SnapDrive.Nsf.Interfaces.StorageSystemIdentity() { StorageSystemName = FilerName };
                    objRequest.StorageSystemIdentity = objFiler;

                    if (bCheckBackupLicense)
                    {
                        LogUtility.WriteLog("Checking smhv license");
                        objRequest.ServiceName = SnapManagerLicense.smhv_licence;
                        objResponse = objServiceProxy.SDIsServiceLicensedOnStorageSystem(objRequest);

                        // A response counts only when it is non-null, carries SDError 0 and
                        // reports the service as licensed.
                        if ((objResponse != null) &&
                            (objResponse.Message.SDError == 0) && objResponse.IsServiceLicensed)
                        {
                            LogUtility.WriteLog(String.Format("SmConfigurationManager::IsFilerLicensed returned response.IsServiceLicensed values = {0}", objResponse.IsServiceLicensed));
                            bIsLicensed = true;
                        }
                    }
                    else
                    {
                        // With the backup check skipped, the filer passes this stage, so only the
                        // restore check below can fail it.
                        bIsLicensed = true;
                    }

                    if (bIsLicensed)
                    {
                        if (bCheckRestoreLicense)
                        {
                            LogUtility.WriteLog("Checking snaprestore license");
                            // The same request object is reused with only ServiceName changed, so
                            // the storage system identity stays the same.
                            objRequest.ServiceName = SnapManagerLicense.snaprestore_licence;
                            objResponse = objServiceProxy.SDIsServiceLicensedOnStorageSystem(objRequest);

                            if ((objResponse != null) &&
                                (objResponse.Message.SDError == 0) && objResponse.IsServiceLicensed)
                            {
                                LogUtility.WriteLog(String.Format("SmConfigurationManager::IsFilerLicensed for snaprestore_licence returned response.IsServiceLicensed values = {0}", objResponse.IsServiceLicensed));
                            }
                            else
                            {
                                bIsLicensed = false;
                            }

                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Errors are handed to SmExceptionHandler; if that returns, the method returns the
                // value reached before the failure.
                SmExceptionHandler.ProcessSmError("An error occured while processing SDIsServiceLicensedOnStorageSystem request", exp);

            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing SDIsServiceLicensedOnStorageSystem request");
            }
            finally
            {
                LogUtility.WriteLog(String.Format("SmConfigurationManager::IsFilerLicensed returned values = {0}",
                    bIsLicensed));
            }
            
            LogUtility.WriteLog(String.Format("IsFilerLicensed returned {0}", bIsLicensed));
            return bIsLicensed;
        }

        /// <summary>
        /// Takes the detail carried by one SmHyperVVM; a VM without detail adds nothing.
        /// </summary>
        private static void GetVMStorageSystemNameList(SmHyperVVM vmName, List<string> storagesystemlist)
        {
            LogManager.Log("GetVMStorageSystemNameList called");

            if (vmName.vminfoDetail == null)
            {
                return;
            }
            GetVMStorageSystemNameList(vmName.vminfoDetail, storagesystemlist);
            LogManager.Log(String.Format("GetVMStorageSystemNameList Finished, storage system count = {0}", storagesystemlist.Count));
        }

        /// <summary>
        /// Appends each distinct, non-empty storage system name used by the VM's disks,
        /// configuration resource and snapshot file, in that order, to the caller's list. Names
        /// already present are skipped, compared ordinally and case-sensitively. Example: disks on
        /// f1, f1 and f2, configuration on f1 and snapshot on f3 turn an empty list into f1, f2,
        /// f3.
        /// </summary>
        private static void GetVMStorageSystemNameList(HyperVVMInfoDetail vminfoDetail, List<string> storagesystemlist)
        {
            LogManager.Log("GetVMStorageSystemNameList called with HyperVVMInfoDetail");
            
            if(vminfoDetail == null)
            {
                return;
            }

            if (vminfoDetail.vmDiskArray != null && vminfoDetail.vmDiskArray.Count > 0)
            {
                foreach (HyperVVMDisk vmdisk in vminfoDetail.vmDiskArray)
                {
                    // A disk without VHD_VD_INFO is logged and skipped; the remaining disks are
                    // still examined.
                    if (vmdisk.VHD_VD_INFO == null)
                    {
                        LogManager.Log(eLogLevel.Warning, "VD_INFO is NULL for VM {0}!", vminfoDetail.szGUID);
                        continue;
                    }
                    else if ((!string.IsNullOrEmpty(vmdisk.VHD_VD_INFO.szFilerName)) && (!storagesystemlist.Contains(vmdisk.VHD_VD_INFO.szFilerName)))
                    {
                        storagesystemlist.Add(vmdisk.VHD_VD_INFO.szFilerName);
                        LogManager.Log(String.Format("Adding storage system name {0}", vmdisk.VHD_VD_INFO.szFilerName));
                    }
                    else
                    {
                        LogManager.Log(eLogLevel.Warning, "Filer name is NULL for VM {0}!", vminfoDetail.szGUID);
                    }
                }
            }
            else
            {
                LogManager.Log(eLogLevel.Warning, "VM disk array is null or empty.");
            }

            // The configuration and snapshot locations are checked even when the disk array is
            // empty, so a VM with no disks can still contribute names.
            if (vminfoDetail.VDInfoOfVMConfigurationResource != null && !string.IsNullOrEmpty(vminfoDetail.VDInfoOfVMConfigurationResource.szFilerName))
            {
                if (!storagesystemlist.Contains(vminfoDetail.VDInfoOfVMConfigurationResource.szFilerName))
                {
                    storagesystemlist.Add(vminfoDetail.VDInfoOfVMConfigurationResource.szFilerName);
                    LogManager.Log(String.Format("Adding storage system name {0}", vminfoDetail.VDInfoOfVMConfigurationResource.szFilerName));
                }
            }
            else
            {
                LogManager.Log(eLogLevel.Warning, "VM config is NULL for VM {0}!", vminfoDetail.szGUID);
            }
            if (vminfoDetail.VDInfoOfVMSnapshotFile != null && !string.IsNullOrEmpty(vminfoDetail.VDInfoOfVMSnapshotFile.szFilerName))
            {
                if (!storagesystemlist.Contains(vminfoDetail.VDInfoOfVMSnapshotFile.szFilerName))
                {
                    storagesystemlist.Add(vminfoDetail.VDInfoOfVMSnapshotFile.szFilerName);
                    LogManager.Log(String.Format("Adding storage system name {0}", vminfoDetail.VDInfoOfVMSnapshotFile.szFilerName));
                }
            }
            else
            {
                LogManager.Log(eLogLevel.Warning, "VM snapshot is NULL for VM {0}!", vminfoDetail.szGUID);
            }
            LogManager.Log(String.Format("GetVMStorageSystemNameList with HyperVVMInfoDetail Finished, storage system count = {0}", storagesystemlist.Count));
        }

        /// <summary>
        /// Fetches details of every VM known to the local server and keeps those whose GUID equals
        /// an SmObject's Id, pairing each with that object's Host. Objects without a matching VM
        /// add nothing, and a GUID that matches two objects yields two entries.
        /// </summary>
        private List<SmHyperVVM> GetVmLists()
        {
            List<SmHyperVVM> vmLists = new List<SmHyperVVM>();
            SnapManagerServer smServer = new SnapManagerServer(PortConstants.LOCALHOST,
                                    PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
            SmhvGetHyperVVMDetailsRequest getHyperVVMDetailsRequest = new SmhvGetHyperVVMDetailsRequest();
            IHyperVManagement hyperVChannel = (IHyperVManagement)HyperVManagementClientFactory.CreateInstance(smServer).channel;
            SmhvGetHyperVVMDetailsRespone getHyperVVMDetailsRespone = hyperVChannel.GetHyperVVMDetails(getHyperVVMDetailsRequest);

            foreach (HyperVVMInfoDetail hyperVVMInfoDetail in getHyperVVMDetailsRespone.vmdetails)
            {
                foreach (SmObject smObject in SmObjects)
                {
                    if (smObject.Id == hyperVVMInfoDetail.szGUID)
                    {
                        SmHyperVVM smHyperVVM = new SmHyperVVM(smObject.Host, hyperVVMInfoDetail);
                        vmLists.Add(smHyperVVM);
                    }
                }
            }
            return vmLists;
        }

        public List<SmObject> SmObjects
        {
            get { return this.lstofObjects; }
            // Assigns only when a different list reference is given; the list itself is kept, not
            // copied.
            set { if (this.lstofObjects != value) this.lstofObjects = value; }
        }

        /// <summary>
        /// Performs the host-side check only: returns true when the first license status is demo or
        /// permanent, and queries no storage system. Unlike the instance overload, a failing
        /// GetLicenseStatus goes straight to the outer catch.
        /// </summary>
        public static bool IsProductLicensed(String fileSystemPath)
        {
            bool bIsLicensed = false;
            LogUtility.WriteLog(String.Format("SmConfigurationManager::IsProductLicensed entered"));

            try
            {
                SmGetLicenseStatusResponse objResponse = new SmGetLicenseStatusResponse();
                SmGetLicenseStatusRequest objRequest = new SmGetLicenseStatusRequest();
                objResponse = SmConfigurationManager.GetConfigurationManager().GetLicenseStatus(objRequest);

                if ((objResponse.Status != null) &&
                        (objResponse.Status.Count > 0))
                {
                    LicenseStatus status = objResponse.Status[0];

                    if ((status.Status == ModuleLicenseStatus.eModuleHasDemoLicense) ||
                        (status.Status == ModuleLicenseStatus.eModuleHasPermanentLicense))
                    {
                        bIsLicensed = true;
                    }

                }
            }
            catch (Exception sfe)
            {
                SmFault.GenerateFaultException(sfe);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the GetLicenseStatus request.");
            }
            finally
            {
                LogUtility.WriteLog(String.Format("SmConfigurationManager::IsProductLicensed returned values = {0}",
                    bIsLicensed));
            }
           return bIsLicensed;
        }
        
        /// <summary>
        /// Replaces the object list used by GetVmLists; the caller's list is kept, not copied.
        /// </summary>
        public void Initialize(List<SmObject> SmObjects)
        {
            this.SmObjects = SmObjects;
        }
    }
}
