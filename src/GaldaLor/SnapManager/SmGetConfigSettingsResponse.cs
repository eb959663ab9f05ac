/*
 * Response reporting whether the report, Snap-Info and notification settings are configured, plus
 * an install path and two FileVersionDetails values. Each property reads and writes one protected
 * [DataMember] field, and the field name is its serialized member name. ToString summarises only
 * the three flags.
 */
using System;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmGetConfigSettingsResponse : SmResponse
    {
        /// <summary>
        /// These true defaults apply only to objects built with new. DataContractSerializer runs no
        /// field initializers, so a flag missing from incoming data reads false.
        /// </summary>
        [DataMember] protected bool m_bReportConfigured = true;
        [DataMember] protected bool m_bSnapInfoConfigured = true;
        [DataMember] protected bool m_bNotificationConfigured = true;
        /// <summary>
        /// Starts empty rather than null on new instances.
        /// </summary>
        [DataMember] protected string m_strSMHVInstallPath = string.Empty;
        /// <summary>
        /// Both version fields stay null until assigned.
        /// </summary>
        [DataMember] protected FileVersionDetails m_SDWVersion;
        [DataMember] protected FileVersionDetails m_NextGenVersion;


        /// <summary>
        /// True if the report is configured
        /// </summary>
        public bool ReportConfigured
        {
            get
            {
                return m_bReportConfigured;
            }

            set
            {
                this.m_bReportConfigured = value;
            }
        }


        /// <summary>
        /// True if the Snap-Info path is configured
        /// </summary>
        public bool SnapInfoConfigured
        {
            get
            {
                return m_bSnapInfoConfigured;
            }

            set
            {
                this.m_bSnapInfoConfigured = value;
            }
        }


        /// <summary>
        /// True if the Notification subsystem is configured
        /// </summary>
        public bool NotificationConfigured
        {
            get
            {
                return m_bNotificationConfigured;
            }

            set
            {
                this.m_bNotificationConfigured = value;
            }
        }


        /// <summary>
        /// The Snap Manager Hyper-V installation path.
        /// </summary>
        public string SMHVInstallPath
        {
            get
            {
                return m_strSMHVInstallPath;
            }

            set
            {
                this.m_strSMHVInstallPath = value;
            }
        }


        /// <summary>
        /// The SDW dll version.
        /// </summary>
        public FileVersionDetails SDWVersion
        {
            get
            {
                return m_SDWVersion;
            }
            set
            {
                m_SDWVersion = value;
            }
        }

        /// <summary>
        /// Version of NextGen
        /// </summary>
        public FileVersionDetails NextGenVersion
        {
            get
            {
                return m_NextGenVersion;
            }
            set
            {
                m_NextGenVersion = value;
            }
        }

        public override string ToString()
        {
            // With notification and Snap-Info configured but not the report, this gives
            // "Notification Configured = True, ReportConfigured = False SnapInfoConfigured =
            // True".
            string configDetails = string.Format("Notification Configured = {0}, ReportConfigured = {1} SnapInfoConfigured = {2}",
                NotificationConfigured, ReportConfigured, SnapInfoConfigured);
            return configDetails;
        }

    }
}
