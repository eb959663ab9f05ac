/*
 * Names the steps an operation passes through as a data contract enum, from policy checks through
 * disk, partition, mount, cluster, mirror and vault steps. No member sets its value, so each takes
 * its position counting from 0. Inserting or reordering members shifts every later number. The
 * serializer sends member names, so renaming a member breaks the exchange instead.
 */
using System.ServiceModel;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// This is filed that signifies what point of the operation has reached
    /// </summary>
    [DataContract]
    public enum M_EPROGTYPE
    {
        /// <summary>
        /// Value 0, so it is also the default of an unset field of this type.
        /// </summary>
        [EnumMember]
        PROG_NO_ERROR,

        [EnumMember]
        PROG_POLICY_CHECK,
        [EnumMember]
        PROG_POLICY_RECHECK,
        [EnumMember]
        PROG_CONFIRM,
        [EnumMember]
        PROG_QTREESTYLE_ENFORCE,
        [EnumMember]
        PROG_NFSACCESS_ENFORCE,
        [EnumMember]
        PROG_NFSSEC_ENFORCE,
        [EnumMember]
        PROG_SNAPSCHED_ENFORCE,
        /// <summary>
        /// The disk and volume steps run from 8 at this member to 22 at the format step.
        /// </summary>
        [EnumMember]
        PROG_VLD_EXPAND_DISK,
        [EnumMember]
        PROG_VLD_EXPAND_PARTITION,
        [EnumMember]
        PROG_VLD_EXPAND_NTFS,
        [EnumMember]
        PROG_VLD_PARTITION,
        [EnumMember]
        PROG_VLD_MOUNT,
        [EnumMember]
        PROG_VLD_DISMOUNT,
        [EnumMember]
        PROG_VLD_REMOUNT,
        [EnumMember]
        PROG_VLD_CREATE,
        [EnumMember]
        PROG_VLD_CONNECT,
        [EnumMember]
        PROG_VLD_DELETE,
        [EnumMember]
        PROG_VLD_DISCONNECT,
        [EnumMember]
        PROG_VLD_FORCE_DISCONNECT,
        [EnumMember]
        PROG_VLD_SNAPCREATE,
        [EnumMember]
        PROG_VLD_SNAPRESTORE,
        [EnumMember]
        PROG_VLD_FORMAT,
        /// <summary>
        /// Value 23; the cluster and node configuration steps that follow run up to 28.
        /// </summary>
        [EnumMember]
        PROG_PARAMETER_CHECK,
        [EnumMember]
        PROG_CLUSTER_INFO,
        [EnumMember]
        PROG_CONFIG_OWNER_NODE,
        [EnumMember]
        PROG_CONFIG_NON_OWNER_NODE,
        [EnumMember]
        PROG_CONFIG_SHARED_VLD,
        [EnumMember]
        PROG_CONNECT_NON_OWNER_NODE,
        [EnumMember]
        PROG_VLD_SNAP_PREPARE,
        [EnumMember]
        PROG_SENDING_SNAPMIRROR_UPDATE,
        [EnumMember]
        PROG_VLD_SNAP_CONSISTENCY_CHECK,
        [EnumMember]
        PROG_VLD_SPACE_RESERVATION_ON,
        /// <summary>
        /// The mirror steps take 33 through 36, ending with the user-cancelled step.
        /// </summary>
        [EnumMember]
        PROG_MOUNTSNAP_MIRROR_START,
        [EnumMember]
        PROG_MOUNTSNAP_MIRROR_END,
        [EnumMember]
        PROG_MOUNTSNAP_MIRROR_REPLICATE,
        [EnumMember]
        PROG_MOUNTSNAP_MIRROR_USER_CANCELLED,

        [EnumMember]
        PROG_SNAPVAULT_QTREE_UPDATE_INITIATED,

        [EnumMember]
        PROG_SNAPVAULT_QTREE_UPDATE_COMPLETED,

        [EnumMember]
        PROG_SNAPVAULT_QTREE_UPDATE_PENDING,

        [EnumMember]
        PROG_SNAPVAULT_ARCHIVAL_SNAPSHPT_CREATED,

        [EnumMember]
        PROG_VLD_HOLE_PUNCH_INITIATED,

        /// <summary>
        /// Value 42, the last of the 43 members.
        /// </summary>
        [EnumMember]
        PROG_VLD_HOLE_PUNCH_COMPLETED
    }
}
