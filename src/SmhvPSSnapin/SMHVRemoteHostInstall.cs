/*
 * A PowerShell cmdlet that pushes two MSI packages, the SDW package and then the SMHV package, to
 * a remote host or to every node of its cluster. ProcessRecord checks the license keys, picks the
 * MSI paths, splits the credential into domain and user, and resolves the host by address or by
 * name. It then either installs on the given host alone, on the pipeline thread, or finds the
 * cluster nodes, probes each remote node in parallel and queues PerformRemoteInstall for each one
 * on the thread pool. Each installer's status callback queues progress records and adds finished
 * hosts to lstServerNames. Once every host in HostNamesDictionary has reported, the SMHV package
 * is started, while the pipeline thread passes queued progress to WriteProgress until
 * InstallCompleted is set.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Management.Automation;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using GaldaLor.SnapManager;
using System.IO;
using SnapMgrCoreClient;
using SnapMgrCoreResource;
using SnapMgrHelper;
using SnapMgrCore;
using SnapMgrAdaptor;

namespace SmhvPSSnapin
{
    /// <summary>
    /// A Powershell cmdlet that installs SnapDrive and SnapManager for Hyper-V on a remote host or cluster.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Invoke, "SMHVRemoteHostInstall", SupportsShouldProcess = true)]
    public class SMHVRemoteHostInstall : Cmdlet
    {
        #region Private Variables

        private Boolean configureHostOnly = false;
        private PSCredential credential;
        private UInt16? port = null;
        private string sdwlicensekey;
        private string smhvlicensekey;
        private string host;
        private string m_Domain = string.Empty;
        private string m_UserName = string.Empty;
        private string x64SMHVMSILocation;
        private string x64SDWMSILocation;
        private string m_smhvmsiPath;
        private string m_sdwmsiPath;
        /// <summary>
        /// Plain-text form of the credential password, set in ProcessRecord. It is passed to the
        /// WMI cluster check, the remote probes and both installers.
        /// </summary>
        private string m_password;
        private bool installPerStorage = false;
        /// <summary>
        /// Set to true only by PerformSMHVRemoteInstall, from the thread running it, and read by
        /// the wait loop in ProcessRecord to know when to stop.
        /// </summary>
        private bool InstallCompleted = false;
        /// <summary>
        /// Hosts whose installer reported a final install code. It is also the lock that guards
        /// every compare of its count with HostNamesDictionary's count. It is cleared between the
        /// two packages.
        /// </summary>
        private List<string> lstServerNames = new List<string>();
        /// <summary>
        /// The set of hosts to install, each name stored as both key and value. Its Count is the
        /// target that lstServerNames must reach for a package to count as done on all hosts.
        /// </summary>
        Dictionary<string, string> HostNamesDictionary = new Dictionary<string, string>();
        /// <summary>
        /// A port parameter that equals this value after trimming adds no port property to the
        /// installer arguments.
        /// </summary>
        private int Default_PORT = 808;
        private bool IsClusterHost = false;
        private string installLocation;
        /// <summary>
        /// Node name to culture string, as returned by the remote probe. It is handed to
        /// VerifyAndSetUserstoGroups and is only filled on the cluster path.
        /// </summary>
        Dictionary<string, string> HostNamesCulture = new Dictionary<string, string>();
        /// <summary>
        /// Result of resolving the host; its DNSHostName, HostIP and FQDN are read by the cluster
        /// check and by DetectRemoteCultureInfo.
        /// </summary>
        HostDiscovery hostDiscovery;
        #endregion

        #region Public Properties

        /// <summary>
        /// Progress records are added by status callbacks on worker threads under a lock on the
        /// queue. They are removed only by the wait loop, because a cmdlet may call WriteProgress
        /// only from the thread running ProcessRecord.
        /// </summary>
        private Queue<object> Queue { get; set; }

        /// <summary>
        /// Hostname of the Remote host to install the MSI
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Name of the computer or host where the remote install to be performed.")]
        public string Host
        {
            // The backing field is overwritten by DetectRemoteCultureInfo with a node's qualified
            // name, so later reads may not return the value the user gave.
            get { return host; }
            set { host = value; }
        }

        /// <summary>
        /// License key for the SnapDrive install
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "LicenseKey for installing the product")]
        public string SDWLicensekey
        {
            get { return sdwlicensekey; }
            set { sdwlicensekey = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "LicenseKey for installing the product")]
        public string SMHVLicensekey
        {
            get { return smhvlicensekey; }
            set { smhvlicensekey = value; }
        }

        /// <summary>
        /// When set, neither license key is required or checked, and the installers get no license
        /// property.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "InstallPerSystem for installing the product")]
        public SwitchParameter InstallPerStorage
        {
            get { return installPerStorage; }
            set { installPerStorage = value; }
        }

        /// <summary>
        /// Specify whether the install is performed only on the specified host
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "If specified, in case of cluster the storage system credentials will set only in the specified node. It won't be pushed to all the nodes of the cluster ")]
        public SwitchParameter ConfigureHostOnly
        {
            get { return configureHostOnly; }
            set { configureHostOnly = value; }
        }

         /// <summary>
        /// User Name and Password for installing to remote host
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "User Name and Password for installing to remote host")]
        [Credential()]
        public PSCredential Credential
        {
            get { return credential; }
            set { credential = value; }
        }

        /// <summary>
        /// Read only when the local processor is not detected as x64; in that case both this and
        /// X64SDWMSILocation must be given.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Identify X86 or X64 location")]
        public string X64SMHVMSILocation
        {
            get { return x64SMHVMSILocation; }
            set { x64SMHVMSILocation = value; }
          
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "Identify X86 or X64 location")]
        public string X64SDWMSILocation
        {
            get { return x64SDWMSILocation; }
            set { x64SDWMSILocation = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "SnapDrive or Snapdrive for Hypre-V install location.")]
        public string InstallLocation
        {
            get { return installLocation; }
            set { installLocation = value; }
        }

        /// <summary>
        /// Kept as a string and trimmed before it is compared with Default_PORT; SDWPort below is
        /// handled the same way.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "SMHV Port.")]
        public string SMHVPort { get; set; }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true, HelpMessage = "SDW Port.")]
        public string SDWPort { get; set; }
        #endregion

        #region ProcessRecord method

        /// <summary>
        /// Runs all validation first, so a bad key, a missing MSI location or an unresolvable host
        /// ends the cmdlet before ShouldProcess is asked. Only after that does it contact nodes and
        /// start installs.
        /// </summary>
        protected override void ProcessRecord()
        {
            string nodeName = string.Empty;
            List<string> ClusterNodes = null;
            SMWMIClusterWrapper objclassSMWMIClusterWrapper;

            LicenseStatus status = null;

            string logFile = string.Format("SMHVPSSnapIn.log");
            LogUtility.GetUniqueInstance(logFile);
            // use public property to set
            LogUtility.GetUniqueInstance(logFile).ApplogLevel = System.Diagnostics.TraceLevel.Verbose;
            List<Task<RemoteHost>> cultureDetectionTasks = null;
            try
            {
                #region - Verify License Keys Supplied accordingly or Not
                // Without InstallPerStorage both keys are required. Both empty checks run before
                // either key is validated.
                if (!(bool)InstallPerStorage && string.IsNullOrEmpty(sdwlicensekey))
                {
                    LogUtility.WriteLog(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_SDWLICENSE));
                    ThrowTerminatingError(new ErrorRecord(new Exception(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_SDWLICENSE)), host, ErrorCategory.OpenError, this));
                }

                //? Specified Blank Value
                if (!(bool)InstallPerStorage && string.IsNullOrEmpty(smhvlicensekey))
                {
                    LogUtility.WriteLog(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_SMHVLICENSE));
                    ThrowTerminatingError(new ErrorRecord(new Exception(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_SMHVLICENSE)), host, ErrorCategory.OpenError, this));
                }


                if (!string.IsNullOrEmpty(sdwlicensekey))
                {
                    if (!(bool)InstallPerStorage)
                    {

                        LicenseManagementAdaptor objLicenseManagementAdaptor = new LicenseManagementAdaptor();
                        try
                        {
                            // The key is trimmed and the product code lowercased before the
                            // lookup. Any status other than a permanent license ends the cmdlet,
                            // and so does any exception from the lookup, whose message is kept.
                            status = objLicenseManagementAdaptor.GetLicenseStatusbByLicensekey(sdwlicensekey.Trim(), ProductCode.SDW.ToString().ToLower());
                            if (status.Status != ModuleLicenseStatus.eModuleHasPermanentLicense)
                            {
                                LogUtility.WriteLog(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_SDWLICENSE));
                                ThrowTerminatingError(new ErrorRecord(new Exception(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_SDWLICENSE)), host, ErrorCategory.OpenError, this));
                            }
                        }
                        catch (Exception ex)
                        {
                            LogUtility.WriteLog("Excpetion - " + ex.ToString());
                            ThrowTerminatingError(new ErrorRecord(new Exception(ex.Message), host, ErrorCategory.OpenError, this));
                        }
                    }
                }
                #endregion

                #region - Check whether system is x64 or not
                /// based on the processor (x86 or x64) choose msi ( 32 bit or 64 bit)
                if (RemoteHostMgmtHelper.DetectX64Procesor())
                {
                    // On an x64 machine both paths come from Util.GetLocalMsiPath, and the X64
                    // location parameters are ignored.
                    m_smhvmsiPath = Util.GetLocalMsiPath(ProductCode.SMHV);
                    m_sdwmsiPath = Util.GetLocalMsiPath(ProductCode.SDW);
                }
                // added for the case - PS script box runs on X86 OS
                else
                {
                    // On any other machine both locations must be given; a single missing one ends
                    // the cmdlet.
                    if (string.IsNullOrEmpty(x64SMHVMSILocation) || string.IsNullOrEmpty(x64SDWMSILocation))
                    {
                        LogUtility.WriteLog(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_FORCEX64));
                        ThrowTerminatingError(new ErrorRecord(new Exception(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_FORCEX64)), host, ErrorCategory.OpenError, this));
                    }
                    else
                    {
                        m_smhvmsiPath = x64SMHVMSILocation;
                        m_sdwmsiPath = x64SDWMSILocation;


                    }

                }
                #endregion

                #region - Validations for HostName / HostIP

                // LicenseKeys Properly Given Accordingly..
                m_password = PasswordEncyrptionHelper.SecureStringToString(credential.Password);

                // Example: "CORP\admin" gives domain "CORP" and user "admin". "admin@corp" has no
                // backslash, so the user is the whole name and the domain stays empty. With more
                // backslashes only the first two parts are kept.
                string[] DomainUserNameColl = Credential.UserName.Trim().Split('\\');
                if (DomainUserNameColl.Length >= 2)
                {
                    m_Domain = DomainUserNameColl[0];
                    m_UserName = DomainUserNameColl[1];
                }
                else
                {
                    m_UserName = Credential.UserName;
                }
                if (IPHelper.IsIpAddress(host))
                {
                    Credentails credentails = new Credentails();
                    credentails.DomainUserName = Credential.UserName;
                    credentails.Password = m_password;
                    try
                    {
                        hostDiscovery = RemoteHostMgmtHelper.GetHostNamebyIP((host), credentails);
                    }
                    catch (Exception exp)
                    {
                        LogUtility.WriteLog(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ADDHOSTINVALID_CLUSTERIP));
                        ThrowTerminatingError(new ErrorRecord(new Exception(exp.Message), SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ADDHOSTINVALID_CLUSTERIP), ErrorCategory.OpenError, this));

                    }
                }
                else
                {

                    // A name is resolved without credentials. A non-empty ErrorMessage ends the
                    // cmdlet; otherwise HostIP is filled from an IPv4 lookup of the same name.
                    hostDiscovery = RemoteHostMgmtHelper.GetHostName(host);
                    if (string.IsNullOrEmpty(hostDiscovery.ErrorMessage))
                    {
                        hostDiscovery.HostIP = IPHelper.GetHostIpV4(host);

                    }
                    else
                    {
                        LogUtility.WriteLog(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_HOSTNAME));
                        ThrowTerminatingError(new ErrorRecord(new Exception(hostDiscovery.ErrorMessage), SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_HOSTNAME), ErrorCategory.OpenError, this));
                    }


                }
                #endregion

                // -WhatIf, or a declined confirmation, ends the cmdlet here, before any host is
                // contacted or any package is pushed.
                if (!ShouldProcess(host, MyInvocation.MyCommand.Name))
                {
                    LogUtility.WriteLog("Should process returned false, nothing is installed");
                    return;
                }

                // Shared state is reset for each pipeline record, so completion counts compare
                // only against this record's hosts.
                InstallCompleted = false;
                IsClusterHost = false;
                HostNamesDictionary.Clear();
                lstServerNames.Clear();
                Queue = new Queue<object>();

                #region to install one remote storage based on the ConfigureHost Option
                // With ConfigureHostOnly set, only the given host is installed, on this thread,
                // and the progress wait loop is not used. HostNamesDictionary holds the host
                // before the install call, so that its completion count starts the second package.
                if ((bool)ConfigureHostOnly)
                {
                    if (!HostNamesDictionary.ContainsKey(host))
                    {
                        HostNamesDictionary.Add(host, host);
                    }
                    PerformRemoteInstall(host);
                }
                #endregion
                else
                {
                    #region  to install on the remote cluster / stand alone system
                    bool isAutenicationError = false;
                    // The names are compared case-insensitively. When the target is this machine,
                    // the cluster check uses local WMI without credentials; otherwise it uses the
                    // address, the name and the credential.
                    if (System.Environment.MachineName.ToLower() == hostDiscovery.DNSHostName.ToLower())
                    {
                          objclassSMWMIClusterWrapper = new SMWMIClusterWrapper(hostDiscovery.DNSHostName);
                          IsClusterHost = objclassSMWMIClusterWrapper.IsClusterSystemUsingWMI(out nodeName, out ClusterNodes);
                    }
                    else
                    {
                        objclassSMWMIClusterWrapper = new SMWMIClusterWrapper();

                        IsClusterHost = objclassSMWMIClusterWrapper.IsClusterSystemUsingWMIAndCredentails(hostDiscovery.HostIP, hostDiscovery.DNSHostName, Credential.UserName, m_password, out nodeName, out ClusterNodes, out isAutenicationError);
                    }

                    // A standalone host is added to the node list so that the cluster path below
                    // also covers it as a single node, by its short name as cluster nodes are, so
                    // that an address or a qualified name given becomes the node's qualified name.
                    if (!IsClusterHost)
                    {
                        ClusterNodes.Add(hostDiscovery.DNSHostName);
                    }
                    // DetectRemoteCultureInfo leaves out this machine, so the returned tasks can
                    // be fewer than the nodes.
                    if (ClusterNodes != null && ClusterNodes.Count() > 0)
                    {
                        cultureDetectionTasks = DetectRemoteCultureInfo(ClusterNodes); 
                    }

                    foreach (Task<RemoteHost> remoteHost in cultureDetectionTasks)
                    {
                        // Result does not block here, because DetectRemoteCultureInfo has already
                        // waited on every task. Each probed node is added to both maps before its
                        // install is queued on the thread pool.
                        RemoteHost remoteHost1 = remoteHost.Result;
                        if (!HostNamesDictionary.ContainsKey(remoteHost1.HostName))
                        {
                            HostNamesDictionary.Add(remoteHost1.HostName, remoteHost1.HostName);
                        }
                        if (!HostNamesCulture.ContainsKey(remoteHost1.HostName))
                        {
                            HostNamesCulture.Add(remoteHost1.HostName, remoteHost1.SDWProductInfo.Culture_Info);
                        }
                        ThreadPool.QueueUserWorkItem(new WaitCallback(PerformRemoteInstall), remoteHost1.HostName);
                    }
                    // This loop spins on the pipeline thread until PerformSMHVRemoteInstall sets
                    // InstallCompleted, or at once when no node was queued (this machine is
                    // skipped). It is the only place queued progress records reach
                    // WriteProgress, so it must keep running while the worker threads install.
                    while ((!InstallCompleted && HostNamesDictionary.Count > 0) || Queue.Count() > 0)
                    {
                        // The dequeue happens under the lock because status callbacks enqueue from
                        // worker threads at the same time.
                        if (Queue != null && Queue.Count() > 0)
                        {
                            object record;
                            lock (Queue) record = Queue.Dequeue();
                            WriteProgress((ProgressRecord)record);
                        }
                    }
                    #endregion
                }



            }
            catch (Exception Ex)
            {
                // Any exception from the steps above ends up here. It is logged with detail and
                // corrective text, then rethrown as one terminating error that names the host.
                string errMsg = string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_HOST_REMOTEINSTALLFAILEDEX), host);
                System.Text.StringBuilder strbud = new System.Text.StringBuilder();
                strbud.AppendLine(string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_HOST_REMOTEINSTALLFAILEDDETAILS), host));
                strbud.AppendLine(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_HOST_REMOTEINSTALLFAILEDCORRECTIVE));
                LogUtility.WriteLog(strbud.ToString());
                

            

                ThrowTerminatingError(new ErrorRecord(new Exception(errMsg), 
                    strbud.ToString(), ErrorCategory.OpenError, this));
                InstallCompleted = true;
            }
        }
        #endregion

        #region private Methods

        /// <summary>
        /// Builds one unstarted probe task for each node other than this machine, starts them all,
        /// then waits. The returned list therefore holds only finished tasks, and is empty when
        /// this machine is the only node.
        /// </summary>
        private List<Task<RemoteHost>> DetectRemoteCultureInfo(List<string> ClusterNodes)
        {
            List<Task<RemoteHost>> tasksList = new List<Task<RemoteHost>>();
            foreach (string nodeName in ClusterNodes)
            {
                if (System.Environment.MachineName.ToLower() != nodeName.ToLower())
                {
                    if (hostDiscovery != null)
                    {
                        // This reassigns the host field to the node's qualified name. After the
                        // loop, host holds the last remote node processed, and later code that
                        // reads host sees that value. For example, node "n2" with FQDN
                        // "corp.local" becomes "n2.corp.local". Nodes are short names, a
                        // standalone host's too.
                        host = nodeName + "." + hostDiscovery.FQDN;
                    }
                    else
                    {
                        host = nodeName;
                    }
                    // The probe gets the split user and domain, not the full credential name.
                    RemoteTaskInput remoteinput = new RemoteTaskInput(host, m_UserName, m_password, m_Domain);
                    Task<RemoteHost> step1Task = new Task<RemoteHost>(RemoteHostMgmtHelper.RemoteRegistryKeyExist, remoteinput);
                    if (step1Task != null)
                    {
                        tasksList.Add(step1Task);
                    }

                }
            }
            // Parallel.ForEach only starts the tasks. Task.WaitAll then blocks until each has
            // finished, and throws an AggregateException if any task faulted; that exception
            // reaches the catch in ProcessRecord.
            Parallel.ForEach(tasksList, (task) => task.Start());
            Task.WaitAll(tasksList.ToArray());
            return tasksList;
        }

        /// <summary>
        /// Quotes a value for use as an MSI property on the installer command line
        /// </summary>
        private static string QuoteMsiValue(string value)
        {
            // Doubles embedded quotes and wraps the result in quotes. Example: P"w becomes "P""w",
            // and null becomes "".
            return "\"" + (value ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Perform remote install
        /// </summary>
        /// <param name="hostname"></param>
        void PerformRemoteInstall(Object hostname)
        {
            // Takes an object so it can serve as a WaitCallback for the thread pool; the argument
            // is used through ToString as the host name.
            string argstr = string.Empty;
            RemoteMSI.RemoteInstall remoteInstaller = new RemoteMSI.RemoteInstall();

            //// Update the MSI status
            remoteInstaller.statusUpdate += new RemoteMSI.RemoteInstall.StatusUpdate(remoteInstaller_statusUpdate);

            #region - SVC Connector User - To add to the Local Administrator Group on the Remote Hosts
            // Runs before the installer starts, with the culture map filled during detection; that
            // map is empty on the ConfigureHostOnly path.
            RemoteHostMgmtHelper.VerifyAndSetUserstoGroups(hostname.ToString(), m_UserName, m_Domain, HostNamesCulture);
            #endregion

            // The password fills both the password and the confirm properties through the repeated
            // {2}.
            if (!installPerStorage)
            {
                //First time install in license based system - Should install the Windows Service
                argstr = string.Format("SILENT_MODE=1 LPSM_SERIALNUMBER={0} SVCUSERNAME={1} SVCUSERPASSWORD={2} SVCCONFIRMUSERPASSWORD={2} ", QuoteMsiValue(sdwlicensekey), QuoteMsiValue(Credential.UserName), QuoteMsiValue(m_password));
            }
            else
            {
                argstr = string.Format("SILENT_MODE=1 SVCUSERNAME={0} SVCUSERPASSWORD={1} SVCCONFIRMUSERPASSWORD={1} ", QuoteMsiValue(Credential.UserName), QuoteMsiValue(m_password));

            }

            // Example: SDWPort " 9000 " adds SDW_WEBSRV_TCP_PORT="9000"; an empty value, or one
            // equal to Default_PORT, adds nothing.
            if (!string.IsNullOrEmpty(SDWPort) && string.Compare(SDWPort.Trim(), Default_PORT.ToString()) != 0)
            {
                string portstr = string.Format("SDW_WEBSRV_TCP_PORT={0} ", QuoteMsiValue(SDWPort.Trim()));
                argstr = string.Format("{0} {1}", argstr, portstr);
            }

            if (!string.IsNullOrEmpty(installLocation))
            {
                // INSTALLDIR is the given location joined with a product folder name read from
                // resources.
                string sdwinstallLocation = Path.Combine(installLocation.Trim(), SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_PRODUCT_SNAPDRIVE));
                string loc = string.Format("INSTALLDIR={0}", QuoteMsiValue(sdwinstallLocation));
                argstr = string.Format("{0} {1}", argstr, loc);
            }

            bool checkIfSuceed = false;

            // The completion check below runs only after StartRemoteInstall returns on this
            // thread.
            remoteInstaller.StartRemoteInstall(hostname.ToString(), m_sdwmsiPath, argstr, checkIfSuceed, Credential.UserName, m_password);
            // The SnapDrive phase on a host counts as finished once remoteInstaller_statusUpdate
            // has recorded that host in lstServerNames. Only the callback that sees every host in
            // HostNamesDictionary reported starts the SnapManager for Hyper-V phase. For example,
            // with 3 nodes, the third completion makes both counts 3. The count and the clear are
            // one step under the list's lock, so nodes finishing together start it once.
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
                // On a cluster, the second package is queued on the thread pool for every host.
                // Otherwise it runs on this thread against the host field, which holds the given
                // host on the ConfigureHostOnly path and the qualified node name after
                // DetectRemoteCultureInfo.
                if (IsClusterHost)
                {
                    string seleHost;
                    foreach (KeyValuePair<string, string> dic in HostNamesDictionary)
                    {
                        seleHost = dic.Value;
                        ThreadPool.QueueUserWorkItem(new WaitCallback(PerformSMHVRemoteInstall), seleHost);
                    }
                }
                else
                {
                    PerformSMHVRemoteInstall(host);
                }
            }

        }

        /// <summary>
        /// Perform remote install
        /// </summary>
        /// <param name="hostname"></param>
        void PerformSMHVRemoteInstall(Object hostname)
        {
            // Mirrors PerformRemoteInstall for the SMHV package, with its own license, password
            // and port property names and the SMHV MSI path.
            string argstr = string.Empty;
            RemoteMSI.RemoteInstall remoteInstaller = new RemoteMSI.RemoteInstall();

            //// Update the MSI status
            remoteInstaller.statusUpdate += new RemoteMSI.RemoteInstall.StatusUpdate(remoteInstaller_statusUpdate);

            #region - SVC Connector User - To add to the Local Administrator Group on the Remote Hosts
            RemoteHostMgmtHelper.VerifyAndSetUserstoGroups(hostname.ToString(), m_UserName, m_Domain, HostNamesCulture);
            #endregion

            if (!installPerStorage)
            {
                //First time install in license based system - Should install the Windows Service
                argstr = string.Format("SILENT_MODE=1 SMHV_LICENSE={0} SVCUSERNAME={1} SMHVSRV_PASSWORD={2} SMHVSRV_CONFIRMUSERPASSWORD={2} ", QuoteMsiValue(smhvlicensekey), QuoteMsiValue(Credential.UserName), QuoteMsiValue(m_password));
            }
            else
            {
                argstr = string.Format("SILENT_MODE=1 SVCUSERNAME={0} SMHVSRV_PASSWORD={1} SMHVSRV_CONFIRMUSERPASSWORD={1} ", QuoteMsiValue(Credential.UserName), QuoteMsiValue(m_password));
            }

            // The SMHV port property is added under the same rule as the SDW port, using SMHVPort.
            if (!string.IsNullOrEmpty(SMHVPort) && string.Compare(SMHVPort.Trim(), Default_PORT.ToString()) != 0)
            {
                string portstr = string.Format("SMHV_WEBSRV_TCP_PORT={0} ", QuoteMsiValue(SMHVPort.Trim()));
                argstr = string.Format("{0} {1}", argstr, portstr);
            }

            if (!string.IsNullOrEmpty(installLocation))
            {
                string smhvinstallLocation = Path.Combine(installLocation.Trim(), SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_PRODUCT_SMHV));
                string loc = string.Format("INSTALLDIR={0}", QuoteMsiValue(smhvinstallLocation));
                argstr = string.Format("{0} {1}", argstr, loc);
            }

            bool checkIfSuceed = false;

            // lstServerNames was cleared when the first package finished, so the count below can
            // match again only once every host has reported a final code for this package.
            remoteInstaller.StartRemoteInstall(hostname.ToString(), m_smhvmsiPath, argstr, checkIfSuceed, Credential.UserName, m_password);
            lock (lstServerNames)
            {
                // The first call to see the counts match sets InstallCompleted. The wait loop in
                // ProcessRecord then ends once the progress queue is empty.
                if (HostNamesDictionary.Count == lstServerNames.Count)
                {
                    InstallCompleted = true;
                }
            }

        }

        /// <summary>
        /// Check status based on the PushStatus
        /// </summary>
        /// <param name="status"></param>
        void remoteInstaller_statusUpdate(RemoteMSI.StatusUpdateEventArgs status)
        {
            // Failed updates are not queued as progress, but are counted as any other final code,
            // so that a host whose install failed still reaches the completion count.
            if (status.state != RemoteMSI.StatusEnum.Failed)
            {
                // The numeric state becomes the activity id, the server name the activity, and the
                // message the status description.
                ProgressRecord objProgressRecord = new ProgressRecord((int)status.state, status.ServerName, status.Message);
                lock (Queue) Queue.Enqueue(objProgressRecord);
            }
            // Only codes 1 and -1 count as a final report. The Contains check makes repeated
            // reports for the same host count once.
            if (status.InstallCode == 1 || status.InstallCode == -1)
            {
                lock (lstServerNames)
                {
                    if (!lstServerNames.Contains(status.ServerName))
                    {
                        lstServerNames.Add(status.ServerName);
                    }
                }
            }
        }
        #endregion
    }

}
