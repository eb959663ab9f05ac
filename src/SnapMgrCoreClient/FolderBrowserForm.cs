/*
 * Modal dialog for picking a folder. For SAN, the constructor sets up the embedded
 * FolderBrowseCtrl for a host; for every other storage type, it sets it up with the CIFS shares
 * registered with the storage service on that host. OK_Click copies the chosen path into
 * SelectedFolder, and the OK button's DialogResult then closes the dialog, so callers read
 * SelectedFolder afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Resources;
using System.Xml.Serialization;
using Microsoft.ManagementConsole;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using SnapMgrCore;
using GaldaLor.SnapManager;


namespace SnapMgrCoreClient
{
    public class FolderBrowserForm : XtraForm
    {
        /// <summary>
        /// Stays null unless OK is clicked.
        /// </summary>
        public string SelectedFolder;
        StorageType eStorageType;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private FolderBrowseCtrl folderBrowseCtrl;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private FolderBrowseCtrl folderBrowseCtrl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.PanelControl BottomPanel;
        private DevExpress.XtraEditors.SimpleButton Cancel;
        private DevExpress.XtraEditors.SimpleButton OK;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        System.Collections.Hashtable htShares = new System.Collections.Hashtable();
        /// <summary>
        /// Raw share resource names as returned by the service, before they are split into
        /// htShares.
        /// </summary>
        List<string> StorageAndShares = new List<string>();
        /// <summary>
        /// This is the form which is used to present folders(files) for multi volume , target volume and database to select
        /// </summary>
        /// <param name="host"></param>
        /// <param name="bClusterAware"></param>
        /// <param name="eStorageType"></param>
        public FolderBrowserForm(SmHost host, bool bClusterAware, StorageType eStorageType)
        {
            this.StartPosition = FormStartPosition.CenterParent;
            InitializeComponent();
            this.eStorageType = eStorageType;

            if (eStorageType == StorageType.SAN)
            {
                folderBrowseCtrl1.InitializeControl(host, bClusterAware);
            }
            else
            {
                // Every storage type other than SAN is treated as NAS. The share map must be
                // loaded before the control is initialized with it.
                LoadStorageAndShareInfoforNAS(host);
                folderBrowseCtrl1.InitializeControlforNAS(eStorageType, htShares);
            }

        }

        private void OK_Click(object sender, EventArgs e)
        {
            if (eStorageType == StorageType.SAN)
            {
                // SAN paths are rebuilt from the tree with a single backslash as separator; NAS
                // paths come from the path stored with the node.
                SelectedFolder = folderBrowseCtrl1.GetSelectedPath("\\");
            }
            else
            {
                SelectedFolder = folderBrowseCtrl1.GetSelectedDirectoryPath();
            }
        }

        private void FolderBrowserForm_ResizeEnd(object sender, EventArgs e)
        {
            // Recalculate the OK and Cancel button locations.
            int width = BottomPanel.Size.Width;
            // Centres the buttons: OK's right edge sits on the panel's midpoint and Cancel starts
            // one Cancel width past it. With a width of 314 and 75-wide buttons, OK lands at x 82
            // and Cancel at x 232.
            OK.Location = new Point(width / 2 - OK.Size.Width, 4);
            Cancel.Location = new Point(width / 2 + Cancel.Size.Width, 4);

        }
        public void LoadStorageAndShareInfoforNAS(GaldaLor.SnapManager.SmHost smHost)
        {
            try
            {
                SnapMgrCore.StorageManagementService smService = new SnapMgrCore.StorageManagementService(smHost.Name);
                GaldaLor.SnapManager.SmGetActiveStoragesResponse FilerStorageObjects = smService.GetCIFSharesforRegisteredStorageSystems();

                foreach (GaldaLor.SnapManager.SmStorageObjectGraph storageObjectGraph in FilerStorageObjects.StorageObjectGraphs)
                {
                    StorageAndShares.Add(storageObjectGraph.HostResource.resourceName);
                }
                int backslashPosition;
                string nasStorageName, nasStorageShareName;

                foreach (string SAndS in StorageAndShares)
                {
                    // The search starts at index 2 to skip the leading \\ of a UNC name. For
                    // \\filerA\vol1\ the split falls at index 8, giving storage \\filerA and,
                    // after trimming backslashes, share vol1. A name with no further backslash
                    // makes Substring throw, which the catch reports.
                    backslashPosition = SAndS.IndexOf('\\', 2);
                    nasStorageName = SAndS.Substring(0, backslashPosition);
                    nasStorageShareName = SAndS.Substring(backslashPosition + 1).Trim('\\');

                    // Shares are grouped per storage system, so a repeated resource name adds the
                    // same share twice.
                    if (htShares.ContainsKey(nasStorageName))
                    {
                        List<string> shares = (List<string>)htShares[nasStorageName];
                        shares.Add(nasStorageShareName);
                        htShares[nasStorageName] = shares;
                    }
                    else
                    {
                        List<string> shares = new List<string>();
                        shares.Add(nasStorageShareName);
                        htShares.Add(nasStorageName, shares);
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is shown to the user, and htShares keeps whatever was grouped so
                // far; the constructor still initializes the control with it.
                MessageBox.Show("Exception in FolderBrowserForm::LoadStorageAndShareInfoforNAS - " + ex.ToString());
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderBrowserForm));
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.BottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.OK = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.folderBrowseCtrl1 = new FolderBrowseCtrl();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BottomPanel)).BeginInit();
            this.BottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlItem1
            // 
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(406, 338);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.folderBrowseCtrl1);
            this.layoutControl1.Controls.Add(this.BottomPanel);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.OptionsView.UseSkinIndents = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // BottomPanel
            // 
            this.BottomPanel.Controls.Add(this.Cancel);
            this.BottomPanel.Controls.Add(this.OK);
            resources.ApplyResources(this.BottomPanel, "BottomPanel");
            this.BottomPanel.Name = "BottomPanel";
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.Cancel, "Cancel");
            this.Cancel.Name = "Cancel";
            // 
            // OK
            // 
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.OK, "OK");
            this.OK.Name = "OK";
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem3});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(316, 288);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.BottomPanel;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 245);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(314, 41);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // folderBrowseCtrl1
            // 
            resources.ApplyResources(this.folderBrowseCtrl1, "folderBrowseCtrl1");
            this.folderBrowseCtrl1.Name = "folderBrowseCtrl1";
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.folderBrowseCtrl1;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(314, 245);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // FolderBrowserForm
            // 
            this.AcceptButton = this.OK;
            this.CancelButton = this.Cancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.layoutControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FolderBrowserForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResizeEnd += new System.EventHandler(this.FolderBrowserForm_ResizeEnd);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BottomPanel)).EndInit();
            this.BottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
