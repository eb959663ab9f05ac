/*
 * Relays operation progress and host updates by handing each event to the static FireEvent of its
 * PublishService base. GetUniqueInstance hands out one lazily created instance, and the service
 * behavior tells WCF to use a single instance. The string overloads wrap their text in an
 * SmEventMessage, using the local machine name when no host is given, and send it through the same
 * relay as messages arriving from callers.
 */
using System;
using System.ServiceModel;
namespace GaldaLor.SnapManager
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class SnapMgrPublishService : PublishService<ISMEvent>, ISMEvent
    {
        /// <summary>
        /// Created on the first GetUniqueInstance call and then reused.
        /// </summary>
        private static SnapMgrPublishService uniqueInstance;
        public static SnapMgrPublishService GetUniqueInstance()
        {
            if (uniqueInstance == null)
            {
                uniqueInstance = new SnapMgrPublishService();
            }
            return uniqueInstance;
        }

        #region ISMEvent Members

        public void OperationProgressEvent(SmEventMessage evt)
        {
            LogUtility.WriteLog("OperationProgressEvent called");
            // The event is wrapped in an object array that serves as the argument list for the
            // callback.
            SnapMgrPublishService.FireEvent(new object[] { evt });
            LogUtility.WriteLog("OperationProgressEvent done");
        }
        public void HostUpdateEvent(SmHost hostevent)
        {
            LogUtility.WriteLog("HostUpdateEvent called");
            SnapMgrPublishService.FireEvent(new object[] { hostevent });
            LogUtility.WriteLog("HostUpdateEvent done");
        }
        /// <summary>
        /// Does nothing; a call only completes a round trip.
        /// </summary>
        public void Ping()
        {
        }

        #endregion

        #region Part 3: Wrap the event-firing method

        public void OperationProgressEvent(string strHost, string strId, string strMessage)
        {
            LogUtility.WriteLog("OperationProgressEvent-1 called");
            OperationProgressEvent(new SmEventMessage(strHost, strId, strMessage));
            LogUtility.WriteLog("OperationProgressEvent-1 done");
        }

        public void OperationProgressEvent(string strId, string strMessage)
        {
            LogUtility.WriteLog("OperationProgressEvent-1 called");
            // Fills in this machine's name as the host before relaying.
            OperationProgressEvent(new SmEventMessage(Environment.MachineName, strId, strMessage));
            LogUtility.WriteLog("OperationProgressEvent-1 done");
        }

        #endregion
    }
}
