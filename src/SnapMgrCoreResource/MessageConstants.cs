namespace SnapMgrCoreResource
{
    using System;
    using System.Linq;

    /// <summary>
    /// Holds the lookup keys that the console passes to its resource tables to fetch display text,
    /// so each value must match a key that exists in those tables; the field name is only how
    /// callers find it. Most values simply repeat their field name, so renaming a field is
    /// harmless, but changing a value changes which text is shown everywhere that field is used.
    /// Some values differ from their names: INPUT_INVALID holds "INVALID_INPUT_PARAMETERS", and
    /// IDS_BACKUPNAME_METADATA holds the same key as IDS_BACKUP_NAME, so both show the same text.
    /// Two values, IDS_UN_PROTECTED_PROTECTION_GROUP and IDS_PROTECTED_PROTECTION_GROUP, are
    /// English phrases rather than keys of the IDS_ form. The fields are public static and neither
    /// const nor readonly. Callers therefore read them at run time rather than having the strings
    /// copied into their own assemblies, and any code can also reassign them for the rest of the
    /// process. The class has no members other than these fields.
    /// </summary>
    public class MessageConstants
    {
        #region common strings
        /// <summary>
        /// Snapmanager for Hyper-V GUI
        /// </summary>
        public static string IDS_SNAPMANAGER_FOR_HYPER_V = "IDS_SNAPMANAGER_FOR_HYPER_V";

        /// <summary>
        /// Protection Group
        /// </summary>
        public static string IDS_PROTECTION_GROUP = "IDS_PROTECTION_GROUP";

        /// <summary>
        /// Unknown error
        /// </summary>
        public static string IDS_UNKNOW_ERROR = "IDS_UNKNOW_ERROR";


        /// <summary>
        /// Modify Protection group
        /// </summary>
        public static string IDS_MODIFY_PROTECTION_GROUP = "IDS_MODIFY_PROTECTION_GROUP";

        /// <summary>
        /// Create Protection group
        /// </summary>
        public static string IDS_CREATE_PROTECTION_GROUP = "IDS_CREATE_PROTECTION_GROUP";

        /// <summary>
        /// Delete Protection group
        /// </summary>
        public static string IDS_DELETE_PROTECTION_GROUP = "IDS_DELETE_PROTECTION_GROUP";

        /// <summary>
        /// Protection group backup
        /// </summary>
        public static string IDS_BACKUP_PROTECTION_GROUP = "IDS_BACKUP_PROTECTION_GROUP";

        /// <summary>
        /// Error while getting the protection group
        /// </summary>
        public static string IDS_GET_PROTECTION_GROUP_FAIL = "IDS_GET_PROTECTION_GROUP_FAIL";

        /// <summary>
        /// Please enter valid group name
        /// </summary>
        public static string IDS_ENTER_VALID_GROUP_NAME = "IDS_ENTER_VALID_GROUP_NAME";

        /// <summary>
        /// Group name already exist
        /// </summary>
        public static string IDS_GROUP_NAME_ADLREADY_EXIST = "IDS_GROUP_NAME_ADLREADY_EXIST";

        /// <summary>
        /// Loading protection group
        /// </summary>
        public static string IDS_LOADING_PROTECTION_GROUP = "IDS_LOADING_PROTECTION_GROUP";

        /// <summary>
        /// Creating the protection group
        /// </summary>
        public static string IDS_CREATING_PROTECTION_GROUP = "IDS_CREATING_PROTECTION_GROUP";

        /// <summary>
        /// Add to protection group
        /// </summary>
        public static string IDS_ADD_TO_PROTECTION_GROUP = "IDS_ADD_TO_PROTECTION_GROUP";

        /// <summary>
        /// Remove protection group confirmation
        /// </summary>
        public static string IDS_REMOVE_PROTECTION_GROUP_CONFIRM = "IDS_REMOVE_PROTECTION_GROUP_CONFIRM";

        /// <summary>
        /// Confirmation
        /// </summary>
        public static string IDS_REMOVE_PROTECTION_GROUP_TITLE = "IDS_REMOVE_PROTECTION_GROUP_TITLE";

        /// <summary>
        /// Removing from the protection group
        /// </summary>
        public static string IDS_REMOVE_FROM_PROTECTION_GROUP = "IDS_REMOVE_FROM_PROTECTION_GROUP";

        /// <summary>
        /// Confirmation message before removing the protection group
        /// </summary>
        public static string IDS_REMOVE_FROM_PROTECTION_GROUP_CONFIRM = "IDS_REMOVE_FROM_PROTECTION_GROUP_CONFIRM";

        /// <summary>
        /// remove from protection group title
        /// </summary>
        public static string IDS_REMOVE_FROM_PROTECTION_GROUP_TITLE = "IDS_REMOVE_FROM_PROTECTION_GROUP_TITLE";

        /// <summary>
        /// Removing the protection group policy message
        /// </summary>
        public static string IDS_REMOVE_PROTECTION_GROUP_POLICY = "IDS_REMOVE_PROTECTION_GROUP_POLICY";

        /// <summary>
        /// Adding protection group policy
        /// </summary>
        public static string IDS_ADD_PROTECTION_GROUP_POLICY = "IDS_ADD_PROTECTION_GROUP_POLICY";

        /// <summary>
        /// Please enter valid policy-name
        /// </summary>
        public static string IDS_ENTER_VALID_POLICY_NAME = "IDS_ENTER_VALID_POLICY_NAME";

        /// <summary>
        /// Policy name already exist
        /// </summary>
        public static string IDS_POLICY_NAME_ADLREADY_EXIST = "IDS_POLICY_NAME_ADLREADY_EXIST";

        /// <summary>
        /// Removing policy confirm
        /// </summary>
        public static string IDS_REMOVE_POLICY_CONFIRM = "IDS_REMOVE_POLICY_CONFIRM";

        /// <summary>
        /// Confirmation of policy removal
        /// </summary>
        public static string IDS_REMOVE_POLICY_TITLE = "IDS_REMOVE_POLICY_TITLE";

        /// <summary>
        /// Manage-connection-setting
        /// </summary>
        public static string IDS_MANAGE_CONNECTION_SETTINGS = "IDS_MANAGE_CONNECTION_SETTINGS";

        /// <summary>
        /// Import-Export
        /// </summary>
        public static string IDS_IMPORT_EXPORT = "IDS_IMPORT_EXPORT";

        /// <summary>
        /// Protection node name
        /// </summary>
        public static string IDS_PROTECTION_NODE_NAME = "IDS_PROTECTION_NODE_NAME";

        /// <summary>
        /// Job management
        /// </summary>
        public static string IDS_JOB_MANAGEMENT_NODE_NAME = "IDS_JOB_MANAGEMENT_NODE_NAME";

        /// <summary>
        /// Reports
        /// </summary>
        public static string IDS_REPORT_NODE_NAME = "IDS_REPORT_NODE_NAME";

        /// <summary>
        /// Recovery node
        /// </summary>
        public static string IDS_RECOVERY_NODE_NAME = "IDS_RECOVERY_NODE_NAME";

        /// <summary>
        /// SnapManager for Hyper-V
        /// </summary>
        public static string IDS_SNAPMANAGER_FOR_HYPERV = "IDS_SNAPMANAGER_FOR_HYPERV";

        /// <summary>
        /// Loading scheduled jobs
        /// </summary>
        public static string IDS_LOADING_SCHEDULED_JOBS = "IDS_LOADING_SCHEDULED_JOBS";

        /// <summary>
        /// Modify protection group policy
        /// </summary>
        public static string IDS_MODIFY_PROTECTION_GROUP_POLICY = "IDS_MODIFY_PROTECTION_GROUP_POLICY";

        /// <summary>
        /// Manage Host
        /// </summary>
        public static string IDS_MANAGE_HOST = "IDS_MANAGE_HOST";

        /// <summary>
        /// Unmanage Host
        /// </summary>
        public static string IDS_UNMANAGE_HOST = "IDS_UNMANAGE_HOST";

        /// <summary>
        /// Remove Host Confirmation
        /// </summary>
        public static string IDS_REMOVE_HOST_CONFIRM = "IDS_REMOVE_HOST_CONFIRM";

        /// <summary>
        /// Remove host title
        /// </summary>
        public static string IDS_REMOVE_HOST_TITLE = "IDS_REMOVE_HOST_TITLE";

        /// <summary>
        /// Notification settings
        /// </summary>
        public static string IDS_NOTIFICATION_SETTINGS = "IDS_NOTIFICATION_SETTINGS";

        /// <summary>
        /// report directory settings
        /// </summary>
        public static string IDS_REPORT_DIRECTORY_SETTINGS = "IDS_REPORT_DIRECTORY_SETTINGS";

        /// <summary>
        /// snap info directory settings
        /// </summary>
        public static string IDS_SNAPINFO_DIRECTORY_SETTINGS = "IDS_SNAPINFO_DIRECTORY_SETTINGS";

        /// <summary>
        /// Resources mentioned in the properties were not found in the selected host
        /// </summary>
        public static string IDS_HOST_RESOURCE_NOT_FOUND = "IDS_HOST_RESOURCE_NOT_FOUND";

        /// <summary>
        /// Un protected Protection group
        /// </summary>
        public static string IDS_UN_PROTECTED_PROTECTION_GROUP = "Unprotected resources";

        /// <summary>
        /// Protected Protection group
        /// </summary>
        public static string IDS_PROTECTED_PROTECTION_GROUP = "Protected resources";

        /// <summary>
        /// Host name
        /// </summary>
        public static string IDS_HOST_NAME = "IDS_HOST_NAME";

        /// <summary>
        /// Configuration settings
        /// </summary>
        public static string IDS_CONFIGURATION_SETTINGS = "IDS_CONFIGURATION_SETTINGS";

        /// <summary>
        /// Operation starting
        /// </summary>
        public static string IDS_OPERATION_STARTING = "IDS_OPERATION_STARTING";

        /// <summary>
        /// Operation Running
        /// </summary>
        public static string IDS_OPERATION_RUNNING = "IDS_OPERATION_RUNNING";

        /// <summary>
        /// Operation done successfully
        /// </summary>
        public static string IDS_OPERATION_SUCCESS_DONE = "IDS_OPERATION_SUCCESS_DONE";

        /// <summary>
        /// Error while performing the operations
        /// </summary>
        public static string IDS_OPERATION_FAILED_DONE = "IDS_OPERATION_FAILED_DONE";

        /// <summary>
        /// Run command file path
        /// </summary>
        public static string IDS_OPERATION_RUN_CMD_PATH = "IDS_OPERATION_RUN_CMD_PATH";

        /// <summary>
        /// Import file path
        /// </summary>
        public static string IDS_IMPORT_FILE_PATH = "IDS_IMPORT_FILE_PATH";

        /// <summary>
        /// Export file path
        /// </summary>
        public static string IDS_EXPORT_FILE_PATH = "IDS_EXPORT_FILE_PATH";

        /// <summary>
        /// Details
        /// </summary>
        public static string IDS_DETAIL_TAB_TEXT = "IDS_DETAIL_TAB_TEXT";

        /// <summary>
        /// Virtual Machines
        /// </summary>
        public static string IDS_VM_DETAIL_TAB_TEXT = "IDS_VM_DETAIL_TAB_TEXT";

        /// <summary>
        /// VHDs
        /// </summary>
        public static string IDS_VHD_DETAIL_TAB_TEXT = "IDS_VHD_DETAIL_TAB_TEXT";

        /// <summary>
        /// Older the backups than days
        /// </summary>
        public static string IDS_OLDER_THAN_DAYS = "IDS_OLDER_THAN_DAYS";

        /// <summary>
        /// In excess of
        /// </summary>
        public static string IDS_IN_EXCESS_OF = "IDS_IN_EXCESS_OF";

        /// <summary>
        /// Replication Options
        /// </summary>
        public static string IDS_REPLICATION_OPTION = "IDS_REPLICATION_OPTION";

        /// <summary>
        /// Backup identification type
        /// </summary>
        public static string IDS_BACKUP_IDENTIFICATION_TYPE = "IDS_BACKUP_IDENTIFICATION_TYPE";

        /// <summary>
        /// Use a standard tag
        /// </summary>
        public static string IDS_BACKUP_IDENTIFICATION_TAG_STANDARD = "IDS_BACKUP_IDENTIFICATION_TAG_STANDARD";

        /// <summary>
        /// Weekly tag
        /// </summary>
        public static string IDS_BACKUP_IDENTIFICATION_TAG_WEEKLY = "IDS_BACKUP_IDENTIFICATION_TAG_WEEKLY";

        /// <summary>
        /// Daily tag
        /// </summary>
        public static string IDS_BACKUP_IDENTIFICATION_TAG_DAILY = "IDS_BACKUP_IDENTIFICATION_TAG_DAILY";

        /// <summary>
        /// Run command path after
        /// </summary>
        public static string IDS_RUN_CMD_AFTER_BACKUP = "IDS_RUN_CMD_AFTER_BACKUP";

        /// <summary>
        /// Run command path before
        /// </summary>
        public static string IDS_RUN_CMD_BEFORE_BACKUP = "IDS_RUN_CMD_BEFORE_BACKUP";

        /// <summary>
        /// Select retention option
        /// </summary>
        public static string IDS_RETENTION_OPTION_NOT_SELECTED = "IDS_RETENTION_OPTION_NOT_SELECTED";

        /// <summary>
        /// Protection group members
        /// </summary>
        public static string IDS_PROTECTION_GROUP_MEMBERS = "IDS_PROTECTION_GROUP_MEMBERS";
        /// <summary>
        /// Protection group name 
        /// </summary>
        public static string IDS_PROTECTION_GROUP_NAME = "IDS_PROTECTION_GROUP_NAME";

        /// <summary>
        /// Protection group description
        /// </summary>
        public static string IDS_PROTECTION_GROUP_DESCRIPTION = "IDS_PROTECTION_GROUP_DESCRIPTION";

        /// <summary>
        /// Retention Policy
        /// </summary>
        public static string IDS_RETENTION_POLICY = "IDS_RETENTION_POLICY";

        /// <summary>
        /// Create policy wizard summary
        /// </summary>
        public static string IDS_CREATE_POLICY_WIZARD_SUMMARY = "IDS_CREATE_POLICY_WIZARD_SUMMARY";

        /// <summary>
        ///  Modify policy wizard summary
        /// </summary>
        public static string IDS_MODIFY_POLICY_WIZARD_SUMMARY = "IDS_MODIFY_POLICY_WIZARD_SUMMARY";

        /// <summary>
        /// Modify policy modifying your policy
        /// </summary>
        public static string IDS_MODIFY_POLICY_WIZARD_TEXT = "IDS_MODIFY_POLICY_WIZARD_TEXT";

        /// <summary>
        /// Create policy wizard text
        /// </summary>
        public static string IDS_CREATE_POLICY_WIZARD_TEXT = "IDS_CREATE_POLICY_WIZARD_TEXT";

        /// <summary>
        /// Policy modify welcome page
        /// </summary>
        public static string IDS_POLICY_MODIFY_WELCOME_PAGE = "IDS_POLICY_MODIFY_WELCOME_PAGE";

        /// <summary>
        /// Policy create welcome page
        /// </summary>
        public static string IDS_POLICY_CREATE_WELCOME_PAGE = "IDS_POLICY_CREATE_WELCOME_PAGE";

        /// <summary>
        /// Please enter valid script host name
        /// </summary>
        public static string IDS_ENTER_VALID_SCRIPT_HOST_NAME = "IDS_ENTER_VALID_SCRIPT_HOST_NAME";

        /// <summary>
        /// Scheduling policy
        /// </summary>
        public static string IDS_SCHEDULING_POLICY = "IDS_SCHEDULING_POLICY";

        /// <summary>
        /// Select scheduling option
        /// </summary>
        public static string IDS_SCHEDULING_OPTION_NOT_SELECTED = "IDS_SCHEDULING_OPTION_NOT_SELECTED";

        /// <summary>
        /// Select option
        /// </summary>
        public static string IDS_OPTION_NOT_SELECTED = "IDS_OPTION_NOT_SELECTED";

        /// <summary>
        /// Task scheduler name
        /// </summary>
        public static string IDS_TASK_SCHEDULER_NAME = "IDS_TASK_SCHEDULER_NAME";

        /// <summary>
        /// Sanpmirror update
        /// </summary>
        public static string IDS_SNAPMIRROR_UPDATE = "IDS_SNAPMIRROR_UPDATE";

        /// <summary>
        /// Snapvault update
        /// </summary>
        public static string IDS_SNAPVAULT_UPDATE = "IDS_SNAPVAULT_UPDATE";

        /// <summary>
        /// Snapvault label
        /// </summary>
        public static string IDS_SNAPVAULT_LABEL = "IDS_SNAPVAULT_LABEL";

        /// <summary>
        /// Snapvault label none
        /// </summary>
        public static string IDS_SNAPVAULT_LABEL_NONE = "IDS_SNAPVAULT_LABEL_NONE";

        /// <summary>
        /// Disabled
        /// </summary>
        public static string IDS_DISABLED = "IDS_DISABLED";

        /// <summary>
        /// Enabled
        /// </summary>
        public static string IDS_ENABLED = "IDS_ENABLED";

        /// <summary>
        /// DataSet
        /// </summary>
        public static string IDS_DATASET = "IDS_DATASET";

        /// <summary>
        /// Host
        /// </summary>
        public static string IDS_HOST = "IDS_HOST";

        /// <summary>
        /// Cluster
        /// </summary>
        public static string IDS_CLUSTER = "IDS_CLUSTER";

        /// <summary>
        /// Virtual Machine
        /// </summary>
        public static string IDS_VIRTUAL_MACHINE = "IDS_VIRTUAL_MACHINE";

        /// <summary>
        /// Dataset Policy
        /// </summary>
        public static string IDS_DATASET_POLICY = "IDS_DATASET_POLICY";

        /// <summary>
        /// Restore recovery
        /// </summary>
        public static string IDS_RESTORE_RECOVERY = "IDS_RESTORE_RECOVERY";

        /// <summary>
        /// Delete Recovery
        /// </summary>
        public static string IDS_DELETE_RECOVERY = "IDS_DELETE_RECOVERY";

        /// <summary>
        /// Rename recovery
        /// </summary>
        public static string IDS_RENAME_RECOVERY = "IDS_RENAME_RECOVERY";

        /// <summary>
        /// Modify retention type
        /// </summary>
        public static string IDS_MODFIY_RETENTION_TYPE_RECOVERY = "IDS_MODFIY_RETENTION_TYPE_RECOVERY";

        /// <summary>
        /// Meta Data Backup Id
        /// </summary>
        public static string IDS_BACKUP_NAME = "IDS_BACKUP_NAME";

        /// <summary>
        /// Meta Data Timestamp
        /// </summary>
        public static string IDS_TIMESTAMP = "IDS_TIMESTAMP";

        /// <summary>
        /// Unique identifier
        /// </summary>
        public static string IDS_GUID = "IDS_GUID";

        #endregion
        
        /// <summary>
        /// Meta Data Backup Id
        /// </summary>
        public static string IDS_BACKUPNAME_METADATA = "IDS_BACKUP_NAME";

        /// <summary>
        /// Meta Data ID
        /// </summary>
        public static string IDS_ID_METADATA = "IDS_ID_METADATA";

        /// <summary>
        /// Meta Data Timestamp
        /// </summary>
        public static string IDS_TIMESTAMP_METADATA = "IDS_TIMESTAMP_METADATA";

        /// <summary>
        /// Meta Data App
        /// </summary>
        public static string IDS_APP_METADATA = "IDS_APP_METADATA";

        /// <summary>
        /// Meta Data AppType
        /// </summary>
        public static string IDS_APPTYPE_METADATA = "IDS_APPTYPE_METADATA";

        /// <summary>
        /// Meta Data Object
        /// </summary>
        public static string IDS_OBJECT_METADATA = "IDS_OBJECT_METADATA";

        /// <summary>
        /// Meta Data ObjectType
        /// </summary>
        public static string IDS_OBJECTTYPE_METADATA = "IDS_OBJECTTYPE_METADATA";

        /// <summary>
        /// Meta Data ObjectId
        /// </summary>
        public static string IDS_OBJECID_METADATA = "IDS_OBJECID_METADATA";

        /// <summary>
        /// Meta Data VssSnapshotSetId
        /// </summary>
        public static string IDS_VSSSNAPSHOTSETID_METADATA = "IDS_VSSSNAPSHOTID_METADATA";

        /// <summary>
        /// Meta Data VssSnapshotId
        /// </summary>
        public static string IDS_VSSSNAPSHOTID_METADATA = "IDS_VSSSNAPSHOTID_METADATA";

        /// <summary>
        /// Meta Data NoCoBackups
        /// </summary>
        public static string IDS_NOCOBACKUPS_METADATA = "IDS_NOCOBACKUPS_METADATA";

        /// <summary>
        /// Meta Data CoBackupsIfPaths
        /// </summary>
        public static string IDS_COBACKUPSIFPATHS_METADATA = "IDS_COBACKUPSIFPATHS_METADATA";

        /// <summary>
        /// Meta Data CoBackupComponents
        /// </summary>
        public static string IDS_COBACKUPCOMPONENTS_METADATA = "IDS_COBACKUPCOMPONENTS_METADATA";

        /// <summary>
        /// Meta Data VssMetadata
        /// </summary>
        public static string IDS_VSSMETADATA_METADATA = "IDS_VSSMETADATA_METADATA";

        /// <summary>
        /// Meta Data Protection Group Name
        /// </summary>
        public static string IDS_PGNAME_METADATA = "IDS_PGNAME_METADATA";

        /// <summary>
        /// Meta Data Protection Group Id
        /// </summary>
        public static string IDS_PGID_METADATA = "IDS_PGID_METADATA";

        /// <summary>
        /// Meta Data JobId
        /// </summary>
        public static string IDS_JOBID_METADATA = "IDS_JOBID_METADATA";

        #region Scheduled job

        /// <summary>
        /// Please enter valid job name
        /// </summary>
        public static string IDS_ENTER_VALID_JOB_NAME = "IDS_ENTER_VALID_JOB_NAME";

        /// <summary>
        ///Please enter valid Run As user name
        /// </summary>
        public static string IDS_ENTER_VALID_RUN_AS_USERNAME = "IDS_ENTER_VALID_RUN_AS_USERNAME";

        /// <summary>
        ///Password mismatch
        /// </summary>
        public static string IDS_RUN_AS_PASSWORD_DOES_NOT_MATCH = "IDS_RUN_AS_PASSWORD_DOES_NOT_MATCH";

        /// <summary>
        /// Error while creation of the Scheduled job
        /// </summary>
        public static string IDS_ERROR_WHILE_CREATING_SCEDULED_JOB = "IDS_ERROR_WHILE_CREATING_SCEDULED_JOB";

        /// <summary>
        /// Scheduled job already exists on the server
        /// </summary>
        public static string IDS_JOB_ALREADY_EXIST_ON_SERVER = "IDS_JOB_ALREADY_EXIST_ON_SERVER";

        /// <summary>
        /// Confirmation message
        /// </summary>
        public static string IDS_PLEASE_CONFIRM_TO_SAVE_NEW_JOB = "IDS_PLEASE_CONFIRM_TO_SAVE_NEW_JOB";

        /// <summary>
        ///Confirmation message to locate other Scheduled job name specified
        /// </summary>
        public static string IDS_PLEASE_CHOOSE_YES_SAVE_NEW_JOB ="IDS_PLEASE_CHOOSE_YES_SAVE_NEW_JOB";

        #endregion Scheduled job

        /// <summary>
        /// VM-Name
        /// </summary>
        public static string IDS_VM_NAME = "IDS_VM_NAME";

        /// <summary>
        ///Restart-Vm
        /// </summary>
        public static string IDS_RESTART_VM = "IDS_RESTART_VM";

        /// <summary>
        /// Yes
        /// </summary>
        public static string IDS_YES = "IDS_YES";

        /// <summary>
        /// No
        /// </summary>
        public static string IDS_NO = "IDS_NO";

        /// <summary>
        /// Failed-Verification
        /// </summary>
        public static string IDS_FAILED_VERIFICATION = "IDS_FAILED_VERIFICATION";

        /// <summary>
        /// Verify Snapshot
        /// </summary>
        public static string IDS_VERIFY_SNAPSHOT = "IDS_VERIFY_SNAPSHOT";

        /// <summary>
        /// SnapMirror and SnapVault Job Reposrt
        /// </summary>
        public static string IDS_BACKUP_REPORT_NODE= "IDS_BACKUP_REPORT_NODE";

        /// <summary>
        /// Restore Report
        /// </summary>
        public static string IDS_RESTORE_REPORT_NODE = "IDS_RESTORE_REPORT_NODE";

        /// <summary>
        /// Do you want to delete all report
        /// </summary>
        public static string IDS_REPORT_DELETE_ALL = "IDS_REPORT_DELETE_ALL";

        /// <summary>
        /// Do you want to delete the report
        /// </summary>
        public static string IDS_REPORT_DELETE = "IDS_REPORT_DELETE";

        /// <summary>
        /// View Report
        /// </summary>
        public static string IDS_VIEW_REPORT= "IDS_VIEW_REPORT";

        /// <summary>
        /// View Live Report
        /// </summary>
        public static string IDS_VIEW_LIVE_REPORT = "IDS_VIEW_LIVE_REPORT";

        /// <summary>
        /// Restore report type
        /// </summary>
        public static string IDS_RESTORE_REPORT_TYPE = "IDS_RESTORE_REPORT_TYPE";

        /// <summary>
        /// Backup report type
        /// </summary>
        public static string IDS_BACK_UP_REPORT_TYPE = "IDS_BACK_UP_REPORT_TYPE";

        /// <summary>
        /// Backup Affected Components
        /// </summary>
        public static string IDS_BACKUP_AFFECTED_COMPONENTS = "IDS_BACKUP_AFFECTED_COMPONENTS";

        /// <summary>
        /// Do you want to delete selected Protection groups with there Protection group policies
        /// </summary>
        public static string IDS_DELETE_BACKUP_PG = "IDS_DELETE_BACKUP_PG";
        #region About the SMHV dll

        /// <summary>
        /// SM for Hyper-V Production Service
        /// </summary>
        public static string IDS_SMHVPS_NAME = "IDS_SMHVPS_NAME";

        /// <summary>
        /// SMHV Production Service Vendor
        /// </summary>
        public static string IDS_SMHVPS_VENDOR = "IDS_SMHVPS_VENDOR";

        /// <summary>
        /// SMHV Production Service Vendor Resource
        /// </summary>
        public static string IDS_SMHVPS_VENDORRESOURCE = "IDS_SMHVPS_VENDORRESOURCE";

        /// <summary>
        /// SMHV Production Description
        /// </summary>
        public static string IDS_SMHVPS_DESCRIPTION = "IDS_SMHVPS_DESCRIPTION";

        /// <summary>
        /// SMHV Production Service description Resource
        /// </summary>
        public static string IDS_SMHVPS_DESCRIPTIONRESOURCE = "IDS_SMHVPS_DESCRIPTIONRESOURCE";

        #endregion


        /// <summary>
        /// Alternate host checkbox validation message
        /// </summary>
        public static string IDS_ALT_PATH_CHECKED = "IDS_ALT_PATH_CHECKED";

        /// <summary>
        /// SMTP address checkbox validation message
        /// </summary>
        public static string IDS_ERR_NOTIFY_SMTP = "IDS_ERR_NOTIFY_SMTP";

        /// <summary>
        /// Subject checkbox validation message
        /// </summary>
        public static string IDS_ERR_NOTIFY_SUBJECT = "IDS_ERR_NOTIFY_SUBJECT";

        /// <summary>
        /// Report Directory Checkbox validation message
        /// </summary>
        public static string IDS_ERR_REPORT_DIRECTORY = "IDS_ERR_REPORT_DIRECTORY";

        /// <summary>
        /// Email notification 'Test' message
        /// </summary>
        public static string IDS_TESTMAIL_OK = "IDS_TESTMAIL_OK";

        /// <summary>
        /// Report Directory Dialog title
        /// </summary>
        public static string IDS_REPORT_DIRECTORY_TITLE = "IDS_REPORT_DIRECTORY_TITLE";

        /// <summary>
        /// SnapInfo Directory Dialog title
        /// </summary>
        public static string IDS_SNAPINFO_DIRECTORY_TITLE = "IDS_SNAPINFO_DIRECTORY_TITLE";

        /// <summary>
        /// Mount Live VM
        /// </summary>
        public static string IDS_MOUNTLIVEVM = "IDS_MOUNTLIVEVM";

        /// <summary>
        /// Mount VM
        /// </summary>
        public static string IDS_MOUNTVM = "IDS_MOUNTVM";

        /// <summary>
        /// Selected Vhds
        /// </summary>
        public static string IDS_SELECTEDVHDS = "IDS_SELECTEDVHDS";

        /// <summary>
        /// Dismount VHD Clones
        /// </summary>
        public static string IDS_DISMOUNT_VHDCLONE = "IDS_DISMOUNT_VHDCLONE";

        /// <summary>
        /// No backup jobs will run while this clone is mounted below
        /// </summary>
        public static string IDS_STOP_RG_BACKUP = "IDS_STOP_RG_BACKUP";

        /// <summary>
        /// 'Unmount before next backup' option
        /// </summary>
        public static string IDS_UNMOUNT_NEXTBACKUP = "IDS_UNMOUNT_NEXTBACKUP";

        /// <summary>
        /// Automatically unmount after
        /// </summary>
        public static string IDS_MOUNT_LIFESPAN = "IDS_MOUNT_LIFESPAN";

        /// <summary>
        /// Lifespan hours text
        /// </summary>
        public static string IDS_HOURS = "IDS_HOURS";

        /// <summary>
        /// Virtual Machine to which you want to mount the clone
        /// </summary>
        public static string IDS_UNMOUNTVM = "IDS_UNMOUNTVM";

        /// <summary>
        /// Enable email notification
        /// </summary>
        public static string IDS_ENABLE_EMAIL ="IDS_ENABLE_EMAIL";

        /// <summary>
        /// SMTP server
        /// </summary>
         public static string IDS_EMAIL_SMTP_SEERVER = "IDS_EMAIL_SMTP_SEERVER";

        /// <summary>
        /// From address
        /// </summary>
        public static string IDS_EMAIL_FROM = "IDS_EMAIL_FROM";

        /// <summary>
        /// To address
        /// </summary>
        public static string IDS_EMAIL_TO = "IDS_EMAIL_TO";

        /// <summary>
        /// Dismount VHD title
        /// </summary>
        public static string IDS_DISMOUNT_VHD_TITLE = "IDS_DISMOUNT_VHD_TITLE";

        /// <summary>
        /// Dismount VHD Confirm message
        /// </summary>
        public static string IDS_DISMOUNT_VHD_CONFIRM = "IDS_DISMOUNT_VHD_CONFIRM";

        /// <summary>
        /// Provisioning
        /// </summary>
        public static string IDS_PROVISIONING_NODE_NAME = "IDS_PROVISIONING_NODE_NAME";
        #region Common Message
        /// <summary>
        /// Input-Invalid
        /// </summary>
        public static string INPUT_INVALID = "INVALID_INPUT_PARAMETERS";

        /// <summary>
        ///  Operation-Faild
        /// </summary>
        public static string OPERATION_FAILED = "OPERATION_FAILED";

        /// <summary>
        /// User Cancelled
        /// </summary>
        public static string USER_CANCELLED = "USER_CANCELLED";
      
        /// <summary>
        /// Backup type
        /// </summary>
        public static string IDS_BACKUP_TYPE = "IDS_BACKUP_TYPE";

        /// <summary>
        /// Type
        /// </summary>
        public static string IDS_TYPE = "IDS_TYPE";

        /// <summary>
        /// Distributed backup
        /// </summary>
        public static string IDS_DISTRIBUTED_BACKUP = "IDS_DISTRIBUTED_BACKUP";

        #region Tooltip
        /// <summary>
        /// Server Name
        /// </summary>
        public static string ID_TOOLTIP_SERVERNAMETEXTBOX_TITLE = "ID_TOOLTIP_SERVERNAMETEXTBOX_TITLE";
        /// <summary>
        /// Server name–Name for the management server through which you will manage SnapManager for Hyper-V jobs. This server must be accessible by both the Windows server 
        /// that hosts Hyper-V resources and the primary SnapVault or SnapMirror destination system.
        /// </summary>
        public static string ID_TOOLTIP_SERVERNAMETEXTBOX_CONTENT = "ID_TOOLTIP_SERVERNAMETEXTBOX_CONTENT";

        /// <summary>
        /// Port
        /// </summary>
        public static string ID_TOOLTIP_PORTTEXTBOX_TITLE = "ID_TOOLTIP_PORTTEXTBOX_TITLE";
        /// <summary>
        /// Port–Transmission port through which the Web service runs. The default port value is 27910.
        /// </summary>
        public static string ID_TOOLTIP_PORTTEXTBOX_CONTENT = "ID_TOOLTIP_PORTTEXTBOX_CONTENT";

        /// <summary>
        /// SnapInfo folder
        /// </summary>
        public static string ID_TOOLTIP_SNAPINFOFOLDERTEXTEDIT_TITLE = "ID_TOOLTIP_SNAPINFOFOLDERTEXTEDIT_TITLE";
        /// <summary>
        /// SnapInfo folder–Folder under SnapInfo directory that is used for transportable SMHV legacy Snapshot copies (for SMHV-managed SnapVault and SnapMirror update only)
        /// </summary>
        public static string ID_TOOLTIP_SNAPINFOFOLDERTEXTEDIT_CONTENT = "ID_TOOLTIP_SNAPINFOFOLDERTEXTEDIT_CONTENT";

        /// <summary>
        /// Description
        /// </summary>
        public static string ID_TOOLTIP_GROUPDESCRIPTIONTEXTEDITBOX_TITLE = "ID_TOOLTIP_GROUPDESCRIPTIONTEXTEDITBOX_TITLE";
        /// <summary>
        /// Optional Description text
        /// </summary>
        public static string ID_TOOLTIP_GROUPDESCRIPTIONTEXTEDITBOX_CONTENT = "ID_TOOLTIP_GROUPDESCRIPTIONTEXTEDITBOX_CONTENT";

        /// <summary>
        /// User name
        /// </summary>
        public static string ID_TOOLTIP_TEXTEDITSTORAGE_TITLE = "ID_TOOLTIP_TEXTEDITSTORAGE_TITLE";
        /// <summary>
        /// Mandatory username
        /// </summary>
        public static string ID_TOOLTIP_TEXTEDITSTORAGE_CONTENT = "ID_TOOLTIP_TEXTEDITSTORAGE_CONTENT";

        /// <summary>
        /// User name
        /// </summary>
        public static string ID_TOOLTIP_TEXTEDITUSER_TITLE = "ID_TOOLTIP_TEXTEDITUSER_TITLE";
        /// <summary>
        /// Mandatory username
        /// </summary>
        public static string ID_TOOLTIP_TEXTEDITUSER_CONTENT = "ID_TOOLTIP_TEXTEDITUSER_CONTENT";

        /// <summary>
        /// Password
        /// </summary>
        public static string ID_TOOLTIP_TEXTEDITPASSWORD_TITLE = "ID_TOOLTIP_TEXTEDITPASSWORD_TITLE";
        /// <summary>
        /// Mandatory: password
        /// </summary>
        public static string ID_TOOLTIP_TEXTEDITPASSWORD_CONTENT = "ID_TOOLTIP_TEXTEDITPASSWORD_CONTENT";

        /// <summary>
        /// Port
        /// </summary>
        public static string ID_TOOLTIP_TEXTEDITPORT_TITLE = "ID_TOOLTIP_TEXTEDITPORT_TITLE";
        /// <summary>
        /// Mandatory port value
        /// </summary>
        public static string ID_TOOLTIP_TEXTEDITPORT_CONTENT = "ID_TOOLTIP_TEXTEDITPORT_CONTENT";

       
        /// <summary>
        /// SMTP Server address
        /// </summary>
        public static string ID_TOOLTIP_SMTPSERVERTEXTEDIT_TITLE = "ID_TOOLTIP_SMTPSERVERTEXTEDIT_TITLE";
        /// <summary>
        /// Type of mail server used to send email notifications. 
        /// </summary>
        public static string ID_TOOLTIP_SMTPSERVERTEXTEDIT_CONTENT = "ID_TOOLTIP_SMTPSERVERTEXTEDIT_CONTENT";

        /// <summary>
        /// From address
        /// </summary>
        public static string ID_TOOLTIP_FROMTEXTEDIT_TITLE = "ID_TOOLTIP_FROMTEXTEDIT_TITLE";
        /// <summary>
        /// Mandatory username
        /// </summary>
        public static string ID_TOOLTIP_FROMTEXTEDIT_CONTENT = "ID_TOOLTIP_FROMTEXTEDIT_CONTENT";

        /// <summary>
        /// To address
        /// </summary>
        public static string ID_TOOLTIP_TOTEXTEDIT_TITLE = "ID_TOOLTIP_TOTEXTEDIT_TITLE";
        /// <summary>
        /// Username
        /// </summary>
        public static string ID_TOOLTIP_TOTEXTEDIT_CONTENT = "ID_TOOLTIP_TOTEXTEDIT_CONTENT";

        /// <summary>
        /// Subject
        /// </summary>
        public static string ID_TOOLTIP_SUBJECTTEXTEDIT_TITLE = "ID_TOOLTIP_SUBJECTTEXTEDIT_TITLE";
        /// <summary>
        /// Optional subject text
        /// </summary>
        public static string ID_TOOLTIP_SUBJECTTEXTEDIT_CONTENT = "ID_TOOLTIP_SUBJECTTEXTEDIT_CONTENT";

        /// <summary>
        /// Backup name
        /// </summary>
        public static string ID_TOOLTIP_BACKUPNAMETEXTEDIT_TITLE = "ID_TOOLTIP_BACKUPNAMETEXTEDIT_TITLE";
        /// <summary>
        /// Optional backup name
        /// </summary>
        public static string ID_TOOLTIP_BACKUPNAMETEXTEDIT_CONTENT = "ID_TOOLTIP_BACKUPNAMETEXTEDIT_CONTENT";

        /// <summary>
        /// Run command path before
        /// </summary>
        public static string ID_TOOLTIP_RUNPREPROGRAMTEXTEDIT_TITLE = "ID_TOOLTIP_RUNPREPROGRAMTEXTEDIT_TITLE";
        /// <summary>
        /// Run command path before the backup
        /// </summary>
        public static string ID_TOOLTIP_RUNPREPROGRAMTEXTEDIT_CONTENT = "ID_TOOLTIP_RUNPREPROGRAMTEXTEDIT_CONTENT";

        /// <summary>
        /// Run command arguments before
        /// </summary>
        public static string ID_TOOLTIP_PRESCRIPTARGUMENTSTEXTEDIT_TITLE = "ID_TOOLTIP_PRESCRIPTARGUMENTSTEXTEDIT_TITLE";
        /// <summary>
        /// Any command arguments before the script execution
        /// </summary>
        public static string ID_TOOLTIP_PRESCRIPTARGUMENTSTEXTEDIT_CONTENT = "ID_TOOLTIP_PRESCRIPTARGUMENTSTEXTEDIT_CONTENT";

        /// <summary>
        /// Run command path after
        /// </summary>
        public static string ID_TOOLTIP_RUNPROGRAMPOSTTEXTEDIT_TITLE = "ID_TOOLTIP_RUNPROGRAMPOSTTEXTEDIT_TITLE";
        /// <summary>
        /// Run command path after the backup
        /// </summary>
        public static string ID_TOOLTIP_RUNPROGRAMPOSTTEXTEDIT_CONTENT = "ID_TOOLTIP_RUNPROGRAMPOSTTEXTEDIT_CONTENT";

        /// <summary>
        /// Run command arguments after
        /// </summary>
        public static string ID_TOOLTIP_POSTSCRIPTARGUMENTSTEXTEDIT_TITLE = "ID_TOOLTIP_POSTSCRIPTARGUMENTSTEXTEDIT_TITLE";
        /// <summary>
        /// Any command arguments after the script execution
        /// </summary>
        public static string ID_TOOLTIP_POSTSCRIPTARGUMENTSTEXTEDIT_CONTENT = "ID_TOOLTIP_POSTSCRIPTARGUMENTSTEXTEDIT_CONTENT";

        /// <summary>
        /// Licenses
        /// </summary>
        public static string ID_TOOLTIP_LICENSESTEXTEDIT_TITLE = "ID_TOOLTIP_LICENSESTEXTEDIT_TITLE";
        /// <summary>
        /// Mandatory licenses (SnapDrive for Windows and SM for Hyper-V are bundled licenses)
        /// </summary>
        public static string ID_TOOLTIP_LICENSESTEXTEDIT_CONTENT = "ID_TOOLTIP_LICENSESTEXTEDIT_CONTENT";

        /// <summary>
        /// File location
        /// </summary>
        public static string ID_TOOLTIP_FILELOCATIONTEXTEDIT_TITLE = "ID_TOOLTIP_FILELOCATIONTEXTEDIT_TITLE";
        /// <summary>
        /// File path of the license file
        /// </summary>
        public static string ID_TOOLTIP_FILELOCATIONTEXTEDIT_CONTENT = "ID_TOOLTIP_FILELOCATIONTEXTEDIT_CONTENT";

        /// <summary>
        /// Policy Description
        /// </summary>
        public static string ID_TOOLTIP_POLICYDESCRIPTIONTEXTEDITBOX_TITLE = "ID_TOOLTIP_POLICYDESCRIPTIONTEXTEDITBOX_TITLE";
        /// <summary>
        /// Optional Policy Description text
        /// </summary>
        public static string ID_TOOLTIP_POLICYDESCRIPTIONTEXTEDITBOX_CONTENT = "ID_TOOLTIP_POLICYDESCRIPTIONTEXTEDITBOX_CONTENT";

        /// <summary>
        /// Report Directory
        /// </summary>
        public static string ID_TOOLTIP_REPORTFOLDERTEXTEDIT_TITLE = "ID_TOOLTIP_REPORTFOLDERTEXTEDIT_TITLE";
        /// <summary>
        /// Directory under SM for Hyper-V directory where reports are stored
        /// </summary>
        public static string ID_TOOLTIP_REPORTFOLDERTEXTEDIT_CONTENT = "ID_TOOLTIP_REPORTFOLDERTEXTEDIT_CONTENT";

        /// <summary>
        /// Job Name
        /// </summary>
        public static string ID_TOOLTIP_JOBNAMETEXTBOX_TITLE = "ID_TOOLTIP_JOBNAMETEXTBOX_TITLE";
        /// <summary>
        /// Optional Job Name text
        /// </summary>
        public static string ID_TOOLTIP_JOBNAMETEXTBOX_CONTENT = "ID_TOOLTIP_JOBNAMETEXTBOX_CONTENT";

        /// <summary>
        /// RunAs User(name of connecting host)
        /// </summary>
        public static string ID_TOOLTIP_RUNASTEXTEDIT_TITLE = "ID_TOOLTIP_RUNASTEXTEDIT_TITLE";
        /// <summary>
        /// Mandatory username
        /// </summary>
        public static string ID_TOOLTIP_RUNASTEXTEDIT_CONTENT = "ID_TOOLTIP_RUNASTEXTEDIT_CONTENT";

        /// <summary>
        /// Password
        /// </summary>
        public static string ID_TOOLTIP_PASSWORDTEXTEDIT_TITLE = "ID_TOOLTIP_PASSWORDTEXTEDIT_TITLE";
        /// <summary>
        /// Password–Runs this scheduled job as administrator
        /// </summary>
        public static string ID_TOOLTIP_PASSWORDTEXTEDIT_CONTENT = "ID_TOOLTIP_PASSWORDTEXTEDIT_CONTENT";

        /// <summary>
        /// Confirm password
        /// </summary>
        public static string ID_TOOLTIP_CONFIRMPASSWORDTEXTEDIT_TITLE = "ID_TOOLTIP_CONFIRMPASSWORDTEXTEDIT_TITLE";
        /// <summary>
        /// Confirm password
        /// </summary>
        public static string ID_TOOLTIP_CONFIRMPASSWORDTEXTEDIT_CONTENT = "ID_TOOLTIP_CONFIRMPASSWORDTEXTEDIT_CONTENT";

        /// <summary>
        /// Host name
        /// </summary>
        public static string ID_TOOLTIP_TXTADDHOSTNAME_TITLE = "ID_TOOLTIP_TXTADDHOSTNAME_TITLE";
        /// <summary>
        /// Mandatory fully qualified name of remote host
        /// </summary>
        public static string ID_TOOLTIP_TXTADDHOSTNAME_CONTENT = "ID_TOOLTIP_TXTADDHOSTNAME_CONTENT";

        /// <summary>
        /// Port
        /// </summary>
        public static string ID_TOOLTIP_TXTADHOSTPORT_TITLE = "ID_TOOLTIP_TXTADHOSTPORT_TITLE";
        /// <summary>
        /// Mandatory- port of remote host you are adding
        /// </summary>
        public static string ID_TOOLTIP_TXTADHOSTPORT_CONTENT = "ID_TOOLTIP_TXTADHOSTPORT_CONTENT";

        /// <summary>
        /// User Name
        /// </summary>
        public static string ID_TOOLTIP_TXTADDHOSTUSERNAME_TITLE = "ID_TOOLTIP_TXTADDHOSTUSERNAME_TITLE";
        /// <summary>
        /// Optional username
        /// </summary>
        public static string ID_TOOLTIP_TXTADDHOSTUSERNAME_CONTENT = "ID_TOOLTIP_TXTADDHOSTUSERNAME_CONTENT";

        /// <summary>
        /// Password
        /// </summary>
        public static string ID_TOOLTIP_TXTADDHOSTPWD_TITLE = "ID_TOOLTIP_TXTADDHOSTPWD_TITLE";
        /// <summary>
        /// Optional password
        /// </summary>
        public static string ID_TOOLTIP_TXTADDHOSTPWD_CONTENT = "ID_TOOLTIP_TXTADDHOSTPWD_CONTENT";

        /// <summary>
        /// Confirm Password
        /// </summary>
        public static string ID_TOOLTIP_TXTADDHOSTCONFIRMPWD_TITLE = "ID_TOOLTIP_TXTADDHOSTCONFIRMPWD_TITLE";
        /// <summary>
        /// Kindly re-enter the password
        /// </summary>
        public static string ID_TOOLTIP_TXTADDHOSTCONFIRMPWD_CONTENT = "ID_TOOLTIP_TXTADDHOSTCONFIRMPWD_CONTENT";

        /// <summary>
        /// SM for Hyper-V License Key
        /// </summary>
        public static string ID_TOOLTIP_TXTSMHVLICENSE_TITLE = "ID_TOOLTIP_TXTSMHVLICENSE_TITLE";
        /// <summary>
        /// Required SM for Hyper-V License Key
        /// </summary>
        public static string ID_TOOLTIP_TXTSMHVLICENSE_CONTENT = "ID_TOOLTIP_TXTSMHVLICENSE_CONTENT";

        /// <summary>
        /// SnapDrive for Windows License Key
        /// </summary>
        public static string ID_TOOLTIP_TXTSDWLICENSE_TITLE = "ID_TOOLTIP_TXTSDWLICENSE_TITLE";
        /// <summary>
        /// Required SnapDrive for Windows License Key
        /// </summary>
        public static string ID_TOOLTIP_TXTSDWLICENSE_CONTENT = "ID_TOOLTIP_TXTSDWLICENSE_CONTENT";
        
        /// <summary>
        /// Port
        /// </summary>
        public static string ID_TOOLTIP_TXTPORT_TITLE = "ID_TOOLTIP_TXTPORT_TITLE";
        /// <summary>
        /// Optional port
        /// </summary>
        public static string ID_TOOLTIP_TXTPORT_CONTENT = "ID_TOOLTIP_TXTPORT_CONTENT";

        /// <summary>
        /// Username
        /// </summary>
        public static string ID_TOOLTIP_TXTUSERNAME_TITLE = "ID_TOOLTIP_TXTUSERNAME_TITLE";
        /// <summary>
        /// Optional username
        /// </summary>
        public static string ID_TOOLTIP_TXTUSERNAME_CONTENT = "ID_TOOLTIP_TXTUSERNAME_CONTENT";

        /// <summary>
        /// Password
        /// </summary>
        public static string ID_TOOLTIP_TXTPASSWORD_TITLE = "ID_TOOLTIP_TXTPASSWORD_TITLE";
        /// <summary>
        /// Optional password
        /// </summary>
        public static string ID_TOOLTIP_TXTPASSWORD_CONTENT = "ID_TOOLTIP_TXTPASSWORD_CONTENT";

        /// <summary>
        /// Confirm Password
        /// </summary>
        public static string ID_TOOLTIP_TXTCONFIRMPASSWORD_TITLE = "ID_TOOLTIP_TXTCONFIRMPASSWORD_TITLE";
        /// <summary>
        /// Kindly re-enter the password
        /// </summary>
        public static string ID_TOOLTIP_TXTCONFIRMPASSWORD_CONTENT = "ID_TOOLTIP_TXTCONFIRMPASSWORD_CONTENT";

        /// <summary>
        /// Post Script Arguments
        /// </summary>
        public static string ID_TOOLTIP_POSTSCRIPTARGUMENTSTEXTEDIT1_TITLE = "ID_TOOLTIP_POSTSCRIPTARGUMENTSTEXTEDIT1_TITLE";
        /// <summary>
        /// Any command line argument after the script execution
        /// </summary>
       public static string ID_TOOLTIP_POSTSCRIPTARGUMENTSTEXTEDIT1_CONTENT = "ID_TOOLTIP_POSTSCRIPTARGUMENTSTEXTEDIT1_CONTENT";

        /// <summary>
        /// Run Command  Path After
        /// </summary>
        public static string ID_TOOLTIP_RUNPROGRAMTEXTEDIT1_TITLE = "ID_TOOLTIP_RUNPROGRAMTEXTEDIT1_TITLE";
        /// <summary>
        /// Run command path after the backup
        /// </summary>
       public static string ID_TOOLTIP_RUNPROGRAMTEXTEDIT1_CONTENT = "ID_TOOLTIP_RUNPROGRAMTEXTEDIT1_CONTENT";

        #endregion

        /// <summary>
        /// Add host: connection timed out
        /// </summary>
        public static string IDS_ADDHOST_TIMEOUT = "IDS_ADDHOST_TIMEOUT";

        /// <summary>
        /// Add host: connection refused
        /// </summary>
        public static string IDS_ADDHOST_REFUSED = "IDS_ADDHOST_REFUSED";

        /// <summary>
        /// Add host: host is down
        /// </summary>
        public static string IDS_ADDHOST_HOSTDOWN = "IDS_ADDHOST_HOSTDOWN";

        /// <summary>
        /// Add host: host is not reachable
        /// </summary>
        public static string IDS_ADDHOST_NOTREACHABLE = "IDS_ADDHOST_NOTREACHABLE";

        /// <summary>
        /// Add host: host not found
        /// </summary>
        public static string IDS_ADDHOST_NOTFOUND = "IDS_ADDHOST_NOTFOUND";

        /// <summary>
        /// Add host: no data
        /// </summary>
        public static string IDS_ADDHOST_NODATA = "IDS_ADDHOST_NODATA";

        /// <summary>
        /// Add host: invalid cluster IP
        /// </summary>
        public static string IDS_ADDHOSTINVALID_CLUSTERIP = "IDS_ADDHOSTINVALID_CLUSTERIP";

        /// <summary>
        /// Remote install host name
        /// </summary>
        public static string IDS_REMOTEINSTALL_HOST_NAME = "IDS_REMOTEINSTALL_HOST_NAME";

        /// <summary>
        /// Remote install port
        /// </summary>
        public static string IDS_REMOTEINSTALL_PORT = "IDS_REMOTEINSTALL_PORT";

        /// <summary>
        /// Remote install user name
        /// </summary>
        public static string IDS_REMOTEINSTALL_USERNAME = "IDS_REMOTEINSTALL_USERNAME";

        /// <summary>
        /// Remote install version
        /// </summary>
        public static string IDS_REMOTEINSTALL_VERSION = "IDS_REMOTEINSTALL_VERSION";

        /// <summary>
        /// Remote install installed path
        /// </summary>
        public static string IDS_REMOTEINSTALL_INSTALLEDPATH = "IDS_REMOTEINSTALL_INSTALLEDPATH";

        /// <summary>
        /// Remote install on all cluster nodes
        /// </summary>
        public static string IDS_REMOTEINSTALL_CLUSTERALL = "IDS_REMOTEINSTALL_CLUSTERALL";

        /// <summary>
        /// Remote install on the cluster host only
        /// </summary>
        public static string IDS_REMOTEINSTALL_CLUSTERHOSTONLY = "IDS_REMOTEINSTALL_CLUSTERHOSTONLY";

        /// <summary>
        /// Remote install add host progress
        /// </summary>
        public static string IDS_REMOTEINSTALL_ADDHOST_PROGRESS = "IDS_REMOTEINSTALL_ADDHOST_PROGRESS";
		
        /// <summary>
        ///Remote Install
        /// </summary>
        public static string IDS_REMOTEINSTALL_HEADERTEXT = "IDS_REMOTEINSTALL_HEADERTEXT";

        /// <summary>
        ///Add host
        /// </summary>
        public static string IDS_REMOTEINSTALL_ADDHOST_HEADERTEXT = "IDS_REMOTEINSTALL_ADDHOST_HEADERTEXT";


        /// <summary>
        ///Configure the remote install hosts  for SnapManager of Hyper-V and SnapDrive
        /// </summary>
        public static string IDS_REMOTEINSTALL_WELCOMEWIZARD_DESCRIPTIONTEXT= "IDS_REMOTEINSTALL_WELCOMEWIZARD_DESCRIPTIONTEXT";

        /// <summary>
        ///Would you like to push upgrades of SnapManager for Hyper-V and SnapDrive for Windows to one or more hosts
        /// </summary>
        public static string IDS_REMOTEINSTALL_WELCOMEWIZARD_DETAILTEXT= "IDS_REMOTEINSTALL_WELCOMEWIZARD_DETAILTEXT";

        /// <summary>
        /// "No SnapManager installation is found on the selected host, Do you want to force push installation?"
        /// </summary>
        public static string IDS_REMOTEINSTALL_NO_SMHVINSTALLATION = "IDS_REMOTEINSTALL_NO_SMHVINSTALLATION";

        /// <summary>
        /// "No SnapDrive Installation is found on the selected host, Do you want to force push installation?"
        /// </summary>
        public static string IDS_REMOTEINSTALL_NO_SDWINSTALLATION = "IDS_REMOTEINSTALL_NO_SDWINSTALLATION";

        /// <summary>
        /// ".Net Framework 3.5.1 has to be installed on all servers."
        /// </summary>
        public static string IDS_REMOTEINSTALL_NO_NETFRAMEWORK = "IDS_REMOTEINSTALL_NO_NETFRAMEWORK";

        /// <summary>
        /// "Upgrade happens if the software version on this machine is higher than the remote host, "
        /// </summary>
        public static string IDS_REMOTEINSTALL_UPGRADE = "IDS_REMOTEINSTALL_UPGRADE";

        /// <summary>
        /// "The current host needs to be added for seamless operation."
        /// </summary>
        public static string IDS_REMOTEINSTALL_MAINHOST = "IDS_REMOTEINSTALL_MAINHOST";

        /// <summary>
        /// "Force 64bit on 32bit host "
        /// </summary>
        public static string IDS_REMOTEINSTALL_FORCEX64 = "IDS_REMOTEINSTALL_FORCEX64";

        /// <summary>
        /// "Cluster node installed with different product"
        /// </summary>
        public static string IDS_REMOTEINSTALL_PRODUCT_MISMATCH = "IDS_REMOTEINSTALL_PRODUCT_MISMATCH";

        /// <summary>
        /// Selected operation cannot be performed for a device other than the vendor's product on the host
        /// </summary>
        public static string IDS_REMOTEINSTALL_GALDALOR_INSTALL = "IDS_REMOTEINSTALL_GALDALOR_INSTALL";

        /// <summary>
        /// The operation cannot be performed for a device other than the partner SAN host
        /// </summary>
        public static string IDS_REMOTEINSTALL_IBM_INSTALL = "IDS_REMOTEINSTALL_IBM_INSTALL";

        /// <summary>
        /// "SnapDrive for Windows"
        /// </summary>
        public static string IDS_REMOTEINSTALL_PRODUCT_SNAPDRIVE = "IDS_REMOTEINSTALL_PRODUCT_SNAPDRIVE";

        ///<summary>
        ///"SnapManager for Hyper-V"
        /// </summary>
        public static string IDS_REMOTEINSTALL_PRODUCT_SMHV = "IDS_REMOTEINSTALL_PRODUCT_SMHV";


        /// <summary>
        ///Verify Remote Install Response.
        /// </summary>
        public static string IDS_REMOTEINSTALL_STATUS_HEADERTEXT = "IDS_REMOTEINSTALL_STATUS_HEADERTEXT";

        /// <summary>
        ///Push Uninstall Response.
        /// </summary>
        public static string IDS_REMOTEINSTALL_UNINSTALLTEXT= "IDS_REMOTEINSTALL_UNINSTALLTEXT";

        /// <summary>
        ///Remote Install
        /// </summary>
        public static string IDS_REMOTEHOST_INSTALL = "IDS_REMOTEHOST_INSTALL";

        /// <summary>
        ///No installation found to push
        /// </summary>
        public static string IDS_NOHOST_INSTALLFOUND = "IDS_NOHOST_INSTALLFOUND";

        /// <summary>
        ///Remote intall failed:
        /// </summary>
        public static string IDS_HOST_REMOTEINSTALLFAILEDEX = "IDS_HOST_REMOTEINSTALLFAILEDEX";

        /// <summary>
        ///Details:
        /// </summary>
        public static string IDS_HOST_REMOTEINSTALLFAILEDDETAILS = "IDS_HOST_REMOTEINSTALLFAILEDDETAILS";

        /// <summary>
        ///Corrective Actions:
        /// </summary>
        public static string IDS_HOST_REMOTEINSTALLFAILEDCORRECTIVE = "IDS_HOST_REMOTEINSTALLFAILEDCORRECTIVE";

        /// <summary>
        ///mandatory host credentials for remote installation 
        /// </summary>
        public static string IDS_REMOTEINSTALL_USERTEXT= "IDS_REMOTEINSTALL_USERTEXT";


        /// <summary>
        ///Please enter Remote Host Name
        /// </summary>
        public static string IDS_REMOTEINSTALL_VALID_HOSTNAME = "IDS_REMOTEINSTALL_VALID_HOSTNAME";

        /// <summary>
        ///Please enter port number
        /// </summary>
        public static string IDS_REMOTEINSTALL_VALID_PORT = "IDS_REMOTEINSTALL_VALID_PORT";

        /// <summary>
        ///Please enter user name
        /// </summary>
        public static string IDS_REMOTEINSTALL_VALID_USERNAME = "IDS_REMOTEINSTALL_VALID_USERNAME";

        /// <summary>
        ///Please enter password
        /// </summary>
        public static string IDS_REMOTEINSTALL_VALID_PASSWORD = "IDS_REMOTEINSTALL_VALID_PASSWORD";

        /// <summary>
        ///Confirm password does not match policy
        /// </summary>
        public static string IDS_REMOTEINSTALL_VALID_CONFIRMPASSWORD = "IDS_REMOTEINSTALL_VALID_CONFIRMPASSWORD";

        /// <summary>
        ///Enter SD valid Key
        /// </summary>
        public static string IDS_REMOTEINSTALL_VALID_SDWLICENSE = "IDS_REMOTEINSTALL_VALID_SDWLICENSE";

        /// <summary>
        ///Enter SM for HV valid Key
        /// </summary>
        public static string IDS_REMOTEINSTALL_VALID_SMHVLICENSE = "IDS_REMOTEINSTALL_VALID_SMHVLICENSE";


        /// <summary>
        /// Refer to the Host Credentials  page of the Remote Install wizard to determine the installation status of a remote host.
        /// </summary>
        public static string IDS_REMOTEINSTALL_SUMMARYTEXT = "IDS_REMOTEINSTALL_SUMMARYTEXT";

        /// <summary>
        /// Configure the remote install hosts  for SnapManager of Hyper-V and SnapDrive.
        /// </summary>
        public static string IDS_REMOTEINSTALL_SUMMARYTEXT_CONFIGURE = "IDS_REMOTEINSTALL_SUMMARYTEXT_CONFIGURE";

        #endregion

        #region Messages for cmdlets

        /// <summary>
        /// Invalid input.
        /// </summary>
        public static string IDS_CMDLET_INVALIDINPUT = "IDS_CMDLET_INVALIDINPUT";

        /// <summary>
        /// Please specify the switch
        /// </summary>
        public static string IDS_CMDLET_SWITCHSPECIFY = "IDS_CMDLET_SWITCHSPECIFY";

        /// <summary>
        /// Specify any one of the switches(All,Hourly,Daily,Weekly,Monthly, TotalRetentionBackups) in the Delete option.
        /// </summary>
        public static string IDS_CMDLET_POLICYDELETETYPE = "IDS_CMDLET_POLICYDELETETYPE";

        /// <summary>
        /// Specify any one of the switches(All,Hourly,Daily,Weekly,Monthly, TotalRetentionBackups) in the backup type option.
        /// </summary>
        public static string IDS_CMDLET_POLICYBACKUPTYPE = "IDS_CMDLET_POLICYBACKUPTYPE";

        /// <summary>
        /// Hourly
        /// </summary>
        public static string IDS_CMDLET_POLICYHOURLY = "IDS_CMDLET_POLICYHOURLY";

        /// <summary>
        /// Daily
        /// </summary>
        public static string IDS_CMDLET_POLICYDAILY = "IDS_CMDLET_POLICYDAILY";

        /// <summary>
        /// Weekly
        /// </summary>
        public static string IDS_CMDLET_POLICYWEEKLY = "IDS_CMDLET_POLICYWEEKLY";

        /// <summary>
        /// Monthly
        /// </summary>
        public static string IDS_CMDLET_POLICYMONTHLY = "IDS_CMDLET_POLICYMONTHLY";

        /// <summary>
        /// Unlimited
        /// </summary>
        public static string IDS_CMDLET_POLICYUNLIMITED = "IDS_CMDLET_POLICYUNLIMITED";

        /// <summary>
        /// Scheduler name
        /// </summary>
        public static string IDS_CMDLET_POLICYSCHEDULERNAME = "IDS_CMDLET_POLICYSCHEDULERNAME";

        /// <summary>
        /// Retention type
        /// </summary>
        public static string IDS_CMDLET_POLICYRETENTION = "IDS_CMDLET_POLICYRETENTION";

        /// <summary>
        ///Credentials
        /// </summary>
        public static string IDS_CMDLET_CREDENTIALS = "IDS_CMDLET_CREDENTIALS";

        /// <summary>
        /// Specify any one of the switches(All,Hourly,Daily,Weekly,Monthly) in the Delete option.
        /// </summary>
        public static string IDS_CMDLET_INVALIDPOLICY = "IDS_CMDLET_INVALIDPOLICY";

        /// <summary>
        /// Please specify valid snapinfo directory path
        /// </summary>
        public static string IDS_CMDLET_SNAPINFODIRECTORY = "IDS_CMDLET_SNAPINFODIRECTORY";

        /// <summary>
        /// Email-notification is enabled, so please supply the email settings
        /// </summary>
        public static string IDS_CMDLET_INVALIDEMAIL = "IDS_CMDLET_INVALIDEMAIL";

        /// <summary>
        /// Please specify valid Report directory path
        /// </summary>
        public static string IDS_CMDLET_INVALIDREPORTDIRECTORYPATH = "IDS_CMDLET_INVALIDREPORTDIRECTORYPATH";

        /// <summary>
        /// Host does not exist or not managed by the SMHV MMC console
        /// </summary>
        public static string IDS_CMDLET_HOSTNOTREGISTRED = "IDS_CMDLET_HOSTNOTREGISTRED";

        /// <summary>
        /// Dataset is not valid
        /// </summary>
        public static string IDS_CMDLET_INVALIDDATASET = "IDS_CMDLET_INVALIDDATASET";

        /// <summary>
        /// DataSet name already exist.
        /// </summary>
        public static string IDS_CMDLET_DATASETNAMEEXIST = "IDS_CMDLET_DATASETNAMEEXIST";

        /// <summary>
        /// Dataset does not exist.
        /// </summary>
        public static string IDS_CMDLET_DATASETNOTEXISTS = "IDS_CMDLET_DATASETNOTEXISTS";

        /// <summary>
        ///  Scheduler-name
        /// </summary>
        public static string IDS_CMDLET_INVALIDSCHEDULERNAME = "IDS_CMDLET_INVALIDSCHEDULERNAME";

        /// <summary>
        /// Given retention type is already exist in the policy . Please specify new Retention Type. 
        /// </summary>
        public static string IDS_CMDLET_RETENTIONTYPEEXIST_ALREADY = "IDS_CMDLET_RETENTIONTYPEEXIST_ALREADY";

        /// <summary>
        /// Dataset:
        /// </summary>
        public static string IDS_CMDLET_DATASET_REMOVE = "IDS_CMDLET_DATASET_REMOVE";

        /// <summary>
        /// Host:
        /// </summary>
        public static string IDS_CMDLET_HOST_REMOVE = "IDS_CMDLET_HOST_REMOVE";

        /// <summary>
        /// Dataset:
        /// </summary>
        public static string IDS_CMDLET_DATASET_NOVM = "IDS_CMDLET_DATASET_NOVM";

        /// <summary>
        /// Dataset:
        /// </summary>
        public static string IDS_CMDLET_DATASET_NOPOLICY = "IDS_CMDLET_DATASET_NOPOLICY";

        /// <summary>
        /// Either Snapvault or Snap mirrir or both should be enabled to set snapvaultlabel of dataset:
        /// </summary>
        public static string IDS_CMDLET_DATASET_SNAPVAULTLABEL = "IDS_CMDLET_DATASET_SNAPVAULTLABEL";

        #endregion
		 #region Locale names

        /// <summary>
        /// Chinese
        /// </summary>
        public static string IDS_LOCALE_CHINESE = "IDS_LOCALE_CHINESE";

        /// <summary>
        /// Japanese
        /// </summary>
        public static string IDS_LOCALE_JAPANESE = "IDS_LOCALE_JAPANESE";

        /// <summary>
        /// German
        /// </summary>
        public static string IDS_LOCALE_GERMAN = "IDS_LOCALE_GERMAN";

        #endregion

        #region  Disaster Recovery

        /// <summary>
        /// Disaster Recovery Restore
        /// </summary>
        public static string IDS_DISASTER_RECOVERY_RESTORE = "IDS_DISASTER_RECOVERY_RESTORE";

        /// <summary>
        /// Please select which VMs to be attached from Recovered snapshot  
        /// </summary>
        public static string IDS_DR_ROOT_LUN_SHARE_MESSAGE = "IDS_DR_ROOT_LUN_SHARE_MESSAGE";

        /// <summary>
        /// File System Path is not accessible
        /// </summary>
        public static string IDS_FILE_SYSTEM_PATH_ACCESSIBLE = "IDS_FILE_SYSTEM_PATH_ACCESSIBLE";
        #endregion
    }
}
