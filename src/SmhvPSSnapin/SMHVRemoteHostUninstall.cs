/*
 * Removes two installer packages, one after the other, from a remote host or from every cluster
 * node except the local machine, using RemoteInstall and streaming progress to PowerShell.
 * ProcessRecord resolves and validates the target, splits the credential into domain and user, and
 * asks ShouldProcess before changing anything. PerformRemoteUnInstall removes the first package on
 * each target. Once every name in HostNamesDictionary has reported a success or failure code,
 * PerformSMHVRemoteUnInstall removes the second package. Installer threads and the status callback
 * share Queue, lstServerNames and InstallCompleted. The loop in ProcessRecord drains the queue on
 * the pipeline thread, because cmdlet Write methods must be called from that thread.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Management.Automation;
using System.Security.Principal;
using System.Threading;
using System.Diagnostics;
using GaldaLor.SnapManager;
using SnapMgrCoreClient;
using SnapMgrCore;
using SnapMgrCoreResource;
using System.Net.Sockets;
using System.Linq;
using RemoteMSI;
using System.Resources;

#endregion

namespace SmhvPSSnapin
{
    [Cmdlet(VerbsLifecycle.Invoke, "SMHVRemoteHostUninstall", SupportsShouldProcess = true)]
    public class SMHVRemoteHostUninstall : Cmdlet
    {
        bool configureHostOnly;
        string host;
        [Parameter(
         Mandatory = true,
         ValueFromPipeline = false,
         ValueFromPipelineByPropertyName = true,
         HelpMessage = "Name of the computer or host where the remote uninstall to be performed.")]
        public string Host
        {
            get { return host; }
            set { host = value; }
        }


        /// <summary>
        /// When set, only the named host is uninstalled and the WMI cluster query is skipped.
        /// </summary>
        [Parameter(
         Mandatory = false,
         ValueFromPipeline = false,
         ValueFromPipelineByPropertyName = true,
         HelpMessage = "If specified, in case of cluster the storage system credentials will set only in the specified node. It won't be pushed to all the nodes of the cluster ")]
        public SwitchParameter ConfigureHostOnly
        {
            get { return configureHostOnly; }
            set { configureHostOnly = value; }
        }

        /// <summary>
        /// Holds progress records produced by the status callback on installer threads; every
        /// access locks on the queue itself, and only ProcessRecord's loop reads from it.
        /// </summary>
        private Queue<object> Queue
        {
            get;
            set;
        }
        /// <summary>
        /// Set by PerformSMHVRemoteUnInstall when the second stage finishes; ProcessRecord keeps
        /// looping until this is true and the queue is empty.
        /// </summary>
        bool InstallCompleted;

        
        string m_password; 
 
         /// <summary> 
         ///  Domain User name of the host
         /// </summary> 
        /// 
         private string m_Domain = string.Empty;
 
        /// <summary> 
        ///  Username of the host            
        /// </summary> 
        private string m_UserName = string.Empty; 
        /// <summary>
        /// Names of servers whose current stage has returned a final install code. Its count is
        /// compared with HostNamesDictionary to detect the end of each stage, and it is cleared
        /// between stages; it is accessed under a lock on itself.
        /// </summary>
        List<string> lstServerNames = new List<string>();
        
        /// <summary>
        /// Target hosts for this run, with each name used as both key and value so that a duplicate
        /// is added only once; each stage waits for lstServerNames to reach this count.
        /// </summary>
        Dictionary<String, String> HostNamesDictionary = new Dictionary<string, string>();
        /// <summary>
        /// Holds the resolved DNS name and IPv4 address that are passed to the cluster query.
        /// </summary>
        HostDiscovery hostDiscovery;
        /// <summary>
        /// Decides whether the second stage fans out over every target on pool threads or runs once
        /// for host.
        /// </summary>
        bool IsClusterHost = false;

        private PSCredential credential;
        [Parameter(Mandatory = true,
            ValueFromPipeline = false,
            ValueFromPipelineByPropertyName = true,
            HelpMessage = "User Name and Password for un-installing to remote host")]
        [Credential]
        public PSCredential Credential
        {
            get { return credential; }
            set { credential = value; }
        }

        protected override void ProcessRecord()
        {
            // Log setup happens here because this cmdlet does not override BeginProcessing.
            string fileName = string.Format("SMHVPSSnapIn.log");
            LogUtility.GetUniqueInstance(fileName);
            LogUtility.GetUniqueInstance(fileName).ApplogLevel = TraceLevel.Verbose;

            string clusterIP = string.Empty;
            List<string> clusterNodes = null;
            
            // Check whether the "host" is an ipaddress or hostname
            if (SnapMgrHelper.IPHelper.IsIpAddress(host))
            {
                // Hostname
                host = RemoteHostMgmtHelper.GetHostName(host).DNSHostName;
            }

            // Decrypt the password
            m_password = PasswordEncyrptionHelper.SecureStringToString(this.credential.Password);
            string[] tempStr = Credential.UserName.Trim().Split('\\');
            if (tempStr.Length >= 2)
            {
                m_Domain = tempStr[0];
                m_UserName = tempStr[1];
            }
            else
            {
                m_UserName = Credential.UserName;
            }

            
            // Validate the ipaddress using nslookup and get the hostname.
            if (SnapMgrHelper.IPHelper.IsIpAddress(host))
            {
               Credentails credentials = new Credentails();
                credentials.DomainUserName = Credential.UserName;
                credentials.Password = m_password;

                try
                {
                    hostDiscovery = SnapMgrCoreClient.RemoteHostMgmtHelper.GetHostNamebyIP(host, credentials);
                }
                catch (Exception e)
                {
                    LogUtility.WriteLog(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ADDHOSTINVALID_CLUSTERIP));
                    // ThrowTerminatingError throws, so execution never continues with
                    // hostDiscovery unset.
                    ThrowTerminatingError(new ErrorRecord(new Exception(e.Message), SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ADDHOSTINVALID_CLUSTERIP), ErrorCategory.OpenError, this));
                }
            }
            else
            {
                //check the hostname is valid or not through nslookup
                hostDiscovery = SnapMgrCoreClient.RemoteHostMgmtHelper.GetHostName(host);
                // The name lookup reports failure through ErrorMessage instead of throwing.
                if (!string.IsNullOrEmpty(hostDiscovery.ErrorMessage))
                {
                    LogUtility.WriteLog(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_HOSTNAME));
                    ThrowTerminatingError(new ErrorRecord(new Exception(hostDiscovery.ErrorMessage), SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_HOSTNAME), ErrorCategory.OpenError, this));
                }
                else
                {
                    //Get the ipaddress from hostname
                    hostDiscovery.HostIP = SnapMgrHelper.IPHelper.GetHostIpV4(host); 
                }
            }
            // -WhatIf, or a declined confirmation, ends the cmdlet here, before any host is
            // contacted or any package is removed.
            if (!ShouldProcess(host, MyInvocation.MyCommand.Name))
            {
                LogUtility.WriteLog("Should process returned false, nothing is uninstalled");
                return;
            }
            // Resetting these fields for each record keeps counts from earlier pipeline input out
            // of the completion checks.
            InstallCompleted = false;
            IsClusterHost = false;
            HostNamesDictionary.Clear();
            lstServerNames.Clear();
            Queue = new Queue<object>();
            try
            { 
                // With ConfigureHostOnly, the single host is uninstalled on this thread and
                // clustering is never checked.
                if ((bool)ConfigureHostOnly == true)
                {
                    if (!HostNamesDictionary.ContainsKey(host))
                        HostNamesDictionary.Add(host, host);

                    PerformRemoteUnInstall(host);
                }
                else
                {
                    bool retValue = false;
                    SMWMIClusterWrapper wmiclusterwrapper = new SMWMIClusterWrapper(host);

                    // Queries the host over WMI with the caller's credentials; on a cluster,
                    // clusterNodes receives the node names.
                    IsClusterHost = wmiclusterwrapper.IsClusterSystemUsingWMIAndCredentails(
                        hostDiscovery.HostIP,
                        hostDiscovery.DNSHostName,
                        Credential.UserName,
                        m_password,
                        out clusterIP, out clusterNodes, out retValue);

                    if (IsClusterHost)
                    {
                        foreach (string clusterNode in clusterNodes)
                        {
                            // The comparison ignores case because both names are lowered. The
                            // local machine is left out of both the dictionary and the queued
                            // work, so the stage counts match without it.
                            if (Environment.MachineName.ToLower() != clusterNode.ToLower()) // Dont uninstall self
                            {
                                if (!HostNamesDictionary.ContainsKey(clusterNode))
                                    HostNamesDictionary.Add(clusterNode, clusterNode);

                                // Each node runs its first stage on a thread-pool thread while
                                // this thread stays in the loop below to publish their progress.
                                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(PerformRemoteUnInstall), clusterNode);
                            }
                        }
                    }
                    else
                    {
                        if (!HostNamesDictionary.ContainsKey(host))
                            HostNamesDictionary.Add(host, host);

                        PerformRemoteUnInstall(host);
                    }
                }

                // Polls without pausing until the second stage sets InstallCompleted and every
                // queued record has been written. Dequeuing is locked because callbacks enqueue
                // from other threads, while WriteProgress runs outside the lock.
                while (InstallCompleted != true || Queue.Count() > 0)
                {
                    ProgressRecord progressRecord = null;
                    lock (Queue)
                    {
                        if (Queue.Count() > 0)
                            progressRecord = (ProgressRecord)Queue.Dequeue();
                    }
                    if (progressRecord != null)
                    {
                        WriteProgress(progressRecord);
                    }
                }
            }
            #region Catch block
            catch (Exception)
            {
                // Any failure is reported with the host name formatted into the resource messages,
                // and the detail text becomes the error ID of the terminating error.
                string msg = string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_HOST_REMOTEINSTALLFAILEDEX), this.host);
                StringBuilder msgExInfo = new StringBuilder();
                msgExInfo.AppendLine(string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_HOST_REMOTEINSTALLFAILEDDETAILS), this.host));
                msgExInfo.AppendLine(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_HOST_REMOTEINSTALLFAILEDCORRECTIVE));
                LogUtility.WriteLog(msgExInfo.ToString());
                ThrowTerminatingError(new ErrorRecord(new Exception(msg), msgExInfo.ToString(), ErrorCategory.OpenError, this));
                InstallCompleted = true;
            }
            #endregion

        }


        /// <summary>
        /// Performs remote uninstallation of the WindowsSnapInInstaller MSI on the given host.
        /// </summary>
        /// <param name="hostname">Name of the computer where the uninstallation of the MSI to be performed.</param>
        private void PerformRemoteUnInstall(object hostname)
        {
            string guid = string.Empty;

            RemoteInstall remoteInstaller = new RemoteInstall();
            // Status events from this installer feed both the progress queue and the list of
            // finished servers.
            remoteInstaller.statusUpdate += new RemoteInstall.StatusUpdate(remoteInstaller_statusUpdate);

            // The first package's code depends on what Util.IsGaldalorProduct reports; the format
            // below wraps the code in braces, so X becomes {X}.
            if (SnapMgrCoreClient.Util.IsGaldalorProduct())
                guid = "0BD0F422-C9DF-4438-ABCE-74805CC8C2F5";
            else
                guid = "571631BB-0DDE-4480-8D92-C6A03EA7D95C";

            remoteInstaller.Uninstall(hostname.ToString(), string.Format("{{{0}}}", guid));

            // The first caller to find the finished list as large as the target list starts stage
            // two. For two nodes A and B, the dictionary holds 2; after A reports, the list holds
            // 1, and after B it holds 2, so the list is cleared and stage two begins. Clearing
            // happens under the same lock, so stage two counts from zero.
            bool firstStageDone = false;
            lock (lstServerNames)
            {
                if (HostNamesDictionary.Count == lstServerNames.Count)
                {
                    lstServerNames.Clear();
                    firstStageDone = true;
                }
            }
            if (firstStageDone)
            {
                // On a cluster, stage two is queued for every node in the dictionary; otherwise it
                // runs for host on the current thread.
                if (IsClusterHost == true)
                {
                    string nodeName = string.Empty;
                    foreach (System.Collections.Generic.KeyValuePair<string, string> HostEntry in HostNamesDictionary)
                    {
                        nodeName = HostEntry.Value;
                        System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(PerformSMHVRemoteUnInstall), nodeName);
                    }
                }
                else
                {
                    PerformSMHVRemoteUnInstall(host);
                }
            }
        }
        
        /// <summary>
        /// Performs remote uninstallation of the WindowsSnapIn MSI on the given host.
        /// </summary>
        /// <param name="hostname">Name of the computer where the uninstallation of the MSI to be performed.</param>
        private void PerformSMHVRemoteUnInstall(object hostname)
        {
            string guid = string.Empty;

            RemoteInstall remoteInstaller = new RemoteInstall();
            remoteInstaller.statusUpdate += new RemoteInstall.StatusUpdate(remoteInstaller_statusUpdate);
            // The second package's code is chosen by the same product check and wrapped in braces
            // the same way.
            if (SnapMgrCoreClient.Util.IsGaldalorProduct())
                guid = "903416D1-B66B-466A-AEC1-6CE3B3D8D70C";
            else
                guid = "52F5A67F-6DED-4445-9119-5AD6FD55EC21";

            remoteInstaller.Uninstall(hostname.ToString(), string.Format("{{{0}}}", guid));

            // When every target has again reported a final code, InstallCompleted lets
            // ProcessRecord finish once the queue is drained.
            lock (lstServerNames)
            {
                if (HostNamesDictionary.Count == lstServerNames.Count)
                {
                    InstallCompleted =true;
                }
            }
        }
        /// <summary>
        /// remote installer_status update.
        /// </summary>
        /// <param name="status">The status.</param>
        void remoteInstaller_statusUpdate(StatusUpdateEventArgs status)
        {
            // Updates in the Complete state are neither queued nor counted. Every other update
            // becomes a progress record whose activity ID is the numeric state, with the server
            // name as the activity and the message as the description.
            if (status.state != StatusEnum.Complete)
            {
                ProgressRecord record = new ProgressRecord((int)status.state, status.ServerName, status.Message);
                lock (Queue)
                {
                    Queue.Enqueue(record);
                }
                // Only the success and install-failure codes mark a server as finished, so a
                // failed removal still lets its stage advance. The Contains check stops repeated
                // updates from counting a server twice.
                if (status.InstallCode == (int)MsiInstallStatus.InstallSuccess || status.InstallCode == (int)MsiInstallStatus.ErrorInstallFailure)
                {
                    lock (lstServerNames)
                    {
                        if (!lstServerNames.Contains(status.ServerName))
                            lstServerNames.Add(status.ServerName);
                    }
                }
            }
        }


        

        
    }
}
