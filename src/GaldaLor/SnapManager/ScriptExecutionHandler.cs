/*
 * Runs at most one user script around a backup or restore, acting as a policy handler. One of the
 * Initialize overloads first fills scriptInfo with the script settings, and the SmPolicyInfo
 * overload also sets the context. Execute then picks a single script, checking pre, then post,
 * then restore, and builds an SmRunScriptsRequest for it. A restore script goes to the local
 * ScriptsManager; a pre or post script goes to the configuration management service on the
 * script's configured host. Before a post script is sent, its arguments have the $VMSnapshot,
 * $SnapInfoName and $SnapInfoSnapshot tokens replaced with values taken from the context. Failures
 * at every step are handed to ProcessSmError together with the context.
 */
using System;
using System.ServiceModel;


namespace GaldaLor.SnapManager
{
    public class ScriptExecutionHandler : ISmPolicyHandler
    {
        public SmPolicyInfo policyInfo;
        public ScriptInfo scriptInfo;
        public SmContext context;
        /// <summary>
        /// GetStatus returns this object as it is; nothing in this class changes it after
        /// construction.
        /// </summary>
        public SmPolicyExecutionStatus status = new SmPolicyExecutionStatus();
        /// <summary>
        /// Backing value for PolicyName.
        /// </summary>
        public String strPolicy = "Script settings";

        /// <summary>
        /// Tokens that ExpandEnvironmentVariables looks for in post-script arguments. The match is
        /// an exact, case-sensitive substring replace, so "$vmsnapshot" in lower case is left as it
        /// is.
        /// </summary>
        protected string strVMSnapshotEnv = "$VMSnapshot";
        protected string strSnapInfoNameEnv = "$SnapInfoName";
        protected string strSnapInfoSSEnv = "$SnapInfoSnapshot";

        public String PolicyName
        {
            get { return this.strPolicy; }
            set { this.strPolicy = value; }
        }

        /// <summary>
        /// Reads the context, the policy data and the backup request out of the policy dictionary,
        /// then builds scriptInfo with PolicyHelper.GetScriptInfo.
        /// </summary>
        public void Initialize(SmPolicyInfo polInfo)
        {
            try
            {
                LogManager.Log("ScriptExecutionHandler::Initialize(SmPolicyInfo polInfo)-Enter");

                this.policyInfo = polInfo;
                // Takes the policy's own context first, so the report line below and any failure
                // before the backup request is read are logged against a context.
                this.context = policyInfo[SmKeys.context] as SmContext;

                LogManager.LogReport("Initializing Script execution handler..", this.context);

                //Get script settings from incoming policy data
                SmOperationData operationData = policyInfo[SmKeys.policy_data] as SmOperationData;
                SmBackupRequest backupRequest = policyInfo[SmKeys.backup_request] as SmBackupRequest;
                // Replaces the context with the backup request's context; Execute and
                // ExpandEnvironmentVariables use this one. If the backup_request entry is absent,
                // backupRequest is null, this line throws, and the catch reports the error with
                // the earlier context.
                this.context = backupRequest.Context;

                LogManager.Log("Invoking PolicyHelper.GetScriptInfo");
                scriptInfo = PolicyHelper.GetScriptInfo(operationData);
                LogManager.Log("Invocation of PolicyHelper.GetScriptInfo-Done");
            }
            catch (Exception ex)
            {
                // Errors are not rethrown here; they go to ProcessSmError with the current
                // context, and the finally block still logs the exit.
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while initializing Script execution handler", ex,
                    this.context);
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occured while initializing Script execution handler",
                    this.context);
            }
            finally
            {
                LogManager.Log("ScriptExecutionHandler::Initialize(SmPolicyInfo polInfo)-Exit");
            }
        }
        /// <summary>
        /// Builds scriptInfo straight from operation data with ScriptInfo.GetScriptInfo and does
        /// not touch context, so ExpandEnvironmentVariables later uses whatever context was
        /// assigned before.
        /// </summary>
        public void Initialize(SmOperationData opData)
        {
            try
            {
                LogManager.Log("ScriptExecutionHandler::Initialize(SmOperationData opData)-Enter");

                LogManager.Log("Invoking ScriptInfo.GetScriptInfo");
                scriptInfo = ScriptInfo.GetScriptInfo(opData);
                LogManager.Log("Invocation of ScriptInfo.GetScriptInfo-Done");
            }
            catch (Exception ex)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while initializing Script execution handler", ex, this.context);
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occured while initializing Script execution handler",
                    this.context);
            }
            finally
            {
                LogManager.Log("ScriptExecutionHandler::Initialize(SmOperationData opData)-Exit");
            }
        }

        /// <summary>
        /// Sends only one script per call. Because every branch sets WaitForScriptCompletion, the
        /// call returns only after the script has finished.
        /// </summary>
        public void Execute()
        {
            try
            {
                LogManager.Log("ScriptExecutionHandler::Execute-Enter");

                //Create Run scripts request based on script settings
                SmRunScriptsRequest scriptRequest = new SmRunScriptsRequest();
                SmRunScriptsResponse scriptResponse = null;	
		
                // The local machine name is only a default. The pre and post branches overwrite it
                // with the configured host, and the restore branch never uses it because restore
                // scripts run locally.
                String strHost = Environment.MachineName;
             
                // Only the first flag that is set counts. For example, if both bPreScript and
                // bPostScript are true, only the pre-script runs and the post-script settings are
                // ignored.
                if (this.scriptInfo.bPreScript)
                {
                    LogManager.Log("Pre-Script");
                    LogManager.LogReport("Executing scripts before backup", this.context);
                    scriptRequest.Script = this.scriptInfo.strPreScript;
                    LogManager.LogReport(String.Format("Pre Script: {0}", scriptRequest.Script), this.context);
                    scriptRequest.Arguments = this.scriptInfo.strPreArgs;
                    LogManager.LogReport(String.Format("Arguments: {0}", scriptRequest.Arguments), this.context);
                    scriptRequest.WaitForScriptCompletion = true;
                    strHost = this.scriptInfo.strPreScriptHost;
                    LogManager.LogReport(String.Format("Host: {0}", strHost), this.context);
                }
                else if (this.scriptInfo.bPostScript)
                {
                    LogManager.Log("Post-Script");
                    LogManager.LogReport("Executing scripts after backup", this.context);
                    scriptRequest.Script = this.scriptInfo.strPostScript;
                    LogManager.LogReport(String.Format("Post Script: {0}", scriptRequest.Script), this.context);

                    String strExpandedScriptArgs = String.Empty;
                    // Only post-script arguments are expanded. For example, "-snap $VMSnapshot"
                    // with a context value of "vm1_snap" becomes "-snap vm1_snap"; pre and restore
                    // arguments are passed through unchanged.
                    ExpandEnvironmentVariables(this.scriptInfo.strPostArgs, out strExpandedScriptArgs);
                    // Logs the arguments as they were before expansion, after the expanded form
                    // has already been built.
                    LogManager.LogReport(String.Format("Original post script arguments: {0}", this.scriptInfo.strPostArgs), this.context);
                    scriptRequest.Arguments = strExpandedScriptArgs;
                    LogManager.LogReport(String.Format("Arguments: {0}", scriptRequest.Arguments), this.context);
                    scriptRequest.WaitForScriptCompletion = true;
                    strHost = this.scriptInfo.strPostScriptHost;
                    LogManager.LogReport(String.Format("Host: {0}", strHost), this.context);
                }
                else if (this.scriptInfo.bRestoreScript)
                {
                    LogManager.Log("Restore-Script");
                    LogManager.LogReport("Executing scripts after restore", this.context);
                    scriptRequest.Script = this.scriptInfo.strRestoreScript;
                    LogManager.LogReport(String.Format("Post Restore Script: {0}", scriptRequest.Script), this.context);
                    scriptRequest.Arguments = this.scriptInfo.strRestoreScriptArgs;
                    LogManager.LogReport(String.Format("Arguments: {0}", scriptRequest.Arguments), this.context);
                    scriptRequest.WaitForScriptCompletion = true;
                }
                else
                {
                    // No script need to be executed
                    LogManager.LogReport("No script need to be executed.", this.context);
                    // Returning here skips the null-response check; the finally block still logs
                    // the exit.
                    return;
                }
                
                // The flags are tested again to choose where the script runs. Restore is chosen
                // above only when pre and post are both false, so this chain always lands on the
                // same case as the first one.
                if (this.scriptInfo.bRestoreScript)
                {
                    // post restore script is executed in localhost
                    LogManager.LogReport(String.Format("Invoking post restore script.."), this.context);
                    // Restore scripts run on this machine through the shared ScriptsManager
                    // instance, which starts the script as a local process.
                    ScriptsManager scriptsManager = ScriptsManager.GetScriptsManager();
                    scriptResponse = scriptsManager.ExecuteScripts(scriptRequest);
                    LogManager.LogReport(String.Format("Invocation of post restore script completed successfully."), this.context);
                }
                else if (this.scriptInfo.bPreScript || this.scriptInfo.bPostScript)
                {
                    LogManager.LogReport(String.Format("Invoking script.."), this.context);

                    ConfigMgmtServiceClient cfgMgmt;
                    LogManager.Log("Invoking ConfigMgmtServiceClientFactory.CreateInstance");
                    // Builds a configuration management proxy for the script's host, using the
                    // port PortHelper returns for that host.
                    cfgMgmt = ConfigMgmtServiceClientFactory.CreateInstance(new SnapManagerServer(strHost, PortHelper.GetPortHelper().GetPort(strHost)));
                    if (cfgMgmt == null)
                    {
                        // This call passes no context, unlike the other error reports in this
                        // method.
                        SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: The Configuration management service proxy is null.");
                    }
                    LogManager.Log("Invocation of ConfigMgmtServiceClientFactory.CreateInstance-Done");
                    LogManager.Log("Invoking cfgMgmt.channel.RunScripts");
                    // The script runs remotely through the proxy's channel, cast to
                    // ISmConfigManagement.
                    scriptResponse = ((ISmConfigManagement)cfgMgmt.channel).RunScripts(scriptRequest);
                    LogManager.Log("Invocation of  cfgMgmt.channel.RunScripts-Done");
                    LogManager.LogReport(String.Format("Invocation of script completed successfully."), this.context);
                }
                // ScriptsManager.ExecuteScripts returns null when it catches an error, so a failed
                // local restore script is reported as an error here.
                if (scriptResponse == null)
                {
                    SnapMgrHelper.SmExceptionHandler.ProcessSmError("Error: The script execution request processing returned null response.", this.context);
                }
            }
            catch (Exception ex)
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An error occured while executing scripts.", ex, this.context);
            }
            catch
            {
                SnapMgrHelper.SmExceptionHandler.ProcessSmError("An unknown error occured while executing scripts.", this.context);
            }
            finally
            {
                LogManager.Log("ScriptExecutionHandler::Execute-Exit");
            }
        }

        /// <summary>
        /// Nothing to cancel: Execute runs the scripts synchronously.
        /// </summary>
        public void Cancel()
        {
        }

        public SmPolicyExecutionStatus GetStatus()
        {
            return status;
        }

        /// <summary>
        /// The output starts as the input. Null or empty input is returned unchanged. Each of the
        /// three context values replaces every occurrence of its token, but only when the context
        /// entry exists and its Value is non-empty. A missing entry only logs a warning and leaves
        /// its token in the text.
        /// </summary>
        protected void ExpandEnvironmentVariables(string strScriptArgs, out string strExpandedScriptArgs)
        {
            strExpandedScriptArgs = strScriptArgs;
            if (String.IsNullOrEmpty(strScriptArgs))
            {
                return;
            }

            string strVMSnapshot;
            // The context is indexed by key, and the entry's Value holds the text that replaces
            // the token.
            if (null == this.context[SmKeys._VMSnapshot_var_value])
            {
                LogManager.Log(eLogLevel.Warning, "VMSnapshot variable value is not available.");
            }
            else
            {
                strVMSnapshot = this.context[SmKeys._VMSnapshot_var_value].Value;
                LogManager.Log(eLogLevel.Verbose, "$VMSnapshot = {0}", strVMSnapshot);
                if (!String.IsNullOrEmpty(strVMSnapshot))
                {
                    // String.Replace substitutes every occurrence, so a token used twice is
                    // expanded twice.
                    strExpandedScriptArgs = strExpandedScriptArgs.Replace(strVMSnapshotEnv, strVMSnapshot);
                }
            }

      
            string strSnapInfoName;
            if (null == this.context[SmKeys._SnapInfoName_var_value])
            {
                LogManager.Log(eLogLevel.Warning, "SnapInfoName variable value is not available.");
            }
            else
            {
                strSnapInfoName = this.context[SmKeys._SnapInfoName_var_value].Value;
                LogManager.Log(eLogLevel.Verbose,
                    "$SnapInfoName = {0}", strSnapInfoName);
                // An empty value leaves the $SnapInfoName token in place rather than removing it.
                if (!String.IsNullOrEmpty(strSnapInfoName))
                {
                    strExpandedScriptArgs = strExpandedScriptArgs.Replace(
                        strSnapInfoNameEnv, strSnapInfoName);
                }
            }
          
            string strSnapInfoSS;
            if (null == this.context[SmKeys._SnapInfoSnapshot_var_value])
            {
                LogManager.Log(eLogLevel.Warning, "SnapInfoSnapshot variable value is not available.");
            }
            else
            {
                strSnapInfoSS = this.context[SmKeys._SnapInfoSnapshot_var_value].Value;
                LogManager.Log(eLogLevel.Verbose,
                    "$SnapInfoSnapshot = {0}", strSnapInfoSS);
                // Checked last; the order does not matter, because none of the three tokens
                // contains another.
                if (!String.IsNullOrEmpty(strSnapInfoSS))
                {
                    strExpandedScriptArgs = strExpandedScriptArgs.Replace(strSnapInfoSSEnv, strSnapInfoSS);
                }
            }
        }
    }
}
