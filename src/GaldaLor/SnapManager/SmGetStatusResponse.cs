/*
 * Memberless data-contract subclass of SmResponse, told apart only by its type.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmGetStatusResponse : SmResponse
    {
        public SmGetStatusResponse()
        {
        }
    }
}
