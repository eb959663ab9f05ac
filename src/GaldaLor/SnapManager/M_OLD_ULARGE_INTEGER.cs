using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Unsigned large integer split into a low and a high part.
    /// </summary>
    [DataContract]
    public struct M_OLD_ULARGE_INTEGER
    {
        /// <summary>
        /// Both parts are unsigned, so the value cannot be negative.
        /// </summary>
        [DataMember]
        public ulong LowPart;

        [DataMember]
        public ulong HighPart;
    }
}
