/*
 * A response type that adds no members of its own to SmResponse.
 */
namespace GaldaLor.SnapManager
{
    using System.Security.Cryptography;

    public class SmStatusEventResponse : SmResponse
    {
    };
}
