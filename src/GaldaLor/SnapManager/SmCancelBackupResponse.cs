/*
 * Data-contract subclass of SmResponse with no added members, distinguished by type alone.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmCancelBackupResponse : SmResponse
    {
        public SmCancelBackupResponse()
        {
        }
    }
}
