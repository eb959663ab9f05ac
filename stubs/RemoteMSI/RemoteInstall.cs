// Stands in for the remote MSI installer: checks the host and the package and reports each step; installs nothing.
using System;
using System.IO;
using System.Net;

namespace RemoteMSI
{
    public enum StatusEnum
    {
        InProgress,
        Success,
        Error,
        Failed,
        Complete,
        ErrorNotSupported
    }

    /// <summary>
    /// Final install codes; a step still under way reports 0.
    /// </summary>
    public enum MsiInstallStatus
    {
        InstallSuccess = 1,
        ErrorInstallFailure = -1
    }

    public class StatusUpdateEventArgs
    {
        public StatusEnum state;
        public string ServerName;
        public string Message;
        public int InstallCode;
        public string GUID;
    }

    public class RemoteInstall
    {
        public delegate void StatusUpdate(StatusUpdateEventArgs status);

        public event StatusUpdate statusUpdate;

        private readonly string id = Guid.NewGuid().ToString();

        /// <summary>
        /// Checks that the host name resolves and the package exists, then reports the outcome.
        /// No package is copied or installed: this machine has no remote installer.
        /// </summary>
        public void StartRemoteInstall(string host, string msiPath, string arguments, bool usingIP, string userName, string password)
        {
            if (!HostResolves(host))
            {
                return;
            }
            Report(host, StatusEnum.InProgress, 0, "Checking the package " + msiPath + ".");
            if (!File.Exists(msiPath))
            {
                Report(host, StatusEnum.Error, (int)MsiInstallStatus.ErrorInstallFailure, "The package " + msiPath + " was not found.");
                return;
            }
            Report(host, StatusEnum.Success, (int)MsiInstallStatus.InstallSuccess,
                "The host and the package " + Path.GetFileName(msiPath) + " were checked; nothing was installed on " + host + " (no remote installer here).");
        }

        /// <summary>
        /// Checks that the host name resolves and the product code is a GUID, then reports the
        /// outcome. Nothing is removed.
        /// </summary>
        public void Uninstall(string host, string productCode)
        {
            if (!HostResolves(host))
            {
                return;
            }
            Guid code;
            if (!Guid.TryParse(productCode, out code))
            {
                Report(host, StatusEnum.Error, (int)MsiInstallStatus.ErrorInstallFailure, "The product code " + productCode + " is not valid.");
                return;
            }
            Report(host, StatusEnum.Success, (int)MsiInstallStatus.InstallSuccess,
                "The host and the product code " + productCode + " were checked; nothing was removed from " + host + " (no remote installer here).");
        }

        private bool HostResolves(string host)
        {
            Report(host, StatusEnum.InProgress, 0, "Resolving the host " + host + ".");
            try
            {
                Dns.GetHostAddresses(host.TrimEnd('.'));
                return true;
            }
            catch (Exception ex)
            {
                Report(host, StatusEnum.Error, (int)MsiInstallStatus.ErrorInstallFailure, "The host " + host + " could not be resolved: " + ex.Message);
                return false;
            }
        }

        private void Report(string host, StatusEnum state, int installCode, string message)
        {
            StatusUpdate handler = statusUpdate;
            if (handler != null)
            {
                handler(new StatusUpdateEventArgs { state = state, ServerName = host, Message = message, InstallCode = installCode, GUID = id });
            }
        }
    }
}
