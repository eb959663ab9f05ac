using System;

namespace GaldaLor.SnapManager
{
    /// <summary>UNC path test.</summary>
    public static class UNCHelper
    {
        /// <summary>
        /// True for \\server\share paths and \\?\UNC\ paths; false for local, volume (\\?\Volume{..}\)
        /// and device (\\.\) paths.
        /// </summary>
        public static bool PathIsUNC(string path)
        {
            if (string.IsNullOrEmpty(path))
                return false;

            if (path.StartsWith(@"\\?\UNC\", StringComparison.OrdinalIgnoreCase))
                return true;

            return path.StartsWith(@"\\") && !path.StartsWith(@"\\?\") && !path.StartsWith(@"\\.\");
        }
    }
}
