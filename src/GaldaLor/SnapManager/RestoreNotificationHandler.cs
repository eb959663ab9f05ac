/*
 * Reports the lifecycle of a virtual machine restore to the event log, email and auto-support. The
 * constructor stores the restore request and at once raises the start event. Later, one of the two
 * EndExecute overloads reports failure or success. All messages share the VM name and ID text
 * built by FormatMessage from the stored request. Every reporting method catches and logs its own
 * exceptions, so a notification failure does not escape to the caller; only ReadFile lets
 * exceptions through.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SnapMgrHelper;
using System.Diagnostics;
using System.IO;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// NotificationHandler class for Restore operation
    /// </summary>
    public class RestoreNotificationHandler : INotificationHandler
    {
        /// <summary>
        /// Restore Request
        /// </summary>
        protected SmRecoveryRequest restoreRequest;

        /// <summary>
        /// Restore NotificationHandler constructor
        /// </summary>
        /// <param name="request">restore request</param>
        public RestoreNotificationHandler(SmRecoveryRequest request)
        {
            // The request must be stored before BeginExecute runs, because FormatMessage reads
            // restoreRequest.AppObject; otherwise the start event would fail with a null reference
            // that is only logged.
            restoreRequest = request;
            // Creating the handler already reports the start, so callers invoke only an EndExecute
            // overload afterwards; calling BeginExecute again would log a second start event.
            this.BeginExecute();
        }

        /// <summary>
        /// NotificationHandler's beginexecute method called when Restore operation begins
        /// </summary>
        public void BeginExecute()
        {
            LogManager.Log("RestoreNotificationHandler::BeginExecute called");
            // Any exception from formatting or event reporting is swallowed here, so the
            // constructor cannot fail because of notification problems.
            try
            {               
                {
                    string baseMessage = "\nFollowing virtual machine will be restored as part of this restore operation\n";
                    string output = FormatMessage(baseMessage);
                    EventLogManager.GetEventLogManager().ReportEvent(EventLogEntryType.Information,
                        EventLogMsgConstants.CAT_SMHV_SVCEVENT_RESTORE,
                            EventLogMsgConstants.MSG_SNAPMANAGER_RESTORE_STARTED,
                            output);
                }
            }
            catch (Exception e)
            {
                LogManager.Log(String.Format("RestoreNotificationHandler::BeginExecute thrown an exception reason = {0}", e.Message));
            }
            finally
            {
                LogManager.Log("RestoreNotificationHandler::BeginExecute finished");
            }          
        }

        /// <summary>
        /// NotificationHandler's endexecute method called when Restore operation ends with some exception
        /// </summary>
        /// <param name="ex">exception object</param>
        public void EndExecute(Exception ex)
        {
            LogManager.Log("RestoreNotificationHandler::EndExecute called with exception");
            try
            {
                
                {
                    // The exception is turned into an SmFault whose Message leads the error event
                    // text, ahead of the VM details.
                    SmFault fault = SnapMgrHelper.SmExceptionHandler.ProcessError(ex);

                    string baseMessage = "\nVM details\n";
                    string output = FormatMessage(baseMessage);
                    EventLogManager.GetEventLogManager().ReportEvent(EventLogEntryType.Error,
                        EventLogMsgConstants.CAT_SMHV_SVCEVENT_RESTORE,
                            EventLogMsgConstants.MSG_SNAPMANAGER_RESTORE_FAILED,
                            fault.Message + output);

                    // On failure, email is sent whatever NotificationOnlyWhenOPFails says, and
                    // auto-support is flagged as failed. Each helper catches its own errors, so a
                    // failed email still lets auto-support run.
                    SendEmailNotification(false);
                    SendAutoSupport(true); 
                }
            }
            catch (Exception e)
            {
                LogManager.Log(String.Format("RestoreNotificationHandler::EndExecute thrown an exception reason = {0}", e.Message));
            }
            finally
            {
                LogManager.Log("RestoreNotificationHandler::EndExecute with exception finished");
            }            
        }

        /// <summary>
        /// NotificationHandler's endexecute method called when Restore operation ends successfully
        /// </summary>
        public void EndExecute()
        {
            LogManager.Log("RestoreNotificationHandler::EndExecute called");
            try
            {
                {
                    string baseMessage = "\nFollowing virtual machine has been restored as part of this restore operation\n";
                    string output = FormatMessage(baseMessage);
                    EventLogManager.GetEventLogManager().ReportEvent(EventLogEntryType.Information,
                        EventLogMsgConstants.CAT_SMHV_SVCEVENT_RESTORE,
                            EventLogMsgConstants.MSG_SNAPMANAGER_RESTORE_COMPLETED,
                            output);
                    // With NotificationOnlyWhenOPFails set, a successful restore sends no email,
                    // but auto-support below is still sent.
                    if (!SMConfigData.NotificationOnlyWhenOPFails)
                    {
                        SendEmailNotification(true);
                    }
                    SendAutoSupport(false);  
                }
            }
            catch (Exception e)
            {
                LogManager.Log(String.Format("RestoreNotificationHandler::EndExecute thrown an exception reason = {0}", e.Message));
            }
            finally
            {
                LogManager.Log("RestoreNotificationHandler::EndExecute finished");
            } 
        }

        /// <summary>
        /// Helper method for Formatting the message for Restore operation
        /// </summary>
        /// <param name="baseMessage">base message</param>
        /// <returns></returns>
        private string FormatMessage(string baseMessage)
        {
            string output = baseMessage;
            // The format string is the text joined with a newline char. For base "\nVM details\n",
            // name "vm1" and ID "42", the result is "\nVM details\nVM Name: vm1\nVM ID: 42\n".
            output += string.Format("VM Name: {0}" + '\n', restoreRequest.AppObject.Name);
            output += string.Format("VM ID: {0}" + '\n', restoreRequest.AppObject.Id);
            String backUpId = restoreRequest.Data[SmKeys.backup_id, Types._str];

            // Every formatted message is written to the log as well, whichever caller built it.
            LogManager.Log(String.Format("Format message returned {0}", output));
            return  output;
        }

        /// <summary>
        /// Helper method for sending auto support messages for operation
        /// </summary>
        /// <param name="bFailed">True if operation failed; else false</param>
        private void SendAutoSupport(bool bFailed)
        {
            LogManager.Log("RestoreNotificationHandler::SendAutoSupport called");
            try
            {
                // These defaults describe success. The failure branch swaps in the failed event id
                // and error status and leaves the base text empty, so the failure message holds
                // only the name and ID lines.
                SmStatus smStatus = SmStatus.eSuccess;
                uint eventId = EventLogMsgConstants.MSG_SNAPMANAGER_RESTORE_COMPLETED;
                string baseMessage = String.Empty;
                if (bFailed)
                {
                    eventId = EventLogMsgConstants.MSG_SNAPMANAGER_RESTORE_FAILED;
                    smStatus = SmStatus.eError;
                }
                else
                {
                    baseMessage = "\nFollowing virtual machine has been restored as part of this restore operation\n";
                }
                string output = FormatMessage(baseMessage);

                // The handler is fetched for the Hyper-V VM application type and given a one-item
                // list holding the restored VM. Initialize must run before Execute so that the
                // message, event id and status are set.
                AutoSupportHandler autoSupportHandler = ConfigManager.GetAutoSupportHandler(ApplicationTypeConstants.HYPERV_VM);
                List<SmObject> smObjects = new List<SmObject>();
                smObjects.Add(restoreRequest.AppObject);
                autoSupportHandler.Initialize(smObjects, smStatus,
                    this.restoreRequest.Context, output,
                    "Restore Category",
                    eventId,
                    bFailed);
                autoSupportHandler.Execute();
            }
            catch (Exception e)
            {
                LogManager.Log(String.Format("RestoreNotificationHandler::SendAutoSupport thrown an exception reason = {0}", e.Message));
            }
            finally
            {
                LogManager.Log("RestoreNotificationHandler::SendAutoSupport finished");
            }
        }

        /// <summary>
        /// Helper method to send email notifications
        /// </summary>
        /// <param name="bSuccess">True if operation succeeded; else false</param>
        private void SendEmailNotification(bool bSuccess)
        {
            LogManager.Log("RestoreNotificationHandler::SendEmailNotification called");
            try
            {
                // The report path comes from the request context. It is passed to the
                // configuration manager's email call in both branches below, whether or not its
                // contents also become the body.
                String reportFilePath =
                    this.restoreRequest.Context[SmKeys._report, Types._str];
                string message = string.Empty;

                // if user requested reports to be attached skip sending 
                // report as part of the mail content.
                if (!SMConfigData.AttachReport)
                {
                    // When the report is not to be attached, its text becomes the mail body,
                    // decoded with Encoding.Default. A null path or an empty file leaves the body
                    // empty. A missing file throws, which the catch below logs, and no mail is
                    // sent.
                    byte[] fileBytes
                        = RestoreNotificationHandler.ReadFile(reportFilePath);
                    if (null != fileBytes && fileBytes.GetLength(0) > 0)
                    {
                        message = Encoding.Default.GetString(fileBytes);
                    }
                    else
                    {
                        message = string.Empty;
                    }
                    LogManager.Log(String.Format(
                        "RestoreNotificationHandler::SendEmailNotification Report content is valid, attached skipped"));
                }
                else
                {
                    LogManager.Log(String.Format(
                        "RestoreNotificationHandler::SendEmailNotification Report content skiped because report is attached"));
                }

                // The subject is the configured SMConfigData.Subject prefix, then the fixed title,
                // then "(Success)" or "(Fail)" from bSuccess.
                string subject = string.Format("{0} SnapManager for Hyper-V Restore Report -({1})", SMConfigData.Subject,
                    bSuccess ? "Success" : "Fail");
                SmConfigurationManager.GetConfigurationManager().SendEmailNotification(subject,
                                                                                            message, reportFilePath);
            }
            catch (Exception e)
            {
                LogManager.Log(String.Format("RestoreNotificationHandler::SendEmailNotification thrown an exception reason = {0}", e.Message));
            }
            finally
            { 
                LogManager.Log("RestoreNotificationHandler::SendEmailNotification finished");
            }
        }

        /// <summary>
        /// Helper method to read File contents
        /// </summary>
        /// <param name="filePath">Path of the file for reading</param>
        /// <returns>File contents under byte[]</returns>
        public static byte[] ReadFile(String filePath)
        {
            // A null or empty path yields null rather than an exception, and SendEmailNotification
            // treats that as an empty body.
            if (String.IsNullOrEmpty(filePath))
            {
                return null;
            }
            // FileShare.ReadWrite lets the report be read even while another process still has it
            // open for writing.
            FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            Byte[] bytes;
            try
            {
                // The buffer is sized from the length at open time, cast to int, so the whole file
                // is assumed to fit one array.
                int bytesToRead = (int)stream.Length;
                bytes = new Byte[bytesToRead];

                int bytesRead;
                int totalBytes = 0;
                // Read may return fewer bytes than asked for, so the loop keeps filling from
                // totalBytes. It ends when Read returns 0, either at end of file or once the
                // buffer is full. If the file shrinks meanwhile, the unread tail stays zero.
                while ((bytesRead = stream.Read(bytes, totalBytes, bytesToRead - totalBytes)) > 0)
                    totalBytes += bytesRead;
            }
            finally
            {
                // This runs in finally, so the file handle is released even when reading throws.
                stream.Close();
                stream.Dispose();
            }
            return bytes;
        }
    }
}
