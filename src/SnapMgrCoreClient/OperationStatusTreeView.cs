/*
 * Shows the progress messages of a running operation as a tree list. Backup-creation messages are
 * grouped under host rows, and other operation types get flat rows. Initialize clears the view and
 * stamps the control's Tag with the operation id. Each CallbackMessage overload then routes a
 * message through ProcessCallbackMessage, which picks a parent row and an image index.
 * AddTargetNode moves onto the UI thread, drops messages whose tag does not match the stamped id,
 * and appends the row. The image order set in the constructor defines the indices that
 * ProcessCallbackMessage writes and AnyOperationFailed reads back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.StyleFormatConditions;
using DevExpress.XtraTreeList.Nodes;
using SnapMgrCoreResource;
using GaldaLor.SnapManager;
using System.Security.Cryptography.X509Certificates;

namespace SnapMgrCoreClient
{
    public class OperationStatusTreeView : TreeList
    {
        #region Variable Declaration
        /// <summary>
        /// Owns SmallImageList, which InitializeComponent creates inside this container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Row icons. The constructor's add order fixes the indices used across the class: 0
        /// serverInstance, 1 acknowledge, 2 stop, 3 Warning, and 4 start when that bitmap exists.
        /// </summary>
        private ImageList SmallImageList;
        private TreeListColumn columnName;
        private OperationStatusControl operationStatusControl;
        /// <summary>
        /// Has the same signature as AddTargetNode, so Invoke can re-enter that method on the UI
        /// thread with the original arguments.
        /// </summary>
        private delegate TreeListNode AddTargetNodeDelegate(string message, TreeListNode nodeparent, int iImage, string Tag);
        /// <summary>
        /// Maps a host name to its top-level row for backup callbacks. Initialize clears it along
        /// with the rows, so host rows are not reused across operations.
        /// </summary>
        private Dictionary<string, TreeListNode> treelistNode = new Dictionary<string, TreeListNode>();
        /// <summary>
        /// Equals the index of the stop image, so AnyOperationFailed treats any row showing that
        /// image as a failure.
        /// </summary>
        private int FailedImageIndex = 2;
        /// <summary>
        /// The configuration, import/export, protection and policy branches pass this instead of
        /// the callback id, so IsJobValid compares the control's Tag against this value.
        /// </summary>
        public static string TAG_VALUE = "1";
        #endregion

        #region Constructor
        public OperationStatusTreeView()
        {
            InitializeComponent();
            Nodes.Clear();
            SelectImageList = SmallImageList;

            // The single column is the one AddTargetNode looks up by the name Name and the one
            // GetDisplayText(0) reads.
            columnName = new TreeListColumn();
            Columns.AddRange(new TreeListColumn[] {
					this.columnName});
            columnName.Caption = "Name";
            columnName.FieldName = "Name";
            columnName.MinWidth = 64;
            columnName.Name = "Name";
            columnName.VisibleIndex = 0;
            // InitializeComponent has already run, so these options override its settings; for
            // example, grid lines end up shown.
            OptionsSelection.EnableAppearanceFocusedRow = true;
            OptionsSelection.EnableAppearanceFocusedCell = false;
            OptionsBehavior.Editable = false;
            OptionsView.ShowHorzLines = true;
            OptionsView.ShowVertLines = true;

            // Make an image color transparent...
            Color transparent = Color.Transparent;
            SmallImageList.TransparentColor = transparent;
            // The order of these Add calls defines image indices 0 to 3. Reordering them changes
            // what the numbers 1, 2 and 3 in ProcessCallbackMessage display and breaks
            // FailedImageIndex.
            SmallImageList.Images.Add(SnapMgrResourceAccessor.GetBitmap("serverInstance"), transparent);
            SmallImageList.Images.Add(SnapMgrResourceAccessor.GetBitmap("acknowledge"), transparent);
            SmallImageList.Images.Add(SnapMgrResourceAccessor.GetBitmap("stop"), transparent);
            SmallImageList.Images.Add(SnapMgrResourceAccessor.GetBitmap("Warning"), transparent);

            // Add an images as needed...
            Bitmap imgStart = SnapMgrResourceAccessor.GetBitmap("start");

            // This image is added last and only if found, so its index is 4 and no other index
            // shifts when it is absent.
            if (imgStart != null)
                this.SmallImageList.Images.Add(imgStart, transparent);

            SelectImageList = SmallImageList;
            this.OptionsSelection.EnableAppearanceFocusedRow = true;
            this.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.OptionsBehavior.Editable = false;
            this.OptionsView.ShowHorzLines = true;
            this.OptionsView.ShowVertLines = true;
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        public void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition();															
			this.SmallImageList = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// SmallImageList
			// 
			this.SmallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.SmallImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.SmallImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// OperationStatusTreeView
			// 
			this.Appearance.HorzLine.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.HorzLine.BackColor2 = System.Drawing.Color.Transparent;
			this.Appearance.HorzLine.BorderColor = System.Drawing.Color.Transparent;
			this.Appearance.HorzLine.ForeColor = System.Drawing.Color.Transparent;
			this.Appearance.HorzLine.Options.UseBackColor = true;
			this.Appearance.HorzLine.Options.UseBorderColor = true;
			this.Appearance.HorzLine.Options.UseForeColor = true;
			this.Appearance.TreeLine.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.TreeLine.BackColor2 = System.Drawing.Color.Transparent;
			this.Appearance.TreeLine.BorderColor = System.Drawing.Color.Transparent;
			this.Appearance.TreeLine.ForeColor = System.Drawing.Color.Transparent;
			this.Appearance.TreeLine.Options.UseBackColor = true;
			this.Appearance.TreeLine.Options.UseBorderColor = true;
			this.Appearance.TreeLine.Options.UseForeColor = true;
			this.Appearance.VertLine.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.VertLine.BackColor2 = System.Drawing.Color.Transparent;
			this.Appearance.VertLine.BorderColor = System.Drawing.Color.Transparent;
			this.Appearance.VertLine.ForeColor = System.Drawing.Color.Transparent;
            this.Appearance.VertLine.Options.UseBackColor = true;
			this.Appearance.VertLine.Options.UseBorderColor = true;
			this.Appearance.VertLine.Options.UseForeColor = true;
			this.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.FormatConditions.AddRange(new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition[] {
            styleFormatCondition1});
			this.Location = new System.Drawing.Point(0, 0);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "statusList";
			this.OptionsBehavior.Editable = false;
			this.OptionsBehavior.ExpandNodeOnDrag = false;
			this.OptionsBehavior.ImmediateEditor = false;
			this.OptionsBehavior.KeepSelectedOnClick = false;
			this.OptionsBehavior.ResizeNodes = false;
			this.OptionsView.ShowColumns = false;
			this.OptionsView.ShowFocusedFrame = false;
			this.OptionsView.ShowHorzLines = false;
			this.OptionsView.ShowIndicator = false;
			this.OptionsView.ShowVertLines = false;
			this.Size = new System.Drawing.Size(768, 582);
			this.TabIndex = 16;
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion
        #region Member Methods
        /// <summary>
        /// Prepares the view for a new operation by storing the owning control, clearing rows and
        /// the host map, and setting Tag to the operation id for IsJobValid. Any exception,
        /// including one from a null operation, is logged and shown in a message box rather than
        /// thrown.
        /// </summary>
        public void Initialize(OperationStatusControl control, SmObject obj, SMOperation operation)
        {
            try
            {
                this.operationStatusControl = control;

                Nodes.Clear();
                this.treelistNode.Clear();
                Tag = operation.OperationId;

                if (operation is BackupCreateOperation)
                {
                    if (obj.Type == ApplicationTypeConstants.PROTECTION_GROUP)
                    {
                    }                   
                }
                else if (operation is ProtectionCreateOperation)
                {
                }

            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("Initialize failed reason = " + ex.Message);
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), ex.Message);
            }

        }

        /// <summary>
        /// Process callback message that will add message to status tree based on callback message
        /// </summary>
        /// <param name="sMachineName">Machine name associated with messaage</param>
        /// <param name="sMessage">Message to Process</param>
        /// <returns></returns>
        public bool CallbackMessage(SMOperation operation, string sMachineName, string sMessage)
        {
            // Plain messages carry no id, so the empty string makes IsJobValid accept them
            // whatever the stamped Tag is; they are treated as information.
            return this.ProcessCallbackMessage(operation, sMachineName, sMessage, SmStatus.eInformation, string.Empty);			
        }

        /// <summary>
        /// Process callback message that will add message to status tree based on callback message
        /// </summary>
        /// <param name="evt">SmEventMessage</param>
        /// <returns></returns>
        public bool CallbackMessage(SMOperation operation, SmEventMessage evt)
        {
            // The event's host, text, status and id are passed through; the id is what IsJobValid
            // matches against the operation id.
            return this.ProcessCallbackMessage(operation, evt.Id.Host, evt.Message, evt.Status, evt.Id.Id);
        }


        /// <summary>
        /// Reads back the display text of top-level rows and their direct children, one per line,
        /// in tree order. Deeper rows would be skipped, but ProcessCallbackMessage nests only one
        /// level. An empty tree gives an empty string.
        /// </summary>
        public string GetStatusMessages()
        {
            StringBuilder sb = new StringBuilder();

            foreach (TreeListNode node in Nodes)
            {
                sb.Append(node.GetDisplayText(0));
                sb.Append(Environment.NewLine);
                if (node.HasChildren)
                {
                    foreach (TreeListNode childNode in node.Nodes)
                    {
                        sb.Append(childNode.GetDisplayText(0));
                        sb.Append(Environment.NewLine);
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Process callback message that will add message to status tree based on callback message
        /// </summary>
        /// <param name="sMachineName">Machine name associated with messaage</param>
        /// <param name="sMessage">Message to Process</param>
        /// <returns></returns>
        private bool ProcessCallbackMessage(SMOperation operation, string sMachineName, string sMessage, SmStatus status,string id)
        {
            
            // Chooses the parent and image by operation type: image 2 when the operation already
            // has a non-empty result message, otherwise image 1. Operation types not listed add
            // nothing, and true is returned in every case.
            if (operation is BackupCreateOperation)
            {
                string log = string.Format("call back with host = {0}, message = {1}, id = {2}", sMachineName, sMessage, id);
                LogUtility.WriteLog(log);

                TreeListNode nodeHost = null;
                // The linear scan matches host names ignoring case, so a callback for SERVER1
                // reuses the row stored under server1; the dictionary's own lookup uses its
                // default, case-sensitive comparer.
                foreach (KeyValuePair<string, TreeListNode> entry in treelistNode)
                {
                    if (string.Compare(entry.Key, sMachineName, true) == 0)
                    {
                        nodeHost = entry.Value;
                        break;
                    }
                }               

                //if host not already present
                if (nodeHost == null)
                {
                    // The host row uses image 0 and carries the callback's id, so it passes
                    // through the same job check as its messages.
                    nodeHost = AddTargetNode(sMachineName, null, 0, id);
                    this.treelistNode.Add(sMachineName, nodeHost);
                }

                //if have error then add node to node host
                if (operation.OperationResult != null && operation.OperationResult.Message.Length>0)
                {
                    this.AddTargetNode(sMessage, nodeHost, 2,id);
                } 
                else
                    this.AddTargetNode(sMessage, nodeHost, 1,id);

            }
            else if (operation is DeleteBackupOperation)
            {
                // Delete and restore messages become flat top-level rows with no host grouping.
                if (operation.OperationResult != null && operation.OperationResult.Message.Length > 0)
                    this.AddTargetNode(sMessage, null, 2, id);
                else
                    this.AddTargetNode(sMessage, null, 1, id);
            }
            else if (operation is RestoreVMOperation)
            {
                string str = string.Format("***Restore Call back with message = {0}, id = {1}", sMessage, id);
                if (operation.OperationResult != null && operation.OperationResult.Message.Length > 0)
                    this.AddTargetNode(sMessage, null, 2, id);
                else
                    this.AddTargetNode(sMessage, null, 1, id);
            }
            else if (operation is SMConfigurationOperation || operation is ImportExportOperation)
            {
                string str = string.Format("***Call back with message = {0}, id = {1}", sMessage, id);
                LogUtility.WriteLog(str);
                // These rows carry TAG_VALUE instead of id, so the callback id plays no part in
                // the job check here.
                if (operation.OperationResult != null && operation.OperationResult.Message.Length > 0)
                    this.AddTargetNode(sMessage, null, 2, TAG_VALUE);
                else
                    this.AddTargetNode(sMessage, null, 1, TAG_VALUE);
            }

            else if (operation is ProtectionCreateOperation || operation is PolicyMgmtOperation)
            {
                string str = string.Format("***Call back with message = {0}, id = {1}", sMessage, id);
                LogUtility.WriteLog(str);
                // A failed result or an error status shows the stop image. A warning shows the
                // Warning image only if a failed row already exists, checked before this row is
                // added; otherwise it shows the acknowledge image.
                if (operation.OperationResult != null && operation.OperationResult.Message.Length > 0)
                    this.AddTargetNode(sMessage, null, 2, TAG_VALUE);
                else if (status == SmStatus.eError)
                {
                    this.AddTargetNode(sMessage, null, 2, TAG_VALUE);
                }
                else if (status == SmStatus.eWarning)
                {
                    this.AddTargetNode(sMessage, null, AnyOperationFailed() ? 3 : 1, TAG_VALUE);
                } 
                else
                    this.AddTargetNode(sMessage, null, 1, TAG_VALUE);
            }

            return true;
        }
        /// <summary>
        /// Add target node have name, parent, image and tag value
        /// </summary>
        /// <param name="message"></param>
        /// <param name="nodeparent"></param>
        /// <param name="iImage"></param>
        /// <param name="Tag"></param>
        /// <returns></returns>
        private TreeListNode AddTargetNode(string message, TreeListNode nodeparent, int iImage, string Tag)
        {
            TreeListNode nodeNew = null;
            try
            {
                // Callbacks may arrive on a worker thread, so the call is marshalled to the UI
                // thread with Invoke. The marshalled path returns the node created on the UI thread.
                if (this.InvokeRequired)
                {
                    AddTargetNodeDelegate d = new AddTargetNodeDelegate(this.AddTargetNode);
                    object[] obj = new object[] { message, nodeparent, iImage, Tag };
                    if ((d != null) && (obj != null))
                    {
                        // Invoke blocks until the UI thread has run AddTargetNode, then returns
                        // the node it built.
                        return (TreeListNode)base.Invoke(d, obj);
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    //sometime operation do not send last message in PG backup. in this case we need to remove ... from last message
                    if (nodeparent != null)
                    {
                        // Before appending under a parent, strips a trailing progress marker from
                        // the previous sibling. For example, "Backing up VM1 ..." becomes "Backing
                        // up VM1", cut at the first " ..." with everything after it dropped. This
                        // happens even when the job check below then rejects the new row.
                        TreeListNode nodeLast = nodeparent.LastNode;
                        if (nodeLast != null)
                        {
                            TreeListColumn column = this.Columns["Name"];
                            string str = nodeLast.GetDisplayText(column);
                            if (str.Contains(" ..."))
                            {
                                int index = str.IndexOf(" ...");                              
                                str = str.Remove(index);
                                nodeLast.SetValue(column, str);
                            }
                        }
                    }

                    // Tag here is the parameter, which hides the control's Tag property;
                    // IsJobValid reads the property itself.
                    if (!IsJobValid(Tag))
                        return null;

                    //remove extra \n char in operation message
                    message = message.Replace("\r", " ");
                    message = message.Replace("\n", " ");
                    nodeNew = AppendNode(new object[] { message }, nodeparent);
                    nodeNew.SelectImageIndex = iImage;
                    nodeNew.ImageIndex = iImage;
                    // Focusing the new row makes the latest message the current one.
                    FocusedNode = nodeNew;
                }
            }
            catch (Exception err)
            {
                // Errors are shown rather than thrown, so the caller gets null or whatever node
                // was built before the failure.
                TaskDialog.MessageBox(SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), err.Message);
            }

            return nodeNew;
        }

        /// <summary>
        /// Rejects a callback only when the control's Tag is a non-empty string, the callback tag
        /// is non-empty, and the two differ after lowercasing with the current culture. For
        /// example, with Tag "Op7", "op7" or "" passes and "op8" fails. A null or non-string Tag
        /// accepts everything.
        /// </summary>
        private bool IsJobValid(string callbackTag)
        {
            bool retValue = false;
            string jobTag = string.Empty;
           
            if (Tag != null && Tag is string)
            {
                jobTag = Tag as string;

                if (!string.IsNullOrEmpty(jobTag) && !string.IsNullOrEmpty(callbackTag))
                {
                    if (jobTag.ToLower() == callbackTag.ToLower())
                        retValue = true;
                    else 
                        retValue = false;
                }
                else
                    retValue = true;
            }
            else
                retValue = true;
            return retValue;
        }

        /// <summary>
        /// Check if Any operations failed per the status
        /// </summary>
        /// <returns></returns>
        public bool AnyOperationFailed()
        {
            int index = Nodes.Count;
            // Checks top-level rows and then their direct children for the failure image, and
            // returns at the first match.
            foreach (TreeListNode nodeTemp in Nodes)
            {
                if (FailedImageIndex == nodeTemp.ImageIndex)
                {
                    LogManager.Log("Found a node with failed message: " + nodeTemp.GetValue(0));
                    return true;
                }

                if (nodeTemp.HasChildren == true)
                {
                    foreach (TreeListNode childTemp in nodeTemp.Nodes)
                    {
                        if (FailedImageIndex == childTemp.ImageIndex)
                        {
                            LogManager.Log("Found a node with failed message: " + nodeTemp.GetValue(0));
                            return true;
                        }
                    }
                }
            }


            return false;
        }

        #endregion
    }
}
