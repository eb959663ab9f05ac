/*
 * Request and response contracts for a host liveness check; neither adds members.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmIsHostAliveResponse: SmResponse
    {

    }

    [DataContract]
    public class SmIsHostAliveRequest : SmRequest
    {

    }
    
}
