/*
 * Shows a tree of datasets read from the local server, each with one child row per scheduled job
 * giving its next run time, last run time and last run status. The constructor loads images, wires
 * tree events and calls RefreshControl, which enumerates groups, rebuilds the tree through Render
 * and AddNode, and then raises TreeSelectionChangedEvent. AddNode asks GetJobslist for a group's
 * jobs and, for jobs whose status comes out "OK", may replace that status with the result of a
 * matching backup report. As an INonQueueOperation, SetOperationStatus moves onto the UI thread,
 * replaces a group's children once a resource enumeration finishes, and refreshes the group's
 * icon. Focus, collapse, expand and mouse-up events on the tree are forwarded to this control's
 * own events.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using GaldaLor.SnapManager;
using SnapMgrCoreResource;

namespace SnapMgrCoreClient
{
    public partial class ProtectionGroupCtrlJobs : XtraUserControl, INonQueueOperation
    {
        /// <summary>
        /// Holds the acknowledge image at index 0 and the stop image at index 1, in the order the
        /// constructor adds them; GroupTreeList_CustomDrawNodeCell uses these indices for "OK" and
        /// "Failed".
        /// </summary>
        private ImageCollection images;
        /// <summary>
        /// AddNode sets this to the parent's child count, or to 0 when there is no parent or the
        /// parent is flagged as having no children.
        /// </summary>
        private int tmpcnt;
        /// <summary>
        /// Holds the groups from the last successful enumeration; RefreshControl replaces it only
        /// when the command succeeds.
        /// </summary>
        private List<SmMgmtGroup> group = new List<SmMgmtGroup>();
        private RenderMode renderMode = RenderMode.GroupView;

        /// <summary>
        /// InitializeComponent must run first, because every step below uses the image lists and
        /// the tree that it creates.
        /// </summary>
        public ProtectionGroupCtrlJobs()
        {
            tmpcnt = 0;
            InitializeComponent();


            
            // AddStrip cuts the bitmap into images as wide as SMHVImageList.ImageSize, which the
            // designer sets to 16x16, so the strip's order becomes the image indices that
            // ApplyNodeImage assigns.
            Bitmap image = SnapMgrResourceAccessor.GetBitmap("SnapInImageList");
            SMHVImageList.Images.AddStrip((Bitmap)image);

            GroupTreeList.SelectImageList = SMHVImageList;

            ApplicationImageList.SetApplicationImagesList(SMHVImageList);

            // Removes the sample nodes that the designer adds, so only server data is shown.
            GroupTreeList.Nodes.Clear();
            images = new ImageCollection();
            GroupTreeList.OptionsSelection.EnableAppearanceFocusedRow = true;
            GroupTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;


            GroupTreeList.OptionsBehavior.Editable = false;
            GroupTreeList.OptionsView.ShowHorzLines = true;
            GroupTreeList.OptionsView.ShowVertLines = true;
            // Overrides the designer's ShowCheckBoxes = true.
            GroupTreeList.OptionsView.ShowCheckBoxes = false;
            
            // Order matters: acknowledge must end up at index 0 and stop at index 1.
            images.AddImage(SnapMgrResourceAccessor.GetImage("acknowledge"));
            images.AddImage(SnapMgrResourceAccessor.GetImage("stop"));


          

            GroupTreeList.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(GroupTreeList_NodeCellStyle);
            GroupTreeList.BeforeExpand += new BeforeExpandEventHandler(GroupTreeList_BeforeExpand);
            GroupTreeList.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(GroupTreeList_CustomDrawNodeCell);
            GroupTreeList.CustomDrawEmptyArea += new CustomDrawEmptyAreaEventHandler(GroupTreeList_CustomDrawEmptyArea);
            GroupTreeList.BeforeFocusNode += new BeforeFocusNodeEventHandler(GroupTreeList_BeforeFocusNode);
            GroupTreeList.AfterFocusNode += new NodeEventHandler(GroupTreeList_AfterFocusNode);
            this.GroupTreeList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GroupTreeList_MouseUp);
            GroupTreeList.AfterCollapse += new NodeEventHandler(GroupTreeList_AfterCollapsed);


            // RefreshControl fetches the groups, rebuilds the tree and raises the selection event,
            // so listeners get a first node as soon as the control is built.
            GroupTreeList.ExpandAll();
            RefreshControl();
        }

        /// <summary>
        /// Passes the newly focused node to TreeSelectionChangedEvent subscribers, if there are
        /// any.
        /// </summary>
        void GroupTreeList_AfterFocusNode(object sender, NodeEventArgs e)
        {
            if (TreeSelectionChangedEvent != null)
            {
                TreeSelectionChangedEvent.Invoke(e.Node);
            }

        }

         /// <summary>
         /// A collapse is reported through the same TreeSelectionChangedEvent, passing the node
         /// that was collapsed.
         /// </summary>
         void GroupTreeList_AfterCollapsed(object sender, NodeEventArgs e)
        {
            if (TreeSelectionChangedEvent != null)
            {
                TreeSelectionChangedEvent.Invoke(e.Node);
            }

        }

            
        public void ResizeControl()
        {
        }

        /// <summary>
        /// Returns the tree's focused node; Fire_TreeSelectionChangedEvent handles this being null.
        /// </summary>
        public DevExpress.XtraTreeList.Nodes.TreeListNode SelectedNode
        {
            get
            {
                return GroupTreeList.FocusedNode;

            }
        }
        /// <summary>
        /// When no node has focus, the first root node is reported instead; nothing is raised when
        /// there are no subscribers or the tree is empty.
        /// </summary>
        public void Fire_TreeSelectionChangedEvent()
        {
            if (TreeSelectionChangedEvent != null)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode node
                    = this.GroupTreeList.FocusedNode;
                if ((node == null) && (this.GroupTreeList.Nodes.Count > 0))
                    node = this.GroupTreeList.Nodes[0];
                if(node != null)
                TreeSelectionChangedEvent.Invoke(node);
            }
          

        }
        

        #region Refresh

          Boolean m_bShowUnProtectedResources;
          /// <summary>
          /// Each assignment, even of the same value, calls RefreshControl, which queries the
          /// server again and rebuilds the whole tree.
          /// </summary>
          public Boolean ShowUnProtectedResources
         {
             set
             {
                 m_bShowUnProtectedResources = value;
                 RefreshControl();
             }
             get
             {
                 return m_bShowUnProtectedResources;
             }
         }
        /// <summary>
        /// Connects to localhost on the port PortHelper gives for it and runs the group
        /// enumeration. On success the tree is rebuilt from the returned groups; on failure the
        /// tree and group keep their old contents.
        /// </summary>
        public void RefreshControl()
        {
            SnapManagerServer snapManagerServerHandle = new SnapManagerServer(PortConstants.LOCALHOST,PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
            SMProtectionGroupEnumCommand pgCommandEnum = new SMProtectionGroupEnumCommand(snapManagerServerHandle);

            if (pgCommandEnum.Execute())
            {
                group = pgCommandEnum.ProtectionGroups;
                
                Render(group);
            }


                // Runs whether or not the enumeration succeeded, so listeners are told about the
                // current node in both cases.
                Fire_TreeSelectionChangedEvent();
            }

            #endregion

            #region events

             /// <summary>
             /// Draws only cells of the column captioned "Last Run Status" (the Status column) on
             /// SmObject-tagged nodes that are not protection groups; every other cell uses default
             /// drawing.
             /// </summary>
             void GroupTreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
            {
                if (e.Column.Caption != "Last Run Status")
                    return;
                TreeListNode node = e.Node;

                if (node.Tag is SmObject)
                {
                    SmObject smobject = (SmObject)(node.Tag);
                    
                    // Compared case-insensitively, so a type that differs from the constant only
                    // in letter case also keeps default drawing.
                    if (String.Compare(smobject.Type,ApplicationTypeConstants.PROTECTION_GROUP,true) != 0) 
                    {
                        e.Appearance.FillRectangle(e.Cache, e.Bounds);
                        int imgwidth = 16;
                        // The text area is moved 16 pixels right and made 16 pixels narrower to
                        // leave room for the icon: bounds at x=100 with width 155 become x=116
                        // with width 139.
                        System.Drawing.Rectangle ontreeconbounds = e.EditViewInfo.Bounds;
                        ontreeconbounds.Offset(imgwidth, 0);
                        ontreeconbounds.Size = new Size(ontreeconbounds.Width - 16, ontreeconbounds.Height);

                        DevExpress.XtraEditors.Drawing.ControlGraphicsInfoArgs controlinfo = 
                            new DevExpress.XtraEditors.Drawing.ControlGraphicsInfoArgs(e.EditViewInfo, e.Cache, ontreeconbounds);
                        e.Graphics.FillRectangle(new SolidBrush(e.Appearance.BackColor), e.Bounds);

                        // "OK" selects image 0 and "Failed" selects image 1; any other text,
                        // including the empty status AddNode writes for jobs that have not run,
                        // goes to the else branch.
                        int imageindex = 0;
                        if (e.CellText == "OK")
                        {
                            imageindex = 0;
                        }
                        else if (e.CellText == "Failed")
                        {
                            imageindex = 1;

                        }
                        else
                        {
                            // The background has already been painted, so marking the cell handled
                            // here leaves it blank, with no icon and no text.
                            e.Handled = true;
                            return;
                        }
                        // The icon is drawn at the top-left corner of the cell at 16x16, and the
                        // text is drawn in the shifted rectangle so the two do not overlap.
                        e.Graphics.DrawImage(images.Images[imageindex], new Rectangle(e.Bounds.Location, new Size(16, 16)));
                        e.Graphics.DrawString(e.CellText, e.Appearance.Font, new SolidBrush(e.Appearance.ForeColor),
                          ontreeconbounds, e.Appearance.GetStringFormat( ));
                        e.Handled = true;
                    }
                }
            }
            #endregion
        /// <summary>
        /// Appends a child under node that shows the application type's name, uses image 3, and is
        /// tagged with the SmAppType. HasChildren makes the node show an expand button before it
        /// has any children. An exception is shown in a message box and is not passed to the
        /// caller.
        /// </summary>
        public void AddApplications(TreeListNode node,SmAppType appType)
        {
            try
            {
                TreeListNode appNode = null;
                appNode = GroupTreeList.AppendNode(new object[] { appType.Name }, node);
                appNode.Tag = appType;


                appNode.SelectImageIndex = 3;
                appNode.ImageIndex = 3;
                appNode.HasChildren = true;
                
            }
            catch (Exception generalException)
            {
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV),
                    generalException.Message);
            }
        }

        /// <summary>
        /// Reads the host name from node's cell in the column named by the IDS_PROTECTION_GROUP
        /// resource string and queries that host for its supported application types.
        /// </summary>
        void GetApplicationsSupported(TreeListNode node)
        {
            String hostname = TreeListNodeHelper.NodeText(GroupTreeList, node, SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_GROUP));

            SnapManagerServer snapManagerServerHandle = new SnapManagerServer(hostname,PortHelper.GetPortHelper().GetPort(hostname));

            SMApplicationsSupportedCommand appsSupportedCmnd = new SMApplicationsSupportedCommand(snapManagerServerHandle);
            
            if (appsSupportedCmnd.Execute())
            {
                // Adds children only when the list holds more than one entry; a list with a single
                // type adds nothing.
                if ((appsSupportedCmnd.SMApplicationsResponse.SmAppTypelist != null) && 
                    (appsSupportedCmnd.SMApplicationsResponse.SmAppTypelist.Count > 1))
                {
                    foreach (SmAppType appType in appsSupportedCmnd.SMApplicationsResponse.SmAppTypelist)
                    {
                        AddApplications(node,appType);
                    }
                }
            }
        }

        #region Data

       


        /// <summary>
        /// Passes the node about to expand to TreeBeforeExpandEvent subscribers.
        /// </summary>
        void GroupTreeList_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            if (TreeBeforeExpandEvent != null)
            {
                TreeBeforeExpandEvent.Invoke(e.Node);
            }
        }

        /// <summary>
        /// Makes host and protection-group rows bold when they are flagged as having children.
        /// AddNode flags every dataset node this way, so all dataset rows are bold, while job and
        /// VM rows are not.
        /// </summary>
        void GroupTreeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            if (e.Node.Tag is SmObject)
            {
                SmObject item = (SmObject)(e.Node.Tag);
                if (item == null)
                    return;
                if((String.Compare(item.Type,ApplicationTypeConstants.HOST,true) == 0)||
                    (String.Compare(item.Type,ApplicationTypeConstants.PROTECTION_GROUP,true) == 0))
                {
                    if (e.Node.HasChildren)
                    {
                        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    }
                }
              
			}
		}
        #endregion


        void Render(String xmlfileName)
        {
        }

        /// <summary>
        /// Clears the tree and adds one node per group, passing no parent and an empty host name.
        /// </summary>
        void Render(List<SmMgmtGroup> group)
        {
            GroupTreeList.Nodes.Clear();
            foreach (SmMgmtGroup groupitem in group)
            {
    
                AddNode(groupitem, null,"");

            }
            #region unprotected
            // Adds a group node for unprotected resources, tagged as a protection group so that it
            // gets the dataset image and no status icon.
            if (m_bShowUnProtectedResources)
            {
                TreeListNode unproterctNode = null;
                unproterctNode = GroupTreeList.AppendNode(
                    new object[] { MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP, 
                        ApplicationTypeConstants.PROTECTION_GROUP,"",""}, 
                    null);
                {
                    SmObject grpItem = new SmObject();
                    grpItem.Type = ApplicationTypeConstants.PROTECTION_GROUP;
                    grpItem.Name = MessageConstants.IDS_UN_PROTECTED_PROTECTION_GROUP;
                    unproterctNode.Tag = grpItem;
                    ApplyNodeImage(unproterctNode, SMOperationStatus.OperationNotStarted);
                    // Gives the node an expand button even though no children are added here.
                    unproterctNode.HasChildren = true;
                }
            }
            #endregion
        }

        /// <summary>
        /// Nodes whose Tag is not an SmObject are left unchanged. Other nodes first get the HOSTS
        /// image for all three indices, and a type match then replaces the main and selected
        /// images. The HOST and PROTECTION_GROUP checks ignore letter case, but the later checks
        /// use == and are case-sensitive.
        /// </summary>
        void ApplyNodeImage(TreeListNode node, SMOperationStatus status)
        {
            if (node.Tag is SmObject)
            {
                node.SelectImageIndex = ApplicationControlImages.HOSTS;
                node.ImageIndex = ApplicationControlImages.HOSTS;
                node.StateImageIndex = ApplicationControlImages.HOSTS;

                SmObject item = (SmObject)(node.Tag);
                if (String.Compare(item.Type, ApplicationTypeConstants.HOST, true) == 0)
                {
                    node.SelectImageIndex = ApplicationControlImages.HOSTS;
                    node.ImageIndex = ApplicationControlImages.HOSTS;
                    node.StateImageIndex = ApplicationControlImages.HOSTS;
                }            
                
                if (String.Compare(item.Type, ApplicationTypeConstants.PROTECTION_GROUP, true) == 0)
                {
                    // While the operation status is OperationStarted the group shows the BUSY
                    // image; any other status shows the DATASET image.
                    if ((status == SMOperationStatus.OperationStarted) ||
                        (status == SMOperationStatus.OperationStarted))
                    {
                        node.SelectImageIndex = ApplicationControlImages.BUSY;
                        node.ImageIndex = ApplicationControlImages.BUSY;
                    }
                    else
                    {
                        node.SelectImageIndex = ApplicationControlImages.DATASET;
                        node.ImageIndex = ApplicationControlImages.DATASET;
                        node.StateImageIndex = ApplicationControlImages.HOSTS;

                    }
                }
                else if (item.Type == ApplicationTypeConstants.EXCHANGE_STORAGE_GROUP)
                {
                    node.SelectImageIndex = ApplicationControlImages.EXCHANGE;
                    node.ImageIndex = ApplicationControlImages.EXCHANGE ;
                    node.StateImageIndex = ApplicationControlImages.HOSTS;

                }
                else if (item.Type == ApplicationTypeConstants.HYPERV_VM)
                {
                    node.SelectImageIndex = ApplicationControlImages.VM;
                    node.ImageIndex = ApplicationControlImages.VM ;
                    node.StateImageIndex = ApplicationControlImages.HOSTS;

                }
                else if (item.Type == ApplicationTypeConstants.JOB)
                {
                    node.SelectImageIndex = ApplicationControlImages.POLICY;
                    node.ImageIndex = ApplicationControlImages.POLICY;
                    node.StateImageIndex = ApplicationControlImages.HOSTS;
                }
            }
            
        }
        /// <summary>
        /// Only protection-group objects get a tree node. For a host or any other type, node stays
        /// null and no job rows are added. The group's jobs come from GetJobslist, and each
        /// scheduled job becomes a child row whose four values follow the column order set in the
        /// designer: name, next run, last run, status. Any exception is logged and shown in a
        /// message box.
        /// </summary>
        public void AddNode(GaldaLor.SnapManager.SmObject grp, TreeListNode nodeParent,string sHostName)
        {
            try
            {
                LogUtility.WriteLog("AddNode called with Name = "+grp.Name+" type = "+grp.Type);

                TreeListNode node = null;
                bool isDatasetFolder = false;                
                {
                    if (grp.Type == GaldaLor.SnapManager.ApplicationTypeConstants.PROTECTION_GROUP)
                    {
                        isDatasetFolder = true;
                    }
                }

                bool isHost = false;
                {
                    if (grp.Type == ApplicationTypeConstants.HOST)
                    {
                        isHost = true;
                    }

                }

                if ((nodeParent == null) || (nodeParent.HasChildren == false))
                {
                    tmpcnt = 0;
                }
                else
                    tmpcnt = nodeParent.Nodes.Count;

                if (isHost == false)

                {

                    if (isDatasetFolder || grp.Type == ApplicationTypeConstants.PROTECTION_GROUP )
                    {
                        node = GroupTreeList.AppendNode(
                            new object[] { grp.Name, "","",""}, 
                            nodeParent);

                        node.Tag = grp;
                        node.HasChildren = true;
                        ApplyNodeImage(node, SMOperationStatus.OperationNotStarted);
 
                        List<SmJobInfo> logslist = GetJobslist(grp);

                        // Jobs that are not scheduled jobs are skipped and get no row.
                        foreach (SmJobInfo item in logslist)
                        {
                            if (item.IsScheduleJob)
                            {
                                TreeListNode jobTNode = null;
                                String jobname = item.ScheduleInfo.m_strJob;
                                // A year of 1 means the DateTime was never set
                                // (DateTime.MinValue), so an unscheduled job shows " Not
                                // Scheduled" with a leading space, and a job that never ran shows
                                // an empty last run time.
                                String nextruntime = (item.ScheduleInfo.m_NextRunTime.Year == 1) ? " Not Scheduled" : item.ScheduleInfo.m_NextRunTime.ToString();
                                String lastruntime = (item.ScheduleInfo.m_LastRunTime.Year == 1) ? "" : item.ScheduleInfo.m_LastRunTime.ToString();
                                
                                String status = "";
                                // A job that has never run keeps an empty status. Otherwise a
                                // nonzero last return code gives "Failed"; a zero code gives "OK"
                                // unless nStatus equals the listed value, in which case the status
                                // stays empty.
                                if (item.ScheduleInfo.m_LastRunTime.Year != 1)
                                {
                                    int nSchedStat = item.ScheduleInfo.nStatus;
                                    if (item.ScheduleInfo.nLastReturnCode != 0)
                                        status = "Failed";
                                    else if (nSchedStat != 0x00041301)
                                        status = "OK";

                                }
                                try
                                {
                                    // Only "OK" results for SmMgmtGroup objects are checked
                                    // against reports; the job is matched to the policy whose
                                    // schedule task name equals the job name.
                                    if ((status == "OK") && (grp is SmMgmtGroup))
                                    {
                                        DateTime dt = item.ScheduleInfo.m_LastRunTime;
                                        GaldaLor.SnapManager.SmMgmtGroup pg = (GaldaLor.SnapManager.SmMgmtGroup)grp;
                                        
                                        String policyName = "";
                                        
                                        foreach (SmPolicy p in pg.Policies)
                                        {
                                            if (p.Schedule.TaskName == jobname)
                                            {
                                                policyName = p.Name;
                                                break;
                                            }
                                        }

                                        if (policyName != "")
                                        {
                                            // Asks the local server for the group's backup
                                            // reports.
                                            SMReportsEnumCommand enumCommand = 
                                                new SMReportsEnumCommand(
                                                    new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST)));
                                            String pgname = pg.Name;
                                            enumCommand.PGId = pg.Id; 
                                            enumCommand.PGName = pg.Name; 
                                            enumCommand.reportType = SmOpTypes._backup;
                                            if (enumCommand.Execute())
                                            {
                                                List<SmPgReportInfo> pgReportInfo =  enumCommand.reportInfo.Reports;
                                                foreach (SmPgReportInfo ri in pgReportInfo)
                                                {
                                                    // Reports still running are skipped.
                                                    if (ri.Report.EndsWith(ReportFileTypes._running))
                                                        continue;
                                                    SplitReportPathObject splitRePathObj = new SplitReportPathObject(ri.Report);
                                                    // Dates are compared through their default ToString,
                                                    // which shows whole seconds, so a report whose time
                                                    // differs only by fractions of a second still
                                                    // matches. If several reports match, the last one
                                                    // decides the status.
                                                    if (splitRePathObj.dtTime.ToString() == dt.ToString())
                                                    {
                                                        status = (ri.Status == SmStatus.eSuccess) ? "OK" : "Failed";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    // Any failure during the report lookup is logged and the
                                    // job-based status is kept.
                                    LogManager.Log("Exception occurred when trying to get status from Report status, Keeping the status as Job status Error: " + e.Message);
                                }

                                jobTNode = GroupTreeList.AppendNode(new object[] { jobname, nextruntime, lastruntime, status }, node);

                                // The tag marks the row as a JOB, so ApplyNodeImage gives it the
                                // POLICY image, and Dataholder keeps the SmJobInfo for later use.
                                SmObject logobj = new SmObject(item.Id, ApplicationTypeConstants.JOB);
                                logobj.Parent = grp;
                                logobj.ParentSmObject = grp;
                                logobj.Dataholder = item;
                                jobTNode.HasChildren = false;
                                jobTNode.Tag = logobj;
                                ApplyNodeImage(jobTNode, SMOperationStatus.OperationNotStarted);
                            }                            
                        }
                    }                    
                }
                // node is null for objects that are not datasets, so the check prevents a null
                // dereference. A dataset with a Children list keeps its expand button.
                if (grp.Children != null)
                {
                    if(node!=null)
                        node.HasChildren = true;
                    foreach (SmObject subgroup in grp.Children)
                    {
                    }
                }
            }
            catch (Exception generalException)
            {
                LogUtility.WriteLog("Add node failed reason = " + generalException.Message);
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV),
                    generalException.Message);
            }
        }

        /// <summary>
        /// Asks the local server for the jobs of the dataset with this name and id. Jobs is
        /// returned whether or not Execute succeeds; if it is null, the loop in AddNode throws and
        /// AddNode's catch logs it and shows the message.
        /// </summary>
        List<SmJobInfo> GetJobslist(SmObject pg)
        {
            SnapManagerServer snapManagerServerHandle =
                new SnapManagerServer(PortConstants.LOCALHOST,PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST)); 
            SMJobsEnumCommand jbenumcmd = new SMJobsEnumCommand(snapManagerServerHandle);
            jbenumcmd.DatasetName = pg.Name;
            jbenumcmd.DatasetId = pg.Id;
            jbenumcmd.Host = "localhost";

            if (jbenumcmd.Execute())
            {
                return jbenumcmd.Jobs;
            }
            return jbenumcmd.Jobs;
        }

        void GroupTreeList_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
        }

        /// <summary>
        /// When the tree has no root nodes, shows a gray hint about creating a dataset; otherwise
        /// it draws an empty string. Both cases set Handled, so the tree's default empty-area
        /// painting never runs.
        /// </summary>
        private void GroupTreeList_CustomDrawEmptyArea(object sender, CustomDrawEmptyAreaEventArgs e)
        {
            String emptyString = "";
            if (this.GroupTreeList.Nodes.Count <= 0)
            {
                emptyString = "No dataset has been created, To create a new dataset click the 'Create Dataset' action item in the protection view Actions pane.";
   
            }
            Font drawFont1 = new Font("Tahoma", 8.25f, FontStyle.Regular);
            // The text box is inset 10 pixels from the left and 20 from the top, and is 5 pixels
            // narrower and shorter than the area.
            System.Drawing.Rectangle r = new System.Drawing.Rectangle(e.Bounds.Left+10
                ,e.Bounds.Top + 20
                ,e.Bounds.Width - 5
                ,e.Bounds.Height - 5);
            
            e.Graphics.DrawString(emptyString,drawFont1,Brushes.Gray,r);
            e.Handled = true;
        }

        #region INonQueueOperation Members
        /// <summary>
        /// Lets SetOperationStatus call itself again on the control's UI thread.
        /// </summary>
        public delegate void SetOperationStatusDelegate(GaldaLor.SnapManager.SMOperation operation);

        /// <summary>
        /// May be called from a worker thread. In that case it calls itself through Invoke, which
        /// blocks until the UI thread has run it, and then returns. On the UI thread, a finished
        /// resource enumeration first replaces the group's children, and then the group's icon is
        /// updated for every operation.
        /// </summary>
        public void SetOperationStatus(GaldaLor.SnapManager.SMOperation op)
        {
           
            if (this.InvokeRequired)
            {
                SetOperationStatusDelegate callBack = new SetOperationStatusDelegate(SetOperationStatus);
                this.Invoke(callBack, new object[] { op });
                return;
            }
            if (op is ResourceEnumOperation &&
                 (
                    (op as ResourceEnumOperation).OperationStatus == SMOperationStatus.OperationDone)
                 
                )
            {
                UpdateResourceData(op as ResourceEnumOperation);
            }
            SetOperationIcon(op);
        }
        /// <summary>
        /// Finds the node whose value in the column named by the IDS_PROTECTION_GROUP resource
        /// string equals the operation's group name; returns null when there is no match or when
        /// the operation is not a ResourceEnumOperation.
        /// </summary>
        TreeListNode GetOperationRootNode(GaldaLor.SnapManager.SMOperation op)
        {
            if (op is ResourceEnumOperation)
            {
                ResourceEnumOperation resop = (ResourceEnumOperation)(op);
                String search = resop.smMgmtGroup.Name;
                LogUtility.WriteLog("GetOperationTreeRootNode called with search string = "+search);

                ResourceEnumOperation resOp = (ResourceEnumOperation)(op);
                TreeListNode retNode = this.GroupTreeList.FindNodeByFieldValue(
        SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_GROUP), search);
                return retNode;


            }
            return null;
        }
        /// <summary>
        /// Returns the node's text in the column named by the IDS_PROTECTION_GROUP resource string,
        /// the same lookup GetApplicationsSupported uses.
        /// </summary>
        public String TextNode(TreeListNode nodecur)
        {
            return TreeListNodeHelper.NodeText(GroupTreeList, nodecur, SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_GROUP));
        }

        /// <summary>
        /// Clearing the group node removes its job rows too, and one row is then added per
        /// enumerated child. Every child must be an SmHyperVVM, because otherwise smvm is null and
        /// reading its Name throws. The four values fill the columns by position: name, type, host,
        /// and an empty fourth value.
        /// </summary>
        private void UpdateResourceData(SMOperation operation)
        {
            if (operation is ResourceEnumOperation)
            {
                ResourceEnumOperation resOp = (ResourceEnumOperation)(operation);

                TreeListNode pgNode = GetOperationRootNode(operation);
                if (pgNode == null) return;
                // clean up the child nodes
                pgNode.Nodes.Clear();
                foreach (SmObject child in resOp.SMchildobjects)
                {
                    SmHyperVVM smvm = child as SmHyperVVM;
                    TreeListNode node = null;
                    node = GroupTreeList.AppendNode(new object[] { smvm.Name
                        ,ApplicationTypeConstants.HYPERV_VM
                        ,smvm.Host
                        ,"" 
                    }, 
                    pgNode);
                    node.Tag = smvm;
                    ApplyNodeImage(node, SMOperationStatus.OperationNotStarted);
                }
            }
        }

        /// <summary>
        /// Finds the group node by name and sets its image from the operation's status, for example
        /// BUSY while the operation is OperationStarted. Does nothing when no node matches.
        /// </summary>
        public void SetOperationIcon(GaldaLor.SnapManager.SMOperation op)
        {
            if (op is ResourceEnumOperation)
            {
                ResourceEnumOperation smop = (ResourceEnumOperation)(op);

                TreeListNode node = GroupTreeList.FindNodeByFieldValue(
                    SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_GROUP), smop.smMgmtGroup .Name);

                if (node == null) return;

                ApplyNodeImage(node, op.OperationStatus);
            }
        }
        #region unused
        public void AddProgressNode(SMOperation op)
        {
         }
        public void RemoveProgressNode(SMOperation op)
        {
        }
        #endregion
        #endregion

        public void RemoveHost(String shostname)
        {
        }
        void GroupTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
        }
        #region INonQueueOperation Members




        public void CallbackMessage(GaldaLor.SnapManager.SMOperation operation, string sMachineName, string sMessage)
        {
        }

        #endregion

        #region INonQueueOperation Members


        public void CallbackMessage(SMOperation operation, SmEventMessage eventMessage)
        {
        }

        #endregion

        /// <summary>
        /// Looks up the node by its name in the column named by the IDS_PROTECTION_GROUP resource
        /// string. When found, it becomes the focused node, which fires AfterFocusNode and so
        /// TreeSelectionChangedEvent if focus moves, and is also marked selected. Returns null and
        /// leaves focus unchanged when nothing matches.
        /// </summary>
        public TreeListNode SelectNode(String nodeName)
        {
            TreeListNode node = this.GroupTreeList.FindNodeByFieldValue(
                SnapMgrResourceAccessor.GetString(MessageConstants.IDS_PROTECTION_GROUP), nodeName);
            if (node != null)
            {
                this.GroupTreeList.FocusedNode = node;
                node.Selected = true;


            }
            return node;
        }
        #region Events
        /// <summary>
        /// TreeSelectionChangedEvent is raised on focus changes, on collapses and by
        /// Fire_TreeSelectionChangedEvent; TreeBeforeExpandEvent is raised just before a node
        /// expands.
        /// </summary>
        public event TreeSelectionChanged TreeSelectionChangedEvent;
        public event TreeBeforeExpand TreeBeforeExpandEvent;
        #endregion
         /// <summary>
         /// Passes the tree, not this control, as the sender to TreeMouseUp subscribers.
         /// </summary>
         void GroupTreeList_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (TreeMouseUp != null)
            {
                TreeMouseUp.Invoke(sender, e);
            }

        }
         /// <summary>
         /// Takes the "Column Chooser" item out of the tree's context menu. The loop stops right
         /// after the removal because changing the collection invalidates the foreach enumerator.
         /// </summary>
         void GroupTreeList_ShowTreeListMenu(object sender, TreeListMenuEventArgs e)
         {
             foreach (DevExpress.Utils.Menu.DXMenuItem subitem in ((e.Menu as DevExpress.Utils.Menu.DXSubMenuItem).Items))
             {
                 if(subitem.Caption == "Column Chooser")
                 {
                     (e.Menu as DevExpress.Utils.Menu.DXSubMenuItem).Items.Remove(subitem);
                     break;
                 }

             }
         }
         #region Properties
         /// <summary>
         /// Raised with the tree's original sender and mouse arguments whenever the mouse button is
         /// released over the tree.
         /// </summary>
         public event System.Windows.Forms.MouseEventHandler TreeMouseUp;

         #endregion
    }
}
