using System.ServiceModel;

namespace GaldaLor.SnapManager
{
   /// <summary>
   /// Event log types.
   /// </summary>
    public enum SMEventType
    {
        /// <summary>
        /// Numbered implicitly from zero, so Error is the default value.
        /// </summary>
        Error,

        Warning,

        Information,

        SuccessAudit,

        FailureAudit
    }
}
