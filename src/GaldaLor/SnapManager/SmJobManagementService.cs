/*
 * Sends job status updates to the RunningJobManager instance and job queries to the JobManager
 * instance, so a write and a later read go through two different managers. The class keeps no
 * state of its own.
 */
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// WCF service class over the job manager; status updates go to the running job list.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class SmJobManagementService : SmServiceProvider, ISmJobManagementService
    {
        public SmUpdateJobStatusResponse UpdateJobStatus(SmUpdateJobStatusRequest request)
        {
            // The response echoes the caller's JobInfo unchanged rather than reading the job back,
            // so it shows what was sent, not what was stored.
            RunningJobManager.GetRunningJobManager().UpdateJobStatus(request.JobInfo.Id, request.JobInfo.Status);
            SmUpdateJobStatusResponse response = new SmUpdateJobStatusResponse();
            response.JobInfo = request.JobInfo;
            return response;
        }

        public SmGetJobStatusResponse GetJobStatus(SmGetJobStatusRequest request)
        {
            return JobManager.GetJobManager().GetJobStatus(request);
        }

        public SmGetJobInfoResponse GetJobInfo(SmGetJobInfoRequest request)
        {
            return JobManager.GetJobManager().GetJobInfo(request);
        }

        public SmGetAllJobStatusResponse GetAllJobStatus(SmGetAllJobStatusRequest request)
        {
            return JobManager.GetJobManager().GetAllJobStatus(request);
        }
    }
}
