/*
 * Managed layout of the Win32 extended OS version structure, for passing to native version APIs.
 */
using System.Runtime.InteropServices;
using Microsoft.Win32;
using GaldaLor.SnapManager;

namespace SnapMgrHelper
{
    internal struct OSVERSIONINFO
    {
        /// <summary>
        /// By the Win32 convention, must be set to the marshaled size of this struct before the
        /// native call.
        /// </summary>
        public uint dwOSVersionInfoSize;
        public uint dwMajorVersion;
        public uint dwMinorVersion;
        public uint dwBuildNumber;
        public uint dwPlatformId;

        /// <summary>
        /// Marshaled as an inline fixed buffer of 128 characters, not as a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szCSDVersion;

        public short wServicePackMajor;
        public short wServicePackMinor;
        public short wSuiteMask;
        public byte wProductType;
        public byte wReserved;
    }
}
