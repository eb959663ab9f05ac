/*
 * Response type adding no members to SmResponse.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmSetSnapInfoSettingsResponse : SmResponse
    {
    }
}
