/*
 * Declares an internal class whose constructor does nothing.
 */
namespace SnapMgrHelper
{
    class LogListener
    {
        public LogListener()
        {
        }
    }
}
