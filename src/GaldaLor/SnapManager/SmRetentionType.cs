/*
 * Retention periods numbered from hourly at 0 through None at 5.
 */
namespace GaldaLor.SnapManager
{
    #region Retention enum
    public enum SmRetentionType
    {
        #region Members
        hourly,
        daily,
        weekly,
        monthly,
        unlimited,
        None

        #endregion Members

    }
    #endregion enum Verify
}
