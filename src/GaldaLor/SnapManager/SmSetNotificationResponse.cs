/*
 * Response type adding nothing to what SmResponse holds.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmSetNotificationResponse : SmResponse
    {
    }
}
