/*
 * Shows a two-root tree of virtual machines. One root holds the protected machines gathered from
 * the local SnapManager server's protection groups, and an optional second root holds unprotected
 * resources. RefreshControl refetches the list, clears the tree, rebuilds it with Render, and then
 * reports a selection. UpdateControlData refetches and diffs the result against the protected
 * root's current children, so surviving nodes and their focus are kept. SetOperationStatus takes
 * operation updates from any thread, moves them onto the UI thread, fills the children of the
 * top-level node whose text matches the operation's group name, and updates that node's icon. The
 * protectedVMList dictionary is shared state: UpdateVMList writes it, and Render and
 * UpdateTreeData read it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using GaldaLor.SnapManager;
using System.Threading;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;
using System.Linq;
using SnapMgrCoreResource;


namespace SnapMgrCoreClient
{
    /// <summary>
    /// User control around GroupTreeList that raises selection, expand and mouse events for a host
    /// view and accepts operation callbacks through INonQueueOperation.
    /// </summary>
    public class RecoveryViewCtrl : XtraUserControl, INonQueueOperation
    {
        /// <summary>
        /// The designer builds the tree with sample nodes, and this constructor replaces them with
        /// live data. Because the constructor ends in RefreshControl, creating the control already
        /// queries the local server.
        /// </summary>
        public RecoveryViewCtrl()
        {
            InitializeComponent();
            // AddStrip splits the bitmap into images of the list's ImageSize, which is 16x16 here;
            // a 160-pixel-wide strip would give 10 images.
            Bitmap bitmap = SnapMgrResourceAccessor.GetBitmap("SnapInImageList");
            SMHVImageList.Images.AddStrip( (Image) bitmap );
            // Removes the sample nodes added in InitializeComponent.
            GroupTreeList.Nodes.Clear();
            images = new DevExpress.Utils.ImageCollection();
            // Registers the filled list with ApplicationImageList, which ApplyNodeImage later
            // queries through GetNodeImage.
            ApplicationImageList.SetApplicationImagesList(SMHVImageList);
            GroupTreeList.OptionsSelection.EnableAppearanceFocusedRow = true;
            GroupTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            GroupTreeList.OptionsBehavior.Editable = false;
            GroupTreeList.OptionsView.ShowHorzLines = true;
            GroupTreeList.OptionsView.ShowVertLines = true;
            // Overrides the designer's ShowCheckBoxes = true.
            GroupTreeList.OptionsView.ShowCheckBoxes = false;
            images.AddImage(SnapMgrResourceAccessor.GetImage("acknowledge"));
            images.AddImage(SnapMgrResourceAccessor.GetImage("stop"));

            // These handlers are wired here, while MouseDown, FocusedNodeChanged and
            // ShowTreeListMenu are wired in InitializeComponent.
            GroupTreeList.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(GroupTreeList_NodeCellStyle);
            GroupTreeList.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(GroupTreeList_BeforeExpand);
            GroupTreeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(GroupTreeList_CustomDrawNodeCell);
            GroupTreeList.CustomDrawEmptyArea += new DevExpress.XtraTreeList.CustomDrawEmptyAreaEventHandler(GroupTreeList_CustomDrawEmptyArea);
            GroupTreeList.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(GroupTreeList_BeforeFocusNode);
            GroupTreeList.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(GroupTreeList_AfterFocusNode);
            GroupTreeList.MouseUp += new MouseEventHandler(GroupTreeList_MouseUp);
            GroupTreeList.AfterCollapse += new DevExpress.XtraTreeList.NodeEventHandler(GroupTreeList_AfterCollapsed);

            
            // Runs before RefreshControl appends any nodes, so it acts only on what the tree holds
            // at this point, which after Clear is nothing.
            GroupTreeList.ExpandAll();
            RefreshControl();
        }

        /// <summary>
        /// Forwards the tree's MouseUp to TreeMouseUp subscribers, passing the tree itself as
        /// sender.
        /// </summary>
        private void GroupTreeList_MouseUp(object sender, MouseEventArgs e)
        {
            if (TreeMouseUp != null)
            {
                TreeMouseUp(sender, e);
            }
        }

        /// <summary>
        /// Every focus change is reported as a selection change carrying the newly focused node.
        /// </summary>
        private void GroupTreeList_AfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            if (this.TreeSelectionChangedEvent != null)
            {
                this.TreeSelectionChangedEvent(e.Node);
            }
        }

        #region Traverse The node in backup management view tree list
        public void ResizeControl()
        {
        }
        #endregion

        #region Public functions
        /// <summary>
        /// Returns the focused node, or null when nothing has focus; the setter only moves focus
        /// and does not select the node the way SelectNode does.
        /// </summary>
        public DevExpress.XtraTreeList.Nodes.TreeListNode SelectedNode
        {
            // The selected tree view node is returned
            get
            {
                if (GroupTreeList.FocusedNode != null)
                    return GroupTreeList.FocusedNode;

                else
                    return null;

            }

            set
            {
                GroupTreeList.FocusedNode = value;
            }
        }
        #endregion Public functions

        #region Public Properties
        /// <summary>
        /// Returns the helper-formatted text of the focused node; a null node is passed through to
        /// TextNode unchanged.
        /// </summary>
        public string SelectedNodeText
        {
            get
            {
                TreeListNode curNode = SelectedNode;
                return TextNode(curNode);
            }
        }
        #endregion Public Properties

        /// <summary>
        /// Raises the event only when there are subscribers. With no focused node it falls back to
        /// the first top-level node, so right after Render it reports the protected root. On an
        /// empty tree it raises nothing.
        /// </summary>
        public void Fire_TreeSelectionChangedEvent()
        {
            if (TreeSelectionChangedEvent != null)
            {
                //Fire an event to change the root node information 
                TreeListNode selectedNode = GroupTreeList.FocusedNode;
                if ((selectedNode == null) && (GroupTreeList.Nodes.Count > 0))
                {
                    selectedNode = GroupTreeList.Nodes[0];
                }

                if (selectedNode != null)
                {
                    TreeSelectionChangedEvent(selectedNode);
                }
            }
        }

        public event TreeSelectionChanged TreeSelectionChangedEvent;

        public event TreeMouseDown TreeMouseDownEvent;
        public event TreeBeforeExpand TreeBeforeExpandEvent;

        /// <summary>
        /// Refreshes without clearing the tree: it refetches, then adds and removes only the nodes
        /// that differ, which keeps existing nodes and focus in place.
        /// </summary>
        public void UpdateControlData()
        {
            UpdateVMList();
            UpdateTreeData();
        }
        /// <summary>
        /// The order matters: the list is fetched before Render reads it, and the event fires after
        /// Render so subscribers see the new nodes.
        /// </summary>
        public void RefreshControl()
        {
            UpdateVMList();
            Render();
            Fire_TreeSelectionChangedEvent();
        }
        /// <summary>
        /// On failure the command result is logged and protectedVMList keeps its previous contents.
        /// The tree then shows the last good list, or nothing on the very first call.
        /// </summary>
        private void UpdateVMList()
        {
            try
            {
                // Connects to the local server on the port that PortHelper reports for LOCALHOST.
                SnapManagerServer client = new SnapManagerServer(PortConstants.LOCALHOST,
                                                PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                SMProtectionGroupEnumCommand smEnum = new SMProtectionGroupEnumCommand(client);//For HyperV
                bool operationStatus = smEnum.Execute();
                if (operationStatus == true)
                {
                    // Replaces the whole dictionary; it is never merged with the old one.
                    protectedVMList = GetVMListFromGroups(smEnum.ProtectionGroups);
                }
                else
                {
                    LogUtility.WriteLog("An error occured in UpdateVMList");
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("An error occured in UpdateVMList. Error " + ex.Message);
            }

        }

        /// <summary>
        /// Paints the focused row light gray while the tree lacks input focus, so the selection
        /// stays visible when focus moves to another control.
        /// </summary>
        private void GroupTreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (!GroupTreeList.Focused && GroupTreeList.FocusedNode == e.Node)
            {
                e.Appearance.BackColor = System.Drawing.Color.LightGray;
            }
        }

        /// <summary>
        /// Passes the node that is about to expand to TreeBeforeExpandEvent subscribers.
        /// </summary>
        private void GroupTreeList_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            if (TreeBeforeExpandEvent != null)
            {
                TreeBeforeExpandEvent(e.Node);
            }
        }

        /// <summary>
        /// A collapse is reported as a selection change carrying the collapsed node.
        /// </summary>
        private void GroupTreeList_AfterCollapsed(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            if (this.TreeSelectionChangedEvent != null)
            {
                this.TreeSelectionChangedEvent(e.Node);
            }
        }

        /// <summary>
        /// Makes group nodes bold when they have children. Render sets HasChildren on both roots,
        /// so both are bold even before the unprotected root gets any children.
        /// </summary>
        private void GroupTreeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            if (e.Node.Tag is SmObject)
            {
                SmObject so = (SmObject)e.Node.Tag;
                if (so == null)
                    return;
                // The type is compared case-insensitively.
                if (String.Compare(so.Type, ApplicationTypeConstants.PROTECTION_GROUP, true) == 0)
                {
                    if (e.Node.HasChildren)
                    {
                        e.Appearance.Font = new
                            Font(e.Appearance.Font, FontStyle.Bold);
                    }
                }
            }
        }

        private void Render(string xmlfileName)
        {

        }
        /// <summary>
        /// Rebuilds from scratch. Each child gets its Name and Host in the two columns, in the
        /// dictionary's enumeration order.
        /// </summary>
        private void Render()
        {

            GroupTreeList.Nodes.Clear();

            TreeListNode RootNode = null;

            //Create the first node with protected group name
            RootNode = GroupTreeList.AppendNode(new object[] { MessageConstants.IDS_PROTECTED_PROTECTION_GROUP, "" }, null);
            SmObject objProtectedGroup = new SmObject();
            objProtectedGroup.Type = ApplicationTypeConstants.PROTECTION_GROUP;
            objProtectedGroup.Name = MessageConstants.IDS_PROTECTED_PROTECTION_GROUP;
            RootNode.Tag = objProtectedGroup;
            // OperationDone keeps ApplyNodeImage off the busy branch, so the root gets the VM
            // image chosen by its name.
            ApplyNodeImage(RootNode, SMOperationStatus.OperationDone);
            RootNode.HasChildren = true;

            TreeListNode nodeVM;
            foreach (SmObject vmObj in protectedVMList.Values)
            {
                nodeVM = GroupTreeList.AppendNode(new object[] { vmObj.Name, vmObj.Host }, RootNode);
                nodeVM.Tag = vmObj;
                ApplyNodeImage(nodeVM, SMOperationStatus.OperationDone);
                // Leaf nodes get no expand button.
                nodeVM.HasChildren = false;
            }

            // When the flag is off, the tree has only the protected root.
            if (!m_bShowUnProtectedResources)
                return;

            //Create the second node with unprotected group name
            RootNode = GroupTreeList.AppendNode(new object[] { MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP, "" }, null);
            SmObject objUnprotectedGroup = new SmObject();
            objUnprotectedGroup.Type = ApplicationTypeConstants.PROTECTION_GROUP;
            objUnprotectedGroup.Name = MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP;
            RootNode.Tag = objUnprotectedGroup;
            // No children are added to this root here. UpdateTreeData fills it only while it is
            // expanded, and UpdateResourceData fills it when an enumeration for its name
            // completes.
            ApplyNodeImage(RootNode, SMOperationStatus.OperationNotStarted);
            RootNode.HasChildren = true;
            
        }

        /// <summary>
        /// Chooses image indices from the node's tag. For a group node, Started or Progress sets
        /// BUSY and returns before StateImageIndex is touched; any other status picks VM for the
        /// protected root, UNPROTECTEDRESOURCES for the unprotected root, or 9 for other names.
        /// Exchange groups get EXCHANGE. The status argument matters only for group nodes, and a
        /// tag that is not an SmObject leaves the node unchanged.
        /// </summary>
        private void ApplyNodeImage(TreeListNode node, SMOperationStatus status)
        {
            // 9 is the fallback image index, and the same value is used as the state image index
            // on every path that sets one.
            int protectedImageIndex = 9;
            int imageIndex = protectedImageIndex;

            if (node.Tag is SmObject)
            {
                SmObject so = (SmObject)node.Tag;
                // Only this type check ignores case; the Exchange and Hyper-V checks below use
                // exact string equality.
                if (String.Compare(so.Type, ApplicationTypeConstants.PROTECTION_GROUP, true) == 0)
                {
                    if (status == SMOperationStatus.OperationStarted ||
                            status == SMOperationStatus.OperationProgress)
                    {
                        node.SelectImageIndex = ApplicationControlImages.BUSY;
                        node.ImageIndex = ApplicationControlImages.BUSY;
                        return;
                    }

                    if (so.Name == MessageConstants.IDS_PROTECTED_PROTECTION_GROUP)
                    {
                        imageIndex = ApplicationControlImages.VM;
                    }
                    if (so.Name == MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP)
                    {
                        imageIndex = ApplicationControlImages.UNPROTECTEDRESOURCES;
                    }

                    node.SelectImageIndex = imageIndex;
                    node.ImageIndex = imageIndex;
                    node.StateImageIndex = protectedImageIndex;
                }
                else if (so.Type == ApplicationTypeConstants.EXCHANGE_STORAGE_GROUP)
                {
                    node.SelectImageIndex = ApplicationControlImages.EXCHANGE;
                    node.ImageIndex = ApplicationControlImages.EXCHANGE;
                    node.StateImageIndex = protectedImageIndex;
                }
                else if (so.Type == ApplicationTypeConstants.HYPERV_VM)
                {

                    // A string Dataholder other than the deleted marker matches no branch, so the
                    // node keeps whatever images it already had.
                    object o = so.Dataholder;
                    if ((o != null) && (o is string))
                    {
                        string sVal = o as string;

                        // The deleted marker is compared case-insensitively.
                        if (sVal.ToLower() == ApplicationTypeConstants.HYPERV_VM_DELETED.ToLower())
                        {
                            node.SelectImageIndex = ApplicationControlImages.VMDELETED;
                            node.ImageIndex = ApplicationControlImages.VMDELETED;
                            node.StateImageIndex = protectedImageIndex;
                            return;
                        }

                    }
                    else
                    {
                        try
                        {
                            if (so is SmHyperVVM)
                            {

                                SmHyperVVM vm = null;
                                vm = so as SmHyperVVM;

                                int longHorizonImageIndex;
                                int longVerticalImageIndex = 0;
                                // When GetNodeImage returns false, both image indices are left as
                                // they were. The first out value goes to SelectImageIndex and the
                                // second to ImageIndex.
                                if (ApplicationImageList.GetNodeImage(vm.vminfoDetail.StorageType, out longHorizonImageIndex, out longVerticalImageIndex))
                                {
                                    node.SelectImageIndex = longHorizonImageIndex;
                                    node.ImageIndex = longVerticalImageIndex;

                                }


                            }
                            else
                            {
                                node.SelectImageIndex = ApplicationControlImages.VM;
                                node.ImageIndex = ApplicationControlImages.VM;

                            }
                        }
                        catch (Exception)
                        {
                            node.SelectImageIndex = ApplicationControlImages.VM;
                            node.ImageIndex = ApplicationControlImages.VM;
                        }
                        finally
                        {
                            // Runs whether the try succeeded, fell back, or threw, so every
                            // Hyper-V node that does not carry a string Dataholder gets state
                            // image 9.
                            node.StateImageIndex = protectedImageIndex;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Appends one leaf under nodeParent with Name and Host columns and the not-started image.
        /// Any exception, including a null grp, is logged and shown in a message box, and the
        /// method returns normally, so AddSubNodes carries on with the next object.
        /// </summary>
        public void AddNode(SmObject grp, TreeListNode nodeParent)
        {

            try
            {
                LogUtility.WriteLog("AddNode called with Name = " + grp.Name + " type = " + grp.Type);

                TreeListNode node;

                node = GroupTreeList.AppendNode(new object[] { grp.Name, grp.Host },
                    nodeParent);

                node.Tag = grp;
                ApplyNodeImage(node, SMOperationStatus.OperationNotStarted);
                
                node.HasChildren = false;
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("Add node failed reason = " + ex.Message);
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), ex.Message);
            }
        }

        private void GroupTreeList_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
        }

        /// <summary>
        /// Draws the hint only when there are no top-level nodes; otherwise it draws an empty
        /// string. Setting Handled suppresses the default empty-area painting. The text box is
        /// inset 10 px from the left and 20 px from the top.
        /// </summary>
        private void GroupTreeList_CustomDrawEmptyArea(object sender, CustomDrawEmptyAreaEventArgs e)
        {
            string messageData = "";
            if (this.GroupTreeList.Nodes.Count <= 0)
            {
                messageData = "No dataset has been created, To create a new dataset click the 'Create Dataset' action item in the protection view Actions pane.";
            }

            Font headerFont = new Font("Tahoma", 8.25F, FontStyle.Regular);
            Rectangle drawRectangle = new Rectangle(e.Bounds.Left + 10, e.Bounds.Top + 20, e.Bounds.Width - 5, e.Bounds.Height - 5);
            e.Graphics.DrawString(messageData, headerFont, Brushes.Gray, drawRectangle);
            e.Handled = true;
        }

        public delegate void SetOperationStatusDelegate(SMOperation operation);
        /// <summary>
        /// When called off the UI thread, it re-invokes itself synchronously through Invoke and
        /// returns, so the code below always runs on the UI thread. A finished resource enumeration
        /// first replaces the matching root's children; the icon is updated afterwards for any
        /// operation.
        /// </summary>
        public void SetOperationStatus(SMOperation op)
        {
            if (this.InvokeRequired)
            {
                SetOperationStatusDelegate del = new SetOperationStatusDelegate(SetOperationStatus);
                object[] args = { op };
                this.Invoke(del, args);
                return;
            }

            if ((op is ResourceEnumOperation) && (op.OperationStatus == SMOperationStatus.OperationDone))
            {
                UpdateResourceData(op as ResourceEnumOperation);
            }
            else if (op is DatasetStatusOperation)
            {
                SMOperationStatus status = op.OperationStatus;
            }
            SetOperationIcon(op);
        }


        /// <summary>
        /// Searches only top-level nodes, comparing helper-formatted text case-insensitively. It
        /// returns the first match, or null when nothing matches.
        /// </summary>
        private TreeListNode FindNode(string searchString)
        {
            TreeListNode foundnode = null;
            foreach (TreeListNode node in GroupTreeList.Nodes)
            {
                string nodeText = TextNode(node);
                if (nodeText.ToLower() == searchString.ToLower())
                {
                    foundnode = node;
                    break;
                }
            }
            return foundnode;
        }

        /// <summary>
        /// Only a ResourceEnumOperation maps to a node, found through its management group's name;
        /// any other operation gives null.
        /// </summary>
        private TreeListNode GetOperationRootNode(SMOperation op)
        {
            if (op is ResourceEnumOperation)
            {
                ResourceEnumOperation resEnum = (ResourceEnumOperation)op;
                string searchString = resEnum.smMgmtGroup.Name;

                LogUtility.WriteLog("GetOperationTreeRootNode called with search string = " + searchString);

                
                return FindNode(searchString);
            }


            return null;

        }

        /// <summary>
        /// All text lookups go through this helper, so FindNode and SelectedNodeText match on the
        /// same formatted text.
        /// </summary>
        public string TextNode(TreeListNode nodecur)
        {

            return TreeListNodeHelper.NodeText(GroupTreeList, nodecur, SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_GROUP));
        }

        /// <summary>
        /// Does nothing when no top-level node matches the group name. Otherwise the root gets one
        /// node per child object, each tagged with that object and given its not-started image.
        /// </summary>
        private void UpdateResourceData(SMOperation operation)
        {
            if (operation is ResourceEnumOperation)
            {
                ResourceEnumOperation resEnumOp = (ResourceEnumOperation)operation;
                TreeListNode rootNode = GetOperationRootNode(resEnumOp);
                if (rootNode == null)
                    return;

                // Clearing first keeps a repeated enumeration from duplicating children.
                rootNode.Nodes.Clear();
                foreach (SmObject o in resEnumOp.SMchildobjects)
                {
                    SmHyperVVM vm = null;
                    if (o is SmHyperVVM)
                    {
                        vm = o as SmHyperVVM;
                    }

                    TreeListNode node = null;
                    node = GroupTreeList.AppendNode(new object[] { o.Name, o.Host }, rootNode);
                    node.Tag = vm != null ? vm : o;
                    ApplyNodeImage(node, SMOperationStatus.OperationNotStarted);
                    
                }
            }


        }

        /// <summary>
        /// Updates only the root matching the enumeration's group: Started and Progress show BUSY,
        /// and any other status restores the group's normal image. Other operation types are
        /// ignored.
        /// </summary>
        public void SetOperationIcon(SMOperation op)
        {
            if (op is ResourceEnumOperation)
            {
                ResourceEnumOperation resEnum = (ResourceEnumOperation)op;

                TreeListNode rootNode = FindNode(((SmObject)(resEnum.smMgmtGroup)).Name);
                
                if (rootNode == null)
                    return;
                
                ApplyNodeImage(rootNode, op.OperationStatus);
            }
        }


        public void AddProgressNode(SMOperation op)
        {
        }

        public void RemoveProgressNode(SMOperation op)
        {
        }

        private void GroupTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {

        }
        
        public void CallbackMessage(SMOperation operation, string sMachineName, String sMessage)
        {
        }

        public void CallbackMessage(SMOperation operation, SmEventMessage eventMessage)
        {
        }

        #region Public functions
        /// <summary>
        /// Searches top-level nodes only. On a match it both focuses and selects the node; with no
        /// match it returns null and leaves focus unchanged.
        /// </summary>
        public TreeListNode SelectNode(string nodeName)
        {
            TreeListNode selectedNode = FindNode(nodeName);
            if (selectedNode != null)
            {
                GroupTreeList.FocusedNode = selectedNode;
                selectedNode.Selected = true;
            }
            return selectedNode;
        }
        #endregion Public functions

        #region Mouse functions
        /// <summary>
        /// Only a left click that lands on a node's state image raises TreeMouseDownEvent; clicks
        /// on text, buttons or empty space are ignored.
        /// </summary>
        private void GroupTreeList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                TreeListHitInfo hitInfo = GroupTreeList.CalcHitInfo(
                    new Point(e.X, e.Y));

                if (hitInfo.HitInfoType == HitInfoType.StateImage &&
                    TreeMouseDownEvent != null)
                {
                    TreeMouseDownEvent(hitInfo.Node);
                }
            }
        }
        #endregion Mouse functions

        /// <summary>
        /// The break after Remove is needed because the foreach enumerator over e.Menu.Items
        /// becomes invalid once the collection changes.
        /// </summary>
        private void GroupTreeList_ShowTreeListMenu(object sender, TreeListMenuEventArgs e)
        {
            foreach (DevExpress.Utils.Menu.DXMenuItem item in e.Menu.Items)
            {
                if (item.Caption == "Column Chooser")
                {
                    e.Menu.Items.Remove(item);
                    break;
                }
            }
        }


        /// <summary>
        /// Flattens the application objects of every group into one dictionary keyed by Id; a null
        /// list or null groups contribute nothing. On duplicates the first occurrence wins: groups
        /// A{v1,v2} and B{v2,v3} give three entries, with v2 taken from A.
        /// </summary>
        private Dictionary<string, SmObject> GetVMListFromGroups(List<SmMgmtGroup> pGroups)
        {
            Dictionary<string, SmObject> VMList = new Dictionary<string, SmObject>();
            if (pGroups == null)
            {
                return VMList;
            }
            foreach (SmMgmtGroup group in pGroups)
            {
                if (group != null)
                {
                    foreach (SmObject vm in group.GetAllAppObjects())
                    {
                        if (!VMList.ContainsKey(vm.Id))
                        {
                            VMList.Add(vm.Id, vm);
                        }
                    }
                }
            }

            return VMList;
        }

        /// <summary>
        /// Requires Render to have created the protected root, because its Nodes are read before
        /// the try block. protectedco holds fetched objects not yet shown, and unprotectedco holds
        /// shown objects no longer fetched. Except uses SmObject's default equality comparer, not
        /// Id.
        /// </summary>
        private void UpdateTreeData()
        {

            IEnumerable<SmObject>  protectedco = new List<SmObject>();
            IEnumerable<SmObject>  unprotectedco = new List<SmObject>();

            TreeListNode protectedGroup = FindNode(MessageConstants.IDS_PROTECTED_PROTECTION_GROUP);

            Dictionary<string, SmObject> nodeObjects = GetNodeObjects(protectedGroup.Nodes);
            if (nodeObjects != null)
            {
                // Except is deferred, so both sequences are re-evaluated each time AddSubNodes or
                // DeleteSubNodes enumerates them. nodeObjects is a separate snapshot dictionary,
                // so removing nodes does not change it.
                protectedco = protectedVMList.Values.Except(nodeObjects.Values);
                unprotectedco = nodeObjects.Values.Except(protectedVMList.Values);
            }

            // Batches the node changes into one update. EndUnboundLoad sits after the catch, so it
            // still runs when an exception is logged.
            GroupTreeList.BeginUnboundLoad();
            try
            {
                AddSubNodes(protectedGroup, protectedco);
                DeleteSubNodes(protectedGroup, unprotectedco);



                TreeListNode unProtectedGroup = FindNode(MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP);

                // The unprotected root is kept in sync only while expanded: it gains the objects
                // that left the protected list and loses the ones that became protected.
                if ((unProtectedGroup != null) && unProtectedGroup.Expanded)
                {
                    AddSubNodes(unProtectedGroup, unprotectedco);
                    DeleteSubNodes(unProtectedGroup, protectedco);
                }

            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("Exception  in function UpdateTreeData. Error: " + ex.Message);
            }

            GroupTreeList.EndUnboundLoad();

        }


        /// <summary>
        /// Moves focus to parentnode when the focused node is not top-level, its tag's Id appears
        /// in the list, and parentnode has at least one child with a tag. Without a focused node it
        /// does nothing.
        /// </summary>
        private void SetSelectionNode(TreeListNode parentnode, IEnumerable<SmObject> TobeDeletedVMlist)
        {
            TreeListNode selectednode = GroupTreeList.FocusedNode;
            if (selectednode == null || selectednode.ParentNode == null || parentnode == null || parentnode.Nodes == null || TobeDeletedVMlist == null)
            {
                return;
            }
            foreach (TreeListNode child in parentnode.Nodes)
            {
                if (child != null && child.Tag != null)
                {
                    foreach (SmObject vm in TobeDeletedVMlist)
                    {
                        SmObject obj = selectednode.Tag as SmObject;
                        if (obj != null && vm.Id == obj.Id)
                        {
                            GroupTreeList.FocusedNode = parentnode;
                            break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Count() enumerates the sequence once to check for emptiness, and the foreach enumerates
        /// it again.
        /// </summary>
        private void AddSubNodes(TreeListNode node, IEnumerable<SmObject> AddSmObjectLists)
        {
            if (AddSmObjectLists.Count() == 0)
                return;

            foreach (SmObject so in AddSmObjectLists)
            {
                AddNode(so, node);
            }
            return;
        }

        /// <summary>
        /// Moves focus before removing, so focus does not stay on a node that is about to be
        /// removed. At most one child is removed per object, matched by Id. With children v1, v2,
        /// v3 and the list {v2}, only v2 is removed.
        /// </summary>
        private void DeleteSubNodes(TreeListNode node, IEnumerable<SmObject> DeleteSmObjectLists)
        {


            if (DeleteSmObjectLists == null || node.Nodes == null)
            {
                return;
            }
            SetSelectionNode(node, DeleteSmObjectLists);

            foreach (SmObject so in DeleteSmObjectLists)
            {
                if (node.Nodes.Count == 0)
                    break;

                foreach (TreeListNode nodeCur in node.Nodes)
                {
                    SmObject cur_obj = nodeCur.Tag as SmObject;
                    if (cur_obj != null && so.Id == cur_obj.Id)
                    {
                        node.Nodes.Remove(nodeCur);
                        // The break is required because Remove changes node.Nodes while the inner
                        // foreach is enumerating it.
                        break;
                    }
                }

            }
            return;
        }

        /// <summary>
        /// Looks only at direct children. Nodes without an SmObject tag are skipped, and the first
        /// node with a given Id wins. The method returns an empty dictionary, never null.
        /// </summary>
        private Dictionary<string, SmObject> GetNodeObjects(TreeListNodes Nodes)
        {
            Dictionary<string, SmObject> NodeObjects = new Dictionary<string, SmObject>();
            if (Nodes == null)
            {
                return NodeObjects;
            }
            foreach (TreeListNode node in Nodes)
            {
                if (node.Tag != null && node.Tag is SmObject)
                {
                    SmObject obj = node.Tag as SmObject;
                    if (obj != null && !NodeObjects.ContainsKey(obj.Id))
                    {
                        NodeObjects[obj.Id] = obj;
                    }
                }
            }
            return NodeObjects;
        }


        /// <summary>
        /// Disposing the designer container also disposes the two image lists created with it.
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
        /// Designer layout: a borderless tree with Resources and Host Name columns, in the same
        /// order as the object[] values passed to AppendNode, placed in a fill-docked layout
        /// control. The sample nodes added here are cleared by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecoveryViewCtrl));
            this.StateImageList = new System.Windows.Forms.ImageList(this.components);
            this.SMHVImageList = new System.Windows.Forms.ImageList(this.components);
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.GroupTreeList = new DevExpress.XtraTreeList.TreeList();
            this.ProtectionGroup = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.HostName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GroupTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // StateImageList
            // 
            this.StateImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("StateImageList.ImageStream")));
            this.StateImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.StateImageList.Images.SetKeyName(0, "acknowledge.png");
            this.StateImageList.Images.SetKeyName(1, "stop.png");
            // 
            // SMHVImageList
            // 
            this.SMHVImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.SMHVImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.SMHVImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.GroupTreeList);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.OptionsView.UseSkinIndents = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(604, 212);
            this.layoutControl1.TabIndex = 5;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // GroupTreeList
            // 
            this.GroupTreeList.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            this.GroupTreeList.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.GroupTreeList.Appearance.EvenRow.BorderColor = System.Drawing.Color.White;
            this.GroupTreeList.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.GroupTreeList.Appearance.EvenRow.Options.UseBackColor = true;
            this.GroupTreeList.Appearance.EvenRow.Options.UseBorderColor = true;
            this.GroupTreeList.Appearance.EvenRow.Options.UseForeColor = true;
            this.GroupTreeList.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(230)))), ((int)(((byte)(232)))));
            this.GroupTreeList.Appearance.OddRow.Options.UseBackColor = true;
            this.GroupTreeList.BestFitVisibleOnly = true;
            this.GroupTreeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.GroupTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.ProtectionGroup,
            this.HostName});
            this.GroupTreeList.CustomizationFormBounds = new System.Drawing.Rectangle(816, 510, 208, 168);
            this.GroupTreeList.Location = new System.Drawing.Point(0, 0);
            this.GroupTreeList.Margin = new System.Windows.Forms.Padding(0);
            this.GroupTreeList.Name = "GroupTreeList";
            this.GroupTreeList.BeginUnboundLoad();
            this.GroupTreeList.AppendNode(new object[] {
            "Marketing"}, -1, 4, 4, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "host1.example"}, 0, 3, 3, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Virtual machine 1"}, 1, 2, 2, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Virtual machine 2"}, 1, 2, 2, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Virtual machine 3"}, 1, 2, 2, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "host2.example"}, 0, 3, 3, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "VM1"}, 5, 2, 2, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "VM2"}, 5, 2, 2, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "VM3"}, 5, 2, 2, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Sales"}, -1, 4, 4, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "host3.example"}, 9, 3, 0, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Virtual Machine 23"}, 10, 0, 0, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Admin"}, -1, 4, 4, 0);
            this.GroupTreeList.AppendNode(new object[] {
            "host4.example"}, 12, 3, 3, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Virtual Machine 24"}, 13, 2, 2, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Human Resource"}, -1, 4, 4, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "host5.example"}, 15, 3, 0, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Virtual Machine 26"}, 16, 2, 2, 0);
            this.GroupTreeList.AppendNode(new object[] {
            "DataCenter1"}, -1, 4, 4, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "host6.example"}, 18, 3, 3, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Virtual Machine 27"}, 19, 2, 2, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Technical Support"}, -1, 4, 4, 0);
            this.GroupTreeList.AppendNode(new object[] {
            "host7.example"}, 21, 3, 3, 1);
            this.GroupTreeList.AppendNode(new object[] {
            "Virtual Machine 29"}, 22, 2, 2, 1);
            this.GroupTreeList.EndUnboundLoad();
            this.GroupTreeList.OptionsBehavior.Editable = false;
            this.GroupTreeList.OptionsView.AutoWidth = false;
            this.GroupTreeList.OptionsView.EnableAppearanceEvenRow = true;
            this.GroupTreeList.OptionsView.EnableAppearanceOddRow = true;
            this.GroupTreeList.OptionsView.ShowCheckBoxes = true;
            this.GroupTreeList.OptionsView.ShowIndicator = false;
            this.GroupTreeList.SelectImageList = this.SMHVImageList;
            this.GroupTreeList.Size = new System.Drawing.Size(604, 212);
            this.GroupTreeList.TabIndex = 8;
            this.GroupTreeList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GroupTreeList_MouseDown);
            this.GroupTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.GroupTreeList_FocusedNodeChanged);
            this.GroupTreeList.ShowTreeListMenu += new DevExpress.XtraTreeList.TreeListMenuEventHandler(this.GroupTreeList_ShowTreeListMenu);
            // 
            // ProtectionGroup
            // 
            this.ProtectionGroup.Caption = "Resources";
            this.ProtectionGroup.FieldName = "ProtectionGroup";
            this.ProtectionGroup.MinWidth = 66;
            this.ProtectionGroup.Name = "ProtectionGroup";
            this.ProtectionGroup.Visible = true;
            this.ProtectionGroup.VisibleIndex = 0;
            this.ProtectionGroup.Width = 381;
            // 
            // HostName
            // 
            this.HostName.Caption = "Host Name";
            this.HostName.FieldName = "HostName";
            this.HostName.Name = "HostName";
            this.HostName.Visible = true;
            this.HostName.VisibleIndex = 1;
            this.HostName.Width = 229;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(604, 212);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.GroupTreeList;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(604, 212);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // RecoveryViewCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.LookAndFeel.SkinName = "iMaginary";
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RecoveryViewCtrl";
            this.Size = new System.Drawing.Size(604, 212);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GroupTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);

        }



        #endregion

        /// <summary>
        /// Filled from the form's resource stream, with two named images.
        /// </summary>
        private ImageList StateImageList;

        /// <summary>
        /// Holds 16x16 images taken from the resource strip; it serves as the tree's
        /// SelectImageList and is the list registered with ApplicationImageList.
        /// </summary>
        private ImageList SMHVImageList;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraTreeList.TreeList GroupTreeList;

        private DevExpress.XtraTreeList.Columns.TreeListColumn ProtectionGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.Utils.ImageCollection images;

        /// <summary>
        /// Protected objects keyed by Id. UpdateVMList replaces it, and Render and UpdateTreeData
        /// read it.
        /// </summary>
        private Dictionary<string, SmObject> protectedVMList = new Dictionary<string, SmObject>();
        private RenderMode renderMode = RenderMode.GroupView;
        private TreeListColumn HostName;
        /// <summary>
        /// Defaults to true, so both roots appear unless a caller turns this off.
        /// </summary>
        private bool m_bShowUnProtectedResources = true;
        public bool ShowUnProtectedResources
        {
            get
            {
                return m_bShowUnProtectedResources;
            }

            // Every assignment triggers a full RefreshControl, including a server query, even when
            // the value is unchanged.
            set
            {
                m_bShowUnProtectedResources = value;
                RefreshControl();
            }
        }
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Lock for accessing data attributes.
        /// </summary>
        private System.Object m_dataSetlock = new System.Object();
        /// <summary>
        /// Raised from GroupTreeList_MouseUp with the tree as sender.
        /// </summary>
        public event MouseEventHandler TreeMouseUp;
    }
}
