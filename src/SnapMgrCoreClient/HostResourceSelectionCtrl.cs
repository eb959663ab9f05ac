/*
 * Shows a checkable tree of registered Hyper-V hosts and clusters and their virtual machines, so
 * that VMs can be picked for a dataset (protection group). When the control is built, it asks the
 * local SnapManager server for the registered hosts and adds one node for each under a fixed
 * "Hosts" root. Expanding a host starts an asynchronous resource enumeration. The results come
 * back through SetOperationStatus, which adds the VM nodes and also adds dataset VMs that are no
 * longer on the host. Check changes are vetted in HostTreeList_BeforeCheckNode, which can query
 * remote hosts for an existing dataset of the same name, and are then reported through the three
 * public events. The caller must pass the dataset through Initialize(group, mode) before any host
 * is expanded or checked, because those paths read the stored group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using GaldaLor.SnapManager;
using SnapMgrCoreClient;
using SnapMgrCoreResource;

namespace SnapMgrCoreClient
{

    /// <summary>
    /// Also acts as the INonQueueOperation target for ResourceEnumDelegator, which is how
    /// enumeration progress and results reach the tree.
    /// </summary>
    public class HostResourceSelectionCtrl : XtraUserControl, INonQueueOperation
    {
        #region Public Events

        /// <summary>
        /// Raised with the node that is about to take focus, on every focus change in the tree.
        /// </summary>
        public event TreeSelectionChangedDelegate TreeSelectionChangedEvent;
        /// <summary>
        /// Raised for a single VM node with its parent host's SmHost (null if the parent tag is not
        /// an SmHost), the VM's SmObject and its new checked state.
        /// </summary>
        public event TreeAfterCheckNodeDelegate TreeAfterCheckNodeEvent;
        /// <summary>
        /// Raised for a whole host at once with the host's SmHost, the SmObjects of its child nodes
        /// and one checked flag for all of them.
        /// </summary>
        public event TreeAfterCheckHostNodeDelegate TreeAfterCheckHostNodeEvent;

        #endregion

        #region Private fields

        /// <summary>
        /// The dataset being created or modified, set by Initialize(group, mode). The VM pre-check,
        /// the deleted-VM merge and the remote dataset lookups all read it.
        /// </summary>
        private SmMgmtGroup group;
        /// <summary>
        /// The single "Hosts" root node created by Initialize(); AddHost appends every host under
        /// it.
        /// </summary>
        TreeListNode rootNode;
        /// <summary>
        /// The full host list returned by the server, including hosts that were not added to the
        /// tree; only the empty-area hint reads it.
        /// </summary>
        List<SmHost> m_Hosts;
        /// <summary>
        /// Set together with group by Initialize(group, mode).
        /// </summary>
        private enumProtectionGroupOperation wizardmode;
        /// <summary>
        /// Storage filter text from FilterVMsByStorageType: "NAS" or "SAN", compared
        /// case-insensitively. Any other value, including null, lets every storage type through in
        /// SetOperationStatus.
        /// </summary>
        private string vmFilterStorageType;
        /// <summary>
        /// SmObjects of VMs that were checked when the storage filter last changed. AddVMNode uses
        /// it to check the same GUIDs again after the hosts are re-enumerated. It stays null until
        /// FilterVMsByStorageType first runs.
        /// </summary>
        private List<SmObject> checkedNodesList;

        private IContainer components;
        private ImageList StateImageList;
        private ImageList SMHVImageList;
        /// <summary>
        /// Public so the hosting form can reach the tree directly; index 0 of its Nodes is assumed
        /// throughout to be the "Hosts" root.
        /// </summary>
        public TreeList HostTreeList;
        private TreeListColumn HostName;

        #endregion

        #region Public Methods

        /// <summary>
        /// Order matters here: the designer builds the tree with sample nodes, and Initialize()
        /// clears them before loading the real hosts. Checkboxes are switched on only after the
        /// real nodes exist.
        /// </summary>
        public HostResourceSelectionCtrl()
        {
            InitializeComponent();

            //Adding the bitmap to the ImageList
            Bitmap bmp = SnapMgrResourceAccessor.GetBitmap("SnapInImageList");
            // Splits the single resource bitmap into equal-sized images; the numeric image indexes
            // used by the node code below refer to positions in this strip.
            SMHVImageList.Images.AddStrip(bmp);
            // Registers the list so ApplicationImageList.GetNodeImage can map storage types to
            // indexes in it.
            ApplicationImageList.SetApplicationImagesList(SMHVImageList);

            // Focus changes are forwarded to TreeSelectionChangedEvent.
            this.HostTreeList.BeforeFocusNode += new BeforeFocusNodeEventHandler(HostTreeList_BeforeFocusNode);
            this.HostTreeList.OptionsSelection.EnableAppearanceFocusedRow = true;
            this.HostTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.HostTreeList.OptionsBehavior.Editable = false;    //Field by column is not editable

            this.HostTreeList.OptionsView.ShowHorzLines = true;
            this.HostTreeList.OptionsView.ShowVertLines = true;
            // Root checkbox drawing and the empty-tree hint are both custom-drawn by the two
            // handlers below.
            this.HostTreeList.CustomDrawNodeCheckBox += new CustomDrawNodeCheckBoxEventHandler(HostTreeList_CustomDrawNodeCheckBox);
            this.HostTreeList.CustomDrawEmptyArea += new CustomDrawEmptyAreaEventHandler(HostTreeList_CustomDrawEmptyArea);

            // Network call to the local server; any failure is shown in a message box, and the
            // tree is left with whatever was added before the failure.
            Initialize();

            this.HostTreeList.OptionsView.ShowCheckBoxes = true;
        }

        /// <summary>
        /// Must be called before the user expands or checks hosts, since AddVMNode,
        /// UpdateDeletedVMListFromDataset and HostTreeList_BeforeCheckNode pass or dereference
        /// group.
        /// </summary>
        public void Initialize(SmMgmtGroup group, enumProtectionGroupOperation mode)
        {
            this.group = group;
            this.wizardmode = mode;
        }

        /// <summary>
        /// Draws a gray hint text when no data is available
        /// </summary>
        private void HostTreeList_CustomDrawEmptyArea(object sender, CustomDrawEmptyAreaEventArgs e)
        {
            // When hosts exist and the tree has nodes, str stays empty, so nothing visible is
            // drawn; e.Handled is still set, which suppresses the default empty-area painting.
            string str = "";
            // No registered hosts at all takes precedence over hosts that exist but were filtered
            // out for not being configured.
            if (m_Hosts == null || m_Hosts.Count == 0)
            {
                str = "SnapManager for Hyper-V console is currently not managing any Hyper-V hosts. You can add a new host or cluster by clicking 'Add Host' action item from the Actions pane";
            }
            else if (this.HostTreeList.Nodes.Count <= 0)
            {
                str = "Host/Cluster systems currently managed by SnapManager for Hyper-V are not configured yet. Please run the configuration wizard on the host/cluster systems which are not configured";
            }
            Font myfont = new Font("Tahoma", 8.25f, FontStyle.Regular);
            // The text box is inset 10 px from the left and 20 px from the top of the empty area.
            Rectangle imgrectangle = new Rectangle(e.Bounds.Left + 10, e.Bounds.Top + 20, e.Bounds.Width - 5, e.Bounds.Height - 5);
            e.Graphics.DrawString(str, myfont, Brushes.Gray, imgrectangle );
            e.Handled = true;
        }

        /// <summary>
        /// Making the Parent check box as unselected to be enabled later
        /// </summary>
        private void HostTreeList_CustomDrawNodeCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e)
        {
            // Runs on every checkbox paint, so the root's box is redrawn disabled and forced back
            // to unchecked each time, whatever the user clicked.
            TreeListNode nodecur = e.Node;
            if (nodecur.Tag is ISmObject)
            {
                ISmObject smobjecur = (ISmObject)nodecur.Tag;
                // The root is the only node tagged with HOST_ROOT, so only its box is affected.
                if (smobjecur.Type == ApplicationTypeConstants.HOST_ROOT)
                {
                    e.ObjectArgs.State = DevExpress.Utils.Drawing.ObjectState.Disabled;
                    e.Node.CheckState = CheckState.Unchecked;
                }
            }
        }

        /// <summary>
        /// Get the  Host SM object based on the host name.
        /// </summary>
        /// <param name="host2Find"></param>
        /// <returns></returns>
        public SmObject GetHostSmobject(string host2Find)
        {
            // Matches host names case-insensitively among the root's direct children only. The
            // loop does not stop at a match, so with duplicate names the last one wins; with no
            // match, or a tag that is not an SmObject, the result is null.
            SmObject smhost = null;
            // Reads the root directly without checking Nodes.Count first, unlike FindNode.
            TreeListNode parentnode = this.HostTreeList.Nodes[0];
            if (parentnode == null)
            {
                return null;
            }
            foreach (TreeListNode nodecur in parentnode.Nodes)
            {
                string strhostname = TreeListNodeHelper.NodeText(this.HostTreeList, nodecur, "HostName");
                if (host2Find.ToLower() == strhostname.ToLower())
                {
                    smhost = nodecur.Tag as SmObject;
                }
            }
            return smhost;
        }

        /// <summary>
        /// Returns the node's display text in the "HostName" column, which is the only column and
        /// holds both host and VM names.
        /// </summary>
        public string TextNode(TreeListNode nodecur)
        {
            return TreeListNodeHelper.NodeText(this.HostTreeList, nodecur, "HostName");
        }

        /// <summary>
        /// Looks only one level below the root, so it finds host and cluster nodes but never VM
        /// nodes. It returns the first case-insensitive match, or null when the tree is empty or
        /// nothing matches.
        /// </summary>
        TreeListNode FindNode(string searchString)
        {
            TreeListNode retNode = null;
            if (HostTreeList.Nodes.Count == 0)
            {
                return null;
            }
            TreeListNode parentnode = HostTreeList.Nodes[0];

            foreach (TreeListNode nodecur in parentnode.Nodes)
            {
                string name = TextNode(nodecur);
                if (name.ToLower() == searchString.ToLower())
                {
                    retNode = nodecur;
                    break;
                }
            }
            return retNode;
        }        

        /// <summary>
        /// Adds one enumerated VM under the host named sParentName and silently does nothing when
        /// that host node is not in the tree. The VM is checked if the dataset already holds it, if
        /// its host is checked, or if its GUID was recorded as checked before the last storage
        /// filter change.
        /// </summary>
        public void AddVMNode(string sParentName, HyperVVMInfoDetail vmDetail)
        {
            TreeListNode node = FindNode(sParentName);
            if (node == null)
            {
                return;
            }

            TreeListNode newNode = null;
            
            //Issue: 322087 : Dataset -Modify - Dataset becomes non editable once a VM is deleted from the dataset.
            //While validating the dataset resource tree we were not showing the selected virtual machine as selected
            //because the VM does not exist on the host
            bool exist = SmProtectionGroupManager.DoesResourceExist(group, sParentName, vmDetail.szGUID) ;
            // The GUID comparison ignores case, so a GUID recorded in one case still matches when
            // it is enumerated in another case.
            if (node.Checked == true || 
                (checkedNodesList != null && checkedNodesList.Exists(s=> string.Compare(s.Id, vmDetail.szGUID,true) == 0 )))
            {
                exist = true;
            }
            newNode = HostTreeList.AppendNode(new object[] { vmDetail.szName }, node);
            ResourceStorageType type = ResourceStorageType.Unknown; 
            type =  vmDetail.StorageType;
            int nSelImageIndex, nImageIndex;
            // Falls back to image 2 when the storage type has no registered image.
            if (ApplicationImageList.GetNodeImage(vmDetail.StorageType, out nSelImageIndex, out nImageIndex))
            {
                newNode.SelectImageIndex = nSelImageIndex;
                newNode.StateImageIndex = nSelImageIndex;
                newNode.ImageIndex = nImageIndex;
            }
            else
            {
                newNode.SelectImageIndex = 2;
                newNode.StateImageIndex = 2;
                newNode.ImageIndex = 2;
            }
           
            // The state image is reset to 0 whatever index was chosen above.
            newNode.StateImageIndex = 0;
            newNode.CheckState = exist ? CheckState.Checked : CheckState.Unchecked;
            SmObject VMSmObject = new SmObject();
            VMSmObject.Name = vmDetail.szName;
            VMSmObject.Id = vmDetail.szGUID;
            VMSmObject.Type = ApplicationTypeConstants.HYPERV_VM;
            //Keep the storage type with SM object and cache it for now to display an error message while selecting the VMs, 
            //user cannot select LUN backed and CIFS backed VMs in a protection dataset. 
            VMSmObject.Dataholder = type.ToString();
            newNode.Tag = VMSmObject;
            // Subscribers are told about a VM that starts out checked by calling the fire helper
            // directly, using the same path as a user check.
            if (exist)
            {
                Fire_TreeList_AfterCheckNode(newNode);
            }
        }

        /// <summary>
        /// Adds a placeholder for a VM that is in the dataset but missing from the host
        /// enumeration. It is shown with image 8, and its Dataholder is HYPERV_VM_DELETED instead
        /// of a storage type. Unlike the other overload, it ignores checkedNodesList.
        /// </summary>
        public void AddVMNode( string sParentName, SmObject VMname)
        {
            TreeListNode node = FindNode(sParentName);
            if (node == null)
            {
                return;
            }

            TreeListNode newNode = null;

            //Issue: 322087 : Dataset -Modify - Dataset becomes non editable once a VM is deleted from the dataset.
            //While validating the dataset resource tree we were not showing the selected virtual machine as selected
            //because the VM does not exist on the host
            bool exist = SmProtectionGroupManager.DoesResourceExist(group, sParentName, VMname.Id);
            // A checked host forces the placeholder to be checked as well.
            if (node.Checked == true)
            {
                exist = true;
            }
            newNode = HostTreeList.AppendNode(new object[] { VMname.Name }, node);
            newNode.SelectImageIndex = 8;
            newNode.ImageIndex = 8;
            newNode.StateImageIndex = 0;
            newNode.CheckState = exist ? CheckState.Checked : CheckState.Unchecked;
            SmObject VMSmObject = new SmObject();
            VMSmObject.Name = VMname.Name;
            VMSmObject.Id = VMname.Id;
            VMSmObject.Type = ApplicationTypeConstants.HYPERV_VM;
            // This marker makes HostTreeList_BeforeCheckNode refuse to check the node.
            // IsVMsSelectionValid also compares it like any other storage type string.
            VMSmObject.Dataholder = ApplicationTypeConstants.HYPERV_VM_DELETED;
            newNode.Tag = VMSmObject;
            if (exist)
            {
                Fire_TreeList_AfterCheckNode(newNode);
            }
        }
        /// <summary>
        /// The display text read here is not used. The handler only forwards the node to
        /// TreeSelectionChangedEvent when someone has subscribed.
        /// </summary>
        void HostTreeList_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            TreeListColumn tlc = HostTreeList.Columns["HostName"];
            string value = e.Node.GetDisplayText(tlc);

            if (TreeSelectionChangedEvent != null)
            {
                TreeSelectionChangedEvent(e.Node);
            }
        }

        /// <summary>
        /// User check changes flow through Fire_TreeList_AfterCheckNode, the same helper AddVMNode
        /// uses for VMs that start out checked.
        /// </summary>
        void HostTreeList_AfterCheckNode(object sender, NodeEventArgs e)
        {
            Fire_TreeList_AfterCheckNode(e.Node);
        }

        /// <summary>
        /// Does nothing when nobody has subscribed to TreeAfterCheckNodeEvent. Only VM-level nodes
        /// produce an event; hosts and clusters are expanded instead.
        /// </summary>
        private void Fire_TreeList_AfterCheckNode(TreeListNode focusedNode)
        {
            if (TreeAfterCheckNodeEvent != null)
            {
                SmObject obj = null;
                if (focusedNode.Tag is SmObject)
                {
                    obj = (SmObject)focusedNode.Tag;
                }
                // The root is recognised by its name, "Hosts", not by its type. The progress node
                // shown while a host's VMs are enumerated has no tag and is not reported either.
                if (obj == null || obj.Name == "Hosts")
                {
                    return;
                }
                // Expanding a checked host triggers HostTreeList_BeforeExpand, which enumerates
                // its VMs; the per-host notification is raised from BeforeCheckNode instead.
                if (obj.Type == ApplicationTypeConstants.CLUSTER || obj.Type == ApplicationTypeConstants.HOST)
                {
                    focusedNode.Expanded = true;
                    return;
                }

                // VM nodes always sit under a host node here, so ParentNode is not null; the host
                // tag becomes null if it is not an SmHost.
                TreeAfterCheckNodeEvent(focusedNode.ParentNode.Tag != null ? focusedNode.ParentNode.Tag as SmHost : null,
                                          focusedNode.Tag != null ? focusedNode.Tag as SmObject : null,
                                          focusedNode.Checked);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Rebuilds the tree from scratch. It removes the designer sample nodes, creates the tagged
        /// "Hosts" root and queries the local server's registration service for hosts, asking it to
        /// report whether SnapManager core is configured on each.
        /// </summary>
        void Initialize()
        {
            try
            {
                HostTreeList.Nodes.Clear();
                rootNode = HostTreeList.AppendNode(new object[] { "Hosts" }, null);
                rootNode.SelectImageIndex = 4;
                rootNode.ImageIndex = 4;
                rootNode.StateImageIndex = 3;
                // HasChildren shows the expand button before any child exists; the same trick is
                // used for host nodes.
                rootNode.HasChildren = true;
                rootNode.Expanded = true;
                SmObject smObj = new SmObject();
                smObj.Name = "Hosts";
                smObj.Type = ApplicationTypeConstants.HOST_ROOT;
                rootNode.Tag = smObj;
                SnapManagerServer server = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                SmGetRegisteredHostsResponse response = new SmGetRegisteredHostsResponse();
                SmGetRegisteredHostsRequest request = new SmGetRegisteredHostsRequest();
                request.CheckSMCoreConfigured = true;
                response = HostRegistrationMgmtServiceClientFactory.CreateInstance(server).channel.GetRegisteredHosts(request);
                // Kept in full, including skipped hosts, so the empty-area hint can tell "no hosts
                // registered" apart from "hosts registered but none configured".
                m_Hosts = response.HostInfo.Hosts;
                // Hosts that are neither configured nor down are left out of the tree.
                foreach (SmHost h in response.HostInfo.Hosts)
                {
                    //Get all the hosts 
                    //Add hosts to the dataset only when they are have core configured
                    if (h.SMCoreConfigured)
                    {
                        AddHost(h);
                    }
                    else if (h.HostStatus == SmHostStatus.eHostDown) 
                    {
                        //Don't update the cache if the status is currently offline since the "SMCoreConfigured"
                        //would obviously be "false" for an offline host and using that to update the cache database
                        //will remove the host from the SnapManager MMC. 
                        AddHost(h);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region Public Interfaces

        /// <summary>
        /// Appends one host or cluster under the root, tagged with its SmHost. VMs are not loaded
        /// here; they arrive on first expand through HostTreeList_BeforeExpand. Failures are logged
        /// and shown in a dialog rather than thrown.
        /// </summary>
        public void AddHost(SmHost sHostName)
        {
            try
            {
                TreeListNode newNode = null;
                newNode = HostTreeList.AppendNode(new object[] { sHostName.Name }, rootNode);
                newNode.Tag = sHostName;

                // Example: a plain SmHost gets image 3 and an SmCluster gets image 4, the same
                // index as the root.
                int imgindex = 3;
                if (sHostName is SmCluster)
                {
                    imgindex = 4;
                }
                newNode.SelectImageIndex = imgindex;
                newNode.ImageIndex = imgindex;
                newNode.StateImageIndex = imgindex;
                // Gives the host an expand button so that expanding it can start the enumeration.
                newNode.HasChildren = true;
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("AddHost failed reason = " + ex.Message);
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), ex.Message);
            }
        }

        /// <summary>
        /// Appends one node named after the application type under the given node, tagged with an
        /// SmObject whose Name and Type are both that name. Errors are logged and shown in a
        /// dialog.
        /// </summary>
        public void AddApplications(TreeListNode node, SmAppType appType)
        {
            try
            {
                LogUtility.WriteLog("AddApplications called");

                TreeListNode newNode = null;
                newNode = HostTreeList.AppendNode(new object[] { appType.Name }, node);

                SmObject smObj = new SmObject();
                smObj.Name = appType.Name;
                smObj.Type = appType.Name;
                newNode.Tag = smObj;
                newNode.SelectImageIndex = 3;
                newNode.ImageIndex = 3;
                newNode.HasChildren = true;

                foreach (SmAppObjectType objectType in appType.AppObjectTypes)
                {
                    smObj = new SmObject();
                    smObj.Name = appType.Name;
                    smObj.Type = appType.Name;
                    newNode.Tag = smObj;
                    newNode.SelectImageIndex = 3;
                    newNode.ImageIndex = 3;
                    newNode.HasChildren = true;
                }

                LogUtility.WriteLog("AddApplications called done");
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("AddApplications failed reason = " + ex.Message);
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Keeps the single column just inside the control; for example, a width of 474 gives a
        /// column of 464 px.
        /// </summary>
        void HostTreeList_Resize(object sender, EventArgs e)
        {
            HostName.Width = this.Width - 10;
        }

        /// <summary>
        /// Runs when any node expands. It skips the root and, for a host or cluster, starts an
        /// asynchronous VM enumeration whose progress and results return through
        /// SetOperationStatus.
        /// </summary>
        private void HostTreeList_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            Cursor defaultcursor = Cursor.Current;
            try
            {
                TreeListColumn tlc = HostTreeList.Columns["HostName"];
                string value = e.Node.GetDisplayText(tlc);
                // The root is recognised by its display text here, not by its tag type.
                if (value == "Hosts")
                {
                    return;
                }
                if (e.Node.Tag != null)
                {
                    // Children are cleared for any tagged node before its type is checked, so
                    // every expand starts from an empty child list.
                    e.Node.Nodes.Clear();
                    // A tag that is not an SmObject throws here, and the catch below reports it.
                    SmObject smObj = (SmObject)e.Node.Tag;
                    if (smObj.Type == ApplicationTypeConstants.HOST || smObj.Type == ApplicationTypeConstants.CLUSTER)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        string sHostName = TreeListNodeHelper.NodeText(this.HostTreeList, e.Node, "HostName");

                        ResourceEnumOperation op = new ResourceEnumOperation(smObj as SmHost);
                        op.IsHostResourceEnum = true;
                        // Passing this control as the delegator's target is what routes status
                        // updates back to SetOperationStatus.
                        ResourceEnumDelegator delegator = new ResourceEnumDelegator(this, op);
                        delegator.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("HostTreeList_BeforeExpand thrown an exception = " + ex.Message);
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), ex.Message);
            }
            finally
            {
                LogUtility.WriteLog("HostTreeList_BeforeExpand finished");
                // The wait cursor covers only the synchronous start of the enumeration, not its
                // completion.
                Cursor.Current = defaultcursor;
            }
        }

        #region INonQueueOperation Members

        /// <summary>
        /// Used only to re-enter SetOperationStatus on the UI thread.
        /// </summary>
        public delegate void SetOperationStatusDelegate(SMOperation operation);
        /// <summary>
        /// Update the operation status
        /// </summary>
        public void SetOperationStatus(SMOperation op)
        {
            // Enumeration status can arrive on a worker thread. Invoke re-runs this method on the
            // UI thread and blocks until it has finished.
            if (this.InvokeRequired)
            {
                SetOperationStatusDelegate method = new SetOperationStatusDelegate(SetOperationStatus);
                object[] args = new object[] { op };
                if (method != null && args != null)
                {
                    Invoke(method, args);
                    return;
                }
            }

            // Example: a filter of "nas" gives NAS; null, empty or anything other than NAS or SAN
            // gives Mixed, which admits every VM.
            ResourceStorageType storageType = ResourceStorageType.Mixed;
            if (string.Compare(this.vmFilterStorageType, "NAS", true) == 0)
            {
                storageType = ResourceStorageType.NAS;
            }
            else if (string.Compare(this.vmFilterStorageType, "SAN", true) == 0)
            {
                storageType = ResourceStorageType.SAN;
            }

            if (op is ResourceEnumOperation )
            {
                ResourceEnumOperation enumOp = (ResourceEnumOperation)op;
                // On completion, the progress node is removed first, which also removes any stale
                // children. The missing dataset VMs are merged into the results before the whole
                // list is added back.
                if (op.OperationStatus == SMOperationStatus.OperationDone)
                {
                    RemoveProgressNode(enumOp);
                    UpdateDeletedVMListFromDataset(enumOp.SMchildobjects, op.MachineName);
                    // This is checked after the merge because the merge itself returns early on
                    // null.
                    if (enumOp.SMchildobjects == null)
                    {
                        return;
                    }
                    foreach (SmObject childnode in enumOp.SMchildobjects)
                    {
                        SmHyperVVM hypervvm = null;
                        if (childnode is SmHyperVVM)
                        {
                            hypervvm = childnode as SmHyperVVM;

                            // The storage filter applies only to enumerated SmHyperVVM objects;
                            // other entries, such as the merged dataset VMs, are always added as
                            // placeholders.
                            if (storageType == ResourceStorageType.Mixed ||
                                storageType == hypervvm.vminfoDetail.StorageType)
                            {
                                AddVMNode(op.MachineName, hypervvm.vminfoDetail);
                            }
                        }
                        else
                        {
                            AddVMNode(op.MachineName, childnode);
                        }
                    }

                }
                else if (op.OperationStatus == SMOperationStatus.OperationStarted)
                {
                    // A started enumeration replaces the host's children with a single spinner
                    // node.
                    AddProgressNode(enumOp);
                }
                else if (op.OperationStatus == SMOperationStatus.OperationFailed)
                {
                    // On failure, the host is left with no child nodes at all.
                    RemoveProgressNode(enumOp);
                }
            }
        }

        /// <summary>
        /// Adds the VMs that are in the dataset but no longer exist on the host
        /// to the enumerated host objects so they still appear in the tree
        /// </summary>
        /// <param name="objectsInhost"></param>
        private void UpdateDeletedVMListFromDataset(List<SmObject> objectsInhost, string hostName)
        {
            // Edits the operation's result list in place. Each VM that the dataset lists under a
            // host with this name (compared case-insensitively) and that DoesVMResourceExist does
            // not find in the list is appended, so the caller adds it as a placeholder.
            if (objectsInhost == null)
            {
                return;
            }
            bool exist = false;
            // Throws if group has not been set through Initialize(group, mode).
            foreach (SmObject host in this.group.Children)
            {
                if (string.Compare(host.Name, hostName, true) == 0)
                {
                    foreach (SmObject vm in host.Children)
                    {
                        exist = SmResourceManager.DoesVMResourceExist(objectsInhost, vm);
                        if (!exist)
                        {
                            LogManager.Log(string.Format("UpdateDeletedVMListFromDataset found that resource = {0} id = {1} does not exist in the host enumeration but present in the dataset, this could be because vm is deleted now from the system, so adding a dummy entry", vm.Name, vm.Id));
                            objectsInhost.Add(vm);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add progress node for a given op type for a give host
        /// </summary>
        /// <param name="op"></param>
        public void AddProgressNode(SMOperation op)
        {
            // Throws InvalidCastException for any operation that is not a ResourceEnumOperation.
            // It returns quietly when the host node is not found.
            ResourceEnumOperation enumop = (ResourceEnumOperation)op;
            TreeListNode searchNode = FindNode(enumop.MachineName);
            if (searchNode == null)
            {
                return;
            }

            searchNode.Nodes.Clear();                       //Clear all nodes if the VMs are getting enumerated again
            // The progress node has empty text and no tag, so Fire_TreeList_AfterCheckNode and
            // BeforeCheckNode both ignore it.
            searchNode = HostTreeList.AppendNode(new object[] { "" }, searchNode);
            searchNode.SelectImageIndex = 5;
            searchNode.ImageIndex = 5;
        }

        /// <summary>
        /// Remove the progress node for a given op type for a give host
        /// </summary>
        /// <param name="op"></param>
        public void RemoveProgressNode(SMOperation op)
        {
            // Clearing all children removes the progress node along with any VM nodes;
            // SetOperationStatus adds the VMs back after this on success.
            ResourceEnumOperation enumop = (ResourceEnumOperation)op;
            TreeListNode searchNode = FindNode(enumop.MachineName);
            if (searchNode == null)
            {
                return;
            }
            searchNode.Nodes.Clear();
        }

        /// <summary>
        /// Vets every check change before it takes effect. Setting e.CanCheck to false cancels the
        /// change, and any exception in this handler also cancels it after being logged.
        /// </summary>
        private void HostTreeList_BeforeCheckNode(object sender, CheckNodeEventArgs e)
        {
            TreeListNode node = e.Node;
            //Issue with Splitting RDM LUNs across datasets, fixed with this change
            //Issue 322087 : VM is not selected in the dataset, and user is not able to modify an existing dataset
            //because of the virtual machines deleted from the host
            try
            {
                if (node.Tag is ISmObject)
                {
                    ISmObject smobjecur = (ISmObject)node.Tag;
                    //Disable parent node check in the treeview tree
                    if (smobjecur.Type == ApplicationTypeConstants.HOST_ROOT)
                    {
                        // The root can never be checked; the custom checkbox painting also draws
                        // it disabled.
                        e.CanCheck = false;
                        return;
                    }
                    //For any VMs already selected in any dataset point out a message to the user that selected VMs canot be added to the dataset
                    if (smobjecur.Type == ApplicationTypeConstants.CLUSTER || smobjecur.Type == ApplicationTypeConstants.HOST || smobjecur.Type == ApplicationTypeConstants.HYPERV_VM)
                    {
                        SmObject selectedObj = node.Tag as SmObject;
                        string message = string.Empty;
                        //For the child nodes in the tree view if there is any node with a tag of type SMObject and Dataholder equal to "ApplicationTypeConstants.HYPERV_VM_DELETED"
                        //point out a message stating that the host/vm selected does not exist on the host and cannot be selected.
                        if (smobjecur.Type == ApplicationTypeConstants.HYPERV_VM)
                        {
                            object storageType = selectedObj.Dataholder;
                            if (storageType != null && storageType is string)
                            {
                                string type = storageType as string;
                                if (string.Compare(type, ApplicationTypeConstants.HYPERV_VM_DELETED, true) == 0)
                                {
                                    // Only checking a placeholder is refused; it can still be
                                    // unchecked, so the VM can be removed from the dataset.
                                    if (e.State == CheckState.Checked)
                                    {
                                        e.CanCheck = false;
                                        TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), "The selected virtual machine cannot be added to the dataset because it does not exist currently on the host");
                                        return;
                                    }
                                }
                            }
                            TreeListNode hostNode = node.ParentNode;
                            if (hostNode == null)
                                throw new Exception("For node hyper-V parent is invalid");
                            if (hostNode.Tag is SmObject)
                            {
                                SmObject smhost = null;
                                smhost = (SmObject)hostNode.Tag;
                                // From here on, selectedObj is the VM's host, so the remote
                                // dataset lookup below queries the host and not the VM.
                                selectedObj = smhost;
                            }
                            else
                            {
                                throw new Exception("For node hyper-V parent node tag is invalid");
                            }
                        }
                        
                        // A selection whose name equals the local machine name, compared
                        // case-insensitively, skips the remote lookup.
                        if (string.Compare(selectedObj.Name,System.Environment.MachineName,true) != 0)
                        { 
                            // Both a true result and a non-empty message are needed to block the
                            // check. A lookup that throws returns false and never blocks.
                            bool isObjIDExist = DoesDatasetExist(this.group, selectedObj, out message);
                            if (isObjIDExist && !string.IsNullOrEmpty(message))
                            {
                                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), message);
                                e.CanCheck = false;
                                return;
                            }
                        }

                        Cursor.Current = Cursors.WaitCursor;
                        if (smobjecur.Type == ApplicationTypeConstants.CLUSTER || smobjecur.Type == ApplicationTypeConstants.HOST)
                        {
                            if (TreeAfterCheckNodeEvent != null)
                            {
                                List<SmObject> selectedObjs = new List<SmObject>();
                                // The new state is applied to every child, and the host-level
                                // event is then raised once with all their tags.
                                bool checkNode = e.State == CheckState.Checked ? true : false;
                                foreach (TreeListNode child in e.Node.Nodes)
                                {
                                    child.Checked = checkNode;
                                    if (child.Tag is SmObject)
                                    {
                                        selectedObjs.Add((SmObject)child.Tag);
                                    }
                                }
                                TreeAfterCheckHostNodeEvent(e.Node.Tag != null ? e.Node.Tag as SmHost : null,
                                                         selectedObjs,
                                                         checkNode);
                            }
                        }
                        else
                        {
                            // For a VM node, any child nodes are set to the same state and
                            // reported one by one.
                            foreach (TreeListNode child in e.Node.Nodes)
                            {
                                child.Checked = e.State == CheckState.Checked ? true : false;
                                Fire_TreeList_AfterCheckNode(child);
                            }
                        }
                        Cursor.Current = Cursors.Default;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(string.Format("HostTreeList_BeforeCheckNode thrown an exception reason = {0}", ex.Message));
                e.CanCheck = false;
            }
        }

        /// <summary>
        /// Determines whether  dataset already exists.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <param name="host">The host.</param>
        /// <returns>
        /// 	<c>true</c> if the dataset exists on the host with another id or a new dataset is created; otherwise, <c>false</c>.
        /// </returns>
        public static bool DoesDatasetExist(SmMgmtGroup dataSet, SmObject host)
        {
            // Queries the protection group with the dataset's name on one host; both the request's
            // Id and its Name are set to that name. For a new dataset (empty Id), any successful
            // call returns true without reading the response. For an existing dataset, it returns
            // true only when the host reports a different Id, compared case-insensitively. Any
            // exception is logged and gives false.
            bool retValue = false;
            LogUtility.WriteLog(string.Format("DoesDatasetExist called with dataset name = {0} host = {1}", dataSet.Name, host.Name));
            try
            {
                SmGetProtectionGroupInfoRequest request = new SmGetProtectionGroupInfoRequest();
                request.ProtectionGroupId = dataSet.Name;
                request.ProtectionGroupName = dataSet.Name;
                SnapManagerServer server = new SnapManagerServer(host.Name,PortHelper.GetPortHelper().GetPort(host.Name));
                SmGetProtectionGroupInfoResponse response = ProtectionGroupManagementClientFactory.CreateInstance(server).channel.GetProtectionGroupInfo(request);

                if (string.IsNullOrEmpty(dataSet.Id))
                {
                    //this is to create the node
                    retValue = true; //true to create the node
                }
                else //this is retrieve to modify the node
                {
                    retValue = dataSet.Id.ToLower() == response.ProtectionGroupInfo.Id.ToLower() ? false : true; //check with wizard
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(string.Format("DoesDatasetExist thrown an exception reason = {0}", ex.Message));
            }
            return retValue;
        }

        /// <summary>
        /// Determines whether the dataset already exists on the selected host or cluster members.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <param name="hostName">The selected host or cluster.</param>
        /// <param name="message">The message listing the hosts on which the dataset exists.</param>
        /// <returns><c>true</c> if the dataset exists on any of the hosts; otherwise, <c>false</c>.</returns>
        public static bool DoesDatasetExist(SmMgmtGroup dataSet, SmObject hostName, out string message)
        {
            // Returns false with an empty message when hostName is null. For a cluster, each
            // member name is checked as its own host, and an empty member list gives false. The
            // message names every host that reported the dataset.
            message = string.Empty;
            if (hostName == null)
            {
                return false;
            }

            LogUtility.WriteLog(string.Format("DoesDatasetExist called for dataset name = {0} and selectedObj = {1}", dataSet.Name, hostName.Name));
            bool retValue = false;
            List<string> hosts = new List<string>();
            try
            {
                bool isObjExist;
                if (hostName is SmCluster)
                {
                    LogUtility.WriteLog(string.Format("DoesDatasetExist host is SmCluster"));
                    SmCluster cluster = hostName as SmCluster;
                    if (cluster != null && cluster.Members.Count > 0)
                    {
                        foreach (string host in cluster.Members)
                        {
                            SmHost smHost = new SmHost();
                            smHost.Name = host;

                            isObjExist = DoesDatasetExist(dataSet, smHost);
                            if (isObjExist)
                            {
                                hosts.Add(string.Format("{0}", host));
                            }
                            // A true result from any single member makes the whole result true.
                            retValue |= isObjExist;
                        }
                    }
                }
                else
                {
                    isObjExist = DoesDatasetExist(dataSet, hostName);
                    if (isObjExist)
                    {
                        hosts.Add(string.Format("{0}", hostName.Name));
                    }
                    retValue |= isObjExist;
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(string.Format("DoesDatasetExist caught an exception = {0}", ex.Message));
                // On an exception, the result becomes false, but hosts found before the failure
                // are still listed in the message below.
                retValue = false;
            }
            finally
            {
                LogUtility.WriteLog(string.Format("DoesDatasetExist returned value  = {0}", retValue.ToString()));
            }

            if (hosts.Count > 0)
            {
                string str = string.Empty;
                foreach (string host in hosts)
                {
                    // Example: hosts "a" and "b" build "a,b,", which is trimmed to "a,b" and used
                    // in the plural wording.
                    str += string.Format("{0},", host);
                }
                str = str.TrimEnd(',');
                if (hosts.Count == 1)
                {
                    message = string.Format("The selected dataset '{0}' already exist in the host {1}.\n", dataSet.Name, str);
                }
                else
                {
                    message = string.Format("The selected dataset '{0}' already exist in the following hosts {1}.\n", dataSet.Name, str);
                }
            }
            return retValue;
        }

        /// <summary>
        /// Check the items based on the storage type
        /// </summary>
        /// <param name="filterStorageType"></param>
        public delegate void FilterVMsByStorageTypeDelegate(string filterStorage);
        /// <summary>
        /// Changes the storage filter and rebuilds the VM lists of host nodes that are expanded or
        /// have no child nodes. The checks that were in place are kept in checkedNodesList so
        /// AddVMNode can restore them after re-enumeration.
        /// </summary>
        public void FilterVMsByStorageType(string filterStorageType)
        {
            if (this.InvokeRequired)
            {
                FilterVMsByStorageTypeDelegate invokeMethod = FilterVMsByStorageType;
                object[] args = new object[] { filterStorageType };
                if (invokeMethod != null && args != null)
                {
                    Invoke(invokeMethod, args);
                    return;
                }
            }

            this.vmFilterStorageType = filterStorageType;
            // A new list is created on every call, so only checks made since the last filter
            // change are carried over.
            checkedNodesList = new List<SmObject>();
            foreach (TreeListNode node in this.HostTreeList.Nodes[0].Nodes)
            {
                // True when the host currently has no child nodes, for example one that has never
                // been expanded.
                bool bHasChildren = node.Nodes.Count == 0;
                if (node.Expanded || node.Nodes.Count == 0)
                {
                    node.HasChildren = true;

                    //Update new children
                    List<SmObject> childObjectList = new List<SmObject>();
                    foreach (TreeListNode child in node.Nodes)
                    {
                        //Collect the child objects for the Virtual Machines prevent them from getting deleted
                        if (TreeAfterCheckNodeEvent != null && child.Tag is SmObject)
                        {
                            childObjectList.Add((SmObject)child.Tag);
                        }
                        if (child.Checked && child.Tag is SmObject)
                        {
                            checkedNodesList.Add((SmObject)child.Tag);
                        }
                    }
                    // Subscribers are told that every current child is unchecked, so they can drop
                    // those VMs before the new enumeration adds VMs back.
                    TreeAfterCheckHostNodeEvent(node.Tag as SmHost,
                                                         childObjectList,
                                                         false);

                    // Expanding the host again runs HostTreeList_BeforeExpand, which clears its
                    // children and starts a fresh enumeration using the new filter.
                    node.Expanded = false;
                    node.Expanded = true;
                    // A host that had no child nodes is collapsed again; its enumeration has
                    // already been started by the expand above.
                    if (bHasChildren)
                    {
                        node.Expanded = false;
                    }
                }
            }
        }

        /// <summary>
        /// Since CIFS and LUN-backed VMs cannot be added to the same dataset
        /// we need to check that the user selects either one (LUN or CIFS-backed)
        /// VM as the source for the dataset
        /// </summary>
        /// <returns></returns>
        public bool IsVMsSelectionValid()
        {
            // Walks the checked VM nodes under every host and compares their Dataholder strings
            // case-insensitively. It returns true when none are checked or all match. Example:
            // SAN, SAN, NAS returns false at the third VM.
            string storageType = ResourceStorageType.Unknown.ToString();
            foreach (TreeListNode node in this.HostTreeList.Nodes[0].Nodes)
            {
                foreach (TreeListNode child in node.Nodes)
                {
                    if (child.Checked)
                    {

                        if (child.Tag is SmObject)
                        {
                            SmObject smObj = child.Tag as SmObject;
                            object smObjContext = smObj.Dataholder;
                            if (smObjContext != null && smObjContext is string)
                            {
                                string sTemp = (string)smObjContext;

                                // The first ticked VM sets the expected type, and the ticked VMs
                                // of every host are compared with it.
                                if (storageType == ResourceStorageType.Unknown.ToString())
                                {
                                    // If the first value is itself the text of Unknown, the
                                    // expected type stays Unknown and the next checked VM sets it
                                    // instead.
                                    storageType = sTemp;
                                    continue;
                                }
                                if (string.Compare(storageType, sTemp, true) != 0)
                                {
                                    // A single mismatch makes the whole selection invalid.
                                    return false;
                                }
                            }
                        }
                    }
                }

            }

            return true;
        }

        #endregion

        /// <summary>
        /// Callback messages are ignored; this control reacts only to SetOperationStatus.
        /// </summary>
        public void CallbackMessage(SMOperation operation, string sMachineName, string sMessage)
        {
        }

        /// <summary>
        /// Event messages are likewise ignored.
        /// </summary>
        public void CallbackMessage(SMOperation operation, SmEventMessage eventMessage)
        {
        }

        /// <summary>
        /// Disposes the designer container, which owns both image lists, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer-built layout, including sample host and VM nodes; the constructor's call to
        /// Initialize() replaces those samples with the registered hosts.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HostResourceSelectionCtrl));
            this.StateImageList = new System.Windows.Forms.ImageList(this.components);
            this.SMHVImageList = new System.Windows.Forms.ImageList(this.components);
            this.HostTreeList = new DevExpress.XtraTreeList.TreeList();
            this.HostName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.HostTreeList)).BeginInit();
            this.SuspendLayout();
            // 
            // StateImageList
            // 
            this.StateImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("StateImageList.ImageStream")));
            this.StateImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.StateImageList.Images.SetKeyName(0, "radio1.jpg");
            this.StateImageList.Images.SetKeyName(1, "radio2.jpg");
            // 
            // HostTreeList
            // 
            this.HostTreeList.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            this.HostTreeList.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.HostTreeList.Appearance.EvenRow.BorderColor = System.Drawing.Color.White;
            this.HostTreeList.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.HostTreeList.Appearance.EvenRow.Options.UseBackColor = true;
            this.HostTreeList.Appearance.EvenRow.Options.UseBorderColor = true;
            this.HostTreeList.Appearance.EvenRow.Options.UseForeColor = true;
            this.HostTreeList.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(230)))), ((int)(((byte)(232)))));
            this.HostTreeList.Appearance.OddRow.Options.UseBackColor = true;
            this.HostTreeList.BestFitVisibleOnly = true;
            this.HostTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.HostName});
            this.HostTreeList.CustomizationFormBounds = new System.Drawing.Rectangle(816, 510, 208, 168);
            this.HostTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HostTreeList.Location = new System.Drawing.Point(0, 0);
            this.HostTreeList.Name = "HostTreeList";
            this.HostTreeList.BeginUnboundLoad();
            this.HostTreeList.AppendNode(new object[] {
            "Hosts"}, -1, 4, 4, 1);
            this.HostTreeList.AppendNode(new object[] {
            "host1.example"}, 0, 3, 3, 1);
            this.HostTreeList.AppendNode(new object[] {
            "Virtual machine 1"}, 1, 2, 2, 1);
            this.HostTreeList.AppendNode(new object[] {
            "Virtual machine 2"}, 1, 2, 2, 1);
            this.HostTreeList.AppendNode(new object[] {
            "Virtual machine 3"}, 1, 2, 2, 1);
            this.HostTreeList.AppendNode(new object[] {
            "host2.example"}, 0, 3, 3, 1);
            this.HostTreeList.AppendNode(new object[] {
            "VM1"}, 5, 2, 2, 1);
            this.HostTreeList.AppendNode(new object[] {
            "VM2"}, 5, 2, 2, 1);
            this.HostTreeList.AppendNode(new object[] {
            "VM3"}, 5, 2, 2, 1);
            this.HostTreeList.AppendNode(new object[] {
            "host3.example"}, 0, 3, 3, 0);
            this.HostTreeList.AppendNode(new object[] {
            "VM14"}, 9, 2, 2, 1);
            this.HostTreeList.AppendNode(new object[] {
            "VM15"}, 9, 2, 2, 1);
            this.HostTreeList.AppendNode(new object[] {
            "VM16"}, 9, 2, 2, 1);
            this.HostTreeList.AppendNode(new object[] {
            "VM17"}, 9, 2, 2, 1);
            this.HostTreeList.AppendNode(new object[] {
            "host4.example"}, 0, 3, 3, 0);
            this.HostTreeList.AppendNode(new object[] {
            "Virtual Machine 21"}, 14, 2, 2, 0);
            this.HostTreeList.AppendNode(new object[] {
            "Virtual Machine 22"}, 14, 2, 2, 0);
            this.HostTreeList.AppendNode(new object[] {
            "Virtual Machine 23"}, 14, 2, 2, 1);
            this.HostTreeList.AppendNode(new object[] {
            "Virtual Machine 24"}, 14, 2, 2, 0);
            this.HostTreeList.EndUnboundLoad();
            this.HostTreeList.OptionsBehavior.Editable = false;
            this.HostTreeList.OptionsView.AutoWidth = false;
            this.HostTreeList.OptionsView.EnableAppearanceEvenRow = true;
            this.HostTreeList.OptionsView.EnableAppearanceOddRow = true;
            this.HostTreeList.OptionsView.ShowIndicator = false;
            this.HostTreeList.SelectImageList = this.SMHVImageList;
            this.HostTreeList.Size = new System.Drawing.Size(474, 194);
            this.HostTreeList.TabIndex = 2;
            this.HostTreeList.BeforeCheckNode += new DevExpress.XtraTreeList.CheckNodeEventHandler(this.HostTreeList_BeforeCheckNode);
            this.HostTreeList.Resize += new System.EventHandler(this.HostTreeList_Resize);
            this.HostTreeList.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.HostTreeList_BeforeExpand);
            this.HostTreeList.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.HostTreeList_AfterCheckNode);
            // 
            // HostName
            // 
            this.HostName.Caption = "Host Name";
            this.HostName.FieldName = "HostName";
            this.HostName.MinWidth = 66;
            this.HostName.Name = "HostName";
            this.HostName.Visible = true;
            this.HostName.VisibleIndex = 0;
            this.HostName.Width = 704;
            // 
            // HostResourceSelectionCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.HostTreeList);
            this.LookAndFeel.SkinName = "iMaginary";
            this.Name = "HostResourceSelectionCtrl";
            this.Size = new System.Drawing.Size(474, 194);
            ((System.ComponentModel.ISupportInitialize)(this.HostTreeList)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
