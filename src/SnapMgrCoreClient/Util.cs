/*
 * Answers questions about the local machine from HKEY_LOCAL_MACHINE and from the folder the
 * program runs in. The product base is worked out once, on the class's first use, and every later
 * check reads that cached value. The licence and port getters share ReadValue, so all of them
 * return a string and never null.
 */
using System;
using System.IO;
using Microsoft.Win32;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// What the remote install reads about this machine: the vendor line of the installed
    /// console, the install packages beside it, and its stored ports and licence keys.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// Filled by the static initializer on first use, so a product key created after that is
        /// not seen until the process restarts.
        /// </summary>
        public static LocalProductBase m_productBase = GetProductBase();

        public static bool X86Version;

        public static bool IsGaldalorProduct()
        {
            return m_productBase == LocalProductBase.Galdalor;
        }

        /// <summary>
        /// The install package of a product, in the folder this program runs from.
        /// </summary>
        public static string GetLocalMsiPath(ProductCode code)
        {
            // The file name is the enum member's name with ".msi" added, so the package must sit
            // beside the executable under exactly that name.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, code.ToString() + ".msi");
        }

        public static string GetLocalRegistySMHVLicenseKey()
        {
            return ReadValue(RegistryConstants.REG_KEY_LICENSES, RegistryConstants.REG_VALUE_SMHV_LICENSE);
        }

        public static string GetLocalRegistySDWLicenseKey()
        {
            return ReadValue(RegistryConstants.REG_KEY_SWSVC_SERVICE + @"\License", "SDW");
        }

        public static string GetLocalRegistySMHVPort()
        {
            return ReadValue(RegistryConstants.REG_KEY_PARAMETERS, RegistryConstants.REG_VALUE_WEBSERVICE_PORT);
        }

        public static string GetLocalRegistySDWPort()
        {
            return ReadValue(RegistryConstants.REG_KEY_SWSVC_SERVICE + @"\Parameters", RegistryConstants.REG_VALUE_WEBSERVICE_PORT);
        }

        private static LocalProductBase GetProductBase()
        {
            // The Galdalor key is checked first, so when both keys exist the result is Galdalor.
            if (RegistryManager.KeyExists(RegistryConstants.REG_KEY_SNAPMANAGER_HYPER_V_GALDALOR))
            {
                return LocalProductBase.Galdalor;
            }
            if (RegistryManager.KeyExists(RegistryConstants.REG_KEY_SNAPMANAGER_HYPER_V_IBM))
            {
                return LocalProductBase.IBM;
            }
            return LocalProductBase.NONE;
        }

        private static string ReadValue(string keyName, string valueName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName))
            {
                // A missing key gives an empty string, and so does a missing value, because
                // Convert.ToString turns a null object into "". Callers therefore cannot tell an
                // absent setting from a blank one.
                return key == null ? string.Empty : Convert.ToString(key.GetValue(valueName));
            }
        }
    }
}
