/*
 * Turns a CONNECTION_STATUS value into one of three display strings kept in public static fields.
 * SnapManagerServer.Status reads its text through this method.
 */
namespace GaldaLor.SnapManager
{
    public class SDServerConnectionStatus
    {
        public static string NOT_CONNECTED = "Not Connected";
        public static string CONNECTED = "Connected";
        public static string ESTABLISHING_CONNECTION = "Establishing Connection...";

        public static string ToString(CONNECTION_STATUS status)
        {
            // Starts from the connected text, so any status other than the two checked below reads
            // as "Connected".
            string strMessage = CONNECTED;
            if (status == CONNECTION_STATUS.e_NOT_CONNECTED)
            {
                strMessage = NOT_CONNECTED;
            }
            else if (status == CONNECTION_STATUS.e_ESTABLISHING_CONNECTION)
            {
                strMessage = ESTABLISHING_CONNECTION;
            }
            return strMessage;
        }
    }
}
