/*
 * Shows storage connection settings (storage name, user, password, protocol, port) in an editable
 * grid and keeps them in step with a remote configuration service for one host. LoadControls sets
 * up the grid and its editors, then LoadSavedSettings fetches the non-default settings into
 * StorageData and into the baseline copies OrigStorageData and origLoadedList. While the user
 * edits, cell changes feed hashMod with rows that no longer match the baseline, and the protocol
 * and port combos rewrite each other. SaveData validates the rows and diffs StorageData against
 * OrigStorageData by storage name. It then sends removals, followed by additions and modifications
 * in one call, and passes failures through htFailedSettings and disposeDialog into one message.
 * LoadControls has to run first, because it creates both tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using GaldaLor.SnapManager;
using SnapMgrHelper;
using System.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.Security;
using System.Collections;
using SnapMgrCore;

namespace SnapMgrCoreClient
{
    public class StorageConnectionControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Result codes compared against SDError in service responses. Only success, the
        /// nothing-configured load result and the ineligible-SAN-LIF save result get their own
        /// handling; any other nonzero value counts as a failure.
        /// </summary>
        private const int SdErrorSuccess = 0;
        private const int SdErrorNoSettingsToLoad = -2;
        private const int SdErrorNoEligibleSanLifs = 901;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.LabelControl labelMessage;

        public DataTable StorageData { get; set; }
        public DataTable OrigStorageData { get; set; }
        public bool ForceUpdateAllNodes { get; set; }

        /// <summary>
        /// Editors shared by the grid columns. LoadControls registers them with gridControl1 and
        /// attaches them to the User, Password, Protocol and Port columns. editNum and editProtocol
        /// each get two items whose positions pair up: index 0 is 80/Http and index 1 is 443/Https.
        /// </summary>
        DevExpress.XtraEditors.Repository.RepositoryItemTextEdit edit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        DevExpress.XtraEditors.Repository.RepositoryItemTextEdit editPsw = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        DevExpress.XtraEditors.Repository.RepositoryItemComboBox editNum = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        DevExpress.XtraEditors.Repository.RepositoryItemComboBox editProtocol = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        
        /// <summary>
        /// Set by PopulateOutErrorMessage. When SaveData sees it true after a failed add/modify
        /// call, it reports the save as successful anyway.
        /// </summary>
        bool disposeDialog = true;
        public void SetErrorMessage(string text)
        {
            this.labelMessage.Text = "";
        }

        public StorageConnectionControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Maps a storage name to the failure text from the most recent load, remove or save call.
        /// Each of those calls starts with a new table, so it only ever holds the latest call's
        /// failures.
        /// </summary>
        Hashtable htFailedSettings = new Hashtable();
        /// <summary>
        /// Static, so every instance of this control shares one target host. LoadControls and
        /// ConfigurationHost overwrite it, and each proxy call reads its Name.
        /// </summary>
        public static SmHost hostname = new SmHost();
        
        /// <summary>
        /// Fetches every setting from the configuration service and fills StorageData, and through
        /// PopulateDataTable also fills OrigStorageData and origLoadedList. Settings flagged as
        /// default are skipped, and settings that failed one by one go into htFailedSettings. An
        /// overall error goes to sError, except the no-settings result, which is only logged.
        /// Exceptions are caught and turned into sError, so the caller checks sError and
        /// htFailedSettings instead of catching.
        /// </summary>
        private void LoadSavedSettings(out string sError)
        {
            htFailedSettings = new Hashtable();

            // Only StorageData is cleared here; the baseline table is empty because LoadControls
            // creates it just before calling this method.
            StorageData.Clear();
            sError = "";
            this.labelMessage.Text = "";

            try
            {
                {
                    SnapDrive.Nsf.Interfaces.SDGetStorageConnectionRequest request = new SnapDrive.Nsf.Interfaces.SDGetStorageConnectionRequest();
                    SnapDrive.Nsf.Interfaces.SDGetStorageConnectionResponse response = new SnapDrive.Nsf.Interfaces.SDGetStorageConnectionResponse();

                    // The proxy is disposed when the using block ends, while the response object
                    // stays readable, so the result handling below sits outside the block.
                    using (SnapDrive.Proxy.SdChannel<SnapDrive.Proxy.SDConfiguraitonChannel> proxy = SnapDrive.Proxy.SdProxyFactory.GetConfigurationProxy(hostname.Name, SDServiceProxy.URIConstant.portno()))
                    {
                        // Asks for all stored settings rather than named ones; default-flagged
                        // settings are filtered out below.
                        request.GetAllSettings = true;
                        // call SDGetStorageConnection() proxy method
                        response = proxy.Proxy.SDGetStorageConnection(request);

                        if (response != null && response.Result.SDError == SdErrorSuccess)
                        {
                            LogUtility.WriteLog(String.Format("StorageConnectionControl::LoadSavedSettings  success"));
                        }
                    }

                    if (response.Result.SDError == SdErrorSuccess)
                    {
                        foreach (SnapDrive.Nsf.Interfaces.SDConfigurationSettingResult settingResult in response.SettingsRetrieved)
                        {
                            if (settingResult.Result.SDError == SdErrorSuccess)
                            {
                                // Default settings never reach the grid or the baseline, so
                                // SaveData never lists them for removal.
                                if (settingResult.StorageConnectionSetting.DefaultSetting == false)
                                {
                                    // Name, user, stored password, protocol and port are passed as
                                    // strings; PopulateDataTable decrypts the password and adds
                                    // the row to both tables.
                                    PopulateDataTable(((SnapDrive.Nsf.Interfaces.SDStorageConnectionSetting)settingResult.StorageConnectionSetting).Name.ToString(), 
                                    settingResult.StorageConnectionSetting.UserName.ToString(), 
                                    settingResult.StorageConnectionSetting.Password.ToString(), 
                                    ((SnapDrive.Nsf.Interfaces.SDStorageConnectionSettingBase)settingResult.StorageConnectionSetting).Protocol.ToString(), 
                                    ((SnapDrive.Nsf.Interfaces.SDStorageConnectionSettingBase)settingResult.StorageConnectionSetting).Port.ToString());
                                }
                            }
                            else
                            {
                                // Keyed by storage name, so a second failure for the same name
                                // overwrites the first message.
                                htFailedSettings[((SnapDrive.Nsf.Interfaces.SDStorageConnectionSetting)settingResult.StorageConnectionSetting).Name.ToString()] = "Load Failed for " + ((SnapDrive.Nsf.Interfaces.SDStorageConnectionSetting)settingResult.StorageConnectionSetting).Name.ToString() + " Error from SDW " + settingResult.Result.Message.ToString();
                            }
                        }
                    }
                    else 
                    {
                        // When no storage connections are configured the service reports this error value;
                        // it is not shown to the user.
                        if (response.Result.SDError  == SdErrorNoSettingsToLoad)
                        {
                            LogUtility.WriteLog(String.Format("StorageConnectionControl::LoadSavedSettings  , No Settings to load from Nsf.Confi error from SDW =" + response.Result.Message));                            
                        }
                        // error occurred
                        else
                        {
                            sError = "StorageConnectionControl:An error occured while processing SDGetStorageConnection request " + response.Result.Message;
                            LogUtility.WriteLog(String.Format("StorageConnectionControl::LoadSavedSettings  Failed to Load connection settings , SDW error =" + response.Result.Message));
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // ex.ToString() includes the stack trace, so sError can be long; the same
                // exception also goes to the shared error handler.
                sError = "StorageConnectionControl:An error occured while processing SDGetStorageConnection request " + ex.ToString();
                SmExceptionHandler.ProcessSmError("StorageConnectionControl:An error occured while processing SDGetStorageConnection request", ex);
            }
            finally
            {
                LogUtility.WriteLog(String.Format("ConnectionSettingsForm::LoadSavedSettings exiting"));
            }
        }

        //Sets defaults for the Gridview Control.
        public bool LoadControls(SmHost host, out string sOutError)
        {
            // The static hostname is set before anything else because LoadSavedSettings reads it
            // to open the proxy.
            hostname = host;
            sOutError = "";

            gridView1.OptionsView.EnableAppearanceEvenRow = false;
            gridView1.OptionsView.EnableAppearanceOddRow = true;
            gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;

            // Makes the grid finish initialization so its navigator and views can be configured
            // now.
            gridControl1.ForceInitialize();
            gridControl1.UseEmbeddedNavigator = true;

            // Hides the move and edit buttons. Of the standard navigator buttons, only Append and
            // Remove are left visible, so the navigator serves just to add and delete rows.
            gridControl1.EmbeddedNavigator.Buttons.First.Visible = false;
            gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gridControl1.EmbeddedNavigator.Buttons.Last.Visible = false;
            gridControl1.EmbeddedNavigator.Buttons.Next.Visible = false;
            gridControl1.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gridControl1.EmbeddedNavigator.Buttons.Prev.Visible = false;
            gridControl1.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            
            // Both tables are recreated on every call with the same schema. OrigStorageData is the
            // baseline that SaveData diffs against.
            StorageData = CreateNewDataTable("Storage");
            OrigStorageData = CreateNewDataTable("Original Storage");

            gridControl1.RepositoryItems.Add(edit);

            // The mask only affects display in the Password column; the bound table holds the
            // decrypted plain text.
            editPsw.PasswordChar = '*';                  // repository item to hide password characters
            gridControl1.RepositoryItems.Add(editPsw);
            editPsw.Mask.EditMask = "((*))";

            editPsw.Name = "RepositoryItemPswTextEdit";

            gridControl1.RepositoryItems.Add(editNum);

            // Item order matters. SetRowPort and SetRowProtocol look these lists up by index, with
            // 0 meaning 80/Http and 1 meaning 443/Https.
            editNum.Items.Add("80");
            editNum.Items.Add("443");

            // Each combo's change handler rewrites the partner column of the focused row: choosing
            // 443 sets Https, and choosing Https sets 443.
            editNum.EditValueChanged += new EventHandler(editNum_EditValueChanged);

            gridControl1.RepositoryItems.Add(editProtocol);
            editProtocol.Items.Add("Http");
            editProtocol.Items.Add("Https");

            editProtocol.EditValueChanged += editProtocol_EditValueChanged;
            
            // Every committed cell edit calls AddToModified, which tracks rows that differ from
            // the loaded values.
            gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(gridView1_CellValueChanged);
            gridView1.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(gridView1_InitNewRow);
            // Columns are generated from the StorageData schema, so the names looked up below must
            // match those in CreateNewDataTable.
            gridView1.PopulateColumns(StorageData);
            DevExpress.XtraGrid.Columns.GridColumn StorageColumn = gridView1.Columns["Storage"];
            
            DevExpress.XtraGrid.Columns.GridColumn UserColumn = gridView1.Columns["User"];
            UserColumn.ColumnEdit = edit;

            DevExpress.XtraGrid.Columns.GridColumn PasswordColumn = gridView1.Columns["Password"];
            PasswordColumn.ColumnEdit = editPsw;

            DevExpress.XtraGrid.Columns.GridColumn ProtocolColumn = gridView1.Columns["Protocol"];
            ProtocolColumn.ColumnEdit = editProtocol;

            DevExpress.XtraGrid.Columns.GridColumn PortColumn = gridView1.Columns["Port"];
            PortColumn.ColumnEdit = editNum;

            string sErrorString = "";
            // On any per-setting failure or overall error, false is returned before
            // RefreshDataGrid runs, so the grid gets no data source; the caller receives the
            // combined message.
            LoadSavedSettings(out sErrorString);
            if ((htFailedSettings.Keys.Count > 0) || !sErrorString.Equals(""))
            {
                sOutError = sOutError + PopulateOutErrorMessage(sErrorString);

                return false;
            }
            RefreshDataGrid();
            return true;
        }

        /// <summary>
        /// Joins the overall error and each per-setting failure into one CRLF-separated string, and
        /// sets disposeDialog as a side effect. Per-setting messages that contain the phrase
        /// "already exists with the same values in the configuration repository path" (compared in
        /// lower case) are left out of the text. Example: A has that phrase and B has a timeout;
        /// only B's line is returned and disposeDialog ends false. If every message has the phrase,
        /// the text is empty and disposeDialog is true.
        /// </summary>
        private string PopulateOutErrorMessage(string sErrorString)
        {
            string sOut = "";

            if (!sErrorString.Equals(""))
            {
                sOut = sOut + sErrorString + "\r\n";

            }
            if (htFailedSettings.Keys.Count > 0)
            {
                // bFirstOne records that a real failure was already seen. Once it is set, later
                // duplicate-phrase messages can no longer switch disposeDialog back to true,
                // whatever order the hashtable yields.
                bool bFirstOne = false;
                foreach (string key in htFailedSettings.Keys)
                {
                    if (!htFailedSettings[key].ToString().ToLower().Contains("already exists with the same values in the configuration repository path"))
                    {
                        sOut = sOut + htFailedSettings[key] + "\r\n";
                        disposeDialog = false;
                        bFirstOne = true;
                    }
                    else
                    {
                        if (!bFirstOne)
                        {
                            disposeDialog = true;
                        }
                    }
                }
            }
            else
            {
                // With no per-setting failures, disposeDialog depends only on whether the overall
                // error carries the duplicate phrase.
                if (sErrorString.ToLower().Contains("already exists with the same values in the configuration repository path"))
                {
                    disposeDialog = true;
                }
                else
                {
                    disposeDialog = false;
                }
            }
            return sOut;
        }

        // Publishes the data grid.
        private void RefreshDataGrid()
        {
            // Binding to StorageData means appends, removes and edits in the grid change that
            // table directly, which is what SaveData diffs.
            gridControl1.DataSource = StorageData;
        }

        //create a new datatable - List of storage connections that we can update
        private DataTable CreateNewDataTable(string sTableName)
        {
            // Every column keeps the default string type. Storage is the primary key, so adding a
            // second row with the same name throws, and SaveData uses Rows.Contains and Find on
            // this key. The key lookups ignore case, because DataTable.CaseSensitive defaults to
            // false.
            DataTable newDataTable = new DataTable(sTableName);

            DataColumn dataColumn = new DataColumn("Storage");
            dataColumn.Caption = "Storage";
            newDataTable.Columns.Add(dataColumn);
            DataColumn[] primaryKeyColumn = new DataColumn[] { dataColumn };
            newDataTable.PrimaryKey = primaryKeyColumn;

            DataColumn dataColumn1 = new DataColumn("User");
            dataColumn1.Caption = "User";
            newDataTable.Columns.Add(dataColumn1);

            DataColumn dataColumn2 = new DataColumn("Password");
            dataColumn2.Caption = "Password";
            newDataTable.Columns.Add(dataColumn2);

            DataColumn dataColumn3 = new DataColumn("Protocol");
            dataColumn3.Caption = "Protocol";
            newDataTable.Columns.Add(dataColumn3);

            DataColumn dataColumn4 = new DataColumn("Port");
            dataColumn4.Caption = "Port";
            newDataTable.Columns.Add(dataColumn4);

            return newDataTable;
        }

        /// <summary>
        /// Adds one loaded setting to StorageData and OrigStorageData, and records a Settings copy
        /// in origLoadedList, the list AddToModified compares against. The port decides the
        /// protocol: 80 forces Http, 443 forces Https, and any other port keeps the service's
        /// protocol text. The password is decrypted using the user name. Any exception, for example
        /// a duplicate storage name on the primary key, is logged and that setting is skipped.
        /// </summary>
        public void PopulateDataTable(string server, string user, string psw, string protocol, string port)
        {
            try
            {
                switch (port)
                {
                    case "80" :
                        {
                            protocol = "Http";
                            break;
                        }
                    case "443" :
                        {
                            protocol = "Https";
                            break;
                        }
                    default :
                        break;
                }
                SecureString passwordInSecure = PasswordEncyrptionHelper.DecryptPassword(user, psw);
                psw = PasswordEncyrptionHelper.SecureStringToString(passwordInSecure);
                // Values are trimmed the same way in both tables, so a row and its baseline copy
                // start out identical.
                StorageData.Rows.Add(new object[] { server.Trim(), user.Trim(), psw.Trim(), protocol.Trim(), port.Trim() });
                DataRow dr = OrigStorageData.Rows.Add(new object[] { server.Trim(), user.Trim(), psw.Trim(), protocol.Trim(), port.Trim() });
                
                // Built from the baseline row, so origLoadedList holds the trimmed, decrypted
                // values that grid edits are compared with.
                Settings oSet = GetSettingObject(dr);
                origLoadedList.Add(oSet);
            }
            catch (System.Exception ex)
            {
                LogUtility.WriteLog("StorageConnectionControl::PopulateDataTable exception ex = " + ex.ToString()); 
            }
        }

        private void gridControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt && e.KeyCode == Keys.A)
                CreateNewRow();
            if (e.Alt && e.KeyCode == Keys.D)
                DeleteCurrentRow();
        }

        private void DeleteCurrentRow()
        {
            //get the table
            int nCurrRow = gridView1.GetFocusedDataSourceRowIndex();
            StorageData = (DataTable)gridControl1.DataSource;
            //remove the row
            StorageData.Rows.RemoveAt(nCurrRow);
        }

        /// <summary>
        /// Value holder for one row. Equality compares Server, User, Password, protocol and Port
        /// after lowercasing each side; Connection plays no part. AddToModified uses this to tell
        /// whether a row still matches a loaded setting.
        /// </summary>
        public class Settings : IEquatable<Settings>
        {
            public string Server { get; set; }

            public string Connection { get; set; }

            public string Password { get; set; }

            public string User { get; set; }

            public string Port { get; set; }

            public string protocol { get; set; }


            public override bool Equals(object newSet)
            {
                Settings set = (Settings)newSet;
                return Equals(set);
            }

            /// <summary>
            /// Returns false at the first field that differs. Example: {Server "StoreA", Port
            /// "443"} equals {Server "storea", Port "443"} when the other fields also match,
            /// because both sides are lowercased.
            /// </summary>
            public bool Equals(Settings obj)
            {
                bool bRetValue = true;

                if (!Server.ToLower().Equals(obj.Server.ToLower()))
                {
                    return false;
                }

                if (!User.ToLower().Equals(obj.User.ToLower()))
                {
                    return false;
                }

                if (!Password.ToLower().Equals(obj.Password.ToLower()))
                {
                    return false;
                }

                if (!protocol.ToLower().Equals(obj.protocol.ToLower()))
                {
                    return false;
                }

                if (!Port.ToLower().Equals(obj.Port.ToLower()))
                {
                    return false;
                }

                return bRetValue;
            }
        }

        /// <summary>
        /// One Settings per row loaded by PopulateDataTable; AddToModified scans it for an exact
        /// match.
        /// </summary>
        List<Settings> origLoadedList = new List<Settings>();
        /// <summary>
        /// listRemove and listAdd are rebuilt by each SaveData run and hold the settings to delete
        /// from the service and to add to it.
        /// </summary>
        List<Settings> listRemove = new List<Settings>();
        List<Settings> listAdd = new List<Settings>(); 
        /// <summary>
        /// Keyed by storage name. Holds the latest values of edited rows that no longer match any
        /// loaded setting, and is sent together with listAdd by SaveModifySettings.
        /// </summary>
        Hashtable hashMod = new Hashtable();

        /// <summary>
        /// Copies the five columns into a Settings via ToString, so DBNull cells become empty
        /// strings, which CheckValues then reports as missing. Never returns null; on an exception
        /// the partly filled object is returned.
        /// </summary>
        private Settings GetSettingObject(DataRow drRow)
        {
            Settings obj = new Settings();
            try
            {
                obj.Server = drRow["Storage"].ToString();
                obj.User = drRow["User"].ToString();
                obj.Password = drRow["Password"].ToString();
                obj.protocol = drRow["Protocol"].ToString();
                obj.Port = drRow["Port"].ToString() ;
            }
            catch (System.Exception ex)
            {
                LogUtility.WriteLog("StorageConnectionControl::GetSettingObject exiting exception - " + ex.ToString()); 
            }
            return obj;
        }
        
        /// <summary>
        /// Sends one remove request naming every setting in listRemove; only Name is filled in on
        /// each entry. Failed names are recorded in htFailedSettings. Returns false if the call
        /// throws, if the overall result is not success, if SettingsRemoved is missing, or if any
        /// single removal failed.
        /// </summary>
        private bool RemoveStorageSettings(out string sErrorOut)
        {
            bool bRetValue = true;
            htFailedSettings = new Hashtable();
            sErrorOut = "";
            try
            {
                {
                    SnapDrive.Nsf.Interfaces.SDRemoveStorageConnectionRequest request = new SnapDrive.Nsf.Interfaces.SDRemoveStorageConnectionRequest();
                    SnapDrive.Nsf.Interfaces.SDRemoveStorageConnectionResponse response = new SnapDrive.Nsf.Interfaces.SDRemoveStorageConnectionResponse();

                    List<SnapDrive.Nsf.Interfaces.SDConfigurationStorageConnectionSetting> listStor = new List<SnapDrive.Nsf.Interfaces.SDConfigurationStorageConnectionSetting>();
                    List<SnapDrive.Nsf.Interfaces.SDConfigurationStorageConnectionSetting> arrySettingRemove = new List<SnapDrive.Nsf.Interfaces.SDConfigurationStorageConnectionSetting>();
                    foreach (Settings set in listRemove)
                    {
                        SnapDrive.Nsf.Interfaces.SDConfigurationStorageConnectionSetting storageSetting = new SnapDrive.Nsf.Interfaces.SDConfigurationStorageConnectionSetting();
                        storageSetting.Name = set.Server;
                        listStor.Add(storageSetting);
                    }

                    arrySettingRemove = listStor;

                    request.settingsToRemove = arrySettingRemove.ToArray();
                    // With removeAllSettings false, the request covers only the listed names.
                    request.removeAllSettings = false;
                    using (SnapDrive.Proxy.SdChannel<SnapDrive.Proxy.SDConfiguraitonChannel> proxy = SnapDrive.Proxy.SdProxyFactory.GetConfigurationProxy(hostname.Name, SDServiceProxy.URIConstant.portno()))
                    {
                        response = proxy.Proxy.SDRemoveStorageConnection(request);
                    }
                    // A failed overall result, or a missing per-setting list, is reported through
                    // sErrorOut and the method returns false.
                    if (response != null && response.Result.SDError == SdErrorSuccess && response.SettingsRemoved != null)
                    {
                        foreach(SnapDrive.Nsf.Interfaces.SDConfigurationSettingResult settingResult in response.SettingsRemoved)
                        {
                            if ((settingResult.Result.SDError != SdErrorSuccess)) 
                            {
                                bRetValue = false;
                                htFailedSettings[((SnapDrive.Nsf.Interfaces.SDStorageConnectionSetting)settingResult.StorageConnectionSetting).Name.ToString()] = "Remove Failed for " + ((SnapDrive.Nsf.Interfaces.SDStorageConnectionSetting)settingResult.StorageConnectionSetting).Name.ToString() + " Error from SDW " + settingResult.Result.Message.ToString();
                                LogUtility.WriteLog(String.Format("StorageConnectionControl::RemoveStorageSettings  failed for {0}", ((SnapDrive.Nsf.Interfaces.SDStorageConnectionSetting)settingResult.StorageConnectionSetting).Name.ToString()));
                            }
                        }
                    }
                    else
                    {
                        bRetValue = false;
                        sErrorOut = "StorageConnectionControl::RemoveStorageSettings  Proxy Call Failed response.Result.SDError  =  " + response.Result.Message;
                        LogUtility.WriteLog(String.Format("StorageConnectionControl::RemoveStorageSettings  Proxy Call Failed response.Result.SDError  =  " + response.Result.Message));
                    }
                }
            }
            catch (System.Exception ex)
            {
                sErrorOut = "StorageConnectionControl::RemoveStorageSettings An error occured while processing RemoveStorageSettings request" + ex.ToString();
                SmExceptionHandler.ProcessSmError("StorageConnectionControl::RemoveStorageSettings An error occured while processing RemoveStorageSettings request", ex);
                bRetValue = false;
            }
            finally
            {
                LogUtility.WriteLog(String.Format("StorageConnectionControl::RemoveStorageSettings exiting"));
            }

            return bRetValue;
        }

        /// <summary>
        /// Turns a grid Settings into the service's setting object. User and name are trimmed, and
        /// the plain password is encrypted together with the user name. Port is parsed as an
        /// unsigned 16-bit number, and protocol text "http" in any case maps to Http while anything
        /// else maps to Https. Example: Port "8443" becomes 8443, but "70000" overflows. The
        /// exception is then logged and the object is returned with UserName and Password set but
        /// Name and Protocol not.
        /// </summary>
        private SnapDrive.Nsf.Interfaces.SDConfigurationStorageConnectionSetting GetSIWConnectionSettingObject( Settings oSet )
        {
            SnapDrive.Nsf.Interfaces.SDConfigurationStorageConnectionSetting objectToAdd = new SnapDrive.Nsf.Interfaces.SDConfigurationStorageConnectionSetting();
            try
            {
                //Create a new Configuration setting object we can add to config.xml via SDW
                objectToAdd.UserName = oSet.User.Trim();
                SecureString passwordInSecure = new SecureString();
                // The characters are copied one at a time into the SecureString that the
                // encryption helper takes.
                foreach (char c in oSet.Password.ToCharArray())
                {
                    passwordInSecure.AppendChar(c);
                }
                string encryptedPassword = PasswordEncyrptionHelper.EncryptPassword(objectToAdd.UserName, passwordInSecure);
                objectToAdd.Password = encryptedPassword.Trim() ;
                objectToAdd.Port = Convert.ToUInt16(oSet.Port);
                objectToAdd.Name = oSet.Server.Trim();
                objectToAdd.Protocol = oSet.protocol.ToLower().Equals("http") ? SnapDrive.Nsf.Interfaces.ConnectProtocol.Http : SnapDrive.Nsf.Interfaces.ConnectProtocol.Https;
                objectToAdd.EncryptionType = 2;
            }
            catch(System.Exception ex)
            {
                LogUtility.WriteLog("StorageConnectionControl::GetSIWConnectionSettingObject failed to create SDConfigurationStorageConnectionSetting object for " + oSet.Server + " , ex - " + ex.ToString());
            }
            return objectToAdd;
        }

        /// <summary>
        /// Sends all additions and modifications in one request. The call fails outright if it
        /// throws, or if no per-setting results come back. Otherwise each result is
        /// checked: error 901 (no eligible SAN LIFs) shows a warning and does not fail the save;
        /// any other error marks that name in htFailedSettings and returns false.
        /// </summary>
        public bool SaveModifySettings(out string sError)
        {
            bool bRetValue = true;
            sError = "";
            htFailedSettings = new Hashtable();
            LogUtility.WriteLog(String.Format("ConnectionSettingsForm::SaveSettings called "));
            try
            {
                SnapDrive.Nsf.Interfaces.SDSetStorageConnectionRequest request = new SnapDrive.Nsf.Interfaces.SDSetStorageConnectionRequest();
                SnapDrive.Nsf.Interfaces.SDSetStorageConnectionResponse response = new SnapDrive.Nsf.Interfaces.SDSetStorageConnectionResponse();
                using (SnapDrive.Proxy.SdChannel<SnapDrive.Proxy.SDConfiguraitonChannel> proxy = SnapDrive.Proxy.SdProxyFactory.GetConfigurationProxy(hostname.Name, SDServiceProxy.URIConstant.portno()))
                {
                    List<SnapDrive.Nsf.Interfaces.SDConfigurationStorageConnectionSetting> listStor = new List<SnapDrive.Nsf.Interfaces.SDConfigurationStorageConnectionSetting>();
                    
                    SnapDrive.Nsf.Interfaces.SDConfigurationStorageConnectionSetting storageSetting = new SnapDrive.Nsf.Interfaces.SDConfigurationStorageConnectionSetting();
                    // Additions are listed before the modifications from hashMod; both go through
                    // the same conversion into one request.
                    foreach (Settings settingToAdd in listAdd)
                    {
                        storageSetting = GetSIWConnectionSettingObject(settingToAdd);
                        listStor.Add(storageSetting);
                    }

                    foreach (string key in hashMod.Keys)
                    {
                        Settings set = (Settings)hashMod[key];
                        storageSetting = GetSIWConnectionSettingObject(set);
                        listStor.Add(storageSetting);
                    }
                    // Have to call this SDSetStorageConnection with all settings combined.
                    request.SettingsToSave = listStor.ToArray();
                    response = proxy.Proxy.SDSetStorageConnection(request);
                    // An overall failure ends the save early only when no per-setting results came
                    // back. When results are present they are examined below, so partial success
                    // is reported per name.
                    if ((response != null) && (response.Result.SDError != SdErrorSuccess))
                    {
                        if ((response.SettingsSaved == null) || ((response.SettingsSaved != null) && (response.SettingsSaved.Count() <= 0)))
                        {
                            sError = String.Format("StorageConnectionControl::SaveModifySettings SDW Proxy Call Failed , response.Result.Message  = {0} ", response.Result.Message);
                            LogUtility.WriteLog(sError);
                            return false;
                        }
                    }
                    // check each setting for partial success, otherwise the failed ones would be shown as saved.
                    if (response != null && response.SettingsSaved != null)
                    {
                        foreach (SnapDrive.Nsf.Interfaces.SDConfigurationSettingResult settingResult in response.SettingsSaved)
                        {
                            if (settingResult.Result.SDError != SdErrorSuccess)
                            {
                                // If the storage LIF is not eligible for SAN, do not fail the operation.
                                // Show a warning and gracefully ignore that specific storage system.
                                if (settingResult.Result.SDError == SdErrorNoEligibleSanLifs)
                                {
                                    // Error 901 only triggers a warning dialog. bRetValue stays
                                    // true, so that storage system is not treated as failed.
                                    string sWarning = "Storage System LIF: " + ((SnapDrive.Nsf.Interfaces.SDStorageConnectionSetting)settingResult.StorageConnectionSetting).Name 
                                        + " does not meet the criteria for configuring SAN.\n\rPlease refer to the IAG for details on configuring SAN LIFs.";
                                    LogUtility.WriteLog("StorageConnectionControl::SaveModifySettings Unable to add storage connection . WARNING: " + sWarning);
                                    System.Windows.Forms.MessageBox.Show(sWarning, "Storage Server Save Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                }
                                else
                                {
                                    bRetValue = false;
                                    LogUtility.WriteLog("StorageConnectionControl::SaveModifySettings Unable to add storage connection . Error: " + settingResult.Result.Message
                                        + " for " + ((SnapDrive.Nsf.Interfaces.SDStorageConnectionSetting)settingResult.StorageConnectionSetting).Name);
                                    string sError2 = "Save Failed for " + ((SnapDrive.Nsf.Interfaces.SDStorageConnectionSetting)settingResult.StorageConnectionSetting).Name.ToString() + " Error from SDW " + settingResult.Result.Message.ToString();
                                    // Keyed by storage name, for PopulateOutErrorMessage to build
                                    // the message and decide disposeDialog.
                                    htFailedSettings[((SnapDrive.Nsf.Interfaces.SDStorageConnectionSetting)settingResult.StorageConnectionSetting).Name.ToString()] = sError2;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached when no SettingsSaved list is present at all.
                        bRetValue = false;
                        sError = "StorageConnectionControl::SaveModifySettings  Proxy Call Failed response.Result.SDError  =  " + response.Result.Message;
                        LogUtility.WriteLog(String.Format("StorageConnectionControl::SaveModifySettings  Proxy Call Failed response.Result.SDError  =  " + response.Result.Message));
                    }
                }
            }
            catch (System.Exception ex)
            {
                bRetValue = false;
                sError = "An error occured while processing SDSetStorageConnection request" + ex.ToString();
                SmExceptionHandler.ProcessSmError("An error occured while processing SDSetStorageConnection request", ex);
            }
            finally
            {
                LogUtility.WriteLog(String.Format("ConnectionSettingsForm::SaveSettings exiting"));
            }

            return bRetValue;
        }

        private void gridView1_CellValueChanged(object sender,
            DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            /** Add the row with this row index to the modified hash array.
             * */
            AddToModified();
        }

        /// <summary>
        /// Marks the focused row as newly appended, so the next SetRowPort or SetRowProtocol first
        /// commits it with UpdateCurrentRow before indexing StorageData. Focus moves to the first
        /// visible column, Storage.
        /// </summary>
        private void gridView1_InitNewRow(object sender,
            DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            bNewRowAdded = true;
            gridView1.FocusedColumn = gridView1.VisibleColumns[0];
        }
        bool bNewRowAdded = false;

        private void CreateNewRow()
        {
            StorageData = (DataTable) gridControl1.DataSource;
            StorageData.Rows.Add(new object[] { "" });
            gridControl1.RefreshDataSource();
        }

        /// <summary>
        /// Maps the chosen protocol to a port index, ignoring case: "http" gives 0 (port 80) and
        /// "https" gives 1 (port 443). Any other typed text keeps index 0. Example: typing "ftp"
        /// writes Port 80 and Protocol "ftp". Exceptions, such as a null EditValue, are only
        /// logged.
        /// </summary>
        private void editProtocol_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                DevExpress.XtraEditors.ComboBoxEdit cboName = (DevExpress.XtraEditors.ComboBoxEdit)sender;
                string sItemValue = cboName.EditValue.ToString();
                int nItemIndex = 0;
                switch (sItemValue.ToLower())
                {
                    case "http":
                        {
                            nItemIndex = 0;
                            break;
                        }
                    case "https":
                        {
                            nItemIndex = 1;
                            break;
                        }
                    default:
                        break;
                }

                SetRowPort(nItemIndex, sItemValue);
            }
            catch (System.Exception ex)
            {
                LogUtility.WriteLog("StorageConnectionControl::editProtocol_EditValueChanged exception ex = " + ex.ToString()); 
            }
        }

        /// <summary>
        /// Maps the chosen port to a protocol index: "80" gives 0 (Http) and "443" gives 1 (Https).
        /// A typed port such as "8443" falls to index 0, so Protocol becomes Http while Port keeps
        /// "8443".
        /// </summary>
        private void editNum_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                DevExpress.XtraEditors.ComboBoxEdit cboName = (DevExpress.XtraEditors.ComboBoxEdit)sender;
                string sItemValue = cboName.EditValue.ToString();
                int nItemIndex = 0;
                switch (sItemValue)
                {
                    case "80":
                        {
                            nItemIndex = 0;
                            break;
                        }
                    case "443":
                        {
                            nItemIndex = 1;
                            break;
                        }
                    default:
                        break;
                }

                SetRowProtocol(nItemIndex, sItemValue);
            }
            catch (System.Exception ex)
            {
                LogUtility.WriteLog("StorageConnectionControl::editNum_EditValueChanged exception ex = " + ex.ToString());
            }
        }

        /// <summary>
        /// Writes Port from editNum's item at nItemIndex, and the given protocol text, into the
        /// focused row of StorageData. The data-source row index is used, so the DataRow matches
        /// even if the grid view is sorted. Exceptions are swallowed, so an invalid index leaves
        /// the row unchanged.
        /// </summary>
        private void SetRowPort(int nItemIndex, string protocol)
        {
            try
            {
                int currRow = Convert.ToInt16(gridView1.GetFocusedDataSourceRowIndex());

                // A just-appended row is committed first; otherwise its index may not yet exist in
                // StorageData.
                if (bNewRowAdded)
                {
                    gridView1.UpdateCurrentRow();
                    bNewRowAdded = false;
                }

                DataRow row = StorageData.Rows[currRow];

                row["Port"] = editNum.Items[nItemIndex].ToString();

                row["Protocol"] = protocol;

                // Makes the grid show the values written straight into the DataRow.
                gridView1.RefreshData();
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Mirror of SetRowPort: Protocol comes from editProtocol's item at nItemIndex, and Port is
        /// the port text that was passed in.
        /// </summary>
        private void SetRowProtocol(int nItemIndex, string port)
        {
            try
            {
                int currRow = Convert.ToInt16(gridView1.GetFocusedDataSourceRowIndex());

                if (bNewRowAdded)
                {
                    gridView1.UpdateCurrentRow();
                    bNewRowAdded = false;
                }

                DataRow row = StorageData.Rows[currRow];

                row["Protocol"] = editProtocol.Items[nItemIndex].ToString();
                row["Port"] = port;

                gridView1.RefreshData();
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Compares the focused row with every loaded Settings. If one matches exactly (ignoring
        /// case), the row is back in a loaded state and its name is dropped from hashMod. Otherwise
        /// the current values replace any earlier entry for that storage name. Example: loaded
        /// {StoreA, admin, pw, Http, 80}; changing Port to 443 puts StoreA in hashMod, and changing
        /// it back to 80 removes it. Exceptions, such as no focused row, are swallowed.
        /// </summary>
        public void AddToModified()
        {
            int row = gridView1.GetFocusedDataSourceRowIndex();
            try
            {

                /*First check if no modifications have been listed for this setting. 
                 * because as soon as the modification happens, the value is posted 
                 * to the db.  Modification must happen only after User clicks OK.
                 */
                Settings oCurrSet = new Settings();
                oCurrSet = GetSettingObject((DataRow)StorageData.Rows[row]);
                foreach (Settings setOrig in origLoadedList)
                {
                    if (setOrig.Equals(oCurrSet))
                    {
                        if (hashMod.ContainsKey(oCurrSet.Server))
                        {
                            hashMod.Remove(oCurrSet.Server);
                        }
                        return;
                    }
                }

                /*If the Hashmod contains this setting key , modify the value in the hashtable
                 * because Settings was already modified.  else then add.
                 * */
                if (hashMod.ContainsKey(oCurrSet.Server))
                {
                    hashMod.Remove(oCurrSet.Server);
                    hashMod.Add(oCurrSet.Server, oCurrSet);
                }
                else
                {
                    hashMod.Add(oCurrSet.Server, oCurrSet);
                }
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Validates the rows, diffs them against the baseline, then sends removals first and
        /// additions plus modifications second. With ForceUpdateAllNodes set, every row goes to
        /// listAdd; otherwise only rows whose name is absent from OrigStorageData. If validation
        /// fails it returns false with an empty sMessage, and the reason appears in labelMessage.
        /// Service failures return false with the text built by PopulateOutErrorMessage.
        /// </summary>
        public bool SaveData(out string sMessage)
        {
            // The two lists are rebuilt on each call, while hashMod keeps accumulating from
            // AddToModified across edits.
            listRemove.Clear();
            listAdd.Clear();
            bool success = true;
            sMessage = "";
            string sErrorOut = "";
            if (ValidateGridEntries() == false)
            {
                return false;
            }
            Cursor currCur = Cursor.Current;
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                if (ForceUpdateAllNodes)
                {
                    listAdd.Clear();

                    foreach (DataRow row in StorageData.Rows)
                    {
                        Settings settingObject = new Settings();
                        settingObject = GetSettingObject(row);
                        if (settingObject != null)
                        {
                            listAdd.Add(settingObject);
                        }
                    }
                }
                else
                {
                    /* Populate the list with all the new rows.
                     * */
                    foreach (DataRow rowCurr in StorageData.Rows)
                    {
                        // Rows.Contains looks up the Storage key, so a renamed row counts as new.
                        // Example: renaming StoreA to StoreB puts StoreB in listAdd here and
                        // StoreA in listRemove in the next loop.
                        if (!OrigStorageData.Rows.Contains(rowCurr[0].ToString()))
                        {
                            Settings settingObject = new Settings();
                            settingObject = GetSettingObject(rowCurr);
                            if (settingObject != null)
                            {
                                listAdd.Add(settingObject);

                                // A new name is dropped from hashMod so it is not also sent as a
                                // modification.
                                if (hashMod.ContainsKey(settingObject.Server))
                                {
                                    hashMod.Remove(settingObject.Server);
                                }
                            }
                        }
                    }
                }

                foreach(DataRow rowOrig in OrigStorageData.Rows)
                {
                    if (!StorageData.Rows.Contains(rowOrig[0].ToString()))
                    {
                        Settings settingObject = new Settings();
                        settingObject = GetSettingObject(rowOrig);
                        if (settingObject != null)
                        {
                            listRemove.Add(settingObject);

                            // A removed name is dropped from hashMod so no save is sent for a
                            // setting being deleted.
                            if (hashMod.ContainsKey(settingObject.Server))
                            {
                                hashMod.Remove(settingObject.Server);
                            }
                        }
                    }
                    /** Modified settings are always updated via the hashMod hash array.
                         * */
                }

                // If removals fail, the adds and modifies below still run, but success stays
                // false.
                if (listRemove.Count > 0)
                {
                    if (!RemoveStorageSettings(out sErrorOut))
                    {
                        if ((htFailedSettings.Keys.Count > 0) || !sErrorOut.Equals(""))
                        {
                            sMessage = sMessage + PopulateOutErrorMessage(sErrorOut);
                        }
                        success = false; // could not process removes
                    }
                    else
                    {
                        // After successful removes the removed names leave the baseline, so the
                        // next save compares against what the service now holds.
                        foreach (Settings setRemoved in listRemove)
                        {
                            // Find uses the Storage key, so a name already gone from the baseline
                            // is simply skipped.
                            DataRow r = OrigStorageData.Rows.Find(setRemoved.Server);
                            if (r != null)
                            {
                                OrigStorageData.Rows.Remove(r);
                            }
                        }
                    }
                }

                sErrorOut = "";
                // Also runs when only hashMod has entries, that is, edits to names that already
                // existed.
                if (listAdd.Count > 0 || hashMod.Count > 0)
                {
                    if (!SaveModifySettings(out sErrorOut))
                    {
                        if ((htFailedSettings.Keys.Count > 0) || !sErrorOut.Equals(""))
                        {
                            sMessage = sMessage + PopulateOutErrorMessage(sErrorOut);
                            // True here means every per-setting failure carried the duplicate
                            // phrase, or the overall error did. The save is then reported as
                            // successful and returns at once, without refreshing the baseline.
                            if (disposeDialog)
                            {
                                success = true;
                                return success;
                            }
                        }
                        success = false; // could not process adds and modifies
                    }
                    else
                    {
                        // After a full success, the baseline becomes a copy of the grid table, so
                        // the next diff starts from what was just saved.
                        OrigStorageData.Clear();
                        foreach (DataRow r in StorageData.Rows)
                        {
                            OrigStorageData.ImportRow(r);
                        }

                    }
                }

                System.Windows.Forms.Cursor.Current = currCur;
            }
            catch (System.Exception ex)
            {
                // sErrorOut holds whatever the last service call left, which may be empty.
                sMessage = sMessage + sErrorOut;
                LogUtility.WriteLog("StorageConnectionControl::SaveData exiting , exception - " + ex.ToString()); 
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Checks rows in table order and stops at the first invalid one, showing its 1-based
        /// number and the missing fields in labelMessage. Example: if the second row has no user,
        /// the label reads "Record # : 2 , Fix values : User  ". An empty table passes.
        /// </summary>
        public bool ValidateGridEntries()
        {
            bool retValue = true;
            string sErrString = "";
            if (StorageData.Rows.Count > 0)
            {
                int rowNumber = 1;
                foreach (DataRow row in StorageData.Rows)
                {
                    Settings set = GetSettingObject(row);
                    if (CheckValues(set, out sErrString) == false)
                    {
                        retValue = false;
                        this.labelMessage.Text = "Record # : " + rowNumber.ToString() + " , Fix values : " + sErrString;
                        break;
                    }
                    rowNumber++;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Flags Storage, Protocol, User and Port when they are blank after trimming; Password is
        /// not checked. The names build up in that order. Example: an empty Storage and Port give
        /// "Storage port ". A null field throws inside the try, and the exception text is appended
        /// to the message.
        /// </summary>
        private bool CheckValues(Settings s, out string errString)
        {
            bool retValue = true;
            errString = "";
            try
            {
                /** Evaluate Server names to make sure they match the requirements.
                 * */
                if (s.Server.Trim().Equals(""))
                {
                    retValue = false;
                    errString = "Storage ";
                }
                if (s.protocol.Trim().Equals(""))
                {
                    retValue = false;
                    errString = errString + " Protocol ";
                }
                if (s.User.Trim().Equals(""))
                {
                    retValue = false;
                    errString = errString + "User  ";
                }
                if (s.Port.Trim().Equals(""))
                {
                    retValue = false;
                    errString = errString + "port ";
                }
            }
            catch (System.Exception ex)
            {
                retValue = false;
                errString = errString + "Exception in CheckValues -  " + ex.ToString();
            }

            return retValue;
        }

        private void PrintSaveAndModAndRem()
        {
            string str = "Add " + "\r\n";
            foreach (Settings set in listAdd)
            {
                str = str + set.Server + " :  " + set.User + " :  " + set.Password + " :  " + set.protocol + " :  " + set.Port + "\r\n";
            }
            
            str = str + "Mod " + "\r\n";
            foreach (string key in hashMod.Keys)
            {
                Settings set = (Settings)hashMod[key];
                str = str + set.Server + " :  " + set.User + " :  " + set.Password + " :  " + set.protocol + " :  " + set.Port + "\r\n";
            }

            str = str + "Rem " + "\r\n";
            foreach (Settings set in listRemove)
            {
                str = str + set.Server + " :  " + set.User + " :  " + set.Password + " :  " + set.protocol + " :  " + set.Port + "\r\n";
            }

            MessageBox.Show(str);
        }

        /// <summary>
        /// Reads and writes the static hostname, so setting it on one instance changes the host for
        /// every instance.
        /// </summary>
        public GaldaLor.SnapManager.SmHost ConfigurationHost
        {
            get { return hostname; }
            set { hostname = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid with the red message label below it. The grid's BeginInit/EndInit calls
        /// enclose the property setup, and layout stays suspended until both controls have been
        /// added.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelMessage = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Location = new System.Drawing.Point(6, 4);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(473, 236);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowDetailButtons = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // labelMessage
            // 
            this.labelMessage.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelMessage.Location = new System.Drawing.Point(11, 248);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(81, 13);
            this.labelMessage.TabIndex = 2;
            this.labelMessage.Text = "                           ";
            // 
            // StorageConnectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.gridControl1);
            this.Name = "StorageConnectionControl";
            this.Size = new System.Drawing.Size(482, 284);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
