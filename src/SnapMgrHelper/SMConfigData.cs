/*
 * Stores and reads the helper's settings as named registry values and exposes each one as a static
 * property or method of SMConfigData. Most properties read and write through RegistryManager under
 * the path from SMConfigRegistryKey, which switches to the shared path while the static
 * bClusterSystem flag is set, so that flag must be set before cluster settings are touched.
 * Getters fall back to false, an empty string, zero or a SmConfigValues default when a value is
 * absent, and the getters with a try/catch also fall back when reading or converting fails.
 * Property setters log failures through LogManager instead of passing them on. The per-host
 * methods first resolve a host subkey with GetConfigRegistryKey, which asks SMWMIClusterWrapper
 * about cluster membership and creates that subkey, and then read or write the SnapInfo directory,
 * volume and storage type beneath it.
 */
using System;
using System.Collections.Generic;
using System.Management;
using GaldaLor.SnapManager;
using Microsoft.Win32;

namespace SnapMgrHelper
{
    /// <summary>
    /// Every public member is static, so callers never create an instance. The registry is the only
    /// store: each getter call reads the registry again and nothing is cached, so a value written
    /// by another process is seen on the next read.
    /// </summary>
    public class SMConfigData
    {
        /// <summary>Configuration Options</summary>
        #region Configuration Options

        private SnapInfoStorageType _GetSnapInfoStorageType;

        // The setting for notify automatically feature
        public static string KEY_NOTIFY_AUTO = "NotifyAuto";

        // The setting for the name of the email server
        public static string KEY_NOTIFY_SMTPSERVER = "NotifySmtpServer";

        // The setting for the From address for emails
        public static string KEY_NOTIFY_FROM = "NotifyFrom";

        // The default To address for emails
        public static string KEY_NOTIFY_TO = "NotifyTo";

        // The default Cc address for emails
        public static string KEY_NOTIFY_CC = "NotifyCc";

        // The default Bcc address for emails
        public static string KEY_NOTIFY_BCC = "NotifyBcc";

        // The default subject for email notifications
        public static string KEY_NOTIFY_SUBJECT = "NotifySubject";

        // Put the main notification in the body; no attachment
        public static string KEY_NOTIFY_LONG = "NotifyLong";

        // Only notify when the operation fails
        public static string KEY_NOTIFY_FAILED = "NotifyFailed";

        // Attach the report to email notifications.
        public static string KEY_NOTIFY_ATTACH = "NotifyAttach";

        // Enable/Disable AutoSupport.
        public static string KEY_NOTIFY_ASUP_KEY = "EnableAutoSupport";

        // Enable/Disable AutoSupport on failure.
        public static string KEY_NOTIFY_ASUP_ON_FAIL_KEY = "EnableAsupOnFail";

        // Enable/Disable generation of EMS logs
        public static string KEY_NOTIFY_ASUP_EMS_KEY = "EnableEMS";

        /// <summary>
        /// These value names are public static fields that are not readonly, so reassigning one
        /// changes the name used by every reader and writer in this class. REPORT_DIRECTORY is read
        /// only under SMConfigRegistryKey, SNAPINFO_DIRECTORY under both that key and the per-host
        /// subkey, and SNAPINFO_VOLUME only under the per-host subkey.
        /// </summary>
        public static string REPORT_DIRECTORY = "Report Directory";
        public static string SNAPINFO_DIRECTORY = "SnapInfo Directory";
        public static string SNAPINFO_VOLUME = "SnapInfo Volume";
        /// <summary>
        /// RecentJobDays and RefreshDuration are stored under RegistryManager.SMConsoleRegistryPath
        /// instead of SMConfigRegistryKey, so bClusterSystem has no effect on them.
        /// </summary>
        public static string KEY_CONFIG_RECENTJOBDAYS = "RecentJobDays";
        public static string KEY_CONFIG_REFRESHDURATION = "RefreshDuration";
        /// <summary>
        /// Holds the enum member name as text: SetSnapInfoSettings writes snapInfoType.ToString()
        /// and GetSnapInfoStorageType turns it back into the enum with Enum.Parse.
        /// </summary>
        public static string SNAPINFO_STORAGE_TYPE = "StorageType";
        public static string DATA_MINING_LOG_INTERVAL = "datamining_interval";
        public static string KEY_CACHE_INTERVAL = "cache_interval";
        public static string KEY_VM_GET_BACKUP_CHUNK = "vm_chunk";
        /// <summary>
        /// Retry counts and sleeps below are read by unboxing with (int), so they come back only
        /// when the read returns a boxed int; any other type falls back to the SmConfigValues
        /// default.
        /// </summary>
        public static string KEY_VSS_RETRY_COUNT = "vss_retry";
        public static string KEY_VM_RESTART_SLEEP = "vm_restart_sleep";
        public static string KEY_VSS_RETRY_SLEEP = "vss_retry_sleep";
        /// <summary>
        /// Kept as an integer, not a bool: the CheckSnapsForRestore setter writes 1 or 0 and its
        /// getter treats any positive number as true.
        /// </summary>
        public static string KEY_CHECK_SNAPS_FOR_RESTORE = "check_snaps_for_restore";
        public static string KEY_VM_STATECHANGE_RETRY = "vm_statechange_retry";
        /// <summary>
        /// Read under the per-host subkey by GetSnapInfoSnapRetentionCount, not under
        /// SMConfigRegistryKey.
        /// </summary>
        public static string KEY_SNAPINF_SNAPSHOT_COUNT = "snapinfo_snaps_count";

        // default "false". true if cluster system
        public static bool bClusterSystem = false;

        /// <summary>
        /// Read by SnapMirror_Update_Retry_Sleep through its string form and Convert.ToInt16, so it
        /// accepts both a number and numeric text.
        /// </summary>
        public static string SNAPMIRROR_UPDATE_RETRY = "sm_update_retry";

        /// <summary>
        /// Backs the read-only VMEnumRetryCount property; nothing in this class writes it.
        /// </summary>
        public static string KEY_VM_ENUM_RETRY_COUNT = "vm_enum_retry";

        /// <summary>
        /// Evaluated again on every access, so changing bClusterSystem redirects all later reads
        /// and writes at once. Values written before the change stay under the other path and are
        /// not copied across.
        /// </summary>
        public static string SMConfigRegistryKey
        {
            get
            {
                String configRegKey = RegistryManager.SMRegistryPath;
                if(bClusterSystem)
                {
                    configRegKey = RegistryManager.SMSharedRegistryPath;
                }
                return configRegKey;
            }
        }

        /// <summary>Notification Options</summary>
        #region Notification Options

        public static bool NotifyAuto
        {
            // Returns false when the value is missing. With no try/catch here, a value that
            // Convert.ToBoolean rejects (for example the text "yes") throws out of the getter. An
            // integer converts as 0 to false and any other number to true, and the text "True" or
            // "False" converts regardless of case.
            get
            {
                bool returnVal = false;
                // Passing null as the default is what lets the getter tell a missing value apart
                // from a stored one.
                object val = RegistryManager.ReadParametersValue(
                    SMConfigRegistryKey,
                    KEY_NOTIFY_AUTO,
                    null
                    );
                if (val != null)
                {
                    returnVal = Convert.ToBoolean(val);
                }
                return returnVal;
            }
            set
            {
                // A failed write is logged and swallowed, so the caller cannot tell whether the
                // value was saved.
                try
                {
                    RegistryManager.SetParametersValue(
                        SMConfigRegistryKey,
                        KEY_NOTIFY_AUTO,
                        value
                        );
                }
                catch (System.Exception e)
                {
                    LogManager.Log("Setting NotifyAuto thrown an exception reason = " + e.Message);
                }
            }
        }

        /// <summary>
        /// Same read and write pattern as NotifyAuto, backed by KEY_NOTIFY_FAILED; a missing value
        /// reads as false.
        /// </summary>
        public static bool NotificationOnlyWhenOPFails
        {
            get
            {
                bool returnVal = false;
                object val = RegistryManager.ReadParametersValue(
                    SMConfigRegistryKey,
                    KEY_NOTIFY_FAILED,
                    null
                    );
                if (val != null)
                {
                    returnVal = Convert.ToBoolean(val);
                }
                return returnVal;
            }
            set
            {
                try
                {
                    RegistryManager.SetParametersValue(
                        SMConfigRegistryKey,
                        KEY_NOTIFY_FAILED,
                        value
                        );
                }
                catch (System.Exception e)
                {
                    LogManager.Log("Setting NotificationOnlyWhenOPFails thrown an exception reason = " + e.Message);
                }
            }
        }

        /// <summary>
        /// Same pattern, backed by KEY_NOTIFY_ATTACH; a missing value reads as false.
        /// </summary>
        public static bool AttachReport
        {
            get
            {
                bool returnVal = false;
                object val = RegistryManager.ReadParametersValue(
                    SMConfigRegistryKey,
                    KEY_NOTIFY_ATTACH,
                    null
                    );
                if (val != null)
                {
                    returnVal = Convert.ToBoolean(val);
                }
                return returnVal;
            }
            set
            {
                try
                {
                    RegistryManager.SetParametersValue(
                        SMConfigRegistryKey,
                        KEY_NOTIFY_ATTACH,
                        value
                        );
                }
                catch (System.Exception e)
                {
                    LogManager.Log("Setting NotificationOnlyWhenOPFails thrown an exception reason = " + e.Message);
                }
            }
        }

        /// <summary>
        /// Same pattern, backed by KEY_NOTIFY_ASUP_ON_FAIL_KEY; a missing value reads as false.
        /// </summary>
        public static bool EnableAsupOnFail
        {
            get
            {
                bool returnVal = false;
                object val = RegistryManager.ReadParametersValue(
                    SMConfigRegistryKey,
                    KEY_NOTIFY_ASUP_ON_FAIL_KEY,
                    null
                    );
                if (val != null)
                {
                    returnVal = Convert.ToBoolean(val);
                }
                return returnVal;
            }
            set
            {
                try
                {
                    RegistryManager.SetParametersValue(
                        SMConfigRegistryKey,
                        KEY_NOTIFY_ASUP_ON_FAIL_KEY,
                        value
                        );
                }
                catch (System.Exception e)
                {
                    LogManager.Log("Setting NotificationOnlyWhenOPFails thrown an exception reason = " + e.Message);
                }
            }
        }

        /// <summary>
        /// Shares KEY_NOTIFY_ASUP_KEY with the string property AsupNotify, so both read and write
        /// the same registry value: this one as a bool and that one as text.
        /// </summary>
        public static bool EnableAutoSupport
        {
            get
            {
                bool returnVal = false;
                object val = RegistryManager.ReadParametersValue(
                    SMConfigRegistryKey,
                    KEY_NOTIFY_ASUP_KEY,
                    null
                    );
                if (val != null)
                {
                    returnVal = Convert.ToBoolean(val);
                }
                return returnVal;
            }
            set
            {
                try
                {
                    RegistryManager.SetParametersValue(
                        SMConfigRegistryKey,
                        KEY_NOTIFY_ASUP_KEY,
                        value
                        );
                }
                catch (System.Exception e)
                {
                    LogManager.Log("Setting NotificationOnlyWhenOPFails thrown an exception reason = " + e.Message);
                }
            }
        }

        /// <summary>
        /// Same pattern, backed by KEY_NOTIFY_ASUP_EMS_KEY; a missing value reads as false.
        /// </summary>
        public static bool EnableEMS
        {
            get
            {
                bool returnVal = false;
                object val = RegistryManager.ReadParametersValue(
                    SMConfigRegistryKey,
                    KEY_NOTIFY_ASUP_EMS_KEY,
                    null
                    );
                if (val != null)
                {
                    returnVal = Convert.ToBoolean(val);
                }
                return returnVal;
            }
            set
            {
                try
                {
                    RegistryManager.SetParametersValue(
                        SMConfigRegistryKey,
                        KEY_NOTIFY_ASUP_EMS_KEY,
                        value
                        );
                }
                catch (System.Exception e)
                {
                    LogManager.Log("Setting NotificationOnlyWhenOPFails thrown an exception reason = " + e.Message);
                }
            }
        }
        
        /// <summary>
        /// Returns "" when the value is missing. Convert.ToString turns a non-string value such as
        /// an integer into its decimal text, so a number stored here still reads as a string.
        /// </summary>
        public static string SmtpServer
        {
            get
            {
                string returnVal = "";
                object val = RegistryManager.ReadParametersValue(
                    SMConfigRegistryKey,
                    KEY_NOTIFY_SMTPSERVER,
                    null
                    );
                if (val != null)
                {
                    returnVal = Convert.ToString(val);
                }
                return returnVal;
            }
            set
            {
                try
                {
                    RegistryManager.SetParametersValue(
                        SMConfigRegistryKey,
                        KEY_NOTIFY_SMTPSERVER,
                        value
                        );
                }
                catch (System.Exception e)
                {
                    LogManager.Log("Setting SmtpServer thrown an exception reason = " + e.Message);
                }
            }
        }

        /// <summary>
        /// Same text pattern, backed by KEY_NOTIFY_TO; a missing value reads as "".
        /// </summary>
        public static string ToAddress
        {
            get
            {
                string returnVal = "";
                object val = RegistryManager.ReadParametersValue(
                    SMConfigRegistryKey,
                    KEY_NOTIFY_TO,
                    null
                    );
                if (val != null)
                {
                    returnVal = Convert.ToString(val);
                }
                return returnVal;
            }
            set
            {
                try
                {
                    RegistryManager.SetParametersValue(
                        SMConfigRegistryKey,
                        KEY_NOTIFY_TO,
                        value
                        );
                }
                catch (System.Exception e)
                {
                    LogManager.Log("Setting ToAddress thrown an exception reason = " + e.Message);
                }
            }
        }

        /// <summary>
        /// Same text pattern, backed by KEY_NOTIFY_FROM; a missing value reads as "".
        /// </summary>
        public static string FromAddress
        {
            get
            {
                string returnVal = "";
                object val = RegistryManager.ReadParametersValue(
                    SMConfigRegistryKey,
                    KEY_NOTIFY_FROM,
                    null
                    );
                if (val != null)
                {
                    returnVal = Convert.ToString(val);
                }
                return returnVal;
            }
            set
            {
                try
                {
                    RegistryManager.SetParametersValue(
                        SMConfigRegistryKey,
                        KEY_NOTIFY_FROM,
                        value
                        );
                }
                catch (System.Exception e)
                {
                    LogManager.Log("Setting FromAddress thrown an exception reason = " + e.Message);
                }
            }
        }

        #endregion

        /// <summary>Configuration Options</summary>
        #region Configuration Options

        public static int RecentJobDays
        {
            // Returns 0 when the value is missing. Convert.ToInt32 accepts an integer or numeric
            // text such as "7", which gives 7. Non-numeric text throws out of the getter, since
            // there is no try/catch here.
            get
            {
                int returnVal = 0;
                // The console path, unlike SMConfigRegistryKey, does not depend on bClusterSystem.
                object val = RegistryManager.ReadParametersValue(
                    RegistryManager.SMConsoleRegistryPath,
                    KEY_CONFIG_RECENTJOBDAYS,
                    null
                    );
                if (val != null)
                {
                    returnVal = Convert.ToInt32(val);
                }
                return returnVal;
            }
            set
            {
                try
                {
                    RegistryManager.SetParametersValue(
                        RegistryManager.SMConsoleRegistryPath,
                        KEY_CONFIG_RECENTJOBDAYS,
                        value
                        );
                }
                catch (System.Exception e)
                {
                    LogManager.Log("Setting RecentJobDays thrown an exception reason = " + e.Message);
                }
            }
        }

        /// <summary>
        /// Same pattern as RecentJobDays under the console path; a missing value reads as 0.
        /// </summary>
        public static int RefreshDuration
        {
            get
            {
                int returnVal = 0;
                object val = RegistryManager.ReadParametersValue(
                    RegistryManager.SMConsoleRegistryPath,
                    KEY_CONFIG_REFRESHDURATION,
                    null
                    );
                if (val != null)
                {
                    returnVal = Convert.ToInt32(val);
                }
                return returnVal;
            }
            set
            {
                try
                {
                    RegistryManager.SetParametersValue(
                        RegistryManager.SMConsoleRegistryPath,
                        KEY_CONFIG_REFRESHDURATION,
                        value
                        );
                }
                catch (System.Exception e)
                {
                    LogManager.Log("Setting RefreshDuration thrown an exception reason = " + e.Message);
                }
            }
        }

        /// <summary>
        /// Same text pattern under SMConfigRegistryKey, backed by KEY_NOTIFY_SUBJECT; a missing
        /// value reads as "".
        /// </summary>
        public static string Subject
        {
            get
            {
                string returnVal = "";
                object val = RegistryManager.ReadParametersValue(
                    SMConfigRegistryKey,
                    KEY_NOTIFY_SUBJECT,
                    null
                    );
                if (val != null)
                {
                    returnVal = Convert.ToString(val);
                }
                return returnVal;
            }
            set
            {
                try
                {
                    RegistryManager.SetParametersValue(
                        SMConfigRegistryKey,
                        KEY_NOTIFY_SUBJECT,
                        value
                        );
                }
                catch (System.Exception e)
                {
                    LogManager.Log("Setting Subject thrown an exception reason = " + e.Message);
                }
            }
        }

        /// <summary>
        /// Backed by KEY_NOTIFY_LONG; a missing value reads as false, and the read has no
        /// try/catch.
        /// </summary>
        public static bool VerborseOutput
        {
            get
            {
                bool returnVal = false;
                object val = RegistryManager.ReadParametersValue(
                    SMConfigRegistryKey,
                    KEY_NOTIFY_LONG,
                    null
                    );
                if (val != null)
                {
                    returnVal = Convert.ToBoolean(val);
                }
                return returnVal;
            }
            set
            {
                try
                {
                    RegistryManager.SetParametersValue(
                        SMConfigRegistryKey,
                        KEY_NOTIFY_LONG,
                        value
                        );
                }
                catch (System.Exception e)
                {
                    LogManager.Log("Setting VerborseOutput thrown an exception reason = " + e.Message);
                }
            }
        }

        /// <summary>
        /// Reads KEY_NOTIFY_ASUP_KEY as text, the same value EnableAutoSupport reads as a bool; a
        /// missing value reads as "".
        /// </summary>
        public static string AsupNotify
        {
            get
            {
                string returnVal = "";
                object val = RegistryManager.ReadParametersValue(
                    SMConfigRegistryKey,
                    KEY_NOTIFY_ASUP_KEY,
                    null
                    );
                if (val != null)
                {
                    returnVal = Convert.ToString(val);
                }
                return returnVal;
            }
            set
            {
                try
                {
                    RegistryManager.SetParametersValue(
                        SMConfigRegistryKey,
                        KEY_NOTIFY_ASUP_KEY,
                        value
                        );
                }
                catch (System.Exception e)
                {
                    LogManager.Log("Setting AsupNotify thrown an exception reason = " + e.Message);
                }
            }
        }

        /// <summary>
        /// Global report directory under SMConfigRegistryKey; there is no per-host variant of this
        /// setting in this class.
        /// </summary>
        public static string ReportDirectoryPath
        {
            get
            {
                string returnVal = "";
                object val = RegistryManager.ReadParametersValue(
                    SMConfigRegistryKey,
                    REPORT_DIRECTORY,
                    null
                    );
                if (val != null)
                {
                    returnVal = Convert.ToString(val);
                }
                return returnVal;
            }
            set
            {
                try
                {
                    RegistryManager.SetParametersValue(
                        SMConfigRegistryKey,
                        REPORT_DIRECTORY,
                        value
                        );
                }
                catch (System.Exception e)
                {
                    LogManager.Log("Setting ReportDirectoryPath thrown an exception reason = " + e.Message);
                }
            }
        }

        /// <summary>
        /// Reads the global SNAPINFO_DIRECTORY under SMConfigRegistryKey, which is a different
        /// registry key from the per-host value that GetSnapInfoDirectoryPath and
        /// SetSnapInfoSettings use.
        /// </summary>
        public static string SnapInfoDirectoryPath
        {
            get
            {
                string returnVal = "";
                object val = RegistryManager.ReadParametersValue(
                    SMConfigRegistryKey,
                    SNAPINFO_DIRECTORY,
                    null
                    );
                if (val != null)
                {
                    returnVal = Convert.ToString(val);
                }
                return returnVal;
            }
            set
            {
                try
                {
                    RegistryManager.SetParametersValue(
                        SMConfigRegistryKey,
                        SNAPINFO_DIRECTORY,
                        value
                        );
                }
                catch (System.Exception e)
                {
                    LogManager.Log("Setting SnapInfoDirectoryPath thrown an exception reason = " + e.Message);
                }
            }
        }

        #endregion

       
        /// <summary>
        /// Builds the per-host key as base + "\" + host, ignoring bClusterSystem. The base is the
        /// shared path only when the host name equals the cluster name, ignoring case. For example,
        /// host "NODE1" in cluster "CLUS" gets the local path + "\NODE1", while host "clus" gets
        /// the shared path + "\clus". The subkey is created under HKEY_LOCAL_MACHINE as a side
        /// effect, and any failure, including in the cluster query, yields an empty string.
        /// </summary>
        public static string GetConfigRegistryKey(string strHost)
        {
            try
            {
                String configRegKey = RegistryManager.SMRegistryPath;

                // The wrapper is built for strHost, so the cluster test describes the named host,
                // not the machine running this code.
                SMWMIClusterWrapper cluster = new SMWMIClusterWrapper(strHost);
                string clusterName = string.Empty;
                System.Collections.Generic.List<string> Nodes = null;

                // Use the shared registry path when the host is the cluster itself.
                if (cluster.IsClusterSystem(out clusterName, out Nodes))
                {
                    // ToLower on both sides makes the match case-insensitive; the comparison uses
                    // the current culture's lower-casing rules.
                    if (clusterName.ToLower() == strHost.ToLower())
                    {
                        configRegKey = RegistryManager.SMSharedRegistryPath;
                    }
                }

                // Form the Host entry
                configRegKey += "\\" + strHost;

                // Create host subkey if it does not exist already
                RegistryManager.CreateRegistryKey(Registry.LocalMachine, configRegKey);

                // Returns the path that CreateRegistryKey was given, so callers can pass it
                // straight to RegistryManager as a parent key.
                return configRegKey;
            }
            catch (System.Exception)
            {
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
            finally
            { }
        }

        /// <summary>
        /// Must resolve the path exactly as GetConfigRegistryKey does, so that it deletes the
        /// subkey that method created; a change to either rule must be made in both.
        /// DeleteSubKeyTree removes the host key with all its values and child keys. It throws when
        /// the key does not exist, which the catch turns into an empty string, so an empty result
        /// means nothing was removed or the lookup failed.
        /// </summary>
        public static string RemoveHostRegistryKey(string strHost)
        {
            try
            {
                String configRegKey = RegistryManager.SMRegistryPath;

                SMWMIClusterWrapper cluster = new SMWMIClusterWrapper(strHost);
                string clusterName = string.Empty;
                System.Collections.Generic.List<string> Nodes = null;

                // Use the shared registry path when the host is the cluster itself.
                if (cluster.IsClusterSystem(out clusterName, out Nodes))
                {
                    if (clusterName.ToLower() == strHost.ToLower())
                    {
                        configRegKey = RegistryManager.SMSharedRegistryPath;
                    }
                }

                // Form the Host entry
                configRegKey += "\\" + strHost;

                // Remove the subkey
                Registry.LocalMachine.DeleteSubKeyTree(configRegKey);

                return configRegKey;
            }
            catch (System.Exception)
            {
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
            finally
            { }
        }

        /// <summary>
        /// The empty-host check only reports through ProcessSmError; if that call returns,
        /// execution goes on with the empty name. An exception raised here or by the read is
        /// reported again in the catch, which returns an empty string.
        /// </summary>
        public static string GetSnapInfoDirectoryPath(string strHost)
        {
            try
            {
                if (string.IsNullOrEmpty(strHost))
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input specified for ConfigData::GetSnapInfoDirectoryPath");
                }

                string snapinfoDirectory = string.Empty;
                // Resolving the key creates the host subkey if it is absent, so even a read leaves
                // an empty subkey behind for a new host.
                string configRegKey = GetConfigRegistryKey(strHost);
                object val = RegistryManager.ReadParametersValue(configRegKey, SNAPINFO_DIRECTORY, null);

                if (val != null)
                {
                    snapinfoDirectory = Convert.ToString(val);
                }
                return snapinfoDirectory;
            }
            catch (System.Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving SnapInfo directory.", e);
                return string.Empty;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving SnapInfo directory.");
                return null;
            }
            finally
            { }
        }

        /// <summary>
        /// The stored value is either a bare volume GUID or, for a CIFS share, the share path as
        /// given to SetSnapInfoSettings. A bare GUID is wrapped back into a volume name, for
        /// example "abc" becomes \\?\Volume{abc}\, while a value that UNCHelper.PathIsUNC accepts
        /// is returned as stored.
        /// </summary>
        public static string GetSnapInfoVolumeGuid(string strHost)
        {
            try
            {
                if (string.IsNullOrEmpty(strHost))
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input specified for ConfigData::GetSnapInfoVolumeGuid");
                }

                string snapinfoVolGuid = string.Empty;
                string configRegKey = GetConfigRegistryKey(strHost);
                object val = RegistryManager.ReadParametersValue(configRegKey, SNAPINFO_VOLUME, null);

                if (val != null)
                {
                    snapinfoVolGuid = Convert.ToString(val);
                }

                // An empty value skips the wrapping, so a missing volume reads as "" rather than
                // as \\?\Volume{}\.
                if (!string.IsNullOrEmpty(snapinfoVolGuid) && !UNCHelper.PathIsUNC(snapinfoVolGuid))
                {
                    // Uses the same format as GetUniqueVolumeNameFromVolumeGuid; the doubled
                    // braces are string.Format escapes for literal braces around the GUID.
                    snapinfoVolGuid = string.Format("\\\\?\\Volume{{{0}}}\\", snapinfoVolGuid);
                }

                return snapinfoVolGuid;
            }
            catch (System.Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving SnapInfo volume GUID.", e);
                return string.Empty;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving SnapInfo volume GUID.");
                return null;
            }
            finally
            { }
        }

        /// <summary>
        /// Starts from Legacy and keeps it when the value is missing or any step fails. That
        /// includes a stored name that is not an enum member, since Enum.Parse then throws
        /// ArgumentException, which the catch reports. The result is returned after the try, so
        /// every path ends with a value.
        /// </summary>
        public static SnapInfoStorageType GetSnapInfoStorageType(string strHost)
        {
            SnapInfoStorageType snapInfoStorageType = SnapInfoStorageType.Legacy;

            try
            {
                if (string.IsNullOrEmpty(strHost))
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input specified for ConfigData::GetSnapInfoStorageType");
                }

                string configRegKey = GetConfigRegistryKey(strHost);
                object val = RegistryManager.ReadParametersValue(configRegKey, SNAPINFO_STORAGE_TYPE, null);

                if (val != null)
                {
                    // Enum.Parse is case-sensitive here and also accepts numeric text, so "2"
                    // parses to the underlying value 2 even if no member has it. Names written by
                    // SetSnapInfoSettings through ToString always parse back.
                    snapInfoStorageType =
                        (SnapInfoStorageType) Enum.Parse(
                                                    typeof(SnapInfoStorageType),
                                                    Convert.ToString(val)
                                                    );
                }
            }
            catch (System.Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving SnapInfo storage type.", e);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving SnapInfo storage type.");
            }
            finally
            { }

            return snapInfoStorageType;
        }

        /// <summary>
        /// Falls back to SmConfigValues.snapinfo_snapshot_count when the value is missing or on any
        /// error. The finally block writes the exit log on every path, including the early returns
        /// from the catch blocks.
        /// </summary>
        public static int GetSnapInfoSnapRetentionCount(string strHost)
        {
            LogManager.Log("SMConfigData::GetSnapInfoSnapRetentionCount::get-Enter");
            try
            {
                if (string.IsNullOrEmpty(strHost))
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input specified for ConfigData::GetSnapInfoSnapRetentionCount");
                }

                int snapRetentionCount = SmConfigValues.snapinfo_snapshot_count;
                string configRegKey = GetConfigRegistryKey(strHost);
                object val = RegistryManager.ReadParametersValue(configRegKey, SMConfigData.KEY_SNAPINF_SNAPSHOT_COUNT, null);

                if (val != null)
                {
                    // Unboxing with (int) succeeds only when the read returns a boxed int. Text
                    // such as "5" throws InvalidCastException, and the catch returns the default
                    // instead.
                    snapRetentionCount = (int)val;
                }
                return snapRetentionCount;
            }
            catch (System.Exception)
            {
                return SmConfigValues.snapinfo_snapshot_count;
            }
            catch
            {
                return SmConfigValues.snapinfo_snapshot_count;
            }
            finally
            {
                LogManager.Log("SMConfigData::GetSnapInfoSnapRetentionCount::get-Exit");
            }
        }

        /// <summary>
        /// Returns the text between the first '{' and the first '}'. For \\?\Volume{abc}\ the
        /// braces sit at indexes 10 and 14, so Substring(11, 3) gives "abc". Missing braces or
        /// empty input give "". If '}' comes before '{', the length is negative and Substring
        /// throws ArgumentOutOfRangeException, which this method does not catch.
        /// </summary>
        public static string GetVolumeGuidFromUniqueVolumeName(string strUniqueVolumeName)
        {
            if (string.IsNullOrEmpty(strUniqueVolumeName)) return string.Empty;

            int indexOpenBrace = strUniqueVolumeName.IndexOf('{');
            int indexClosedBrace = strUniqueVolumeName.IndexOf('}');

            if (indexOpenBrace == -1 || indexClosedBrace == -1) return string.Empty;

            return strUniqueVolumeName.Substring(indexOpenBrace + 1, indexClosedBrace - indexOpenBrace - 1);
        }

        /// <summary>
        /// Inverse of GetVolumeGuidFromUniqueVolumeName: "abc" becomes \\?\Volume{abc}\, and empty
        /// input returns "" rather than a name with empty braces.
        /// </summary>
        public static string GetUniqueVolumeNameFromVolumeGuid(string strVolumeGuid)
        {
            if (string.IsNullOrEmpty(strVolumeGuid)) return string.Empty;

            return string.Format("\\\\?\\Volume{{{0}}}\\", strVolumeGuid);
        }

        /// <summary>
        /// Stores only the GUID part of the unique volume name under the host subkey and leaves the
        /// directory and storage type as they are. A name without braces stores an empty string.
        /// Errors, including an empty host or name when ProcessSmError returns, are reported again
        /// from the catch and not passed on.
        /// </summary>
        public static void UpdateSnapInfoVolumeGuid(string strHost, string strUniqueVolumeName)
        {
            try
            {
                if (string.IsNullOrEmpty(strHost) || string.IsNullOrEmpty(strUniqueVolumeName))
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input specified for ConfigData::UpdateSnapInfoVolumeGuid");
                }

                string configRegKey = GetConfigRegistryKey(strHost);
                string volgGuid = GetVolumeGuidFromUniqueVolumeName(strUniqueVolumeName);

                RegistryManager.SetParametersValue(configRegKey, SNAPINFO_VOLUME, volgGuid);
                LogManager.Log(string.Format("SnapInfo volume GUID is set in registry as {0}.", volgGuid));
            }
            catch (System.Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while setting SnapInfo directory.", e);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while setting SnapInfo directory.");
            }
            finally
            { }
        }


        /// <summary>
        /// Writes the directory, then the volume or share if one is given, then the storage type. A
        /// failure part way leaves the earlier values written and the later ones unchanged, because
        /// nothing is rolled back. An empty strUniqueVolumeName leaves any previously stored volume
        /// value in place.
        /// </summary>
        public static void SetSnapInfoSettings(string strHost, string strSnapInfo, string strUniqueVolumeName, SnapInfoStorageType snapInfoType)
        {
            try
            {
                if (string.IsNullOrEmpty(strHost) || string.IsNullOrEmpty(strSnapInfo))
                {
                    SmExceptionHandler.ProcessSmError("Error: Invalid input specified for ConfigData::SetSnapInfoSettings");
                }

                string configRegKey = GetConfigRegistryKey(strHost);
                
                RegistryManager.SetParametersValue(configRegKey, SNAPINFO_DIRECTORY, strSnapInfo);

                if(!string.IsNullOrEmpty(strUniqueVolumeName))
                {
                    string snapinfostring;

                    //for CIFS the share is stored as given; otherwise only the volume GUID is stored.
                    if(snapInfoType.Equals(SnapInfoStorageType.CIFSShare))
                    {
                        // The share is stored as given, so GetSnapInfoVolumeGuid later finds a UNC
                        // path and returns it without wrapping it as a volume name.
                        snapinfostring = strUniqueVolumeName;
                    }
                    else
                    {
                        // For every other storage type only the GUID is kept, for example
                        // \\?\Volume{abc}\ is stored as "abc", which GetSnapInfoVolumeGuid
                        // rebuilds into the full name.
                        snapinfostring = GetVolumeGuidFromUniqueVolumeName(strUniqueVolumeName);
                    }

                    RegistryManager.SetParametersValue(configRegKey, SNAPINFO_VOLUME, snapinfostring);
                    LogManager.Log(string.Format("SnapInfo volume GUID / share is set in registry as {0}.", snapinfostring));
                }

                // Written last and as the member name, for example "CIFSShare", which
                // GetSnapInfoStorageType parses back with Enum.Parse.
                RegistryManager.SetParametersValue(configRegKey, SNAPINFO_STORAGE_TYPE, snapInfoType.ToString());
            }
            catch (System.Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while setting SnapInfo directory.", e);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while setting SnapInfo directory.");
            }
            finally
            { }
        }

 
        /// <summary>
        /// Returns SmConfigValues.vss_retry when the value is missing or is not a boxed int. Enter
        /// and exit are logged on every path, because the exit log sits in finally.
        /// </summary>
        public static int VssRetryCount
        {
            get
            {
                try
                {
                    LogManager.Log("SMConfigData::VssRetryCount::get-Enter");

                    int returnVal = SmConfigValues.vss_retry;
                    object val = RegistryManager.ReadParametersValue(
                        SMConfigRegistryKey,
                        SMConfigData.KEY_VSS_RETRY_COUNT,
                        null
                        );
                    if (val != null)
                    {
                        returnVal = (int)val;
                    }
                    return returnVal;
                }
                catch (System.Exception)
                {
                    return SmConfigValues.vss_retry;
                }
                catch
                {
                    return SmConfigValues.vss_retry;
                }
                finally
                {
                    LogManager.Log("SMConfigData::VssRetryCount::get-Exit");
                }
            }
            // Writes the boxed int as given, with no range check; a failure is logged with its
            // exception and not passed on.
            set
            {
                try
                {
                    LogManager.Log("SMConfigData::VssRetryCount::set-Enter");

                    RegistryManager.SetParametersValue(
                        SMConfigRegistryKey,
                        SMConfigData.KEY_VSS_RETRY_COUNT,
                        value);
                }
                catch (System.Exception e)
                {
                    LogManager.LogEx("An error occured while setting 'VssRetryCount'", e);
                }
                catch
                {
                    LogManager.Log("An unknown error occured while setting 'VssRetryCount'");
                }
                finally
                {
                    LogManager.Log("SMConfigData::VssRetryCount::set-Exit");
                }
            }
        }

        /// <summary>
        /// Read-only. returnVal is declared before the try so that the finally block can log the
        /// value that is returned. On a failed cast it still holds the default, which is also what
        /// the catch returns.
        /// </summary>
        public static int VMEnumRetryCount
        {
            get
            {
                int returnVal = SmConfigValues.vm_enum_retry;

                try
                {
                    LogManager.Log("SMConfigData::VMEnumRetryCount::get-Enter");

                    object val = RegistryManager.ReadParametersValue(
                        SMConfigRegistryKey,
                        SMConfigData.KEY_VM_ENUM_RETRY_COUNT,
                        null
                        );
                    if (val != null)
                    {
                        returnVal = (int)val;
                    }
                    return returnVal;
                }
                catch (System.Exception)
                {
                    return SmConfigValues.vm_enum_retry;
                }
                catch
                {
                    return SmConfigValues.vm_enum_retry;
                }
                finally
                {
                    LogManager.Log(string.Format("SMConfigData::VMEnumRetryCount::get-Exit returned value = {0}", returnVal));
                }
            }
        }

        /// <summary>
        /// Same pattern as VssRetryCount, backed by KEY_VSS_RETRY_SLEEP with
        /// SmConfigValues.vss_retry_sleep as the fallback.
        /// </summary>
        public static int VssRetrySleep
        {
            get
            {
                try
                {
                    LogManager.Log("SMConfigData::VssRetrySleep::get-Enter");

                    int returnVal = SmConfigValues.vss_retry_sleep;
                    object val = RegistryManager.ReadParametersValue(
                        SMConfigRegistryKey,
                        SMConfigData.KEY_VSS_RETRY_SLEEP,
                        null
                        );
                    if (val != null)
                    {
                        returnVal = (int)val;
                    }
                    return returnVal;
                }
                catch (System.Exception)
                {
                    return SmConfigValues.vss_retry_sleep;
                }
                catch
                {
                    return SmConfigValues.vss_retry_sleep;
                }
                finally
                {
                    LogManager.Log("SMConfigData::VssRetrySleep::get-Exit");
                }
            }
            set
            {
                try
                {
                    LogManager.Log("SMConfigData::VssRetrySleep::set-Enter");

                    RegistryManager.SetParametersValue(
                        SMConfigRegistryKey,
                        SMConfigData.KEY_VSS_RETRY_SLEEP,
                        value);
                }
                catch (System.Exception e)
                {
                    LogManager.LogEx("An error occured while setting 'VssSleepCount'", e);
                }
                catch
                {
                    LogManager.Log("An unknown error occured while setting 'VssSleepCount'");
                }
                finally
                {
                    LogManager.Log("SMConfigData::VssRetrySleep::set-Exit");
                }
            }
        }

        /// <summary>
        /// Stored as an integer: any positive value reads as true, and zero or a negative value
        /// reads as false, so 5 gives true and -1 gives false. A missing value or a non-int value
        /// falls back to SmConfigValues.check_snaps_for_restore.
        /// </summary>
        public static bool CheckSnapsForRestore
        {
            get
            {
                try
                {
                    LogManager.Log("SMConfigData::CheckSnapsForRestore::get-Enter");

                    bool returnVal = SmConfigValues.check_snaps_for_restore;
                    object val = RegistryManager.ReadParametersValue(
                        SMConfigRegistryKey,
                        SMConfigData.KEY_CHECK_SNAPS_FOR_RESTORE,
                        null
                        );
                    if (val != null)
                    {
                        int ion = (int)val;
                        if (ion > 0)
                            returnVal = true;
                        else
                            returnVal = false;
                    }
                    return returnVal;
                }
                catch (System.Exception)
                {
                    return SmConfigValues.check_snaps_for_restore;
                }
                catch
                {
                    return SmConfigValues.check_snaps_for_restore;
                }
                finally
                {
                    LogManager.Log("SMConfigData::CheckSnapsForRestore::get-Exit");
                }
            }
            // Converts the bool to 1 or 0 before writing, matching the getter's
            // positive-means-true rule.
            set
            {
                try
                {
                    LogManager.Log("SMConfigData::CheckSnapsForRestore::set-Enter");

                    int ion = 0;
                    if (value)
                        ion = 1;

                    RegistryManager.SetParametersValue(
                        SMConfigRegistryKey,
                        SMConfigData.KEY_CHECK_SNAPS_FOR_RESTORE,
                        ion);
                }
                catch (System.Exception e)
                {
                    LogManager.LogEx("An error occured while setting 'CheckSnapsForRestore'", e);
                }
                catch
                {
                    LogManager.Log("An unknown error occured while setting 'CheckSnapsForRestore'");
                }
                finally
                {
                    LogManager.Log("SMConfigData::CheckSnapsForRestore::set-Exit");
                }
            }
        }

        /// <summary>
        /// Reads from RegistryConstants.REG_KEY_PARAMETERS, not SMConfigRegistryKey, so
        /// bClusterSystem does not redirect it. It is read-only, and a failure is logged with its
        /// message before the SmConfigValues default is returned.
        /// </summary>
        public static int VMStateChangeRetryCount
        {
            get
            {
                try
                {
                    LogManager.Log("SMConfigData::VMStateChangeRetryCount::get-Enter");

                    int returnVal = SmConfigValues.vm_statechange_retry_count;
                    object val = RegistryManager.ReadParametersValue(
                        GaldaLor.SnapManager.RegistryConstants.REG_KEY_PARAMETERS,
                        SMConfigData.KEY_VM_STATECHANGE_RETRY,
                        null
                        );
                    if (val != null)
                    {
                        returnVal = (int)val;
                    }
                    return returnVal;
                }
                catch (System.Exception ex)
                {
                    LogManager.Log("SMConfigData::VMStateChangeRetryCount Exception " + ex.Message);
                    return SmConfigValues.vm_statechange_retry_count;
                }
                catch
                {
                    LogManager.Log("SMConfigData::VMStateChangeRetryCount Exception.");
                    return SmConfigValues.vm_statechange_retry_count;
                }
                finally
                {
                    LogManager.Log("SMConfigData::VMStateChangeRetryCount::get-Exit");
                }
            }
        }

        /// <summary>
        /// Same key choice and fallback pattern as VMStateChangeRetryCount, backed by
        /// KEY_VM_RESTART_SLEEP with SmConfigValues.vm_restart_sleep as the default.
        /// </summary>
        public static int VMRestartDelay
        {
            get
            {
                try
                {
                    LogManager.Log("SMConfigData::VMRestartDelay::get-Enter");

                    int returnVal = SmConfigValues.vm_restart_sleep;
                    object val = RegistryManager.ReadParametersValue(
                        GaldaLor.SnapManager.RegistryConstants.REG_KEY_PARAMETERS,
                        SMConfigData.KEY_VM_RESTART_SLEEP,
                        null
                        );
                    if (val != null)
                    {
                        returnVal = (int)val;
                    }
                    return returnVal;
                }
                catch (System.Exception ex)
                {
                    LogManager.Log("SMConfigData::VMRestartDelay Exception " + ex.Message);
                    return SmConfigValues.vm_restart_sleep;
                }
                catch
                {
                    LogManager.Log("SMConfigData::VMRestartDelay Exception.");
                    return SmConfigValues.vm_restart_sleep;
                }
                finally
                {
                    LogManager.Log("SMConfigData::VMRestartDelay::get-Exit");
                }
            }
        }

        /// <summary>
        /// Backed by SNAPMIRROR_UPDATE_RETRY. The value goes through ToString and Convert.ToInt16,
        /// so an integer 30 and the text "30" both give 30. Values outside -32768 to 32767, such as
        /// 40000, throw OverflowException, and non-numeric text throws FormatException; both are
        /// caught and return SmConfigValues.sm_update_retry.
        /// </summary>
        public static int SnapMirror_Update_Retry_Sleep
        {
            get
            {
                try
                {
                    LogManager.Log("SMConfigData::SnapMirror_Update_Retry_Interval::get-Enter");

                    int returnVal = SmConfigValues.sm_update_retry;
                    object val = RegistryManager.ReadParametersValue(
                        SMConfigRegistryKey,
                        SMConfigData.SNAPMIRROR_UPDATE_RETRY,
                        null
                        );
                    if (val != null)
                    {
                        returnVal = Convert.ToInt16(val.ToString());
                    }
                    return returnVal;
                }
                catch (System.Exception)
                {
                    return SmConfigValues.sm_update_retry;
                }
                catch
                {
                    return SmConfigValues.sm_update_retry;
                }
                finally
                {
                    LogManager.Log("SMConfigData::SnapMirror_Update_Retry_Interval::get-Exit");
                }
            }
            // Writes the int as given. A value above 32767 is saved but later reads back as the
            // default, because the getter cannot convert it to Int16.
            set
            {
                try
                {
                    LogManager.Log("SMConfigData::SnapMirror_Update_Retry_Interval::set-Enter");

                    RegistryManager.SetParametersValue(
                        SMConfigRegistryKey,
                        SMConfigData.SNAPMIRROR_UPDATE_RETRY,
                        value);
                }
                catch (System.Exception e)
                {
                    LogManager.LogEx("An error occured while setting 'SnapMirror_Update_Retry_Interval'", e);
                }
                catch
                {
                    LogManager.Log("An unknown error occured while setting 'SnapMirror_Update_Retry_Interval'");
                }
                finally
                {
                    LogManager.Log("SMConfigData::SnapMirror_Update_Retry_Interval::set-Exit");
                }
            }
        }
        #endregion
    }
}
