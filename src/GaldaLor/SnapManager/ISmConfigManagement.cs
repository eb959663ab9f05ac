/*
 * WCF contract for server configuration. It has paired get and set calls for notification, report,
 * snap-info and license settings, and a set call for general configuration. It also reads and
 * writes file text and runs or validates scripts and paths. Each call takes one request object,
 * returns one response object and declares SmFault, so errors reach the client as typed faults
 * rather than generic ones.
 */
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    [ServiceContract(CallbackContract = typeof(IGenericEvent))]
    public interface ISmConfigManagement : ISmServiceProvider
    {
        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmSetNotificationResponse SetNotificationSettings(SmSetNotificationRequest request);

        /// <summary>
        /// No GetConfigurationSettings counterpart is declared; the only configuration read here is
        /// GetConfigSettings, which has its own request and response types.
        /// </summary>
        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmSetConfigurationResponse SetConfigurationSettings(SmSetConfigurationRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetNotificationResponse GetNotificationSettings(SmGetNotificationRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmSetReportSettingsResponse SetReportSettings(SmSetReportSettingsRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetReportSettingsResponse GetReportSettings(SmGetReportSettingsRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmSetSnapInfoSettingsResponse SetSnapInfoSettings(SmSetSnapInfoSettingsRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetSnapInfoSettingsResponse GetSnapInfoSettings(SmGetSnapInfoSettingsRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetFileTextResponse GetFileText(SmGetFileTextRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmSetFileTextResponse SetFileText(SmSetFileTextRequest request);

        /// <summary>
        /// RunScripts and ValidateScript are separate calls with separate request types, so
        /// validating a script does not run it through this method.
        /// </summary>
        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmRunScriptsResponse RunScripts(SmRunScriptsRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetConfigSettingsResponse GetConfigSettings(SmGetConfigSettingsRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmValidateScriptsResponse ValidateScript(SmValidateScriptsRequest request);

        /// <summary>
        /// ValidateReportPath and ValidateSnapInfoPath sit beside SetReportSettings and
        /// SetSnapInfoSettings as distinct calls, so a path can be checked without sending a
        /// settings change.
        /// </summary>
        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmValidateReportPathResponse ValidateReportPath(SmValidateReportPathRequest request);

        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmValidateSnapInfoPathResponse ValidateSnapInfoPath(SmValidateSnapInfoPathRequest request);

        // License Management
        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmGetLicenseStatusResponse GetLicenseStatus(SmGetLicenseStatusRequest request);

        /// <summary>
        /// Write side of GetLicenseStatus; the two use distinct request and response types.
        /// </summary>
        [FaultContract(typeof(SmFault))]
        [OperationContract]
        SmSetLicenseStatusResponse SetLicenseStatus(SmSetLicenseStatusRequest request);
    }
}
