using DevExpress.XtraEditors;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// The host registration form; the console listens to its host-added event.
    /// </summary>
    public class SMServerRegistrationForm : XtraForm
    {
        public delegate void HostAddDelegate(SmHost host);
        public static event HostAddDelegate HostAddEvent;
    }
}
