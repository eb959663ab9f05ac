/*
 * Builds and maintains a tree of managed hosts, clusters, protection groups and virtual machines,
 * draws a configuration status cell for each host, and passes tree selection, expansion and
 * mouse-up on to subscribers. RefreshControl is the entry point: on the UI thread it runs Render,
 * which clears the tree, starts a host status refresh operation, lists hosts from the local
 * server, adds protection-group subtrees and the remaining hosts, and then applies host status.
 * Expanding a protection-group node starts a resource enumeration with this control as the
 * receiver. Its results come back through SetOperationStatus, which rebuilds that group's children
 * and updates its icon. Host status from finished refresh operations, subscription events and
 * host-add events all ends in UpdateHostStatus, which swaps the host object in each matching root
 * node's Tag so the custom cell drawing shows the new state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using GaldaLor.SnapManager;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars;
using SnapMgrCoreResource;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;


namespace SnapMgrCoreClient
{

    public partial class HostGroupCtrl : DevExpress.XtraEditors.XtraUserControl, INonQueueOperation
    {
        
        /// <summary>
        /// Raised with the node being focused or re-selected. It can receive null from
        /// Fire_TreeSelectionChangedEvent when the tree is empty.
        /// </summary>
        public event TreeSelectionChanged TreeSelectionChangedEvent;
        /// <summary>
        /// Raised from GroupTreeList_BeforeExpand before the control starts any enumeration of its
        /// own for the node.
        /// </summary>
        public event TreeBeforeExpand TreeBeforeExpandEvent;
        /// <summary>
        /// Forwards the tree's MouseUp unchanged, with the tree list as the sender.
        /// </summary>
        public event MouseEventHandler TreeMouseUp;

        /// <summary>
        /// Chooses how GetParentProtectionName and GetParentHostName build a name from an SmObject.
        /// </summary>
        public enum RenderMode
        {
            SiteView,
            GroupView
        };

        /// <summary>
        /// Status icons drawn in the Configuration Status cell. Indices 0, 1 and 2 are the
        /// acknowledge, stop and Warning images added in the constructor, in that order, and
        /// GetImageindexforHosStatus depends on that order.
        /// </summary>
        private DevExpress.Utils.ImageCollection images;
        /// <summary>
        /// Read only by GetParentProtectionName and GetParentHostName. Nothing in this class
        /// assigns it after this initializer.
        /// </summary>
        private RenderMode renderMode = RenderMode.GroupView;
        /// <summary>
        /// When true, Render adds protection-group subtrees and an unprotected-resources node under
        /// every root, and expanding a protection group starts an enumeration.
        /// </summary>
        bool m_bShowProtectionGroup = true;
        /// <summary>
        /// Set to true while the empty-tree message is painted, and reset to false at the end of
        /// each Render.
        /// </summary>
        bool bUpdateEmptyStatus = false;
        public HostGroupCtrl()
        {
            
            InitializeComponent();

            // The bitmap is a horizontal strip; AddStrip cuts it into 16x16 images, the size the
            // designer set on SMHVImageList. Node image indices used by ApplyNodeImage refer to
            // positions in this list.
            System.Drawing.Bitmap bmp = SnapMgrResourceAccessor.GetBitmap("SnapInImageList");
            this.SMHVImageList.Images.AddStrip(bmp);
            ApplicationImageList.SetApplicationImagesList(this.SMHVImageList);
            // Removes the sample hierarchy the designer loads, so only data from Render ever
            // appears at run time.
            GroupTreeList.Nodes.Clear();

            images = new DevExpress.Utils.ImageCollection();
            
            // Highlights the whole focused row rather than a single cell. CustomDrawNodeCell also
            // greys that row when the tree loses focus.
            GroupTreeList.OptionsSelection.EnableAppearanceFocusedRow = true;
            GroupTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
                    
            this.GroupTreeList.OptionsBehavior.Editable = false;
            this.GroupTreeList.OptionsView.ShowHorzLines = true;
            this.GroupTreeList.OptionsView.ShowVertLines = true;
            // Overrides the designer setting that turns checkboxes on.
            this.GroupTreeList.OptionsView.ShowCheckBoxes = false;

            //for host status
            this.images.AddImage(SnapMgrResourceAccessor.GetImage("acknowledge"));
            this.images.AddImage(SnapMgrResourceAccessor.GetImage("stop"));
            // Warning goes in last, at index 2. It is used only for a cluster whose AllHostsUp is
            // false.
            this.images.AddImage(SnapMgrResourceAccessor.GetImage("Warning"));
        
            this.GroupTreeList.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(this.GroupTreeList_NodeCellStyle);
            this.GroupTreeList.BeforeExpand += new BeforeExpandEventHandler(this.GroupTreeList_BeforeExpand);
            this.GroupTreeList.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.GroupTreeList_CustomDrawNodeCell);
            this.GroupTreeList.CustomDrawEmptyArea += new CustomDrawEmptyAreaEventHandler(this.GroupTreeList_CustomDrawEmptyArea);
            this.GroupTreeList.BeforeFocusNode += new BeforeFocusNodeEventHandler(this.GroupTreeList_BeforeFocusNode);
            this.GroupTreeList.MouseUp += new MouseEventHandler(this.GroupTreeList_MouseUp);
            // The tree is empty at this point, so this expands nothing that Render will add later.
            GroupTreeList.ExpandAll();

            // CustomDrawNodeCell finds the status column by this exact caption, so renaming it
            // here turns off the custom status drawing.
            Status.Caption = "Configuration Status";
            Status.Width = 110;
            //render the node.
            if (!DesignMode)
            {
                // Skipped in the designer so that no server commands run at design time.
                RefreshControl(true);
            }
            //add event handlers
            SnapMgrSubscriptionClient.HostStatusEvent += new GaldaLor.SnapManager.HostStatus(this.SnapMgrSubscriptionClient_HostStatusEvent);

            //subscribe to host add events
            SMServerRegistrationForm.HostAddEvent += new SMServerRegistrationForm.HostAddDelegate(SMServerRegistrationForm_HostAddEvent);
            RemoteHostMgmtWizard.HostAddEvent += new RemoteHostMgmtWizard.HostAddDelegate(this.RemoteHostMgmtWizard_HostAddEvent);
            SMConfigurationWizard.HostAddEvent += new SMConfigurationWizard.HostAddDelegate(this.SMConfigurationWizard_HostAddEvent);
        }

        /// <summary>
        /// Rebuilds the tree even when host is null. Only a non-null host then gets an immediate
        /// status update.
        /// </summary>
        void RemoteHostMgmtWizard_HostAddEvent(SmHost host)
        {
            RefreshControl(true);
            if (host == null)
                return;
            List<SmHost> lstUpdatedHost = new List<SmHost>();
            lstUpdatedHost.Add(host);
            UpdateHostStatus(lstUpdatedHost);
        }
        void SMConfigurationWizard_HostAddEvent(SmHost host)
        {
            RefreshControl(true);
            if (host == null)
                return;
            List<SmHost> lstUpdatedHost = new List<SmHost>();
            lstUpdatedHost.Add(host);
            UpdateHostStatus(lstUpdatedHost);
        }
        /// <summary>
        /// Unlike the two wizard handlers, a null host leaves the tree as it is, with no rebuild.
        /// </summary>
        void SMServerRegistrationForm_HostAddEvent(SmHost host)
        {
            if (host == null)
                return;

            RefreshControl(true);

            //update its status
            List<SmHost> lstUpdatedHost = new List<SmHost>();
            lstUpdatedHost.Add(host);
            UpdateHostStatus(lstUpdatedHost);
        }        

        /// <summary>
        /// Wraps the single host in a list so the shared UpdateHostStatus path, which also moves
        /// the call onto the UI thread, can apply it.
        /// </summary>
        void SnapMgrSubscriptionClient_HostStatusEvent(GaldaLor.SnapManager.SmHost host)
        {
            List<SmHost> lstUpdatedHost = new List<SmHost>();
            lstUpdatedHost.Add(host);
            UpdateHostStatus(lstUpdatedHost);
        }

        /// <summary>
        /// Only forwards when someone has subscribed, so a mouse-up with no listeners is ignored.
        /// </summary>
        void GroupTreeList_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.TreeMouseUp != null)
            {
                TreeMouseUp(sender, e);
            }
        }
        /// <summary>
        ///  this should be a user seting item so user can change it. Currently it is hard coded to
        /// TRUE in the constructor.
        /// </summary>
        public bool ShowProtectionGroup
        {
            get
            {
                return m_bShowProtectionGroup;
            }
            set
            {
                // Setting the property rebuilds the tree straight away, with false passed on to
                // the host status refresh operation.
                m_bShowProtectionGroup = value;
                RefreshControl(false);
            }
        }

        /// <summary>
        /// Retruns the current selected node.
        /// </summary>
        public TreeListNode SelectedNode
        {
            // Returns the focused node, not the multi-selection, and can be null when nothing is
            // focused.
            get
            {
                return this.GroupTreeList.FocusedNode;
            }
        }

        /// <summary>
        /// Tells subscribers what is current after a rebuild. When nothing is focused, the first
        /// root node stands in. With an empty tree, subscribers get null.
        /// </summary>
        public void Fire_TreeSelectionChangedEvent()
        {
            if (TreeSelectionChangedEvent != null)
            {
                TreeListNode focusedNode = GroupTreeList.FocusedNode;
                if (focusedNode == null
                    && GroupTreeList.Nodes.Count > 0)
                {
                    focusedNode = GroupTreeList.Nodes[0];
                }
                TreeSelectionChangedEvent(focusedNode);
            }
        }

        
        /// <summary>
        /// Matches RefreshControl's signature so the call can be marshalled through Control.Invoke.
        /// </summary>
        public delegate void RefreshControlDelegate(bool bRefreshHostStatus);
        
        /// <summary>
        /// Can be called from any thread. Off the UI thread it blocks in Invoke until the UI thread
        /// has run Render and raised the selection event.
        /// </summary>
        public void RefreshControl(bool bRefreshHostStatus)
        {
            if (this.InvokeRequired)
            {
                Delegate d = new RefreshControlDelegate(RefreshControl);
                object[] parameters = new object[] {bRefreshHostStatus};
                if (d != null && parameters != null)
                    this.Invoke(d, parameters);
            }
            else
            {
                Render(bRefreshHostStatus);
                Fire_TreeSelectionChangedEvent();
            }
        }

        /// <summary>
        /// Part of the operation-receiver contract. Both progress-node methods have empty bodies,
        /// so calls leave the tree unchanged.
        /// </summary>
        public void AddProgressNode(SMOperation op)
        { 
            
        }

        public void RemoveProgressNode(SMOperation op)
        { 
        
        }
        /// <summary>
        /// Owner-draws only the Configuration Status cell of host and cluster nodes. Other cells
        /// get just the focused-row background fix and then default drawing.
        /// </summary>
        void GroupTreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            //the get cell value happens before we draw so to be able to fix the getcellvalue issue
            //we have to do this/
            
            if ((!GroupTreeList.Focused) &&
                (GroupTreeList.FocusedNode == e.Node))
            {
                // Keeps the focused row visible in light grey when focus has moved to another
                // control.
                e.Appearance.BackColor = Color.LightGray;
            }

            // Matches the caption set in the constructor, not the FieldName "Status".
            if (e.Column.Caption != "Configuration Status")
                return;

            if (e.Node.Tag == null)
                return;

            if (e.Node.Tag is GaldaLor.SnapManager.SmObject == false)

                return;

            SmObject smobject = (GaldaLor.SnapManager.SmObject)e.Node.Tag;
            if (smobject is SmCluster == false && smobject is GaldaLor.SnapManager.SmHost == false)
                return;

            // The cell background is filled twice, once through the appearance and once with a
            // brush of its BackColor, before the icon and text go on top.
            e.Appearance.FillRectangle(e.Cache, e.Bounds);
            
            int marginLeft = 16;
            BaseControlViewInfo baseControlViewInfo = e.EditViewInfo;
            Rectangle destRec = baseControlViewInfo.Bounds;
            // Shifts the text area right by the 16-pixel icon width and narrows it by the same
            // amount. For example, a cell at X=200 with width 110 gets text bounds at X=216 with
            // width 94, while the icon fills 200 to 215.
            destRec.Offset(marginLeft, 0);
            destRec.Size = new Size(destRec.Width - 16, destRec.Height);
            ControlGraphicsInfoArgs control = new ControlGraphicsInfoArgs(baseControlViewInfo, e.Cache, destRec);
            
            //Draw bkgnd on this rectangle
            e.Graphics.FillRectangle(new SolidBrush(e.Appearance.BackColor), e.Bounds);

            // Draw host status image
            Image image = GetImageindexforHosStatus(smobject);
            if (image != null)
            {
                e.Graphics.DrawImage(image, new Rectangle(e.Bounds.Location, new Size(16, 16)));
            }

            // The text comes from the host object in the Tag, not from the value stored in the
            // column. A Tag swapped by UpdateHostStatus therefore shows up here without any change
            // to the column value.
            string text = GetNodeTextForHostStatus(smobject);
            if (!string.IsNullOrEmpty(text))
            {
                e.CellText = text;                
            }
            e.Graphics.DrawString(e.CellText, e.Appearance.Font, new SolidBrush(e.Appearance.ForeColor), destRec, e.Appearance.GetStringFormat());
            
            
            // Stops the tree's default drawing, which would otherwise paint over the icon and text
            // drawn here.
            e.Handled = true;
        }

        /// <summary>
        /// Maps host state to a status icon. For example, an up host that is not configured gets
        /// index 1 (stop). An up cluster that is configured but not all up gets index 2 (Warning).
        /// Down or unknown gets index 1. Any other status keeps the default, index 0. An object
        /// that is not an SmHost gets null and no icon.
        /// </summary>
        private Image GetImageindexforHosStatus(SmObject smobject)
        {
            if (smobject == null)
                return null;
            SmHost host = smobject as SmHost;
            if (host == null)
                return null;

            Image imageToDraw = images.Images[0];
            if (host.HostStatus == SmHostStatus.eHostUp)
            {
                if (!host.SMCoreConfigured)
                {
                    imageToDraw = images.Images[1];
                }
                else if (host is SmCluster && ((SmCluster)host).AllHostsUp == false)
                {
                    imageToDraw = images.Images[2];
                }
                else
                {
                    imageToDraw = images.Images[0];
                }
            }
            else if (host.HostStatus == SmHostStatus.eHostDown)
            {
                imageToDraw = images.Images[1];
            }
            else if (host.HostStatus == SmHostStatus.eHostStatusUnknown)
            {
                imageToDraw = images.Images[1];
            }
            return imageToDraw;
        }

        /// <summary>
        /// Returns an empty string for null or non-host objects, and the caller then keeps the
        /// cell's existing text.
        /// </summary>
        private string GetNodeTextForHostStatus(SmObject smobject)
        {
            string text = string.Empty;
            if (smobject == null)
                return text;

            SmHost host = smobject as SmHost;
            if (host == null)
                return text;
            text = GetHostStatusString(host);

            return text;
        }

        /// <summary>
        /// Adds one application-type child under node with image 3. HasChildren is set so the node
        /// shows an expand button before any children exist. Errors are shown in a message box
        /// rather than thrown.
        /// </summary>
        public void AddApplications(TreeListNode node, SmAppType appType)
        {
            try
            {
                TreeListNode newNode = null;
                newNode = GroupTreeList.AppendNode(new object[] {appType.Name}, node);
                newNode.Tag = appType;
                newNode.SelectImageIndex = 3;
                newNode.ImageIndex = 3;
                newNode.HasChildren = true;
            }
            catch (Exception exp)
            {
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), exp.Message);
            }
        }

       
        /// <summary>
        /// Shows a wait cursor while it asks the host named in the node's HostName column for its
        /// supported application types, then adds one child per type. A failed command or a null
        /// list adds nothing.
        /// </summary>
        private void GetApplicationsSupported(TreeListNode node)
        {
            System.Windows.Forms.Cursor currentCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            string hostname = TreeListNodeHelper.NodeText(GroupTreeList, node, "HostName");
            // The port is looked up per host name through PortHelper rather than fixed.
            SnapManagerServer adaptor = new SnapManagerServer(hostname, PortHelper.GetPortHelper().GetPort(hostname));
            SMApplicationsSupportedCommand command = new SMApplicationsSupportedCommand(adaptor);           
            if (command.Execute() && command.SMApplicationsResponse.SmAppTypelist != null)
            {
                foreach (SmAppType item in command.SMApplicationsResponse.SmAppTypelist)
                {
                    AddApplications(node, item);
                }                
            }
            System.Windows.Forms.Cursor.Current = currentCursor;
        }

        /// <summary>
        /// Tells subscribers first. Then, for protection-group nodes only, it starts an enumeration
        /// of the group's resources. Results come back later through SetOperationStatus, not here.
        /// </summary>
        void GroupTreeList_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            try
            {
                if (TreeBeforeExpandEvent != null)
                {
                    this.TreeBeforeExpandEvent(e.Node);
                }

                if (e.Node.Tag != null && e.Node.Tag is SmObject)
                {
                    if (m_bShowProtectionGroup)
                    {
                        SmObject smobj = (SmObject)e.Node.Tag;
                        switch (smobj.Type)
                        {
                            // Pattern matching on the string lets the type be compared with a
                            // constant that is not a compile-time case label. This is an exact,
                            // case-sensitive match, unlike the case-insensitive checks elsewhere.
                            case string type when type == GaldaLor.SnapManager.ApplicationTypeConstants.PROTECTION_GROUP:
                                string pgname = TreeListNodeHelper.NodeText(GroupTreeList, e.Node, "HostName");
                                string hostname = TreeListNodeHelper.NodeText(GroupTreeList, e.Node.ParentNode, "HostName");
                                SmMgmtGroup mgmtGroupName = new SmMgmtGroup();
                                mgmtGroupName.Name = smobj.Name;
                                mgmtGroupName.Type = smobj.Type;
                                SmHost Host = e.Node.ParentNode.Tag as SmHost;
                                // The enumeration needs the owning host, so a protection group
                                // whose parent Tag is not an SmHost ends in the catch below and a
                                // message box.
                                if (Host == null)
                                    throw new Exception("Parent node is not valid, parent should be of type SmHost");
                                
                                ResourceEnumOperation objNodeRefreshOperation = new ResourceEnumOperation(Host, mgmtGroupName);                                
                                
                                // Passes this control as the receiver, so completion and progress
                                // reach SetOperationStatus.
                                ResourceEnumDelegator supportedApplicationDelegator = new ResourceEnumDelegator(this, objNodeRefreshOperation);
                                supportedApplicationDelegator.Start();
                                
                                break;
                        }

                    }
                }
            }
            catch (Exception exp)
            {
                LogUtility.WriteLog("GroupTreeList_BeforeExpand thrown an exception = " + exp.Message);
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), exp.Message);
            }
        }

        /// <summary>
        /// Makes host, protection-group and cluster rows bold, but only when they have or can load
        /// children. Type names are compared case-insensitively.
        /// </summary>
        void GroupTreeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            //change the fonts for host achd nodes
            if (e.Node.Tag is GaldaLor.SnapManager.SmObject)
            {
                GaldaLor.SnapManager.SmObject smObj = (GaldaLor.SnapManager.SmObject)e.Node.Tag;
                if (smObj == null)
                    return;
                if ((string.Compare(smObj.Type, GaldaLor.SnapManager.ApplicationTypeConstants.HOST, true) == 0)
                    || (string.Compare(smObj.Type, GaldaLor.SnapManager.ApplicationTypeConstants.PROTECTION_GROUP, true) == 0)
                   || (string.Compare(smObj.Type, GaldaLor.SnapManager.ApplicationTypeConstants.CLUSTER, true) == 0))
                {
                    if (e.Node.HasChildren == true)
                    {
                        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    }
                }
            }
        }

        /// <summary>
        /// In SiteView the parent's name is used; in GroupView it is the object's own name. Any
        /// other mode returns an empty string.
        /// </summary>
        public string GetParentProtectionName(SmObject obj)
        {
            string parentName = "";
            if (renderMode == RenderMode.SiteView)
                parentName = obj.Parent.Name;

            else if (renderMode == RenderMode.GroupView)
            {
                parentName = obj.Name;
            }
            return parentName;
        }
        /// <summary>
        /// Both modes return the object's own name.
        /// </summary>
        public string GetParentHostName(SmObject obj)
        {
            string parentName = "";
            if (renderMode == RenderMode.SiteView)
                parentName = obj.Name;

            else if (renderMode == RenderMode.GroupView)
            {

                parentName = obj.Name;
            }
            return parentName;
        }
        /// <summary>
        /// Starts a host status refresh against the local server. The operation's flag carries
        /// bRefreshHostStatus. The finished host list comes back through SetOperationStatus. Errors
        /// are only logged, so Render continues even if this fails.
        /// </summary>
        void RefreshHostStatus(bool bRefreshHostStatus)
        {
            LogUtility.WriteLog("RefreshHostStatus called");
            try
            {
                {

                    HostStatusRefreshOperation mgmtgrouprefresh = new HostStatusRefreshOperation("localhost");
                    HostStatusRefreshDelegator hostStatusRefreshDelegator = new HostStatusRefreshDelegator(this, mgmtgrouprefresh);
                    if (hostStatusRefreshDelegator != null)
                    {
                        mgmtgrouprefresh.RefreshHostStatus = bRefreshHostStatus;
                        hostStatusRefreshDelegator.Start();
                        
                    }
                }
            }
            catch (Exception exp)
            {
                LogUtility.WriteLog("RefreshHostStatus thrown an exception = " + exp.Message);
            }
            finally
            {
                LogUtility.WriteLog("RefreshHostStatus finished execution");
            }
        }

        /// <summary>
        /// Rebuilds the whole tree from the local server. Errors are logged and shown in a message
        /// box, and the tree is left with whatever was added before the failure.
        /// </summary>
        void Render(bool bRefreshHostStatus)
        {
            try
            {
                {
                    List<SmObject> protectionGroupList = new List<SmObject>();
                    List<SmHost> HostList = new List<SmHost>();
                    // Remove the existing nodes

                    this.GroupTreeList.Nodes.Clear();

                    //only after the hoststatus refresh is done we should call the hostenum.
                    RefreshHostStatus(bRefreshHostStatus);

                    // Host enumeration always goes to the local server on its configured port. If
                    // Execute fails, HostList stays the empty list created above, and no host
                    // nodes are added.
                    SMHostEnumCommand HostEnumcmd = new SMHostEnumCommand(new GaldaLor.SnapManager.SnapManagerServer(GaldaLor.SnapManager.PortConstants.LOCALHOST, GaldaLor.SnapManager.PortHelper.GetPortHelper().GetPort(GaldaLor.SnapManager.PortConstants.LOCALHOST)));
                    if (HostEnumcmd.Execute() == true)
                    {
                        // Add the management groups
                        HostList = HostEnumcmd.Hosts;
                        // A null or empty list returns early, before any protection groups are
                        // loaded. The finally block still runs.
                        if (HostList == null || HostList.Count == 0)
                        {
                            LogUtility.WriteLog("MMC could not get the host list information, returning");
                            return;
                        }
                    }
                    //Begin Loading call if node is only added through code.
                    this.GroupTreeList.BeginUnboundLoad();
                    // Add protection groups
                    if (m_bShowProtectionGroup)
                    {

                        // Each returned item is a host with its protection groups as children.
                        // AddNode recurses, so each becomes a full subtree.
                        protectionGroupList = GetProtectionGroupsGroupedBasedOnHost();
                        foreach (SmObject item in protectionGroupList)
                        {
                            AddNode(item, null);
                        }
                    }

                    // Add host
                    bool bAlreadyAdded = false;
                    foreach (SmHost Host in HostList)
                    {
                        // Skips hosts already placed as protection-group roots, comparing names
                        // case-insensitively, so each host appears once at the root.
                        bAlreadyAdded = CheckAlreadyAdded(Host, protectionGroupList);

                        if (bAlreadyAdded == false)
                        {
                            //clear this host object; we dont get information about the child hyperv hosts
                            Host.Children.Clear();
                            AddNode(Host, null);
                        }
                    }
                                      
                    if (m_bShowProtectionGroup)
                    {
                        // Every root node, whether from a protection group or a plain host, gets
                        // one unprotected-resources child. Because HasChildren is true, expanding
                        // it goes through GroupTreeList_BeforeExpand like any protection group.
                        foreach (TreeListNode hostNode in GroupTreeList.Nodes)
                        {
                            TreeListNode newNode = null;
                            newNode = GroupTreeList.AppendNode(new object[]
                            {
                                SnapMgrCoreResource.MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP,
                                ApplicationTypeConstants.PROTECTION_GROUP,
                                ""
                            }, hostNode);
                            SmObject obj = new SmObject();
                            obj.Type = ApplicationTypeConstants.PROTECTION_GROUP;
                            obj.Name = SnapMgrCoreResource.MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP;
                            newNode.Tag = obj;
                            ApplyNodeImage(newNode, SMOperationStatus.OperationNotStarted); //default.
                            newNode.HasChildren = true;
                        }
                    }
                    // Applies the enumerated host objects to the root nodes so their status cells
                    // reflect this enumeration.
                    this.UpdateHostStatus(HostList);
                }
            }
            catch (Exception exp)
            {
                LogUtility.WriteLog(string.Format("HostGroupCtrl::Render node failed reason = {0}", exp.Message));
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), exp.Message);
            }
            finally
            {
                // Column widths are fitted after the nodes are in place. EndUnboundLoad then ends
                // the batch started by BeginUnboundLoad.
                GroupTreeList.BestFitColumns(true);
                GroupTreeList.EndUnboundLoad();
                bUpdateEmptyStatus = false;
            }
        }

        /// <summary>
        /// Returns true if any item's name equals the host's name, ignoring case. An empty list
        /// returns false.
        /// </summary>
        private bool CheckAlreadyAdded(SmHost host, List<SmObject> hostList)
        {
            bool bRetry = false;
            foreach (SmObject obj in hostList)
            {
                if (obj.Name.ToLower() == host.Name.ToLower())
                {
                    return true;
                }
            }
            return bRetry;
        }

        public delegate void UpdateHostStatusDelegate(List<SmHost> listHost);
        /// <summary>
        /// Can be called from any thread and blocks in Invoke when marshalled. For each host it
        /// checks only root nodes, and only those whose Tag is already an SmHost get the new
        /// object, so nodes of other kinds that share a name are left alone.
        /// </summary>
        public void UpdateHostStatus(List<SmHost> listHost)
        {
            if (listHost == null)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                Delegate d = new UpdateHostStatusDelegate(UpdateHostStatus);
                object[] parameters = new object[] { listHost };
                if (d != null && parameters != null)
                    this.Invoke(d, parameters);
            }
            else
            {
                foreach (SmHost Host in listHost)
                {
                    string szHostname = Host.Name;
                    foreach (TreeListNode node in GroupTreeList.Nodes)
                    {
                        string szNodeHostname = TreeListNodeHelper.NodeText(GroupTreeList, node, "HostName");
                        if (szHostname.ToLower() == szNodeHostname.ToLower())
                        {
                            SmHost nodeHost = node.Tag as SmHost;
                            if (nodeHost != null)
                            {
                                // Replacing the Tag is how status changes: CustomDrawNodeCell
                                // reads state from the Tag on the next paint, which Refresh below
                                // triggers.
                                node.Tag = Host; //update the host status part
                                // A selected node is re-announced so subscribers see the new host
                                // object rather than the old one.
                                if (node.Selected && TreeSelectionChangedEvent != null)
                                    TreeSelectionChangedEvent(node);
                                GroupTreeList.Refresh();                          
                            }
                        } 
                    }
                }
            }
        }

        /// <summary>
        /// Up hosts report Configured or Not configured depending on SMCoreConfigured. Down becomes
        /// Not Reachable and unknown becomes Status Unknown. Any other status gives an empty
        /// string.
        /// </summary>
        string GetHostStatusString(SmHost host)
        {
            string statusString = string.Empty;
            if (host == null)
                return statusString;
            
            if (host.HostStatus == SmHostStatus.eHostUp)
            {
                if (!host.SMCoreConfigured)
                {  
                    statusString =    "Not configured";
                }
                else
                {
                    statusString = "Configured";
                }
            }
            else
            {
                if (host.HostStatus == SmHostStatus.eHostDown)
                {
                   statusString = "Not Reachable";
                }
                else
                    if (host.HostStatus == SmHostStatus.eHostStatusUnknown)
                    {
                        statusString = "Status Unknown";
                    }
            }
            return statusString;
        }

        /// <summary>
        /// Appends grp under nodeParent, with null meaning the root, and then recurses through its
        /// children. A failure shows a message box for that object and its subtree, while siblings
        /// already being looped over are still added.
        /// </summary>
        public void AddNode(SmObject grp, TreeListNode nodeParent)
        {
            try
            {
                LogUtility.WriteLog(string.Format("AddNode called with Name = {0} type = {1}", grp.Name, grp.Type));

                TreeListNode node = null;

                string szHostConfigureStatus = string.Empty;
                // Only hosts get status text in the third column. It is taken from the object at
                // insertion time, and later changes are shown through the custom drawing.
                if (grp is SmHost)
                    szHostConfigureStatus = GetNodeTextForHostStatus(grp);
                else
                    szHostConfigureStatus = string.Empty;
                node = GroupTreeList.AppendNode(new object[] { grp.Name, grp.Type, szHostConfigureStatus }, nodeParent);
                node.Tag = grp;
                ApplyNodeImage(node, SMOperationStatus.OperationNotStarted);

                node.HasChildren = false;


                // Any non-null Children collection, even an empty one, gives the node an expand
                // button.
                if (grp.Children != null)
                {
                    node.HasChildren = true;

                    foreach (SmObject child in grp.Children)
                    {

                        AddNode(child, node);
                    }
                }
            }
            catch (Exception exp)
            {
                LogUtility.WriteLog("Add node failed reason = " + exp.Message);
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), exp.Message);
            }
        }

        /*this is the protection groups grouped based on host.
         * */
        private List<SmObject> GetProtectionGroupsGroupedBasedOnHost()
        {
            // Clears the tree again as a side effect before returning the groups, so call it
            // before adding any root nodes.
            GroupTreeList.Nodes.Clear();//Remove the existing nodes

            // Get the protection groups grouped based on the host
            return SmProtectionGroupManager.GetProtectionGroupMgr().GetProtectionGroupsGroupedBasedOnHost();
        }

        /// <summary>
        /// Raises the selection event with the node about to receive focus, before FocusedNode
        /// changes, so handlers should use the argument and not SelectedNode.
        /// </summary>
        void GroupTreeList_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            // Get the Display Value before going to the other function
            string title = e.Node.GetDisplayText(GroupTreeList.Columns["HostName"]);

            if (TreeSelectionChangedEvent != null)
            {
                this.TreeSelectionChangedEvent(e.Node);
            }
        }

        /// <summary>
        /// Searches only root nodes, by HostName column text and ignoring case, and returns the
        /// first match or null.
        /// </summary>
        TreeListNode FindNode(string searchString)
        {
            TreeListNode foundedit = null;

            foreach (TreeListNode nodecur in GroupTreeList.Nodes)
            {
                string nodetext = TextNode(nodecur);

                if (nodetext.ToLower() == searchString.ToLower())
                {
                    foundedit = nodecur;
                    break;
                }
            }

            return foundedit;
        }

        /// <summary>
        /// Finds the node that an enumeration belongs to: first the root named by the operation's
        /// machine name, then the child whose HostName text matches the management group's name,
        /// ignoring case. Returns null if either step fails.
        /// </summary>
        TreeListNode GetOperationRootNode(ResourceEnumOperation op)
        {
            string searchstring = op.MachineName;
            LogUtility.WriteLog("GetOperationTreeRootNode called with search string = " + searchstring);
            ResourceEnumOperation resourceenumoperation = (ResourceEnumOperation)op;
            TreeListNode nodecur = FindNode(searchstring);
            if (nodecur == null)
            {
                return null;
            }


            TreeListNode foundedit = null;

            foreach (TreeListNode nodetemp in nodecur.Nodes)
            {
                string nodetext = TreeListNodeHelper.NodeText(GroupTreeList, nodetemp, "HostName");

                if (String.Compare(nodetext, resourceenumoperation.smMgmtGroup.Name, true) == 0)
                {
                    foundedit = nodetemp;
                    break;
                }
            }

            return foundedit;
        }

        /// <summary>
        /// Always owner-draws the area below the rows. The guidance text appears only when there
        /// are no nodes; otherwise an empty string is drawn.
        /// </summary>
        void GroupTreeList_CustomDrawEmptyArea(object sender, CustomDrawEmptyAreaEventArgs e)
        {
            string str = "";

            if (GroupTreeList.Nodes.Count <= 0)
            {
                str = "SnapManager for Hyper-V console is currently not managing any Hyper-V hosts. You can add a new host or cluster by selecting 'Add Host' action item from the Actions pane.";
                if (!bUpdateEmptyStatus)
                {
                    bUpdateEmptyStatus = true;
                }
            }
            Font font = new Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular);
            // The text box starts 10 pixels in from the left and 20 down from the top, and is 5
            // pixels narrower and shorter than the empty area.
            Rectangle rec1 = new Rectangle(e.Bounds.Left + 10, e.Bounds.Top + 20,
               e.Bounds.Width - 5, e.Bounds.Height - 5);

            e.Graphics.DrawString(str, font, Brushes.Gray, rec1);

            e.Handled = true;


        }
       
        /// <summary>
        /// Chooses node and selected-node images from the object's type, and for protection groups
        /// from the operation status too. Every branch except the busy one also sets the state
        /// image to the ADDSERVER index.
        /// </summary>
        private void ApplyNodeImage(TreeListNode node, SMOperationStatus status )
        {
            int imageindex = -1;
            int statusIndex = ApplicationControlImages.ADDSERVER;
            if (node.Tag is GaldaLor.SnapManager.SmObject)
            {
                GaldaLor.SnapManager.SmObject smObj = (GaldaLor.SnapManager.SmObject)node.Tag;
                // Host and cluster nodes get the same image whether or not SM core is configured.
                if (string.Compare(smObj.Type, GaldaLor.SnapManager.ApplicationTypeConstants.HOST, true) == 0)
                {
                    SmHost host = smObj as SmHost;
                    if (host.SMCoreConfigured == true)
                    {
                       imageindex = ApplicationControlImages.HOST3;
                    }
                    else
                    {
                        imageindex = ApplicationControlImages.HOST3;
                    }
                    node.SelectImageIndex = imageindex;
                    node.ImageIndex = imageindex;
                    node.StateImageIndex = statusIndex;
                   

                }
                else if (String.Compare(smObj.Type, GaldaLor.SnapManager.ApplicationTypeConstants.CLUSTER, true) == 0)
                {
                    SmHost host = smObj as SmHost;
                    if (host.SMCoreConfigured == true)
                    {
                        imageindex = ApplicationControlImages.CLUSTER;
                    }
                    else
                    {
                        imageindex = ApplicationControlImages.CLUSTER;
                    }
                    node.SelectImageIndex = imageindex;
                    node.ImageIndex = imageindex;
                    node.StateImageIndex = statusIndex;
                   
                }

                // A separate if chain, so host and cluster objects also fall through to these
                // checks, which match none of their types.
                if (String.Compare(smObj.Type, GaldaLor.SnapManager.ApplicationTypeConstants.PROTECTION_GROUP, true) == 0)
                {
                    // While an enumeration is running, the group shows the busy image.
                    // SetOperationIcon calls this again with the final status to put the normal
                    // image back.
                    if(status == SMOperationStatus.OperationStarted || status == SMOperationStatus.OperationProgress)
                    {
                        node.SelectImageIndex = ApplicationControlImages.BUSY;
                        node.ImageIndex = ApplicationControlImages.BUSY;
                    }
                    else
                    {
                        if (smObj.Name == MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP)
                        {
                            node.SelectImageIndex = ApplicationControlImages.UNPROTECTEDRESOURCES;
                            node.ImageIndex = 10;
                            node.StateImageIndex = statusIndex;
                        }
                        else
                        {
                            node.SelectImageIndex = ApplicationControlImages.DATASET;
                            node.ImageIndex = ApplicationControlImages.DATASET;
                            node.StateImageIndex = statusIndex;
                        }
                    }
                }
                else if (smObj.Type == GaldaLor.SnapManager.ApplicationTypeConstants.EXCHANGE_STORAGE_GROUP)
                {
                    node.SelectImageIndex = ApplicationControlImages.EXCHANGE;
                    node.ImageIndex = ApplicationControlImages.EXCHANGE;
                    node.StateImageIndex = statusIndex;                
                }
                else if (smObj.Type == GaldaLor.SnapManager.ApplicationTypeConstants.HYPERV_VM)
                {
                    object DataHolder = smObj.Dataholder;
                    // A string Dataholder equal to the deleted marker, ignoring case, shows the
                    // deleted-VM image. A string Dataholder of any other value matches neither
                    // branch and leaves the node's images unchanged.
                    if (DataHolder != null && DataHolder is string)
                    {
                        string s = DataHolder as string;
                        if (s.ToLower() == GaldaLor.SnapManager.ApplicationTypeConstants.HYPERV_VM_DELETED.ToLower())
                        {
                            node.SelectImageIndex = ApplicationControlImages.VMDELETED;
                            node.ImageIndex = ApplicationControlImages.VMDELETED;
                            node.StateImageIndex = statusIndex;
                            return;
                        }
                    }
                    else
                    {
                        int SelectImageIndex = ApplicationControlImages.VM;
                        int VmImageIndex = ApplicationControlImages.VM;
                        // Virtual machines with full details take their images from their storage
                        // type. Plain SmObject entries keep the generic VM image.
                        if (smObj is SmHyperVVM)
                        {
                            SmHyperVVM hypervVM = null;
                            hypervVM = smObj as SmHyperVVM;
                           
                            ApplicationImageList.GetNodeImage(hypervVM.vminfoDetail.StorageType, out SelectImageIndex, out VmImageIndex);
                        }
                        node.SelectImageIndex = SelectImageIndex;
                        node.ImageIndex = VmImageIndex;
                        node.StateImageIndex = statusIndex;
                    }
                }
            }
        }

        public delegate void SetOperationStatusDelegate(SMOperation operation);
        /// <summary>
        /// The receiver callback for operations started by this control. It may run on a worker
        /// thread, so it moves itself onto the UI thread and blocks there until done.
        /// </summary>
        public void SetOperationStatus(SMOperation op)
        {
            if (this.InvokeRequired)
            {
                Delegate d = new SetOperationStatusDelegate(this.SetOperationStatus);
                object[] parameters = new object[] { op };
                if (d != null && parameters != null)
                    this.Invoke(d, parameters);
            }
            else
            {
                if (op is ResourceEnumOperation)
                {
                    // Children are replaced only when the enumeration is done. The icon is updated
                    // on every status change, so the group shows busy while it runs.
                    if (op.OperationStatus == SMOperationStatus.OperationDone)
                    {
                        UpdateResourceData(op as ResourceEnumOperation);
                    }
                    SetOperationIcon(op as ResourceEnumOperation);
                }
                else if ((op is HostStatusRefreshOperation) && (op.OperationStatus == SMOperationStatus.OperationDone))
                {
                    HostStatusRefreshOperation mgmtgrprefreh = (HostStatusRefreshOperation)op as HostStatusRefreshOperation;
                    if (mgmtgrprefreh != null)
                    {
                        List<SmHost> HostList = null;
                        HostList = (List<SmHost>)mgmtgrprefreh.HostList;
                        // An empty or null host list from the refresh changes nothing in the tree.
                        if ((HostList != null) && (HostList.Count > 0))
                        {
                            UpdateHostStatus(HostList);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the HostName column text of a node; FindNode uses it for name matching.
        /// </summary>
        public string TextNode(TreeListNode nodecur)
        {
            return TreeListNodeHelper.NodeText(GroupTreeList, nodecur, "HostName");
        }

        /// <summary>
        /// Replaces all existing children of the enumerated group with one child per returned
        /// object, so a repeated expand does not add duplicates. A null root node means the group
        /// is no longer in the tree, and the results are dropped.
        /// </summary>
        void UpdateResourceData(ResourceEnumOperation operation)
        {
            ResourceEnumOperation responseobj = (ResourceEnumOperation)operation;
            TreeListNode rootNode = GetOperationRootNode(responseobj);

            if (rootNode == null)
                return;

            rootNode.Nodes.Clear();

            foreach (SmObject copyobj in responseobj.SMchildobjects)
            {
                SmHyperVVM hypervobj = null;
                if (copyobj is SmHyperVVM)
                {
                    hypervobj = copyobj as SmHyperVVM;
                }
                TreeListNode node = null;
                // Every child is labelled with the Hyper-V VM type in the Type column, whatever
                // its object type. The Tag keeps the object itself, and ApplyNodeImage reads its
                // real type from there.
                node = GroupTreeList.AppendNode(new object[] {copyobj.Name, ApplicationTypeConstants.HYPERV_VM, ""}, rootNode);
                node.Tag = (object)(hypervobj == null ? copyobj : hypervobj);
                ApplyNodeImage(node, SMOperationStatus.OperationNotStarted);
            }
        }

        /// <summary>
        /// Finds the protection-group child named by the operation under the machine's root node
        /// and redraws its image for the current operation status. It returns quietly if either
        /// node is missing.
        /// </summary>
        public void SetOperationIcon(ResourceEnumOperation op)
        {
            TreeListNode managementGroupNodeName = FindNode(op.MachineName);
            if (managementGroupNodeName == null)
            {
                return;
            }

            TreeListNode node = null;

            string nodename = op.smMgmtGroup.Name;

            foreach (TreeListNode nodeTemp in managementGroupNodeName.Nodes)
            {
                // Expects every child of a root node to carry an SmObject Tag, which AddNode,
                // Render and UpdateResourceData all set.
                SmObject nodeTag = (SmObject)nodeTemp.Tag;
                LogUtility.WriteLog("SetOperationIcon called and obj.type = " + nodeTag.Type + " name = " + nodeTag.Name);

                if ((String.Compare(nodeTag.Type, ApplicationTypeConstants.PROTECTION_GROUP, true) == 0)
                    && (String.Compare(nodeTag.Name, nodename, true) == 0))
                {
                    node = nodeTemp;
                    break;
                }
            }

            if (node == null)
            {
                return;
            }
            
            ApplyNodeImage(node, op.OperationStatus);
        }

        public void CallbackMessage(SMOperation operation, string sMachineName, string sMessage)
        {
            //not used
        }
        public void CallbackMessage(SMOperation operation, SmEventMessage eventMessage)
        {
            //not used
        }

        /// <summary>
        /// Takes the column chooser out of the header context menu so users cannot hide or restore
        /// columns.
        /// </summary>
        void GroupTreeList_ShowTreeListMenu(object sender, TreeListMenuEventArgs e)
        {
            foreach (DevExpress.Utils.Menu.DXMenuItem item in e.Menu.Items)
            {
                if (item.Caption == "Column Chooser")
                {
                    e.Menu.Items.Remove(item);
                    // Leaving the loop right after Remove is required, because changing the
                    // collection would break the running foreach enumeration.
                    break;
                }
            }
        }

        /// <summary>
        /// Looks only at root nodes, ignoring case. When a node is found it is focused and
        /// selected; otherwise null is returned and focus is unchanged.
        /// </summary>
        public TreeListNode SelectNode(string nodeName)
        {
            TreeListNode foundNode = FindNode(nodeName);
            if (foundNode != null)
            {
                GroupTreeList.FocusedNode = foundNode;
                foundNode.Selected = true;
            }
            return foundNode;
        }
    }
}
