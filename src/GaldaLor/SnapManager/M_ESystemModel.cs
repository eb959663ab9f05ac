/*
 * Marks whether the system is unknown, physical or virtual, with 0 as unknown and the default.
 */
using System.Runtime.Serialization; 
using System.ServiceModel;

namespace GaldaLor.SnapManager
{ 
    /// <summary>
    /// System Model
    /// </summary>
    [DataContract]
    public enum M_ESystemModel
    {
        [EnumMember]
        TYPE_UNKNOWN = 0,

        [EnumMember]
        TYPE_PHYSICAL_MACHINE = 1,

        [EnumMember]
        TYPE_VIRTUAL_MACHINE = 2
    }
}
