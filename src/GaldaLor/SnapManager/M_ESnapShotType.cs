/*
 * Classifies a snapshot as a data contract enum counting up from 0, so
 * eInappropriateDiskInSnapShot is 5.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Snapshot Type.
    /// </summary>
    [DataContract]
    public enum M_ESnapShotType
    {
        [EnumMember]
        eInconsistentSnapShot = 0,

        [EnumMember]
        eConsistentSnapShot,

        [EnumMember]
        eVLDConvertedInconsistentSnapShot,

        [EnumMember]
        eVLDConvertedConsistentSnapShot,

        /// <summary>
        /// Value 4.
        /// </summary>
        [EnumMember]
        eDiskInSnapShotDoesNotExist,

        [EnumMember]
        eInappropriateDiskInSnapShot


    }
}
