/*
 * Shows a lazily filled folder tree in a DevExpress TreeList, in one of two modes. In host mode,
 * InitializeTreeView builds one root per managed host, or one per cluster node when the host name
 * is the cluster name, and expansion is left to DirectoryNode.LoadDirectory. CreateCustomNode
 * makes every node a DirectoryNode, which is what that cast relies on. In NAS mode,
 * InitializeTreeViewNAS switches the storage type and builds storage-system roots with their
 * shares as children; BeforeExpand then fills folders from DirectoryHelper. GetFullPath and
 * GetSelectedHost read results back by walking ParentNode links to the root, so they depend on the
 * root's text being a host name and on the level below it starting the path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;

using Microsoft.ManagementConsole;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;

using SnapMgrCore;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    public class FolderBrowseTreeView : DevExpress.XtraTreeList.TreeList
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTreeList.Columns.TreeListColumn columnName;
        private System.Windows.Forms.ImageList FileSystemTreeListImageList;
        private ContextMenuStrip RefreshMenuStrip;
        private ToolStripMenuItem RefreshMenuItem;
        public List<string> WindowsVolumeBuffer;
        /// <summary>
        /// Hosts shown as roots. Each Initialize call replaces this list, and GetSelectedHost
        /// searches it, so it must be filled before that method is called.
        /// </summary>
        public List<SmHost> HostsManaged = null;
        /// <summary>
        /// When true, Initialize asks WMI whether the host is a cluster and may list the cluster's
        /// nodes instead of the host itself.
        /// </summary>
        private bool bClusterAware;
        FolderBrowseCtrl folderbrowser;
        /// <summary>
        /// Stays at the enum's default value until InitializeTreeViewNAS sets it to NAS. Nothing
        /// here resets it, so every later expansion in this control takes the NAS branch.
        /// </summary>
        StorageType eStorageType;

        public FolderBrowseCtrl Folderbrowser
        {
            get { return folderbrowser; }
            set { folderbrowser = value; }
        }
        /// <summary>
        /// Maps each storage system name to a List&lt;string&gt; of its share names, and
        /// InitializeNAS builds the tree from it.
        /// </summary>
        System.Collections.Hashtable htShares = new System.Collections.Hashtable();

        public FolderBrowseTreeView()
        {
            InitializeComponent();
            this.Nodes.Clear();
            // Same colour that InitializeComponent sets; pixels of this colour in the node images
            // are drawn transparent.
            Color cTransParent = Color.FromArgb(0, 128, 128);
            FileSystemTreeListImageList.TransparentColor = cTransParent;
            // Image indices used below follow the key names set in InitializeComponent: 0 for host
            // or storage roots and 2 for folders and shares.
            this.SelectImageList = FileSystemTreeListImageList;
            this.BeforeExpand += new BeforeExpandEventHandler(FolderBrowseTreeView_BeforeExpand);
            // Every node the list creates becomes a DirectoryNode, which is what the non-NAS
            // branch of BeforeExpand and Refresh_Click cast to.
            CreateCustomNode += new DevExpress.XtraTreeList.CreateCustomNodeEventHandler(FolderBrowseTreeView_CreateCustomNode);

            // 
            // columnName
            // 
            this.columnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            //Subscribe for the BeforeFocusNode event.
            this.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(FolderBrowseTreeView_BeforeFocusNode);
           
            // The single Name column is what each AppendNode value array fills and what
            // GetDisplayText(0) reads back.
            this.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
                this.columnName});
            // 
            // columnName
            // 
            this.columnName.Caption = "Name";
            this.columnName.FieldName = "Name";
            this.columnName.MinWidth = 64;
            this.columnName.Name = "Name";
            this.columnName.VisibleIndex = 0;

            //set properties
            this.OptionsBehavior.Editable = false;
            this.OptionsView.ShowHorzLines = true;
            this.OptionsView.ShowVertLines = true;
            this.OptionsView.ShowButtons = true;
            this.OptionsView.ShowCheckBoxes = false;
            this.OptionsSelection.EnableAppearanceFocusedCell = false;

            // Enable local sorting (without handling the
            // TreeListSortChanged event).
            this.CompareNodeValues += new
                DevExpress.XtraTreeList.CompareNodeValuesEventHandler(FolderBrowseTreeView_CompareNodeValues);
        }

        private void FolderBrowseTreeView_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
        }

        /// <summary>
        /// This was added to sort the nodes alphabetically
        /// On click of Sort Order for every Parent nodes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FolderBrowseTreeView_CompareNodeValues(object sender,
                    DevExpress.XtraTreeList.CompareNodeValuesEventArgs e)
            {
            // Expandable nodes sort ahead of leaves in ascending order and after them in
            // descending order. When both nodes have children, or neither does, Result is left
            // unset so the normal comparison of names decides.
            if (e.Node1.HasChildren && !e.Node2.HasChildren)
            {
                e.Result = e.SortOrder == SortOrder.Ascending ? -1 : 1;
            }
            if (!e.Node1.HasChildren && e.Node2.HasChildren)
            {
                e.Result = e.SortOrder == SortOrder.Ascending ? 1 : -1;
            }
       }
        /// <summary>
        /// This is a in-built function(delegate) called when a node is about to be expanded
        /// It enumerates the subdirectories and adds them as node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FolderBrowseTreeView_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            // NAS mode loads child folders here; other modes hand the work to the node itself.
            if (eStorageType == StorageType.NAS)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode treeListNode = e.Node;
                NodeData nodeData = (NodeData)treeListNode.Tag;

                // Storage-system roots already received their share children in InitializeNAS, so
                // there is nothing to enumerate.
                if (nodeData._type == NodeType.e_WindowsShare)
                {
                    return;
                }

                // A folder or share whose children were loaded on an earlier expansion keeps them.
                if (treeListNode.Nodes.Count > 0)
                {
                    return;
                }

                try
                {
                    // Each subfolder becomes a node flagged HasChildren, so it shows an expand
                    // button before its contents are known; an empty folder then simply expands to
                    // nothing. If GetSubDirectories throws, nothing is appended and the error is
                    // only logged, so the next expansion tries again.
                    List<DirectoryInfoLite> subDirectories = DirectoryHelper.GetSubDirectories(nodeData.DirectoryFullPath);
                    this.BeginUnboundLoad();
                    foreach (DirectoryInfoLite directoryInfo in subDirectories)
                    {
                        // The child's path is taken from DirectoryInfoLite.FullPath rather than
                        // built from display text, and GetSelectedNodePath later returns it.
                        NodeData nodeDataDir = new NodeData(directoryInfo.DirectoryName, NodeType.e_ComputerNode, directoryInfo.FullPath);
                        DevExpress.XtraTreeList.Nodes.TreeListNode folderNode = AppendNode(new object[] { directoryInfo.DirectoryName }, treeListNode);
                        folderNode.Tag = nodeDataDir;
                        // Assigning appropriate image to the node.
                        folderNode.SelectImageIndex = 2;
                        folderNode.ImageIndex = 2;
                        folderNode.HasChildren = true;
                    }
                    this.EndUnboundLoad();
                }
                catch (Exception ex)
                {
                    this.EndUnboundLoad();
                    LogUtility.WriteLog("Problem in adding nodes dynamically on a ndoe expansion , in SMB tree - " + ex.ToString());
                }
                finally
                {
                    this.EndUnboundLoad();
                }
            }
            else
            {
                // This function is called when user expands a node
                // so we get node for which this was called and call LoadDirectory
                DirectoryNode node = (DirectoryNode)e.Node;
                // Refresh_Click calls the same LoadDirectory to reload a node's contents.
                node.LoadDirectory(this);
            }
        }

        /// <summary>
        /// Builds the path upward from node, prefixing pathSeparator and each level's text until it
        /// reaches the child of the root, whose text starts the path; the root itself is never
        /// included. With root HOSTA, then C:, Data and Logs, and separator "\", Logs gives
        /// C:\Data\Logs. Focusing C: gives "C:", which becomes C:\. A root or null node gives an
        /// empty string.
        /// </summary>
        public string GetFullPath(DevExpress.XtraTreeList.Nodes.TreeListNode node, string pathSeparator)
        {
            if (node == null)
            {
                return "";
            }

            string txt = "";
            while (node != null)
            {
                // If the parent node is the root node then return
                if ((node.ParentNode != null) && (node.ParentNode.ParentNode == null))
                {
                    // Get the parent node diaplay text.
                    txt = node.GetDisplayText(0) + txt;

                    // If the drive letter  only
                    if ((txt.Length == 2) && (!txt.Contains("\\")))
                        txt += "\\";

                    break;
                }
                else if (node.ParentNode == null)
                {
                    txt = string.Empty;
                    break;
                }
                else
                {
                    // Append the node text with Path separator and Parent directory name.
                    // If the folder is on a share then the Path Separator is "\\",
                    // If the folder is c:\ then the Path Separator is "\"
                    txt = pathSeparator + node.GetDisplayText(0) + txt;
                }

                node = node.ParentNode;
            }
            return txt;
        }

        /// <summary>
        /// Follows ParentNode links up to the top-level node, and returns null only for a null
        /// input.
        /// </summary>
        public DevExpress.XtraTreeList.Nodes.TreeListNode GetRootParent(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            if (node == null)
                return null;

            DevExpress.XtraTreeList.Nodes.TreeListNode nodeRoot = null;
            while (node != null)
            {
                // If the parent  node is null then return.
                if (node.ParentNode == null)
                {
                    nodeRoot = node;
                    break;
                }

                node = node.ParentNode;
            }
            return nodeRoot;
        }

        /// <summary>
        /// This function returns the full directory path stored with the focused node.
        /// </summary>
        /// <returns></returns>
        public string GetSelectedNodePath()
        {
            // Needs a focused node whose Tag holds NodeData. Unlike GetFullPath, the result is the
            // stored DirectoryFullPath and does not depend on display text or a separator.
            DevExpress.XtraTreeList.Nodes.TreeListNode currentNode = this.FocusedNode;
            NodeData nodeDataFileSystemInformation = (NodeData)currentNode.Tag;
            return nodeDataFileSystemInformation.DirectoryFullPath;
        }


        /// <summary>
        /// returning the current directory by navigating backwards till the host node
        /// </summary>
        /// <returns>e.g. c:\</returns>
        public string GetFullPath(string pathSeparator)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode currentNode = this.FocusedNode;
            return GetFullPath(currentNode, pathSeparator);
        }

        /// <summary>
        /// Loads the node images from the class's resources and wires RefreshMenuItem to
        /// Refresh_Click. The constructor runs this first, then adds the column and the remaining
        /// handlers.
        /// </summary>
        public void InitializeComponent()
       {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderBrowseTreeView));
            this.FileSystemTreeListImageList = new System.Windows.Forms.ImageList(this.components);
            this.RefreshMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.RefreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RefreshMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // FileSystemTreeListImageList
            // 
            this.FileSystemTreeListImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("FileSystemTreeListImageList.ImageStream")));
            this.FileSystemTreeListImageList.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.FileSystemTreeListImageList.Images.SetKeyName(0, "hosts.PNG");
            this.FileSystemTreeListImageList.Images.SetKeyName(1, "drives.png");
            this.FileSystemTreeListImageList.Images.SetKeyName(2, "folder.png");
            this.FileSystemTreeListImageList.Images.SetKeyName(3, "");
            this.FileSystemTreeListImageList.Images.SetKeyName(4, "");
            this.FileSystemTreeListImageList.Images.SetKeyName(5, "");
            this.FileSystemTreeListImageList.Images.SetKeyName(6, "");
            this.FileSystemTreeListImageList.Images.SetKeyName(7, "");
            // 
            // RefreshMenuStrip
            // 
            this.RefreshMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RefreshMenuItem});
            this.RefreshMenuStrip.Name = "RefreshMenuStrip";
            resources.ApplyResources(this.RefreshMenuStrip, "RefreshMenuStrip");
            // 
            // RefreshMenuItem
            // 
            this.RefreshMenuItem.Name = "RefreshMenuItem";
            resources.ApplyResources(this.RefreshMenuItem, "RefreshMenuItem");
            this.RefreshMenuItem.Click += new System.EventHandler(this.Refresh_Click);
            this.RefreshMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        private void Refresh_Click(object sender, System.EventArgs e)
        {
            // CreateCustomNode creates every node as a DirectoryNode, so the cast matches; with
            // nothing focused the click does nothing.
            DirectoryNode directoryNode = (DirectoryNode)this.FocusedNode;
            if (directoryNode == null)
            {
                return;
            }
            directoryNode.LoadDirectory(this);
        }
    
        void FolderBrowseTreeView_CreateCustomNode(object sender, DevExpress.XtraTreeList.CreateCustomNodeEventArgs e)
        {
            e.Node = new DirectoryNode(e.NodeID, e.Owner);
        }


        /// <summary>
        /// Host-mode entry point: stores the owning control and the cluster setting, clears any
        /// previous tree, and rebuilds the roots.
        /// </summary>
        public void InitializeTreeView(FolderBrowseCtrl folderbrowser, SmHost host, bool bClusterAware)
        {
            this.folderbrowser = folderbrowser;
            this.Nodes.Clear();
            this.bClusterAware = bClusterAware;
            Initialize(host);
        }

        /// <summary>
        /// Empties the tree but leaves HostsManaged and htShares as they are.
        /// </summary>
        public void RemoveFilerNode()
        {
            this.Nodes.Clear();
        }

        /// <summary>
        /// Initialize - A fresh reload happens when the volumes are populated.
        /// </summary>
        private void Initialize(SmHost sHostName)
        {
            // A missing host or host name leaves the tree empty, since InitializeTreeView has
            // already cleared it, and leaves HostsManaged unchanged.
            if (sHostName == null || string.IsNullOrEmpty(sHostName.Name))
            {
                LogUtility.WriteLog("Either host object is null or host name is null, returning");
                return;
            }

            HostsManaged = new List<SmHost>();
            string clusterName = string.Empty;
            List<string> clusterNodeList = new List<string>();
            if (!bClusterAware)
            {
                HostsManaged.Add(sHostName);
            }
            else
            {
                SMWMIClusterWrapper smWmiCluster = new SMWMIClusterWrapper(sHostName.Name);
                bool bClusterSystem = smWmiCluster.IsClusterSystem(out clusterName, out clusterNodeList);

                // A clustered host whose name equals the cluster name, ignoring case, is replaced
                // by one root per cluster node, each reusing the host's port. For example, cluster
                // CL1 with nodes N1 and N2 yields roots N1 and N2. Any other host shows only
                // itself.
                if (bClusterSystem == true && clusterName.ToLower() == sHostName.Name.ToLower())
                {
                    foreach (var nodeHostName in clusterNodeList)
                    {
                        SmHost smHost = new SmHost();
                        smHost.Name = nodeHostName;
                        smHost.Port = sHostName.Port;
                        HostsManaged.Add(smHost);
                    }
                }
                else
                {
                    HostsManaged.Add(sHostName);
                }
            }

            InitializeHosts(HostsManaged);
        }

        /// <summary>
        /// Maps a node to the SmHost whose name matches its root's text, ignoring case. Returns
        /// null for a null node or when no managed host matches.
        /// </summary>
        public SmHost GetSelectedHost(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            SmHost sHost = null;
            if (node == null)
                return sHost;

            DevExpress.XtraTreeList.Nodes.TreeListNode rootNode = GetRootParent(node);
            if (rootNode != null)
            {
                // Get the host from root node display text.
                string hostName = rootNode.GetDisplayText(0);
                if (!string.IsNullOrEmpty(hostName))
                {
                    // Get the host object based on hostname
                    foreach (SmHost host in HostsManaged)
                    {
                        if (host.Name.ToLower() == hostName.ToLower())
                        {
                            sHost = host;
                            break;
                        }
                    }
                }
            }
            return sHost;
        }

        /// <summary>
        /// Rebuilds the roots inside one BeginUnboundLoad/EndUnboundLoad pair. Each root starts
        /// with no children but has HasChildren set, so expanding it raises BeforeExpand to load
        /// its contents.
        /// </summary>
        private void InitializeHosts(List<SmHost> hostList)
        {
            try
            {
                this.BeginUnboundLoad();
                this.Nodes.Clear();
                //Enumerating the hosts as Nodes
                foreach (SmHost objHost in hostList)
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode hostNode = null;
                    LogUtility.WriteLog(string.Format("Initialize called with hostName = {0}", objHost.Name));
                    //Setting the node data 
                    NodeData nodeData = new NodeData(objHost.Name, string.Empty, NodeType.e_ComputerNode);

                    //Adding host data to FolderBrowserTree control
                    hostNode = AppendNode(new object[] { objHost.Name }, null);
                    //Display host image on the node selection
                    hostNode.Tag = nodeData;
                    // Assigning appropriate image to the node.
                    hostNode.SelectImageIndex = 0;
                    hostNode.ImageIndex = 0;
                    hostNode.HasChildren = true;
                }
                this.EndUnboundLoad();
            }
            catch (Exception exception)
            {
                // Ends the unbound load before the exception reaches the caller, so the list is
                // not left in load mode.
                this.EndUnboundLoad();
                throw exception;
            }
        }

        /// <summary>
        /// NAS entry point: expects a Hashtable keyed by storage name with List&lt;string&gt; share
        /// names as values, and switches this control to NAS expansion from now on.
        /// </summary>
        public void InitializeTreeViewNAS(FolderBrowseCtrl folderbrowser, System.Collections.Hashtable htSharesAndFolders)
        {
            eStorageType = StorageType.NAS;
            this.folderbrowser = folderbrowser;
            this.Nodes.Clear();
            htShares = htSharesAndFolders;
            InitializeNAS();
        }
       
        /// <summary>
        /// Builds two fixed levels. Each storage system gets a root typed e_WindowsShare, which
        /// BeforeExpand never expands further. Under it, each share gets a node whose path is the
        /// storage name, a backslash and the share name; for key \\filerA and share vol1 that is
        /// \\filerA\vol1. Share nodes are marked expandable and load their folders on demand.
        /// Errors are logged rather than rethrown, keeping whatever nodes were already appended.
        /// </summary>
        public void InitializeNAS()
        {
            try
            {
                this.BeginUnboundLoad();
                this.Nodes.Clear();
                //Enumerating the storage systems and their shares as Nodes
                foreach (string nasStorage in htShares.Keys)
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode storageNode = null;
                    //Setting the node data 
                    NodeData nodeData = new NodeData(nasStorage, NodeType.e_WindowsShare, nasStorage);

                    storageNode = AppendNode(new object[] { nasStorage }, null);
                    //Display host image on the node selection
                    storageNode.Tag = nodeData;
                    // Assigning appropriate image to the node.
                    storageNode.SelectImageIndex = 0;
                    storageNode.ImageIndex = 0;
                    storageNode.HasChildren = true;

                    // The cast expects each value to be a List<string>.
                    List<string> shares = (List<string>)htShares[nasStorage];
                    foreach (string share in shares)
                    {
                        DevExpress.XtraTreeList.Nodes.TreeListNode shareNode = null;
                        NodeData shareNodeData = new NodeData(share, NodeType.e_WindowsShareStartFolder, nasStorage + "\\" + share);
                        shareNode = AppendNode(new object[] { share }, storageNode);
                        shareNode.Tag = shareNodeData;
                        // Assigning appropriate image to the node.
                        shareNode.SelectImageIndex = 2;
                        shareNode.ImageIndex = 2;
                        shareNode.HasChildren = true;
                    }
                }
                this.EndUnboundLoad();
            }
            catch (Exception ex)
            {
                this.EndUnboundLoad();
                LogUtility.WriteLog("Problem initializing the SMB tree view - " + ex.ToString());
            }
            finally
            {
                this.EndUnboundLoad();
            }
        }
    }
}
