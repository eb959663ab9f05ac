/*
 * Data-contract subclass of SmRequest that adds no members; only its type sets it apart.
 */
using System.Resources;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmCancelBackupRequest : SmRequest
    {
        public SmCancelBackupRequest()
        {
        }
    }
}
