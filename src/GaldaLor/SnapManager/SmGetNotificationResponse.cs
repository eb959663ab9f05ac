/*
 * Response returning notification settings as an SmNotifyInfo, which stays null until NotifyInfo
 * is assigned.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmGetNotificationResponse : SmResponse
    {
        [DataMember] protected SmNotifyInfo m_NotifyInfo;



        public SmNotifyInfo NotifyInfo
        {
            get
            {
                return m_NotifyInfo;
            }

            set
            {
                this.m_NotifyInfo = value;
            }
        }
    }
}
