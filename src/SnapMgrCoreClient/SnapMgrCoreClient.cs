/*
 * Declares the client's shared callback signatures and enumerations, plus one static slot holding
 * the root scope node for the whole process. Tree and tab callbacks receive a tree node or a view
 * mode, and check callbacks receive host and resource objects. The enums fix numeric values that
 * callers can store, compare or cast.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using SnapMgrCoreResource;
using GaldaLor.SnapManager;
using Microsoft.Win32;
using System.Security.Principal;
using System.Management;
using System.ServiceProcess;
using System.DirectoryServices;


namespace SnapMgrCoreClient
{
    #region Delegates
    /// <summary>
    /// Tree callbacks get the affected TreeListNode itself rather than event args, so handlers read
    /// any node data they need from it.
    /// </summary>
    public delegate void TreeBeforeExpand(DevExpress.XtraTreeList.Nodes.TreeListNode szNode);
    public delegate void TreeSelectionChanged(DevExpress.XtraTreeList.Nodes.TreeListNode szNode);
    public delegate void TreeMouseDown(DevExpress.XtraTreeList.Nodes.TreeListNode szNode);
    public delegate void SelectedTabChanged(RenderMode viewmode);
    public delegate void SetOperationStatus(GaldaLor.SnapManager.SMOperation operation);

    /// <summary>
    /// A single-resource check passes one resource, while the host-level variant below passes a
    /// list of resources sharing one checked state.
    /// </summary>
    public delegate void TreeAfterCheckNodeDelegate(SmObject smhost, SmObject resource, bool bChecked);
    public delegate void TreeAfterCheckHostNodeDelegate(SmObject smhost, List<SmObject> resources, bool bChecked);
    /// <summary>
    ///  Delegate is used to bind with SelectionChanged Event of TreeView of Protection Manager
    /// </summary>
    /// <param name="node"></param>
    public delegate void TreeSelectionChangedDelegate(DevExpress.XtraTreeList.Nodes.TreeListNode node);
    #endregion Delegates

    #region Enums

    /// <summary>
    /// Defines the different node types in the SM tree;
    /// </summary>
    public enum NodeType
    {
        /// <summary>
        /// Numbering starts at 0 and continues implicitly, so e_WindowsShareStartFolder is 4.
        /// Reordering members changes any stored or compared values.
        /// </summary>
        e_ComputerNode = 0,
        e_WindowsVolumeNode,
        e_WindowsFolderNode,
        e_WindowsShare,
        e_WindowsShareStartFolder,
    };

    public enum RenderMode
    {
        /// <summary>
        /// HostView is 0, so an unassigned RenderMode field reads as HostView.
        /// </summary>
        HostView,
        GroupView,
        RemoteView,
        UNPROTECTED
    };

    /// <summary>
    /// Indexes of the tabs of ManagementGroupCtrl, in the order it adds them.
    /// </summary>
    public enum ApplicationTabConstants
    {
        APPLICATION_TAB_PROTECTION_GROUP,
        APPLICATION_TAB_HOST
    };

    /// <summary>
    /// Enum type of Registry hives
    /// </summary>
    public enum RegHive : uint
    {
        /// <summary>
        /// The values match the Win32 predefined key handles. 0x80000004 has no member here, so
        /// casting it yields an unnamed value.
        /// </summary>
        HKEY_CLASSES_ROOT = 0x80000000,
        HKEY_CURRENT_USER = 0x80000001,
        HKEY_LOCAL_MACHINE = 0x80000002,
        HKEY_USERS = 0x80000003,
        HKEY_CURRENT_CONFIG = 0x80000005
    }


    public enum eTaskDialogButtons
    {
        YesNo,
        YesNoCancel,
        OKCancel,
        OK,
        Close,
        Cancel,
        None
    };

    public enum eSysIcons
    {
        Information,
        Question,
        Warning,
        Error
    };

    public enum StorageType
    {
        /// <summary>
        /// Numbering starts at 1, so default(StorageType), which is 0, matches neither SAN nor NAS.
        /// </summary>
        SAN = 1,
        NAS = 2

    };

    public enum enumProtectionGroupOperation
    {
        PGCreateOperation,
        PGModifyOperation,
        PGDeleteOperation,
        PolicyCreateOperation,
        PolicyModifyOperation,
        PolicyDeleteOperation
    }
    ;

    public enum enumImportExportOperation
    {
        ImportOperation,
        ExportOperation
    };

    public enum ProductCode
    {
        /// <summary>
        /// SMHV is 0, so an unset ProductCode reads as SMHV rather than NONE.
        /// </summary>
        SMHV = 0x00000000,
        SDW = 0x00000001,
        NONE = 0x00000002

    };

    #endregion Enums

    public delegate void UpdateVaultCheckEventHandler(object sender, UVCheckEventAgrs e);

    /// <summary>
    /// RootNode is a mutable static that stays null until some code assigns it. Every caller in the
    /// process shares that one value.
    /// </summary>
    public static class ScopeNodeAccessor
    {
        //Expose the Root node as public field
        public static SMScopeNode RootNode;
    }
}
