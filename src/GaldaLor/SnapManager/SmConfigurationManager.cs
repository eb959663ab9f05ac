/*
 * Handles the configuration requests of the SnapManager service. It stores notification,
 * report-path and SnapInfo settings in SMConfigData, validates paths, tells whether a host is
 * configured or installed, reads and writes files, sends notification mail and handles license
 * status. Each Set call first runs InitializeReportSettings on the request's Context, which
 * creates a report file for the context's time stamp only if none exists yet; the call finalizes
 * the report only when it created that file, so nested calls that share a Context produce one
 * report. Set calls that are not marked internal are also pushed to the other cluster members
 * through the configuration web service, and each copy is marked internal so it is not pushed
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.ConstrainedExecution;
using System.Net.Mail;
using System.IO;
using System.Runtime.InteropServices;
using System.Management;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Configuration;
using Microsoft.Win32;


using SnapMgrHelper;


namespace GaldaLor.SnapManager
{
    public class SmConfigurationManager
    {
        /// <summary>
        /// Holds the one shared instance. It is set on the first GetConfigurationManager call and
        /// never cleared.
        /// </summary>
        private static SmConfigurationManager smConfigurationManager;

        /// <summary>
        /// Protected, so outside callers go through GetConfigurationManager while subclasses can
        /// still be built.
        /// </summary>
        protected SmConfigurationManager()
        {
        }

        #region Public Methods

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// The static helpers in this class do not need it.
        /// </summary>
        public static SmConfigurationManager GetConfigurationManager()
        {
            if (smConfigurationManager == null)
                smConfigurationManager = new SmConfigurationManager();
            return smConfigurationManager;
        }



        /// <summary>
        /// Prepares the configuration report for one operation context and records in
        /// OpTempdata._reportcreated whether this call created the report file. The full report
        /// path is stored in the context under SmKeys._report. Every exception is logged and
        /// swallowed, so the flag may be missing. Each caller therefore treats a null flag the same
        /// as a created report.
        /// </summary>
        public static void InitializeReportSettings(SmContext context)
	    {
            LogManager.Log("InitializeReportSettings called");
		    try
			{
                // The time stamp is looked up in this SmOperationData, which is built from the
                // context's data. When the stamp is absent, a new one is stored there, and the
                // file name is built from whichever stamp is used.
                SmOperationData data = new SmOperationData(context.Context.Data) ;
                string strReportFileName=string.Empty;
                if (data.ContainsKey(SmBackupMetadata.time_stamp))
                {
                    strReportFileName = context[SmBackupMetadata.time_stamp].Value;
                }
                else
                {
                    // The stamp format has no slashes or colons, so it can be used as part of a
                    // file name.
                    strReportFileName = DateTime.Now.ToString("MM-dd-yyyy_HH.mm.ss");
                    data[SmBackupMetadata.time_stamp] = new SmKeyValue(SmBackupMetadata.time_stamp, strReportFileName, Types._datetime);
                }
                string strMachineName = Environment.MachineName;
                // Reports go through the UNC path of the local machine's SMReports share rather
                // than a local drive path, so the share has to be reachable. When it is not, the
                // directory check or creation throws and the exception is only logged below.
                string strReportShareDir = string.Format(@"\\{0}\SMReports\Config", strMachineName);
                if (!Directory.Exists(strReportShareDir))
                {
                    Directory.CreateDirectory(strReportShareDir);
                }
                // Worked example: on host HOST with stamp T, the file is
                // \\HOST\SMReports\Config\Config_T_Running.txt.
                string strCurrentReportFileName = string.Format(@"{0}\{1}_{2}_Running.txt", strReportShareDir, "Config", strReportFileName);
                // Keeps the name after the last backslash and replaces Running.txt with *.txt. For
                // the example above this gives Config_T_*.txt, so any report for the same stamp
                // matches whatever its ending.
                string strExistingReportFilter = strCurrentReportFileName.Substring((strCurrentReportFileName.LastIndexOf(@"\") + 1)).Replace("Running.txt", "*.txt");
                context[SmKeys._report, Types._str] = strCurrentReportFileName;


                // The flag is reset to false before the check, so a context that carries a true
                // value from an earlier call cannot keep it when the file already exists.
                context[OpTempdata._reportcreated, Types._bool] = "false";

                // If no file exists for this stamp, this is the first call of the operation: it
                // writes the Running file with one line and marks the report as created. If a file
                // already matches, an outer call with the same stamp made it. The flag then stays
                // false, and only that outer call finalizes the report.
                if (Directory.GetFiles(strReportShareDir, strExistingReportFilter).Count<string>() == 0)
                {
                    LogUtility.WriteLog(string.Format("No files found  for  {0}\\{1}", strReportShareDir, strExistingReportFilter));
                    File.AppendAllText(strCurrentReportFileName, string.Format("Report file Created{0}", Environment.NewLine));
                    context[OpTempdata._reportcreated, Types._bool] = "true";
                }
                else
                {
                    // When files already exist, they are only listed and logged; nothing is
                    // written.
                    string[] files = Directory.GetFiles(strReportShareDir, strExistingReportFilter);

                    LogUtility.WriteLog(string.Format("The number of  report files found : {0}", Enumerable.Count<string>(files)));
                    foreach (string strFile in files)
                    { 

                        LogUtility.WriteLog(string.Format("The number of files starting with c is {{0}}.{0}", strFile)); 
                    }

                }
              }
            catch (Exception exception)
            {
                // The exception is logged and swallowed and the caller carries on. Depending on
                // where the failure happened, _reportcreated may be false or absent.
                LogManager.Log(string.Format("InitializeReportSettings thrown an exception reason = {0}", exception.Message));
            }

		    finally
            {
                LogManager.Log("InitializeReportSettings finished execution");
            }
	    }

        /// <summary>
        /// Pushes a report-directory change to every other member of the owner cluster by calling
        /// SetReportSettings on each member's configuration service. It runs only for requests that
        /// are not marked internal. Each copy is marked internal, so a member that receives it
        /// stores the setting without fanning out again. Owners that are not SmCluster are skipped.
        /// </summary>
        private void ReplicateReportSettings(SmSetReportSettingsRequest request)
        {
            bool bisInternal = SmWebServiceRequestHelper.IsInternalRequest(request);
            LogUtility.WriteLog(string.Format("ReplicateDataset host is SmCluster internal value = {0}", bisInternal));
            if (bisInternal == false)
            {
                LogUtility.WriteLog(string.Format("ReplicateDataset host is SmCluster internal value = {0}, so now start replicating to all cluster nodes", bisInternal));
                // Only a cluster owner has members to update. A plain host owner, such as the
                // copies built below, ends the method here.
                if (request.SmReportOwnerNode is SmCluster)
                {
                    LogUtility.WriteLog("ReplicateDataset host is SmCluster");
                    SmCluster item = request.SmReportOwnerNode as SmCluster;
                    if (item != null && item.Members.Count > 0)
                    {
                        foreach (string member in item.Members)
                        {
                            // The local node is skipped by a case-insensitive name compare,
                            // because the caller applies the setting here itself.
                            if (member.ToLower() == Environment.MachineName.ToLower())
                                continue;

                            // Members whose SMHV service does not answer are logged and skipped,
                            // so they do not get this update.
                            if (false == SmHostRegistrationManager.CheckSMHVAvailable(member))
                            {
                                LogUtility.WriteLog("CheckSMHVAvailable returned false for hostName = " + member);
                                continue;
                            }
                            LogUtility.WriteLog(string.Format("ReplicateDataset host is now called for cluster member = {0}", member));
                            SmHost host1 = new SmHost
                            {
                                Name = member
                            };
                            // The copy names the member itself as owner, so the member's own
                            // handling treats it as a single host rather than as the cluster.
                            SmSetReportSettingsRequest request1 = new SmSetReportSettingsRequest
                            {
                                SmReportOwnerNode = host1,
                                ReportDirectory = request.ReportDirectory
                            };
                            SmWebServiceRequestHelper.SetInternalRequest(request1, true);
                            // Each member's port is looked up by its name through PortHelper, so
                            // members may listen on different ports.
                            SnapManagerServer client = new SnapManagerServer(member, PortHelper.GetPortHelper().GetPort(member));
                            ConfigMgmtServiceClient mgr2 = ConfigMgmtServiceClientFactory.CreateInstance(client);
                            IConfigManagementServiceChannel channel = mgr2.channel;

                            // There is no try around this call. A failing member throws out of the
                            // loop, leaving earlier members updated and later ones not, and the
                            // exception reaches the caller's catch.
                            SmSetReportSettingsResponse reportResponse = channel.SetReportSettings(request1);
                            LogUtility.WriteLog(string.Format("ReplicateDataset host call done for cluster member = {0}", member));
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Does the same fan-out as ReplicateReportSettings, but for notification settings. The
        /// copy carries NotifyInfo and TestEmail, so a test-mail request also makes each reachable
        /// member send its own test mail.
        /// </summary>
        private void ReplicateNotificationSettings(SmSetNotificationRequest request)
        {
            bool bisInternal = SmWebServiceRequestHelper.IsInternalRequest(request);
            LogUtility.WriteLog(string.Format("ReplicateNotificationSettings host is SmCluster internal value = {0}", bisInternal));
            if (bisInternal == false)
            {
                LogUtility.WriteLog(string.Format("ReplicateNotificationSettings host is SmCluster internal value = {0}, so now start replicating to all cluster nodes", bisInternal));
                if (request.OwnerNode is SmCluster)
                {
                    LogUtility.WriteLog("ReplicateNotificationSettings host is SmCluster");
                    SmCluster item = request.OwnerNode as SmCluster;
                    if (item != null && item.Members.Count > 0)
                    {
                        foreach (string member in item.Members)
                        {
                            // The local machine is left out here too, since
                            // SetNotificationSettings goes on to apply the settings locally after
                            // this returns.
                            if (member.ToLower() == Environment.MachineName.ToLower())
                                continue;

                            if (false == SmHostRegistrationManager.CheckSMHVAvailable(member))
                            {
                                LogUtility.WriteLog("CheckSMHVAvailable returned false for hostName = " + member);
                                continue;
                            }
                                
                            LogUtility.WriteLog(string.Format("ReplicateNotificationSettings host is now called for cluster member = {0}", member));
                            SmHost host1 = new SmHost
                            {
                                Name = member
                            };
                            SmSetNotificationRequest request1 = new SmSetNotificationRequest
                            {
                                OwnerNode = host1,
                                NotifyInfo = request.NotifyInfo,
                                TestEmail = request.TestEmail
                            };
                            SmWebServiceRequestHelper.SetInternalRequest(request1, true);
                            SnapManagerServer client = new SnapManagerServer(member, PortHelper.GetPortHelper().GetPort(member));
                            ConfigMgmtServiceClient mgr2 = ConfigMgmtServiceClientFactory.CreateInstance(client);
                            IConfigManagementServiceChannel channel = mgr2.channel;

                            SmSetNotificationResponse  notificationResp = channel.SetNotificationSettings(request1);
                            LogUtility.WriteLog(string.Format("ReplicateNotificationSettings host call done for cluster member = {0}", member));
                        }
                    }
                }
            }
        }



        /// <summary>
        /// This method sets the the configration settings required to be set before starting the
        /// SMHV Hyper-V. It involves setting the notification settings, report and Snapinfo settings
        /// </summary>
        /// <param name="request"> SmSetConfigurationRequest containing the inputs to be set</param>
        /// <returns>SmSetConfigurationResponse</returns>
        public SmSetConfigurationResponse SetConfigurationSettings(SmSetConfigurationRequest request)
        {
            // All three sub-requests must be present. Each is given this request's Context, so
            // that their own InitializeReportSettings calls find the report file created here and
            // leave finalizing to this method. A failure in any step skips the later steps, and
            // the report is finalized as Failed only if this call created it.
            LogUtility.WriteLog("SetConfigurationSettings called");
            SmSetConfigurationResponse response = new SmSetConfigurationResponse();
            bool bcreateReport = false;
            try
            {
                if (request == null || request.NotificationRequest == null || request.ReportRequest == null
                    || request.SnapInfoSettingsRequest == null)
                {
                    SmExceptionHandler.ProcessSmError("Invalid Input: SetConfigurationSettings request is not valid.");
                }

                // The report directory is checked here as well, because CreateReportShare below
                // runs before SetReportSettings does its own validation.
                if (string.IsNullOrEmpty(request.ReportRequest.ReportDirectory))
                {
                    SmExceptionHandler.ProcessSmError("Invalid Input: SetConfigurationSettings Report directory is not valid.");
                }
                // The share is created before the report is set up, because
                // InitializeReportSettings writes through the SMReports UNC path.
                SmConfigurationManager.CreateReportShare(request.ReportRequest.ReportDirectory);
                InitializeReportSettings(request.Context);
                // A null flag means InitializeReportSettings failed before setting it. That case
                // is treated as created, so the report is still finalized.
                if (null == request.Context[OpTempdata._reportcreated] || request.Context[OpTempdata._reportcreated, Types._bool] == "true")
                {
                    bcreateReport = true;
                }
                LogManager.Log("Configuration manager is now configuring the email notification, snapinfo, and report settings");
                // Sharing the Context gives the sub-requests the same time stamp and report file
                // as this call.
                request.NotificationRequest.Context = request.Context;
                request.ReportRequest.Context = request.Context;
                request.SnapInfoSettingsRequest.Context = request.Context;

                // Notification is set first, then report, then SnapInfo. Each may replicate to
                // cluster members before applying locally, and an exception in one skips the rest.
                SetNotificationSettings(request.NotificationRequest);
                SetReportSettings(request.ReportRequest);
                SetSnapInfoSettings(request.SnapInfoSettingsRequest);
                if (bcreateReport)
                {
                    LogManager.Log("Configuration manager now completed configuring the email notification, snapinfo, and report settings");
                    // Only the call that created the report writes the OK result, so nested
                    // sub-calls do not finalize it a second time.
                    LogManager.FinalizeReport("OK", request.Context);

                }
                // The configured host is returned only when a SnapInfo host was given and a
                // registered host matches that name, ignoring case. Otherwise ConfiguredHost is
                // left unset.
                if (request.SnapInfoSettingsRequest != null && !string.IsNullOrEmpty(request.SnapInfoSettingsRequest.Host))
                {
                    LogUtility.WriteLog("Retrieving the registered host for setting in the SetconfigurationSetting response");
                    // Asked of the manager in this process, not through this service's own localhost session:
                    // Mono serves a session's calls one at a time, so the calls nested in that one never returned.
                    SmGetRegisteredHostsRequest hostsRequest = new SmGetRegisteredHostsRequest();
                    hostsRequest.CheckSMCoreConfigured = true;
                    SmHost host = SmHostRegistrationManager.GetHostRegistrationMgr().GetRegisteredHosts(hostsRequest).HostInfo.Hosts.Find(h => h.Name.ToLower() == request.SnapInfoSettingsRequest.Host.ToLower());
                    if (host != null)
                    {
                        LogUtility.WriteLog("Retrieving the registered host done and now setting in the response");
                        response.ConfiguredHost = host;
                    }
                }
                return response;
            }
            catch (Exception exception)
            {
                // SmExceptionHandler.ProcessError turns the exception into a fault whose message
                // is logged before the report is marked Failed.
                if (bcreateReport)
                {
                    SmFault fault = SmExceptionHandler.ProcessError(exception);
                    LogManager.Log(string.Format("SetConfigurationSettings failed to execute reason = {0}", fault.Message));
                    LogManager.FinalizeReport("Failed", request.Context);

                }
                // GenerateFaultException handles the exception; the null return is reached only if
                // that call returns normally.
                SmFault.GenerateFaultException(exception);
                return null;
            }
            catch
            {
                // This bare catch is reached only by thrown objects that do not derive from
                // Exception.
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the SetNotificationSettings request.");
                return null;
            }
        }

        /// <summary>
        /// This method sets the notification settings
        /// </summary>
        /// <param name="request">SmSetNotificationRequest containg the notification settings</param>
        /// <returns>SmSetNotificationResponse</returns>
        public SmSetNotificationResponse SetNotificationSettings(SmSetNotificationRequest request)
        {
            // Validates the request, sets up the report, replicates to cluster members, and then
            // either sends a test mail or stores the settings, never both.
            LogUtility.WriteLog("SetNotificationSettings called");
            bool bcreateReport = false;
            try
            {
                if (request == null || request.NotifyInfo == null)
                {
                    SmExceptionHandler.ProcessSmError("Invalid Input: SetNotificationSettings request is not valid.");
                }

                InitializeReportSettings(request.Context);
                if (null == request.Context[OpTempdata._reportcreated] || request.Context[OpTempdata._reportcreated, Types._bool] == "true")
                {
                    bcreateReport = true;
                }

                // Replication runs before the local change, so members can be updated even if the
                // local step then fails.
                ReplicateNotificationSettings(request);
                LogManager.Log(string.Format("Configuration Manager now configuring Email notification parameters = {0}", request.NotifyInfo.ToString()));
                // request.Id is read here without a null check, so a request without an Id fails
                // at this point and goes to the catch.
                LogManager.NotifyEvent(request.Id.Id, "Setting the notification parameter settings");
                LogManager.LogReport(string.Format("Setting the following notification parameters\n{0}", request.NotifyInfo.ToString()), request.Context);

                SmSetNotificationResponse response = new SmSetNotificationResponse();
                // A test request only sends mail using the given settings. The stored SMConfigData
                // values are left unchanged, so settings can be tried before they are saved.
                if (request.TestEmail == true)
                {
                    SendEmailNotification(request.NotifyInfo);
                }
                else
                {
                    // Each NotifyInfo field maps to one SMConfigData property.
                    // GetNotificationSettings reads them back with the same mapping, so a field
                    // added here must also be added there.
                    SMConfigData.NotifyAuto = request.NotifyInfo.EnableSMTP;
                    SMConfigData.NotificationOnlyWhenOPFails = request.NotifyInfo.NotificationOnlyWhenOPFails;
                    SMConfigData.SmtpServer = request.NotifyInfo.SmtpServer;
                    SMConfigData.ToAddress = request.NotifyInfo.ToAddress;
                    SMConfigData.FromAddress = request.NotifyInfo.FromAddress;
                    SMConfigData.Subject = request.NotifyInfo.Subject;
                    SMConfigData.VerborseOutput = request.NotifyInfo.VerborseOutput;
                    SMConfigData.AttachReport = request.NotifyInfo.OperationReportAttached;
                    SMConfigData.EnableAsupOnFail = request.NotifyInfo.EnableAsupOnFail;
                    SMConfigData.EnableEMS = request.NotifyInfo.EnableEMS;
                    SMConfigData.EnableAutoSupport = request.NotifyInfo.EnableAsup;
                }

                LogUtility.WriteLog("SetNotificationSettings completed");
                if (bcreateReport)
                {
                    // The OK result is written only by the call that created the report; a call
                    // nested in SetConfigurationSettings leaves it to the outer call.
                    LogManager.FinalizeReport("OK", request.Context);

                }
                LogManager.NotifyEvent(request.Id.Id, "Notification parameter settings finished successfully", request.Context);
                return response;
            }
            catch (Exception exception)
            {
                if (bcreateReport)
                {
                    SmFault fault = SmExceptionHandler.ProcessError(exception);
                    LogManager.Log(string.Format("Notification parameter settings failed to execute reason = {0}", fault.Message));
                    LogManager.FinalizeReport("Failed", request.Context);
                }
                SmFault.GenerateFaultException(exception);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the SetNotificationSettings request.");
                return null;
            }
        }

        /// <summary>
        /// This method retrieves the notification settings
        /// </summary>
        /// <param name="request">SmGetNotificationRequest containg the notification settings</param>
        /// <returns>SmGetNotificationResponse</returns>
        public SmGetNotificationResponse GetNotificationSettings(SmGetNotificationRequest request)
        {
            // Always builds a new SmNotifyInfo from SMConfigData, so the response has a non-null
            // NotifyInfo whenever this method returns normally. GetConfigSettings relies on that
            // to report notification as configured.
            LogUtility.WriteLog("SetNotificationSettings called");
            try
            {
                SmGetNotificationResponse response = new SmGetNotificationResponse();
                response.NotifyInfo = new SmNotifyInfo();

                response.NotifyInfo.EnableSMTP = SMConfigData.NotifyAuto;
                response.NotifyInfo.NotificationOnlyWhenOPFails = SMConfigData.NotificationOnlyWhenOPFails;
                response.NotifyInfo.SmtpServer = SMConfigData.SmtpServer;
                response.NotifyInfo.ToAddress = SMConfigData.ToAddress;
                response.NotifyInfo.FromAddress = SMConfigData.FromAddress;
                response.NotifyInfo.Subject = SMConfigData.Subject;
                response.NotifyInfo.VerborseOutput = SMConfigData.VerborseOutput;
                response.NotifyInfo.OperationReportAttached = SMConfigData.AttachReport;
                response.NotifyInfo.EnableAsupOnFail = SMConfigData.EnableAsupOnFail;
                response.NotifyInfo.EnableEMS = SMConfigData.EnableEMS;
                response.NotifyInfo.EnableAsup = SMConfigData.EnableAutoSupport;
                LogUtility.WriteLog("GetNotificationSettings completed");
                return response;
            }
            catch (Exception exception)
            {
                SmFault.GenerateFaultException(exception);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the GetNotificationSettings request.");
                return null;
            }
        }

        /// <summary>
        /// sends email notification based on the stored notification settings
        /// </summary>
        public void SendEmailNotification()
        {
            SmGetNotificationRequest notifyRequest=new SmGetNotificationRequest();
            SmGetNotificationResponse notifyResponse=null;
            try
            {
                // Reads the stored settings and mails them with an empty body and no attachment.
                // Any exception, including a send failure rethrown by the private overload, is
                // only logged here.
                notifyRequest = new SmGetNotificationRequest(); ;
                notifyResponse = GetNotificationSettings(notifyRequest);
                if (notifyResponse != null)
                {
                    SendEmailNotification(notifyResponse.NotifyInfo);
                }
            }
            catch (Exception exception)
            {
                LogManager.Log("Exception caught in SmConfigurationManager.SendEmailNotification " + exception.Message);
            }

        }

        /// <summary>
        /// Only a non-null info with EnableSMTP set to false stops the send. A null info is not
        /// stopped here and is passed on to SmEmailNotifyInfo.
        /// </summary>
        public void SendEmailNotification(SmNotifyInfo notifyinfo)
        {
            if (notifyinfo != null && notifyinfo.EnableSMTP == false)
            {
                LogUtility.WriteLog("SendEmailNotification returned because EnableSMTP is set to false");
                return;
            }

            SmEmailNotifyInfo emailnotifyInfo = new SmEmailNotifyInfo(notifyinfo, string.Empty, string.Empty);
            SendEmailNotification(emailnotifyInfo);
        }

        /// <summary>
        /// Works like the overload above but adds a body and an attachment path. The attachment is
        /// still added only when SMConfigData.AttachReport is set.
        /// </summary>
        public void SendEmailNotification(SmNotifyInfo notifyinfo, string szBody, string szAttachment)
        {
            if (notifyinfo != null && notifyinfo.EnableSMTP == false)
            {
                LogUtility.WriteLog("SendEmailNotification returned because EnableSMTP is set to false");
                return;
            }

            SmEmailNotifyInfo emailnotifyInfo = new SmEmailNotifyInfo(notifyinfo, szBody, szAttachment);
            SendEmailNotification(emailnotifyInfo);
        }

        /// <summary>
        /// Uses the stored notification settings through the shared instance and overrides only the
        /// subject, when one is given. Nothing is sent when the stored settings cannot be read or
        /// EnableSMTP is false.
        /// </summary>
        public void SendEmailNotification(string szSubject, string szBody, string szAttachment)
        {
            SmGetNotificationRequest notifyRequest = new SmGetNotificationRequest();
            SmGetNotificationResponse notifyResponse = SmConfigurationManager.GetConfigurationManager().GetNotificationSettings(notifyRequest);

            if (notifyResponse != null && notifyResponse.NotifyInfo != null)
            {
                if (notifyResponse.NotifyInfo.EnableSMTP == false)
                {
                    LogUtility.WriteLog("SendEmailNotification returned because EnableSMTP is set to false");
                    return;
                }
                if (string.IsNullOrEmpty(szSubject) == false)
                {
                    // The subject is changed on the response object that was just built from
                    // SMConfigData, so the stored subject stays as it was.
                    notifyResponse.NotifyInfo.Subject = szSubject;
                }
                SmEmailNotifyInfo emailnotifyInfo = new SmEmailNotifyInfo(notifyResponse.NotifyInfo, szBody, szAttachment);
                SendEmailNotification(emailnotifyInfo);
            }
        }


        /// <summary>
        /// Builds and sends one UTF-8 mail through an SmtpClient for the configured server.
        /// Failures are logged and then thrown again, so a failed test mail reaches
        /// SetNotificationSettings as an error.
        /// </summary>
        private void SendEmailNotification(SmEmailNotifyInfo notifyinfo)
        {
            try
            {
                if (notifyinfo == null)
                {
                    LogManager.Log("SendEmailNotification is returned because SMConfigData.NotifyAuto is null");
                    return;
                }
                LogManager.Log(string.Format("SendEmailNotification called value = {0}", notifyinfo.ToString()));

                // Only the server name is given, so SmtpClient uses its default port.
                SmtpClient client = new SmtpClient(notifyinfo.SmtpServer);
                using (MailMessage message = new MailMessage())
                {
                    Attachment attachment = null;
                    message.From = new MailAddress(notifyinfo.FromAddress);
                    // MailMessage.To.Add accepts a comma-separated list, so ToAddress can name
                    // several recipients.
                    message.To.Add(notifyinfo.ToAddress);
                    message.Body = notifyinfo.Body;
                    message.BodyEncoding = System.Text.Encoding.UTF8;
                    message.Subject = notifyinfo.Subject;
                    message.SubjectEncoding = System.Text.Encoding.UTF8;
                    // Whether the attachment is added depends on the stored AttachReport flag, not
                    // on the flag in the info being sent.
                    if (!string.IsNullOrEmpty(notifyinfo.Attachment) && SMConfigData.AttachReport)
                    {
                        attachment = new Attachment(notifyinfo.Attachment);
                        message.Attachments.Add(attachment);
                    }
                    client.Send(message);
                    // The attachment is disposed after sending so its file is released; the
                    // message itself is disposed by the using block.
                    if (attachment != null)
                    {
                        attachment.Dispose();
                    }

                }
            }
            catch (Exception exception)
            {
                LogManager.Log("SendEmailNotification thrown an exception reason = " + exception.Message);
                throw exception;
            }

        }

        /// <summary>
        /// Gets the report settings
        /// </summary>
        /// <param name="request">SmGetReportSettingsRequest</param>
        /// <returns>SmGetReportSettingsResponse</returns>
        public SmGetReportSettingsResponse GetReportSettings(SmGetReportSettingsRequest request)
        {
            // Returns the stored report directory and, separately, whether the report share can be
            // reached on this machine. The two can disagree, for example a stored path whose share
            // no longer exists.
            LogUtility.WriteLog("GetReportSettings called");
            try
            {
                SmGetReportSettingsResponse response = new SmGetReportSettingsResponse();
                response.ReportDirectory = SMConfigData.ReportDirectoryPath;                
                // The share is checked on the local machine only, whatever host the caller is
                // asking about.
                if (!DoesShareExist(Environment.MachineName, ReportConstants._reportShare))
                {
                    response.ReportShareConfigured = false;
                }
                else
                {
                    response.ReportShareConfigured = true;
                }
                LogUtility.WriteLog("GetReportSettings completed");
                return response;
            }
            catch (Exception exception)
            {
                SmFault.GenerateFaultException(exception);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the GetNotificationSettings request.");
                return null;
            }
        }

        /// <summary>
        /// This method returns true if the share exist on the host
        /// </summary>
        /// <param name="hostName">host name</param>
        /// <param name="shareName">share name</param>
        /// <returns>true or false</returns>
        public static bool DoesShareExist(string hostName, string shareName)
        {
            // Tests a share by listing the files at \\host\share\. Any exception counts as not
            // existing, whether the share is missing, the host is unreachable or access is denied.
            LogManager.Log(string.Format("DoesShareExist called for hostname = {0}, sharename = {1}", hostName, shareName));
            bool bshareExist = true;
            try
            {
                // For host HOST and share S, the path listed is \\HOST\S\.
                string networkDirectory = string.Format(@"\\{0}\{1}\", hostName, shareName);
                string[] directoryFiles = Directory.GetFiles(networkDirectory);
            }
            catch (Exception exception)
            {
                LogManager.Log(string.Format("DoesShareExist thrown an exception = {0}", exception.Message));
                bshareExist = false;
            }
            finally
            {
                LogManager.Log(string.Format("DoesShareExist called for hostname = {0} shareexist = {1}", hostName,bshareExist));
            }
            return bshareExist;
        }

        

        /// <summary>
        /// This API create a directory of given type under the share path
        /// </summary>
        /// <param name="strHost">host name</param>
        /// <param name="strType">report directory type</param>
        public static void CreateReportDirectory(string strHost, string strType)
        {
            // Creates \\host\share\type under the report share when it is missing. The path goes
            // through the share, so the share must exist first, and CreateReportShare makes sure
            // of that before calling this.
            LogManager.Log(string.Format("SmConfigurationManager::CreateReportDirectory entered for directory = {0}",strType));                        
            string reportDir = string.Format(@"\\{0}\{1}\{2}", strHost, ReportConstants._reportShare, strType);
            if (!Directory.Exists(reportDir))
            {
                LogManager.Log("SmConfigurationManager::CreateReportDirectory does not exist, creating the new one");
                DirectoryInfo dirInfo=Directory.CreateDirectory(reportDir);
                LogManager.Log("SmConfigurationManager::CreateReportDirectory does not exist, creating the new one succeeded");              
            }
            LogManager.Log("SmConfigurationManager::finished");
        }

        /// <summary>
        /// This method creates the report share
        /// </summary>
        /// <param name="sReportDirectory">Report directory</param>
        public static void CreateReportShare(string sReportDirectory)
        {
            // Makes sure the local report directory exists, then shares it under the report share
            // name if that share cannot yet be reached, and finally creates the backup, restore
            // and config subfolders.
            LogManager.Log(string.Format("SmConfigurationManager::CreateReportShare called with report directory = {0}", sReportDirectory));
            if (!Directory.Exists(sReportDirectory))
            {
                LogManager.Log("Since the report directory does not exist, creating it");
                // The directory must exist before it can be shared.
                Directory.CreateDirectory(sReportDirectory);
            }

            // If the share already exists, the method returns early. The subfolders are therefore
            // created only when the share itself is created here, and an existing share that
            // points at another directory is left as it is.
            if (DoesShareExist(Environment.MachineName, ReportConstants._reportShare))
            {
                return;
            }
            LogManager.Log("DoesShareExist returned false, so creating the share");
            LogManager.Log("SMNativeSystemAdaptor::CreateShare called");
            SnapMgrAdaptor.SMNativeSystemAdaptor systemAdaptor = new SnapMgrAdaptor.SMNativeSystemAdaptor();
            systemAdaptor.CreateShare(ReportConstants._reportShare, sReportDirectory, Environment.MachineName, ReportConstants.reportRemark, string.Empty);
            LogManager.Log("SMNativeSystemAdaptor::CreateShare returned success");
          
            // These run after CreateShare because their paths go through the new share.
            CreateReportDirectory(Environment.MachineName, ReportConstants._backup_report_directory);
            CreateReportDirectory(Environment.MachineName, ReportConstants._restore_report_directory);
            CreateReportDirectory(Environment.MachineName, ReportConstants._config_report_directory);
            LogManager.Log("SmConfigurationManager::CreateReportShare returned");

        }

        /// <summary>
        /// This method sets the report settings 
        /// </summary>
        /// <param name="request"> SmSetReportSettingsRequest</param>
        /// <returns>SmSetReportSettingsResponse</returns>
        public SmSetReportSettingsResponse SetReportSettings(SmSetReportSettingsRequest request)
        {
            // Validates the input, replicates to cluster members, creates and validates the local
            // directory, makes sure the share and report exist, and stores the path in
            // SMConfigData last. The stored path therefore changes only if every earlier local
            // step succeeded.
            LogUtility.WriteLog("SetReportSettings called");
            bool bcreateReport = false;
            try
            {
                if (request == null || string.IsNullOrEmpty(request.ReportDirectory) || request.SmReportOwnerNode == null)
                {
                    SmExceptionHandler.ProcessSmError("Invalid Input: SetReportSettings request is not valid.");                    
                }

                // Replication happens before local validation, so members can take a path that
                // this node then rejects.
                ReplicateReportSettings(request);
                // The directory is created before ValidateReportPath runs; DirectoryInfo.Create
                // does nothing when the directory already exists.
                DirectoryInfo info = new DirectoryInfo(request.ReportDirectory);
                info.Create();

                LogManager.NotifyEvent(request.Id.Id, "Validating the report path settings");
                // This validation request is new and not marked internal. When the owner is a
                // cluster, ValidateReportPath therefore also checks the path on the other members,
                // even on a call that was itself replicated.
                SmValidateReportPathRequest validateReq = new SmValidateReportPathRequest()
                {
                    ReportPath = request.ReportDirectory,
                    SmReportOwnerNode = request.SmReportOwnerNode
                };
                ValidateReportPath(validateReq);

                SmConfigurationManager.CreateReportShare(request.ReportDirectory);
                InitializeReportSettings(request.Context);

                if (null == request.Context[OpTempdata._reportcreated] || request.Context[OpTempdata._reportcreated, Types._bool] == "true")
                {
                    bcreateReport = true;
                }

                LogManager.LogReport(string.Format("Configuration Manager now configuring report path= {0}", request.ReportDirectory), request.Context);
                LogManager.NotifyEvent(request.Id.Id, "Setting the report path settings");
                SmSetReportSettingsResponse response = new SmSetReportSettingsResponse();
                // This is the only place the report path is stored, and GetReportSettings and
                // GetConfigSettings read it back.
                SMConfigData.ReportDirectoryPath = request.ReportDirectory;
                if (bcreateReport)
                {
                    LogManager.FinalizeReport("OK", request.Context);
                }
                LogManager.NotifyEvent(request.Id.Id, "Report path  settings finished successfully", request.Context);
                return response;
            }
            catch (Exception exception)
            {
                if (bcreateReport)
                {
                    SmFault fault = SmExceptionHandler.ProcessError(exception);
                    LogManager.Log(string.Format("Report path settings failed to execute reason = {0}", fault.Message));
                    LogManager.FinalizeReport("Failed", request.Context);
                }
                SmFault.GenerateFaultException(exception);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the SetNotificationSettings request.");
                return null;
            }
        }

        /// <summary>
        /// Gets the Snapinfo settings
        /// </summary>
        /// <param name="request"> SmGetSnapInfoSettingsRequest</param>
        /// <returns>SmGetSnapInfoSettingsResponse</returns>
        public SmGetSnapInfoSettingsResponse GetSnapInfoSettings(SmGetSnapInfoSettingsRequest request)
        {
            try
            {
                // The SnapInfo directory is looked up per host in SMConfigData. Platform and
                // version always describe the machine running this service, not request.Host.
                LogUtility.WriteLog("SmConfigurationManager::GetSnapInfoSettings-Enter");
                
                SmGetSnapInfoSettingsResponse response = new SmGetSnapInfoSettingsResponse();
                response.SnapInfoDirectory = SMConfigData.GetSnapInfoDirectoryPath(request.Host);
                OperatingSystem os = Environment.OSVersion;
                response.Platform = os.Platform.ToString();
                response.MajorVer = os.Version.Major;
                response.MinorVer = os.Version.Minor;
                return response;
            }
            catch (Exception exception)
            {
                SmFault.GenerateFaultException(exception);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the GetNotificationSettings request.");
                return null;
            }
            finally
            {
                LogUtility.WriteLog("SmConfigurationManager::GetSnapInfoSettings-Exit");
            }

        }

        private void ReplicateSnapInfoSettings(SmSetSnapInfoSettingsRequest request)
        {
            // Fans out SnapInfo settings only when WMI shows request.Host is in a cluster and the
            // returned CSV owner name equals request.Host, ignoring case. Every other case is
            // handled as a dedicated system, and nothing is replicated.
            bool bisInternal = SmWebServiceRequestHelper.IsInternalRequest(request);
            LogUtility.WriteLog(string.Format("ReplicateSnapInfoSettings host is SmCluster internal value = {0}", bisInternal));
            if (bisInternal == false)
            {
                LogUtility.WriteLog(string.Format("ReplicateSnapInfoSettings host internal value = {0}, so now start replicating to all cluster nodes", bisInternal));
                LogUtility.WriteLog(string.Format("Checking if [{0}] is a clustered system..", request.Host));

                List<string> members = new List<string>();
                SMWMIClusterWrapper wrapper = new SMWMIClusterWrapper(request.Host);
                bool bcluster = false;
                string csvOwner = string.Empty;
                // IsClusterSystem fills in the CSV owner name and the member list used below.
                bcluster = wrapper.IsClusterSystem(out csvOwner, out members);

                if (bcluster == false)
                    LogUtility.WriteLog(string.Format("[{0}] is not a clustered system.", request.Host));

                //if it is a cluster and csvOnwer not equals to host name, it means it is other than cluster shared volume 
                if (bcluster && (csvOwner.ToLower() != request.Host.ToLower()))
                {
                    LogUtility.WriteLog(string.Format("[{0}] is a clustered system. The setsnapinforequest came in for a dedicated system, skipping replication", request.Host));
                    bcluster = false;
                }

                if (bcluster)
                {
                    LogUtility.WriteLog("ReplicateSnapInfoSettings host is SmCluster");
                    if (members != null && members.Count > 0)
                    {
                        foreach (string node in members)
                        {
                            // The local node is skipped because SetSnapInfoSettings stores the
                            // setting here itself after this returns.
                            if (node.ToLower() == Environment.MachineName.ToLower())
                                continue;

                            if (false == SmHostRegistrationManager.CheckSMHVAvailable(node))
                            {
                                LogUtility.WriteLog("CheckSMHVAvailable returned false for hostName = " + node);
                                continue;
                            }

                            LogUtility.WriteLog(string.Format("ReplicateSnapInfoSettings host is now called for cluster member = {0}", node));
                            // The copy keeps the original Host, directory, volume GUID, id and
                            // storage type, and it is marked internal. Each member therefore
                            // stores the same entry under the same host key without fanning out
                            // again.
                            SmSetSnapInfoSettingsRequest replicateReq = new SmSetSnapInfoSettingsRequest()
                            {
                                Host = request.Host,
                                SnapInfoDirectory = request.SnapInfoDirectory,
                                SnapInfoVolumeGuid = request.SnapInfoVolumeGuid,
                                Id = request.Id,
                                StorageType = request.StorageType
                            };

                            SmWebServiceRequestHelper.SetInternalRequest(replicateReq, true);
                            SnapManagerServer client = new SnapManagerServer(node, PortHelper.GetPortHelper().GetPort(node));
                            ConfigMgmtServiceClient mgr2 = ConfigMgmtServiceClientFactory.CreateInstance(client);
                            IConfigManagementServiceChannel channel = mgr2.channel;
                            // Like the other fan-outs, a failing member call throws out of the
                            // loop and reaches the caller's catch.
                            SmSetSnapInfoSettingsResponse snapRep = channel.SetSnapInfoSettings(replicateReq);
                            LogUtility.WriteLog(string.Format("ReplicateSnapInfoSettings host call done for cluster member = {0}", node));
                        }
                    }
                }
                else
                    LogUtility.WriteLog("ReplicateSnapInfoSettings returned on else");
            }
        }

        /// <summary>
        /// This method sets the Snapinfo directory to be used
        /// </summary>
        /// <param name="request">SmSetSnapInfoSettingsRequest containing the snapinfo directory path</param>
        /// <returns>SmSetSnapInfoSettingsResponse</returns>
        public SmSetSnapInfoSettingsResponse SetSnapInfoSettings(SmSetSnapInfoSettingsRequest request)
        {
            // Follows the same order as SetNotificationSettings: set up the report, replicate,
            // store, then finalize. The settings are kept per host through
            // SMConfigData.SetSnapInfoSettings.
            LogUtility.WriteLog("SetSnapInfoSettings called");
            bool bcreateReport = false;
            try
            {

                if (request == null)
                {
                    SmExceptionHandler.ProcessSmError("Invalid Input: SetSnapInfoSettings request is not valid.");
                }

                InitializeReportSettings(request.Context);
                // A null flag is treated as a created report, as in the other Set methods.
                if (null == request.Context[OpTempdata._reportcreated] || request.Context[OpTempdata._reportcreated, Types._bool] == "true")
                {
                    bcreateReport = true;
                }

                ReplicateSnapInfoSettings(request);
                LogManager.NotifyEvent(request.Id.Id, "Setting the SnapInfo settings");
                LogManager.LogReport(string.Format("Setting the SnapInfo path = {0}", request.SnapInfoDirectory), request.Context);

                SmSetSnapInfoSettingsResponse response = new SmSetSnapInfoSettingsResponse();
                // The local store comes after replication, so a member failure also stops the
                // local store.
                SMConfigData.SetSnapInfoSettings(request.Host, request.SnapInfoDirectory, request.SnapInfoVolumeGuid, request.StorageType);
                LogManager.NotifyEvent(request.Id.Id, "SnapInfo path settings finished successfully", request.Context);
                if (bcreateReport)
                {
                    LogManager.FinalizeReport("OK", request.Context);
                }
                return response;
            }
            catch (Exception exception)
            {
                if (bcreateReport)
                {
                    SmFault fault = SmExceptionHandler.ProcessError(exception);
                    LogManager.Log(string.Format("SnapInfo path settings failed to execute reason = {0}", fault.Message));
                    LogManager.FinalizeReport("Failed", request.Context);
                }
                SmFault.GenerateFaultException(exception);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the SetSnapInfoSettings request.");
                return null;
            }
            finally
            {
                LogUtility.WriteLog("SmConfigurationManager::SetSnapInfoSettings-Exit");
            }

        }

        /// <summary>
        /// This method returns the text from the file
        /// </summary>
        /// <param name="request">SmGetFileTextRequest</param>
        /// <returns>SmGetFileTextResponse</returns>
        public SmGetFileTextResponse GetFileText(SmGetFileTextRequest request)
        {
            try
            {
                // Reads the named file through FileSystemHelper.GetText, decompressing it when
                // request.Data marks the data as compressed. Data may be null, which means the
                // file is plain text.
                LogUtility.WriteLog("SmConfigurationManager::GetFileText-Enter");
                if (request == null || string.IsNullOrEmpty(request.File))
                {
                    SmExceptionHandler.ProcessSmError("Invalid Input: SmConfigurationManager::SetFileText request is not valid.");
                }

                // Only the exact string true turns compression on; any other value, or a missing
                // Data, means plain text.
                bool compressionEnabled = (request.Data != null && request.Data[SmBackupMetadata.has_compressed_data, Types._bool] == "true") ? true:false;
                LogUtility.WriteLog("Compression is " + compressionEnabled);
                
                SmGetFileTextResponse response = new SmGetFileTextResponse();
                string text = string.Empty;
                FileSystemHelper.GetText(request.File,compressionEnabled, out text);
                response.Text = text;
                return response; 
            }
            catch (Exception exception)
            {
                SmFault.GenerateFaultException(exception);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the GetFileText request.");
                return null;
            }
            finally
            {
                LogUtility.WriteLog("SmConfigurationManager::GetFileText-Exit");
            }

        }

        /// <summary>
        /// This method writes the text to the file
        /// </summary>
        /// <param name="request">SmSetFileTextRequest</param>
        /// <returns>SmSetFileTextResponse</returns>
        public SmSetFileTextResponse SetFileText(SmSetFileTextRequest request)
        {
            try
            {
                LogUtility.WriteLog("SmConfigurationManager::SetFileText-Enter");

                if (request == null || string.IsNullOrEmpty(request.File))
                {
                    SmExceptionHandler.ProcessSmError("Invalid Input: SmConfigurationManager::SetFileText request is not valid.");
                }

                // A null text is replaced by an empty string, so SetText always gets a value and
                // an empty file is written.
                if (request.Text == null)
                {
                    request.Text = string.Empty;
                }

                // Uses the same compression rule as GetFileText, so text written compressed must
                // be read back with the same flag.
                bool compressionEnabled = (request.Data != null && request.Data[SmBackupMetadata.has_compressed_data, Types._bool] == "true") ? true : false;
                LogUtility.WriteLog("Compression is " + compressionEnabled);

                SmSetFileTextResponse response = new SmSetFileTextResponse();
                FileSystemHelper.SetText(request.File, compressionEnabled, request.Text);
                return response;
            }
            catch (Exception exception)
            {
                SmFault.GenerateFaultException(exception);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the SetFileText request.");
                return null;
            }
            finally
            {
                LogUtility.WriteLog("SmConfigurationManager::SetFileText-Exit");
            }

        }

        public static bool ValidateHostConfig(string sHostName)
        {
            // Asks the host's own configuration service for GetConfigSettings and returns true
            // only when notification, report and SnapInfo are all configured there. Any failure,
            // including an unreachable host, gives false after logging.
            LogUtility.WriteLog("SmConfigurationManager::ValidateHostConfig-Enter");  
            bool blSMHVConfigured = false;
            try
            {
                SmGetConfigSettingsRequest getRequest = new SmGetConfigSettingsRequest();
                SmGetConfigSettingsResponse getResponse = new SmGetConfigSettingsResponse();
                getRequest.Host = sHostName;
                SnapManagerServer client = new SnapManagerServer(sHostName, PortHelper.GetPortHelper().GetPort(sHostName));
                ConfigMgmtServiceClient mgr2 = ConfigMgmtServiceClientFactory.CreateInstance(client);
                IConfigManagementServiceChannel channel = mgr2.channel;
                getResponse = channel.GetConfigSettings(getRequest);
                // The non-short-circuit & evaluates all three flags; the result is the same as it
                // would be with &&.
                blSMHVConfigured = getResponse.NotificationConfigured & getResponse.ReportConfigured & getResponse.SnapInfoConfigured;
            }
            catch (Exception exception)
            {
                SmFault smFault = SmExceptionHandler.ProcessError(exception);
                LogUtility.WriteLog(string.Format("SmConfigurationManager::IsSMcoreConfigured thrown an exception reason = {0}", smFault.Message));                 
            }
            LogUtility.WriteLog(string.Format("SmConfigurationManager::IsSMcoreConfigured returned value = {0}", blSMHVConfigured));
            return blSMHVConfigured;
        }



        /// <summary>
        /// This method calls the IsSMcoreConfigured with bdolivecheck flag set to true
        /// returning immediately if the host in question is not reachable if the status is unavailable 
        /// </summary>
        public static bool IsSMcoreConfigured(string sHostName, string port, string clusterName, SmHostStatus status, out List<string> ConfigurationMessage, out bool bhostReachecble)
        {
            // A host already known to be down returns false at once, with three messages and no
            // network call. Otherwise the work goes to the other overload with bDoLiveCheck set to
            // true, which skips that overload's CheckSMHVAvailable probe.
            LogUtility.WriteLog("SmConfigurationManager::IsSMcoreConfigured2-Enter");  
            bool bconfigured = false;
            ConfigurationMessage = new List<string>();
            bhostReachecble = true;
            try
            {
                if (status == SmHostStatus.eHostDown)
                {
                    ConfigurationMessage.Add(string.Format("Could not establish the connection to the host {0}", sHostName));
                    ConfigurationMessage.Add("This could be because the target host is down or SnapManager for Hyper-V webservice is not started on the target host");
                    ConfigurationMessage.Add("Please make sure that target host is running and the SnapManager for Hyper-V webservice is started as well.");
                    LogUtility.WriteLog(ConfigurationMessage[0]);
                    return false;
                }

                return SmConfigurationManager.IsSMcoreConfigured(sHostName, port, clusterName, true, out ConfigurationMessage, out bhostReachecble);
            }
            catch (Exception exception)
            {
                SmFault fault = SmExceptionHandler.ProcessError(exception);
                LogUtility.WriteLog(string.Format("SmConfigurationManager::IsSMcoreConfigured2 thrown an exception reason = {0}", fault.Message));
            }
            LogUtility.WriteLog(string.Format("SmConfigurationManager::IsSMcoreConfigured2 returned value = {0}", bconfigured));
            return bconfigured;
        }

        /// <summary>
        /// This method checks if the configurations required to run the product on the host is completed or not
        /// If not completed it returns right away. If completed then it returns true
        /// </summary>
        public static bool IsSMcoreConfigured(string sHostName, string port, string sClusterName, bool bDoLiveCheck,out List<string> ConfigurationMessage, out bool bhostReachecble)
        {
            // Connects to sHostName on the given port, asks for its configuration state and adds
            // one message for each missing part. The settings are requested for the cluster name
            // when one is given, otherwise for the host, so a clustered host is judged by the
            // cluster's SnapInfo entry.
            LogUtility.WriteLog("SmConfigurationManager::IsSMcoreConfigured-Enter");  
            bool bconfigured = false;
            ConfigurationMessage = new List<string>();
            SmGetConfigSettingsRequest getRequest = new SmGetConfigSettingsRequest();
            bhostReachecble = true;
            try
            {

                SmGetConfigSettingsResponse getResponse = new SmGetConfigSettingsResponse();
                if(string.IsNullOrEmpty(sClusterName))
                {
                    getRequest.Host = sHostName;
                }
                else
                {
                    getRequest.Host = sClusterName;
                }
                //returning immediately if the host in question is not reachable
                if (bDoLiveCheck == false)
                {
                    if (false == SmHostRegistrationManager.CheckSMHVAvailable(sHostName))
                    {
                        ConfigurationMessage.Add(string.Format("Could not establish the connection to the host {0}", sHostName));
                        ConfigurationMessage.Add("This could be because the target host is down or SnapManager for Hyper-V webservice is not started on the target host");
                        ConfigurationMessage.Add("Please make sure that target host is running and the SnapManager for Hyper-V webservice is started as well.");
                        LogUtility.WriteLog(ConfigurationMessage[0]);
                        return false;
                    }
                }

                // The connection always goes to sHostName, even when the settings are requested
                // for the cluster name.
                SnapManagerServer client = new SnapManagerServer(sHostName, port);
                ConfigMgmtServiceClient mgr2 = null;
                IConfigManagementServiceChannel channel = null;
                // Only a failure to create the client marks the host unreachable. A failure of the
                // later GetConfigSettings call is caught below and leaves bhostReachecble true.
                try
                {
                    mgr2 = ConfigMgmtServiceClientFactory.CreateInstance(client);
                    channel = mgr2.channel;
                }
                catch (Exception e)
                {
                    LogManager.Log("CreateInstance error in IsSMcoreConfigured.Host name:", e);
                    bhostReachecble = false;
                    return false;
                }

                getResponse = channel.GetConfigSettings(getRequest);

                if (getResponse.NotificationConfigured == false)
                    ConfigurationMessage.Add("Notification configuration not completed on the host " + sHostName);
                if (getResponse.ReportConfigured == false)
                    ConfigurationMessage.Add("Report configuration not completed on the host " + sHostName);
                // This message names getRequest.Host, which is the cluster name when one was
                // given, because the SnapInfo settings are looked up under that name.
                if (getResponse.SnapInfoConfigured == false)
                    ConfigurationMessage.Add("SnapInfo configuration not completed on the host " + getRequest.Host);

                // versionCheck is fixed at true, so only the three configuration flags decide the
                // result.
                bool versionCheck = true;

                bconfigured = getResponse.NotificationConfigured & getResponse.ReportConfigured & getResponse.SnapInfoConfigured & versionCheck;
            }
            catch (Exception exception)
            {
                // Any failure after the connection is made adds one message with the fault text,
                // and the method returns false.
                SmFault fault = SmExceptionHandler.ProcessError(exception);
                LogUtility.WriteLog(string.Format("SmConfigurationManager::IsSMcoreConfigured thrown an exception reason = {0}", fault.Message));
                string msg = string.Format("IsSMCoreConfigured returned a failure for host :{0} reason :{1}", getRequest.Host, fault.Message);
                ConfigurationMessage.Add(msg);
            }
            LogUtility.WriteLog(string.Format("SmConfigurationManager::IsSMcoreConfigured returned value = {0}", bconfigured));
            return bconfigured;
        }

        
        /// <summary>
        /// This method gets the current configuration setting
        /// </summary>
        /// <param name="request"> SMGetConfigSettingsRequest</param>
        /// <returns> SmGetConfigSettingsResponse </returns>
        public SmGetConfigSettingsResponse GetConfigSettings(SmGetConfigSettingsRequest request)
        {
            // Calls this object's own Get methods and turns their results into three flags.
            // Notification counts as configured whenever its settings can be read, report when a
            // report directory is stored, and SnapInfo when a directory is stored for
            // request.Host. The response also carries the install folder and the SnapDrive and
            // NextGen versions.
            SmGetConfigSettingsResponse response = new SmGetConfigSettingsResponse();
            try
            {
                LogUtility.WriteLog("SmConfigurationManager::GetConfigSettings-Enter");
                if (request == null)
                {
                    SmExceptionHandler.ProcessSmError("Invalid Input: GetConfigSettings request is not valid.");
                }

                SmGetNotificationRequest notifyReq = new SmGetNotificationRequest();
                SmGetNotificationResponse notifyRes = null;
              
                notifyRes = GetNotificationSettings(notifyReq);
                if (notifyRes == null || notifyRes.NotifyInfo == null)
                {
                   response.NotificationConfigured = false;
                }
                else
                {
                    response.NotificationConfigured = true;
                }

                SmGetReportSettingsRequest reportReq = new SmGetReportSettingsRequest();
                SmGetReportSettingsResponse reportRes = null;
                reportRes = GetReportSettings(reportReq);
                // ReportShareConfigured is not considered here, so a stored path whose share is
                // missing still counts as configured.
                if (reportRes == null || string.IsNullOrEmpty(reportRes.ReportDirectory))
                {
                    response.ReportConfigured = false;
                }
                else
                {
                    response.ReportConfigured = true;
                }

                SmGetSnapInfoSettingsRequest snapReq = new SmGetSnapInfoSettingsRequest();
                SmGetSnapInfoSettingsResponse snapRes = new SmGetSnapInfoSettingsResponse();
                // The SnapInfo check uses the host from the request, which IsSMcoreConfigured sets
                // to the cluster name when one is given.
                snapReq.Host = request.Host;
                snapRes = GetSnapInfoSettings(snapReq);
                if (snapRes == null || string.IsNullOrEmpty(snapRes.SnapInfoDirectory))
                {
                    response.SnapInfoConfigured = false;
                }
                else
                {
                    response.SnapInfoConfigured = true;
                }

                // The install path is the folder of the assembly that holds this class.
                string strInstallPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                strInstallPath = Path.GetDirectoryName(strInstallPath);
                response.SMHVInstallPath = strInstallPath;
                
                response.NextGenVersion = GetNextGenVersion();
                response.SDWVersion = GetSDWVersion();

                // GetSDWVersion never returns null, so reading FileVersion here does not fail when
                // SnapDrive is missing.
                LogUtility.WriteLog(string.Format(" SnapInfoConfigured = {0} ReportConfigured = {1} NotificationConfigured = {2} SMHV install path = {3} SDW version = {4}",
                                                    response.SnapInfoConfigured, response.ReportConfigured, response.NotificationConfigured,
                                                        response.SMHVInstallPath, response.SDWVersion.FileVersion));
                return response;

            }
            catch (Exception exception)
            {
                
                SmFault.GenerateFaultException(exception);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the GetConfigSettings request.");
                return null;
            }
            finally
            {
                LogUtility.WriteLog(string.Format("SmConfigurationManager::GetConfigSettings-Exit with values {0}", response));
            }

        }

        /// <summary>
        /// This method validates the script passed to it.
        /// </summary>
        public SmValidateScriptsResponse ValidateScript(SmValidateScriptsRequest request)
        {
            SmValidateScriptsResponse response = new SmValidateScriptsResponse();
            try
            {
                // Only checks that the script path exists as a file on the machine running this
                // service. The script's content is not examined and nothing is run.
                LogUtility.WriteLog("SmConfigurationManager::ValidateScript-Enter");
                if (request == null || string.IsNullOrEmpty(request.Script))
                {                    
                    SmExceptionHandler.ProcessSmError("Invalid Input: ValidateScript request is not valid.");
                }
                LogUtility.WriteLog(string.Format("SmConfigurationManager::ValidateScript = {0}", request.Script));
                if (!File.Exists(request.Script))
                {
                    SmExceptionHandler.ProcessSmError("Script path does not exist on the host");
                }
                return response;
            }
            catch (Exception exception)
            {
                SmFault.GenerateFaultException(exception);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the ValidateScript request.");
                return null;
            }
            finally
            {
                LogUtility.WriteLog(string.Format("SmConfigurationManager::ValidateScript-Exit with values {0}", response));
            }

        }


        /// <summary>
        /// Runs ValidateReportPath on each other reachable cluster member, but only for a request
        /// that is not internal and whose owner is a cluster. Each member gets an internal copy
        /// owned by the member itself, so every node checks the path against its own drives. A
        /// member failure throws out of the loop.
        /// </summary>
        private void ValidateReportSettingsAllNodes(SmValidateReportPathRequest request)
        {
            bool bisInternal = SmWebServiceRequestHelper.IsInternalRequest(request);
            LogUtility.WriteLog(string.Format("ValidateReportSettingsAllNodes internal value = {0}", bisInternal));
            if (bisInternal == false && request.SmReportOwnerNode is SmCluster)
            {
                LogUtility.WriteLog(string.Format("ValidateReportSettingsAllNodes internal value = {0}, so now start replicating to all cluster nodes", bisInternal));
                LogUtility.WriteLog("ValidateReportSettingsAllNodes host is SmCluster");
                SmCluster item = request.SmReportOwnerNode as SmCluster;
                if (item != null && item.Members.Count > 0)
                {
                    foreach (string member in item.Members)
                    {
                        if (member.ToLower() == Environment.MachineName.ToLower())
                            continue;

                        if (false == SmHostRegistrationManager.CheckSMHVAvailable(member))
                        {
                            LogUtility.WriteLog("CheckSMHVAvailable returned false for hostName = " + member);
                            continue;
                        }

                        LogUtility.WriteLog(string.Format("ValidateReportSettingsAllNodes host is now called for cluster member = {0}", member));
                        SmHost host1 = new SmHost
                        {
                            Name = member
                        };
                        SmValidateReportPathRequest request1 = new SmValidateReportPathRequest
                        {
                            SmReportOwnerNode = host1,
                            ReportPath = request.ReportPath
                        };
                        
                        SmWebServiceRequestHelper.SetInternalRequest(request1, true);
                        SnapManagerServer client = new SnapManagerServer(member, PortHelper.GetPortHelper().GetPort(member));
                        ConfigMgmtServiceClient mgr2 = ConfigMgmtServiceClientFactory.CreateInstance(client);
                        IConfigManagementServiceChannel channel = mgr2.channel;
                        SmValidateReportPathResponse volResp = channel.ValidateReportPath(request1);                        
                        LogUtility.WriteLog(string.Format("ValidateReportSettingsAllNodes host call done for cluster member = {0}", member));
                    }
                }
            }
        }

        /// <summary>
        /// This method validates report path 
        /// </summary>
        /// <param name="request"> SmValidateReportPathRequest</param>
        /// <returns>SmValidateReportPathResponse</returns>
        public SmValidateReportPathResponse ValidateReportPath(SmValidateReportPathRequest request)
        {
            SmValidateReportPathResponse response = new SmValidateReportPathResponse();
            try
            {
                // Checks that the drive part of the report path is one of the drives that
                // GetDrives reports for the owner node. The same check is first run on the other
                // cluster members.
                LogUtility.WriteLog("SmConfigurationManager::ValidateReportPath-Enter");
                if (request == null || string.IsNullOrEmpty(request.ReportPath))
                {
                    SmExceptionHandler.ProcessSmError("Invalid Input: ValidateReportPath request is not valid.");
                    
                }
                LogUtility.WriteLog(string.Format("SmConfigurationManager::ValidateReportPath = {0}", request.ReportPath));
                ValidateReportSettingsAllNodes(request);

                // The root is the text before the first backslash, so D:\Reports\SMHV gives D:. A
                // path with no backslash, or one starting with a backslash such as a UNC path,
                // leaves the root empty, and the check then passes only if GetDrives lists an
                // empty entry.
                int nIndex = request.ReportPath.IndexOf(@"\");
                string reportRoot = string.Empty;
                if(nIndex > 0)
                {
                    reportRoot = request.ReportPath.Substring(0,nIndex);
                }

                //Check if report root host exist
                List<string> hostDrives = new List<string>();
                // The drives come from the owner node in the request, which for a replicated copy
                // is the member itself.
                hostDrives = SmHostRegistrationManager.GetHostRegistrationMgr().GetDrives(request.SmReportOwnerNode);
                bool bisFoundDrive = false;
                if (hostDrives != null)
                {
                    foreach (string drive in hostDrives)
                    {
                        // Drive names are compared ignoring case, so d: and D: match.
                        if (drive.ToLower() == reportRoot.ToLower())
                        {
                            LogUtility.WriteLog(string.Format("ValidateReportPath found the host drive = {0}", drive.ToLower()));
                            bisFoundDrive = true;
                            break;
                        }

                    }

                    
                }

                if(bisFoundDrive == false)
                {
                    SmExceptionHandler.ProcessSmError(string.Format("Report root does not exist on the host {0}", Environment.MachineName));
                }

                return response;
            }
            catch(Exception exception)
            {
                LogUtility.WriteLog(string.Format("ValidateReportPath thrown an exception reason = {0}", exception.Message));
                SmFault.GenerateFaultException(exception);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the ValidateReportPath request.");
                return null;
            }
            finally
            {
                LogUtility.WriteLog(string.Format("SmConfigurationManager::ValidateReportPath-Exit with values {0}", response));
            }

        }


        /// <summary>
        /// This method validates the SnapInfo path 
        /// </summary>
        /// <param name="request">SmValidateSnapInfoPathRequest</param>
        /// <returns>SmValidateSnapInfoPathResponse</returns>
        public SmValidateSnapInfoPathResponse ValidateSnapInfoPath(SmValidateSnapInfoPathRequest request)
        {
            SmValidateSnapInfoPathResponse response = new SmValidateSnapInfoPathResponse();
            try
            {
                // Gets the disk details for the path on the named host from DiskManagementService.
                // It accepts the path only on storage that fits the host: shared storage for the
                // cluster's CSV owner, dedicated storage otherwise. On success it returns the
                // volume GUID and storage type that SetSnapInfoSettings takes.
                LogUtility.WriteLog("SmConfigurationManager::ValidateSnapInfoPath-Enter");
                if (request == null || string.IsNullOrEmpty(request.SnapInfoPath) || string.IsNullOrEmpty(request.HostName))
                {
                    SmExceptionHandler.ProcessSmError("Invalid Input: ValidateSnapInfoPath request is not valid.");

                }
                LogUtility.WriteLog(string.Format("SmConfigurationManager::ValidateReportPath = {0}", request.SnapInfoPath));


                // SnapDrive availability check 
                if (!ISSDWConfigured(request.HostName)) 
                {
                    string str = string.Format("SnapManger for Hyper-V on host {0}, requires 'SnapDrive for Windows' version {1} or above, cannot set the Snapinfo path. ", request.HostName, SupportedSnapDriveVersion.SupportedSnapDriveVersionStr);
                    LogManager.Log(str);
                    SmExceptionHandler.ProcessSmError(str, request.Context);
                }

                // Any error from the disk service is reported with the exception text appended,
                // and a null result is reported as a path that is not on a Data ONTAP LUN.
                DiskInfo info=null;
                DiskManagementService diskSvc;
                try
                {
                    diskSvc = new DiskManagementService(request.HostName);
                    diskSvc.GetDiskInfo(request.HostName, request.SnapInfoPath, out info);
                }
                catch (Exception ex)
                {
                    SmExceptionHandler.ProcessSmError("An error occured while validating the SnapInfo directory path. Make sure that the SnapInfo path is on a Data ONTAP LUN." + ex.ToString());
                }

                if (info == null)
                {
                    SmExceptionHandler.ProcessSmError("SnapInfo directory path is not valid. SnapInfo path must be on a Data ONTAP LUN.");
                }

                // A path on a Cluster Shared Volume is refused when OSInfo.IsWindows2012 returns
                // false.
                if (OSInfo.IsWindows2012() == false && info.IsPathOnCSV == true)
                {
                    SmExceptionHandler.ProcessSmError("SnapInfo directory cannot be configured on a Cluster Shared Volume. It is supported only in Windows Server 2012 and later.");
                }


                //Check if lun is shared in case of cluster
                SMWMIClusterWrapper wrapper = new SMWMIClusterWrapper(request.HostName);
                string csvOwner;
                List<string> members = null;
                LogManager.Log("Checking if cluster system..");
                bool bcluster = wrapper.IsClusterSystem(out csvOwner, out members);
                // The shared-LUN rule applies only when the host is in a cluster, the CSV owner
                // name equals the host name ignoring case, and the path is not on a CIFS share. In
                // every other case, a cluster LUN is refused as not dedicated.
                if (bcluster && (csvOwner.ToLower() == request.HostName.ToLower()) && (info.IsPathOnCIFSShare == false) )//Dont need this validation if it is cluster share 
                {
                    LogManager.Log("Validating that SnapInfo path is on a shared LUN...");
                    if (!info.IsCluster)
                    {
                        SmExceptionHandler.ProcessSmError("SnapInfo directory path is not valid. SnapInfo path for a cluster must be on a shared Data ONTAP LUN.");
                    }
                }
                else
                {
                    if (info.IsCluster)
                    {
                        SmExceptionHandler.ProcessSmError("SnapInfo directory path is not valid. SnapInfo path for a standalone host must be on a dedicated Data ONTAP LUN.");
                    }
                }
                response.SnapInfoVolumeGuid = info.VolumeGuid;

                // The storage type is chosen in a fixed order: CIFS first, then CSV, then shared
                // LUN, then dedicated. A CSV path whose info also has IsCluster set is therefore
                // CSVLUN, not SharedLUN.
                if (info.IsPathOnCIFSShare == true)
                {
                    response.StorageType = SnapInfoStorageType.CIFSShare;
                }
                else if (info.IsPathOnCSV == true)
                {
                    response.StorageType = SnapInfoStorageType.CSVLUN;
                }
                else if (info.IsCluster == true)
                {
                    response.StorageType = SnapInfoStorageType.SharedLUN;
                }
                else
                {
                    response.StorageType = SnapInfoStorageType.DedicatedLUN;
                }

                return response;
            }
            catch (Exception exception)
            {
                SmFault.GenerateFaultException(exception);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the ValidateSnapInfoPath request.");
                return null;
            }
            finally
            {
                LogUtility.WriteLog(string.Format("SmConfigurationManager::ValidateSnapInfoPath-Exit with values {0}", response));
            }

        }


        public static bool IsSMCoreInstalled(SmRegisterHostsRequest request, out string sMessage)
        {
            // An internal request returns true at once, with an empty message.
            sMessage = string.Empty;
            bool bisInternal = SmWebServiceRequestHelper.IsInternalRequest(request);
            if (bisInternal)
            {
                return true;
            }
            
            bool bSMCoreInstalled = true;
            // The message is set before any host is checked, so it is filled even when every host
            // passes. It is meant to be read only when the result is false.
            sMessage = "SnapManager for Hyper-V is not installed on the host, please install and try to add the host again.\n";
     
            foreach(SmHost host in request.HostInfo.Hosts)
            {
                bool bIsInstalled = SmConfigurationManager.IsSMCoreInstalled(host.Name, host.Port);
                // The & keeps checking every host after one fails, and an empty host list gives
                // true.
                bSMCoreInstalled = bSMCoreInstalled & bIsInstalled;
            }
            
            return bSMCoreInstalled;
        }

        /// <summary>
        /// This method returns true if SM core is installed 
        /// </summary>
        /// <param name="hostName">host name</param>
        /// <param name="portNo">port number</param>
        /// <returns>true or false</returns>
        public static bool IsSMCoreInstalled(string hostName, string portNo)
        {
            // Treats the product as installed when a host-registration client for that host and
            // port can be created and its channel is in the Opened state. Any exception means not
            // installed.
            bool bSMCoreInstalled = false;
            LogUtility.WriteLog(string.Format("IsSMCoreInstalled called with hostname = {0}and portno = {1}", hostName, portNo));
            try
            {
                SnapManagerServer client = new SnapManagerServer(hostName, portNo);
                HostRegistrationMgmtServiceClient mgr2 = HostRegistrationMgmtServiceClientFactory.CreateInstance(client, true);
                IHostRegistrationManagementServiceChannel channel = mgr2.channel;
				CommunicationState state =  ((ICommunicationObject)(channel)).State;
                if (state == CommunicationState.Opened)
                    bSMCoreInstalled = true;
            }
            catch (Exception exception)
            {
                LogUtility.WriteLog(string.Format("IsSMCoreInstalled called with hostname = {0}and portno = {1} returned an error = {2}",
                                                    hostName, portNo , exception.Message));
            }
            finally
            {
                LogUtility.WriteLog(string.Format("IsSMCoreInstalled called with hostname = {0}and portno = {1} returned an value = {2}",
                                                   hostName, portNo, bSMCoreInstalled.ToString()));
            }

            return bSMCoreInstalled;
        }
      
        /// <summary>
        /// This method returns the version of sdw
        /// </summary>
        /// <returns>file version details</returns>
        public static FileVersionDetails GetSDWVersion()
        {
            
            // Finds the service executable through the ImagePath value read by RegistryManager,
            // strips the quote marks and reads the file's version. A missing value or any failure
            // returns an empty FileVersionDetails, never null.
            FileVersionDetails fileDetails = new FileVersionDetails();
            LogUtility.WriteLog("GetSDWVersion called");
            try
            {
                object objImagePath = RegistryManager.ReadParametersValue(RegistryConstants.REG_KEY_SWSVC_SERVICE, "ImagePath", null);
                string sImagePath = string.Empty;
                if (objImagePath != null)
                {
                    sImagePath = objImagePath as string;
                    sImagePath = sImagePath.Replace("\"", "");
                    sImagePath = sImagePath.Replace("\"", "");
                }

                if (!string.IsNullOrEmpty(sImagePath))
                {
                    // An ImagePath that still has arguments after the executable is not a valid
                    // file path, so GetVersionInfo throws and the empty details are returned.
                    System.Diagnostics.FileVersionInfo info = System.Diagnostics.FileVersionInfo.GetVersionInfo(sImagePath);
                    fileDetails = new FileVersionDetails(info);
                }
            }
            catch (Exception exception)
            {
                LogUtility.WriteLog("GetSDWVersion thrown an exception reason = " + exception.Message);
            }
            return fileDetails;
            
        }

        

        /// <summary>
        /// This method returns the version of Nextgen 
        /// </summary>
        /// <returns>file version details</returns>
        public static FileVersionDetails GetNextGenVersion()
        {
            // Always returns empty version details.
            return new FileVersionDetails();
        }

        #endregion

        #region License related
        public SmSetLicenseStatusResponse SetLicenseStatus(SmSetLicenseStatusRequest request)
        {
            SmSetLicenseStatusResponse response = new SmSetLicenseStatusResponse();
            try
            {
                // Passes request.Status to LicenseManagementAdaptor.SetLicenseInformation; the
                // response carries no data.
                LogUtility.WriteLog("SmConfigurationManager::SetLicenseStatus-Enter");
                if (request == null)
                {
                    SmExceptionHandler.ProcessSmError("Invalid Input: SetLicenseStatus request is not valid.");
                }

                SnapMgrAdaptor.LicenseManagementAdaptor lMgmt = new SnapMgrAdaptor.LicenseManagementAdaptor();
                lMgmt.SetLicenseInformation(request.Status);
                return response;
            }
            catch (Exception exception)
            {
                SmFault.GenerateFaultException(exception);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the SetLicenseStatus request.");
                return null;
            }
            finally
            {
                LogUtility.WriteLog(string.Format("SmConfigurationManager::SetLicenseStatus-Exit with values {0}", response));
            }

        }

        public SmGetLicenseStatusResponse GetLicenseStatus(SmGetLicenseStatusRequest request)
        {
            SmGetLicenseStatusResponse response = new SmGetLicenseStatusResponse();
            try
            {
                LogUtility.WriteLog("SmConfigurationManager::GetLicenseStatus-Enter");
                if (request == null)
                {
                    SmExceptionHandler.ProcessSmError("Invalid Input: GetLicenseStatus request is not valid.");
                }

                SnapMgrAdaptor.LicenseManagementAdaptor lMgmt = new SnapMgrAdaptor.LicenseManagementAdaptor();
                // GetLicenseStatus returns null if the license is not stored in registry.
                LicenseStatus licStat = lMgmt.GetLicenseStatus(RegistryConstants.REG_VALUE_SMHV_LICENSE);
                // Status is set to a one-item list only when a license is stored; otherwise it
                // keeps whatever value a new response has.
                if (licStat != null)
                {
                    response.Status = new List<LicenseStatus>();
                    response.Status.Add(licStat);
                }
                return response;
            }
            catch (Exception exception)
            {
                SmFault.GenerateFaultException(exception);
                return null;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the GetLicenseStatus request.");
                return null;
            }
            finally
            {
                LogUtility.WriteLog(string.Format("SmConfigurationManager::GetLicenseStatus-Exit with values {0}", response));
            }

        }

        public bool IsProductLicensed()
        {
            // Starts as licensed and becomes false only for an expired demo license or a
            // not-licensed status. A missing stored license, an empty Status list or any exception
            // leaves the result true.
            bool bvalid = true;
            LogUtility.WriteLog(string.Format("SmConfigurationManager::IsProductLicensed entered"));
            try
            {
                SmGetLicenseStatusResponse licenseResponse = new SmGetLicenseStatusResponse();
                SmGetLicenseStatusRequest licenseRequest = new SmGetLicenseStatusRequest();
                // If GetLicenseStatus returns null, reading Status below throws, and the catch
                // leaves bvalid true.
                licenseResponse = SmConfigurationManager.GetConfigurationManager().GetLicenseStatus(licenseRequest);
                // GetLicenseStatus returns null if the license is not stored in registry.
                if ((licenseResponse.Status != null) &&
                    (licenseResponse.Status.Count > 0))
                {
                    // Only the first status in the list is examined.
                    LicenseStatus status = licenseResponse.Status[0];
                    if (status.Status == ModuleLicenseStatus.eModuleHasExpiredDemoLicense ||
                        status.Status == ModuleLicenseStatus.eModuleNotLicensed)
                    {
                        bvalid = false;
                    }
                }
            }
            catch (Exception exception)
            {
                SmFault.GenerateFaultException(exception);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing the GetLicenseStatus request.");
            }
            finally
            {
                LogUtility.WriteLog(string.Format("SmConfigurationManager::IsProductLicensed returned values = {0}", bvalid));
            }
            return bvalid;

        }
        #endregion

        /// <summary>
        /// This method checks if the SDW is configured 
        /// </summary>
        /// <param name="hostName">host name</param>
        /// <returns>true</returns>
        public static bool ISSDWConfigured(string hostName)
        {
            // Returns true for every host; hostName is accepted but not used.
            bool bSDWConfigured = true;
            LogUtility.WriteLog("SmConfigurationManager::ISSDWConfigured entered");
            return bSDWConfigured;
            
        }
    }
}
