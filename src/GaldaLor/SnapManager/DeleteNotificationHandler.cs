/*
 * Turns snapshot delete requests and responses into Windows event log entries and trace-log lines.
 * BeginExecute writes a started event for each queued request. EndExecute writes one completed or
 * failed event per response, or a single failed event when there are none. All events share the
 * category in eventCat and go through EventLogManager's single instance. The failure text for a
 * missing response comes from deleteException or errMsg, which callers set on the public fields
 * before EndExecute. Exceptions inside either phase are logged and swallowed.
 */
using System;
using System.Collections.Generic;
using GaldaLor.SnapManager;
using SnapMgrHelper;
using System.Diagnostics;

namespace GaldaLor.SnapManager
{
    public class DeleteNotificationHandler : INotificationHandler
    {
        public SmContext context;
        /// <summary>
        /// Requests read by BeginExecute; each one yields one started event.
        /// </summary>
        public List<SmDeleteSnapRequest> deleteRequestList = new List<SmDeleteSnapRequest>();
        /// <summary>
        /// Responses read by EndExecute; each one yields one completed or failed event, and an
        /// empty list yields one failed event.
        /// </summary>
        public List<SmDeleteSnapResponse> deleteResponseList = new List<SmDeleteSnapResponse>();

        /// <summary>
        /// Checked by LogResultEvent only when there is no response, and it takes precedence over
        /// errMsg; its text comes from SmExceptionHandler.ProcessError.
        /// </summary>
        public Exception deleteException;
        /// <summary>
        /// Fallback failure text, used when there is neither a response nor deleteException.
        /// </summary>
        public string errMsg = "";
        /// <summary>
        /// LogResultEvent resets this and eventId to the error values on every call, so failure
        /// events always use them.
        /// </summary>
        EventLogEntryType etype = EventLogEntryType.Error;
        uint eventId = EventLogMsgConstants.MSG_SNAPMANAGER_SNAP_DELETE_FAILED; // ID for the event if delete is failed. 
        /// <summary>
        /// Category number shared by the started, completed and failed events.
        /// </summary>
        uint eventCat = 3;

        public DeleteNotificationHandler(SmContext scontext)
        {
            this.context = scontext;
            // Field initializers run before this body, so deleteRequestList already exists, still
            // empty, when BeginExecute walks it.
            this.BeginExecute();
        }

      
        #region INotificationHandler Members
        public void BeginExecute()
        {
            string message = "";
            LogManager.Log("DeleteNotificationHandler::BeginExecute called");
            try
            {
                foreach (SmDeleteSnapRequest request in deleteRequestList)
                {
                    // FormatMessage also writes the text to the trace log, so each request is
                    // logged there twice.
                    message = this.FormatMessage(request);

                    EventLogManager.GetEventLogManager().ReportEvent(EventLogEntryType.Information, eventCat, EventLogMsgConstants.MSG_SNAPMANAGER_SNAPDELETEP_STARTED, message); // Event:120--> Delete Started

                    LogManager.Log(message);

                }

            }
            catch (Exception ex)
            {
                // An exception stops the loop, so later requests get no started event, and it is
                // not rethrown.
                LogManager.Log(String.Format("DeleteNotificationHandler::BeginExecute thrown an exception reason = {0}", ex.Message));
            }
            finally
            {
                LogManager.Log("DeleteNotificationHandler::BeginExecute finished");
            }
        }

        public void EndExecute(Exception e)
        {
        }

        public void EndExecute()
        {
            LogManager.Log("DeleteNotificationHandler::EndExecute called");
            try
            {
                foreach (SmDeleteSnapResponse response in deleteResponseList)
                {
                    this.LogResultEvent(response);
                   
                }

                // Guarantees at least one event per EndExecute: with no responses,
                // LogResultEvent(null) falls back to deleteException or errMsg.
                if (deleteResponseList.Count == 0)
                {
                   this.LogResultEvent(null);
                }
            }
            catch (Exception ex)
            {
                LogManager.Log(String.Format("DeleteNotificationHandler::EndExecute thrown an exception reason = {0}", ex.Message));
            }
            finally
            {
                LogManager.Log("DeleteNotificationHandler::EndExecute finished");
            }
        }

        /// <summary>
        /// Success reports a completed event and returns early, while every failure path falls
        /// through to one Error event using the reset etype and eventId. Example: _errorCode 5 with
        /// _message "busy" gives " Failed to delete snapshot. Error : busy".
        /// </summary>
        private void LogResultEvent(SmDeleteSnapResponse deleteResponse)
        {
            etype = EventLogEntryType.Error;
            eventId = EventLogMsgConstants.MSG_SNAPMANAGER_SNAP_DELETE_FAILED;// Event:118--> Delete Failed
            string message = "";
            if (deleteResponse != null)
            {
                // Any nonzero _errorCode counts as failure; zero means the snapshot was deleted.
                if (deleteResponse.Result._errorCode != 0)
                {
                    message = String.Format("{0}{1}", " Failed to delete snapshot. Error : ", deleteResponse.Result._message);
                }
                else
                {
                    message = String.Format("{0}{1}", " Snapshot " + deleteResponse.SnapName + " deleted.  status : ", deleteResponse.Result._message);
                    EventLogManager.GetEventLogManager().ReportEvent(EventLogEntryType.Information, eventCat, EventLogMsgConstants.MSG_SNAPMANAGER_SNAP_DELETE_COMPLETED, message); // Event:119 --> Delete completed
                    LogManager.Log(message);
                    // Skips the shared failure report below.
                    return;
                }
            }
            else if (this.deleteException != null)
            {
                SmFault fault = SmExceptionHandler.ProcessError(deleteException);
                message = String.Format("{0}{1}", " Failed to delete snapshot. Error : ", fault.Message);
            }
            else
            {
                message = String.Format("{0}{1}", " Failed to delete snapshot. Error : ", this.errMsg);
            }
            EventLogManager.GetEventLogManager().ReportEvent(this.etype, this.eventCat, this.eventId, message);
            LogManager.Log(message + " event type " + etype + "  ID  " + eventId);
        }

        private String FormatMessage(SmDeleteSnapRequest deleteRequest)
        {
            // Example: filer f1, snapshot s1 and volume v1 give "Deleting snapshot.  Storage
            // System : f1, Snapshot : s1, Volume v1".
            String message = "Deleting snapshot.  Storage System : " + deleteRequest.FilerName + ", Snapshot : " +
                             deleteRequest.SnapName + ", Volume " + deleteRequest.VolumeName;
            LogManager.Log(message);
            return message;
        }



        private void SendAutoSupport(bool bFailed)
        {
            LogManager.Log("DeleteNotificationHandler::SendAutoSupport called");
            try
            {
            }
            catch (Exception ex)
            {
                LogManager.Log(String.Format("DeleteNotificationHandler::SendAutoSupport thrown an exception reason = {0}", ex.Message));
            }
            finally
            {
                LogManager.Log("DeleteNotificationHandler::SendAutoSupport finished");
            }
        }

        private void SendEmailNotification(bool bSuccess)
        {

        }

        #endregion
    }
}
