/*
 * Serializable notification settings: an SMTP server, sender and recipient addresses, a subject
 * and seven on/off switches. Each property is a plain get/set over one protected [DataMember]
 * field, so the field names are the serialized member names. SmEmailNotifyInfo's constructor
 * copies the four string settings, and SmGetNotificationResponse and SmSetNotificationRequest
 * carry whole instances. ToString builds a newline-separated summary.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmNotifyInfo
    {
        /// <summary>
        /// Leaves every string null and every switch false. ToString treats null strings as unset.
        /// </summary>
        public SmNotifyInfo()
        {

        }

        [DataMember] protected string strSmtpServer;
        [DataMember] protected string strFrom;
        [DataMember] protected string strTo;
        [DataMember] protected string strSubject;
        /// <summary>
        /// Each switch is false on a new instance and on a deserialized one that lacks the member.
        /// </summary>
        [DataMember] protected bool bEnableSMTP;
        [DataMember] protected bool bVerborseOutput;
        [DataMember] protected bool bOperationReportAttached;
        [DataMember] protected bool bNotificationOnlyWhenOPFails;
        [DataMember] protected bool bEnableEMS;
        [DataMember] protected bool bEnableAsup;
        [DataMember] protected bool bEnableAsupOnFail;

        public string SmtpServer
        {
            get
            {
                return strSmtpServer;
            }

            set
            {
                this.strSmtpServer = value;
            }
        }

        public string FromAddress
        {
            get
            {
                return strFrom;
            }

            set
            {
                this.strFrom = value;
            }
        }

        public string ToAddress
        {
            get
            {
                return strTo;
            }

            set
            {
                this.strTo = value;
            }
        }

        public string Subject
        {
            get
            {
                return strSubject;
            }

            set
            {
                this.strSubject = value;
            }
        }
        /// <summary>
        /// EnableSMTP is stored independently of whether the server and addresses are set, and
        /// nothing here checks them together.
        /// </summary>
        public bool EnableSMTP
        {
            get
            {
                return bEnableSMTP;
            }

            set
            {
                this.bEnableSMTP = value;
            }
        }
        public bool OperationReportAttached
        {
            get
            {
                return bOperationReportAttached;
            }

            set
            {
                this.bOperationReportAttached = value;
            }
        }
        public bool VerborseOutput
        {
            get
            {
                return bVerborseOutput;
            }

            set
            {
                this.bVerborseOutput = value;
            }
        }

        public bool NotificationOnlyWhenOPFails
        {
            get
            {
                return bNotificationOnlyWhenOPFails;
            }

            set
            {
                this.bNotificationOnlyWhenOPFails = value;
            }
        }

        public bool EnableEMS
        {
            get
            {
                return bEnableEMS;
            }

            set
            {
                this.bEnableEMS = value;
            }
        }

        public bool EnableAsup
        {
            get
            {
                return bEnableAsup;
            }

            set
            {
                bEnableAsup = value;
            }
        }

        public bool EnableAsupOnFail
        {
            get
            {
                return bEnableAsupOnFail;
            }

            set
            {
                bEnableAsupOnFail = value;
            }
        }
        /// <summary>
        /// Strings are written only when non-null, so an empty string still produces a line with
        /// nothing after the colon. The switches are always written, as True or False.
        /// </summary>
        public string ToString()
        {
            // For SmtpServer "mail", the other strings null and only EnableSMTP on, the text
            // begins "Smtp Server : mail", then "Enable SMTP Email Notification : True".
            string notifyInfo = "";
            if (strSmtpServer != null)
            {
                
                notifyInfo = notifyInfo + "Smtp Server : " + SmtpServer ;
                notifyInfo += "\n";
            }
            if (strFrom != null)
            {
                notifyInfo = notifyInfo + "From Address : " + strFrom;
                notifyInfo += "\n";
            }
            if (strTo != null)
            {
                notifyInfo = notifyInfo + "To Address : " + strTo;
                notifyInfo += "\n";
            }
            if (strSubject != null)
            {
                notifyInfo = notifyInfo + "Subject : " + strSubject;
                notifyInfo += "\n";
            }
            // The summary lists five switches in this order: SMTP, report attachment, fail-only
            // notification, ASUP and fail-only ASUP.
            notifyInfo = notifyInfo + "Enable SMTP Email Notification : "+ bEnableSMTP.ToString();
            notifyInfo += "\n";
            notifyInfo = notifyInfo + "Email Attach Report : " + bOperationReportAttached.ToString();
            notifyInfo += "\n";
            notifyInfo = notifyInfo + "Email Notification only when operation fails :" + bNotificationOnlyWhenOPFails.ToString();
            notifyInfo += "\n";
            notifyInfo = notifyInfo + "Enable ASUP : " + bEnableAsup.ToString();
            notifyInfo += "\n";
            notifyInfo = notifyInfo + "Enable ASUP only when operation fails : " + bEnableAsupOnFail.ToString();
            // Every line, the last included, ends with a newline. The five switch lines are always
            // present, so the summary is never empty.
            notifyInfo += "\n";
            return notifyInfo;
        }
    }
}
