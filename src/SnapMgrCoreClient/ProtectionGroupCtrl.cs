using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Drawing;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using System.Collections;
using GaldaLor.SnapManager;
using SnapMgrCoreResource;
namespace SnapMgrCoreClient
{
    /// <summary>
    /// This class is used to display the protection groups on the server mmc 
    /// </summary>
    public partial class ProtectionGroupCtrl : DevExpress.XtraEditors.XtraUserControl, INonQueueOperation
    {
        public delegate void SetOperationStatusDelegate(SMOperation operation);
        // event ,delegate and implementation of event for TreeSelectionChanged
        public event TreeSelectionChanged TreeSelectionChangedEvent;

        // event ,delegate and implementation of event for TreeMouseDown
        public event TreeMouseDown TreeMouseDownEvent;

        // event ,delegate and implementation of event for TreeBeforeExpand
        public event TreeBeforeExpand TreeBeforeExpandEvent;

        public event MouseEventHandler TreeMouseUp;

        public bool ShowUnProtectedResources
        {
            get
            {
                return m_bShowUnProtectedResources;

            }
            set
            {
                m_bShowUnProtectedResources = value;
                // Setting the property rebuilds the whole tree from the server, even when the
                // value does not change.
                RefreshControl();
            }
        }

        private DevExpress.Utils.ImageCollection images;

        private System.Collections.Generic.List<SmMgmtGroup> group = new System.Collections.Generic.List<SmMgmtGroup>();
        private RenderMode renderMode = RenderMode.GroupView;

        private bool m_bShowUnProtectedResources = true;

        // add dataset status member variables
        private Dictionary<string, SmPgReportInfo> m_DatasetStatus = new Dictionary<string, SmPgReportInfo>();
        private object m_dataSetlock = new object();

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ProtectionGroupCtrl()
        {
            InitializeComponent();
            // The strip bitmap is split into 16x16 images because SMHVImageList.ImageSize is set
            // to 16x16 in the designer; the ImageIndex values used in ApplyNodeImage index into
            // this strip.
            System.Drawing.Bitmap bm = SnapMgrCoreResource.SnapMgrResourceAccessor.GetBitmap("SnapInImageList");

            SMHVImageList.Images.AddStrip(bm);
            GroupTreeList.Nodes.Clear();
            images = new ImageCollection();

            ApplicationImageList.SetApplicationImagesList(SMHVImageList);

            GroupTreeList.OptionsSelection.EnableAppearanceFocusedRow = true;
            GroupTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;

            // make this outlook like control
            GroupTreeList.OptionsBehavior.Editable = false;
            GroupTreeList.OptionsView.ShowHorzLines = true;
            GroupTreeList.OptionsView.ShowVertLines = true;
            GroupTreeList.OptionsView.ShowCheckBoxes = false;

            // add images for dataset status report
            images.AddImage(SnapMgrResourceAccessor.GetImage("acknowledge"));
            images.AddImage(SnapMgrResourceAccessor.GetImage("stop"));

            // add handlers
            GroupTreeList.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(GroupTreeList_NodeCellStyle);
            GroupTreeList.BeforeExpand += new BeforeExpandEventHandler(GroupTreeList_BeforeExpand);

            // add custom draw event handler
            GroupTreeList.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(GroupTreeList_CustomDrawNodeCell);
            GroupTreeList.CustomDrawEmptyArea += new CustomDrawEmptyAreaEventHandler(GroupTreeList_CustomDrawEmptyArea);


            // Add BeforeFocusNode Event Handler
            GroupTreeList.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(GroupTreeList_BeforeFocusNode);
            GroupTreeList.AfterFocusNode += new NodeEventHandler(GroupTreeList_AfterFocusNode);
           
          GroupTreeList.MouseUp += new MouseEventHandler(GroupTreeList_MouseUp);

            // Add after collapse event
            GroupTreeList.AfterCollapse += new NodeEventHandler(GroupTreeList_AfterCollapsed);

            // RefreshControl below clears and rebuilds the nodes, so this ExpandAll only affects
            // the designer's sample nodes.
            GroupTreeList.ExpandAll();

            // Construction contacts the local server right away, and it does so again each time
            // ShowUnProtectedResources is set.
            RefreshControl();
        }

        /// <summary>
        /// event handler for listen to notification from dataset status thread
        /// </summary>
        /// <param name="op"></param>
        private void DatasetRefreshEvent(DatasetStatusOperation op)
        {
            if (op == null)
            {
                return;
            }
            lock (m_dataSetlock)
            {
                DatasetStatusOperation dsOp = op;
                // The whole dictionary is swapped under the lock instead of merged, so datasets
                // missing from the new report drop back to OK.
                m_DatasetStatus = dsOp.DatasetStatus;
            }
        }

        /// <summary>
        /// return dataset status image index for a dataset.
        /// </summary>
        /// <param name="dataset">input dataset</param>
        /// <returns>index to image</returns>
        private Image GetImageindexforDatasetStatus(SmObject dataset)
        {
            // Image 0 is the acknowledge icon and image 1 the stop icon, as added in the
            // constructor; any status other than SM_ERROR, including unknown values, maps to image
            // 0.
            Image idx = images.Images[0];
            SmStatus status =  GetDatasetStatus(dataset);
            if (status == SmStatus.eSuccess)
            {
                idx = images.Images[0];
            }
            else if  ( status == SmStatus.eCancelled )
            {
                idx = images.Images[0];
            }
            else if (status == SmStatus.eError)
            {
                idx = images.Images[1];
            }

            return idx;
        }

        /// <summary>
        /// return dataset status text for a dataset
        /// </summary>
        /// <param name="dataset">input dataset</param>
        /// <returns>status string</returns>
        private String GetStatusforDatasetStatus(SmObject dataset)
        {
            // Only SM_ERROR yields "Failed"; OK, cancelled and every other status show as "OK".
            string status = "OK";
            SmStatus dsStatus = GetDatasetStatus(dataset);
            if (dsStatus == SmStatus.eSuccess)
            {
                status = "OK";
            }
            else if (dsStatus == SmStatus.eCancelled)
            {
                status = "OK";
            }
            else if (dsStatus == SmStatus.eError)
            {
                status = "Failed";
            }

            return status;
        }

        /// <summary>
        /// get dataset status for a dataset
        /// </summary>
        /// <param name="dataset">input dataset</param>
        /// <returns>dataset status</returns>
        private SmStatus GetDatasetStatus(SmObject dataset)
        {
            SmStatus result = SmStatus.eSuccess;
            // This null check sits outside the lock, so it reads the field while another caller
            // may be replacing it in DatasetRefreshEvent.
            if (m_DatasetStatus == null)
            {
                return result;
            }
            // The lock keeps the lookup and the read of Status consistent with SetProtectionStatus
            // and with a dictionary being swapped in by DatasetRefreshEvent.
            lock (m_dataSetlock)
            {
                // Status is keyed by dataset Name, not Id, so two datasets with the same name
                // share one status entry.
                string name = dataset.Name;
                if (m_DatasetStatus.ContainsKey(name))
                {
                    SmPgReportInfo pgStatus = m_DatasetStatus[name];
                    if (pgStatus == null)
                    {
                        // A dataset with no entry, or a null entry, is reported as SM_OK and is
                        // shown with the OK icon and text.
                        return result;
                    }
                    result = pgStatus.Status;
                }
                return result;
            }
        }


        private void GroupTreeList_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (TreeMouseUp != null)
            {
                TreeMouseUp(sender, e);
            }
        }

        void GroupTreeList_AfterFocusNode(object sender, NodeEventArgs e)
        {
            // If an event handler has been set, invoke the delegate. 
            if (TreeSelectionChangedEvent != null)
            {
                TreeSelectionChangedEvent(e.Node);
            }
        }

        void GroupTreeList_AfterCollapsed(object sender, NodeEventArgs e)
        {
            // If an event handler has been set, invoke the delegate. 
            if (TreeSelectionChangedEvent != null)
            {
                TreeSelectionChangedEvent(e.Node);
            }
        }

        /// <summary>
        /// Resizes the control based on the treelist nodes
        /// </summary>
        public void ResizeControl()
        {
        }

        /// <summary>
        /// Returns the selected node from the TreeList
        /// </summary>
        public DevExpress.XtraTreeList.Nodes.TreeListNode SelectedNode
        {
            get 
            { 
                return GroupTreeList.FocusedNode; 
            }
            set 
            { 
                GroupTreeList.FocusedNode = value; 
            }
        }

        /// <summary>
        /// Returns the currently selected node text
        /// </summary>
        public string SelectedNodeText
        {
            get
            {
                System.String nodeText = "";
                TreeListNode nodecur = SelectedNode;
                nodeText =  TextNode(nodecur);

                return nodeText;
            }

        }
        /// <summary>
        /// This function will raise a Selection Changed event
        /// This event is usefull to  a client control to refresh itself
        /// based on the Selection
        /// </summary>
        public void Fire_TreeSelectionChangedEvent()
        {
            if (TreeSelectionChangedEvent != null)
            {
                TreeListNode selNode = GroupTreeList.FocusedNode;
                if (selNode == null && GroupTreeList.Nodes.Count > 0)
                {
                    selNode = GroupTreeList.Nodes[0];
                }

                if (selNode != null)
                {
                    TreeSelectionChangedEvent(selNode);
                }
            }
        }

        /// <summary>
        /// This method refreshes the control by loading the protection groups from the local server.
        /// </summary>
        /// 
        public void RefreshControl()
        {
            String targetName = PortConstants.LOCALHOST;

            // The port for the local server comes from PortHelper; a failed enumeration keeps the
            // previous tree and group list.
            SnapManagerServer server = new SnapManagerServer(targetName, PortHelper.GetPortHelper().GetPort(targetName));

            SMProtectionGroupEnumCommand PGEnumCmd = new SMProtectionGroupEnumCommand(server);
            if (PGEnumCmd.Execute())
            {
                group = PGEnumCmd.ProtectionGroups;
                Render(group); // Construct tree
            }

            // Add fetch dataset status code    
            DatasetStatusOperation op = new DatasetStatusOperation(PortConstants.LOCALHOST);
            DatasetStatusDelegator dsDelegator = new DatasetStatusDelegator(this, op);
            dsDelegator.Start();

            // Select the first node in the GroupTreeList
            Fire_TreeSelectionChangedEvent();
        }

        /// <summary>
        /// Customized drawing of the treelist node cells
        /// xtratreelist is a huge framework and 
        /// this code adds an ability to set the font of a node
        /// so that it can be highlighted.
        /// Handles node highlighting for dataset and status icon/text
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void  GroupTreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {

            // Job 1: set focus dataset background color 
            if(!this.GroupTreeList.Focused && GroupTreeList.FocusedNode == e.Node)
               e.Appearance.BackColor = System.Drawing.Color.LightGray;

            // Job 2: draw status column
            if(e.Column.Caption!="Status")
                return;

            SmObject smDataset = null;
            
            if(e.Node.Tag is SmObject)
            {    
                smDataset=(SmObject)e.Node.Tag;
                // Only dataset nodes get a status cell; hosts, VMs and the unprotected-resources
                // node keep an empty status.
                if(string.Compare(smDataset.Type, ApplicationTypeConstants.PROTECTION_GROUP, true ) != 0)
                    return;

                if(string.Compare( smDataset.Name, MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP, true)==0)
                    return;
            }
            else
            {
                return;
            }
            
            if(smDataset == null)
                return;
                
            e.Appearance.FillRectangle(e.Cache, e.Bounds);
            // The icon is drawn in the leftmost 16 pixels and the text starts 16 pixels to the
            // right; for a 100-pixel-wide cell the text area is 84 pixels wide.
            int iconWidth = 16;
            Rectangle tempRect = e.EditViewInfo.Bounds;
            tempRect.Offset(iconWidth, 0);
            tempRect.Size = new System.Drawing.Size(tempRect.Width - 16, tempRect.Height);
            DevExpress.XtraEditors.Drawing.ControlGraphicsInfoArgs gInfo = 
                new ControlGraphicsInfoArgs(e.EditViewInfo, e.Cache, tempRect);

            e.Graphics.FillRectangle(new SolidBrush(e.Appearance.BackColor), e.Bounds);
            e.Graphics.DrawImage(GetImageindexforDatasetStatus(smDataset),
                new Rectangle( e.Bounds.Location, new System.Drawing.Size( 16, 16 ) ) );
            e.Graphics.DrawString( GetStatusforDatasetStatus(smDataset), e.Appearance.Font,
                new SolidBrush(e.Appearance.ForeColor), tempRect, e.Appearance.GetStringFormat());
            // Handled stops the default drawing, which would otherwise paint the empty cell value
            // over the icon and text.
            e.Handled = true;
            return;
        }

        public void SetProtectionStatus(SmObject smobj, SmStatus status)
        {
            lock (m_dataSetlock)
            {
                // Changes are made only to entries already in the dictionary; a dataset not yet
                // reported by the status fetch is left unchanged.
                if (m_DatasetStatus == null)
                {
                    return;
                }

                if (m_DatasetStatus.ContainsKey(smobj.Name))
                {
                    SmPgReportInfo pgStatus = m_DatasetStatus[smobj.Name];
                    if (pgStatus == null)
                    {
                        return;
                    }
                    // The entry object is changed in place, and the change lasts only until the
                    // next status fetch replaces the dictionary.
                    pgStatus.Status = status;
                }
            }
        }

        public void AddApplications (TreeListNode node, SmAppType appType)
        {
             // add hyper-v vm app manually for UI demo purpose
            try
            {
                // Add a root node.
                TreeListNode hyperVAppNode = null;

                hyperVAppNode = GroupTreeList.AppendNode(new object[] { appType.Name }, node);
                hyperVAppNode.Tag = appType;

                // Index 3 in the image strip is used for every application node, whatever the
                // application type.
                hyperVAppNode.SelectImageIndex = 3;
                hyperVAppNode.ImageIndex = 3;
                hyperVAppNode.HasChildren = true;
            }
            catch (Exception exErr)
            {
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV),
                    exErr.Message);
            }
        }

        private void GetApplicationsSupported(TreeListNode node)
        {
            // add applications 
            string hostName = TreeListNodeHelper.NodeText(GroupTreeList, node,
                SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_GROUP));
            SnapManagerServer msg = new SnapManagerServer(hostName,
                PortHelper.GetPortHelper().GetPort(hostName));
            SMApplicationsSupportedCommand command = new SMApplicationsSupportedCommand(msg);
            // get appliation supported
            if (command.Execute())
            {
                if ((command.SMApplicationsResponse.SmAppTypelist != null)
                    &&(command.SMApplicationsResponse.SmAppTypelist.Count > 1))
                {
                    foreach ( SmAppType applicationType in command.SMApplicationsResponse.SmAppTypelist)
                    {
                        AddApplications(node, applicationType);
                    }
                }
            }
        }

        void GroupTreeList_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            // If an event handler has been set, invoke the delegate. 
            if (TreeBeforeExpandEvent != null)
            {
                TreeBeforeExpandEvent(e.Node);
            }
        }

        /// <summary>
        /// Defines the font for nodes representing Protection groups and hosts
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void GroupTreeList_NodeCellStyle(object sender, DevExpress.XtraTreeList.GetCustomNodeCellStyleEventArgs e)
        {
            if (e.Node.Tag is SmObject)
            {
                SmObject dataset = (SmObject)e.Node.Tag;
                if (dataset == null)
                    return;
                if (string.Compare(dataset.Type, ApplicationTypeConstants.HOST, true) == 0 ||
                   string.Compare(dataset.Type, ApplicationTypeConstants.PROTECTION_GROUP, true) == 0)
                {
                    //Check if the node has childern.If it does, display in bold
                    //Else it will be displayed in normal font
                    if (e.Node.HasChildren == true)
                        e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Bold);
                }
            }
        }

        /// <summary>
        /// no file name render Protection Group Control for management server
        /// all data are from SMServer Agent
        /// </summary>

        private void Render(string xmlfileName)
        {
            // do nothing, return 
            return;
        }
        
        /// <summary>
        /// Method to render the tree control for hyper-v or overridden by child classes to load treelist from respective config files
        /// </summary>
        /// <param name="group">protection groups to show in the tree</param>
        private void Render(List<SmMgmtGroup> group)
        {
            // clean up the tree control for empty node
            GroupTreeList.Nodes.Clear();

            // A null group list would throw here; RefreshControl passes the list only after a
            // successful Execute.
            foreach (SmMgmtGroup pg in group)
            {
                AddNode(pg, null, "");
            }

            // When hidden, the unprotected-resources node is never created, so FindNode and
            // SelectNode cannot find it.
            if (m_bShowUnProtectedResources == false)
                return;
            #region UnProtected_Resources_TreeNode_information
            // Add a node for unprotected machines and VM's
            TreeListNode nodeUnProtectedVm = null;
            // The node label is the constant itself; status drawing and image choice find this
            // node by comparing its tag name to the same constant.
            nodeUnProtectedVm = GroupTreeList.AppendNode(new object[] { MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP, ApplicationTypeConstants.PROTECTION_GROUP, "", ""}, null);


            //Set the node tag to the Policy name
            SmObject tag = new SmObject();
            tag.Type = ApplicationTypeConstants.PROTECTION_GROUP;
            tag.Name = MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP;

            nodeUnProtectedVm.Tag = tag;

            //Apply the image to the node
            ApplyNodeImage(nodeUnProtectedVm, SMOperationStatus.OperationDone);

            //Set the leaf property of the node so that it can expand on double click
            nodeUnProtectedVm.HasChildren = true;

            #endregion UnProtected_Resources_TreeNode_information
        }

        private void ApplyNodeImage(TreeListNode node, SMOperationStatus status)
        {
            // Index 9 is used as the state image for every node type handled here.
            int pgImage = 9;
            int pgSelectImage = pgImage;

            if (node.Tag is SmObject)
            {
                SmObject tag = (SmObject)node.Tag;
                if (string.Compare(tag.Type, ApplicationTypeConstants.HOST, true) == 0)
                {
                    node.SelectImageIndex = ApplicationControlImages.HOSTS;
                    node.ImageIndex = ApplicationControlImages.HOSTS;

                    // add state as offline
                    node.StateImageIndex = pgImage;
                }
                else if (string.Compare(tag.Type, ApplicationTypeConstants.CLUSTER, true) == 0)
                {
                    node.SelectImageIndex = ApplicationControlImages.CLUSTER;
                    node.ImageIndex = ApplicationControlImages.CLUSTER;

                    // add state as offline
                    node.StateImageIndex = pgImage;
                }

                // This is a separate if, not an else if, so a host or cluster tag still goes
                // through the dataset, Exchange and VM tests that follow; those tests do not match
                // host or cluster types.
                if (string.Compare(tag.Type, ApplicationTypeConstants.PROTECTION_GROUP, true) == 0)
                {
                    // protection group
                    // if there is a job running use busy icon

                    if (status == SMOperationStatus.OperationStarted || status == SMOperationStatus.OperationProgress)
                    {
                        node.SelectImageIndex = ApplicationControlImages.BUSY;
                        node.ImageIndex = ApplicationControlImages.BUSY;

                        return;
                    }

                    // if policies in database use protected 
                    if (tag is SmMgmtGroup)
                    {
                        pgSelectImage = ApplicationControlImages.DATASET;
                        SmMgmtGroup mgmtGroup = tag as SmMgmtGroup;
                        if (mgmtGroup.Policies == null || mgmtGroup.Policies.Count == 0)
                        {
                            pgSelectImage = ApplicationControlImages.DATASET;
                        }
                    }

                    // The name is compared exactly here, while other checks of this name ignore
                    // case.
                    if (tag.Name == MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP)
                    {
                        pgSelectImage = ApplicationControlImages.UNPROTECTEDRESOURCES;
                    }
                    node.SelectImageIndex = pgSelectImage;
                    node.ImageIndex = pgSelectImage;

                    // show offline state image
                    node.StateImageIndex = pgImage;
                }
                else if (tag.Type == ApplicationTypeConstants.EXCHANGE_STORAGE_GROUP)
                {
                    node.SelectImageIndex = ApplicationControlImages.EXCHANGE;
                    node.ImageIndex = ApplicationControlImages.EXCHANGE;

                    // add state as offline
                    node.StateImageIndex = pgImage;
                }
                else if (tag.Type == ApplicationTypeConstants.HYPERV_VM)
                {
                    Object obj = tag.Dataholder;
                    // A VM whose Dataholder is a string only gets an icon when that string equals
                    // the deleted marker, ignoring case; any other string leaves the node's images
                    // unchanged.
                    if (obj != null && obj is string)
                    {
                        string app = obj as string;
                        if (app.ToLower() == ApplicationTypeConstants.HYPERV_VM_DELETED.ToLower())
                        {
                            node.SelectImageIndex = ApplicationControlImages.VMDELETED;
                            node.ImageIndex = ApplicationControlImages.VMDELETED;
                            node.StateImageIndex = pgImage;

                            return;
                        }
                    }
                    else
                    {
                        int imageIndex;
                        int imageSelectedIndex = 0;
                        if (tag is SmHyperVVM)
                        {
                            SmHyperVVM vmInfo = null;
                            vmInfo = tag as SmHyperVVM;
                            // fix bug 198703: SV FC Scenario: Child nodes display with different icons
                            if (ApplicationImageList.GetNodeImage(vmInfo.vminfoDetail.StorageType, 
                                    out imageIndex, out imageSelectedIndex))
                            {
                                node.SelectImageIndex = imageIndex;
                                node.ImageIndex = imageSelectedIndex;
                            }
                            else
                            {
                                // use default
                                node.SelectImageIndex = ApplicationControlImages.VM;
                                node.ImageIndex = ApplicationControlImages.VM;
                            }
                        }

                        node.StateImageIndex = pgImage;
                    }
                }
            }
        }

        #region AddSingleNode

        /// <summary>
        /// AddSingleNode incrementally built Group tree
        /// </summary>
        /// <param name="grp">node properties</param>
        /// <param name="nodeParent">parent node</param>
        /// <param name="sHostName">host name</param>
        public void AddNode(SmObject grp, TreeListNode nodeParent, String sHostName)
        {
            try
            {
                LogUtility.WriteLog("AddNode called with Name = " + grp.Name + " type = " + grp.Type);
                TreeListNode node = null;
                bool bProtected = true;
                // Only the dataset node named with the unprotected-resources constant counts as
                // unprotected.
                if( grp.Type == ApplicationTypeConstants.PROTECTION_GROUP && 
                    grp.Name == MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP)
                {
                    bProtected = false;
                }
                bool bin_Direct_mode = false;
                String hostName = "";
                // Host and cluster objects get no node of their own; their children go under the
                // current parent, with the host or cluster name filled into their host column.
                if (grp.Type == ApplicationTypeConstants.HOST || grp.Type == ApplicationTypeConstants.CLUSTER)
                {
                    bin_Direct_mode = true;
                    hostName = grp.Name;
                }

                if (!bin_Direct_mode)
                {
                    node = GroupTreeList.AppendNode(new object[] { grp.Name, grp.Type, sHostName,
                            bProtected?"":""}, nodeParent);

                    node.Tag = grp;
                    // this image may go away!
                    ApplyNodeImage(node, SMOperationStatus.OperationDone);
                    node.HasChildren = false;
                }

                // Children are added depth first, so a dataset with hosts gets its VMs attached
                // straight under the dataset node.
                if (grp.Children != null && grp.Children.Count() > 0)
                {
                    if (node != null)
                    {
                        node.HasChildren = true;
                    }
                    foreach (SmObject child in grp.Children)
                    {
                        // When this object got no node of its own, its children are attached to
                        // nodeParent, which keeps the tree one level shallower for hosts and
                        // clusters.
                        AddNode(child, (node != null ? node : nodeParent), hostName);
                    }
                }
            }
            catch (Exception exErr)
            {
                // An error is logged and shown to the user, and the rest of the subtree for this
                // object is skipped; the caller goes on with the next sibling.
                LogUtility.WriteLog("Add node failed reason = " + exErr.Message);
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV),
                    exErr.Message);
            }
        }
        # endregion AddSingleNode

        /// <summary>
        /// Allow Focus change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void GroupTreeList_BeforeFocusNode(object sender, DevExpress.XtraTreeList.BeforeFocusNodeEventArgs e)
        {
        }

        /// <summary>
        /// Show custom Drawing of Empty Area in the Tree control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void GroupTreeList_CustomDrawEmptyArea(object sender, DevExpress.XtraTreeList.CustomDrawEmptyAreaEventArgs e)
        {
            String strMessageToUser = "";

            //Check if the tree is empty
            if (GroupTreeList.Nodes.Count <= 0)
            {
                // The message appears only when there are no root nodes; otherwise an empty string
                // is drawn, which leaves the empty area blank.
                strMessageToUser = "No dataset has been created, To create a new dataset click the 'Create Dataset' action item in the protection view Actions pane.";
            }

            System.Drawing.Font font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular);
            //Get the location drawing the string
            Rectangle rect = new Rectangle(e.Bounds.Left + 10, e.Bounds.Top + 20, e.Bounds.Width - 5, e.Bounds.Height - 5);

            //Draw the string
            e.Graphics.DrawString(strMessageToUser, font, Brushes.Gray, rect);

            //Draw complete
            e.Handled = true;
        }
        /// <summary>
        /// Set Operation Status
        /// </summary>
        /// <param name="operation"></param>
        public void SetOperationStatus(SMOperation op)
        {
            //If this is being called from a background thread, use the Delegate
            if (this.InvokeRequired)
            {
                SetOperationStatusDelegate setOpStatus = new SetOperationStatusDelegate(SetOperationStatus);
                object[] args = new object[] { op };
                if ((setOpStatus != null) && (args != null))
                {
                    Invoke(setOpStatus, args);
                    return;
                }
            }

            // Only successful operations change the data, but the icon is updated for every
            // status, which lets pending and running operations show as busy.
            if (op is ResourceEnumOperation && op.OperationStatus == SMOperationStatus.OperationDone)
            {
                UpdateResourceData((ResourceEnumOperation)op);
            }
            else if (op is DatasetStatusOperation && op.OperationStatus == SMOperationStatus.OperationDone)
            {
                DatasetRefreshEvent((DatasetStatusOperation)op);
            }

            //Now set the Operation Icon
            SetOperationIcon(op);
        }



        /// <summary>
        /// Find the node with the search string
        /// </summary>
        /// <param name="searchString"></param>
        /// <returns></returns>
        TreeListNode FindNode(String searchString)
        {
            TreeListNode foundNode = null;
            // Only root nodes are searched, and the match ignores case; the first match wins when
            // names repeat.
            foreach (TreeListNode currNode in GroupTreeList.Nodes)
            {
                String nodeText = TextNode(currNode);
                if (nodeText.ToLower() == searchString.ToLower())
                {
                    foundNode = currNode;
                    break;
                }
            }
            return foundNode;
        }

        /// <summary>
        /// Given the operation object returns the root node of the operation tree
        /// </summary>
        /// <param name="op"></param>
        /// <returns></returns>
        private TreeListNode GetOperationRootNode(SMOperation op)
        {
            if (op is ResourceEnumOperation)
            {
                ResourceEnumOperation rOp = (ResourceEnumOperation)op;
                // The operation is matched to its root node by the group name, so a renamed
                // dataset is not found and its update is dropped.
                String rootNodeToSearch = rOp.smMgmtGroup.Name;
                LogUtility.WriteLog("GetOperationTreeRootNode called with search string = " + rootNodeToSearch);

                return FindNode(rootNodeToSearch);
                
            }
            return null;
        }
        /// <summary>
        /// Returns the text for the Selected Node
        /// </summary>
        /// <param name="nodecur"></param>
        public String TextNode(TreeListNode nodecur)
        {
            return TreeListNodeHelper.NodeText(GroupTreeList, nodecur, 
                SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_GROUP));
        }
        /// <summary>
        /// Updates the control
        /// </summary>
        ///
        public void UpdateControlData()
        {
            UpdateNodes();
        }

        /// <summary>
        /// Updates the Resource List Tree
        /// </summary>
        /// <param name="operation"></param>
        private void UpdateResourceData(SMOperation operation)
        {
            if (operation is ResourceEnumOperation)
            {
                ResourceEnumOperation resOp = (ResourceEnumOperation)operation;
                TreeListNode opRootNode = GetOperationRootNode(resOp);
                if (opRootNode == null)
                {
                    return;
                }
                // All children of the dataset are replaced with the operation's list, so any
                // expanded state below them is lost.
                opRootNode.Nodes.Clear();

                foreach (SmObject vm in resOp.SMchildobjects)
                {
                    SmHyperVVM  vmInfo = null;
                    if (vm is SmHyperVVM)
                        vmInfo = vm as SmHyperVVM ;
                    TreeListNode opResourceNode = null;
                    // Every child is labelled as a Hyper-V VM in the type column, whatever the
                    // object really is.
                    opResourceNode = GroupTreeList.AppendNode(new object[] { vm.Name, ApplicationTypeConstants.HYPERV_VM, vm.Host, ""}, opRootNode);
                    opResourceNode.Tag = ((vmInfo != null)? vmInfo : vm );

                    ApplyNodeImage(opResourceNode, SMOperationStatus.OperationDone);
                }
            }
        }

        /// <summary>
        /// Applies icon to an operation  
        /// </summary>
        /// <param name="op"></param>
        public void SetOperationIcon(SMOperation op)
        {
            if (op is ResourceEnumOperation)
            {
                ResourceEnumOperation resOp = (ResourceEnumOperation)op;
                string name = resOp.smMgmtGroup.Name;
                TreeListNode opRootNode = FindNode(name);
                if (opRootNode == null)
                {
                    return;
                }
                ApplyNodeImage(opRootNode, op.OperationStatus);
            }
        }
        
        /// <summary>
        /// Adds a Child node under the Main operation tree node under the specified node
        /// </summary>
        /// <param name="node"></param>
        public void AddProgressNode(SMOperation op)
        {
        }

        /// <summary>
        /// Adds a Child node under the Main operation tree node under the specified node
        /// </summary>
        public void RemoveProgressNode(SMOperation op)
        {
        }

        /// <summary>
        /// Removes Self node 
        /// </summary>
        /// <param name="shostname"></param>
        public void RemoveHost(string shostname)
        {
            if (renderMode == RenderMode.RemoteView)
            {
            }
        }

        void GroupTreeList_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
        }

        public void CallbackMessage(SMOperation operation, String sMachineName, String sMessage)
        {
        }

        public void CallbackMessage(SMOperation operation, SmEventMessage eventMessage)
        {
        }

        /// <summary>
        /// Select the requested node
        /// </summary>
        /// <param name="nodeName"></param>
        public TreeListNode SelectNode( String nodeName )
        {
            TreeListNode nodeToSelect = FindNode( nodeName );

            if( null != nodeToSelect )
            {
                // Setting FocusedNode raises AfterFocusNode, so TreeSelectionChangedEvent fires
                // for the selected node.
                GroupTreeList.FocusedNode = nodeToSelect;
                nodeToSelect.Selected = true;
            }

            return nodeToSelect;
        }

        private void GroupTreeList_MouseDown(object sender, MouseEventArgs e)
        {
            // Only left clicks on a cell are passed on; clicks on empty space, headers or expand
            // buttons are ignored.
            if (e.Button == MouseButtons.Left)
            {
                TreeListHitInfo hitInfo = GroupTreeList.CalcHitInfo(new Point(e.X, e.Y));
                if (hitInfo.HitInfoType == HitInfoType.Cell && (TreeMouseDownEvent != null))
                {
                    TreeMouseDownEvent(hitInfo.Node );
                }
            }
        }

        /// <summary>
        /// Allow newly added columns to be removed from the column chooser
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void GroupTreeList_ShowTreeListMenu(object sender, DevExpress.XtraTreeList.TreeListMenuEventArgs e)
        {
            foreach (DevExpress.Utils.Menu.DXMenuItem item in e.Menu.Items)
            {
                // The menu item is found by its caption text, so this only works while that
                // caption matches.
                if (item.Caption == "Column Chooser")
                {
                    // Break right after Remove is required because the menu collection is being
                    // enumerated.
                    e.Menu.Items.Remove(item);
                    break;
                }
            }
        }

        /// <summary>
        /// Updates the nodes
        /// 1) Get the objects from config
        /// 2) Delete any stale entries
        /// 3) Update the nodes
        /// </summary>
        private void UpdateNodes()
        {
            try
            {
                SnapManagerServer server = new SnapManagerServer(PortConstants.LOCALHOST, 
                    PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));

                SMProtectionGroupEnumCommand PGEnumCmd = new SMProtectionGroupEnumCommand(server);
                if (PGEnumCmd.Execute())
                {
                    // Datasets are keyed by Id, and a later dataset with a repeated Id is dropped.
                    Dictionary<string, SmObject> currentDSList = GetDSListFromGroups(PGEnumCmd.ProtectionGroups);
                    UpdateTreeData(currentDSList);

                }
                else
                {
                    LogUtility.WriteLog("An error occured in UpdateNodes");
                }
            }
            catch(Exception exp)
            {
                LogUtility.WriteLog("An error occured in UpdateNodes. Error " + exp.Message);
            }

        }

        /// <summary>
        /// convert dataset list group to dataset
        /// use dictionary
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, SmObject> GetDSListFromGroups(List<SmMgmtGroup> pGroups)
        {
            Dictionary<string, SmObject> GroupList = new Dictionary<string, SmObject>();
            if (pGroups == null)
            {
                return GroupList;
            }
            foreach (SmMgmtGroup smGroup in pGroups)
            {
                // Null groups and repeated ids are skipped, so the first group wins for each id.
                if (smGroup != null && !GroupList.ContainsKey(smGroup.Id))
                {
                    GroupList.Add(smGroup.Id, smGroup);
                }
            }
            return GroupList;
        }
        /// <summary>
        /// Compares the current dataset list with the current nodes
        /// Find the entries that don't exist and delete them
        /// </summary>
        /// <param name="currentDSList"></param>
        private void UpdateTreeData(Dictionary<string, SmObject> currentDSList)
        {
            // Each list defaults to empty, so if no tree nodes are read back nothing is added or
            // deleted at root level and only expanded datasets are reconciled below.
            IEnumerable<SmObject> tobeAddedList = new List<SmObject>();
            IEnumerable<SmObject> TobeDeletedList = new List<SmObject>();
            IEnumerable<SmObject> tobeAddedVMList = new List<SmObject>();
            IEnumerable<SmObject> TobeDeletedVMList = new List<SmObject>();

            Dictionary<string, SmObject> gridObjects = GetNodeObjects(GroupTreeList.Nodes);
            if (gridObjects != null)
            {

                //Find the DS's that don't exist in the TreeView already
                tobeAddedList = currentDSList.Values.Except(gridObjects.Values);

                //Machines that dont exist in the backend,so need to be removed from UI
                TobeDeletedList = gridObjects.Values.Except(currentDSList.Values);
            }
            // Adds and removes are batched between BeginUnboundLoad and EndUnboundLoad so the tree
            // redraws once; EndUnboundLoad sits after the catch so the tree always leaves
            // unbound-load mode even when an update throws.
            GroupTreeList.BeginUnboundLoad();

            try
            {
                //Process Dataset addition
                AddSubNodes(null, tobeAddedList);

                //Clean up any left over ones
                if (TobeDeletedList.Count() > 0)
                {
                    DeleteRootNodes(TobeDeletedList);
                }

                //Now process DS child objects
                foreach (TreeListNode dsNode in GroupTreeList.Nodes)
                {
                    //Only time dsnode == null is when the GroupTreelist is empty
                    if (dsNode == null)
                        continue;

                    if (dsNode.Expanded == true)
                    {
                        Dictionary<string, SmObject> nodeObjects = GetNodeObjects(dsNode.Nodes);
                        if (nodeObjects != null)
                        {
                            //Get the current VM's in backend
                            Dictionary<string, SmObject> currentVMList = new Dictionary<string, SmObject>();
                            if (dsNode.Tag != null && dsNode.Tag is SmObject)
                            {
                                SmObject tag = dsNode.Tag as SmObject;
                                if (tag != null && currentDSList.ContainsKey(tag.Id))
                                {
                                    // Children are read from the freshly enumerated group with the
                                    // same Id, not from the node's own tag, because the tag holds
                                    // the object captured when the node was built.
                                    SmMgmtGroup mgmtGroup = currentDSList[tag.Id] as SmMgmtGroup;
                                    //· DataSet object is not generic object which is defined in SmObject, unlike SmHyperVVM is type of SmObject
                                    //      SMServer instead of returning DataSets it returns SmMgmtGroup with GetAllAppObjects call
                                    if (mgmtGroup != null)
                                    {
                                        foreach (SmObject obj in mgmtGroup.GetAllAppObjects())
                                        {
                                            if (!currentVMList.ContainsKey(obj.Id))
                                            {
                                                currentVMList.Add(obj.Id, obj);
                                            }
                                        }
                                    }
                                }

                                //VM's that dont exist in the UI .So need to be added
                                tobeAddedVMList = currentVMList.Values.Except(nodeObjects.Values);
                                // The focus is moved off a child before it is deleted, because
                                // DeleteSubNodes calls SetSelectionNode first; keep that order or
                                // the focus may rest on a removed node.
                                TobeDeletedVMList = nodeObjects.Values.Except(currentVMList.Values);
                                AddSubNodes(dsNode, tobeAddedVMList);
                                DeleteSubNodes(dsNode, TobeDeletedVMList);
                            }
                        }
                    }
                }
            }
            catch( Exception exp )
            {
                LogUtility.WriteLog("Exception  in function UpdateTreeData. Error: " + exp.Message);
            }

            GroupTreeList.EndUnboundLoad();
        }

        /// <summary>
        /// Creates a dictionary of TreeList nodes
        /// </summary>
        /// <param name="Nodes"></param>
        /// <returns></returns>
        private Dictionary<string, SmObject> GetNodeObjects(TreeListNodes Nodes)
        {
            Dictionary<string, SmObject> nodeObjects = new Dictionary<string, SmObject>();

            if (Nodes == null)
            {
                return nodeObjects;
            }

            foreach (TreeListNode node in Nodes)
            {
                if (node.Tag != null && node.Tag is SmObject)
                {
                    SmObject nTag = node.Tag as SmObject;
                    if (nTag != null && !nodeObjects.ContainsKey(nTag.Id))
                    {
                        // Repeated ids among sibling nodes keep only the first node's tag, so
                        // extra nodes with that id are never matched for deletion.
                        nodeObjects[nTag.Id] = nTag;
                    }
                }
            }

            return nodeObjects;
        }

        /// <summary>
        /// Function adds a cluster aware node under the current Dataset node.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="AddSmObjectLists"></param>
        private void AddSubNodes(TreeListNode node, IEnumerable<SmObject> AddSmObjectLists)
        {
            // Count() enumerates the lazy Except result once here and again in the loop below, so
            // the set difference is computed twice.
            if (AddSmObjectLists.Count() == 0)
            {
                return;
            }
            foreach (SmObject vm in AddSmObjectLists)
            {
                // A child that has a Dataholder is added with its own Host as the host-name
                // column; otherwise the host column stays empty.
                if (vm.Dataholder != null)
                {
                    AddNode(vm, node, vm.Host);
                }
                else
                {
                    AddNode(vm, node, "");
                }
            }
        }

        /// <summary>
        /// Function deletes a child node under the current dataset node.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="DeleteSmObjectLists"></param>
        private void DeleteSubNodes(TreeListNode node, IEnumerable<SmObject> DeleteSmObjectLists)
        {
            if (DeleteSmObjectLists == null || node == null || node.Nodes == null)
            {
                return;
            }

            //Set the selected node to parent node,if VM is to be deleted is focused
            SetSelectionNode(node, DeleteSmObjectLists);
            foreach (SmObject obj in DeleteSmObjectLists)
            {
                // Once every child is gone there is nothing left to match, so the remaining ids
                // are skipped.
                if (node.Nodes.Count == 0)
                    break;

                foreach (TreeListNode childNode in node.Nodes)
                {
                    SmObject objData = childNode.Tag as SmObject;
                    if (objData != null && obj.Id == objData.Id)
                    {
                        // Break right after Remove is required: removing from node.Nodes while
                        // enumerating it would invalidate the enumerator on the next step.
                        node.Nodes.Remove(childNode);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Function deletes a root node
        /// </summary>
        /// <param name="DeleteSmObjectLists"></param>
        private void DeleteRootNodes(IEnumerable<SmObject> DeleteSmObjectLists)
        {
            if (DeleteSmObjectLists == null)
            {
                return;
            }

            //Select the first root node in the treelist
            TreeListNode focusedNode = GroupTreeList.FocusedNode;
            SmObject selectedDataset = null;
            SmObject parentSelected = null;

            if (focusedNode != null)
                selectedDataset = focusedNode.Tag as SmObject;

            // The parent is captured before anything is removed, so deleting the dataset that owns
            // a focused child is also detected.
            TreeListNode parentNode = (focusedNode != null) ? focusedNode.ParentNode : null;
            if (parentNode != null)
                parentSelected = parentNode.Tag as SmObject;

            bool selectionChanged = false;
            foreach (SmObject obj in DeleteSmObjectLists)
            {
                //Get the root node under this and then
                foreach (TreeListNode node in GroupTreeList.Nodes)
                {
                    SmObject objData = node.Tag as SmObject;
                    if (objData != null && obj.Id == objData.Id)
                    {
                        // Break follows Remove so the root collection is not enumerated after it
                        // changes; each id removes at most one root node.
                        GroupTreeList.Nodes.Remove(node);

                        if ((selectedDataset != null && objData.Id == selectedDataset.Id)
                            || (parentSelected != null && objData.Id == parentSelected.Id))
                        {
                            selectionChanged = true;
                            break;
                        }

                        break;
                    }
                }
            }

            // Focus moves to the first remaining root only when the focused dataset, or the parent
            // of the focused node, was deleted; with no roots left no event is raised.
            if (selectionChanged && GroupTreeList.Nodes.Count > 0)
            {
                GroupTreeList.FocusedNode = GroupTreeList.Nodes[0];
                Fire_TreeSelectionChangedEvent();
            }
        }

        /// <summary>
        /// selection need to be changed manually when the selected node is about to be deleted,
        /// otherwise the action item cannot be disabled since root node still got selected
        /// </summary>
        /// <param name="parentnode"></param>
        /// <param name="TobeDeletedVMlist"></param>
        private void SetSelectionNode(TreeListNode parentnode, IEnumerable<SmObject> TobeDeletedVMlist)
        {
            TreeListNode focusedNode = GroupTreeList.FocusedNode;
            if (focusedNode == null || focusedNode.ParentNode == null
                || parentnode == null || parentnode.Nodes == null || TobeDeletedVMlist == null)
            {
                return;
            }
            // The outer loop over children does not change the result; the focus moves to
            // parentnode whenever the focused node's id is in the delete list and at least one
            // child has a tag.
            foreach (TreeListNode childNode in parentnode.Nodes)
            {
                if (childNode != null && childNode.Tag != null)
                {
                    foreach (SmObject obj in TobeDeletedVMlist)
                    {
                        SmObject smFocusedNodeTag = focusedNode.Tag as SmObject;
                        if (smFocusedNodeTag != null && obj.Id == smFocusedNodeTag.Id)
                        {
                            // Focusing the parent before the child goes lets the host view disable
                            // actions for the deleted item.
                            GroupTreeList.FocusedNode = parentnode;
                            break;
                        }
                    }
                }
            }
        }
    }
}
