/*
 * Creates or modifies a protection group, shown to the user as a dataset, on the local SnapManager
 * server from a background worker. Start reports Started and queues the worker. Run enumerates
 * hosts, subscribes to progress callbacks that ProgressEvent passes on to operation, clears the
 * policy's schedule when the scheduler is off, and then sends a create or modify request. A modify
 * where both the current and the previous group have policies also hands both groups to the
 * schedule job manager. Run ends by reporting Done with a success event, or Failed with the
 * processed fault, and unsubscribes in its finally block.
 */
using System;
using System.ComponentModel;
using DevExpress.LookAndFeel;
using GaldaLor.SnapManager;
using SnapMgrCoreResource;
using SnapMgrHelper;

namespace SnapMgrCoreClient
{
    public class ProtectionGroupCreateDelegator : ThreadDelegator
    {

        public ProtectionGroupCreateDelegator(INonQueueOperation op, ProtectionCreateOperation operation) : base(op, operation)
        {
        }

        public override void ProgressEvent(SmEventMessage evt)
        {
            operation.CallbackMessage(smoperation, evt);
        }

        public override bool Start()
        {
            base.Start();

            // Start returns true even when worker setup throws; the exception is only logged.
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
                LogUtility.WriteLog("ProtectionGroupCreateDelegator::Start failed to execute reason = " + e.Message);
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
                // A host enumeration runs against the local server first. If it throws, nothing
                // else in Run happens and the operation is reported as Failed.
                SMHostEnumCommand cmd = new SMHostEnumCommand(new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST)));

                if (cmd.Execute())
                {
                    var hostinfo = cmd.Hosts;
                }

                UserLookAndFeel.Default.SkinName = "iMaginary";

                ProtectionCreateOperation pgOperation = (ProtectionCreateOperation)smoperation;

                SubscribeCallbacks();

                // When the scheduler is off, the policy is sent with an empty task name and no
                // hosts, so no scheduled task is tied to it.
                if (pgOperation.Policy != null && !pgOperation.SchedulerEnabled)
                {
                    pgOperation.Policy.Schedule.TaskName = string.Empty;
                    pgOperation.Policy.Schedule.Hosts.Clear();
                }

                SnapManagerServer server = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));

                // Only PGCreateOperation creates a group; every other mode is handled as a modify.
                if (pgOperation.OperationMode == enumProtectionGroupOperation.PGCreateOperation)
                {
                    operation.CallbackMessage(smoperation, smoperation.MachineName, String.Format("Creating the Dataset {0}", pgOperation.CurrentGroup.Name));

                    SmCreateProtectionGroupRequest request = new SmCreateProtectionGroupRequest();

                    request.ProtectionGroup = pgOperation.CurrentGroup;

                    // A create overwrites any timestamps already on the group. The two times come
                    // from separate DateTime.Now reads, so they can differ slightly.
                    request.ProtectionGroup.ModificationTime = System.DateTime.Now;
                    request.ProtectionGroup.CreationTime = System.DateTime.Now;

                    ProtectionGroupManagementClient protectionclient = ProtectionGroupManagementClientFactory.CreateInstance(server);
                    // If no client or channel can be made, nothing is created and the operation
                    // is reported Failed.
                    if (protectionclient != null && protectionclient.channel != null)
                    {
                        protectionclient.channel.CreateProtectionGroup(request);
                    }
                    else
                    {
                        throw new InvalidOperationException("Unable to create the protection group management client.");
                    }
                }
                else
                {
                    // Unlike the create branch, the modify branch leaves the group's timestamps as
                    // they are.
                    operation.CallbackMessage(smoperation, smoperation.MachineName, String.Format("Modifying the Dataset {0}", pgOperation.CurrentGroup.Name));

                    SmModifyProtectionGroupRequest request = new SmModifyProtectionGroupRequest();

                    request.ProtectionGroup = pgOperation.CurrentGroup;

                    ProtectionGroupManagementClient protectionclient = ProtectionGroupManagementClientFactory.CreateInstance(server);
                    if (protectionclient != null && protectionclient.channel != null)
                    {
                        protectionclient.channel.ModifyProtectionGroup(request);
                    }
                    else
                    {
                        throw new InvalidOperationException("Unable to create the protection group management client.");
                    }

                    // Schedule jobs are changed only when both groups exist and each has at least
                    // one policy. For example, if the previous group had no policies, the group is
                    // still updated but no job changes are made.
                    if (pgOperation.CurrentGroup != null && pgOperation.PreviousGroup != null &&
                            pgOperation.CurrentGroup.Policies != null && pgOperation.PreviousGroup.Policies != null &&
                            pgOperation.CurrentGroup.Policies.Count != 0 && pgOperation.PreviousGroup.Policies.Count != 0)
                    {
                        // Scheduler stuff
                        SmModifyDatasetJobRequest smrequest = new SmModifyDatasetJobRequest
                        {
                            CurrentGroup = pgOperation.CurrentGroup,
                            PreviousGroup = pgOperation.PreviousGroup,
                            SchedulerCredentials = pgOperation.SchedulerCredentials,
                            ForceUpdatePolicy = pgOperation.ForceUpdatePolicy
                        };

                        SmScheduleJobManager support = new SmScheduleJobManager(smoperation, operation);

                        support.ModifyDatasetScheduleJobs(smrequest);
                    }
                }

                // Done is reported only after the server call, and any schedule job call, returned
                // without throwing, and it is reported before the success event.
                smoperation.OperationStatus = SMOperationStatus.OperationDone;

                operation.SetOperationStatus(smoperation);

                // The success notice is sent as an event with eSuccess status, while the failure
                // notice below is sent as plain text.
                SmEventMessage msg = new SmEventMessage(smoperation.MachineName, "ID", "Operation Successful");
                msg.Status = SmStatus.eSuccess;
                operation.CallbackMessage(smoperation, msg);
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                // This path only logs and reports Failed, with no fault or failure message. Under
                // the .NET Framework the abort is raised again when the block ends.
                LogUtility.WriteLog(String.Format("ThreadAbortException caught in ThreadDelegator {0}", ex.Message));

                smoperation.OperationStatus = SMOperationStatus.OperationFailed;

                operation.SetOperationStatus(smoperation);
            }
            catch (System.Exception ex)
            {
                // The exception is converted to an SmFault and stored as the operation's result
                // before Failed is reported.
                SmFault smfault = SmExceptionHandler.ProcessError(ex);
                smoperation.OperationResult = smfault;

                smoperation.OperationStatus = SMOperationStatus.OperationFailed;

                operation.SetOperationStatus(smoperation);

                operation.CallbackMessage(smoperation, smoperation.MachineName, String.Format("Operation Failed reason = {0}", ex.Message));
            }
            finally
            {
                // This runs on every exit from Run, including failures that happened before
                // SubscribeCallbacks was reached, such as in the host enumeration.
                UnSubscribeCallbacks();
            }
        }
    }
}
