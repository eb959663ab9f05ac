/*
 * Lets a user pick where SnapInfo backup metadata lives on a host and whether it sits on SAN or
 * NAS storage, then saves that choice through the configuration service. InitializeControls must
 * run first: it stores the host, reads the current settings from the server, disables NAS on older
 * platforms, selects the storage type from local config and fills the path box.
 * SetSnapInfoSettings first has the server validate the path, then sends the path together with
 * the volume GUID and storage type that validation returned. Changing the storage type clears the
 * path, and BrowseButton_Click opens a folder browser for the selected type.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using SnapMgrCoreResource;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    public partial class SnapInfoSettingsCtrl : XtraUserControl
    {
        /// <summary>
        /// Host whose settings are read and written; InitializeControls sets it, and validation,
        /// saving and browsing all read its Name.
        /// </summary>
        private SmHost hostName;
        private string sSnapInfoPath;
        /// <summary>
        /// Directory last read from the server; the storage type handler puts it back when the
        /// selection matches snStorageType.
        /// </summary>
        private string m_snapInfoDirectory;
        /// <summary>
        /// Storage type read from local config in InitializeControls and compared with the radio
        /// selection in the change handler.
        /// </summary>
        private SnapInfoStorageType snStorageType;

        public SmHost HostName
        {
            set
            {
                hostName = value;
            }
            get
            {
                return hostName;
            }
        }

        public string SnapInfoPath
        {
            // Returns trimmed text, whereas validation and saving send the text untrimmed.
            get { return SnapInfoFolderTextEdit.Text.Trim(); }
        }

        public SnapInfoSettingsCtrl()
        {
            InitializeComponent();
            LoadToolTips();
            // Item values "1" and "2" are parsed by BrowseButton_Click and cast to StorageType;
            // index 0 is SAN and index 1 is NAS throughout this class.
            radioGroupStorageType.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem("1", "&SAN"));
            radioGroupStorageType.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem("2", "&NAS"));
        }

        /// <summary>
        /// This is a public method used to perform validation when the wizard page is left.
        /// </summary>
        public bool ValidateSnapInfoDirectoryPath(out string strSnapInfoVolumeGuid, out SnapInfoStorageType storageType)
        {
            // Defaults give callers defined out values even when validation fails.
            strSnapInfoVolumeGuid = string.Empty;
            storageType = SnapInfoStorageType.Legacy;

            Cursor currentCursor = Cursor.Current;
            bool bRet = true;
            try
            {
                // A local check before any remote call: "D:\SnapInfo" passes with a colon at index
                // 1, "\\host\share" passes by its prefix, and "SnapInfo" fails because IndexOf
                // returns -1; the throw lands in the catch, which shows the message on the text
                // box.
                if (SnapInfoFolderTextEdit.Text.Length < 2 || (SnapInfoFolderTextEdit.Text.IndexOf(":") != 1 && (!SnapInfoFolderTextEdit.Text.StartsWith("\\\\"))))
                {
                    SnapInfoFolderTextEdit.Focus();
                    throw new Exception("Please enter a valid SnapInfo path");
                }

                SmValidateSnapInfoPathRequest req = new SmValidateSnapInfoPathRequest()
                {
                    SnapInfoPath = SnapInfoFolderTextEdit.Text,
                    HostName = hostName.Name
                };

                // The wait cursor covers only the remote call; finally restores the previous
                // cursor on every path.
                Cursor.Current = Cursors.WaitCursor;
                SnapManagerServer server = new SnapManagerServer(hostName.Name, PortHelper.GetPortHelper().GetPort(hostName.Name));
                // Any exception from the service is reported on the text box, and the method
                // returns false.
                SmValidateSnapInfoPathResponse resp = ConfigMgmtServiceClientFactory.CreateInstance(server).channel.ValidateSnapInfoPath(req);
                strSnapInfoVolumeGuid = resp.SnapInfoVolumeGuid;
                storageType = resp.StorageType;
                // Clears any earlier error once the server accepts the path.
                ErrorProvider.SetError(SnapInfoFolderTextEdit, "");
            }
            catch (Exception e)
            {
                ErrorProvider.SetError(SnapInfoFolderTextEdit, e.Message, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                bRet = false;
                SnapInfoFolderTextEdit.Focus();
            }
            finally
            {
                Cursor.Current = currentCursor;
            }
            
            return bRet;
        }

        //Set SnapInfo Directory
        public bool SetSnapInfoSettings()
        {
            bool retVal = true;
            string strSnapInfoVolumeGuid = string.Empty;
            SnapInfoStorageType storageType = SnapInfoStorageType.Legacy;

            // The error is already shown on the text box, so no dialog is raised here.
            if (!ValidateSnapInfoDirectoryPath(out strSnapInfoVolumeGuid, out storageType))
            {
                return false;
            }

            try
            {
                SmSetSnapInfoSettingsRequest request = new SmSetSnapInfoSettingsRequest();
                request.Host = HostName.Name;
                request.SnapInfoDirectory = SnapInfoFolderTextEdit.Text;
                request.SnapInfoVolumeGuid = strSnapInfoVolumeGuid;
                request.StorageType = storageType;
                SnapManagerServer server = new SnapManagerServer(HostName.Name, PortHelper.GetPortHelper().GetPort(HostName.Name));
                ConfigMgmtServiceClient client = ConfigMgmtServiceClientFactory.CreateInstance(server);
                // When no client or channel is available, the request is skipped and the method
                // still returns true.
                if (client != null && client.channel != null)
                {
                    client.channel.SetSnapInfoSettings(request);
                }
            }
            catch (Exception e)
            {
                // Failures are logged, shown in a message dialog, and reported to the caller as
                // false.
                SmFault fault = SnapMgrHelper.SmExceptionHandler.ProcessError(e);
                LogUtility.WriteLog(String.Format("Exception caught in SnapInfoSettingsCtrl.SetSnapInfoSettings {0}", fault.Message));
                TaskDialog.MessageBox(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString
                                             (SnapMgrCoreResource.MessageConstants.IDS_SNAPMANAGER_FOR_HYPERV), fault.Message);
                retVal = false;
            }

            return retVal;
        }

        public void InitializeControls(SmHost hostName)
        {
            SmGetSnapInfoSettingsResponse response = new SmGetSnapInfoSettingsResponse();
            SmGetSnapInfoSettingsRequest request = new SmGetSnapInfoSettingsRequest();
            // Stored before any remote call, so later validation, saving and browsing use this
            // host.
            this.HostName = hostName;
            request.Host = hostName.Name;

            Cursor currentCursor = Cursor.Current;

            //Enable SAN and NAS type in RadioGroupBox by default
            //Disable NAS type unless the host runs Windows NT 6.2 or a later release
            radioGroupStorageType.Properties.Items[0].Enabled = true;
            // Both items are re-enabled first so a NAS item disabled for an earlier host does not
            // stay disabled.
            radioGroupStorageType.Properties.Items[1].Enabled = true;

            try
            {
                SnapManagerServer server = new SnapManagerServer(HostName.Name, PortHelper.GetPortHelper().GetPort(HostName.Name));
                ConfigMgmtServiceClient client = ConfigMgmtServiceClientFactory.CreateInstance(server);
                if (client != null && client.channel != null)
                {
                    response = client.channel.GetSnapInfoSettings(request);
                    if (response != null)
                    {
                        // NAS stays enabled only when the host reports Win32NT with version 6.2
                        // or higher. For example, 6.1 disables it, while 10.0 keeps it enabled.
                        // When NAS is disabled, SAN is forced.
                        if (!(response.Platform == PlatformID.Win32NT.ToString()) || response.MajorVer < 6
                            || (response.MajorVer == 6 && response.MinorVer < 2))
                        {
                            radioGroupStorageType.Properties.Items[1].Enabled = false;
                            radioGroupStorageType.SelectedIndex = 0;
                        }
                    }
                }

                // Local config decides the selection after the platform check; each change of
                // SelectedIndex fires radioGroupStorageType_SelectedIndexChanged, which clears the
                // path box.
                snStorageType = SnapMgrHelper.SMConfigData.GetSnapInfoStorageType(hostName.Name);
                switch (snStorageType)
                {
                    case SnapInfoStorageType.DedicatedLUN:
                        radioGroupStorageType.SelectedIndex = 0;
                        break;
                    case SnapInfoStorageType.CIFSShare:
                        radioGroupStorageType.SelectedIndex = 1;
                        break;
                    default:
                        // Consider SAN as default type.
                        radioGroupStorageType.SelectedIndex = 0;
                        break;
                }

                // The path is filled only after the radio selection is set, because the change
                // handler would otherwise clear it; the copy kept in m_snapInfoDirectory lets the
                // handler restore it.
                if(response != null && !string.IsNullOrEmpty(response.SnapInfoDirectory))
                {
                    SnapInfoFolderTextEdit.Text = response.SnapInfoDirectory;
                    m_snapInfoDirectory = response.SnapInfoDirectory;
                }   
            }
            catch (Exception e)
            {
                SmFault fault = SnapMgrHelper.SmExceptionHandler.ProcessError(e);
                LogUtility.WriteLog("Exception caught in SnapInfoSettingsCtrl.InitializeControls " + fault.Message);
                // Rethrown with only the fault message, so the caller has to handle initialization
                // failures.
                Exception addEx = new Exception(fault.Message);
                throw addEx;
            }

            Cursor.Current = currentCursor;
        }

        public bool CommitData()
        {
            bool retVal = false;

            Cursor currentCursor = Cursor.Current;

            try
            {
            }
            finally
            {
                Cursor.Current = currentCursor;
            }

            return retVal;
        }


        private void BrowseButton_Click(object sender, System.EventArgs e)
        {
            ErrorProvider.SetError(SnapInfoFolderTextEdit, "");
            // Converts the selected item's value ("1" or "2") to the storage type the folder
            // browser filters on.
            StorageType strgType = (StorageType)Convert.ToInt16(radioGroupStorageType.EditValue.ToString());
            // The browser form is disposed on leaving the using block; only an OK result replaces
            // the path text.
            using (FolderBrowserForm browserForm = new FolderBrowserForm(this.HostName, true, strgType))
            {
                DialogResult result = browserForm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    SnapInfoFolderTextEdit.Text = browserForm.SelectedFolder;
                }
            }
        }

        private void SnapInfoFolderTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Removes the error as soon as the user edits the path.
            if (this.ErrorProvider.HasErrors)
            {
                this.ErrorProvider.SetError(this.SnapInfoFolderTextEdit, "");
            }
        }

        private void radioGroupStorageType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Example: with a stored CIFSShare path "\\host\share", choosing SAN clears the box
            // and choosing NAS again restores the stored path.
            SnapInfoFolderTextEdit.Text = string.Empty;
            if (radioGroupStorageType.SelectedIndex == 0 && snStorageType == SnapInfoStorageType.DedicatedLUN &&
                !String.IsNullOrEmpty(m_snapInfoDirectory))
            {
                SnapInfoFolderTextEdit.Text = m_snapInfoDirectory;
            }
            if (radioGroupStorageType.SelectedIndex == 1 && snStorageType == SnapInfoStorageType.CIFSShare &&
                !String.IsNullOrEmpty(m_snapInfoDirectory))
            {
                SnapInfoFolderTextEdit.Text = m_snapInfoDirectory;
            }
        }

        public void LoadToolTips()
        {
            // Attaches the help tooltip to the path box; the constructor calls this right after
            // InitializeComponent.
            OnlineHelp.SetTextEditSuperToolTip(SnapInfoFolderTextEdit);
        }       
    }
}
