/*
 * Parses a report file name completely inside the constructor and stores the pieces in public
 * fields. It takes the protection-group prefix before the last known separator and gets id, time
 * and status from SMReportUtility.SplitReportPath. It then builds a DateTime from the time and
 * picks either a VM name (restore) or dataset and policy names. Finally it chooses a type label
 * from the restore, on-demand and crash-consistent flags. The static comparers build these objects
 * to order SmPgReportInfo entries by parsed time or compare their raw names.
 */
using System;
using System.Linq;
using GaldaLor.SnapManager;

namespace GaldaLor.SnapManager
{
    public class SplitReportPathObject
    {
        public string Reportname;
        public string strId = string.Empty;
        public string strTime = string.Empty;
        /// <summary>
        /// Keeps the construction time when the timestamp cannot be parsed, so reports whose time
        /// cannot be read sort as "now".
        /// </summary>
        public DateTime dtTime = DateTime.Now;
        public string strStatus = string.Empty;


        public bool bRestore;
        public bool bOndemand;
        public bool bCrashConsistentBackup;

        public string strType = "";
        public string strTypeShortForm = "";
        public string strDataset = "";
        public string strPolicy = "";
        public string strVM = "";
        public ReportEnum eType;

        /// <summary>
        /// The full name up to its last underscore, which drops the status part.
        /// </summary>
        public string reportNameWithoutResult;

        public string reportNamewithoutUserData;
        public string strPGname = "";

        public SplitReportPathObject(string reportname)
        {
            Reportname = reportname;
            bCrashConsistentBackup = false;
            // The separators are checked in the same precedence as in SplitReportPath, so both see
            // the same remainder; only the crash branch sets bCrashConsistentBackup.
            if (Reportname.Contains(CommonDef._app_consistent_backup_seperator))
            {
                reportNamewithoutUserData = Reportname.Substring(Reportname.LastIndexOf(CommonDef._app_consistent_backup_seperator) + CommonDef._app_consistent_backup_seperator.Length);
                // For "pg" + separator + "rest", the remainder is "rest" and strPGname is the full
                // length minus 4 minus the separator length, which gives "pg".
                strPGname = Reportname.Substring(0, Reportname.Length - reportNamewithoutUserData.Length - CommonDef._app_consistent_backup_seperator.Length);
            }
            else if (Reportname.Contains(CommonDef._crash_consistent_backup_seperator))
            {
                bCrashConsistentBackup = true;
                reportNamewithoutUserData = Reportname.Substring(Reportname.LastIndexOf(CommonDef._crash_consistent_backup_seperator) + CommonDef._crash_consistent_backup_seperator.Length);
                strPGname = Reportname.Substring(0, Reportname.Length - reportNamewithoutUserData.Length - CommonDef._crash_consistent_backup_seperator.Length);
            }
            else if(Reportname.Contains(CommonDef._seperator))
            {
                reportNamewithoutUserData = Reportname.Substring(Reportname.LastIndexOf(CommonDef._seperator) + CommonDef._seperator.Length);
                strPGname = Reportname.Substring(0, Reportname.Length - reportNamewithoutUserData.Length - CommonDef._seperator.Length);
            }
            else
            {
                // With no separator, the whole name is parsed and strPGname stays empty.
                reportNamewithoutUserData = Reportname;
            }
            
            // SplitReportPath logs its own errors, so id, time and status may come back empty
            // without an exception.
            SMReportUtility.SplitReportPath(reportNamewithoutUserData, out strId, out strTime, out strStatus);
            // The report counts as on-demand if the lowercased remainder contains the on-demand
            // marker anywhere.
            if (reportNamewithoutUserData.ToLower().IndexOf(CommonDef._OnDemand) > -1)
                bOndemand = true;

            try
            {
                char[] Delimiters = new char[3];
                Delimiters[0] = '_';
                Delimiters[1] = '-';
                Delimiters[2] = '.';
                // Needs exactly six pieces after splitting on '_', '-' and '.', read as month,
                // day, year, hour, minute and second: "a-b-c_d-e-f" becomes DateTime(c, a, b, d,
                // e, f); non-numeric or out-of-range pieces throw and are logged.
                string[] datetime = strTime.Split(Delimiters);
                if (datetime.Length == 6)
                    dtTime = new DateTime(Convert.ToInt32(datetime[2]), Convert.ToInt32(datetime[0]), Convert.ToInt32(datetime[1]), Convert.ToInt32(datetime[3]), Convert.ToInt32(datetime[4]), Convert.ToInt32(datetime[5]));
                else
                    LogUtility.WriteLog("Incorrect Time stamp on Report name " + strTime);
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("Incorrect Time stamp  format on Report name " + strTime + ", " + e.Message);
            }

            string[] strings = reportNamewithoutUserData.Split(new string[] { "_" }, StringSplitOptions.None);
            // Exactly four underscore parts mark a restore report; the VM name is the text before
            // the last generic separator, or else the first part.
            if (strings.Length == 4)
            {
                if (Reportname.Contains(CommonDef._seperator))
                    strVM = Reportname.Substring(0, Reportname.LastIndexOf(CommonDef._seperator));
                else
                    strVM = strings[0];
                bRestore = true;
            }
            else
            {
                // Any other part count is treated as a backup: the dataset is the text before the
                // last separator found, or else the first part, and the policy is the second part.
                if (Reportname.Contains(CommonDef._app_consistent_backup_seperator))
                    strDataset = Reportname.Substring(0, Reportname.LastIndexOf(CommonDef._app_consistent_backup_seperator));
                else if (Reportname.Contains(CommonDef._crash_consistent_backup_seperator))
                    strDataset = Reportname.Substring(0, Reportname.LastIndexOf(CommonDef._crash_consistent_backup_seperator));
                else if (Reportname.Contains(CommonDef._seperator))
                    strDataset = Reportname.Substring(0, Reportname.LastIndexOf(CommonDef._seperator));
                else
                    strDataset = strings[0];
                strPolicy = strings[1];
            }

            // Restore takes priority over both flags; eType is assigned only here, so backup
            // reports keep the enum's default value.
            if (bRestore)
            {
                strType = "Restore";
                strTypeShortForm = strType;
                eType = ReportEnum.RestoreReport;
            }
            else if (bOndemand && bCrashConsistentBackup)
            {
                // The remaining four branches cover every combination of the on-demand and crash
                // flags, so strType is always replaced for backups.
                strType = "On Demand Crash Consistent Backup";
                strTypeShortForm = "Crash Consistent";
            }
            else if (bOndemand && !bCrashConsistentBackup)
            {
                strType = "On Demand Application Consistent Backup";
                strTypeShortForm = "Application Consistent";
            }
            else if (!bOndemand && bCrashConsistentBackup)
            {
                strType = "Scheduled Crash Consistent Backup";
                strTypeShortForm = "Crash Consistent";
            }
                // bOndemand == false && bCrash false
            else if (!bOndemand && !bCrashConsistentBackup)
            {
                strType = "Scheduled Application Consistent Backup";
                strTypeShortForm = "Application Consistent";
            }

            reportNameWithoutResult = Reportname.Substring(0, Reportname.LastIndexOf("_"));

        }

        /// <summary>
        /// Both report names are reparsed on every call, so a sort reparses them at each
        /// comparison, and names with unparsable times compare by their construction time.
        /// </summary>
        public static int CompareReportByTime(SmPgReportInfo x1, SmPgReportInfo x2)
        {
            SplitReportPathObject x = new SplitReportPathObject(x1.Report);
            SplitReportPathObject y = new SplitReportPathObject(x2.Report);
            return x.dtTime.CompareTo(y.dtTime);
        }
        public static int CompareReportName(SmPgReportInfo x1, SmPgReportInfo x2)
        {
            // Culture-sensitive comparison of the raw report names, including any prefix.
            return x1.Report.CompareTo(x2.Report);
        }
    }
}
