/*
 * Wraps a FolderBrowseTreeView in a user control, filling it either from a host (optionally
 * cluster-aware) or from a table of NAS shares and folders, then returning the selected path. Each
 * initializer passes this control to the tree view and shows it with expand buttons.
 */
using System.Management;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace SnapMgrCoreClient
{
	public partial class FolderBrowseCtrl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Set only by InitializeControl; the NAS initializer leaves it unchanged.
		/// </summary>
		private GaldaLor.SnapManager.SmHost smhost;

		public  FolderBrowseCtrl()
		{
			InitializeComponent();
		}

		#region InitializeControl

		public void InitializeControl( GaldaLor.SnapManager.SmHost host, bool bClusterAware)
		{
			smhost = host;		
			this.folderBrowseTreeView1.InitializeTreeView(this,host, bClusterAware);
			this.folderBrowseTreeView1.Visible = true;
			this.folderBrowseTreeView1.OptionsView.ShowButtons = true;
		}

		public void InitializeControlforNAS(StorageType eStorageType, Hashtable htSharesAndFolders)
		{
			this.folderBrowseTreeView1.InitializeTreeViewNAS(this,htSharesAndFolders);
			this.folderBrowseTreeView1.Visible = true;
			this.folderBrowseTreeView1.OptionsView.ShowButtons = true;
		}
		#endregion

		/// <summary>
		/// The delimiter is handed unchanged to the tree view's GetFullPath.
		/// </summary>
		public string GetSelectedPath(string delimiter)
		{
			return this.folderBrowseTreeView1.GetFullPath(delimiter);

		}
		public string GetSelectedDirectoryPath()
		{
			return this.folderBrowseTreeView1.GetSelectedNodePath();
		}
	}
}
