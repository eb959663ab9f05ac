using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Response to RegisterBackup request
    /// </summary>
    [DataContract]
    public class SmRegisterBackupResponse : SmResponse
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SmRegisterBackupResponse()
        { }
    }
}
