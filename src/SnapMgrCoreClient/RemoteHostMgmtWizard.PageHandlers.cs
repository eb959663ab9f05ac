/*
 * Drives the pages of a wizard that adds a host or installs, uninstalls or upgrades SnapManager
 * products on a remote host or cluster. When the host page is validated, the typed name or IP
 * address is resolved into remoteHost. Page changes then start the background work each page
 * needs: a cluster and product check, the host registration, or a remote install. The cluster
 * worker fills clusterData and a node-list cache keyed by host name, works out which license and
 * upgrade fields the credential page must show, and hands every control update to the UI thread
 * through Invoke. The cache also tells the Verify and Summary pages whether the check has already
 * run for the current host.
 */
#region references

using System;
using System.ComponentModel;
using System.Windows.Forms;
using SnapMgrCore;
using Microsoft.ManagementConsole;
using Action = System.Action;
using System.Diagnostics;
using GaldaLor.SnapManager;
using SnapMgrCoreResource;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.DirectoryServices;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.ViewInfo;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using DevExpress.XtraWizard;
using System.Security.AccessControl;
using System.Security.Principal;
using SDServiceProxy;
using SnapMgrHelper;



#endregion references
namespace SnapMgrCoreClient
{
    public partial class RemoteHostMgmtWizard : DevExpress.XtraEditors.XtraForm

    {

        #region Dispose 
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose. The base class is
            // disposed last in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region private methods

        /// <summary>
        /// Runs on a BackgroundWorker thread, so it touches controls only inside the Invoke call at
        /// the end. The license flags it sets choose whether the credential page is added or
        /// removed.
        /// </summary>
        private void clusterWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<string> nodeNames;
            List<string> storageNodes = null;
            try
            {
                // Cleared first so rows from an earlier host or an earlier run are not mixed into
                // this run's grid and license checks.
                clusterData.Clear();
                remoteHost.IsClusterHost = GetClusterNodes(out nodeNames);

                // Only the first node list found for a host name is cached. On later runs for the
                // same host, the freshly read nodeNames are discarded and the cached list is used.
                if (!ClusterNodes.ContainsKey(remoteHost.HostName))
                {
                    ClusterNodes.Add(remoteHost.HostName, nodeNames);
                }
                storageNodes = ClusterNodes[remoteHost.HostName];

                // The license checks below read clusterData after this call. If clusterData stays
                // empty, no flag is reassigned and each keeps the value it had before.
                GetRemoteMachineStatus(storageNodes, true);
                if (clusterData != null && clusterData.Count > 0)
                {
                    // && binds tighter than ||, so this reads as: some node has no product, or
                    // some node has only SDW while another has only SMHV. For example, nodes
                    // [SDWOnly, SMHVOnly] give true, and [SDWOnly, SDWOnly] give false.
                    ShowSMHVandSDWLicense = ((clusterData.Where(p => p.InstalledProduct == InstalledProduct.None).Count()) > 0 ||
                      (clusterData.Where(p => p.InstalledProduct == InstalledProduct.SDWOnly).Count()) > 0 &&
                      (clusterData.Where(p => p.InstalledProduct == InstalledProduct.SMHVOnly).Count()) > 0);

                    if (!ShowSMHVandSDWLicense)
                    {
                        // Example: for nodes [SMHVOnly, SMHVOnly], SMHV is present and SDW is
                        // absent, so only the SDW license field is needed.
                        ShowSDWLicenseOnly = ((clusterData.Where(p => p.InstalledProduct == InstalledProduct.SMHVOnly).Count()) > 0 &&
                       !((clusterData.Where(p => p.InstalledProduct == InstalledProduct.SDWOnly).Count()) > 0));

                        // This mirrors the check above. For nodes [SDWOnly], only the SMHV license
                        // field is needed.
                        ShowSMHVLicenseOnly = ((clusterData.Where(p => p.InstalledProduct == InstalledProduct.SDWOnly).Count()) > 0 &&
                                               !((clusterData.Where(p => p.InstalledProduct == InstalledProduct.SMHVOnly).Count()) > 0));

                        if (ShowSMHVLicenseOnly && ShowSDWLicenseOnly)
                        {
                            ShowSMHVandSDWLicense = true;
                        }
                    }

                    // Upgrade values are compared with the localized "yes" string from the
                    // resources, not with a boolean. Both kinds of upgrade may come from one node
                    // or from two different nodes.
                    ShowSMHVandSDWUpgradeLicense = ((clusterData.Where(p => p.SDWUpgrade == SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_YES)).Count()) > 0 &&
                       (clusterData.Where(p => p.SMHVUpgrade == SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_YES)).Count()) > 0);

                    if (!ShowSMHVandSDWUpgradeLicense)
                    {
                        // Example: if some node reports SMHVUpgrade as yes and no node reports
                        // SDWUpgrade as yes, only the SDW upgrade license is requested.
                        ShowSDWUpgradeLicenseOnly = ((clusterData.Where(p => p.SMHVUpgrade == SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_YES)).Count()) > 0 &&
                          !((clusterData.Where(p => p.SDWUpgrade == SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_YES)).Count()) > 0));

                        ShowSMHVUpgradeLicenseOnly = ((clusterData.Where(p => p.SDWUpgrade == SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_YES)).Count()) > 0 &&
                                               !((clusterData.Where(p => p.SMHVUpgrade == SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_YES)).Count()) > 0));
                        if (ShowSMHVUpgradeLicenseOnly && ShowSDWUpgradeLicenseOnly)
                        {
                            ShowSMHVandSDWUpgradeLicense = true;
                        }
                    }
                }
                // Every control update is packed into one delegate and run through Invoke, which
                // blocks the worker until the UI thread has finished it.
                Action action = () =>
                {
                    lblSMHVClientVersion.Text = RemoteHostMgmtHelper.SMHVversion;
                    lblSDWClientVersion.Text = RemoteHostMgmtHelper.SDWversion;

                    // The credential page is added if any one license or upgrade flag is set. When
                    // none is set, the page is removed so the wizard skips it.
                    if (ShowSMHVandSDWLicense || ShowSMHVLicenseOnly || ShowSDWLicenseOnly || ShowSMHVandSDWUpgradeLicense || ShowSMHVUpgradeLicenseOnly || ShowSDWUpgradeLicenseOnly)
                    {
                        AddCredentailWizardPage();
                        AdjustCredentailControls();
                        // Next is re-enabled here because the Verify page locks it while the check
                        // runs.
                        this.SMWizardControl1.SelectedPage.AllowNext = true;
                    }
                    else
                    {
                        RemoveCredentailWizardPage();
                    }

                    // The data source is set to null first so the grid rebinds even when
                    // clusterData is the same list instance as before.
                    ClusterDeatilsGrid.DataSource = null;
                    ClusterDeatilsGrid.DataSource = clusterData;
                };
                Invoke(action);

            }
            catch (Exception ex)
            {
                // The exception is caught here, so the worker finishes without one. It is logged
                // and then shown to the user.
                LogUtility.WriteLog(ex.Message);
                XtraMessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The host name box receives whatever GetComputerObject returns.
        /// </summary>
        private void btnBrowseAddHost_Click(object sender, EventArgs e)
        {
            txtAddHostName.Text = GetComputerObject();
        }

        /// <summary>
        /// Validates the wizard control page for the Configure SnapManager
        /// </summary>
        private void configureHostWizard_PageValidating(object sender, DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
        {
            // Every field check runs, so the user sees an error on each bad field at once. The
            // host is looked up only when all checks pass.
            try
            {
                string ErrorMessage = string.Empty;
                e.Valid = true;
                ErrorProvider.ClearErrors();

                // Going back never validates, so the user can always leave the page.
                if (e.Direction == Direction.Backward)
                {
                    return;
                }

                ErrorMessage = string.Empty;
                string machineName = this.txtAddHostName.Text.Trim();
                if (string.IsNullOrEmpty(machineName))
                {
                    ErrorMessage = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_HOSTNAME);
                    ErrorProvider.SetError(this.txtAddHostName, ErrorMessage);
                    e.Valid = false;
                }
                // The grey placeholder text put in by the Leave handler counts as an empty user
                // name.
                if (string.IsNullOrEmpty(this.txtAddHostUserName.Text.Trim()) || this.txtAddHostUserName.Text.Trim() == SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_USERTEXT))
                {
                    ErrorMessage = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_USERNAME);
                    ErrorProvider.SetError(this.txtAddHostUserName, ErrorMessage);
                    e.Valid = false;
                }
                if (string.IsNullOrEmpty(this.txtAddHostPwd.Text.Trim()))
                {
                    ErrorMessage = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_PASSWORD);
                    ErrorProvider.SetError(this.txtAddHostPwd, ErrorMessage);
                    e.Valid = false;
                }
                if (string.IsNullOrEmpty(this.txtAddHostConfirmPwd.Text.Trim()))
                {
                    ErrorMessage = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOTEINSTALL_VALID_CONFIRMPASSWORD);
                    ErrorProvider.SetError(this.txtAddHostConfirmPwd, ErrorMessage);
                    e.Valid = false;
                }
                // The trimmed values are compared with a case-sensitive, culture-aware comparison.
                // Leading and trailing spaces are therefore ignored.
                if (string.Compare(this.txtAddHostPwd.Text.Trim(), this.txtAddHostConfirmPwd.Text.Trim()) != 0)
                {
                    ErrorMessage = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_RUN_AS_PASSWORD_DOES_NOT_MATCH);
                    // The mismatch error goes on the password box and replaces any earlier error
                    // set on that box.
                    ErrorProvider.SetError(this.txtAddHostPwd, ErrorMessage);
                    e.Valid = false;
                }
                // The host is resolved only if a name was entered and no field check failed.
                if (!string.IsNullOrEmpty(machineName) && e.Valid)
                {
                    this.Cursor = Cursors.WaitCursor;
                    string socketErrormessage = string.Empty;
                    System.Net.Sockets.SocketError socketError = System.Net.Sockets.SocketError.Success;
                    ErrorProvider.ClearErrors();

                    PopulateMainHostData();

                    // For an IP address, the typed address is kept as remoteHost.IP, and the DNS
                    // name found with the given credentials replaces the text in the box.
                    if (SnapMgrHelper.IPHelper.IsIpAddress(machineName))
                    {
                        remoteHost.IsIpAddress = true;
                        hostDiscovery = RemoteHostMgmtHelper.GetHostNamebyIP(machineName, CredentailInfo);
                        remoteHost.IP = machineName;
                        this.txtAddHostName.Text = hostDiscovery.DNSHostName;
                        remoteHost.HostName = hostDiscovery.DNSHostName;
                    }
                    else
                    {
                        remoteHost.IsIpAddress = false;
                        // For a name, the IPv4 address is looked up only if the name lookup
                        // reported no error. The box then shows the resolved DNS name.
                        hostDiscovery = RemoteHostMgmtHelper.GetHostName(machineName);
                        if (string.IsNullOrEmpty(hostDiscovery.ErrorMessage))
                        {
                            remoteHost.IP = SnapMgrHelper.IPHelper.GetHostIpV4(machineName);
                            this.txtAddHostName.Text = hostDiscovery.DNSHostName;
                            remoteHost.HostName = hostDiscovery.DNSHostName;
                        }

                        else
                        {
                            // The error shows the standard host name message followed by the
                            // socket error fields on a new line.
                            ErrorProvider.SetError(this.txtAddHostName, string.Format("{0}.{1}Socket Error ({2}): {3}", SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_VALID_HOSTNAME), Environment.NewLine, socketError, socketErrormessage));
                            EnableCredentailProgressControl(false);
                            this.Cursor = Cursors.Default;
                            // Back and Next stay enabled so the user can correct the name and try
                            // again.
                            this.SMWizardControl1.SelectedPage.AllowBack = true;
                            this.SMWizardControl1.SelectedPage.AllowNext = true;
                            e.Valid = false;
                        }
                    }
                }
                if (e.Valid)
                {
                    e.Valid = true;
                }
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Any exception fails validation and puts the cluster-IP message, followed by the
                // exception text, on the host name box.
                e.Valid = false;
                string errorMsg = string.Format("{0} {1}", SnapMgrResourceAccessor.GetString(MessageConstants.IDS_ADDHOSTINVALID_CLUSTERIP), ex.Message);
                ErrorProvider.SetError(this.txtAddHostName, errorMsg);
            }
            finally
            {
                // The wait cursor is reset on every path, including exceptions.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Starts or skips the work each page needs when the wizard moves to it.
        /// </summary>
        private void SMWizardControl1_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
        {
            String message = string.Empty;
            ErrorProvider.ClearErrors();
            this.FocusNextButton();
            if (e.Page == this.AddHostWizardPage)
            {
                // The port saved in the local registry is shown when one exists. Otherwise
                // Default_PORT is used.
                string PORT = Util.GetLocalRegistySMHVPort();
                if (string.IsNullOrEmpty(PORT))
                {
                    txtAddSMHVPort.Text = Default_PORT.ToString();
                }
                else
                {
                    txtAddSMHVPort.Text = PORT;
                }
                this.txtAddHostName.Focus();
            }
            else if (e.Page == this.VerifyPage)
            {
                // A cached node list means this host has already been checked, so the check is not
                // run again. Otherwise Back and Next stay locked while AddHostModeProcess runs.
                if (ClusterNodes.ContainsKey(remoteHost.HostName))
                {
                    this.lblCheckPreviousInstall.Visible = false;
                    this.progressPreviousInstall.Visible = false;
                }

                else
                {
                    this.lblCheckPreviousInstall.Visible = true;
                    this.progressPreviousInstall.Visible = true;
                    this.SMWizardControl1.SelectedPage.AllowBack = false;
                    this.SMWizardControl1.SelectedPage.AllowNext = false;
                    AddHostModeProcess();
                }
            }
            else if (e.Page == this.StatusWizardPage)
            {
                // When the products are already installed, the host is only registered, and the
                // tree view is hidden. The progress label and bar move to y = 150 to fill the
                // space, and Finish stays disabled until the worker completes.
                if (this.hostInstallStatus == HostInstallStatus.AlreadyInstalled)
                {
                    EnableStatusProgress(true);
                    this.treeViewStatus.Visible = false;
                    lblStatusProgress.Location = new Point(lblStatusProgress.Location.X, 150);
                    progressBarInstallStatus.Location = new Point(progressBarInstallStatus.Location.X, 150);
                    lblStatusProgress.Text = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_ADDHOST_PROGRESS);
                    lblStatusHeaderText.Text = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_STATUS_HEADERTEXT);
                    this.reportButton.Visible = false;
                    this.SMWizardControl1.SelectedPage.AllowBack = false;
                    SetFinishButtonState(false);
                    BackgroundWorker addHostWorker = new BackgroundWorker();
                    addHostWorker.DoWork += new DoWorkEventHandler(this.addHostWorker_DoWork);
                    addHostWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.addHostWorker_RunWorkerCompleted);
                    addHostWorker.RunWorkerAsync();
                }
                else
                {
                    // Any other status starts the remote process, with Cancel, Back and Finish all
                    // disabled while it runs.
                    SetFinishButtonState(false);
                    this.SMWizardControl1.SelectedPage.AllowCancel = false;
                    this.SMWizardControl1.SelectedPage.AllowBack = false;
                    EnableStatusProgress(true);
                    StartRemoteProcess();
                }
            }
            else if (e.Page == this.CredentailWizardPage)
            {
                AdjustCredentailControls();
            }
            else if (e.Page == this.SummaryWizardPage)
            {
                // In remote-install mode, an unchecked host first runs the stand-alone process
                // with navigation locked. In every other case the summary is shown directly.
                PopulateMainHostData();
                if ((this.hostMode == HostMode.RemoteInstall))
                {
                    if (ClusterNodes.ContainsKey(remoteHost.HostName))
                    {
                        this.progressBarCtrl.Visible = false;
                        this.lblClusterQuery.Visible = false;
                    }
                    else
                    {
                        this.progressBarCtrl.Visible = true;
                        this.lblClusterQuery.Visible = true;
                        this.SMWizardControl1.SelectedPage.AllowBack = false;
                        this.SMWizardControl1.SelectedPage.AllowNext = false;
                        StartStandAloneModeProcess();
                    }
                }
                else
                {
                    ShowSummary();
                }
            }
        }

        /// <summary>
        /// Runs after addHostWorker_DoWork, including when DoWork caught an exception. In both
        /// cases it shows the success label and leaves Finish disabled.
        /// </summary>
        private void addHostWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                Action action = () =>
                {
                    ChangeCancelText();
                    EnableStatusProgress(false);
                    SetFinishButtonState(false);
                    lblAddHostSuccess.Visible = true;
                };
                Invoke(action);
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(ex.Message);
                XtraMessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Does work only in AddHost mode. In every other mode, the worker completes without
        /// registering anything.
        /// </summary>
        private void addHostWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

                if (this.hostMode == HostMode.AddHost)
                {
                    // The host is added to unprotected resources unless its latest status
                    // reports it down; a host not registered yet has no status but unknown.
                    SmHost smHostInterface = CreateHost();
                    SmHostStatus hostStatus = GetLatestHostStatus(smHostInterface);
                    if (hostStatus != SmHostStatus.eHostDown)
                    {
                        AddHostToUnProtectedResource();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(ex.Message);
                XtraMessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                textHostName.Text = GetComputerObject();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A node with image index 2 opens the text between its first two double quotes. For
        /// example, a node reading report "a.txt" opens a.txt.
        /// </summary>
        private void treeViewStatus_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                TreeNode t = e.Node;
                if (t.ImageIndex == 2)
                {
                    // If the text has no quote, both indexes are -1 and Substring throws. The
                    // exception is caught below.
                    int firstindex = t.Text.IndexOf("\"");
                    int secondindex = t.Text.IndexOf("\"", firstindex + 1);

                    string filePath = t.Text.Substring(firstindex + 1, secondindex - firstindex - 1);
                    Process.Start(filePath);
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(ex.Message);
                XtraMessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Event handler method for install and uninstall RadioButton selection change 
        /// </summary>
        private void radioGrpInstUnInst_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is install. Uninstall disables the other controls but keeps the host name
            // box and the Browse button usable.
            if (radioGrpInstUnInst.SelectedIndex == 0)
            {
                Enablecontrols(true);
                txtInstallLocation.Enabled = true;
                this.InstallMode = InstallMode.Install;
            }
            else
            {
                Enablecontrols(false);
                textHostName.Enabled = true;
                btnBrowse.Enabled = true;
                txtInstallLocation.Enabled = false;
                this.InstallMode = InstallMode.Uninstall;
            }
        }

        /// <summary>
        /// Event handler method for Licnese and upgrade redio button changed value
        /// </summary>
        private void radioGroupStorgeLicense_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 enables both license boxes and sets InstallPerSystem. Any other index
            // disables both boxes and clears the flag.
            if (radioGroupStorgeLicense.SelectedIndex == 0)
            {
                txtSMHVLicense.Enabled = true;
                txtSDWLicense.Enabled = true;
                InstallPerSystem = true;
            }
            else
            {
                txtSMHVLicense.Enabled = false;
                txtSDWLicense.Enabled = false;
                InstallPerSystem = false;
            }
        }

        /// <summary>
        /// This handler and the Leave handler below keep the placeholder text out of the box while
        /// it has focus. Validation also rejects the placeholder as a user name.
        /// </summary>
        private void txtAddHostUserName_Enter(object sender, EventArgs e)
        {
            if (this.txtAddHostUserName.Text == SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_USERTEXT))
            {
                this.txtAddHostUserName.Text = string.Empty;
            }
        }

        private void txtAddHostUserName_Leave(object sender, EventArgs e)
        {
            if (this.txtAddHostUserName.Text == string.Empty)
            {
                this.txtAddHostUserName.Text = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_USERTEXT);
            }
        }

        /// <summary>
        /// This pair does the same placeholder handling for txtUserName: Leave restores the
        /// placeholder when the box is empty, and Enter clears it.
        /// </summary>
        private void txtUserName_Leave(object sender, EventArgs e)
        {
            if (this.txtUserName.Text == string.Empty)
            {
                this.txtUserName.Text = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_USERTEXT);
            }
        }

        private void txtUserName_Enter(object sender, EventArgs e)
        {
            if (this.txtUserName.Text == SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_USERTEXT))
            {
                this.txtUserName.Text = string.Empty;
            }
        }
        #endregion private methods

    }
}
