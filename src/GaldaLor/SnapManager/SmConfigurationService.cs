/*
 * Hosts the configuration operations of a WCF service. Every method except the two license calls
 * logs an Enter line, hands the request unchanged to the object returned by
 * SmConfigurationManager.GetConfigurationManager(), and logs an Exit line in a finally block.
 * Because of that finally block, Exit is logged whether the call returns or throws. Exceptions
 * from these configuration calls reach WCF unchanged. RunScripts is the one exception: it goes to
 * ScriptsManager and routes failures to SmExceptionHandler instead of letting them propagate.
 */
using SnapMgrHelper;
using System;
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// PerSession gives each client session its own instance. Reentrant lets only one call run on
    /// an instance at a time, but allows a call back in while an outgoing call is pending. The
    /// class declares no fields, so any settings state lives behind the manager objects it calls.
    /// </summary>
    [Serializable]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class SmConfigurationService : SmServiceProvider, ISmConfigManagement
    {
        /// <summary>
        /// The returned response comes straight from the configuration manager. If that call
        /// throws, the Exit line is logged first and then the exception leaves the method.
        /// </summary>
        public SmSetConfigurationResponse SetConfigurationSettings(SmSetConfigurationRequest request)
        {
            try
            {
                LogManager.Log("SmConfigurationService::SetConfigurationSettings-Enter");
                // The manager is fetched on every call rather than kept in a field, so this
                // service keeps no reference to it between calls.
                return SmConfigurationManager.GetConfigurationManager().SetConfigurationSettings(request);
            }
            finally
            {
                LogManager.Log("SmConfigurationService::SetConfigurationSettings-Exit");
            }
        }
        public SmSetNotificationResponse SetNotificationSettings(SmSetNotificationRequest request)
        {
            try
            {
                LogManager.Log("SmConfigurationService::SetNotificationSettings-Enter");
                // Same Enter, forward, Exit shape as the other setters. The finally logs Exit
                // after the return value has been produced.
                return SmConfigurationManager.GetConfigurationManager().SetNotificationSettings(request);
            }
            finally
            {
                LogManager.Log("SmConfigurationService::SetNotificationSettings-Exit");
            }
        }

        public SmGetNotificationResponse GetNotificationSettings(SmGetNotificationRequest request)
        {
            try
            {
                LogManager.Log("SmConfigurationService::GetNotificationSettings-Enter");
                return SmConfigurationManager.GetConfigurationManager().GetNotificationSettings(request);
            }
            finally
            {
                LogManager.Log("SmConfigurationService::GetNotificationSettings-Exit");
            }
        }

        public SmSetReportSettingsResponse SetReportSettings(SmSetReportSettingsRequest request)
        {
            try
            {
                LogManager.Log("SmConfigurationService::SetReportSettings-Enter");
                return SmConfigurationManager.GetConfigurationManager().SetReportSettings(request);
            }
            finally
            {
                LogManager.Log("SmConfigurationService::SetReportSettings-Exit");
            }
        }

        public SmGetReportSettingsResponse GetReportSettings(SmGetReportSettingsRequest request)
        {
            try
            {
                LogManager.Log("SmConfigurationService::GetReportSettings-Enter");
                return SmConfigurationManager.GetConfigurationManager().GetReportSettings(request);
            }
            finally
            {
                LogManager.Log("SmConfigurationService::GetReportSettings-Exit");
            }
        }

        public SmSetSnapInfoSettingsResponse SetSnapInfoSettings(SmSetSnapInfoSettingsRequest request)
        {
            try
            {
                LogManager.Log("SmConfigurationService::SetSnapInfoSettings-Enter");
                return SmConfigurationManager.GetConfigurationManager().SetSnapInfoSettings(request);
            }
            finally
            {
                LogManager.Log("SmConfigurationService::SetSnapInfoSettings-Exit");
            }
        }

        public SmGetSnapInfoSettingsResponse GetSnapInfoSettings(SmGetSnapInfoSettingsRequest request)
        {
            try
            {
                LogManager.Log("SmConfigurationService::GetSnapInfoSettings-Enter");
                return SmConfigurationManager.GetConfigurationManager().GetSnapInfoSettings(request);
            }
            finally
            {
                LogManager.Log("SmConfigurationService::GetSnapInfoSettings-Exit");
            }
        }

        public SmGetFileTextResponse GetFileText(SmGetFileTextRequest request)
        {
            try
            {
                LogManager.Log("SmConfigurationService::GetFileText-Enter");
                // File text reads and writes follow the same forwarding path. Any checks on which
                // files may be read live in the configuration manager, not in this method.
                return SmConfigurationManager.GetConfigurationManager().GetFileText(request);
            }
            finally
            {
                LogManager.Log("SmConfigurationService::GetFileText-Exit");
            }
        }

        public SmSetFileTextResponse SetFileText(SmSetFileTextRequest request)
        {
            try
            {
                LogManager.Log("SmConfigurationService::SetFileText-Enter");
                return SmConfigurationManager.GetConfigurationManager().SetFileText(request);
            }
            finally
            {
                LogManager.Log("SmConfigurationService::SetFileText-Exit");
            }
        }

        /// <summary>
        /// Script execution goes to ScriptsManager rather than the configuration manager. Failures
        /// are caught here and reported, not allowed to propagate as in the sibling methods.
        /// </summary>
        public SmRunScriptsResponse RunScripts(SmRunScriptsRequest request)
        {
            // Starts as null so the catch blocks have something to return. If ExecuteScripts
            // throws, the caller gets null, provided ProcessSmError itself returns.
            SmRunScriptsResponse response = null;
            try
            {
                LogManager.Log("SmConfigurationService::RunScripts-Enter");
                ScriptsManager smAdapter = ScriptsManager.GetScriptsManager();
                response = smAdapter.ExecuteScripts(request);
                return response;
            }
            catch (Exception ex)
            {
                // Passes the caught exception along with the message so the handler can record its
                // details.
                SmExceptionHandler.ProcessSmError("An error occured while processing script execution request.", ex);
                return response;
            }
            catch
            {
                // This untyped catch runs only for thrown objects that do not derive from
                // Exception. The runtime normally wraps those, so this branch is seldom reached.
                SmExceptionHandler.ProcessSmError("An unknown error occured while processing script execution request.");
                return response;
            }
            finally
            {
                // Runs after whichever return path was taken, including the catch paths.
                LogManager.Log("SmConfigurationService::RunScripts-Exit");
            }
        }

        public SmGetConfigSettingsResponse GetConfigSettings(SmGetConfigSettingsRequest request)
        {
            try
            {
                LogManager.Log("SmConfigurationService::GetConfigSettings-Enter");
                return SmConfigurationManager.GetConfigurationManager().GetConfigSettings(request);
            }
            finally
            {
                LogManager.Log("SmConfigurationService::GetConfigSettings-Exit");
            }
        }

        public SmValidateScriptsResponse ValidateScript(SmValidateScriptsRequest request)
        {
            try
            {
                LogManager.Log("SmConfigurationService::ValidateScript-Enter");
                // Script validation goes through the configuration manager, not ScriptsManager,
                // which only the execution path uses.
                return SmConfigurationManager.GetConfigurationManager().ValidateScript(request);
            }
            finally
            {
                LogManager.Log("SmConfigurationService::ValidateScript-Exit");
            }
        }
        public SmValidateReportPathResponse ValidateReportPath(SmValidateReportPathRequest request)
        {
            try
            {
                LogManager.Log("SmConfigurationService::ValidateReportPath-Enter");
                return SmConfigurationManager.GetConfigurationManager().ValidateReportPath(request);
            }
            finally
            {
                LogManager.Log("SmConfigurationService::ValidateReportPath-Exit");
            }
        }

        public SmValidateSnapInfoPathResponse ValidateSnapInfoPath(SmValidateSnapInfoPathRequest request)
        {
            try
            {
                LogManager.Log("SmConfigurationService::ValidateSnapInfoPath-Enter");
                return SmConfigurationManager.GetConfigurationManager().ValidateSnapInfoPath(request);
            }
            finally
            {
                LogManager.Log("SmConfigurationService::ValidateSnapInfoPath-Exit");
            }
        }

        /// <summary>
        /// Unlike the other methods, the two license calls have no Enter/Exit logging or try block.
        /// Any exception passes straight through to WCF.
        /// </summary>
        public SmGetLicenseStatusResponse GetLicenseStatus(SmGetLicenseStatusRequest request)
        {
            return SmConfigurationManager.GetConfigurationManager().GetLicenseStatus(request);
        }

        public SmSetLicenseStatusResponse SetLicenseStatus(SmSetLicenseStatusRequest request)
        {
            return SmConfigurationManager.GetConfigurationManager().SetLicenseStatus(request);
        }
    }
}
