using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// One e-mail ready to send, with body and attachment, unlike SmNotifyInfo, which holds only
    /// settings and flags.
    /// </summary>
    [DataContract]
    public class SmEmailNotifyInfo
    {
        /// <summary>
        /// Starts every field as an empty string so ToString prints them all.
        /// </summary>
        public SmEmailNotifyInfo()
        {
            this.SmtpServer = "";
            this.FromAddress = "";
            this.ToAddress = "";
            this.Subject = "";
            this.Attachment = "";
            this.Body = "";
        }
        /// <summary>
        /// Construct SmEmailNotifyInfo object injecting SmNotifyInfo fields.
        /// </summary>
        /// <param name="notifyInfo"></param>
        /// <param name="szBody"></param>
        public SmEmailNotifyInfo(SmNotifyInfo notifyInfo, string szBody, string szAttachment)
        {
            // With a null notifyInfo the address and server fields stay null and only body and
            // attachment are set.
            if (notifyInfo != null)
            {
                SmtpServer = notifyInfo.SmtpServer;
                FromAddress = notifyInfo.FromAddress;
                ToAddress = notifyInfo.ToAddress;
                Subject = notifyInfo.Subject;
            }
            this.Attachment = szAttachment;
            this.Body = szBody;
        }

        [DataMember] protected string strSmtpServer;
        [DataMember] protected string strFrom;
        [DataMember] protected string strTo;
        [DataMember] protected string strSubject;
        [DataMember] protected string strBody;
        [DataMember] protected string strAttachment;

        /// <summary>
        /// string is the SMTP Server name of this Email notification.
        /// </summary>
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

        /// <summary>
        /// string is the address sent from for this Email notification.
        /// </summary>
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

        /// <summary>
        /// string is the address sent to for this Email notification.
        /// </summary>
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

        /// <summary>
        /// string is the subject for the Email notification.
        /// </summary>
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
        /// string is the body of the Email notification.
        /// </summary>
        public string Body
        {
            get
            {
                return strBody;
            }

            set
            {
                this.strBody = value;
            }
        }

        /// <summary>
        /// string is the file path of the attachment for this Email Notification.
        /// </summary>
        public string Attachment
        {
            get
            {
                return strAttachment;
            }

            set
            {
                this.strAttachment = value;
            }
        }

        /// <summary>
        /// Hides Object.ToString rather than overriding it. Fields that are null are skipped, and
        /// each printed field is followed by a tab.
        /// </summary>
        public string ToString()
        {
            string notifyInfo = "";

            if (strSmtpServer != null)
            {
                notifyInfo = notifyInfo + "Smtp Server = " + SmtpServer;
                notifyInfo += "\t";
            }

            if (strFrom != null)
            {
                notifyInfo = notifyInfo + "From Address = " + strFrom;
                notifyInfo += "\t";
            }
            if (strTo != null)
            {
                notifyInfo = notifyInfo + "To Address = " + strTo;
                notifyInfo += "\t";
            }
            if (strSubject != null)
            {
                notifyInfo = notifyInfo + "Subject = " + strSubject;
                notifyInfo += "\t";
            }
            if (strBody != null)
            {
                notifyInfo = notifyInfo + "Body = " + strBody;
                notifyInfo += "\t";
            }

            if (strAttachment != null)
            {
                notifyInfo = notifyInfo + "Attachment = " + strAttachment;
                notifyInfo += "\t";
            }

            return notifyInfo;
        }

    }
}
