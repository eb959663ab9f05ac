namespace GaldaLor.SnapManager
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Management;

    using GaldaLor.SnapManager;

    /// <summary>
    /// This will use the SM helper dll.
    /// </summary>
    public class AlternatePathHelper
    {
        #region String Constants
        public const string IDS_DR_VM_INVALID_PATH = "The path for the -VirtulaMachinePath {0} does not match the path {1} from the backup Metadata.";
        public const string IDS_DR_SS_INVALID_PATH = "The path for the -SnapshotFilePath {0} does not match the path {1} from the backup Metadata.";
        public const string IDS_DR_VHD_MISSING_DEST = "VHDs - One of the VHD pair is missing the Destination Path.";
        public const string IDS_DR_VHD_MISSING_SOURCE = "VHDs- One of the VHD pair is missing the Source Path.";
        public const string IDS_DR_VHD_MISSING_VHDX_XTN = "VHDs- The VHD Path {0} is missing a .vhdx or .vhd extension.";

        public const string IDS_DR_VHD_MISMATCHED_COUNT = "VHDs-  The number of tokens in the source VHD path {0} and \r\ndestination VHD path {1} are not the same.";
        public const string IDS_DR_VIRTUAL_MACHINE_MISMATCHED_COUNT = "VMPath -  The number of tokens in the backup metadata \r\nVirtual Machine path {0} and \r\ndestination Virtual Machine path {1} \r\nare not the same.";
        public const string IDS_DR_SNAPSHOT_MISMATCHED_COUNT = "Snapshot -  The number of tokens in the backup metadata \r\nSnapshot path {0} and \r\ndestination Snapshot path {1} \r\nare not the same.";
        public const string IDS_DR_VHD_MISMATCHED_PATHS = "VHDs- Atleast one of the tokens in the \r\nsource VHD path {0} and \r\ndestination VHD path {1} \r\ndo not match.";

        public const string IDS_DR_VHD_SOURCE_PATH_NOT_UNC = "VHDs- The source path in the VHD paramater is not UNC.";
        public const string IDS_DR_VIRTUAL_MACHINE_SOURCE_PATH_NOT_UNC = "VMPath - The Virtual Machine field in the Metadata is not UNC.";
        public const string IDS_DR_SNAPSHOT_SOURCE_PATH_NOT_UNC = "Snapshot - The Snapshot field in the Metadata is not UNC.";

        public const string IDS_DR_VHD_DEST_PATH_NOT_UNC = "VHDs- The DEST Path in the VHD parameter is not UNC.";
        public const string IDS_DR_VIRTUAL_MACHINE_DEST_PATH_NOT_UNC = "VMPath - The DEST Virtual Machine Path parameter is not UNC.";
        public const string IDS_DR_SNAPSHOT_DEST_PATH_NOT_UNC = "Snapshot -The DEST Snapshot Path parameter is not UNC.";

        public const string IDS_DR_MISSING_VMFILE_IN_METADATA = "The source Virtual machine Config path or Directory is missing from the backup metadata. Bailing!";
        public const string IDS_DR_MISSING_VMDIR_IN_METADATA = "The source Virtual machine directory is missing from the backup metadata. Bailing!";
        public const string IDS_DR_MISSING_VHD_IN_METADATA = "The source Virtual Hard Disk path is missing from the backup metadata. Bailing !";
        public const string IDS_DR_MISSING_SOURCE_VHD_IN_CMDLINE = "There is atleast one Source VHD that was not specified in the parameters. Bailing !";
        public const string IDS_DR_MISMATCHED_SNAPSHOTS_FILES_AND_DIR = "The snapshot files and directories count are mismatched in the backup metadata. Bailing !";
        public const string IDS_DR_VM_BACKUP__NOT_FOUND = "Backup not found for VM {0}";
        public const  string IDS_DR_MISSING_PARENT_VHD_FOR_AVHDX = "The Snapshot AVHDX {0} , is missing a Parent VHDX file. Bailing !";

        public const string VIRTUAL_MACHINE = "Virtual Machines";
        public const string SNAPSHOT_NAME = "Snapshots";
        public const string VIRTUAL_HARD_DISKS = "Virtual Hard Disks";
        public const string XML_XTN = ".xml";
        public const string VHD_XTN = ".vhd";
        public const string VHDX_XTN = ".vhdx";
        public const string AVHDX_XTN = ".avhdx";
        public const string AVHD_XTN = ".avhd";
        public enum PathType
        {
            VHD = 0,
            VIRTUAL_MACHINE = 1,
            SNAPSHOT = 2
        }

        public const string IDS_DR_MISSING_VM_PATH_AND_SS_PATH = "DR - VirtualMachinePath and SnapshotFilePath parameters were not specified";
        public const string IDS_DR_MISSING_VM_PATH_AND_VHD_PATH = "DR - VirtualMachinePath and VHD parameters were not specified";
        public const string IDS_DR_MISSING_VM_PATH = "DR - VirtualMachinePath was not specified";

        public const string IDS_DR_MISSING_SS_PATH_AND_VHD_PATH = "DR - SnapshotFilePath and VHD parameters were not specified";
        public const string IDS_DR_MISSING_SS_PATH = "DR - SnapshotFilePath was not specified";

        public const string IDS_DR_MISSING_VM_PATH_AND_SS_PATH_AND_VHD = "DR - VirtualMachinePath , SnapshotFilePath and VHD paths were not specified";
        public const string IDS_DR_MISSING_VHD_PATH = "For NAS DR - VHD parameter was not specified";

        public const string IDS_DR_SS_PATH_SLASH = "Found an extra slash in the Snapshot Path :\r\n{0}";
        public const string IDS_DR_VM_PATH_SLASH = "Found an extra slash in the VM Path :\r\n{0}";
        public const string IDS_DR_VHD_PATH_SLASH = "Found an extra slash in the VHD Path :\r\n {0}";
        #endregion


        /// <summary>
        ///  See whether the Host OS is 2012 R2 onwards or not
        /// </summary>
        /// <returns></returns>
        public static bool IsWindows2012R2OrLater()
        {
            return SnapMgrHelper.OSInfo.IsWindows2012R2OrLater();
        }


        /// <summary>
        /// This will be used to format the alternate paths for restore. 
        /// Paths in virtual machine list that are parsed from the command line arguments (Alternate Path to recover to)
        /// </summary>
        /// <param name="SourceFilePath"></param>
        /// <param name="SourceFileType"></param>
        /// <param name="DestinationPath"></param>
        /// <param name="SourceFilePathOut"></param>
        /// <param name="SourceFileSpecOut"></param>
        /// <param name="DestinationPathOut"></param>
        /// <param name="bRecursive"></param>
        public static void FormatAlternatePath(string SourceFilePath, 
                                                string SourceFileType,
                                                string DestinationPath,
                                                out string SourceFilePathOut, 
                                                out string SourceFileSpecOut, 
                                                out string DestinationPathOut,
                                                out bool bRecursive)
        {

            LogUtility.WriteLog("FormatAlternatePath - Enter");

            // Initialize Out parameters
            SourceFilePathOut = "";
            SourceFileSpecOut = "";
            bRecursive = false;
            DestinationPathOut = "";

            try
            {
                // Process the particular type and fill the Out parameters
                // Process accordingly.
                if (SourceFileType == ApplicationTypeConstants.VMConfigPath)
                {
                    SourceFilePathOut = Path.GetDirectoryName(SourceFilePath);
                    SourceFilePathOut = SourceFilePathOut + "\\";
                    SourceFileSpecOut = Path.GetFileName(SourceFilePath);

                    DestinationPathOut = Path.GetDirectoryName(DestinationPath);
                    DestinationPathOut = DestinationPathOut + "\\";
                    
                    bRecursive = false;
                }
                else if (SourceFileType == ApplicationTypeConstants.VMConfigDirectoryPath)
                {
                    SourceFilePathOut = Path.GetDirectoryName(SourceFilePath);
                    SourceFilePathOut = SourceFilePathOut + "\\";
                    SourceFileSpecOut = Path.GetFileName(SourceFilePath); // outputs *

                    DestinationPathOut = Path.GetDirectoryName(DestinationPath);
                    // For VM Dir, Look for Until the "VIRTUAL_MACHINE" folder and trim out everything after that
                    int index = DestinationPathOut.LastIndexOf(VIRTUAL_MACHINE);
                    if (index != -1)
                    {
                        // Keeps the path through the last "Virtual Machines" folder so the whole
                        // directory is copied recursively from there.
                        DestinationPathOut = DestinationPathOut.Substring(0, index + VIRTUAL_MACHINE.Length);
                        DestinationPathOut = DestinationPathOut + "\\";
                    }
                    bRecursive = true;
                }
                else if (SourceFileType == ApplicationTypeConstants.VMDiskPath)
                {
                    SourceFilePathOut = Path.GetDirectoryName(SourceFilePath);

                    // Check for more than one slash in the path , if so slap on an 
                    // extra slash for the Volume root. Its done for the case where the
                    // VHDx is in a ROOT of a volume and thats how, cluster shared
                    // volumes are represented.
                    string inputFormat = SourceFilePath;
                    // More than two tokens means the file is not at a volume root;
                    // Path.GetDirectoryName then returns no trailing slash, so one is added.
                    string[] sourceTokens = inputFormat.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                    if (sourceTokens.Length > 2)
                    {
                        SourceFilePathOut = SourceFilePathOut + "\\";
                    }
                    SourceFileSpecOut = Path.GetFileName(SourceFilePath);

                    DestinationPathOut = Path.GetDirectoryName(DestinationPath);
                    
                    // Check for more than one slash in the path , if so slap on an 
                    // extra slash for the Volume root. Its done for the case where the
                    // VHDx is in a ROOT of a volume and thats how, cluster shared
                    // volumes are represented.
                    string inputDestFormat = DestinationPath;
                    string[] destTokens= inputDestFormat.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                    if (destTokens.Length > 2)
                    {
                        DestinationPathOut = DestinationPathOut + "\\";
                    }
                    bRecursive = false;
                }
                else if (SourceFileType == ApplicationTypeConstants.VMSnapshotConfigPath)
                {
                    SourceFilePathOut = Path.GetDirectoryName(SourceFilePath);
                    SourceFilePathOut = SourceFilePathOut + "\\";
                    SourceFileSpecOut = Path.GetFileName(SourceFilePath);

                    DestinationPathOut = Path.GetDirectoryName(DestinationPath);
                    DestinationPathOut = DestinationPathOut + "\\";
                    
                    bRecursive = false;
                }
                else if (SourceFileType == ApplicationTypeConstants.VMSnapshotConfigDirectoryPath)
                {
                    SourceFilePathOut = Path.GetDirectoryName(SourceFilePath);
                    SourceFilePathOut = SourceFilePathOut + "\\";
                    SourceFileSpecOut = Path.GetFileName(SourceFilePath); // outputs *

                    DestinationPathOut = Path.GetDirectoryName(DestinationPath);
                    // For VM Snap shot Dir, Look for Until the "Snapshots" folder and trim out everything after that
                    int index = DestinationPathOut.LastIndexOf(SNAPSHOT_NAME);
                    if (index != -1)
                    {
                        DestinationPathOut = DestinationPathOut.Substring(0, index + SNAPSHOT_NAME.Length);
                        DestinationPathOut = DestinationPathOut + "\\";
                    }

                    bRecursive = true;
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("FormatAlternatePath Exception ex - " + ex.ToString());
            }
            finally
            {
                LogUtility.WriteLog("FormatAlternatePath - Exit");
            }
        }

        /// <summary>
        /// Format the VM Configuration path
        /// VM Configuration path typically look like, E:\Hyper-V\Virtual Machines\{556B33AD-2E8C-48F6-BC99-6E74E69E932B}.xml
        /// </summary>
        /// <param name="DestinationPath"></param>
        /// <param name="DestinationPathOut"></param>
        public static void FormatVMConfigurationPath(string DestinationPath,
                                                    out string DestinationPathOut)
        {
            // Initialize Out parameters
            DestinationPathOut = "";

            try
            {
                LogUtility.WriteLog("FormatVMConfigurationPath - Enter");
                DestinationPathOut = Path.GetDirectoryName(DestinationPath);

                // For VM Dir, Look for Until the "VIRTUAL_MACHINE" folder and trim out everything after that
                int index = DestinationPathOut.LastIndexOf(VIRTUAL_MACHINE);
                if (index != -1)
                {
                    // Unlike FormatAlternatePath, this cuts before "Virtual Machines" and keeps
                    // the trailing backslash before it.
                    DestinationPathOut = DestinationPathOut.Substring(0, index );
                  
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("FormatVMConfigurationPath - exception ex - " + ex.ToString());
            }
            finally
            {
                LogUtility.WriteLog("FormatVMConfigurationPath - Exit");
            }
            return;
        }


        /// <summary>
        /// Format the VM Snapshot path
        /// </summary>
        /// <param name="DestinationPath"></param>
        /// <param name="DestinationPathOut"></param>
        /// <param name="SnapshotFolderRootPathIncludingSnapshot"></param>
        public static void FormatVMSnapshotPath(string DestinationPath,
                                                out string DestinationPathOut,
                                                out string SnapshotFolderRootPathIncludingSnapshot)
        {
            // Initialize Out parameters
            DestinationPathOut = "";
            SnapshotFolderRootPathIncludingSnapshot = "";
            try
            {
                LogUtility.WriteLog("FormatVMSnapshotPath - Enter");
                SnapshotFolderRootPathIncludingSnapshot = Path.GetDirectoryName(DestinationPath);
                // Look for the "Snapshots" folder and trim out everything from there on
                int index = SnapshotFolderRootPathIncludingSnapshot.LastIndexOf(SNAPSHOT_NAME);
                if (index != -1)
                {
                    // If "Snapshots" is absent, DestinationPathOut stays empty.
                    DestinationPathOut = SnapshotFolderRootPathIncludingSnapshot.Substring(0, index);
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("FormatVMSnapshotPath - exception ex - " + ex.ToString());
            }
            finally
            {
                LogUtility.WriteLog("FormatVMSnapshotPath - Exit");
            }
            return;
        }

        /// <summary>
        /// Validate paths for VHD, Virtual machine directory and SnapshotPath
        /// </summary>
        /// <param name="SrcPathRoot"></param>
        /// <param name="SrcPath"></param>
        /// <param name="DestPathRoot"></param>
        /// <param name="DestPath"></param>
        /// <returns></returns>
        public static bool ValidatPaths(string SrcPathRoot, string SrcPath, string DestPathRoot, string DestPath, out string sMessage, PathType pathType)
        {
            //  Assume return is true
            sMessage = "";
            try
            {
                // One is LUN and another is UNC
                if (false == UNCHelper.PathIsUNC(SrcPath) && (UNCHelper.PathIsUNC(DestPath) == true))
                {
                  
                    switch (pathType)
                    {
                        case PathType.VHD:
                            sMessage = IDS_DR_VHD_SOURCE_PATH_NOT_UNC;
                            break;
                        case PathType.VIRTUAL_MACHINE:
                            sMessage = IDS_DR_VIRTUAL_MACHINE_SOURCE_PATH_NOT_UNC;
                            break;
                        case PathType.SNAPSHOT:
                            sMessage = IDS_DR_SNAPSHOT_SOURCE_PATH_NOT_UNC;
                            break;
                    }
                    LogUtility.WriteLog("SrcPath " + SrcPath + " DestPath " + DestPath+ " message -" + sMessage);
                    return false;
                }
                // One is LUN and another is UNC
                if (true == UNCHelper.PathIsUNC(SrcPath) && false == UNCHelper.PathIsUNC(DestPath))
                {
                   
                    switch (pathType)
                    {
                        case PathType.VHD:
                            sMessage = IDS_DR_VHD_DEST_PATH_NOT_UNC;
                            break;
                        case PathType.VIRTUAL_MACHINE:
                            sMessage = IDS_DR_VIRTUAL_MACHINE_DEST_PATH_NOT_UNC;
                            break;
                        case PathType.SNAPSHOT:
                            sMessage = IDS_DR_SNAPSHOT_DEST_PATH_NOT_UNC;
                            break;
                    }
                    LogUtility.WriteLog("SrcPath " + SrcPath + " DestPath " + DestPath + " message -" + sMessage);
                    return false;
                }

                if (true == UNCHelper.PathIsUNC(SrcPath) && true == UNCHelper.PathIsUNC(DestPath))
                {
                    //  Check for the same number of tokens
                    string[] vhdSourceTokenbreakup, vhdDestinationTokenbreakup;
                    string inputFormat = SrcPath;
                    vhdSourceTokenbreakup = inputFormat.Split(new Char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                    string inputDestFormat = DestPath;
                    vhdDestinationTokenbreakup = inputDestFormat.Split(new Char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                    sMessage = "";

                    // UNC paths must have the same depth so that only server and share can change.
                    if (vhdSourceTokenbreakup.Length != vhdDestinationTokenbreakup.Length)
                    {
                        switch (pathType)
                        {
                            case PathType.VHD:
                                sMessage = string.Format(IDS_DR_VHD_MISMATCHED_COUNT, SrcPath, DestPath);
                                break;
                            case PathType.VIRTUAL_MACHINE:
                                sMessage = string.Format(IDS_DR_VIRTUAL_MACHINE_MISMATCHED_COUNT, SrcPath, DestPath); 
                                break;
                            case PathType.SNAPSHOT:
                                sMessage = string.Format(IDS_DR_SNAPSHOT_MISMATCHED_COUNT, SrcPath, DestPath);
                                break;
                        }
                        LogUtility.WriteLog("SrcPath " + SrcPath + " DestPath " + DestPath + " message -" + sMessage);
                        return false;
                    }

                    // Check for the same paths starting from token 2 (0 is the server name and 1 is the share, so those can be skipped)
                    for (int tokenCount = 2; tokenCount < vhdSourceTokenbreakup.Length; tokenCount++)
                    {
                        if (false == vhdSourceTokenbreakup[tokenCount].ToLower().Equals(vhdDestinationTokenbreakup[tokenCount].ToLower()))
                        {
                            switch (pathType)
                            {
                                case PathType.VHD:
                                    sMessage = string.Format(IDS_DR_VHD_MISMATCHED_PATHS, SrcPath, DestPath);
                                    break;
                                case PathType.VIRTUAL_MACHINE:
                                    sMessage = string.Format(IDS_DR_VM_INVALID_PATH, SrcPath, DestPath);
                                    break;
                                case PathType.SNAPSHOT:
                                    sMessage = string.Format(IDS_DR_SS_INVALID_PATH, SrcPath, DestPath);
                                    break;
                            }
                            LogUtility.WriteLog("SrcPath " + SrcPath + " DestPath " + DestPath + " message -" + sMessage);
                            return false;
                        }
                    }
                }
                else
                {
                    // Normally, we have shared out the entire drives, volumes and then used the reapply mecahnism to fix all the paths
                    // like the source volume/drive is F:\ and the destination volume/drive is G:\ for data backup. 
                    // so do the same for the root here and then apply the validations
                    string normSrcPath = SrcPath.ToLower().Replace(SrcPathRoot.ToLower(), "");
                    string normDestPath = DestPath.ToLower().Replace(DestPathRoot.ToLower(), "");

                    // Normal Validations for LUN files
                    if (string.Compare(normSrcPath, normDestPath, true) != 0)
                    {
                        switch (pathType)
                        {
                            case PathType.VHD:
                                sMessage = string.Format(IDS_DR_VHD_MISMATCHED_PATHS, SrcPath, DestPath);
                                break;
                            case PathType.VIRTUAL_MACHINE:
                                sMessage = string.Format(IDS_DR_VM_INVALID_PATH, SrcPath, DestPath);
                                break;
                            case PathType.SNAPSHOT:
                                sMessage = string.Format(IDS_DR_SS_INVALID_PATH, SrcPath, DestPath);
                                break;
                        }
                        return false;
                    }
                }
                // Passed out validations so return true
                
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("ValidatPaths exception - " + ex.ToString());
            }
            finally
            {
                LogUtility.WriteLog("ValidatPaths exception - Exit");
            }
            // An exception inside validation is logged and still yields true.
            return true;
        }

        /// <summary>
        ///  Get a single file type path from the metadata 
        /// </summary>
        /// <param name="bakMetadataFiles"></param>
        /// <param name="currPathType"></param>
        /// <returns></returns>
        public static string GetSingleFileTypePathFromMetaData(List<string> bakMetadataFiles, PathType currPathType)
        {
            string singlepath = "";
            try
            {
                LogUtility.WriteLog("GetSingleFileTypePathFromMetaData - Enter");
                foreach (string src in bakMetadataFiles)
                {
                    string[] srcTokens = src.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                    if (currPathType == PathType.VIRTUAL_MACHINE)
                    {
                        // Accepts files directly in the named folder or one level below it; fewer
                        // than two tokens throws and returns an empty string.
                        if ((srcTokens[srcTokens.Length - 2].Contains(VIRTUAL_MACHINE)) ||
                            ((srcTokens.Length >= 3) && (srcTokens[srcTokens.Length - 3].Contains(VIRTUAL_MACHINE))))
                        {
                            // Returns the path up to, but excluding, the backslash before the
                            // folder name.
                            singlepath = src.Substring(0, src.LastIndexOf(VIRTUAL_MACHINE) - 1);
                            break;
                        }
                    }
                    else if (currPathType == PathType.SNAPSHOT)
                    {
                         if ((srcTokens[srcTokens.Length - 2].Contains(SNAPSHOT_NAME)) ||
                             ((srcTokens.Length >= 3) && (srcTokens[srcTokens.Length - 3].Contains(SNAPSHOT_NAME))))
                        {
                            singlepath = src.Substring(0, src.LastIndexOf(SNAPSHOT_NAME) - 1);
                            break;
                        }
                    }

                }
                return singlepath;
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("GetSingleFileTypePathFromMetaData exception " + ex.ToString());
                return singlepath;
            }
            finally
            {
                LogUtility.WriteLog("GetSingleFileTypePathFromMetaData exception - Exit");
            }
        }

        /// <summary>
        /// Validate Virtual machine Path
        /// </summary>
        /// <param name="backedUpVMInfo"></param>
        /// <param name="enteredPathRoot"></param>
        /// <param name="sEneterdVMPath"></param>
        /// <param name="SourceVmName"></param>
        /// <param name="sErrMessage"></param>
        /// <returns></returns>
        public static bool ValidateVirtualMachinePath(HyperVVMInfoDetail backedUpVMInfo, string enteredPathRoot, string sEneterdVMPath, string SourceVmName, out string sErrMessage,SmBackup smb)
        {
            bool bPass = true;
            sErrMessage = "";
            try
            {
                LogUtility.WriteLog("ValidateVirtualMachinePath exception - Enter");
                List<string> files = GetFilesListFromBackup(smb);
                string bakMetadata = GetSingleFileTypePathFromMetaData(files, PathType.VIRTUAL_MACHINE);
                
                //  Now clean up any additional slashes the user might have entered.
                if (UNCHelper.PathIsUNC(sEneterdVMPath) == true)
                {
                    if (TestSlashInPath(sEneterdVMPath) == false)
                    {
                        sErrMessage = string.Format(IDS_DR_VM_PATH_SLASH, sEneterdVMPath);
                        LogUtility.WriteLog(sErrMessage);
                        return false;
                    }
                }

                string sSouceVhdRootPath;
                
                sSouceVhdRootPath = backedUpVMInfo.VDInfoOfVMConfigurationResource.szVolumeName;
             
                //  Separate the paths.
                string[] vmEnteredTokens, vmBakMetadataTokens;
                string inputFormat = sEneterdVMPath;
                vmEnteredTokens = inputFormat.Split(new Char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                string inputToHosFormat = bakMetadata;
                vmBakMetadataTokens = inputToHosFormat.Split(new Char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                
                //  Now compare the paths for the appropiate parts.
                string vmValidationMessage = "";
                // validate one path against  a snap shot
                if (false == ValidatPaths(sSouceVhdRootPath, bakMetadata, enteredPathRoot, sEneterdVMPath, out vmValidationMessage, PathType.VIRTUAL_MACHINE))
                {
                    sErrMessage = vmValidationMessage;
                    LogUtility.WriteLog(sErrMessage);
                    bPass = false;
                }
                return bPass;
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("ValidateVirtualMachinePath exception " + ex.ToString());
                return bPass;
            }
            finally
            {
                LogUtility.WriteLog("ValidateVirtualMachinePath exception - Exit");
            }
        }

        /// <summary>
        /// Validate All Dr paths
        /// </summary>
        /// <param name="vmPath"></param>
        /// <param name="ssPath"></param>
        /// <param name="VHDLen"></param>
        /// <param name="sErrorMessage"></param>
        /// <returns></returns>
        public static bool AllDRPathEntriesExist(string vmPath, string ssPath, int VHDLen, out string sErrorMessage, SmBackup smb)
        {
            bool bResult = true;
            bool bDone = false;
            sErrorMessage = "";
            try
            {
                LogUtility.WriteLog("AllDRPathEntriesExist - Enter");
                string sSSRootPath = "";
                // The loop runs once; break is used to leave early on the first missing
                // combination.
                do
                {
                    List<string> files = GetFilesListFromBackup(smb);
                    sSSRootPath = GetSingleFileTypePathFromMetaData(files, PathType.SNAPSHOT);

                    // No snapshot folder in the backup means no snapshot path is required; only VM
                    // and VHD paths are checked.
                    if (sSSRootPath.Equals(""))
                    {

                        if (vmPath.Equals("") && VHDLen > 0)
                        {
                            sErrorMessage = IDS_DR_MISSING_VM_PATH;
                            bResult = false;
                            bDone = true;
                            break;
                        }
                        // We have entered /VM and /VHD , but not previously backed UP
                        if (false == vmPath.Equals("") && VHDLen <= 0)
                        {
                            sErrorMessage = IDS_DR_MISSING_VHD_PATH;
                            bResult = false;
                            bDone = true;
                            break;
                        }
                        if (vmPath.Equals("") && VHDLen <= 0)
                        {
                            sErrorMessage = IDS_DR_MISSING_VM_PATH_AND_VHD_PATH;
                            bResult = false;
                            bDone = true;
                            break;
                        }

                    }
                    else
                    {
                        if (vmPath.Equals("") && ssPath.Equals("") && VHDLen > 0)
                        {
                            sErrorMessage = IDS_DR_MISSING_VM_PATH_AND_SS_PATH;
                            bResult = false;
                            bDone = true;
                            break;
                        }
                        if (vmPath.Equals("") && ssPath.Equals("") == false && VHDLen <= 0)
                        {
                            sErrorMessage = IDS_DR_MISSING_VM_PATH_AND_VHD_PATH;
                            bResult = false;
                            bDone = true;
                            break;
                        }
                        if (vmPath.Equals("") && ssPath.Equals("") == false && VHDLen > 0)
                        {
                            sErrorMessage = IDS_DR_MISSING_VM_PATH;
                            bResult = false;
                            bDone = true;
                            break;
                        }
                        if (vmPath.Equals("") == false && ssPath.Equals("") && VHDLen <= 0)
                        {
                            sErrorMessage = IDS_DR_MISSING_SS_PATH_AND_VHD_PATH;
                            bResult = false;
                            bDone = true;
                            break;
                        }
                        if (vmPath.Equals("") == false && ssPath.Equals("") && VHDLen > 0)
                        {
                            sErrorMessage = IDS_DR_MISSING_SS_PATH;
                            bResult = false;
                            bDone = true;
                            break;
                        }
                        if (vmPath.Equals("") == false && ssPath.Equals("") == false && VHDLen <= 0)
                        {
                            sErrorMessage = IDS_DR_MISSING_VHD_PATH;
                            bResult = false;
                            bDone = true;
                            break;
                        }
                        if (vmPath.Equals("") && ssPath.Equals("") && VHDLen <= 0)
                        {
                            sErrorMessage = IDS_DR_MISSING_VM_PATH_AND_SS_PATH_AND_VHD;
                            bResult = false;
                            bDone = true;
                            break;
                        }
                    }
                    bDone = true;
                }
                while (false == bDone);

                LogUtility.WriteLog(sErrorMessage);
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("AllDRPathEntriesExist ex - " + ex.ToString());
            }
            finally
            {
                LogUtility.WriteLog("AllDRPathEntriesExist - Exit");
            }
            return bResult;
        }

        /// <summary>
        /// Check for Extra slash in path
        /// </summary>
        /// <param name="sPath"></param>
        /// <returns></returns>
        public static bool TestSlashInPath(string sPath)
        {
            bool bResult = true;
            try
            {
                LogUtility.WriteLog("TestSlashInPath - Enter");
                // Returns true only when "\\" appears solely at position 0, the UNC prefix; a
                // doubled slash elsewhere fails. A path with no "\\" at all gives -1 and also
                // fails.
                int nokOfSlashes = sPath.LastIndexOf(@"\\");
                if (nokOfSlashes != 0)
                {
                    bResult = false;
                }
                return bResult;
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("TestSlashInPath ex - " + ex.ToString());
                return bResult;
            }
            finally
            {
                LogUtility.WriteLog("TestSlashInPath - Exit");
            }
        }

        /// <summary>
        ///  Validate Snapshot file path
        /// </summary>
        /// <param name="backedUpVMInfo"></param>
        /// <param name="enteredPathRoot"></param>
        /// <param name="sEneterdSSPath"></param>
        /// <param name="SourceVmName"></param>
        /// <param name="sErrMessage"></param>
        /// <returns></returns>
        public static bool ValidateSnapshotFilePath(HyperVVMInfoDetail backedUpVMInfo, string enteredPathRoot, string sEneterdSSPath, string SourceVmName, out string sErrMessage, SmBackup smb)
        {
            bool bPass = true;
            sErrMessage = "";
            string sSouceVolumeRootPath = "";
            try
            {
                LogUtility.WriteLog("ValidateSnapshotFilePath - Enter");
                List<string> files = GetFilesListFromBackup(smb);
                string backedUpMetadata = GetSingleFileTypePathFromMetaData(files, PathType.SNAPSHOT);

                //  Check for trailing backslashes
                if (UNCHelper.PathIsUNC(sEneterdSSPath) == true)
                {
                    if (TestSlashInPath(sEneterdSSPath) == false)
                    {
                        sErrMessage = string.Format(IDS_DR_SS_PATH_SLASH, sEneterdSSPath);
                        LogUtility.WriteLog(sErrMessage);
                        return false;
                    }
                }

                sSouceVolumeRootPath = backedUpVMInfo.VDInfoOfVMConfigurationResource.szVolumeName;

                //  Shortcut here... 
                //  FAS file system and SA file system behave differenty.
                //  For FAS File Systems, the Snapshot is the parent and there is an MDT folder inside the
                //  snapshot. The VM's are in an MDT folder inside the snapshot.
                //  This means there can be two metadata entries, the SS and the snapshot path itself.
                //  Since the VM and SS metadata paths are identical, we need to bail out of the checks.
                if (backedUpMetadata.Equals(""))
                {
                    LogUtility.WriteLog("No snapshots found in metadata , so skip validation of snapshots with EnteredSSPath");
                    return true;
                }

                //  Separate the paths.
                string[] vmEnteredTokens, vmBakMetadataTokens;
                string inputFormat = sEneterdSSPath;
                vmEnteredTokens = inputFormat.Split(new Char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                string inputToHosFormat = backedUpMetadata;
                vmBakMetadataTokens = inputToHosFormat.Split(new Char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);

                //  Now compare the paths for the appropiate parts.
                string vmValidationMessage = "";
                // validate one path against  a snap shot
                if (false == ValidatPaths(sSouceVolumeRootPath, backedUpMetadata, enteredPathRoot, sEneterdSSPath, out vmValidationMessage, PathType.SNAPSHOT))
                {
                    sErrMessage = vmValidationMessage;
                    LogUtility.WriteLog(sErrMessage);
                    bPass = false;
                }
                return bPass;
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("ValidateSnapshotFilePath ex - " + ex.ToString());
                return bPass;
            }
            finally
            {
                LogUtility.WriteLog("ValidateSnapshotFilePath - Exit");
            }
        }

        /// <summary>
        /// Validate VHD Paths
        /// </summary>
        /// <param name="vhdsRootPath"></param>
        /// <param name="vmStorageType"></param>
        /// <param name="destinationPathRoots"></param>
        /// <param name="VHD"></param>
        /// <param name="sErrMessage"></param>
        /// <returns></returns>
        public static bool ValidateVHDPaths(List<string> vhdsRootPath, ResourceStorageType vmStorageType, List<string> destinationPathRoots, List<Hashtable> VHD, out string sErrMessage)
        {
            bool bPass = true;
            sErrMessage = "";
            string sInnerErrMessage = "";
            try
            {
                LogUtility.WriteLog("ValidateVHDPaths - Enter");
                LogUtility.WriteLog("VM is of type -" + vmStorageType);
                // No VHD pairs passes validation.
                if (VHD.Count > 0)
                {
                    //  For each VHD pair argument from the user
                    //  We are changing the bPass value here....
                    foreach (System.Collections.Hashtable vhdsPathvalues in VHD)
                    {
                        if (vhdsPathvalues.ContainsKey("SourceFilePath") && (vhdsPathvalues.ContainsKey("DestinationFilePath") == false))
                        {
                            sErrMessage = IDS_DR_VHD_MISSING_DEST;
                            bPass = false;
                            break;
                        }
                        else if ((vhdsPathvalues.ContainsKey("SourceFilePath") == false) && vhdsPathvalues.ContainsKey("DestinationFilePath"))
                        {
                            sErrMessage = IDS_DR_VHD_MISSING_SOURCE;
                            bPass = false;
                            break;
                        }
                        //  Both source and dest paths are specified.
                        else if ((vhdsPathvalues.ContainsKey("SourceFilePath")) && vhdsPathvalues.ContainsKey("DestinationFilePath"))
                        {
                            // Check for extra slashes
                            if (vmStorageType == ResourceStorageType.NAS)
                            {
                                if (TestSlashInPath(vhdsPathvalues["SourceFilePath"].ToString()) == false)
                                {
                                    sErrMessage = string.Format(IDS_DR_VHD_PATH_SLASH, vhdsPathvalues["SourceFilePath"].ToString());                                  
                                    return false;
                                }
                                if (TestSlashInPath(vhdsPathvalues["DestinationFilePath"].ToString()) == false)
                                {
                                    sErrMessage = string.Format(IDS_DR_VHD_PATH_SLASH, vhdsPathvalues["DestinationFilePath"].ToString());                                  
                                    return false;
                                }
                            }
                            //  Check for the proper vhd extensions.
                            if (vhdsPathvalues["SourceFilePath"].ToString().ToLower().EndsWith(VHD_XTN) == false && false == vhdsPathvalues["SourceFilePath"].ToString().ToLower().EndsWith(VHDX_XTN))
                            {
                                sErrMessage = string.Format(IDS_DR_VHD_MISSING_VHDX_XTN, vhdsPathvalues["SourceFilePath"].ToString());
                                bPass = false;
                                break;
                            }
                            if (vhdsPathvalues["DestinationFilePath"].ToString().ToLower().EndsWith(VHD_XTN) == false && false == vhdsPathvalues["DestinationFilePath"].ToString().ToLower().EndsWith(VHDX_XTN))
                            {
                                sErrMessage = string.Format(IDS_DR_VHD_MISSING_VHDX_XTN, vhdsPathvalues["DestinationFilePath"].ToString());
                                bPass = false;
                                break;
                            }
                            if (UNCHelper.PathIsUNC(vhdsPathvalues["SourceFilePath"].ToString()))
                            {
                                //  Validate one path against the previous
                                if (false == ValidatPaths("", vhdsPathvalues["SourceFilePath"].ToString(), "", vhdsPathvalues["DestinationFilePath"].ToString(), out sInnerErrMessage, PathType.VHD))
                                {
                                    sErrMessage = sInnerErrMessage;
                                    bPass = false;
                                    break;
                                }
                            }
                            //  Need to validate one with all possible paths.
                            else
                            {
                                //  Fails unless the pair matches one of the roots
                                bPass = false;
                                // A volume-based pair passes if it matches any source root with
                                // the destination root at the same index; both lists must be the
                                // same length.
                                for (int sourceRootCount = 0; sourceRootCount < vhdsRootPath.Count; sourceRootCount++)
                                {
                                    if (ValidatPaths(vhdsRootPath[sourceRootCount], vhdsPathvalues["SourceFilePath"].ToString(), destinationPathRoots[sourceRootCount], vhdsPathvalues["DestinationFilePath"].ToString(), out sInnerErrMessage, PathType.VHD))
                                    {
                                        bPass = true;
                                        break;
                                    }
                                }
                                if (bPass == false)
                                {
                                    sErrMessage = sInnerErrMessage;
                                    break;
                                }
                            }

                        }
                    }

                }
                LogUtility.WriteLog(sErrMessage);
                return bPass;
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("ValidateVHDPaths ex - " + ex.ToString());
                return bPass;
            }
            finally
            {
                LogUtility.WriteLog("ValidateVHDPaths - Exit");
            }
        }


        /// <summary>
        /// Add alternate paths
        /// </summary>
        /// <param name="SourcePath"></param>
        /// <param name="SourceType"></param>
        /// <param name="DestinationPath"></param>
        /// <param name="DestinationType"></param>
        /// <returns></returns>
        public static AlternatePath AddRestorePaths(string SourcePath, string SourceType, string DestinationPath, string DestinationType)
        {
            AlternatePath singlePath = new AlternatePath();
            try
            {
                LogUtility.WriteLog("AddRestorePaths - Enter");
                Smpath tsourePath = new Smpath();
                // The first Type assignment is overwritten by the parameter below.
                tsourePath.Type = ApplicationTypeConstants.VMConfigPath;
                tsourePath.Path = SourcePath;
                tsourePath.Type = SourceType;

                Smpath tdestPath = new Smpath();
                tdestPath.Type = ApplicationTypeConstants.VMConfigPath;
                tdestPath.Path = DestinationPath;
                tdestPath.Type = DestinationType;

                singlePath.DestinationPath = tdestPath;
                singlePath.SourcePath = tsourePath;
                return singlePath;
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("AddRestorePaths ex - " + ex.ToString());
                return singlePath;
            }
            finally
            {
                LogUtility.WriteLog("AddRestorePaths - Exit");
            }
        }

        /// <summary>
        /// Check if the backup is crash consistent.
        /// </summary>
        /// <param name="backup"></param>
        /// <returns></returns>
        public static bool IsBackupCrashConsistent(SmBackup backup)
        {
            LogUtility.WriteLog("IsBackupCrashConsistent - Enter");
            if (backup.BackupType!=null && backup.BackupType.ToLower().Equals(BackupTypes._crashconsistent.ToLower()))
            {
                LogUtility.WriteLog("IsBackupCrashConsistent - True");
                return true;
            }
            LogUtility.WriteLog("IsBackupCrashConsistent - False");
            return false;
        }

        /// <summary>
        /// Retrieve the File lists from either VSS Metadata or the new VM_File_data table.
        /// </summary>
        /// <param name="backup"></param>
        /// <returns></returns>
        public static List<string> GetFilesListFromBackup(SmBackup backup)
        {
            List<string> files = new List<string>();
            try
            {
                LogUtility.WriteLog("GetFilesListFromBackup - Enter");
                VssBackupInfo backupInfo = null;
                VssComponentInfo vmVssComp = null;
                bool BackupType = IsBackupCrashConsistent(backup);
                KeyValuePair<String, HyperVVMFileData> backedUpVMDataPairs = new KeyValuePair<string, HyperVVMFileData>(string.Empty, null);
                if (BackupType)
                {
                    // Crash-consistent backups store files in VM file data, used only if its key
                    // matches this VM's id; otherwise the list stays empty.
                    backedUpVMDataPairs = SnapMgrHelper.SmSerializer.ReadObject<KeyValuePair<string, HyperVVMFileData>>(backup.Metadata[SmBackupMetadata.VM_File_Data].Value);
                    if (backedUpVMDataPairs.Key.ToLower().Equals(backup.AppObject.Id.ToLower()))
                    {
                        files.AddRange(backedUpVMDataPairs.Value.Files);
                        files.AddRange(backedUpVMDataPairs.Value.RecursiveFilePaths);
                    }
                }
                else
                {
                    string metadata = backup.Metadata[SmBackupMetadata.Vss_Metadata].Value;

                    backupInfo = SnapMgrHelper.SmSerializer.DeSerializeStr<VssBackupInfo>(metadata);
                    vmVssComp = SnapMgrHelper.HyperVPSVssHelper.GetBackedUpVM(backupInfo, backup.AppObject.Id);
                    files.AddRange(vmVssComp.FilesList);
                }
                return files;
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("GetFilesListFromBackup ex - " + ex.ToString());
                return files;
            }
            finally
            {
                LogUtility.WriteLog("GetFilesListFromBackup - Exit");
            }
        }

        /// <summary>
        /// Constructing alternate paths to recover
        /// </summary>
        /// <param name="DestVirtualMachinePath">Alternate Virtual machine Config file path </param>
        /// <param name="DestSnapshotFilePath">Alternate Snapshot path</param>
        /// <param name="VHD">Alternate VHD path array</param>
        /// <param name="backup">VHD backup </param>
        /// <param name="sErrorMessage">Out Parameter </param>
        /// <returns>All alternate paths</returns>
        public static List<AlternatePath> ConstructAlternateDRPaths(string DestVirtualMachinePath,
                                                    string DestSnapshotFilePath,
                                                    List<Hashtable> VHD,
                                                    SmBackup backup,
                                                    out string sErrorMessage)
        {
            LogUtility.WriteLog("AlternatePathHelper ConstructAlternateDRPaths - Enter ");
            sErrorMessage = "";
            string srcVMConfigFilePath = "";
            string srcVMConfigDirPath = "";
            string VmName = backup.AppObject.Name;
            string VmId = backup.AppObject.Id;

            /// Lists
            List<string> srcSnapshotFilePaths = new List<string>();
            List<string> srcSnapshotDirectories = new List<string>();
            List<string> srcVHDs = new List<string>();
            // Source AVHD/AVHDX files, whose destinations are derived from their parent VHD destinations.
            List<string> srcAVHDs = new List<string>();
            List<AlternatePath> AllPaths = new List<AlternatePath>();
            List<string> destVHD = new List<string>();

            try
            {
                List<string> bakmetadata = GetFilesListFromBackup(backup);
                int regularSnapshotCount = 0;
                // Check is there are a valid set of back files and metadata
                if (bakmetadata.Count <= 0)
                {
                    sErrorMessage = string.Format(IDS_DR_VM_BACKUP__NOT_FOUND, VmName);
                    LogUtility.WriteLog(sErrorMessage);
                    return AllPaths;
                }

                //  Sort the source files into different buckets
                foreach (string src in bakmetadata)
                {
                    LogUtility.WriteLog("ConstructAlternateDRPaths for File - " + src);
                    string[] srcTokens = src.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                    // Matches when the parent or grandparent folder name contains "Virtual
                    // Machines"; a path with a single token throws here and the catch returns the
                    // list built so far.
                    if (((srcTokens[srcTokens.Length - 2].Contains(VIRTUAL_MACHINE)) || 
                         ((srcTokens.Length >= 3) && (srcTokens[srcTokens.Length - 3].Contains(VIRTUAL_MACHINE)))) )
                    {
                        // Only .xml files and entries ending in "*" are taken as VM entries; other
                        // files in those folders fall through to the snapshot and disk checks.
                        if (src.EndsWith(XML_XTN))
                        {
                            srcVMConfigFilePath = src;
                            continue;
                        }
                        else if (src.EndsWith("*"))
                        {
                            srcVMConfigDirPath = src; // returns ending *
                            continue;
                        }

                    }
                    LogUtility.WriteLog("Source Virtual Machine File path - " + srcVMConfigFilePath);
                    LogUtility.WriteLog("Source Virtual Machine Dir path - " + srcVMConfigDirPath);
                    if ((srcTokens[srcTokens.Length - 2].Contains(SNAPSHOT_NAME)) ||
                        ((srcTokens.Length >= 3) && (srcTokens[srcTokens.Length - 3].Contains(SNAPSHOT_NAME))))
                    {
                        if (src.EndsWith(XML_XTN))
                        {
                            srcSnapshotFilePaths.Add(src);
                            LogUtility.WriteLog("Source Snapshot File path - " + src);
                            if (src.ToLower().Contains(@"-backupsnapshot.xml"))
                            {
                                regularSnapshotCount++;
                                LogUtility.WriteLog("Source Snapshot backupsnapshot File path count is - " + regularSnapshotCount.ToString());
                            }
                            continue;
                        }
                        else if (src.EndsWith("*"))
                        {
                            srcSnapshotDirectories.Add(src);
                            LogUtility.WriteLog("Source Snapshot  Dir path - " + src);
                            continue;
                        }
                    }
                    //  If it got here, the file is neither a VM nor a snapshot config entry
                    if ((src.ToLower().EndsWith(VHD_XTN) || src.ToLower().EndsWith(VHDX_XTN))
                        && !src.ToLower().EndsWith(AVHD_XTN) && !src.ToLower().EndsWith(AVHDX_XTN))
                    {
                        LogUtility.WriteLog("Source VHD path :" + src);
                        srcVHDs.Add(src);
                    }
                    else if (src.ToLower().EndsWith(AVHD_XTN) || src.ToLower().EndsWith(AVHDX_XTN))
                    {
                        LogUtility.WriteLog("Source VHD path :" + src);
                        srcAVHDs.Add(src);
                    }

                }

                //  Confirm that all the source paths as needed are present.
                if (srcVMConfigFilePath.Equals("") || srcVMConfigDirPath.Equals(""))
                {
                    sErrorMessage = IDS_DR_MISSING_VMFILE_IN_METADATA;
                    LogUtility.WriteLog(sErrorMessage);
                    return AllPaths;
                }

                LogUtility.WriteLog(string.Format("Count of srcSSFilePaths.Count {0} - nBackupSnapshotsXML {1} = srcSSFileDirectories.Count {2} ",
                                    srcSnapshotFilePaths.Count.ToString(),
                                    regularSnapshotCount.ToString(),
                                    srcSnapshotDirectories.Count.ToString()));
                //Ignore .backup snapshots since they are only VM config snapshots
                if ((srcSnapshotFilePaths.Count - regularSnapshotCount) != srcSnapshotDirectories.Count)
                {
                    // Mismatch is only reported in sErrorMessage; path building still continues.
                    sErrorMessage = IDS_DR_MISMATCHED_SNAPSHOTS_FILES_AND_DIR;
                    LogUtility.WriteLog(sErrorMessage);
                }
                //  Now build the destination paths to a dictionary list
                string destVMConfigFilePath = GetDestinationPath(DestVirtualMachinePath, srcVMConfigFilePath, VmName);
                
                AlternatePath singleAlternatePath = AddRestorePaths(srcVMConfigFilePath, ApplicationTypeConstants.VMConfigPath, destVMConfigFilePath, ApplicationTypeConstants.VMConfigPath);
                LogUtility.WriteLog("source VM " + VmName
                   + " VM Config File Path = " + srcVMConfigFilePath
                   + " Destination File Path "
                   + destVMConfigFilePath);
                AllPaths.Add(singleAlternatePath);

                singleAlternatePath = new AlternatePath();
                string destVMConfigDirPath = GetDestinationPath(DestVirtualMachinePath, srcVMConfigDirPath, VmName);
                
                singleAlternatePath = AddRestorePaths(srcVMConfigDirPath, ApplicationTypeConstants.VMConfigDirectoryPath, destVMConfigDirPath, ApplicationTypeConstants.VMConfigDirectoryPath);
                LogUtility.WriteLog("source VM " + VmName
                    + " VM Config Dir Path = "
                    + srcVMConfigDirPath
                     + " Destination Dir  Path "
                    + destVMConfigDirPath);
                AllPaths.Add(singleAlternatePath);

                bool foundMatchingVhdX = true;
                List<string> avhdxxTrackingList = new List<string>();
                // Each metadata VHD must have a user-supplied pair; the first unmatched one stops
                // the loop and later causes an empty result.
                foreach (string eachSrcVHD in srcVHDs)
                {
                    LogUtility.WriteLog("Source VHD from the metadata: " + eachSrcVHD);
                    
                    singleAlternatePath = new AlternatePath();
                    //  Check each VHD from the pair list
                    string eachDestVHD = "";
                    foreach (System.Collections.Hashtable vhdsPathvalues in VHD)
                    {
                        eachDestVHD = "";
                        string sourcePathFromMetadata = vhdsPathvalues["SourceFilePath"].ToString();
                        // Pairs are matched case-insensitively on the full source path.
                        if (sourcePathFromMetadata.ToLower().Equals(eachSrcVHD.ToLower()) == true)
                        {
                            eachDestVHD = vhdsPathvalues["DestinationFilePath"].ToString();
                            break;
                        }
                    }
                    // We did not find a pair match. It is a fatal condition 
                    if (eachDestVHD.Equals(""))
                    {
                        foundMatchingVhdX = false;
                        break;
                    }

                    destVHD.Add(eachDestVHD);

                    singleAlternatePath = AddRestorePaths(eachSrcVHD, ApplicationTypeConstants.VMDiskPath, eachDestVHD, ApplicationTypeConstants.VMDiskPath);
                    LogUtility.WriteLog("source VM " + VmName
                   + " VHD Source Path = "
                   + eachSrcVHD
                    + " Destination VHD Path "
                   + eachDestVHD);
                    AllPaths.Add(singleAlternatePath);
                }

                //  Now loop through any AVHDXs

                {
                    LogUtility.WriteLog("Loop through any AVHDXs");
                    foreach (string eachSrcAVHD in srcAVHDs)
                    {
                        //  Isolate the filename by Searching for the last "\" in the full pathname
                        int nLastBackSlashPos = eachSrcAVHD.LastIndexOf('\x005c');
                        // Chop off the front portion, everything before the "\" and we get just the file
                        string sOnlyAVhdnameNoPath = eachSrcAVHD.Substring(nLastBackSlashPos + 1);
                        bool bGotAVHDXVhd = false;
                        string avhdxName = "";
                        // Check for REGULAR AVHDX NAMES 
                        // In Hyper-V AVHDX naming, there is a trick to determine the regular Parent VHD file
                        // Since the file format of the Hyper-V AVHD is 
                        // <VHD FileName> followed by underscore "_" followed by GUID , followed by extension .avhdx.
                        // so the VHDFile name will be deduced by chopping off from the last "_" of the file name. 
                        if ((sOnlyAVhdnameNoPath.Contains("_")) && (!(sOnlyAVhdnameNoPath.ToLower().Contains("-autorecovery.avhd"))))
                        {
                            // Parse the first "_"  from the right hand most of the filename 
                            avhdxName = sOnlyAVhdnameNoPath.Substring(0, sOnlyAVhdnameNoPath.LastIndexOf(@"_"));
                            LogUtility.WriteLog("Found Regular AVHDX - " + avhdxName);
                        }
                        // Check for Hyper-V 2012R2 AUTORECOVERY ... AVHDX NAMES
                        // Autorecovery AVHDX name semantics are parsed typically as 
                        // <VM name>-====[ExportChangesVHD]+_<GUID>-AutoRecovery.avhdx
                        else if (sOnlyAVhdnameNoPath.ToLower().Contains(@"-autorecovery.avhd"))
                        {
                            // The suffix is searched in lower case, but since ToLower keeps the
                            // length the index is valid on the original-case string.
                            avhdxName = sOnlyAVhdnameNoPath.Substring(0, sOnlyAVhdnameNoPath.ToLower().LastIndexOf(@"-autorecovery.avhd"));

                            // Deal with AVHDX names with UNDERSCORES and GUIDs
                            if (avhdxName.Contains("_"))
                            {
                                LogUtility.WriteLog("potential GUID in AVHDX Name - " + avhdxName);
                                // Get current working AVHDX's GUID first if there is one.
                                string gUIDinAVHDX = "";
                                // Length of the "-AutoRecovery" suffix including the extension
                                int extensionLen = 0;
                                // Special Autorecovery file ends with avhd  as with older Windows Server 2012
                                if (sOnlyAVhdnameNoPath.EndsWith(AVHD_XTN))
                                    extensionLen = @"-autorecovery.avhd".Length;
                                else
                                    extensionLen = @"-autorecovery.avhdx".Length;

                                // Extract GUID say us34234232123_b92f66d5-ec7a-4b78-b6bf-e6f1b2061935-AutoRecovery.avhdx
                                // The GUID is : b92f66d5-ec7a-4b78-b6bf-e6f1b2061935
                                // the GUID will always be following the last index of "_";
                                gUIDinAVHDX = sOnlyAVhdnameNoPath.Substring(sOnlyAVhdnameNoPath.LastIndexOf("_") + 1, (sOnlyAVhdnameNoPath.Length - 1) - (sOnlyAVhdnameNoPath.LastIndexOf("_")) - (extensionLen));
                                // Use a GUID's canonical length to check if the substring extracted is really a GUID or not
                                if (gUIDinAVHDX.Length != 36)
                                {
                                    LogUtility.WriteLog("NO GUID found in AVHDX - " + gUIDinAVHDX);
                                    gUIDinAVHDX = "";
                                }
                                else
                                {
                                    System.Guid parsedGUID;
                                    if (Guid.TryParse(gUIDinAVHDX, out parsedGUID))
                                    {
                                        LogUtility.WriteLog("GUID found in AVHDX - " + gUIDinAVHDX);
                                        if (!avhdxxTrackingList.Contains(gUIDinAVHDX))
                                        {
                                            // Add it to the list of GUIDs we need to track to fix Parent VHDx  
                                            avhdxxTrackingList.Add(gUIDinAVHDX);
                                        }
                                    }
                                    else
                                    {
                                        LogUtility.WriteLog("GUId format incorrect : skipping string - " + gUIDinAVHDX);
                                    }
                                }
                            }
                            LogUtility.WriteLog("Found AutoRecovery AVHDX - " + avhdxName);
                            bGotAVHDXVhd = true;
                        }
                        else
                        {
                            LogUtility.WriteLog("Neither regular not AutoRecovery AVHDX found =" + sOnlyAVhdnameNoPath);
                        }

                        // At this point , if we have either an regular AVHDX or a VHD from our own collection
                        // see if the name matches any of the VHDs in the user provided list. 
                        // This is to map the right parent VHDx for an AVHD.
                        bool bGotvhdxName = false;
                        // destVHD holds only destinations of VHDs that were paired earlier, so
                        // parents must be processed before children.
                        foreach (string destVhdx in destVHD)
                        {
                            int nLastDestVhdpos = destVhdx.LastIndexOf('\x005c');
                            string sDestVhdNameOnly = destVhdx.Substring(nLastDestVhdpos + 1);
                            string vhdxFileName = sDestVhdNameOnly.Substring(0, sDestVhdNameOnly.LastIndexOf('.'));
                            LogUtility.WriteLog("Trying to match AVHDX name - " + avhdxName + " with Parent VHD name - " + vhdxFileName);
                            // Take care of 2012 R2 AVHDxx with GUID
                            if (avhdxxTrackingList.Count > 0 && bGotAVHDXVhd == true)
                            {
                                LogUtility.WriteLog("Dealing with AutoRecovery AVHDX with GUID. Find matching parent");
                                LogUtility.WriteLog("List of GUIDs " + string.Join("; ", avhdxxTrackingList.ToArray()));
                                foreach (string vhdGuid in avhdxxTrackingList)
                                {
                                    // If the AVHDX name contains one of the tracked GUIDs, strip the GUID
                                    // so that the match against the parent VHD name can happen.
                                    if (avhdxName.ToLower().Contains(vhdGuid.ToLower()))
                                    {
                                        LogUtility.WriteLog("Found AutoRecovery AVHD with GUID " + avhdxName);
                                        // Cuts the name just before the GUID, dropping the "_"
                                        // separator as well (the -1), so "disk_<GUID>" becomes
                                        // "disk" and can match the parent file name.
                                        string avhdparentNameWithGUIDRemoved = avhdxName.Substring(0, avhdxName.ToLower().LastIndexOf(vhdGuid.ToLower()) - 1);
                                        avhdxName = avhdparentNameWithGUIDRemoved;
                                        break;
                                    }
                                }
                            }


                            // Do all the Parent VHDx to 
                            // Child VHDx association against VHDx whether is it regular AVHDx 
                            // or in 2012 R2 autorecovery AVHDx
                            if (vhdxFileName.ToLower().Equals(avhdxName.ToLower()))
                            {
                                // Take the directory of the parent VHDx destination
                                string vhdxDirectoryOnly = destVhdx.Substring(0, nLastDestVhdpos);
                                // Now cat the directory name with the AVHDx file name
                                // to get the exact path to the AVHDx
                                string fullPathtoAVHD = vhdxDirectoryOnly + @"\" + sOnlyAVhdnameNoPath;
                                AlternatePath singleAlternatePathAVHD = new AlternatePath();
                                singleAlternatePathAVHD = AddRestorePaths(eachSrcAVHD, ApplicationTypeConstants.VMDiskPath, fullPathtoAVHD, ApplicationTypeConstants.VMDiskPath);
                                LogUtility.WriteLog("source AVHD/X from metadata - " + eachSrcAVHD + "Destination path for AVHD/x" + fullPathtoAVHD);
                                AllPaths.Add(singleAlternatePathAVHD);
                                bGotvhdxName = true;
                                break;
                            }
                        } // End of Loop of Parents VHDx and Child AVHD Association
                        // Every AVHD/AVHDX must have a restored parent; one orphan empties the
                        // whole result so no partial restore is attempted.
                        if (bGotvhdxName == false) // AVHD child not found Parent VHD - bail out
                        {
                            sErrorMessage = string.Format(IDS_DR_MISSING_PARENT_VHD_FOR_AVHDX, eachSrcAVHD);
                            LogUtility.WriteLog(sErrorMessage);
                            // A fresh empty list is returned rather than AllPaths so callers never
                            // see a partial set.
                            return new List<AlternatePath>();
                        }
                    }
                }

                //  Check after checking all the source vhds in the backup data.
                if (foundMatchingVhdX == false)
                {
                    sErrorMessage = IDS_DR_MISSING_SOURCE_VHD_IN_CMDLINE;
                    LogUtility.WriteLog(sErrorMessage);
                    return new List<AlternatePath>();
                }

                //  Now all the snapshot paths.
                foreach (string eachSrcSSFilePath in srcSnapshotFilePaths)
                {
                    singleAlternatePath = new AlternatePath();
                    string destSSPath = GetDestinationPath(DestSnapshotFilePath, eachSrcSSFilePath, VmName);
                    
                    singleAlternatePath = AddRestorePaths(eachSrcSSFilePath, ApplicationTypeConstants.VMSnapshotConfigPath, destSSPath, ApplicationTypeConstants.VMSnapshotConfigPath);
                    LogUtility.WriteLog("srcSSFilePaths" + eachSrcSSFilePath + "destination Path = " + destSSPath);
                    AllPaths.Add(singleAlternatePath);
                }

                foreach (string eachSrcSSFileDirectory in srcSnapshotDirectories)
                {
                    singleAlternatePath = new AlternatePath();
                    string destSSDir = GetDestinationPath(DestSnapshotFilePath, eachSrcSSFileDirectory, VmName);
                    
                    singleAlternatePath = AddRestorePaths(eachSrcSSFileDirectory, ApplicationTypeConstants.VMSnapshotConfigDirectoryPath, destSSDir, ApplicationTypeConstants.VMSnapshotConfigDirectoryPath);
                    LogUtility.WriteLog("srcSSFileDirectories source " + eachSrcSSFileDirectory + "srcSSFileDirectories Destination Path = " + destSSDir);
                    AllPaths.Add(singleAlternatePath);
                }
                return AllPaths;
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("Exception in ConstructAlternateDRPaths, ex= " + ex.ToString());
                return AllPaths;
            }
            finally
            {
                LogUtility.WriteLog("AlternatePathHelper ConstructAlternateDRPaths - Exit");
            }
        }
        
        /// <summary>
        /// This is the very simple method to replace the paths of the Virtual machine config, its directory and the vhds with the secondary root paths
        /// </summary>
        /// <param name="AlternatePaths"></param>
        /// <param name="destinationPathRoot"></param>
        /// <param name="detail"></param>
        public  static void ModifySecondaryVMPaths(List<AlternatePath> AlternatePaths, List<string> destinationPathRoot, HyperVVMInfoDetail detail)
        {
            try
            {
                LogUtility.WriteLog("ModifySecondaryVMPaths::FixVMPaths - Enter ");
                // Nothing is changed when there are no paths or no VM detail.
                if (AlternatePaths == null || AlternatePaths.Count == 0 || detail == null)
                {
                    LogUtility.WriteLog("Input parameters is null or empty, cannot continue the VM Path fixing");
                    return;
                }
                // Virtual machine configuration file path
                FixVMPath(AlternatePaths, destinationPathRoot, detail.VDInfoOfVMConfigurationResource, ApplicationTypeConstants.VMConfigPath);
                // An empty VMPath means no source filter, so every snapshot config entry applies.
                FixVMPath(AlternatePaths, destinationPathRoot, detail.VDInfoOfVMSnapshotFile, ApplicationTypeConstants.VMSnapshotConfigPath, "");

                // Virtual hard disks
                foreach (HyperVVMDisk VhdInfo in detail.vmDiskArray)
                {
                    FixVMPath(AlternatePaths, destinationPathRoot, VhdInfo.VHD_VD_INFO, ApplicationTypeConstants.VMDiskPath, VhdInfo.szVHDFullPath);
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("ModifySecondaryVMPaths Exception ex = " + ex.ToString());
            }
            finally
            {
                LogUtility.WriteLog("ModifySecondaryVMPaths::FixVMPaths - Exit");
            }
        }

        /// <summary>
        /// To fix up the paths to main entities like the VHDs , VM config and Snapshot path
        /// </summary>
        /// <param name="AlternatePaths"></param>
        /// <param name="destinationPathRoot"></param>
        /// <param name="VMHostStorageFootPrint"></param>
        /// <param name="Type"></param>
        /// <param name="VMPath"></param>
        public static void FixVMPath(List<AlternatePath> AlternatePaths, List<string> destinationPathRoot, VDInfo VMHostStorageFootPrint, string Type, string VMPath = "")
        {
            try
            {
                LogUtility.WriteLog("AlternatePathHelper :FixVMPaths - Enter");
                int index = 0;
                while (index < AlternatePaths.Count())
                {
                    //check if paths are null
                    if (string.IsNullOrEmpty(AlternatePaths[index].DestinationPath.Path)
                        || string.IsNullOrEmpty(AlternatePaths[index].SourcePath.Path)
                        || string.IsNullOrEmpty(AlternatePaths[index].DestinationPath.Type)
                        || string.IsNullOrEmpty(AlternatePaths[index].SourcePath.Type))
                    {
                        LogUtility.WriteLog("Some of the alternate paths are null. ");
                        index++;
                        continue;
                    }
                    // Every matching entry overwrites the volume info, so with several matches the
                    // last one wins.
                    if (AlternatePaths[index].DestinationPath.Type == Type)
                    {
                        // this is related to VHD, as VMConfigPath does not need this
                        if (!string.IsNullOrEmpty(VMPath))
                        {
                            // Only the entry whose source equals this disk's path updates this
                            // disk's volume info.
                            if (!VMPath.ToLower().Equals(AlternatePaths[index].SourcePath.Path.ToLower()))
                            {
                                index++;
                                continue;
                            }
                        }
                        string DestinationPath = AlternatePaths[index].DestinationPath.Path;
                        string[] tokens = DestinationPath.Split(new Char[] { '\\' });
                        string root = "";
                        if (UNCHelper.PathIsUNC(AlternatePaths[index].SourcePath.Path))
                        {
                            // For a UNC destination "\\server\share\...", splitting without
                            // removing empties gives "", "", server, share, so tokens 2 and 3 form
                            // the share root.
                            root = @"\\" + tokens[2] + "\\" + tokens[3];//get the root destination path
                        }
                        else // for LUN
                        {
                            // set it to the root of what the user entered, if its CSV , attach the CSV junction point
                            root = destinationPathRoot[index];
                            // CSV volumes are reached through their reparse point; other volumes
                            // through the first mount point entry, created if missing.
                            if (VMHostStorageFootPrint.bCSVDisk)
                            {
                                VMHostStorageFootPrint.szCSVReparsePoint = root;
                            }
                            else
                            {
                                if (VMHostStorageFootPrint.MountInfoBuffer.Count() == 0)
                                {
                                    MountInfo mountInfo = new MountInfo();
                                    VMHostStorageFootPrint.MountInfoBuffer.Add(mountInfo);
                                }
                                VMHostStorageFootPrint.MountInfoBuffer[0].szMountPoint = root;
                            }
                        }
                        VMHostStorageFootPrint.szVolumeName = root;
                    }
                    index++;
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("FixVMPaths Exception ex = " + ex.ToString());
            }
            finally
            {
                LogUtility.WriteLog("AlternatePathHelper :FixVMPaths - Enter");
            }
        }

        /// <summary>
        /// Returns the alternate paths that match the type. 
        /// </summary>
        /// <param name="AlternatePaths"></param>
        /// <param name="strType"></param>
        /// <returns></returns>
        public static List<AlternatePath> GetAlternatePath(List<AlternatePath> AlternatePaths, string strType)
        {
            LogUtility.WriteLog("GetAlternatePaths - Enter");
            // Returns null for an empty type but an empty list when nothing matches.
            if (string.IsNullOrEmpty(strType))
            {
                LogUtility.WriteLog("GetAlternatePaths called with Empty Type, cannot continue");
                return null;
            }
            LogUtility.WriteLog("GetAlternatePaths called with Type = " + strType);
            List<AlternatePath> ImpactedAlternatePath = new List<AlternatePath>();
            try
            {
                foreach (AlternatePath singlePath in AlternatePaths)
                {
                    if (string.IsNullOrEmpty(singlePath.DestinationPath.Path) || string.IsNullOrEmpty(singlePath.SourcePath.Path)
                        || string.IsNullOrEmpty(singlePath.DestinationPath.Type) || string.IsNullOrEmpty(singlePath.SourcePath.Type))
                    {
                        LogUtility.WriteLog("Some of the alternate paths are null or empty.");
                        continue;
                    }
                    if (singlePath.DestinationPath.Type == strType)
                    {
                        ImpactedAlternatePath.Add(singlePath);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("GetAlternatePaths thrown an exception = " + ex.Message);
            }
            finally
            {
                LogUtility.WriteLog("GetAlternatePaths - Exit");
            }
            return ImpactedAlternatePath;
        }

        /// <summary>
        /// To Get the destination path for the object
        /// </summary>
        /// <param name="destPath"></param>
        /// <param name="srcPath"></param>
        /// <param name="SourceVmName"></param>
        /// <returns></returns>
        public static string GetDestinationPath(string destPath, string srcPath, string SourceVmName)
        {
            string singlePath = "";
            try
            {
                LogUtility.WriteLog("GetDestinationPath - Enter");
                
                // Where the source path contains "\<SourceVmName>\", everything after that folder,
                // from its closing backslash on, is appended to destPath. Example: destPath "D:\New",
                // srcPath "E:\Hyper-V\VM1\Virtual Machines\a.xml", name "VM1" gives "D:\New\Virtual
                // Machines\a.xml". If the name is absent (as in the default locations), the tail
                // starts at the backslash before the last "Virtual Machines" or "Snapshots" folder,
                // the folder whose parent destPath was checked against:
                // "E:\Hyper-V\Virtual Machines\a.xml" gives the same.
                int split = srcPath.LastIndexOf(@"\" + SourceVmName + @"\", StringComparison.InvariantCultureIgnoreCase);
                string pathToAppend = split < 0 ? srcPath.Substring(Math.Max(srcPath.LastIndexOf(VIRTUAL_MACHINE), srcPath.LastIndexOf(SNAPSHOT_NAME)) - 1) : srcPath.Substring(split + (SourceVmName).Length + 1);
                // destPath is concatenated with no separator, as the tail begins with one.
                singlePath = destPath + pathToAppend;
                return singlePath;
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("GetDestinationPath Exception ex- " + ex.ToString());
                return singlePath;
            }
            finally
            {
                LogUtility.WriteLog("GetDestinationPath - Exit");
            }
        }
    }
}
