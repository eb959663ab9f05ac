namespace GaldaLor.SnapManager
{
    /// <summary>
    /// License status of a module.
    /// </summary>
    public enum ModuleLicenseStatus
    {
        /// <summary>
        /// Zero is the default, so an unset status reads as not licensed.
        /// </summary>
        eModuleNotLicensed = 0,

        eModuleHasPermanentLicense = 1,

        eModuleHasDemoLicense = 2,

        eModuleHasExpiredDemoLicense = 3
    }
}
