/*
 * Registers one host with the SnapManager server on the local machine and writes the host record
 * it returns to the pipeline. BeginProcessing opens the shared log file at verbose level.
 * ProcessRecord resolves the given name through RemoteHostMgmtHelper and replaces hostName with
 * the resolved name. It then calls AddHostToUnProtectedResource, which builds a one-host request
 * with CreateHost and sends it over the host-management channel. Any failure in ProcessRecord is
 * logged and rethrown as a terminating error.
 */
#region Using directives

using System;
using System.Text;
using System.Management.Automation;
using System.Security.Principal;
using System.Diagnostics;
using System.Resources;
using System.Net.Sockets;
using System.Linq;
using System.ServiceProcess;
using GaldaLor.SnapManager;
using SnapMgrCoreClient;
using SnapMgrCoreResource;

#endregion

namespace SmhvPSSnapin
{
    [Cmdlet(VerbsCommon.Add, "SMHVHost", SupportsShouldProcess = true)]

    public class SMHVAddHost : PSCmdlet
    {        
        string hostName;
        [Parameter(
         Mandatory = true,
         ValueFromPipeline = false,
         ValueFromPipelineByPropertyName = true,
         HelpMessage = "Name of the computer or host to add.")]
        public string HostName
        {
            get { return hostName; }
            set { hostName = value; }
        }

        /// <summary>
        /// Optional; when omitted, the field initializer below keeps the value 808 for CreateHost
        /// to send.
        /// </summary>
        [Parameter(
         Mandatory = false,
         ValueFromPipeline = false,
         ValueFromPipelineByPropertyName = true,
         HelpMessage = "Name of the port.")]

        public UInt16? Port
        {
            get { return port; }
            set { port = value; }
        }

        protected override void ProcessRecord()
        {
            try
            {
                string cmdletName = MyInvocation.MyCommand.Name;
                WriteDebug(string.Format("Starting process", cmdletName));
                LogUtility.WriteLog(string.Format("Starting process", cmdletName));
                string strErrMessage = string.Empty;
                SocketError errorCode = SocketError.Success;
                // GetHostName reports failure by filling strErrMessage rather than by throwing, so
                // a non-empty message is turned into an exception for the catch below to report.
                string resolvedHostName = RemoteHostMgmtHelper.GetHostName(hostName, ref strErrMessage, ref errorCode);
                if (!string.IsNullOrEmpty(strErrMessage))
                {
                    LogUtility.WriteLog("SMHVAddHsot error -" + strErrMessage);
                    throw new Exception(strErrMessage);

                }
                
                // From here on, including in CreateHost, the resolved name is used instead of the
                // text the caller typed.
                hostName = resolvedHostName;
                WriteObject(AddHostToUnProtectedResource());
               
                WriteDebug(string.Format("Process ended successfully", cmdletName));
                LogUtility.WriteLog(string.Format("Process ended successfully", cmdletName));
            }
            #region Catch block
            catch (Exception ex)
            {
                LogUtility.WriteLog("Add Host failed reason = " + ex.Message);
                // Only the caught exception's message is carried into the new exception, and the
                // terminating error stops the pipeline.
                ThrowTerminatingError(new ErrorRecord(new Exception(ex.Message), SnapMgrResourceAccessor.GetString(MessageConstants.OPERATION_FAILED), ErrorCategory.OpenError, this));
            }
            #endregion
        }


        protected override void BeginProcessing()
        {
            // Remote uninstall opens the same log file name, so both cmdlets write to one log.
            string fileName = string.Format("SMHVPSSnapIn.log");
            LogUtility.GetUniqueInstance(fileName);
            LogUtility.GetUniqueInstance(fileName).ApplogLevel = TraceLevel.Verbose;
            WriteDebug(string.Format("{0} begin processing", MyInvocation.MyCommand.Name));
            LogUtility.WriteLog(string.Format("{0} begin processing", MyInvocation.MyCommand.Name));

            base.BeginProcessing();
        }

        protected override void EndProcessing()
        {

            WriteDebug(string.Format("{0} End processing", MyInvocation.MyCommand.Name));
            LogUtility.WriteLog(string.Format("{0} End processing", MyInvocation.MyCommand.Name));
            base.EndProcessing();
        }
        
        
        private HostInfo AddHostToUnProtectedResource()
        {
            LogUtility.WriteLog("AddHostToUnProtectedResource Enter");
            HostInfo newHost = null;

            // Connects on the port PortHelper reports for localhost, not on the Port parameter;
            // that parameter only travels as data inside the host record.
            SnapManagerServer snapServer = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
            SmRegisterHostsRequest request = new SmRegisterHostsRequest();
            request.HostInfo = new SmHostInfo();
            request.HostInfo.Hosts.Add(CreateHost());
            // The response is kept in a field, and its host list is passed to
            // HostSubscribeTracker's Subscribe.
            smRegisterHostsResponse = ((ISmHostManagement)HostRegistrationMgmtServiceClientFactory.CreateInstance(snapServer).channel).RegisterHosts(request);
            HostSubscribeTracker.GetHostSubscribeTracker().Subscribe(smRegisterHostsResponse.HostInfo);

            // Only the first host in the response is converted and returned, matching the single
            // host placed in the request.
            if (smRegisterHostsResponse != null)
                return HostInfo.GetHostInfo(smRegisterHostsResponse.HostInfo.Hosts.FirstOrDefault()); 

            LogUtility.WriteLog("AddHostToUnProtectedResource Exit");
            return newHost;
        }       

        private SmHost CreateHost()
        {
            // The name is trimmed of surrounding whitespace and the port is sent as its decimal
            // string, so the default 808 becomes "808".
            return new SmHost()
            {
                Name = hostName.Trim(),
                Port = port.Value.ToString(),
                Type = ApplicationTypeConstants.HOST
            };
        }

        

        #region Private Attributes
        UInt16? port = 808;
        
        SmRegisterHostsResponse smRegisterHostsResponse = new SmRegisterHostsResponse();

        #endregion Private Attributes
    }

}
