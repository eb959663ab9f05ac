/*
 * Wraps four calls on the native VSS requestor reached through _conn, turning managed lists and
 * records into native structures and back with the custom marshalers. Every method follows the
 * same order: marshal the inputs, make the call, convert any native outputs, then check the
 * HRESULT. A finally block then frees every native block the method made or received and logs the
 * finish. Both COM and other exceptions become an SMResult instead of propagating. The backup
 * info, metadata and share map returned by BackupComponents are the same types RestoreComponents
 * takes back as inputs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using GaldaLor.SnapManager;

namespace SnapMgrAdaptor
{
    /// <summary>
    /// Each call returns an empty SMResult on success; a failing HRESULT comes back as the result's
    /// error code and description. Outputs the requestor gave are kept even when it reports a
    /// partial failure.
    /// </summary>
    public partial class CElsatraVSSRequestorAdaptor
    {
        /// <summary>
        /// Lists the components the requestor would back up offline (saved state).
        /// </summary>
        public unsafe SMResult GetOfflineBackupComponents(out List<VssWriterComponentInfo> components)
        {
            LogUtility.WriteLog("START CElsatraVSSRequestorAdaptor::GetOfflineBackupComponents");
            ICustomMarshaler componentsMarshaler = VSSWriterComponentsMarshler.GetInstance(null);
            _VSS_WRITER_COMPONENTS* pComponents = null;
            // An out parameter must be assigned on every path, including the catch returns, so it
            // starts as null and stays null if the call throws before conversion.
            components = null;
            try
            {
                int hr = _conn.GetVSSRequestor()->GetOfflineBackupComponents(&pComponents);
                // Conversion runs before CHECK_HRESULT, because checking first would throw past
                // this line and drop what the requestor wrote; a null native pointer becomes a
                // null list.
                components = (List<VssWriterComponentInfo>)componentsMarshaler.MarshalNativeToManaged((IntPtr)pComponents);
                COMError.CHECK_HRESULT(hr);
                return new SMResult();
            }
            catch (COMException ex)
            {
                return new SMResult(ex);
            }
            catch (Exception ex)
            {
                return new SMResult(ex);
            }
            finally
            {
                // Runs after conversion, so the managed list is already built before the native
                // block it was read from is released.
                componentsMarshaler.CleanUpNativeData((IntPtr)pComponents);
                LogUtility.WriteLog("FINISH CElsatraVSSRequestorAdaptor::GetOfflineBackupComponents");
            }
        }

        /// <summary>
        /// Gets the writer metadata (files, affected volumes) of the requested components.
        /// </summary>
        public unsafe SMResult GetComponentMetadata(List<VssWriterComponentInfo> components, ref List<VssComponentInfoEx> componentsEx)
        {
            LogUtility.WriteLog("START CElsatraVSSRequestorAdaptor::GetComponentMetadata");
            ICustomMarshaler componentsMarshaler = VSSWriterComponentsMarshler.GetInstance(null);
            ICustomMarshaler componentsExMarshaler = VSSComponentInfoExMarshler.GetInstance(null);
            IntPtr pSelected = IntPtr.Zero;
            _VSS_COMPONENT_LIST_EX* pComponentsEx = null;
            try
            {
                // The caller's list is copied into native memory for the call; a null list is
                // passed as IntPtr.Zero.
                pSelected = componentsMarshaler.MarshalManagedToNative(components);
                int hr = _conn.GetVSSRequestor()->GetComponentMetadata((_VSS_WRITER_COMPONENTS*)pSelected, &pComponentsEx);
                // componentsEx is ref, so if anything throws before this line the caller's
                // existing list is left as it was.
                componentsEx = (List<VssComponentInfoEx>)componentsExMarshaler.MarshalNativeToManaged((IntPtr)pComponentsEx);
                COMError.CHECK_HRESULT(hr);
                return new SMResult();
            }
            catch (COMException ex)
            {
                return new SMResult(ex);
            }
            catch (Exception ex)
            {
                return new SMResult(ex);
            }
            finally
            {
                // Both the native copy of the input and the requestor's output are freed here, on
                // success and on failure alike.
                componentsMarshaler.CleanUpNativeData(pSelected);
                componentsExMarshaler.CleanUpNativeData((IntPtr)pComponentsEx);
                LogUtility.WriteLog("FINISH CElsatraVSSRequestorAdaptor::GetComponentMetadata");
            }
        }

        /// <summary>
        /// Backs up the components (and the extra volumes, if any) in one snapshot set.
        /// </summary>
        public unsafe SMResult BackupComponents(List<VssWriterComponentInfo> components, List<string> volumes, uint backupOptions,
            out VssBackupInfo backupInfo, out VssMetadata metadata, out VssBackupShareMap shareMap, out string offlineBackupFailedResources)
        {
            LogUtility.WriteLog("START CElsatraVSSRequestorAdaptor::BackupComponents");
            ICustomMarshaler componentsMarshaler = VSSWriterComponentsMarshler.GetInstance(null);
            ICustomMarshaler volumesMarshaler = VSSVolumeListMarshler.GetInstance(null);
            ICustomMarshaler backupInfoMarshaler = VSSBackupInfoMarshler.GetInstance(null);
            ICustomMarshaler metadataMarshaler = VSSMetadataMarshler.GetInstance(null);
            ICustomMarshaler shareMarshaler = VSSShareInfoMarshler.GetInstance(null);
            IntPtr pSelected = IntPtr.Zero;
            IntPtr pVolumes = IntPtr.Zero;
            _VSS_BACKUP_INFO* pBackupInfo = null;
            _VSS_METADATA* pMetadata = null;
            _VSS_SMB_SHARE_MAP* pShareMap = null;
            // All output pointers start null so the finally block always has a defined value to
            // hand to each cleanup call.
            char* pwszOfflineFailed = null;
            backupInfo = null;
            metadata = null;
            shareMap = null;
            // Starts empty rather than null, so callers get an empty string when the call throws
            // before the native string is read.
            offlineBackupFailedResources = string.Empty;
            try
            {
                pSelected = componentsMarshaler.MarshalManagedToNative(components);
                // A null volume list becomes IntPtr.Zero here, unlike VSSVolumeListMarshler.Write,
                // which turns a null list into an empty native list.
                pVolumes = volumesMarshaler.MarshalManagedToNative(volumes);
                int hr = _conn.GetVSSRequestor()->BackupComponents((_VSS_WRITER_COMPONENTS*)pSelected, (_VSS_VOLUME_LIST*)pVolumes,
                    backupOptions, &pBackupInfo, &pMetadata, &pShareMap, &pwszOfflineFailed);
                backupInfo = (VssBackupInfo)backupInfoMarshaler.MarshalNativeToManaged((IntPtr)pBackupInfo);
                metadata = (VssMetadata)metadataMarshaler.MarshalNativeToManaged((IntPtr)pMetadata);
                shareMap = (VssBackupShareMap)shareMarshaler.MarshalNativeToManaged((IntPtr)pShareMap);
                // A null native string also gives an empty string, so this out value is never
                // null.
                offlineBackupFailedResources = StringMarshaler.NativeToManagedString(pwszOfflineFailed) ?? string.Empty;
                // Raised only after all four outputs are converted, so a partial failure still
                // hands back the backup info, metadata, share map and failed-resource text.
                COMError.CHECK_HRESULT(hr);
                return new SMResult();
            }
            catch (COMException ex)
            {
                return new SMResult(ex);
            }
            catch (Exception ex)
            {
                return new SMResult(ex);
            }
            finally
            {
                componentsMarshaler.CleanUpNativeData(pSelected);
                volumesMarshaler.CleanUpNativeData(pVolumes);
                backupInfoMarshaler.CleanUpNativeData((IntPtr)pBackupInfo);
                metadataMarshaler.CleanUpNativeData((IntPtr)pMetadata);
                shareMarshaler.CleanUpNativeData((IntPtr)pShareMap);
                // The failed-resource text is freed by its own call because it is a plain COM
                // string, not one of the marshaled structures.
                StringMarshaler.CleanUpNativeComString(pwszOfflineFailed);
                LogUtility.WriteLog("FINISH CElsatraVSSRequestorAdaptor::BackupComponents");
            }
        }

        /// <summary>
        /// Restores the components from the snapshot set described by the backup info and metadata.
        /// </summary>
        public unsafe SMResult RestoreComponents(List<VssWriterComponentInfo> components, List<string> volumes, VssBackupShareMap shareMap,
            string snapshotName, bool bRestoreVolumes, bool bGenerateNewSignature, VssMetadata metadata, VssBackupInfo backupInfo,
            bool bAlternateHostRestore, List<AlternatePath> alternatePaths)
        {
            LogUtility.WriteLog("START CElsatraVSSRequestorAdaptor::RestoreComponents");
            ICustomMarshaler componentsMarshaler = VSSWriterComponentsMarshler.GetInstance(null);
            ICustomMarshaler volumesMarshaler = VSSVolumeListMarshler.GetInstance(null);
            ICustomMarshaler shareMarshaler = VSSShareInfoMarshler.GetInstance(null);
            ICustomMarshaler metadataMarshaler = VSSMetadataMarshler.GetInstance(null);
            ICustomMarshaler backupInfoMarshaler = VSSBackupInfoMarshler.GetInstance(null);
            ICustomMarshaler pathsMarshaler = AlternatePathListMarshaler.GetInstance(null);
            // Every native input starts as IntPtr.Zero, so the finally block can pass all six to
            // their marshalers even when an earlier marshal step threw.
            IntPtr pSelected = IntPtr.Zero;
            IntPtr pVolumes = IntPtr.Zero;
            IntPtr pShareMap = IntPtr.Zero;
            IntPtr pMetadata = IntPtr.Zero;
            IntPtr pBackupInfo = IntPtr.Zero;
            IntPtr pPaths = IntPtr.Zero;
            try
            {
                pSelected = componentsMarshaler.MarshalManagedToNative(components);
                pVolumes = volumesMarshaler.MarshalManagedToNative(volumes);
                pShareMap = shareMarshaler.MarshalManagedToNative(shareMap);
                pMetadata = metadataMarshaler.MarshalManagedToNative(metadata);
                pBackupInfo = backupInfoMarshaler.MarshalManagedToNative(backupInfo);
                pPaths = pathsMarshaler.MarshalManagedToNative(alternatePaths);
                // The snapshot name exists as a native string only inside this block, and the
                // using releases it before the success return or any catch runs.
                using (AutoManagedNativeString snapshot = new AutoManagedNativeString(snapshotName))
                {
                    // The booleans are passed as 1 or 0 integers. Nothing comes back, so the
                    // HRESULT is checked directly and a failure throws straight to the catch
                    // blocks.
                    COMError.CHECK_HRESULT(_conn.GetVSSRequestor()->RestoreComponents((_VSS_WRITER_COMPONENTS*)pSelected,
                        (_VSS_VOLUME_LIST*)pVolumes, (_VSS_SMB_SHARE_MAP*)pShareMap, snapshot.wszString, bRestoreVolumes ? 1 : 0,
                        bGenerateNewSignature ? 1 : 0, (_VSS_METADATA*)pMetadata, (_VSS_BACKUP_INFO*)pBackupInfo,
                        bAlternateHostRestore ? 1 : 0, (_ALTERNATEPATH_LIST*)pPaths));
                }
                return new SMResult();
            }
            catch (COMException ex)
            {
                return new SMResult(ex);
            }
            catch (Exception ex)
            {
                return new SMResult(ex);
            }
            finally
            {
                // Only the native copies made above are freed; the caller's managed objects are
                // not touched.
                componentsMarshaler.CleanUpNativeData(pSelected);
                volumesMarshaler.CleanUpNativeData(pVolumes);
                shareMarshaler.CleanUpNativeData(pShareMap);
                metadataMarshaler.CleanUpNativeData(pMetadata);
                backupInfoMarshaler.CleanUpNativeData(pBackupInfo);
                pathsMarshaler.CleanUpNativeData(pPaths);
                LogUtility.WriteLog("FINISH CElsatraVSSRequestorAdaptor::RestoreComponents");
            }
        }
    }
}
