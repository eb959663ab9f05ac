/*
 * Lists virtual machine states as a data contract enum whose explicit values let a numeric state
 * code be cast straight to the matching name.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace GaldaLor.SnapManager
{
    [Serializable]
    [DataContract]
    public enum M_EHyperV_VM_State
    {
        [EnumMember]
        eHyperV_VM_state_Unknown = 0,
        [EnumMember]
        eHyperV_VM_state_Other = 1,
        [EnumMember]
        eHyperV_VM_state_Enabled = 2,
        [EnumMember]
        eHyperV_VM_state_Disabled = 3,
        [EnumMember]
        eHyperV_VM_state_Enabled_But_Offline = 6,
        /// <summary>
        /// From here the values form a second range starting at 32768; the numbers 4 and 5, between
        /// the disabled and offline members, have no name, and casting them yields an unnamed
        /// value.
        /// </summary>
        [EnumMember]
        eHyperV_VM_state_Paused = 32768,
        [EnumMember]
        eHyperV_VM_state_Suspended = 32769,
        [EnumMember]
        eHyperV_VM_state_Starting = 32770,
        [EnumMember]
        eHyperV_VM_state_Snapshotting = 32771,
        [EnumMember]
        eHyperV_VM_state_Migrating = 32772,
        [EnumMember]
        eHyperV_VM_state_Saving = 32773,
        [EnumMember]
        eHyperV_VM_state_Stopping = 32774,
        [EnumMember]
        eHyperV_VM_state_Deleted = 32775,
        [EnumMember]
        eHyperV_VM_state_Pausing = 32776
    }
}
