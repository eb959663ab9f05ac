/*
 * Response contract that carries an SmHostStatus, which is null until set, serialized through the
 * protected field.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmGetHostStatusResponse : SmResponse
    {
        [DataMember]
        protected SmHostStatus hostStatus;
        public SmHostStatus HostStatus
        {
            get
            {
                return hostStatus;
            }
            set
            {
                hostStatus = value;
            }
        }
    }
}
