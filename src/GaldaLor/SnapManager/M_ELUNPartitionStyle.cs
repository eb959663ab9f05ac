using System;
using System.Linq;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Partition style for Lun.
    /// Has reference from WMI win32_diskdrive class and PARTITION_STYLE ENUM.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum M_ELUNPartitionStyle
    {
        /// <summary>
        /// Unknown partition style
        /// </summary>
        [EnumMember]
        eUnknownPartitionStyle = 0,

        /// <summary>
        /// Master boot record 
        /// </summary>
        [EnumMember]
        eMBRPartitionStyle = 1,

        /// <summary>
        /// GUID partition table
        /// </summary>
        [EnumMember]
        eGPTPartitionStyle = 2,

        /// <summary>
        /// RAW partition style
        /// </summary>
        [EnumMember]
        eRawPartitionStyle = 3
    }

}
