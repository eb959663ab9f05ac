/*
 * Vendor identifiers and the read-only version contract used to show a vendor's version and build
 * consistently.
 */
using Microsoft.Win32;

namespace SnapMgrHelper
{
    /// <summary>
    /// Values are implicit, so GaldaLor is 0 and IBM is 1; reordering the names changes any numbers
    /// already stored.
    /// </summary>
    public enum VendorId
    {
        GaldaLor,
        IBM
    }

    /// <summary>
    /// This interface represents the basis information about the VSSHardware Agent aka Vendor.  It is used by various parts of the application to display this information in a consistent manner to the user.
    /// </summary>
    public interface IAppVersion
    {
        int Major { get; }
        int Minor { get; }
        int Revision { get; }
        int BuildNumber { get; }
        bool Promoted { get; }
        string VersionShort { get; }
        string VersionLong { get; }
        string BuildString { get; }
        VendorId Vendor { get; }
    }
}
