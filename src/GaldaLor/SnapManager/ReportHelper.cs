/*
 * Builds backup and restore report text and gathers stored report files. ReportHelper writes a
 * title plus the request's description to the report log and picks the host name reports belong
 * to. SmReportPath takes one report file path and derives its name, group or VM, time and status
 * from the file name. SmConfigReports and SmPgReports list report files on the SMReports share of
 * each reachable host, filter them, wrap each in an initialized SmReportPath and group them by
 * host or by group name. Their Get...ReportInfo methods turn those groups into SmReportInfo
 * results, optionally adding per-VM status parsed from XML inside the file.
 */
using System;
using System.IO;
using System.Text;
using SnapMgrHelper;
using System.Security.Principal;
using System.Collections.Generic;
using GaldaLor.SnapManager;
using System.Xml;
using System.Xml.Serialization;


/// This class builds the data structures pertaining to backup and its protection groups.

namespace GaldaLor.SnapManager
{
    public class ReportHelper
    {
        /// <summary>
        /// Any exception, including one from a null request, is swallowed without logging, so
        /// reporting never stops the caller.
        /// </summary>
        public static void Report(SmBackupRequest request)
        {
            try
            {
                // The title is followed by three line breaks before the description, the same
                // layout the restore report builds with its StringBuilder.
                string str = "SnapManager Backup Report" + Environment.NewLine;
                str += Environment.NewLine + Environment.NewLine;
                str += request.GetDescription();
                LogManager.LogReport(str, request.Context);
            }
            catch (Exception)
            {

            }
            catch
            {
            }
        }

        public static void Report(SmRecoveryRequest request)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SnapManager Restore Report");
                sb.Append(Environment.NewLine);
                sb.Append(Environment.NewLine);
                sb.Append(Environment.NewLine);
                sb.Append(request.GetDescription());

                LogManager.LogReport(sb.ToString(), request.Context);
            }
            catch (Exception)
            {

            }
            catch
            {
            }
        }


    #region Report Path Management
      

        /// <summary>
        /// Returns the cluster owner node only when the instance runs on a cluster whose name
        /// equals the instance name, compared case-insensitively; every other case and every error
        /// return the local machine name. Example: instance "Clus1" on cluster "CLUS1" gives the
        /// owner node, while instance "Node2" gives this machine.
        /// </summary>
        public static string GetHostForReport(SmBackupRequest request)
        {
            try
            {
                LogManager.Log("ReportHelper::GetHostForReport-Enter");

                if (request != null && request.AppInstance != null && !String.IsNullOrEmpty(request.AppInstance.Name))
                {
                    SMWMIClusterWrapper smWmiWrapper = new SMWMIClusterWrapper(request.AppInstance.Name);
                    string ClusterName = string.Empty;
                    List<string> hostNames = null;
                    LogManager.Log("Checking if cluster system..");
                    // When this returns false, the && below stops before ClusterName is used.
                    bool bIsClusterSystem = smWmiWrapper.IsClusterSystem(out ClusterName, out hostNames);
                    if (!(bIsClusterSystem && ClusterName.ToLower() == request.AppInstance.Name.ToLower()))
                    {
                        LogManager.Log("Either the system is not clustered or the host name of the object is not the cluster name.");
                        return Environment.MachineName;
                    }
                    try
                    {
                        LogManager.Log("Retrieving cluster owner name..");
                        return smWmiWrapper.GetClusterNameOwner(ClusterName);
                    }
                    catch (Exception ex)
                    {
                        LogManager.Log("An error occured while retrieving cluster owner name.",ex);
                        return Environment.MachineName;
                    }
                    catch
                    {
                        LogManager.Log("An unknown error occured while retrieving cluster owner name.");
                        return Environment.MachineName;
                    }
                }
                // Reached when the request, its instance or the instance name is missing.
                return Environment.MachineName;
            }
            catch (Exception ex)
            {
                LogManager.Log("An error occured while processing ReportHelper::GetHostForReport", ex);
                return Environment.MachineName;
            }
            catch
            {
                LogManager.Log("An unknown error occured while processing ReportHelper::GetHostForReport");
                return Environment.MachineName;
            }
            finally
            {
                LogManager.Log("ReportHelper::GetHostForReport-Exit");
            }
        }

        #endregion
    }

    /// <summary>
    /// Holds one report file's host and path and, after Initialize, the parts parsed from its file
    /// name.
    /// </summary>
    public class SmReportPath
    {
        public DateTime m_TimeStamp;
        public string m_strPath = string.Empty;
        public string m_strHost = string.Empty;
        public string m_Report = string.Empty;
        public string m_Policy = string.Empty;
        public string m_PgName = string.Empty;
        public string m_Time = string.Empty;
        public string m_VMID = string.Empty;
        private bool m_bBackup = false;
        /// <summary>
        /// Initialize does not set this, so it stays empty unless a caller assigns it;
        /// GetPgReportInfo copies it into ProtectionGroupId.
        /// </summary>
        public string m_strId = String.Empty;
        /// <summary>
        /// Stays eUnknown when the path yields no file name; otherwise Initialize starts from
        /// eInformation.
        /// </summary>
        public SmStatus m_smStatus = SmStatus.eUnknown;
        public SmReportPath()
        { }

        public SmReportPath(string strHost, string strPath)
        {
            m_strPath = strPath;
            m_strHost = strHost;
        }

        public bool IsBackupReport()
        {
            return false;
        }

        public void Initialize()
        {
            // GetFileName returns an empty string for a path that ends in a directory separator,
            // and the method then stops with every parsed field unchanged.
            m_Report = System.IO.Path.GetFileName(m_strPath);
            if (String.IsNullOrEmpty(m_Report))
                return;

            LogUtility.WriteLog(" Processing  report "+ m_Report);
            m_smStatus = SmStatus.eInformation;
            SplitReportPathObject splitPath = new SplitReportPathObject(m_Report);

            // Only backup and restore reports get their fields filled; any other report type keeps
            // eInformation and empty parts.
            if (splitPath.eType == ReportEnum.BackupReport)
            {                
                m_PgName = splitPath.strPGname;
                m_Policy = splitPath.strPolicy;
                m_Time = splitPath.strTime;
                // Status is matched by prefix and case-sensitively: "OK..." gives eSuccess,
                // "Failed..." gives eError, and anything else is logged and leaves eInformation.
                if(splitPath.strStatus.StartsWith("OK"))
                    m_smStatus = SmStatus.eSuccess;
                else if (splitPath.strStatus.StartsWith("Failed"))
                    m_smStatus = SmStatus.eError;
                else
                    LogUtility.WriteLog(" Backup "+ splitPath.strStatus);
            }
            else if (splitPath.eType == ReportEnum.RestoreReport)
            {
                m_VMID = splitPath.strVM;                
                m_Time = splitPath.strTime;

                if (splitPath.strStatus.StartsWith("OK"))
                    m_smStatus = SmStatus.eSuccess;
                else if (splitPath.strStatus.StartsWith("Failed"))
                    m_smStatus = SmStatus.eError;
                else
                    LogUtility.WriteLog(" Restore "+ splitPath.strStatus);
            }
        }
    }

    /// <summary>
    /// Groups report paths by the key given to Insert; Initialize passes the host name as that key.
    /// </summary>
    public class SmConfigReports
    {
        public Dictionary<string, List<SmReportPath>> configReports = new Dictionary<string, List<SmReportPath>>();
        private bool bInitialized = false;

        /// <summary>
        /// The list is created on first use of a key, so paths sharing a key keep their insertion
        /// order.
        /// </summary>
        public void Insert(string time, SmReportPath path)
        {
            if (!configReports.ContainsKey(time))
            {
                configReports.Add(time, new List<SmReportPath>());
            }
            configReports[time].Add(path);
        }


        public void Initialize(List<string> lstHosts, string strType, SmOperationData filter)
        {
            LogUtility.WriteLog("Report Initialize - Enter");
            try
            {

                string strSearch = filter[OpTempdata._repornamefilter, Types._str];
                string strrepordays = filter[OpTempdata._repordaysfilter, Types._int];
                int idays = 0;

                if (!string.IsNullOrEmpty(strrepordays))
                {
                    // Convert.ToInt32 throws on text that is not a whole number, which ends the
                    // scan for every host in the outer catch.
                    idays = Convert.ToInt32(strrepordays);
                }

                DateTime expdate = System.DateTime.Today;
                // With a positive day count the cutoff is midnight today minus that many days: on
                // the 10th with 7 days, reports dated before midnight of the 3rd are dropped. Zero
                // or a negative count keeps every date.
                if (idays > 0)
                {
                    System.TimeSpan ts = new System.TimeSpan(idays,0,0,0);
                    expdate = expdate - ts;
                }

                SmReportInfo reportInfo = new SmReportInfo();

                foreach (string strHost in lstHosts)
                {
                      
                    // Unreachable hosts are skipped without error and contribute no key.
                    if (!SmHostRegistrationManager.CheckSMHVAvailable(strHost))
                    {
                        string strError = String.Format("Report Initialize skipped for host name = {0} since host is not reachable", strHost);
                        LogUtility.WriteLog(strError);
                        continue;
                    }
                    
                    // Reports are read from the \\host\SMReports\<Type> share on each host, the folder named as the writers name it.
                    string directory = String.Format(@"\\{0}\SMReports\{1}{2}", strHost, strType.Substring(0, 1).ToUpper(), strType.Substring(1));
                    string[] lstReports = null;

                    // Only the first letter of strType is upper-cased, so "backup" gives the
                    // folder Backup under the share; an empty strType makes Substring throw and
                    // aborts the scan for all hosts.
                    try
                    {
                        // The pattern keeps only names containing an underscore, and a listing
                        // error skips just this host.
                        lstReports = Directory.GetFiles(directory, "*_*");
                    }
                    catch (Exception ex)
                    {
                        LogUtility.WriteLog("Directory.GetFiles returned an exception reason = " + ex.Message);
                        continue;
                    }

                    if (lstReports == null)
                    {
                        LogUtility.WriteLog("Directory.GetFiles returned lstReports as null, ignore the error and continue");
                        continue;
                    }
                    
                    for (int i = 0; i < lstReports.Length; i++)
                    {
                        string strPath = lstReports[i];

                        // Both suffix tests must pass, so strSearch acts as a suffix of the whole
                        // name: "Failed.txt" keeps names ending that way, "Failed" alone matches
                        // nothing because the name must also end in .txt, and an empty strSearch
                        // keeps every .txt file.
                        if (strPath.EndsWith(".txt") &&
                            strPath.EndsWith(strSearch))
                        {
                            if ((idays > 0))
                            {
                                SplitReportPathObject srpo = new SplitReportPathObject(strPath);
                                if (srpo.dtTime < expdate)
                                {
                                    continue;
                                }
                            }

                            SmReportPath path = new SmReportPath(strHost, strPath);
                            path.Initialize();
                            // Keyed by host, so GetConfigReportInfo yields one entry for each host
                            // that produced at least one report.
                            Insert(strHost, path);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing the Report Initialize information request.", ex);
                return;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing Report Initialize information request.");
                return;
            }
            finally
            {
                LogUtility.WriteLog("Finish Report Initialize");
            }

        }

        /// <summary>
        /// Builds one SmConfigReportInfo per stored key, each holding one SmReport per path with
        /// that path's host, full path and parsed status.
        /// </summary>
        public SmReportInfo GetConfigReportInfo(SmOperationData filter)
        {
            SmReportInfo reportInfo = new SmReportInfo();
            //parser filter options
            bool bVMStatus = (filter[OpTempdata._repordetailed, Types._bool].ToLower() == "true") ? true : false;

            foreach (KeyValuePair<string, List<SmReportPath>> reportPaths in configReports)
            {
                SmConfigReportInfo configReportInfo = new SmConfigReportInfo();
                configReportInfo.Host = reportPaths.Key;
                
                foreach (SmReportPath path in reportPaths.Value)
                {
                    SmReport report = new SmReport(path.m_strHost, path.m_strPath, path.m_smStatus);                  
                   configReportInfo.HostReports.Add(report);
                }
             reportInfo.ConfigReports.Add(configReportInfo); 
            }          
            return reportInfo;
        }
    }

    /// <summary>
    /// Groups report paths by the file name up to its last underscore, which GetPgReportInfo uses
    /// as the job id.
    /// </summary>
    public class SmPgReports
    {
        public Dictionary<string, List<SmReportPath>> pgReports = new Dictionary<string, List<SmReportPath>>();
        
        public void Insert(string name, SmReportPath path)
        {
            if (!pgReports.ContainsKey(name))
            {
                pgReports.Add(name, new List<SmReportPath>());
            }
            pgReports[name].Add(path);
        }

        /// <summary>
        /// Lists every file whose name starts with pgname and an underscore on each reachable host,
        /// with no .txt, name or age filter, and keys each by its name up to the last underscore.
        /// </summary>
        public void Initialize(List<string> lstHosts, string pgname, string strType)
        {
            LogUtility.WriteLog("Report Initialize - Enter");
            try
            {
                SmReportInfo reportInfo = new SmReportInfo();
                SmPgReports pgReports = new SmPgReports();
                foreach (string strHost in lstHosts)
                {
                    if (!SmHostRegistrationManager.CheckSMHVAvailable(strHost))
                    {
                        string strError = String.Format("Report Initialize skipped for host name = {0} since host is not reachable", strHost);
                        LogUtility.WriteLog(strError);
                        continue;
                    }
                    
                    string[] lstReports = null;

                    try
                    {
                        string directory = String.Format(@"\\{0}\SMReports\{1}{2}", strHost, strType.Substring(0, 1).ToUpper(), strType.Substring(1));

                        lstReports = Directory.GetFiles(directory, pgname + "_*");
                    }
                    catch (Exception ex)
                    {
                        LogUtility.WriteLog("Directory.GetFiles returned an exception reason = " + ex.Message);
                        continue;
                    }

                    if (lstReports == null)
                    {
                        LogUtility.WriteLog("Directory.GetFiles returned lstReports as null, ignore the error and continue");
                        continue;
                    }

                    for (int i = 0; i < lstReports.Length; i++)
                    {
                        string strPath = lstReports[i];
                        SmReportPath path = new SmReportPath(strHost, strPath);
                        path.Initialize();
                        // Example: "GroupA_Run_2.txt" is keyed as "GroupA_Run". The search pattern
                        // puts an underscore in each name, so LastIndexOf finds one here.
                        string strPgname = path.m_Report.Substring(0, path.m_Report.LastIndexOf("_"));
                        Insert(strPgname, path);
                    }
                }
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing the Report Initialize information request.", ex);
                return;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing Report Initialize information request.");
                return;
            }
            finally
            {
                LogUtility.WriteLog("Finish Report Initialize");
            }
        }


        /// <summary>
        /// Works like the three-argument version but applies the name-suffix and age filters of
        /// SmConfigReports.Initialize and, for backups, searches once per backup separator so
        /// reports of each consistency type are found.
        /// </summary>
        public void Initialize(List<string> lstHosts, string pgname, string strType, SmOperationData filter)
        {
            LogUtility.WriteLog("Report Initialize - Enter");
            try
            {
                string strSearch = filter[OpTempdata._repornamefilter, Types._str];
                string strrepordays = filter[OpTempdata._repordaysfilter, Types._int];
                int idays = 0;

                if (!string.IsNullOrEmpty(strrepordays))
                {
                    idays = Convert.ToInt32(strrepordays);
                }

                DateTime expdate = System.DateTime.Today;
                if (idays > 0)
                {
                    System.TimeSpan ts = new System.TimeSpan(idays, 0, 0, 0);
                    expdate = expdate - ts;
                }

                SmReportInfo reportInfo = new SmReportInfo();
                SmPgReports pgReports = new SmPgReports();
                foreach (string strHost in lstHosts)
                {
                    if (!SmHostRegistrationManager.CheckSMHVAvailable(strHost))
                    {
                        string strError = String.Format("Report Initialize skipped for host name = {0} since host is not reachable", strHost);
                        LogUtility.WriteLog(strError);
                        continue;
                    }

                    string directory = String.Format(@"\\{0}\SMReports\{1}{2}", strHost, strType.Substring(0, 1).ToUpper(), strType.Substring(1));

                    // Bind to type of backup also
                    List<string> prefixlist = new List<string>();
                    // Any other operation type uses one empty suffix, giving the plain pattern
                    // pgname followed by "_*".
                    if (strType == SmOpTypes._backup)
                    {
                        prefixlist.Add(CommonDef._app_consistent_backup_seperator);
                        prefixlist.Add(CommonDef._crash_consistent_backup_seperator);
                        prefixlist.Add(CommonDef._seperator);
                    }
                    else
                    {
                        prefixlist.Add("");
                    }

                    List<string> reportfilelist = new List<string>();

                    // Get backup reports for all backup types in the prefix list
                    foreach (string endString in prefixlist)
                    {
                        // An empty group name lists every file in the share. The same files then
                        // come back once per separator; each is kept once.
                        string filter2 = (pgname == "") ? "*" : pgname + endString + "_*"; 
                        string[] lstReports = null;
                        
                        LogUtility.WriteLog("Filter string for report is : " + filter2);
                        
                        try
                        {
                            // A listing error skips only this suffix; the remaining suffixes and
                            // the host carry on.
                            lstReports = Directory.GetFiles(directory, filter2);
                            if (lstReports != null)
                            {
                                // Contains checks the list as it was before this AddRange, so
                                // files already found under an earlier suffix are not added again.
                                reportfilelist.AddRange(Array.FindAll(lstReports, f => !reportfilelist.Contains(f)));
                            }
                        }
                        catch (Exception ex)
                        {
                            LogUtility.WriteLog("Directory.GetFiles returned an exception reason = " + ex.Message);
                            continue;
                        }    
                    }

                    // Insert all the reports in the pgReports structure
                    foreach (string strPath in reportfilelist)
                    {
                        // Same suffix and day filters as SmConfigReports.Initialize, applied after
                        // the lists from all suffixes are merged.
                        if ((strPath.EndsWith(".txt")) &&
                            (strPath.EndsWith(strSearch)))
                        {
                            if ((idays > 0))
                            {
                                SplitReportPathObject srpo = new SplitReportPathObject(strPath);
                                if (srpo.dtTime < expdate)
                                {
                                    continue;
                                }
                            }

                            SmReportPath path = new SmReportPath(strHost, strPath);
                            path.Initialize();
                            // The key is the file name up to its last underscore; with an empty
                            // group name the "*" pattern can return a name without one, and
                            // Substring then throws, ending the scan for all hosts in the outer
                            // catch.
                            string strPgname = path.m_Report.Substring(0, path.m_Report.LastIndexOf("_"));
                            Insert(strPgname, path);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SmExceptionHandler.ProcessSmError("An error occured while processing the Report Initialize information request.", ex);
                return;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing Report Initialize information request.");
                return;
            }
            finally
            {
                LogUtility.WriteLog("Finish Report Initialize");
            }
        }

        /// <summary>
        /// One SmPgReportInfo per key. Status starts as eSuccess and is overwritten by each report
        /// that is not eSuccess, so the last such report wins: statuses eSuccess, eError,
        /// eInformation give eInformation.
        /// </summary>
        public SmReportInfo GetPgReportInfo(SmOperationData filter)
        {
            SmReportInfo reportInfo = new SmReportInfo();
            //parser filter options
            bool bVMStatus = (filter[OpTempdata._repordetailed, Types._bool].ToLower() == "true") ? true : false;

            foreach (KeyValuePair<string, List<SmReportPath>> reportPaths in pgReports)
            {
                SmPgReportInfo pgreportInfo = new SmPgReportInfo();
                pgreportInfo.JobId = reportPaths.Key;
                 pgreportInfo.Status = SmStatus.eSuccess;

                foreach (SmReportPath path in reportPaths.Value)
                {
                    // ProtectionGroupId and Report are overwritten for each path, so they end up
                    // holding the last path's values.
                    pgreportInfo.ProtectionGroupId = path.m_strId;
                    pgreportInfo.Report = path.m_Report;
                    if (path.m_smStatus != SmStatus.eSuccess)
                        pgreportInfo.Status = path.m_smStatus;
                    SmReport report = new SmReport(path.m_strHost, path.m_strPath, path.m_smStatus);
                    // VM details are read only when the detailed filter is "true" in any letter
                    // case; each call reads the whole report file.
                    if (bVMStatus == true)
                    {
                        SetVMReportStatus(report);
                    }
                    pgreportInfo.HostReports.Add(report);
                }
                reportInfo.Reports.Add(pgreportInfo);
            }
            return reportInfo;

        }
        /// <summary>
        /// Collects VM status entries from every XML block embedded in the report text and then
        /// replaces report.VMReportStatus with the combined list. Any error is logged and leaves
        /// the report's previous list in place, because the assignment comes only after the loop
        /// finishes.
        /// </summary>
        private void SetVMReportStatus(SmReport report)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SmVMReportStatusList));
                SmVMReportStatusList allReportStatus = new SmVMReportStatusList();
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // DTDs are skipped and no external resources are resolved while the embedded
                // blocks are parsed.
                readerSettings.DtdProcessing = DtdProcessing.Ignore;
                readerSettings.XmlResolver = null;
                using (TextReader reader = new StreamReader(report.Path))
                {
                    string content = reader.ReadToEnd();
                    int index = 0;
                    string strending = "</VMStatusResult>";
                    while (index < content.Length)
                    {
                        // Each block runs from an XML declaration to the closing VMStatusResult
                        // tag. Example: two blocks holding 3 and 2 entries give 5 entries in file
                        // order. The loop stops as soon as either marker is missing after index.
                        int start = content.IndexOf("<?xml version", index);
                        int end = content.IndexOf(strending, index);
                        if (start == -1 || end == -1)
                        {
                            break;
                        }
                        // end now points just past the closing tag; if that tag appears before the
                        // next declaration, end - start is negative and Substring throws into the
                        // catch.
                        end = end + strending.Length;
                        string substring = content.Substring(start, end - start);
                        StringReader strreader = new StringReader(substring);
                        SmVMReportStatusList info;
                        using (XmlReader xmlReader = XmlReader.Create(strreader, readerSettings))
                        {
                            info = (SmVMReportStatusList)serializer.Deserialize(xmlReader);
                        }
                        // A block that deserializes to no entries adds nothing but does not stop
                        // the scan.
                        if (info != null && info.VMReportStatus != null && info.VMReportStatus.Count > 0)
                        {
                            allReportStatus.VMReportStatus.AddRange(info.VMReportStatus);
                        }
                        // The next search starts one character past the closing tag.
                        index = end + 1;
                    }
                }
                report.VMReportStatus = allReportStatus.VMReportStatus;
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("Error :SetVMReportStatus " + ex.Message);
            }
        }
    }

}
