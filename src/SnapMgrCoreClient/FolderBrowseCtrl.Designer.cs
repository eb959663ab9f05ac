namespace SnapMgrCoreClient
{
    partial class FolderBrowseCtrl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.folderBrowseTreeView1 = new SnapMgrCoreClient.FolderBrowseTreeView();
            ((System.ComponentModel.ISupportInitialize)(this.folderBrowseTreeView1)).BeginInit();
            this.SuspendLayout();
            // 
            // folderBrowseTreeView1
            // 
            this.folderBrowseTreeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.folderBrowseTreeView1.Folderbrowser = null;
            this.folderBrowseTreeView1.Location = new System.Drawing.Point(0, 0);
            this.folderBrowseTreeView1.Name = "folderBrowseTreeView1";
            this.folderBrowseTreeView1.OptionsBehavior.Editable = false;
            this.folderBrowseTreeView1.OptionsView.ShowColumns = false;
            this.folderBrowseTreeView1.OptionsView.ShowHorzLines = false;
            this.folderBrowseTreeView1.OptionsView.ShowIndicator = false;
            this.folderBrowseTreeView1.OptionsView.ShowVertLines = false;
            this.folderBrowseTreeView1.Size = new System.Drawing.Size(150, 150);
            this.folderBrowseTreeView1.TabIndex = 0;
            // 
            // FolderBrowseCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.folderBrowseTreeView1);
            this.Name = "FolderBrowseCtrl";
            ((System.ComponentModel.ISupportInitialize)(this.folderBrowseTreeView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private SnapMgrCoreClient.FolderBrowseTreeView folderBrowseTreeView1;
	}
}
