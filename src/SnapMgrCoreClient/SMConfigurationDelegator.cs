/*
 * Sends one combined configuration update to the SnapManager service on the operation's machine
 * from a background worker; the update covers the report directory, the notification settings and
 * the SnapInfo location. Start marks the operation started and queues Run. Run fills an
 * SmSetConfigurationRequest from the SMConfigurationOperation and calls SetConfigurationSettings.
 * It then stores the host returned by the server, or the registered host looked up by name, back
 * in ConfigurationHost. Events received during the call are forwarded through ProgressEvent, and
 * the final Done or Failed status and a closing message are reported to the operation.
 */
using System;
using GaldaLor.SnapManager;
using System.ComponentModel;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// SMConfigurationDelegator class
    /// </summary>
    public class SMConfigurationDelegator : ThreadDelegator
    {
        /// <summary>
        /// Initializes a new instance of SMConfigurationDelegator class.
        /// </summary>
        /// <param name="op">Non queue operation instance</param>
        /// <param name="operation">SMConfigurationOperation instance</param>
        public SMConfigurationDelegator(INonQueueOperation op, SMConfigurationOperation operation)
            : base(op, operation)
        {
        }

        /// <summary>
        /// Triggers delegator execution
        /// </summary>
        /// <returns></returns>
        public override bool Start()
        {
            base.Start();
            // ret is never set false: a setup failure is only logged, and the caller still gets
            // true.
            bool ret = true;
            try
            {
                smoperation.OperationStatus = SMOperationStatus.OperationStarted;
                operation.SetOperationStatus(smoperation);
                worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                worker.RunWorkerAsync();
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("SMConfigurationDelegator::Start failed to execute reason = " + e.Message);
            }
            return ret;
        }

        /// <summary>
        /// WorkerEventHandler. This method is handler for RunworkerCompleted event.
        /// This signals that thread has exited and its okay to cleanup and close the dialog box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Workerhandler starts execution of Run() in seperate thread
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            Run();
        }
        /// <summary>
        /// Calls appropriate smapi function
        /// </summary>
        public override void Run()
        {
            try
            {
                // The as cast yields null for any other operation type; the first use of smopr
                // then throws, and the general catch marks the operation failed.
                SMConfigurationOperation smopr = smoperation as SMConfigurationOperation;

                SmOperationId opid = new SmOperationId();
                // A fresh GUID is used, not the operation's OperationId. The same SmOperationId
                // object is shared by the top-level request and all three sub-requests.
                opid.Id = Guid.NewGuid().ToString();

                SnapManagerServer snapmgrServer = new SnapManagerServer(smoperation.MachineName ,PortHelper.GetPortHelper().GetPort(smoperation.MachineName));
                SmSetConfigurationRequest configurationRequest = new SmSetConfigurationRequest();
                configurationRequest.Id = opid;

                //report
                #region ReportSettingRequest
                configurationRequest.ReportRequest = new SmSetReportSettingsRequest();
                configurationRequest.ReportRequest.ReportDirectory = smopr.ReportPath;
                configurationRequest.ReportRequest.Id = opid;
                // A cluster is tested first so that it is cloned as an SmCluster; any other
                // non-null host is cloned as an SmHost. Children is cleared on the clone, so the
                // owner node is sent without its member list. With no ConfigurationHost, no owner
                // node is set.
                if (smopr.ConfigurationHost is SmCluster)
                {
                    SmCluster clusterCopy = smopr.ConfigurationHost as SmCluster;
                    configurationRequest.ReportRequest.SmReportOwnerNode = clusterCopy.Clone() as SmCluster;
                    configurationRequest.ReportRequest.SmReportOwnerNode.Children.Clear();
                }
                else if (smopr.ConfigurationHost != null)
                {
                    SmHost hostCopy = smopr.ConfigurationHost;
                    configurationRequest.ReportRequest.SmReportOwnerNode = hostCopy.Clone() as SmHost;
                    configurationRequest.ReportRequest.SmReportOwnerNode.Children.Clear();
                }

                #endregion
                //Notification
                #region NotificationRequest
                configurationRequest.NotificationRequest = new SmSetNotificationRequest();
                configurationRequest.NotificationRequest.TestEmail = false;
                configurationRequest.NotificationRequest.NotifyInfo = smopr.smNotifyInfo;
                configurationRequest.NotificationRequest.Id = opid;
                // The notification owner node is built the same way as the report owner node, from
                // a separate clone.
                if (smopr.ConfigurationHost is SmCluster)
                {
                    SmCluster clusterCopy = smopr.ConfigurationHost as SmCluster;
                    configurationRequest.NotificationRequest.OwnerNode = clusterCopy.Clone() as SmCluster;
                    configurationRequest.NotificationRequest.OwnerNode.Children.Clear();
                }
                else if (smopr.ConfigurationHost != null)
                {
                    SmHost hostCopy = smopr.ConfigurationHost;
                    configurationRequest.NotificationRequest.OwnerNode = hostCopy.Clone() as SmHost;
                    configurationRequest.NotificationRequest.OwnerNode.Children.Clear();
                }
                #endregion
                #region SnapInfoSettingsRequest
                configurationRequest.SnapInfoSettingsRequest = new SmSetSnapInfoSettingsRequest();
                // The SnapInfo host is the same machine name the request is sent to. When the
                // response names no host, this name is also the one used below to look up the
                // registered host.
                configurationRequest.SnapInfoSettingsRequest.Host = smoperation.MachineName;
                configurationRequest.SnapInfoSettingsRequest.SnapInfoDirectory = smopr.SnapInfoPath;
                configurationRequest.SnapInfoSettingsRequest.SnapInfoVolumeGuid = smopr.SnapInfoVolumeGuid;
                configurationRequest.SnapInfoSettingsRequest.StorageType = smopr.StorageType;
                configurationRequest.SnapInfoSettingsRequest.Id = opid;

                #endregion
                // Callbacks are registered just before the call so they are in place while
                // SetConfigurationSettings runs; the finally block removes them on success and
                // failure alike.
                SubscribeCallbacks();
                // The factory result and its channel are used without checks; if either is null,
                // the NullReferenceException reaches the general catch and the operation is
                // reported failed.
                SmSetConfigurationResponse response = ConfigMgmtServiceClientFactory.CreateInstance(snapmgrServer).channel.SetConfigurationSettings(configurationRequest);

                //Set the status to succeeded here itself
                smoperation.OperationStatus = SMOperationStatus.OperationDone;
                // The Done status is set before this step but published only after
                // ConfigurationHost has been updated. The server's host is preferred when it has a
                // name; otherwise the registered host is looked up by the SnapInfo host name. If
                // that lookup returns null, ConfigurationHost keeps its old value and the
                // operation is still reported done.
                if (response.ConfiguredHost != null && !string.IsNullOrEmpty(response.ConfiguredHost.Name))
                {
                    smopr.ConfigurationHost = response.ConfiguredHost;
                }
                else if (configurationRequest.SnapInfoSettingsRequest != null && !string.IsNullOrEmpty(configurationRequest.SnapInfoSettingsRequest.Host))
                {
                    //Retrieve the registered host
                    LogUtility.WriteLog("Retrieving the registered host for setting in the SetconfigurationSetting response");
                    SmHost registeredHost = SmHostRegistrationManager.GetRegisteredHost(configurationRequest.SnapInfoSettingsRequest.Host, true);
                    if (registeredHost != null)
                    {
                        LogUtility.WriteLog("Retrieving the registered host done and now setting in the response");
                        response.ConfiguredHost = registeredHost;
                        smopr.ConfigurationHost = response.ConfiguredHost;
                    }
                }
                operation.SetOperationStatus(smoperation);
                // The success message follows the status update and names the operation's machine
                // as the host.
                operation.CallbackMessage(smoperation, smoperation.MachineName, "Configuration operation completed successfully.");
            } // try ends here
            catch (System.Threading.ThreadAbortException e)
            {
                // An aborted thread is marked failed with no fault and no closing message. Other
                // exceptions below also get an SmFault in OperationResult and a failure message
                // naming the exception text.
                LogUtility.WriteLog("ThreadAbortException caught in ThreadDelegator " + e.Message);
                smoperation.OperationStatus = SMOperationStatus.OperationFailed;
                operation.SetOperationStatus(smoperation);
            }
            catch (Exception e)
            {
                SmFault error = null;
                error = SnapMgrHelper.SmExceptionHandler.ProcessError(e);
                smoperation.OperationResult = error;
                smoperation.OperationStatus = SMOperationStatus.OperationFailed;
                operation.SetOperationStatus(smoperation);
                operation.CallbackMessage(smoperation, smoperation.MachineName, "Operation Failed reason = " + e.Message);
            }
            finally
            {
                UnSubscribeCallbacks();
            }
        }

        /// <summary>
        /// Function handles the progress events
        /// </summary>
        /// <param name="evt"></param>
        public override void ProgressEvent(SmEventMessage evt)
        {
            // Every event is forwarded with the host from its id and its text. There is no filter
            // on operation id, and error events do not touch OperationResult.
            operation.CallbackMessage(smoperation, evt.Id.Host, evt.Message);
        }
    }
}
