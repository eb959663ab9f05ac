/*
 * Holds two licence name strings and a minimum version, 6.4.1, that VersionSupported checks a file
 * version against.
 */
namespace GaldaLor.SnapManager
{
    public static class SnapManagerLicense
    {
        public static string smhv_licence = "snapmanager_hyperv";
        public static string snaprestore_licence = "snaprestore";
    }
   
    public static class SupportedSnapDriveVersion
    {
        public static int MajorVersion = 6;
        public static int MinorVersion = 4;
        public static int BuildPart = 1;
        /// <summary>
        /// Built once when the class initializes, so later changes to the public version fields do
        /// not update it.
        /// </summary>
        public static string SupportedSnapDriveVersionStr = string.Format("{0}.{1}.{2}",MajorVersion,MinorVersion,BuildPart);
        /// <summary>
        /// Compares major, then minor, then build, and returns at the first part that differs; an
        /// equal version passes. For example, 7.0.0 passes on major, 6.5.0 passes on minor and
        /// 6.4.0 fails on build.
        /// </summary>
        public static bool VersionSupported(FileVersionDetails CurrentFileVersion)
        {
            if (CurrentFileVersion.FileMajorPart > SupportedSnapDriveVersion.MajorVersion)
                return true;
            else if (CurrentFileVersion.FileMajorPart < SupportedSnapDriveVersion.MajorVersion)
                return false;
            if (CurrentFileVersion.FileMinorPart > SupportedSnapDriveVersion.MinorVersion)
                return true;
            else if (CurrentFileVersion.FileMinorPart < SupportedSnapDriveVersion.MinorVersion)
                return false;
            if (CurrentFileVersion.FileBuildPart > SupportedSnapDriveVersion.BuildPart)
                return true;
            else if (CurrentFileVersion.FileBuildPart < SupportedSnapDriveVersion.BuildPart)
                return false;
            return true;
        }
    }

}
