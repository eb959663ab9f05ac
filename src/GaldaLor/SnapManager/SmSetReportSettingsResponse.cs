/*
 * Response type with no members of its own beyond SmResponse.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmSetReportSettingsResponse : SmResponse
    {
    }
}
