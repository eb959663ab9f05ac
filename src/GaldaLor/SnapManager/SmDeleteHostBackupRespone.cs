/*
 * Response to a host backup deletion, with no members beyond SmResponse.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmDeleteHostBackupRespone : SmResponse
    {
    }
}
