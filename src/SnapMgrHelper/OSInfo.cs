/*
 * Answers Windows version checks by comparing the operating system version with fixed major.minor
 * thresholds. The version is queried from WMI on first use and kept in a static field.
 */
using System;
using System.Management;
using GaldaLor.SnapManager;

namespace SnapMgrHelper
{
    /// <summary>Windows version of this host, read once from Win32_OperatingSystem.</summary>
    public static class OSInfo
    {
        private static Version osVersion;

        private static Version OSVersion
        {
            get
            {
                if (osVersion == null)
                {
                    // The version stays 0.0 when the query returns no objects, so both checks then
                    // answer false. Only the first object returned is used.
                    Version version = new Version(0, 0);
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(WmiQueries._scope_cimv2(string.Empty), WmiQueries._wql_win32_operatingsystem);
                    foreach (ManagementObject os in searcher.Get())
                    {
                        version = new Version(Convert.ToString(os["Version"]));
                        break;
                    }
                    osVersion = version;
                }
                return osVersion;
            }
        }

        /// <summary>Windows Server 2012 (6.2) or later.</summary>
        public static bool IsWindows2012()
        {
            // Example: a reported 6.3.9600 is at least 6.2 and also at least 6.3, so both checks
            // answer true.
            return OSVersion >= new Version(6, 2);
        }

        /// <summary>Windows Server 2012 R2 (6.3) or later.</summary>
        public static bool IsWindows2012R2OrLater()
        {
            return OSVersion >= new Version(6, 3);
        }
    }
}
