using System;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Type of storage.
    /// </summary>
    public enum SnapInfoStorageType
    {
        /// <summary>
        /// Zero is the default, so an unset storage type reads as Legacy.
        /// </summary>
        Legacy=0,

        DedicatedLUN=1,

        SharedLUN=2,

        CSVLUN=3,

        /// <summary>
        /// CIFS Share.
        /// </summary>
        CIFSShare=4,
    }
}
