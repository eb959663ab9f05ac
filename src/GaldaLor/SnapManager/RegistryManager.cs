/*
 * Reads and writes values under the local machine registry hive, and works out where the server
 * settings and the install folder live. RegistryConstants holds key paths; some contain a {0} slot
 * that GetSMServerRegistryPath fills with a vendor string, chosen by which server key exists. The
 * static constructor of RegistryManager runs that lookup once for three base paths and parses the
 * service's ImagePath to find the install folder, so these statics are filled before any other
 * static member is used. Most failures are logged and turned into empty, null or false results
 * instead of exceptions.
 */
namespace GaldaLor.SnapManager
{
    #region using...
    using System;
    using Microsoft.Win32;
    using System.IO;
    #endregion
    /// <summary>
    /// Key and value names used with Registry.LocalMachine. Entries containing {0} are templates:
    /// GetSMServerRegistryPath replaces {0} with a vendor string, so they are not opened as they
    /// stand.
    /// </summary>
    public class RegistryConstants
    {
        static public string REG_KEY_SNAPMANAGER_HYPER_V_CONSOLE = @"SOFTWARE\{0}\SnapManager for Hyper-V\Console";

        static public string REG_KEY_SNAPMANAGER_HYPER_V = @"SOFTWARE\{0}\SnapManager for Hyper-V\Server";
        /// <summary>
        /// Same template as the server key, but rooted under the Cluster subtree of the local
        /// machine hive; it supplies SMSharedRegistryPath.
        /// </summary>
        static public string REG_KEY_SNAPMANAGER_HYPER_V_EX = @"Cluster\SOFTWARE\{0}\SnapManager for Hyper-V\Server";
        static public string REG_KEY_SWSVC_SERVICE = @"System\CurrentControlSet\Services\SWSvc";
        static public string REG_KEY_LICENSES = @"System\CurrentControlSet\Services\SnapMgrServiceHost\License";
        static public string REG_KEY_PARAMETERS = @"System\CurrentControlSet\Services\SnapMgrServiceHost\Parameters";
        static public string REG_VALUE_SMHV_LICENSE = "SMHV";
        static public string REG_VALUE_RESTORE_FROM_EXISTING_DATA = "RestoreVMFromExistingData";
        static public string REG_VALUE_WEBSERVICE_PORT = "Port";

        // older SM2.0 
        static public string REG_KEY_SNAPMANAGER_HYPER_V_GALDALOR = @"SOFTWARE\GaldaLor\SnapManager for Hyper-V\Console";
        // Newer SM 2.0 ( version2.0)
        static public string REG_KEY_SNAPMANAGER_HYPER_V_IBM = @"SOFTWARE\IBM\SnapManager for Hyper-V\Console";

        /// <summary>
        /// These two untemplated server keys are the probes GetSMServerRegistryPath tests, in this
        /// order, to choose the vendor string.
        /// </summary>
        static public string REG_KEY_SNAPMANAGER_HYPER_V_GALDALOR_SVR = @"SOFTWARE\GaldaLor\SnapManager for Hyper-V\Server";
        static public string REG_KEY_SNAPMANAGER_HYPER_V_IBM_SVR = @"SOFTWARE\IBM\SnapManager for Hyper-V\Server";

        /// <summary>
        /// Service key whose ImagePath value GetSMHVInstalledPath parses to find the install
        /// folder.
        /// </summary>
        static public string REG_KEY_SMHV_SERVICE = @"System\CurrentControlSet\Services\SnapMgrServiceHost";
    };
    /// <summary>
    /// This static class read and write to the registry
    /// </summary>
    public class RegistryManager
    {      

        /// <summary>
        /// Filled once by the static constructor from the three templates; each stays empty when
        /// neither probe key exists.
        /// </summary>
        public static String SMRegistryPath;
        public static String SMSharedRegistryPath;
        public static String SMConsoleRegistryPath;

        /// <summary>
        /// Install folder with a trailing backslash, or empty when the service value is missing or
        /// not a string; PortHelper builds file paths from it.
        /// </summary>
        static public string SMHVInstalledPath;

        public RegistryManager()
        {

        }

        /// <summary>
        /// Runs before the first use of any static member. Each field is set to empty first, so it
        /// holds a non-null string before its lookup; the lookups then probe the registry through
        /// KeyExists and ReadParametersValue.
        /// </summary>
        static RegistryManager()
        {
            SMRegistryPath = string.Empty;
            SMSharedRegistryPath = string.Empty;
            SMConsoleRegistryPath = string.Empty;

            SMHVInstalledPath = string.Empty;

            SMRegistryPath = GetSMServerRegistryPath(RegistryConstants.REG_KEY_SNAPMANAGER_HYPER_V);
            SMSharedRegistryPath = GetSMServerRegistryPath(RegistryConstants.REG_KEY_SNAPMANAGER_HYPER_V_EX);
            SMConsoleRegistryPath = GetSMServerRegistryPath(RegistryConstants.REG_KEY_SNAPMANAGER_HYPER_V_CONSOLE);

            SMHVInstalledPath = GetSMHVInstalledPath();
        }

        /// <summary>
        /// Writes Value as paramName under key in the local machine hive, creating key first when
        /// it cannot be opened for writing. Any failure, such as missing access rights, is logged
        /// and not rethrown, so the call itself does not tell the caller whether the write
        /// happened.
        /// </summary>
        public static object SetParametersValue(string key, string paramName, object Value)
        {

            LogUtility.WriteLog("SetParametersValue called with paramName =" + paramName);

            object objValue = null;
            try
            {
                // write to registry
                RegistryKey localmc = Registry.LocalMachine;

                // If key does't exist create it
                if (localmc.OpenSubKey(key, true) == null)
                {
                    localmc.CreateSubKey(key);
                    LogUtility.WriteLog("New key created " + key);
                }

                // Opened a second time because the result of CreateSubKey is not kept; SetValue
                // needs this writable handle.
                localmc = localmc.OpenSubKey(key, true);
                if (localmc == null)
                {
                    throw new Exception("Could not open the registry key " + RegistryConstants.REG_KEY_SNAPMANAGER_HYPER_V);
                }
                localmc.SetValue(paramName, Value);

            }
            catch (Exception exc)
            {
                LogUtility.WriteLog("SetParametersValue failed reason = " + exc.Message);

            }
            finally
            {
                LogUtility.WriteLog("SetParametersValue finished");
            }

            return objValue;
        }

        /// <summary>
        /// Returns true only when key opens read-only under the local machine hive. A missing key
        /// is thrown and caught, so it takes the same logged false path as access or argument
        /// errors.
        /// </summary>
        public static bool KeyExists(string key)
        {
            LogUtility.WriteLog(String.Format("KeyExists called with key ={0}", key));
            try
            {
                RegistryKey localmc = Registry.LocalMachine;

                localmc = localmc.OpenSubKey(key);
                if (localmc == null)
                {
                    throw new Exception(String.Format("Could not open the registry key {0}", key));
                }

                return true;
            }
            catch (Exception exc)
            {
                LogUtility.WriteLog("KeyExists failed reason = " + exc.Message);
                return false;
            }
            finally
            {
                LogUtility.WriteLog("KeyExists finished");
            }
        }

        /// <summary>
        /// Returns the named value from key, or defaultValue when the value is absent and a default
        /// is given. Returns null when the key cannot be opened, when the value is absent and no
        /// default is given, or when the read fails; a failure is only logged.
        /// </summary>
        public static object ReadParametersValue(string key, string paramName, object defaultValue)
        {

            LogUtility.WriteLog(String.Format("ReadParametersValue called with paramName ={0}", paramName));

            object objValue = null;

            try
            {
                RegistryKey localmc = Registry.LocalMachine;

                localmc = localmc.OpenSubKey(key);
                if (localmc == null)
                {
                    throw new Exception(String.Format("Could not open the registry key {0}", key));
                }

                // With a null default, the one-argument GetValue is used, which also yields null
                // for a missing value.
                if (defaultValue != null)
                {
                    objValue = localmc.GetValue(paramName, defaultValue);
                }
                else
                {
                    objValue = localmc.GetValue(paramName);
                }
            }
            catch (Exception exc)
            {
                LogUtility.WriteLog("objReadParametersValue failed reason = " + exc.Message);
            }
            finally
            {
                LogUtility.WriteLog("objReadParametersValue finished");
            }

            return objValue;
        }

        /// <summary>
        /// Reads paramName from the server key found by GetSMServerRegistryPath and returns it as
        /// text. A missing key or value gives an empty string, and a DWORD such as 5 comes back as
        /// "5".
        /// </summary>
        public static string ReadParametersValue(string paramName)
        {
            LogUtility.WriteLog("ReadParametersValue called with paramName =" + paramName);
            string strvalue = "";
            try
            {
                // Open the key in local machine
                object value = ReadParametersValue(GetSMServerRegistryPath(RegistryConstants.REG_KEY_SNAPMANAGER_HYPER_V), paramName, null);
                if (value == null)
                {
                    strvalue = "";
                }
                else
                {
                    strvalue = value.ToString();
                }
            }
            catch (Exception exc)
            {
                LogUtility.WriteLog("ReadParametersValue failed reason = " + exc.Message);
            }
            finally
            {
                LogUtility.WriteLog("ReadParametersValue finished");
            }

            return strvalue;
        }

        /// <summary>
        /// The GaldaLor server key is checked before the IBM one, so the first key found picks the
        /// vendor string put into basePath. If neither exists, the result is empty.
        /// </summary>
        public static string GetSMServerRegistryPath(string basePath)
        {
            string strOutSMRegPath = "";
            string strRegPath = string.Empty;

            // Each probe goes through KeyExists, so every check adds log lines; the first hit
            // returns at once. Example: when only the second probe key exists, {0} in basePath is
            // replaced by the second vendor string, and a basePath without {0} comes back
            // unchanged.
            if (KeyExists(RegistryConstants.REG_KEY_SNAPMANAGER_HYPER_V_GALDALOR_SVR))
            {
                strRegPath = SnapManagerServer.GALDALOR_STR;
                strOutSMRegPath = String.Format(basePath, strRegPath);

                LogUtility.WriteLog(String.Format("SMHV client registry path is identified as {0}", strOutSMRegPath));
                return strOutSMRegPath;
            }

            if (KeyExists(RegistryConstants.REG_KEY_SNAPMANAGER_HYPER_V_IBM_SVR))
            {
                strRegPath = SnapManagerServer.IBM_STR;
                strOutSMRegPath = String.Format(basePath, strRegPath);

                LogUtility.WriteLog(String.Format("SMHV client registry path is identified as {0}", strOutSMRegPath));
                return strOutSMRegPath;
            }

            return string.Empty;
        }

        /// <summary>
        /// Creates key under parentKey only when it cannot be opened; an existing key is left as it
        /// is. A null parentKey or an empty key only logs and returns, and any exception is dropped
        /// without a message, leaving only the Exit line in the log.
        /// </summary>
        public static void CreateRegistryKey(RegistryKey parentKey, string key)
        {
            try
            {
                LogUtility.WriteLog(@"RegistryManager::CreateRegistryKey-Enter");

                if (parentKey == null || string.IsNullOrEmpty(key))
                {
                    LogUtility.WriteLog("Error: Invalid Input. The parent key is null or the key specified is null/empty.");
                    return;
                }

                LogUtility.WriteLog(String.Format("Parent Key : {0},Child Key: {1}", parentKey.ToString(), key));

                // Open the key in local machine
                RegistryKey localmcKey = parentKey.OpenSubKey(key);

                if (localmcKey == null)
                {
                    LogUtility.WriteLog("The specified key does not exist. It will be created.");
                    parentKey.CreateSubKey(key);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                LogUtility.WriteLog(@"RegistryManager::CreateRegistryKey-Exit");
            }
        }

        /// <summary>
        /// Turns the service's ImagePath command line into its folder. Example: "C:\App\Svc.exe"
        /// SvcArg loses its quotes to become C:\App\Svc.exe SvcArg, GetDirectoryName cuts at the
        /// last backslash to give C:\App, and a backslash is appended to give C:\App\. Returns
        /// empty when the value is missing, empty or not a string.
        /// </summary>
        public static String GetSMHVInstalledPath()
        {
            string strSMHVImagePath = String.Empty;
            try
            {
                LogUtility.WriteLog("GetSMHVInstalledPath called");
                // Open the key in local machine
                object objSMHVImagePath = ReadParametersValue(RegistryConstants.REG_KEY_SMHV_SERVICE, "ImagePath", null);
                string strImagePath = string.Empty;

                if (objSMHVImagePath != null)
                {
                    strImagePath = objSMHVImagePath as string;
                    //"C:\Program Files (x86)\GaldaLor\SnapManager for Hyper-V\SnapMgrService.exe" SmhvService

                    // removing the double quotes
                    if (!string.IsNullOrEmpty(strImagePath))
                    {
                        // Quotes are removed so GetDirectoryName does not treat them as part of
                        // the path; because it cuts at the last backslash, trailing arguments that
                        // contain no backslash fall away together with the file name.
                        strImagePath = strImagePath.Replace("\"", "");
                        strImagePath = strImagePath.Replace("\"", "");
                        strSMHVImagePath = Path.GetDirectoryName(strImagePath);

                        // The trailing backslash lets callers append a file name directly.
                        // PortHelper's GetDirectoryName call on this value strips it again and
                        // yields the same folder.
                        if (!strSMHVImagePath.EndsWith(@"\"))
                        {
                            strSMHVImagePath = strSMHVImagePath + @"\";
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogUtility.WriteLog("GetSMHVInstalledPath thrown an exception reason = " + exc.Message);
            }

            LogUtility.WriteLog("GetSMHVInstalledPath returned " + strSMHVImagePath);
            return strSMHVImagePath;
        }
    } // end of class
}
