/*
 * Helpers for report file names. ModifiyVMNameForReport swaps characters that Windows forbids in
 * file names for hyphens. SplitReportPath cuts the name after the last known separator and splits
 * the remainder on underscores. It then picks id, time and status by part count, logging and
 * swallowing any parse error.
 */
using System;
using System.Linq;

namespace GaldaLor.SnapManager
{
    public class SMReportUtility
    {
        /// <summary>
        /// Each of the nine characters listed below becomes '-', so "a:b/c" becomes "a-b-c"; null
        /// or empty input is returned unchanged.
        /// </summary>
        public static string ModifiyVMNameForReport(string VmName)
        {
            LogUtility.WriteLog("ReportHelper::GetHostForReport-Enter");
            if (string.IsNullOrEmpty(VmName))
                return VmName;

            LogUtility.WriteLog("Name: " + VmName);

            char[] invalidfilechars = new char[9] { '\"', '<', '>', '|', ':', '*', '?', '\\', '/' };
            foreach (char illegalchar in invalidfilechars)
            {
                VmName = VmName.Replace(illegalchar, '-');
            }
            LogUtility.WriteLog("Name: " + VmName);
            return VmName;
        }

        public static void SplitReportPath(string Reportname, out string strId, out string strTime, out string strStatus)
        {
            // Outputs start empty so that a caller still gets defined values when parsing fails
            // part-way.
            strId = string.Empty;
            strTime = string.Empty;
            strStatus = string.Empty;

            string reportname = "";

            try
            {
                // Separator precedence is app-consistent, then crash-consistent, then generic;
                // only the first one found is used, and the text after its last occurrence is
                // parsed.
                if (Reportname.Contains(CommonDef._app_consistent_backup_seperator))
                    reportname = Reportname.Substring(Reportname.LastIndexOf(CommonDef._app_consistent_backup_seperator) + CommonDef._app_consistent_backup_seperator.Length);
                else if (Reportname.Contains(CommonDef._crash_consistent_backup_seperator))
                    reportname = Reportname.Substring(Reportname.LastIndexOf(CommonDef._crash_consistent_backup_seperator) + CommonDef._crash_consistent_backup_seperator.Length);
                else if (Reportname.Contains(CommonDef._seperator))
                    reportname = Reportname.Substring(Reportname.LastIndexOf(CommonDef._seperator) + CommonDef._seperator.Length);
                else
                    reportname = Reportname;
                // vmname_policyname_time_status.log
                //  vmname-backup_policy_time_status.log
                //  policy_time_status.log
                //  ondemand_time_status.log
                string[] splitpath = reportname.Split(new string[] { "_" }, StringSplitOptions.None);
                int index = reportname.ToLower().IndexOf(CommonDef._OnDemand);
                // With five or more parts, the last three give the time (joined with '_') and the
                // status, so "a_b_c_d_e" gives time "c_d" and status "e". strId is the full input,
                // and the status keeps any file extension.
                if (splitpath.Length >= 5)
                {
                    strId = Reportname;
                    strTime = string.Format("{0}_{1}", splitpath[splitpath.Length - 3], splitpath[splitpath.Length - 2]);
                    strStatus = splitpath[splitpath.Length - 1];
                }
                else if (splitpath.Length == 4)
                {
                    strId = Reportname;
                    strTime = string.Format("{0}_{1}", splitpath[1], splitpath[2]);
                    strStatus = splitpath[3];
                }
                else if (splitpath.Length == 3)
                {
                    strId = Reportname;
                    strTime = string.Format("{0}_{1}", splitpath[0], splitpath[1]);
                    strStatus = splitpath[2];
                }
                else if (splitpath.Length < 2)
                {
                    throw new Exception("report name is not in correct format");
                }
                else if (splitpath.Length == 2)
                {
                    strId = splitpath[0];
                    strTime = splitpath[1].Substring(0, splitpath[1].Length - 4);
                }
                else if (splitpath.Length == 3)
                {
                    strId = splitpath[0];
                    strTime = splitpath[1];
                    strStatus = splitpath[2].Substring(0, splitpath[2].Length - 4);
                }
            }
            catch (Exception ex)
            {
                // Any exception ends parsing silently apart from the log; out values keep whatever
                // was assigned before it.
                LogUtility.WriteLog("Splitpath thrown an exception reason = " + ex.Message);
            }
        }
    }
}
