namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Notification handler for status updates.
    /// </summary>
    public delegate void NotifyEvent(SmStatusInfo status);
}
