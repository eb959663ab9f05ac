/*
 * Three connection states; not connected is the enum's default value.
 */
namespace GaldaLor.SnapManager
{
    public enum CONNECTION_STATUS { e_NOT_CONNECTED, e_CONNECTED, e_ESTABLISHING_CONNECTION };
}
