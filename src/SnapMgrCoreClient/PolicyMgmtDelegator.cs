/*
 * Saves a policy for a protection group on a background worker and keeps the group's scheduled
 * jobs in step with it. Start reports Started and queues the worker. Run subscribes to progress
 * callbacks, which ProgressEvent passes on to operation, and then creates, modifies or deletes
 * scheduler jobs depending on SchedulerEnabled and OperationMode. For the create and modify modes
 * it then sends the whole group to the local SnapManager server. Run finishes by reporting Done
 * and a success message, or Failed with the fault stored in OperationResult, and unsubscribes the
 * callbacks in its finally block.
 */
using System;
using System.ComponentModel;
using System.Management.Automation;
using DevExpress.LookAndFeel;
using GaldaLor.SnapManager;
using SnapMgrCoreResource;
using SnapMgrHelper;

namespace SnapMgrCoreClient
{
    public class PolicyMgmtDelegator : ThreadDelegator
    {

        public PolicyMgmtDelegator(INonQueueOperation op, PolicyMgmtOperation operation)
            : base(op, operation)
        {
        }

        /// <summary>
        /// Passes a progress event on to operation, paired with the shared smoperation.
        /// </summary>
        public override void ProgressEvent(SmEventMessage evt)
        {
            operation.CallbackMessage(smoperation, evt);
        }

        public override bool Start()
        {
            base.Start();

            // Result is never reassigned, so Start returns true even when worker setup throws; the
            // exception is only logged.
            bool Result = true;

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
                LogUtility.WriteLog("PolicyMgmtDelegator::Start failed to execute reason = " + e.Message);
            }

            return Result;
        }

        public override void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        public override void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            Run();
        }

        public override void Run()
        {

            try
            {

                UserLookAndFeel.Default.SkinName = "iMaginary";

                PolicyMgmtOperation policyMgmtOperation = (PolicyMgmtOperation)smoperation;

                // Callbacks are subscribed before any scheduler or server call. The finally block
                // unsubscribes on every path out of Run, even when a failure happened before this
                // line.
                SubscribeCallbacks();

                // The server is the local host on the port that PortHelper looks up for it; only
                // the group update below uses it.
                SnapManagerServer server = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));

                // Only PolicyModifyOperation gives "Updating", and every other mode keeps
                // "Creating". For a modify of a policy named Daily, the message below reads
                // "Updating policy - Daily".
                string operationMode = "Creating";

                if (policyMgmtOperation.OperationMode == enumProtectionGroupOperation.PolicyModifyOperation)
                {
                    operationMode = "Updating";
                }


                if (policyMgmtOperation.SchedulerEnabled)
                {
                    // With the scheduler on, only PolicyCreateOperation creates a job, replacing
                    // any that already exists; every other mode, not just modify, goes to
                    // ModifyScheduleJobs.
                    if (policyMgmtOperation.OperationMode == enumProtectionGroupOperation.PolicyCreateOperation)
                    {
                        // Scheduler stuff
						SmCreateJobRequest request = new SmCreateJobRequest
                        {
                            Group = policyMgmtOperation.smMgmtGroup,
                            Policy = policyMgmtOperation.Policy,
                            SchedulerCredentials = policyMgmtOperation.SchedulerCredentials,
                            ReplaceJobIfExist = true,
                            Triggers = policyMgmtOperation.Triggers
                        };

                        SmScheduleJobManager support = new SmScheduleJobManager(smoperation, operation);

                        support.CreateJob(request);
                    }
                    else
                    {
                        SmModifyScheduleJobRequest request = new SmModifyScheduleJobRequest
                        {
                            Group = policyMgmtOperation.smMgmtGroup,
                            Policy = policyMgmtOperation.Policy,
                            SchedulerCredentials = policyMgmtOperation.SchedulerCredentials,
                            Triggers = policyMgmtOperation.Triggers
                        };

                        SmScheduleJobManager support = new SmScheduleJobManager(smoperation, operation);

                        support.ModifyScheduleJobs(request);
                    }
                }
                else
                {
                    // With the scheduler off, one delete request is built for each child of the
                    // group. It is sent only when the policy has a schedule with a task name and
                    // the child has a name; other children are skipped without notice.
                    foreach (SmObject c in policyMgmtOperation.smMgmtGroup.Children)
                    {
                        // Scheduler stuff
                        SmDeleteScheduleJobRequest smrequest = new SmDeleteScheduleJobRequest
                        {
                            Host = c,
                            Schedule = policyMgmtOperation.Policy.Schedule
                        };

                        if (smrequest.Schedule != null && !string.IsNullOrEmpty(smrequest.Schedule.TaskName) && !string.IsNullOrEmpty(smrequest.Host.Name))
                        {
                            // This manager is constructed without smoperation and operation,
                            // unlike the ones in the create and modify cases.
                            SmScheduleJobManager support = new SmScheduleJobManager();

                            support.DeleteJob(smrequest);
                        }

                    }
                }

                // Other modes skip the group update and go straight to reporting Done once the
                // scheduler work above is finished.
                if (policyMgmtOperation.OperationMode == enumProtectionGroupOperation.PolicyCreateOperation
                       || policyMgmtOperation.OperationMode == enumProtectionGroupOperation.PolicyModifyOperation)
                {
                    {
                        operation.CallbackMessage(smoperation, smoperation.MachineName, String.Format("{0} policy - {1}", operationMode, policyMgmtOperation.Policy.Name));

                        // Both create and modify save the policy by sending the whole protection
                        // group, which holds its Policies list, through ModifyProtectionGroup.
                        SmModifyProtectionGroupRequest request = new SmModifyProtectionGroupRequest();

                        request.ProtectionGroup = policyMgmtOperation.smMgmtGroup;

                        if (!policyMgmtOperation.SchedulerEnabled)
                        {
                            SmPolicy policytodelete = null;
                            // Finds the first policy whose name matches the edited one ignoring
                            // case, so "Daily" matches "DAILY". That policy's schedule task name
                            // and host list are then cleared, so the saved group no longer refers
                            // to a scheduled task.
                            foreach(SmPolicy p in request.ProtectionGroup.Policies)
                            {
                                if (p.Name.ToLower() == policyMgmtOperation.Policy.Name.ToLower())
                                {
                                    policytodelete = p;
                                    break;
                                }
                            }
                            if (policytodelete != null && policytodelete.Schedule != null)
                            {
                                policytodelete.Schedule.TaskName = string.Empty;
                                policytodelete.Schedule.Hosts.Clear();
                            }
                        }

                        // A null client or channel makes the next line throw, and the general
                        // catch then reports the operation as Failed.
                        ProtectionGroupManagementClient protectionclient = ProtectionGroupManagementClientFactory.CreateInstance(server);
                        protectionclient.channel.ModifyProtectionGroup(request);
                    }
                }

                // Done is set and reported before the success message is sent.
                smoperation.OperationStatus = SMOperationStatus.OperationDone;

                operation.SetOperationStatus(smoperation);

                operation.CallbackMessage(smoperation, smoperation.MachineName, "Operation Successful");
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                // This path only logs and reports Failed; unlike the general catch, it stores no
                // fault and sends no failure message.
                LogUtility.WriteLog(String.Format("ThreadAbortException caught in ThreadDelegator {0}", ex.Message));

                smoperation.OperationStatus = SMOperationStatus.OperationFailed;

                operation.SetOperationStatus(smoperation);
            }
            catch (System.Exception ex)
            {
                // ProcessError turns the exception into an SmFault, which is stored as the
                // operation's result before Failed is reported.
                SmFault smfault = SmExceptionHandler.ProcessError(ex);
                smoperation.OperationResult = smfault;

                smoperation.OperationStatus = SMOperationStatus.OperationFailed;

                operation.SetOperationStatus(smoperation);

                operation.CallbackMessage(smoperation, smoperation.MachineName, "Operation Failed reason = " + ex.Message);
            }
            finally
            {
                UnSubscribeCallbacks();
            }
        }

    }
}
