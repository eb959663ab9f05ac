/*
 * WCF contract that updates a job's status and queries the status or details of one job, or the
 * status of all jobs; each call can fail with a typed SmFault.
 */
using System.ServiceModel;
using System.Timers;

namespace GaldaLor.SnapManager
{
    [ServiceContract(CallbackContract = typeof(IGenericEvent))]
    public interface ISmJobManagementService : ISmServiceProvider
    {
        
        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmUpdateJobStatusResponse UpdateJobStatus(SmUpdateJobStatusRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetJobStatusResponse GetJobStatus(SmGetJobStatusRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetJobInfoResponse GetJobInfo(SmGetJobInfoRequest request);

        /// <summary>
        /// Uses its own request type, separate from GetJobStatus.
        /// </summary>
        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetAllJobStatusResponse GetAllJobStatus(SmGetAllJobStatusRequest request);
    }
}
