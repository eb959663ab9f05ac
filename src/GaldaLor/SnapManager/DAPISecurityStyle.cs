/*
 * Security styles exchanged over WCF data contracts, with Unknown fixed at zero so an unset value
 * reads as Unknown.
 */
using System;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [Serializable]
    [DataContract]
    public enum DAPISecurityStyle
    {
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        NTFS,
        [EnumMember]
        Mixed,
        [EnumMember]
        Unified,
        [EnumMember]
        Unix
    }
}
