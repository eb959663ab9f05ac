namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Module names.
    /// </summary>
    public enum ModuleName
    {
        /// <summary>
        /// Only one module is defined, taking the default value zero.
        /// </summary>
        eModuleSMHV = 0
    }
}
