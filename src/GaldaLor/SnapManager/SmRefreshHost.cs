/*
 * Request and response contracts for refreshing a host; neither adds members.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmRefreshHostRequest : SmRequest
    {

    }

    [DataContract]
    public class SmRefreshHostResponse : SmResponse
    {

    }

}
