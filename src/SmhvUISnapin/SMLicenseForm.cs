/*
 * Builds a small panel with a status label and a key box for one host, then asks that host's
 * configuration service for its licence status while the form is being built and shows the first
 * entry returned. On commit it sends the trimmed key back under the SMHV module name and reports
 * success through its return value, showing any error in a message box. Each service call opens a
 * new client for the host name given at construction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraEditors;
using GaldaLor.SnapManager;
using SnapMgrHelper;

namespace SmhvUISnapin
{
    /// <summary>
    /// Shows the licence status of one host and sends a new licence key to it on OK. The host
    /// decides whether the key licenses anything.
    /// </summary>
    public class SMLicenseForm : HostSettingsForm
    {
        /// <summary>
        /// Server() reads this for every service call, which is why the constructor stores it
        /// before anything else.
        /// </summary>
        private string m_hostName;
        private PanelControl LicensePanel;
        private LabelControl StatusLabel;
        private LabelControl KeyLabel;
        private TextEdit LicenseKeyTextEdit;

        public SMLicenseForm(string hostName)
        {
            m_hostName = hostName;
            this.LicensePanel = new PanelControl();
            this.StatusLabel = new LabelControl();
            this.KeyLabel = new LabelControl();
            this.LicenseKeyTextEdit = new TextEdit();
            this.StatusLabel.Location = new Point(12, 12);
            this.StatusLabel.AutoSize = true;
            this.KeyLabel.Text = "License key:";
            this.KeyLabel.Location = new Point(12, 42);
            this.KeyLabel.AutoSize = true;
            this.LicenseKeyTextEdit.Location = new Point(100, 39);
            this.LicenseKeyTextEdit.Width = 300;
            this.LicensePanel.Size = new Size(420, 80);
            this.LicensePanel.Controls.Add(this.StatusLabel);
            this.LicensePanel.Controls.Add(this.KeyLabel);
            this.LicensePanel.Controls.Add(this.LicenseKeyTextEdit);
            InitializeComponent("License Settings - " + hostName, this.LicensePanel);

            // status stays null when the call throws, returns null or returns an empty list; only
            // the first entry is ever used.
            LicenseStatus status = null;
            try
            {
                SmGetLicenseStatusResponse response = ConfigMgmtServiceClientFactory.CreateInstance(Server()).channel.GetLicenseStatus(new SmGetLicenseStatusRequest());
                if (response != null && response.Status != null && response.Status.Count > 0)
                {
                    status = response.Status[0];
                }
            }
            catch (Exception ex)
            {
                // A failed lookup is only logged, so the form still opens, showing not licensed
                // and an empty key box.
                LogUtility.WriteLog("SMLicenseForm GetLicenseStatus failed = " + SmExceptionHandler.ProcessError(ex).Message);
            }
            // No stored key reads as not licensed.
            this.StatusLabel.Text = "Status: " + (status == null ? ModuleLicenseStatus.eModuleNotLicensed : status.Status);
            if (status != null)
            {
                this.LicenseKeyTextEdit.Text = status.LicenseKey;
            }
        }

        private SnapManagerServer Server()
        {
            // The port is looked up again on each call, so the constructor and Commit each build
            // their own server object and client.
            return new SnapManagerServer(m_hostName, PortHelper.GetPortHelper().GetPort(m_hostName));
        }

        protected override bool Commit()
        {
            try
            {
                SmSetLicenseStatusRequest request = new SmSetLicenseStatusRequest();
                request.Status = new LicenseStatus();
                request.Status.Name = ModuleName.eModuleSMHV;
                // Spaces around the key are removed; an empty box is still sent as an empty key
                // rather than skipped.
                request.Status.LicenseKey = LicenseKeyTextEdit.Text.Trim();
                ConfigMgmtServiceClientFactory.CreateInstance(Server()).channel.SetLicenseStatus(request);
                return true;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(SmExceptionHandler.ProcessError(ex).Message);
                return false;
            }
        }
    }
}
