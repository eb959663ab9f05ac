/*
 * Carries a script validation request and its outcome: a management group, SmMetadata, a
 * restore-script flag, and pre- and post-script statuses that stay eUnknown until a result is
 * written. The first constructor stores the group and metadata as given. The second builds fresh
 * SmMetadata from an SmOperationData and leaves the group null.
 */
using System.Collections.Generic;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    public class ScriptValidateOperation : SMOperation
    {
        private SmMetadata m_smMetadata;
        private SmMgmtGroup m_group;
        SmStatus preScriptStatus = SmStatus.eUnknown;
        SmStatus postScriptStatus = SmStatus.eUnknown;
        private bool bRestoreScript;
        public SmStatus PreScriptStatus
        {
            get { return this.preScriptStatus; }
            set { this.preScriptStatus = value; }
        }

        public bool RestoreScript
        {
            get { return bRestoreScript; }
            set { bRestoreScript = value; }
        }
        public SmStatus PostScriptStatus
        {
            get { return this.postScriptStatus; }
            set { this.postScriptStatus = value; }
        }

        public SmMgmtGroup MgmtGroup
        {
            get { return this.m_group; }
            set { this.m_group = value; }
        }

        public SmMetadata smMetadata
        {
            get { return this.m_smMetadata; }
            set { this.m_smMetadata = value; }
        }

        public ScriptValidateOperation(string szMachineName, SmMgmtGroup smMgmtGroup, SmMetadata smMetadata)
            : base(SMOperationStatus.OperationStarted, szMachineName)
        {
            this.m_smMetadata = smMetadata;
            this.m_group = smMgmtGroup;
        }

        public ScriptValidateOperation(string szMachineName, SmOperationData smMetadata)
            : base(SMOperationStatus.OperationStarted, szMachineName)
        {
            this.m_smMetadata = new SmMetadata();
            // Reads smMetadata.Dictionary, so a null argument throws NullReferenceException here;
            // the value is placed in the Data member of the newly built metadata.
            this.m_smMetadata.Data.Data = smMetadata.Dictionary;
        }
    }

}
