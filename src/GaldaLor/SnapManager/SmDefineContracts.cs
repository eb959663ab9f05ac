/*
 * Gathers shared string keys and small helpers used across operation requests. The retention
 * helpers store and read the "delete_backups" flag in SmOperationData or SmMetadata, writing
 * lower-case "true" or "false" and treating anything but "true" (ignoring case) as off. The
 * request helper keeps an internal-request flag in a request's context as the text "True" or
 * "False" and reads it back with Convert.ToBoolean. The remaining classes hold labels, keys,
 * command templates and XML-serializable dashboard link types.
 */
using System;
using System.Linq.Expressions;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Display labels for retention settings plus the metadata key the helpers below use for the
    /// retention flag.
    /// </summary>
    public static class SmRetentionConstants
    {
        public static string _olderthan = "Older than (days)";
        public static string _inexcess = "In excess of ";
        public static string _delete_backups = "delete_backups";//This is used as a key in the metadata collection
    }

    public static class SmWebServiceRequestHelper
    {
        /// <summary>
        /// Gives false unless request, context and the _internal_req entry all exist; then
        /// Convert.ToBoolean parses the stored text, accepting "true" or "false" in any case, and
        /// any other text throws FormatException to the caller. The result is logged before it is
        /// returned.
        /// </summary>
        public static bool IsInternalRequest(SmRequest request)
        {
            bool bInternalRequest = false;
            if ((null != request) && (null != request.Context) && (null != request.Context[SmKeys._internal_req]))
            {
                bInternalRequest = Convert.ToBoolean(request.Context[SmKeys._internal_req].Value);
            }

            LogUtility.WriteLog(string.Format("SmWebServiceRequestHelper::IsInternalRequest returned the value = {0}", bInternalRequest));
            return bInternalRequest;
        }

        public static void SetInternalRequest(SmRequest request, bool param)
        {
            if ((null != request) && (null != request.Context))
            {
                // Writes the text that IsInternalRequest parses back; with a null request or
                // context nothing is written.
                request.Context[SmKeys._internal_req] = new SmKeyValue(SmKeys._internal_req, param ? "True" : "False", Types._bool);
            }
        }
    }

    public static class SmRetentionHelper
    {
        /// <summary>
        /// True only when the delete_backups entry exists and its value is "true" ignoring case;
        /// null data, a missing or empty entry, any other value, or any exception all give false.
        /// </summary>
        public static bool IsRetentionEnabled(SmOperationData data)
        {
            try
            {
                if (null == data)
                {
                    return false;
                }

                SmKeyValue val = data[SmRetentionConstants._delete_backups];
                if ((val == null) || (string.IsNullOrEmpty(val.Value)))
                {
                    return false;
                }
                else if (val.Value.ToLower() == "true".ToLower())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception)
            {
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Same test as the SmOperationData overload, applied through the SmMetadata indexer.
        /// </summary>
        public static bool IsRetentionEnabled(SmMetadata data)
        {
            try
            {
                if (null == data)
                {
                    return false;
                }

                SmKeyValue val = data[SmRetentionConstants._delete_backups];
                if ((val == null) || (string.IsNullOrEmpty(val.Value)))
                {
                    return false;
                }
                else if (val.Value.ToLower() == "true".ToLower())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception)
            {
                return false;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Stores the flag as lower-case "true" or "false", a form IsRetentionEnabled accepts.
        /// </summary>
        public static void SetRetention(SmOperationData data, bool bRetention)
        {
            try
            {
                if (null == data)
                {
                    data = new SmOperationData();
                }

                string val = "false".ToLower();
                if (bRetention == true)
                {
                    val = "true".ToLower();
                }

                // On SmOperationData the indexer updates an existing entry whose key matches
                // ignoring case or appends a new one; any exception is swallowed, so a failed
                // write goes unreported.
                data[SmRetentionConstants._delete_backups] = new SmKeyValue(SmRetentionConstants._delete_backups, val, Types._str);
            }
            catch (System.Exception)
            {
            }
            catch
            {
            }
        }
        public static void SetRetention(SmMetadata data, bool bRetention)
        {
            try
            {
                if (null == data)
                {
                    data = new SmMetadata();
                }

                string val = "false".ToLower();
                if (bRetention == true)
                {
                    val = "true".ToLower();
                }

                data[SmRetentionConstants._delete_backups] = new SmKeyValue(SmRetentionConstants._delete_backups, val, Types._str);
            }
            catch (System.Exception)
            {
            }
            catch
            {
            }
        }
    }
    /// <summary>
    /// These are const, so their values are compiled into callers, unlike the static string fields
    /// of the other holders here.
    /// </summary>
    public class SMHVPSSnapinConstant
    {
        public const string Host = "SMHVHost";
        public const string HostConfigure = "SMHVConfigureHost";
        public const string DataSet = "SMHVDataSet";
        public const string Policy = "SMHVPolicy";
        public const string RunOnceTrigger = "RunOnceTrigger";
        public const string DailyTrigger = "DailyTrigger";
        public const string WeeklyTrigger = "WeeklyTrigger";
        public const string MonthlyTrigger = "MonthlyTrigger";
        public const string UnlimitedTrigger = "UnlimitedTrigger";
    }

    /// <summary>
    /// Label values naming backup schedules.
    /// </summary>
    public static class SmBackupIdentificationTags
    {
        public static string _standard = "Standard";
        public static string _hourly = "Hourly";
        public static string _daily = "Daily";
        public static string _weekly = "Weekly";
        public static string _monthly = "Monthly";
        public static string _unlimited = "Unlimited";
    }

    /// <summary>
    /// Option names used as labels or keys for backup settings.
    /// </summary>
    public static class SmBackupOptionsTags
    {
        public static string _replication = "Replication Option";                   //On Success; On Failure
        public static string _runPostCmd = "Run Command After";                     //On Success; On Failure
        public static string _runPreCmd = "Run Command Before";                     //On Success; On Failure

        //add the Backup Identification Tags and PostScript and PreScript information to backup object
        public static string _backupIdentificationTag = "Backup Identification Tags";
        public static string _postScriptHost = "Post Script Host";
        public static string _preScriptHost = "Pre Script Host";
        public static string _allHost = "All Hosts";


        //post and pre script arguments for client
        public static string _pre_args = "pre script arguments";
        public static string _post_args = "post script arguments";

        //added for PS backup options
        public static string _allow_savedstate_backup = "Allow saved state backup";
        public static string _distributed_backup = "Supports distributed backup";
        public static string _policy_id = "policy_id";
        public static string _policy_name = "policy_name";

        public static string _include_snapvault_on_secondary = "Include snapvault on secondary";
        public static string _replication_snapvault = "Snapvault replication option";
        public static string _replication_snapvault_label = "Snapvault replication label";


    }
    /// <summary>
    /// Format templates for launching commands; the {0} placeholders are filled with folder paths.
    /// </summary>
    public static class PowerShellConstants
    {
        /// <summary>
        /// {0} takes the folder that holds smjoblauncher.exe.
        /// </summary>
        public static string POWERSHELL = "{0}\\smjoblauncher.exe";
        /// <summary>
        /// {0} is placed directly before "smeshell.psc1" with no separator, so the value passed
        /// must already end with a path separator.
        /// </summary>
        public static string PS_PREFIX = " -PSConsoleFile \"{0}smeshell.psc1\" -Command ";
        /// <summary>
        /// Names the console file with no folder, for use when no folder is known.
        /// </summary>
        public static string FALLBACK_PS_PREFIX = " -PSConsoleFile smeshell.psc1 -Command ";

    }

    /// <summary>
    /// XML-serializable container whose links are written as repeated "hyperlink" elements directly
    /// under the root, with no wrapper element around the list.
    /// </summary>
    [Serializable]
    public class DashBoardHyperLinkInfo
    {
        [System.Xml.Serialization.XmlElement("hyperlink")]
        public System.Collections.Generic.List<DashBoardHyperLink> DashBoardHyperLinks
        {
            get
            {
                return m_DashBoardHyperLinks;
            }
            set
            {
                m_DashBoardHyperLinks = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        protected System.Collections.Generic.List<DashBoardHyperLink> m_DashBoardHyperLinks = new System.Collections.Generic.List<DashBoardHyperLink>();

    }

    /// <summary>
    /// One dashboard link, serialized as "name" and "link" elements; both default to empty strings.
    /// </summary>
    [Serializable]
    public class DashBoardHyperLink
    {
        [System.Xml.Serialization.XmlElement("name")]
        public string Name
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
            }
        }
        [System.Xml.Serialization.XmlElement("link")]
        public string HyperLink
        {
            get
            {
                return m_strHyperLink;
            }
            set
            {
                m_strHyperLink = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        protected string m_strName = string.Empty;
        [System.Xml.Serialization.XmlIgnore]
        protected string m_strHyperLink = string.Empty;
    }
}
