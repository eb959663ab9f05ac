/*
 * Reports host status as a data contract enum from 0 for unknown through 3 for rebooted.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Host Status.
    /// </summary>
    [DataContract]
    public enum SmHostStatus
    { 
            [EnumMember]
            eHostStatusUnknown =0,
            [EnumMember]
            eHostDown,
            [EnumMember]
            eHostUp,
            [EnumMember]
            HostRebooted
    }
}
