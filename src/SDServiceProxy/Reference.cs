using SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0;

namespace SDServiceProxy {

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="RestoreNewPathParam", Namespace="http://www.galdalor.com/SnapDrive/Dataset/v_1_1")]
    public class RestoreNewPathParam1 {
        
        private SnapshotLocator primarySnapshotField;
        
        private StorageResourceMapping1[] storageResourceMappingsField;
        
        private RestoreNewPathParamNewStoragePath1 newStoragePathField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public SnapshotLocator PrimarySnapshot {
            get {
                return this.primarySnapshotField;
            }
            set {
                this.primarySnapshotField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1_1")]
        public StorageResourceMapping1[] StorageResourceMappings {
            get {
                return this.storageResourceMappingsField;
            }
            set {
                this.storageResourceMappingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public RestoreNewPathParamNewStoragePath1 NewStoragePath {
            get {
                return this.newStoragePathField;
            }
            set {
                this.newStoragePathField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.galdalor.com/SnapDrive/Dataset/v_1_1")]
    public class RestoreNewPathParamNewStoragePath1 {
        
        private string storageSystemNameField;
        
        private string storageVolumeNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string StorageSystemName {
            get {
                return this.storageSystemNameField;
            }
            set {
                this.storageSystemNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string StorageVolumeName {
            get {
                return this.storageVolumeNameField;
            }
            set {
                this.storageVolumeNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0")]
    public class SnapVaultRelationship {
        
        private StorageVolume sourceStorageLocationField;
        
        private StorageVolume destinationStorageLocationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public StorageVolume SourceStorageLocation {
            get {
                return this.sourceStorageLocationField;
            }
            set {
                this.sourceStorageLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public StorageVolume DestinationStorageLocation {
            get {
                return this.destinationStorageLocationField;
            }
            set {
                this.destinationStorageLocationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0")]
    public class SnapVaultRelationshipStatus {
        
        private SnapVaultRelationship snapVaultRelationshipField;
        
        private SnapVaultState snapVaultStateField;
        
        private SnapVaultStatus snapVaultStatusField;
        
        private int lagField;
        
        private bool lagFieldSpecified;
        
        private string baseSnapshotNameField;
        
        private SDMessage messageField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public SnapVaultRelationship SnapVaultRelationship {
            get {
                return this.snapVaultRelationshipField;
            }
            set {
                this.snapVaultRelationshipField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public SnapVaultState SnapVaultState {
            get {
                return this.snapVaultStateField;
            }
            set {
                this.snapVaultStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public SnapVaultStatus SnapVaultStatus {
            get {
                return this.snapVaultStatusField;
            }
            set {
                this.snapVaultStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int Lag {
            get {
                return this.lagField;
            }
            set {
                this.lagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LagSpecified {
            get {
                return this.lagFieldSpecified;
            }
            set {
                this.lagFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string BaseSnapshotName {
            get {
                return this.baseSnapshotNameField;
            }
            set {
                this.baseSnapshotNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public SDMessage Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public class iGroupInfo {
        
        private string iGroupNameField;
        
        private iGroupInfoOSType oSTypeField;
        
        private iGroupInfoIGroupType iGroupTypeField;
        
        private uint lunIdField;
        
        private bool lunIdFieldSpecified;
        
        private bool lunMapExistField;
        
        private bool lunMapExistFieldSpecified;
        
        private InitiatorInformation[] initiatorsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string iGroupName {
            get {
                return this.iGroupNameField;
            }
            set {
                this.iGroupNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public iGroupInfoOSType OSType {
            get {
                return this.oSTypeField;
            }
            set {
                this.oSTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public iGroupInfoIGroupType iGroupType {
            get {
                return this.iGroupTypeField;
            }
            set {
                this.iGroupTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public uint LunId {
            get {
                return this.lunIdField;
            }
            set {
                this.lunIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LunIdSpecified {
            get {
                return this.lunIdFieldSpecified;
            }
            set {
                this.lunIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool LunMapExist {
            get {
                return this.lunMapExistField;
            }
            set {
                this.lunMapExistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LunMapExistSpecified {
            get {
                return this.lunMapExistFieldSpecified;
            }
            set {
                this.lunMapExistFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        public InitiatorInformation[] Initiators {
            get {
                return this.initiatorsField;
            }
            set {
                this.initiatorsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public class LunMappingInfo {
        
        private string lunNameField;
        
        private iGroupInfo[] mappedIGroupsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string LunName {
            get {
                return this.lunNameField;
            }
            set {
                this.lunNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public iGroupInfo[] MappedIGroups {
            get {
                return this.mappedIGroupsField;
            }
            set {
                this.mappedIGroupsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    public class ForeignNFSExports {
        
        private string[] readHostsField;
        
        private string[] readWriteHostsField;
        
        private string[] rootHostsField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        public string[] ReadHosts {
            get {
                return this.readHostsField;
            }
            set {
                this.readHostsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        public string[] ReadWriteHosts {
            get {
                return this.readWriteHostsField;
            }
            set {
                this.readWriteHostsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        public string[] RootHosts {
            get {
                return this.rootHostsField;
            }
            set {
                this.rootHostsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MappedLunsCheckResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StringCheckResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UnmappedLunsCheckResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NormalFilesCheckResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NewLunsCheckResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InconsistentLunsCheckResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CIFSSharesCheckResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RootVolumeCheckResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SnapshotCheckResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NewSnapshotWithCloneCheckResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NewSnapshotCheckResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SnapMirrorRelationshipsCheckResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SnapVaultRelationshipsCheckResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ForeignNFSExportsCheckResult))]
    public class CheckResult {
        
        private CheckResultStatusType statusField;
        
        private bool overridableField;
        
        private SnapshotLocator specifiedSnapshotField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CheckResultStatusType Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool Overridable {
            get {
                return this.overridableField;
            }
            set {
                this.overridableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public SnapshotLocator SpecifiedSnapshot {
            get {
                return this.specifiedSnapshotField;
            }
            set {
                this.specifiedSnapshotField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CIFSSharesCheckResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NewLunsCheckResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InconsistentLunsCheckResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UnmappedLunsCheckResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NormalFilesCheckResult))]
    public class StringCheckResult : CheckResult {
        
        private string[] stringsField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        public string[] Strings {
            get {
                return this.stringsField;
            }
            set {
                this.stringsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    public class UnmappedLunsCheckResult : StringCheckResult {
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    public class NormalFilesCheckResult : StringCheckResult {
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    public class NewLunsCheckResult : StringCheckResult {
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    public class InconsistentLunsCheckResult : StringCheckResult {
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    public class CIFSSharesCheckResult : StringCheckResult {
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    public class SnapVaultRelationshipsCheckResult : CheckResult {
        
        private SnapVaultRelationshipStatus[] snapVaultRelationshipsStatusesField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0")]
        public SnapVaultRelationshipStatus[] SnapVaultRelationshipsStatuses {
            get {
                return this.snapVaultRelationshipsStatusesField;
            }
            set {
                this.snapVaultRelationshipsStatusesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NewSnapshotWithCloneCheckResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NewSnapshotCheckResult))]
    public class SnapshotCheckResult : CheckResult {
        
        private SnapshotLocator[] snapshotLocatorsField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        public SnapshotLocator[] SnapshotLocators {
            get {
                return this.snapshotLocatorsField;
            }
            set {
                this.snapshotLocatorsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    public class NewSnapshotWithCloneCheckResult : SnapshotCheckResult {
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    public class NewSnapshotCheckResult : SnapshotCheckResult {
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    public class SnapMirrorRelationshipsCheckResult : CheckResult {
        
        private SnapMirrorRelationshipStatus[] snapMirrorRelationshipsStatusesField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.galdalor.com/SnapDrive/SnapRemote/v_1.0")]
        public SnapMirrorRelationshipStatus[] SnapMirrorRelationshipsStatuses {
            get {
                return this.snapMirrorRelationshipsStatusesField;
            }
            set {
                this.snapMirrorRelationshipsStatusesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    public class RootVolumeCheckResult : CheckResult {
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    public class MappedLunsCheckResult : CheckResult {
        
        private LunMappingInfo[] mappedLunsField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
        public LunMappingInfo[] MappedLuns {
            get {
                return this.mappedLunsField;
            }
            set {
                this.mappedLunsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    public class ForeignNFSExportsCheckResult : CheckResult {
        
        private ForeignNFSExports foreignNFSExportsField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public ForeignNFSExports ForeignNFSExports {
            get {
                return this.foreignNFSExportsField;
            }
            set {
                this.foreignNFSExportsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RestoreJobResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RestoreNewPathResult1))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RestoreNewPathResult))]
    public class JobResult {
        
        private SDMessage messageField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public SDMessage Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Snapshot/v_1.0")]
    public class RestoreJobResult : JobResult {
        
        private CheckResult[] checkResultsField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public CheckResult[] CheckResults {
            get {
                return this.checkResultsField;
            }
            set {
                this.checkResultsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="RestoreNewPathResult", Namespace="http://www.galdalor.com/SnapDrive/Dataset/v_1_1")]
    public class RestoreNewPathResult1 : JobResult {
        
        private StorageResourceMapping1[] connectedResourcesField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1_1")]
        public StorageResourceMapping1[] ConnectedResources {
            get {
                return this.connectedResourcesField;
            }
            set {
                this.connectedResourcesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0")]
    public class RestoreNewPathResult : JobResult {
        
        private StorageResourceMapping[] connectedResourcesField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public StorageResourceMapping[] ConnectedResources {
            get {
                return this.connectedResourcesField;
            }
            set {
                this.connectedResourcesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0")]
    public class StorageResourceMapping {
        
        private SDStorageResource originalStorageResourceField;
        
        private SDStorageResource newStorageResourceField;
        
        private bool sharedField;
        
        private bool sharedFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public SDStorageResource OriginalStorageResource {
            get {
                return this.originalStorageResourceField;
            }
            set {
                this.originalStorageResourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public SDStorageResource NewStorageResource {
            get {
                return this.newStorageResourceField;
            }
            set {
                this.newStorageResourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool Shared {
            get {
                return this.sharedField;
            }
            set {
                this.sharedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SharedSpecified {
            get {
                return this.sharedFieldSpecified;
            }
            set {
                this.sharedFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0")]
    public class RestoreNewPathParam {
        
        private SnapshotLocator primarySnapshotField;
        
        private StorageResourceMapping[] storageResourceMappingsField;
        
        private RestoreNewPathParamNewStoragePath newStoragePathField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public SnapshotLocator PrimarySnapshot {
            get {
                return this.primarySnapshotField;
            }
            set {
                this.primarySnapshotField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public StorageResourceMapping[] StorageResourceMappings {
            get {
                return this.storageResourceMappingsField;
            }
            set {
                this.storageResourceMappingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public RestoreNewPathParamNewStoragePath NewStoragePath {
            get {
                return this.newStoragePathField;
            }
            set {
                this.newStoragePathField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.galdalor.com/SnapDrive/Dataset/v_1.0")]
    public class RestoreNewPathParamNewStoragePath {
        
        private string storageSystemNameField;
        
        private string storageVolumeNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string StorageSystemName {
            get {
                return this.storageSystemNameField;
            }
            set {
                this.storageSystemNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string StorageVolumeName {
            get {
                return this.storageVolumeNameField;
            }
            set {
                this.storageVolumeNameField = value;
            }
        }
    }


    [System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.568")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public class AccessPointSpecification {
        
        private SDStorageResource accessPointField;
        
        private bool sharedField;
        
        private bool sharedFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public SDStorageResource AccessPoint {
            get {
                return this.accessPointField;
            }
            set {
                this.accessPointField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool Shared {
            get {
                return this.sharedField;
            }
            set {
                this.sharedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SharedSpecified {
            get {
                return this.sharedFieldSpecified;
            }
            set {
                this.sharedFieldSpecified = value;
            }
        }
    }
}
