/*
 * Drives the summary, validation, background discovery, install-status and report parts of a
 * remote host wizard form. The credential page's validation resolves the typed host name or IP
 * into remoteHost and hostDiscovery. A BackgroundWorker started by StartStandAloneModeProcess then
 * calls GetClusterNodes and GetRemoteMachineStatus and caches the nodes in
 * StandAloneModeClusterNodes. Its completion handler renders that data through ShowSummary. Finish
 * hands off to StartRemoteProcess. remoteInstaller_statusUpdate turns installer events into a
 * per-server status tree, which the report button writes to a temp file. The methods share
 * remoteHost, CredentailInfo, hostDiscovery, remoteTaskList and several server-name lists, so they
 * depend on this order of calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Drawing;

using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using DevExpress.XtraGrid.Columns;

using GaldaLor.SnapManager;
using SnapMgrCoreResource;
using SnapMgrHelper;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Management;
using DevExpress.XtraGrid.Views.Grid;
using System.Threading.Tasks;
using System.Net.Sockets;

namespace SnapMgrCoreClient
{
    public partial class RemoteHostMgmtWizard : XtraForm
    {
        /// <summary>
        /// Puts the current page into its post-install state: Back is locked, Cancel is allowed
        /// with its caption changed by ChangeCancelText, Finish is off and the report button is
        /// shown. lstServerNames and HostNamesDictionary are cleared, so the server tracking that
        /// remoteInstaller_statusUpdate builds for this run does not carry into a later one.
        /// </summary>
        private void EnableControlAfterInstall()
        {
            SMWizardControl1.SelectedPage.AllowBack = false;
            SMWizardControl1.SelectedPage.AllowCancel = true;
            SetFinishButtonState(false);
            hostInstallStatus = HostInstallStatus.InstalltionCompleted;          
            ChangeCancelText();
            reportButton.Visible = true;
            lstServerNames.Clear();
            HostNamesDictionary.Clear();
            EnableStatusProgress(false);        
        }
       
        /// <summary>
        /// Maps an installer status to an index in the status tree's image list. Any state without
        /// a case here, such as ErrorNotSupported, falls through and returns 0.
        /// </summary>
        private int GetImageIndex(RemoteMSI.StatusEnum state)
        {
            int imgIndex = 0;
            switch (state)
            {
                case RemoteMSI.StatusEnum.Success:
                    {
                        imgIndex = Image_Success;
                        break;
                    }
                case RemoteMSI.StatusEnum.InProgress:
                    {
                        imgIndex = Image_Progress;
                        break;
                    }
                case RemoteMSI.StatusEnum.Error:
                    {
                        imgIndex = Image_Error;
                        break;
                    }
            }
            return imgIndex;
        }

        /// <summary>
        /// Runs clusterWorker_DoWork on a thread-pool thread so the UI stays responsive. The
        /// completion handler hides the previous-install progress controls and re-enables Back and
        /// Next. The worker is only referenced locally and through its event handlers.
        /// </summary>
        private void AddHostModeProcess()
        {
            BackgroundWorker clusterWorker = new BackgroundWorker();
            clusterWorker.WorkerReportsProgress = true;
            clusterWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(clusterWorker_DoWork);
            clusterWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(clusterWorker_RunWorkerCompleted);
            clusterWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Same pattern for a single host: discovery runs in standalonemodeWorker_DoWork off the UI
        /// thread, and the completed handler re-enables navigation and builds the summary once the
        /// discovery data exists.
        /// </summary>
        private void StartStandAloneModeProcess()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += new System.ComponentModel.DoWorkEventHandler(standalonemodeWorker_DoWork);
            worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(standalonemodeWorker_RunWorkerCompleted);
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Copies the visible page's inputs into remoteHost and CredentailInfo, creating either
        /// object on first use. AddHost mode reads the txtAdd* boxes, and every other mode reads
        /// the credential-page boxes.
        /// </summary>
        private void PopulateMainHostData()
        {
            String[] userNameInfo = { };
            try
            {
                if (remoteHost == null)
                {
                    remoteHost = new RemoteHost();
                }

                if (CredentailInfo == null)
                {
                    CredentailInfo = new Credentails();
                }

                if (hostMode == HostMode.AddHost)
                {
                    remoteHost.HostName = txtAddHostName.Text.Trim();
                    // Convert.ToInt32 throws on an empty or non-numeric port. The catch below then
                    // only logs it, so fields set earlier keep their new values and later ones
                    // keep their old values.
                    remoteHost.Port = Convert.ToInt32(txtAddSMHVPort.Text.Trim());
                    CredentailInfo.DomainUserName = txtAddHostUserName.Text.Trim();
                    // Splits on backslash: "CORP\admin" gives Domain "CORP" and UserName "admin".
                    // Plain "admin" gives UserName "admin" and leaves Domain as it was. With
                    // "a\b\c" only the first two parts are used, giving Domain "a" and UserName
                    // "b".
                    userNameInfo = txtAddHostUserName.Text.Trim().Split('\\');
                    if (userNameInfo.Length >= 2)
                    {
                        CredentailInfo.Domain = userNameInfo[0];
                        CredentailInfo.UserName = userNameInfo[1];
                    }
                    else
                    {
                        CredentailInfo.UserName = CredentailInfo.DomainUserName;
                    }
                    CredentailInfo.Password = txtAddHostPwd.Text.Trim();
                }
                else
                {
                    remoteHost.HostName = textHostName.Text.Trim();
                    remoteHost.Port = Convert.ToInt32(txtSMHVPort.Text.Trim());
                    CredentailInfo.DomainUserName = txtUserName.Text.Trim();
                    userNameInfo = txtUserName.Text.Trim().Split('\\');
                    if (userNameInfo.Length >= 2)
                    {
                        CredentailInfo.Domain = userNameInfo[0];
                        CredentailInfo.UserName = userNameInfo[1];
                    }
                    else
                    {
                        CredentailInfo.UserName = CredentailInfo.DomainUserName;
                    }
                    CredentailInfo.Password = txtPassword.Text.Trim();
                }

                // Both license keys are read in every mode, even when their fields are disabled.
                CredentailInfo.SMHVLicenseKey = txtSMHVLicense.Text.Trim();
                CredentailInfo.SDWLicenseKey = txtSDWLicense.Text.Trim();
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("Error in populating main host data" + ex.Message);
            }
        }

        /// <summary>
        /// Returns whether remoteHost is part of a cluster and hands back its node names through
        /// listNodes. When the target is this machine (compared case-insensitively), a WMI wrapper
        /// bound to the host name is queried without credentials and clusterLocal is set to true.
        /// Otherwise the remote IP, host name and stored credentials are used, and the wrapper
        /// itself reports clusterLocal. This runs on the standalone worker thread, so any change it
        /// makes to the UI goes through Invoke.
        /// </summary>
        private Boolean GetClusterNodes(out List<String> listNodes)
        {
            Boolean isClusterSystem;
            String clusterName = String.Empty;
            // This default instance is only used on the remote path; the local path replaces it
            // with a host-bound wrapper.
            SMWMIClusterWrapper smwmiClusterWrapper = new SMWMIClusterWrapper();
                    
            if ( Environment.MachineName.ToLower() == remoteHost.HostName.ToLower())
            {
                smwmiClusterWrapper = new SMWMIClusterWrapper(remoteHost.HostName);
                isClusterSystem = smwmiClusterWrapper.IsClusterSystemUsingWMI(out clusterName, out listNodes);
                clusterLocal = true;
            }
            else
            {
                isClusterSystem = smwmiClusterWrapper.IsClusterSystemUsingWMIAndCredentails(remoteHost.IP, remoteHost.HostName, CredentailInfo.DomainUserName, CredentailInfo.Password, out clusterName, out listNodes, out clusterLocal);
            }
            
            //Modify the hostName  with the Qualified name which matches the IP Address 
            if ( isClusterSystem && remoteHost.IsIpAddress )
            {
                String qualifiedHostName = IPHelper.GetHostIpV4(clusterName);
                if ( !String.IsNullOrEmpty(qualifiedHostName) && qualifiedHostName == remoteHost.IP )
                {
                    remoteHost.HostName = clusterName;
                    if (hostMode == HostMode.AddHost)
                    {
                        // Invoke blocks this worker thread until the UI thread has written the new
                        // name into the text box of the active mode.
                        Invoke(new Action(() => txtAddHostName.Text = remoteHost.HostName));
                    }
                    else
                    {
                        Invoke(new Action(() => textHostName.Text = remoteHost.HostName));
                    }
                }
            }
            return isClusterSystem;
        }

        /// <summary>
        /// Builds a read-only two-column Key/Value table and binds it to SummaryDetailsGrid. It
        /// adds host and port rows, then the installed path and version for an already-installed
        /// non-cluster host, then the user name for the install option. For a cluster it adds a
        /// header row followed by one row per node. Any exception is logged and shown in a message
        /// box instead of being propagated.
        /// </summary>
        private void ShowSummary()
        {
            try
            {
                List<String> nodes = null;
                List<String> hostwithProductMisMatch = new List<string>();
                String productVersion = String.Empty;

                DataTable dt = new DataTable("Details");

                DataColumn Key = new DataColumn("Key");
                Key.Caption = "Key";
                Key.ReadOnly = true;
                dt.Columns.Add(Key);

                DataColumn Value = new DataColumn("Value");
                Value.Caption = "Value";
                Value.ReadOnly = true;
                dt.Columns.Add(Value);

                // PopulateColumns creates the grid columns from the table schema, so the
                // Columns["Key"] and Columns["Value"] lookups below depend on it running first.
                SummaryDetailsGridView.PopulateColumns(dt);

                GridColumn t1 = SummaryDetailsGridView.Columns["Key"];
                t1.OptionsColumn.AllowEdit = false;

                GridColumn t2 = SummaryDetailsGridView.Columns["Value"];
                t2.OptionsColumn.AllowEdit = false;

                dt.Rows.Add(new Object[] { (SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_HOST_NAME) + ":"), remoteHost.HostName});
                dt.Rows.Add(new Object[] { (SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_PORT) + ":"), remoteHost.Port});

                if (hostInstallStatus == HostInstallStatus.AlreadyInstalled && remoteHost.SMHVProductInfo != null && !remoteHost.IsClusterHost)
                {
                    dt.Rows.Add(new Object[] { (SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_INSTALLEDPATH) + ":"), remoteHost.SMHVProductInfo.InstalledPath });
                    dt.Rows.Add(new Object[] { (SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VERSION) + ":"), remoteHost.SMHVProductInfo.RemoteVersion });
                }
                
                // SelectedIndex 0 or -1 (no selection) shows the user name; any other index, such
                // as 1, leaves it out.
                if (radioGrpInstUnInst.SelectedIndex == 0 || radioGrpInstUnInst.SelectedIndex == -1)
                {
                    dt.Rows.Add(new Object[] { (SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_USERNAME) + ":"), CredentailInfo.UserName });                
                }
                if (remoteHost.IsClusterHost == true)
                {                    
                    // Prefers the nodes cached by the standalone worker and falls back to
                    // ClusterNodes; either lookup is keyed by the current host name.
                    if (StandAloneModeClusterNodes != null && StandAloneModeClusterNodes.Count > 0)
                    {
                        nodes = StandAloneModeClusterNodes[remoteHost.HostName];
                        if (remoteTaskList != null)
                        {
                            // The tasks were already waited on in GetRemoteMachineStatus, so
                            // Result returns at once here. Mismatched hosts are stored as
                            // lower-case short names, e.g. "Node1.corp.local" becomes "node1", to
                            // match the lower-cased node names checked below. productVersion keeps
                            // the value from the last mismatched host, so every mismatch row shows
                            // that one version.
                            foreach (Task<RemoteHost> taskRes in remoteTaskList)
                            {
                                if (taskRes.Result.SMHVProductInfo.AgentInstallStatus == AgentInstallStatus.MisMatch)
                                {
                                    hostwithProductMisMatch.Add(taskRes.Result.HostName.Split('.')[0].ToLower());
                                    productVersion = taskRes.Result.SMHVProductInfo.LocalProductBase.ToString();
                                }
                            }
                        }
                    }
                    else if (ClusterNodes.Count > 0)
                    {
                        nodes = ClusterNodes[remoteHost.HostName];
                    }

                    // The header row supplies only the Key cell; Rows.Add leaves the Value column
                    // at its default.
                    dt.Rows.Add(new Object[] { (SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_CLUSTERALL) + ":") });                    
                    if (nodes != null && nodes.Count > 0)
                    {
                        // Each node gets a row with an empty Key. Mismatched nodes get their name
                        // followed by the formatted mismatch message in parentheses.
                        foreach (String cluster in nodes)
                        {                            
                            if (hostwithProductMisMatch.Contains(cluster.ToLower()))
                            {    
                                String misMatchMessage = String.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_PRODUCT_MISMATCH), cluster,productVersion);
                                dt.Rows.Add(new Object[] { "", String.Format("{0}({1})",cluster,misMatchMessage) });
                            }
                            else
                            {
                                dt.Rows.Add(new Object[] { "", cluster });
                            }
                        }
                    }
                }

                // Binding replaces whatever table was there before, so calling ShowSummary again
                // rebuilds the summary from scratch.
                SummaryDetailsGrid.DataSource = dt;                         
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("Error in creating summary" + ex.Message);
                XtraMessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }  
        }
                
        /// <summary>
        /// Builds the same read-only Key/Value table shape for one host and binds it to
        /// ClusterDeatilsGrid. The host row comes from remoteHost.HostName, and the other three
        /// rows show the passed strings under fixed English labels.
        /// </summary>
        private void ShowSummaryClusterDeatils(string hostName, string InstalledPath, string version, string UpgradedNeeded)
        {
            DataTable dt = new DataTable("Details");

            DataColumn Key = new DataColumn("Key");
            Key.Caption = "Key";
            Key.ReadOnly = true;
            dt.Columns.Add(Key);

            DataColumn Value = new DataColumn("Value");
            Value.Caption = "Value";
            Value.ReadOnly = true;
            dt.Columns.Add(Value);

            SummaryDetailsGridView.PopulateColumns(dt);

            GridColumn t1 = SummaryDetailsGridView.Columns["Key"];
            t1.OptionsColumn.AllowEdit = false;

            GridColumn t2 = SummaryDetailsGridView.Columns["Value"];
            t2.OptionsColumn.AllowEdit = false;

            dt.Rows.Add(new Object[] { (SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_HOST_NAME) + ":"), remoteHost.HostName});
            dt.Rows.Add(new Object[] { "Installatipn Path:", InstalledPath });
            dt.Rows.Add(new Object[] { "Version:", version});
            dt.Rows.Add(new Object[] { "UpgradedNeeded:", UpgradedNeeded });          

            ClusterDeatilsGrid.DataSource = dt;
        }
               
        private void btnSDWMSIBrowse_Click(object sender, EventArgs e)
        {
            // A cancelled or failed dialog returns null, which clears the MSI path box.
            txtX64SDWMSIlocation.Text = GetBrowseFileName();
            
        }

        private void btnMSIBrowse_Click(object sender, EventArgs e)
        {
            txtX64SMHVMSIlocation.Text = GetBrowseFileName();          
        }

        /// <summary>
        /// Shows a modal file picker starting at C:\ with the MSI filter listed first. It returns
        /// the chosen path on OK and null on cancel or on any exception, which is reported in a
        /// plain message box.
        /// </summary>
        private string GetBrowseFileName()
        {
            //Creates an OpenFileDialog object
            try
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                
                //Set the initial directory to the C:\\ drive
                openFileDialog1.InitialDirectory = "c:\\";
                
                //Filter for msi files
                openFileDialog1.Filter = "msi files (*.msi)|*.msi|All files (*.*)|*.*";
                
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    return openFileDialog1.FileName;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Collects the status tree's text into ReportData through GetReportDataRecursive. It
        /// writes ReportData line by line to ReportFile in the user's temp folder, replacing any
        /// earlier copy, then opens the file with its associated application. Failures are logged
        /// and shown rather than thrown.
        /// </summary>
        private void reportButton_Click(object sender, EventArgs e)
        {
            try
            {
                GetReportDataRecursive(treeViewStatus);
                String pathinfo = System.IO.Path.GetTempPath();
                String file = System.IO.Path.Combine(pathinfo, ReportFile);
                System.IO.File.WriteAllLines(file, ReportData);
                System.Diagnostics.Process.Start(file);

            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("Error in creating report" + ex.Message);
                XtraMessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }  
        }

        private void SMWizardControl1_CustomizeCommandButtons(object sender, CustomizeCommandButtonsEventArgs e)
        {
            if (e.Page is WizardPage)
            {
                // Keeps the report button 80 pixels left of the Back button on the same row.
                reportButton.Location = new Point(e.PrevButton.Location.X - 80, e.PrevButton.Location.Y);
            }
            // Hidden whenever the command buttons are customized; EnableControlAfterInstall is
            // what makes it visible again after an install.
            reportButton.Visible = false;

        }

        private void SMWizardControl1_CancelClick(object sender, CancelEventArgs e)
        {
            // Cancel closes the whole form from any page.
            Close();
        }

        /// <summary>
        /// Validates the credential page when moving forward; going backward skips all checks. In
        /// RemoteInstall mode it requires a host name and resolves it to a DNS name and IP.
        /// Uninstall (index 1) stops there. For install it also requires the port, a real user name
        /// and matching passwords. When InstallPerSystem is set, each enabled license key must
        /// return a permanent license. Each failure marks its field in ErrorProvider and clears
        /// e.Valid, which keeps the wizard on this page.
        /// </summary>
        private void CredentailWizardPage_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            String validationError = String.Empty;
            LicenseStatus licenseStatus = null;
            String m_LicenseKey = String.Empty;
            try
            {
                // Starts valid with all old markers cleared, so each check can only turn the
                // result false. Every failing field is marked in one pass instead of stopping at
                // the first.
                e.Valid = true;
                ErrorProvider.ClearErrors();

                if (e.Direction == DevExpress.XtraWizard.Direction.Backward)
                    return;

                //get the information on user name, check valid
                //will check later on the password by creating connection to remote host
                if (hostMode == HostMode.RemoteInstall)
                {
                    if (textHostName.Visible && String.IsNullOrEmpty(textHostName.Text.Trim()))
                    {
                        validationError = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_HOSTNAME);
                        ErrorProvider.SetError(textHostName, validationError);
                        e.Valid = false;
                    }

                    // In this branch m_LicenseKey holds the trimmed host-name text, not a license.
                    m_LicenseKey = textHostName.Text.Trim();

                    if (!String.IsNullOrEmpty(m_LicenseKey))
                    {
                        Cursor = Cursors.WaitCursor;

                        // For an IP, the DNS name is looked up with the stored credentials and the
                        // typed IP is kept as remoteHost.IP. For a name, the name is resolved and
                        // its IPv4 address is stored. Either way the resolved DNS name is copied
                        // into remoteHost and txtAddHostName.
                        if (IPHelper.IsIpAddress(m_LicenseKey))
                        {
                            remoteHost.IsIpAddress = true;
                            // hostDiscovery is kept on the form; GetRemoteMachineStatus later
                            // appends its FQDN to cluster node names.
                            hostDiscovery = RemoteHostMgmtHelper.GetHostNamebyIP(m_LicenseKey, CredentailInfo);
                          
                            remoteHost.IP = m_LicenseKey;

                            txtAddHostName.Text = hostDiscovery.DNSHostName;
                            remoteHost.HostName = hostDiscovery.DNSHostName;
                        }
                        else
                        {
                            remoteHost.IsIpAddress = false;

                            hostDiscovery = RemoteHostMgmtHelper.GetHostName(m_LicenseKey);
                            if (String.IsNullOrEmpty(hostDiscovery.ErrorMessage))
                            {
                                remoteHost.IP = SnapMgrHelper.IPHelper.GetHostIpV4(m_LicenseKey);
                                txtAddHostName.Text = hostDiscovery.DNSHostName;
                                remoteHost.HostName = hostDiscovery.DNSHostName;
                            }
                            else
                            {
                                String ErrorCode = String.Empty;    
                                
                                SocketError socketerr = SocketError.Success;
                                ErrorProvider.SetError(txtAddHostName, String.Format("{0}.{1}Socket Error ({2}): {3}",
                                    SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_HOSTNAME),
                                    System.Environment.NewLine, socketerr, ErrorCode));

                                // A failed name lookup resets the progress control and cursor and
                                // re-enables Back and Next so the user can correct the entry. The
                                // remaining checks below still run.
                                EnableCredentailProgressControl(false);
                                Cursor = Cursors.Default;
                                SMWizardControl1.SelectedPage.AllowBack = true;
                                SMWizardControl1.SelectedPage.AllowNext = true;
                                e.Valid = false;
                            }

                        }


                    }

                    // Uninstall needs no port, credentials or license checks, so validation ends
                    // here; e.Valid keeps whatever the host-name checks set.
                    if (radioGrpInstUnInst.SelectedIndex == 1)
                    {
                        return;
                    }

                    if (txtSMHVPort.Enabled && String.IsNullOrEmpty(txtSMHVPort.Text.Trim()))
                    {
                        validationError = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_PORT);
                        ErrorProvider.SetError(txtSMHVPort, validationError);
                        e.Valid = false;
                    }

                    // The placeholder prompt text counts as an empty user name.
                    if (String.IsNullOrEmpty(txtUserName.Text.Trim()) || txtUserName.Text.Trim() == SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_USERTEXT))
                    {
                        validationError = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_USERNAME);
                        ErrorProvider.SetError(txtUserName, validationError);
                        e.Valid = false;
                    }

                    if (String.IsNullOrEmpty(txtPassword.Text.Trim()))
                    {
                        validationError = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_PASSWORD);
                        ErrorProvider.SetError(txtPassword, validationError);
                        e.Valid = false;
                    }

                    if (String.IsNullOrEmpty(txtConfirmPassword.Text.Trim()))
                    {
                        validationError = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_CONFIRMPASSWORD);
                        ErrorProvider.SetError(txtConfirmPassword, validationError);
                        e.Valid = false;
                    }

                    // Both sides are trimmed before comparing, so "abc " and "abc" count as a
                    // match. The comparison is case-sensitive.
                    if (String.Compare(txtPassword.Text.Trim(), txtConfirmPassword.Text.Trim()) != 0)
                    {
                        validationError = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_RUN_AS_PASSWORD_DOES_NOT_MATCH);
                        ErrorProvider.SetError(txtConfirmPassword, validationError);
                        e.Valid = false;
                    }

                }

                // License checks run in every host mode when InstallPerSystem is true, and a
                // disabled license field is skipped entirely.
                if (InstallPerSystem == true)
                {
                    if (txtSMHVLicense.Enabled && string.IsNullOrEmpty(txtSMHVLicense.Text.Trim()))
                    {
                        validationError = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_SMHVLICENSE);
                        ErrorProvider.SetError(txtSMHVLicense, validationError);
                        e.Valid = false;
                    }
                    else if (txtSMHVLicense.Enabled)
                    {
                        SnapMgrAdaptor.LicenseManagementAdaptor licenseManagement = new SnapMgrAdaptor.LicenseManagementAdaptor();

                        // Need to handle exception locally, as the getLicenseStatus will throw an exception is license key is invalid
                        try
                        {
                            // An exception from the license lookup marks the field and returns at
                            // once. The SDW check is skipped, and the finally block still restores
                            // the cursor.
                            licenseStatus = licenseManagement.GetLicenseStatusbByLicensekey(txtSMHVLicense.Text.Trim(), ProductCode.SMHV.ToString().ToLower());
                        }
                        catch (Exception licenseEx)
                        {   // Set Error and return.
                            e.Valid = false;
                            String ErrorMessage = String.Format("{0} {1}", SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ADDHOSTINVALID_CLUSTERIP), licenseEx.Message);
                            ErrorProvider.SetError(txtSMHVLicense, ErrorMessage);
                            return;
                        }
                        // Only a permanent license passes, and the key returned by the lookup
                        // replaces the typed text.
                        if (licenseStatus.Status == ModuleLicenseStatus.eModuleHasPermanentLicense)
                            txtSMHVLicense.Text = licenseStatus.LicenseKey;
                        else
                        {
                            validationError = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_SMHVLICENSE);
                            ErrorProvider.SetError(txtSMHVLicense, validationError);
                            e.Valid = false;
                        }
                    }
                    if (txtSDWLicense.Enabled && String.IsNullOrEmpty(txtSDWLicense.Text.Trim()))
                    {

                        validationError = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_SDWLICENSE);
                        ErrorProvider.SetError(txtSDWLicense, validationError);
                        e.Valid = false;
                    }
                    else if (txtSDWLicense.Enabled)
                    {
                        SnapMgrAdaptor.LicenseManagementAdaptor licenseManagement = new SnapMgrAdaptor.LicenseManagementAdaptor();

                        // Need to handle exception locally, as the getLicenseStatus will throw an exception is license key is invalid
                        try
                        {
                            // Same flow as the SMHV key above, applied to the SDW product code.
                            licenseStatus = licenseManagement.GetLicenseStatusbByLicensekey(txtSDWLicense.Text.Trim(), ProductCode.SDW.ToString().ToLower());
                        }
                        catch (Exception licenseEx)
                        {   // Set Error and return.
                            e.Valid = false;
                            String ErrorMessage = String.Format("{0} {1}", SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ADDHOSTINVALID_CLUSTERIP), licenseEx.Message);
                            ErrorProvider.SetError(txtSDWLicense, ErrorMessage);
                            return;
                        }
                        if (licenseStatus.Status == ModuleLicenseStatus.eModuleHasPermanentLicense)
                            txtSDWLicense.Text = licenseStatus.LicenseKey;
                        else
                        {
                            validationError = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_SDWLICENSE);
                            ErrorProvider.SetError(txtSDWLicense, validationError);
                            e.Valid = false;
                        }
                    }
                }

                if (e.Valid == true)
                {
                    e.Valid = true;                    
                }
            }
            catch (Exception ex)
            {
                // Any unexpected exception, for example from a host lookup, fails the page and
                // attaches the message to the host-name box.
                e.Valid = false;
                String ErrorMessage = String.Format("{0} {1}", SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ADDHOSTINVALID_CLUSTERIP), ex.Message);
                ErrorProvider.SetError(textHostName, ErrorMessage);
            }
            finally
            {
                // Runs on every exit, including the early returns, so the wait cursor set during
                // lookups never remains.
                Cursor = Cursors.Default;
            }
        }

        private void SMWizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            // Finish, Cancel and Back are locked before StartRemoteProcess so the user cannot
            // change the page while the remote operation runs.
            SetFinishButtonState(false);
            SMWizardControl1.SelectedPage.AllowCancel = false;
            SMWizardControl1.SelectedPage.AllowBack = false;
            SetFinishButtonState(false);
            
            StartRemoteProcess();
        }

        /// <summary>
        /// Turns installer status events into the status tree. ErrorNotSupported events are dropped
        /// entirely. The rest run through Invoke, which marshals the tree update onto the UI thread
        /// and blocks the raising thread until it finishes. Each server gets one top-level node
        /// named after it, and each non-progress message becomes a child with the state's image.
        /// Example: "hostA" InProgress adds a bare "hostA" node, then "hostA" Success "Installed"
        /// adds one child with the success image.
        /// </summary>
        private void remoteInstaller_statusUpdate(RemoteMSI.StatusUpdateEventArgs status)
        {
            if (status.state != RemoteMSI.StatusEnum.ErrorNotSupported)
            {
                Action del = new Action(() =>
                    {
                        // Guid.Parse throws on a value that is not a GUID. Invoke rethrows that
                        // exception on the thread that raised the event.
                        Guid guid = Guid.Parse(status.GUID);
                        bool NodeExist = false;

                        //Check for existence
                        TreeNode nd = null;
                        // lstServerNameswithStatus records which servers already have a top-level
                        // node, so a repeat event updates that node instead of adding a second
                        // one.
                        if (lstServerNameswithStatus.Contains(status.ServerName))
                        {
                            NodeExist = true;
                            // Find searches every level by node Name, and the first match is used.
                            TreeNode[] treeNodes = treeViewStatus.Nodes.Find(status.ServerName, true);
                            if (treeNodes.Length > 0)
                            {
                                nd = treeNodes[0];
                                int imageIndex = GetImageIndex(status.state);
                                // In-progress updates add no child, and a server-plus-message pair
                                // already recorded in lstServerNameswithStatusMessage is not added
                                // again.
                                if (imageIndex != Image_Progress && !lstServerNameswithStatusMessage.Contains(status.ServerName + status.Message))
                                {
                                    nd.Nodes.Add(guid.ToString(), status.Message, imageIndex, imageIndex);
                                }
                            }
                        }
                        else
                        {
                            RemoteHost remoteHostTemp = new RemoteHost();
                            nd = new TreeNode(status.ServerName, NodeImgeIndex, NodeImgeIndex);
                            nd.Name = status.ServerName;
                            nd.Tag = guid.ToString();
                            int index = GetImageIndex(status.state);
                            if (index != Image_Progress)
                            {
                                nd.Nodes.Add(guid.ToString(), status.Message, index, index);
                            }
                        }

                        if (!NodeExist)
                        {
                            treeViewStatus.Nodes.Add(nd);
                        }
                            
                        if(!lstServerNameswithStatus.Contains(status.ServerName))
                        {
                            lstServerNameswithStatus.Add(status.ServerName);
                        }

                        if(!lstServerNameswithStatusMessage.Contains(status.Message))
                        {
                            lstServerNameswithStatusMessage.Add(status.ServerName + status.Message);
                        }

                        treeViewStatus.ExpandAll();

                        if (status.InstallCode == 1 || status.InstallCode == -1) // InProgress 1 , Commplete msi FAIL -1 , Complete Msi Success 0 
                        {
                            // Each server is added at most once to lstServerNames for these codes;
                            // EnableControlAfterInstall clears the list afterwards.
                            if (!lstServerNames.Contains(status.ServerName))
                            {
                                lstServerNames.Add(status.ServerName);
                            }
                        }                        
                    });
                Invoke(del);
            }
}     
        
        private void clusterWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Hides the previous-install check indicators and re-enables Back and Next. Invoke
            // runs the update on the form's thread.
            Invoke(new Action(() =>
                {
                    lblCheckPreviousInstall.Visible = false;
                    progressPreviousInstall.Visible = false;
                    SMWizardControl1.SelectedPage.AllowBack = true;
                    SMWizardControl1.SelectedPage.AllowNext = true;
                    return;
                }));
        }

        private void standalonemodeWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Runs only after discovery has finished, so ShowSummary can read
            // StandAloneModeClusterNodes and the completed remoteTaskList.
            Invoke(new Action(() =>
                {
                    progressBarCtrl.Visible = false;
                    lblClusterQuery.Visible = false;
                    SMWizardControl1.SelectedPage.AllowBack = true;
                    SMWizardControl1.SelectedPage.AllowNext = true;
                    ShowSummary();
                    return;
                }));
        }

        private void standalonemodeWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Runs on the worker thread. It checks for a cluster, queries each node's status
                // without building clusterData (processResponse false), then caches the node list
                // under the host name. The first list stored for a given host name is kept, and
                // later runs for that name do not overwrite it.
                List<String> Nodes;
                  
                remoteHost.IsClusterHost = GetClusterNodes(out Nodes);
                GetRemoteMachineStatus(Nodes,false);
                if (!StandAloneModeClusterNodes.ContainsKey(remoteHost.HostName))
                {
                   StandAloneModeClusterNodes.Add(remoteHost.HostName, Nodes);
                }                
            }
            catch (Exception ex)
            {
                // Errors are logged and shown; the completed handler still re-enables navigation
                // and shows the summary.
                LogUtility.WriteLog( ex.Message);
                XtraMessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }
     
        }

        /// <summary>
        ///  To get remote machine SMHV version , license status etc. 
        /// </summary>
        /// <param name="Nodes">List of nodes</param>
        /// <param name="processResponse">if process response is true then flag will be initilzed for false affects UI repossed in remote addition </param>
        private void GetRemoteMachineStatus(List<string> Nodes, Boolean processResponse)
        {
            ClusterViewData clusterDataItem;
            ClusterViewData localclusterDataItem;
            String hostName = String.Empty;

            // A fresh task list is created on every call, replacing the previous one. ShowSummary
            // reads the latest list to find version mismatches; for a non-cluster host it stays
            // empty.
            remoteTaskList = new List<Task<RemoteHost>>();

            if (remoteHost.IsClusterHost)
            {
                // Builds one query per node. When hostDiscovery exists its FQDN is appended, e.g.
                // "node1" with FQDN "corp.local" becomes "node1.corp.local". The local machine is
                // queried by its bare name without credentials.
                foreach (String node in Nodes)
                {
                    RemoteTaskInput remoteTask;


                    if (hostDiscovery != null)
                    {
                        hostName = node + "." + hostDiscovery.FQDN;
                    }
                    else
                    {
                        hostName = node;
                    }

                    if (Environment.MachineName.ToLower() == node.ToLower())
                    {
                        remoteTask = new RemoteTaskInput(node);
                    }
                    else
                    {
                        remoteTask = new RemoteTaskInput(hostName, CredentailInfo.UserName, CredentailInfo.Password, CredentailInfo.Domain);
                    }

                    // Tasks are created unstarted, so all of them are in the list before any
                    // begins.
                    Task<RemoteHost> task = new Task<RemoteHost>(RemoteHostMgmtHelper.RemoteRegistryKeyExist, remoteTask);

                    if (task != null)
                    {
                        remoteTaskList.Add(task);
                    }
                }

                // Parallel.ForEach only starts the tasks; the registry queries themselves run on
                // the thread pool. WaitAll blocks this worker thread until all of them finish, and
                // a fault in any task makes it throw an AggregateException.
                Parallel.ForEach(remoteTaskList, task =>
                {                    
                    task.Start();
                });

                Task.WaitAll(remoteTaskList.ToArray());

                if (processResponse)
                {
                    // Results are converted and appended to clusterData in node order, one entry
                    // per node.
                    foreach (Task<RemoteHost> taskRes in remoteTaskList)
                    {
                        localclusterDataItem = ProcessRemoteResponse(taskRes.Result);
                        clusterData.Add(localclusterDataItem);
                    }
                }
            }
            else
            {
                RemoteTaskInput remoteTaskRX;
                // Non-cluster hosts are queried once, synchronously on this thread, with
                // credentials unless the target is this machine; the result is kept in hostInfo.
                if (Environment.MachineName.ToLower() == remoteHost.HostName.ToLower())
                {
                    remoteTaskRX = new RemoteTaskInput(remoteHost.HostName);
                }
                else
                {
                    remoteTaskRX = new RemoteTaskInput(remoteHost.HostName, CredentailInfo.UserName, CredentailInfo.Password, CredentailInfo.Domain);
                }

                hostInfo = RemoteHostMgmtHelper.RemoteRegistryKeyExist(remoteTaskRX);

                if (processResponse)
                {
                    clusterDataItem = ProcessRemoteResponse(hostInfo);
                    clusterData.Add(clusterDataItem);
                }
            }
        }
    }
}
