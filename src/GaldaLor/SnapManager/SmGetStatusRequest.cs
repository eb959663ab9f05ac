/*
 * Memberless data-contract subclass of SmRequest, told apart only by its type.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmGetStatusRequest : SmRequest
    {
        public SmGetStatusRequest()
        {
        }
    }
}
