using System;
using GaldaLor.SnapManager;

namespace SnapMgrHelper
{
    /// <summary>Service settings read from the Parameters key.</summary>
    public static class SmConfigManager
    {
        public static string KEY_NO_DETAILED_EXCEPTION_LOGGING = "NoDetailedExceptionLogging";

        /// <summary>True when the DWORD value NoDetailedExceptionLogging is set and not 0.</summary>
        public static bool NoDetailedExceptionLogging()
        {
            object val = RegistryManager.ReadParametersValue(RegistryConstants.REG_KEY_PARAMETERS, KEY_NO_DETAILED_EXCEPTION_LOGGING, null);
            return val != null && Convert.ToInt32(val) != 0;
        }
    }
}
