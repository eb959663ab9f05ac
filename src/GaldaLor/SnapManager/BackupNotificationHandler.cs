/*
 * Reports the start and end of one backup to the Windows event log and, at the end, sends an email
 * report and an AutoSupport message through other handlers. The constructor stores the request and
 * response and can report the start event at once through BeginExecute. The caller then calls
 * EndExecute(Exception) on failure or EndExecute() on success. VMs added to the non-VSS error list
 * before the end are named in the failure event, and a failure counts as genuine only when some VM
 * in the response status is not on that list. The reporting methods log any exception instead of
 * throwing it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SnapDrive.Nsf.Interfaces;
using System.Diagnostics;
using System.IO;
using SnapMgrHelper;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    public class BackupNotificationHandler : INotificationHandler
    {
        /// <summary>
        /// Supplies the dataset name, backup id, backup type, report path, application objects and
        /// context used by the messages; the methods read it without a null check.
        /// </summary>
        protected SmBackupRequest backuprequest = null;
        /// <summary>
        /// Per-VM status lines, read only by IsGenuineBackupFailure; a null value there counts as
        /// no genuine failure.
        /// </summary>
        protected SmBackupResponse backupResponse = null;
        /// <summary>
        /// Filled through AddToNonVSSBackupErrorList. Its VM ids are excluded by
        /// IsGenuineBackupFailure, and its names are listed by GetNonVSSBackupFailureMessage.
        /// </summary>
        protected List<SmObject> m_NonVSSBackupErrorList = new List<SmObject>();

        /// <summary>
        /// With bInitEvent true, the start event is reported during construction, so the request
        /// must already hold the dataset name, backup id and backup type.
        /// </summary>
        public BackupNotificationHandler(SmBackupRequest request, SmBackupResponse response, bool bInitEvent)
        {
            backuprequest = request;
            backupResponse = response;

            if (bInitEvent)
            {
                BeginExecute();
            }
        }

        /// <summary>
        /// The Information event carries the text from FormatMessage. A failure to build or report
        /// it is only logged, so no exception from this step reaches the caller.
        /// </summary>
        public void BeginExecute()
        {
            LogManager.Log("BackupNotificationHandler::BeginExecute called");
            try
            {
                string EventMessage = FormatMessage();
                EventLogManager.GetEventLogManager().ReportEvent(EventLogEntryType.Information, EventLogMsgConstants.CAT_SMHV_SVCEVENT_BACKUP, EventLogMsgConstants.MSG_SNAPMANAGER_BACKUP_STARTED, EventMessage);
            }

            catch (Exception ex)
            {
                LogManager.Log(String.Format("BackupNotificationHandler::BeginExecute thrown an exception reason = {0}", ex.Message));
            }
            finally
            {
                LogManager.Log("BackupNotificationHandler::BeginExecute finished");
            }
        }

        public void EndExecute(Exception ex)
        {
            LogManager.Log("BackupNotificationHandler::EndExecute called with exception");
            try
            {
                // ProcessError turns the exception into an SmFault, whose Message is used both in
                // the event text and in the AutoSupport message.
                SmFault SmErrorCode = SnapMgrHelper.SmExceptionHandler.ProcessError(ex);
                string message = String.Empty;
                // Log an event only if there is failure.
                if (IsGenuineBackupFailure())
                {
                    // Example: the response lists VMs with ids X and Y, and only X is on the
                    // non-VSS list. Y makes the failure genuine, so the message gets the dataset
                    // line with the error, and AutoSupport is sent as failed.
                    message += FormatFinalMessage(SmErrorCode.Message, true);
                    SendAutoSupport(SmErrorCode.Message, true);
                }

                // The non-VSS part is added on its own. A run where every VM in the status is on
                // the list still produces an Error event, but without the dataset line and without
                // AutoSupport.
                if (IsNonVSSBackupFailure())
                {
                    message += GetNonVSSBackupFailureMessage();
                }

                // When neither part is present, no Error event is written, yet the failure email
                // below is still sent.
                if (!String.IsNullOrEmpty(message))
                {
                    EventLogManager.GetEventLogManager().ReportEvent(EventLogEntryType.Error, EventLogMsgConstants.CAT_SMHV_SVCEVENT_BACKUP, EventLogMsgConstants.MSG_SNAPMANAGER_BACKUP_FAILED, message);
                }
                // On this path the email always goes out with the Fail subject, whatever
                // NotificationOnlyWhenOPFails says.
                SendEmailNotification(false);
            }
            catch (Exception e)
            {
                LogManager.Log(String.Format("BackupNotificationHandler::EndExecute thrown an exception reason = {0}", e.Message));
            }
            finally
            {
                LogManager.Log("BackupNotificationHandler::EndExecute finished");
            }
        }

        /// <summary>
        /// The success path writes the Completed event, sends an AutoSupport message with success
        /// status, and sends an email only when NotificationOnlyWhenOPFails is off.
        /// </summary>
        public void EndExecute()
        {
            LogManager.Log("BackupNotificationHandler::EndExecute called");
            try
            {
                String EventMessage_local = FormatFinalMessage(System.String.Empty, false);
                EventLogManager.GetEventLogManager().ReportEvent(EventLogEntryType.Information, EventLogMsgConstants.CAT_SMHV_SVCEVENT_BACKUP, EventLogMsgConstants.MSG_SNAPMANAGER_BACKUP_COMPLETED, EventMessage_local);
                // When email is limited to failed operations, the success email is skipped, but
                // AutoSupport below is still sent.
                if (!SnapMgrHelper.SMConfigData.NotificationOnlyWhenOPFails)
                {
                    SendEmailNotification(true);
                }
                SendAutoSupport(String.Empty, false);
            }
            catch (Exception e)
            {
                LogManager.Log(String.Format("BackupNotificationHandler::EndExecute thrown an exception reason = {0}", e.Message));
            }
            finally
            {
                LogManager.Log("BackupNotificationHandler::EndExecute finished");
            }
        }

        /// <summary>
        /// Returns true only when the list exists and holds at least one object; a list set to null
        /// reads as no failure.
        /// </summary>
        public bool IsNonVSSBackupFailure()
        {
            bool bRet = false;
            if (NonVSSBackupErrorList != null && NonVSSBackupErrorList.Count > 0)
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Returns false when the response or its nested status list is null or empty, so a failure
        /// with no status lines never counts as genuine. Otherwise it returns true at the first
        /// status whose VM id is not on the non-VSS list. A status with a null or empty VM id also
        /// counts, because ContainsInNonVSSBackupErrorList returns false for it.
        /// </summary>
        private bool IsGenuineBackupFailure()
        {
            bool bRet = false;
            if (backupResponse == null || backupResponse.VMReportStatus == null || backupResponse.VMReportStatus.VMReportStatus == null || backupResponse.VMReportStatus.VMReportStatus.Count == 0)
            {
                return bRet;
            }

            foreach (SmVMReportStatus resp in backupResponse.VMReportStatus.VMReportStatus)
            {
                if (!ContainsInNonVSSBackupErrorList(resp.VMId))
                {
                    bRet = true;
                    if (bRet)
                    {
                        break;
                    }
                }
            }

            return bRet;
        }

        private String FormatFinalMessage(String ErrorMessage, bool bFailed)
        {
            String EventMessage_local = String.Empty;
            // Both values are read by key from the request's Data as strings.
            String name = backuprequest.Data[SmBackupMetadata.pg_name, Types._str];
            String id = backuprequest.Data[SmKeys.backup_id, Types._str];
            string status = (bFailed ? @" failed to execute" : @" succeeded");
            // Example: name "DS1", id "B7" and bFailed false give "\nBackup of the Dataset Name:
            // DS1\nBackup id: B7 succeeded\n". The leading space in status separates it from the
            // id.
            EventMessage_local = String.Format("\nBackup of the Dataset Name: {0}\nBackup id: {1}{2}\n", name, id, status);

            // Append the error message if there is any failure.
            if (bFailed)
            {
                // The error text follows the trailing newline, so " Error :" and the message start
                // a line of their own.
                EventMessage_local += string.Format(" Error :{0}", ErrorMessage);
            }

            return EventMessage_local;
        }

        /// <summary>
        /// Returns the VMName carried by the status itself, not the name of the matched object. It
        /// does so only when some application object's id equals the status VM id, ignoring case;
        /// otherwise it returns an empty string.
        /// </summary>
        private string GetVMName(SmVMReportStatus resp)
        {
            string smObjectName = string.Empty;
            foreach (SmObject smObj in backuprequest.AppObjects)
            {
                if (smObj.Id.ToLower() == resp.VMId.ToLower())
                {
                    smObjectName = resp.VMName;
                }
            }
            return smObjectName;
        }
        
        private String FormatMessage()
        {
            string name = backuprequest.Data[SmBackupMetadata.pg_name, Types._str];
            string id = backuprequest.Data[SmKeys.backup_id, Types._str];
            String backupType = backuprequest.GetBackupType();
            // Example: name "DS1", id "B7" and type "T" give "\nDataset Name = DS1\nBackup id =
            // B7\nBackup Type = T\n\n".
            String message = String.Format("\nDataset Name = {0}\nBackup id = {1}\nBackup Type = {2}\n\n", name, id, backupType);
            LogManager.Log(String.Format( "Format message returned {0}",  message));
            return message;
        }

        /// <summary>
        /// Picks the Completed event id with success status, or the Failed event id with error
        /// status. It builds the text with FormatFinalMessage and passes all of these to the
        /// Hyper-V AutoSupport handler.
        /// </summary>
        public void SendAutoSupport(string Errormessage, bool bFailed)
        {
            LogManager.Log("BackupNotificationHandler::SendAutoSupport called");
            try
            {
                SmStatus status = SmStatus.eSuccess;
                uint event_id = EventLogMsgConstants.MSG_SNAPMANAGER_BACKUP_COMPLETED;
                if (bFailed)
                {
                    event_id = EventLogMsgConstants.MSG_SNAPMANAGER_BACKUP_FAILED;
                    status = SmStatus.eError;
                }

                string autoSupportMessage = FormatFinalMessage(Errormessage, bFailed);
                // ConfigManager creates a new handler by type name on each call. A null result
                // makes the next line throw, which the catch below logs.
                AutoSupportHandler m_autoSupportHandler = ConfigManager.GetAutoSupportHandler(ApplicationTypeConstants.HYPERV_VM);
                m_autoSupportHandler.Initialize(backuprequest.AppObjects, status, backuprequest.Context, autoSupportMessage, "Backup Category", event_id, bFailed);
                m_autoSupportHandler.Execute();
            }
            catch (Exception e)
            {
                LogManager.Log(String.Format("BackupNotificationHandler::SendAutoSupport thrown an exception reason = {0}", e.Message));
            }
            finally
            {
                LogManager.Log("BackupNotificationHandler::SendAutoSupport finished");
            }
        }

        /// <summary>
        /// The report path comes from the request context. When AttachReport is off, the report
        /// file's text becomes the email body; when it is on, the body stays empty. The path is
        /// passed to the configuration manager in both cases.
        /// </summary>
        public void SendEmailNotification(bool bSuccess)
        {
            LogManager.Log("BackupNotificationHandler::SendEmailNotification called");
            try
            {
                string report = backuprequest.Context[SmKeys._report, Types._str];
                string reportString = string.Empty;
                if (!SnapMgrHelper.SMConfigData.AttachReport)
                {
                    // ReadFile throws when the file cannot be opened; the catch below then logs
                    // it, and no email is sent. An empty path gives null and so an empty body.
                    byte[] reportContent = ReadFile(report);
                    if (reportContent != null && reportContent.GetLength(0) > 0)
                    {
                        // Encoding.Default decodes the bytes with the system's default ANSI code
                        // page.
                        reportString = System.Text.Encoding.Default.GetString(reportContent);
                    }
                    else
                    {
                        reportString = string.Empty;
                    }
                    LogManager.Log("BackupNotificationHandler::SendEmailNotification Report content is valid, attached skipped");
                }
                else
                {
                    LogManager.Log("BackupNotificationHandler::SendEmailNotification Report content skiped because report is attached");
                }

                // Example: a configured Subject of "Nightly" gives "Nightly SnapManager for
                // Hyper-V Backup Report -(Fail)".
                String subject = SnapMgrHelper.SMConfigData.Subject + " SnapManager for Hyper-V Backup Report -" + (bSuccess ? "(Success)" : "(Fail)");
                SmConfigurationManager.GetConfigurationManager().SendEmailNotification(subject, reportString, report);

            }
            catch (Exception e)
            {
                LogManager.Log(String.Format("BackupNotificationHandler::SendEmailNotification thrown an exception reason = {0}", e.Message));

            }
            finally
            {
                LogManager.Log("BackupNotificationHandler::SendEmailNotification finished");
            }
        }

        /// <summary>
        /// Returns null for a null or empty path; otherwise it returns the whole file as bytes.
        /// FileShare.ReadWrite lets the file open while another process still has it open for
        /// reading or writing. The stream length is cast to int, so the file must be under 2 GB.
        /// </summary>
        public static byte[] ReadFile(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return null;

            FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            byte[] bytes = null;
            try
            {
                // Read the file as a byte array
                int byteSize = (int)stream.Length;
                bytes = new byte[byteSize];
                int byteRead;
                int byteOffSet = 0;

                // A single Read may return fewer bytes than requested, so the loop keeps reading
                // at the advanced offset until Read returns 0. Example: for a 10-byte file, reads
                // of 6 and then 4 fill the array. The next call asks for 0 bytes and returns 0.
                while ((byteRead = stream.Read(bytes, byteOffSet, byteSize - byteOffSet)) > 0)
                {
                    byteOffSet += byteRead;
                }
            }
            finally
            {
                // Close file stream
                stream.Close();
                stream.Dispose();
            }

            return bytes;
        }

        /// <summary>
        /// Returns an empty string for an empty list. Otherwise it returns a header line followed
        /// by one tab-indented "VM Name" line per object, in the order added, with duplicates
        /// repeated.
        /// </summary>
        private String GetNonVSSBackupFailureMessage()
        {
            String message = string.Empty;

            if (NonVSSBackupErrorList != null && NonVSSBackupErrorList.Count == 0)
            {
                return string.Empty;
            }

            message = "\nBackup Failed for the following VM(s) since it cannot be backedup online or No VM to be found for backup \n";

            foreach (SmObject smObj in NonVSSBackupErrorList)
            {
                message += string.Format("\tVM Name: {0}\n", smObj.Name);
            }

            return message;
        }

        /// <summary>
        /// Does nothing when the list has been set to null; duplicates are not checked.
        /// </summary>
        public void AddToNonVSSBackupErrorList(SmObject smObj)
        {
            if (NonVSSBackupErrorList != null)
            {
                NonVSSBackupErrorList.Add(smObj);
            }
        }

        /// <summary>
        /// Compares ids ignoring case by lowercasing both sides; a null or empty id is never found.
        /// </summary>
        private bool ContainsInNonVSSBackupErrorList(string smObjectId)
        {
            bool bRet = false;
            if (string.IsNullOrEmpty(smObjectId))
            {
                return bRet;
            }

            foreach (SmObject smObj in NonVSSBackupErrorList)
            {
                if (smObj.Id.ToLower() == smObjectId.ToLower())
                {
                    bRet = true;
                    break;
                }
            }

            return bRet;
        }

        /// <summary>
        /// The setter replaces the list that every check above reads.
        /// </summary>
        public List<SmObject> NonVSSBackupErrorList
        {
            get { return m_NonVSSBackupErrorList; }
            set { m_NonVSSBackupErrorList = value; }
        }

    }
}
