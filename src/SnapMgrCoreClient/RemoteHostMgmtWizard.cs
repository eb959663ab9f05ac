/*
 * Drives a wizard form that checks remote hosts, shows which product versions each one reports,
 * and registers a chosen host with the local SnapManager server. ProcessRemoteResponse turns each
 * queried RemoteHost into a ClusterViewData row. RemoveCredentailWizardPage later reads those rows
 * to decide whether anything still needs an upgrade, while AddCredentailWizardPage puts the
 * credential page back at position 3. CreateHost builds an SmHost from the add-host text boxes
 * plus the stored credentials, remoteHost and clusterLocal. AddHostToUnProtectedResource sends
 * that host to the local registration service and raises the static HostAddEvent.
 * GetLatestHostStatus and AddHostToUnProtectedResource both fill the shared m_host field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using Microsoft.ManagementConsole;
using DevExpress.XtraEditors;
using GaldaLor.SnapManager;
using SnapMgrCoreClient;
using System.Management.Automation.Runspaces;
using System.Management.Automation;

using System.Threading.Tasks;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Win32;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// Defines the main user-interface for the Remote Host Management wizard for add, remove and install \ uninstall hosts.
    /// </summary>
    public partial class RemoteHostMgmtWizard : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Indicates the mode of the host.
        /// </summary>
        private HostMode hostMode = HostMode.RemoteInstall;

        /// <summary>
        /// Contains the product info(version, release-notes etc)
        /// </summary>
        private ProductInfo productInfo = new ProductInfo();

        /// <summary>
        /// Contains the SMHV MSI location path.
        /// </summary>
        private string m_smhvmsiPath = string.Empty;

        /// <summary>
        /// Contains the SDW MSI location path.
        /// </summary>
        private string m_sdwmsiPath = string.Empty;

        /// <summary>
        /// Contains the image indexes of the status images.
        /// </summary>
        private int Image_Success = 1;
        private int Image_Error = 2;
        private int Image_Progress = 0;
        /// <summary>
        /// Image index 3 is used by ProcessRemoteResponse for host tree nodes, as both the normal
        /// and the selected image.
        /// </summary>
        private int NodeImgeIndex = 3;
        private InstallMode InstallMode;

        /// <summary>
        /// Contains the tasks of the hosts being queried in parallel.
        /// </summary>
        List<Task<RemoteHost>> remoteTaskList;
        bool ShowSMHVandSDWLicense;
        bool ShowSMHVandSDWUpgradeLicense;
        bool ShowSMHVLicenseOnly;
        bool ShowSDWLicenseOnly;
        bool ShowSMHVUpgradeLicenseOnly;
        bool ShowSDWUpgradeLicenseOnly;

        /// <summary>
        /// Contains information about the install locations.
        /// </summary>
        private bool InstallPerSystem = true;

        /// <summary>
        /// Contains the host information.
        /// </summary>
        RemoteHost hostInfo = null;

        /// <summary>
        /// Contains remote host Install status.
        /// </summary>
        public HostInstallStatus hostInstallStatus = HostInstallStatus.None;

        /// <summary>
        /// Contains the user name details for the installation.
        /// </summary>
        Credentails CredentailInfo = null;
        HostDiscovery hostDiscovery = null;
        /// <summary>
        /// When true, CreateHost replaces any IP it copied from remoteHost with
        /// remoteHost.HostName, so the registered host is addressed by name.
        /// </summary>
        bool clusterLocal = false;
        bool SDWInstallRequired;
        bool SMHVInstallRequired;
        /// <summary>
        /// Contains the cluster view data for the tree list.
        /// </summary>
        private List<ClusterViewData> clusterData = new List<ClusterViewData>();

        /// <summary>
        /// Default port for the SMHV and SDW service.
        /// </summary>
        private int Default_PORT = 808;

        /// <summary>
        /// Contains the cluster or stand alone node host information.
        /// </summary>
        private Dictionary<string, List<string>> ClusterNodes
        {
            // Auto-property with no initializer, so it stays null until assigned;
            // ProcessRemoteResponse checks for null before clearing it when a host reports an
            // error.
            set;
            get;
        }

        /// <summary>
        /// Contains the non-clustered host node informations.
        /// </summary>
        private Dictionary<string, List<string>> StandAloneModeClusterNodes
        {
            // Also starts as null; ProcessRemoteResponse empties it, along with ClusterNodes,
            // whenever a queried host returns an error message.
            get;
            set;
        }

        /// <summary>
        /// Contains the registration response return object.
        /// </summary>
        public SmRegisterHostsResponse smRegisterHostsResponse = new SmRegisterHostsResponse();

        /// <summary>
        /// Contains the culture for the system.
        /// </summary>
        Dictionary<string, string> HostNamesCulture = new Dictionary<string, string>();

        /// <summary>
        /// Contains the host names dictionary.
        /// </summary>
        Dictionary<string, string> HostNamesDictionary = new Dictionary<string, string>();

        /// <summary>
        /// Indicates the Report file name.
        /// </summary>
        readonly string ReportFile = "Report.txt";

        /// <summary>
        /// Contains the remote host information.
        /// </summary>
        RemoteHost remoteHost = new RemoteHost();

        /// <summary>
        /// Contains the list of Server names.
        /// </summary>
        List<string> lstServerNameswithStatus = new List<string>();

        /// <summary>
        /// Contains the list of server names with status.
        /// </summary>
        List<string> lstServerNameswithStatusMessage = new List<string>();

        /// <summary>
        /// Contains the list of server names.
        /// </summary>
        List<string> lstServerNames = new List<string>();

        /// <summary>
        /// Contains the list of remote hosts.
        /// </summary>
        List<RemoteHost> lstRemoteHots = new List<RemoteHost>();

        /// <summary>
        /// Contains the report data details.
        /// </summary>
        List<string> ReportData = new List<string>();

        /// <summary>
        /// Host added event handler.
        /// </summary>
        public delegate void HostAddDelegate(SmHost host);
        /// <summary>
        /// The event is static, so handlers attach to the type rather than to one wizard.
        /// AddHostToUnProtectedResource raises it with the first host in the registration response.
        /// </summary>
        public static event HostAddDelegate HostAddEvent;

        /// <summary>
        /// The designer-created controls below are assigned by InitializeComponent, so they stay
        /// null until a constructor has called it.
        /// </summary>
        private DevExpress.XtraWizard.WizardButton reportButton;
        private System.ComponentModel.IContainer components;
        private SMWizardControl SMWizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage WelcomeWizardPage;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private DevExpress.XtraEditors.LabelControl lblWelcome;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraWizard.WizardPage CredentailWizardPage;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ErrorProvider;
        private DevExpress.XtraWizard.WizardPage SummaryWizardPage;
        private DevExpress.XtraWizard.WizardPage StatusWizardPage;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.TextEdit txtUserName;
        private DevExpress.XtraEditors.TextEdit txtSMHVPort;
        private DevExpress.XtraEditors.TextEdit textHostName;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.LabelControl lblUserName;
        private DevExpress.XtraEditors.LabelControl lblPort;
        private DevExpress.XtraEditors.LabelControl lblHostName;
        private DevExpress.XtraEditors.LabelControl SummaryLabel;
        private DevExpress.XtraLayout.LayoutControl layoutControl4;
        private DevExpress.XtraEditors.LabelControl lblStatusHeaderText;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private System.Windows.Forms.TreeView treeViewStatus;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private System.Windows.Forms.ImageList imageListStatus;
        private DevExpress.XtraGrid.GridControl SummaryDetailsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView SummaryDetailsGridView;
        private DevExpress.XtraEditors.LabelControl lblClusterQuery;
        private DevExpress.XtraEditors.MarqueeProgressBarControl progressBarCtrl;
        private DevExpress.XtraEditors.TextEdit txtSMHVLicense;
        private DevExpress.XtraEditors.LabelControl lblSMHVLicense;
        private DevExpress.XtraEditors.SimpleButton btnBrowse;
        private DevExpress.XtraWizard.WizardPage AddHostWizardPage;
        private DevExpress.XtraEditors.SimpleButton btnBrowseAddHost;
        private DevExpress.XtraEditors.TextEdit txtAddSMHVPort;
        private DevExpress.XtraEditors.TextEdit txtAddHostName;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.RadioGroup radioGrpInstUnInst;
        private DevExpress.XtraEditors.LabelControl lblStatusProgress;
        private DevExpress.XtraEditors.MarqueeProgressBarControl progressBarInstallStatus;
        private DevExpress.XtraEditors.TextEdit txtConfirmPassword;
        private DevExpress.XtraEditors.LabelControl lblConfirmPassword;
        private DevExpress.XtraWizard.WizardPage VerifyPage;
        private DevExpress.XtraEditors.LabelControl lblCheckPreviousInstall;
        private DevExpress.XtraEditors.MarqueeProgressBarControl progressPreviousInstall;
        private DevExpress.XtraEditors.LabelControl lblSMHVClientVersion;
        private DevExpress.XtraEditors.LabelControl lblSMHVClientText;
        private DevExpress.XtraGrid.GridControl ClusterDeatilsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView ClusterDeatilsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn gridName;
        private DevExpress.XtraGrid.Columns.GridColumn gridSMHVInstPath;
        private DevExpress.XtraGrid.Columns.GridColumn gridSMHVVersion;
        private DevExpress.XtraGrid.Columns.GridColumn gridSMHVUpgrade;
        private System.Windows.Forms.GroupBox grpX64;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.SimpleButton btnMSIBrowse;
        private DevExpress.XtraEditors.LabelControl lblSMHVMsi;
        private DevExpress.XtraEditors.TextEdit txtX64SMHVMSIlocation;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlTreeview;
        private DevExpress.XtraEditors.LabelControl lblAddHostSuccess;
        private DevExpress.XtraEditors.TextEdit txtAddHostConfirmPwd;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtAddHostPwd;
        private DevExpress.XtraEditors.TextEdit txtAddHostUserName;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.RadioGroup radioGroupStorgeLicense;
        private DevExpress.XtraGrid.Columns.GridColumn gridSDWInstPath;
        private DevExpress.XtraGrid.Columns.GridColumn gridSDWVersion;
        private DevExpress.XtraGrid.Columns.GridColumn gridSDWUpgrade;
        private DevExpress.XtraEditors.LabelControl lblSDWClientVersion;
        private DevExpress.XtraEditors.LabelControl lblSDWClientText;
        private DevExpress.XtraEditors.TextEdit txtSDWLicense;
        private DevExpress.XtraEditors.LabelControl lblSDWLicense;
        private DevExpress.XtraEditors.SimpleButton btnSDWMSIBrowse;
        private DevExpress.XtraEditors.LabelControl lblSDWMsi;
        private DevExpress.XtraEditors.TextEdit txtX64SDWMSIlocation;
        private DevExpress.XtraEditors.TextEdit txtInstallLocation;
        private DevExpress.XtraEditors.LabelControl lblInstallLocation;
        private DevExpress.XtraEditors.TextEdit txtSDWPort;
        private DevExpress.XtraEditors.LabelControl labelControl11;

        /// <summary>
        /// Initializes a new instance of RemoteHostMgmtWizard.
        /// </summary>
        public RemoteHostMgmtWizard()
        {
            // InitializeComponent must run first because it creates SMWizardControl1 and the other
            // controls that the following calls and the event hookups dereference.
            InitializeComponent();
            Initialize();
            ShowAddHostPageWizrds();
            // The handlers are attached only after Initialize and ShowAddHostPageWizrds, so page
            // changes raised during that setup do not reach SMWizardControl1_SelectedPageChanged.
            SMWizardControl1.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(SMWizardControl1_SelectedPageChanged);
            SMWizardControl1.CancelClick += new System.ComponentModel.CancelEventHandler(SMWizardControl1_CancelClick);
        }

        /// <summary>
        /// Initializes a new instance of RemoteHostMgmtWizard.
        /// </summary>
        /// <param name="mode">Indicates the host mode.</param>
        public RemoteHostMgmtWizard(HostMode mode)
        {
            InitializeComponent();
            // hostMode is assigned before Initialize runs, so anything Initialize reads from it
            // already holds the caller's mode instead of the RemoteInstall default.
            hostMode = mode;
            Initialize();
            ShowAddHostPageWizrds();
            SMWizardControl1.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(SMWizardControl1_SelectedPageChanged);
            SMWizardControl1.CancelClick += new System.ComponentModel.CancelEventHandler(SMWizardControl1_CancelClick);
        }

        /// <summary>
        /// Load tool tip details to be shown on the respective controls.
        /// </summary>
        private void LoadtoolTips()
        {
            // Registers an OnlineHelp tooltip on twelve text editors. The install-location and
            // MSI-location boxes are not among them.
            OnlineHelp.SetTextEditSuperToolTip(txtAddHostName);
            OnlineHelp.SetTextEditSuperToolTip(txtAddSMHVPort);
            OnlineHelp.SetTextEditSuperToolTip(txtAddHostUserName);
            OnlineHelp.SetTextEditSuperToolTip(txtAddHostPwd);
            OnlineHelp.SetTextEditSuperToolTip(txtAddHostConfirmPwd);
            OnlineHelp.SetTextEditSuperToolTip(txtSMHVLicense);
            OnlineHelp.SetTextEditSuperToolTip(txtSDWLicense);
            OnlineHelp.SetTextEditSuperToolTip(txtSMHVPort);
            OnlineHelp.SetTextEditSuperToolTip(txtSDWPort);
            OnlineHelp.SetTextEditSuperToolTip(txtUserName);
            OnlineHelp.SetTextEditSuperToolTip(txtPassword);
            OnlineHelp.SetTextEditSuperToolTip(txtConfirmPassword);
        }

        /// <summary>
        /// Create the cluster view object which to be displayed on the tree view.
        /// </summary>
        /// <param name="host">Contains the remote host information.</param>
        /// <returns>Returns the cluster view information in the form of ClusterViewData object.</returns>
        private ClusterViewData ProcessRemoteResponse(RemoteHost host)
        {
            // Checks run in a fixed order, and the first match returns: the query error, then
            // missing .NET frameworks, then a product mismatch, then the four combinations of
            // empty or non-empty SMHV and SDW versions. Messages go into the install-path columns
            // so the grid can show them per host.
            ClusterViewData status = new ClusterViewData();
            string hostName = string.Empty;
            TreeNode mainNode=null;

            // The comparison ignores case through ToLower. A match marks the row with the
            // main-host suffix and copies the SMHV product info into remoteHost; this happens
            // before the error check, so it occurs even for a failed query.
            if (remoteHost.HostName.ToLower() == host.HostName.ToLower())
            {
                hostName = host.HostName + " - " + SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_MAINHOST);
                this.remoteHost.SMHVProductInfo = host.SMHVProductInfo;
            }
            else
            {
                hostName = host.HostName;
            }
            // The node text may carry the main-host suffix, but Name is set to the plain host
            // name, so lookups by key use the name without the suffix.
            mainNode = new TreeNode(hostName, NodeImgeIndex, NodeImgeIndex);
            mainNode.Name = host.HostName;
           
            status.HostName = host.HostName;

            // A query error returns a row whose SMHVInstallPath holds the error text and whose
            // other columns are left empty. Both node dictionaries are also emptied, which
            // discards any node lists gathered for other hosts.
            if (!string.IsNullOrEmpty(host.ErrorMessage))
            {
                status.SMHVInstallPath = host.ErrorMessage;
                if (this.ClusterNodes != null && this.ClusterNodes.Keys.Count > 0)
                {
                    this.ClusterNodes.Clear();
                }
                if (this.StandAloneModeClusterNodes != null && this.StandAloneModeClusterNodes.Keys.Count > 0)
                {
                    this.StandAloneModeClusterNodes.Clear();
                }
                return status;
            }
            //check .net framework for SMHV.
            if (!host.SMHVProductInfo.NetFramework4_0 || !host.SMHVProductInfo.NetFramework3_5)
            {
                if (!host.SMHVProductInfo.NetFramework4_0)
                {
                    status.SMHVInstallPath = string.Format(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_NO_NETFRAMEWORK), "4.0");
                }
                if (!host.SMHVProductInfo.NetFramework3_5)
                {
                    status.SDWInstallPath = string.Format(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_NO_NETFRAMEWORK), "3.5");
                }
                return status;
            }// check .net framework for SDW
            else if (!host.SMHVProductInfo.NetFramework3_5)
            {
                status.SDWInstallPath = string.Format(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_NO_NETFRAMEWORK), "3.5");
                return status;
            }
            else if (host.SMHVProductInfo.AgentInstallStatus == AgentInstallStatus.MisMatch)
            {
                status.SMHVInstallPath = string.Format(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_PRODUCT_MISMATCH), host.HostName,host.SMHVProductInfo.LocalProductBase.ToString());
                return status;
            }

            // Whether a product counts as installed depends only on a non-empty RemoteVersion, not
            // on InstalledPath. With both versions empty, the row shows not-installed text in both
            // columns and InstalledProduct.None.
            if (string.IsNullOrEmpty(host.SMHVProductInfo.RemoteVersion) && string.IsNullOrEmpty(host.SDWProductInfo.RemoteVersion))
            {
                status.SMHVInstallPath = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_NO_SMHVINSTALLATION);
                status.SDWInstallPath = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_NO_SDWINSTALLATION);
                status.InstalledProduct = InstalledProduct.None;
                return status;
            }

            //Only SMHV is installed on the remote system, SDW is not installed. So only the SMHV upgrade path is shown.
            if (!string.IsNullOrEmpty(host.SMHVProductInfo.RemoteVersion) && string.IsNullOrEmpty(host.SDWProductInfo.RemoteVersion))
            {
                // SMHVUpgrade is set only when an upgrade is needed; otherwise it keeps the value
                // ClusterViewData gives it. RemoveCredentailWizardPage counts only the IDS_YES
                // text, so an unset value counts as no upgrade.
                status.SMHVInstallPath = host.SMHVProductInfo.InstalledPath;
                status.SMHVVersion = host.SMHVProductInfo.RemoteVersion;
                if (host.SMHVProductInfo.UpgradedNeeded)
                {
                    status.SMHVUpgrade = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_YES);
                }
                status.SDWInstallPath = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_NO_SDWINSTALLATION);
                status.InstalledProduct = InstalledProduct.SMHVOnly;
                return status;
            }

            //SDW is installed and SMHV is not installed. so show SDW upgrade path only.
            if (string.IsNullOrEmpty(host.SMHVProductInfo.RemoteVersion) && !string.IsNullOrEmpty(host.SDWProductInfo.RemoteVersion))
            {
                // As in the SMHV-only case, SDWUpgrade is filled only for a needed upgrade, and
                // the SMHV column gets the not-installed text.
                status.SDWInstallPath = host.SDWProductInfo.InstalledPath;
                status.SDWVersion = host.SDWProductInfo.RemoteVersion;
                if (host.SDWProductInfo.UpgradedNeeded)
                {
                    status.SDWUpgrade = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_YES);
                }
                status.SMHVInstallPath = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_NO_SMHVINSTALLATION);
                status.InstalledProduct = InstalledProduct.SDWOnly;
                return status;
            }
            //Both SMHV and SDW is installed.
            if (!string.IsNullOrEmpty(host.SMHVProductInfo.RemoteVersion) && !string.IsNullOrEmpty(host.SDWProductInfo.RemoteVersion))
            {
                // When both products report a version, both upgrade columns are set explicitly to
                // the IDS_YES or IDS_NO text. Example: SMHV needs an upgrade and SDW does not,
                // giving SMHVUpgrade yes, SDWUpgrade no and InstalledProduct.SMHVandSDW.
                status.SMHVInstallPath = host.SMHVProductInfo.InstalledPath;
                status.SMHVVersion = host.SMHVProductInfo.RemoteVersion;
                if (host.SMHVProductInfo.UpgradedNeeded)
                {
                    status.SMHVUpgrade = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_YES);
                }
                else
                {
                    status.SMHVUpgrade = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_NO);
                }

                status.SDWInstallPath = host.SDWProductInfo.InstalledPath;
                status.SDWVersion = host.SDWProductInfo.RemoteVersion;
                if (host.SDWProductInfo.UpgradedNeeded)
                {
                    status.SDWUpgrade = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_YES);
                }
                else
                {
                    status.SDWUpgrade = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_NO);
                }                
                status.InstalledProduct = InstalledProduct.SMHVandSDW;
                return status;
            }

            return null;
        }

        private void EnableCredentailProgressControl(bool enabled)
        {
            // Shows or hides the previous-install label and its marquee bar together.
            this.lblCheckPreviousInstall.Visible = enabled;
            this.progressPreviousInstall.Visible = enabled;
        }

        private void AddCredentailWizardPage()
        {
            // The page has to join both the control collection and the page list. Inserting at
            // index 3 puts it after the first three pages. The refresh, bounds update and link
            // reset that follow make the wizard's layout and navigation reflect the changed page
            // list.
            this.SMWizardControl1.Controls.Add(CredentailWizardPage);
            this.SMWizardControl1.Pages.Insert(3, CredentailWizardPage);
            this.SMWizardControl1.Refresh();
            this.SMWizardControl1.UpdatePagesBounds();
            this.SMWizardControl1.ResetLinks();
        }

        private void RemoveCredentailWizardPage()
        {
            if (this.clusterData != null && this.clusterData.Count() > 0)
            {
                // The text is compared with the IDS_YES resource, the same resource that
                // ProcessRemoteResponse uses to fill these columns.
                string yesText = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_YES);
                // Counts rows where either column shows an upgrade. Example: two hosts, both
                // showing IDS_NO, give a count of 0, so the status becomes AlreadyInstalled. If
                // one host has SMHVUpgrade set to yes, the count is 1 and the status is left as it
                // was. With no rows at all, the status is not touched.
                int count = this.clusterData.Where(p => p.SDWUpgrade == yesText || p.SMHVUpgrade == yesText).Count<ClusterViewData>();
                if (count <= 0)
                {
                    this.hostInstallStatus = HostInstallStatus.AlreadyInstalled;
                }
            }
            // The page is removed from both the controls and the page list, and the wizard is laid
            // out again, mirroring AddCredentailWizardPage so the two calls can undo each other.
            this.SMWizardControl1.Controls.Remove(CredentailWizardPage);
            this.SMWizardControl1.Pages.Remove(CredentailWizardPage);
            this.SMWizardControl1.Refresh();
            this.SMWizardControl1.UpdatePagesBounds();
            this.SMWizardControl1.ResetLinks();
        }

        private void EnableStatusProgress(bool status)
        {
            // Shows or hides the install-progress label and its marquee bar together.
            this.lblStatusProgress.Visible = status;
            this.progressBarInstallStatus.Visible = status;
        }

        private void ChangeCancelText()
        {
            // In WinForms text, the ampersand makes C the keyboard access key for the button.
            this.SMWizardControl1.CancelText = "&Close";

        }

        private SmHostStatus GetLatestHostStatus(SmHost host)
        {
            // The argument's own status is the fallback. It is returned unchanged when the command
            // fails, when the list is null or empty, or when an exception occurs, and in those
            // cases m_host is not modified.
            SmHostStatus ret = host.HostStatus;

            try
            {
                // Queries the host list from the SnapManager server on localhost, using the port
                // that PortHelper holds for localhost.
                SMHostEnumCommand command = new SMHostEnumCommand(new GaldaLor.SnapManager.SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST)));

                if (command.Execute())
                {
                    List<SmHost> hosts = command.Hosts;

                    if (hosts == null || hosts.Count == 0)
                    {
                        LogUtility.WriteLog("MMC could not get the host list information, returning");
                        return ret;
                    }

                    // Names are matched ignoring case, and the first match wins. That entry
                    // becomes m_host, so later code uses the server's copy rather than the
                    // caller's object.
                    foreach (SmHost h in hosts)
                    {
                        if (h.Name.ToLower() == host.Name.ToLower())
                        {
                            ret = h.HostStatus;
                            this.m_host = h;

                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("Error finding Host status  " + ex.Message);
                XtraMessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            LogUtility.WriteLog("Host " + host.Name + " ,   status " + host.HostStatus);
            return ret;
        }

        /// <summary>
        /// Contains the host object.
        /// </summary>
        public SmHost m_host;

        /// <summary>
        /// Creates the host object.
        /// </summary>
        /// <returns>Returns the newly created host object.</returns>
        private SmHost CreateHost()
        {
            // The name is stored upper-cased, and the port is taken as the raw text of the
            // add-host port box.
            SmHost host = new SmHost();
            host.Name = txtAddHostName.Text.ToUpper();
            host.Port = txtAddSMHVPort.Text;
            host.Type = ApplicationTypeConstants.HOST;
            // Credentials and IP are copied only when credentials exist and the target is not this
            // machine, compared without case. Example: machine name "NODE1" and remote host
            // "node1" give a host with no user name, password or IP.
            if (this.CredentailInfo != null && Environment.MachineName.ToLower() != remoteHost.HostName.ToLower())
            {
                host.UserName = this.CredentailInfo.DomainUserName;
                host.Password = this.CredentailInfo.Password;
                host.IP = this.remoteHost.IP;
            }
            // This check runs after the credential branch, so for a local cluster the host name
            // overrides any IP copied above.
            if (clusterLocal)
            {
                host.IP = this.remoteHost.HostName;
            }
            return host;
        }

        /// <summary>
        /// Add host to protected resource.
        /// </summary>
        private void AddHostToUnProtectedResource()
        {
            try
            {

                // The wait cursor is restored in the finally block, whether registration succeeds
                // or throws.
                this.Cursor = Cursors.WaitCursor;                
                SnapManagerServer SMServer = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                SmRegisterHostsRequest smRegisterHostsRequest = new SmRegisterHostsRequest();

                smRegisterHostsRequest.HostInfo = new SmHostInfo();
                // The request always carries exactly one host, the one built by CreateHost from
                // the current page inputs and shared state.
                smRegisterHostsRequest.HostInfo.Hosts.Add(CreateHost());

                // The response is kept in the public field, so callers can read the registered
                // host info after the wizard closes.
                smRegisterHostsResponse = HostRegistrationMgmtServiceClientFactory.CreateInstance(SMServer).channel.RegisterHosts(smRegisterHostsRequest);
                HostSubscribeTracker.GetHostSubscribeTracker().Subscribe(smRegisterHostsResponse.HostInfo);

                if (smRegisterHostsResponse != null && smRegisterHostsResponse.HostInfo != null)
                {
                    if (smRegisterHostsResponse.HostInfo != null && smRegisterHostsResponse.HostInfo.Hosts != null && smRegisterHostsResponse.HostInfo.Hosts.Count>0)
                    {
                        // Only the first returned host is announced through HostAddEvent. It
                        // becomes m_host only if no earlier call, such as GetLatestHostStatus, has
                        // already set one.
                        SmHost host = smRegisterHostsResponse.HostInfo.Hosts[0];
                        if (host != null)
                        {
                            RemoteHostMgmtWizard.HostAddEvent(host);
                            if (this.m_host == null)
                            {
                                this.m_host = host;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure in creating the client, registering, subscribing or raising the
                // event ends up here: it is logged and shown in a message box, and the method
                // returns normally.
                LogUtility.WriteLog("Error in adding host to protected resource  " + ex.Message);
                this.lblAddHostSuccess.Visible = true;
                XtraMessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }


        }
       
      


        private void ShowSummaryText()
        {
            // The summary text comes from the resource table, not from the current selections.
            this.SummaryLabel.Text = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_REMOTEINSTALL_SUMMARYTEXT);
        }

        /// <summary>
        /// Gets the name token from the fully qualified host name.
        /// </summary>
        /// <param name="hostName">fully qualified host name.</param>
        /// <returns>If the name can be token split, i.e token1.token2 then returns token1, else returns empty string.</returns>
        private string GetNameToken(string hostName)
        {
            // Splits on dots and returns the first part only if there is more than one part.
            // Example: "host1.corp.local" gives "host1", while "host1" or "" gives an empty
            // string. A null argument throws when Split is called.
            string[] tokens = hostName.Split('.');
            if (tokens.Length > 1)
            {
                return tokens[0];
            }
            return string.Empty;
        }

        private void Enablecontrols(bool enabled)
        {
            // Enables or disables the install-page inputs as one group: host name, both ports,
            // both license boxes, the browse button and the license radio group. The MSI,
            // install-location and credential boxes are not part of this group.
            this.textHostName.Enabled = enabled;
            this.txtSMHVPort.Enabled = enabled;
            this.txtSDWPort.Enabled = enabled;
            this.txtSMHVLicense.Enabled = enabled;
            this.txtSDWLicense.Enabled = enabled;
            this.btnBrowse.Enabled = enabled;
            this.radioGroupStorgeLicense.Enabled = enabled;
        }

    }
}
