/*
 * Request contract for plugins; it adds no members to SmRequest.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmGetPluginsRequest : SmRequest
    {
        
    }
}
