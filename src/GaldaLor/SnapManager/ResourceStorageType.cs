using System;
using System.Runtime.Serialization;
using System.ServiceModel;


namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Storage displine types.
    /// </summary>
    [Serializable]
    [DataContract] 
    public enum ResourceStorageType
    {
        /// <summary>
        /// The later members have no explicit numbers, so they take 1, 2 and 3 in this order.
        /// </summary>
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        NAS,
        [EnumMember] 
        SAN,

        [EnumMember]
        Mixed,
        /// <summary>
        /// A cluster shared volume.
        /// </summary>
        [EnumMember]
        CSV
    }
}
