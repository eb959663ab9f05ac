/*
 * Declares delegate signatures as types nested in HostManagementCtrl. HostManagementCtrl is a
 * WinForms user control that also implements the console's IFormViewControl and
 * INonQueueOperation.
 */
namespace SmhvUISnapin
{
    using SmhvUISnapin.Properties;
    using DevExpress.XtraGrid.Columns;
    using Microsoft.ManagementConsole;
    using System.Windows;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Views.Grid;
    using GaldaLor.SnapManager;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraEditors;

    
    using System.Windows.Forms;
    using SnapMgrCoreClient;



    public partial class HostManagementCtrl : UserControl, IFormViewControl, INonQueueOperation
    {
        /// <summary>
        /// Delegate signatures declared on the control. Changing one means changing every method
        /// bound to it.
        /// </summary>
        public delegate void AddActionItemsDelegate(SmObject selectionObject);
        /// <summary>
        /// Takes no arguments, so a bound method works from the control's own state.
        /// </summary>
        public delegate void SetHostDetailsDelegate();
        /// <summary>
        /// Carries the operation whose status is being reported.
        /// </summary>
        public delegate void SetOperationStatusDelegate(SMOperation operation);
        public delegate void SetVMDetailsDelegate();

    }
}
