/*
 * Runs the remote host wizard's install or uninstall of the SDW and SMHV packages on the target
 * hosts, one product at a time. Initialize and AdjustCredentailControls fill the form from the
 * registry and detect the processor. StartRemoteProcess then runs the SDW phase:
 * StartInstallProcess queues DoRemoteProcess on the thread pool once for each qualifying host.
 * When a worker finishes, PerformSDWActionsAfterIntall moves back onto the UI thread and starts
 * StartSMHVInstallProcess, which queues DoSMHVRemoteProcess in the same way. HostNamesDictionary,
 * HostNamesCulture and lstServerNames are shared between the two phases. The status tree's error
 * icons decide which hosts go on to the SMHV phase.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using System.Text;
using System.Threading.Tasks;
using System.Threading;
using System.Reflection;
using System.DirectoryServices;
using Microsoft.Win32;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using DevExpress.XtraGrid.Columns;

using SnapMgrCore;
using GaldaLor.SnapManager;
using SDInterfaces = SnapDrive.Nsf.Interfaces;
using SnapDrive.Proxy;

namespace SnapMgrCoreClient
{
    public partial class RemoteHostMgmtWizard : XtraForm
    {
        #region private Methods
        /// <summary>
        /// Adjust the credential controls on based parameters
        /// </summary>
        private void AdjustCredentailControls()
        {         
            // Outside remote-install mode the host is already known from the add-host page, so the
            // host picker is hidden and no credentials are asked for. Remote-install mode instead
            // fills both port fields and leaves the host name editable.
            if (this.hostMode != HostMode.RemoteInstall)
            {
                btnBrowse.Visible = false;
                this.radioGrpInstUnInst.Visible = false;
                
                // Copies the host name typed on the add-host page and locks it, so the host that
                // is installed matches the one that was verified.
                textHostName.Text = txtAddHostName.Text.Trim();
                textHostName.Enabled = false;

                // Only one license flag group applies. The SMHV-only and SDW-only cases disable
                // the other product's license and port fields, so only the relevant port is filled
                // from the registry. If no flag is set, neither port field is filled.
                if (this.ShowSMHVandSDWLicense || ShowSMHVandSDWUpgradeLicense)
                {
                    SetSMHVPort();
                    SetSDWPort();
                }
                else if (this.ShowSMHVLicenseOnly || ShowSMHVUpgradeLicenseOnly)
                {
                    this.txtSDWLicense.Enabled = false;
                    this.txtSDWPort.Enabled = false;
                    SetSMHVPort();
                }
                else if (this.ShowSDWLicenseOnly || ShowSDWUpgradeLicenseOnly)
                {
                    this.txtSMHVLicense.Enabled = false;
                    this.txtSMHVPort.Enabled = false;
                    SetSDWPort();
                }
                // Credentials are hidden here because this branch only runs outside remote-install
                // mode, and the service account is not collected there.
                lblUserName.Visible = false;
                txtUserName.Visible = false;
                lblPassword.Visible = false;
                txtPassword.Visible = false;
                lblConfirmPassword.Visible = false;
                txtConfirmPassword.Visible = false;
                this.txtSMHVLicense.Focus();
            }
            else
            {
                textHostName.Focus();
                SetSMHVPort();
                SetSDWPort();
            }

            // The default install location depends on the local product base. Any base not listed
            // leaves the field empty, and PerformRemoteProcess then adds no INSTALLDIR property.
            switch (Util.m_productBase)
            {
                case LocalProductBase.Galdalor:
                    this.txtInstallLocation.Text = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_GALDALOR_INSTALL);
                    break;
                case LocalProductBase.IBM:
                    this.txtInstallLocation.Text = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_IBM_INSTALL);
                    break;
                default:
                    this.txtInstallLocation.Text = string.Empty;
                    break;
            }
 
            // In upgrade cases the location and storage license choice are locked, and the license
            // keys are taken from the local registry instead of user input.
            if (ShowSMHVandSDWUpgradeLicense || this.ShowSMHVUpgradeLicenseOnly
                 || ShowSDWUpgradeLicenseOnly)
            {
                txtInstallLocation.Enabled = false;
                this.radioGroupStorgeLicense.Enabled = false;
                // A SelectedIndex of -1 clears any selection in the radio group, so no storage
                // license option stays chosen while the group is disabled.
                this.radioGroupStorgeLicense.SelectedIndex = -1;
                SetSMHVLicenseKey();
                SetSDWLicenseKey();
            }

            // When the processor check set X86Version, no local MSI paths were chosen. The paths
            // come from the x64 location text boxes instead, and DetectX64Procesor shows that
            // group only in that case.
            if (Util.X86Version)
            {
                m_smhvmsiPath = this.txtX64SMHVMSIlocation.Text.Trim();
                m_sdwmsiPath = this.txtX64SDWMSIlocation.Text.Trim();
            }
        }

        /// <summary>
        /// Copies the locally stored SMHV license key into the text box and into CredentailInfo,
        /// where PerformSMHVRemoteProcess later reads it. The field is disabled even when no key is
        /// found, which leaves it empty and locked.
        /// </summary>
        private void SetSMHVLicenseKey()
        {
            string strLicense = Util.GetLocalRegistySMHVLicenseKey();
            if (!String.IsNullOrEmpty(strLicense))
            {
                txtSMHVLicense.Text = strLicense;
                CredentailInfo.SMHVLicenseKey = strLicense;
            }
            txtSMHVLicense.Enabled = false;
        }

        /// <summary>
        /// SDW counterpart of SetSMHVLicenseKey. A non-empty registry key feeds
        /// CredentailInfo.SDWLicenseKey for PerformRemoteProcess, and the text box ends up disabled
        /// in every case.
        /// </summary>
        private void SetSDWLicenseKey()
        {
            string strLicense = Util.GetLocalRegistySDWLicenseKey();
            if (!String.IsNullOrEmpty(strLicense))
            {
                txtSDWLicense.Text = strLicense;
                CredentailInfo.SDWLicenseKey = strLicense;
            }
            txtSDWLicense.Enabled = false;
        }

        /// <summary>
        /// Sets the SMHV default or registry stored port in UI for repair mode
        /// </summary>
        private void SetSMHVPort()
        {
            string port = Util.GetLocalRegistySMHVPort();

            // An empty or missing registry value falls back to Default_PORT.
            // PerformSMHVRemoteProcess adds a port property only when the text differs from that
            // default.
            if (string.IsNullOrEmpty(port))
            {
                txtSMHVPort.Text = Default_PORT.ToString();
            }
            else
            {
                txtSMHVPort.Text = port;
            }
        }

        /// <summary>
        /// Sets the SDW default or registry stored port in UI for repair mode
        /// </summary>
        private void SetSDWPort()
        {
            string port = Util.GetLocalRegistySDWPort();

            // Same fallback as SetSMHVPort. With the default port in place, PerformRemoteProcess
            // sends no SDW_WEBSRV_TCP_PORT property.
            if (string.IsNullOrEmpty(port))
            {
                txtSDWPort.Text = Default_PORT.ToString();
            }
            else
            {
                txtSDWPort.Text = port;
            }
        }
        /// <summary>
        /// Gets the computer object name 
        /// </summary>
        /// <returns>Returns the Computer object name</returns>
        private string GetComputerObject()
        {
            try
            {
                SnapMgrAdaptor.ADObjectPickerAdaptor objComputer = new SnapMgrAdaptor.ADObjectPickerAdaptor();
                // The active form's handle is the owner window for the directory object picker.
                // Any failure, including a missing active form, is caught below.
                return objComputer.GetSelectedComputer(Form.ActiveForm.Handle);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Callers get null both after a failure, which has already been reported in a message
            // box, and whenever the picker itself returns nothing.
            return null;
        }

        /// <summary>
        /// Shows the Add Host wizards based on the parameter
        /// </summary>
        private void ShowAddHostPageWizrds()
        {
            // Remote-install mode drops the add-host and verify pages, so the wizard starts on the
            // welcome page and goes to credentials.
            if (this.hostMode == HostMode.RemoteInstall)
            {
                // Each page is removed from both the Controls and the Pages collections, so it is
                // neither drawn nor counted in navigation. ResetLinks then rebuilds the Next and
                // Back order.
                SMWizardControl1.Controls.Remove(AddHostWizardPage);
                SMWizardControl1.Pages.Remove(AddHostWizardPage);
                SMWizardControl1.Controls.Remove(VerifyPage);
                SMWizardControl1.Pages.Remove(VerifyPage);
                SMWizardControl1.SelectedPageIndex = 0;
                SMWizardControl1.ResetLinks();
                this.Text = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_HEADERTEXT);
                return;
            }
            this.Text = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_ADDHOST_HEADERTEXT);
            WelcomeWizardPage.DescriptionText = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_WELCOMEWIZARD_DESCRIPTIONTEXT);
            lblWelcome.Text = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_WELCOMEWIZARD_DETAILTEXT);
            // Add-host mode keeps the add-host and verify pages but drops the credential page. The
            // layout is refreshed and the page bounds recomputed after the removal.
            SMWizardControl1.Controls.Remove(CredentailWizardPage);
            SMWizardControl1.Pages.Remove(CredentailWizardPage);
            SMWizardControl1.SelectedPageIndex = 0;
            SMWizardControl1.Refresh();
            SMWizardControl1.UpdatePagesBounds();
            SMWizardControl1.ResetLinks();
        }

        /// <summary>
        /// Set the Finish button state in the wizard
        /// </summary>
        /// <param name="state">state parameter true/false</param>
        private void SetFinishButtonState(bool state)
        {
            // Reads the wizard's non-public btnFinish field by reflection. If SMWizardControl has
            // no instance field with that exact name, GetField returns null and the next line
            // throws NullReferenceException.
            FieldInfo fieldInfo = typeof(SMWizardControl).GetField("btnFinish", BindingFlags.Instance | BindingFlags.NonPublic);
            WizardButton button = (WizardButton)fieldInfo.GetValue(SMWizardControl1);
            button.Enabled = state;
        }


        /// <summary>
        /// Initlize the control settings for the dialog
        /// </summary>
		private void Initialize()
        {
            progressBarCtrl.Visible = false;
            lblClusterQuery.Visible = false;                    
            LoadtoolTips();
            this.ShowIcon = false;
            // Both dictionaries are created here, before any page code that fills them with
            // cluster node names can run.
            ClusterNodes = new Dictionary<string, List<String>>();
            StandAloneModeClusterNodes = new Dictionary<string, List<String>>();

            // Resets the shared processor flag before DetectX64Procesor sets it again, so a value
            // left from an earlier wizard instance does not carry over.
            Util.X86Version = false;

            this.StartPosition = FormStartPosition.CenterScreen;
            this.SMWizardControl1.HeaderImage = SnapMgrCoreResource.SnapMgrResourceAccessor.GetImage("WizardImage48x48");
            pictureEdit2.EditValue = SnapMgrCoreResource.SnapMgrResourceAccessor.GetImage("WizardImageCenter");
            SetGridViewAppearance(SummaryDetailsGridView);
            CreateCustomizeButton();
            // Runs last, because it sets the MSI path fields that AdjustCredentailControls and the
            // install workers read.
            DetectX64Procesor();
        }

        /// <summary>
        /// Detects the x64 processor and chooses the msi accordingly
        /// </summary>
        private void DetectX64Procesor()
        {
            // On x64, the MSI paths come from Util.GetLocalMsiPath and the x64 path group is
            // hidden. On other processors the group is shown so the user can enter the paths, and
            // X86Version tells AdjustCredentailControls to read them.
            if (RemoteHostMgmtHelper.DetectX64Procesor())
            {
                this.grpX64.Visible = false;
                m_smhvmsiPath = Util.GetLocalMsiPath(ProductCode.SMHV);
                m_sdwmsiPath = Util.GetLocalMsiPath(ProductCode.SDW);
                Util.X86Version = false;
            }
            else
            {
                this.grpX64.Visible = true;
                Util.X86Version = true;
            }
        }

        /// <summary>
        /// Creates the "Install Report" button and wires two handlers: one that places it in the
        /// wizard's command bar, and one for its Click event.
        /// </summary>
        private void CreateCustomizeButton()
        {
            reportButton = new WizardButton(SMWizardControl1);
            reportButton.Text = "Install Report";
            SMWizardControl1.CustomizeCommandButtons += new WizardCustomizeCommandButtonsEventHandler(SMWizardControl1_CustomizeCommandButtons);
            this.reportButton.Click += new EventHandler(reportButton_Click);
        }

        /// <summary>
        /// Set the Next button state on the wizard control
        /// </summary>
        /// <param name="state">state</param>
        private void SetNextButtonState(bool state)
        {
            // Uses the same reflection pattern as SetFinishButtonState, here on the non-public
            // btnNext field, with the same need for that exact field name.
            FieldInfo fieldInfo = typeof(SMWizardControl).GetField("btnNext", BindingFlags.Instance | BindingFlags.NonPublic);
            WizardButton button = (WizardButton)fieldInfo.GetValue(SMWizardControl1);
            button.Enabled = state;
        }

        /// <summary>
        /// Set the Previous state on the Wizard control
        /// </summary>
        /// <param name="state">state</param>
        private void SetPreviousButtonState(bool state)
        {
            FieldInfo fieldInfo = typeof(SMWizardControl).GetField("btnPrev", BindingFlags.Instance | BindingFlags.NonPublic);
            WizardButton button = (WizardButton)fieldInfo.GetValue(SMWizardControl1);
            button.Enabled = state;
        }

        /// <summary>
        /// Enables and focuses the Next button on the wizard control
        /// </summary>
        private void FocusNextButton()
        {
            // Enables the button before focusing it, because a disabled control cannot take focus.
            // Select is called after Focus.
            FieldInfo fieldInfo = typeof(SMWizardControl).GetField("btnNext", BindingFlags.Instance | BindingFlags.NonPublic);
            WizardButton button = (WizardButton)fieldInfo.GetValue(SMWizardControl1);
            button.Enabled = true;
            button.Focus();
            button.Select();
        }

        /// <summary>
        /// Set the Gridview appearance
        /// </summary>
        /// <param name="view">view</param>
        private void SetGridViewAppearance(GridView view)
        {
            // Turns on alternating even and odd row styling and turns off focused-cell and
            // focused-row highlighting, so selection only shows through the cell-select
            // multi-selection set below.
            view.OptionsView.EnableAppearanceEvenRow = true;
            view.OptionsView.EnableAppearanceOddRow = true;
            view.OptionsSelection.EnableAppearanceFocusedCell = false;
            view.OptionsSelection.EnableAppearanceHideSelection = false;
            view.OptionsSelection.EnableAppearanceFocusedCell = false;
            view.OptionsSelection.EnableAppearanceFocusedRow = false;
            view.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            // Allows several cells to be selected together. InvertSelection changes how a selected
            // cell is painted.
            view.OptionsSelection.MultiSelect = true;
            view.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            view.OptionsSelection.InvertSelection = true;
        }

        /// <summary>
        /// Starts the remote process.
        /// </summary>
        private void StartRemoteProcess()
        {
            try
            {
                // Any exception thrown while hosts are being queued lands here. Exceptions inside
                // the queued workers are handled in DoRemoteProcess and DoSMHVRemoteProcess.
                StartInstallProcess();
            }
            catch (Exception ex)
            {
                // Invoke runs the error handling on the thread that owns the form, as the controls
                // require. The report button is hidden because no install run has completed.
                Invoke(new Action(()=> 
                    {
                        RaiseError(ex);
                        EnableControlAfterInstall();
                        reportButton.Visible = false;
                    }));
            }
        }

        /// <summary>
        /// Start the install process of the products
        /// </summary>
        private void StartInstallProcess()
        {
            // HostNamesDictionary holds the hosts queued in this phase. The completion check in
            // PerformSDWActionsAfterIntall compares its count with lstServerNames.
            HostNamesDictionary.Clear();
           
                if (remoteHost.IsClusterHost)
                {
                    foreach (Task<RemoteHost> inStall in remoteTaskList)
                    {
                        // Result blocks until the host-query task has finished. If the task
                        // faulted, it throws an AggregateException, which StartRemoteProcess
                        // catches.
                        RemoteHost host = inStall.Result;
                        // Skips hosts that are already queued and the local machine, using a
                        // case-insensitive compare through ToLower. For example, "NODE1" is
                        // skipped when MachineName is "node1".
                        if (!HostNamesDictionary.ContainsKey(host.HostName) && System.Environment.MachineName.ToLower() != host.HostName.ToLower())
                        {
                            // A host is queued when SDW needs installing or upgrading. In
                            // uninstall mode every remaining host is queued, whatever its product
                            // state.
                            if (host.SDWProductInfo.InstallationNeeded || host.SDWProductInfo.UpgradedNeeded || this.InstallMode == SnapMgrCoreClient.InstallMode.Uninstall)
                            {
                                this.SDWInstallRequired = true;
                                HostNamesDictionary.Add(host.HostName, host.HostName);

                                // Stores the host's SDW culture under its name. The worker passes
                                // HostNamesCulture to VerifyAndSetUserstoGroups.
                                if (!HostNamesCulture.ContainsKey(host.HostName))
                                {
                                    HostNamesCulture.Add(host.HostName, host.SDWProductInfo.Culture_Info);
                                }

                                // Each host runs on its own thread pool thread. The host name is
                                // passed as the state object, and DoRemoteProcess converts it back
                                // to a string.
                                ThreadPool.QueueUserWorkItem(this.DoRemoteProcess, host.HostName);
                            }
                        }
                    }
                }
                else
                {
                    // A standalone host is checked with the same duplicate and local-machine
                    // filter, but its product state comes from hostInfo instead of a task result.
                    if (!HostNamesDictionary.ContainsKey(remoteHost.HostName) && System.Environment.MachineName.ToLower() != remoteHost.HostName.ToLower())
                    {
                        if (hostInfo.SDWProductInfo.InstallationNeeded || hostInfo.SDWProductInfo.UpgradedNeeded || this.InstallMode == SnapMgrCoreClient.InstallMode.Uninstall)
                        {
                            SDWInstallRequired = true;
                            HostNamesDictionary.Add(remoteHost.HostName, remoteHost.HostName);

                            if (!HostNamesCulture.ContainsKey(remoteHost.HostName))
                            {
                                HostNamesCulture.Add(remoteHost.HostName, hostInfo.SDWProductInfo.Culture_Info);
                            }
                            ThreadPool.QueueUserWorkItem(this.DoRemoteProcess, remoteHost.HostName);
                        }
                    }
                }
           
            // When no host needed SDW work, no worker will ever call back, so the SMHV phase is
            // started directly through the install=true path.
            if (!this.SDWInstallRequired)
            {
                PerformSDWActionsAfterIntall(true);
            }
        }

        /// <summary>
        /// Start the install process of the products
        /// </summary>
        private void StartSMHVInstallProcess()
        {
            // Both dictionaries are cleared because the SMHV phase builds its own queued set. The
            // completion check in PerformSMHVctionsAfterIntall depends on that set alone.
            HostNamesCulture.Clear();
            HostNamesDictionary.Clear();
            
            // If any host's status node already shows an error icon, no SMHV work starts. The
            // wizard controls are re-enabled so the user can act on the failure.
            if (!TreeNodeHasSuccess())
            {
                EnableControlAfterInstall();
                return;
            }
          
                if (remoteHost.IsClusterHost)
                {
                    foreach (Task<RemoteHost> inStall in remoteTaskList)
                    {
                        RemoteHost host = inStall.Result;
                        if (!HostNamesDictionary.ContainsKey(host.HostName) && System.Environment.MachineName.ToLower() != host.HostName.ToLower())
                        {
                            if (host.SMHVProductInfo.InstallationNeeded || host.SMHVProductInfo.UpgradedNeeded || this.InstallMode == SnapMgrCoreClient.InstallMode.Uninstall)
                            {
                                // Hosts whose SDW status node shows an error are skipped, so SMHV
                                // is only sent to hosts whose SDW step did not fail.
                                if (!SDWInstalledStatus(host.HostName))
                                    continue;

                                HostNamesDictionary.Add(host.HostName, host.HostName);

                                if (!HostNamesCulture.ContainsKey(host.HostName))
                                {
                                    // The culture stored here comes from the SDW product info, not
                                    // the SMHV info, for both cluster and standalone hosts.
                                    HostNamesCulture.Add(host.HostName, host.SDWProductInfo.Culture_Info);
                                }

                                this.SMHVInstallRequired = true;
                                ThreadPool.QueueUserWorkItem(this.DoSMHVRemoteProcess, host.HostName);
                            }
                        }
                    }

                    // When no cluster node was queued, no worker will call back, so the
                    // after-install step runs at once with install=true.
                    if (!SMHVInstallRequired)
                    {
                        PerformSMHVctionsAfterIntall(true);
                    }
                    
                }
                else
                {
                    if (!HostNamesDictionary.ContainsKey(remoteHost.HostName) && System.Environment.MachineName.ToLower() != remoteHost.HostName.ToLower())
                    {
                        // For a standalone host, a failed SDW step ends the phase here without
                        // queuing anything.
                        if (!SDWInstalledStatus(remoteHost.HostName))                          
                            return;

                        // The same need check as the SDW phase, applied to SMHV. A host that needs
                        // nothing goes straight to the after-install step.
                        if (hostInfo.SMHVProductInfo.InstallationNeeded || hostInfo.SMHVProductInfo.UpgradedNeeded || this.InstallMode == SnapMgrCoreClient.InstallMode.Uninstall)
                        {
                            HostNamesDictionary.Add(remoteHost.HostName, remoteHost.HostName);

                            if (!HostNamesCulture.ContainsKey(remoteHost.HostName))
                            {
                                HostNamesCulture.Add(remoteHost.HostName, hostInfo.SDWProductInfo.Culture_Info);
                            }
                            ThreadPool.QueueUserWorkItem(this.DoSMHVRemoteProcess, remoteHost.HostName);
                        }
                        else
                        {
                            PerformSMHVctionsAfterIntall(true);
                        }
                    }
                }         
        }

        /// <summary>
        /// Raises the error.
        /// </summary>
        /// <param name="ex">Exception.</param>
        private void RaiseError(Exception ex)
        {
            // Builds a three-part message from resource strings formatted with the wizard's host
            // name, then appends the exception text. After the dialog is closed, the run is marked
            // Failed.
            StringBuilder mess = new StringBuilder();
            string failMessage = string.Format(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_HOST_REMOTEINSTALLFAILEDEX), remoteHost.HostName);
            mess.AppendLine(failMessage);
            failMessage = string.Format(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_HOST_REMOTEINSTALLFAILEDDETAILS));
            mess.AppendLine(failMessage);
            failMessage = string.Format(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_HOST_REMOTEINSTALLFAILEDCORRECTIVE), remoteHost.HostName);
            mess.AppendLine(failMessage);
            mess.AppendLine(ex.Message);
            XtraMessageBox.Show(mess.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            hostInstallStatus = HostInstallStatus.Failed;
        }
        /// <summary>
        /// Do's the remote process for Sdw
        /// </summary>
        /// <param name="host">host</param>
        private void DoRemoteProcess(object host)
        {     
            try
            {
                // Runs on a thread pool thread. It checks the user and group membership on the
                // target host for the given account before the MSI is sent.
                RemoteHostMgmtHelper.VerifyAndSetUserstoGroups(host.ToString(), CredentailInfo.UserName, CredentailInfo.Domain, HostNamesCulture);
                PerformRemoteProcess(Convert.ToString(host));
            }
            catch (Exception ex)
            {
                // Exceptions from a thread pool callback are caught here. The report and control
                // reset are marshalled to the UI thread with Invoke.
                Invoke(new Action(()=> 
                {
                    RaiseError(ex);
                    EnableControlAfterInstall();
                    reportButton.Visible = false;
                }));
            }

        }

        /// <summary>
        /// SMHV counterpart of DoRemoteProcess: it prepares groups on the host, then runs
        /// PerformSMHVRemoteProcess, with the same error handling on the UI thread.
        /// </summary>
        private void DoSMHVRemoteProcess(object host)
        {
            try
            {
                RemoteHostMgmtHelper.VerifyAndSetUserstoGroups(host.ToString(), CredentailInfo.UserName, CredentailInfo.Domain, HostNamesCulture);
                PerformSMHVRemoteProcess(Convert.ToString(host));
            }
            catch (Exception ex)
            {
                Invoke(new Action(()=> 
                    {
                        RaiseError(ex);
                        EnableControlAfterInstall();
                        reportButton.Visible = false;
                    }));
            }
        }

        /// <summary>
        /// Determines whether the SDW operations on the host have no errors
        /// </summary>
        /// <param name="hostName">host name</param>
        private bool SDWInstalledStatus(string hostName)
        {
            // Only the first dot-separated label is used, because status nodes are keyed by short
            // name. For example, "hv01.corp.local" becomes "hv01". Split always returns at least
            // one element.
            string[] splitHostNames = hostName.Split('.');

            if(splitHostNames.Count() > 0)
            {
                hostName = splitHostNames[0];
            }
            
            // Find searches all levels for nodes whose Name equals the key, and only the first
            // match is checked. If no node is found, the method returns true.
            TreeNode[] hostNodes = treeViewStatus.Nodes.Find(hostName, true);

            if (hostNodes.Length > 0)
            {
                TreeNode hostNode = hostNodes[0];

                foreach (TreeNode childNode in hostNode.Nodes)
                {
                    // Only the host node's direct children are checked. An error icon on any one
                    // of them means the SDW step failed for that host.
                    if (childNode.ImageIndex == Image_Error)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Determines whether [is tree node has success].
        /// </summary>
        private bool TreeNodeHasSuccess()
        {
            // Checks every root node and its direct children. One error icon anywhere makes the
            // result false; deeper levels are not checked.
            bool sucess = true;

            foreach (TreeNode node in treeViewStatus.Nodes)
            {
                foreach (TreeNode childNode in node.Nodes)
                {
                    if (childNode.ImageIndex == Image_Error)
                    {
                        sucess = false;
                        // The break only leaves the inner loop, and the outer loop goes on. The
                        // result cannot return to true once it is false.
                        break;
                    }
                }
            }
            return sucess;
        }

        /// <summary>
        /// Reports the SDW operations as successful
        /// </summary>
        private bool AllSDWNodesSuccess()
        {
            return true;
        }

        /// <summary>
        /// Performs the remote process.
        /// </summary>
        /// <param name="hostname">host name</param>
        private void PerformRemoteProcess(string hostname)
        {
            // Builds the MSI command-line properties for SDW in a fixed order: the base service
            // properties, then a port if it is not the default, then INSTALLDIR if the location is
            // not the product default. It then installs or uninstalls, and finally reports
            // completion.
            string serviceDetails = string.Empty;


            RemoteMSI.RemoteInstall remoteInstaller = new RemoteMSI.RemoteInstall();
            // statusUpdate events from the installer go to remoteInstaller_statusUpdate, which
            // drives the progress display.
            remoteInstaller.statusUpdate += new RemoteMSI.RemoteInstall.StatusUpdate(remoteInstaller_statusUpdate);


            // The license key is included when InstallPerSystem is set or the license box has
            // text. The value comes from CredentailInfo, not from the text box.
            if (InstallPerSystem || !string.IsNullOrEmpty(txtSDWLicense.Text))
            {
                serviceDetails = string.Format("SILENT_MODE=1 LPSM_SERIALNUMBER={0} SVCUSERNAME={1} SVCUSERPASSWORD={2} SVCCONFIRMUSERPASSWORD={2} ", CredentailInfo.SDWLicenseKey,
              CredentailInfo.DomainUserName, CredentailInfo.Password);
            }
            else
            {            
                serviceDetails = string.Format("SILENT_MODE=1 SVCUSERNAME={0} SVCUSERPASSWORD={1} SVCCONFIRMUSERPASSWORD={1} ",                                             
                                            CredentailInfo.DomainUserName, CredentailInfo.Password);
            }

            string portinfo;

            // Compares the trimmed text with the default as strings. For example, "8081" against
            // any other default adds " SDW_WEBSRV_TCP_PORT=8081 ", joined with an extra space.
            if (string.Compare(txtSDWPort.Text.Trim(), Default_PORT.ToString()) != 0)
            {
                portinfo = string.Format("SDW_WEBSRV_TCP_PORT={0} ", txtSDWPort.Text.Trim());
                serviceDetails = string.Format("{0} {1}", serviceDetails, portinfo);
            }
            if (!string.IsNullOrEmpty(txtInstallLocation.Text.Trim()))
            {
                switch (Util.m_productBase)
                {
                    case LocalProductBase.Galdalor:
                        // INSTALLDIR is sent only when the location differs from the resource
                        // default. For example, "D:\Apps" becomes INSTALLDIR="D:\Apps\<product
                        // folder>", where the quotes keep paths with spaces as one value.
                        if (string.Compare(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_GALDALOR_INSTALL), txtInstallLocation.Text.Trim()) != 0)
                        {
                            string installPath = Path.Combine(txtInstallLocation.Text.Trim(), SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_PRODUCT_SNAPDRIVE));

                            string installDir = string.Format("INSTALLDIR=\"{0}\"", installPath);
                            serviceDetails = string.Format("{0} {1}", serviceDetails, installDir);
                        }
                        break;
                    case LocalProductBase.IBM:
                        if (string.Compare(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_IBM_INSTALL), txtInstallLocation.Text.Trim()) != 0)
                        {
                            string installPath = Path.Combine(txtInstallLocation.Text.Trim(), SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_PRODUCT_SNAPDRIVE));
                            string installDir = string.Format("INSTALLDIR=\"{0}\"", installPath);
                            serviceDetails = string.Format("{0} {1}", serviceDetails, installDir);
                        }
                        break;
                }
            }

            // Always false here, so StartRemoteInstall is given a host name rather than an IP
            // address.
            bool usingIP = false;



            // Install mode sends the SDW MSI with the built properties and domain credentials.
            // Every other mode uninstalls by product code and does not use serviceDetails.
            if (this.InstallMode == SnapMgrCoreClient.InstallMode.Install)
            {
                remoteInstaller.StartRemoteInstall(hostname, m_sdwmsiPath, serviceDetails, usingIP, CredentailInfo.DomainUserName, CredentailInfo.Password);
            }
            else
            {
                string productGuid = string.Empty;
                // The product code depends on the product base reported by Util.IsGaldalorProduct.
                if (Util.IsGaldalorProduct())
                {
                    productGuid = "0BD0F422-C9DF-4438-ABCE-74805CC8C2F5";
                }
                else
                {
                    productGuid = "571631BB-0DDE-4480-8D92-C6A03EA7D95C";
                }
                Invoke(new Action(() => lblStatusProgress.Text = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_UNINSTALLTEXT)));
                // The format wraps the GUID in braces, the usual form of an MSI product code.
                remoteInstaller.Uninstall(hostname, string.Format("{{{0}}}", productGuid));
            }

            // Reports that this host's SDW work is done. PerformSDWActionsAfterIntall decides on
            // the UI thread whether the SMHV phase starts.
            PerformSDWActionsAfterIntall(false);
        }

        /// <summary>
        /// Performs the SMHV remote process.
        /// </summary>
        /// <param name="hostname">host name</param>
        private void PerformSMHVRemoteProcess(string hostname)
        {
            // Builds SMHV properties in the same order as PerformRemoteProcess, using SMHV
            // property names, the SMHV license and port fields, and the SMHV product folder.
            string serviceDetails = string.Empty;

            RemoteMSI.RemoteInstall remoteInstaller = new RemoteMSI.RemoteInstall();
            remoteInstaller.statusUpdate += new RemoteMSI.RemoteInstall.StatusUpdate(remoteInstaller_statusUpdate);

            // The license is included on the same condition as the SDW path, with the key taken
            // from CredentailInfo.SMHVLicenseKey.
            if (InstallPerSystem || !string.IsNullOrEmpty(txtSMHVLicense.Text))
            {
                serviceDetails = string.Format("SILENT_MODE=1 SMHV_LICENSE={0} SVCUSERNAME={1} SMHVSRV_PASSWORD={2} SMHVSRV_CONFIRMUSERPASSWORD={2} ", CredentailInfo.SMHVLicenseKey,
              CredentailInfo.DomainUserName, CredentailInfo.Password);
            }
            else
            {
                serviceDetails = string.Format("SILENT_MODE=1 SVCUSERNAME={0} SMHVSRV_PASSWORD={1} SMHVSRV_CONFIRMUSERPASSWORD={1} ", 
                    CredentailInfo.DomainUserName, CredentailInfo.Password);
            }

            string portinfo;

            // The port property is added only when the value is not the default. For example,
            // "8082" adds " SMHV_WEBSRV_TCP_PORT=8082 ".
            if (string.Compare(txtSMHVPort.Text.Trim(), Default_PORT.ToString()) != 0)
            {
                portinfo = string.Format("SMHV_WEBSRV_TCP_PORT={0} ", txtSMHVPort.Text.Trim());
                serviceDetails = string.Format("{0} {1}", serviceDetails, portinfo);
            }

            if (!string.IsNullOrEmpty(txtInstallLocation.Text.Trim()))
            {             

                switch (Util.m_productBase)
                {
                    case LocalProductBase.Galdalor:
                        if (string.Compare(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_GALDALOR_INSTALL), txtInstallLocation.Text.Trim()) != 0)
                        {
                            // The SMHV product folder name is appended to the chosen location, but
                            // only when the user changed the location from the product-base
                            // default.
                            string installPath = Path.Combine(txtInstallLocation.Text.Trim(), SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_PRODUCT_SMHV));

                            string installDir = string.Format("INSTALLDIR=\"{0}\"", installPath);
                            serviceDetails = string.Format("{0} {1}", serviceDetails, installDir);
                        }
                        break;
                    case LocalProductBase.IBM:
                        if (string.Compare(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_IBM_INSTALL), txtInstallLocation.Text.Trim()) != 0)
                        {
                            string installPath = Path.Combine(txtInstallLocation.Text.Trim(), SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_PRODUCT_SMHV));
                            string installDir = string.Format("INSTALLDIR=\"{0}\"", installPath);
                            serviceDetails = string.Format("{0} {1}", serviceDetails, installDir);
                        }
                        break;
                }
            }

            bool usingIP = false;

            if (this.InstallMode == SnapMgrCoreClient.InstallMode.Install)
            {
                // Installs from m_smhvmsiPath, which was set by DetectX64Procesor or, on non-x64
                // systems, by AdjustCredentailControls.
                remoteInstaller.StartRemoteInstall(hostname, m_smhvmsiPath, serviceDetails, usingIP, CredentailInfo.DomainUserName, CredentailInfo.Password);
            }
            else
            {
                string productGuid = string.Empty;
                if (Util.IsGaldalorProduct())
                {
                    productGuid = "903416D1-B66B-466A-AEC1-6CE3B3D8D70C";
                }
                else
                {
                    productGuid = "52F5A67F-6DED-4445-9119-5AD6FD55EC21";
                }
                Invoke(new Action(() => lblStatusProgress.Text = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_UNINSTALLTEXT)));
                // Uninstalls by a braced product code chosen by product base, in the same way as
                // the SDW path.
                remoteInstaller.Uninstall(hostname, string.Format("{{{0}}}", productGuid));
            }

            // Reports that this host's SMHV work is done. The last step of the wizard runs only if
            // PerformSMHVctionsAfterIntall finds the count condition met.
            PerformSMHVctionsAfterIntall(false);
        }


        /// <summary>
        /// Get the Report data
        /// </summary>
        /// <param name="treeNode">Treenode information</param>
        private void GetReportData(TreeNode treeNode)
        {
            // Adds an indented line for each node with no Tag, then descends depth-first, so
            // report lines follow the tree order.
            if (treeNode.Tag == null)
                ReportData.Add("    >>---" + treeNode.Text);

            foreach (TreeNode childNode in treeNode.Nodes)
            {
                GetReportData(childNode);
            }
        }

        /// <summary>
        /// Get the Report data
        /// </summary>
        /// <param name="treeView">Treenode information</param>
        private void GetReportDataRecursive(TreeView treeView)
        {
            // Each root node's text is added plain, then its subtree is walked. GetReportData is
            // also called on the root itself, so a root with a null Tag gets an indented copy of
            // its text too.
            TreeNodeCollection nodeCollection = treeView.Nodes;

            foreach (TreeNode treeNode in nodeCollection)
            {
                ReportData.Add(treeNode.Text);
                GetReportData(treeNode);
            }
        }

        /// <summary>
        /// Performs the actions after intall.
        /// </summary>
        /// <param name="install">install flag</param>
        private void PerformSDWActionsAfterIntall(bool install)
        {
            // Runs on the UI thread through Invoke, so worker threads never touch the dictionaries
            // or controls directly.
            this.Invoke(new Action(() =>
            {
                // install=true means no SDW worker was queued, so the SMHV phase starts at once.
                if (install)
                {
                    StartSMHVInstallProcess();
    
                    return;
                }

                // A worker's callback moves on only when the number of queued hosts equals the
                // number of server names. For example, with two names and two queued hosts the
                // phase starts, while with one queued host it does not.
                if (HostNamesDictionary.Count == lstServerNames.Count)
                {
                    // After the clear, the list count is zero, so callbacks from the remaining SDW
                    // workers will not match unless the SMHV phase has emptied
                    // HostNamesDictionary.
                    lstServerNames.Clear();
                    StartSMHVInstallProcess();
                }
            }));
        }

        /// <summary>
        /// Performs the actions after intall.
        /// </summary>
        /// <param name="install">install flag</param>
        private void PerformSMHVctionsAfterIntall(bool install)
        {
            // Final stage on the UI thread. install=true, meaning no SMHV worker was queued,
            // registers the resource without checking the tree. A worker callback, if the counts
            // match, first requires a tree with no errors.
            this.Invoke(new Action(() =>
            {
                if (install)
                {
                    AddProtectedResource();

                    EnableControlAfterInstall();
                    return;
                }

                if (HostNamesDictionary.Count == lstServerNames.Count)
                {
                    if (TreeNodeHasSuccess())
                    {
                        AddProtectedResource();
                    }
                    EnableControlAfterInstall();
                }
            }));
        }

        /// <summary>
        /// Adds the protected resource
        /// </summary>
        private void AddProtectedResource()
        {
            // Only a fresh install in remote-install mode, for a host whose latest status is down,
            // is added as an unprotected resource. All other cases do nothing here.
            if(this.InstallMode == SnapMgrCoreClient.InstallMode.Install &&
                this.hostMode == HostMode.RemoteInstall&&
                this.GetLatestHostStatus(CreateHost())== SmHostStatus.eHostDown)
            {
                AddHostToUnProtectedResource();
            }
        }
        #endregion
    }
}
