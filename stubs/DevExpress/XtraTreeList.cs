// Stand-in for the DevExpress tree list that the client controls (SnapMgrCoreClient) and the snap-in (SmhvUISnapin) fill with nodes: a Windows Forms tree view whose nodes show their column values.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Columns
{
    /// <summary>
    /// Draws a tree list with a Windows Forms tree view instead of the DevExpress grid of cells.
    /// Each node's label is its visible columns' values in VisibleIndex order, joined by four
    /// spaces, so column widths and row appearances are stored but never drawn. Each node owns a
    /// hidden TreeNode tagged with the node itself. Tree view events are mapped back through that
    /// tag to the tree list's events.
    /// </summary>
    public class TreeListColumn
    {
        private int visibleIndex = -1;

        internal TreeList TreeList;

        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public int Width { get; set; }
        public int MinWidth { get; set; }
        public int VisibleIndex
        {
            get { return visibleIndex; }
            set
            {
                visibleIndex = value;
                if (TreeList != null)
                {
                    TreeList.RefreshTexts();
                }
            }
        }

        // A column is shown while its VisibleIndex is not negative; shown anew, it goes last.
        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (!value)
                {
                    VisibleIndex = -1;
                }
                else if (visibleIndex < 0)
                {
                    VisibleIndex = TreeList == null ? 0 : TreeList.VisibleColumns().Count;
                }
            }
        }

        public override string ToString()
        {
            return Caption;
        }
    }

    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        private TreeList owner;

        internal TreeListColumnCollection(TreeList owner)
        {
            this.owner = owner;
        }

        public TreeListColumn this[string fieldName]
        {
            get
            {
                foreach (TreeListColumn column in this)
                {
                    if (column.FieldName == fieldName || column.Caption == fieldName)
                    {
                        return column;
                    }
                }
                return null;
            }
        }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn column in columns)
            {
                Add(column);
            }
        }

        protected override void InsertItem(int index, TreeListColumn item)
        {
            base.InsertItem(index, item);
            item.TreeList = owner;
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        private TreeListNodes nodes;
        private object[] values = new object[0];
        private CheckState checkState;
        private bool hasChildren;

        internal TreeNode View;
        internal TreeList Owner;

        // owner is the collection the node goes into.
        public TreeListNode(int id, TreeListNodes owner)
        {
            Id = id;
            Owner = owner.TreeList;
            ParentNode = owner.ParentNode;
            nodes = new TreeListNodes(Owner, this);
            View = new TreeNode();
            View.Tag = this;
        }

        public int Id { get; private set; }

        public TreeListNodes Nodes { get { return nodes; } }
        public TreeListNode ParentNode { get; private set; }
        public TreeList TreeList { get { return Owner; } }
        public object Tag { get; set; }

        public int ImageIndex { get { return View.ImageIndex; } set { View.ImageIndex = value; } }
        public int SelectImageIndex { get { return View.SelectedImageIndex; } set { View.SelectedImageIndex = value; } }
        /// <summary>
        /// Stored only in this stub: the tree view shows no state image for it, whereas DevExpress
        /// draws the image at this index.
        /// </summary>
        public int StateImageIndex { get; set; }

        public bool HasChildren
        {
            get { return hasChildren || nodes.Count > 0; }
            set
            {
                hasChildren = value;
                // An empty child stands in so that the tree shows the expand button.
                if (value && View.Nodes.Count == 0)
                {
                    View.Nodes.Add(new TreeNode());
                }
            }
        }

        public bool Expanded
        {
            get { return View.IsExpanded; }
            set
            {
                if (value)
                {
                    View.Expand();
                }
                else
                {
                    View.Collapse();
                }
            }
        }

        public bool Selected
        {
            get { return Owner != null && Owner.FocusedNode == this; }
            set
            {
                if (value && Owner != null)
                {
                    Owner.FocusedNode = this;
                }
            }
        }

        public bool Checked
        {
            get { return checkState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public CheckState CheckState
        {
            get { return checkState; }
            set
            {
                checkState = value;
                // The view's check box has only checked and unchecked, so Indeterminate shows as
                // unchecked here, whereas DevExpress draws a third, grayed state. The stored value
                // still reads back as Indeterminate until the view's check changes.
                Owner.SetViewChecked(this, value == CheckState.Checked);
            }
        }

        internal void SetCheckStateFromView(bool isChecked)
        {
            checkState = isChecked ? CheckState.Checked : CheckState.Unchecked;
        }

        public object this[object column]
        {
            get { return GetValue(column); }
            set { SetValue(column, value); }
        }

        public object GetValue(object column)
        {
            int index = Owner.ColumnIndex(column);
            return index >= 0 && index < values.Length ? values[index] : null;
        }

        public void SetValue(object column, object value)
        {
            int index = Owner.ColumnIndex(column);
            if (index < 0)
            {
                return;
            }
            if (index >= values.Length)
            {
                Array.Resize(ref values, index + 1);
            }
            values[index] = value;
            Owner.RefreshText(this);
        }

        public TreeListNode LastNode { get { return nodes.Count == 0 ? null : nodes[nodes.Count - 1]; } }

        public void ExpandAll()
        {
            View.ExpandAll();
        }

        public string GetDisplayText(object column)
        {
            // Formats with Convert.ToString alone here, while DevExpress applies the column's
            // display format and editor, so numbers and dates may read differently.
            return Convert.ToString(GetValue(column));
        }

        internal void SetValues(object[] data)
        {
            values = data == null ? new object[0] : (object[])data.Clone();
        }
    }

    public class TreeListNodes : Collection<TreeListNode>
    {
        private TreeList owner;
        private TreeListNode parent;

        internal TreeListNodes(TreeList owner, TreeListNode parent)
        {
            this.owner = owner;
            this.parent = parent;
        }

        public TreeListNode ParentNode { get { return parent; } }
        public TreeList TreeList { get { return owner; } }

        private TreeNodeCollection ViewNodes
        {
            get { return parent == null ? owner.ViewNodes : parent.View.Nodes; }
        }

        protected override void InsertItem(int index, TreeListNode item)
        {
            base.InsertItem(index, item);
            RemovePlaceholders(ViewNodes);
            ViewNodes.Insert(index, item.View);
            owner.RefreshText(item);
        }

        protected override void RemoveItem(int index)
        {
            TreeListNode item = this[index];
            base.RemoveItem(index);
            item.View.Remove();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            ViewNodes.Clear();
        }

        internal static void RemovePlaceholders(TreeNodeCollection viewNodes)
        {
            for (int i = viewNodes.Count - 1; i >= 0; i--)
            {
                if (viewNodes[i].Tag == null)
                {
                    viewNodes.RemoveAt(i);
                }
            }
        }
    }
}

namespace DevExpress.XtraTreeList
{
    public enum HitInfoType { None, Empty, Button, ExpandButton, Cell, Row, RowIndent, LastRow, FocusRect, Column, CustomizationForm, SelectImage, StateImage }

    public enum TreeListState { Regular }

    public class TreeListHitInfo
    {
        public HitInfoType HitInfoType { get; internal set; }
        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
    }

    public class NodeEventArgs : EventArgs
    {
        internal NodeEventArgs(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; private set; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class CheckNodeEventArgs : NodeEventArgs
    {
        internal CheckNodeEventArgs(TreeListNode node, CheckState state)
            : base(node)
        {
            State = state;
            CanCheck = true;
        }

        public CheckState State { get; set; }
        public bool CanCheck { get; set; }
    }

    public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);

    public class BeforeExpandEventArgs : NodeEventArgs
    {
        internal BeforeExpandEventArgs(TreeListNode node)
            : base(node)
        {
        }
    }

    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        internal FocusedNodeChangedEventArgs(TreeListNode node)
            : base(node)
        {
        }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class BeforeFocusNodeEventArgs : NodeEventArgs
    {
        internal BeforeFocusNodeEventArgs(TreeListNode node)
            : base(node)
        {
        }
    }

    public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);

    public class CreateCustomNodeEventArgs : EventArgs
    {
        internal CreateCustomNodeEventArgs(int nodeID, TreeListNodes owner)
        {
            NodeID = nodeID;
            Owner = owner;
        }

        public int NodeID { get; private set; }
        public TreeListNodes Owner { get; private set; }
        public TreeListNode Node { get; set; }
    }

    public delegate void CreateCustomNodeEventHandler(object sender, CreateCustomNodeEventArgs e);

    public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
    {
        private AppearanceObject appearance = new AppearanceObject();

        internal GetCustomNodeCellStyleEventArgs(TreeListNode node)
            : base(node)
        {
        }

        public AppearanceObject Appearance { get { return appearance; } }
    }

    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    // Raised by a sorting tree list; this one keeps nodes in the order they were added.
    public class CompareNodeValuesEventArgs : EventArgs
    {
        public TreeListNode Node1 { get; internal set; }
        public TreeListNode Node2 { get; internal set; }
        public SortOrder SortOrder { get; internal set; }
        public int Result { get; set; }
    }

    public delegate void CompareNodeValuesEventHandler(object sender, CompareNodeValuesEventArgs e);

    // The custom-draw events below are not raised: the tree view draws its nodes itself.
    public class CustomDrawEmptyAreaEventArgs : EventArgs
    {
        public Graphics Graphics { get; internal set; }
        public Rectangle Bounds { get; internal set; }
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawEmptyAreaEventHandler(object sender, CustomDrawEmptyAreaEventArgs e);

    public class CustomDrawNodeCellEventArgs : NodeEventArgs
    {
        internal CustomDrawNodeCellEventArgs(TreeListNode node)
            : base(node)
        {
        }

        public TreeListColumn Column { get; internal set; }
        public Rectangle Bounds { get; internal set; }
        public Graphics Graphics { get; internal set; }
        public DevExpress.Utils.Drawing.GraphicsCache Cache { get; internal set; }
        public AppearanceObject Appearance { get; internal set; }
        public string CellText { get; set; }
        public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo EditViewInfo { get; internal set; }
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class CustomDrawNodeCheckBoxEventArgs : NodeEventArgs
    {
        internal CustomDrawNodeCheckBoxEventArgs(TreeListNode node)
            : base(node)
        {
        }

        public DevExpress.Utils.Drawing.ObjectInfoArgs ObjectArgs { get; internal set; }

        public bool Handled { get; set; }
    }

    public delegate void CustomDrawNodeCheckBoxEventHandler(object sender, CustomDrawNodeCheckBoxEventArgs e);

    public class TreeListMenuEventArgs : EventArgs
    {
        private DevExpress.Utils.Menu.DXPopupMenu menu = new DevExpress.Utils.Menu.DXPopupMenu();

        public DevExpress.Utils.Menu.DXPopupMenu Menu { get { return menu; } }
    }

    public delegate void TreeListMenuEventHandler(object sender, TreeListMenuEventArgs e);

    public class TreeListOptionsView
    {
        private bool showCheckBoxes;

        internal Action Changed;

        public bool ShowCheckBoxes
        {
            get { return showCheckBoxes; }
            set
            {
                showCheckBoxes = value;
                Changed?.Invoke();
            }
        }

        /// <summary>
        /// This and the view options below it are only stored. The tree view draws no column
        /// headers, indicator, focus frame, grid lines or even/odd row looks, and it shows expand
        /// buttons whatever ShowButtons says. DevExpress honours each of these options.
        /// </summary>
        public bool ShowButtons { get; set; }
        public bool ShowColumns { get; set; }
        public bool ShowFocusedFrame { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ShowHorzLines { get; set; }
        public bool ShowVertLines { get; set; }
        public bool AutoWidth { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
    }

    public class TreeListOptionsBehavior
    {
        /// <summary>
        /// Stored only in this stub: nodes are never edited in place here, whatever Editable says,
        /// whereas DevExpress opens an editor in the cell.
        /// </summary>
        public bool Editable { get; set; }
        public bool ExpandNodeOnDrag { get; set; }
        public bool ImmediateEditor { get; set; }
        public bool KeepSelectedOnClick { get; set; }
        public bool ResizeNodes { get; set; }
    }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool EnableAppearanceFocusedRow { get; set; }
    }

    public class TreeListAppearanceCollection
    {
        private AppearanceObject evenRow = new AppearanceObject();
        private AppearanceObject oddRow = new AppearanceObject();
        private AppearanceObject treeLine = new AppearanceObject();
        private AppearanceObject horzLine = new AppearanceObject();
        private AppearanceObject vertLine = new AppearanceObject();

        public AppearanceObject EvenRow { get { return evenRow; } }
        public AppearanceObject OddRow { get { return oddRow; } }
        public AppearanceObject TreeLine { get { return treeLine; } }
        public AppearanceObject HorzLine { get { return horzLine; } }
        public AppearanceObject VertLine { get { return vertLine; } }
    }

    // A tree view whose nodes show the values of the visible columns, with the tree list's events
    // raised from the tree view's.
    public class TreeList : TreeView, ISupportInitialize
    {
        private TreeListColumnCollection columns;
        private TreeListNodes nodes;
        private TreeListOptionsView optionsView = new TreeListOptionsView();
        private TreeListOptionsBehavior optionsBehavior = new TreeListOptionsBehavior();
        private TreeListOptionsSelection optionsSelection = new TreeListOptionsSelection();
        private TreeListAppearanceCollection appearance = new TreeListAppearanceCollection();
        private object selectImageList;
        private bool settingCheck;
        private int nextId;
        private List<StyleFormatConditions.StyleFormatCondition> formatConditions = new List<StyleFormatConditions.StyleFormatCondition>();

        public TreeList()
        {
            columns = new TreeListColumnCollection(this);
            nodes = new TreeListNodes(this, null);
            optionsView.Changed = delegate { CheckBoxes = optionsView.ShowCheckBoxes; };
            HideSelection = false;
        }

        public TreeListColumnCollection Columns { get { return columns; } }
        public new TreeListNodes Nodes { get { return nodes; } }
        public TreeListOptionsView OptionsView { get { return optionsView; } }
        public TreeListOptionsBehavior OptionsBehavior { get { return optionsBehavior; } }
        public TreeListOptionsSelection OptionsSelection { get { return optionsSelection; } }
        public TreeListAppearanceCollection Appearance { get { return appearance; } }
        /// <summary>
        /// Stored only: it hides the tree view's own BorderStyle and changes nothing on screen,
        /// unlike DevExpress, which draws the chosen border.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }
        public bool BestFitVisibleOnly { get; set; }
        public Rectangle CustomizationFormBounds { get; set; }
        public int TreeLevelWidth { get; set; }

        internal TreeNodeCollection ViewNodes { get { return base.Nodes; } }

        // An image list or an image collection.
        public object SelectImageList
        {
            get { return selectImageList; }
            set
            {
                selectImageList = value;
                ImageCollection collection = value as ImageCollection;
                ImageList = collection != null ? collection.ImageList : value as ImageList;
            }
        }

        /// <summary>
        /// Always Regular here, even while a node is being edited or dragged, whereas DevExpress
        /// reports the control's current state.
        /// </summary>
        public TreeListState State { get { return TreeListState.Regular; } }
        public List<StyleFormatConditions.StyleFormatCondition> FormatConditions { get { return formatConditions; } }

        public int TopVisibleNodeIndex
        {
            get
            {
                int index = 0;
                for (TreeNode node = TopNode == null ? null : TopNode.PrevVisibleNode; node != null; node = node.PrevVisibleNode)
                {
                    index++;
                }
                return index;
            }
        }

        public TreeListNode FocusedNode
        {
            get { return SelectedNode == null ? null : SelectedNode.Tag as TreeListNode; }
            set { SelectedNode = value == null ? null : value.View; }
        }

        public event CheckNodeEventHandler BeforeCheckNode;
        public event NodeEventHandler AfterCheckNode;
        public event BeforeExpandEventHandler BeforeExpand;
        public event NodeEventHandler AfterCollapse;
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event NodeEventHandler AfterFocusNode;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event CreateCustomNodeEventHandler CreateCustomNode;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event CompareNodeValuesEventHandler CompareNodeValues;
        public event CustomDrawEmptyAreaEventHandler CustomDrawEmptyArea;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event CustomDrawNodeCheckBoxEventHandler CustomDrawNodeCheckBox;
        /// <summary>
        /// Never raised in this stub, whereas DevExpress raises it before showing its built-in
        /// context menu.
        /// </summary>
        public event TreeListMenuEventHandler ShowTreeListMenu;

        // data is the row of column values (an object array).
        public void MakeNodeVisible(TreeListNode node)
        {
            node.View.EnsureVisible();
        }

        public TreeListNode AppendNode(object data, TreeListNode parentNode)
        {
            TreeListNodes owner = parentNode == null ? nodes : parentNode.Nodes;
            CreateCustomNodeEventArgs args = new CreateCustomNodeEventArgs(nextId++, owner);
            CreateCustomNode?.Invoke(this, args);
            TreeListNode node = args.Node ?? new TreeListNode(args.NodeID, owner);
            node.SetValues(data as object[]);
            owner.Add(node);
            return node;
        }

        // The designer's form: the parent by its id, -1 for a root node.
        public TreeListNode AppendNode(object data, int parentNodeId)
        {
            return AppendNode(data, FindNodeById(nodes, parentNodeId));
        }

        public TreeListNode AppendNode(object data, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
        {
            TreeListNode node = AppendNode(data, parentNodeId);
            node.ImageIndex = imageIndex;
            node.SelectImageIndex = selectImageIndex;
            node.StateImageIndex = stateImageIndex;
            return node;
        }

        public TreeListNode AppendNode(object data, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex, CheckState checkState)
        {
            TreeListNode node = AppendNode(data, parentNodeId, imageIndex, selectImageIndex, stateImageIndex);
            node.CheckState = checkState;
            return node;
        }

        private TreeListNode FindNodeById(TreeListNodes list, int id)
        {
            foreach (TreeListNode node in list)
            {
                TreeListNode found = node.Id == id ? node : FindNodeById(node.Nodes, id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public void SetFocusedNode(TreeListNode node)
        {
            FocusedNode = node;
        }

        public TreeListNode FindNodeByFieldValue(string fieldName, object value)
        {
            return Find(nodes, fieldName, value);
        }

        private TreeListNode Find(TreeListNodes list, string fieldName, object value)
        {
            foreach (TreeListNode node in list)
            {
                if (Equals(node.GetValue(fieldName), value) || Convert.ToString(node.GetValue(fieldName)) == Convert.ToString(value))
                {
                    return node;
                }
                TreeListNode found = Find(node.Nodes, fieldName, value);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            TreeListHitInfo info = new TreeListHitInfo();
            TreeViewHitTestInfo hit = HitTest(point);
            info.Node = hit.Node == null ? null : hit.Node.Tag as TreeListNode;
            switch (hit.Location)
            {
                case TreeViewHitTestLocations.PlusMinus:
                    info.HitInfoType = HitInfoType.Button;
                    break;
                case TreeViewHitTestLocations.Indent:
                    info.HitInfoType = HitInfoType.RowIndent;
                    break;
                case TreeViewHitTestLocations.StateImage:
                    info.HitInfoType = HitInfoType.StateImage;
                    break;
                case TreeViewHitTestLocations.Image:
                    info.HitInfoType = HitInfoType.SelectImage;
                    break;
                case TreeViewHitTestLocations.Label:
                case TreeViewHitTestLocations.RightOfLabel:
                    info.HitInfoType = HitInfoType.Cell;
                    break;
                default:
                    info.HitInfoType = info.Node == null ? HitInfoType.Empty : HitInfoType.Row;
                    break;
            }
            // DevExpress reports the column under the point, but this stub always reports the
            // first visible column, or null when no column is visible.
            foreach (TreeListColumn column in VisibleColumns())
            {
                info.Column = column;
                break;
            }
            return info;
        }

        public void BeginUnboundLoad()
        {
            BeginUpdate();
        }

        public void EndUnboundLoad()
        {
            EndUpdate();
        }

        /// <summary>
        /// Does nothing in this stub, in either overload, while DevExpress resizes columns to fit
        /// their content.
        /// </summary>
        public void BestFitColumns()
        {
        }

        public void BestFitColumns(bool applyAutoWidth)
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal int ColumnIndex(object column)
        {
            TreeListColumn treeListColumn = column as TreeListColumn;
            if (treeListColumn != null)
            {
                return columns.IndexOf(treeListColumn);
            }
            if (column is int)
            {
                return (int)column;
            }
            string name = column as string;
            for (int i = 0; i < columns.Count; i++)
            {
                if (columns[i].FieldName == name || columns[i].Name == name)
                {
                    return i;
                }
            }
            return string.IsNullOrEmpty(name) ? 0 : -1;
        }

        internal List<TreeListColumn> VisibleColumns()
        {
            List<TreeListColumn> list = new List<TreeListColumn>();
            foreach (TreeListColumn column in columns)
            {
                if (column.Visible)
                {
                    list.Add(column);
                }
            }
            list.Sort(delegate (TreeListColumn a, TreeListColumn b) { return a.VisibleIndex.CompareTo(b.VisibleIndex); });
            return list;
        }

        internal void RefreshText(TreeListNode node)
        {
            List<string> texts = new List<string>();
            foreach (TreeListColumn column in VisibleColumns())
            {
                texts.Add(node.GetDisplayText(column));
            }
            node.View.Text = string.Join("    ", texts.ToArray());
            if (NodeCellStyle != null)
            {
                GetCustomNodeCellStyleEventArgs args = new GetCustomNodeCellStyleEventArgs(node);
                NodeCellStyle(this, args);
                // Only the Font is taken from the appearance in this stub, whereas DevExpress
                // applies the whole appearance, such as colors, to the cell.
                node.View.NodeFont = args.Appearance.Font;
            }
        }

        internal void RefreshTexts()
        {
            RefreshTexts(nodes);
        }

        private void RefreshTexts(TreeListNodes list)
        {
            foreach (TreeListNode node in list)
            {
                RefreshText(node);
                RefreshTexts(node.Nodes);
            }
        }

        internal void SetViewChecked(TreeListNode node, bool value)
        {
            settingCheck = true;
            try
            {
                node.View.Checked = value;
            }
            finally
            {
                settingCheck = false;
            }
        }

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCheck(e);
            TreeListNode node = e.Node.Tag as TreeListNode;
            if (settingCheck || node == null)
            {
                return;
            }
            CheckNodeEventArgs args = new CheckNodeEventArgs(node, e.Node.Checked ? CheckState.Unchecked : CheckState.Checked);
            BeforeCheckNode?.Invoke(this, args);
            e.Cancel = !args.CanCheck;
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            TreeListNode node = e.Node.Tag as TreeListNode;
            if (node == null)
            {
                return;
            }
            node.SetCheckStateFromView(e.Node.Checked);
            if (!settingCheck)
            {
                AfterCheckNode?.Invoke(this, new NodeEventArgs(node));
            }
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            TreeListNode node = e.Node.Tag as TreeListNode;
            if (node == null)
            {
                return;
            }
            BeforeExpandEventArgs args = new BeforeExpandEventArgs(node);
            BeforeExpand?.Invoke(this, args);
            TreeListNodes.RemovePlaceholders(e.Node.Nodes);
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            TreeListNode node = e.Node.Tag as TreeListNode;
            if (node != null)
            {
                AfterCollapse?.Invoke(this, new NodeEventArgs(node));
            }
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            BeforeFocusNode?.Invoke(this, new BeforeFocusNodeEventArgs(e.Node == null ? null : e.Node.Tag as TreeListNode));
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            TreeListNode node = e.Node == null ? null : e.Node.Tag as TreeListNode;
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(node));
            AfterFocusNode?.Invoke(this, new NodeEventArgs(node));
        }
    }
}

namespace DevExpress.XtraTreeList.StyleFormatConditions
{
    /// <summary>
    /// Has no members here, so FormatConditions holds entries that change no node's look, unlike
    /// DevExpress, which styles the cells that match a condition.
    /// </summary>
    public class StyleFormatCondition
    {
    }
}
