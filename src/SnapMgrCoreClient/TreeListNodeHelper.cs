using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace SnapMgrCoreClient
{
    public static class TreeListNodeHelper
    {
        /// <summary>
        /// The text a node shows in the named column (the first column when no column has that
        /// name); empty for no node.
        /// </summary>
        public static string NodeText(TreeList treeList, TreeListNode node, string columnName)
        {
            if (node == null)
            {
                return string.Empty;
            }
            TreeListColumn column = treeList.Columns[columnName];
            return column != null ? node.GetDisplayText(column) : node.GetDisplayText(0);
        }
    }
}
