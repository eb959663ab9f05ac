using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Signed large integer split into a low and a high part.
    /// </summary>
    [DataContract]
    public struct M_OLD_LARGE_INTEGER
    {
        /// <summary>
        /// The low part is unsigned and the high part carries the sign.
        /// </summary>
        [DataMember]
        public ulong LowPart;

        [DataMember]
        public long HighPart;
    }
}
