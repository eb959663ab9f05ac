/*
 * Request carrying notification settings as an SmNotifyInfo, a flag asking for a test email, and
 * an SmHost owner node.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmSetNotificationRequest : SmRequest
    {
        /// <summary>
        /// The settings and owner node are null, and the test flag false, until assigned.
        /// </summary>
        [DataMember] protected SmNotifyInfo m_NotifyInfo;
        [DataMember] protected bool m_bSendTestEmail;
        [DataMember] protected SmHost  m_OwnerNode;
     
        public bool TestEmail
        {
            get
            {
                return m_bSendTestEmail;
            }

            set
            {
                this.m_bSendTestEmail = value;
            }
        }

        /// <summary>
        /// Returns the stored SmHost itself, not a copy.
        /// </summary>
        public SmHost OwnerNode
        {
            get
            {
                return m_OwnerNode;
            }

            set
            {
                this.m_OwnerNode = value;
            }
        }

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
