using System;
using GaldaLor.SnapManager;
using Microsoft.Win32;
using SnapMgrHelper;

namespace SnapMgrAdaptor
{
    public partial class ClusterAdaptor
    {
        /// <summary>
        /// Returns the root of the volume that holds the path, or null when it cannot be found
        /// (the error goes to ProcessSmError).
        /// </summary>
        public static unsafe String ClusterVolumePathName(String path)
        {
            LogUtility.WriteLog("START ClusterVolumePathName");
            char* ptrPath = null;
            char* ptrVolume = null;
            String volume = null;
            try
            {
                ptrPath = StringMarshaler.ManagedToNativeComString(path);
                COMError.CHECK_HRESULT(Module1.ClusterGetVolumePathName(ptrPath, &ptrVolume));
                volume = StringMarshaler.NativeToManagedString(ptrVolume);
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError(ex);
            }
            finally
            {
                StringMarshaler.CleanUpNativeComString(ptrPath);
                StringMarshaler.CleanUpNativeComString(ptrVolume);
                LogUtility.WriteLog("FINISH ClusterVolumePathName");
            }
            return volume;
        }
    }

    public class SMNativeSystemAdaptor
    {
        /// <summary>
        /// Shares the folder as \\server\shareName; throws when the share cannot be made.
        /// </summary>
        public unsafe void CreateShare(String shareName, String path, String server, String remark, String password)
        {
            int error;
            using (AutoManagedNativeString nativeServer = new AutoManagedNativeString(server))
            using (AutoManagedNativeString nativeShare = new AutoManagedNativeString(shareName))
            using (AutoManagedNativeString nativePath = new AutoManagedNativeString(path))
            using (AutoManagedNativeString nativeRemark = new AutoManagedNativeString(remark))
            {
                error = Module1.NetShareAdd(nativeServer.wszString, nativeShare.wszString, nativePath.wszString, nativeRemark.wszString);
            }
            if (error != 0)
            {
                throw new Exception(string.Format("Creating share {0} for {1} on {2} failed with error {3}.", shareName, path, server, error));
            }
        }

        /// <summary>
        /// A storage snapshot time, in seconds since 1970-01-01 UTC, as local time.
        /// </summary>
        public static DateTime GetDateTime(ulong creationTime)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(creationTime).ToLocalTime();
        }
    }

    public partial class ADObjectPickerAdaptor
    {
        /// <summary>
        /// Asks for a computer, owned by the given window; null when none was chosen.
        /// </summary>
        public String GetSelectedComputer(IntPtr hwndOwner)
        {
            return Module1.PickComputer(hwndOwner);
        }
    }

    public partial class LicenseManagementAdaptor
    {
        /// <summary>
        /// The status of the key stored under the registry value, or null when no key is stored.
        /// </summary>
        public LicenseStatus GetLicenseStatus(String registryValueName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RegistryConstants.REG_KEY_LICENSES))
            {
                String licenseKey = key == null ? null : key.GetValue(registryValueName) as String;
                if (String.IsNullOrEmpty(licenseKey))
                    return null;
                return GetLicenseStatusbByLicensekey(licenseKey, registryValueName.ToLower());
            }
        }

        /// <summary>
        /// Stores the status's key in the registry.
        /// </summary>
        public void SetLicenseInformation(LicenseStatus status)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RegistryConstants.REG_KEY_LICENSES))
            {
                key.SetValue(RegistryConstants.REG_VALUE_SMHV_LICENSE, status.LicenseKey ?? String.Empty);
            }
        }

        /// <summary>
        /// Decodes the key for the product ("smhv", "sdw").
        /// </summary>
        public unsafe LicenseStatus GetLicenseStatusbByLicensekey(String licenseKey, String product)
        {
            int status = 0;
            using (AutoManagedNativeString nativeKey = new AutoManagedNativeString(licenseKey))
            using (AutoManagedNativeString nativeProduct = new AutoManagedNativeString(product))
            {
                COMError.CHECK_HRESULT(Module1.DecodeLicenseKey(nativeKey.wszString, nativeProduct.wszString, &status));
            }
            LicenseStatus result = new LicenseStatus();
            result.Name = ModuleName.eModuleSMHV;
            result.Status = (ModuleLicenseStatus)status;
            result.LicenseKey = licenseKey;
            return result;
        }
    }
}
