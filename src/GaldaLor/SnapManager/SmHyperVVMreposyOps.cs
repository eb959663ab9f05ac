/*
 * Declares plain data-contract records: a host system description, snapshot statistics, per-drive
 * snapshot inputs and a VM's name, GUID and state. They are public fields with no logic, so unset
 * references stay null and flags stay false. SmEventMessage is the exception: it extends SmMessage
 * with a message text and a status, and its constructors pass the host and id to the base.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SnapDrive.Nsf.Interfaces;
using System.Collections.Generic;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class HyperVSystem
    {
        public HyperVSystem()
        {
        }

        [DataMember]
        public M_ESystemModel type;
        [DataMember]
        public bool bServerCore;
        [DataMember]
        public bool bWebServiceSupport;
        [DataMember]
        public string szHostName;
    };

    [DataContract]
    public class SnapSVCStat3
    {
        public SnapSVCStat3()
        {
        }

        [DataMember]
        public string snapName;
        [DataMember]
        public M_OLD_LARGE_INTEGER modTime;
        [DataMember]
        public M_OLD_ULARGE_INTEGER total;
        [DataMember]
        public M_OLD_ULARGE_INTEGER cum_total;
        [DataMember]
        public string strPercentTotal;
        [DataMember]
        public string strPercentUsed;
        [DataMember]
        public string strDateTime;
        [DataMember]
        public UInt64 busy;
        [DataMember]
        public UInt64 type;
        [DataMember]
        public M_ESnapShotType eTypeOfSnapShot;
    };

    [DataContract]
    public class SnapShotDriveInfo
    {
        [DataMember]
        public bool bSnapshotOK;
        [DataMember]
        public string wszVLD;
    };

    [DataContract]
    public class SnapShotDriveInput
    {
        [DataMember]
        public bool bFailOneAbort;
        [DataMember]
        public bool bSnapSiblings;
        /// <summary>
        /// This field has no initializer, so it stays null until a caller assigns a list.
        /// </summary>
        [DataMember]
        public List<SnapShotDriveInfo> pDriveInfo;
    };

    /// <summary>
    /// Carries both [Serializable] and [DataContract], so runtime serialization and contract
    /// serialization can each handle it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class HyperVVMInfo
    {
        public HyperVVMInfo()
        {
        }

        [DataMember]
        public string szName;
        [DataMember]
        public string szGUID;
        [DataMember]
        public M_EHyperV_VM_State eHyperV_VM_state;
    };

    [DataContract]
    public class SmEventMessage : SmMessage
    {
        public SmEventMessage()
        {
        }

        /// <summary>
        /// Constructors that take no status leave Status at eUnknown. The parameterless one also
        /// leaves Message as an empty string rather than null.
        /// </summary>
        public SmEventMessage(string strHost, string strId, string strMessage)
            : base(strHost, strId)
        {
            m_strMessage = strMessage;
        }

        public SmEventMessage(string strHost, string strId, string strMessage, SmStatus status)
            : base(strHost, strId)
        {
            m_strMessage = strMessage;
            m_Status = status;
        }

        [DataMember]
        public string Message
        {
            get { return m_strMessage; }
            set { m_strMessage = value; }
        }

        [DataMember]
        public SmStatus Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }

        protected string m_strMessage = String.Empty;
        protected SmStatus m_Status = SmStatus.eUnknown;

    }
}
