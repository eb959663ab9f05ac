/*
 * Reports progress status as a data contract enum counting up from 0. Since eSuccess is 0, an
 * unset field of this type reads as success. Inserting a member changes every later number.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;


namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Status for progress updates.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum SmStatus
    {
        [EnumMember]
        eSuccess = 0,

        [EnumMember]
        eError,

        [EnumMember]
        eWarning,

        [EnumMember]
        eIdle,

        [EnumMember]
        eExecutionOn,

        [EnumMember]
        eExecutionOnWithErr,

        [EnumMember]
        eExecutionDone,

        [EnumMember]
        eExecutionDoneWithErr,

        [EnumMember]
        eExecutionError,

        [EnumMember]
        eCancelOn,

        [EnumMember]
        eCancelErr,

        [EnumMember]
        eCancelled,

        [EnumMember]
        eNotInitialized,

        [EnumMember]
        eInitialized,

        [EnumMember]
        eUnknown,

        [EnumMember]
        eInformation,

        /// <summary>
        /// Value 16, the last of the 17 members.
        /// </summary>
        [EnumMember]
        eExecutionSummary
    }
}
