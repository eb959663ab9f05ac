/*
 * Relays progress and host-update notifications raised by LogManager: each event is first handed
 * to the in-process SnapMgrPublishService singleton, then forwarded over a client channel to the
 * SnapManager server on the local host. Register attaches the two static handlers and Unregister
 * detaches them. Every path catches and discards exceptions, so a failed relay never reaches the
 * code that raised the event.
 */
using SnapMgrHelper;
using System;

namespace GaldaLor.SnapManager
{
    public static class NotificationListener
    {
        static NotificationListener()
        { }

        /// <summary>
        /// Each call adds the handlers again, so calling it twice without Unregister delivers every
        /// notification twice.
        /// </summary>
        public static void Register()
        {
            try
            {
                LogManager.Log("NotificationListener::Register - Enter");

                LogManager.eventNotify += new LogManager.NotificationEvent(LogManager_eventNotify);
                LogManager.eventHostNotify += new LogManager.HostUpdateEvent(LogManager_eventHostNotify);

                LogManager.Log("NotificationListener::Register - Exit");

            }
            catch (Exception)
            {
            }
            catch
            {
            }
        }

        public static void Unregister()
        {
            try
            {
                LogManager.Log("NotificationListener::UnRegister - Enter");

                // A new delegate over the same static method compares equal to the one added, so
                // this removes one earlier subscription.
                LogManager.eventNotify -= new LogManager.NotificationEvent(LogManager_eventNotify);
                LogManager.eventHostNotify -= new LogManager.HostUpdateEvent(LogManager_eventHostNotify);

                LogManager.Log("NotificationListener::UnRegister - Exit");
            }
            catch (Exception)
            {
            }
            catch
            {
            }
        }

        private static void LogManager_eventNotify(String strHost, String strId, String strMessage, SmStatus status)
        {
            try
            {
                // The local publish happens first; if it throws, the remote forward below is
                // skipped for this message.
                SnapMgrPublishService.GetUniqueInstance().OperationProgressEvent(new SmEventMessage(strHost, strId, strMessage, status));
                // A fresh server descriptor and client channel are built on every notification,
                // using the port PortHelper reports for the local host.
                SnapManagerServer smServer = new SnapManagerServer(PortConstants.LOCALHOST,
                                       PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                ISMEvent SMEvent = (ISMEvent)SnapMgrPublishServiceClientFactory.CreateInstance(smServer).channel;
                SMEvent.OperationProgressEvent(new SmEventMessage(strHost, strId, strMessage, status));
            }
            catch (Exception)
            {
            }
            catch
            {
            }
        }

        private static void LogManager_eventHostNotify(SmHost host)
        {
            try
            {
                // Same two-step relay as the progress handler: the local publish comes first, then
                // the channel to the local server.
                SnapMgrPublishService.GetUniqueInstance().HostUpdateEvent(host);
                SnapManagerServer smServer = new SnapManagerServer(PortConstants.LOCALHOST,
                                       PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                ISMEvent SMEvent = (ISMEvent)SnapMgrPublishServiceClientFactory.CreateInstance(smServer).channel;
                SMEvent.HostUpdateEvent(host);
            }
            catch (Exception)
            {
            }
            catch
            {
            }
        }
    }
}
