/*
 * Request bundling three settings requests, for notification, reports and Snap-Info, so one
 * message can carry them together.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmSetConfigurationRequest : SmRequest 
    {
        /// <summary>
        /// Each nested request is serialized in full inside this one and stays null unless
        /// assigned, so a message can hold any subset of the three.
        /// </summary>
        [DataMember]
        protected SmSetNotificationRequest notificationRequest;

        [DataMember]
        protected SmSetReportSettingsRequest reportRequest;

        [DataMember]
        protected SmSetSnapInfoSettingsRequest snapInfoSettingsRequest;
        /// <summary>
        /// Each property returns the stored object itself, so changes made through it alter this
        /// request.
        /// </summary>
        public SmSetNotificationRequest NotificationRequest
        {
            get
            {
                return notificationRequest;
            }
            set
            {
                notificationRequest = value;
            }
        }
        public SmSetReportSettingsRequest ReportRequest
        {
            get
            {
                return reportRequest;
            }
            set
            {
                reportRequest = value;
            }
        }
        public SmSetSnapInfoSettingsRequest SnapInfoSettingsRequest
        {
            get
            {
                return snapInfoSettingsRequest;
            }
            set
            {
                snapInfoSettingsRequest = value;
            }
        }  
    }
}
