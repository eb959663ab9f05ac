/*
 * A dialog for editing up to six name and address pairs shown as dashboard links. The constructor
 * fills the rows from the XML file at GetPath. OK gathers the filled rows, writes them back to
 * that same file and closes with DialogResult.OK, while Cancel closes without saving. The caller
 * reads the result from DashBoardHyperLink after OK.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GaldaLor.SnapManager;
using SnapMgrHelper;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// Edits the six links of the dashboard's getting-started page, each a name and an address.
    /// OK saves the links to the file GetPath names.
    /// </summary>
    public class CustomizeHyperLinkForm : XtraForm
    {
        private const int LINK_COUNT = 6;

        private TextEdit[] NameTextEdits;
        private TextEdit[] LinkTextEdits;
        private LabelControl NameLabel;
        private LabelControl AddressLabel;
        private SimpleButton OKButton;
        private SimpleButton CloseButton;
        private DashBoardHyperLinkInfo m_linkInfo;

        public CustomizeHyperLinkForm()
        {
            InitializeComponent();
            try
            {
                // Saved links fill the rows in order. The loop stops at whichever is smaller, the
                // saved count or six, so extra saved links are not shown and a null result leaves
                // every row empty.
                DashBoardHyperLinkInfo saved = SmSerializer.DeSerialize<DashBoardHyperLinkInfo>(GetPath());
                for (int i = 0; saved != null && i < saved.DashBoardHyperLinks.Count && i < LINK_COUNT; i++)
                {
                    this.NameTextEdits[i].Text = saved.DashBoardHyperLinks[i].Name;
                    this.LinkTextEdits[i].Text = saved.DashBoardHyperLinks[i].HyperLink;
                }
            }
            catch (Exception e)
            {
                // No saved links yet: the boxes start empty.
                LogUtility.WriteLog("CustomizeHyperLinkForm: no saved links, " + e.Message);
            }
        }

        /// <summary>
        /// The file the dashboard links are kept in, in the user's application data folder.
        /// </summary>
        public static string GetPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DashBoardHyperLinks.xml");
        }

        /// <summary>
        /// The links entered, set when OK is pressed; a link whose name or address is empty is
        /// left out.
        /// </summary>
        public DashBoardHyperLinkInfo DashBoardHyperLink
        {
            get { return m_linkInfo; }
        }

        /// <summary>
        /// Builds six rows 30 pixels apart starting at y = 35. The buttons therefore sit at y = 38
        /// + 6 × 30 = 218, and the client area is 73 + 180 = 253 pixels high.
        /// </summary>
        private void InitializeComponent()
        {
            this.NameTextEdits = new TextEdit[LINK_COUNT];
            this.LinkTextEdits = new TextEdit[LINK_COUNT];
            this.NameLabel = new LabelControl();
            this.AddressLabel = new LabelControl();
            this.OKButton = new SimpleButton();
            this.CloseButton = new SimpleButton();
            this.SuspendLayout();
            this.NameLabel.Text = "Name";
            this.NameLabel.Location = new Point(12, 12);
            this.AddressLabel.Text = "Address";
            this.AddressLabel.Location = new Point(170, 12);
            this.Controls.Add(this.NameLabel);
            this.Controls.Add(this.AddressLabel);
            for (int i = 0; i < LINK_COUNT; i++)
            {
                this.NameTextEdits[i] = new TextEdit();
                this.NameTextEdits[i].Location = new Point(12, 35 + i * 30);
                this.NameTextEdits[i].Width = 150;
                this.LinkTextEdits[i] = new TextEdit();
                this.LinkTextEdits[i].Location = new Point(170, 35 + i * 30);
                this.LinkTextEdits[i].Width = 300;
                this.Controls.Add(this.NameTextEdits[i]);
                this.Controls.Add(this.LinkTextEdits[i]);
            }
            this.OKButton.Text = "OK";
            this.OKButton.Location = new Point(310, 38 + LINK_COUNT * 30);
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            this.CloseButton.Text = "Cancel";
            this.CloseButton.Location = new Point(395, 38 + LINK_COUNT * 30);
            this.CloseButton.DialogResult = DialogResult.Cancel;
            this.ClientSize = new Size(482, 73 + LINK_COUNT * 30);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CloseButton);
            this.CancelButton = this.CloseButton;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Text = "Customize Links";
            this.ResumeLayout(false);
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Rows are compacted: only rows with both fields non-blank after trimming are kept. So
            // if row 2 has a name but no address, row 3 becomes the second link and reopens in row
            // 2.
            m_linkInfo = new DashBoardHyperLinkInfo();
            for (int i = 0; i < LINK_COUNT; i++)
            {
                if (NameTextEdits[i].Text.Trim().Length > 0 && LinkTextEdits[i].Text.Trim().Length > 0)
                {
                    DashBoardHyperLink link = new DashBoardHyperLink();
                    link.Name = NameTextEdits[i].Text.Trim();
                    link.HyperLink = LinkTextEdits[i].Text.Trim();
                    m_linkInfo.DashBoardHyperLinks.Add(link);
                }
            }
            try
            {
                // The folder is created first in case it does not exist yet. If the write fails,
                // the message is shown and the dialog stays open, although DashBoardHyperLink
                // already holds the new links.
                Directory.CreateDirectory(Path.GetDirectoryName(GetPath()));
                SmSerializer.Serialize<DashBoardHyperLinkInfo>(m_linkInfo, GetPath());
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
