/*
 * Mirrors the user's picks in a host resource selection control into a two-column list of selected
 * members and their computers, and reports every change to ModifyResourceEvent subscribers. Check
 * events from the child control enter through two handlers. A single-resource check goes to
 * ModifySelectedResource, and a whole-host check replaces all of that host's rows at once. Both
 * paths keep the selectedNodes key set in step with the rows. Initialize loads rows from an
 * existing group, and CommitChanges rebuilds that group's host and VM children from the rows.
 * ValidateSelectedResources groups the rows by host, fetches each VM's details and returns the
 * storage error messages found for each VM.
 */
#pragma warning disable 1591, 1570, 1573
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GaldaLor.SnapManager;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Columns;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// View to show a list of virtual machines that can be selected
    /// </summary>
    public partial class PGSelectMembersCtrl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Event for modifying the resource in the protection group
        /// </summary>
        /// <param name="hostObject"></param>
        /// <param name="resourceObject"></param>
        /// <param name="bAdd"></param>
        public delegate void ModifyResourceDelegate(SmObject hostObject, SmObject resourceObject, bool bAdd);
        /// <summary>
        /// Backing field for ModifyResourceEvent, invoked directly by the handlers below; it is
        /// null while nobody is subscribed, so every raise checks it first.
        /// </summary>
        private ModifyResourceDelegate _NewModifyResourceEvent;
       
        /// <summary>
        /// Group passed to Initialize; it may be null, in which case no rows are loaded from it.
        /// </summary>
        SmMgmtGroup group;
        /// <summary>
        /// Set only at the end of the constructor so that the SelectedIndex = 0 assignment there,
        /// which fires SelectedIndexChanged, does not call FilterVMsByStorageType before
        /// construction finishes.
        /// </summary>
        private bool bInitialized = false;


        /// <summary>
        /// Event for modifying the resource in the protection group
        /// </summary>
        /// <param name="hostObject"></param>
        /// <param name="resourceObject"></param>
        /// <param name="bAdd"></param>
        public event ModifyResourceDelegate ModifyResourceEvent
        {
            // Lock-free subscribe: combine the new handler with a snapshot, then publish only if
            // the field still holds that snapshot; if another thread changed it meanwhile, retry
            // from the value CompareExchange returned, so no concurrent subscription is lost.
            add
            {
                ModifyResourceDelegate currentHandler;
                ModifyResourceDelegate afterExchangeHandler = _NewModifyResourceEvent;
                do
                {
                    currentHandler = afterExchangeHandler;
                    ModifyResourceDelegate finalHandler = (ModifyResourceDelegate)Delegate.Combine(currentHandler, value);
                    // CompareExchange returns the value held before the call; when that equals
                    // currentHandler the swap took effect and the loop exits.
                    afterExchangeHandler = System.Threading.Interlocked.CompareExchange<ModifyResourceDelegate>(
                                            ref _NewModifyResourceEvent, finalHandler, currentHandler);

                } while (afterExchangeHandler != currentHandler);
            }
            // Mirrors the add accessor with Delegate.Remove; removing a handler that was never
            // added leaves the list unchanged and the loop ends after one pass.
            remove
            {
                ModifyResourceDelegate currentHandler;
                ModifyResourceDelegate afterExchangeHandler;
                afterExchangeHandler = _NewModifyResourceEvent;
                do
                {
                    currentHandler = afterExchangeHandler;
                    ModifyResourceDelegate finalHandler = (ModifyResourceDelegate)Delegate.Remove(currentHandler, value);
                    afterExchangeHandler = System.Threading.Interlocked.CompareExchange<ModifyResourceDelegate>(
                                            ref _NewModifyResourceEvent, finalHandler, currentHandler);
                } while (afterExchangeHandler != currentHandler);
            }
        }

        /// <summary>
        /// Key set of shown rows, keyed "host_resourceName" (host "HV01" and VM "web" give
        /// "HV01_web"); the values are unused empty strings. AddResource consults it to skip
        /// duplicates.
        /// </summary>
        private Dictionary<string, string> selectedNodes = new Dictionary<string, string>();
        /// <summary>
        /// Row buffer reused by every AddResource call: slot 0 is the resource name and slot 1 the
        /// host name, matching the column order Selected Members, Computer.
        /// </summary>
        private object[] nodeData = new object[] { "", "" };

        /// <summary>
        /// Constructor
        /// </summary>
        public PGSelectMembersCtrl()
        {
            InitializeComponent();

            // Highlights the whole focused row rather than one cell; editing stays off because
            // rows only change through the check events.
            SelectedMembersTreeList.OptionsSelection.EnableAppearanceFocusedRow = true;
            SelectedMembersTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            SelectedMembersTreeList.OptionsBehavior.Editable = false;
            SelectedMembersTreeList.OptionsView.ShowHorzLines = true;
            SelectedMembersTreeList.OptionsView.ShowVertLines = true;

            // Single-resource checks and whole-host checks arrive as separate events with separate
            // handlers.
            hostResourceSelectionCtrl1.TreeAfterCheckNodeEvent += new TreeAfterCheckNodeDelegate(hostResourceSelectionCtrl1_TreeAfterCheckNodeEvent);
            hostResourceSelectionCtrl1.TreeAfterCheckHostNodeEvent += new TreeAfterCheckHostNodeDelegate(hostResourceSelectionCtrl1_TreeAfterHostCheckNodeEvent);
            // Clears the four blank rows appended by InitializeComponent, so the list and the key
            // set both start empty.
            SelectedMembersTreeList.Nodes.Clear();
            selectedNodes.Clear();
            // These texts are passed unchanged to FilterVMsByStorageType when the selection
            // changes.
            VMTypeComboBox.Properties.Items.AddRange(new object[] { "All", "SAN", "NAS" });

            // Hiding the text editor makes the combo pick-only, so only the three listed filter
            // texts can reach the child control.
            VMTypeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // Fires SelectedIndexChanged, which is ignored here because bInitialized is still
            // false.
            VMTypeComboBox.SelectedIndex = 0;
            bInitialized = true;
        }

        /// <summary>
        /// Called when a node is check on tree, this will add/remove nodes from selected tree
        /// </summary>
        /// <param name="smhost"></param>
        /// <param name="resourceObject"></param>
        /// <param name="bChecked"></param>
        void hostResourceSelectionCtrl1_TreeAfterCheckNodeEvent(SmObject smhost, SmObject resourceObject, bool bChecked)
        {
            // bChecked true adds a row, false removes one; the change is then forwarded to
            // subscribers.
            ModifySelectedResource(smhost, resourceObject, bChecked);
        }

        /// <summary>
        /// When a host node is checked, this method will decide if we need to remove/add all the nodes in selected member list
        /// </summary>
        /// <param name="smhost"></param>
        /// <param name="resourceObjectList"></param>
        /// <param name="bChecked"></param>
        void hostResourceSelectionCtrl1_TreeAfterHostCheckNodeEvent(SmObject smhost, List<SmObject> resourceObjectList, bool bChecked)
        {
            // Replaces every row of the checked host: rows whose Computer text matches the host
            // name (ignoring case) are removed first. On uncheck, subscribers are told of each
            // resource and nothing is added; on check, each HYPERV_VM resource is re-added and
            // every resource, whatever its type, is forwarded.
            try
            {
                TreeListColumn treeListnameColumnSelected = SelectedMembersTreeList.Columns["Selected Members"];
                TreeListColumn treeListnameColumnComputer = SelectedMembersTreeList.Columns["Computer"];

                // first remove all nodes that belong to this host
                List<TreeListNode> nodesToRemove = new List<TreeListNode>();
                // Matching rows are only collected here; removal happens after the loop instead of
                // during enumeration of Nodes.
                foreach (TreeListNode node in SelectedMembersTreeList.Nodes)
                {
                    string selectedMemberName = node.GetDisplayText(treeListnameColumnSelected);
                    string szComputer = node.GetDisplayText(treeListnameColumnComputer);
                    SmObject vmObject = (SmObject)node.Tag;
                    if (String.Compare(smhost.Name, szComputer, true) == 0)
                    {
                        nodesToRemove.Add(node);
                        // The key rebuilt from the displayed name equals the one AddResource made,
                        // because the first column was filled from the resource's Name.
                        selectedNodes.Remove(string.Format("{0}_{1}", smhost.Name, selectedMemberName));
                    }
                }
                // Batches the removals so the tree list refreshes once.
                SelectedMembersTreeList.BeginUnboundLoad();

                try
                {
                    foreach (TreeListNode nodeToRemove in nodesToRemove)
                    {                        
                        SelectedMembersTreeList.Nodes.Remove(nodeToRemove);
                      
                    }

                }
                catch (Exception e)
                {
                    LogUtility.WriteLog("Failed to add the resources, reason = " + e.Message);
                    // If a removal fails, no subscriber is notified and no rows are added.
                    return;
                }
                finally
                {

                    this.SelectedMembersTreeList.EndUnboundLoad();
                }

                // we need to update the selected members list if this list was unchecked
                if (!bChecked)
                {
                    // Rows for this host are already gone, so an uncheck only needs to notify
                    // subscribers, one call per resource with false.
                    foreach (SmObject resourceObject in resourceObjectList)
                    {
                        if (_NewModifyResourceEvent != null)
                        {
                            _NewModifyResourceEvent(smhost, resourceObject, bChecked);
                        }
                    }
                    return;
                }
                // Opens a second batch that is closed by the finally at the end of the method,
                // around the re-adding loop.
                this.SelectedMembersTreeList.BeginUnboundLoad();
            }

            catch (Exception e)
            {
                LogUtility.WriteLog("Failed to add the resources, reason = " + e.Message);
                return;
            }
            try
            {

                foreach (SmObject resourceObject in resourceObjectList)
                {
                    // Only VM resources get a row; other resource types are still forwarded below.
                    if (resourceObject.Type == ApplicationTypeConstants.HYPERV_VM)
                    {
                        // Passing ignoreDuplicates true skips the key-set check, which is possible
                        // because this host's rows and keys were just removed; resources in the
                        // list must still have distinct names, since selectedNodes.Add throws on a
                        // repeated key and the catch below then stops the loop.
                        AddResource(smhost, resourceObject, true);
                    }
                    if (_NewModifyResourceEvent != null)
                    {                        
                        _NewModifyResourceEvent(smhost, resourceObject, bChecked);
                    }
                }
            }

            catch (Exception e)
            {
                LogUtility.WriteLog("Failed to add the resources, reason = " + e.Message);                
            }
            finally
            {

                SelectedMembersTreeList.EndUnboundLoad();
            }

        }
        /// <summary>
        /// Used to initialize the control
        /// </summary>
        /// <param name="group"></param>
        /// <param name="mode"></param>
        public void Initialize(SmMgmtGroup group, enumProtectionGroupOperation mode)
        {
            // Stored before the null check, so a null group also clears the stored reference; the
            // child control is initialized with the group in every case.
            this.group = group;
            hostResourceSelectionCtrl1.Initialize(group, mode);            
            if (group == null)
            {
                return;
            }
            // Top-level children are hosts and their children are resources; every child is added
            // whatever its type, and ignoreDuplicates false keeps a repeated Initialize from
            // adding duplicate rows.
            foreach (SmObject host in group.Children)
            {
                foreach (SmObject smVM in host.Children)
                {
                    AddResource(host, smVM, false);
                }
            }
        }

        /// <summary>
        /// Persists the members added in protection group add/modify wizard
        /// </summary>
        /// <param name="protectionGroup"></param>
        public void CommitChanges(SmMgmtGroup protectionGroup)
        {
            // Rebuilds the group from the rows: for each row the host is resolved from its
            // Computer text, added once after its old children are cleared, and then the row's Tag
            // resource is appended to it. Rows (vm1, HV01) and (vm2, HV01) give one host HV01 with
            // children vm1 and vm2.
            protectionGroup.Children.Clear();
            foreach (TreeListNode node in SelectedMembersTreeList.Nodes)
            {
                //for each selected member.
                string szComputer = TreeListNodeHelper.NodeText(SelectedMembersTreeList, node, "Computer");
                // The host object comes from the child control, not from the previous group
                // contents, which were cleared above.
                SmObject hostObject = hostResourceSelectionCtrl1.GetHostSmobject(szComputer);
                bool bFound = false;
                // A row whose host cannot be resolved is logged and skipped; the remaining rows
                // are still committed.
                if (hostObject == null)
                {
                    LogUtility.WriteLog("CommitChanges could not resolve host = " + szComputer);
                    continue;
                }
                // Host names are compared ignoring case, so "hv01" and "HV01" count as the same
                // host.
                foreach (SmObject host in protectionGroup.Children)
                {
                    if (host.Name.ToLower() == szComputer.ToLower())
                    {
                        bFound = true;
                        break;
                    }
                }
                // hostObject is never null at this point because of the earlier continue, so this
                // reduces to !bFound.
                if (!bFound && hostObject != null)
                {
                    // this ensures host does not contain old VMs
                    hostObject.Children.Clear();

                    // group.Children contains resources by host at the top level, check if the current host is present or not
                    protectionGroup.Children.Add(hostObject);
                }

                // Now check individual vms in the host
                foreach (SmObject hostGroup in protectionGroup.Children) // hostGroup represents the top level controller that will contain child resources
                {
                    // Same case-insensitive match as above; exactly one host matches, since a host
                    // is added only when none with that name is present.
                    if (hostGroup.Name.ToLower() == szComputer.ToLower())
                    {
                        SmObject vmObject = ((SmObject)node.Tag);
                        // Stamps the row's computer name onto the resource;
                        // ValidateSelectedResources later groups rows by this Host value.
                        vmObject.Host = szComputer;
                        hostGroup.Children.Add(vmObject);
                    }
                }
            }
        }

        /// <summary>
        /// Used to remove a resource from the selected tree
        /// </summary>
        /// <param name="hostObject"></param>
        /// <param name="resourceObject"></param>
        private void RemoveResource(SmObject hostObject, SmObject resourceObject)
        {
            // Finds the row by host name and resource Id, but removes the key built from the
            // resource Name; if no row matches, nothing changes.
            TreeListNode Nodefound = DoesResourceExist(hostObject.Name, resourceObject.Id);
            if (Nodefound != null)
            {
                SelectedMembersTreeList.Nodes.Remove(Nodefound);                
                selectedNodes.Remove(string.Format("{0}_{1}", hostObject.Name , resourceObject.Name));               

            }
        }

        /// <summary>
        /// With ignoreDuplicates false a resource whose "host_name" key is already present is
        /// skipped; with true the caller must have removed that key first, because Dictionary.Add
        /// below throws on an existing key.
        /// </summary>
        private void AddResource(SmObject smhost, SmObject resourceObjectTag, bool ignoreDuplicates)
        {
            if (!ignoreDuplicates && selectedNodes.ContainsKey(string.Format("{0}_{1}", smhost.Name, resourceObjectTag.Name)))
                return;

            TreeListNode node = null;
            nodeData[0] = resourceObjectTag.Name;
            nodeData[1] = smhost.Name;

            // A null parent appends the row at the top level, which is the only level the other
            // methods scan.
            node = SelectedMembersTreeList.AppendNode(nodeData, null);
            selectedNodes.Add(string.Format("{0}_{1}", smhost.Name, resourceObjectTag.Name), "");
            node.SelectImageIndex = 3;
            node.ImageIndex = 3;
            node.HasChildren = false;
            // The Tag carries the resource object that CommitChanges, DoesResourceExist and
            // ValidateSelectedResources read back.
            node.Tag = resourceObjectTag;

            
        }
        /// <summary>
        /// Called when the user selected or deselected the vms, to add/remove vms from selected list
        /// </summary>
        /// <param name="smhost"></param>
        /// <param name="resourceObject"></param>
        /// <param name="bAdd"></param>
        public void ModifySelectedResource(SmObject smhost , SmObject resourceObject, bool bAdd)
        {
            try
            {
                // Only HYPERV_VM resources change the rows; the event below is raised for every
                // resource, so subscribers also see non-VM changes.
                if (bAdd && resourceObject.Type == ApplicationTypeConstants.HYPERV_VM)
                {
                    AddResource(smhost, resourceObject, false);
                }
                else if (!bAdd && resourceObject.Type == ApplicationTypeConstants.HYPERV_VM)
                {
                    RemoveResource(smhost, resourceObject);
                }

                if (_NewModifyResourceEvent != null)
                {
                    _NewModifyResourceEvent(smhost, resourceObject, bAdd);
                }

            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, so the caller's check action is never
                // interrupted.
                LogUtility.WriteLog("ModifySelectedResource failed reason = " + e.Message);
            }
        }

        /// <summary>
        /// used to check whether atleast one selected vm is of san storage or not.
        /// </summary>
        /// <returns></returns>
        public bool IsVMsSelectionValid()
        {
            // Delegates the check entirely to the child control.
            return this.hostResourceSelectionCtrl1.IsVMsSelectionValid();
        }

        /// <summary>
        /// Linear scan of top-level rows: the first row whose Tag Id and Computer text both match,
        /// ignoring case, is returned; null when none does. Each row visited is logged.
        /// </summary>
        private TreeListNode DoesResourceExist(string hostname , string resourceID)
        {
            LogUtility.WriteLog("DoesResourceExist called with hostname = " + hostname + " resource id = " + resourceID);
            TreeListNode NodeFound = null;
            TreeListColumn treeListnameColumnSelected = SelectedMembersTreeList.Columns["Selected Members"];
            TreeListColumn treeListnameColumnComputer = SelectedMembersTreeList.Columns["Computer"];
            bool bFound = false;
            foreach (TreeListNode node in SelectedMembersTreeList.Nodes)
            {
                string selectedMemberName = node.GetDisplayText(treeListnameColumnSelected);
                string szComputer = node.GetDisplayText(treeListnameColumnComputer);
                LogUtility.WriteLog("DoesResourceExist called with szComputer = " + szComputer + " szselectedMember name = " + selectedMemberName);
                SmObject vmObject = (SmObject)node.Tag;
                if (String.Compare(vmObject.Id, resourceID, true) == 0 &&
                    String.Compare(hostname, szComputer, true) == 0)
                {
                    bFound = true;
                    NodeFound = node;
                    break;
                }
            }
            if (bFound)
            {
                return NodeFound;
            }

            return null;
        }

        private void VMTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the call during construction, when the initial SelectedIndex assignment raises
            // this event.
            if (bInitialized)
            {
                hostResourceSelectionCtrl1.FilterVMsByStorageType(VMTypeComboBox.Text);
            }
        }

        /// <summary>
        /// Used to validte selected resource paths... 
        /// </summary>
        /// <returns></returns>
        protected internal Dictionary<String, List<String>> ValidateSelectedResources()
        {
            // Two passes: first the VM Ids of all rows are grouped by their Host value, then each
            // host is queried once for all of its VMs. The result maps "host,name : guid" to that
            // VM's error messages; a VM that passes still gets a key with an empty list. Host
            // "HV01", VM "web", GUID "G1" gives "HV01,web : G1".
            Dictionary<String, List<String>> hostVMDictionary = new Dictionary<string, List<string>>();
            Dictionary<String, List<String>> validateResultDictionary = new Dictionary<String, List<String>>();

            foreach (TreeListNode node in SelectedMembersTreeList.Nodes)
            {
                SmObject vmObject = (SmObject)node.Tag;
                AddVMToHostOrCluster(vmObject.Host, vmObject.Id, hostVMDictionary);
            }
           
            foreach (KeyValuePair<string, List<string>> item in hostVMDictionary)
            {
                string hostname = item.Key;
                List<string> vmGUIDList = item.Value;
                //Using Powershell API, get the information of the VM for each GUID.
                NextGenVMEnumerator ngvmEnumerator = new NextGenVMEnumerator(hostname);
                // One query per host with all of that host's GUIDs, rather than one query per row.
                List<HyperVVMInfoDetail> vmList = ngvmEnumerator.GetVMInformation(vmGUIDList);
                foreach (HyperVVMInfoDetail VM in vmList)
                {
                    List<String> errorMessageList = new List<String>();
                    ValidateVMStorageFootPrint(VM, errorMessageList);
                    // A fresh list is built for each VM, because Add stores the passed list itself
                    // when the key is new.
                    List<string> tempstring = new List<string>();
                    foreach (String szMessage in errorMessageList)
                    {
                        tempstring.Add(szMessage);
                    }
                    String hostVMNameAndGuid = String.Format("{0},{1} : {2}", hostname, VM.szName, VM.szGUID);
                    this.Add(hostVMNameAndGuid, tempstring, validateResultDictionary);
                }
            }
            return validateResultDictionary;
        }
        /// <summary>
        /// Addes the VM to the list of selected VMs from the host
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="hostVMDictionary"></param>
        protected internal void AddVMToHostOrCluster(string key, string value, Dictionary<String, List<String>> hostVMDictionary)
        {
            // Appends to the host's existing list or starts one; a repeated Id is stored again
            // rather than merged.
            if (hostVMDictionary.ContainsKey(key))
            {
                List<String> validateAlreadyExist = hostVMDictionary[key];
                validateAlreadyExist.Add(value);
            }
            else
            {
                List<String> validate = new List<string>();
                validate.Add(value);
                hostVMDictionary.Add(key, validate);
            }
            return;
        }
        /// <summary>
        /// Used to add key and list of values to dictionary.. if exists then it adds the values to the existing key list
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="validateDictionary"></param>
        protected internal void Add(String key, List<String> value, Dictionary<String, List<String>> validateDictionary)
        {
            // An existing key gets the new items appended to its list; a new key stores the
            // caller's list object itself, so later changes to that list show up in the
            // dictionary.
            if (validateDictionary.ContainsKey(key))
            {
                List<String> tempValueList = validateDictionary[key];
                foreach (String sz in value)
                {
                    tempValueList.Add(sz);
                }
            }
            else
            {
                List<String> tempValueList = new List<string>();
                tempValueList = value;
                validateDictionary.Add(key, tempValueList);
            }
        }
        /// <summary>
        /// Used to validate the VM footprints
        /// VD Information is not available... so checking for NULL
        /// </summary>
        /// <param name="vm"></param>
        /// <param name="sErrorList"></param>
        /// <returns></returns>
        private bool ValidateVMStorageFootPrint(HyperVVMInfoDetail vm, List<String> sErrorList)
        {
            // Clears the list, then collects every failure instead of stopping at the first. SAN
            // VMs have their snapshot and configuration paths checked for being non-empty; other
            // VMs have their storage info objects checked. Each disk is then checked the same way,
            // and the result is false if any message was added.
            bool bResult = true;
            sErrorList.Clear();
            string errCause = "";            
            if (vm.StorageType == ResourceStorageType.SAN)
            {                
                if (!ValidateVMStorageFootPrint(vm.szVMSnapshotFileLocation, out errCause))
                {
                    String sErrorString = String.Format("Storage system footprint for snapshot file location of VM: <{0}>, VM GUID: <{1}> is not valid.",
                                                        vm.szName, vm.szGUID);
                    sErrorList.Add(sErrorString + " " + errCause);
                    bResult = false;
                }
                if (!ValidateVMStorageFootPrint(vm.szVMConfigFileLocation, out errCause))
                {
                    String sErrorString = String.Format("Storage system footprint for configuration file location of VM: <{0}>, VM GUID: <{1}> is not valid.",
                                                        vm.szName, vm.szGUID);
                    sErrorList.Add(sErrorString + " " + errCause);
                    bResult = false;
                }
            }
            else
            {
                if (!ValidateVMStorageFootPrint(vm.VDInfoOfVMSnapshotFile, out errCause))
                {
                    String sErrorString = String.Format("Storage system footprint for snapshot file location of VM: <{0}>, VM GUID: <{1}> is not valid.",
                                                        vm.szName, vm.szGUID);
                    // A null info object gets a longer message hinting at unsupported storage
                    // instead of the short cause text.
                    if (vm.VDInfoOfVMSnapshotFile == null)
                    {
                        sErrorList.Add(sErrorString + " This could mean the VM may have an unsupported storage configuration. Please confirm that VM's snapshot file location reside on GaldaLor storage.");
                    }else{
                        sErrorList.Add(sErrorString + " " + errCause);
                    }
                    bResult = false;
                }
                if (!ValidateVMStorageFootPrint(vm.VDInfoOfVMConfigurationResource, out errCause))
                {
                    String sErrorString = String.Format("Storage system footprint for configuration file location of VM: <{0}>, VM GUID: <{1}> is not valid.",
                                                                vm.szName, vm.szGUID);
                    if (vm.VDInfoOfVMConfigurationResource == null)
                    {
                        sErrorList.Add(sErrorString + " This could mean the VM may have an unsupported storage configuration. Please confirm that configuration location reside on GaldaLor storage.");
                    }
                    else
                    {
                        sErrorList.Add(sErrorString + " " + errCause);
                    }
                    bResult = false;
                }
            }          
            // A VM with no disks at all fails regardless of its storage type.
            if (vm.vmDiskArray == null || vm.vmDiskArray.Count == 0)
            {
                String sErrorString = String.Format("Storage system footprint for disk array of VM: <{0}>, VM GUID: <{1}> is incorrect.",
                                                    vm.szName, vm.szGUID);
                sErrorList.Add(sErrorString + " " + errCause);
                bResult = false;
            }
            else
            {
                foreach (HyperVVMDisk vmDisk in vm.vmDiskArray)
                {
                    if (vm.StorageType == ResourceStorageType.SAN)
                    {                        
                        if (!ValidateVMStorageFootPrint(vmDisk.szVHDFullPath, out errCause))
                        {
                            String sErrorString = String.Format("Storage system footprint for disk array location <{2}> of VM: <{0}>, VM GUID: <{1}> is not valid.",
                                                vm.szName, vm.szGUID, vmDisk.szVHDFullPath);
                            sErrorList.Add(sErrorString);
                            bResult = false;
                        }
                        
                        if (!ValidateVMStorageFootPrint(vmDisk.szMountPoint, out errCause))
                        {
                            String sErrorString = String.Format("Storage system footprint for disk array mountpoint <{2}> of VM: <{0}>, VM GUID: <{1}> is not valid.",
                                                                vm.szName, vm.szGUID, vmDisk.szMountPoint);
                            sErrorList.Add(sErrorString);
                            bResult = false;
                        }
                    }
                    else
                    {
                        // Checked before any member access, so a null disk entry or one without
                        // storage info becomes an error message instead of an exception.
                        if (vmDisk == null || vmDisk.VHD_VD_INFO == null )
                        {
                            String sErrorString = String.Format("Storage system footprint for disk array location <{2}> of VM: <{0}>, VM GUID: <{1}> is not valid.This could mean the VM may have an unsupported VHD storage. Please confirm that all the VHDs of VM reside on GaldaLor storage.",
                                                vm.szName, vm.szGUID, vmDisk == null ? null : vmDisk.szVHDFullPath);
                            sErrorList.Add(sErrorString);
                            bResult = false;
                        }
                        //Disk as PassThrough
                        else if (vmDisk.VHD_VD_INFO.bHyperVPassthrough)
                        {
                            LogUtility.WriteLog(string.Format("Pass through lun, ignoring the verification of disk{0} for VM: <{1}>, VM GUID: <{2}>",
                                                              vmDisk.szVHDFullPath, vm.szName, vm.szGUID));
                        }
                        //Disk as shared disk.
                        else if (vmDisk.bShared)
                        {
                            LogUtility.WriteLog(string.Format("Shared disk, ignoring the verification of disk{0} for VM: <{1}>, VM GUID: <{2}>",
                                                              vmDisk.szVHDFullPath, vm.szName, vm.szGUID));
                        }
                        else if (!ValidateVMStorageFootPrint(vmDisk.VHD_VD_INFO, out errCause))
                        {
                            String sErrorString = String.Format("Storage system footprint for disk array location <{2}> of VM: <{0}>, VM GUID: <{1}> is not valid.",
                                                vm.szName, vm.szGUID, vmDisk.szVHDFullPath);
                            sErrorList.Add(sErrorString + "-"+ errCause);
                            bResult = false;
                        }
                    }
                }
            }
            return bResult;
        }
        /// <summary>
        /// May be neeeded when additional checks are added for disk
        /// Like ncids, ndisk etc . as we need to valida those storages
        /// </summary>
        /// <param name="vdinfo"></param>
        /// <param name="sErrCause"></param>
        /// <returns></returns>
        private bool ValidateVMStorageFootPrint(VDInfo vdinfo, out string sErrCause)
        {
            // Checks null, then filer name, volume name and filer disk path in that order,
            // stopping at the first failure. Every cause except the null one starts with ", "; an
            // empty filer name yields ", Filer Name is null or Empty.".
            bool bResult = true;
            sErrCause = "";
            if (vdinfo == null)
            {
                sErrCause = "It is null.";
                return false;
            }
            if (String.IsNullOrEmpty(vdinfo.szFilerName))
            {
                sErrCause += ", Filer Name is null or Empty.";
                return false;
            }
            if (String.IsNullOrEmpty(vdinfo.szVolumeName))
            {
                sErrCause += ", Volume Name is null or Empty.";
                return false;
            }
            if (String.IsNullOrEmpty(vdinfo.szFilerDiskPath))
            {
                sErrCause += ", Filer path is null or Empty.";
                return false;
            }
            return bResult;
        }

        private bool ValidateVMStorageFootPrint(string szFileLocation, out string sErrCause)
        {
            // Only null or empty text fails; the path is not checked for existence or format.
            bool bResult = true;
            sErrCause = "";
            if (String.IsNullOrEmpty(szFileLocation))
            {
                sErrCause += ", It is empty.";
                return false;
            }
            return bResult;
        }

    }


#pragma warning restore 1591, 1570, 1573

}
