using System.Management;

namespace GaldaLor.SnapManager
{
    #region enum WMIEventArrived
    /// <summary>
    /// Event handler for a specified event.
    /// </summary>
    public delegate void WMIEventArrived(object sender, WMIEventArrivedEventArgs e);
    #endregion enum WMIEventArrived
}
