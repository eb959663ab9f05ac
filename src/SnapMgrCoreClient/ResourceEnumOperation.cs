/*
 * Describes a resource enumeration request and its results: the application type, host, management
 * group, flags for host-level enumeration and for pulling unprotected items from backup, and the
 * child SmObject list. The five constructors each fill a different subset of these. The host-based
 * ones take the machine name from the host's Name, and the group-only one passes an empty machine
 * name.
 */
using System.Collections.Generic;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    public class ResourceEnumOperation : SMOperation
    {
        /// <summary>
        /// Null until a caller assigns SMchildobjects.
        /// </summary>
        private List<SmObject> childsmobjects;
        private SmAppType apptype;
        private SmHost m_hostInfo;
        private SmMgmtGroup m_group;

       
        /// <summary>
        /// Both flags start false, so an enumeration is not host-level unless IsHostResourceEnum is
        /// set.
        /// </summary>
        private bool bHostResourceEnum = false;
        private bool bGetUnProtectedFromBackup = false;

        public bool GetUnProtectedFromBackup
        {
            get { return this.bGetUnProtectedFromBackup; }
            set { this.bGetUnProtectedFromBackup = value; }
        }
        public SmAppType smAppType
        {
            get { return this.apptype; }
            set { this.apptype = value; }
        }
        public bool IsHostResourceEnum
        {
            get { return bHostResourceEnum; }
            set { bHostResourceEnum = value; }
        }
        public SmMgmtGroup smMgmtGroup
        {
            get { return this.m_group; }
            set { this.m_group = value; }
        }
        public SmHost SmHostInfo
        {
            get { return this.m_hostInfo; }
            set { this.m_hostInfo = value; }
        }
        public List<SmObject> SMchildobjects
        {
            get { return this.childsmobjects; }
            set { this.childsmobjects = value; }
        }


        public ResourceEnumOperation(string szMachineName, SmAppType apptype)
            : base(SMOperationStatus.OperationStarted, szMachineName)
        {
            this.apptype = apptype;
        }

        public ResourceEnumOperation(string szMachineName)
            : base(SMOperationStatus.OperationStarted, szMachineName)
        {
           
        }

        /// <summary>
        /// hostdata.Name is read in the base call, so a null host throws NullReferenceException
        /// before the body runs.
        /// </summary>
        public ResourceEnumOperation(SmHost hostdata)
            : base(SMOperationStatus.OperationStarted, hostdata.Name)
        {
			m_hostInfo = hostdata;
        }

        public ResourceEnumOperation(SmHost hostdata, SmMgmtGroup group)
			: base(SMOperationStatus.OperationStarted, hostdata.Name)
        {
			m_group = group;
			m_hostInfo = hostdata;
        }

        /// <summary>
        /// Only the group is set, and the host, application type and child list keep their
        /// defaults.
        /// </summary>
        public ResourceEnumOperation(SmMgmtGroup group)
            : base(SMOperationStatus.OperationStarted, "")
        {
            m_group = group;
        }
    }
}
