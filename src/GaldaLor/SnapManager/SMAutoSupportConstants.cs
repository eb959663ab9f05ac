/*
 * Gives eight severity names the consecutive unsigned values 0 through 7, from Emergency at 0 up
 * to Debug at 7.
 */
using System;

namespace GaldaLor.SnapManager
{
    public static class SMAutoSupportConstants
    {
        public static UInt32 Emergency = 0;
        public static UInt32 Alert = 1;
        public static UInt32 Critical = 2;
        public static UInt32 Error = 3;
        public static UInt32 Warning = 4;
        public static UInt32 Notice = 5;
        public static UInt32 Info = 6;
        public static UInt32 Debug = 7;
    }
}
