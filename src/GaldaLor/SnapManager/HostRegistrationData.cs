/*
 * Exposes one public static field naming the host registration XML file.
 */
namespace GaldaLor.SnapManager
{
    public static class HostRegistrationData
    {
        public static string _host_reg_info = "SmHosts.xml";
    }
}
