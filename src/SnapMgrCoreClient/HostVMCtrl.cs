/*
 * A WinForms user control that shows hosts, their protection groups and virtual machines in a
 * DevExpress TreeList. Render clears the tree and adds the host objects grouped with their
 * protection groups. It then adds each host from the local server's host enumeration whose name is
 * not already present, and appends an unprotected placeholder group under every top-level node.
 * Focus and expand events are passed on to subscribers through TreeSelectionChangedEvent and
 * TreeBeforeExpandEvent. Operation updates come in through SetOperationStatus and are marshalled
 * to the UI thread. A finished resource enumeration replaces a group's children with VM nodes, and
 * group icons show progress from the operation status.
 */
namespace SnapMgrCoreClient
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Drawing;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using GaldaLor.SnapManager;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class HostVMCtrl : XtraUserControl, INonQueueOperation
    {
        /// <summary>
        /// Two images are loaded in the constructor; only index 0 is drawn, as the status icon in
        /// GroupTreeList_CustomDrawNodeCell.
        /// </summary>
        private ImageCollection images;
        private IContainer components;
        private ImageList StateImageList;
        /// <summary>
        /// Set as the tree's SelectImageList, so the ImageIndex and SelectImageIndex values given
        /// to nodes index into this list.
        /// </summary>
        private ImageList SMHVImageList;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private TreeList GroupTreeList;
        private TreeListColumn HostName;
        private TreeListColumn Type;
        private LayoutControlItem layoutControlItem1;
        private TreeListColumn MountPoint;

        public event TreeSelectionChanged TreeSelectionChangedEvent;

        public event TreeBeforeExpand TreeBeforeExpandEvent;

        /// <summary>
        /// Holds the grouped host objects fetched by the last Render; CheckAlreadyAdded compares
        /// enumerated hosts against it so a host is not added twice.
        /// </summary>
        private List<SmObject> hostobjectlist = new List<SmObject>();
        /// <summary>
        /// Nothing in this class assigns it after initialization, so both GetParent methods take
        /// the GroupView branch.
        /// </summary>
        private RenderMode renderMode = RenderMode.GroupView;

        public HostVMCtrl()
        {
            this.InitializeComponent();
            // AddStrip cuts the bitmap into images of the list's ImageSize, which
            // InitializeComponent sets to 16x16, so InitializeComponent must run before this line.
            Image bitmap = SnapMgrCoreResource.SnapMgrResourceAccessor.GetBitmap("SnapInImageList");
            this.SMHVImageList.Images.AddStrip(bitmap);
            this.images = new ImageCollection();
            // These settings override the designer's, which turned check boxes on; here they are
            // turned off and editing is disabled.
            this.GroupTreeList.OptionsSelection.EnableAppearanceFocusedRow = true;
            this.GroupTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.GroupTreeList.OptionsBehavior.Editable = false;
            this.GroupTreeList.OptionsView.ShowHorzLines = true;
            this.GroupTreeList.OptionsView.ShowVertLines = true;
            this.GroupTreeList.OptionsView.ShowCheckBoxes = false;
            this.images.AddImage(SnapMgrCoreResource.SnapMgrResourceAccessor.GetImage("acknowledge"));
            this.images.AddImage(SnapMgrCoreResource.SnapMgrResourceAccessor.GetImage("stop"));
            // FocusedNodeChanged is wired in InitializeComponent; the handlers below are wired
            // here after the designer setup.
            this.GroupTreeList.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(this.GroupTreeList_NodeCellStyle);
            this.GroupTreeList.BeforeExpand += new BeforeExpandEventHandler(this.GroupTreeList_BeforeExpand);
            this.GroupTreeList.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.GroupTreeList_CustomDrawNodeCell);
            this.GroupTreeList.CustomDrawEmptyArea += new CustomDrawEmptyAreaEventHandler(this.GroupTreeList_CustomDrawEmptyArea);
            this.GroupTreeList.BeforeFocusNode += new BeforeFocusNodeEventHandler(this.GroupTreeList_BeforeFocusNode);
            // Expands only the nodes present now, which are the design-time sample nodes; Render
            // clears them and adds nodes that are not expanded.
            this.GroupTreeList.ExpandAll();
        }

        /// <summary>
        /// Raises the selection event for the focused node, or for the first root node when nothing
        /// is focused. It does nothing when there is no subscriber or the tree is empty.
        /// </summary>
        public void Fire_TreeSelectionChangedEvent()
        {
            if (this.TreeSelectionChangedEvent != null)
            {
                TreeListNode focusedNode = this.GroupTreeList.FocusedNode;
                if ((focusedNode == null) && (this.GroupTreeList.Nodes.Count > 0))
                {
                    focusedNode = this.GroupTreeList.Nodes[0];
                }
                if (focusedNode != null)
                {
                    this.TreeSelectionChangedEvent(focusedNode);
                }
            }
        }

        /// <summary>
        /// Rebuilds the tree from the server.
        /// </summary>
        public void RefreshControl()
        {
            this.Render();
        }

        public void AddProgressNode(SMOperation op)
        {
        }

        public void RemoveProgressNode(SMOperation op)
        {
        }

        private void GroupTreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // The column is matched by caption text, not by field name.
            if (e.Column.Caption == "Status")
            {
                // Becomes true only for a real protection group; the unprotected placeholder and
                // every other type are drawn the default way.
                bool result = false;
                SmObject tag = e.Node.Tag as SmObject;
                if (tag != null)
                {
                    result = true;
                    if (string.Compare(tag.Type, ApplicationTypeConstants.PROTECTION_GROUP, true) != 0)
                    {
                        result = false;
                    }
                    if (string.Compare(tag.Name, SnapMgrCoreResource.MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP, true) == 0)
                    {
                        result = false;
                    }
                }
                if (result)
                {
                    // Paints the background, draws the 16x16 icon at the cell's top-left, then
                    // draws the text in the editor bounds moved right by 16 and narrowed by 16 so
                    // it does not overlap the icon. For example, X=100 and Width=80 become X=116
                    // and Width=64.
                    e.Appearance.FillRectangle(e.Cache, e.Bounds);
                    int indent = 0x10;
                    Rectangle bounds = e.EditViewInfo.Bounds;
                    bounds.Offset(indent, 0);
                    bounds.Size = new Size(bounds.Width - 16, bounds.Height);
                    new ControlGraphicsInfoArgs(e.EditViewInfo, e.Cache, bounds);
                    e.Graphics.FillRectangle(new SolidBrush(e.Appearance.BackColor), e.Bounds);
                    e.Graphics.DrawImage(this.images.Images[0], new Rectangle(e.Bounds.Location, new Size(0x10, 0x10)));
                    e.Graphics.DrawString(e.CellText, e.Appearance.Font, new SolidBrush(e.Appearance.ForeColor), bounds, e.Appearance.GetStringFormat());
                    // Marks the cell as drawn so the tree skips its default painting, which would
                    // paint over the icon.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Appends an application-type child under node, tagged with the SmAppType. HasChildren is
        /// set so the expand button shows before any children are loaded. Failures are shown in a
        /// message box and not rethrown.
        /// </summary>
        public void AddApplications(TreeListNode node, SmAppType appType)
        {
            try
            {
                TreeListNode appNode = null;
                appNode = this.GroupTreeList.AppendNode(new object[] { appType.Name }, node);
                appNode.Tag = appType;
                appNode.SelectImageIndex = 3;
                appNode.ImageIndex = 3;
                appNode.HasChildren = true;
            }
            catch (Exception exception)
            {
                TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), exception.Message);
            }
        }

        /// <summary>
        /// Queries the server named by the node's HostName cell, on the port that PortHelper gives
        /// for that name. Each supported application type is appended under the node. The wait
        /// cursor is shown during the call and the earlier cursor is put back afterwards.
        /// </summary>
        private void GetApplicationsSupported(TreeListNode node)
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            string nodeName = TreeListNodeHelper.NodeText(this.GroupTreeList, node, "HostName");
            SnapManagerServer server = new SnapManagerServer(nodeName, PortHelper.GetPortHelper().GetPort(nodeName));
            SMApplicationsSupportedCommand command = new SMApplicationsSupportedCommand(server);
            if (command.Execute() && (command.SMApplicationsResponse.SmAppTypelist != null))
            {
                foreach (SmAppType type in command.SMApplicationsResponse.SmAppTypelist)
                {
                    this.AddApplications(node, type);
                }
            }
            Cursor.Current = current;
        }

        /// <summary>
        /// Only passes the expanding node to subscribers; loading children is left to them.
        /// </summary>
        private void GroupTreeList_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            if (this.TreeBeforeExpandEvent != null)
            {
                this.TreeBeforeExpandEvent(e.Node);
            }
        }

        /// <summary>
        /// In both modes the object's own name is returned; any other mode value gives an empty
        /// string.
        /// </summary>
        public string GetParentHostName(SmObject obj)
        {
            string name = "";
            switch (this.renderMode)
            {
                case RenderMode.GroupView:
                    name = obj.Name;
                    break;

                case RenderMode.HostView:
                    name = obj.Name;
                    break;
            }
            return name;
        }

        /// <summary>
        /// GroupView returns the object's own name; HostView returns its parent's name, so there
        /// obj.Parent must not be null.
        /// </summary>
        public string GetParentProtectionName(SmObject obj)
        {
            string name = "";
            switch (this.renderMode)
            {
                case RenderMode.GroupView:
                    name = obj.Name;
                    break;

                case RenderMode.HostView:
                    name = obj.Parent.Name;
                    break;
            }
            return name;
        }

        /// <summary>
        /// Host and protection group nodes with children get a bold font; type matching ignores
        /// case.
        /// </summary>
        private void GroupTreeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            if (!(e.Node.Tag is SmObject))
            {
                return;
            }
            SmObject tag = (SmObject) e.Node.Tag;
            if (tag == null)
            {
                return;
            }
            if ((string.Compare(tag.Type, ApplicationTypeConstants.HOST, true) == 0) || (string.Compare(tag.Type, ApplicationTypeConstants.PROTECTION_GROUP, true) == 0))
            {
                if (e.Node.HasChildren)
                {
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                }
            }
        }

        /// <summary>
        /// Order matters: the grouped hosts fill hostobjectlist first, so the enumeration step can
        /// skip hosts already shown, and the placeholder loop runs last so it covers hosts from
        /// both sources.
        /// </summary>
        private void Render()
        {
            this.GroupTreeList.Nodes.Clear();
            this.hostobjectlist = this.GetProtectionGroupsGroupedBasedOnHost();
            foreach (SmObject hostObject in this.hostobjectlist)
            {
                this.AddNode(hostObject, null);
            }
            {
                // Enumerates hosts on the local server. If Execute returns false, only the grouped
                // hosts are shown.
                SMHostEnumCommand command = new SMHostEnumCommand(new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST)));
                if (command.Execute())
                {
                    foreach (SmHost host in command.Hosts)
                    {
                        if (!this.CheckAlreadyAdded(host))
                        {
                            this.AddNode(host, null);
                        }
                    }
                }
            }
            // Nodes holds only root nodes, so each host gets one placeholder. For example, grouped
            // HostA plus enumerated "hosta" and HostB give two roots, each with an unprotected
            // child.
            foreach (TreeListNode node in this.GroupTreeList.Nodes)
            {
                TreeListNode unprotectedNode = null;
                // Cell values are name, type and an empty status, so no "OK" text shows for the
                // placeholder.
                unprotectedNode = this.GroupTreeList.AppendNode(new object[] { SnapMgrCoreResource.MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP, ApplicationTypeConstants.PROTECTION_GROUP, "" }, node);
                SmObject unprotectedGroup = new SmObject {
                    Type = ApplicationTypeConstants.PROTECTION_GROUP,
                    Name = SnapMgrCoreResource.MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP
                };
                unprotectedNode.Tag = unprotectedGroup;
                this.ApplyNodeImage(unprotectedNode, SMOperationStatus.OperationDone);
                // Shows an expand button even though no children are added; expanding raises
                // TreeBeforeExpandEvent.
                unprotectedNode.HasChildren = true;
            }
        }

        /// <summary>
        /// Compares names after ToLower, so "HOSTA" and "hosta" count as the same host.
        /// </summary>
        private bool CheckAlreadyAdded(SmHost host)
        {
            foreach (SmObject hostObject in this.hostobjectlist)
            {
                if (hostObject.Name.ToLower() == host.Name.ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds grp under nodeParent, or as a root when nodeParent is null, and recurses into
        /// Children. Each call catches its own exceptions, so a failing child is logged and
        /// reported without stopping its siblings.
        /// </summary>
        public void AddNode(SmObject grp, TreeListNode nodeParent)
        {
            try
            {
                LogUtility.WriteLog("AddNode called with Name = " + grp.Name + " type = " + grp.Type);
                TreeListNode node = null;
                bool showStatus = true;
                // The placeholder check here uses exact string equality, unlike the
                // case-insensitive checks elsewhere.
                if ((grp.Type == ApplicationTypeConstants.PROTECTION_GROUP) && (grp.Name == SnapMgrCoreResource.MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP))
                {
                    showStatus = false;
                }
                node = this.GroupTreeList.AppendNode(new object[] { grp.Name, grp.Type, showStatus ? "OK" : "" }, nodeParent);
                node.Tag = grp;
                this.ApplyNodeImage(node, SMOperationStatus.OperationDone);
                // Reset first, then set when Children is not null, even if that list is empty.
                node.HasChildren = false;
                if (grp.Children != null)
                {
                    node.HasChildren = true;
                    foreach (SmObject child in grp.Children)
                    {
                        this.AddNode(child, node);
                    }
                }
            }
            catch (Exception exception)
            {
                LogUtility.WriteLog("Add node failed reason = " + exception.Message);
                TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), exception.Message);
            }
        }

        /// <summary>
        /// Clears the tree before fetching from the protection group manager singleton.
        /// </summary>
        private List<SmObject> GetProtectionGroupsGroupedBasedOnHost()
        {
            this.GroupTreeList.Nodes.Clear();
            return SmProtectionGroupManager.GetProtectionGroupMgr().GetProtectionGroupsGroupedBasedOnHost();
        }

        /// <summary>
        /// Fires before focus moves, so subscribers get the node about to be focused while
        /// FocusedNode still holds the old one.
        /// </summary>
        private void GroupTreeList_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            if (this.TreeSelectionChangedEvent != null)
            {
                this.TreeSelectionChangedEvent(e.Node);
            }
        }

        /// <summary>
        /// Finds the first node whose HostName equals the operation's machine name, then its first
        /// direct child whose HostName text equals the group name, ignoring case. Returns null if
        /// either lookup fails; the child's type is not checked.
        /// </summary>
        private TreeListNode GetOperationRootNode(ResourceEnumOperation op)
        {
            string machineName = op.MachineName;
            LogUtility.WriteLog("GetOperationTreeRootNode called with search string = " + machineName);
            TreeListNode node = this.GroupTreeList.FindNodeByFieldValue("HostName", machineName);
            TreeListNode groupNode = null;
            if (node == null)
            {
                return null;
            }
            foreach (TreeListNode child in node.Nodes)
            {
                string strA = TreeListNodeHelper.NodeText(this.GroupTreeList, child, "HostName");
                if (string.Compare(strA, op.smMgmtGroup.Name, true) == 0)
                {
                    groupNode = child;
                    break;
                }
            }
            return groupNode;
        }

        /// <summary>
        /// The message is drawn only when the tree has no nodes. Otherwise an empty string is
        /// drawn, and Handled still suppresses default painting of the empty area.
        /// </summary>
        private void GroupTreeList_CustomDrawEmptyArea(object sender, CustomDrawEmptyAreaEventArgs e)
        {
            string text = "";
            if (this.GroupTreeList.Nodes.Count <= 0)
            {
                text = "SnapManager for Hyper-V console is currently not managing any Hyper-V hosts. You can add a new host or cluster by clicking 'Add host' action item from the Actions pane";
            }
            e.Graphics.DrawString(text, new Font("Times New Roman", 10f, FontStyle.Regular), new SolidBrush(Color.Black), e.Bounds);
            e.Handled = true;
        }

        /// <summary>
        /// Picks the image from the tag's Type; status matters only for protection groups. Nodes
        /// without an SmObject tag are left unchanged. Host and group types are matched ignoring
        /// case; Exchange and VM types are matched exactly. StateImageIndex is always set to the
        /// HOSTS value.
        /// </summary>
        private void ApplyNodeImage(TreeListNode node, SMOperationStatus status)
        {
            int stateImageIndex = ApplicationControlImages.HOSTS;
            if (node.Tag is SmObject)
            {
                SmObject tag = (SmObject) node.Tag;
                if (string.Compare(tag.Type, ApplicationTypeConstants.HOST, true) == 0)
                {
                    node.SelectImageIndex = ApplicationControlImages.HOSTS;
                    node.ImageIndex = ApplicationControlImages.HOSTS;
                    node.StateImageIndex = stateImageIndex;
                }
                if (string.Compare(tag.Type, ApplicationTypeConstants.PROTECTION_GROUP, true) == 0)
                {
                    // While an operation is started or in progress, the group shows the busy image
                    // and returns early, leaving StateImageIndex as it was.
                    if ((status == SMOperationStatus.OperationProgress) || (status == SMOperationStatus.OperationStarted))
                    {
                        node.SelectImageIndex = ApplicationControlImages.BUSY;
                        node.ImageIndex = ApplicationControlImages.BUSY;
                        return;
                    }
                    node.SelectImageIndex = ApplicationControlImages.DATASET;
                    node.ImageIndex = ApplicationControlImages.DATASET;
                    node.StateImageIndex = stateImageIndex;
                    return;
                }
                if (tag.Type == ApplicationTypeConstants.EXCHANGE_STORAGE_GROUP)
                {
                    node.SelectImageIndex = ApplicationControlImages.EXCHANGE;
                    node.ImageIndex = ApplicationControlImages.EXCHANGE;
                    node.StateImageIndex = stateImageIndex;
                }
                else if (tag.Type == ApplicationTypeConstants.HYPERV_VM)
                {
                    node.SelectImageIndex = ApplicationControlImages.VM;
                    node.ImageIndex = ApplicationControlImages.VM;
                    node.StateImageIndex = stateImageIndex;
                }
            }
        }

        /// <summary>
        /// When called off the UI thread, it re-enters itself through a synchronous Invoke and
        /// returns. On the UI thread, a finished ResourceEnumOperation first rebuilds the group's
        /// VM children, then the group icon is updated. Other operation types reach
        /// SetOperationIcon as null and change nothing.
        /// </summary>
        public void SetOperationStatus(SMOperation op)
        {
            if (base.InvokeRequired)
            {
                Delegate method = new SetOperationStatusDelegate(this.SetOperationStatus);
                object[] args = new object[] { op };
                if ((method != null) && (args != null))
                {
                    base.Invoke(method, args);
                    return;
                }
                return;
            }
            if ((op is ResourceEnumOperation) && (op.OperationStatus == SMOperationStatus.OperationDone))
            {
                this.UpdateResourceData(op as ResourceEnumOperation);
            }
            this.SetOperationIcon(op as ResourceEnumOperation);
        }

        /// <summary>
        /// Returns the HostName cell text of the given node.
        /// </summary>
        public string TextNode(TreeListNode nodecur)
        {
            return TreeListNodeHelper.NodeText(this.GroupTreeList, nodecur, "HostName");
        }

        /// <summary>
        /// Finds the group node for the operation and drops its old children before appending VM
        /// nodes. Each node gets the VM name, the VM type constant and an empty third cell. Does
        /// nothing if the host or group is not in the tree.
        /// </summary>
        private void UpdateResourceData(ResourceEnumOperation operation)
        {
            TreeListNode operationRootNode = this.GetOperationRootNode(operation);
            if (operationRootNode == null)
            {
                return;
            }
            operationRootNode.Nodes.Clear();
            foreach (SmObject child in operation.SMchildobjects)
            {
                // Each child is cast to SmHyperVVM without a null check. A child of any other type
                // throws on vm.Name.
                SmHyperVVM vm = child as SmHyperVVM;
                TreeListNode node = null;
                node = this.GroupTreeList.AppendNode(new object[] { vm.Name, ApplicationTypeConstants.HYPERV_VM, "" }, operationRootNode);
                node.Tag = vm;
                this.ApplyNodeImage(node, SMOperationStatus.OperationDone);
            }
        }

        /// <summary>
        /// Finds the host root by machine name, then the first child that is a protection group
        /// whose name matches the operation's group, ignoring case. That node's image is set from
        /// the operation status. Returns with no change if op, the host or the group is missing.
        /// </summary>
        public void SetOperationIcon(ResourceEnumOperation op)
        {
            if (op == null)
            {
                return;
            }
            TreeListNode rootNode = this.GroupTreeList.FindNodeByFieldValue("HostName", op.MachineName);
            if (rootNode == null)
            {
                return;
            }
            TreeListNode groupNode = null;
            string groupName = op.smMgmtGroup.Name;
            foreach (TreeListNode child in rootNode.Nodes)
            {
                // The direct cast expects every child of a host node to carry an SmObject tag.
                SmObject tag = (SmObject) child.Tag;
                LogUtility.WriteLog("SetOperationIcon called and obj.type = " + tag.Type + " name = " + tag.Name);
                if ((tag.Type.ToLower() == ApplicationTypeConstants.PROTECTION_GROUP.ToLower()) && (tag.Name.ToLower() == groupName.ToLower()))
                {
                    groupNode = child;
                    break;
                }
            }
            if (groupNode == null)
            {
                return;
            }
            this.ApplyNodeImage(groupNode, op.OperationStatus);
        }

        public void CallbackMessage(SMOperation operation, string sMachineName, string sMessage)
        {
        }

        public void CallbackMessage(SMOperation operation, SmEventMessage eventMessage)
        {
        }

        private void GroupTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
        }

        /// <summary>
        /// The components container owns the two ImageLists created with it in InitializeComponent,
        /// so disposing it releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a docked LayoutControl holding the three-column TreeList, loaded with
        /// sample nodes in an unbound load. Render later clears those nodes and replaces them with
        /// live data.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HostVMCtrl));
            this.StateImageList = new ImageList(this.components);
            this.SMHVImageList = new ImageList(this.components);
            this.layoutControl1 = new LayoutControl();
            this.GroupTreeList = new TreeList();
            this.HostName = new TreeListColumn();
            this.Type = new TreeListColumn();
            this.MountPoint = new TreeListColumn();
            this.layoutControlGroup1 = new LayoutControlGroup();
            this.layoutControlItem1 = new LayoutControlItem();
            this.layoutControl1.BeginInit();
            this.layoutControl1.SuspendLayout();
            this.GroupTreeList.BeginInit();
            this.layoutControlGroup1.BeginInit();
            this.layoutControlItem1.BeginInit();
            base.SuspendLayout();
            this.StateImageList.ImageStream = (ImageListStreamer) resources.GetObject("StateImageList.ImageStream");
            this.StateImageList.TransparentColor = Color.Transparent;
            this.StateImageList.Images.SetKeyName(0, "acknowledge.png");
            this.StateImageList.Images.SetKeyName(1, "stop.png");
            this.SMHVImageList.ColorDepth = ColorDepth.Depth8Bit;
            this.SMHVImageList.ImageSize = new Size(0x10, 0x10);
            this.SMHVImageList.TransparentColor = Color.Transparent;
            this.layoutControl1.Controls.Add(this.GroupTreeList);
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Location = new Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.OptionsView.UseSkinIndents = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new Size(0x25c, 0xd4);
            this.layoutControl1.TabIndex = 5;
            this.layoutControl1.Text = "layoutControl1";
            this.GroupTreeList.Appearance.EvenRow.BackColor = Color.White;
            this.GroupTreeList.Appearance.EvenRow.BackColor2 = Color.White;
            this.GroupTreeList.Appearance.EvenRow.BorderColor = Color.White;
            this.GroupTreeList.Appearance.EvenRow.ForeColor = Color.Black;
            this.GroupTreeList.Appearance.EvenRow.Options.UseBackColor = true;
            this.GroupTreeList.Appearance.EvenRow.Options.UseBorderColor = true;
            this.GroupTreeList.Appearance.EvenRow.Options.UseForeColor = true;
            this.GroupTreeList.Appearance.OddRow.BackColor = Color.FromArgb(0xe3, 230, 0xe8);
            this.GroupTreeList.Appearance.OddRow.Options.UseBackColor = true;
            this.GroupTreeList.BestFitVisibleOnly = true;
            this.GroupTreeList.BorderStyle = BorderStyles.NoBorder;
            this.GroupTreeList.Columns.AddRange(new TreeListColumn[] { this.HostName, this.Type, this.MountPoint });
            this.GroupTreeList.CustomizationFormBounds = new Rectangle(0x330, 510, 0xd0, 0xa8);
            this.GroupTreeList.Location = new Point(1, 1);
            this.GroupTreeList.Margin = new System.Windows.Forms.Padding(0);
            this.GroupTreeList.Name = "GroupTreeList";
            this.GroupTreeList.BeginUnboundLoad();
            this.GroupTreeList.AppendNode(new object[] { "CLAB-A9-1", null, null }, -1, 4, 4, 1);
            this.GroupTreeList.AppendNode(new object[] { "DHCP_VM1", null, null }, 0, 3, 3, 1);
            this.GroupTreeList.AppendNode(new object[] { "Data_VHD1", "VHD", "M:" }, 1, 2, 2, 1, CheckState.Checked);
            this.GroupTreeList.AppendNode(new object[] { "Test_VHD2", "VHD", "N:" }, 1, 2, 2, 1);
            this.GroupTreeList.AppendNode(new object[] { "FTP_VM2", null, null }, 0, 3, 3, 1, CheckState.Checked);
            this.GroupTreeList.AppendNode(new object[] { "Data_VHD1", "VHD", "M:" }, 4, 2, 2, 1);
            this.GroupTreeList.AppendNode(new object[] { "Test_VHD2", "VHD", "N:" }, 4, 2, 2, 1);
            this.GroupTreeList.AppendNode(new object[] { "CLAB-A9-2", null, null }, -1, 5, 5, 1);
            this.GroupTreeList.AppendNode(new object[] { "EX_VM1", null, null }, 7, 5, 5, 1);
            this.GroupTreeList.AppendNode(new object[] { "Test_VHD2", "VHD Clone", "M:" }, 8, 5, 5, -1);
            this.GroupTreeList.AppendNode(new object[] { "Data_VHD1", "VHD", "O:" }, 8, 0, 0, 1);
            this.GroupTreeList.AppendNode(new object[] { "EX_Backup_VM1", null, null }, 7, 5, 5, -1);
            this.GroupTreeList.AppendNode(new object[] { "Test_VHD2", "VHD Clone", "M:" }, 11, 5, 5, -1);
            this.GroupTreeList.AppendNode(new object[] { "Data_VHD1", "VHD", "K:" }, 11);
            this.GroupTreeList.EndUnboundLoad();
            this.GroupTreeList.OptionsBehavior.Editable = false;
            this.GroupTreeList.OptionsView.AutoWidth = false;
            this.GroupTreeList.OptionsView.EnableAppearanceEvenRow = true;
            this.GroupTreeList.OptionsView.EnableAppearanceOddRow = true;
            this.GroupTreeList.OptionsView.ShowCheckBoxes = true;
            this.GroupTreeList.OptionsView.ShowIndicator = false;
            this.GroupTreeList.SelectImageList = this.SMHVImageList;
            this.GroupTreeList.Size = new Size(0x25a, 0xd2);
            this.GroupTreeList.TabIndex = 8;
            this.GroupTreeList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.GroupTreeList_FocusedNodeChanged);
            this.HostName.Caption = "Host Name";
            this.HostName.FieldName = "HostName";
            this.HostName.MinWidth = 0x42;
            this.HostName.Name = "HostName";
            this.HostName.Visible = true;
            this.HostName.VisibleIndex = 0;
            this.HostName.Width = 270;
            this.Type.Caption = "Type";
            this.Type.FieldName = "Type";
            this.Type.Name = "Type";
            this.Type.Visible = true;
            this.Type.VisibleIndex = 1;
            this.Type.Width = 0x9e;
            this.MountPoint.Caption = "Mount Point";
            this.MountPoint.FieldName = "MountPoint";
            this.MountPoint.Name = "MountPoint";
            this.MountPoint.Visible = true;
            this.MountPoint.VisibleIndex = 2;
            this.MountPoint.Width = 0x7d;
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { this.layoutControlItem1 });
            this.layoutControlGroup1.Location = new Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new Size(0x25c, 0xd4);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            this.layoutControlItem1.Control = this.GroupTreeList;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new Size(0x25a, 210);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.layoutControl1);
            LookAndFeel.SkinName = "iMaginary";
            base.Name = "HostVMCtrl";
            base.Size = new Size(0x25c, 0xd4);
            this.layoutControl1.EndInit();
            this.layoutControl1.ResumeLayout(false);
            this.GroupTreeList.EndInit();
            this.layoutControlGroup1.EndInit();
            this.layoutControlItem1.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Used by SetOperationStatus to marshal the call onto the UI thread through Invoke.
        /// </summary>
        public delegate void SetOperationStatusDelegate(SMOperation operation);
    }
}
