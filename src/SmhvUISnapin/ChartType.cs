/*
 * Declares the two chart modes, a recent-job view and a resource view, as an enum outside any
 * namespace.
 */
using DevExpress.XtraTreeList;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using System.Drawing.Drawing2D;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.LookAndFeel;
using SnapMgrCoreResource;

public enum ChartType
{
    RecentJobView,
    ResourceView
}
