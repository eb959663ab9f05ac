/*
 * WCF contract to list reports and delete report files; both calls declare SmFault, and the
 * ISmServiceProvider lifecycle is inherited.
 */
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    [ServiceContract(CallbackContract = typeof(IGenericEvent))]
    public interface ISmReportManagementService : ISmServiceProvider
    {
        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetReportsResponse GetReports(SmGetReportsRequest request);

        // Deletes a report file
        [OperationContract]
        [FaultContract(typeof(SmFault))]
        SmDeleteReportsResponse DeleteReports(SmDeleteReportsRequest request);
    }
}
