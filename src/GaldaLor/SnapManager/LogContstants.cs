/*
 * Names of the registry values that LogUtility reads, and the LocalMachine subkey that holds them.
 */
namespace GaldaLor.SnapManager
{
    public class LogContstants
    {
        public static string LOGFILECOUNT = "LogFileCount";
        public static string LOGFILESCRAMBLE = "scramble";
        public  static string LOGFILEKEY = @"System\CurrentControlSet\Services\SnapMgrServiceHost\Parameters";
    }
}
